using System.Runtime.InteropServices;
using Engine.Entity;
using Engine.Math;
using Engine.Memory;
using Engine.Properties;

namespace Engine.PhysicsEngine
{
	/// <summary>
	/// Two physics entities whose bounding spheres overlap: their ids +0 and +4, the step that last
	/// saw them overlap +8, the direction from the first to the second +16 and the point halfway
	/// between them +32.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 44)]
	public struct CollisionPair
	{
		[FieldOffset(0)] public uint _first;
		[FieldOffset(4)] public uint _second;
		[FieldOffset(8)] public uint _step;
		[FieldOffset(16)] public Vector3 _normal;
		[FieldOffset(32)] public Vector3 _point;
	}

	/// <summary>
	/// Moves every entity that has a physics property: the steps taken +0, gravity +24 (pulling
	/// along -z), restitution +28, the list of collision pairs +32, the height of the ground plane
	/// +44 and the resistance +48 (the share of velocity lost each millisecond).
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 52)]
	public unsafe struct PhysicsEngine
	{
		[FieldOffset(0)] public uint _steps;
		[FieldOffset(24)] public float _gravity;
		[FieldOffset(28)] public float _restitution;
		[FieldOffset(32)] public std.NodeList _entities;
		[FieldOffset(44)] public float _GROUND;
		[FieldOffset(48)] public float _RESISTANCE;

		public static void Initialize(PhysicsEngine* engine)
		{
			Module1.InitEngineState(&engine->_entities);
			Module1.SetGravity(engine, 9.8f);
			Module1.SetRestitution(engine, 0.5f);
			engine->_GROUND = -5f;
			engine->_RESISTANCE = 0.0005f;
		}

		/// <summary>
		/// Advances every physics entity by t milliseconds, then updates the collision pairs.
		/// </summary>
		public static void Update(PhysicsEngine* engine, uint t)
		{
			float dt = t / 1000f;
			float damping = System.Math.Max(0f, 1f - engine->_RESISTANCE * t);
			engine->_steps++;
			std.EntityListStorage._Node* head = EntityManager.Head(Module1.ENTITY_MANAGER);
			if (head != null)
			{
				for (std.EntityListStorage._Node* node = EntityManager.Next(head); node != head; node = EntityManager.Next(node))
				{
					Entity.Entity* entity = Module1.GetNodeValue(node);
					PhysicsProperty* body = (PhysicsProperty*)Entity.Entity.GetProperty(entity, PhysicsProperty.TypeID);
					Position3D* position = (Position3D*)Entity.Entity.GetProperty(entity, Position3D.TypeID);
					if (body == null || position == null)
						continue;
					PhysicsMesh* mesh = (PhysicsMesh*)Entity.Entity.GetProperty(entity, PhysicsMesh.TypeID);
					if (mesh != null)
						StepSoftBody(engine, body, mesh, position, dt, damping);
					else
						StepRigidBody(engine, body, position, (Rotation3D*)Entity.Entity.GetProperty(entity, Rotation3D.TypeID), dt, damping);
				}
			}
			UpdateCollisionPairs(engine, head);
		}

		/// <summary>
		/// Velocity takes the applied acceleration and gravity, position and rotation follow, and
		/// the bounding sphere stays above the ground.
		/// </summary>
		private static void StepRigidBody(PhysicsEngine* engine, PhysicsProperty* body, Position3D* position, Rotation3D* rotation, float dt, float damping)
		{
			Vector3* v = &body->_velocity;
			Vector3* a = &body->_acceleration;
			Module1.SetVector3(v, (v->x + a->x * dt) * damping, (v->y + a->y * dt) * damping, (v->z + (a->z - engine->_gravity) * dt) * damping);
			Module1.ZeroVector3(a);
			Vector4* p = Module1.GetPositionVector4(position);
			p->x += v->x * dt;
			p->y += v->y * dt;
			p->z += v->z * dt;
			Bounce(engine, &p->z, &v->z, body->_radius, dt);
			Module1.Vector3Scale(&body->_angularVelocity, &body->_angularVelocity, damping);
			if (rotation != null)
			{
				*Module1.GetRotationFirst(rotation) += body->_angularVelocity.x * dt;
				*Module1.GetRotationSecond(rotation) += body->_angularVelocity.y * dt;
				*Module1.GetRotationThird(rotation) += body->_angularVelocity.z * dt;
			}
		}

		/// <summary>
		/// Each physics vertex takes gravity, the applied acceleration, the pull of its springs
		/// (k times their stretch) and the push of the gas inside, P = nRT / V, on each face
		/// outward; the entity's position becomes the centre of its vertices.
		/// </summary>
		private static void StepSoftBody(PhysicsEngine* engine, PhysicsProperty* body, PhysicsMesh* mesh, Position3D* position, float dt, float damping)
		{
			uint count = Module1.GetPhysicsVertexCount(&mesh->_vertices);
			if (count == 0u)
				return;
			std.Vector3Buffer* forces = &mesh->_forces;
			if (Module1.GetVector3Count(forces) != count)
			{
				Module1.FreeVector3Buffer(forces);
				Module1.ReserveElements(forces, count, 12u);
			}
			Vector3 weight;
			Module1.SetVector3(&weight, body->_acceleration.x, body->_acceleration.y, body->_acceleration.z - engine->_gravity);
			Module1.Vector3Scale(&weight, &weight, mesh->_vertexMass);
			Module1.ZeroVector3(&body->_acceleration);
			for (uint i = 0u; i < count; i++)
				*Module1.GetVector3At(forces, i) = weight;

			Vector3 d, f;
			for (uint i = 0u; i < Module1.GetSpringCount(&mesh->_springs); i++)
			{
				Spring* spring = Module1.GetSpringAt(&mesh->_springs, i);
				Module1.Vector3Subtract(&d, &Module1.GetPhysicsVertexAt(&mesh->_vertices, spring->_b)->_position, &Module1.GetPhysicsVertexAt(&mesh->_vertices, spring->_a)->_position);
				float length = Module1.Vector3Length(&d);
				if (length == 0f)
					continue;
				Module1.Vector3Scale(&f, &d, mesh->_k * (length - spring->_rest) / length);
				Module1.Vector3Add(Module1.GetVector3At(forces, spring->_a), Module1.GetVector3At(forces, spring->_a), &f);
				Module1.Vector3Subtract(Module1.GetVector3At(forces, spring->_b), Module1.GetVector3At(forces, spring->_b), &f);
			}

			mesh->_volume = Volume(mesh);
			if (mesh->_volume > 0f)
			{
				float pressure = mesh->_n * mesh->_R * mesh->_T / mesh->_volume;
				Vector3 e1, e2;
				for (uint i = 0u; i < Module1.GetPhysicsTriangleCount(&mesh->_triangles); i++)
				{
					PhysicsTriangle* triangle = Module1.GetPhysicsTriangleAt(&mesh->_triangles, i);
					Vector3* p0 = &Module1.GetPhysicsVertexAt(&mesh->_vertices, triangle->_a)->_position;
					Module1.Vector3Subtract(&e1, &Module1.GetPhysicsVertexAt(&mesh->_vertices, triangle->_b)->_position, p0);
					Module1.Vector3Subtract(&e2, &Module1.GetPhysicsVertexAt(&mesh->_vertices, triangle->_c)->_position, p0);
					// The cross product is twice the face's area along its outward normal; each of
					// the three corners takes a third of pressure times area.
					Module1.Vector3Scale(&f, Module1.Vector3Cross(&f, &e1, &e2), pressure / 6f);
					Module1.Vector3Add(Module1.GetVector3At(forces, triangle->_a), Module1.GetVector3At(forces, triangle->_a), &f);
					Module1.Vector3Add(Module1.GetVector3At(forces, triangle->_b), Module1.GetVector3At(forces, triangle->_b), &f);
					Module1.Vector3Add(Module1.GetVector3At(forces, triangle->_c), Module1.GetVector3At(forces, triangle->_c), &f);
				}
			}

			Vector3 center;
			Module1.ZeroVector3(&center);
			for (uint i = 0u; i < count; i++)
			{
				PhysicsVertex* vertex = Module1.GetPhysicsVertexAt(&mesh->_vertices, i);
				Module1.Vector3Scale(&f, Module1.GetVector3At(forces, i), dt / mesh->_vertexMass);
				Module1.Vector3Scale(&vertex->_velocity, Module1.Vector3Add(&vertex->_velocity, &vertex->_velocity, &f), damping);
				Module1.Vector3Add(&vertex->_position, &vertex->_position, Module1.Vector3Scale(&f, &vertex->_velocity, dt));
				Bounce(engine, &vertex->_position.z, &vertex->_velocity.z, 0f, dt);
				Module1.Vector3Add(&center, &center, &vertex->_position);
			}
			Module1.Vector3Divide(Module1.GetMeshCenter(mesh), &center, count);
			float radius = 0f;
			for (uint i = 0u; i < count; i++)
			{
				Module1.Vector3Subtract(&d, &Module1.GetPhysicsVertexAt(&mesh->_vertices, i)->_position, Module1.GetMeshCenter(mesh));
				radius = System.Math.Max(radius, Module1.Vector3Length(&d));
			}
			*Module1.GetMeshRadius(mesh) = radius;
			body->_radius = radius;
			Module1.SetVector4XYZW(Module1.GetPositionVector4(position), mesh->_center.x, mesh->_center.y, mesh->_center.z, 1f);
		}

		/// <summary>
		/// The volume that the mesh's triangles enclose, positive when they face outward.
		/// </summary>
		internal static float Volume(PhysicsMesh* mesh)
		{
			float volume = 0f;
			for (uint i = 0u; i < Module1.GetPhysicsTriangleCount(&mesh->_triangles); i++)
			{
				PhysicsTriangle* triangle = Module1.GetPhysicsTriangleAt(&mesh->_triangles, i);
				volume += Module1.TripleProduct(&Module1.GetPhysicsVertexAt(&mesh->_vertices, triangle->_a)->_position, &Module1.GetPhysicsVertexAt(&mesh->_vertices, triangle->_b)->_position, &Module1.GetPhysicsVertexAt(&mesh->_vertices, triangle->_c)->_position);
			}
			return volume / 6f;
		}

		/// <summary>
		/// Keeps a point whose lowest reach is radius below it on or above the ground. Falling onto
		/// the ground turns the fall into a rise, scaled by the restitution; a rise slower than
		/// one step of gravity would fall back at once, so the point comes to rest.
		/// </summary>
		private static void Bounce(PhysicsEngine* engine, float* z, float* vz, float radius, float dt)
		{
			float floor = engine->_GROUND + radius;
			if (*z >= floor)
				return;
			*z = floor;
			if (*vz < 0f)
			{
				float rise = -*vz * engine->_restitution;
				*vz = rise < engine->_gravity * dt ? 0f : rise;
			}
		}

		/// <summary>
		/// Keeps a pair for every two physics entities whose bounding spheres overlap, and hands
		/// each to HandleCollisionEnter when it starts, HandleCollisionStay while it lasts and
		/// HandleCollisionExit when it ends.
		/// </summary>
		private static void UpdateCollisionPairs(PhysicsEngine* engine, std.EntityListStorage._Node* head)
		{
			int pairs = *(int*)((nint)(&engine->_entities) + 4);
			for (std.EntityListStorage._Node* a = head == null ? null : EntityManager.Next(head); a != head; a = EntityManager.Next(a))
			{
				Entity.Entity* first = Module1.GetNodeValue(a);
				PhysicsProperty* firstBody = (PhysicsProperty*)Entity.Entity.GetProperty(first, PhysicsProperty.TypeID);
				Position3D* firstPosition = (Position3D*)Entity.Entity.GetProperty(first, Position3D.TypeID);
				if (firstBody == null || firstPosition == null)
					continue;
				for (std.EntityListStorage._Node* b = EntityManager.Next(a); b != head; b = EntityManager.Next(b))
				{
					Entity.Entity* second = Module1.GetNodeValue(b);
					PhysicsProperty* secondBody = (PhysicsProperty*)Entity.Entity.GetProperty(second, PhysicsProperty.TypeID);
					Position3D* secondPosition = (Position3D*)Entity.Entity.GetProperty(second, Position3D.TypeID);
					if (secondBody == null || secondPosition == null)
						continue;
					Vector3 from, to, d;
					Module1.SetVector3(&from, firstPosition->_position.x, firstPosition->_position.y, firstPosition->_position.z);
					Module1.SetVector3(&to, secondPosition->_position.x, secondPosition->_position.y, secondPosition->_position.z);
					float distance = Module1.Vector3Length(Module1.Vector3Subtract(&d, &to, &from));
					if (distance >= firstBody->_radius + secondBody->_radius)
						continue;
					CollisionPair* pair = FindPair(pairs, first->_id, second->_id);
					if (pair == null)
					{
						std.NodeListStorage._Node* node = (std.NodeListStorage._Node*)Factory.Allocate(8u + (uint)sizeof(CollisionPair));
						Module1.LinkNodeBefore((void*)pairs, node);
						*(int*)((nint)(&engine->_entities) + 8) += 1;
						pair = Module1.ResetCollisionPair(Module1.NodePayload(node));
						pair->_first = first->_id;
						pair->_second = second->_id;
						Module1.HandleCollisionEnter(engine, pair);
					}
					else
					{
						Module1.HandleCollisionStay(engine, pair);
					}
					pair->_step = engine->_steps;
					if (distance > 0f)
						Module1.Vector3Divide(&pair->_normal, &d, distance);
					Module1.Vector3Scale(&pair->_point, Module1.Vector3Add(&d, &from, &to), 0.5f);
				}
			}
			for (int node = *(int*)pairs; node != pairs;)
			{
				int next = *(int*)node;
				CollisionPair* pair = Module1.NodePayload((std.NodeListStorage._Node*)node);
				if (pair->_step != engine->_steps)
				{
					Module1.HandleCollisionExit(engine, pair);
					Module1.UnlinkNode((void*)node);
					*(int*)((nint)(&engine->_entities) + 8) -= 1;
					Module1.delete((uint)node);
				}
				node = next;
			}
		}

		private static CollisionPair* FindPair(int head, uint first, uint second)
		{
			for (int node = *(int*)head; node != head; node = *(int*)node)
			{
				CollisionPair* pair = Module1.NodePayload((std.NodeListStorage._Node*)node);
				if (pair->_first == first && pair->_second == second)
					return pair;
			}
			return null;
		}
	}
}
