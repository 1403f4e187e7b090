/*
 * Raw 32-bit pointer helpers back three vector-like containers: a list of Entity pointers, a
 * vertex buffer and a triangle vector. Each is read as a header word followed by first, last and
 * end-of-capacity addresses at byte offsets 4, 8 and 12. Iterator builders pair a container
 * address (offset 0) with an element address (offset 4), and distance helpers check that both
 * iterators name the same non-null container before dividing the byte gap by the element size: 4
 * for entity slots, 24 for triangles, 56 for vertices. Copy and move helpers hand whole byte
 * ranges to memmove_s, while fill helpers write one pointer value slot by slot. Storage is freed
 * through delete, which forwards to Engine.Memory.Factory.Release, and ComputeMaxVectorLength
 * walks a Geometry's vertex buffer to record the largest position length in a PhysicsProperty.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using std;
using Engine.Entity;
using Engine.Properties;
using Engine.Math;

internal partial class Module1
{
    /// <summary>
    /// The one-argument form is the release point used here for triangle, vertex and container
    /// blocks.
    /// </summary>
    public static unsafe void delete(void* pointer)
    {
        Engine.Memory.Factory.Release(pointer);
    }

    /// <summary>
    /// Builds an iterator at the list's first slot. The result is cleared first, then the first
    /// address (offset 4) must not lie past the last address (offset 8), or
    /// _invalid_parameter_noinfo is raised. On success the iterator holds the list address and the
    /// first slot.
    /// </summary>
    internal static unsafe EntityIterator* CreateEntityIterator(EntityList* list, EntityIterator* result)
    {
        Entity** first = (Entity**)(*(int*)((byte*)list + 4));
        *(int*)result = 0;
        if (!((uint)first <= (uint)(*(int*)((byte*)list + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)list;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Returns a fixed upper bound that does not depend on the list's contents.
    /// </summary>
    internal static unsafe uint MaxEntityCount(EntityList* list)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Positions an iterator at _Ptr inside _Pvector. The container must be non-null and first
    /// &lt;= _Ptr &lt;= last, so the one-past-the-end address is accepted; anything else goes to
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe EntityIterator* CreateEntityIteratorAt(EntityIterator* result, Entity** _Ptr, _Container_base* _Pvector)
    {
        *(int*)result = 0;
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 4)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_Pvector;
        *(int*)((byte*)result + 4) = (int)_Ptr;
        return result;
    }

    /// <summary>
    /// Counts entity slots between two iterators. Both must refer to the same non-null container.
    /// The byte gap is shifted right by 2 because each slot is a 4-byte pointer, so iterators 12
    /// bytes apart give 3, and a left iterator before the right one gives a negative count.
    /// </summary>
    internal static unsafe int EntityIteratorDistance(EntityIterator* left, EntityIteratorBase* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)left + 4) - *(int*)((byte*)_Right + 4)) >> 2;
    }

    internal static unsafe uint MaxTriangleCount(EntityNodeList* traits)
    {
        return 214748364u;
    }

    /// <summary>
    /// Allocator conversion carries no state: the result slot is returned untouched.
    /// </summary>
    internal static unsafe EntityListStorage* GetEntityListAllocator(EntityListStorage* result, EntityAllocator* _Al)
    {
        return result;
    }

    /// <summary>
    /// Copy-constructs an Entity in place: the first word is copied and the property vector at
    /// offset 4 is filled from the source's through ResetPropertyList. A null _Ptr skips the copy
    /// but still counts as constructed. If ResetPropertyList throws, the finally block calls the
    /// two-argument delete, whose body is empty.
    /// </summary>
    internal static unsafe void ConstructEntity(EntityAllocator* allocator, Entity* _Ptr, Entity* _Val)
    {
        Entity* target = _Ptr;
        void* place = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
                ResetPropertyList((PropertyVector*)((byte*)_Ptr + 4), (PropertyVector*)((byte*)_Val + 4));
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(target, place);
            }
        }
    }

    /// <summary>
    /// Fixed bound, the same value as MaxEntityCount.
    /// </summary>
    internal static unsafe uint MaxEntityCountBytes(EntityArrayAllocator* node)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Same checks and layout as CreateEntityIteratorAt, producing the base iterator type.
    /// </summary>
    internal static unsafe EntityIteratorBase* CreateEntityBaseIterator(EntityIteratorBase* result, Entity** _Ptr, _Container_base* _Pvector)
    {
        *(int*)result = 0;
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 4)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_Pvector;
        *(int*)((byte*)result + 4) = (int)_Ptr;
        return result;
    }

    /// <summary>
    /// Same same-container check and 4-byte slot count as EntityIteratorDistance, for two base
    /// iterators.
    /// </summary>
    internal static unsafe int EntityBaseIteratorDistance(EntityIteratorBase* left, EntityIteratorBase* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)left + 4) - *(int*)((byte*)_Right + 4)) >> 2;
    }

    /// <summary>
    /// Leaves the container word at zero, so distance helpers given this iterator reject it.
    /// </summary>
    internal static unsafe EntityIteratorDefault* InitEntityIteratorDefault(EntityIteratorDefault* result)
    {
        *(int*)result = 0;
        return result;
    }

    internal static unsafe uint MaxEntityCapacity(EntityAllocator* allocator)
    {
        return 214748364u;
    }

    /// <summary>
    /// Writes the pointer stored in *_Val into _Count consecutive slots starting at _First. A zero
    /// count writes nothing, and the caller must have room for all _Count slots; for example,
    /// _Count 3 fills the 12 bytes after _First.
    /// </summary>
    internal static unsafe void FillEntities(Entity** _First, uint _Count, Entity** _Val, EntityArrayAllocator* _Al)
    {
        uint remaining = _Count;
        Entity** dest = _First;
        if (0u < _Count) {
            do {
                *(int*)dest = *(int*)_Val;
                remaining -= 1u;
                dest = (Entity**)((byte*)dest + 4);
            }
            while (remaining > 0u);
        }
    }

    internal static unsafe EntityListAllocator* GetEntityNodeAllocator(EntityListAllocator* result, EntityAllocator* allocator)
    {
        return result;
    }

    /// <summary>
    /// Stores *_Val into *_Ptr; a null destination is skipped without error.
    /// </summary>
    internal static unsafe void AssignNodePointer(EntityListStorage._Node** _Ptr, EntityListStorage._Node** _Val)
    {
        if (_Ptr != null) {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// Copies the slots [_First, _Last) to _Ptr and returns the address just past the copied block.
    /// For example, a 3-slot range is 12 bytes, so the result is _Ptr + 12. memmove_s tolerates
    /// overlap, so this also works when shifting slots within one buffer.
    /// </summary>
    internal static unsafe Entity** MoveEntitiesForward(EntityList* list, Entity** _First, Entity** _Last, Entity** _Ptr)
    {
        uint count = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
        int bytes = (int)count * 4;
        Entity** result = (Entity**)((byte*)_Ptr + bytes);
        if (count > 0u) {
            memmove_s(_Ptr, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    /// <summary>
    /// Fills every slot from _First up to but not including _Last with *_Val, and equal bounds
    /// write nothing. _Last must be reachable from _First in 4-byte steps or the loop does not
    /// stop.
    /// </summary>
    internal static unsafe void FillEntityRange(Entity** _First, Entity** _Last, Entity** _Val)
    {
        Entity** dest = _First;
        if (_First != _Last) {
            do {
                *(int*)dest = *(int*)_Val;
                dest = (Entity**)((byte*)dest + 4);
            }
            while (dest != _Last);
        }
    }

    /// <summary>
    /// Backward copy: _Dest marks the end of the destination, so the block lands at _Dest minus its
    /// byte size and that start address is returned. For example, 2 slots (8 bytes) with _Dest at
    /// address 100 land at 92..99, and 92 is returned. Because memmove_s handles overlap, slots can
    /// be shifted toward higher addresses in the same buffer.
    /// </summary>
    internal static unsafe Entity** CopyEntitiesBackward(Entity** _First, Entity** _Last, Entity** _Dest)
    {
        int count = (int)((byte*)_Last - (byte*)_First) >> 2;
        int bytes = count * 4;
        Entity** result = (Entity**)((byte*)_Dest - bytes);
        if (count > 0) {
            memmove_s(result, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    /// <summary>
    /// Returns result unchanged; no allocator state is copied.
    /// </summary>
    internal static unsafe EntityListNodeAllocator* GetEntityListNodeAllocator(EntityListNodeAllocator* result, EntityAllocator* allocator)
    {
        return result;
    }

    /// <summary>
    /// Same in-place copy as ConstructEntity without an allocator argument: the first word is
    /// copied, the property vector at offset 4 is rebuilt from the source, and a null target is
    /// skipped.
    /// </summary>
    internal static unsafe void ConstructEntityAt(Entity* _Ptr, Entity* _Val)
    {
        Entity* target = _Ptr;
        void* place = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
                ResetPropertyList((PropertyVector*)((byte*)_Ptr + 4), (PropertyVector*)((byte*)_Val + 4));
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(target, place);
            }
        }
    }

    /// <summary>
    /// Count-based fill identical to FillEntities; the tag arguments only select this overload.
    /// </summary>
    internal static unsafe void FillEntityCountChecked(Entity** _First, uint _Count, Entity** _Val, EntityArrayAllocator* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag)
    {
        uint remaining = _Count;
        Entity** dest = _First;
        if (0u < _Count) {
            do {
                *(int*)dest = *(int*)_Val;
                remaining -= 1u;
                dest = (Entity**)((byte*)dest + 4);
            }
            while (remaining > 0u);
        }
    }

    /// <summary>
    /// Forward copy like MoveEntitiesForward: [_First, _Last) goes to _Dest, and the returned
    /// pointer is _Dest plus the byte size.
    /// </summary>
    internal static unsafe Entity** CopyEntityRange(Entity** _First, Entity** _Last, Entity** _Dest, EntityArrayAllocator* _Al)
    {
        uint count = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
        int bytes = (int)count * 4;
        Entity** result = (Entity**)((byte*)_Dest + bytes);
        if (count > 0u) {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    internal static unsafe Entity** DerefEntityIterator(Entity*** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Range fill that advances _First itself instead of a copy; equal bounds write nothing.
    /// </summary>
    internal static unsafe void FillEntityRangeInPlace(Entity** _First, Entity** _Last, Entity** _Val)
    {
        if (_First != _Last) {
            do {
                *(int*)_First = *(int*)_Val;
                _First = (Entity**)((byte*)_First + 4);
            }
            while (_First != _Last);
        }
    }

    /// <summary>
    /// Tag builders return their result slot or a default value and only steer overload choice.
    /// </summary>
    internal static unsafe random_access_iterator_tag* MakeRandomAccessTag(random_access_iterator_tag* result, Entity*** first, Entity*** last)
    {
        return result;
    }

    internal static unsafe _Undefined_move_tag MakeMoveTag(Entity*** iterator)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Same backward copy as CopyEntitiesBackward: the result is _Dest minus the byte size, which
    /// is where the block starts.
    /// </summary>
    internal static unsafe Entity** MoveEntitiesBackward(Entity** _First, Entity** _Last, Entity** _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        int count = (int)((byte*)_Last - (byte*)_First) >> 2;
        int bytes = count * 4;
        Entity** result = (Entity**)((byte*)_Dest - bytes);
        if (count > 0) {
            memmove_s(result, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    /// <summary>
    /// Same count-based fill as FillEntities.
    /// </summary>
    internal static unsafe void FillEntityCountInPlace(Entity** _First, uint _Count, Entity** _Val)
    {
        uint remaining = _Count;
        Entity** dest = _First;
        if (0u < _Count) {
            do {
                *(int*)dest = *(int*)_Val;
                remaining -= 1u;
                dest = (Entity**)((byte*)dest + 4);
            }
            while (remaining > 0u);
        }
    }

    /// <summary>
    /// Forward copy returning _Dest plus the copied byte size, as in CopyEntityRange.
    /// </summary>
    internal static unsafe Entity** CopyEntityRangeTagged(Entity** _First, Entity** _Last, Entity** _Dest, EntityArrayAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
        int bytes = (int)count * 4;
        Entity** result = (Entity**)((byte*)_Dest + bytes);
        if (count > 0u) {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    internal static unsafe Entity** DerefEntityIteratorChecked(Entity*** _It, _Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Backward copy ending at _Dest; an empty range copies nothing and returns _Dest itself.
    /// </summary>
    internal static unsafe Entity** MoveEntitiesBackwardTagged(Entity** _First, Entity** _Last, Entity** _Dest, random_access_iterator_tag categoryTag, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag)
    {
        int count = (int)((byte*)_Last - (byte*)_First) >> 2;
        int bytes = count * 4;
        Entity** result = (Entity**)((byte*)_Dest - bytes);
        if (count > 0) {
            memmove_s(result, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    internal static unsafe random_access_iterator_tag* MakeRandomAccessTagFrom(random_access_iterator_tag* result, Entity*** iterator)
    {
        return result;
    }

    /// <summary>
    /// Count-based fill with the same loop as FillEntities.
    /// </summary>
    internal static unsafe void FillEntitiesWithTag(Entity** _First, uint _Count, Entity** _Val, random_access_iterator_tag categoryTag, _Range_checked_iterator_tag rangeTag)
    {
        uint remaining = _Count;
        Entity** dest = _First;
        if (0u < _Count) {
            do {
                *(int*)dest = *(int*)_Val;
                remaining -= 1u;
                dest = (Entity**)((byte*)dest + 4);
            }
            while (remaining > 0u);
        }
    }

    /// <summary>
    /// Forward block copy that returns the end of the destination.
    /// </summary>
    internal static unsafe Entity** CopyEntityRangeChecked(Entity** _First, Entity** _Last, Entity** _Dest, EntityArrayAllocator* _Al)
    {
        uint count = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
        int bytes = (int)count * 4;
        Entity** result = (Entity**)((byte*)_Dest + bytes);
        if (count > 0u) {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    /// <summary>
    /// Fill that uses its own _Count and _First parameters as the loop state.
    /// </summary>
    internal static unsafe void FillEntitiesRangeChecked(Entity** _First, uint _Count, Entity** _Val, _Range_checked_iterator_tag rangeTag)
    {
        if (0u < _Count) {
            do {
                *(int*)_First = *(int*)_Val;
                _Count -= 1u;
                _First = (Entity**)((byte*)_First + 4);
            }
            while (_Count > 0u);
        }
    }

    /// <summary>
    /// Forward block copy, the same as CopyEntityRange; the tags only select the overload.
    /// </summary>
    internal static unsafe Entity** CopyEntityRangeScalar(Entity** _First, Entity** _Last, Entity** _Dest, EntityArrayAllocator* allocator, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)((int)((byte*)_Last - (byte*)_First) >> 2);
        int bytes = (int)count * 4;
        Entity** result = (Entity**)((byte*)_Dest + bytes);
        if (count > 0u) {
            memmove_s(_Dest, (uint)bytes, _First, (uint)bytes);
        }
        return result;
    }

    /// <summary>
    /// Called on the failure path of the in-place constructors; its body is empty, so that path
    /// frees nothing.
    /// </summary>
    internal static unsafe void delete(void* ptr, void* place)
    {
    }

    /// <summary>
    /// The vertex buffer sits 8 bytes into a Geometry, and the vertex is appended through
    /// PushVertex.
    /// </summary>
    internal static unsafe void AddVertexToGeometry(Geometry* geometry, Vertex* vert)
    {
        PushVertex((VertexBuffer*)((byte*)geometry + 8), vert);
    }

    /// <summary>
    /// The triangle vector sits 24 bytes into a Geometry, and the triangle is appended through
    /// PushTriangle.
    /// </summary>
    internal static unsafe void AddTriangleToGeometry(Geometry* geometry, Geometry.Triangle* tri)
    {
        PushTriangle((TriangleVector*)((byte*)geometry + 24), tri);
    }

    /// <summary>
    /// Zeroes the three floats at bytes 12 through 23 of the triangle, leaves the first 12 bytes as
    /// they were, and returns the same pointer.
    /// </summary>
    internal static unsafe Geometry.Triangle* ClearTriangleNormal(Geometry.Triangle* result)
    {
        *(float*)((byte*)result + 12) = 0f;
        *(float*)((byte*)result + 12 + 4) = 0f;
        *(float*)((byte*)result + 12 + 8) = 0f;
        return result;
    }

    /// <summary>
    /// Iterator at the first vertex; fails through _invalid_parameter_noinfo if first lies past
    /// last. An unallocated buffer has both pointers null, and that passes the check.
    /// </summary>
    internal static unsafe VertexIterator* BeginVertices(VertexBuffer* buffer, VertexIterator* result)
    {
        Vertex* first = (Vertex*)(*(int*)((byte*)buffer + 4));
        *(int*)result = 0;
        if (!((uint)first <= (uint)(*(int*)((byte*)buffer + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)buffer;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Iterator at the one-past-the-end vertex address stored at offset 8; the check requires first
    /// not to exceed it.
    /// </summary>
    internal static unsafe VertexIterator* EndVertices(VertexBuffer* buffer, VertexIterator* result)
    {
        Vertex* last = (Vertex*)(*(int*)((byte*)buffer + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((byte*)buffer + 4)) <= (uint)last)) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)buffer;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Zeroes first, last and end so the vector reads as empty with no storage, and offset 0 is not
    /// touched. Use this only on a vector that owns no buffer, since the old address is overwritten
    /// without release.
    /// </summary>
    internal static unsafe TriangleVector* InitTriangleVector(TriangleVector* vector)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        return vector;
    }

    /// <summary>
    /// Frees the buffer when one exists, then zeroes all three pointers, so a second call releases
    /// nothing.
    /// </summary>
    internal static unsafe void DisposeTriangles(TriangleVector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Element count is the byte span between first and last divided by the 24-byte triangle size,
    /// and a null first yields 0. For example, last - first = 72 gives 3.
    /// </summary>
    internal static unsafe uint TriangleCount(TriangleVector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((byte*)vector + 8) - (int)first) / 24;
        }
        return (uint)count;
    }

    /// <summary>
    /// Iterator at the first triangle, with the same first &lt;= last check as BeginVertices.
    /// </summary>
    internal static unsafe TriangleIterator* BeginTriangles(TriangleVector* vector, TriangleIterator* result)
    {
        Geometry.Triangle* first = (Geometry.Triangle*)(*(int*)((byte*)vector + 4));
        *(int*)result = 0;
        if (!((uint)first <= (uint)(*(int*)((byte*)vector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Sets up storage for _Capacity triangles with none in use. The pointers are zeroed first
    /// without releasing anything, so the vector must not already own a buffer. Zero capacity
    /// returns false and leaves the vector empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveTriangles(TriangleVector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        // Requests above 178956970 go to ThrowLengthError; at that limit the byte size 178956970 *
        // 24 = 4294967280 still fits in 32 bits.
        if (178956970u < _Capacity)
        {
            ThrowLengthError();
        }
        // After allocation, first and last both point at the new buffer (size 0) and end is buffer
        // + _Capacity * 24. For example, capacity 10 puts end 240 bytes past the buffer.
        Geometry.Triangle* buffer = AllocateTriangles((TriangleAllocator*)vector, _Capacity);
        *(int*)((byte*)vector + 4) = (int)buffer;
        *(int*)((byte*)vector + 8) = (int)buffer;
        *(int*)((byte*)vector + 12) = (int)_Capacity * 24 + (int)buffer;
        return true;
    }

    /// <summary>
    /// Same release-and-zero sequence as DisposeTriangles.
    /// </summary>
    internal static unsafe void ResetTriangles(TriangleVector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// The allocator helpers here are stateless: each returns its first pointer argument untouched.
    /// </summary>
    internal static unsafe TriangleAllocatorHolder* CreateTriangleAllocatorHolder(TriangleAllocatorHolder* holder, TriangleAllocator* _Al)
    {
        return holder;
    }

    internal static unsafe TriangleAllocator* GetTriangleAllocatorBase(TriangleAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe TriangleAllocator* CopyTriangleAllocator(TriangleAllocator* target, TriangleAllocator* source)
    {
        return target;
    }

    /// <summary>
    /// Iterator at the last address (offset 8), one past the final triangle, after checking that
    /// first does not exceed it.
    /// </summary>
    internal static unsafe TriangleIterator* EndTriangles(TriangleVector* vector, TriangleIterator* result)
    {
        Geometry.Triangle* last = (Geometry.Triangle*)(*(int*)((byte*)vector + 8));
        *(int*)result = 0;
        if (!((uint)(*(int*)((byte*)vector + 4)) <= (uint)last))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Same fixed bound as the ReserveTriangles limit.
    /// </summary>
    internal static unsafe uint MaxTriangleVectorCount(TriangleVector* vector)
    {
        return 178956970u;
    }

    /// <summary>
    /// Empty body; clearing a range does no per-element work.
    /// </summary>
    internal static unsafe void ClearTriangleRange(TriangleVector* vector, Geometry.Triangle* _First, Geometry.Triangle* _Last)
    {
    }

    /// <summary>
    /// Frees the whole block at _Ptr through delete; count is not consulted.
    /// </summary>
    internal static unsafe void DeallocateTriangles(TriangleAllocator* allocator, Geometry.Triangle* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Vertex count between a const and a mutable iterator. The same container is required, and the
    /// byte gap is divided by the 56-byte vertex size, so 112 bytes give 2.
    /// </summary>
    internal static unsafe int VertexDistance(VertexConstIterator* left, VertexIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)left + 4) - *(int*)((byte*)_Right + 4)) / 56;
    }

    /// <summary>
    /// Same non-null container and first &lt;= _Ptr &lt;= last check as the entity version, applied
    /// to triangles.
    /// </summary>
    internal static unsafe TriangleIterator* CreateTriangleIteratorAt(TriangleIterator* result, Geometry.Triangle* _Ptr, _Container_base* _Pvector)
    {
        *(int*)result = 0;
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 4)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_Pvector;
        *(int*)((byte*)result + 4) = (int)_Ptr;
        return result;
    }

    /// <summary>
    /// Triangle count between iterators. The same container is required, and the byte gap is
    /// divided by 24, so 48 bytes give 2.
    /// </summary>
    internal static unsafe int TriangleIteratorDistance(TriangleIterator* left, TriangleConstIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)left + 4) - *(int*)((byte*)_Right + 4)) / 24;
    }

    /// <summary>
    /// Same fixed bound as MaxTriangleVectorCount.
    /// </summary>
    internal static unsafe uint MaxTriangleAllocatorCount(TriangleAllocator* allocator)
    {
        return 178956970u;
    }

    /// <summary>
    /// Vertex distance between two mutable iterators, using the 56-byte element size.
    /// </summary>
    internal static unsafe int VertexIteratorDistance(VertexIterator* left, VertexIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)left + 4) - *(int*)((byte*)_Right + 4)) / 56;
    }

    /// <summary>
    /// Const triangle iterator built with the same bounds check as CreateTriangleIteratorAt.
    /// </summary>
    internal static unsafe TriangleConstIterator* CreateTriangleConstIteratorAt(TriangleConstIterator* result, Geometry.Triangle* _Ptr, _Container_base* _Pvector)
    {
        *(int*)result = 0;
        if (_Pvector == null || (uint)(*(int*)((byte*)_Pvector + 4)) > (uint)_Ptr || !((uint)_Ptr <= (uint)(*(int*)((byte*)_Pvector + 8)))) {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)_Pvector;
        *(int*)((byte*)result + 4) = (int)_Ptr;
        return result;
    }

    /// <summary>
    /// Triangle distance for const iterators; the division by 24 truncates toward zero.
    /// </summary>
    internal static unsafe int TriangleConstIteratorDistance(TriangleConstIterator* left, TriangleConstIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right) {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)left + 4) - *(int*)((byte*)_Right + 4)) / 24;
    }

    /// <summary>
    /// Sets the container word to zero, so distance helpers reject this iterator.
    /// </summary>
    internal static unsafe TriangleIteratorDefault* InitTriangleIteratorDefault(TriangleIteratorDefault* result)
    {
        *(int*)result = 0;
        return result;
    }

    /// <summary>
    /// Forwards to InsertVertexRangeTagged with a forward_iterator_tag to select the range-insert
    /// path.
    /// </summary>
    internal static unsafe void InsertVertexRange(VertexBuffer* buffer, VertexConstIterator _Where, VertexIterator _First, VertexIterator _Last)
    {
        InsertVertexRangeTagged(buffer, _Where, _First, _Last, default(forward_iterator_tag));
    }

    /// <summary>
    /// No per-element work is done when triangles are destroyed; memory is freed only when the
    /// buffer is released.
    /// </summary>
    internal static unsafe void DestroyTriangleRange(Geometry.Triangle* _First, Geometry.Triangle* _Last, TriangleAllocator* _Al)
    {
    }

    /// <summary>
    /// Tag builders from here on return their result slot or a default value and read none of their
    /// other arguments.
    /// </summary>
    internal static unsafe random_access_iterator_tag* MakeVertexIteratorTag(random_access_iterator_tag* result, VertexIterator* iterator)
    {
        return result;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag MakeNonscalarTag(Geometry.Triangle** first, Geometry.Triangle** last)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe _Undefined_move_tag MakeVertexMoveTag(Vertex** iterator)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Empty, like DestroyTriangleRange.
    /// </summary>
    internal static unsafe void DestroyTriangleRangeTagged(Geometry.Triangle* _First, Geometry.Triangle* _Last, TriangleAllocator* _Al, _Nonscalar_ptr_iterator_tag nonscalarTag)
    {
    }

    /// <summary>
    /// Returns the raw triangle pointer held in *_It.
    /// </summary>
    internal static unsafe Geometry.Triangle* DerefTriangleIterator(Geometry.Triangle** _It)
    {
        return *_It;
    }

    internal static unsafe random_access_iterator_tag* MakeTriangleIteratorTag(random_access_iterator_tag* result, Geometry.Triangle** first, Geometry.Triangle** last)
    {
        return result;
    }

    internal static unsafe _Undefined_move_tag MakeTriangleMoveTag(Geometry.Triangle** iterator)
    {
        return default(_Undefined_move_tag);
    }

    /// <summary>
    /// Empty body; no per-triangle cleanup is done.
    /// </summary>
    internal static unsafe void DestroyTriangle(TriangleAllocator* allocator, Geometry.Triangle* _Ptr)
    {
    }

    internal static unsafe Geometry.Triangle* DerefTriangleIteratorChecked(Geometry.Triangle** _It, _Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    internal static unsafe void DestroyTriangleAt(Geometry.Triangle* _Ptr)
    {
    }

    /// <summary>
    /// Vertex iterators keep the element address at offset 4, after the container word, and this
    /// returns it without a bounds check.
    /// </summary>
    internal static unsafe Vertex* DerefVertexIterator(VertexIterator* _It)
    {
        return (Vertex*)(*(int*)((byte*)_It + 4));
    }

    internal static unsafe random_access_iterator_tag* MakeVertexRandomAccessTag(random_access_iterator_tag* result, VertexIterator* iterator, Vertex** dest)
    {
        return result;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag MakeVertexNonscalarTag(VertexIterator* iterator, Vertex** _Val)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Same unchecked read of offset 4.
    /// </summary>
    internal static unsafe Vertex* DerefVertexIteratorChecked(VertexIterator* _It, _Different_checked_iterator_base_type_tag baseTag)
    {
        return (Vertex*)(*(int*)((byte*)_It + 4));
    }

    internal static unsafe Vertex* DerefVertexIteratorValue(VertexIterator* _It)
    {
        return (Vertex*)(*(int*)((byte*)_It + 4));
    }

    /// <summary>
    /// Frees the element buffer if present and zeroes the pointers. When bit 0 of flags is set, it
    /// also frees the VertexBuffer block itself: flags 1 frees both, while flags 0 or 2 frees only
    /// the elements. The buffer address is returned in either case.
    /// </summary>
    internal static unsafe void* ReleaseVertexVector(VertexBuffer* buffer, uint flags)
    {
        uint first = (uint)(*(int*)((byte*)buffer + 4));
        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)((byte*)buffer + 8) = 0;
        *(int*)((byte*)buffer + 12) = 0;
        if ((flags & 1u) != 0u) {
            delete((void*)buffer);
        }
        return (void*)buffer;
    }

    /// <summary>
    /// Same as ReleaseVertexVector for a TriangleVector: bit 0 of flags decides whether the vector
    /// block is freed too.
    /// </summary>
    internal static unsafe void* ReleaseTriangleVector(TriangleVector* vector, uint flags)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u) {
            delete((void*)first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        if ((flags & 1u) != 0u) {
            delete((void*)vector);
        }
        return (void*)vector;
    }

    /// <summary>
    /// Forwards to InsertVerticesAtTagged with a forward_iterator_tag.
    /// </summary>
    internal static unsafe void InsertVerticesAt(VertexBuffer* buffer, VertexConstIterator _Where, VertexConstIterator _First, VertexConstIterator _Last)
    {
        InsertVerticesAtTagged(buffer, _Where, _First, _Last, default(forward_iterator_tag));
    }

    /// <summary>
    /// Forwards to InsertTrianglesAtTagged with a forward_iterator_tag.
    /// </summary>
    internal static unsafe void InsertTrianglesAt(TriangleVector* vector, TriangleIterator _Where, TriangleIterator _First, TriangleIterator _Last)
    {
        InsertTrianglesAtTagged(vector, _Where, _First, _Last, default(forward_iterator_tag));
    }

    internal static unsafe random_access_iterator_tag* MakeVertexConstIteratorTag(random_access_iterator_tag* result, VertexConstIterator* iterator)
    {
        return result;
    }

    internal static unsafe random_access_iterator_tag* MakeTriangleIteratorTagFrom(random_access_iterator_tag* result, TriangleIterator* iterator)
    {
        return result;
    }

    /// <summary>
    /// Reads the element address at offset 4 of a const vertex iterator.
    /// </summary>
    internal static unsafe Vertex* DerefVertexConstIterator(VertexConstIterator* _It)
    {
        return (Vertex*)(*(int*)((byte*)_It + 4));
    }

    internal static unsafe random_access_iterator_tag* MakeVertexConstRandomAccessTag(random_access_iterator_tag* result, VertexConstIterator* iterator, Vertex** dest)
    {
        return result;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag MakeVertexConstNonscalarTag(VertexConstIterator* iterator, Vertex** _Val)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Reads the element address at offset 4 of a triangle iterator, without a bounds check.
    /// </summary>
    internal static unsafe Geometry.Triangle* DerefTriangleValue(TriangleIterator* _It)
    {
        return (Geometry.Triangle*)(*(int*)((byte*)_It + 4));
    }

    internal static unsafe random_access_iterator_tag* MakeTriangleRandomAccessTag(random_access_iterator_tag* result, TriangleIterator* iterator, Geometry.Triangle** dest)
    {
        return result;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag MakeTriangleNonscalarTag(TriangleIterator* iterator, Geometry.Triangle** _Val)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe Vertex* DerefVertexConstIteratorChecked(VertexConstIterator* _It, _Different_checked_iterator_base_type_tag baseTag)
    {
        return (Vertex*)(*(int*)((byte*)_It + 4));
    }

    internal static unsafe Geometry.Triangle* DerefTriangleIteratorChecked(TriangleIterator* _It, _Different_checked_iterator_base_type_tag baseTag)
    {
        return (Geometry.Triangle*)(*(int*)((byte*)_It + 4));
    }

    internal static unsafe Vertex* DerefVertexConstValue(VertexConstIterator* iterator)
    {
        return (Vertex*)(*(int*)((byte*)iterator + 4));
    }

    internal static unsafe Geometry.Triangle* DerefTriangleIteratorValue(TriangleIterator* iterator)
    {
        return (Geometry.Triangle*)(*(int*)((byte*)iterator + 4));
    }

    /// <summary>
    /// Scans the vertex buffer at offset 8 of the Geometry. It stores at offset 16 of property the
    /// largest length of any vertex's first three floats, read as a Vector3. A null or empty buffer
    /// leaves 0.
    /// </summary>
    internal static unsafe void ComputeMaxVectorLength(PhysicsProperty* property, Geometry* geo)
    {
        float maxLength = 0f;
        uint index = 0u;
        int offset = 0;
        VertexBuffer* vertices = (VertexBuffer*)((byte*)geo + 8);
        // The count is recomputed from the buffer on each pass, so the loop stops as soon as index
        // reaches the current number of 56-byte vertices.
        while (true)
        {
            uint first = (uint)(*(int*)((byte*)vertices + 4));
            if (first == 0u) {
                break;
            }
            int count = (*(int*)((byte*)vertices + 8) - (int)first) / 56;
            if (index >= (uint)count) {
                break;
            }
            // Repeats the null and index bounds check before reading, reporting through
            // _invalid_parameter_noinfo if it fails.
            uint checkedFirst = (uint)(*(int*)((byte*)vertices + 4));
            if (checkedFirst == 0u || index >= (uint)((*(int*)((byte*)vertices + 8) - (int)checkedFirst) / 56))
            {
                _invalid_parameter_noinfo();
            }
            // offset advances by 56 per index, so index 2 reads the position at byte 112 of the
            // buffer.
            Vector3* position = (Vector3*)(*(int*)((byte*)vertices + 4) + offset);
            double y = *(float*)((byte*)position + 4);
            double x = *(float*)position;
            double z = *(float*)((byte*)position + 8);
            // Squares are summed in double, rounded to float, then square-rooted; for example,
            // position (3, 4, 0) gives 5.
            float length = (float)System.Math.Sqrt((double)(float)(x * x + y * y + z * z));
            // Only lengths above the running maximum replace it, and the maximum starts at 0, so a
            // NaN length is never stored.
            if ((double)length > (double)maxLength) {
                maxLength = length;
            }
            index += 1u;
            offset += 56;
        }
        *(float*)((byte*)property + 16) = maxLength;
    }
}
