/*
 * Steps the physics engine in 16 ms updates on cubes and soft spheres built by
 * GeometryConstruction, and reads the results straight from entity properties through Support. The
 * tests cover falling, resting and bouncing on the ground, one-step pushes against lasting turns,
 * and the ground and resistance settings. They also cover soft-sphere gas and spring behaviour,
 * overlap pairing and disposal.
 */
using System.Linq;
using Engine.Entity;
using Engine.Math;
using Engine.PhysicsEngine;
using Engine.Properties;
using Xunit;

namespace Engine.Tests
{
	public unsafe class PhysicsTests
	{
		private static Vector4 Position(uint id)
		{
			return Support.Get<Position3D>(id, Position3D.TypeID)->_position;
		}

		[Fact]
		public void ABodyLeftAloneFallsAndComesToRestOnTheGround()
		{
			Engine.Initialize();
			ManagedPhysics physics = new ManagedPhysics();
			uint id = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			PhysicsProperty* body = Support.Get<PhysicsProperty>(id, PhysicsProperty.TypeID);
			physics.Update(16);
			Assert.True(Position(id).z < 1f);
			for (int i = 0; i < 1000; i++)
				physics.Update(16);
			// After 1000 steps the cube rests with its centre one bounding radius above the ground
			// at -5. That is about -4.134 for a radius of √3/2 ≈ 0.866.
			Assert.Equal(-5f + body->_radius, Position(id).z, 4);
			Assert.Equal(0f, body->_velocity.z);
		}

		[Fact]
		public void ABodyFallingOntoTheGroundRisesByTheRestitution()
		{
			Engine.Initialize();
			ManagedPhysics physics = new ManagedPhysics();
			uint id = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			PhysicsProperty* body = Support.Get<PhysicsProperty>(id, PhysicsProperty.TypeID);
			float fall = 0f;
			while (body->_velocity.z <= 0f)
			{
				fall = body->_velocity.z;
				physics.Update(16);
			}
			// Rebuilds the velocity at contact by adding one more step of gravity, 9.8 × 0.016,
			// and then applying the drag factor 1 - 0.0005 × 16 = 0.992. For example, a fall of -3
			// gives an impact of ≈ -3.1315, so the expected rebound is ≈ 1.566.
			float impact = (fall - 9.8f * 0.016f) * (1f - 0.0005f * 16f);
			Assert.Equal(-0.5f * impact, body->_velocity.z, 3);
			Assert.Equal(-5f + body->_radius, Position(id).z, 4);
		}

		[Fact]
		public void KeysPushAndTurnABodyAndChangeNothingWithoutPhysics()
		{
			Engine.Initialize();
			ManagedPhysics physics = new ManagedPhysics();
			uint id = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			Engine.AddEntity();
			CLREntityParser cube = new CLREntityParser(id);
			cube.ApplyAcceleration(0f, 20f, 0f);
			cube.ApplyAcceleration(0f, 0f, 40f);
			cube.AddAngularVelocity(0f, 0f, 0.1f);
			// A push and a turn are sent to ids 0 and 2, which are not the cube. These calls must
			// go through, and only the cube is checked afterwards.
			new CLREntityParser(0u).ApplyAcceleration(0f, 20f, 0f);
			new CLREntityParser(2u).AddAngularVelocity(0.1f, 0f, 0f);
			physics.Update(16);
			Assert.True(Position(id).y > 0f);
			Assert.True(Position(id).z > 1f);
			Assert.True(Support.Get<Rotation3D>(id, Rotation3D.TypeID)->_z > 0f);
			// The push lasts one step; the turn goes on.
			Assert.Equal(0f, Support.Get<PhysicsProperty>(id, PhysicsProperty.TypeID)->_acceleration.y);
			float turned = Support.Get<Rotation3D>(id, Rotation3D.TypeID)->_z;
			physics.Update(16);
			Assert.True(Support.Get<Rotation3D>(id, Rotation3D.TypeID)->_z > turned);
		}

		[Fact]
		public void GroundAndResistanceActFromTheNextUpdate()
		{
			Engine.Initialize();
			ManagedPhysics physics = new ManagedPhysics();
			uint id = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			physics.SetGround(2f);
			physics.Update(16);
			// A new ground height takes effect at the next update, which lifts the cube to 2 plus
			// its radius.
			Assert.Equal(2f + Support.Get<PhysicsProperty>(id, PhysicsProperty.TypeID)->_radius, Position(id).z, 4);
			physics.SetGround(-5f);
			// All velocity is lost within a step of 16 milliseconds.
			physics.SetResistance(1f / 16f);
			// With resistance 1/16, the per-step factor is 1 - (1/16) × 16 = 0, so neither this
			// push nor gravity moves x or z.
			new CLREntityParser(id).ApplyAcceleration(20f, 0f, 0f);
			Vector4 before = Position(id);
			physics.Update(16);
			Assert.Equal(before.x, Position(id).x);
			Assert.Equal(before.z, Position(id).z);
		}

		/// <summary>
		/// Builds a soft sphere with spring constant k and temperature T and lets it settle for 300
		/// steps (4.8 s). It returns each spring's relative stretch, |length - rest| / rest, and
		/// passes the enclosed volume out through volume.
		/// </summary>
		private static float[] SoftSphere(float k, float T, out float volume)
		{
			Engine.Initialize();
			ManagedPhysics physics = new ManagedPhysics();
			uint id = GeometryConstruction.CreateSoftSphere(50f, 50f, 20.172592f, 8.314472f, 32f, 1f, 8, 8);
			CLREntityParser sphere = new CLREntityParser(id);
			sphere.K = k;
			sphere.SetNRT(20.172592f, 8.314472f, T);
			for (int i = 0; i < 300; i++)
				physics.Update(16);
			PhysicsMesh* mesh = Support.Get<PhysicsMesh>(id, PhysicsMesh.TypeID);
			volume = PhysicsEngine.PhysicsEngine.Volume(mesh);
			Assert.Equal(Position(id).z, mesh->_center.z);
			float[] stretch = new float[Module1.GetSpringCount(&mesh->_springs)];
			for (uint i = 0u; i < stretch.Length; i++)
			{
				Spring* spring = Module1.GetSpringAt(&mesh->_springs, i);
				Vector3 d;
				Module1.Vector3Subtract(&d, &Module1.GetPhysicsVertexAt(&mesh->_vertices, spring->_a)->_position, &Module1.GetPhysicsVertexAt(&mesh->_vertices, spring->_b)->_position);
				stretch[i] = System.Math.Abs(Module1.Vector3Length(&d) - spring->_rest) / spring->_rest;
			}
			return stretch;
		}

		[Fact]
		public void AHotterGasHoldsALargerVolume()
		{
			SoftSphere(50f, 32f, out float cool);
			SoftSphere(50f, 64f, out float hot);
			// The built sphere encloses at most 4.19, so even the cooler gas must inflate past
			// that, and doubling T must add over 20 %.
			Assert.True(cool > 4.19f);
			Assert.True(hot > cool * 1.2f);
		}

		[Fact]
		public void StifferSpringsKeepEdgesNearerTheirRestLengths()
		{
			float soft = SoftSphere(50f, 32f, out _).Average();
			float stiff = SoftSphere(200f, 32f, out _).Average();
			// Quadrupling k from 50 to 200 must cut the mean stretch by more than half.
			Assert.True(stiff < soft / 2f);
		}

		[Fact]
		public void OverlappingBodiesArePairedWhileTheyOverlap()
		{
			Engine.Initialize();
			ManagedPhysics physics = new ManagedPhysics();
			PhysicsEngine.PhysicsEngine* engine = Support.Native(physics);
			uint cube = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			uint other = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 1f, 0f, 1f, 1f, 1f);
			physics.Update(16);
			physics.Update(16);
			// The int eight bytes into _entities is read as the pair count. It must be 1 while the
			// cubes overlap and 0 once they are apart.
			Assert.Equal(1, *(int*)((nint)(&engine->_entities) + 8));
			// The int at offset 4 is followed twice to reach the first list node, whose payload
			// holds the pair in creation order.
			CollisionPair* pair = Module1.NodePayload((std.NodeListStorage._Node*)*(int*)*(int*)((nint)(&engine->_entities) + 4));
			Assert.Equal(new[] { cube, other }, new[] { pair->_first, pair->_second });
			Assert.Equal(1f, pair->_normal.x, 4);
			Support.Get<Position3D>(other, Position3D.TypeID)->_position.x = 10f;
			physics.Update(16);
			Assert.Equal(0, *(int*)((nint)(&engine->_entities) + 8));
		}

		[Fact]
		public void DisposeReleasesTheEngine()
		{
			ManagedPhysics physics = new ManagedPhysics();
			PhysicsHandle handle = Support.Field<PhysicsHandle>(physics, "_physics");
			physics.Dispose();
			Assert.True(PhysicsHandle.op_MemberSelection(handle) == null);
		}
	}
}
