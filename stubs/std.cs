// Stand-in for the C++ standard library that the native engine was built on: the layout and tag
// types of its containers, iterators and exceptions, and the string that holds an entity's name
// (the helpers that the engine calls are in Module1.Std.cs). Containers keep
// their addresses in 4-byte slots; every block comes from Engine.Memory.Factory.
using System;
using System.Runtime.InteropServices;

namespace std
{
	/// <summary>A vector: +0 proxy, +4 first element, +8 end of used, +12 end of storage.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct _Container_base { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct PropertyVector { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct EntityList { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct VertexBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct TriangleVector { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct PhysicsVertexVector { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct PhysicsTriangleVector { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct SpringVector { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct Rk4Buffer { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct Vector3Buffer { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public struct VectorBuffer { }

	/// <summary>A list: +0 proxy, +4 head node, +8 size. A node: +0 next, +4 previous, +8 value.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct EntityNodeList
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] public struct EntityNodeIterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] public struct EntityNodeIteratorBase { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct NodeList
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] public struct NodeListIterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] public struct NodeListConstIterator { }
	}

	public struct EntityListStorage { public struct _Node { } }
	public struct NodeListStorage { public struct _Node { } }

	/// <summary>An iterator: +0 owning container, +4 element or node.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct EntityIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct EntityIteratorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct EntityIteratorDefault { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct PropertyIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct PropertyIteratorBase { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct VertexIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct VertexConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct TriangleIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct TriangleConstIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct TriangleIteratorDefault { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CheckedIterator { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct _Iterator_base { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IteratorHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] public struct VertexIteratorHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] public struct NodePointerHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] public struct AllocatorProxy { }

	// Allocators and their rebinders hold no state.
	public struct VertexAllocator { }
	public struct Vector3Allocator { }
	public struct CollisionPairAllocator { }
	public struct EntityAllocator { }
	public struct PropertyBlockAllocator { }
	public struct EntityArrayAllocator { }
	public struct TriangleAllocator { }
	public struct PhysicsVertexAllocator { }
	public struct PhysicsTriangleAllocator { }
	public struct ScalarAllocator { }
	public struct SpringAllocator { }
	public struct Rk4DataAllocator { }
	public struct EntityAllocatorBase { }
	public struct EntityListAllocator { }
	public struct EntityListNodeAllocator { }
	public struct EntityNodeAllocator { }
	public struct EntityPtrAllocator { }
	public struct NodeListAllocator { }
	public struct PropertyAllocator { }
	public struct TagAllocatorBase { }
	public struct TriangleAllocatorHolder { }
	public struct Vector3AllocatorBase { }
	public struct VertexAllocatorBase { }
	public struct WrapperAllocator { }
	public struct WrapperAllocatorBase { }
	public struct Rk4Rebinder { }

	// Iterator tags.
	public struct forward_iterator_tag { }
	public struct random_access_iterator_tag { }
	public struct _Scalar_ptr_iterator_tag { }
	public struct _Nonscalar_ptr_iterator_tag { }
	public struct _Range_checked_iterator_tag { }
	public struct _Undefined_move_tag { }
	public struct _Unchanged_checked_iterator_base_type_tag { }
	public struct _Different_checked_iterator_base_type_tag { }

	/// <summary>The text of an exception: +0 the address of a zero-ended string.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)] public struct WhatString { }
	/// <summary>An exception object; its message lies at +12.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 20)] public struct logic_error { }
	[StructLayout(LayoutKind.Sequential, Size = 20)] public struct runtime_error { }

	public class length_error : Exception
	{
		public length_error(string message) : base(message) { }
	}

	/// <summary>
	/// A string: +0 the address of its zero-ended characters (a Factory block), +4 its size.
	/// </summary>
	public unsafe struct NativeString
	{
		private int _Bx;
		private uint _Mysize;

		public uint size()
		{
			return _Mysize;
		}

		public sbyte* c_str()
		{
			return (sbyte*)_Bx;
		}

		/// <summary>
		/// Replaces the characters with those of value; the old block goes back to the Factory.
		/// </summary>
		public void assign(string value)
		{
			tidy();
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
			byte* block = (byte*)Engine.Memory.Factory.Allocate((uint)bytes.Length + 1u);
			Marshal.Copy(bytes, 0, (IntPtr)block, bytes.Length);
			_Bx = (int)block;
			_Mysize = (uint)bytes.Length;
		}

		public void tidy()
		{
			if (_Bx != 0)
				Engine.Memory.Factory.Release((void*)_Bx);
			_Bx = 0;
			_Mysize = 0;
		}
	}
}
