using System;
using std;
using Engine.Entity;
using Engine.Math;
using Engine.Memory;
using Engine.Properties;

internal unsafe partial class Module1
{
	/// <summary>
	/// The one entity manager of the program, set by Engine.Initialize.
	/// </summary>
	internal static EntityManager* ENTITY_MANAGER;

	/// <summary>
	/// Frees a block whose address is held in a 4-byte slot.
	/// </summary>
	internal static void delete(uint p)
	{
		Factory.Release((void*)p);
	}

	/// <summary>
	/// A zeroed block of size bytes from the Factory.
	/// </summary>
	internal static void* @new(uint size)
	{
		return Factory.Allocate(size);
	}

	/// <summary>
	/// Releases every entity of the list with its node; the head stays, linked to itself.
	/// </summary>
	internal static void ClearEntityList(EntityNodeList* list)
	{
		EntityListStorage._Node* head = EntityManager.Head(list);
		if (head == null)
			return;
		EntityListStorage._Node* node = EntityManager.Next(head);
		while (node != head)
		{
			EntityListStorage._Node* next = EntityManager.Next(node);
			Entity.Release(GetNodeValue(node));
			delete(node);
			node = next;
		}
		*(int*)head = (int)head;
		*(int*)((nint)head + 4) = (int)head;
		*(int*)((nint)list + 8) = 0;
	}

	internal static void ReleaseEntityManager(EntityManager* manager)
	{
		ReleaseListStorage(CastToVectorBase(manager));
	}

	/// <summary>
	/// Buys the head node of a collision-pair list, linked to itself.
	/// </summary>
	internal static NodeListStorage._Node* BuildHeadNode(NodeList* list)
	{
		NodeListStorage._Node* head = (NodeListStorage._Node*)Factory.Allocate(8u + (uint)sizeof(Engine.PhysicsEngine.CollisionPair));
		*(int*)head = (int)head;
		*(int*)((nint)head + 4) = (int)head;
		return head;
	}

	/// <summary>
	/// Frees every node of a collision-pair list and its head.
	/// </summary>
	internal static void DestroyNodeList(NodeList* list)
	{
		int head = *(int*)((nint)list + 4);
		if (head != 0)
		{
			int node = *(int*)head;
			while (node != head)
			{
				int next = *(int*)node;
				delete((uint)node);
				node = next;
			}
			delete((uint)head);
		}
		*(int*)((nint)list + 4) = 0;
		*(int*)((nint)list + 8) = 0;
	}

	/// <summary>
	/// Links node into a list just before next (+0 next, +4 previous).
	/// </summary>
	internal static void LinkNodeBefore(void* next, void* node)
	{
		int previous = *(int*)((nint)next + 4);
		*(int*)node = (int)next;
		*(int*)((nint)node + 4) = previous;
		*(int*)previous = (int)node;
		*(int*)((nint)next + 4) = (int)node;
	}

	/// <summary>
	/// Takes node out of its list.
	/// </summary>
	internal static void UnlinkNode(void* node)
	{
		int next = *(int*)node;
		int previous = *(int*)((nint)node + 4);
		*(int*)previous = next;
		*(int*)((nint)next + 4) = previous;
	}

	/// <summary>
	/// Gives an empty vector storage for count elements of stride bytes, all in use and zeroed.
	/// </summary>
	internal static void ReserveElements(void* vector, uint count, uint stride)
	{
		int storage = (int)Factory.Allocate(count * stride);
		*(int*)((nint)vector + 4) = storage;
		*(int*)((nint)vector + 8) = storage + (int)(count * stride);
		*(int*)((nint)vector + 12) = storage + (int)(count * stride);
	}

	internal static void PushVertex(VertexBuffer* buffer, Vertex* vertex)
	{
		InsertElements(buffer, *(int*)((nint)buffer + 8), (byte*)vertex, (byte*)vertex + 56);
	}

	internal static void PushTriangle(TriangleVector* vector, Geometry.Triangle* triangle)
	{
		InsertElements(vector, *(int*)((nint)vector + 8), (byte*)triangle, (byte*)triangle + 24);
	}

	/// <summary>
	/// Inserts the bytes of the elements [first, last) before where; a full vector moves to
	/// storage of at least twice its size. The range may lie in the vector itself, or anywhere
	/// else (the stack too).
	/// </summary>
	internal static void InsertElements(void* vector, int where, byte* first, byte* last)
	{
		int bytes = (int)(last - first);
		if (bytes <= 0)
			return;
		byte[] copy = new byte[bytes];
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)first, copy, 0, bytes);
		int begin = *(int*)((nint)vector + 4);
		int end = *(int*)((nint)vector + 8);
		int offset = begin == 0 ? 0 : where - begin;
		if (end + bytes > *(int*)((nint)vector + 12))
		{
			int capacity = System.Math.Max(end - begin + bytes, 2 * (*(int*)((nint)vector + 12) - begin));
			int storage = (int)Factory.Allocate((uint)capacity);
			if (begin != 0)
				memmove_s((void*)storage, (uint)capacity, (void*)begin, (uint)(end - begin));
			delete((uint)begin);
			end = storage + (end - begin);
			begin = storage;
			*(int*)((nint)vector + 4) = begin;
			*(int*)((nint)vector + 12) = begin + capacity;
		}
		where = begin + offset;
		memmove_s((void*)(where + bytes), (uint)(end - where), (void*)where, (uint)(end - where));
		System.Runtime.InteropServices.Marshal.Copy(copy, 0, (IntPtr)where, bytes);
		*(int*)((nint)vector + 8) = end + bytes;
	}

	internal static void InsertVertexRangeTagged(VertexBuffer* buffer, VertexConstIterator _Where, VertexIterator _First, VertexIterator _Last, forward_iterator_tag tag)
	{
		InsertElements(buffer, *(int*)((nint)(&_Where) + 4), (byte*)*(int*)((nint)(&_First) + 4), (byte*)*(int*)((nint)(&_Last) + 4));
	}

	internal static void InsertVerticesAtTagged(VertexBuffer* buffer, VertexConstIterator _Where, VertexConstIterator _First, VertexConstIterator _Last, forward_iterator_tag tag)
	{
		InsertElements(buffer, *(int*)((nint)(&_Where) + 4), (byte*)*(int*)((nint)(&_First) + 4), (byte*)*(int*)((nint)(&_Last) + 4));
	}

	internal static void InsertTrianglesAtTagged(TriangleVector* vector, TriangleIterator _Where, TriangleIterator _First, TriangleIterator _Last, forward_iterator_tag tag)
	{
		InsertElements(vector, *(int*)((nint)(&_Where) + 4), (byte*)*(int*)((nint)(&_First) + 4), (byte*)*(int*)((nint)(&_Last) + 4));
	}

	internal static Property** AllocatePropertyBlock(PropertyBlockAllocator* allocator, uint count)
	{
		return (Property**)Factory.Allocate(count * 4u);
	}

	internal static Geometry.Triangle* AllocateTriangles(TriangleAllocator* allocator, uint count)
	{
		return (Geometry.Triangle*)Factory.Allocate(count * 24u);
	}

	/// <summary>
	/// Copies the vertices [first, last) to dest and returns the end of the copy.
	/// </summary>
	internal static Vertex* CopyVertices(Vertex* first, Vertex* last, Vertex* dest)
	{
		uint bytes = (uint)((nint)last - (nint)first);
		memmove_s(dest, bytes, first, bytes);
		return (Vertex*)((nint)dest + (nint)bytes);
	}

	internal static Vertex* UninitializedCopyVertices(VertexBuffer* buffer, Vertex* first, Vertex* last, Vertex* dest)
	{
		return CopyVertices(first, last, dest);
	}

	/// <summary>
	/// Empties a vertex buffer; its storage stays.
	/// </summary>
	internal static void ClearVertices(VertexBuffer* buffer)
	{
		*(int*)((nint)buffer + 8) = *(int*)((nint)buffer + 4);
	}

	/// <summary>
	/// Copy-constructs list from right: an empty vector that then takes right's property pointers.
	/// </summary>
	internal static PropertyVector* ResetPropertyList(PropertyVector* list, PropertyVector* right)
	{
		return AssignPropertyList(ResetPropertyList(list), right);
	}
}
