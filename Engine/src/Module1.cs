internal partial class Module1
{
    /// <summary>
    /// Runs language-support initialization inside constrained execution regions, so that any
    /// failure is reported as a module-load exception. The handle in the first word of language
    /// must already exist (see AllocateHandleFor), because the failure message is stored in it up
    /// front and read back in the catch blocks. countRaised records whether initializedCount was
    /// incremented, so cleanup runs only when that increment happened.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void InvokeGuarded(CrtImplementationDetails.LanguageSupport* language)
    {
        bool countRaised = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The message is stored before any work starts, so both catch blocks can pass it to
            // ThrowModuleLoadException whichever later step fails.
            SetHandleTarget((GCStringRoot*)language, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The try block is empty and the work sits in finally, so a thread abort cannot split
            // the increment from the flag update, and countRaised stays in step with
            // initializedCount.
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref initializedCount);
                countRaised = true;
            }
            // This runs after the count is raised, so if it throws, the catch blocks see
            // countRaised as true and call CleanupLanguageSupport.
            InitializeLanguageSupport(language);
        }
        catch (System.Exception exception)
        {
            // If the failure came before the increment, for example inside SetHandleTarget,
            // nothing was counted and cleanup is skipped.
            if (countRaised)
            {
                CleanupLanguageSupport(language, exception);
            }
            ThrowModuleLoadException(GetHandleTarget((GCStringRoot*)language), exception);
        }
        catch
        {
            // This second handler catches thrown objects that are not System.Exception, so there
            // is no exception object to pass on, which is why both calls receive null.
            if (countRaised)
            {
                CleanupLanguageSupport(language, null);
            }
            ThrowModuleLoadException(GetHandleTarget((GCStringRoot*)language), null);
        }
    }

    /// <summary>
    /// Gives the language-support object a new handle in its first word and returns the same
    /// pointer, so the call can feed straight into InvokeGuarded. ReleaseHandle undoes it.
    /// </summary>
    internal static unsafe CrtImplementationDetails.LanguageSupport* AllocateHandleFor(CrtImplementationDetails.LanguageSupport* language)
    {
        AllocHandle((GCStringRoot*)language);
        return language;
    }

    internal static unsafe void ReleaseHandle(CrtImplementationDetails.LanguageSupport* language)
    {
        FreeHandle((GCStringRoot*)language);
    }

    /// <summary>
    /// Allocates a GC handle with no target and stores its 32-bit value in the first word of root.
    /// SetHandleTarget, GetHandleTarget and FreeHandle all read the handle back from that word, so
    /// the word must stay untouched while the handle is live.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GCStringRoot* AllocHandle(GCStringRoot* root)
    {
        System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)root = handle.ToInt32();
        return root;
    }

    /// <summary>
    /// Turns the stored word back into a handle, frees it, then zeroes the word so the slot no
    /// longer names a handle. Each call must match one earlier AllocHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(GCStringRoot* root)
    {
        System.IntPtr handle = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Points the existing handle at string t, replacing any earlier target. The handle itself is
    /// not reallocated, so AllocHandle must have run first. Returns root so calls can be chained.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GCStringRoot* SetHandleTarget(GCStringRoot* root, string t)
    {
        System.IntPtr handle = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        target.Target = (object)t;
        return root;
    }

    /// <summary>
    /// Reads the handle's current target and casts it to string. If SetHandleTarget never ran after
    /// AllocHandle, the target is still null and null is returned.
    /// </summary>
    internal static unsafe string GetHandleTarget(GCStringRoot* root)
    {
        System.IntPtr handle = new System.IntPtr(*(int*)root);
        System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)handle;
        return (string)target.Target;
    }

    /// <summary>
    /// Hands the address of AppDomainExitCallback to _atexit_m_appdomain as an unmanaged function
    /// pointer, so the callback is queued for the app-domain exit list.
    /// </summary>
    internal static unsafe void RegisterAtExit()
    {
        _atexit_m_appdomain((delegate*<void>)(&AppDomainExitCallback));
    }

    /// <summary>
    /// Calls Initialize only when IsInitialized reports false, then asks IsInitialized again. The
    /// result therefore reflects the real state after the attempt, and calls made once
    /// initialization has succeeded do no extra work.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnsureInitialized()
    {
        if (!IsInitialized())
        {
            Initialize();
        }
        return IsInitialized();
    }

    /// <summary>
    /// Sets up an empty exit-callback list. The 128 bytes hold 32 entries of 4 bytes each (128 / 32
    /// = 4). The begin pointer is stored in the form returned by _encode_pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        // A false result leaves the exit list pointers untouched.
        int result = 0;
        if (EnsureInitialized())
        {
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            onExitBegin = (delegate*<void>*)_encode_pointer(block.ToPointer());
            // End starts equal to begin, which means no callbacks are queued yet.
            onExitEnd = onExitBegin;
            onExitListSize = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Builds the app-domain exit list the same way as _initatexit_m, with 32 slots in 128 bytes.
    /// Unlike _initatexit_m, it returns 1 whether or not EnsureInitialized succeeded, so the result
    /// does not tell the caller which case happened.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (EnsureInitialized())
        {
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Zeroes the slot's first word before storing, so StoreObjectSlot starts from a slot that
    /// holds no handle rather than whatever bytes were there.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetObjectSlot(CrtImplementationDetails.GCObjectRoot* slot, object value)
    {
        *(int*)slot = 0;
        StoreObjectSlot(slot, value);
    }

    /// <summary>
    /// A zero word means the slot holds nothing, and null is returned. Otherwise the word is turned
    /// back into a GCHandle, which is returned boxed.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetObjectSlot(CrtImplementationDetails.GCObjectRoot* slot)
    {
        uint handle = (uint)(*(int*)slot);
        if (handle != 0u)
        {
            System.IntPtr ptr = new System.IntPtr(handle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(ptr);
        }
        return null;
    }

    /// <summary>
    /// Uses the module that defines ThisModule, so tokens resolved through this handle are looked
    /// up in this module's own metadata.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The argument carries a metadata method token in its pointer bits, not a real address. The
    /// token is resolved against this module, and the method's native entry point is returned as a
    /// callable pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        System.IntPtr functionPointer;
        System.RuntimeMethodHandle runtimeMethodHandle;
        System.ModuleHandle moduleHandle = GetThisModuleHandle();
        runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// The message text lies 12 bytes into the error object, and GetExceptionText reads it from
    /// there.
    /// </summary>
    internal static unsafe sbyte* GetRuntimeErrorMessage(std.runtime_error* error)
    {
        return GetExceptionText((std.WhatString*)((nint)error + 12));
    }

    /// <summary>
    /// Reinterprets the manager pointer with no offset, so the node list must sit at offset 0 of
    /// the manager.
    /// </summary>
    internal static unsafe std.EntityNodeList* CastToVectorBase(Engine.Entity.EntityManager* manager)
    {
        return (std.EntityNodeList*)manager;
    }

    /// <summary>
    /// The manager's contents are always released through ReleaseEntityManager. Bit 0 of __flags
    /// also frees the manager's own memory. The pointer is returned in both cases, but after a
    /// freeing call it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyEntityManager(Engine.Entity.EntityManager* manager, uint __flags)
    {
        ReleaseEntityManager(manager);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)manager);
        }
        return (void*)manager;
    }

    /// <summary>
    /// Copies an entity in two parts. The 4-byte value at offset 0 is copied directly, and the
    /// property list at offset 4 goes through AssignPropertyList, so its storage is handled by that
    /// routine instead of being copied pointer by pointer. Returns left so assignments can chain.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Engine.Entity.Entity* AssignEntity(Engine.Entity.Entity* left, Engine.Entity.Entity* right)
    {
        *(int*)left = *(int*)right;
        AssignPropertyList((std.PropertyVector*)((nint)left + 4), (std.PropertyVector*)((nint)right + 4));
        return left;
    }

    /// <summary>
    /// Frees the buffer of the property vector stored 4 bytes into the entity. The vector holds
    /// three pointers: first at +4, last at +8 and end of storage at +12. All three are zeroed, so
    /// a later size query sees first == 0 and reports 0, and a repeat call finds nothing to free.
    /// </summary>
    internal static unsafe void ClearEntityVector(Engine.Entity.Entity* entity)
    {
        std.PropertyVector* vector = (std.PropertyVector*)((nint)entity + 4);
        uint storage = (uint)(*(int*)((nint)vector + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Applies the same release as ClearEntityVector directly to a property vector.
    /// </summary>
    internal static unsafe void ReleaseVectorStorage(std.PropertyVector* vector)
    {
        uint storage = (uint)(*(int*)((nint)vector + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Clears the entities through ClearEntityList, then deletes the node whose address is held at
    /// +4. That word is zeroed afterwards so the list no longer refers to the freed node.
    /// </summary>
    internal static unsafe void ReleaseListStorage(std.EntityNodeList* list)
    {
        ClearEntityList(list);
        delete((void*)(*(int*)((nint)list + 4)));
        *(int*)((nint)list + 4) = 0;
    }

    /// <summary>
    /// Writes the list as owner into word 0 of _Right and the node pointer held at +4 of the list
    /// as position into word 4. Returns _Right.
    /// </summary>
    internal static unsafe std.EntityNodeList.EntityNodeIteratorBase* CreateListIterator(std.EntityNodeList* list, std.EntityNodeList.EntityNodeIteratorBase* _Right)
    {
        *(int*)((nint)_Right + 4) = *(int*)((nint)list + 4);
        *(int*)_Right = (int)list;
        return _Right;
    }

    /// <summary>
    /// Frees the buffer at +4 if there is one, and zeroes the first, last and end words. The list
    /// is left empty, so a repeat call has no effect.
    /// </summary>
    internal static unsafe void ReleaseNodeBuffer(std.EntityList* list)
    {
        uint storage = (uint)(*(int*)((nint)list + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
    }

    /// <summary>
    /// Both iterators must share a non-zero owner in word 0, otherwise _invalid_parameter_noinfo is
    /// called. The result is true only when the positions held in word 4 differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.EntityNodeList.EntityNodeIteratorBase* _Left, std.EntityNodeList.EntityNodeIteratorBase* _Right)
    {
        uint owner = (uint)(*(int*)_Left);
        if (owner == 0u || (int)owner != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_Left + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Builds an iterator at the vector's first element. The owner word is cleared before the
    /// check, so a failed check leaves an iterator with no owner. The check requires that first
    /// does not lie past last. Example: first 0x2000 and last 0x2008 give owner = vector and
    /// position 0x2000.
    /// </summary>
    internal static unsafe std.PropertyIteratorBase* MakeVectorBeginIterator(std.PropertyVector* vector, std.PropertyIteratorBase* _It)
    {
        Engine.Entity.Property** first = (Engine.Entity.Property**)(*(int*)((nint)vector + 4));
        *(int*)_It = 0;
        if ((uint)first > (uint)(*(int*)((nint)vector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)_It = (int)vector;
        *(int*)((nint)_It + 4) = (int)first;
        return _It;
    }

    /// <summary>
    /// Builds the iterator at last, the position one past the final element. It uses the same first
    /// &lt;= last check and the same clear-then-set order as MakeVectorBeginIterator.
    /// </summary>
    internal static unsafe std.PropertyIteratorBase* MakeVectorEndIterator(std.PropertyVector* vector, std.PropertyIteratorBase* _It)
    {
        Engine.Entity.Property** first = (Engine.Entity.Property**)(*(int*)((nint)vector + 8));
        *(int*)_It = 0;
        if ((uint)(*(int*)((nint)vector + 4)) > (uint)first)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)_It = (int)vector;
        *(int*)((nint)_It + 4) = (int)first;
        return _It;
    }

    /// <summary>
    /// Counts elements from the byte distance between last and first, shifted right by 2 because
    /// each entry is a 4-byte pointer. Example: first 0x100 and last 0x10C give 12 &gt;&gt; 2 = 3.
    /// A null first means there is no buffer, and the size is 0.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.PropertyVector* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 8) - (int)first >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Sets up storage for exactly _Capacity pointers. The vector is reset to empty first, so it
    /// holds no buffer on both the false path and the throwing path. A capacity of 0 returns false
    /// without allocating. Capacities above 1073741823 go to ThrowLengthError; that value times 4
    /// is the largest byte size that still fits in 32 bits.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReserveVector(std.PropertyVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (1073741823u < _Capacity)
        {
            ThrowLengthError();
        }
        // After allocation, first and last are equal, meaning the vector is empty. End is source +
        // _Capacity * 4, so a capacity of 8 with source 0x2000 gives end 0x2020.
        Engine.Entity.Property** source = AllocatePropertyBlock((std.PropertyBlockAllocator*)vector, _Capacity);
        *(int*)((nint)vector + 4) = (int)source;
        *(int*)((nint)vector + 8) = (int)source;
        *(int*)((nint)vector + 12) = (int)_Capacity * 4 + (int)source;
        return true;
    }

    /// <summary>
    /// Performs the same release as ReleaseVectorStorage.
    /// </summary>
    internal static unsafe void FreeVectorStorage(std.PropertyVector* vector)
    {
        uint storage = (uint)(*(int*)((nint)vector + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Returns wrapper unchanged. Nothing is read from _Al.
    /// </summary>
    internal static unsafe std.PropertyAllocator* CreateAllocatorWrapper(std.PropertyAllocator* wrapper, std.PropertyBlockAllocator* _Al)
    {
        return wrapper;
    }

    /// <summary>
    /// Copies nothing and returns left. Neither allocator's memory is read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.PropertyBlockAllocator* AssignAllocator(std.PropertyBlockAllocator* left, std.PropertyBlockAllocator* right)
    {
        return left;
    }

    /// <summary>
    /// The link at offset 0 is the node's first word, so the node pointer itself is that link's
    /// address.
    /// </summary>
    internal static unsafe std.EntityListStorage._Node** GetNodeLinkPointer(std.EntityListStorage._Node* _Pnode)
    {
        return (std.EntityListStorage._Node**)_Pnode;
    }

    /// <summary>
    /// The stored entity begins 8 bytes into the node, after the two 4-byte links at offsets 0 and
    /// 4.
    /// </summary>
    internal static unsafe Engine.Entity.Entity* GetNodeValue(std.EntityListStorage._Node* _Pnode)
    {
        return (Engine.Entity.Entity*)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Performs the same steps as ReleaseListStorage.
    /// </summary>
    internal static unsafe void ReleaseListNodes(std.EntityNodeList* list)
    {
        ClearEntityList(list);
        delete((void*)(*(int*)((nint)list + 4)));
        *(int*)((nint)list + 4) = 0;
    }

    /// <summary>
    /// Performs the same release as ReleaseNodeBuffer.
    /// </summary>
    internal static unsafe void ReleaseEntityBuffer(std.EntityList* list)
    {
        uint storage = (uint)(*(int*)((nint)list + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        *(int*)((nint)list + 12) = 0;
    }

    /// <summary>
    /// The position is written before the check. A null _Plist goes to _invalid_parameter_noinfo,
    /// and the owner word is set only after the check.
    /// </summary>
    internal static unsafe std.EntityNodeList.EntityNodeIteratorBase* InitListIterator(std.EntityNodeList.EntityNodeIteratorBase* iterator, std.EntityListStorage._Node* _Pnode, std.EntityNodeList* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Applies the same owner checks as IteratorEquals, but returns true when the two positions are
    /// the same.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.EntityNodeList.EntityNodeIteratorBase* _Left, std.EntityNodeList.EntityNodeIteratorBase* _Right)
    {
        uint owner = (uint)(*(int*)_Left);
        if (owner == 0u || (int)owner != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_Left + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Zeroes the held node pointer and returns the holder.
    /// </summary>
    internal static unsafe std.NodePointerHolder* ClearPointer(std.NodePointerHolder* holder)
    {
        *(int*)holder = 0;
        return holder;
    }

    /// <summary>
    /// Returns a fixed cap, the same value as GetAllocatorMaxSize and the limit in ReserveVector.
    /// The vector argument is not read.
    /// </summary>
    internal static unsafe uint GetMaxVectorSize(std.PropertyVector* vector)
    {
        return 1073741823u;
    }

    internal static unsafe void DestroyPropertyPointerRange(std.PropertyVector* vector, Engine.Entity.Property** _First, Engine.Entity.Property** _Last)
    {
    }

    /// <summary>
    /// The count is not read. delete frees the whole block whatever its length.
    /// </summary>
    internal static unsafe void DeallocatePropertyBlock(std.PropertyBlockAllocator* allocator, Engine.Entity.Property** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The second link sits 4 bytes into the node, right after the one returned by
    /// GetNodeLinkPointer.
    /// </summary>
    internal static unsafe std.EntityListStorage._Node** GetNodeNextLink(std.EntityListStorage._Node* _Pnode)
    {
        return (std.EntityListStorage._Node**)((nint)_Pnode + 4);
    }

    /// <summary>
    /// The count is not read, and the whole node is freed.
    /// </summary>
    internal static unsafe void DeallocateNode(std.EntityListNodeAllocator* allocator, std.EntityListStorage._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void DestroyNodePointer(std.EntityListAllocator* allocator, std.EntityListStorage._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyEntityRange(std.EntityList* list, Engine.Entity.Entity** _First, Engine.Entity.Entity** _Last)
    {
    }

    /// <summary>
    /// Frees the entity array. The count is not read.
    /// </summary>
    internal static unsafe void DeallocateEntityArray(std.EntityArrayAllocator* allocator, Engine.Entity.Entity** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Validates before setting anything. _Pvector must be non-null, and _Ptr must lie in [first,
    /// last], with last itself accepted as the end position. Example: first 0x100 and last 0x10C
    /// allow positions 0x100 through 0x10C. The owner word stays 0 until the check passes.
    /// </summary>
    internal static unsafe std.PropertyIteratorBase* MakePropertyIterator(std.PropertyIteratorBase* iterator, Engine.Entity.Property** _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (uint)_Ptr || (uint)_Ptr > (uint)(*(int*)((nint)_Pvector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Zeroes the first word of state and returns it.
    /// </summary>
    internal static unsafe std.AllocatorProxy* ResetAllocatorState(std.AllocatorProxy* state)
    {
        *(int*)state = 0;
        return state;
    }

    /// <summary>
    /// Returns the same 1073741823 cap as GetMaxVectorSize. The allocator is not read.
    /// </summary>
    internal static unsafe uint GetAllocatorMaxSize(std.PropertyBlockAllocator* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// The node's entity starts at +8 and its property vector at +4 within the entity, so the
    /// vector's first, last and end words are at node +16, +20 and +24. The buffer is freed and the
    /// three words are zeroed. The node itself is not freed.
    /// </summary>
    internal static unsafe void ReleaseNodeEntity(std.EntityListNodeAllocator* allocator, std.EntityListStorage._Node* _Ptr)
    {
        Engine.Entity.Entity* entity = (Engine.Entity.Entity*)((nint)_Ptr + 8);
        std.PropertyVector* vector = (std.PropertyVector*)((nint)entity + 4);
        uint storage = (uint)(*(int*)((nint)vector + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    internal static unsafe void DestroyPropertyRange(Engine.Entity.Property** _First, Engine.Entity.Property** _Last, std.PropertyBlockAllocator* _Al)
    {
    }

    internal static unsafe void DestroyNodeRange(std.EntityListStorage._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyEntityRangeAlloc(Engine.Entity.Entity** _First, Engine.Entity.Entity** _Last, std.EntityArrayAllocator* _Al)
    {
    }

    /// <summary>
    /// Performs the same release as ReleaseNodeEntity, without the allocator argument.
    /// </summary>
    internal static unsafe void ReleaseNodeVector(std.EntityListStorage._Node* _Ptr)
    {
        Engine.Entity.Entity* entity = (Engine.Entity.Entity*)((nint)_Ptr + 8);
        std.PropertyVector* vector = (std.PropertyVector*)((nint)entity + 4);
        uint storage = (uint)(*(int*)((nint)vector + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Releases the property storage of the node's entity. Bit 0 of __flags also frees the node
    /// memory. In that case the returned pointer must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyNodeObject(std.EntityListStorage._Node* node, uint __flags)
    {
        ReleaseNodeStorage(node);
        if ((__flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    /// <summary>
    /// Uses the same offsets and release steps as ReleaseNodeEntity.
    /// </summary>
    internal static unsafe void ReleaseNodeStorage(std.EntityListStorage._Node* node)
    {
        Engine.Entity.Entity* entity = (Engine.Entity.Entity*)((nint)node + 8);
        std.PropertyVector* vector = (std.PropertyVector*)((nint)entity + 4);
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Returns a default tag value. The tag carries no data, and neither argument is read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag GetPropertyIteratorTag(Engine.Entity.Property*** first, Engine.Entity.Property*** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyPropertyRangeTagged(Engine.Entity.Property** _First, Engine.Entity.Property** _Last, std.PropertyBlockAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe std._Scalar_ptr_iterator_tag GetEntityIteratorTag(Engine.Entity.Entity*** first, Engine.Entity.Entity*** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyEntityRangeTagged(Engine.Entity.Entity** _First, Engine.Entity.Entity** _Last, std.EntityArrayAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Returns the raw position stored in the iterator's second word, with no owner or range check.
    /// </summary>
    internal static unsafe Engine.Entity.Property** GetIteratorPointer(std.PropertyIteratorBase* _It)
    {
        return (Engine.Entity.Property**)(*(int*)((nint)_It + 4));
    }

    /// <summary>
    /// Always returns a default tag. Neither argument is read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag GetPropertyIteratorCategory(std.PropertyIteratorBase* iterator, Engine.Entity.Property*** pointer)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Copies whole 4-byte entries from [_First, _Last) to _Dest with memmove_s, which allows the
    /// two ranges to overlap. It returns the position just past the last copied entry. Example:
    /// _First 0x100 and _Last 0x110 give a count of 4, which is 16 bytes, so the result is _Dest +
    /// 16. With a count of 0 nothing is copied and _Dest is returned.
    /// </summary>
    internal static unsafe Engine.Entity.Property** CopyPropertyRange(Engine.Entity.Property** _First, Engine.Entity.Property** _Last, Engine.Entity.Property** _Dest, std.PropertyBlockAllocator* allocator, std._Scalar_ptr_iterator_tag scalarTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(int)(((nint)_Last - (nint)_First) >> 2);
        int byteCount = (int)count * 4;
        nint result = byteCount + (nint)_Dest;
        if (count > 0u)
        {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }
        return (Engine.Entity.Property**)result;
    }

    /// <summary>
    /// Reads the same word as GetIteratorPointer. The tag argument is not read.
    /// </summary>
    internal static unsafe Engine.Entity.Property** GetIteratorPointerChecked(std.PropertyIteratorBase* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return (Engine.Entity.Property**)(*(int*)((nint)_It + 4));
    }

    /// <summary>
    /// Behaves the same as GetIteratorPointer.
    /// </summary>
    internal static unsafe Engine.Entity.Property** GetIteratorCurrent(std.PropertyIteratorBase* iterator)
    {
        return (Engine.Entity.Property**)(*(int*)((nint)iterator + 4));
    }

    /// <summary>
    /// Reads the text 12 bytes in, as GetRuntimeErrorMessage does.
    /// </summary>
    internal static unsafe sbyte* GetLogicErrorMessage(std.logic_error* error)
    {
        return GetExceptionText((std.WhatString*)((nint)error + 12));
    }

    /// <summary>
    /// Clears the owner word only, so the iterator no longer belongs to any container.
    /// </summary>
    internal static unsafe std._Iterator_base* ResetIteratorBase(std._Iterator_base* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    /// <summary>
    /// Writes a point on a torus with major radius R and tube radius r: x = (R + r cos v) cos u, y
    /// = (R + r cos v) sin u, z = r sin v. With R = 0 the points lie on a sphere of radius r.
    /// Example: u = 0, v = 0, r = 1, R = 2 gives (3, 0, 0). The arithmetic runs in double, and each
    /// component is narrowed to float when stored.
    /// </summary>
    internal static unsafe Engine.Math.Vector3* ComputeSpherePoint(Engine.Math.Vector3* point, float u, float v, float r, float R)
    {
        float sinV = (float)System.Math.Sin((double)v);
        float cosV = (float)System.Math.Cos((double)v);
        float sinU = (float)System.Math.Sin((double)u);
        *(float*)point = (float)((float)System.Math.Cos((double)u) * ((double)cosV * (double)r + R));
        *(float*)((nint)point + 4) = (float)(((double)cosV * (double)r + R) * sinU);
        *(float*)((nint)point + 8) = (float)((double)sinV * (double)r);
        return point;
    }

    /// <summary>
    /// Vertices take 56 bytes each, so the count is the byte distance divided by 56. Example: first
    /// 1000 and last 1112 give 112 / 56 = 2. A null first gives 0.
    /// </summary>
    internal static unsafe uint GetVertexCount(std.VertexBuffer* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 8) - (int)first) / 56;
        }
        return (uint)count;
    }

    /// <summary>
    /// Computes in double and narrows the result to float. sinf, sin and cos below follow the same
    /// pattern.
    /// </summary>
    internal static float cosf(float _X)
    {
        return (float)System.Math.Cos((double)_X);
    }

    internal static float sinf(float _X)
    {
        return (float)System.Math.Sin((double)_X);
    }

    internal static float sin(float _X)
    {
        return (float)System.Math.Sin((double)_X);
    }

    internal static float cos(float _X)
    {
        return (float)System.Math.Cos((double)_X);
    }

    /// <summary>
    /// Copies the 16-bit raw value as is. No conversion through float takes place.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe D3DXFLOAT16* AssignHalfFloat(D3DXFLOAT16* left, D3DXFLOAT16* right)
    {
        *(ushort*)left = *(ushort*)right;
        return left;
    }

    /// <summary>
    /// Destroys the engine's node list at +32, then frees the engine itself only when bit 0 of
    /// __flags is set. No other engine field is released here.
    /// </summary>
    internal static unsafe void* DestroyPhysicsEngine(Engine.PhysicsEngine.PhysicsEngine* engine, uint __flags)
    {
        DestroyNodeList((std.NodeList*)((nint)engine + 32));
        if ((__flags & 1u) != 0u)
        {
            delete((void*)engine);
        }
        return (void*)engine;
    }

    /// <summary>
    /// Releases only the node list at +32 and leaves the engine's memory in place.
    /// </summary>
    internal static unsafe void ReleasePhysicsEngineState(Engine.PhysicsEngine.PhysicsEngine* engine)
    {
        DestroyNodeList((std.NodeList*)((nint)engine + 32));
    }

    internal static unsafe void ReleaseEngineState(std.NodeList* list)
    {
        DestroyNodeList(list);
    }

    /// <summary>
    /// Pair nodes use the same link layout as entity list nodes: one link at offset 0, which is the
    /// node address itself, and one at offset 4.
    /// </summary>
    internal static unsafe std.NodeListStorage._Node** GetPairNodeLinkPointer(std.NodeListStorage._Node* _Pnode)
    {
        return (std.NodeListStorage._Node**)_Pnode;
    }

    internal static unsafe std.NodeListStorage._Node** GetPairNodeNextLink(std.NodeListStorage._Node* _Pnode)
    {
        return (std.NodeListStorage._Node**)((nint)_Pnode + 4);
    }

    /// <summary>
    /// The count is not read, and the node is deleted.
    /// </summary>
    internal static unsafe void DeallocatePairNode(std.TagAllocatorBase* allocator, std.NodeListStorage._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void DestroyPairNodePointer(std.NodeListAllocator* allocator, std.NodeListStorage._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyPairNode(std.TagAllocatorBase* allocator, std.NodeListStorage._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyPairNodeRange(std.NodeListStorage._Node** _Ptr)
    {
    }

    internal static unsafe void ReleasePairNode(std.NodeListStorage._Node* _Ptr)
    {
    }

    /// <summary>
    /// Returns an address rather than a value, so callers can read or write the float at offset 60
    /// in place. GetMeshCenter and GetMeshRadius work the same way.
    /// </summary>
    internal static unsafe float* GetMeshSpringConstant(Engine.Properties.PhysicsMesh* mesh)
    {
        return (float*)((nint)mesh + 60);
    }

    /// <summary>
    /// The center is a 12-byte Vector3 starting at offset 72, just past the radius float at 68.
    /// </summary>
    internal static unsafe Engine.Math.Vector3* GetMeshCenter(Engine.Properties.PhysicsMesh* mesh)
    {
        return (Engine.Math.Vector3*)((nint)mesh + 72);
    }

    internal static unsafe float* GetMeshRadius(Engine.Properties.PhysicsMesh* mesh)
    {
        return (float*)((nint)mesh + 68);
    }

    /// <summary>
    /// Zeroes two blocks of three floats, at offsets 16 to 27 and 32 to 43. Bytes 0 to 15 and 28 to
    /// 31 keep their previous values.
    /// </summary>
    internal static unsafe Engine.PhysicsEngine.CollisionPair* ResetCollisionPair(Engine.PhysicsEngine.CollisionPair* pair)
    {
        *(float*)((nint)pair + 16) = 0f;
        *(float*)((nint)pair + 16 + 4) = 0f;
        *(float*)((nint)pair + 16 + 8) = 0f;
        *(float*)((nint)pair + 32) = 0f;
        *(float*)((nint)pair + 32 + 4) = 0f;
        *(float*)((nint)pair + 32 + 8) = 0f;
        return pair;
    }

    internal static unsafe void HandleCollisionEnter(Engine.PhysicsEngine.PhysicsEngine* engine, Engine.PhysicsEngine.CollisionPair* cp)
    {
    }

    internal static unsafe void HandleCollisionStay(Engine.PhysicsEngine.PhysicsEngine* engine, Engine.PhysicsEngine.CollisionPair* cp)
    {
    }

    internal static unsafe void HandleCollisionExit(Engine.PhysicsEngine.PhysicsEngine* engine, Engine.PhysicsEngine.CollisionPair* cp)
    {
    }

    /// <summary>
    /// Writes the float at offset 28 of the engine, next to the one at 24 that SetGravity writes.
    /// </summary>
    internal static unsafe void SetRestitution(Engine.PhysicsEngine.PhysicsEngine* engine, float res)
    {
        *(float*)((nint)engine + 28) = res;
    }

    internal static unsafe void SetGravity(Engine.PhysicsEngine.PhysicsEngine* engine, float g)
    {
        *(float*)((nint)engine + 24) = g;
    }

    /// <summary>
    /// The index must be below the size computed as in GetVectorSize, so an empty vector (null
    /// first) fails for every index. The address is first + _Pos * 4, so index 2 with first 0x100
    /// gives 0x108.
    /// </summary>
    internal static unsafe Engine.Entity.Property** GetVectorElementAt(std.PropertyVector* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)(*(int*)((nint)vector + 8) - (int)first >> 2))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Entity.Property**)((int)(_Pos * 4u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Zeroes first, last and end, giving an empty vector with no buffer. The word at offset 0 is
    /// left unchanged.
    /// </summary>
    internal static unsafe std.VertexBuffer* InitVertexVector(std.VertexBuffer* vector)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        return vector;
    }

    /// <summary>
    /// Frees the buffer if there is one and zeroes all three words, so a repeat call has no effect.
    /// </summary>
    internal static unsafe void ReleaseVertexVector(std.VertexBuffer* vector)
    {
        uint storage = (uint)(*(int*)((nint)vector + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Copies _Right's 56-byte vertices into vector, choosing one of three paths by comparing
    /// _Right's count with vector's size and capacity. Assigning a vector to itself returns at
    /// once, and an empty _Right clears vector through ClearVertices.
    /// </summary>
    internal static unsafe std.VertexBuffer* AssignVertexVector(std.VertexBuffer* vector, std.VertexBuffer* _Right)
    {
        if ((nint)vector != (nint)_Right)
        {
            uint rightFirst = (uint)(*(int*)((nint)_Right + 4));
            int rightLast = 0;
            int rightCount = 0;
            if (rightFirst != 0u)
            {
                rightLast = *(int*)((nint)_Right + 8);
                rightCount = (rightLast - (int)rightFirst) / 56;
            }
            if (rightCount == 0)
            {
                ClearVertices(vector);
            }
            else
            {
                uint vectorFirst = (uint)(*(int*)((nint)vector + 4));
                int size;
                if (vectorFirst == 0u)
                {
                    size = 0;
                }
                else
                {
                    size = (*(int*)((nint)vector + 8) - (int)vectorFirst) / 56;
                }
                // There are enough live elements, so the first rightCount are copied over, and
                // last moves to first + rightCount * 56. Example: 3 vertices copied into a vector
                // of 5 leave last at first + 168.
                if ((uint)rightCount <= (uint)size)
                {
                    CopyVertices((Engine.Math.Vertex*)rightFirst, (Engine.Math.Vertex*)rightLast, (Engine.Math.Vertex*)vectorFirst);
                    uint first = (uint)(*(int*)((nint)_Right + 4));
                    int count;
                    if (first == 0u)
                    {
                        count = 0;
                    }
                    else
                    {
                        count = (*(int*)((nint)_Right + 8) - (int)first) / 56;
                    }
                    *(int*)((nint)vector + 8) = count * 56 + *(int*)((nint)vector + 4);
                }
                else
                {
                    // Capacity counts the slots from first up to the end word at +12, including
                    // unused ones.
                    int capacity;
                    if (vectorFirst == 0u)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        capacity = (*(int*)((nint)vector + 12) - (int)vectorFirst) / 56;
                    }
                    // The incoming vertices fit in the buffer but exceed the live size. Example:
                    // size 2, capacity 5 and 4 incoming. The first 2 overwrite existing vertices
                    // (middle = rightFirst + 2 * 56 = rightFirst + 112). The other 2 are built in
                    // the unused space starting at the old last, and the returned end becomes the
                    // new last.
                    if ((uint)rightCount <= (uint)capacity)
                    {
                        Engine.Math.Vertex* middle = (Engine.Math.Vertex*)(GetVertexCount(vector) * 56u + rightFirst);
                        CopyVertices((Engine.Math.Vertex*)rightFirst, middle, (Engine.Math.Vertex*)vectorFirst);
                        *(int*)((nint)vector + 8) = (int)UninitializedCopyVertices(vector, middle, (Engine.Math.Vertex*)(*(int*)((nint)_Right + 8)), (Engine.Math.Vertex*)(*(int*)((nint)vector + 8)));
                    }
                    else
                    {
                        // The incoming vertices do not fit in the buffer. The old buffer is freed,
                        // storage for exactly _Right's count is reserved, and all vertices are
                        // built starting from first.
                        if (vectorFirst != 0u)
                        {
                            delete((void*)vectorFirst);
                        }
                        if (ReserveVertices(vector, GetVertexCount(_Right)))
                        {
                            *(int*)((nint)vector + 8) = (int)UninitializedCopyVertices(vector, (Engine.Math.Vertex*)(*(int*)((nint)_Right + 4)), (Engine.Math.Vertex*)(*(int*)((nint)_Right + 8)), (Engine.Math.Vertex*)(*(int*)((nint)vector + 4)));
                        }
                    }
                }
            }
        }
        return vector;
    }

    /// <summary>
    /// Checks the index against the count of 56-byte elements, then returns first + _Pos * 56.
    /// Example: index 3 lies 168 bytes past first.
    /// </summary>
    internal static unsafe Engine.Math.Vertex* GetVertexAt(std.VertexBuffer* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)vector + 8) - (int)first) / 56))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Math.Vertex*)((int)(_Pos * 56u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Triangles take 24 bytes each. Example: first 0x100 and last 0x148 are 72 bytes apart, which
    /// gives 3.
    /// </summary>
    internal static unsafe uint GetTriangleCount(std.TriangleVector* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 8) - (int)first) / 24;
        }
        return (uint)count;
    }

    /// <summary>
    /// Checks the index against the count of 24-byte elements, then returns first + _Pos * 24.
    /// </summary>
    internal static unsafe Engine.Properties.Geometry.Triangle* GetTriangleAt(std.TriangleVector* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)vector + 8) - (int)first) / 24))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Properties.Geometry.Triangle*)((int)(_Pos * 24u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Stores the head node from BuildHeadNode at +4 and sets the size word at +8 to 0. The head
    /// must exist before an iterator is made from the +4 word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.NodeList* InitEngineState(std.NodeList* list)
    {
        *(int*)((nint)list + 4) = (int)BuildHeadNode(list);
        *(int*)((nint)list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Works like CreateListIterator: the owner is the list, and the position is the node at +4,
    /// which InitEngineState sets to the head node.
    /// </summary>
    internal static unsafe std.NodeList.NodeListIterator* CreateEngineIterator(std.NodeList* list, std.NodeList.NodeListIterator* _Right)
    {
        *(int*)((nint)_Right + 4) = *(int*)((nint)list + 4);
        *(int*)_Right = (int)list;
        return _Right;
    }

    /// <summary>
    /// Elements take 48 bytes each. Example: first and last 96 bytes apart give 2.
    /// </summary>
    internal static unsafe uint GetPhysicsVertexCount(std.PhysicsVertexVector* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 8) - (int)first) / 48;
        }
        return (uint)count;
    }

    /// <summary>
    /// Checks the index against the count of 48-byte elements, then returns first + _Pos * 48.
    /// </summary>
    internal static unsafe Engine.Properties.PhysicsVertex* GetPhysicsVertexAt(std.PhysicsVertexVector* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)vector + 8) - (int)first) / 48))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Properties.PhysicsVertex*)((int)(_Pos * 48u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Elements take 12 bytes each. Example: first and last 36 bytes apart give 3.
    /// </summary>
    internal static unsafe uint GetPhysicsTriangleCount(std.PhysicsTriangleVector* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 8) - (int)first) / 12;
        }
        return (uint)count;
    }

    /// <summary>
    /// Checks the index against the count of 12-byte elements, then returns first + _Pos * 12.
    /// </summary>
    internal static unsafe Engine.Properties.PhysicsTriangle* GetPhysicsTriangleAt(std.PhysicsTriangleVector* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)vector + 8) - (int)first) / 12))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Properties.PhysicsTriangle*)((int)(_Pos * 12u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Springs take 16 bytes each, so the byte distance is shifted right by 4. Example: 64 bytes
    /// give 4 springs.
    /// </summary>
    internal static unsafe uint GetSpringCount(std.SpringVector* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 8) - (int)first >> 4;
        }
        return (uint)count;
    }

    /// <summary>
    /// The index check uses the same shift by 4, and the address is first + _Pos * 16.
    /// </summary>
    internal static unsafe Engine.Properties.Spring* GetSpringAt(std.SpringVector* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)(*(int*)((nint)vector + 8) - (int)first >> 4))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Properties.Spring*)((int)(_Pos * 16u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Entries take 144 bytes each. Example: index 2 lies 288 bytes past first.
    /// </summary>
    internal static unsafe Engine.Properties.Rk4Integrator.Rk4Data* GetRk4DataAt(std.Rk4Buffer* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)vector + 8) - (int)first) / 144))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Properties.Rk4Integrator.Rk4Data*)((int)(_Pos * 144u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Sets both owner and position to zero. Passing this iterator to IteratorEquals or
    /// IteratorsEqual reaches _invalid_parameter_noinfo, because those checks reject an owner of 0.
    /// </summary>
    internal static unsafe std.EntityNodeList.EntityNodeIteratorBase* InitEmptyIterator(std.EntityNodeList.EntityNodeIteratorBase* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// Gives a node list iterator the same all-zero state as InitEmptyIterator.
    /// </summary>
    internal static unsafe std.NodeList.NodeListIterator* InitEngineIterator(std.NodeList.NodeListIterator* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// Applies the same owner checks as IteratorEquals and returns true when the positions differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ComparePairIterators(std.NodeList.NodeListConstIterator* _Left, std.NodeList.NodeListConstIterator* _Right)
    {
        uint owner = (uint)(*(int*)_Left);
        if (owner == 0u || (int)owner != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)_Left + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Frees the buffer if there is one and zeroes the first, last and end words.
    /// </summary>
    internal static unsafe void ReleaseVectorBuffer(std.Vector3Buffer* vector)
    {
        uint storage = (uint)(*(int*)((nint)vector + 4));
        if (storage != 0u)
        {
            delete((void*)storage);
        }
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
    }

    /// <summary>
    /// Vector3 entries take 12 bytes, three 4-byte floats at offsets 0, 4 and 8, the same layout
    /// ComputeSpherePoint writes.
    /// </summary>
    internal static unsafe uint GetVector3Count(std.Vector3Buffer* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 8) - (int)first) / 12;
        }
        return (uint)count;
    }

    /// <summary>
    /// Checks the index against the count of 12-byte elements, then returns first + _Pos * 12.
    /// </summary>
    internal static unsafe Engine.Math.Vector3* GetVector3At(std.Vector3Buffer* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        if (first == 0u || _Pos >= (uint)((*(int*)((nint)vector + 8) - (int)first) / 12))
        {
            _invalid_parameter_noinfo();
        }
        return (Engine.Math.Vector3*)((int)(_Pos * 12u) + *(int*)((nint)vector + 4));
    }

    /// <summary>
    /// Unlike GetVertexCount, measures up to the end-of-storage word at +12, so slots that are
    /// allocated but not yet filled are counted. Example: first 1000 and end 1280 give 5.
    /// </summary>
    internal static unsafe uint GetVertexCapacity(std.VertexBuffer* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)vector + 12) - (int)first) / 56;
        }
        return (uint)count;
    }
}
