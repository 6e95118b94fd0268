/*
 * Helpers that work on raw 32-bit memory layouts, where every pointer is stored and read as a
 * 4-byte int. They cover a chained hash table keyed by ViewContextMenuEventType, with FNV-1a
 * hashing, bucket masking, and node insertion and splicing in a doubly linked list. They also
 * cover growable arrays of Section pointers and 20-byte BackgroundColorItem records, two-word
 * shared pointers, and callable wrappers whose implementation pointer sits at offset 36. The array
 * helpers follow one sequence: a growth function picks the new capacity, an allocator returns
 * null, a kvr block or an @new block depending on byte size, and a change function passes the old
 * block to kzo before storing the new first/last/end words. The accessors near the end read fixed
 * offsets of view cube settings, OpenGL viewport values and view manager state.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591, 8981, 169, 414

internal unsafe static partial class Module1
{

    /// <summary>
    /// Links _Newnode into the table's node list just before _Insert_before and updates the bucket
    /// selected by _Hashval. Node word 0 is the forward link and word 4 is the backward link. The
    /// local named _Next actually holds the node that currently precedes _Insert_before.
    /// </summary>
    internal static unsafe std.haj* InsertNodeInBucket(
        std.gzv* self,
        uint _Hashval,
        std.haj* _Insert_before,
        std.haj* _Newnode
    )
    {
        // Read the predecessor before any link changes. After the next four writes the order is
        // predecessor, _Newnode, _Insert_before.
        var _Next = (std.haj*)*(int*)((nint)_Insert_before + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((nint)_Newnode + 4) = (int)_Next;
        *(int*)_Next = (int)_Newnode;
        *(int*)((nint)_Insert_before + 4) = (int)_Newnode;
        // Each bucket takes 8 bytes in the array at offset 12: its first node at +0 and its last
        // node at +4.
        var _Buckets = (std.gyd*)*(int*)((nint)self + 12);
        // The mask at offset 24 keeps only the low hash bits. For example, mask 7 and hash 0x1D
        // give bucket 5.
        var _Bucket = (uint)(*(int*)((nint)self + 24)) & _Hashval;
        // A bucket whose first node equals the list end sentinel (offset 4) is empty, so the new
        // node becomes both its first and its last node.
        if (*(int*)((int)(_Bucket * 8u) + (nint)_Buckets) == *(int*)((nint)self + 4))
        {
            *(int*)((int)(_Bucket * 8u) + (nint)_Buckets) = (int)_Newnode;
            *(int*)((int)(_Bucket * 8u) + (nint)_Buckets + 4) = (int)_Newnode;
        }
        else if (*(int*)((int)(_Bucket * 8u) + (nint)_Buckets) == (nint)_Insert_before)
        {
            *(int*)((int)(_Bucket * 8u) + (nint)_Buckets) = (int)_Newnode;
        }
        else if (*(int*)((int)(_Bucket * 8u) + (nint)_Buckets + 4) == (nint)_Next)
        {
            *(int*)((int)(_Bucket * 8u) + (nint)_Buckets + 4) = (int)_Newnode;
        }

        // When none of the three conditions match, the node landed inside the bucket's run and the
        // bucket bounds stay as they are.
        return _Newnode;
    }

    /// <summary>
    /// Word 0 of a two-word shared pointer is the object pointer and word 4 is the control block.
    /// This reads only word 0.
    /// </summary>
    internal static unsafe eventpp.internal_.gyh.Node* GetSharedNode(std.gzm* self)
        => (eventpp.internal_.gyh.Node*)*(int*)self;

    /// <summary>
    /// Exchanges both the object word and the control-block word. Reference counts are not touched,
    /// because ownership simply changes hands.
    /// </summary>
    internal static unsafe void SwapSharedPointer(
        std.gzu* self,
        std.gzu* _Other
    )
    {
        var _Tmp = *(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = _Tmp;
        {
            var _Tmprep = *(int*)((nint)self + 4);
            *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
            *(int*)((nint)_Other + 4) = _Tmprep;
        }
    }

    internal static unsafe void DestroyRange(
        std.rb* self,
        viz.Section** _First,
        viz.Section** _Last
    )
    {
    }

    /// <summary>
    /// The vector layout is first at offset 0, last at offset 4 and end-of-capacity at offset 8,
    /// each holding a Section pointer slot.
    /// </summary>
    internal static unsafe void ChangeSectionArray(
        std.rb* self,
        viz.Section** _Newvec,
        uint _Newsize,
        uint _Newcapacity
    )
    {
        // _Mylast holds the address of the last-element word, not its value.
        var _Mylast = (nint)self + 4;
        if (*(int*)self != 0)
        {
            // The byte span (end - first), rounded down to a multiple of 4 by >>2<<2, equals
            // capacity*4. That span is passed to kzo together with the old buffer.
            kzo((void*)*(int*)self, (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2 << 2));
        }

        *(int*)self = (int)_Newvec;
        *(int*)_Mylast = (int)((int)_Newsize * 4 + (nint)_Newvec);
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
    }

    /// <summary>
    /// Grows by half of the current capacity, but never below what the caller needs. For example,
    /// capacity 10 gives 15; if _Newsize is 20, the result is 20 instead.
    /// </summary>
    internal static unsafe uint CalculateSectionGrowth(
        std.rb* self,
        uint _Newsize
    )
    {
        var _Capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
        // This guard avoids overflow in capacity + capacity/2. For example, capacity 800000000
        // exceeds 1073741823 - 400000000, so the result is capped at 1073741823.
        if (_Capacity > 1073741823u - (_Capacity >> 1))
        {
            // 1073741823 * 4 = 4294967292, which is the largest Section count whose byte size
            // still fits in 32 bits.
            return 1073741823u;
        }

        var _Newcapacity = (_Capacity >> 1) + _Capacity;
        uint _Result;
        if (_Newcapacity >= _Newsize)
        {
            _Result = _Newcapacity;
        }
        else
        {
            _Result = _Newsize;
        }

        return _Result;
    }

    /// <summary>
    /// Capacity is the byte distance from first to end divided by the 4-byte element size.
    /// </summary>
    internal static unsafe uint GetSectionCapacity(std.rb* self)
        => (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);

    internal static unsafe uint GetSectionMaxSize(std.rb* self)
        => 1073741823u;

    internal static unsafe std.tr* GetSectionAllocator(std.rb* self)
        => (std.tr*)self;

    internal static unsafe std.tr* GetSectionAllocator(std.uf* self)
        => (std.tr*)self;

    internal static unsafe uint GetSectionAllocatorMaxSize(std.tr* _Al)
        => 1073741823u;

    /// <summary>
    /// Offset 4 holds the guarded buffer and offset 8 its element count. A non-null buffer is
    /// passed to kzo with a size of count * 20 bytes.
    /// </summary>
    internal static unsafe void ReleaseBackgroundColorGuard(std.gye._Reallocation_guard2* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            kzo((void*)*(int*)((nint)self + 4), (uint)(*(int*)((nint)self + 8) * 20));
        }
    }

    internal static unsafe void DestroyRange(
        std.gye* self,
        viz.BackgroundColorItem* _First,
        viz.BackgroundColorItem* _Last
    )
    {
    }

    /// <summary>
    /// This mirrors ChangeSectionArray for 20-byte BackgroundColorItem records. For example,
    /// _Newsize 3 and _Newcapacity 6 at address A put last at A+60 and end at A+120.
    /// </summary>
    internal static unsafe void ChangeBackgroundColorArray(
        std.gye* self,
        viz.BackgroundColorItem* _Newvec,
        uint _Newsize,
        uint _Newcapacity
    )
    {
        var _Mylast = (nint)self + 4;
        if (*(int*)self != 0)
        {
            // Dividing and then multiplying by 20 turns the byte span back into capacity*20.
            kzo((void*)*(int*)self, (uint)((*(int*)((nint)self + 8) - *(int*)self) / 20 * 20));
        }

        *(int*)self = (int)_Newvec;
        *(int*)_Mylast = (int)((int)_Newsize * 20 + (nint)_Newvec);
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 20 + (nint)_Newvec);
    }

    /// <summary>
    /// Uses the same 1.5x rule as CalculateSectionGrowth, applied to 20-byte elements.
    /// </summary>
    internal static unsafe uint CalculateBackgroundColorGrowth(
        std.gye* self,
        uint _Newsize
    )
    {
        var _Capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 20);
        // 214748364 * 20 = 4294967280 bytes, the largest count that does not overflow a 32-bit
        // size.
        if (_Capacity > 214748364u - (_Capacity >> 1))
        {
            return 214748364u;
        }

        var _Newcapacity = (_Capacity >> 1) + _Capacity;
        uint _Result;
        if (_Newcapacity >= _Newsize)
        {
            _Result = _Newcapacity;
        }
        else
        {
            _Result = _Newsize;
        }

        return _Result;
    }

    internal static unsafe uint GetBackgroundColorCapacity(std.gye* self)
        => (uint)((*(int*)((nint)self + 8) - *(int*)self) / 20);

    internal static unsafe uint GetBackgroundColorMaxSize(std.gye* self)
        => 214748364u;

    internal static unsafe std.gzj* GetBackgroundColorAllocator(std.gye* self)
        => (std.gzj*)self;

    internal static unsafe std.gzj* GetBackgroundColorAllocator(std.gzi* self)
        => (std.gzj*)self;

    internal static unsafe uint GetBackgroundColorAllocatorMaxSize(std.gzj* _Al)
        => 214748364u;

    /// <summary>
    /// Sets both words to zero, which gives a shared pointer with no object and no control block.
    /// </summary>
    internal static unsafe std.gzm* InitSharedPointer(std.gzm* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gzu* InitSharedPointer(std.gzu* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }


    /// <summary>
    /// Copies the single 4-byte pointer value from _Value into the slot at _Location.
    /// </summary>
    internal static unsafe viz.Section** ConstructAt(
        viz.Section** _Location,
        viz.Section** _Value
    )
    {
        *(int*)_Location = *(int*)_Value;
        return _Location;
    }


    /// <summary>
    /// Keys are compared as whole 4-byte ints, so equal enum values count as equal keys.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeysDiffer(
        std.hac* self,
        viz.ViewContextMenuEventType* _Keyval1,
        viz.ViewContextMenuEventType* _Keyval2
    )
        => *(int*)_Keyval1 != *(int*)_Keyval2;

    /// <summary>
    /// Stores only the address of the key, so the key must outlive this extractor.
    /// </summary>
    internal static unsafe std.hae* InitKeyExtractor(
        std.hae* self,
        viz.ViewContextMenuEventType* _This_arg
    )
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe std.hai* AddressOf(std.hai* _Val) => _Val;

    internal static unsafe std.hae* Forward(std.hae* _Arg) => _Arg;

    internal static unsafe std.haj** Forward(std.haj** _Arg) => _Arg;

    internal static unsafe std.haj** Move(std.haj** _Arg) => _Arg;

    internal static unsafe std.gyg* Forward(std.gyg* _Arg) => _Arg;

    internal static unsafe eventpp.internal_.gyh.Node* AddressOf(eventpp.internal_.gyh.Node* _Val) => _Val;

    /// <summary>
    /// Writes the object and control-block words directly, without touching any reference count.
    /// </summary>
    internal static unsafe void SetPointerAndRep(
        std.gzu* self,
        eventpp.internal_.gyh.Node* _Px,
        std._Ref_count_base* _Rx
    )
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    /// <summary>
    /// Stores the new pointer and returns the old one in a single step.
    /// </summary>
    internal static unsafe std.haj* Exchange(std.haj** _Val, void** _New_val)
    {
        var _Old = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.haj*)_Old;
    }

    internal static unsafe void AssignNodePointer(std.haj** _Obj, std.haj** _Value)
    {
        *(int*)_Obj = *(int*)_Value;
    }

    /// <summary>
    /// A backout object holds first at offset 0, current at 4 and the allocator at 8. Setting first
    /// to current leaves an empty range to tear down, and current is returned as the end of the
    /// constructed elements.
    /// </summary>
    internal static unsafe viz.BackgroundColorItem* ReleaseBackout(std.hao* self)
    {
        *(int*)self = *(int*)((nint)self + 4);
        return (viz.BackgroundColorItem*)*(int*)((nint)self + 4);
    }

    internal static unsafe void DestroyBackout(std.hao* self)
    {
    }

    /// <summary>
    /// Both position words start at _Dest, so a fresh backout covers zero elements.
    /// </summary>
    internal static unsafe std.hao* InitBackout(
        std.hao* self,
        viz.BackgroundColorItem* _Dest,
        std.gzj* _Al_
    )
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        *(int*)((nint)self + 8) = (int)_Al_;
        return self;
    }

    internal static unsafe viz.Section** ReleaseBackout(std.han* self)
    {
        *(int*)self = *(int*)((nint)self + 4);
        return (viz.Section**)*(int*)((nint)self + 4);
    }

    internal static unsafe void DestroyBackout(std.han* self)
    {
    }

    internal static unsafe std.han* InitBackout(
        std.han* self,
        viz.Section** _Dest,
        std.tr* _Al_
    )
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        *(int*)((nint)self + 8) = (int)_Al_;
        return self;
    }

    /// <summary>
    /// Offset 4 holds a node block of 80 bytes. If it is still set, it is passed to kzo.
    /// </summary>
    internal static unsafe void DestroyNodeHolder(std.hak* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            kzo((void*)*(int*)((nint)self + 4), 80u);
        }
    }

    internal static unsafe void AllocateNode(std.hak* self)
    {
        *(int*)((nint)self + 4) = 0;
        var _Node = @new(80u);
        *(int*)((nint)self + 4) = (int)_Node;
    }

    /// <summary>
    /// Offset 0 keeps the allocator and offset 4 starts null, meaning no node is held.
    /// </summary>
    internal static unsafe std.hak* InitNodeHolder(std.hak* self, std.hag* _Al_)
    {
        *(int*)self = (int)_Al_;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.hag* GetNodeAllocator(std.has* self)
        => (std.hag*)self;

    /// <summary>
    /// 53687091 * 80 = 4294967280, the most 80-byte nodes whose byte size fits in 32 bits.
    /// </summary>
    internal static unsafe uint GetNodeMaxSize(std.ham* self) => 53687091u;

    internal static unsafe std.hau* RebindAllocator(std.hat* self)
        => (std.hau*)self;

    /// <summary>
    /// The table's float maximum load factor sits at offset 0.
    /// </summary>
    internal static unsafe float GetMaxLoadFactor(std.gzv* self) => *(float*)self;

    /// <summary>
    /// The bucket count word at offset 28 is separate from the mask at offset 24.
    /// </summary>
    internal static unsafe uint GetBucketCount(std.gzv* self)
        => (uint)(*(int*)((nint)self + 28));

    internal static unsafe void SwapSharedPointer(std.gzm* self, std.gzm* _Right)
    {
        var _Tmp = *(int*)self;
        *(int*)self = *(int*)_Right;
        *(int*)_Right = _Tmp;
        {
            var _Tmprep = *(int*)((nint)self + 4);
            *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
            *(int*)((nint)_Right + 4) = _Tmprep;
        }
    }

    /// <summary>
    /// The destination takes both words from _Right, and then _Right is zeroed. No count changes,
    /// so ownership moves instead of being duplicated.
    /// </summary>
    internal static unsafe std.gzu* MoveSharedPointer(
        std.gzu* self,
        std.gzu* _Right
    )
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    /// <summary>
    /// FNV-1a over the four bytes of the key: start from the offset basis 2166136261, and for each
    /// byte XOR it in and multiply by 16777619.
    /// </summary>
    internal static unsafe uint HashKey(viz.ViewContextMenuEventType* _Keyval)
        => ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;

    /// <summary>
    /// Sizes above 1073741823 go to kwe. Otherwise the byte size is count*4.
    /// </summary>
    internal static unsafe viz.Section** AllocateSections(
        std.tr* self,
        uint _Count
    )
    {
        if (_Count > 1073741823u)
        {
            kwe();
        }

        var _Size = _Count << 2;
        void* _Ptr;
        // Zero elements give a null pointer without any call.
        if (_Size == 0u)
        {
            _Ptr = null;
        }
        else if (_Size >= 4096u)
        {
            _Ptr = kvr(_Size);
        }
        else
        {
            _Ptr = @new(_Size);
        }

        return (viz.Section**)_Ptr;
    }

    /// <summary>
    /// Same size-based choice as AllocateSections, but with 20 bytes per element and a count limit
    /// of 214748364.
    /// </summary>
    internal static unsafe viz.BackgroundColorItem* AllocateBackgroundColors(
        std.gzj* self,
        uint _Count
    )
    {
        if (_Count > 214748364u)
        {
            kwe();
        }

        var _Size = _Count * 20u;
        void* _Ptr;
        if (_Size == 0u)
        {
            _Ptr = null;
        }
        else if (_Size >= 4096u)
        {
            _Ptr = kvr(_Size);
        }
        else
        {
            _Ptr = @new(_Size);
        }

        return (viz.BackgroundColorItem*)_Ptr;
    }

    internal static unsafe viz.Section** Dereference(viz.Section*** _Val) => (viz.Section**)*(int*)_Val;

    internal static unsafe viz.BackgroundColorItem* Dereference(viz.BackgroundColorItem** _Val) => (viz.BackgroundColorItem*)*(int*)_Val;

    /// <summary>
    /// Same as the other InitKeyExtractor overload. The _Exact_args_t tag only selects this
    /// overload.
    /// </summary>
    internal static unsafe std.hae* InitKeyExtractor(
        std.hae* self,
        std._Exact_args_t _Tag,
        viz.ViewContextMenuEventType* _This_arg
    )
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe std.haj** AddressOf(std.haj** _Val) => _Val;

    internal static unsafe std.haj** Identity(std.haj** _Arg) => _Arg;

    internal static unsafe std.haj** ConstructAt(
        std.haj** _Location,
        std.haj** _Value
    )
    {
        *(int*)_Location = *(int*)_Value;
        return _Location;
    }

    internal static unsafe void Swap(eventpp.internal_.gyh.Node** _Left, eventpp.internal_.gyh.Node** _Right)
    {
        var _Tmp = *(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = _Tmp;
    }

    internal static unsafe std.gzu* Forward(std.gzu* _Arg) => _Arg;

    /// <summary>
    /// Like the gzu move, the source is left with both words zero.
    /// </summary>
    internal static unsafe void MoveSharedPointer(
        std.gzm* self,
        std.gzm* _Right
    )
    {
        *(int*)self = *(int*)_Right;
        {
            *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
            *(int*)_Right = 0;
            *(int*)((nint)_Right + 4) = 0;
        }
    }

    /// <summary>
    /// Calls aipe only when the held word is nonzero.
    /// </summary>
    internal static unsafe void ReleaseIfSet(std.haw* self)
    {
        if (*(int*)self != 0)
        {
            aipe(*(int*)self);
        }
    }

    internal static unsafe uint GetBucketMaxSize(std.hax* self) => 1073741823u;

    /// <summary>
    /// Two iterators are equal when they point at the same node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(
        std.hay* self,
        std.hay* _Right
    )
        => *(int*)self == *(int*)_Right;

    /// <summary>
    /// A node's value starts at byte 8, right after the forward and backward link words.
    /// </summary>
    internal static unsafe std.hai* GetValuePointer(std.hay* self)
        => (std.hai*)(*(int*)self + 8);

    internal static unsafe std.hai* GetValuePointer(std.gyd* self)
        => (std.hai*)(*(int*)self + 8);

    /// <summary>
    /// Moves the node run [_First, _Last) so that it sits just before _Before, then returns _Last.
    /// _Before must not lie inside the run, or the links would form a cycle.
    /// </summary>
    internal static unsafe std.haj* SpliceNodes(
        std.haj* _Before,
        std.haj* _First,
        std.haj* _Last
    )
    {
        // Saving each predecessor before rewiring is required: every write below breaks a link
        // that a later step would otherwise need to read.
        var _Firstprev = (std.haj*)*(int*)((nint)_First + 4);
        *(int*)_Firstprev = (int)_Last;
        var _Lastprev = (std.haj*)*(int*)((nint)_Last + 4);
        *(int*)_Lastprev = (int)_Before;
        var _Beforeprev = (std.haj*)*(int*)((nint)_Before + 4);
        *(int*)_Beforeprev = (int)_First;
        *(int*)((nint)_Before + 4) = (int)_Lastprev;
        *(int*)((nint)_Last + 4) = (int)_Firstprev;
        *(int*)((nint)_First + 4) = (int)_Beforeprev;
        return _Last;
    }

    internal static unsafe uint GetNodeMaxSize(std.hag* _Al) => 53687091u;

    /// <summary>
    /// Node counts above 53687091 go to kwe. Each node takes 80 bytes, and the block source is
    /// chosen by size as in AllocateSections.
    /// </summary>
    internal static unsafe std.haj* AllocateNodes(
        std.hag* self,
        uint _Count
    )
    {
        if (_Count > 53687091u)
        {
            kwe();
        }

        var _Size = _Count * 80u;
        void* _Ptr;
        if (_Size == 0u)
        {
            _Ptr = null;
        }
        else if (_Size >= 4096u)
        {
            _Ptr = kvr(_Size);
        }
        else
        {
            _Ptr = @new(_Size);
        }

        return (std.haj*)_Ptr;
    }

    /// <summary>
    /// Passes the block to kzo with a size of count*80 bytes, which matches the AllocateNodes
    /// request.
    /// </summary>
    internal static unsafe void DeallocateNodes(
        std.hag* _Al,
        std.haj* _Ptr,
        uint _Count
    )
    {
        kzo((void*)_Ptr, _Count * 80u);
    }

    internal static unsafe std.hag* GetNodeAllocator(std.ham* self) => (std.hag*)self;

    internal static unsafe std.hbb* GetKeyEqual(std.hba* self)
        => (std.hbb*)self;

    internal static unsafe float* GetMaxLoadFactorRef(std.gzv* self) => (float*)self;

    /// <summary>
    /// Returns the smallest bucket count that keeps size/buckets at or below the maximum load
    /// factor. For example, 10 elements at 0.75 gives 13.33, which rounds up to 14.
    /// </summary>
    internal static unsafe uint GetMinBucketsFor(std.gzv* self, uint _For_size)
    {
        var _Ideal = *(float*)self;
        return (uint)(float)System.Math.Ceiling((float)(_For_size / _Ideal));
    }

    /// <summary>
    /// Hashes the key as in HashKey and masks the result with the word at offset 24 to get the
    /// bucket number.
    /// </summary>
    internal static unsafe uint GetBucketIndex(
        std.gzv* self,
        viz.ViewContextMenuEventType* _Keyval
    )
    {
        var _Value = ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
        return (uint)(*(int*)((nint)self + 24)) & _Value;
    }

    /// <summary>
    /// Copies the list sentinel pointer at offset 4 into _Result. This is the same value
    /// InsertNodeInBucket compares against to detect an empty bucket.
    /// </summary>
    internal static unsafe std.gyd* GetListEnd(
        std.gzv* self,
        std.gyd* _Result
    )
    {
        *(int*)_Result = *(int*)((nint)self + 4);
        return _Result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeysEqual(
        std.hbb* self,
        viz.ViewContextMenuEventType* _Left,
        viz.ViewContextMenuEventType* _Right
    )
        => *(int*)_Left == *(int*)_Right;

    internal static unsafe uint HashKeyOf(viz.ViewContextMenuEventType* _Keyval)
        => ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;

    internal static unsafe void AdjustOffset(
        viz.Section*** _Val,
        int* _Off
    )
    {
    }

    internal static unsafe viz.Section*** Forward(viz.Section*** _Arg) => _Arg;

    internal static unsafe void AdjustOffset(
        viz.BackgroundColorItem** _Val,
        int* _Off
    )
    {
    }

    internal static unsafe viz.BackgroundColorItem** Forward(viz.BackgroundColorItem** _Arg) => _Arg;

    internal static unsafe std.hbc* InitKeyvalExtractor(
        std.hbc* self,
        viz.ViewContextMenuEventType* _Arg
    )
    {
        *(int*)self = (int)_Arg;
        return self;
    }

    internal static unsafe eventpp.internal_.gyh.Node** Forward(eventpp.internal_.gyh.Node** _Arg) => _Arg;

    internal static unsafe void VerifyRange(std.gyd* _First, std.gyd* _Last)
    {
    }

    internal static unsafe std.gyd* Unwrap(std.gyd** _It)
        => (std.gyd*)*(int*)_It;

    internal static unsafe uint ComputeKeyHash(viz.ViewContextMenuEventType* _Keyval)
        => ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;

    internal static unsafe std.hbe* GetKeyAllocator(std.hbd* self)
        => (std.hbe*)self;

    internal static unsafe std.hbe* GetKeyAllocatorRef(std.hbd* self)
        => (std.hbe*)self;

    internal static unsafe uint GetKeyMaxSize(std.hbe* _Al) => 1073741823u;

    /// <summary>
    /// Capacity and size of the bucket vector are byte distances divided by 4, using end (offset 8)
    /// and last (offset 4) against first.
    /// </summary>
    internal static unsafe uint GetBucketCapacity(std.hax* self)
        => (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);

    internal static unsafe uint GetBucketSize(std.hax* self)
        => (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);

    /// <summary>
    /// Bucket storage uses the same count limit and size-based choice as AllocateSections.
    /// </summary>
    internal static unsafe std.gyd* AllocateBuckets(
        std.hbe* self,
        uint _Count
    )
    {
        if (_Count > 1073741823u)
        {
            kwe();
        }

        var _Size = _Count << 2;
        void* _Ptr;
        if (_Size == 0u)
        {
            _Ptr = null;
        }
        else if (_Size >= 4096u)
        {
            _Ptr = kvr(_Size);
        }
        else
        {
            _Ptr = @new(_Size);
        }

        return (std.gyd*)_Ptr;
    }

    /// <summary>
    /// The size passed to kzo is count*4 bytes, which matches AllocateBuckets.
    /// </summary>
    internal static unsafe void DeallocateBuckets(
        std.hbe* self,
        std.gyd* _Ptr,
        uint _Count
    )
    {
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static unsafe std.hag* GetListAllocator(std.has* self)
        => (std.hag*)self;

    /// <summary>
    /// The list head pointer is the first word of the list object.
    /// </summary>
    internal static unsafe std.gyd* GetListHead(std.ham* self, std.gyd* _Result)
    {
        *(int*)_Result = *(int*)self;
        return _Result;
    }

    internal static unsafe float* GetTraitsLoadFactor(std.hac* self)
        => (float*)self;

    /// <summary>
    /// Only the node pointer is stored. _Plist is ignored.
    /// </summary>
    internal static unsafe std.gyd* InitIterator(
        std.gyd* self,
        std.haj* _Pnode,
        std.haz* _Plist
    )
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static unsafe viz.ViewContextMenuEventType* GetKey(std.hae* _Tuple)
        => (viz.ViewContextMenuEventType*)*(int*)_Tuple;

    internal static unsafe void Destroy(std.gyd* _Obj)
    {
    }

    internal static unsafe void DestroyRange(std.gyd** _First, std.gyd** _Last)
    {
    }

    /// <summary>
    /// FNV-1a with the starting value supplied by the caller. HashKeyWithSeed(2166136261, k) equals
    /// HashKey(k).
    /// </summary>
    internal static unsafe uint HashKeyWithSeed(uint _Val, viz.ViewContextMenuEventType* _Keyval)
        => ((((*(byte*)_Keyval ^ _Val) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;

    /// <summary>
    /// Same first/current pattern as the other backouts, but without an allocator word.
    /// </summary>
    internal static unsafe std.gyd* ReleaseBackout(std.hbh* self)
    {
        *(int*)self = *(int*)((nint)self + 4);
        return (std.gyd*)*(int*)((nint)self + 4);
    }

    internal static unsafe void DestroyBackout(std.hbh* self)
    {
    }

    internal static unsafe std.hbh* InitBackout(
        std.hbh* self,
        std.gyd* _Dest
    )
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        return self;
    }

    internal static unsafe std.hay* InitIterator(
        std.hay* self,
        std.haj* _Pnode,
        std.haz* _Plist
    )
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static unsafe std.hae* Move(std.hae* _Arg)
        => _Arg;

    internal static unsafe std.gyd* Forward(std.gyd* _Arg) => _Arg;

    /// <summary>
    /// Records the list, the node before _First (taken from _First's backward link) and _First
    /// itself.
    /// </summary>
    internal static unsafe std.gzv._Range_eraser* InitRangeEraser(
        std.gzv._Range_eraser* self,
        std.ham* _List_,
        std.haj* _First_
    )
    {
        *(int*)self = (int)_List_;
        *(int*)((nint)self + 4) = *(int*)((nint)_First_ + 4);
        *(int*)((nint)self + 8) = (int)_First_;
        return self;
    }

    internal static unsafe void Destroy(std.haz* self)
    {
    }

    internal static unsafe std.gyd* AddressOf(std.gyd* _Val) => _Val;

    /// <summary>
    /// Node blocks are always passed to kzo as 80 bytes.
    /// </summary>
    internal static unsafe void DeallocateNode(std.hag* _Al, std.haj* _Ptr)
    {
        kzo((void*)_Ptr, 80u);
    }

    internal static unsafe void Destroy(std.haj** _Obj)
    {
    }

    internal static unsafe void FreeNodes(std.hag* _Al, std.haj* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 80u);
    }

    /// <summary>
    /// Placement form: ignores the size and returns _Where, so construction happens in memory the
    /// caller already owns.
    /// </summary>
    internal static unsafe void* @new(
        uint _Size,
        void* _Where,
        fr.__clr_placement_new_t _Tag
    )
        => _Where;

    /// <summary>
    /// Reads the int at offset 148 of ViewCubeSettings.
    /// </summary>
    internal static unsafe int GetViewCubeSetting(viz.ViewCubeSettings* self)
        => *(int*)((nint)self + 148);

    internal static unsafe void SetViewCubeSetting(viz.ViewCubeSettings* self, int value)
    {
        *(int*)((nint)self + 148) = value;
    }

    /// <summary>
    /// Five 16-byte items follow at offsets 152, 168, 184, 200 and 216.
    /// </summary>
    internal static unsafe viz.rc* GetViewCubeItem1(viz.ViewCubeSettings* self)
        => (viz.rc*)((nint)self + 152);

    internal static unsafe viz.rc* GetViewCubeItem2(viz.ViewCubeSettings* self)
        => (viz.rc*)((nint)self + 168);

    internal static unsafe viz.rc* GetViewCubeItem3(viz.ViewCubeSettings* self)
        => (viz.rc*)((nint)self + 184);

    internal static unsafe viz.rc* GetViewCubeItem4(viz.ViewCubeSettings* self)
        => (viz.rc*)((nint)self + 200);

    internal static unsafe viz.rc* GetViewCubeItem5(viz.ViewCubeSettings* self)
        => (viz.rc*)((nint)self + 216);

    /// <summary>
    /// The ViewCubeSettings block is embedded at offset 212 inside UISettings, not referenced
    /// through a pointer.
    /// </summary>
    internal static unsafe viz.ViewCubeSettings* GetViewCubeSettings(viz.UISettings* self)
        => (viz.ViewCubeSettings*)((nint)self + 212);

    /// <summary>
    /// The viewport values are stored as consecutive ints: x at 48, y at 52, width at 56 and height
    /// at 60.
    /// </summary>
    internal static unsafe int GetViewportX(viz.OpenGL* self)
        => *(int*)((nint)self + 48);

    internal static unsafe int GetViewportY(viz.OpenGL* self)
        => *(int*)((nint)self + 52);

    internal static unsafe int GetViewportWidth(viz.OpenGL* self)
        => *(int*)((nint)self + 56);

    internal static unsafe int GetViewportHeight(viz.OpenGL* self)
        => *(int*)((nint)self + 60);

    /// <summary>
    /// Offset 148 holds a pointer to Core, which is dereferenced here.
    /// </summary>
    internal static unsafe viz.Core* GetCore(viz.ViewManager* self)
        => (viz.Core*)*(int*)((nint)self + 148);

    /// <summary>
    /// Any nonzero byte at offset 176 counts as visible.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVisible(viz.ViewManager* self)
        => *(byte*)((nint)self + 176) != 0;

    internal static unsafe void SetVisible(
        viz.ViewManager* self,
        [MarshalAs(UnmanagedType.U1)] bool isVisible
    )
    {
        *(bool*)((nint)self + 176) = isVisible;
    }

    /// <summary>
    /// Treats the hbl object as an hbu and passes it to aitb.
    /// </summary>
    internal static unsafe void DestroyCallbacks(std.hbl* self)
    {
        aitb((std.hbu*)self);
    }

    /// <summary>
    /// Treats the hbn object as an hbp and passes it to aisu.
    /// </summary>
    internal static unsafe void DestroyCallbacks(std.hbn* self)
    {
        aisu((std.hbp*)self);
    }

    internal static unsafe void DestroyCallbacks(std.hbp* self)
    {
        aisu(self);
    }

    internal static unsafe void DestroyCallbacks(std.hbu* self)
    {
        aitb(self);
    }

    /// <summary>
    /// Ignores self and stores the constant 4 in _Result.
    /// </summary>
    internal static unsafe viz.hbx* SetEventTypeEnd(viz.hbx* self, viz.hbx* _Result)
    {
        *(int*)_Result = 4;
        return _Result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EventTypesDiffer(viz.hbx* self, viz.hbx* _Other)
        => *(int*)self != *(int*)_Other;

    internal static unsafe viz.ViewEventType GetEventType(viz.hbx* self)
        => (viz.ViewEventType)(*(int*)self);

    /// <summary>
    /// Starts the event-type value at 0, which is far from the 4 written by SetEventTypeEnd.
    /// </summary>
    internal static unsafe viz.hbx* InitEventType(viz.hbx* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe eventpp.internal_.hbo.Node* GetSharedNode(std.hby* self)
        => (eventpp.internal_.hbo.Node*)*(int*)self;

    /// <summary>
    /// Zeroing the implementation pointer at offset 36 makes IsEmpty report true. No cleanup of the
    /// stored callable is done here.
    /// </summary>
    internal static unsafe std.hbp* ClearStoredCallback(std.hbp* self)
    {
        *(int*)((nint)self + 36) = 0;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasNode(std.hby* self)
        => *(int*)self != 0;

    internal static unsafe void ReleaseSharedPointer(std.hby* self)
    {
        aiuf((std.hbz*)self);
    }

    internal static unsafe std.hbu* ClearStoredCallback(std.hbu* self)
    {
        *(int*)((nint)self + 36) = 0;
        return self;
    }

    internal static unsafe viz.hbx* InitEventType(
        viz.hbx* self,
        viz.ViewEventType* value
    )
    {
        *(int*)self = *(int*)value;
        return self;
    }

    internal static unsafe eventpp.internal_.hbm.Node* GetSharedNode(std.hcg* self)
        => (eventpp.internal_.hbm.Node*)*(int*)self;

    /// <summary>
    /// Passes 8 bytes to delete only when _Dealloc is set. Otherwise nothing happens.
    /// </summary>
    internal static unsafe void DeleteFunctionImpl(std.hcf* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)self, 8u);
        }
    }

    /// <summary>
    /// The stored callable begins after the first 4-byte word.
    /// </summary>
    internal static unsafe void* GetFunctionStorage(std.hcf* self)
        => (void*)((nint)self + 4);

    internal static unsafe void DeleteFunctionImpl(std.hce* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)self, 8u);
        }
    }

    internal static unsafe void* GetFunctionStorage(std.hce* self)
        => (void*)((nint)self + 4);

    internal static unsafe void SetImpl(
        std.hbp* self,
        std.hcj* _Ptr
    )
    {
        *(int*)((nint)self + 36) = (int)_Ptr;
    }

    /// <summary>
    /// Offset 36 holds the implementation pointer: zero means empty, and a value equal to self
    /// means the callable is held inside the object.
    /// </summary>
    internal static unsafe std.hcj* GetImpl(std.hbp* self)
        => (std.hcj*)*(int*)((nint)self + 36);

    /// <summary>
    /// Compares the stored pointer with the object's own address to tell inline storage from an
    /// outside block.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLocal(std.hbp* self)
        => *(int*)((nint)self + 36) == (nint)self;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.hbp* self)
        => *(int*)((nint)self + 36) == 0;

    internal static unsafe eventpp.internal_.hbo.Node* GetSharedNode(std.hbz* self)
        => (eventpp.internal_.hbo.Node*)*(int*)self;

    internal static unsafe void SwapSharedPointer(
        std.hby* self,
        std.hby* _Other
    )
    {
        var _Tmp = *(int*)self;
        *(int*)self = *(int*)_Other;
        *(int*)_Other = _Tmp;
        {
            var _Tmprep = *(int*)((nint)self + 4);
            *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
            *(int*)((nint)_Other + 4) = _Tmprep;
        }
    }

    internal static unsafe void SetImpl(std.hbu* self, std.hck* _Ptr)
    {
        *(int*)((nint)self + 36) = (int)_Ptr;
    }

    internal static unsafe std.hck* GetImpl(std.hbu* self)
        => (std.hck*)*(int*)((nint)self + 36);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLocal(std.hbu* self)
        => *(int*)((nint)self + 36) == (nint)self;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmpty(std.hbu* self)
        => *(int*)((nint)self + 36) == 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasNode(std.hcg* self)
        => *(int*)self != 0;

    /// <summary>
    /// Treats the hcg object as an hca and passes it to aiwg.
    /// </summary>
    internal static unsafe void ReleaseSharedPointer(std.hcg* self)
    {
        aiwg((std.hca*)self);
    }

    internal static unsafe std.hbz* InitSharedPointer(std.hbz* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.hck* Forward(std.hck* self) => self;

    internal static unsafe std.hcj* Forward(std.hcj* self)
        => self;

    internal static unsafe std.hby* InitSharedPointer(std.hby* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.hbn* Forward(std.hbn* _Arg)
        => _Arg;

    internal static unsafe eventpp.internal_.hbo.Node* AddressOf(eventpp.internal_.hbo.Node* _Val) => _Val;

    internal static unsafe void SetPointerAndRep(
        std.hby* self,
        eventpp.internal_.hbo.Node* _Px,
        std._Ref_count_base* _Rx
    )
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    /// <summary>
    /// Same FNV-1a hash as HashKey, applied to ViewEventType. The hcn object is not used.
    /// </summary>
    internal static unsafe uint HashKey(std.hcn* self, viz.ViewEventType* _Keyval)
        => ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;

    internal static unsafe viz.ViewEventType* Forward(viz.ViewEventType* _Arg) => _Arg;

    /// <summary>
    /// Stores only the address of the key, so the key must stay alive while the extractor is in
    /// use.
    /// </summary>
    internal static unsafe std.hcp* InitKeyvalExtractor(std.hcp* self, viz.ViewEventType* _Arg)
    {
        *(int*)self = (int)_Arg;
        return self;
    }
}
