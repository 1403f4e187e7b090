using System.Runtime.InteropServices;
using Engine.Memory;
using Engine.Properties;

namespace Engine.Entity
{
	/// <summary>
	/// An entity: its id +0, the vector of its property pointers +4 (slots +8, +12, +16), its name
	/// +20. Entities live by value in the nodes of the manager's list.
	/// </summary>
	public unsafe struct Entity
	{
		public uint _id;
		public std.PropertyVector _properties;
		public std.NativeString _name;

		/// <summary>
		/// Makes a zeroed property of type T with the given type id and appends it to the entity.
		/// </summary>
		public static T* AddProperty<T>(Entity* entity, ManagedProperties type) where T : unmanaged
		{
			Property* property = (Property*)Factory.Create<T>();
			property->_type = type;
			std.PropertyVector* vector = &entity->_properties;
			int first = *(int*)((nint)vector + 4);
			int last = *(int*)((nint)vector + 8);
			// A full vector moves to storage twice its size.
			if (last == *(int*)((nint)vector + 12))
			{
				uint size = Module1.GetVectorSize(vector);
				uint capacity = size < 2u ? 4u : size * 2u;
				Property** storage = Module1.AllocatePropertyBlock((std.PropertyBlockAllocator*)vector, capacity);
				last = (int)Module1.CopyPropertyRange((Property**)first, (Property**)last, storage);
				Module1.delete((void*)first);
				*(int*)((nint)vector + 4) = (int)storage;
				*(int*)((nint)vector + 12) = (int)storage + (int)capacity * 4;
			}
			*(int*)last = (int)property;
			*(int*)((nint)vector + 8) = last + 4;
			return (T*)property;
		}

		/// <summary>The entity's first property of the given type, or null.</summary>
		public static Property* GetProperty(Entity* entity, ManagedProperties type)
		{
			std.PropertyVector* vector = &entity->_properties;
			for (uint i = 0u; i < Module1.GetVectorSize(vector); i++)
			{
				Property* property = (Property*)*(int*)Module1.PropertyAt(vector, i);
				if (Module1.PropertyId(property) == (uint)type)
					return property;
			}
			return null;
		}

		/// <summary>Releases the entity's properties, their vector and its name.</summary>
		public static void Release(Entity* entity)
		{
			std.PropertyVector* vector = &entity->_properties;
			for (uint i = 0u; i < Module1.GetVectorSize(vector); i++)
				Property.Release((Property*)*(int*)Module1.PropertyAt(vector, i));
			Module1.ClearEntityVector(entity);
			entity->_name.tidy();
		}
	}

	/// <summary>
	/// The head of every property: +0 the native type-table slot, +4 its type id.
	/// </summary>
	public unsafe struct Property
	{
		public int _typeTable;
		public ManagedProperties _type;

		/// <summary>Releases the buffers that the property owns, then the property.</summary>
		public static void Release(Property* property)
		{
			switch (property->_type)
			{
				case ManagedProperties.GEOMETRY:
					Properties.Geometry* geometry = (Properties.Geometry*)property;
					Module1.FreeVertices(&geometry->_vertices);
					Module1.DisposeTriangles(&geometry->_triangles);
					break;
				case ManagedProperties.PHYSICS_MESH:
					PhysicsMesh* mesh = (PhysicsMesh*)property;
					for (uint i = 0u; i < Module1.GetPhysicsVertexCount(&mesh->_vertices); i++)
						Module1.DestroyVertexBuffer(Module1.GetPhysicsVertexAt(&mesh->_vertices, i));
					Module1.ReleaseVectorStorage((std.PropertyVector*)&mesh->_vertices);
					Module1.ReleaseVectorStorage((std.PropertyVector*)&mesh->_triangles);
					Module1.ReleaseVectorStorage((std.PropertyVector*)&mesh->_springs);
					Module1.FreeVector3Buffer(&mesh->_forces);
					break;
			}
			Module1.delete(property);
		}
	}
}
