/*
 * Checks the geometry GeometryConstruction builds for a cube, a soft sphere and a soft torus. It
 * checks vertex and triangle counts, closedness and volume through Support, the bounding radius,
 * and the physics data attached to each entity. The cube gets a PhysicsProperty with inertia but
 * no PhysicsMesh. The sphere gets a mesh whose springs lie along its edges at their built lengths.
 */
using Engine.Math;
using Engine.Memory;
using Engine.Properties;
using Xunit;

namespace Engine.Tests
{
	public unsafe class ShapeTests
	{
		[Fact]
		public void CubeIsAClosedRigidBoxWithItsInertia()
		{
			Engine.Initialize();
			uint id = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			Geometry* geometry = Support.Get<Geometry>(id, Geometry.TypeID);
			PhysicsProperty* body = Support.Get<PhysicsProperty>(id, PhysicsProperty.TypeID);
			// The cube has six faces of four vertices each, with corners repeated per face, which
			// gives 24 vertices rather than 8.
			Assert.Equal(24u, Module1.GetVertexCount(&geometry->_vertices));
			Assert.True(Support.IsClosed(geometry));
			Assert.Equal(1f, Support.Volume(geometry), 4);
			// The bounding radius is half the diagonal of a unit cube: √3 / 2.
			Assert.Equal((float)System.Math.Sqrt(3) / 2f, body->_radius, 4);
			int* triangles = (int*)&geometry->_triangles;
			int* begin = (int*)Module1.BeginTriangles(&geometry->_triangles, Factory.Create<std.TriangleIterator>());
			int* end = (int*)Module1.EndTriangles(&geometry->_triangles, Factory.Create<std.TriangleIterator>());
			Assert.Equal(new[] { triangles[1], triangles[2] }, new[] { begin[1], end[1] });
			Assert.Equal(12u, Module1.TriangleCount(&geometry->_triangles));
			Assert.Equal(1f, Support.Get<Position3D>(id, Position3D.TypeID)->_position.z);
			Assert.True(Support.Get<PhysicsMesh>(id, PhysicsMesh.TypeID) == null);
			// The value 1/6 matches m(a² + b²) / 12 with mass 1 and sides 1, and it appears on the
			// diagonal only.
			Assert.Equal(new float[] { 1f / 6f, 0f, 0f, 0f, 1f / 6f, 0f, 0f, 0f, 1f / 6f }, new[] { body->_inertia.m[0], body->_inertia.m[1], body->_inertia.m[2], body->_inertia.m[3], body->_inertia.m[4], body->_inertia.m[5], body->_inertia.m[6], body->_inertia.m[7], body->_inertia.m[8] });
		}

		[Fact]
		public void SoftSphereIsClosedWithASpringAtRestAlongEachEdge()
		{
			Engine.Initialize();
			uint id = GeometryConstruction.CreateSoftSphere(50f, 50f, 20.172592f, 8.314472f, 32f, 1f, 8, 8);
			Geometry* geometry = Support.Get<Geometry>(id, Geometry.TypeID);
			PhysicsMesh* mesh = Support.Get<PhysicsMesh>(id, PhysicsMesh.TypeID);
			uint vertices = Module1.GetVertexCount(&geometry->_vertices);
			Assert.Equal(58u, vertices);
			Assert.True(Support.IsClosed(geometry));
			// A mesh inscribed in a unit sphere encloses less than 4π/3 ≈ 4.189.
			Assert.InRange(Support.Volume(geometry), 3f, 4.19f);
			Assert.Equal(Support.Volume(geometry), mesh->_volume, 4);
			Assert.Equal(vertices, Module1.GetPhysicsVertexCount(&mesh->_vertices));
			// A closed mesh of V vertices has 3V - 6 edges.
			Assert.Equal(3u * vertices - 6u, Module1.GetSpringCount(&mesh->_springs));
			for (uint i = 0u; i < Module1.GetSpringCount(&mesh->_springs); i++)
			{
				Spring* spring = Module1.GetSpringAt(&mesh->_springs, i);
				Vector3 a = Support.At(geometry, spring->_a), b = Support.At(geometry, spring->_b), d;
				// Rest lengths equal the built edge lengths, so the sphere starts with no spring
				// force.
				Assert.Equal(Module1.Vector3Length(Module1.Vector3Subtract(&d, &a, &b)), spring->_rest, 5);
			}
			Assert.Equal(1f, Support.Get<PhysicsProperty>(id, PhysicsProperty.TypeID)->_radius, 5);
			Assert.Equal(50f, *Module1.GetMeshSpringConstant(mesh));
		}

		[Fact]
		public void SoftTorusHasSixteenBySixteenVerticesAndEnclosesItsVolume()
		{
			Engine.Initialize();
			uint id = GeometryConstruction.CreateSoftTorus(50f, 100f, 20.172592f, 8.314472f, 32f, 3f, 5f, 16, 16);
			Geometry* geometry = Support.Get<Geometry>(id, Geometry.TypeID);
			// A 16 × 16 grid with no seam duplicates gives 256 vertices.
			Assert.Equal(256u, Module1.GetVertexCount(&geometry->_vertices));
			Assert.True(Support.IsClosed(geometry));
			// 2π² R r² = 888 for the smooth torus; the 16 × 16 mesh encloses a little less.
			Assert.InRange(Support.Volume(geometry), 800f, 888f);
			// The bounding radius is R + r = 5 + 3 = 8 from the centre.
			Assert.Equal(8f, Support.Get<PhysicsProperty>(id, PhysicsProperty.TypeID)->_radius, 4);
		}
	}
}
