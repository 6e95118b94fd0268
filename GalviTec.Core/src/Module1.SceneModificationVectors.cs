internal partial class Module1
{
    /// <summary>
    /// Zeroes the three 4-byte words at offsets 0, 4 and 8 and returns the same pointer so the call
    /// can be chained.
    /// </summary>
    internal static unsafe std.fvg* abgp(std.fvg* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe viz.NodeModification* abgq(viz.NodeModification* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Appends a copy of b to the NodeModification list and returns the new element's address.
    /// While _Mylast differs from _Myend there is spare capacity, so abpn builds the element in
    /// place at _Mylast and _Mylast moves on by the 16-byte element size. Otherwise abkm is given
    /// the current end as the insertion point and takes the full-buffer path.
    /// </summary>
    internal static unsafe viz.NodeModification* abgr(std.fuq* a, viz.NodeModification* b)
    {
        int modificationListEnd;
        if (((std.fuq*)a)->_Mylast != ((std.fuq*)a)->_Myend)
        {
            abpn((viz.NodeModification*)((std.fuq*)a)->_Mylast, b);
            modificationListEnd = ((std.fuq*)a)->_Mylast;
            ((std.fuq*)a)->_Mylast = ((std.fuq*)a)->_Mylast + 16;
            return (viz.NodeModification*)modificationListEnd;
        }

        modificationListEnd = ((std.fuq*)a)->_Mylast;
        return abkm(a, modificationListEnd, b);
    }

    /// <summary>
    /// Same three-word zeroing as abgp.
    /// </summary>
    internal static unsafe std.fvh* abgs(std.fvh* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Same three-word zeroing as abgp. _Val1 is not read.
    /// </summary>
    internal static unsafe std.aio* abgu(std.aio* a, std._One_then_variadic_args_t __unnamed000, std.aib* _Val1)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.chq* abgw(std.chq* a, std._One_then_variadic_args_t __unnamed000, std.chp* _Val1)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Same spare-capacity test as abgr, for a list of Entity pointers. When room remains, abkv
    /// appends directly. When the buffer is full, abkw receives the current end as the insertion
    /// position.
    /// </summary>
    internal static unsafe viz.Entity** abgy(std.cre* a, viz.Entity** b)
    {
        int num;
        if (((std.cre*)a)->_Mylast != ((std.cre*)a)->_Myend)
            return abkv(a, b);
        num = ((std.cre*)a)->_Mylast;
        return abkw(a, (viz.Entity**)num, b);
    }

    internal static unsafe std.ctr* abgz(std.ctr* a, std._Zero_then_variadic_args_t A_0)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Copies the node pointer held by a into the iterator b and returns b.
    /// </summary>
    internal static unsafe std.fsm* abht(std.fvj* a, std.fsm* b)
    {
        ((std.fsm*)b)->_Ptr = (std.fwl*)((std.fvj*)a)->_Ptr;
        return b;
    }

    /// <summary>
    /// Reads the node pointer stored in the first word of a and returns the address 16 bytes into
    /// that node. This is the same offset abka reads a key from.
    /// </summary>
    internal static unsafe std.ftb* abhw(std.fub* a)
    {
        return (std.ftb*)(*(int*)a + 16);
    }

    /// <summary>
    /// Stores only the node pointer in a. _Plist is not recorded.
    /// </summary>
    internal static unsafe std.fub* abhx(std.fub* a, std.fuu* _Pnode, std.fuv* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe std.fuv* abhy(std.fuc* a)
    {
        return (std.fuv*)a;
    }

    internal static unsafe std.fvb* abhz(std.fuc* a)
    {
        return (std.fvb*)a;
    }

    /// <summary>
    /// Clears the header and the count first, then stores the header node that abrp returns for
    /// this object.
    /// </summary>
    internal static unsafe std.fuc* abia(std.fuc* a, std.cvv* _Parg)
    {
        ((std.fuc*)a)->_Myheader = (void*)0;
        ((std.fuc*)a)->_Mypair._Myval2 = 0;
        ((std.fuc*)a)->_Myheader = abrp((std.fvb*)a);
        return a;
    }

    internal static unsafe viz.CreateEntityCommand* abio(std.fut* a)
    {
        return (viz.CreateEntityCommand*)((std.fut*)a)->_Myval2;
    }

    /// <summary>
    /// Moves a two-word value. a takes both words of _Right, then both words of _Right are zeroed,
    /// so only a still holds them.
    /// </summary>
    internal static unsafe std.ftl* abfe(std.ftl* a, std.ftl* _Right)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return a;
    }

    internal static unsafe std.fug* abiq(std.fug* a)
    {
        ((std.fug*)a)->_Mynode = null;
        return a;
    }

    /// <summary>
    /// Releases a buffer of 40-byte RaycastHit elements. The byte count comes from capacity
    /// (_Myend), not size. For example, _Myfirst 1000 and _Myend 1120 give 120 / 40 = 3 elements,
    /// so 120 bytes. No per-element call is made. The pointers are zeroed afterwards, so a second
    /// call sees _Myfirst 0 and does nothing.
    /// </summary>
    internal static unsafe void abiu(std.fuj* a)
    {
        int data;
        uint byteCount;
        data = ((std.fuj*)a)->_Mypair._Myval2._Myfirst;
        if ((((std.fuj*)a)->_Mypair._Myval2._Myfirst) != 0)
        {
            byteCount = (uint)((((std.fuj*)a)->_Mypair._Myval2._Myend - data) / 40 * 40);
            kzo((void*)data, byteCount);
            ((((std.fuj*)a)->_Mypair._Myval2._Myfirst)) = 0;
            ((((std.fuj*)a)->_Mypair._Myval2._Mylast)) = 0;
            ((((std.fuj*)a)->_Mypair._Myval2._Myend)) = 0;
        }
    }

    /// <summary>
    /// Moves a first/last/end triple from _Right into a and empties _Right, so the buffer has a
    /// single holder.
    /// </summary>
    internal static unsafe void abiv(std.fvo* a, std.fvo* _Right)
    {
        ((std.fvo*)a)->_Myfirst = ((std.fvo*)_Right)->_Myfirst;
        ((std.fvo*)a)->_Mylast = ((std.fvo*)_Right)->_Mylast;
        ((std.fvo*)a)->_Myend = ((std.fvo*)_Right)->_Myend;
        ((std.fvo*)_Right)->_Myfirst = 0;
        ((std.fvo*)_Right)->_Mylast = 0;
        ((std.fvo*)_Right)->_Myend = 0;
    }

    internal static unsafe std.fvd* abiw(std.ful* a)
    {
        return (std.fvd*)a;
    }

    /// <summary>
    /// Tears down a vector of 12-byte elements. vve runs on each element in [_Myfirst, _Mylast),
    /// then the whole capacity [_Myfirst, _Myend) goes to kzo and all three pointers are cleared. A
    /// zero _Myfirst means nothing is held, and the call does nothing.
    /// </summary>
    internal static unsafe void abix(std.ful* a)
    {
        std.ahp* current;
        std.ahp* last;
        int first;

        if (((std.ful*)a)->_Myfirst != 0)
        {
            last = (std.ahp*)((std.ful*)a)->_Mylast;
            current = (std.ahp*)((std.ful*)a)->_Myfirst;
            if (current != last)
            {
                do
                {
                    vve(current, 0u);
                    current = (std.ahp*)((nint)current + 12);
                }
                while (current != last);
            }

            // _Myfirst is read again here because the loop only advanced the local cursor.
            first = ((std.ful*)a)->_Myfirst;

            kzo((void*)first, (uint)((((std.ful*)a)->_Myend - first) / 12 * 12));
            ((std.ful*)a)->_Myfirst = 0;
            ((std.ful*)a)->_Mylast = 0;
            ((std.ful*)a)->_Myend = 0;
        }
    }

    /// <summary>
    /// Clears only the byte at offset 32. Every other field is left as it was.
    /// </summary>
    internal static unsafe std.fvp* abiy(std.fvp* a)
    {
        *(sbyte*)((nint)a + 32) = 0;
        return a;
    }

    internal static unsafe std.fvf* abiz(std.fup* a)
    {
        return (std.fvf*)a;
    }

    /// <summary>
    /// Each 16-byte EntityModification carries a NodeModification vector at offset 4. abjc empties
    /// that inner vector before the outer storage goes to kzo. The byte size is (end - first)
    /// &gt;&gt; 4 elements times 16.
    /// </summary>
    internal static unsafe void abja(std.fup* a)
    {
        viz.EntityModification* current;
        viz.EntityModification* last;

        if (((std.fup*)a)->_Myfirst != 0)
        {
            last = (viz.EntityModification*)((std.fup*)a)->_Mylast;
            current = (viz.EntityModification*)((std.fup*)a)->_Myfirst;
            if (current != last)
            {
                do
                {
                    abjc((std.fuq*)((nint)current + 4));
                    current = (viz.EntityModification*)((nint)current + 16);
                }
                while (current != last);
            }

            kzo((void*)((std.fup*)a)->_Myfirst, (uint)((((std.fup*)a)->_Myend - ((std.fup*)a)->_Myfirst >> 4) * 16));
            ((std.fup*)a)->_Myfirst = (int)(void*)0;
            ((std.fup*)a)->_Mylast = 0;
            ((std.fup*)a)->_Myend = 0;
        }
    }

    internal static unsafe std.fvi* abjb(std.fuq* a)
    {
        return (std.fvi*)a;
    }

    /// <summary>
    /// Same pattern for NodeModification. abxw runs on each 16-byte element, then kzo receives the
    /// capacity in bytes. For example, a 64-byte span is 4 elements, so 64 bytes.
    /// </summary>
    internal static unsafe void abjc(std.fuq* a)
    {
        viz.NodeModification* current;
        viz.NodeModification* last;

        if (((std.fuq*)a)->_Myfirst != 0)
        {
            last = (viz.NodeModification*)((std.fuq*)a)->_Mylast;
            current = (viz.NodeModification*)((std.fuq*)a)->_Myfirst;
            if (current != last)
            {
                do
                {
                    abxw(current, 0u);
                    current = (viz.NodeModification*)((nint)current + 16);
                }
                while (current != last);
            }

            kzo((void*)((std.fuq*)a)->_Myfirst, (uint)((((std.fuq*)a)->_Myend - ((std.fuq*)a)->_Myfirst >> 4) * 16));
            ((std.fuq*)a)->_Myfirst = (int)(void*)0;
            ((std.fuq*)a)->_Mylast = 0;
            ((std.fuq*)a)->_Myend = 0;
        }
    }

    /// <summary>
    /// Installs _Ptr as the owned NodeFragment, then destroys the previous one: ajzv runs on it and
    /// delete frees its 0x88 (136) bytes. The new pointer is stored before the old object is torn
    /// down. A null previous pointer skips the teardown.
    /// </summary>
    internal static unsafe void abjd(std.bcd* a, viz.NodeFragment* _Ptr)
    {
        viz.NodeFragment* data;

        data = ((std.bcd*)a)->_Mypair._Myval2;
        ((std.bcd*)a)->_Mypair._Myval2 = _Ptr;
        if (data != null)
        {
            ajzv(data);
            delete((void*)data, 0x88u);
        }
    }

    internal static unsafe std.aib* abje(std.aib* a, std.aib* _Al)
    {
        return a;
    }

    internal static unsafe std.chp* abjf(std.chp* a, std.chp* _Al)
    {
        return a;
    }

    /// <summary>
    /// Copies the 4-byte event type value into a.
    /// </summary>
    internal static unsafe viz.fur* abfb(viz.fur* a, viz.NodeEventType* value)
    {
        *(int*)a = *(int*)value;
        return a;
    }

    /// <summary>
    /// Measures the NUL-terminated byte string by scanning to its terminator, then assigns it
    /// through abmc. For "abc", p stops three bytes on, so abmc gets count 3. An empty string gives
    /// count 0.
    /// </summary>
    internal static unsafe std.op* abjh(std.op* a, sbyte* _Ptr)
    {
        sbyte* p;
        int result;

        p = _Ptr;
        if (*_Ptr != 0)
        {
            do
                p = (sbyte*)((nint)p + 1);
            while (*p != 0);
        }

        result = (int)((nint)p - (nint)_Ptr);
        return abmc(a, _Ptr, (uint)result);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.fvf* abjj(std.fvf* a, std.fvf* A_0)
    {
        return a;
    }

    internal static unsafe std.ckf* abjl(std.ckf* a, std._Exact_args_t __unnamed000, viz.ko.__l2.ciq* _This_arg)
    {
        return a;
    }

    /// <summary>
    /// Clears the single word of the lazy locale holder.
    /// </summary>
    internal static unsafe std._Lazy_locale* abjq(std._Lazy_locale* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// FNV-1a hash over the four bytes of the key in memory order. It starts from the offset basis
    /// 2166136261, then for each byte XORs it in and multiplies by 16777619, wrapping modulo 2^32.
    /// The map argument a plays no part in the result.
    /// </summary>
    internal static unsafe uint abjt(std.fvw* a, uint* _Keyval)
    {
        return ((((*((byte*)_Keyval) ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    /// <summary>
    /// Frees a whole subtree. The child at offset 8 is erased recursively, then the loop moves to
    /// the child at offset 0 and hands the finished node to aboz. Only one side recurses; the other
    /// is walked iteratively. The walk ends at a node flagged _Isnil.
    /// </summary>
    internal static unsafe void abjx(std.fuv* a, std.fvb* _Al, std.fuu* _Rootnode)
    {
        while (_Rootnode->_Isnil == 0)
        {
            abjx(a, _Al, (std.fuu*)*(int*)((nint)_Rootnode + 8));
            // The node is kept in a local before _Rootnode advances, because its offset-0 link
            // must be read before aboz receives it.
            std.fuu* tempRootnode = _Rootnode;
            _Rootnode = (std.fuu*)*(int*)_Rootnode;
            aboz(_Al, tempRootnode);
        }
    }

    /// <summary>
    /// Tree nodes are 52-byte blocks, passed to kzo with that size.
    /// </summary>
    internal static unsafe void abjy(std.fvb* _Al, std.fuu* _Ptr)
    {
        kzo((void*)_Ptr, 52u);
    }

    /// <summary>
    /// Returns true only when _Bound is a real node (not _Isnil) and *_Keyval is not less than the
    /// key stored 16 bytes into it. For example, key 5 against a bound key of 5 gives true, and
    /// against 7 gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abka(std.fuc* a, std.fuu* _Bound, uint* _Keyval)
    {
        int shouldInsert;

        shouldInsert = _Bound->_Isnil == 0 && !(*_Keyval < *(uint*)((nint)_Bound + 16)) ? 1 : 0;
        return (byte)shouldInsert != 0;
    }

    /// <summary>
    /// Builds a (node pointer, bool) pair: the pointer goes in the first word and the flag in the
    /// byte at offset 4.
    /// </summary>
    internal static unsafe std.fvc* abkc(std.fvc* a, std.fuu** _Val1, bool* _Val2)
    {
        *(int*)a = *(int*)_Val1;
        *((byte*)a + 4) = *(byte*)_Val2;
        return a;
    }

    /// <summary>
    /// Builds the same (pointer, flag) layout as abkc.
    /// </summary>
    internal static unsafe std.fvc* abkd(std.fvc* a, std.fuu** _Val1, bool* _Val2)
    {
        *(int*)a = *(int*)_Val1;
        *((byte*)a + 4) = *(byte*)_Val2;
        return a;
    }

    internal static unsafe std.fvd* abke(std.fvd* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.EntityModification* abkf(viz.EntityModification* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Appends without checking capacity, so callers must already know _Mylast &lt; _Myend. abph
    /// builds the element at _Mylast, _Mylast advances 16 bytes, and the old end (now the new
    /// element) is returned.
    /// </summary>
    internal static unsafe viz.EntityModification* abkg(std.fup* a, viz.EntityModification* b)
    {
        int modificationListEnd;

        abph((viz.EntityModification*)((std.fup*)a)->_Mylast, b);
        modificationListEnd = ((std.fup*)a)->_Mylast;
        ((std.fup*)a)->_Mylast = ((std.fup*)a)->_Mylast + 16;
        return (viz.EntityModification*)modificationListEnd;
    }

    internal static unsafe std.fvf* abki(std.fvf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.EntityModification** abkj(viz.EntityModification** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.NodeModification* abkk(viz.NodeModification* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Unchecked append for NodeModification, built through abpn, with the same 16-byte step and
    /// return value as abkg.
    /// </summary>
    internal static unsafe viz.NodeModification* abkl(std.fuq* a, viz.NodeModification* b)
    {
        int modificationListEnd;

        abpn((viz.NodeModification*)((std.fuq*)a)->_Mylast, b);
        modificationListEnd = ((std.fuq*)a)->_Mylast;
        ((std.fuq*)a)->_Mylast = ((std.fuq*)a)->_Mylast + 16;
        return (viz.NodeModification*)modificationListEnd;
    }

    internal static unsafe viz.NodeAttributeQueryCondition** abkn(viz.NodeAttributeQueryCondition** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.NodeAttributeQueryCondition* abko(viz.NodeAttributeQueryCondition** _It)
    {
        return *_It;
    }

    internal static unsafe viz.NodeAttributeQueryCondition* abkp(viz.NodeAttributeQueryCondition** _Se)
    {
        return *_Se;
    }

    internal static unsafe std.abl** abkr(std.abl** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.abl* abks(std.abl** _It)
    {
        return *_It;
    }

    internal static unsafe std.abl* abkt(std.abl** _Se)
    {
        return *_Se;
    }

    internal static unsafe std.fuv* ablm(std.fuv* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Clears the list and first-child fields and returns a.
    /// </summary>
    internal static unsafe std.fwd* abln(std.fwd* a, std._One_then_variadic_args_t __unnamed000, std.cvv* _Val1, std._Zero_then_variadic_args_t* b)
    {
        ((std.fwd*)a)->_Mylist = 0;
        ((std.fwd*)a)->_Myfirstchild = 0;
        return a;
    }

    internal static unsafe char* ablo(char* _First, char* _Last, char* _Dest)
    {
        return (char*)abqn(_First, _Last, _Dest);
    }

    /// <summary>
    /// Returns the address 4 bytes past the start of _Array.
    /// </summary>
    internal static unsafe char* ablp(k.fwe* _Array)
    {
        return (char*)((nint)_Array + 4);
    }

    internal static unsafe char* ablq(char** _It)
    {
        return *_It;
    }

    internal static unsafe std.ftl* abls(std.ftl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves the held value and its dispose field from _Right into a, then zeroes both in _Right.
    /// </summary>
    internal static unsafe void ablt(std.fut* a, std.fut* _Right)
    {
        ((std.fut*)a)->_Myval2 = ((std.fut*)_Right)->_Myval2;
        ((std.fut*)a)->_Mydispose = ((std.fut*)_Right)->_Mydispose;
        ((std.fut*)_Right)->_Myval2 = 0;
        ((std.fut*)_Right)->_Mydispose = 0;
    }

    internal static unsafe eventpp.internal_.ftk.Node* ablu(std.fwf* a)
    {
        return ((std.fwf*)a)->_Ptr;
    }

    internal static unsafe void ablx(viz.RaycastHit* _First, viz.RaycastHit* _Last, std.fwi* _Al)
    {
    }

    /// <summary>
    /// Runs vve on every 12-byte element in [_First, _Last). The storage itself stays allocated. An
    /// empty range does nothing.
    /// </summary>
    internal static unsafe void ably(std.ahp* _First, std.ahp* _Last, std.fvd* _Al)
    {
        {
            if (_First != _Last)
            {
                do
                {
                    vve(_First, 0u);
                    _First = (std.ahp*)((nint)_First + 12);
                }
                while (_First != _Last);
            }
        }
    }

    /// <summary>
    /// For each 16-byte EntityModification in the range, abjc empties only the NodeModification
    /// vector at offset 4. The first word is left alone.
    /// </summary>
    internal static unsafe void ablz(viz.EntityModification* _First, viz.EntityModification* _Last, std.fvf* _Al)
    {
        if (_First != _Last)
        {
            do
            {
                abjc((std.fuq*)((nint)_First + 4));
                _First = (viz.EntityModification*)((nint)_First + 16);
            }
            while (_First != _Last);
        }
    }

    /// <summary>
    /// Runs abxw on each 16-byte NodeModification in [_First, _Last) without freeing the range's
    /// storage.
    /// </summary>
    internal static unsafe void abma(viz.NodeModification* _First, viz.NodeModification* _Last, std.fvi* _Al)
    {
        if (_First != _Last)
        {
            do
            {
                abxw(_First, 0u);
                _First = (viz.NodeModification*)((nint)_First + 16);
            }
            while (_First != _Last);
        }
    }

    /// <summary>
    /// Exchange: writes *_New_val into *_Val and returns the pointer that was there before, so the
    /// caller receives the old fragment.
    /// </summary>
    internal static unsafe viz.NodeFragment* abmb(viz.NodeFragment** _Val, viz.NodeFragment** _New_val)
    {
        int currentFragment;

        currentFragment = *(int*)_Val;
        *_Val = *_New_val;
        return (viz.NodeFragment*)currentFragment;
    }

    /// <summary>
    /// Assigns _Count bytes from _Ptr. If they fit in the current capacity _Myres, the copy happens
    /// in place. A capacity above 15 means the characters live in a separate buffer whose address
    /// is the object's first word; otherwise they sit inside the object itself. A NUL is written
    /// after the copied bytes. For example, _Myres 15 with _Count 20 goes to abrc instead.
    /// </summary>
    internal static unsafe std.op* abmc(std.op* a, sbyte* _Ptr, uint _Count)
    {
        sbyte* current;
        std.ht.__l2.awo empty_res_guard;

        if (_Count <= ((std.op*)a)->_Myres)
        {
            current = (sbyte*)a;
            if (((std.op*)a)->_Myres > 15u)
            {
                current = *(sbyte**)a;
            }

            ((std.op*)a)->_Mysize = _Count;
            acyi(current, _Ptr, _Count);
            *(sbyte*)((nint)current + (int)_Count) = 0;
            return a;
        }

        return abrc(a, _Count, empty_res_guard, _Ptr);
    }

    /// <summary>
    /// Returns the pointer at offset 4 and clears it there, so the holder no longer refers to that
    /// node.
    /// </summary>
    internal static unsafe std.fuu* abme(std.fwj* a)
    {
        int takenState;
        takenState = *(int*)((nint)a + 4);
        *(int*)((nint)a + 4) = 0;
        return (std.fuu*)takenState;
    }

    /// <summary>
    /// Same take-and-clear of the word at offset 4 as abme.
    /// </summary>
    internal static unsafe std.fwl* abmg(std.fwk* a)
    {
        int takenState;
        takenState = *(int*)((nint)a + 4);
        *(int*)((nint)a + 4) = 0;
        return (std.fwl*)takenState;
    }

    /// <summary>
    /// Hands the 12-byte block held at offset 4 to kzo when one is present.
    /// </summary>
    internal static unsafe void abmh(std.fvy* a)
    {
        if (*(int*)((nint)a + 4) != 0)
        {
            kzo((void*)*(int*)((nint)a + 4), 12u);
        }
    }

    internal static unsafe uint* abmi(uint* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Deletes the 8-byte object only when _Dealloc is set.
    /// </summary>
    internal static unsafe void abmj(std.fvv* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)a, 8u);
        }
    }

    /// <summary>
    /// Returns the address just past the first word of a.
    /// </summary>
    internal static unsafe void* abmk(std.fvv* a)
    {
        return (void*)((nint)a + 4);
    }

    internal static unsafe std.fsg* abmp(std.fsg* a, std.abl* _Cont)
    {
        *(int*)a = (int)_Cont;
        return a;
    }

    internal static unsafe std.fsm* abmq(std.fsm* a, std.fwl* _Pnode, std.fwo* _Plist)
    {
        ((std.fsm*)a)->_Ptr = _Pnode;
        return a;
    }

    internal static unsafe std.fvz* abmr(std.fvj* a)
    {
        return (std.fvz*)a;
    }

    internal static unsafe std.fwa* abms(std.fvj* a, std.fwa* b, std.fwl* _Where)
    {
        *(int*)b = (int)_Where;
        return b;
    }

    /// <summary>
    /// Prepares the bucket table for one more element. absd receives the element count at offset 8
    /// plus one, and its result is passed to absc.
    /// </summary>
    internal static unsafe void abmt(std.fty* a)
    {
        uint unsignedNewSize = (uint)(*(int*)((nint)a + 8) + 1);
        absc(a, absd(a, unsignedNewSize));
    }

    /// <summary>
    /// Tests whether one more element would push the load above the float at offset 0. That float
    /// is compared with (count at offset 8 + 1) divided by the bucket count at offset 28. For
    /// example, a limit of 1.0 with 8 elements and 8 buckets gives 9 / 8 = 1.125, so the result is
    /// true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abmu(std.fty* a)
    {
        float maxLoadVector;
        uint newSize;

        newSize = (uint)(*(int*)((nint)a + 8) + 1);
        maxLoadVector = *(float*)a;
        bool result = maxLoadVector < (float)newSize / (float)(uint)*(int*)((nint)a + 28);

        return result;
    }

    /// <summary>
    /// Links _Newnode into the node list and keeps its bucket's bounds current. _Newnode's first
    /// word points to _Insert_before and its second word to the node read from _Insert_before+4.
    /// That node's first word and _Insert_before's second word then point to _Newnode. The element
    /// count at offset 8 goes up by one.
    /// </summary>
    internal static unsafe std.fwl* abmw(std.fty* a, uint _Hashval, std.fwl* _Insert_before, std.fwl* _Newnode)
    {
        std.fsm* bucketArray;
        uint bucketIndex;
        std.fwl* nextNode;

        nextNode = (std.fwl*)*(int*)((nint)_Insert_before + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) + 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((nint)_Newnode + 4) = (int)nextNode;
        *(int*)nextNode = (int)_Newnode;
        *(int*)((nint)_Insert_before + 4) = (int)_Newnode;
        // Buckets are 8-byte pairs of node pointers in the array at offset 12. The index is
        // _Hashval masked with the word at offset 24. For example, mask 7 and hash 13 give index
        // 5, at byte 40.
        bucketArray = (std.fsm*)*(int*)((nint)a + 12);
        bucketIndex = (uint)*(int*)((nint)a + 24) & _Hashval;
        int* bucket = (int*)(bucketIndex * 8 + (nint)bucketArray);
        // A bucket whose first slot equals the word at offset 4 of the table counts as empty, and
        // both slots take the new node. Otherwise the first slot moves to the new node if it held
        // _Insert_before, or the second slot does if it held the node read from _Insert_before+4.
        // In any other case both slots stay unchanged.
        if (bucket[0] == *(int*)((nint)a + 4))
        {
            bucket[0] = (int)_Newnode;
            bucket[1] = (int)_Newnode;
        }
        else if (bucket[0] == (int)_Insert_before)
        {
            bucket[0] = (int)_Newnode;
        }
        else if (bucket[1] == (int)nextNode)
        {
            bucket[1] = (int)_Newnode;
        }

        return _Newnode;
    }

    internal static unsafe uint* abmx(uint* _Val)
    {
        return _Val;
    }

    internal static unsafe std.fvb* abmy(std.fwq* a)
    {
        return (std.fvb*)a;
    }

    /// <summary>
    /// Replaces the header with a new one obtained from abrp.
    /// </summary>
    internal static unsafe void abnb(std.fuc* a)
    {
        ((std.fuc*)a)->_Myheader = abrp((std.fvb*)a);
    }

    /// <summary>
    /// Calls tzs only when the count in _Mypair._Myval2 equals 82595524. Any other count returns
    /// with no effect.
    /// </summary>
    internal static unsafe void abnc(std.fuc* a)
    {
        if (((std.fuc*)a)->_Mypair._Myval2 == 82595524)
        {
            tzs();
        }
    }

    internal static unsafe void abnf(std.fug* a, std.fwn* _Ptr)
    {
        ((std.fug*)a)->_Mynode = _Ptr;
    }

    internal static unsafe std.fwn* abng(std.fug* a)
    {
        return ((std.fug*)a)->_Mynode;
    }

    /// <summary>
    /// True when the stored node pointer refers back to the object itself.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abnh(std.fug* a)
    {
        bool result = (nint)((std.fug*)a)->_Mynode == (nint)a;
        return result;
    }

    /// <summary>
    /// True only when no node is set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abni(std.fug* a)
    {
        bool result = ((std.fug*)a)->_Mynode == null;
        return result;
    }

    /// <summary>
    /// Inverts the null test, so the result is true when _Ptr is set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abnj(std.fwf* a)
    {
        bool result = ((std.fwf*)a)->_Ptr == null;
        result = !result;
        return result;
    }

    internal static unsafe void abnl(std.fwf* a)
    {
        abss((std.fvl*)a);
    }

    internal static unsafe std.fwi* abnn(std.fuj* a)
    {
        return (std.fwi*)a;
    }

    /// <summary>
    /// Passes _Count 40-byte RaycastHit elements to kzo. For example, 3 elements means 120 bytes.
    /// </summary>
    internal static unsafe void abno(std.fwi* a, viz.RaycastHit* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 40u);
    }

    internal static unsafe std.fvd* abnp(std.fve* a)
    {
        return (std.fvd*)a;
    }

    internal static unsafe std.fvo* abnq(std.fvo* a)
    {
        ((std.fvo*)a)->_Myfirst = 0;
        ((std.fvo*)a)->_Mylast = 0;
        ((std.fvo*)a)->_Myend = 0;
        return a;
    }

    /// <summary>
    /// Same as abno for 12-byte elements: _Count * 12 bytes.
    /// </summary>
    internal static unsafe void abnr(std.fvd* a, std.ahp* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 12u);
    }

    internal static unsafe std.fvd* abns(std.fvd* a)
    {
        return a;
    }

    internal static unsafe std.fvf* abnt(std.fvg* a)
    {
        return (std.fvf*)a;
    }

    /// <summary>
    /// Stores the three pointers in order: first, last, end.
    /// </summary>
    internal static unsafe std.fwr* abnu(std.fwr* a, viz.EntityModification* _First, viz.EntityModification* _Last, viz.EntityModification* _End)
    {
        *(int*)a = (int)_First;
        *((int*)a + 1) = (int)_Last;
        *((int*)a + 2) = (int)_End;
        return a;
    }

    /// <summary>
    /// Resets first, last and end to zero.
    /// </summary>
    internal static unsafe std.fwr* abnu(std.fwr* a)
    {
        ((std.fwr*)a)->_First = 0;
        ((std.fwr*)a)->_Last = 0;
        ((std.fwr*)a)->_End = 0;
        return a;
    }

    /// <summary>
    /// Passes _Count * 16 bytes of EntityModification storage to kzo.
    /// </summary>
    internal static unsafe void abnv(std.fvf* a, viz.EntityModification* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 16u);
    }

    internal static unsafe std.fvf* abjj(std.fvf* a)
    {
        return a;
    }

    internal static unsafe std.fvi* abnw(std.fvh* a)
    {
        return (std.fvi*)a;
    }

    /// <summary>
    /// Zeroes the three words of a.
    /// </summary>
    internal static unsafe std.fws* abnx(std.fws* a)
    {
        *(int*)a = 0;
        *((int*)a + 1) = 0;
        *((int*)a + 2) = 0;
        return a;
    }

    /// <summary>
    /// Passes _Count * 16 bytes of NodeModification storage to kzo.
    /// </summary>
    internal static unsafe void abny(std.fvi* a, viz.NodeModification* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 16u);
    }

    internal static unsafe std.fvi* abnz(std.fvi* a)
    {
        return a;
    }

    /// <summary>
    /// Calls zws with the held pointer only when it is non-zero.
    /// </summary>
    internal static unsafe void aboa(std.fwt* a)
    {
        if (*(int*)a != 0)
        {
            zws((std.ahu*)*(int*)a);
        }
    }

    /// <summary>
    /// Calls spi with the held value only when it is non-zero.
    /// </summary>
    internal static unsafe void abob(std.fwu* a)
    {
        if (*(int*)a != 0)
        {
            spi(*(int*)a);
        }
    }

    /// <summary>
    /// Reserves room for _Newcapacity 40-byte NodeAttributeQueryCondition elements. Counts above
    /// 0x6666666 first call zxr; 0x6666666 * 40 is 0xFFFFFFF0. The block from zyi becomes both
    /// first and last, since no elements exist yet. The end is placed _Newcapacity * 40 bytes on,
    /// so 3 gives p + 120.
    /// </summary>
    internal static unsafe void aboc(std.ahu* a, uint _Newcapacity)
    {
        viz.NodeAttributeQueryCondition* p;

        if (_Newcapacity > 0x6666666)
            zxr();
        p = zyi((std.aib*)a, _Newcapacity);
        *(int*)a = (int)p;
        *((int*)a + 1) = (int)p;
        *((int*)a + 2) = (int)((int)_Newcapacity * 40 + (nint)p);
    }

    /// <summary>
    /// Same reservation for 24-byte elements. The guard is 0xAAAAAAA (times 24 also 0xFFFFFFF0) and
    /// calls sph, and srn supplies the block. For example, 2 elements puts the end at p + 48.
    /// </summary>
    internal static unsafe void abod(std.chk* a, uint _Newcapacity)
    {
        std.abl* p;

        if (_Newcapacity > 0xAAAAAAA)
            sph();
        p = srn((std.chp*)a, _Newcapacity);
        *(int*)a = (int)p;
        *((int*)a + 1) = (int)p;
        *((int*)a + 2) = (int)((int)_Newcapacity * 24 + (nint)p);
    }

    /// <summary>
    /// Euclidean length of the three doubles at offsets 0, 8 and 16. For example, (3, 4, 0) gives
    /// sqrt(9 + 16 + 0) = 5.
    /// </summary>
    internal static unsafe double aboe(viz.qz* a)
    {
        double y;
        double x;
        double z;

        y = *(double*)((nint)a + 8);
        x = *(double*)a;
        z = *(double*)((nint)a + 16);
        return System.Math.Sqrt(y * y + x * x + z * z);
    }

    internal static unsafe std.fwn* aboi(std.fwn* a)
    {
        return a;
    }

    /// <summary>
    /// Hands the 52-byte node held at offset 4 to kzo when one is present.
    /// </summary>
    internal static unsafe void aboj(std.fwv* a)
    {
        if (*(int*)((nint)a + 4) != 0)
        {
            kzo((void*)*(int*)((nint)a + 4), 52u);
        }
    }

    internal static unsafe std.fwa* abok(std.fwa* a, std.fwl* A_0, std.fwo* A_1)
    {
        *(int*)a = (int)A_0;
        return a;
    }

    internal static unsafe std.fww* abol(std.fww* a, std.fwl* A_0, std.fwo* A_1)
    {
        *(int*)a = (int)A_0;
        return a;
    }

    /// <summary>
    /// Clears the next-node link and the stored value.
    /// </summary>
    internal static unsafe std.fwq* aboo(std.fwq* a, std._Zero_then_variadic_args_t A_0)
    {
        ((std.fwq*)a)->_Nextnode = 0;
        ((std.fwq*)a)->_Mypair._Myval2 = 0;
        return a;
    }

    internal static unsafe std.cnr* aboq(std.cnr* a, viz.ko.__l2.ciq* _Arg)
    {
        return a;
    }

    internal static unsafe std.fsg* abot(std.fsg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns true when the two keys differ and false when they are equal. a is not consulted.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abov(std.fvw* a, uint* _Keyval1, uint* _Keyval2)
    {
        bool result = *_Keyval1 != *_Keyval2;
        return result;
    }

    internal static unsafe void abow(std.fvz* adjacent, uint* _Ptr, uint* a)
    {
        *_Ptr = *a;
    }

    internal static unsafe std.fwa* abox(std.fwa* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange: writes *_New_val into *_Val and returns the previous node pointer.
    /// </summary>
    internal static unsafe std.fuu* aboy(std.fuu** _Val, std.fuu** _New_val)
    {
        int currentFragment;

        currentFragment = *(int*)_Val;
        *_Val = *_New_val;
        return (std.fuu*)currentFragment;
    }

    internal static unsafe void abpa(std.fuu** _Obj)
    {
    }

    internal static unsafe uint* abpb(std.ftb* _Val)
    {
        return (uint*)_Val;
    }

    internal static unsafe std.ftb* abpc(std.ftb* _Val)
    {
        return _Val;
    }

    internal static unsafe void abpe(std.fuu** _Obj, std.fuu** a)
    {
        *_Obj = *a;
    }

    internal static unsafe std.fuu** abpf(std.fuu** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fuu** abpg(std.fuu** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the first word of a into _Obj. abeq then builds the NodeModification vector at offset
    /// 4 of _Obj from the one at offset 4 of a.
    /// </summary>
    internal static unsafe void abph(viz.EntityModification* _Obj, viz.EntityModification* a)
    {
        *(int*)_Obj = *(int*)a;
        abeq((std.fuq*)((nint)_Obj + 4), (std.fuq*)((nint)a + 4));
    }

    /// <summary>
    /// Dereferences the count and passes it by value to abxq, which supplies the storage.
    /// </summary>
    internal static unsafe viz.EntityModification* abpi(std.fvf* _Al, uint* _Count)
    {
        return abxq(_Al, *_Count);
    }

    internal static unsafe viz.EntityModification* abpj(viz.EntityModification* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Builds an element the same way as abph; the allocator argument is not used.
    /// </summary>
    internal static unsafe void abpk(std.fvf* adjacent, viz.EntityModification* _Ptr, viz.EntityModification* a)
    {
        *(int*)_Ptr = *(int*)a;
        abeq((std.fuq*)((nint)_Ptr + 4), (std.fuq*)((nint)a + 4));
    }

    internal static unsafe viz.EntityModification* abpl(viz.EntityModification** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Builds the NodeModification at _Obj from a through aazv.
    /// </summary>
    internal static unsafe void abpn(viz.NodeModification* _Obj, viz.NodeModification* a)
    {
        aazv(_Obj, a);
    }

    /// <summary>
    /// Dereferences the count and passes it to abxr.
    /// </summary>
    internal static unsafe viz.NodeModification* abpo(std.fvi* _Al, uint* _Count)
    {
        return abxr(_Al, *_Count);
    }

    internal static unsafe viz.NodeModification* abpp(viz.NodeModification* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void abpq(std.fvi* adjacent, viz.NodeModification* _Ptr, viz.NodeModification* a)
    {
        aazv(_Ptr, a);
    }

    internal static unsafe viz.NodeModification* abpr(viz.NodeModification** _It)
    {
        return *_It;
    }

    internal static unsafe viz.NodeAttributeQueryCondition** abpt(viz.NodeAttributeQueryCondition** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Constructs a NodeAttributeQueryCondition from b at the last pointer (offset 4) through zxx,
    /// then advances that pointer 40 bytes. No capacity check is made here.
    /// </summary>
    internal static unsafe void abpu(std.emz* a, viz.NodeAttributeQueryCondition* b)
    {
        zxx(*(viz.NodeAttributeQueryCondition**)((nint)a + 4), b);
        *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 40;
    }

    internal static unsafe std.abl** abpv(std.abl** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Constructs a 24-byte element from b at the second word through lbr, then advances that word
    /// by 24.
    /// </summary>
    internal static unsafe void abpw(std.cib* a, std.abl* b)
    {
        lbr(*((std.abl**)a + 1), b);
        *((int*)a + 1) = *((int*)a + 1) + 24;
    }

    internal static unsafe void abpx(viz.Entity** _Obj, viz.Entity** a)
    {
        *(int*)_Obj = *(int*)a;
    }

    internal static unsafe viz.Entity** abpy(viz.Entity*** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest through abuo and returns the end of the destination range.
    /// The byte span is turned into a count of 4-byte pointers and scaled back. For example, 12
    /// bytes is 3 pointers, giving _Dest + 12.
    /// </summary>
    internal static unsafe viz.Entity** abpz(viz.Entity** _First, viz.Entity** _Last, viz.Entity** _Dest, std.csu* _Al)
    {
        abuo(_First, _Last, _Dest);
        return (viz.Entity**)((char*)_Dest + ((char*)_Last - (char*)_First >> 2) * 4);
    }

    internal static unsafe std.cvv* abqm(std.cvv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves the bytes between _First and _Last with memmove, so overlapping ranges are handled,
    /// and returns _Dest advanced by that byte count. An empty range copies nothing and returns
    /// _Dest.
    /// </summary>
    internal static unsafe char* abqn(char* _First, char* _Last, char* _Dest)
    {
        uint byteCount;

        byteCount = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (char*)((nint)_Dest + (int)byteCount);
    }

    /// <summary>
    /// True when the first 16-bit unit at _Val is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool abqo(char* _Val)
    {
        bool result = *(ushort*)_Val == 0;
        return result;
    }

    /// <summary>
    /// Same FNV-1a hash as abjt, applied to the four bytes of a NodeEventType.
    /// </summary>
    internal static unsafe uint abqq(std.fxc* a, viz.NodeEventType* _Keyval)
    {
        return ((((*((byte*)_Keyval) ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe viz.NodeEventType* abqs(viz.NodeEventType* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the event type pointer b in the first word of a.
    /// </summary>
    internal static unsafe std.fxe* abqt(std.fxe* a, viz.NodeEventType* b)
    {
        *(int*)a = (int)b;
        return a;
    }

    internal static unsafe viz.NodeEventType* abqv(std.fxi* _Val)
    {
        return (viz.NodeEventType*)_Val;
    }

    /// <summary>
    /// Builds a pointer-plus-flag pair with the same layout as abkc.
    /// </summary>
    internal static unsafe std.fwh* abqw(std.fwh* a, std.fxj** _Val1, bool* _Val2)
    {
        *(int*)a = *(int*)_Val1;
        *((byte*)a + 4) = *(byte*)_Val2;
        return a;
    }
}
