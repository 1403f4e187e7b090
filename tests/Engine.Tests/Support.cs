/*
 * Provides helpers shared by the tests: reflection into private members, pointer access to entity
 * properties in the process-wide entity manager, and two mesh checks. IsClosed and Volume walk the
 * same triangle list through At. Volume's sum gives the enclosed volume only for meshes that
 * IsClosed accepts.
 */
using System.Collections.Generic;
using System.Reflection;
using Engine.Entity;
using Engine.Math;
using Engine.Properties;

// The engine keeps one entity manager for the whole process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Engine.Tests
{
	static unsafe class Support
	{
		public static T Field<T>(object owner, string name)
		{
			// Looks only at non-public instance fields of the runtime type, so a wrong name makes
			// GetField return null and GetValue throw.
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		public static object Call(object owner, string name, params object[] arguments)
		{
			return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
		}

		/// <summary>
		/// Reinterprets the property pointer as T, so the caller must pass the TypeID that matches
		/// T. The cube test expects null for a property the entity lacks.
		/// </summary>
		public static T* Get<T>(uint id, ManagedProperties type) where T : unmanaged
		{
			return (T*)Entity.Entity.GetProperty(EntityManager.GetEntity(Module1.ENTITY_MANAGER, id), type);
		}

		public static PhysicsEngine.PhysicsEngine* Native(PhysicsEngine.ManagedPhysics physics)
		{
			return PhysicsHandle.op_MemberSelection(Field<PhysicsHandle>(physics, "_physics"));
		}

		public static Vector3 At(Geometry* geometry, uint i)
		{
			return Module1.GetVertexAt(&geometry->_vertices, i)->Position;
		}

		/// <summary>
		/// Each edge, between two points, is walked once each way, so the mesh has no hole and one
		/// winding (a cube's corners stand in three vertices, one for each face's normal).
		/// </summary>
		public static bool IsClosed(Geometry* geometry)
		{
			HashSet<string> edges = new HashSet<string>();
			for (uint i = 0u; i < Module1.GetTriangleCount(&geometry->_triangles); i++)
			{
				Geometry.Triangle* t = Module1.GetTriangleAt(&geometry->_triangles, i);
				Vector3[] corners = { At(geometry, t->_a), At(geometry, t->_b), At(geometry, t->_c) };
				for (int c = 0; c < 3; c++)
				{
					// A directed edge seen twice means two faces share it with the same winding.
					if (!edges.Add(Edge(corners[c], corners[(c + 1) % 3])))
						return false;
				}
			}
			foreach (string edge in edges)
			{
				string[] ends = edge.Split('>');
				if (!edges.Contains(ends[1] + ">" + ends[0]))
					return false;
			}
			return true;
		}

		private static string Edge(Vector3 a, Vector3 b)
		{
			// Rounding to four decimals merges the repeated cube corners into one point.
			return string.Format("{0:F4},{1:F4},{2:F4}>{3:F4},{4:F4},{5:F4}", a.x, a.y, a.z, b.x, b.y, b.z);
		}

		public static float Volume(Geometry* geometry)
		{
			float volume = 0f;
			for (uint i = 0u; i < Module1.GetTriangleCount(&geometry->_triangles); i++)
			{
				Geometry.Triangle* t = Module1.GetTriangleAt(&geometry->_triangles, i);
				Vector3 a = At(geometry, t->_a), b = At(geometry, t->_b), c = At(geometry, t->_c);
				// Each triangle adds the signed volume of its tetrahedron with the origin, and for
				// a closed, consistently wound mesh these sum to the enclosed volume.
				volume += Module1.TripleProduct(&a, &b, &c) / 6f;
			}
			return volume;
		}
	}
}
