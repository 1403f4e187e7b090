// Stand-in for the C++ standard library helpers that the engine calls (the containers' allocate,
// buy-node, size, reserve, clear and fill helpers), and for the C runtime's memmove_s and
// _invalid_parameter_noinfo. Blocks come from Engine.Memory.Factory and keep their addresses in
// 4-byte slots, as the containers of Module1 read them.
using System;
using std;
using Engine.Math;
using Engine.Properties;
using Engine.Memory;

internal unsafe partial class Module1
{
	/// <summary>
	/// Copies count bytes from src to dst, overlapping or not; a count larger than the
	/// destination size raises the invalid-parameter handler.
	/// </summary>
	internal static int memmove_s(void* dst, uint dstSize, void* src, uint count)
	{
		if (count > dstSize)
			_invalid_parameter_noinfo();
		Buffer.MemoryCopy(src, dst, dstSize, count);
		return 0;
	}

	internal static void _invalid_parameter_noinfo()
	{
		throw new ArgumentException("Invalid parameter passed to a C runtime function.");
	}

	internal static void ThrowLengthError()
	{
		throw new length_error("vector<T> too long");
	}

	internal static Vertex* AllocateVertices(VertexAllocator* allocator, uint count)
	{
		return (Vertex*)Factory.Allocate(count * 56u);
	}

	internal static Vector3* AllocateVector3s(Vector3Allocator* allocator, uint count)
	{
		return (Vector3*)Factory.Allocate(count * 12u);
	}

	internal static Engine.Entity.Entity** AllocateEntityPointers(EntityArrayAllocator* allocator, uint count)
	{
		return (Engine.Entity.Entity**)Factory.Allocate(count * 4u);
	}

	internal static Engine.Properties.Rk4Integrator.Rk4Data* AllocateRk4Data(Rk4DataAllocator* allocator, uint count)
	{
		return (Engine.Properties.Rk4Integrator.Rk4Data*)Factory.Allocate(count * 144u);
	}

	/// <summary>
	/// Buys the head node of an entity list: a node whose next (+0) and previous (+4) links
	/// point at itself.
	/// </summary>
	internal static EntityListStorage._Node* BuildEntityHeadNode(EntityNodeList* list)
	{
		EntityListStorage._Node* head = (EntityListStorage._Node*)Factory.Allocate(8u + (uint)sizeof(Engine.Entity.Entity));
		*(int*)head = (int)head;
		*(int*)((nint)head + 4) = (int)head;
		return head;
	}

	/// <summary>Empties a property vector; its storage stays.</summary>
	internal static void ClearPropertyList(PropertyVector* vector)
	{
		*(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
	}

	/// <summary>The element count of a vector of 4-byte values.</summary>
	internal static uint CountScalars(VectorBuffer* vector)
	{
		int first = *(int*)((nint)vector + 4);
		return first == 0 ? 0u : (uint)((*(int*)((nint)vector + 8) - first) >> 2);
	}

	/// <summary>
	/// Gives an empty vector of 4-byte values room for count; false, with no storage, for 0.
	/// </summary>
	internal static bool ReserveScalars(VectorBuffer* vector, uint count)
	{
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		*(int*)((nint)vector + 12) = 0;
		if (count == 0u)
			return false;
		if (1073741823u < count)
			ThrowLengthError();
		int storage = (int)Factory.Allocate(count * 4u);
		*(int*)((nint)vector + 4) = storage;
		*(int*)((nint)vector + 8) = storage;
		*(int*)((nint)vector + 12) = storage + (int)count * 4;
		return true;
	}

	internal static void ClearScalars(VectorBuffer* vector)
	{
		*(int*)((nint)vector + 8) = *(int*)((nint)vector + 4);
	}

	/// <summary>
	/// Copy-constructs a physics vertex at ptr: its 32 bytes of state, and a copy of its own
	/// vector at +32.
	/// </summary>
	internal static void CopyConstructVertex(PhysicsVertex* ptr, PhysicsVertex* value)
	{
		Buffer.MemoryCopy(value, ptr, 32, 32);
		VectorBuffer* source = (VectorBuffer*)((nint)value + 32);
		VectorBuffer* target = (VectorBuffer*)((nint)ptr + 32);
		uint count = CountScalars(source);
		if (ReserveScalars(target, count))
		{
			memmove_s((void*)*(int*)((nint)target + 4), count * 4u, (void*)*(int*)((nint)source + 4), count * 4u);
			*(int*)((nint)target + 8) = *(int*)((nint)target + 12);
		}
	}

	/// <summary>Assigns value to every physics vertex in [first, last).</summary>
	internal static void AssignVertexRange(PhysicsVertex* first, PhysicsVertex* last, PhysicsVertex* value)
	{
		for (; first != last; first = (PhysicsVertex*)((nint)first + 48))
		{
			DestroyVertexBuffer(first);
			CopyConstructVertex(first, value);
		}
	}
}
