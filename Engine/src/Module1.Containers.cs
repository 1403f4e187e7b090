using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Allocates room for _Capacity vertices of 56 bytes each. On success first and last both point
    /// at the new block, so the size is 0, and end lies _Capacity*56 bytes further on; for example,
    /// 10 vertices give end = first + 560.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveVertices(std.VertexBuffer* buffer, uint _Capacity) {
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
        *(int*)((nint)buffer + 12) = 0;
        // The three words were zeroed just above, so a zero request leaves an empty buffer with no
        // allocation and reports false.
        if (_Capacity == 0u) {
            return false;
        }
        // 76695844 is the largest count whose byte size, at 56 bytes per vertex, still fits in 32
        // bits (76695844 * 56 = 4294967264). Above that, the end pointer computed below would
        // wrap, so ThrowLengthError() is called first.
        if (76695844u < _Capacity) {
            ThrowLengthError();
        }
        // The buffer's own address is passed as the allocator, so AllocateVertices reads its
        // allocator state from the start of the buffer object.
        Engine.Math.Vertex* storage = AllocateVertices((std.VertexAllocator*)buffer, _Capacity);
        *(int*)((nint)buffer + 4) = (int)storage;
        *(int*)((nint)buffer + 8) = (int)storage;
        *(int*)((nint)buffer + 12) = (int)((int)_Capacity * 56 + (nint)storage);
        return true;
    }

    /// <summary>
    /// The body is empty, so neither the elements in the range nor the buffer's pointers change.
    /// </summary>
    internal static unsafe void ReleaseVertexRange(std.VertexBuffer* buffer, Engine.Math.Vertex* _First, Engine.Math.Vertex* _Last) {
    }

    /// <summary>
    /// Storage is deleted only when first is non-null. The words are then zeroed, so a second call
    /// finds first null and deletes nothing.
    /// </summary>
    internal static unsafe void FreeVertices(std.VertexBuffer* buffer) {
        uint first = (uint)(*(int*)((nint)buffer + 4));
        if (first != 0u) {
            delete(first);
        }
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
        *(int*)((nint)buffer + 12) = 0;
    }

    /// <summary>
    /// Returns pair unchanged and reads nothing from _Al. VertexAllocatorOf below also hands back
    /// its argument as is.
    /// </summary>
    internal static unsafe std.VertexAllocatorBase* BindVertexAllocator(std.VertexAllocatorBase* pair, std.VertexAllocator* _Al) {
        return pair;
    }

    internal static unsafe std.VertexAllocator* VertexAllocatorOf(std.VertexAllocator* pair) {
        return pair;
    }

    /// <summary>
    /// Assignment returns pair without copying anything from other.
    /// </summary>
    [SpecialName]
    internal static unsafe std.VertexAllocator* AssignVertexAllocator(std.VertexAllocator* pair, std.VertexAllocator* other) {
        return pair;
    }

    /// <summary>
    /// The whole block is released with delete, and count is not used.
    /// </summary>
    internal static unsafe void DeallocateVertex(std.VertexAllocator* allocator, Engine.Math.Vertex* _Ptr, uint count) {
        delete((void*)_Ptr);
    }

    internal static unsafe std.WrapperAllocator* BindWrapperAllocator(std.WrapperAllocator* pair, std.CollisionPairAllocator* _Al) {
        return pair;
    }

    internal static unsafe std.CollisionPairAllocator* TagAllocatorOf(std.CollisionPairAllocator* pair) {
        return pair;
    }

    [SpecialName]
    internal static unsafe std.CollisionPairAllocator* AssignTagAllocator(std.CollisionPairAllocator* pair, std.CollisionPairAllocator* other) {
        return pair;
    }

    /// <summary>
    /// Divides the byte span between last (offset 8) and first (offset 4) by a 144-byte stride. For
    /// example, first 0x1000 and last 0x1120 (288 bytes) give 2. A null first yields 0 without
    /// reading last.
    /// </summary>
    internal static unsafe uint CountVertices(std.Rk4Buffer* buffer) {
        uint first = (uint)(*(int*)((nint)buffer + 4));
        int count;
        if (first == 0u) {
            count = 0;
        } else {
            count = (*(int*)((nint)buffer + 8) - (int)first) / 144;
        }
        return (uint)count;
    }

    /// <summary>
    /// Stores the node at offset 4 and the owning list at offset 0. The owner word is cleared
    /// first, so it stays null while a null _Plist is reported through _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.NodeList.NodeListIterator* CreateNodeListIterator(std.NodeList.NodeListIterator* iterator, std.NodeListStorage._Node* _Pnode, std.NodeList* _Plist) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Builds an iterator with neither owner nor node. NodeIteratorEquals rejects this state
    /// because the owner is 0.
    /// </summary>
    internal static unsafe std.NodeList.NodeListConstIterator* InitNullNodeIterator(std.NodeList.NodeListConstIterator* iterator) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// Only the node pointers at offset 4 decide the result. Both iterators must first share the
    /// same non-null owner at offset 0; an unowned iterator, or two from different lists, goes to
    /// _invalid_parameter_noinfo.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NodeIteratorEquals(std.NodeList.NodeListConstIterator* iterator, std.NodeList.NodeListConstIterator* _Right) {
        uint owner = (uint)(*(int*)iterator);
        if (owner == 0u || (int)owner != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the node word at offset 4 without checking the owner or the node.
    /// </summary>
    internal static unsafe std.NodeListStorage._Node* IteratorNode(std.NodeList.NodeListConstIterator* iterator) {
        return (std.NodeListStorage._Node*)(*(int*)((nint)iterator + 4));
    }

    /// <summary>
    /// Runs the same delete-then-zero sequence as FreeVertices, for the 12-byte Vector3 buffer.
    /// </summary>
    internal static unsafe void FreeVector3Buffer(std.Vector3Buffer* buffer) {
        uint first = (uint)(*(int*)((nint)buffer + 4));
        if (first != 0u) {
            delete(first);
        }
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
        *(int*)((nint)buffer + 12) = 0;
    }

    /// <summary>
    /// Returns pair as is; _Al is not read. The Of and assignment helpers that follow behave the
    /// same way for Vector3 allocators.
    /// </summary>
    internal static unsafe std.Vector3AllocatorBase* BindVector3Allocator(std.Vector3AllocatorBase* pair, std.Vector3Allocator* _Al) {
        return pair;
    }

    internal static unsafe std.Vector3Allocator* Vector3AllocatorOf(std.Vector3Allocator* pair) {
        return pair;
    }

    [SpecialName]
    internal static unsafe std.Vector3Allocator* AssignVector3Allocator(std.Vector3Allocator* pair, std.Vector3Allocator* other) {
        return pair;
    }

    /// <summary>
    /// Zeroes only the first word of the handle and returns it.
    /// </summary>
    internal static unsafe std.VertexIteratorHandle* ClearIteratorHandle(std.VertexIteratorHandle* handle) {
        *(int*)handle = 0;
        return handle;
    }

    /// <summary>
    /// Makes an iterator that is owned by buffer and points at first. It first checks first &lt;=
    /// last (offset 4 against offset 8); an empty buffer with both words null passes.
    /// </summary>
    internal static unsafe std.VertexConstIterator* VertexBegin(std.VertexBuffer* buffer, std.VertexConstIterator* result) {
        Engine.Math.Vertex* first = (Engine.Math.Vertex*)(*(int*)((nint)buffer + 4));
        *(int*)result = 0;
        if (!((nuint)(nint)first <= (uint)(*(int*)((nint)buffer + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)buffer;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Makes an iterator at last, one past the final vertex, with the same first &lt;= last check
    /// as VertexBegin.
    /// </summary>
    internal static unsafe std.VertexConstIterator* VertexEnd(std.VertexBuffer* buffer, std.VertexConstIterator* result) {
        Engine.Math.Vertex* last = (Engine.Math.Vertex*)(*(int*)((nint)buffer + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((nint)buffer + 4)) <= (nuint)(nint)last)) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)buffer;
        *(int*)((nint)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Equals the limit that ReserveVertices checks, so a count within this value never reaches
    /// ThrowLengthError there.
    /// </summary>
    internal static unsafe uint MaxVertexCount(std.VertexBuffer* buffer) {
        return 76695844u;
    }

    /// <summary>
    /// The CollisionPair payload begins 8 bytes past the node's start.
    /// </summary>
    internal static unsafe Engine.PhysicsEngine.CollisionPair* NodePayload(std.NodeListStorage._Node* _Pnode) {
        return (Engine.PhysicsEngine.CollisionPair*)((nint)_Pnode + 8);
    }

    internal static unsafe std.WrapperAllocatorBase* BindWrapperAllocatorBase(std.WrapperAllocatorBase* pair, std.CollisionPairAllocator* _Al) {
        return pair;
    }

    /// <summary>
    /// Copies the node pointer stored at _Val into _Ptr. The write is skipped when _Ptr is null,
    /// and the allocator is not read.
    /// </summary>
    internal static unsafe void AssignNodePointer(std.NodeListAllocator* allocator, std.NodeListStorage._Node** _Ptr, std.NodeListStorage._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// Same steps as CreateNodeListIterator, producing the const iterator type: the node goes in
    /// first, then the list is checked and recorded as owner.
    /// </summary>
    internal static unsafe std.NodeList.NodeListConstIterator* InitNodeIteratorWithList(std.NodeList.NodeListConstIterator* iterator, std.NodeListStorage._Node* _Pnode, std.NodeList* _Plist) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Works the same way as ReserveVertices, with a 12-byte element size.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveVector3s(std.Vector3Buffer* buffer, uint _Capacity) {
        *(int*)((nint)buffer + 4) = 0;
        *(int*)((nint)buffer + 8) = 0;
        *(int*)((nint)buffer + 12) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        // 357913941 * 12 = 4294967292, the largest product that stays within 32 bits, so end =
        // first + _Capacity*12 cannot wrap once this check passes.
        if (357913941u < _Capacity) {
            ThrowLengthError();
        }
        // As with vertices, the buffer's address doubles as the allocator.
        Engine.Math.Vector3* storage = AllocateVector3s((std.Vector3Allocator*)buffer, _Capacity);
        *(int*)((nint)buffer + 4) = (int)storage;
        *(int*)((nint)buffer + 8) = (int)storage;
        *(int*)((nint)buffer + 12) = (int)((int)_Capacity * 12 + (nint)storage);
        return true;
    }

    /// <summary>
    /// The body is empty, so the range and the buffer's pointers are left as they are.
    /// </summary>
    internal static unsafe void ReleaseVector3Range(std.Vector3Buffer* buffer, Engine.Math.Vector3* _First, Engine.Math.Vector3* _Last) {
    }

    /// <summary>
    /// Frees the block with delete and ignores count.
    /// </summary>
    internal static unsafe void DeallocateVector3(std.Vector3Allocator* allocator, Engine.Math.Vector3* _Ptr, uint count) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Reports the same ceiling as MaxVertexCount and the check in ReserveVertices.
    /// </summary>
    internal static unsafe uint MaxAllocationCount(std.VertexAllocator* allocator) {
        return 76695844u;
    }

    /// <summary>
    /// Returns a fixed ceiling, the same value that MaxWrapperCount reports.
    /// </summary>
    internal static unsafe uint MaxListNodeCount(std.NodeList* list) {
        return 97612893u;
    }

    internal static unsafe std.NodeListStorage* BindNodeStorage(std.NodeListStorage* storage, std.CollisionPairAllocator* _Al) {
        return storage;
    }

    /// <summary>
    /// Matches the limit checked in ReserveVector3s.
    /// </summary>
    internal static unsafe uint MaxVector3Count(std.Vector3Buffer* buffer) {
        return 357913941u;
    }

    /// <summary>
    /// Accepts _Ptr only when _Pvector is non-null and first &lt;= _Ptr &lt;= last of that
    /// container, so the one-past-end position is allowed. For example, with first 0x100 and last
    /// 0x170 (two 56-byte vertices), 0x138 and 0x170 pass and 0x178 is reported.
    /// </summary>
    internal static unsafe std.VertexConstIterator* MakeVertexIteratorAt(std.VertexConstIterator* iterator, Engine.Math.Vertex* _Ptr, std._Container_base* _Pvector) {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Inverse of VertexPointerIteratorEquals, with the same shared-owner check. The nested byte
    /// conversions only negate the position comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VertexPointerIteratorNotEquals(std.VertexIterator* iterator, std.VertexIterator* _Right) {
        uint owner = (uint)(*(int*)iterator);
        if (owner == 0u || (int)owner != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (byte)((byte)(*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe uint MaxWrapperCount(std.CollisionPairAllocator* allocator) {
        return 97612893u;
    }

    internal static unsafe uint MaxVector3Capacity(std.Vector3Allocator* allocator) {
        return 357913941u;
    }

    /// <summary>
    /// Applies the same owner and first..last bounds check as MakeVertexIteratorAt, for the mutable
    /// iterator type.
    /// </summary>
    internal static unsafe std.VertexIterator* MakeVertexPointerIterator(std.VertexIterator* iterator, Engine.Math.Vertex* _Ptr, std._Container_base* _Pvector) {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Requires a common non-null owner, then compares the positions at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VertexPointerIteratorEquals(std.VertexIterator* iterator, std.VertexIterator* _Right) {
        uint owner = (uint)(*(int*)iterator);
        if (owner == 0u || (int)owner != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Clears only the first word of the handle.
    /// </summary>
    internal static unsafe std.IteratorHandle* ResetIteratorHandle(std.IteratorHandle* handle) {
        *(int*)handle = 0;
        return handle;
    }

    /// <summary>
    /// The body is empty, so no per-element destruction happens for the range.
    /// </summary>
    internal static unsafe void DestroyVertexRange(Engine.Math.Vertex* _First, Engine.Math.Vertex* _Last, std.VertexAllocator* _Al) {
    }

    /// <summary>
    /// Returns pair unchanged; the allocator argument is unused.
    /// </summary>
    internal static unsafe std.NodeListAllocator* BindNodeAllocator(std.NodeListAllocator* pair, std.CollisionPairAllocator* allocator) {
        return pair;
    }

    /// <summary>
    /// Copies *_Val into *_Ptr when _Ptr is non-null and leaves *_Val untouched, so no exchange
    /// takes place.
    /// </summary>
    internal static unsafe void SwapNodePointers(std.NodeListStorage._Node** _Ptr, std.NodeListStorage._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe void DestroyVector3Range(Engine.Math.Vector3* _First, Engine.Math.Vector3* _Last, std.Vector3Allocator* _Al) {
    }

    internal static unsafe std.TagAllocatorBase* BindTagAllocatorBase(std.TagAllocatorBase* pair, std.CollisionPairAllocator* allocator) {
        return pair;
    }

    /// <summary>
    /// Returns the address first + _Pos*4 after requiring a non-null first and _Pos &lt; (last -
    /// first) &gt;&gt; 2. For example, with 3 entries, _Pos 2 yields first + 8 and _Pos 3 is
    /// reported through _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe Engine.Entity.Property** PropertyAt(std.PropertyVector* list, uint _Pos) {
        uint first = (uint)(*(int*)((nint)list + 4));
        if (first == 0u || _Pos >= (uint)(*(int*)((nint)list + 8) - (int)first >> 2)) {
            _invalid_parameter_noinfo();
        }
        return (Engine.Entity.Property**)((int)(_Pos * 4u) + *(int*)((nint)list + 4));
    }

    /// <summary>
    /// Reads the pointer held in the iterator slot; nothing is checked.
    /// </summary>
    internal static unsafe Engine.Math.Vertex* DereferenceVertexIterator(Engine.Math.Vertex** _It) {
        return (Engine.Math.Vertex*)(*(int*)_It);
    }

    /// <summary>
    /// The tag helpers return their tag pointer, or a default tag value, and carry no data.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* RandomAccessTagOfVertices(std.random_access_iterator_tag* tag, Engine.Math.Vertex** first, Engine.Math.Vertex** last) {
        return tag;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag NonscalarVertexIteratorTag(Engine.Math.Vertex** first, Engine.Math.Vertex** last) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// The body is empty, so the tagged range destruction does nothing.
    /// </summary>
    internal static unsafe void DestroyVertexRangeTagged(Engine.Math.Vertex* _First, Engine.Math.Vertex* _Last, std.VertexAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag) {
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag NonscalarVector3IteratorTag(Engine.Math.Vector3** first, Engine.Math.Vector3** last) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    internal static unsafe void DestroyVector3RangeTagged(Engine.Math.Vector3* _First, Engine.Math.Vector3* _Last, std.Vector3Allocator* _Al, std._Nonscalar_ptr_iterator_tag tag) {
    }

    /// <summary>
    /// The single-element destroy helpers are empty and touch neither the element nor the
    /// allocator.
    /// </summary>
    internal static unsafe void DestroyVertex(std.VertexAllocator* allocator, Engine.Math.Vertex* _Ptr) {
    }

    internal static unsafe void DestroyVector3(std.Vector3Allocator* allocator, Engine.Math.Vector3* _Ptr) {
    }

    /// <summary>
    /// Returns the stored pointer; the tag argument is not read.
    /// </summary>
    internal static unsafe Engine.Math.Vertex* DereferenceCheckedVertexIterator(Engine.Math.Vertex** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
        return (Engine.Math.Vertex*)(*(int*)_It);
    }

    /// <summary>
    /// The body is empty, so the pointer is neither freed nor changed.
    /// </summary>
    internal static unsafe void ReleaseVertexPointer(Engine.Math.Vertex* _Ptr) {
    }

    internal static unsafe void ReleaseVector3Pointer(Engine.Math.Vector3* _Ptr) {
    }

    /// <summary>
    /// Placement form: returns _Where without allocating and ignores size.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where) {
        return _Where;
    }

    /// <summary>
    /// Computes in double through Math.Sqrt and narrows to float. A negative input gives NaN.
    /// </summary>
    internal static float sqrt(float _X) {
        return (float)Math.Sqrt(_X);
    }

    internal static float sqrtf(float _X) {
        return (float)Math.Sqrt(_X);
    }

    /// <summary>
    /// Math.Floor rounds toward negative infinity, so -1.5 becomes -2.
    /// </summary>
    internal static float floor(float _X) {
        return (float)Math.Floor(_X);
    }

    internal static float floorf(float _X) {
        return (float)Math.Floor(_X);
    }

    /// <summary>
    /// Widens to double for Math.Abs, then narrows back; the result is exact for every float.
    /// </summary>
    internal static float abs(float _X) {
        return (float)Math.Abs((double)_X);
    }

    internal static float fabsf(float _X) {
        return (float)Math.Abs((double)_X);
    }

    /// <summary>
    /// Zeroes the words at offsets 56, 60 and 72 only; every other field of the engine is kept.
    /// </summary>
    internal static unsafe Engine.GraphicsEngine.GraphicsEngine* ResetGraphicsEngine(Engine.GraphicsEngine.GraphicsEngine* engine) {
        *(int*)((nint)engine + 60) = 0;
        *(int*)((nint)engine + 56) = 0;
        *(int*)((nint)engine + 72) = 0;
        return engine;
    }

    /// <summary>
    /// Reads the same word at offset 72 that ResetGraphicsEngine clears.
    /// </summary>
    internal static unsafe uint GraphicsEngineCounter(Engine.GraphicsEngine.GraphicsEngine* engine) {
        return (uint)(*(int*)((nint)engine + 72));
    }

    /// <summary>
    /// Reinterprets the matrix as its 16 floats in place, without copying.
    /// </summary>
    internal static unsafe float* MatrixAsFloats(D3DXMATRIX* matrix) {
        return (float*)matrix;
    }

    /// <summary>
    /// Writes a 4x4 float identity. Offsets 0, 20, 40 and 60 (elements 0, 5, 10 and 15, the
    /// diagonal) become 1, and the twelve other floats become 0.
    /// </summary>
    internal static unsafe D3DXMATRIX* D3DXMatrixIdentity(D3DXMATRIX* pOut) {
        *(float*)((nint)pOut + 56) = 0f;
        *(float*)((nint)pOut + 52) = 0f;
        *(float*)((nint)pOut + 48) = 0f;
        *(float*)((nint)pOut + 44) = 0f;
        *(float*)((nint)pOut + 36) = 0f;
        *(float*)((nint)pOut + 32) = 0f;
        *(float*)((nint)pOut + 28) = 0f;
        *(float*)((nint)pOut + 24) = 0f;
        *(float*)((nint)pOut + 16) = 0f;
        *(float*)((nint)pOut + 12) = 0f;
        *(float*)((nint)pOut + 8) = 0f;
        *(float*)((nint)pOut + 4) = 0f;
        *(float*)((nint)pOut + 60) = 1f;
        *(float*)((nint)pOut + 40) = 1f;
        *(float*)((nint)pOut + 20) = 1f;
        *(float*)pOut = 1f;
        return pOut;
    }

    internal static unsafe D3DXMATRIX* ReturnMatrix(D3DXMATRIX* matrix) {
        return matrix;
    }

    /// <summary>
    /// Stores x, y, z and w at byte offsets 0, 4, 8 and 12 and returns the same pointer.
    /// </summary>
    internal static unsafe D3DXVECTOR4* SetVector4(D3DXVECTOR4* vector, float x, float y, float z, float w) {
        *(float*)vector = x;
        *(float*)((nint)vector + 4) = y;
        *(float*)((nint)vector + 8) = z;
        *(float*)((nint)vector + 12) = w;
        return vector;
    }

    internal static unsafe float* Vector4AsFloats(D3DXVECTOR4* vector) {
        return (float*)vector;
    }

    internal static unsafe float* Vector3AsFloats(D3DXVECTOR3* vector) {
        return (float*)vector;
    }

    /// <summary>
    /// Stores x, y and z at offsets 0, 4 and 8; any bytes after these are not written.
    /// </summary>
    internal static unsafe D3DXVECTOR3* SetVector3(D3DXVECTOR3* vector, float x, float y, float z) {
        *(float*)vector = x;
        *(float*)((nint)vector + 4) = y;
        *(float*)((nint)vector + 8) = z;
        return vector;
    }

    /// <summary>
    /// The id is the word at offset 4 of the property.
    /// </summary>
    internal static unsafe uint PropertyId(Engine.Entity.Property* property) {
        return (uint)(*(int*)((nint)property + 4));
    }

    /// <summary>
    /// The id is the first word of the entity.
    /// </summary>
    internal static unsafe uint EntityId(Engine.Entity.Entity* entity) {
        return (uint)(*(int*)entity);
    }

    /// <summary>
    /// Empties the list by zeroing first, last and end; no storage is freed here.
    /// </summary>
    internal static unsafe std.PropertyVector* ResetPropertyList(std.PropertyVector* list) {
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        return list;
    }

    /// <summary>
    /// Copies the property pointers of _Right into list. Self-assignment is skipped, because the
    /// copy would otherwise read and write the same storage. An empty _Right empties list through
    /// ClearPropertyList.
    /// </summary>
    internal static unsafe std.PropertyVector* AssignPropertyList(std.PropertyVector* list, std.PropertyVector* _Right) {
        if ((nint)list != (nint)_Right) {
            // The size of _Right is counted in 4-byte pointers. A null first gives 0, and
            // rightLast stays 0.
            uint rightFirst = (uint)(*(int*)((nint)_Right + 4));
            int rightLast = 0;
            int rightCount = 0;
            if (rightFirst != 0u) {
                rightLast = *(int*)((nint)_Right + 8);
                rightCount = rightLast - (int)rightFirst >> 2;
            }
            if (rightCount == 0) {
                ClearPropertyList(list);
            } else {
                // The list's current size is measured the same way, from its own first and last.
                uint first = (uint)(*(int*)((nint)list + 4));
                int size;
                if (first == 0u) {
                    size = 0;
                } else {
                    size = *(int*)((nint)list + 8) - (int)first >> 2;
                }
                // The list already holds at least as many entries: the first rightCount slots are
                // overwritten and last is pulled back. For example, size 5 and rightCount 3 leave
                // last at first + 12.
                if ((uint)rightCount <= (uint)size) {
                    CopyPropertyRange((Engine.Entity.Property**)rightFirst, (Engine.Entity.Property**)rightLast, (Engine.Entity.Property**)first);
                    uint newFirst = (uint)(*(int*)((nint)_Right + 4));
                    int newSize;
                    if (newFirst == 0u) {
                        newSize = 0;
                    } else {
                        newSize = *(int*)((nint)_Right + 8) - (int)newFirst >> 2;
                    }
                    *(int*)((nint)list + 8) = newSize * 4 + *(int*)((nint)list + 4);
                } else {
                    // Capacity is measured to end (offset 12), not to last.
                    int capacity;
                    if (first == 0u) {
                        capacity = 0;
                    } else {
                        capacity = *(int*)((nint)list + 12) - (int)first >> 2;
                    }
                    // The data fits the capacity but exceeds the size. middle is rightFirst
                    // advanced by GetVectorSize(list) entries; that prefix overwrites the live
                    // slots, and the rest is appended after last. For example, size 2, capacity 4
                    // and rightCount 3 overwrite two slots, write one at first + 8, and set last
                    // to first + 12.
                    if ((uint)rightCount <= (uint)capacity) {
                        Engine.Entity.Property** middle = (Engine.Entity.Property**)(GetVectorSize(list) * 4u + rightFirst);
                        CopyPropertyRange((Engine.Entity.Property**)rightFirst, middle, (Engine.Entity.Property**)first);
                        *(int*)((nint)list + 8) = (int)CopyPropertyRangeTo(list, middle, (Engine.Entity.Property**)(*(int*)((nint)_Right + 8)), (Engine.Entity.Property**)(*(int*)((nint)list + 8)));
                    } else {
                        // More than the capacity is needed: the old block is deleted, and
                        // ReserveVector is asked for _Right's size. _Right's pointers are copied
                        // to the new first, with last placed past them, only when it returns true.
                        if (first != 0u) {
                            delete(first);
                        }
                        if (ReserveVector(list, GetVectorSize(_Right))) {
                            *(int*)((nint)list + 8) = (int)CopyPropertyRangeTo(list, (Engine.Entity.Property**)(*(int*)((nint)_Right + 4)), (Engine.Entity.Property**)(*(int*)((nint)_Right + 8)), (Engine.Entity.Property**)(*(int*)((nint)list + 4)));
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// The subtraction uses offset 8, the last pointer. A null first pointer yields 0.
    /// </summary>
    internal static unsafe uint CountProperties(std.PropertyVector* list) {
        uint first = (uint)(*(int*)((nint)list + 4));
        int count;
        if (first == 0u) {
            count = 0;
        } else {
            // The shift by 2 turns the byte span into a count of 4-byte pointers; for example, 20
            // bytes give 5.
            count = *(int*)((nint)list + 8) - (int)first >> 2;
        }
        return (uint)count;
    }

    internal static unsafe std.PropertyBlockAllocator* PropertyAllocatorOf(std.PropertyBlockAllocator* allocator) {
        return allocator;
    }

    /// <summary>
    /// Begin and End follow VertexBegin and VertexEnd: the owner is the list, and first &lt;= last
    /// is checked before the owner is set.
    /// </summary>
    internal static unsafe std.PropertyIterator* PropertyBegin(std.PropertyVector* list, std.PropertyIterator* result) {
        Engine.Entity.Property** first = (Engine.Entity.Property**)(*(int*)((nint)list + 4));
        *(int*)result = 0;
        if (!((nuint)(nint)first <= (uint)(*(int*)((nint)list + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)list;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    internal static unsafe std.PropertyIterator* PropertyEnd(std.PropertyVector* list, std.PropertyIterator* result) {
        Engine.Entity.Property** last = (Engine.Entity.Property**)(*(int*)((nint)list + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((nint)list + 4)) <= (nuint)(nint)last)) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)list;
        *(int*)((nint)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Writes the pointer read from _Val into _Count consecutive slots from _Ptr and returns _Ptr +
    /// _Count*4. A _Count of 0 writes nothing and returns _Ptr.
    /// </summary>
    internal static unsafe Engine.Entity.Property** FillProperties(std.PropertyVector* list, Engine.Entity.Property** _Ptr, uint _Count, Engine.Entity.Property** _Val) {
        Engine.Entity.Property** result;
        uint i = _Count;
        result = _Ptr;
        if (0u < _Count) {
            do {
                *(int*)result = *(int*)_Val;
                i = i - 1u;
                result = (Engine.Entity.Property**)((nint)result + 4);
            } while (i > 0u);
        }
        return (Engine.Entity.Property**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    /// <summary>
    /// Checks that _Pvector is non-null and that first &lt;= _Ptr &lt;= last before recording the
    /// owner and the position.
    /// </summary>
    internal static unsafe std.PropertyIterator* MakePropertyIterator(std.PropertyIterator* iterator, Engine.Entity.Property** _Ptr, std._Container_base* _Pvector) {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Requires a shared non-null owner, then reports whether the positions differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PropertyIteratorNotEquals(std.PropertyIteratorBase* iterator, std.PropertyIteratorBase* _Right) {
        uint owner = (uint)(*(int*)iterator);
        if (owner == 0u || (int)owner != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (byte)((byte)(*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Requires the same owner check, then reports whether the positions match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PropertyIteratorEquals(std.PropertyIteratorBase* iterator, std.PropertyIteratorBase* _Right) {
        uint owner = (uint)(*(int*)iterator);
        if (owner == 0u || (int)owner != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Moves (_Last - _First) / 4 pointers to _Dest with memmove_s, which copes with overlapping
    /// ranges, and returns _Dest plus the byte count. For example, 3 pointers are 12 bytes and
    /// return _Dest + 12; an empty range copies nothing and returns _Dest.
    /// </summary>
    internal static unsafe Engine.Entity.Property** CopyPropertyRange(Engine.Entity.Property** _First, Engine.Entity.Property** _Last, Engine.Entity.Property** _Dest) {
        int bytes;
        int count = (int)((nint)_Last - (nint)_First >> 2);
        bytes = count * 4;
        nint end = bytes + (nint)_Dest;
        if (count > 0) {
            memmove_s((void*)_Dest, (uint)bytes, (void*)_First, (uint)bytes);
        }
        return (Engine.Entity.Property**)end;
    }

    /// <summary>
    /// Same copy as CopyPropertyRange, with an unsigned count. The list argument is not read.
    /// </summary>
    internal static unsafe Engine.Entity.Property** CopyPropertyRangeTo(std.PropertyVector* list, Engine.Entity.Property** _First, Engine.Entity.Property** _Last, Engine.Entity.Property** _Ptr) {
        int bytes;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        bytes = (int)count * 4;
        nint end = bytes + (nint)_Ptr;
        if (count > 0u) {
            memmove_s((void*)_Ptr, (uint)bytes, (void*)_First, (uint)bytes);
        }
        return (Engine.Entity.Property**)end;
    }

    /// <summary>
    /// The fill loop of FillProperties, without a return value; the allocator is ignored.
    /// </summary>
    internal static unsafe void FillPropertiesWithAllocator(Engine.Entity.Property** _First, uint _Count, Engine.Entity.Property** _Val, std.PropertyBlockAllocator* _Al) {
        Engine.Entity.Property** result;
        uint i = _Count;
        result = _First;
        if (0u < _Count) {
            do {
                *(int*)result = *(int*)_Val;
                i = i - 1u;
                result = (Engine.Entity.Property**)((nint)result + 4);
            } while (i > 0u);
        }
    }

    internal static unsafe Engine.Entity.Property** DereferenceProperty(Engine.Entity.Property*** _It) {
        return (Engine.Entity.Property**)(*(int*)_It);
    }

    internal static unsafe std.random_access_iterator_tag* RandomAccessPropertyTag(std.random_access_iterator_tag* tag, Engine.Entity.Property*** first, Engine.Entity.Property*** last) {
        return tag;
    }

    /// <summary>
    /// The tag arguments do not change the copy, which matches CopyPropertyRange exactly.
    /// </summary>
    internal static unsafe Engine.Entity.Property** CopyPropertyRangeTagged(Engine.Entity.Property** _First, Engine.Entity.Property** _Last, Engine.Entity.Property** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag) {
        int bytes;
        int count = (int)((nint)_Last - (nint)_First >> 2);
        bytes = count * 4;
        nint end = bytes + (nint)_Dest;
        if (count > 0) {
            memmove_s((void*)_Dest, (uint)bytes, (void*)_First, (uint)bytes);
        }
        return (Engine.Entity.Property**)end;
    }

    /// <summary>
    /// The allocator is unused, and the result is _Dest advanced by the copied byte count.
    /// </summary>
    internal static unsafe Engine.Entity.Property** CopyPropertyRangeAllocated(Engine.Entity.Property** _First, Engine.Entity.Property** _Last, Engine.Entity.Property** _Dest, std.PropertyBlockAllocator* _Al) {
        int bytes;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        bytes = (int)count * 4;
        nint end = bytes + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)bytes, (void*)_First, (uint)bytes);
        }
        return (Engine.Entity.Property**)end;
    }

    /// <summary>
    /// Fills _Count slots with the pointer read from _Val; the tags and the allocator do not affect
    /// the loop.
    /// </summary>
    internal static unsafe void FillPropertiesTagged(Engine.Entity.Property** _First, uint _Count, Engine.Entity.Property** _Val, std.PropertyBlockAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag) {
        Engine.Entity.Property** result;
        uint i = _Count;
        result = _First;
        if (0u < _Count) {
            do {
                *(int*)result = *(int*)_Val;
                i = i - 1u;
                result = (Engine.Entity.Property**)((nint)result + 4);
            } while (i > 0u);
        }
    }

    internal static unsafe Engine.Entity.Property** DereferenceCheckedProperty(Engine.Entity.Property*** _It, std._Unchanged_checked_iterator_base_type_tag tag) {
        return (Engine.Entity.Property**)(*(int*)_It);
    }

    /// <summary>
    /// Same memmove_s copy and end pointer as the other property copy helpers.
    /// </summary>
    internal static unsafe Engine.Entity.Property** CopyPropertyRangeChecked(Engine.Entity.Property** _First, Engine.Entity.Property** _Last, Engine.Entity.Property** _Dest, std.PropertyBlockAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag) {
        int bytes;
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        bytes = (int)count * 4;
        nint end = bytes + (nint)_Dest;
        if (count > 0u) {
            memmove_s((void*)_Dest, (uint)bytes, (void*)_First, (uint)bytes);
        }
        return (Engine.Entity.Property**)end;
    }

    /// <summary>
    /// The same fill loop as FillPropertiesWithAllocator, minus the allocator parameter.
    /// </summary>
    internal static unsafe void FillPropertiesAllocated(Engine.Entity.Property** _First, uint _Count, Engine.Entity.Property** _Val) {
        Engine.Entity.Property** result;
        uint i = _Count;
        result = _First;
        if (0u < _Count) {
            do {
                *(int*)result = *(int*)_Val;
                i = i - 1u;
                result = (Engine.Entity.Property**)((nint)result + 4);
            } while (i > 0u);
        }
    }

    internal static unsafe std.random_access_iterator_tag* PropertyIteratorTag(std.random_access_iterator_tag* tag, Engine.Entity.Property*** iterator) {
        return tag;
    }

    /// <summary>
    /// The iterator and checked tags are ignored, and the loop writes _Count slots.
    /// </summary>
    internal static unsafe void FillPropertiesRanged(Engine.Entity.Property** _First, uint _Count, Engine.Entity.Property** _Val, std.random_access_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag) {
        Engine.Entity.Property** result;
        uint i = _Count;
        result = _First;
        if (0u < _Count) {
            do {
                *(int*)result = *(int*)_Val;
                i = i - 1u;
                result = (Engine.Entity.Property**)((nint)result + 4);
            } while (i > 0u);
        }
    }

    /// <summary>
    /// Advances the parameters themselves instead of local copies; the effect on memory is the same
    /// as the other fill helpers.
    /// </summary>
    internal static unsafe void FillPropertiesChecked(Engine.Entity.Property** _First, uint _Count, Engine.Entity.Property** _Val, std._Range_checked_iterator_tag checkedTag) {
        if (0u < _Count) {
            do {
                *(int*)_First = *(int*)_Val;
                _Count = _Count - 1u;
                _First = (Engine.Entity.Property**)((nint)_First + 4);
            } while (_Count > 0u);
        }
    }

    /// <summary>
    /// The head pointer at offset 4 comes from BuildEntityHeadNode and the size at offset 8 starts
    /// at 0.
    /// </summary>
    internal static unsafe std.EntityNodeList* InitEntityNodeList(std.EntityNodeList* list) {
        *(int*)((nint)list + 4) = (int)BuildEntityHeadNode(list);
        *(int*)((nint)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Copies the head node pointer from offset 4 of list into the iterator and records list as the
    /// owner.
    /// </summary>
    internal static unsafe std.EntityNodeList.EntityNodeIterator* MakeEntityNodeIterator(std.EntityNodeList* list, std.EntityNodeList.EntityNodeIterator* iterator) {
        *(int*)((nint)iterator + 4) = *(int*)((nint)list + 4);
        *(int*)iterator = (int)list;
        return iterator;
    }

    /// <summary>
    /// Zeroes first, last and end without freeing anything.
    /// </summary>
    internal static unsafe std.EntityList* ResetEntityList(std.EntityList* list) {
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        return list;
    }

    /// <summary>
    /// Same bounds rule as PropertyAt: _Pos must be below (last - first) &gt;&gt; 2, and the result
    /// is first + _Pos*4.
    /// </summary>
    internal static unsafe Engine.Entity.Entity** EntityAt(std.EntityList* list, uint _Pos) {
        uint first = (uint)(*(int*)((nint)list + 4));
        if (first == 0u || _Pos >= (uint)(*(int*)((nint)list + 8) - (int)first >> 2)) {
            _invalid_parameter_noinfo();
        }
        return (Engine.Entity.Entity**)((int)(_Pos * 4u) + *(int*)((nint)list + 4));
    }

    /// <summary>
    /// Clears both the owner and the node words.
    /// </summary>
    internal static unsafe std.EntityNodeList.EntityNodeIterator* ResetEntityNodeIterator(std.EntityNodeList.EntityNodeIterator* iterator) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// Returns pair unchanged; the allocator helpers below likewise hand back their first argument
    /// and copy nothing.
    /// </summary>
    internal static unsafe std.EntityNodeAllocator* BindEntityNodeAllocator(std.EntityNodeAllocator* pair, std.EntityAllocator* _Al) {
        return pair;
    }

    internal static unsafe std.EntityAllocator* EntityNodeAllocatorOf(std.EntityAllocator* allocator) {
        return allocator;
    }

    [SpecialName]
    internal static unsafe std.EntityAllocator* AssignEntityNodeAllocator(std.EntityAllocator* allocator, std.EntityAllocator* other) {
        return allocator;
    }

    /// <summary>
    /// Measures to end (offset 12). For example, first 0x2000 and end 0x2040 give 16 slots.
    /// </summary>
    internal static unsafe uint EntityCapacity(std.EntityList* list) {
        uint first = (uint)(*(int*)((nint)list + 4));
        int capacity;
        if (first == 0u) {
            capacity = 0;
        } else {
            capacity = *(int*)((nint)list + 12) - (int)first >> 2;
        }
        return (uint)capacity;
    }

    /// <summary>
    /// Owner is the list, and it checks first &lt;= last before setting the position to first.
    /// </summary>
    internal static unsafe std.EntityIterator* EntityBegin(std.EntityList* list, std.EntityIterator* result) {
        Engine.Entity.Entity** first = (Engine.Entity.Entity**)(*(int*)((nint)list + 4));
        *(int*)result = 0;
        if (!((nuint)(nint)first <= (uint)(*(int*)((nint)list + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)list;
        *(int*)((nint)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Counts live entries up to last (offset 8); a null first gives 0.
    /// </summary>
    internal static unsafe uint EntityCount(std.EntityList* list) {
        uint first = (uint)(*(int*)((nint)list + 4));
        int count;
        if (first == 0u) {
            count = 0;
        } else {
            count = *(int*)((nint)list + 8) - (int)first >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Allocates room for _Capacity entity pointers of 4 bytes each, leaving size 0 and end at
    /// first + _Capacity*4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveEntities(std.EntityList* list, uint _Capacity) {
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
        if (_Capacity == 0u) {
            return false;
        }
        // 1073741823 * 4 = 4294967292, the largest byte size within 32 bits, so end cannot wrap
        // once this check passes.
        if (1073741823u < _Capacity) {
            ThrowLengthError();
        }
        Engine.Entity.Entity** storage = AllocateEntityPointers((std.EntityArrayAllocator*)list, _Capacity);
        *(int*)((nint)list + 4) = (int)storage;
        *(int*)((nint)list + 8) = (int)storage;
        *(int*)((nint)list + 12) = (int)((int)_Capacity * 4 + (nint)storage);
        return true;
    }

    /// <summary>
    /// Same fill as FillProperties for entity pointers; it returns _Ptr + _Count*4.
    /// </summary>
    internal static unsafe Engine.Entity.Entity** FillEntities(std.EntityList* list, Engine.Entity.Entity** _Ptr, uint _Count, Engine.Entity.Entity** _Val) {
        Engine.Entity.Entity** result;
        uint i = _Count;
        result = _Ptr;
        if (0u < _Count) {
            do {
                *(int*)result = *(int*)_Val;
                i = i - 1u;
                result = (Engine.Entity.Entity**)((nint)result + 4);
            } while (i > 0u);
        }
        return (Engine.Entity.Entity**)((int)(_Count * 4u) + (nint)_Ptr);
    }

    internal static unsafe std.EntityAllocatorBase* BindEntityAllocator(std.EntityAllocatorBase* pair, std.EntityArrayAllocator* _Al) {
        return pair;
    }

    internal static unsafe std.EntityArrayAllocator* EntityAllocatorOf(std.EntityArrayAllocator* allocator) {
        return allocator;
    }

    [SpecialName]
    internal static unsafe std.EntityArrayAllocator* AssignEntityAllocator(std.EntityArrayAllocator* allocator, std.EntityArrayAllocator* other) {
        return allocator;
    }

    /// <summary>
    /// The node is set first; a null _Plist is reported before the list is recorded as owner.
    /// </summary>
    internal static unsafe std.EntityNodeList.EntityNodeIterator* InitEntityNodeIterator(std.EntityNodeList.EntityNodeIterator* iterator, std.EntityListStorage._Node* _Pnode, std.EntityNodeList* _Plist) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null) {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Returns the node word at offset 4 with no owner check.
    /// </summary>
    internal static unsafe std.EntityListStorage._Node* IteratorNodeOf(std.EntityNodeList.EntityNodeIteratorBase* iterator) {
        return (std.EntityListStorage._Node*)(*(int*)((nint)iterator + 4));
    }

    internal static unsafe std.EntityPtrAllocator* BindEntityPtrAllocator(std.EntityPtrAllocator* pair, std.EntityAllocator* _Al) {
        return pair;
    }

    /// <summary>
    /// Copies the node pointer from _Val into _Ptr unless _Ptr is null; the allocator is not read.
    /// </summary>
    internal static unsafe void AssignEntityNodePointer(std.EntityListAllocator* allocator, std.EntityListStorage._Node** _Ptr, std.EntityListStorage._Node** _Val) {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }
}
