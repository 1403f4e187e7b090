using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using std;
using Engine.Math;
using Engine.Properties;

internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    public static extern double fabs(double x);

    /// <summary>
    /// Copies the uint range [_First, _Last) to _Ptr and returns the pointer just past the last
    /// written element; the buffer argument a is not read. For example, First=0x1000 and
    /// Last=0x100C give 3 elements, 12 bytes moved and _Ret = _Ptr + 3. memmove_s is used, so the
    /// source and destination may overlap.
    /// </summary>
    internal static unsafe uint* CopyRangeForward(VectorBuffer* a, uint* _First, uint* _Last, uint* _Ptr)
    {
        int _Count;
        uint* _Ret;
        // The byte difference shifted right by 2 (divided by sizeof uint) is the element count;
        // equal pointers give 0.
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Ptr + _Count;
        // Only a positive count reaches memmove_s, so an empty range returns _Ptr unchanged and
        // touches no memory.
        if (0 < _Count)
            memmove_s(unchecked((void*)_Ptr), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Writes the 32-bit value at *_Val into every slot of [_First, _Last); the int casts copy the
    /// bit pattern unchanged, and an empty range writes nothing.
    /// </summary>
    internal static unsafe void FillRange(uint* _First, uint* _Last, uint* _Val)
    {
        for (; _First != _Last; ++_First)
            *(int*)_First = (int)*(int*)_Val;
    }

    /// <summary>
    /// Copies [_First, _Last) so that the block ends at _Dest, and returns the start of the written
    /// block. With 3 elements and _Dest at 0x2010, the copy lands on 0x2004..0x2010 and 0x2004 is
    /// returned. Because memmove_s allows overlap, this can shift elements toward higher addresses
    /// within one array.
    /// </summary>
    internal static unsafe uint* CopyRangeBackward(uint* _First, uint* _Last, uint* _Dest)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest - _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Ret), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Passes a default non-scalar tag to DestroyVerticesTagged, which walks the range in 48-byte
    /// steps; the allocator is forwarded but not used there.
    /// </summary>
    internal static unsafe void DestroyVertices(PhysicsVertex* _First, PhysicsVertex* _Last, PhysicsVertexAllocator* _Al)
    {
        _Nonscalar_ptr_iterator_tag _Ptr_cat = default(_Nonscalar_ptr_iterator_tag);
        DestroyVerticesTagged(_First, _Last, _Al, _Ptr_cat);
    }

    /// <summary>
    /// Hands the whole fill to AssignVertexRange with the same three pointers.
    /// </summary>
    internal static unsafe void FillVertices(PhysicsVertex* _First, PhysicsVertex* _Last, PhysicsVertex* _Val)
    {
        AssignVertexRange(_First, _Last, _Val);
    }

    /// <summary>
    /// Runs no per-element cleanup for triangles; the range and the allocator are not read.
    /// </summary>
    internal static unsafe void DestroyTriangles(PhysicsTriangle* _First, PhysicsTriangle* _Last, PhysicsTriangleAllocator* _Al)
    {
    }

    /// <summary>
    /// Runs no per-element cleanup for springs; the range and the allocator are not read.
    /// </summary>
    internal static unsafe void DestroySprings(Spring* _First, Spring* _Last, SpringAllocator* _Al)
    {
    }

    /// <summary>
    /// Returns a default scalar-pointer tag; neither pointer argument is read.
    /// </summary>
    internal static unsafe _Scalar_ptr_iterator_tag ScalarPtrIteratorTag(uint** _First, uint** _Last)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive slots starting at _First, so _Count = 3 fills
    /// _First[0], _First[1] and _First[2]; a count of 0 writes nothing, and the allocator and tag
    /// arguments are not read.
    /// </summary>
    internal static unsafe void FillCountScalar(uint* _First, uint _Count, uint* _Val, ScalarAllocator* _Al, _Scalar_ptr_iterator_tag _Ptr_cat, _Range_checked_iterator_tag _Checked)
    {
        for (; 0 < _Count; --_Count)
        {
            *(int*)_First = (int)*(int*)_Val;
            ++_First;
        }
    }

    /// <summary>
    /// Returns a default non-scalar tag for vertex pointer ranges without reading the pointers.
    /// </summary>
    internal static unsafe _Nonscalar_ptr_iterator_tag NonscalarVertexIteratorTag(PhysicsVertex** _First, PhysicsVertex** _Last)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Returns a default non-scalar tag for triangle pointer ranges without reading the pointers.
    /// </summary>
    internal static unsafe _Nonscalar_ptr_iterator_tag NonscalarTriangleIteratorTag(PhysicsTriangle** _First, PhysicsTriangle** _Last)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Returns a default non-scalar tag for spring pointer ranges without reading the pointers.
    /// </summary>
    internal static unsafe _Nonscalar_ptr_iterator_tag NonscalarSpringIteratorTag(Spring** _First, Spring** _Last)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Does nothing with the scalar range; the uint elements get no per-element teardown.
    /// </summary>
    internal static unsafe void DeallocateScalarRange(uint* _First, uint* _Last, ScalarAllocator* _Al, _Scalar_ptr_iterator_tag _Ptr_cat)
    {
    }

    /// <summary>
    /// Follows the same counting and return rule as CopyRangeForward: copy forward to _Dest and
    /// return _Dest + count. The allocator is not read.
    /// </summary>
    internal static unsafe uint* CopyRangeForwardChecked(uint* _First, uint* _Last, uint* _Dest, ScalarAllocator* _Al)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Dest), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Returns the raw pointer stored at *_It.
    /// </summary>
    internal static unsafe uint* UnwrapIterator(uint** _It)
    {
        return (*_It);
    }

    /// <summary>
    /// Performs the same fill as FillRange: every slot in [_First, _Last) gets the 32-bit value at
    /// *_Val.
    /// </summary>
    internal static unsafe void FillRangeInPlace(uint* _First, uint* _Last, uint* _Val)
    {
        for (; _First != _Last; ++_First)
            *(int*)_First = (int)*(int*)_Val;
    }

    /// <summary>
    /// Returns the caller's tag pointer a unchanged; the iterator arguments are not read.
    /// </summary>
    internal static unsafe random_access_iterator_tag* SelectRandomAccessTag(random_access_iterator_tag* a, uint** _First, uint** _Last)
    {
        return (a);
    }

    /// <summary>
    /// Returns a default move tag without reading the iterator.
    /// </summary>
    internal static unsafe _Undefined_move_tag UndefinedMoveTag(uint** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Copies backward like CopyRangeBackward: the block ends at _Dest and its start is returned.
    /// None of the three tag parameters is read.
    /// </summary>
    internal static unsafe uint* CopyRangeBackwardChecked(uint* _First, uint* _Last, uint* _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag _Move_cat, _Range_checked_iterator_tag _Checked)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest - _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Ret), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Steps through the vertices 48 bytes at a time, so each PhysicsVertex is taken to be 48 bytes
    /// wide. _Last must be a whole number of 48-byte steps from _First for the loop to stop there.
    /// Each vertex's embedded buffer is freed and nulled by DestroyVertexBuffer.
    /// </summary>
    internal static unsafe void DestroyVerticesTagged(PhysicsVertex* _First, PhysicsVertex* _Last, PhysicsVertexAllocator* _Al, _Nonscalar_ptr_iterator_tag _Ptr_cat)
    {
        for (; _First != _Last; _First = (PhysicsVertex*)((byte*)_First + 48))
            DestroyVertexBuffer(_First);
    }

    /// <summary>
    /// Dereferences the iterator to the raw vertex pointer.
    /// </summary>
    internal static unsafe PhysicsVertex* UnwrapVertexIterator(PhysicsVertex** _It)
    {
        return (*_It);
    }

    internal static unsafe random_access_iterator_tag* SelectRandomAccessVertexTag(random_access_iterator_tag* a, PhysicsVertex** _First, PhysicsVertex** _Last)
    {
        return (a);
    }

    internal static unsafe _Undefined_move_tag UndefinedVertexMoveTag(PhysicsVertex** _It)
    {
        return default(_Undefined_move_tag);
    }

    internal static unsafe void DestroyTrianglesTagged(PhysicsTriangle* _First, PhysicsTriangle* _Last, PhysicsTriangleAllocator* _Al, _Nonscalar_ptr_iterator_tag _Ptr_cat)
    {
    }

    /// <summary>
    /// Dereferences the iterator to the raw triangle pointer.
    /// </summary>
    internal static unsafe PhysicsTriangle* UnwrapTriangleIterator(PhysicsTriangle** _It)
    {
        return (*_It);
    }

    internal static unsafe random_access_iterator_tag* SelectRandomAccessTriangleTag(random_access_iterator_tag* a, PhysicsTriangle** _First, PhysicsTriangle** _Last)
    {
        return (a);
    }

    internal static unsafe _Undefined_move_tag UndefinedTriangleMoveTag(PhysicsTriangle** _It)
    {
        return default(_Undefined_move_tag);
    }

    internal static unsafe void DestroySpringsTagged(Spring* _First, Spring* _Last, SpringAllocator* _Al, _Nonscalar_ptr_iterator_tag _Ptr_cat)
    {
    }

    /// <summary>
    /// Dereferences the iterator to the raw spring pointer.
    /// </summary>
    internal static unsafe Spring* UnwrapSpringIterator(Spring** _It)
    {
        return (*_It);
    }

    internal static unsafe random_access_iterator_tag* SelectRandomAccessSpringTag(random_access_iterator_tag* a, Spring** _First, Spring** _Last)
    {
        return (a);
    }

    internal static unsafe _Undefined_move_tag UndefinedSpringMoveTag(Spring** _It)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Makes buffer a hold a copy of _Right's uint elements and returns a. Both buffers keep their
    /// first, last and end pointers at byte offsets 4, 8 and 12. There are three cases: the source
    /// fits in a's current size, fits in a's capacity, or needs new storage.
    /// </summary>
    internal static unsafe VectorBuffer* AssignBuffer(VectorBuffer* a, VectorBuffer* _Right)
    {
        uint* _First;
        uint* _Last;
        uint* _Mid;
        uint* _Myfirst;
        uint _Count;
        uint _Size;
        uint _Capacity;
        // Comparing addresses skips all work when a and _Right are the same buffer, so a range is
        // never copied onto itself.
        if (a != _Right)
        {
            _First = *(uint**)((byte*)_Right + 4);
            _Last = *(uint**)((byte*)_Right + 8);
            // A null first pointer means the buffer has no storage, so its count is taken as 0.
            // The pointer subtraction counts uint elements, not bytes.
            _Count = _First == null ? 0 : (uint)(_Last - _First);
            // An empty source only clears a through ClearScalars.
            if (_Count == 0)
                ClearScalars(a);
            else
            {
                _Myfirst = *(uint**)((byte*)a + 4);
                _Size = _Myfirst == null ? 0 : (uint)(*(uint**)((byte*)a + 8) - _Myfirst);
                // Case 1: a already holds at least _Count elements. The source overwrites the
                // front, and a's last pointer is pulled back to first + _Count. For example, if a
                // holds 5 and _Right holds 3, three are copied and a's size becomes 3.
                if (_Count <= _Size)
                {
                    CopyRangeForwardUnchecked(_First, _Last, _Myfirst);
                    *(uint**)((byte*)a + 8) = *(uint**)((byte*)a + 4) + _Count;
                }
                else
                {
                    // Capacity is the element distance from a's first pointer to its end pointer
                    // at offset 12.
                    _Capacity = _Myfirst == null ? 0 : (uint)(*(uint**)((byte*)a + 12) - _Myfirst);
                    // Case 2: the source is larger than a's size but fits its capacity. The first
                    // CountScalars(a) source elements overwrite the existing ones, and the rest
                    // are appended after a's old last pointer, which then moves to the end of the
                    // appended part. For example, size 2, capacity 8 and source 5 give 2
                    // overwritten, 3 appended and a size of 5.
                    if (_Count <= _Capacity)
                    {
                        _Mid = _First + CountScalars(a);
                        CopyRangeForwardUnchecked(_First, _Mid, _Myfirst);
                        *(uint**)((byte*)a + 8) = CopyRangeForwardAllocated(a, _Mid, _Last, *(uint**)((byte*)a + 8));
                    }
                    else
                    {
                        // Case 3: capacity is too small. The old block is deleted before
                        // ReserveScalars sets up storage for CountScalars(_Right). The copy runs
                        // only if ReserveScalars returns true, and a's last pointer becomes the
                        // end of the copied data.
                        if (_Myfirst != null)
                            delete(_Myfirst);
                        if (ReserveScalars(a, CountScalars(_Right)))
                            *(uint**)((byte*)a + 8) = CopyRangeForwardAllocated(a, *(uint**)((byte*)_Right + 4), *(uint**)((byte*)_Right + 8), *(uint**)((byte*)a + 4));
                    }
                }
            }
        }
        return (a);
    }

    /// <summary>
    /// Copy-constructs *_Val into the slot at _Ptr through CopyConstructVertex; the allocator is
    /// not read.
    /// </summary>
    internal static unsafe void ConstructVertexAt(PhysicsVertexAllocator* a, PhysicsVertex* _Ptr, PhysicsVertex* _Val)
    {
        CopyConstructVertex(_Ptr, _Val);
    }

    /// <summary>
    /// Frees the buffer embedded at offset 32 of the vertex, whose first, last and end pointers sit
    /// at 36, 40 and 44. It then zeroes all three, so a repeated destroy sees null and skips the
    /// delete.
    /// </summary>
    internal static unsafe void DestroyVertexAt(PhysicsVertexAllocator* a, PhysicsVertex* _Ptr)
    {
        uint* _Data;
        _Data = *(uint**)((byte*)_Ptr + 32 + 4);
        if (_Data != null)
            delete(_Data);
        *(int*)((byte*)_Ptr + 32 + 4) = 0;
        *(int*)((byte*)_Ptr + 32 + 8) = 0;
        *(int*)((byte*)_Ptr + 32 + 12) = 0;
    }

    internal static unsafe void DestroyTriangleAt(PhysicsTriangleAllocator* a, PhysicsTriangle* _Ptr)
    {
    }

    internal static unsafe void DestroySpringAt(SpringAllocator* a, Spring* _Ptr)
    {
    }

    /// <summary>
    /// Before comparing, the check requires the first 32-bit field to be non-zero and equal in both
    /// iterators; otherwise _invalid_parameter_noinfo is called. The result compares the values
    /// stored at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(CheckedIterator* a, CheckedIterator* _Right)
    {
        // A zero first field, or first fields that differ, trigger _invalid_parameter_noinfo
        // before the comparison runs.
        if (*(int*)a == 0 || *(int*)a != *(int*)_Right)
            _invalid_parameter_noinfo();
        return (*(int*)((byte*)a + 4) != *(int*)((byte*)_Right + 4));
    }

    /// <summary>
    /// Runs the same check as IteratorNotEquals and returns true when the 32-bit values at offset 4
    /// match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(CheckedIterator* a, CheckedIterator* _Right)
    {
        if (*(int*)a == 0 || *(int*)a != *(int*)_Right)
            _invalid_parameter_noinfo();
        return (*(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4));
    }

    /// <summary>
    /// Fills _Count slots starting at _First like FillCountScalar, without the allocator and tag
    /// arguments; a count of 0 writes nothing.
    /// </summary>
    internal static unsafe void FillCountUnchecked(uint* _First, uint _Count, uint* _Val)
    {
        for (; 0 < _Count; --_Count)
        {
            *(int*)_First = (int)*(int*)_Val;
            ++_First;
        }
    }

    /// <summary>
    /// Copies forward with the same count and return rule as CopyRangeForward; the allocator and
    /// tags are not read.
    /// </summary>
    internal static unsafe uint* CopyRangeToAllocator(uint* _First, uint* _Last, uint* _Dest, ScalarAllocator* _Al, _Undefined_move_tag _Move_cat, _Range_checked_iterator_tag _Checked)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Dest), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Returns *_It; the tag value is not read.
    /// </summary>
    internal static unsafe uint* UnwrapCheckedIterator(uint** _It, _Unchanged_checked_iterator_base_type_tag _Base_cat)
    {
        return (*_It);
    }

    /// <summary>
    /// Copies backward so the block ends at _Dest, and returns the new start; the tags are not
    /// read.
    /// </summary>
    internal static unsafe uint* CopyRangeBackwardTagged(uint* _First, uint* _Last, uint* _Dest, random_access_iterator_tag _Iter_cat, _Scalar_ptr_iterator_tag _Ptr_cat, _Range_checked_iterator_tag _Checked)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest - _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Ret), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Dereferences the vertex iterator; the tag is not read.
    /// </summary>
    internal static unsafe PhysicsVertex* UnwrapCheckedVertexIterator(PhysicsVertex** _It, _Unchanged_checked_iterator_base_type_tag _Base_cat)
    {
        return (*_It);
    }

    internal static unsafe PhysicsTriangle* UnwrapCheckedTriangleIterator(PhysicsTriangle** _It, _Unchanged_checked_iterator_base_type_tag _Base_cat)
    {
        return (*_It);
    }

    internal static unsafe Spring* UnwrapCheckedSpringIterator(Spring** _It, _Unchanged_checked_iterator_base_type_tag _Base_cat)
    {
        return (*_It);
    }

    /// <summary>
    /// Reads the pointer at offset 4 of the checked iterator, the same field the equality methods
    /// compare. No validity check runs here.
    /// </summary>
    internal static unsafe uint* IteratorTarget(CheckedIterator* _It)
    {
        return *(uint**)((byte*)_It + 4);
    }

    /// <summary>
    /// Returns a default scalar tag without reading either argument.
    /// </summary>
    internal static unsafe _Scalar_ptr_iterator_tag IteratorScalarTag(CheckedIterator* _It, uint** _Dest)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Forward copy: the return value is _Dest plus the element count, and an empty range leaves
    /// _Dest untouched.
    /// </summary>
    internal static unsafe uint* CopyRangeForwardTagged(uint* _First, uint* _Last, uint* _Dest, ScalarAllocator* _Al, _Scalar_ptr_iterator_tag _Ptr_cat, _Range_checked_iterator_tag _Checked)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Dest), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// AssignBuffer uses this to overwrite the front of an existing buffer. It returns one past the
    /// last slot written.
    /// </summary>
    internal static unsafe uint* CopyRangeForwardUnchecked(uint* _First, uint* _Last, uint* _Dest)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Dest), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// AssignBuffer uses this to append into spare capacity or to fill fresh storage; the returned
    /// pointer becomes a's new last pointer. Parameter a is not read.
    /// </summary>
    internal static unsafe uint* CopyRangeForwardAllocated(VectorBuffer* a, uint* _First, uint* _Last, uint* _Ptr)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Ptr + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Ptr), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Performs the same teardown as DestroyVertexAt and is called for each vertex from
    /// DestroyVerticesTagged.
    /// </summary>
    internal static unsafe void DestroyVertexBuffer(PhysicsVertex* _Ptr)
    {
        uint* _Data;
        _Data = *(uint**)((byte*)_Ptr + 32 + 4);
        if (_Data != null)
            delete(_Data);
        *(int*)((byte*)_Ptr + 32 + 4) = 0;
        *(int*)((byte*)_Ptr + 32 + 8) = 0;
        *(int*)((byte*)_Ptr + 32 + 12) = 0;
    }

    internal static unsafe void DestroyTriangleBuffer(PhysicsTriangle* _Ptr)
    {
    }

    internal static unsafe void DestroySpringBuffer(Spring* _Ptr)
    {
    }

    /// <summary>
    /// Frees the vertex's embedded buffer and nulls its three pointers. If bit 0 of __flags is set,
    /// it then deletes the vertex itself, and a is returned in both cases.
    /// </summary>
    internal static unsafe void* ReleaseVertexStorage(PhysicsVertex* a, uint __flags)
    {
        uint* _Data;
        _Data = *(uint**)((byte*)a + 32 + 4);
        if (_Data != null)
            delete(_Data);
        *(int*)((byte*)a + 32 + 4) = 0;
        *(int*)((byte*)a + 32 + 8) = 0;
        *(int*)((byte*)a + 32 + 12) = 0;
        // With __flags = 1 the vertex memory is released as well; with 0 only the embedded buffer
        // is released.
        if ((__flags & 1u) != 0u)
            delete(a);
        return (a);
    }

    internal static unsafe random_access_iterator_tag* SelectRandomAccessPtrTag(random_access_iterator_tag* a, uint** _It)
    {
        return (a);
    }

    /// <summary>
    /// Count-based fill; the iterator and checked tags are not read.
    /// </summary>
    internal static unsafe void FillCountTagged(uint* _First, uint _Count, uint* _Val, random_access_iterator_tag _Iter_cat, _Range_checked_iterator_tag _Checked)
    {
        for (; 0 < _Count; --_Count)
        {
            *(int*)_First = (int)*(int*)_Val;
            ++_First;
        }
    }

    /// <summary>
    /// Forward copy returning _Dest + count; the allocator is not read.
    /// </summary>
    internal static unsafe uint* CopyRangeAllocatorless(uint* _First, uint* _Last, uint* _Dest, ScalarAllocator* _Al)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Dest), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Returns the pointer at offset 4 without the check that the equality methods perform.
    /// </summary>
    internal static unsafe uint* IteratorCheckedTarget(CheckedIterator* _It, _Different_checked_iterator_base_type_tag _Base_cat)
    {
        return *(uint**)((byte*)_It + 4);
    }

    /// <summary>
    /// Forward copy returning _Dest + count; the tag arguments are not read.
    /// </summary>
    internal static unsafe uint* CopyRangeScalarTagged(uint* _First, uint* _Last, uint* _Dest, random_access_iterator_tag _Iter_cat, _Scalar_ptr_iterator_tag _Ptr_cat, _Range_checked_iterator_tag _Checked)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Dest), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Returns the pointer at offset 4 of the checked iterator.
    /// </summary>
    internal static unsafe uint* IteratorValue(CheckedIterator* a)
    {
        return *(uint**)((byte*)a + 4);
    }

    /// <summary>
    /// Count-based fill; the checked tag is not read.
    /// </summary>
    internal static unsafe void FillCountChecked(uint* _First, uint _Count, uint* _Val, _Range_checked_iterator_tag _Checked)
    {
        for (; 0 < _Count; --_Count)
        {
            *(int*)_First = (int)*(int*)_Val;
            ++_First;
        }
    }

    /// <summary>
    /// Forward copy returning _Dest + count; the allocator and tags are not read.
    /// </summary>
    internal static unsafe uint* CopyRangeForwardScalar(uint* _First, uint* _Last, uint* _Dest, ScalarAllocator* _Al, _Scalar_ptr_iterator_tag _Ptr_cat, _Range_checked_iterator_tag _Checked)
    {
        int _Count;
        uint* _Ret;
        _Count = (int)(((long)_Last - (long)_First) >> 2);
        _Ret = _Dest + _Count;
        if (0 < _Count)
            memmove_s(unchecked((void*)_Dest), unchecked((uint)(_Count * 4)), unchecked((void*)_First), unchecked((uint)(_Count * 4)));
        return (_Ret);
    }

    /// <summary>
    /// Widens to double for System.Math.Abs and narrows back. Float to double and back is exact, so
    /// the result is the input's magnitude, and NaN stays NaN.
    /// </summary>
    internal static float FloatAbs(float _X)
    {
        return ((float)System.Math.Abs((double)_X));
    }

    /// <summary>
    /// Returns a pointer 8 bytes into the Position3D, read there as a Vector4; nothing is copied.
    /// </summary>
    internal static unsafe Vector4* GetPositionVector4(Position3D* a)
    {
        return (Vector4*)((byte*)a + 8);
    }

    /// <summary>
    /// Deletes the Rk4Data block at offset 4, then zeroes the first, last and end pointers at 4, 8
    /// and 12. This leaves an empty buffer that AllocateRk4Buffer can set up again.
    /// </summary>
    internal static unsafe void ClearBuffer(Rk4Buffer* a)
    {
        Rk4Integrator.Rk4Data* _Data;
        _Data = *(Rk4Integrator.Rk4Data**)((byte*)a + 4);
        if (_Data != null)
            delete(_Data);
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(int*)((byte*)a + 12) = 0;
    }

    /// <summary>
    /// Zeroes 36 floats, or 144 bytes, which matches the per-item stride AllocateRk4Buffer uses for
    /// Rk4Data.
    /// </summary>
    internal static unsafe Rk4Integrator.Rk4Data* ZeroRk4Data(Rk4Integrator.Rk4Data* a)
    {
        float* _Values = (float*)a;
        for (int _Index = 0; _Index < 36; ++_Index)
            _Values[_Index] = 0;
        return (a);
    }

    /// <summary>
    /// Performs the same steps as ClearBuffer: delete the block at offset 4, then zero all three
    /// pointers.
    /// </summary>
    internal static unsafe void ClearBufferCopy(Rk4Buffer* a)
    {
        Rk4Integrator.Rk4Data* _Data;
        _Data = *(Rk4Integrator.Rk4Data**)((byte*)a + 4);
        if (_Data != null)
            delete(_Data);
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(int*)((byte*)a + 12) = 0;
    }

    /// <summary>
    /// Returns a unchanged; the allocator argument is not read.
    /// </summary>
    internal static unsafe Rk4Rebinder* RebindRk4Allocator(Rk4Rebinder* a, Rk4DataAllocator* _Al)
    {
        return (a);
    }

    internal static unsafe Rk4DataAllocator* GetRk4AllocatorCopy(Rk4DataAllocator* a)
    {
        return (a);
    }

    /// <summary>
    /// Copies nothing from b and returns a.
    /// </summary>
    [SpecialName]
    internal static unsafe Rk4DataAllocator* AllocatorAssign(Rk4DataAllocator* a, Rk4DataAllocator* b)
    {
        return (a);
    }

    /// <summary>
    /// Sets up an empty Rk4Buffer with room for _Capacity Rk4Data items. It returns false only when
    /// _Capacity is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateRk4Buffer(Rk4Buffer* a, uint _Capacity)
    {
        Rk4Integrator.Rk4Data* _Block;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(int*)((byte*)a + 12) = 0;
        // The three pointers were already zeroed, so a zero request leaves the buffer empty rather
        // than holding stale pointers.
        if (_Capacity == 0u)
            return false;
        // Requests above the maximum element count are passed to ThrowLengthError before any
        // allocation is attempted.
        if (29826161u < _Capacity)
            ThrowLengthError();
        // First and last both point at the new block, so the size starts at 0. The end pointer
        // lies 144 bytes per item further on, so _Capacity 2 puts it 288 bytes after the block.
        // The largest allowed count times 144 is 4,294,967,184, just under 2^32, so the uint
        // multiplication cannot wrap.
        _Block = AllocateRk4Data((Rk4DataAllocator*)a, _Capacity);
        *(Rk4Integrator.Rk4Data**)((byte*)a + 4) = _Block;
        *(Rk4Integrator.Rk4Data**)((byte*)a + 8) = _Block;
        *(Rk4Integrator.Rk4Data**)((byte*)a + 12) = (Rk4Integrator.Rk4Data*)((byte*)_Block + _Capacity * 144);
        return true;
    }

    internal static unsafe void ReleaseRk4Range(Rk4Buffer* a, Rk4Integrator.Rk4Data* _First, Rk4Integrator.Rk4Data* _Last)
    {
    }

    /// <summary>
    /// Deletes the block whatever _Count is.
    /// </summary>
    internal static unsafe void DeallocateRk4Data(Rk4DataAllocator* a, Rk4Integrator.Rk4Data* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Reports the same upper limit that AllocateRk4Buffer enforces before allocating.
    /// </summary>
    internal static unsafe uint MaxBufferSize(Rk4Buffer* a)
    {
        return (29826161u);
    }

    /// <summary>
    /// Reports the same limit as MaxBufferSize.
    /// </summary>
    internal static unsafe uint MaxAllocatorSize(Rk4DataAllocator* a)
    {
        return (29826161u);
    }

    internal static unsafe void DestroyRk4Range(Rk4Integrator.Rk4Data* _First, Rk4Integrator.Rk4Data* _Last, Rk4DataAllocator* _Al)
    {
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag NonscalarRk4IteratorTag(Rk4Integrator.Rk4Data** _First, Rk4Integrator.Rk4Data** _Last)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyRk4RangeTagged(Rk4Integrator.Rk4Data* _First, Rk4Integrator.Rk4Data* _Last, Rk4DataAllocator* _Al, _Nonscalar_ptr_iterator_tag _Ptr_cat)
    {
    }

    internal static unsafe void DeallocateRk4Item(Rk4DataAllocator* a, Rk4Integrator.Rk4Data* _Ptr)
    {
    }

    internal static unsafe void DestroyRk4Item(Rk4Integrator.Rk4Data* _Ptr)
    {
    }

    /// <summary>
    /// The three rotation getters return pointers to consecutive floats at offsets 8, 12 and 16 of
    /// Rotation3D. Writes through these pointers change the rotation in place.
    /// </summary>
    internal static unsafe float* GetRotationFirst(Rotation3D* a)
    {
        return (float*)((byte*)a + 8);
    }

    internal static unsafe float* GetRotationSecond(Rotation3D* a)
    {
        return (float*)((byte*)a + 12);
    }

    internal static unsafe float* GetRotationThird(Rotation3D* a)
    {
        return (float*)((byte*)a + 16);
    }

    /// <summary>
    /// Sets x, y and z at offsets 0, 4 and 8 to zero and returns a.
    /// </summary>
    internal static unsafe Vector3* ZeroVector3(Vector3* a)
    {
        *((float*)a) = 0;
        *((float*)((byte*)a + 4)) = 0;
        *((float*)((byte*)a + 8)) = 0;
        return (a);
    }

    /// <summary>
    /// Stores x, y and z at offsets 0, 4 and 8 and returns a.
    /// </summary>
    internal static unsafe Vector3* SetVector3(Vector3* a, float x, float y, float z)
    {
        *((float*)a) = x;
        *((float*)((byte*)a + 4)) = y;
        *((float*)((byte*)a + 8)) = z;
        return (a);
    }

    /// <summary>
    /// Returns a pointer i*4 bytes into the vector. An i of 0, 1 or 2 addresses x, y or z, and the
    /// index is not range-checked.
    /// </summary>
    internal static unsafe float* GetComponentPointer(Vector3* a, uint i)
    {
        return (float*)((byte*)a + (int)(i * 4u));
    }

    /// <summary>
    /// Computes the same offset as GetComponentPointer.
    /// </summary>
    internal static unsafe float* GetComponentPointerAlt(Vector3* a, uint i)
    {
        return (float*)((byte*)a + (int)(i * 4u));
    }

    /// <summary>
    /// Copies x, y and z into b and sets w to 1. All three components are read before any write, so
    /// a and b may overlap.
    /// </summary>
    internal static unsafe Vector4* ToVector4(Vector3* a, Vector4* b)
    {
        float _X;
        float _Y;
        float _Z;
        _X = *((float*)a);
        _Y = *((float*)((byte*)a + 4));
        _Z = *((float*)((byte*)a + 8));
        *((float*)b) = _X;
        *((float*)((byte*)b + 4)) = _Y;
        *((float*)((byte*)b + 8)) = _Z;
        *((float*)((byte*)b + 12)) = 1;
        return (b);
    }

    /// <summary>
    /// Copies x, y and z into a D3DXVECTOR3 without a fourth component, reading everything before
    /// writing.
    /// </summary>
    internal static unsafe D3DXVECTOR3* ToD3DVector(Vector3* a, D3DXVECTOR3* b)
    {
        float _X;
        float _Y;
        float _Z;
        _X = *((float*)a);
        _Y = *((float*)((byte*)a + 4));
        _Z = *((float*)((byte*)a + 8));
        *((float*)b) = _X;
        *((float*)((byte*)b + 4)) = _Y;
        *((float*)((byte*)b + 8)) = _Z;
        return (b);
    }

    /// <summary>
    /// Squares and sums the components in double, narrows the sum to float, then takes the square
    /// root. For (3, 4, 0), 9 + 16 + 0 = 25 and the result is 5.
    /// </summary>
    internal static unsafe float Vector3Length(Vector3* a)
    {
        double _X;
        double _Y;
        double _Z;
        _Y = *((float*)((byte*)a + 4));
        _X = *((float*)a);
        _Z = *((float*)((byte*)a + 8));
        return ((float)System.Math.Sqrt((double)(float)(_X * _X + _Y * _Y + _Z * _Z)));
    }

    /// <summary>
    /// Computes the same sum without the root, so (3, 4, 0) gives 25.
    /// </summary>
    internal static unsafe float Vector3LengthSquared(Vector3* a)
    {
        double _X;
        double _Y;
        double _Z;
        _Y = *((float*)((byte*)a + 4));
        _X = *((float*)a);
        _Z = *((float*)((byte*)a + 8));
        return ((float)(_X * _X + _Y * _Y + _Z * _Z));
    }

    /// <summary>
    /// Adds component by component in double and rounds each result to float. Each output reads
    /// only the same component of both inputs, so a may be the same vector as v1 or v2.
    /// </summary>
    internal static unsafe Vector3* Vector3Add(Vector3* a, Vector3* v1, Vector3* v2)
    {
        *((float*)a) = (float)((double)*((float*)v1) + (double)*((float*)v2));
        *((float*)((byte*)a + 4)) = (float)((double)*((float*)((byte*)v1 + 4)) + (double)*((float*)((byte*)v2 + 4)));
        *((float*)((byte*)a + 8)) = (float)((double)*((float*)((byte*)v1 + 8)) + (double)*((float*)((byte*)v2 + 8)));
        return (a);
    }

    /// <summary>
    /// Computes v1 - v2 component by component, with the same in-place rule as Vector3Add.
    /// </summary>
    internal static unsafe Vector3* Vector3Subtract(Vector3* a, Vector3* v1, Vector3* v2)
    {
        *((float*)a) = (float)((double)*((float*)v1) - (double)*((float*)v2));
        *((float*)((byte*)a + 4)) = (float)((double)*((float*)((byte*)v1 + 4)) - (double)*((float*)((byte*)v2 + 4)));
        *((float*)((byte*)a + 8)) = (float)((double)*((float*)((byte*)v1 + 8)) - (double)*((float*)((byte*)v2 + 8)));
        return (a);
    }

    /// <summary>
    /// Sums the three products in double, adding the y term first, and rounds the total to float.
    /// </summary>
    internal static unsafe float Vector3Dot(Vector3* v1, Vector3* v2)
    {
        return ((float)((double)*((float*)((byte*)v1 + 4)) * (double)*((float*)((byte*)v2 + 4)) + (double)*((float*)v1) * (double)*((float*)v2) + (double)*((float*)((byte*)v1 + 8)) * (double)*((float*)((byte*)v2 + 8))));
    }

    /// <summary>
    /// Writes the cross product v1 × v2 into a, so v1 = (1,0,0) and v2 = (0,1,0) give (0,0,1). a.x
    /// is stored before later lines read v1.x and v2.x, so a must be a different vector from v1 and
    /// v2.
    /// </summary>
    internal static unsafe Vector3* Vector3Cross(Vector3* a, Vector3* v1, Vector3* v2)
    {
        *((float*)a) = (float)((double)*((float*)((byte*)v1 + 4)) * (double)*((float*)((byte*)v2 + 8)) - (double)*((float*)((byte*)v1 + 8)) * (double)*((float*)((byte*)v2 + 4)));
        *((float*)((byte*)a + 4)) = (float)((double)*((float*)((byte*)v1 + 8)) * (double)*((float*)v2) - (double)*((float*)v1) * (double)*((float*)((byte*)v2 + 8)));
        *((float*)((byte*)a + 8)) = (float)((double)*((float*)((byte*)v2 + 4)) * (double)*((float*)v1) - (double)*((float*)v2) * (double)*((float*)((byte*)v1 + 4)));
        return (a);
    }

    /// <summary>
    /// All three negated values are read before any write, so negating in place with a == v works.
    /// </summary>
    internal static unsafe Vector3* Vector3Negate(Vector3* a, Vector3* v)
    {
        float _X;
        float _Y;
        float _Z;
        _X = -*((float*)v);
        _Y = -*((float*)((byte*)v + 4));
        _Z = -*((float*)((byte*)v + 8));
        *((float*)a) = _X;
        *((float*)((byte*)a + 4)) = _Y;
        *((float*)((byte*)a + 8)) = _Z;
        return (a);
    }

    /// <summary>
    /// Multiplies each component by f in double precision and rounds back to float.
    /// </summary>
    internal static unsafe Vector3* Vector3Scale(Vector3* a, Vector3* v, float f)
    {
        *((float*)a) = (float)((double)*((float*)v) * (double)f);
        *((float*)((byte*)a + 4)) = (float)((double)*((float*)((byte*)v + 4)) * (double)f);
        *((float*)((byte*)a + 8)) = (float)((double)*((float*)((byte*)v + 8)) * (double)f);
        return (a);
    }

    /// <summary>
    /// Produces the same result as Vector3Scale with the scalar argument placed first.
    /// </summary>
    internal static unsafe Vector3* Vector3ScaleScalarFirst(Vector3* a, float f, Vector3* v)
    {
        *((float*)a) = (float)((double)*((float*)v) * (double)f);
        *((float*)((byte*)a + 4)) = (float)((double)*((float*)((byte*)v + 4)) * (double)f);
        *((float*)((byte*)a + 8)) = (float)((double)*((float*)((byte*)v + 8)) * (double)f);
        return (a);
    }

    /// <summary>
    /// Divides each component by f. With f = 0, the double division gives infinities, or NaN for a
    /// zero component.
    /// </summary>
    internal static unsafe Vector3* Vector3Divide(Vector3* a, Vector3* v, float f)
    {
        *((float*)a) = (float)((double)*((float*)v) / (double)f);
        *((float*)((byte*)a + 4)) = (float)((double)*((float*)((byte*)v + 4)) / (double)f);
        *((float*)((byte*)a + 8)) = (float)((double)*((float*)((byte*)v + 8)) / (double)f);
        return (a);
    }

    /// <summary>
    /// Divides f by each component, so f = 1 and v = (2, 4, 0.5) give (0.5, 0.25, 2). A zero
    /// component gives an infinity, or NaN when f is also 0.
    /// </summary>
    internal static unsafe Vector3* Vector3DivideScalarFirst(Vector3* a, float f, Vector3* v)
    {
        *((float*)a) = (float)((double)f / (double)*((float*)v));
        *((float*)((byte*)a + 4)) = (float)((double)f / (double)*((float*)((byte*)v + 4)));
        *((float*)((byte*)a + 8)) = (float)((double)f / (double)*((float*)((byte*)v + 8)));
        return (a);
    }
}
