internal partial class Module1
{
    /// <summary>
    /// Move-constructs the three-word buffer record at self from _Right. The words are the first,
    /// last and end element pointers. Each word of _Right is read and then zeroed, so only self
    /// refers to the buffer afterwards, and freeing _Right later (see myb) finds a zero first
    /// pointer and does nothing.
    /// </summary>
    internal static unsafe std.akh* muc(std.akh* self, std.akh* _Right)
    {
        viz.Decal** first;
        viz.Decal** last;
        viz.Decal** end = (viz.Decal**)(*(int*)((nint)_Right + 8));
        *(int*)((nint)_Right + 8) = 0;
        last = (viz.Decal**)(*(int*)((nint)_Right + 4));
        *(int*)((nint)_Right + 4) = 0;
        first = (viz.Decal**)(*(int*)_Right);
        *(int*)_Right = 0;
        *(int*)self = (int)first;
        *(int*)((nint)self + 4) = (int)last;
        *(int*)((nint)self + 8) = (int)end;
        return self;
    }

    /// <summary>
    /// Default state of the record: first, last and end all zero. myb and nex treat a zero first
    /// pointer as "no buffer to free".
    /// </summary>
    internal static unsafe std.akh* muc(std.akh* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Writes the constant 9 into result whatever self holds, and returns result.
    /// </summary>
    internal static unsafe viz.als* mud(viz.als* self, viz.als* result)
    {
        *(int*)result = 9;
        return result;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool muf(viz.als* self, viz.als* other)
    {
        return ((*(int*)self != *(int*)other) ? true : false);
    }

    /// <summary>
    /// The first word of the value is read directly as the event type, with no range check.
    /// </summary>
    internal static unsafe viz.DecalEventType mug(viz.als* self)
    {
        return (viz.DecalEventType)(*(int*)self);
    }

    internal static unsafe viz.als* mui(viz.als* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Delegates entirely to myc.
    /// </summary>
    internal static unsafe void muj(std.alt* self)
    {
        myc(self);
    }

    /// <summary>
    /// Empty state for a two-word pair. The move overload of mum further down leaves its source in
    /// this same all-zero state.
    /// </summary>
    internal static unsafe std.alf* mum(std.alf* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Same two-word zeroing as mum, for a different pair type; the two-word resets in mun through
    /// mut all follow this pattern.
    /// </summary>
    internal static unsafe std.alw* mun(std.alw* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.alg* muo(std.alg* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.alz* mup(std.alz* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.alh* muq(std.alh* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ama* mur(std.ama* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ali* mus(std.ali* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.amb* mut(std.amb* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Stores only the node pointer as the iterator's single word; the list argument does not
    /// affect the result.
    /// </summary>
    internal static unsafe std.akk* mrh(std.akk* self, std.alx* node, std.aly* list)
    {
        *(int*)self = (int)node;
        return self;
    }

    /// <summary>
    /// Returns self unchanged; no fields are written.
    /// </summary>
    internal static unsafe std.ald* muu(std.ald* self, viz.kn.__l2.aki* _This_arg)
    {
        return self;
    }

    /// <summary>
    /// Identity helpers like this one return the pointer they receive, so callers can chain them
    /// without any copy or conversion.
    /// </summary>
    internal static unsafe std.akw* muv(std.akw* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ale* muw(std.ale* self, viz.kn.__l2.akl* _This_arg)
    {
        return self;
    }

    internal static unsafe viz.DecalManager** mux(viz.DecalManager** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.abl* muy(std.abl* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.rc* muz(viz.rc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.CreateDecalInteractivelyCommand* mvb(viz.CreateDecalInteractivelyCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.Image* mve(viz.Image* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.akh* mvg(std.akh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.DeleteDecalCommand* mvi(viz.DeleteDecalCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.SetDecalVisibilityCommand* mvm(viz.SetDecalVisibilityCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.CreateDecalDirectlyCommand* mvq(viz.CreateDecalDirectlyCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ranges.akm._Iterator* mvy(std.ranges.akm._Iterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.aks* mvz(std.ranges.aks* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ranges.akm* mwa(std.ranges.akm* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns self without writing to it; value is not stored here.
    /// </summary>
    internal static unsafe std.ranges.alj* mwb(std.ranges.alj* self, std.in_place_t __unnamed000, viz.kn.__l2.akl* value)
    {
        return self;
    }

    internal static unsafe std.akk* mwc(std.akk* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The single word of the result is the raw address of _Val.
    /// </summary>
    internal static unsafe std.ako* mwd(std.ako* self, viz.kn.__l2.aki* _Val)
    {
        *(int*)self = (int)_Val;
        return self;
    }

    /// <summary>
    /// Copies the node pointer out of the iterator _It; mwg, mwl and mwm do the same word copy.
    /// </summary>
    internal static unsafe std.akp* mwf(std.akp* self, std.akk* _It)
    {
        *(int*)self = (*(int*)_It);
        return self;
    }

    internal static unsafe std.akp* mwg(std.akp* self, std.akk* _Se)
    {
        *(int*)self = (*(int*)_Se);
        return self;
    }

    internal static unsafe std.ranges.akm* mwj(std.ranges.akm* _Val)
    {
        return _Val;
    }

    internal static unsafe std.akp* mwl(std.akp* self, std.akk* _It)
    {
        *(int*)self = (*(int*)_It);
        return self;
    }

    internal static unsafe std.akp* mwm(std.akp* self, std.akk* _Se)
    {
        *(int*)self = (*(int*)_Se);
        return self;
    }

    internal static unsafe std.ranges.akj* mwo(std.ranges.akj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.kn.__l2.aki* mwp(viz.kn.__l2.aki* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.amk* mwq(std.ranges.amk* self, std.in_place_t __unnamed000, viz.kn.__l2.aki* value)
    {
        return self;
    }

    internal static unsafe std.aly* mwr(std.aly* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.Decal** mws(viz.Decal** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe viz.Decal** mwt(viz.Decal** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Chooses between two paths by comparing the last and end words. When they differ, spare
    /// capacity remains and mzl handles the value. When they are equal the buffer is full, and mzm
    /// is given the current last pointer as position so the element lands after the existing ones.
    /// </summary>
    internal static unsafe viz.Decal** mwu(std.akh* self, viz.Decal** value)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            return mzl(self, value);
        }
        int last = *(int*)((nint)self + 4);
        return mzm(self, (viz.Decal**)last, value);
    }

    internal static unsafe std.aml* mwv(std.aml* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange: writes *_New_val into *_Val and returns the value that was there before the write.
    /// </summary>
    internal static unsafe viz.Decal** mww(viz.Decal*** _Val, void** _New_val)
    {
        int previous;
        previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (viz.Decal**)previous;
    }

    /// <summary>
    /// Builds the three-word record from the values behind first, last and end. The pointed-to
    /// variables themselves are not cleared.
    /// </summary>
    internal static unsafe std.amm* mwx(std.amm* self, std._One_then_variadic_args_t __unnamed000, std.aml* _Val1, viz.Decal*** first, viz.Decal*** last, viz.Decal*** end)
    {
        *(int*)self = (*(int*)first);
        *(int*)((nint)self + 4) = (*(int*)last);
        *(int*)((nint)self + 8) = (*(int*)end);
        return self;
    }

    /// <summary>
    /// The zero-argument form leaves all three words zero, matching the empty state used by myb.
    /// </summary>
    internal static unsafe std.amm* mwz(std.amm* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Move-assigns a two-word pair. Self's second word is cleared first, then both words are
    /// copied from _Right, and _Right is zeroed so only self keeps them. muq, muo and mum below
    /// repeat this sequence for other pair types.
    /// </summary>
    internal static unsafe std.ali* mus(std.ali* self, std.ali* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    internal static unsafe std.alh* muq(std.alh* self, std.alh* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    internal static unsafe std.alg* muo(std.alg* self, std.alg* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    internal static unsafe std.alf* mum(std.alf* self, std.alf* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool mtc(std.ranges.akm._Iterator* _Left, std.ranges.akm._Iterator* _Right)
    {
        return ((*(int*)_Left == *(int*)_Right) ? true : false);
    }

    internal static unsafe viz.kn.__l2.aki* mxq(std.ranges.amk* self)
    {
        return ((viz.kn.__l2.aki*)self);
    }

    /// <summary>
    /// Same layout as mrh: the iterator is just the node pointer, and the list pointer is not kept.
    /// </summary>
    internal static unsafe std.akp* mtr(std.akp* self, std.alx* _Pnode, std.aly* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Returns the address 8 bytes past the node. The node's first two words are its next and
    /// previous links, as nen writes them, so the stored value begins at offset 8.
    /// </summary>
    internal static unsafe std.akx* mxu(std.akk* self)
    {
        return (std.akx*)(*(int*)self + 8);
    }

    /// <summary>
    /// The word at offset 36 is the pointer that nbd tests for zero; clearing it puts the object in
    /// the state nbd reports as true.
    /// </summary>
    internal static unsafe std.alp* mxw(std.alp* self)
    {
        *(int*)((nint)self + 36) = 0;
        return self;
    }

    internal static unsafe std.aml* mya(std.akh* self)
    {
        return ((std.aml*)self);
    }

    /// <summary>
    /// Frees the buffer when one is held. The byte count is end minus first with the low two bits
    /// cleared, which is the capacity times 4. For example, first 0x1000 and end 0x1010 free 16
    /// bytes. All three words are then zeroed, so a second call skips the free.
    /// </summary>
    internal static unsafe void myb(std.akh* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2 << 2));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Overload that copies the event type value from *value into the first word.
    /// </summary>
    internal static unsafe viz.als* mui(viz.als* self, viz.DecalEventType* value)
    {
        *(int*)self = *(int*)value;
        return self;
    }

    /// <summary>
    /// Clears the offset-36 pointer for this type; nbo then reports true.
    /// </summary>
    internal static unsafe std.alt* myd(std.alt* self)
    {
        *(int*)((nint)self + 36) = 0;
        return self;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.aml* myl(std.aml* self, std.aml* other)
    {
        return self;
    }

    internal static unsafe std.ald* mym(std.ald* self, std._Exact_args_t __unnamed000, viz.kn.__l2.aki* _This_arg)
    {
        return self;
    }

    internal static unsafe std.ale* myn(std.ale* self, std._Exact_args_t __unnamed000, viz.kn.__l2.akl* _This_arg)
    {
        return self;
    }

    /// <summary>
    /// Reads the manager pointer out of *manager and calls ajyv on _Obj with it and the decal list;
    /// nothing is returned.
    /// </summary>
    internal static unsafe void mys(viz.DeleteDecalCommand* _Obj, viz.DecalManager** manager, std.akh* decals)
    {
        ajyv(_Obj, (viz.DecalManager*)(*(int*)manager), decals);
        return;
    }

    /// <summary>
    /// The flag is read as a byte and any nonzero byte counts as true before it is passed to ajyu.
    /// </summary>
    internal static unsafe void myv(viz.SetDecalVisibilityCommand* _Obj, viz.DecalManager** manager, std.akh* decals, bool* visible)
    {
        ajyu(_Obj, (viz.DecalManager*)(*(int*)manager), decals, *(byte*)visible != 0);
        return;
    }

    /// <summary>
    /// Both floats are read out of their pointers before ajyt is called, so ajyt receives the
    /// values and not the addresses.
    /// </summary>
    internal static unsafe void mzb(viz.CreateDecalDirectlyCommand* _Obj, viz.DecalManager** manager, viz.Image* image, float* width, float* height, viz.qn* firstVector, viz.qn* secondVector, viz.qn* thirdVector)
    {
        float widthValue;
        float heightValue;
        heightValue = *height;
        widthValue = *width;
        ajyt(_Obj, (viz.DecalManager*)(*(int*)manager), image, widthValue, heightValue, firstVector, secondVector, thirdVector);
        return;
    }

    internal static unsafe std.ako* mzg(std.ako* self, viz.kn.__l2.aki* _Val)
    {
        *(int*)self = (int)_Val;
        return self;
    }

    /// <summary>
    /// Does nothing over the range; pointer elements need no per-element teardown in this code.
    /// </summary>
    internal static unsafe void mzh(std.akk* _First, std.akk* _Last)
    {
        return;
    }

    internal static unsafe std.akp* mzj(std.akp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.aml* mzn(std.aml* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.Decal*** mzo(viz.Decal*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ali* mzt(std.ali* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Move: copies both words from _Right and zeroes _Right. Unlike mus, self's old contents are
    /// overwritten without first clearing self's second word. mzw, mzy and naa repeat this for
    /// other types.
    /// </summary>
    internal static unsafe void mzu(std.amb* self, std.amb* _Right)
    {
        *(int*)self = (*(int*)_Right);
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe std.alh* mzv(std.alh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void mzw(std.ama* self, std.ama* _Right)
    {
        *(int*)self = (*(int*)_Right);
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe std.alg* mzx(std.alg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void mzy(std.alz* self, std.alz* _Right)
    {
        *(int*)self = (*(int*)_Right);
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe std.alf* mzz(std.alf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void naa(std.alw* self, std.alw* _Right)
    {
        *(int*)self = (*(int*)_Right);
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// The first word of the handle is returned as the node pointer.
    /// </summary>
    internal static unsafe eventpp.internal_.alc.Node* nab(std.amv* self)
    {
        return (eventpp.internal_.alc.Node*)(*(int*)self);
    }

    internal static unsafe void nae(viz.Decal** _First, viz.Decal** _Last, std.aml* _Al)
    {
        return;
    }

    internal static unsafe eventpp.internal_.ala.Node* naf(std.amy* self)
    {
        return (eventpp.internal_.ala.Node*)(*(int*)self);
    }

    /// <summary>
    /// Frees the 8-byte object only when _Dealloc is true; with false nothing happens.
    /// </summary>
    internal static unsafe void nai(std.amu* self, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)self, 8u);
            return;
        }
    }

    /// <summary>
    /// Returns the address of the part that starts 4 bytes into the object.
    /// </summary>
    internal static unsafe void* naj(std.amu* self)
    {
        return ((void*)((nint)self + 4));
    }

    /// <summary>
    /// Same rule as nai: the 8-byte block is released only when _Dealloc is set.
    /// </summary>
    internal static unsafe void nao(std.amt* self, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)self, 8u);
            return;
        }
    }

    internal static unsafe void* nap(std.amt* self)
    {
        return ((void*)((nint)self + 4));
    }

    /// <summary>
    /// Copies the node word from self into result and returns result.
    /// </summary>
    internal static unsafe std.akp* nay(std.akk* self, std.akp* result)
    {
        *(int*)result = (*(int*)self);
        return result;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool naz(std.akk* self, std.akk* _Right)
    {
        return ((*(int*)self == *(int*)_Right) ? true : false);
    }

    /// <summary>
    /// Offset 36 holds a pointer. nbb reads it, nbc tests whether it points back at self, and nbd
    /// tests whether it is zero.
    /// </summary>
    internal static unsafe void nba(std.alp* self, std.anb* _Ptr)
    {
        *(int*)((nint)self + 36) = (int)_Ptr;
    }

    internal static unsafe std.anb* nbb(std.alp* self)
    {
        return (std.anb*)(*(int*)((nint)self + 36));
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nbc(std.alp* self)
    {
        // True when the stored pointer equals the object's own address, which is a different case
        // from a zero pointer (nbd).
        return ((*(int*)((nint)self + 36) == (nint)self) ? true : false);
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nbd(std.alp* self)
    {
        return ((*(int*)((nint)self + 36) == 0) ? true : false);
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nbe(std.amv* self)
    {
        return (((*(int*)self != 0) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Hands the object to neo, viewed as the type neo takes.
    /// </summary>
    internal static unsafe void nbg(std.amv* self)
    {
        neo((std.amn*)self);
    }

    internal static unsafe std.aml* nbi(std.amm* self)
    {
        return ((std.aml*)self);
    }

    /// <summary>
    /// Stores the three element pointers as given. No check is made that first ≤ last ≤ end.
    /// </summary>
    internal static unsafe std.ane* nbj(std.ane* self, viz.Decal** _First, viz.Decal** _Last, viz.Decal** _End)
    {
        *(int*)self = (int)_First;
        *(int*)((nint)self + 4) = (int)_Last;
        *(int*)((nint)self + 8) = (int)_End;
        return self;
    }

    internal static unsafe std.ane* nbj(std.ane* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Frees _Count elements of 4 bytes each; for example, 10 elements release 40 bytes through
    /// kzo.
    /// </summary>
    internal static unsafe void nbk(std.aml* self, viz.Decal** _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static unsafe std.aml* myl(std.aml* self)
    {
        return self;
    }

    /// <summary>
    /// Setter for the offset-36 pointer of this type. nbm reads it, nbn checks for self and nbo
    /// checks for zero, as with nba through nbd.
    /// </summary>
    internal static unsafe void nbl(std.alt* self, std.anc* _Ptr)
    {
        *(int*)((nint)self + 36) = (int)_Ptr;
    }

    internal static unsafe std.anc* nbm(std.alt* self)
    {
        return (std.anc*)(*(int*)((nint)self + 36));
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nbn(std.alt* self)
    {
        return ((*(int*)((nint)self + 36) == (nint)self) ? true : false);
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nbo(std.alt* self)
    {
        return ((*(int*)((nint)self + 36) == 0) ? true : false);
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nbp(std.amy* self)
    {
        // True when the first word is nonzero.
        return (((*(int*)self != 0) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Hands the object to nfh, viewed as the type nfh takes.
    /// </summary>
    internal static unsafe void nbr(std.amy* self)
    {
        nfh((std.amq*)self);
    }

    /// <summary>
    /// Copy-assigns an image. The first five words, offsets 0 to 16, are copied word by word, and
    /// the part starting at offset 20 is handed to aljs, so that part is copied by aljs rather than
    /// by a raw word copy.
    /// </summary>
    internal static unsafe viz.Image* nbt(viz.Image* self, viz.Image* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        *(int*)((nint)self + 12) = *(int*)((nint)other + 12);
        *(int*)((nint)self + 16) = *(int*)((nint)other + 16);
        aljs((std.vd*)((nint)self + 20), (std.vd*)((nint)other + 20));
        return self;
    }

    internal static unsafe std.anc* nbu(std.anc* self)
    {
        return self;
    }

    internal static unsafe std.anb* nbv(std.anb* self)
    {
        return self;
    }

    /// <summary>
    /// Returns _Arg1 unchanged; _Obj plays no part in the result.
    /// </summary>
    internal static unsafe std.akx* nbw(std.identity* _Obj, std.akx* _Arg1)
    {
        return _Arg1;
    }

    internal static unsafe std.anf* nce(std.anf* self, viz.kn.__l2.aki* _Arg)
    {
        return self;
    }

    internal static unsafe std.ang* ncf(std.ang* self, viz.kn.__l2.akl* _Arg)
    {
        return self;
    }

    /// <summary>
    /// Variant of mys that also returns the pointer that ajyv gives back.
    /// </summary>
    internal static unsafe viz.DeleteDecalCommand* ncj(viz.DeleteDecalCommand* _Location, viz.DecalManager** manager, std.akh* decals)
    {
        viz.DecalManager* decalManager;
        decalManager = (viz.DecalManager*)(*(int*)manager);
        return ajyv(_Location, decalManager, decals);
    }

    /// <summary>
    /// Variant of myv that also returns ajyu's result; the flag byte is read before the manager
    /// pointer, which does not change the outcome.
    /// </summary>
    internal static unsafe viz.SetDecalVisibilityCommand* ncl(viz.SetDecalVisibilityCommand* _Location, viz.DecalManager** manager, std.akh* decals, bool* visible)
    {
        viz.DecalManager* decalManager;
        byte visibleValue;
        visibleValue = *(byte*)visible;
        decalManager = (viz.DecalManager*)(*(int*)manager);
        return ajyu(_Location, decalManager, decals, visibleValue != 0);
    }

    /// <summary>
    /// Variant of mzb that returns ajyt's result, again passing the float values rather than their
    /// addresses.
    /// </summary>
    internal static unsafe viz.CreateDecalDirectlyCommand* ncp(viz.CreateDecalDirectlyCommand* _Location, viz.DecalManager** manager, viz.Image* image, float* width, float* height, viz.qn* firstVector, viz.qn* secondVector, viz.qn* thirdVector)
    {
        viz.DecalManager* decalManager;
        float widthValue;
        float heightValue;
        heightValue = *height;
        widthValue = *width;
        decalManager = (viz.DecalManager*)(*(int*)manager);
        return ajyt(_Location, decalManager, image, widthValue, heightValue, firstVector, secondVector, thirdVector);
    }

    internal static unsafe viz.kn.__l2.aki* ncq(viz.kn.__l2.aki* _Val)
    {
        return _Val;
    }

    internal static unsafe std.akp* ncr(std.akp* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one decal pointer from *value into *_Obj.
    /// </summary>
    internal static unsafe void ncs(viz.Decal** _Obj, viz.Decal** value)
    {
        *(int*)_Obj = (*(int*)value);
        return;
    }

    /// <summary>
    /// The count is read through the pointer and passed by value to nih, which supplies the
    /// returned block.
    /// </summary>
    internal static unsafe viz.Decal** nct(std.aml* _Al, uint* _Count)
    {
        return nih(_Al, (uint)(*(int*)_Count));
    }

    internal static unsafe viz.Decal** ncu(viz.Decal** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Stores the decal pointer; the allocator argument is not consulted.
    /// </summary>
    internal static unsafe void ncv(std.aml* __unnamed000, viz.Decal** _Ptr, viz.Decal** value)
    {
        *(int*)_Ptr = (*(int*)value);
        return;
    }

    /// <summary>
    /// Dereferences the pointer-to-pointer and returns the element address it holds.
    /// </summary>
    internal static unsafe viz.Decal** ncw(viz.Decal*** _It)
    {
        return (viz.Decal**)(*(int*)_It);
    }

    /// <summary>
    /// Copies the range with nfy, then returns the destination just past the last copied element.
    /// For example, First 0x100, Last 0x10C and Dest 0x200 give 3 elements and a return value of
    /// 0x20C.
    /// </summary>
    internal static unsafe viz.Decal** ncx(viz.Decal** _First, viz.Decal** _Last, viz.Decal** _Dest, std.aml* _Al)
    {
        nfy(_First, _Last, _Dest);
        return (viz.Decal**)(((((nint)_Last) - ((nint)_First)) >> 2) * 4 + (nint)_Dest);
    }

    /// <summary>
    /// FNV-1a hash over the 4 bytes of the key in memory order. It starts from the offset basis,
    /// and for each byte it XORs the byte in and then multiplies by the FNV prime, with 32-bit
    /// wraparound.
    /// </summary>
    internal static unsafe uint ncy(std.ani* self, viz.DecalEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 0X811C9DC5u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe viz.DecalEventType* nda(viz.DecalEventType* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The key is kept as an address, not a copy, so it must outlive this object.
    /// </summary>
    internal static unsafe std.ank* ndb(std.ank* self, viz.DecalEventType* key)
    {
        *(int*)self = (int)key;
        return self;
    }

    internal static unsafe viz.DecalEventType* ndd(std.ano* _Val)
    {
        return ((viz.DecalEventType*)_Val);
    }

    /// <summary>
    /// Builds a pair of a node pointer, first word, and a one-byte flag at offset 4. ndf, ndm and
    /// ndn fill the same layout.
    /// </summary>
    internal static unsafe std.amx* nde(std.amx* self, std.anp** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static unsafe std.amx* ndf(std.amx* self, std.anp** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    /// <summary>
    /// Same FNV-1a computation as ncy, applied to a file event type key.
    /// </summary>
    internal static unsafe uint ndg(std.anq* self, viz.FileEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 0X811C9DC5u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe viz.FileEventType* ndi(viz.FileEventType* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ans* ndj(std.ans* self, viz.FileEventType* key)
    {
        *(int*)self = (int)key;
        return self;
    }

    internal static unsafe viz.FileEventType* ndl(std.anw* _Val)
    {
        return ((viz.FileEventType*)_Val);
    }

    internal static unsafe std.ana* ndm(std.ana* self, std.anx** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static unsafe std.ana* ndn(std.ana* self, std.anx** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    /// <summary>
    /// Frees a block. Requests of 4096 bytes or more get extra handling. 35 is added to the size,
    /// the word just below _Ptr is read as the block's real start, and the gap from that start to
    /// _Ptr, minus the 4-byte slot, must be at most 31. Larger gaps stop the process through
    /// _invoke_watson. For example, _Ptr 0x1020 with a stored start of 0x1008 gives a gap of 20, so
    /// 0x1008 is freed. Smaller requests are freed at _Ptr as given.
    /// </summary>
    internal static unsafe void ndo(void* _Ptr, uint _Bytes)
    {
        if (_Bytes >= 4096u)
        {
            _Bytes += 35u;
            uint actualAddress;
            actualAddress = (uint)(*(int*)((nint)_Ptr - 4));
            if ((nuint)((nint)_Ptr - (int)actualAddress - 4) > unchecked((nuint)0X0000001f))
            {
                _invoke_watson((char*)0L, (char*)0L, (char*)0L, 0u, 0u);
            }
            else
            {
                _Ptr = (void*)actualAddress;
            }
        }
        delete(_Ptr, _Bytes);
    }

    internal static unsafe viz.DecalEventArgs* ndq(viz.DecalEventArgs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.FileEventArgs* ndv(viz.FileEventArgs* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Releases the node held at offset 4: returns it and zeroes the slot, so the holder no longer
    /// refers to it.
    /// </summary>
    internal static unsafe std.anx* neb(std.anz* self)
    {
        int node;
        node = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return (std.anx*)node;
    }

    /// <summary>
    /// Same release step as neb, for the other node type.
    /// </summary>
    internal static unsafe std.anp* ned(std.aoa* self)
    {
        int node;
        node = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return (std.anp*)node;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nef(std.akp* self, std.akp* _Right)
    {
        return ((*(int*)self == *(int*)_Right) ? true : false);
    }

    /// <summary>
    /// Like mxu: skips the two link words to reach the node's value.
    /// </summary>
    internal static unsafe std.akx* neh(std.akp* self)
    {
        return (std.akx*)(*(int*)self + 8);
    }

    internal static unsafe std.anm* nej(std.aob* self)
    {
        return ((std.anm*)self);
    }

    /// <summary>
    /// Asks nic for a bucket count that fits one more element than the count at offset 8, then
    /// applies it with nib.
    /// </summary>
    internal static unsafe void nek(std.amw* self)
    {
        uint requiredSize;
        requiredSize = (uint)(*(int*)((nint)self + 8) + 1);
        nib(self, nic(self, requiredSize));
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nel(std.amw* self)
    {
        float maxLoadFactor = *(float*)self;
        return ((maxLoadFactor < (double)(float)(uint)(*(int*)((nint)self + 8) + 1) / (double)(float)(uint)(*(int*)((nint)self + 28))) ? true : false);
    }

    /// <summary>
    /// Links _Newnode into the doubly linked list just before _Insert_before and increments the
    /// count at offset 8, then updates its bucket. The bucket array is at offset 12, with 8-byte
    /// entries each holding first and last node. The index is the hash ANDed with the mask at
    /// offset 24; for example, mask 7 and hash 0x2A select bucket 2.
    /// </summary>
    internal static unsafe std.anp* nen(std.amw* self, uint _Hashval, std.anp* _Insert_before, std.anp* _Newnode)
    {
        uint bucket;
        std.akq* buckets;
        std.anp* previous;
        previous = (std.anp*)(*(int*)((nint)_Insert_before + 4));
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((nint)_Newnode + 4) = (int)previous;
        *(int*)previous = (int)_Newnode;
        *(int*)((nint)_Insert_before + 4) = (int)_Newnode;
        buckets = (std.akq*)(*(int*)((nint)self + 12));
        bucket = (uint)(*(int*)((nint)self + 24)) & _Hashval;
        // A bucket whose first entry equals the pointer at offset 4 (the list's end node) is
        // empty, so the new node becomes both its first and last.
        if (*(int*)((int)(bucket * 8u) + (nint)buckets) == *(int*)((nint)self + 4))
        {
            *(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
            *(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
        }
        else if ((nint)(nuint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets)) == (nint)_Insert_before)
        {
            *(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
        }
        else if ((nint)(nuint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets + 4)) == (nint)previous)
        {
            *(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
        }
        return _Newnode;
    }

    internal static unsafe eventpp.internal_.alc.Node* nep(std.amn* self)
    {
        return (eventpp.internal_.alc.Node*)(*(int*)self);
    }

    /// <summary>
    /// Swaps both words, node pointer and reference-count pointer, between the two handles. Counts
    /// are not changed, since ownership just trades places.
    /// </summary>
    internal static unsafe void neq(std.amv* self, std.amv* _Other)
    {
        std._Ref_count_base* counter;
        eventpp.internal_.alc.Node* node;
        node = (eventpp.internal_.alc.Node*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)node;
        counter = (std._Ref_count_base*)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)counter;
    }

    /// <summary>
    /// Frees the buffer the guard still holds, sized as the count at offset 8 times 4 bytes. A zero
    /// pointer at offset 4 means there is nothing to free.
    /// </summary>
    internal static unsafe void net(std.akh._Reallocation_guard2* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            kzo((void*)(*(int*)((nint)self + 4)), (uint)(*(int*)((nint)self + 8) << 2));
            return;
        }
    }

    internal static unsafe void neu(std.akh* self, viz.Decal** first, viz.Decal** last)
    {
        return;
    }

    /// <summary>
    /// Replaces the buffer. The old block is freed at its full capacity, then first, last and end
    /// are set from the new block. For example, _Newvec 0x2000, size 3 and capacity 6 give last
    /// 0x200C and end 0x2018.
    /// </summary>
    internal static unsafe void nex(std.akh* self, viz.Decal** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        nint lastAddress;
        lastAddress = (nint)self + 4;
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2 << 2));
        }
        *(int*)self = (int)_Newvec;
        *(int*)lastAddress = (int)((int)_Newsize * 4 + (nint)_Newvec);
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
    }

    /// <summary>
    /// Growth policy: the current capacity plus half of it, or _Newsize if that is larger. For
    /// example, capacity 4 grows to 6, but a request for 10 yields 10, and capacity 0 always yields
    /// _Newsize. If the 1.5x step would pass 0x3FFFFFFF, the cap is returned instead.
    /// </summary>
    internal static unsafe uint ney(std.akh* self, uint _Newsize)
    {
        uint capacity;
        capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2);
        if (capacity > unchecked((uint)0X3FFFFFFF) - (capacity >> 1))
        {
            return unchecked((uint)0X3FFFFFFF);
        }
        uint grownCapacity;
        grownCapacity = (capacity >> 1) + capacity;
        uint result;
        if (grownCapacity >= _Newsize)
        {
            result = grownCapacity;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    /// <summary>
    /// Capacity in elements: the byte distance from first to end divided by 4.
    /// </summary>
    internal static unsafe uint nez(std.akh* self)
    {
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2);
    }

    /// <summary>
    /// Element limit. 0x3FFFFFFF elements of 4 bytes is the most whose byte size still fits in 32
    /// bits.
    /// </summary>
    internal static unsafe uint nfa(std.akh* self)
    {
        return unchecked((uint)0X3FFFFFFF);
    }

    /// <summary>
    /// The allocator is viewed at the start of the record; no separate field is read.
    /// </summary>
    internal static unsafe std.aml* allg(std.akh* self)
    {
        return ((std.aml*)self);
    }

    internal static unsafe std.aml* allh(std.amm* self)
    {
        return ((std.aml*)self);
    }

    internal static unsafe uint nfb(std.aml* allocator)
    {
        return unchecked((uint)0X3FFFFFFF);
    }

    internal static unsafe std.anu* nfc(std.aoc* self)
    {
        return ((std.anu*)self);
    }

    /// <summary>
    /// Same rehash step as nek for this table type: room for count + 1 elements, sized by nim and
    /// applied by nil.
    /// </summary>
    internal static unsafe void nfd(std.amz* self)
    {
        uint requiredSize;
        requiredSize = (uint)(*(int*)((nint)self + 8) + 1);
        nil(self, nim(self, requiredSize));
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool nfe(std.amz* self)
    {
        float maxLoadFactor = *(float*)self;
        return ((maxLoadFactor < (double)(float)(uint)(*(int*)((nint)self + 8) + 1) / (double)(float)(uint)(*(int*)((nint)self + 28))) ? true : false);
    }
}
