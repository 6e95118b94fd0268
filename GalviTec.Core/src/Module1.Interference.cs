/*
 * Helpers that read and write fixed memory layouts for a set of container, string, error and
 * interference-detection objects, treating every pointer field as a 32-bit int at a fixed byte
 * offset. Node-pointer vectors and the vertex vector share one three-field layout: first element
 * at offset 0, end of used elements at 4, end of capacity at 8, so sizes are byte differences
 * shifted right by 2 and appends take a fast path while used end and capacity end differ. Narrow
 * and wide strings keep their size at offset 16 and capacity at 20; when capacity is small the
 * characters sit inline at offset 0, otherwise offset 0 holds a pointer to them. Interference
 * items, detection options and settings are plain field records read and written by offset, and
 * detection tasks hold a state pointer that must be nonzero before anything reaches the state
 * behind it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using std;
using viz;

internal partial class Module1
{

    /// <summary>
    /// Native entry point handed the task handle; DestroyDetectionTask calls it only when the
    /// handle's first field is nonzero.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void ReleaseTaskState(std.atz* task);

    /// <summary>
    /// Native call that allocates a message text for an error code, writes the text pointer through
    /// the second argument and returns a count that ConstructSystemErrorMessage keeps at offset 4.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe uint __std_system_error_allocate_message(uint errorCode, sbyte** message);

    /// <summary>
    /// Native call that frees a text returned by __std_system_error_allocate_message;
    /// DestroySystemErrorMessage passes it the stored pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void __std_system_error_deallocate_message(sbyte* message);

    /// <summary>
    /// Allocates room for _Count four-byte bucket entries; self is not read, and AllocateNodes
    /// repeats the same steps for node-pointer arrays.
    /// </summary>
    internal static unsafe std.arh* AllocateBucketArray(std.atu* self, uint _Count)
    {
        // 1073741823 is the largest count whose byte size, count shifted left by 2, still fits in
        // 32 bits, so larger counts go to kwe before any shift.
        if (_Count > 1073741823u)
        {
            kwe();
        }

        // Example: _Count 1000 gives 4000 bytes and takes the @new branch, while _Count 1024 gives
        // exactly 4096 and takes the kvr branch.
        uint byteCount = _Count << 2;
        void* result;
        // A zero count yields null without calling any allocator, so callers must accept a null
        // array for an empty table.
        if (byteCount == 0u)
        {
            result = null;
        }
        else if (byteCount >= 4096u)
        {
            result = kvr(byteCount);
        }
        else
        {
            result = @new(byteCount);
        }
        return (std.arh*)result;
    }

    /// <summary>
    /// Frees an array from AllocateBucketArray, passing the same byte size (_Count times 4), so
    /// _Count must equal the count used to allocate it.
    /// </summary>
    internal static unsafe void DeallocateBucketArray(std.atu* self, std.arh* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static unsafe std.asx* GetListNodeAllocator(std.ati* self)
    {
        return (std.asx*)self;
    }

    /// <summary>
    /// Copies the 4-byte value at the start of self into result and returns result, so the caller's
    /// iterator holds that value.
    /// </summary>
    internal static unsafe std.arh* GetListEnd(std.atc* self, std.arh* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe float* GetMaxLoadFactor(std.ast* self)
    {
        return (float*)self;
    }

    /// <summary>
    /// Only the node pointer is stored; the list argument is not read, so the iterator is just one
    /// 4-byte field.
    /// </summary>
    internal static unsafe std.arh* ConstructListIterator(std.arh* self, std.ata* node, std.atp* list)
    {
        *(int*)self = (int)node;
        return self;
    }

    /// <summary>
    /// Reads the pointer kept in the tuple's first field and returns it as the key pointer, with no
    /// copy of the key itself.
    /// </summary>
    internal static unsafe viz.GridEventType* GetTupleKey(std.asv* _Tuple)
    {
        return (viz.GridEventType*)*(int*)_Tuple;
    }

    internal static unsafe void DestroyBucketIterator(std.arh* _Obj)
    {
    }

    internal static unsafe void DestroyBucketRange(std.arh** _First, std.arh** _Last)
    {
    }

    /// <summary>
    /// Folds the four bytes of the key into _Val one at a time: XOR the byte, then multiply by
    /// 16777619, with unsigned wraparound. For a key whose bytes are all 0 and _Val of 0, each step
    /// keeps 0, so the result is 0.
    /// </summary>
    internal static unsafe uint AppendKeyHash(uint _Val, viz.GridEventType* _Keyval)
    {
        uint hash = ((((*(byte*)_Keyval ^ _Val) * 16777619u) ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3);
        return hash * 16777619u;
    }

    /// <summary>
    /// Sets the first field to the second and returns the second, leaving both fields equal.
    /// </summary>
    internal static unsafe std.arh* ReleaseBucketBackout(std.atw* self)
    {
        *(int*)self = *(int*)((nint)self + 4);
        return (std.arh*)*(int*)((nint)self + 4);
    }

    internal static unsafe void DestroyBucketBackout(std.atw* self)
    {
    }

    /// <summary>
    /// Starts both fields at _Dest; ReleaseBucketBackout later reads the second field back.
    /// </summary>
    internal static unsafe std.atw* ConstructBucketBackout(std.atw* self, std.arh* _Dest)
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        return self;
    }

    internal static unsafe std.ato* ConstructListConstIterator(std.ato* self, std.ata* _Pnode, std.atp* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static unsafe std.asv* ForwardTuple(std.asv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.arh* ForwardBucketIterator(std.arh* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Fills three fields in order: the list pointer at 0, the 4-byte value at offset 4 of _First_
    /// at offset 4, and _First_ itself at 8.
    /// </summary>
    internal static unsafe std.asm._Range_eraser* ConstructRangeEraser(std.asm._Range_eraser* self, std.atc* _List_, std.ata* _First_)
    {
        *(int*)self = (int)_List_;
        *(int*)((nint)self + 4) = *(int*)((nint)_First_ + 4);
        *(int*)((nint)self + 8) = (int)_First_;
        return self;
    }

    internal static unsafe void DestroyListBase(std.atp* self)
    {
    }

    internal static unsafe std.arh* MoveBucketIterator(std.arh* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// List nodes are freed as 80-byte blocks, so any node passed here must have been allocated at
    /// that size.
    /// </summary>
    internal static unsafe void DeallocateListNode(std.asx* _Al, std.ata* _Ptr)
    {
        kzo((void*)_Ptr, 80u);
    }

    internal static unsafe void DestroyNodePointer(std.ata** _Obj)
    {
    }

    /// <summary>
    /// Frees _Count contiguous 80-byte nodes at once; a count of 3 releases 240 bytes.
    /// </summary>
    internal static unsafe void DeallocateListNodes(std.asx* _Al, std.ata* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 80u);
    }

    /// <summary>
    /// Builds the path by handing its storage, viewed as a wide string, to alkd together with the
    /// source string.
    /// </summary>
    internal static unsafe std.filesystem.path* ConstructPath(std.filesystem.path* self, std.abl* _Source)
    {
        alkd((std.abl*)self, _Source);
        return self;
    }

    /// <summary>
    /// The item vector lives 16 bytes into the result; GetItemsBegin and GetItemsEnd read its first
    /// and end fields.
    /// </summary>
    internal static unsafe std.aub* GetInterferenceItems(viz.InterferenceResult* self)
    {
        return (std.aub*)((nint)self + 16);
    }

    /// <summary>
    /// The task's first field is the only state it holds; a zero handle means there is nothing to
    /// release.
    /// </summary>
    internal static unsafe void DestroyDetectionTask(viz.InterferenceDetectionTask* self)
    {
        bool hasState = *(int*)self != 0;
        if (hasState)
        {
            ReleaseTaskState((std.atz*)self);
        }
    }

    /// <summary>
    /// Adds 8 to the stored handle value; callers must first check the handle is nonzero, as
    /// IsTaskValid does, or the result is just 8.
    /// </summary>
    internal static unsafe std.auc* GetTaskState(viz.InterferenceDetectionTask* self)
    {
        return (std.auc*)(*(int*)self + 8);
    }

    internal static unsafe viz.InterferenceDetectionOptions* ForwardDetectionOptions(viz.InterferenceDetectionOptions* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The state's first field points to the result that GetInterferenceItems then offsets into.
    /// </summary>
    internal static unsafe viz.InterferenceResult* GetStateResult(std.auc* self)
    {
        return (viz.InterferenceResult*)*(int*)self;
    }

    /// <summary>
    /// Clears all three fields before oba runs, so a new vector starts empty even if its memory
    /// held old values.
    /// </summary>
    internal static unsafe std.ahp* CopyNodeVector(std.ahp* self, std.ahp* _Right)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        // Element count of _Right: (end of used minus first) shifted right by 2; with first 0x1000
        // and end 0x100C that is 3.
        uint count = (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 2);
        oba(self, count, (viz.Node***)_Right, (viz.Node***)((nint)_Right + 4));
        return self;
    }

    /// <summary>
    /// Same offset as GetTaskState: the promise and the state share the address 8 bytes past the
    /// stored handle.
    /// </summary>
    internal static unsafe viz.InterferenceDetectionTask.InterferenceDetectionTaskPromise* GetTaskPromise(std.atz* self)
    {
        return (viz.InterferenceDetectionTask.InterferenceDetectionTaskPromise*)(*(int*)self + 8);
    }

    /// <summary>
    /// True when the task's first field is nonzero, the same test DestroyDetectionTask uses before
    /// releasing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTaskValid(std.atz* self)
    {
        return *(int*)self != 0;
    }

    /// <summary>
    /// Items run from the pointer at offset 0 up to, but not including, the pointer at offset 4.
    /// </summary>
    internal static unsafe viz.InterferenceItem* GetItemsEnd(std.aub* self)
    {
        return (viz.InterferenceItem*)*(int*)((nint)self + 4);
    }

    internal static unsafe viz.InterferenceItem* GetItemsBegin(std.aub* self)
    {
        return (viz.InterferenceItem*)*(int*)self;
    }

    /// <summary>
    /// The allocator argument is not read; only the three vector fields are set to zero.
    /// </summary>
    internal static unsafe std.aid* ConstructNodeVectorPair(std.aid* self, std._One_then_variadic_args_t tag, std.aic* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe viz.InterferenceItem* UnfancyItemPointer(viz.InterferenceItem* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.aic* CopyNodeAllocator(std.aic* self, std.aic* _Al)
    {
        return self;
    }

    /// <summary>
    /// The allocator sits at the vector's own address, so the vector pointer is reinterpreted
    /// rather than offset.
    /// </summary>
    internal static unsafe std.aic* GetNodeVectorAllocator(std.ahp* self)
    {
        return (std.aic*)self;
    }

    /// <summary>
    /// The owner's single field is the result pointer, returned without changing ownership.
    /// </summary>
    internal static unsafe viz.InterferenceResult* GetOwnedResult(std.auo* self)
    {
        return (viz.InterferenceResult*)*(int*)self;
    }

    internal static unsafe std.aic* ForwardNodeAllocator(std.aic* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.Node*** ForwardNodeIterator(viz.Node*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// UnwrapFirstIterator and UnwrapLastIterator both dereference once, giving the raw element
    /// pointer kept in the iterator.
    /// </summary>
    internal static unsafe viz.Node** UnwrapFirstIterator(viz.Node*** _It)
    {
        return (viz.Node**)*(int*)_It;
    }

    internal static unsafe viz.Node** UnwrapLastIterator(viz.Node*** _Se)
    {
        return (viz.Node**)*(int*)_Se;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest through obt and returns the destination end, without using
    /// the allocator argument.
    /// </summary>
    internal static unsafe viz.Node** UninitializedCopyNodes(viz.Node** _First, viz.Node** _Last, viz.Node** _Dest, std.aic* _Al)
    {
        viz.Node** last;
        viz.Node** first = _First;
        last = _Last;
        obt(first, last, _Dest);
        // Destination end is _Dest plus the source span in bytes, rounded down to whole 4-byte
        // pointers; copying 3 pointers to 0x2000 returns 0x200C.
        return (viz.Node**)(((nint)last - (nint)first >> 2) * 4 + (nint)_Dest);
    }

    internal static unsafe viz.Node** DereferenceNodeIterator(viz.Node*** _Val)
    {
        return (viz.Node**)*(int*)_Val;
    }

    internal static unsafe std.aic* GetPairAllocator(std.aid* self)
    {
        return (std.aic*)self;
    }

    /// <summary>
    /// An empty vector is three zero fields, the same state DestroyVectorGuard and CopyNodeVector
    /// leave behind.
    /// </summary>
    internal static unsafe std.aig* ConstructEmptyVector(std.aig* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// A guard that holds a vector pointer frees that vector's buffer on destruction and returns
    /// the vector to the empty state.
    /// </summary>
    internal static unsafe void DestroyVectorGuard(std.aur* self)
    {
        // A zero guard field means ownership was released, so destruction does nothing.
        if (*(int*)self != 0)
        {
            std.aig* vector = (std.aig*)*(int*)self;
            // A vector whose first field is zero owns no buffer, so kzo is skipped.
            if (*(int*)vector != 0)
            {
                // Passes the capacity in bytes (end of capacity minus first, rounded down to a
                // multiple of 4), matching the size the buffer was allocated with.
                kzo((void*)*(int*)vector, (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2 << 2));
                *(int*)vector = 0;
                *(int*)((nint)vector + 4) = 0;
                *(int*)((nint)vector + 8) = 0;
            }
        }
    }

    /// <summary>
    /// Gives an empty vector a fresh buffer of _Newcapacity slots with zero used; it does not free
    /// an existing buffer, so self must own none.
    /// </summary>
    internal static unsafe void BuyNodeVectorCapacity(std.ahp* self, uint _Newcapacity)
    {
        // Counts above the 30-bit limit go to oby before any allocation.
        if (_Newcapacity > 1073741823u)
        {
            oby();
        }
        // Used end starts at the buffer start and capacity end sits _Newcapacity times 4 bytes on;
        // capacity 5 at 0x3000 ends at 0x3014.
        viz.Node** buffer = AllocateNodes((std.aic*)self, _Newcapacity);
        *(int*)self = (int)buffer;
        *(int*)((nint)self + 4) = (int)buffer;
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)buffer);
    }

    /// <summary>
    /// Asks for exactly *_Count elements and leaves *_Count unchanged, so callers get no extra
    /// capacity.
    /// </summary>
    internal static unsafe viz.Node** AllocateNodesAtLeast(std.aic* _Al, uint* _Count)
    {
        return AllocateNodes(_Al, (uint)(*(int*)_Count));
    }

    internal static unsafe viz.Node** UnfancyNodePointer(viz.Node** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe viz.Node*** ForwardNodeIteratorReference(viz.Node*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.Node** ForwardNodePointer(viz.Node** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same mechanics as ReleaseBucketBackout: the first field takes the second field's value,
    /// which is also returned.
    /// </summary>
    internal static unsafe viz.Node** ReleaseNodeBackout(std.auu* self)
    {
        *(int*)self = *(int*)((nint)self + 4);
        return (viz.Node**)*(int*)((nint)self + 4);
    }

    internal static unsafe void DestroyNodeBackout(std.auu* self)
    {
    }

    /// <summary>
    /// Stores the destination in both pointer fields and the allocator in the third.
    /// </summary>
    internal static unsafe std.auu* ConstructNodeBackout(std.auu* self, viz.Node** _Dest, std.aic* _Al_)
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        *(int*)((nint)self + 8) = (int)_Al_;
        return self;
    }

    /// <summary>
    /// Same as BuyNodeVectorCapacity without the explicit limit check; AllocateNodes still sends
    /// counts above 1073741823 to kwe.
    /// </summary>
    internal static unsafe void BuyRawNodeVectorCapacity(std.ahp* self, uint _Newcapacity)
    {
        viz.Node** buffer = AllocateNodes((std.aic*)self, _Newcapacity);
        *(int*)self = (int)buffer;
        *(int*)((nint)self + 4) = (int)buffer;
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)buffer);
    }

    /// <summary>
    /// The limit matches the overflow bound in AllocateNodes: 1073741823 four-byte pointers is the
    /// most that fits in a 32-bit byte count.
    /// </summary>
    internal static unsafe uint GetNodeVectorMaxSize(std.ahp* self)
    {
        return 1073741823u;
    }

    internal static unsafe uint GetNodeAllocatorMaxSize(std.aic* allocator)
    {
        return 1073741823u;
    }

    internal static unsafe viz.Node** ForwardNodeArgument(viz.Node** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The allocator is not read; the 4-byte node pointer in value is copied into the slot _Ptr, as
    /// in ConstructPushedNode and ConstructInsertedNode.
    /// </summary>
    internal static unsafe void ConstructNode(std.aic* allocator, viz.Node** _Ptr, viz.Node** value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static unsafe viz.Node** AllocateNodes(std.aic* self, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            kwe();
        }

        uint byteCount = _Count << 2;
        void* result;
        if (byteCount == 0u)
        {
            result = null;
        }
        else if (byteCount >= 4096u)
        {
            result = kvr(byteCount);
        }
        else
        {
            result = @new(byteCount);
        }
        return (viz.Node**)result;
    }

    internal static unsafe void VerifyNodeIteratorOffset(viz.Node*** _Val, int* _Off)
    {
    }

    /// <summary>
    /// Writes the pointer held in value into _Location and returns _Location so the caller can keep
    /// using the new slot.
    /// </summary>
    internal static unsafe viz.Node** ConstructNodeAt(viz.Node** _Location, viz.Node** value)
    {
        *(int*)_Location = *(int*)value;
        return _Location;
    }

    internal static unsafe void delete(void* pointer, void* place, fv.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// The placement form allocates nothing and returns _Where, so the object is built in memory
    /// the caller already owns.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, fv.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// The two node types are single bytes at offsets 24 and 25, next to each other.
    /// </summary>
    internal static unsafe void SetFirstNodeType(viz.InterferenceDetectionOptions* self, viz.InterferenceNodeType type)
    {
        *(viz.InterferenceNodeType*)((nint)self + 24) = type;
    }

    internal static unsafe void SetSecondNodeType(viz.InterferenceDetectionOptions* self, viz.InterferenceNodeType type)
    {
        *(viz.InterferenceNodeType*)((nint)self + 25) = type;
    }

    /// <summary>
    /// The first check flag is a byte at offset 26 and the second at offset 32, so they are not
    /// adjacent.
    /// </summary>
    internal static unsafe void SetFirstCheckEnabled(viz.InterferenceDetectionOptions* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
    {
        *(bool*)((nint)self + 26) = isEnabled;
    }

    internal static unsafe void SetSecondCheckEnabled(viz.InterferenceDetectionOptions* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
    {
        *(bool*)((nint)self + 32) = isEnabled;
    }

    /// <summary>
    /// The result mode is written at offset 44, the last field of the options these setters touch.
    /// </summary>
    internal static unsafe void SetResultMode(viz.InterferenceDetectionOptions* self, viz.InterferenceResultMode mode)
    {
        *(viz.InterferenceResultMode*)((nint)self + 44) = mode;
    }

    /// <summary>
    /// Adds one node pointer at the end, discarding the pointer returned by the add.
    /// </summary>
    internal static unsafe void PushBackNode(std.ahp* self, viz.Node** _Val)
    {
        // Free capacity exists while used end differs from capacity end; then oct writes at the
        // end, otherwise ocu takes the current used end as the insert position.
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            oct(self, _Val);
        }
        else
        {
            ocu(self, (viz.Node**)*(int*)((nint)self + 4), _Val);
        }
    }

    /// <summary>
    /// Same test as PushBackNode, but returns the pointer from oct or ocu.
    /// </summary>
    internal static unsafe viz.Node** EmplaceBackNode(std.ahp* self, viz.Node** value)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            return oct(self, value);
        }
        // The used end is read before ocu runs, so the position handed over is the end before any
        // change.
        int insertAt = *(int*)((nint)self + 4);
        return ocu(self, (viz.Node**)insertAt, value);
    }

    internal static unsafe viz.Node** ForwardPushedNode(viz.Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructNodeObject(viz.Node** _Obj, viz.Node** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe void ConstructPushedNode(std.aic* allocator, viz.Node** _Ptr, viz.Node** value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static unsafe viz.Node** UnwrapMoveIterator(viz.Node*** _It)
    {
        return (viz.Node**)*(int*)_It;
    }

    /// <summary>
    /// Same result as UninitializedCopyNodes: returns _Dest advanced by the number of pointers
    /// copied.
    /// </summary>
    internal static unsafe viz.Node** UninitializedMoveNodes(viz.Node** _First, viz.Node** _Last, viz.Node** _Dest, std.aic* _Al)
    {
        obt(_First, _Last, _Dest);
        return (viz.Node**)(((nint)_Last - (nint)_First >> 2) * 4 + (nint)_Dest);
    }

    /// <summary>
    /// If the guard still holds a buffer at offset 4, it frees that buffer using the slot count at
    /// offset 8 times 4 bytes.
    /// </summary>
    internal static unsafe void DestroyReallocationGuard(std.ahp._Reallocation_guard2* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            kzo((void*)*(int*)((nint)self + 4), (uint)(*(int*)((nint)self + 8) << 2));
        }
    }

    internal static unsafe void OrphanNodeRange(std.ahp* self, viz.Node** first, viz.Node** last)
    {
    }

    /// <summary>
    /// Swaps in a new buffer, freeing the old one first; _Newvec must hold at least _Newcapacity
    /// slots and the first _Newsize of them must be filled.
    /// </summary>
    internal static unsafe void ChangeNodeArray(std.ahp* self, viz.Node** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        nint lastField = (nint)self + 4;
        // A zero first field means no buffer was ever allocated, so nothing is freed.
        if (*(int*)self != 0)
        {
            // Old capacity in bytes is computed from the old fields before they are overwritten.
            kzo((void*)*(int*)self, (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2 << 2));
        }

        *(int*)self = (int)_Newvec;
        *(int*)lastField = (int)((int)_Newsize * 4 + (nint)_Newvec);
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
    }

    /// <summary>
    /// Picks a new capacity for growth: 1.5 times the current capacity, but at least _Newsize and
    /// at most 1073741823.
    /// </summary>
    internal static unsafe uint CalculateNodeGrowth(std.ahp* self, uint _Newsize)
    {
        // Current capacity in elements, from the distance between first and capacity end.
        uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
        // If adding half the capacity would pass the limit, the limit is returned directly, which
        // also keeps the sum below from overflowing.
        if (capacity > (1073741823u - (capacity >> 1)))
        {
            return 1073741823u;
        }

        // Example: capacity 10 gives 15; with _Newsize 12 the result is 15, with _Newsize 20 it is
        // 20, and an empty vector (capacity 0) always returns _Newsize.
        uint geometric = (capacity >> 1) + capacity;
        uint result;
        if (geometric >= _Newsize)
        {
            result = geometric;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    /// <summary>
    /// Counts slots from first to capacity end, not used slots; an empty vector reports 0.
    /// </summary>
    internal static unsafe uint GetNodeVectorCapacity(std.ahp* self)
    {
        return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
    }

    internal static unsafe viz.Node** ForwardInsertedNode(viz.Node** _Val)
    {
        return _Val;
    }

    internal static unsafe viz.Node** ConstructInsertedNodeAt(viz.Node** _Location, viz.Node** value)
    {
        *(int*)_Location = *(int*)value;
        return _Location;
    }

    internal static unsafe viz.Node** ForwardMovedNode(viz.Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.Node** ForwardCopiedNode(viz.Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructInsertedNode(std.aic* allocator, viz.Node** _Ptr, viz.Node** value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static unsafe viz.Node** ConstructMovedNodeAt(viz.Node** _Location, viz.Node** value)
    {
        *(int*)_Location = *(int*)value;
        return _Location;
    }

    /// <summary>
    /// An item starts with two node pointers at offsets 0 and 4; the setters below write the same
    /// fields.
    /// </summary>
    internal static unsafe viz.Node* GetFirstNode(viz.InterferenceItem* self)
    {
        return (viz.Node*)*(int*)self;
    }

    internal static unsafe void SetFirstNode(viz.InterferenceItem* self, viz.Node* node1)
    {
        *(int*)self = (int)node1;
    }

    internal static unsafe viz.Node* GetSecondNode(viz.InterferenceItem* self)
    {
        return (viz.Node*)*(int*)((nint)self + 4);
    }

    internal static unsafe void SetSecondNode(viz.InterferenceItem* self, viz.Node* node2)
    {
        *(int*)((nint)self + 4) = (int)node2;
    }

    /// <summary>
    /// The interference type is the byte at offset 11, after three other single-byte fields at 8 to
    /// 10.
    /// </summary>
    internal static unsafe viz.InterferenceType GetInterferenceType(viz.InterferenceItem* self)
    {
        return (viz.InterferenceType)(*(byte*)((nint)self + 11));
    }

    internal static unsafe void SetInterferenceType(viz.InterferenceItem* self, viz.InterferenceType type)
    {
        *(viz.InterferenceType*)((nint)self + 11) = type;
    }

    /// <summary>
    /// Three points of three floats each sit at offsets 12, 24 and 36, and the pointers returned
    /// address them in place.
    /// </summary>
    internal static unsafe viz.qn* GetFirstPoint(viz.InterferenceItem* self)
    {
        return (viz.qn*)((nint)self + 12);
    }

    internal static unsafe viz.qn* GetSecondPoint(viz.InterferenceItem* self)
    {
        return (viz.qn*)((nint)self + 24);
    }

    internal static unsafe viz.qn* GetThirdPoint(viz.InterferenceItem* self)
    {
        return (viz.qn*)((nint)self + 36);
    }

    /// <summary>
    /// The distance is the float at offset 48; ConstructInterferenceItem sets it to float.MaxValue.
    /// </summary>
    internal static unsafe float GetDistance(viz.InterferenceItem* self)
    {
        return *(float*)((nint)self + 48);
    }

    internal static unsafe void SetDistance(viz.InterferenceItem* self, float distance)
    {
        *(float*)((nint)self + 48) = distance;
    }

    /// <summary>
    /// Zeroes every field except distance, which starts at float.MaxValue so any distance actually
    /// measured compares smaller.
    /// </summary>
    internal static unsafe viz.InterferenceItem* ConstructInterferenceItem(viz.InterferenceItem* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(sbyte*)((nint)self + 8) = 0;
        *(sbyte*)((nint)self + 9) = 0;
        *(sbyte*)((nint)self + 10) = 0;
        *(sbyte*)((nint)self + 11) = 0;
        *(float*)((nint)self + 12) = 0.0f;
        *(float*)((nint)self + 12 + 4) = 0.0f;
        *(float*)((nint)self + 12 + 8) = 0.0f;
        *(float*)((nint)self + 24) = 0.0f;
        *(float*)((nint)self + 24 + 4) = 0.0f;
        *(float*)((nint)self + 24 + 8) = 0.0f;
        *(float*)((nint)self + 36) = 0.0f;
        *(float*)((nint)self + 36 + 4) = 0.0f;
        *(float*)((nint)self + 36 + 8) = 0.0f;
        *(float*)((nint)self + 48) = float.MaxValue;
        return self;
    }

    /// <summary>
    /// Returns the same float.MaxValue that a new item carries as its distance.
    /// </summary>
    internal static float GetMaxDistance()
    {
        return float.MaxValue;
    }

    /// <summary>
    /// Settings hold a thickness at 4 followed by a color at 8, a second thickness at 24 followed
    /// by a color at 28, and a third color at 44.
    /// </summary>
    internal static unsafe float GetFirstThickness(viz.InterferenceSettings* self)
    {
        return *(float*)((nint)self + 4);
    }

    internal static unsafe void SetFirstThickness(viz.InterferenceSettings* self, float thickness)
    {
        *(float*)((nint)self + 4) = thickness;
    }

    /// <summary>
    /// Colors are returned by address, so writes through the pointer change the settings in place.
    /// </summary>
    internal static unsafe viz.rc* GetFirstColor(viz.InterferenceSettings* self)
    {
        return (viz.rc*)((nint)self + 8);
    }

    internal static unsafe float GetSecondThickness(viz.InterferenceSettings* self)
    {
        return *(float*)((nint)self + 24);
    }

    internal static unsafe void SetSecondThickness(viz.InterferenceSettings* self, float thickness)
    {
        *(float*)((nint)self + 24) = thickness;
    }

    internal static unsafe viz.rc* GetSecondColor(viz.InterferenceSettings* self)
    {
        return (viz.rc*)((nint)self + 28);
    }

    internal static unsafe viz.rc* GetThirdColor(viz.InterferenceSettings* self)
    {
        return (viz.rc*)((nint)self + 44);
    }

    /// <summary>
    /// Only one narrow string at the start of each object is copied, through koj; no other field of
    /// the object is touched.
    /// </summary>
    internal static unsafe viz.DecalStrings* CopyDecalStrings(viz.DecalStrings* self, viz.DecalStrings* source)
    {
        std.op* sourceString = (std.op*)source;
        std.op* targetString = (std.op*)self;
        koj(targetString, sourceString);
        return self;
    }

    /// <summary>
    /// Builds a view of a narrow string without copying: data pointer plus the size at offset 16.
    /// </summary>
    internal static unsafe std.mu* ConstructStringView(std.mu* self, std.op* _Source)
    {
        sbyte* data;
        uint size = (uint)(*(int*)((nint)_Source + 16));
        data = (sbyte*)_Source;
        // Capacity above 15 means the characters live in a separate buffer whose pointer is at
        // offset 0; otherwise they are stored inline at offset 0.
        if ((uint)(*(int*)((nint)_Source + 20)) > 15u)
        {
            data = (sbyte*)*(int*)_Source;
        }
        *(int*)self = (int)data;
        *(int*)((nint)self + 4) = (int)size;
        return self;
    }

    /// <summary>
    /// Each overload copies the leading tag byte, then assigns the wide string at offset 4 through
    /// lbr; all seven differ only in type.
    /// </summary>
    internal static unsafe std.awf* AssignTaggedString(std.awf* self, std.awf* source)
    {
        *(byte*)self = *(byte*)source;
        lbr((std.abl*)((nint)self + 4), (std.abl*)((nint)source + 4));
        return self;
    }

    internal static unsafe std.awd* AssignTaggedString(std.awd* self, std.awd* source)
    {
        *(byte*)self = *(byte*)source;
        lbr((std.abl*)((nint)self + 4), (std.abl*)((nint)source + 4));
        return self;
    }

    internal static unsafe std.awb* AssignTaggedString(std.awb* self, std.awb* source)
    {
        *(byte*)self = *(byte*)source;
        lbr((std.abl*)((nint)self + 4), (std.abl*)((nint)source + 4));
        return self;
    }

    internal static unsafe std.avz* AssignTaggedString(std.avz* self, std.avz* source)
    {
        *(byte*)self = *(byte*)source;
        lbr((std.abl*)((nint)self + 4), (std.abl*)((nint)source + 4));
        return self;
    }

    internal static unsafe std.avq* AssignTaggedString(std.avq* self, std.avq* source)
    {
        *(byte*)self = *(byte*)source;
        lbr((std.abl*)((nint)self + 4), (std.abl*)((nint)source + 4));
        return self;
    }

    internal static unsafe std.avn* AssignTaggedString(std.avn* self, std.avn* source)
    {
        *(byte*)self = *(byte*)source;
        lbr((std.abl*)((nint)self + 4), (std.abl*)((nint)source + 4));
        return self;
    }

    internal static unsafe std.avg* AssignTaggedString(std.avg* self, std.avg* source)
    {
        *(byte*)self = *(byte*)source;
        lbr((std.abl*)((nint)self + 4), (std.abl*)((nint)source + 4));
        return self;
    }

    internal static unsafe std.abm* CopyWideStringAllocator(std.abm* self, std.abm* _Al)
    {
        return self;
    }

    /// <summary>
    /// Empty means the stored length is zero, whatever the data pointer holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringViewEmpty(std.mu* self)
    {
        return *(int*)((nint)self + 4) == 0;
    }

    /// <summary>
    /// True for values up to 2147483647, the largest value a signed 32-bit int holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool FitsInInt(uint _Value)
    {
        return _Value <= 2147483647u;
    }

    internal static unsafe uint GetWideStringSize(std.abl* self)
    {
        return (uint)(*(int*)((nint)self + 16));
    }

    /// <summary>
    /// Sets the size and writes a zero character at the new end, so the text stays terminated.
    /// </summary>
    internal static unsafe void SetWideStringSize(std.abl* self, uint _New_size)
    {
        *(int*)((nint)self + 16) = (int)_New_size;
        char* buffer = (char*)self;
        // For wide strings the inline threshold is capacity 7; above it the characters are reached
        // through the pointer at offset 0.
        if ((uint)(*(int*)((nint)self + 20)) > 7u)
        {
            buffer = (char*)*(int*)self;
        }

        *(short*)((int)(_New_size * 2u) + (nint)buffer) = 0;
    }

    /// <summary>
    /// AssignWideChars, wmemset and FillWideChars do the same work: write the character into _Count
    /// slots from the start and return the start pointer.
    /// </summary>
    internal static unsafe char* AssignWideChars(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        char* cursor = _First;
        // A zero count skips the loop, leaving the buffer unchanged.
        if (_Count > 0u)
        {
            do
            {
                *cursor = _Ch;
                _Count = _Count - 1u;
                cursor = cursor + 1;
            }
            while (_Count > 0u);
        }
        return _First;
    }

    internal static unsafe char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
    {
        char* cursor = _S;
        if (0u < _N)
        {
            do
            {
                *cursor = _C;
                cursor = cursor + 1;
                _N = _N - 1u;
            }
            while (0u < _N);
        }
        return _S;
    }

    internal static unsafe char* FillWideChars(char* _First, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        char* cursor;
        uint remaining = _Count;
        cursor = _First;
        if (0u < _Count)
        {
            do
            {
                *cursor = _Ch;
                cursor = cursor + 1;
                remaining = remaining - 1u;
            }
            while (0u < remaining);
        }
        return _First;
    }

    /// <summary>
    /// Appends _Count copies of _Ch, in place when the free capacity allows, otherwise through ofn.
    /// </summary>
    internal static unsafe std.abl* AppendWideChars(std.abl* self, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        uint oldSize = (uint)(*(int*)((nint)self + 16));
        // Free capacity is capacity minus current size; with capacity 7 and size 5, appending 2
        // stays in place and appending 3 goes to ofn.
        if (_Count <= (uint)(*(int*)((nint)self + 20) - (int)oldSize))
        {
            *(int*)((nint)self + 16) = (int)(oldSize + _Count);
            char* buffer = (char*)self;
            // The buffer is chosen after the size update, but the capacity field it tests does not
            // change, so the inline or heap choice is unaffected.
            if ((uint)(*(int*)((nint)self + 20)) > 7u)
            {
                buffer = (char*)*(int*)self;
            }

            uint remaining = _Count;
            // Writing starts at the old end: oldSize characters of 2 bytes each past the buffer
            // start, followed by a zero terminator at the new end.
            char* cursor = (char*)((int)(oldSize * 2u) + (nint)buffer);
            if (0u < _Count)
            {
                do
                {
                    *cursor = _Ch;
                    cursor = cursor + 1;
                    remaining = remaining - 1u;
                }
                while (0u < remaining);
            }
            *(short*)((int)((oldSize + _Count) * 2u) + (nint)buffer) = 0;
            return self;
        }
        else
        {
            // The default-built tag value tells ofn which way to fill the new characters.
            std.iy.__l2.oe appendFill = default;
            return ofn(self, _Count, appendFill, _Count, _Ch);
        }
    }

    /// <summary>
    /// Shrinking or keeping the size only moves the terminator; growing appends the difference as
    /// copies of _Ch.
    /// </summary>
    internal static unsafe void ResizeWideString(std.abl* self, uint _New_size, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        uint oldSize = (uint)(*(int*)((nint)self + 16));
        // Example: size 10 resized to 4 keeps the first 4 characters; resized to 13 appends 3
        // copies of _Ch.
        if (_New_size <= oldSize)
        {
            *(int*)((nint)self + 16) = (int)_New_size;
            char* buffer = (char*)self;
            if ((uint)(*(int*)((nint)self + 20)) > 7u)
            {
                buffer = (char*)*(int*)self;
            }

            *(short*)((int)(_New_size * 2u) + (nint)buffer) = 0;
        }
        else
        {
            AppendWideChars(self, _New_size - oldSize, _Ch);
        }
    }

    /// <summary>
    /// An error code is a value at offset 0 and a category pointer at offset 4; GetErrorCodeValue
    /// and GetErrorCodeCategory read them back.
    /// </summary>
    internal static unsafe std.error_code* ConstructErrorCode(std.error_code* self, int _Val, std.error_category* _Cat)
    {
        *(int*)self = _Val;
        *(int*)((nint)self + 4) = (int)_Cat;
        return self;
    }

    internal static unsafe void DestroySystemErrorCategory(std._System_error_category* self)
    {
    }

    /// <summary>
    /// The text pointer is zeroed first so it holds zero in case the allocator writes nothing, then
    /// the allocator fills it and its return value is stored at offset 4.
    /// </summary>
    internal static unsafe std._System_error_message* ConstructSystemErrorMessage(std._System_error_message* self, uint _Ec)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)__std_system_error_allocate_message(_Ec, (sbyte**)self);
        return self;
    }

    internal static unsafe void DestroySystemErrorMessage(std._System_error_message* self)
    {
        // Frees the text pointer kept at offset 0 and does not touch the count at offset 4.
        __std_system_error_deallocate_message((sbyte*)*(int*)self);
    }

    internal static unsafe void DestroyErrorCategory(std.error_category* self)
    {
    }

    internal static unsafe void DestroyGenericErrorCategory(std._Generic_error_category* self)
    {
    }

    internal static unsafe std.error_category* GetErrorCodeCategory(std.error_code* self)
    {
        return (std.error_category*)*(int*)((nint)self + 4);
    }

    internal static unsafe int GetErrorCodeValue(std.error_code* self)
    {
        return *(int*)self;
    }

    /// <summary>
    /// Two categories are equal when the 4-byte fields at offset 4 of both objects hold the same
    /// value, not when their addresses match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ErrorCategoryEquals(std.error_category* self, std.error_category* _Right)
    {
        return *(int*)((nint)self + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe std.error_category* GetErrorConditionCategory(std.error_condition* self)
    {
        return (std.error_category*)*(int*)((nint)self + 4);
    }

    internal static unsafe int GetErrorConditionValue(std.error_condition* self)
    {
        return *(int*)self;
    }

    internal static unsafe std.error_condition* ConstructErrorCondition(std.error_condition* self, int _Val, std.error_category* _Cat)
    {
        *(int*)self = _Val;
        *(int*)((nint)self + 4) = (int)_Cat;
        return self;
    }

    /// <summary>
    /// The default condition keeps the value unchanged and names this category as its category.
    /// </summary>
    internal static unsafe std.error_condition* GetDefaultErrorCondition(std.error_category* self, std.error_condition* result, int _Errval)
    {
        *(int*)result = _Errval;
        *(int*)((nint)result + 4) = (int)self;
        return result;
    }

    internal static unsafe uint GetStringViewSize(std.mu* self)
    {
        return (uint)(*(int*)((nint)self + 4));
    }

    internal static unsafe sbyte* GetStringViewData(std.mu* self)
    {
        return (sbyte*)*(int*)self;
    }

    /// <summary>
    /// Counts bytes up to the first zero byte; a string that starts with zero gives 0 without
    /// entering the loop.
    /// </summary>
    internal static unsafe uint GetNarrowStringLength(sbyte* _First)
    {
        sbyte* cursor = _First;
        if (*_First != 0)
        {
            do
            {
                cursor = cursor + 1;
            }
            while (*cursor != 0);
        }
        // The length is the distance between the zero byte and the start; for a 5-letter text this
        // is 5.
        return (uint)(int)((nint)cursor - (nint)_First);
    }

    /// <summary>
    /// Stores the pointer and count as given, without checking for a terminator.
    /// </summary>
    internal static unsafe std.mu* ConstructStringViewFromChars(std.mu* self, sbyte* _Cts, uint _Count)
    {
        *(int*)self = (int)_Cts;
        *(int*)((nint)self + 4) = (int)_Count;
        return self;
    }

    /// <summary>
    /// Same rule as ConstructStringView, but writes into the caller's result.
    /// </summary>
    internal static unsafe std.mu* ToStringView(std.op* self, std.mu* result)
    {
        sbyte* data = (sbyte*)self;
        // Above capacity 15 the data pointer is read from offset 0; otherwise the inline bytes at
        // offset 0 are the data.
        if ((uint)(*(int*)((nint)self + 20)) > 15u)
        {
            data = (sbyte*)*(int*)self;
        }

        *(int*)result = (int)data;
        *(int*)((nint)result + 4) = *(int*)((nint)self + 16);
        return result;
    }

    /// <summary>
    /// Passes the position, normal and color through to EmplaceBackColorVertexInternal and returns
    /// the new vertex.
    /// </summary>
    internal static unsafe viz.ColorMeshVertex* EmplaceBackColorVertex(std.acx* self, viz.qn* position, viz.qn* normal, viz.acb* color)
    {
        return EmplaceBackColorVertexInternal(self, position, normal, color);
    }

    internal static unsafe std.acx* ForwardVertexVector(std.acx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ada* ForwardVertexAllocator(std.ada* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Takes the primitive from _Right and zeroes _Right's field, so exactly one owner holds the
    /// pointer afterwards.
    /// </summary>
    internal static unsafe std.ack* MoveMeshPrimitiveOwner(std.ack* self, std.bbz* _Right)
    {
        viz.MeshPrimitive* primitive = (viz.MeshPrimitive*)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)self = (int)primitive;
        return self;
    }

    internal static unsafe viz.acb* ForwardColor(viz.acb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Color vertices are 28 bytes each, so the used end advances by 28 per added vertex.
    /// </summary>
    internal static unsafe viz.ColorMeshVertex* EmplaceBackColorVertexInternal(std.acx* self, viz.qn* position, viz.qn* normal, viz.acb* color)
    {
        // With room left, oij builds the vertex at the used end; otherwise oif handles the insert
        // at that position.
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            oij((viz.ColorMeshVertex*)*(int*)((nint)self + 4), position, normal, color);
            // The address of the new vertex is taken before the used end moves, so it points at
            // the vertex just built.
            int created = *(int*)((nint)self + 4);
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 28;
            return (viz.ColorMeshVertex*)created;
        }
        else
        {
            // The insert position passed to oif is the current used end, so the vertex is still
            // added at the back.
            int insertAt = *(int*)((nint)self + 4);
            return oif(self, (viz.ColorMeshVertex*)insertAt, position, normal, color);
        }
    }

    internal static unsafe std.acx* ForwardVertexVectorForEmplace(std.acx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ada* ForwardVertexAllocatorForEmplace(std.ada* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Wraps an existing primitive pointer without copying it; the owner now holds that pointer.
    /// </summary>
    internal static unsafe std.bbz* ConstructMeshPrimitiveOwner(std.bbz* self, viz.MeshPrimitive* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        return self;
    }

    internal static unsafe std.bca* ForwardMeshPrimitiveDeleter(std.bca* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The deleter argument is not read; only the primitive pointer is stored.
    /// </summary>
    internal static unsafe std.adh* ConstructMeshPrimitivePair(std.adh* self, std._One_then_variadic_args_t tag, std.bca* _Val1, viz.MeshPrimitive** primitive)
    {
        *(int*)self = *(int*)primitive;
        return self;
    }

    internal static unsafe std.bca* GetPairDeleter(std.bcb* self)
    {
        return (std.bca*)self;
    }

    /// <summary>
    /// Returns the held pointer and zeroes the field, so the caller becomes responsible for the
    /// primitive.
    /// </summary>
    internal static unsafe viz.MeshPrimitive* ReleaseMeshPrimitive(std.bbz* self)
    {
        int primitive = *(int*)self;
        *(int*)self = 0;
        return (viz.MeshPrimitive*)primitive;
    }

    internal static unsafe std.bca* GetOwnerDeleter(std.bbz* self)
    {
        return (std.bca*)self;
    }

    /// <summary>
    /// Nothing is copied from the source deleter; self is returned unchanged.
    /// </summary>
    internal static unsafe std.adr* ConvertDeleter(std.adr* self, std.bca* source)
    {
        return self;
    }

    /// <summary>
    /// Assumes capacity is free and skips the check that EmplaceBackColorVertexInternal makes,
    /// always building at the used end and advancing it by 28.
    /// </summary>
    internal static unsafe viz.ColorMeshVertex* EmplaceBackColorVertexWithCapacity(std.acx* self, viz.qn* position, viz.qn* normal, viz.acb* color)
    {
        oij((viz.ColorMeshVertex*)*(int*)((nint)self + 4), position, normal, color);
        int created = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 28;
        return (viz.ColorMeshVertex*)created;
    }

    /// <summary>
    /// Only the primitive pointer is stored; the tag selects this overload and carries no data.
    /// </summary>
    internal static unsafe std.bcb* ConstructMeshPrimitiveCompressedPair(std.bcb* self, std._Zero_then_variadic_args_t tag, viz.MeshPrimitive** primitive)
    {
        *(int*)self = *(int*)primitive;
        return self;
    }

    internal static unsafe viz.MeshPrimitive** ForwardMeshPrimitivePointer(viz.MeshPrimitive** _Arg)
    {
        return _Arg;
    }
}
