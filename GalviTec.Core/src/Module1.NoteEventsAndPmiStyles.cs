internal partial class Module1
{
    /// <summary>
    /// Clears both 4-byte words of the pair, the pointer at offset 0 and the count-block pointer at
    /// offset 4, and returns the same address. The result is an empty pair that ycv or alpv can
    /// fill later.
    /// </summary>
    internal static unsafe std.eab* ybk(std.eab* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Ignores the first argument and hands back _Left untouched, so any chaining caller keeps
    /// working on its own object.
    /// </summary>
    internal static unsafe std.dxw* ybv(std.identity* a, std.dxw* _Left)
    {
        return _Left;
    }

    internal static unsafe viz.Note** ycg(viz.Note** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the 4-byte pointer held at a into _Location and returns _Location, so the caller can
    /// keep using the destination.
    /// </summary>
    internal static unsafe viz.Note** ych(viz.Note** _Location, viz.Note** a)
    {
        *(int*)_Location = *(int*)a;
        return _Location;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yck(std.eaj* a, viz.NoteEventType* _Keyval1, viz.NoteEventType* _Keyval2)
    {
        // Returns true only when the two 4-byte keys differ. The inner test yields 1 on equality
        // and the outer test inverts it, so equal keys give false, which is the reverse of yfg.
        return (byte)((byte)(*(int*)_Keyval1 == *(int*)_Keyval2 ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores the address of the key, not the key's value, in the first word. The tuple therefore
    /// stays valid only while the caller's key stays alive; ygk reads that address back.
    /// </summary>
    internal static unsafe std.eal* ycl(std.eal* a, viz.NoteEventType* _This_arg)
    {
        *(int*)a = (int)_This_arg;
        return a;
    }

    internal static unsafe std.eap* ycm(std.eap* _Val)
    {
        return _Val;
    }

    internal static unsafe std.eal* ycn(std.eal* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.eaq** ycp(std.eaq** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.eaq** ycq(std.eaq** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.dxy* ycs(std.dxy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe eventpp.internal_.dxz.Node* ycu(eventpp.internal_.dxz.Node* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Writes the node pointer at offset 0 and the count-block pointer at offset 4 of the pair. It
    /// adjusts no counts, so the caller must already own the reference it hands over.
    /// </summary>
    internal static unsafe void ycv(std.eab* a, eventpp.internal_.dxz.Node* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)a = (int)_Px;
        *(int*)((nint)a + 4) = (int)_Rx;
    }

    /// <summary>
    /// Exchanges in one step: stores *_New_val into *_Val and returns the pointer that was there
    /// before, letting the caller release or relink the old node.
    /// </summary>
    internal static unsafe std.eaq* ycw(std.eaq** _Val, void** _New_val)
    {
        int a = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.eaq*)a;
    }

    internal static unsafe void ycy(std.eaq** _Obj, std.eaq** a)
    {
        *(int*)_Obj = *(int*)a;
    }

    /// <summary>
    /// Sets the first word equal to the second, leaving the guarded range between them empty, and
    /// returns that shared pointer. After the call, nothing built so far lies inside the guard. ydf
    /// sets up the three words this reads.
    /// </summary>
    internal static unsafe viz.Note** ydd(std.eat* a)
    {
        *(int*)a = *(int*)((nint)a + 4);
        return (viz.Note**)*(int*)((nint)a + 4);
    }

    internal static unsafe void yde(std.eat* a)
    {
    }

    /// <summary>
    /// Starts a guard with both offset 0 and offset 4 at _Dest, so the range begins empty, and
    /// keeps the allocator address at offset 8.
    /// </summary>
    internal static unsafe std.eat* ydf(std.eat* a, viz.Note** _Dest, std.dzv* _Al_)
    {
        *(int*)a = (int)_Dest;
        *(int*)((nint)a + 4) = (int)_Dest;
        *(int*)((nint)a + 8) = (int)_Al_;
        return a;
    }

    internal static unsafe void ydg(std.ear* a)
    {
        // Frees the 80-byte block at offset 4 only when it is non-null. After ydd-style release,
        // or when ydh never ran, the guard frees nothing.
        if (*(int*)((nint)a + 4) != 0)
        {
            kzo((void*)*(int*)((nint)a + 4), 80u);
        }
    }

    internal static unsafe void ydh(std.ear* a)
    {
        *(int*)((nint)a + 4) = 0;
        void* b = @new(80u);
        *(int*)((nint)a + 4) = (int)b;
    }

    /// <summary>
    /// Records the allocator at offset 0 and starts with no node at offset 4. The order of use is
    /// ydi, then ydh to allocate, then ydg to clean up.
    /// </summary>
    internal static unsafe std.ear* ydi(std.ear* a, std.ean* _Al_)
    {
        *(int*)a = (int)_Al_;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.ean* ydj(std.eay* a)
    {
        return (std.ean*)a;
    }

    internal static unsafe uint ydk(std.eas* a)
    {
        // Returns the largest node count whose byte size still fits in a uint. 53687091 × 80 =
        // 4,294,967,280, which is at most 4,294,967,295. yex rejects counts above this.
        return 53687091u;
    }

    internal static unsafe std.eba* ydl(std.eaz* a)
    {
        return (std.eba*)a;
    }

    internal static unsafe float ydo(std.eac* a)
    {
        // Returns the float at offset 0, which yfb divides by when working out how many buckets a
        // given size needs.
        return *(float*)a;
    }

    internal static unsafe uint ydp(std.eac* a)
    {
        return (uint)(*(int*)((nint)a + 28));
    }

    /// <summary>
    /// Swaps both words of the two pairs, node pointer and count block, without touching any
    /// reference counts. Ownership moves with the swap.
    /// </summary>
    internal static unsafe void ydq(std.dzx* a, std.dzx* _Right)
    {
        std._Ref_count_base *b;
        eventpp.internal_.dxz.Node* c = (eventpp.internal_.dxz.Node*)*(int*)a;
        *(int*)a = *(int*)_Right;
        *(int*)_Right = (int)c;
        b = (std._Ref_count_base*)*(int*)((nint)a + 4);
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)b;
    }

    /// <summary>
    /// Moves the pair from _Right into a, then nulls _Right so only a owns the reference. The early
    /// clear of offset 4 is overwritten by the copy.
    /// </summary>
    internal static unsafe std.eab* alpv(std.eab* a, std.eab* _Right)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return a;
    }

    internal static unsafe uint ydr(viz.NoteEventType* _Keyval)
    {
        // Hashes the 4 key bytes in address order. It starts from 2166136261 and, for each byte,
        // XORs it in, then multiplies by 16777619 with uint wraparound. yfh, yfw and yfc compute
        // the same value; ygo uses a caller-given seed instead.
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe viz.Note** yds(std.dzv* a, uint _Count)
    {
        // 1073741823 is the largest count whose byte size, count << 2, fits in 32 bits. 1073741824
        // << 2 would wrap to 0, so larger counts go to kwe instead.
        if (_Count > 1073741823u)
        {
            kwe();
        }
        uint b = _Count << 2;
        void* c;
        // A byte size of 0 returns null without allocating. Sizes of 4096 bytes or more go through
        // kvr and smaller ones through @new. For example, 1024 pointers are 4096 bytes and use
        // kvr, while 1023 pointers are 4092 bytes and use @new.
        if (b == 0u)
        {
            c = null;
        }
        else if (b >= 4096u)
        {
            c = kvr(b);
        }
        else
        {
            c = @new(b);
        }
        return (viz.Note**)c;
    }

    internal static unsafe std.dxw* ydv(std.dxw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.Note** ydx(viz.Note*** _Val)
    {
        // Reads the stored pointer out of the pointer-to-pointer; the location itself is left
        // unchanged.
        return (viz.Note**)*(int*)_Val;
    }

    /// <summary>
    /// Same effect as ycl: the tuple keeps the key's address. The tag argument only selects this
    /// overload.
    /// </summary>
    internal static unsafe std.eal* ydy(std.eal* a, std._Exact_args_t __unnamed000, viz.NoteEventType* _This_arg)
    {
        *(int*)a = (int)_This_arg;
        return a;
    }

    internal static unsafe std.eaq** yee(std.eaq** _Val)
    {
        return _Val;
    }

    internal static unsafe std.eaq** yef(std.eaq** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.eaq** yeg(std.eaq** _Location, std.eaq** a)
    {
        *(int*)_Location = *(int*)a;
        return _Location;
    }

    internal static unsafe void yej(eventpp.internal_.dxz.Node** _Left, eventpp.internal_.dxz.Node** _Right)
    {
        // Exchanges the two node pointers through a temporary; neither node is touched.
        eventpp.internal_.dxz.Node* a = (eventpp.internal_.dxz.Node*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)a;
    }

    internal static unsafe std.eab* yek(std.eab* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves both words of _Right into a and nulls _Right. Unlike alpv, it does not clear a first
    /// or return it.
    /// </summary>
    internal static unsafe void yel(std.dzx* a, std.dzx* _Right)
    {
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe void yem(std.ebc* a)
    {
        // Calls ygf on the stored handle only when it is non-zero, so an empty holder does
        // nothing.
        if (*(int*)a != 0)
        {
            ygf(*(int*)a);
        }
    }

    internal static unsafe uint yeo(std.ebd* a)
    {
        // Returns the same pointer-array limit, 1073741823, that yds and ygb enforce.
        return 1073741823u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yep(std.ebe* a, std.ebe* _Right)
    {
        // Two list iterators are equal when they refer to the same node address; no contents are
        // compared.
        return (byte)(*(int*)a == *(int*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe std.eap* yes(std.ebe* a)
    {
        // Returns the node address plus 8. A node keeps its next link at offset 0 and its previous
        // link at offset 4, so its payload starts at offset 8.
        return (std.eap*)(*(int*)a + 8);
    }

    internal static unsafe std.eap* yeu(std.dxq* a)
    {
        return (std.eap*)(*(int*)a + 8);
    }

    internal static unsafe std.eaq* yev(std.eaq* _Before, std.eaq* _First, std.eaq* _Last)
    {
        std.eaq* a, b;
        // Splices the nodes [_First, _Last) in front of _Before in a circular doubly linked list.
        // It first relinks the three next pointers, then the three previous pointers. For H A B C
        // D with _Before=A, _First=C, _Last=D, the result is H C A B D.
        std.eaq* c = (std.eaq*)*(int*)((nint)_First + 4);
        *(int*)c = (int)_Last;
        b = (std.eaq*)*(int*)((nint)_Last + 4);
        *(int*)b = (int)_Before;
        a = (std.eaq*)*(int*)((nint)_Before + 4);
        *(int*)a = (int)_First;
        *(int*)((nint)_Before + 4) = (int)b;
        *(int*)((nint)_Last + 4) = (int)c;
        *(int*)((nint)_First + 4) = (int)a;
        // Returns _Last, the first node after the moved range, which is unchanged by the splice.
        return _Last;
    }

    internal static unsafe uint yew(std.ean* a)
    {
        // Returns the same 80-byte node limit as ydk.
        return 53687091u;
    }

    internal static unsafe std.eaq* yex(std.ean* a, uint _Count)
    {
        // Counts above 53687091 would overflow count × 80 in a uint, so they go to kwe before any
        // multiplication.
        if (_Count > 53687091u)
        {
            kwe();
        }
        uint b = _Count * 80u;
        void* c;
        if (b == 0u)
        {
            c = null;
        }
        else if (b >= 4096u)
        {
            c = kvr(b);
        }
        else
        {
            c = @new(b);
        }
        return (std.eaq*)c;
    }

    internal static unsafe void yey(std.ean* a, std.eaq* _Ptr, uint _Count)
    {
        // Frees count × 80 bytes, so _Count must match the count given to yex for this block.
        kzo(_Ptr, _Count * 80u);
    }

    internal static unsafe std.ean* alpu(std.eas* a)
    {
        return (std.ean*)a;
    }

    internal static unsafe std.ebh* yez(std.ebg* a)
    {
        return (std.ebh*)a;
    }

    internal static unsafe float* yfa(std.eac* a)
    {
        return (float*)a;
    }

    internal static unsafe uint yfb(std.eac* a, uint _For_size)
    {
        float b = *(float*)a;
        // Returns the minimum bucket count for _For_size elements: _For_size divided by the float
        // at offset 0, rounded up. For example, size 10 with 0.75 gives 13.33, which rounds to 14;
        // with 1.0 it gives 10.
        return (uint)(double)(float)System.Math.Ceiling(((float)_For_size) / b);
    }

    internal static unsafe uint yfc(std.eac* a, viz.NoteEventType* _Keyval)
    {
        // Uses the same byte-wise hash as ydr.
        uint b = ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
        // ANDs the hash with the word at offset 24, keeping only those bits. With a word of 7,
        // every key lands in slot 0 to 7.
        return (uint)(*(int*)((nint)a + 24)) & b;
    }

    internal static unsafe std.dxq* yfd(std.eac* a, std.dxq* b)
    {
        *(int*)b = *(int*)((nint)a + 4);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yfg(std.ebh* a, viz.NoteEventType* _Left, viz.NoteEventType* _Right)
    {
        // Keys match when their 4-byte values are equal, matching the hash, which reads the same 4
        // bytes.
        return (byte)(*(int*)_Left == *(int*)_Right ? 1 : 0) != 0;
    }

    internal static unsafe uint yfh(viz.NoteEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe viz.Note** yfl(viz.Note** _Val)
    {
        return _Val;
    }

    internal static unsafe void yfm(viz.Note*** _Val, int* _Off)
    {
    }

    internal static unsafe viz.Note*** yfn(viz.Note*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ebi* yfp(std.ebi* a, viz.NoteEventType* _Arg)
    {
        *(int*)a = (int)_Arg;
        return a;
    }

    internal static unsafe eventpp.internal_.dxz.Node** yfr(eventpp.internal_.dxz.Node** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void yfs(std.dxq* _First, std.dxq* _Last)
    {
    }

    internal static unsafe std.dxq* yft(std.dxq** _It)
    {
        // Reads the node pointer stored in the iterator slot.
        return (std.dxq*)*(int*)_It;
    }

    internal static unsafe uint yfw(viz.NoteEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe std.ebk* yfx(std.ebj* a)
    {
        return (std.ebk*)a;
    }

    internal static unsafe std.ebk* alpx(std.ebj* a)
    {
        return (std.ebk*)a;
    }

    internal static unsafe uint yfy(std.ebk* a)
    {
        return 1073741823u;
    }

    internal static unsafe uint yfz(std.ebd* a)
    {
        // Returns capacity in 4-byte elements: (capacity end at offset 8 − begin at offset 0) >>
        // 2. For example, begin 0x1000 and capacity end 0x1010 give 4.
        return (uint)(*(int*)((nint)a + 8) - *(int*)a >> 2);
    }

    internal static unsafe uint yga(std.ebd* a)
    {
        // Returns size in 4-byte elements using the used end at offset 4. It is never larger than
        // yfz for a valid vector.
        return (uint)(*(int*)((nint)a + 4) - *(int*)a >> 2);
    }

    internal static unsafe std.dxq* ygb(std.ebk* a, uint _Count)
    {
        // Uses the same overflow limit and allocation split as yds, but for iterator-sized slots.
        if (_Count > 1073741823u)
        {
            kwe();
        }
        uint b = _Count << 2;
        void* c;
        if (b == 0u)
        {
            c = null;
        }
        else if (b >= 4096u)
        {
            c = kvr(b);
        }
        else
        {
            c = @new(b);
        }
        return (std.dxq*)c;
    }

    internal static unsafe void ygc(std.ebk* a, std.dxq* _Ptr, uint _Count)
    {
        // Frees count << 2 bytes, so _Count must be the capacity given to ygb.
        kzo(_Ptr, _Count << 2);
    }

    internal static unsafe std.ean* alpw(std.eay* a)
    {
        return (std.ean*)a;
    }

    internal static unsafe std.dxq* ygd(std.eas* a, std.dxq* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe float* ygg(std.eaj* a)
    {
        return (float*)a;
    }

    internal static unsafe std.dxq* ygj(std.dxq* a, std.eaq* _Pnode, std.ebf* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe viz.NoteEventType* ygk(std.eal* _Tuple)
    {
        return (viz.NoteEventType*)*(int*)_Tuple;
    }

    internal static unsafe void ygl(std.dxq* _Obj)
    {
    }

    internal static unsafe void ygm(std.dxq** _First, std.dxq** _Last)
    {
    }

    internal static unsafe uint ygo(uint _Val, viz.NoteEventType* _Keyval)
    {
        // Uses the same byte-wise XOR and multiply as ydr, but starts from _Val. A caller can
        // therefore chain the hash across several keys.
        return ((((*(byte*)_Keyval ^ _Val) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe std.dxq* ygp(std.ebm* a)
    {
        *(int*)a = *(int*)((nint)a + 4);
        return (std.dxq*)*(int*)((nint)a + 4);
    }

    internal static unsafe void ygq(std.ebm* a)
    {
    }

    internal static unsafe std.ebm* ygr(std.ebm* a, std.dxq* _Dest)
    {
        *(int*)a = (int)_Dest;
        *(int*)((nint)a + 4) = (int)_Dest;
        return a;
    }

    internal static unsafe std.ebe* ygs(std.ebe* a, std.eaq* _Pnode, std.ebf* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe std.eal* ygx(std.eal* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.dxq* ygy(std.dxq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.eac._Range_eraser* yhd(std.eac._Range_eraser* a, std.eas* _List_, std.eaq* _First_)
    {
        *(int*)a = (int)_List_;
        *(int*)((nint)a + 4) = *(int*)((nint)_First_ + 4);
        *(int*)((nint)a + 8) = (int)_First_;
        return a;
    }

    internal static unsafe void yhe(std.ebf* a)
    {
    }

    internal static unsafe std.dxq* yhh(std.dxq* _Val)
    {
        return _Val;
    }

    internal static unsafe void yhk(std.ean* _Al, std.eaq* _Ptr)
    {
        // Frees exactly one 80-byte node.
        kzo(_Ptr, 80u);
    }

    internal static unsafe void yhl(std.eaq** _Obj)
    {
    }

    internal static unsafe void yhm(std.ean* _Al, std.eaq* _Ptr, uint _Count)
    {
        kzo(_Ptr, _Count * 80u);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool yhn()
    {
        // Always reports false.
        return false;
    }

    internal static unsafe uint yho(char* _First)
    {
        // Counts 2-byte characters before the first zero. An empty string skips the loop and
        // yields 0. For "ab", the pointer advances 4 bytes, and 4 >> 1 gives 2.
        char* a = _First;
        if (*(short*)_First != 0)
        {
            do
            {
                a = (char*)((nint)a + 2);
            }
            while (*(short*)a != 0);
        }
        return (uint)(int)((nint)a - (nint)_First >> 1);
    }

    internal static unsafe void* @new(uint _, void* _Where, bb.__clr_placement_new_t _Unused)
    {
        // Placement form: no memory is obtained, and the caller's storage at _Where is returned as
        // is.
        return _Where;
    }

    internal static unsafe int yhp(viz.NoteSettings* a)
    {
        // The NoteSettings accessors below read and write fixed offsets: int 4, alignment 24,
        // float 108, pattern 112, float 148, int 152 and float 204. Each setter writes the same
        // offset its paired getter reads.
        return *(int*)((nint)a + 4);
    }

    internal static unsafe void yhq(viz.NoteSettings* a, int value)
    {
        *(int*)((nint)a + 4) = value;
    }

    internal static unsafe viz.HorizontalAlignment yht(viz.NoteSettings* a)
    {
        return (viz.HorizontalAlignment)(*(int*)((nint)a + 24));
    }

    internal static unsafe void yhu(viz.NoteSettings* a, viz.HorizontalAlignment value)
    {
        *(int*)((nint)a + 24) = (int)value;
    }

    internal static unsafe float yif(viz.NoteSettings* a)
    {
        return *(float*)((nint)a + 108);
    }

    internal static unsafe void yig(viz.NoteSettings* a, float value)
    {
        *(float*)((nint)a + 108) = value;
    }

    internal static unsafe viz.StrokePattern yih(viz.NoteSettings* a)
    {
        return (viz.StrokePattern)(*(int*)((nint)a + 112));
    }

    internal static unsafe void yii(viz.NoteSettings* a, viz.StrokePattern value)
    {
        *(int*)((nint)a + 112) = (int)value;
    }

    internal static unsafe float yin(viz.NoteSettings* a)
    {
        return *(float*)((nint)a + 148);
    }

    internal static unsafe void yio(viz.NoteSettings* a, float value)
    {
        *(float*)((nint)a + 148) = value;
    }

    internal static unsafe int yip(viz.NoteSettings* a)
    {
        return *(int*)((nint)a + 152);
    }

    internal static unsafe void yiq(viz.NoteSettings* a, int value)
    {
        *(int*)((nint)a + 152) = value;
    }

    internal static unsafe float yix(viz.NoteSettings* a)
    {
        return *(float*)((nint)a + 204);
    }

    internal static unsafe void yiy(viz.NoteSettings* a, float value)
    {
        *(float*)((nint)a + 204) = value;
    }

    internal static unsafe void* @new(uint _, void* _Where, ar.__clr_placement_new_t _Unused)
    {
        return _Where;
    }

    internal static unsafe viz.PmiCategory yiz(viz.PmiElement* a)
    {
        // Category and type are 16-bit values at offsets 4 and 6, widened to their enum types. The
        // element's Pmi pointer sits at offset 0 (yjg), and a sub-object starts at offset 16
        // (yjb).
        return (viz.PmiCategory)(*(ushort*)((nint)a + 4));
    }

    internal static unsafe viz.PmiType yja(viz.PmiElement* a)
    {
        return (viz.PmiType)(*(ushort*)((nint)a + 6));
    }

    internal static unsafe std.abl* yjb(viz.PmiElement* a)
    {
        return (std.abl*)((nint)a + 16);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yjd(viz.PmiElement* a)
    {
        // Byte 124 is one flag; byte 125, read by yje and written by yjf, is another. Any non-zero
        // byte counts as true.
        return *(byte*)((nint)a + 124) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yje(viz.PmiElement* a)
    {
        return *(byte*)((nint)a + 125) != 0;
    }

    internal static unsafe void yjf(viz.PmiElement* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isSelected)
    {
        *(bool*)((nint)a + 125) = isSelected;
    }

    internal static unsafe viz.Pmi* yjg(viz.PmiElement* a)
    {
        return (viz.Pmi*)*(int*)a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe viz.lc.__l2.ecj* yji(viz.lc.__l2.ecj* a, viz.lc.__l2.ecj* _Right)
    {
        // Returns a without copying anything from _Right.
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe viz.ld.__l2.ecq* yji(viz.ld.__l2.ecq* a, viz.ld.__l2.ecq* _Right)
    {
        return a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool yjl(std.ebs* _Left, void* _Null)
    {
        // Compares only the stored pointer with zero; the _Null argument is not read.
        return (byte)(*(int*)_Left == 0 ? 1 : 0) != 0;
    }

    internal static unsafe viz.PmiElementCustomStyle* yjm(std.ebs* a)
    {
        // Returns the raw style pointer without changing ownership; yjn is identical.
        return (viz.PmiElementCustomStyle*)*(int*)a;
    }

    internal static unsafe viz.PmiElementCustomStyle* yjn(std.ebs* a)
    {
        return (viz.PmiElementCustomStyle*)*(int*)a;
    }

    internal static unsafe void yjq(std.eee* a)
    {
        yls((std.efe*)a);
    }

    internal static unsafe void yjr(std.eed* a)
    {
        ylt((std.efd*)a);
    }

    internal static unsafe void yjs(std.ecz* a)
    {
        if (*(int*)a != 0)
        {
            // Frees the buffer of 68-byte elements, using (capacity end − begin) rounded down to a
            // multiple of 68. For example, 204 bytes means 3 slots. The three words are then
            // zeroed so a second call does nothing.
            kzo((void*)*(int*)a, (uint)((*(int*)((nint)a + 8) - *(int*)a) / 68 * 68));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ecz* yjt(std.ecz* a, std.ecz* _Right)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        // Starts from an empty vector, then has ykz copy _Right's elements from begin to used end.
        // The count is (end − begin) / 68; for example, 136 bytes gives 2.
        ykz(a, (uint)((*(int*)((nint)_Right + 4) - *(int*)_Right) / 68), (viz.PmiTransformOverride**)_Right, (viz.PmiTransformOverride**)((nint)_Right + 4));
        return a;
    }

    internal static unsafe void yju(std.ecy* a)
    {
        if (*(int*)a != 0)
        {
            // Elements here are 8 bytes. ">> 3 << 3" rounds the byte span down to a whole number
            // of elements before freeing.
            kzo((void*)*(int*)a, (uint)(*(int*)((nint)a + 8) - *(int*)a >> 3 << 3));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ecy* yjv(std.ecy* a, std.ecy* _Right)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        // Copies (end − begin) >> 3 color overrides from _Right into the freshly emptied vector.
        ylc(a, (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 3), (viz.PmiColorOverride**)_Right, (viz.PmiColorOverride**)((nint)_Right + 4));
        return a;
    }

    internal static unsafe void yjw(std.ecx* a)
    {
        if (*(int*)a != 0)
        {
            // Same release as yju for the 8-byte visibility-override buffer; afterward, begin, end
            // and capacity are all null.
            kzo((void*)*(int*)a, (uint)(*(int*)((nint)a + 8) - *(int*)a >> 3 << 3));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ecx* yjx(std.ecx* a, std.ecx* _Right)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        // Copies (end − begin) >> 3 visibility overrides into the cleared vector.
        ylf(a, (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 3), (viz.PmiVisibilityOverride**)_Right, (viz.PmiVisibilityOverride**)((nint)_Right + 4));
        return a;
    }

    internal static unsafe void yjy(std.ecw* a)
    {
        if (*(int*)a != 0)
        {
            // Frees 24-byte clip-plane slots. For example, a 72-byte span is 3 slots.
            kzo((void*)*(int*)a, (uint)((*(int*)((nint)a + 8) - *(int*)a) / 24 * 24));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ecw* yjz(std.ecw* a, std.ecw* _Right)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        // Copies (end − begin) / 24 clip planes from _Right into the cleared vector.
        yli(a, (uint)((*(int*)((nint)_Right + 4) - *(int*)_Right) / 24), (viz.PmiClipPlane**)_Right, (viz.PmiClipPlane**)((nint)_Right + 4));
        return a;
    }

    internal static unsafe void yka(std.ebs* a)
    {
        // Delegates release of the owned style to ymg, viewing the same storage as std.efc.
        ymg((std.efc*)a);
    }

    internal static unsafe std.ebs* ykb(std.ebs* a, void* _Null)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.efc* ykc(std.efc* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.cli* ugv(std.cli* a, std.cli* _Right)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        // Copies (end − begin) >> 2 uint values into the emptied vector.
        yll(a, (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 2), (uint**)_Right, (uint**)((nint)_Right + 4));
        return a;
    }

    internal static unsafe std.eed* ykd(std.eed* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.efd* yke(std.efd* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.eee* ykf(std.eee* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.efe* ykg(std.efe* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe uint* ykh(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.PmiManager** yki(viz.PmiManager** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.PmiElement** ykj(viz.PmiElement** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.SetPmiElementVisibilityCommand* ykl(viz.SetPmiElementVisibilityCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ebs* yko(std.ebs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.SetPmiElementCustomStyleCommand* ykq(viz.SetPmiElementCustomStyleCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.PmiTransformOverride* ykt(viz.PmiTransformOverride* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.PmiColorOverride* yku(viz.PmiColorOverride* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.PmiVisibilityOverride* ykv(viz.PmiVisibilityOverride* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.PmiClipPlane* ykw(viz.PmiClipPlane* _Val)
    {
        return _Val;
    }

    internal static unsafe std.eft* yky(std.eft* a, std._One_then_variadic_args_t __unnamed000, std.efs* _Val1)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.efw* ylb(std.efw* a, std._One_then_variadic_args_t __unnamed000, std.efv* _Val1)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.efz* yle(std.efz* a, std._One_then_variadic_args_t __unnamed000, std.efy* _Val1)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.egc* ylh(std.egc* a, std._One_then_variadic_args_t __unnamed000, std.egb* _Val1)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.dac* ylk(std.dac* a, std._One_then_variadic_args_t __unnamed000, std.dab* _Val1)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.eee* ykf(std.eee* a, std.eee* _Right)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return a;
    }

    internal static unsafe std.eed* ykd(std.eed* a, std.eed* _Right)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return a;
    }

    internal static unsafe std.efs* ylu(std.efs* a, std.efs* _Al)
    {
        // Returns a; the allocator argument is unused.
        return a;
    }

    internal static unsafe std.efs* ylv(std.ecz* a)
    {
        // Reinterprets the vector storage as its allocator type without moving anything; alpz is
        // identical.
        return (std.efs*)a;
    }

    internal static unsafe std.efs* alpz(std.ecz* a)
    {
        return (std.efs*)a;
    }

    internal static unsafe void ylw(std.ecz* a)
    {
        // Same release as yjs: frees whole 68-byte slots, then nulls all three words.
        if (*(int*)a != 0)
        {
            kzo((void*)*(int*)a, (uint)((*(int*)((nint)a + 8) - *(int*)a) / 68 * 68));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe std.efv* ylx(std.efv* a, std.efv* _Al)
    {
        return a;
    }

    internal static unsafe std.efv* yly(std.ecy* a)
    {
        return (std.efv*)a;
    }

    internal static unsafe std.efv* alqa(std.ecy* a)
    {
        return (std.efv*)a;
    }

    internal static unsafe void ylz(std.ecy* a)
    {
        if (*(int*)a != 0)
        {
            // Same release as yju for 8-byte elements.
            kzo((void*)*(int*)a, (uint)(*(int*)((nint)a + 8) - *(int*)a >> 3 << 3));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe std.efy* yma(std.efy* a, std.efy* _Al)
    {
        return a;
    }

    internal static unsafe std.efy* ymb(std.ecx* a)
    {
        return (std.efy*)a;
    }

    internal static unsafe std.efy* alqb(std.ecx* a)
    {
        return (std.efy*)a;
    }

    internal static unsafe void ymc(std.ecx* a)
    {
        if (*(int*)a != 0)
        {
            // Same release as yjw for 8-byte elements.
            kzo((void*)*(int*)a, (uint)(*(int*)((nint)a + 8) - *(int*)a >> 3 << 3));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe std.egb* ymd(std.egb* a, std.egb* _Al)
    {
        return a;
    }

    internal static unsafe std.egb* yme(std.ecw* a)
    {
        return (std.egb*)a;
    }

    internal static unsafe std.egb* alqc(std.ecw* a)
    {
        return (std.egb*)a;
    }

    internal static unsafe void ymf(std.ecw* a)
    {
        if (*(int*)a != 0)
        {
            // Same release as yjy for 24-byte elements.
            kzo((void*)*(int*)a, (uint)((*(int*)((nint)a + 8) - *(int*)a) / 24 * 24));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe viz.PmiElementCustomStyle* ymh(std.efc* a)
    {
        // Reads the style pointer held in the first word of the holder.
        return (viz.PmiElementCustomStyle*)*(int*)a;
    }

    internal static unsafe std.dab* ymi(std.dab* a, std.dab* _Al)
    {
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.efs* yml(std.efs* a, std.efs* _Right)
    {
        // Assignment between these objects copies nothing and returns a.
        return a;
    }
}
