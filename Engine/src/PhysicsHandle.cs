/*
 * Owns a PhysicsEngine that the memory Factory makes and that is initialized on construction.
 * op_MemberSelection hands out the raw pointer. Disposal frees it once and nulls the field, so a
 * second Dispose does nothing.
 */
using System;
using Engine.Memory;
using Engine.PhysicsEngine;

public unsafe class PhysicsHandle : IDisposable
{
	private PhysicsEngine* _pointer;

	/// <summary>
	/// Holds a physics engine made by the Factory, with its collision-pair list and defaults.
	/// </summary>
	public PhysicsHandle()
	{
		_pointer = Factory.Create<PhysicsEngine>();
		PhysicsEngine.Initialize(_pointer);
	}

	~PhysicsHandle()
	{
		Dispose(false);
	}

	private void ReleaseOnFinalize()
	{
		PhysicsEngine* pointer = _pointer;
		if (pointer != null)
		{
			Module1.DestroyNodeList(&pointer->_entities);
			Factory.Release(pointer);
			_pointer = null;
		}
	}

	public static PhysicsEngine* op_MemberSelection(PhysicsHandle handle)
	{
		return handle._pointer;
	}

	protected virtual void Dispose(bool disposing)
	{
		// An explicit Dispose calls ReleasePhysicsEngineState, while a finalizer run destroys only
		// the _entities list before returning the memory.
		if (disposing)
		{
			PhysicsEngine* pointer = _pointer;
			if (pointer != null)
			{
				Module1.ReleasePhysicsEngineState(pointer);
				Factory.Release(pointer);
				_pointer = null;
			}
		}
		else
		{
			ReleaseOnFinalize();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
