using Engine.Geometry;
using Engine.Geometry.Shapes;
using Engine.Entity;
using Engine.Geometry.Constructor;
using Engine.Math;
using Engine.Properties;

namespace Engine
{
	/// <summary>
	/// Builds the bodies that the program adds: each an entity with a name, a Position3D, a
	/// Rotation3D, a Geometry and a PhysicsProperty. Meshes are closed, their triangles
	/// counter-clockwise seen from outside. Each method returns the new entity's id.
	/// </summary>
	public unsafe class GeometryConstruction
	{
		/// <summary>
		/// A rigid box. width, height and depth are its sizes along x, y and z; mass its mass;
		/// x, y, z where its centre stands; tu and tv how often a texture repeats across each face.
		/// </summary>
		public static uint CreateCube(float width, float height, float depth, float mass, float x, float y, float z, float tu, float tv)
		{
			Entity.Entity* entity = CreateEntity("Cube", x, y, z);
			Properties.Geometry* geometry = Entity.Entity.AddProperty<Properties.Geometry>(entity, Properties.Geometry.TypeID);
			float* half = stackalloc float[3] { width / 2f, height / 2f, depth / 2f };
			Vertex vertex;
			// Each face has its own four corners, so that each carries the face's normal; u × v
			// is the normal, so corners taken (-,-), (+,-), (+,+), (-,+) turn counter-clockwise.
			for (int face = 0; face < 6; face++)
			{
				int axis = face % 3;
				float sign = face < 3 ? 1f : -1f;
				int u = face < 3 ? (axis + 1) % 3 : (axis + 2) % 3;
				int v = face < 3 ? (axis + 2) % 3 : (axis + 1) % 3;
				uint first = Module1.GetVertexCount(&geometry->_vertices);
				for (int corner = 0; corner < 4; corner++)
				{
					float su = corner == 1 || corner == 2 ? 1f : -1f;
					float sv = corner >= 2 ? 1f : -1f;
					float* position = (float*)&vertex.Position;
					float* normal = (float*)&vertex.Normal;
					for (int i = 0; i < 3; i++)
					{
						normal[i] = i == axis ? sign : 0f;
						position[i] = (i == axis ? sign : i == u ? su : sv) * half[i];
					}
					vertex.Tu = (su + 1f) / 2f * tu;
					vertex.Tv = (sv + 1f) / 2f * tv;
					Module1.AddVertexToGeometry(geometry, &vertex);
				}
				AddTriangle(geometry, first, first + 1u, first + 2u);
				AddTriangle(geometry, first, first + 2u, first + 3u);
			}
			PhysicsProperty* body = Entity.Entity.AddProperty<PhysicsProperty>(entity, PhysicsProperty.TypeID);
			body->_mass = mass;
			// A solid box's inertia: m (b² + c²) / 12 about each axis, b and c its other sizes.
			Module1.SetElements(&body->_inertia, height * height + depth * depth, 0f, 0f, 0f, width * width + depth * depth, 0f, 0f, 0f, width * width + height * height);
			Module1.DivideTensorByScalar(&body->_inertia, Module1.MultiplyByScalar(&body->_inertia, mass), 12f);
			Module1.ComputeMaxVectorLength(body, geometry);
			return entity->_id;
		}

		/// <summary>
		/// A soft sphere at the origin. mass is spread evenly over its vertices; k is the spring
		/// constant of its edges; n, R and T are the moles, gas constant and temperature of the gas
		/// inside; radius its radius; slices the vertices around each ring, stacks the bands from
		/// pole to pole.
		/// </summary>
		public static uint CreateSoftSphere(float mass, float k, float n, float R, float T, float radius, uint slices, uint stacks)
		{
			Entity.Entity* entity = CreateEntity("Soft Sphere", 0f, 0f, 0f);
			Properties.Geometry* geometry = Entity.Entity.AddProperty<Properties.Geometry>(entity, Properties.Geometry.TypeID);
			Vertex vertex;
			AddVertex(geometry, &vertex, 0f, 0f, 1f, radius, 0f, 0f);
			for (uint stack = 1u; stack < stacks; stack++)
			{
				float phi = (float)System.Math.PI * stack / stacks;
				for (uint slice = 0u; slice < slices; slice++)
				{
					float theta = 2f * (float)System.Math.PI * slice / slices;
					AddVertex(geometry, &vertex, Module1.sinf(phi) * Module1.cosf(theta), Module1.sinf(phi) * Module1.sinf(theta), Module1.cosf(phi), radius, (float)slice / slices, (float)stack / stacks);
				}
			}
			AddVertex(geometry, &vertex, 0f, 0f, -1f, radius, 0f, 1f);
			uint south = (stacks - 1u) * slices + 1u;
			for (uint slice = 0u; slice < slices; slice++)
			{
				uint next = (slice + 1u) % slices;
				AddTriangle(geometry, 0u, 1u + slice, 1u + next);
				for (uint stack = 1u; stack + 1u < stacks; stack++)
				{
					uint upper = 1u + (stack - 1u) * slices, lower = upper + slices;
					AddTriangle(geometry, upper + slice, lower + slice, lower + next);
					AddTriangle(geometry, upper + slice, lower + next, upper + next);
				}
				AddTriangle(geometry, south, south - slices + next, south - slices + slice);
			}
			AddSoftBody(entity, geometry, mass, k, n, R, T);
			return entity->_id;
		}

		/// <summary>
		/// A soft torus at the origin, lying in the xy plane. mass, k, n, R and T as for
		/// CreateSoftSphere; r is the radius of its tube, ringRadius that of the circle through the
		/// tube's centre; ringSegments the vertices around the ring, tubeSegments around the tube.
		/// </summary>
		public static uint CreateSoftTorus(float mass, float k, float n, float R, float T, float r, float ringRadius, uint ringSegments, uint tubeSegments)
		{
			Entity.Entity* entity = CreateEntity("Soft Torus", 0f, 0f, 0f);
			Properties.Geometry* geometry = Entity.Entity.AddProperty<Properties.Geometry>(entity, Properties.Geometry.TypeID);
			Vertex vertex;
			for (uint i = 0u; i < ringSegments; i++)
			{
				for (uint j = 0u; j < tubeSegments; j++)
				{
					float u = 2f * (float)System.Math.PI * i / ringSegments, v = 2f * (float)System.Math.PI * j / tubeSegments;
					Module1.ComputeSpherePoint(&vertex.Position, u, v, r, ringRadius);
					Module1.SetVector3(&vertex.Normal, Module1.cosf(u) * Module1.cosf(v), Module1.sinf(u) * Module1.cosf(v), Module1.sinf(v));
					vertex.Tu = (float)i / ringSegments;
					vertex.Tv = (float)j / tubeSegments;
					Module1.AddVertexToGeometry(geometry, &vertex);
				}
			}
			for (uint i = 0u; i < ringSegments; i++)
			{
				for (uint j = 0u; j < tubeSegments; j++)
				{
					uint a = i * tubeSegments + j;
					uint b = (i + 1u) % ringSegments * tubeSegments + j;
					uint c = (i + 1u) % ringSegments * tubeSegments + (j + 1u) % tubeSegments;
					uint d = i * tubeSegments + (j + 1u) % tubeSegments;
					AddTriangle(geometry, a, b, c);
					AddTriangle(geometry, a, c, d);
				}
			}
			AddSoftBody(entity, geometry, mass, k, n, R, T);
			return entity->_id;
		}

		private static Entity.Entity* CreateEntity(string name, float x, float y, float z)
		{
			Entity.Entity* entity = EntityManager.AddEntity(Module1.ENTITY_MANAGER);
			entity->_name.assign(name);
			Position3D* position = Entity.Entity.AddProperty<Position3D>(entity, Position3D.TypeID);
			Module1.SetVector4XYZW(Module1.GetPositionVector4(position), x, y, z, 1f);
			Entity.Entity.AddProperty<Rotation3D>(entity, Rotation3D.TypeID);
			return entity;
		}

		/// <summary>A vertex at radius along the unit direction (x, y, z), which is its normal.</summary>
		private static void AddVertex(Properties.Geometry* geometry, Vertex* vertex, float x, float y, float z, float radius, float tu, float tv)
		{
			Module1.SetVector3(&vertex->Normal, x, y, z);
			Module1.Vector3Scale(&vertex->Position, &vertex->Normal, radius);
			vertex->Tu = tu;
			vertex->Tv = tv;
			Module1.AddVertexToGeometry(geometry, vertex);
		}

		private static void AddTriangle(Properties.Geometry* geometry, uint a, uint b, uint c)
		{
			Properties.Geometry.Triangle triangle;
			triangle._a = a;
			triangle._b = b;
			triangle._c = c;
			Module1.ClearTriangleNormal(&triangle);
			Vector3 e1, e2;
			Module1.Vector3Subtract(&e1, &Module1.GetVertexAt(&geometry->_vertices, b)->Position, &Module1.GetVertexAt(&geometry->_vertices, a)->Position);
			Module1.Vector3Subtract(&e2, &Module1.GetVertexAt(&geometry->_vertices, c)->Position, &Module1.GetVertexAt(&geometry->_vertices, a)->Position);
			float length = Module1.Vector3Length(Module1.Vector3Cross(&triangle._normal, &e1, &e2));
			if (length > 0f)
				Module1.Vector3Divide(&triangle._normal, &triangle._normal, length);
			Module1.AddTriangleToGeometry(geometry, &triangle);
		}

		/// <summary>
		/// Gives a mesh a physics vertex at each of its vertices, its triangles, a spring along
		/// each edge at rest at the edge's length, the gas n, R, T, and a physics property whose
		/// bounding radius reaches its farthest vertex.
		/// </summary>
		private static void AddSoftBody(Entity.Entity* entity, Properties.Geometry* geometry, float mass, float k, float n, float R, float T)
		{
			PhysicsMesh* mesh = Entity.Entity.AddProperty<PhysicsMesh>(entity, PhysicsMesh.TypeID);
			uint vertices = Module1.GetVertexCount(&geometry->_vertices);
			uint triangles = Module1.GetTriangleCount(&geometry->_triangles);
			mesh->_vertexMass = mass / vertices;
			*Module1.GetMeshSpringConstant(mesh) = k;
			mesh->_n = n;
			mesh->_R = R;
			mesh->_T = T;
			Module1.ReserveElements(&mesh->_vertices, vertices, 48u);
			for (uint i = 0u; i < vertices; i++)
				Module1.GetPhysicsVertexAt(&mesh->_vertices, i)->_position = Module1.GetVertexAt(&geometry->_vertices, i)->Position;
			Module1.ReserveElements(&mesh->_triangles, triangles, 12u);
			System.Collections.Generic.List<ulong> edges = new System.Collections.Generic.List<ulong>();
			for (uint i = 0u; i < triangles; i++)
			{
				Properties.Geometry.Triangle* triangle = Module1.GetTriangleAt(&geometry->_triangles, i);
				PhysicsTriangle* physics = Module1.GetPhysicsTriangleAt(&mesh->_triangles, i);
				physics->_a = triangle->_a;
				physics->_b = triangle->_b;
				physics->_c = triangle->_c;
				uint* corners = stackalloc uint[3] { triangle->_a, triangle->_b, triangle->_c };
				for (int corner = 0; corner < 3; corner++)
				{
					uint a = System.Math.Min(corners[corner], corners[(corner + 1) % 3]), b = System.Math.Max(corners[corner], corners[(corner + 1) % 3]);
					if (!edges.Contains((ulong)a << 32 | b))
						edges.Add((ulong)a << 32 | b);
				}
			}
			Module1.ReserveElements(&mesh->_springs, (uint)edges.Count, 16u);
			Vector3 d;
			for (int i = 0; i < edges.Count; i++)
			{
				Spring* spring = Module1.GetSpringAt(&mesh->_springs, (uint)i);
				spring->_a = (uint)(edges[i] >> 32);
				spring->_b = (uint)edges[i];
				spring->_rest = Module1.Vector3Length(Module1.Vector3Subtract(&d, &Module1.GetPhysicsVertexAt(&mesh->_vertices, spring->_a)->_position, &Module1.GetPhysicsVertexAt(&mesh->_vertices, spring->_b)->_position));
			}
			mesh->_volume = PhysicsEngine.PhysicsEngine.Volume(mesh);
			PhysicsProperty* body = Entity.Entity.AddProperty<PhysicsProperty>(entity, PhysicsProperty.TypeID);
			body->_mass = mass;
			Module1.ComputeMaxVectorLength(body, geometry);
			*Module1.GetMeshRadius(mesh) = body->_radius;
		}
	}
}
