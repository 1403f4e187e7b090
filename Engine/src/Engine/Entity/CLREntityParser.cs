using System;
using System.Runtime.CompilerServices;
using Engine.Geometry;
using Engine.Math;
using Engine.Geometry.Shapes;
using Engine.Properties;

namespace Engine.Entity
{
	public unsafe class CLREntityParser
	{
		Entity *_entity;

		public CLREntityParser (Entity* entity)
		{
			_entity = entity;
		}

		public CLREntityParser ()
		{
			_entity = null;
		}

		/// <summary>
		/// Reads the entity with the given id; an id that names no entity has no property.
		/// </summary>
		public CLREntityParser (uint id)
		{
			_entity = EntityManager.GetEntity(Module1.ENTITY_MANAGER, id);
		}

		public bool Has(ManagedProperties typeID)
		{
			return Get(typeID) != null;
		}

		private Property* Get(ManagedProperties typeID)
		{
			return _entity == null ? null : Entity.GetProperty(_entity, typeID);
		}
		
		public String Name
		{
			get
			{
				return _entity == null ? "" : new String(_entity->_name.c_str(), 0, (int)_entity->_name.size(), System.Text.Encoding.UTF8);
			}
			set
			{	
				if (_entity == null)
					return;
				// An entity whose name has size zero is passed to the invalid parameter handler.
				if (_entity->_name.size() == 0)
					Module1._invalid_parameter_noinfo();
			}
		}
		
		/// <summary>
		/// The entity's id; 0, which no entity has, without an entity.
		/// </summary>
		public uint ID { get { return _entity == null ? 0u : _entity->_id; } }

		/// <summary>
		/// Adds to the acceleration that the next physics step applies; no physics, no change.
		/// </summary>
		public void ApplyAcceleration(float x, float y, float z)
		{
			PhysicsProperty* body = (PhysicsProperty*)Get(PhysicsProperty.TypeID);
			if (body != null)
				Module1.SetVector3(&body->_acceleration, body->_acceleration.x + x, body->_acceleration.y + y, body->_acceleration.z + z);
		}

		/// <summary>
		/// Adds to the angular velocity about x, y and z, in radians a second.
		/// </summary>
		public void AddAngularVelocity(float x, float y, float z)
		{
			PhysicsProperty* body = (PhysicsProperty*)Get(PhysicsProperty.TypeID);
			if (body != null)
				Module1.SetVector3(&body->_angularVelocity, body->_angularVelocity.x + x, body->_angularVelocity.y + y, body->_angularVelocity.z + z);
		}

		/// <summary>
		/// The spring constant of a soft body; 0, and no change, for another entity.
		/// </summary>
		public float K
		{
			get
			{
				PhysicsMesh* mesh = (PhysicsMesh*)Get(PhysicsMesh.TypeID);
				return mesh == null ? 0f : *Module1.GetMeshSpringConstant(mesh);
			}
			set
			{
				PhysicsMesh* mesh = (PhysicsMesh*)Get(PhysicsMesh.TypeID);
				if (mesh != null)
					*Module1.GetMeshSpringConstant(mesh) = value;
			}
		}

		/// <summary>
		/// Sets the moles n, the gas constant R and the temperature T of a soft body's gas.
		/// </summary>
		public void SetNRT(float n, float R, float T)
		{
			PhysicsMesh* mesh = (PhysicsMesh*)Get(PhysicsMesh.TypeID);
			if (mesh != null)
			{
				mesh->_n = n;
				mesh->_R = R;
				mesh->_T = T;
			}
		}

		/// <summary>
		/// A camera's distance from the origin; 0, and no change, for another entity.
		/// </summary>
		public float Radius
		{
			get { RadialCamera* camera = (RadialCamera*)Get(RadialCamera.TypeID); return camera == null ? 0f : camera->_radius; }
			set { RadialCamera* camera = (RadialCamera*)Get(RadialCamera.TypeID); if (camera != null) camera->_radius = value; }
		}

		/// <summary>
		/// A camera's angle about z, in radians.
		/// </summary>
		public float Yaw
		{
			get { RadialCamera* camera = (RadialCamera*)Get(RadialCamera.TypeID); return camera == null ? 0f : camera->_yaw; }
			set { RadialCamera* camera = (RadialCamera*)Get(RadialCamera.TypeID); if (camera != null) camera->_yaw = value; }
		}

		/// <summary>
		/// A camera's angle above the xy plane, in radians.
		/// </summary>
		public float Pitch
		{
			get { RadialCamera* camera = (RadialCamera*)Get(RadialCamera.TypeID); return camera == null ? 0f : camera->_pitch; }
			set { RadialCamera* camera = (RadialCamera*)Get(RadialCamera.TypeID); if (camera != null) camera->_pitch = value; }
		}
	}

}
