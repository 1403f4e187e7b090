/*
 * Owns a GraphicsEngine pointer, read through op_MemberSelection. Dispose and the finalizer both
 * end in ReleasePointer, and Dispose then suppresses finalization.
 */
using System;
using Engine.GraphicsEngine;

public unsafe partial class GraphicsHandle : IDisposable
{
	private GraphicsEngine* _pointer;

	~GraphicsHandle()
	{
		Dispose(false);
	}

	public static GraphicsEngine* op_MemberSelection(GraphicsHandle handle)
	{
		return handle._pointer;
	}

	protected virtual void Dispose(bool disposing)
	{
		ReleasePointer();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
