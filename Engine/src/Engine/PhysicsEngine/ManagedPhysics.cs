/*
 * Wraps a PhysicsHandle so managed code can step the physics engine by t, set its _GROUND and
 * _RESISTANCE values, and dispose it. Each call reaches the engine through op_MemberSelection.
 */
using System;
using Engine.Entity;
using Engine.Math;
using Engine.Properties;

namespace Engine.PhysicsEngine
{
	public unsafe class ManagedPhysics : IDisposable
	{
		private readonly PhysicsHandle _physics;

		public ManagedPhysics()
		{
			_physics = new PhysicsHandle();
		}

		public void Update(uint t)
		{
			PhysicsEngine.Update(PhysicsHandle.op_MemberSelection(this._physics), t);
		}

		public void SetGround(float g)
		{
			PhysicsHandle.op_MemberSelection(this._physics)->_GROUND = g;
		}

		public void SetResistance(float r)
		{
			PhysicsHandle.op_MemberSelection(this._physics)->_RESISTANCE = r;
		}

		public void ResetState()
		{
		}

		#region IDisposable Members
		protected virtual void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases the handle here; on the finalizer path the
			// handle's own finalizer does it.
			if (disposing)
				this._physics.Dispose();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
