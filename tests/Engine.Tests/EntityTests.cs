/*
 * Tests of the entity manager, driven through the static Engine calls and Module1.ENTITY_MANAGER.
 * Every test but the begin-iterator one starts with Engine.Initialize and then checks ids,
 * property release or block reuse. Block reuse is read from the Factory handing out the blocks
 * last released first.
 */
using System.Linq;
using Engine.Entity;
using Engine.Memory;
using Engine.Properties;
using Xunit;

namespace Engine.Tests
{
	public unsafe class EntityTests
	{
		[Fact]
		public void AddEntityGivesIdsFromOneInTheOrderAdded()
		{
			Engine.Initialize();
			Engine.AddEntity();
			Engine.AddEntity();
			Engine.AddEntity();
			Assert.Equal(new uint[] { 1, 2, 3 }, Engine.GetEntityList().Select(e => e.ID));
			Assert.Equal("", Engine.GetEntityList()[0].Name);
		}

		[Fact]
		public void RemovingFromTheMiddleKeepsTheOrderAndNoIdIsGivenTwice()
		{
			Engine.Initialize();
			for (int i = 0; i < 3; i++)
				Engine.AddEntity();
			// Ids 1, 2 and 3 exist here, so this takes the middle one out.
			EntityManager.RemoveEntity(Module1.ENTITY_MANAGER, 2u);
			Assert.Equal(new uint[] { 1, 3 }, Engine.GetEntityList().Select(e => e.ID));
			CLREntityParser removed = new CLREntityParser(2u);
			// Walks every managed property type from NAME up to LAST_PROPERTY; none may still be
			// found on the removed id.
			for (ManagedProperties type = ManagedProperties.NAME; type < ManagedProperties.LAST_PROPERTY; type++)
				Assert.False(removed.Has(type));
			// The next id is 4 and not the freed 2, so ids keep counting after a removal.
			Assert.Equal(4u, EntityManager.AddEntity(Module1.ENTITY_MANAGER)->_id);
		}

		[Fact]
		public void AnEntityVectorsBeginIteratorStandsAtItsFirstPointer()
		{
			// A vector laid out by hand in 4-byte slots: +4 first element, +8 end of used, +12 end
			// of storage. items + 2 is 8 bytes on, so two pointers are in use and the storage is
			// full.
			int* list = (int*)Factory.Allocate(16u);
			int* items = (int*)Factory.Allocate(8u);
			list[1] = (int)items;
			list[2] = list[3] = (int)(items + 2);
			int* begin = (int*)Module1.EntityBegin((std.EntityList*)list, Factory.Create<std.EntityIterator>());
			Assert.Equal(list[1], begin[1]);
		}

		[Fact]
		public void RemovingAnEntityReleasesItsProperties()
		{
			Engine.Initialize();
			uint id = GeometryConstruction.CreateCube(1f, 1f, 1f, 1f, 0f, 0f, 1f, 1f, 1f);
			Geometry* geometry = Support.Get<Geometry>(id, Geometry.TypeID);
			EntityManager.RemoveEntity(Module1.ENTITY_MANAGER, id);
			// The Factory hands the blocks last released out first: the entity's node, then its geometry.
			Factory.Allocate((uint)sizeof(Geometry));
			Assert.Equal((nint)geometry, (nint)Factory.Allocate((uint)sizeof(Geometry)));
			Assert.Empty(Engine.GetEntityList());
		}

		[Fact]
		public void DeInitializeReleasesTheManager()
		{
			Engine.Initialize();
			Engine.AddEntity();
			EntityManager* manager = Module1.ENTITY_MANAGER;
			Engine.DeInitialize();
			// Gets the manager's own block back only if DeInitialize released it.
			Assert.Equal((nint)manager, (nint)Factory.Create<EntityManager>());
		}
	}
}
