using System;
using Engine.Geometry.Shapes;
using Engine.Math;
using Engine.Entity;
using Engine.Geometry;
using Engine.Geometry.Constructor;
using Engine.GraphicsEngine;
using Engine.Properties;

namespace Engine.GraphicsEngine 
{
	public unsafe class ManagedGraphics : IDisposable
	{
		private readonly GraphicsHandle _graphicsEngine;

		/// <summary>
		/// A graphics engine that draws into the window hWnd.
		/// </summary>
		public ManagedGraphics(IntPtr hWnd)
		{
			_graphicsEngine = new GraphicsHandle(hWnd);
		}

		public unsafe void Update()
		{
			GraphicsEngine.Update(GraphicsHandle.op_MemberSelection(this._graphicsEngine));
		}

		/// <summary>
		/// Adds an orbital camera entity and makes it the one drawn through. x, y, z is the eye's
		/// starting point: the camera orbits the origin at its distance, turned by its angle about
		/// z (yaw) and above the xy plane (pitch). fov is the vertical field of view in radians,
		/// aspect the width over the height, near and far the distances of the clipping planes.
		/// </summary>
		public unsafe void AddCamera(float x, float y, float z, float fov, float aspect, float near, float far)
		{
			Entity.Entity* entity = EntityManager.AddEntity(Module1.ENTITY_MANAGER);
			entity->_name.assign("Orbital Camera");
			RadialCamera* camera = Entity.Entity.AddProperty<RadialCamera>(entity, RadialCamera.TypeID);
			camera->_radius = (float)System.Math.Sqrt(x * x + y * y + z * z);
			camera->_yaw = (float)System.Math.Atan2(y, x);
			camera->_pitch = camera->_radius == 0f ? 0f : (float)System.Math.Asin(z / camera->_radius);
			camera->_fov = fov;
			camera->_aspect = aspect;
			camera->_near = near;
			camera->_far = far;
			GraphicsHandle.op_MemberSelection(this._graphicsEngine)->_ID = entity->_id;
		}

		public unsafe void RemoveCamera()
		{
			// The graphics engine's own id is used as the camera's entity id in the shared entity
			// manager.
			uint camID = GraphicsHandle.op_MemberSelection(this._graphicsEngine)->_ID;
			// Removes by id from the global manager, so Engine.Initialize must have run first.
			EntityManager.RemoveEntity(Module1.ENTITY_MANAGER, camID);
		}

		public unsafe uint GetCameraID()
		{
			// Reads the same id that RemoveCamera removes.
			return GraphicsHandle.op_MemberSelection(this._graphicsEngine)->_ID;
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
