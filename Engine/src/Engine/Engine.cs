/*
 * Keeps the one shared entity manager in Module1.ENTITY_MANAGER. Initialize creates it through the
 * memory Factory and DeInitialize releases it. AddEntity and GetEntityList both act on it, so
 * Initialize must run before them.
 */
using System;
using System.Runtime.CompilerServices;
using Engine.Math;
using Engine.Geometry;

using Engine.ForceField;
using Engine.Geometry.Shapes;
using Engine.Entity;
using Engine.Memory;
using Engine.Geometry.Constructor;
using Engine.GraphicsEngine;
using Engine.PhysicsEngine;


namespace Engine
{
	public unsafe class Engine
	{
		public static void Initialize()
		{
			Module1.ENTITY_MANAGER = Memory.Factory.Create<EntityManager>();
		}

		public static void DeInitialize()
		{
			if (Module1.ENTITY_MANAGER != null)
			{
				EntityManager.Release(Module1.ENTITY_MANAGER);
				Memory.Factory.Release(Module1.ENTITY_MANAGER);
			}
		}

		public static void AddEntity()
		{
			EntityManager.AddEntity(Module1.ENTITY_MANAGER);
		}

		/// <summary>
		/// A parser for each entity, in the order they were added.
		/// </summary>
		public static System.Collections.Generic.List<CLREntityParser> GetEntityList()
		{
			System.Collections.Generic.List<CLREntityParser> entities = new System.Collections.Generic.List<CLREntityParser>();
			std.EntityListStorage._Node* head = EntityManager.Head(Module1.ENTITY_MANAGER);
			// The list is a ring whose head is a sentinel, so the walk starts after the head and
			// stops on reaching it again. A null head leaves the result empty, because node starts
			// equal to head.
			for (std.EntityListStorage._Node* node = head == null ? null : EntityManager.Next(head); node != head; node = EntityManager.Next(node))
				entities.Add(new CLREntityParser(Module1.GetNodeValue(node)));
			return entities;
		}
	}
}
