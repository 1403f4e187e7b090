using Engine.Memory;

namespace Engine.Entity
{
	/// <summary>
	/// Holds every entity in a list, in the order they were added, and hands out ids from 1 up;
	/// an id is not handed out twice. The list (+0) is made when the first entity is added.
	/// </summary>
	public unsafe struct EntityManager
	{
		public std.EntityNodeList _entities;
		public uint _lastID;

		public static Entity* AddEntity(EntityManager* manager)
		{
			std.EntityNodeList* list = Module1.CastToVectorBase(manager);
			if (Head(list) == null)
				Module1.InitEntityNodeList(list);
			std.EntityListStorage._Node* node = (std.EntityListStorage._Node*)Factory.Allocate(8u + (uint)sizeof(Entity));
			Module1.LinkNodeBefore(Head(list), node);
			*(int*)((nint)list + 8) += 1;
			Entity* entity = Module1.GetNodeValue(node);
			entity->_id = ++manager->_lastID;
			return entity;
		}

		/// <summary>The entity with the given id, or null.</summary>
		public static Entity* GetEntity(EntityManager* manager, uint id)
		{
			std.EntityListStorage._Node* node = Find(manager, id);
			return node == null ? null : Module1.GetNodeValue(node);
		}

		/// <summary>Takes the entity out of the list and releases it; an unknown id does nothing.</summary>
		public static void RemoveEntity(EntityManager* manager, uint id)
		{
			std.EntityListStorage._Node* node = Find(manager, id);
			if (node == null)
				return;
			Module1.UnlinkNode(node);
			*(int*)((nint)Module1.CastToVectorBase(manager) + 8) -= 1;
			Entity.Release(Module1.GetNodeValue(node));
			Module1.delete(node);
		}

		/// <summary>Releases every entity and the list itself.</summary>
		public static void Release(EntityManager* manager)
		{
			Module1.ReleaseEntityManager(manager);
		}

		/// <summary>The head node of the list; null until the first entity is added.</summary>
		internal static std.EntityListStorage._Node* Head(std.EntityNodeList* list)
		{
			return (std.EntityListStorage._Node*)*(int*)((nint)list + 4);
		}

		/// <summary>The head node of the manager's list; null with no manager or no list yet.</summary>
		internal static std.EntityListStorage._Node* Head(EntityManager* manager)
		{
			return manager == null ? null : Head(Module1.CastToVectorBase(manager));
		}

		/// <summary>The node after node (its link at +0); after the last comes the head.</summary>
		internal static std.EntityListStorage._Node* Next(std.EntityListStorage._Node* node)
		{
			return (std.EntityListStorage._Node*)*(int*)node;
		}

		private static std.EntityListStorage._Node* Find(EntityManager* manager, uint id)
		{
			std.EntityListStorage._Node* head = Head(manager);
			if (head == null)
				return null;
			for (std.EntityListStorage._Node* node = Next(head); node != head; node = Next(node))
			{
				if (Module1.EntityId(Module1.GetNodeValue(node)) == id)
					return node;
			}
			return null;
		}
	}
}
