using System;
using Engine.Geometry.Shapes;
using Engine.Math;
using Engine.Entity;
using Engine.Geometry;
using Engine.Geometry.Constructor;
using Engine.GraphicsEngine;

namespace Engine.GraphicsEngine 
{
	public unsafe class ManagedGraphics : IDisposable
	{
		private readonly GraphicsHandle _graphicsEngine;

		public unsafe void Update()
		{
			GraphicsEngine.Update(GraphicsHandle.op_MemberSelection(this._graphicsEngine));
		}

		public unsafe void RemoveCamera()
		{
			var temp = GraphicsHandle.op_MemberSelection(this._graphicsEngine);
			// The graphics engine's own id is used as the camera's entity id in the shared entity
			// manager.
			uint camID = (uint)temp->_ID;
			// Removes by id from the global manager, so Engine.Initialize must have run first.
			EntityManager.RemoveEntity(Module1.ENTITY_MANAGER, camID);
		}

		public unsafe uint GetCameraID()
		{
			// Reads the same id that RemoveCamera removes.
			return (uint)(GraphicsHandle.op_MemberSelection(this._graphicsEngine)->_ID);
		}

		
		#region IDisposable Members
		protected virtual void Dispose(bool disposing)
		{
			// Releases the handle only on explicit Dispose; the handle's own finalizer covers the
			// native side otherwise.
			if (disposing)
				this._graphicsEngine.Dispose();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
