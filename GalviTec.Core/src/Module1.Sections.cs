internal partial class Module1
{
    /// <summary>
    /// Declares an unmanaged entry point that takes the command storage, a manager and one section,
    /// and returns a command pointer; PreserveSig passes that return value back unchanged, and
    /// SuppressUnmanagedCodeSecurity skips the runtime's security stack walk on every call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal static unsafe extern viz.TransformSectionInteractivelyCommand* akpc(viz.TransformSectionInteractivelyCommand* command, viz.SectionManager* manager, viz.Section* section);
    
    /// <summary>
    /// Declares an unmanaged entry point that takes a section container by address and a flag
    /// marshalled as a single byte (U1), so a managed true arrives as 1 and false as 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal static unsafe extern viz.SetSectionVisibilityCommand* akpd(viz.SetSectionVisibilityCommand* command, viz.SectionManager* manager, std.cpr* sections, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool visible);
    
    /// <summary>
    /// Declares an unmanaged entry point with the same shape as akpd: command storage, manager,
    /// section container by address and a one-byte flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal static unsafe extern viz.EnableSectionCommand* akpe(viz.EnableSectionCommand* command, viz.SectionManager* manager, std.cpr* sections, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable);

    internal static unsafe void adsm(std.gfr* self)
    {
        // The same address is passed on, reinterpreted as gge*, so both types are expected to
        // share the layout of their leading two 4-byte fields.
        aduv((std.gge*)self);
    }

    /// <summary>
    /// Reads the container as three 4-byte pointer slots: offset 0 is the first element, offset 4
    /// is one past the last used element, and offset 8 is one past the end of the allocated block.
    /// </summary>
    internal static unsafe void adsn(std.cpr* sections, viz.Section** _Val)
    {
        // Used-end and capacity-end differ only while at least one allocated slot is still free;
        // for example, with 3 of 4 slots used, offset 4 is first+12 and offset 8 is first+16, so
        // advq handles the value.
        if (*(int*)((byte*)sections + 4) != *(int*)((byte*)sections + 8))
        {
            advq(sections, _Val);
        }
        else
        {
            // With no free slot left, the current used-end is handed to advr as the insertion
            // position.
            int _Off = *(int*)((byte*)sections + 4);
            advr(sections, _Off, _Val);
        }
    }

    /// <summary>
    /// Empties the container and frees its block; a null first pointer means nothing is allocated,
    /// so the container is left untouched.
    /// </summary>
    internal static unsafe void adso(std.cpr* sections)
    {
        if (*(int*)sections != 0)
        {
            // The byte count covers the whole allocated block, measured from the first pointer to
            // the capacity-end, not just the used part; with capacity 8 that is (32 >> 2) << 2 =
            // 32 bytes. The three slots are cleared afterwards so a second call finds first == 0
            // and frees nothing.
            kzo((void*)*(int*)sections, (uint)(((*(int*)((byte*)sections + 8) - *(int*)sections) >> 2) << 2));
            *(int*)sections = 0;
            *(int*)((byte*)sections + 4) = 0;
            *(int*)((byte*)sections + 8) = 0;
        }
    }

    /// <summary>
    /// Puts the container into its empty state: all three pointer slots are zero, which adso, adux
    /// and adxe read as "no block to free".
    /// </summary>
    internal static unsafe std.cpr* adsp(std.cpr* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Two iterators are equal when their stored 4-byte positions are equal; nothing else is
    /// compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool mtc(std.ranges.gez.gfa* _Left, std.ranges.gez.gfa* _Right)
    {
        return *(int*)_Left == *(int*)_Right;
    }

    /// <summary>
    /// Steps the iterator forward by one element, since each element occupies 4 bytes.
    /// </summary>
    internal static unsafe std.ranges.gez.gfa* adsq(std.ranges.gez.gfa* self)
    {
        *(int*)self += 4;
        return self;
    }

    internal static unsafe viz.lf.__l2.gem* adss(std.ranges.ggd* self) => (viz.lf.__l2.gem*)self;

    /// <summary>
    /// Loads the position held in the iterator's first slot and returns it as a gfe pointer.
    /// </summary>
    internal static unsafe std.gfe* adsx(std.gex* self) => (std.gfe*)*(int*)self;

    /// <summary>
    /// Element count of gfd is (used-end − first) / 4; for first = 0x1000 and used-end = 0x100C it
    /// gives 3.
    /// </summary>
    internal static unsafe uint adsy(std.gfd* vec) => (uint)((*(int*)((byte*)vec + 4) - *(int*)vec) >> 2);

    /// <summary>
    /// Produces the end iterator from the used-end slot at offset 4; adtb below produces the begin
    /// iterator from offset 0.
    /// </summary>
    internal static unsafe std.gex* adsz(std.gfd* vec, std.gex* result)
    {
        *(int*)result = *(int*)((byte*)vec + 4);
        return result;
    }

    /// <summary>
    /// Only the position is stored; the container argument is not kept anywhere.
    /// </summary>
    internal static unsafe std.gex* adta(std.gex* self, std.gfe* ptr, std._Container_base0* container)
    {
        *(int*)self = (int)ptr;
        return self;
    }

    internal static unsafe std.gex* adtb(std.gfd* vec, std.gex* result)
    {
        *(int*)result = *(int*)vec;
        return result;
    }

    /// <summary>
    /// Dereferences the gfe position to get the SectionFace pointer stored there.
    /// </summary>
    internal static unsafe viz.SectionFace* adtc(std.gfe* self) => (viz.SectionFace*)*(int*)self;

    /// <summary>
    /// The zeroing constructors from here through adti each clear the first two 4-byte slots of
    /// their object and return the same address.
    /// </summary>
    internal static unsafe std.gfr* adtd(std.gfr* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gge* adte(std.gge* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gfs* adtf(std.gfs* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ggf* adtg(std.ggf* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gft* adth(std.gft* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ggg* adti(std.ggg* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Identity helpers like this one return their argument unchanged and write nothing.
    /// </summary>
    internal static unsafe std.gfn* adtj(std.gfn* self, viz.lf.__l2.gem* _This_arg)
    {
        return self;
    }

    internal static unsafe std.gfd* adtk(std.gfd* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.SectionManager** adtl(viz.SectionManager** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.cpr* adtm(std.cpr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.EnableSectionCommand* adto(viz.EnableSectionCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.SetSectionVisibilityCommand* adts(viz.SetSectionVisibilityCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.Section** adtv(viz.Section** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.TransformSectionInteractivelyCommand* adtx(viz.TransformSectionInteractivelyCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.Section** adua(viz.Section** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same branch as adsn, but it returns whatever advq or advr returns: advq when a free slot
    /// remains (used-end differs from capacity-end), otherwise advr at the current used-end.
    /// </summary>
    internal static unsafe viz.Section** adub(std.cpr* sections, viz.Section** value)
    {
        if (*(int*)((byte*)sections + 4) != *(int*)((byte*)sections + 8))
        {
            return advq(sections, value);
        }
        int last = *(int*)((byte*)sections + 4);
        return advr(sections, last, value);
    }

    /// <summary>
    /// Zeroes the three pointer slots, producing the same empty layout that adsp gives a container.
    /// </summary>
    internal static unsafe std.ggq* aduc(std.ggq* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe std.gex* adue(std.gex* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gez* aduf(std.ranges.gez* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ranges.gen* adug(std.ranges.gen* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.ggd* aduh(std.ranges.ggd* self, std.in_place_t tag, viz.lf.__l2.gem* function)
    {
        return self;
    }

    internal static unsafe std.ggt* adui(std.ggt* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Interprets the first slot of ggg as the TransformSectionInteractivelyCommand pointer it
    /// holds.
    /// </summary>
    internal static unsafe viz.TransformSectionInteractivelyCommand* adut(std.ggg* self) => (viz.TransformSectionInteractivelyCommand*)*(int*)self;

    /// <summary>
    /// Moves ownership: the two slots are copied from _Right and then cleared there, so only self
    /// refers to the pointed-to data afterwards. adtf and adtd below follow the same steps for
    /// their own types.
    /// </summary>
    internal static unsafe std.gft* adth(std.gft* self, std.gft* _Right)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }

    internal static unsafe std.gfs* adtf(std.gfs* self, std.gfs* _Right)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }

    internal static unsafe std.gfr* adtd(std.gfr* self, std.gfr* _Right)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }

    /// <summary>
    /// Uses the container's own address as the ggr pointer passed to the allocation helpers (adwh,
    /// adxt).
    /// </summary>
    internal static unsafe std.ggr* aduw(std.cpr* sections) => (std.ggr*)sections;

    /// <summary>
    /// Identical to adso: frees the whole capacity block when the first pointer is non-null and
    /// then zeroes all three slots.
    /// </summary>
    internal static unsafe void adux(std.cpr* sections)
    {
        if (*(int*)sections != 0)
        {
            kzo((void*)*(int*)sections, (uint)(((*(int*)((byte*)sections + 8) - *(int*)sections) >> 2) << 2));
            *(int*)sections = 0;
            *(int*)((byte*)sections + 4) = 0;
            *(int*)((byte*)sections + 8) = 0;
        }
    }

    /// <summary>
    /// Iterators compare equal by their 4-byte position alone.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool aduy(std.gfg* self, std.gfg* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe std.gfe* aduz(std.gfg* self) => (std.gfe*)*(int*)self;

    /// <summary>
    /// Stores only the element position; the container pointer is not retained.
    /// </summary>
    internal static unsafe std.gfg* adva(std.gfg* self, std.gfe* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)self = (int)_Parg;
        return self;
    }

    /// <summary>
    /// Advances by one 4-byte element.
    /// </summary>
    internal static unsafe std.gex* advb(std.gex* self)
    {
        *(int*)self += 4;
        return self;
    }

    internal static unsafe std.gfn* advf(std.gfn* self, std._Exact_args_t tag, viz.lf.__l2.gem* _This_arg)
    {
        return self;
    }

    /// <summary>
    /// Dereferences the manager handle, reads the flag as a raw byte where any non-zero value
    /// counts as true, and calls akpe; the returned command pointer is dropped. adwp below does the
    /// same but returns it.
    /// </summary>
    internal static unsafe void advg(viz.EnableSectionCommand* _Obj, viz.SectionManager** manager, std.cpr* sections, bool* enable)
    {
        akpe(_Obj, *manager, sections, *(byte*)enable != 0);
    }

    /// <summary>
    /// Same pattern as advg for the visibility command: dereference the manager, test the flag byte
    /// for non-zero, call akpd, discard the result.
    /// </summary>
    internal static unsafe void advj(viz.SetSectionVisibilityCommand* _Obj, viz.SectionManager** manager, std.cpr* sections, bool* visible)
    {
        akpd(_Obj, *manager, sections, *(byte*)visible != 0);
    }

    /// <summary>
    /// Dereferences both the manager handle and the section handle before calling akpc, so the
    /// callee gets raw pointers rather than the slots that hold them.
    /// </summary>
    internal static unsafe void advm(viz.TransformSectionInteractivelyCommand* _Obj, viz.SectionManager** manager, viz.Section** section)
    {
        akpc(_Obj, *manager, *section);
    }

    internal static unsafe viz.Section** advp(viz.Section** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gft* advv(std.gft* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Move-assigns both slots from _Right and clears _Right. Unlike adth(self, _Right), it does
    /// not zero self first and does not return self. advy and adwa below repeat this for their
    /// types.
    /// </summary>
    internal static unsafe void advw(std.ggg* self, std.ggg* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
    }

    internal static unsafe std.gfs* advx(std.gfs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void advy(std.ggf* self, std.ggf* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
    }

    internal static unsafe std.gfr* advz(std.gfr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void adwa(std.gge* self, std.gge* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
    }

    internal static unsafe void adwb(viz.Section** _First, viz.Section** _Last, std.ggr* _Al)
    {
    }

    internal static unsafe std.ggr* adwf(std.ggq* self) => (std.ggr*)self;

    internal static unsafe std.ggu* adwg(std.ggu* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Frees a block of _Count elements, 4 bytes each; for 5 sections that is 20 bytes. This must
    /// match the count used when adxt allocated the block.
    /// </summary>
    internal static unsafe void adwh(std.ggr* allocator, viz.Section** _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static unsafe std.ggr* adwi(std.ggr* allocator) => allocator;

    internal static unsafe void adwj(std.gfg* self, std.gfg* _Right)
    {
    }

    internal static unsafe std.gfg* adwk(std.gfg* self)
    {
        *(int*)self += 4;
        return self;
    }

    internal static unsafe std.ggv* adwo(std.ggv* self, viz.lf.__l2.gem* _Arg)
    {
        return self;
    }

    /// <summary>
    /// Reads the flag byte and the manager before the call; the command pointer from akpe is
    /// returned, unlike advg, which drops it.
    /// </summary>
    internal static unsafe viz.EnableSectionCommand* adwp(viz.EnableSectionCommand* _Location, viz.SectionManager** manager, std.cpr* sections, bool* enable)
    {
        viz.SectionManager* target;
        byte value = *(byte*)enable;
        target = *manager;
        return akpe(_Location, target, sections, value != 0);
    }

    /// <summary>
    /// Visibility counterpart of adwp; any non-zero flag byte becomes true.
    /// </summary>
    internal static unsafe viz.SetSectionVisibilityCommand* adwr(viz.SetSectionVisibilityCommand* _Location, viz.SectionManager** manager, std.cpr* sections, bool* visible)
    {
        viz.SectionManager* target;
        byte value = *(byte*)visible;
        target = *manager;
        return akpd(_Location, target, sections, value != 0);
    }

    /// <summary>
    /// Resolves the section and manager handles, then returns the result of akpc.
    /// </summary>
    internal static unsafe viz.TransformSectionInteractivelyCommand* adwt(viz.TransformSectionInteractivelyCommand* _Location, viz.SectionManager** manager, viz.Section** section)
    {
        viz.SectionManager* target;
        viz.Section* targetSection = *section;
        target = *manager;
        return akpc(_Location, target, targetSection);
    }

    /// <summary>
    /// Copies one section pointer into the slot at _Obj; adwy and adxn store in the same way.
    /// </summary>
    internal static unsafe void adwv(viz.Section** _Obj, viz.Section** value)
    {
        *(int*)_Obj = *(int*)value;
    }

    /// <summary>
    /// Forwards the dereferenced count to adxt, so the size limit and the size-based choice of
    /// allocator apply.
    /// </summary>
    internal static unsafe viz.Section** adww(std.ggr* _Al, uint* _Count) => adxt(_Al, *_Count);

    internal static unsafe viz.Section** adwx(viz.Section** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void adwy(std.ggr* allocator, viz.Section** _Ptr, viz.Section** value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    /// <summary>
    /// Loads the section-pointer position stored behind the iterator handle.
    /// </summary>
    internal static unsafe viz.Section** adwz(viz.Section*** _It) => (viz.Section**)*(int*)_It;

    /// <summary>
    /// Copies the range [_First, _Last) to _Dest through adxo and returns the position just past
    /// the copied elements; copying 3 elements gives _Dest + 3.
    /// </summary>
    internal static unsafe viz.Section** adxa(viz.Section** _First, viz.Section** _Last, viz.Section** _Dest, std.ggr* _Al)
    {
        adxo(_First, _Last, _Dest);
        return _Dest + (_Last - _First);
    }

    /// <summary>
    /// The guard keeps a block pointer at offset 4 and an element count at offset 8; when the
    /// pointer is non-null it frees count × 4 bytes, and a null pointer frees nothing.
    /// </summary>
    internal static unsafe void adxb(std.cpr._Reallocation_guard2* guard)
    {
        if (*(int*)((byte*)guard + 4) != 0)
        {
            kzo((void*)*(int*)((byte*)guard + 4), (uint)(*(int*)((byte*)guard + 8) << 2));
        }
    }

    internal static unsafe void adxc(std.cpr* sections, viz.Section** first, viz.Section** last)
    {
    }

    /// <summary>
    /// Replaces the container's block: the old block, if any, is freed by its full capacity, then
    /// the three slots are set from the new block. With _Newsize 3 and _Newcapacity 6, used-end
    /// becomes _Newvec + 12 and capacity-end becomes _Newvec + 24.
    /// </summary>
    internal static unsafe void adxe(std.cpr* sections, viz.Section** _Newvec, uint _Newsize, uint _Newcapacity)
    {
        // The address of the used-end slot (offset 4) is computed before any slot is rewritten.
        nint lastField = (nint)sections + 4;
        if (*(int*)sections != 0)
        {
            kzo((void*)*(int*)sections, (uint)(((*(int*)((byte*)sections + 8) - *(int*)sections) >> 2) << 2));
        }
        *(int*)sections = (int)_Newvec;
        *(int*)lastField = (int)((int)_Newsize * 4 + (nint)_Newvec);
        *(int*)((byte*)sections + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
    }

    /// <summary>
    /// Picks a new capacity by growing the current one by half, but never below _Newsize and never
    /// above 1073741823, the largest count whose byte size (count &lt;&lt; 2) still fits in 32
    /// bits.
    /// </summary>
    internal static unsafe uint adxf(std.cpr* sections, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)((byte*)sections + 8) - *(int*)sections) >> 2);
        // Checks for overflow before adding: if capacity + capacity/2 would exceed the limit, the
        // limit itself is returned.
        if (capacity > 1073741823u - (capacity >> 1))
        {
            return 1073741823u;
        }
        // Example: capacity 10 gives 15. For _Newsize 11 the result is 15, while _Newsize 20 gives
        // 20. Capacity 0 gives 0, so the requested size wins.
        uint grown = (capacity >> 1) + capacity;
        uint result;
        if (grown >= _Newsize)
        {
            result = grown;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    /// <summary>
    /// Capacity in elements: (capacity-end − first) / 4.
    /// </summary>
    internal static unsafe uint adxg(std.cpr* sections) => (uint)((*(int*)((byte*)sections + 8) - *(int*)sections) >> 2);

    /// <summary>
    /// Reports the same maximum element count that adxt enforces and that adxf caps growth at.
    /// </summary>
    internal static unsafe uint adxh(std.cpr* sections) => 1073741823u;

    internal static unsafe std.ggr* alsy(std.cpr* sections) => (std.ggr*)sections;

    /// <summary>
    /// Uses the address of ggq as its ggr pointer, as aduw and alsy do for the container.
    /// </summary>
    internal static unsafe std.ggr* alsz(std.ggq* self) => (std.ggr*)self;

    internal static unsafe uint adxi(std.ggr* allocator) => 1073741823u;

    internal static unsafe viz.Section** adxm(viz.Section** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Stores the section pointer at _Location and returns _Location, so callers can keep filling
    /// from there.
    /// </summary>
    internal static unsafe viz.Section** adxn(viz.Section** _Location, viz.Section** value)
    {
        *(int*)_Location = *(int*)value;
        return _Location;
    }

    /// <summary>
    /// Copies the position at offset 4 into offset 0 and returns it, so both slots hold the same
    /// position afterwards.
    /// </summary>
    internal static unsafe viz.Section** adxq(std.ghd* self)
    {
        *(int*)self = *(int*)((byte*)self + 4);
        return (viz.Section**)*(int*)((byte*)self + 4);
    }

    internal static unsafe void adxr(std.ghd* self)
    {
    }

    /// <summary>
    /// Initialises both position slots to _Dest and keeps the allocator pointer at offset 8.
    /// </summary>
    internal static unsafe std.ghd* adxs(std.ghd* self, viz.Section** _Dest, std.ggr* _Al_)
    {
        *(int*)self = (int)_Dest;
        *(int*)((byte*)self + 4) = (int)_Dest;
        *(int*)((byte*)self + 8) = (int)_Al_;
        return self;
    }

    /// <summary>
    /// Allocates room for _Count section pointers. Counts above 1073741823 go to kwe first, because
    /// count &lt;&lt; 2 would no longer fit in 32 bits.
    /// </summary>
    internal static unsafe viz.Section** adxt(std.ggr* allocator, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            kwe();
        }
        uint bytes = _Count << 2;
        void* block;
        // A zero count gives a null block without calling either allocator, so callers must accept
        // null for empty storage.
        if (bytes == 0u)
        {
            block = null;
        }
        else
        {
            // Requests of 4096 bytes or more go through kvr and smaller ones through @new; 1024
            // elements (4096 bytes) takes kvr, while 1023 elements (4092 bytes) takes @new.
            if (bytes >= 4096u)
            {
                block = kvr(bytes);
            }
            else
            {
                block = @new(bytes);
            }
        }
        return (viz.Section**)block;
    }

    /// <summary>
    /// Loads the section-pointer position held behind the handle.
    /// </summary>
    internal static unsafe viz.Section** adxv(viz.Section*** _Val) => (viz.Section**)*(int*)_Val;

    internal static unsafe viz.Section** adxw(viz.Section** _Val)
    {
        return _Val;
    }

    internal static unsafe void adxx(viz.Section*** _Val, int* _Off)
    {
    }

    internal static unsafe viz.Section*** adxy(viz.Section*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Placement form: returns _Where without allocating, and the size argument is not used.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, bd.__clr_placement_new_t tag)
    {
        return _Where;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool adya(viz.Section* section) => *((byte*)section + 21) != 0;

    internal static unsafe std.ranges.gfi* adyc(std.ranges.gfi* self, viz.lh.__l2.geq* _Pred)
    {
        return self;
    }

    /// <summary>
    /// adyd and aeaz take gfj's slot at offset 0; adye and aeay take the slot at offset 4.
    /// </summary>
    internal static unsafe std.ges* adyd(std.ges* self, std.gfj* _Val)
    {
        *(int*)self = *(int*)_Val;
        return self;
    }

    internal static unsafe std.ges* adye(std.ges* self, std.gfj* _Val)
    {
        *(int*)self = *(int*)((byte*)_Val + 4);
        return self;
    }

    internal static unsafe std.ranges.gfl* adym(std.ranges.gfl* self, viz.lh.__l2.geu* _Fun)
    {
        return self;
    }

    /// <summary>
    /// Hands both the range and this iterator to aear before returning the iterator.
    /// </summary>
    internal static unsafe std.ranges.gev._Iterator* adyn(std.ranges.gev._Iterator* self, std.ranges.gev* _Val)
    {
        aear(_Val, self);
        return self;
    }

    /// <summary>
    /// Loads the Section pointer stored in the gfk slot.
    /// </summary>
    internal static unsafe viz.Section* adyr(viz.lh.__l2.geu* function, std.gfk* section) => (viz.Section*)*(int*)section;

    /// <summary>
    /// Copies the callable out of the closure by value and builds the result from it and the range
    /// through adys.
    /// </summary>
    internal static unsafe std.ranges.gfm* adyt(std.ranges.gfm* self, std.ranges.gfl* _Self, std.ranges.gev* _Arg, std.pe tag)
    {
        adys(self, _Arg, *(viz.lh.__l2.geu*)_Self);
        return self;
    }

    /// <summary>
    /// Same construction as adyt, with the closure first and the result second.
    /// </summary>
    internal static unsafe std.ranges.gfm* adyu(std.ranges.gfl* closure, std.ranges.gfm* result, std.ranges.gev* _Arg)
    {
        adys(result, _Arg, *(viz.lh.__l2.geu*)closure);
        return result;
    }

    /// <summary>
    /// Reorders the operands, range on the left and closure on the right, into adyu's order of
    /// closure, result and range.
    /// </summary>
    internal static unsafe std.ranges.gfm* adyv(std.ranges.gfm* result, std.ranges.gev* __l, std.ranges.gfl* __r)
    {
        adyu(__r, result, __l);
        return result;
    }

    internal static unsafe void adyw(std.ght* self)
    {
        // Forwards the same address, reinterpreted as gib*, to aefd; aeav passes a gib* to aefd
        // directly.
        aefd((std.gib*)self);
    }

    internal static unsafe viz.lh.__l2.geq* adza(viz.lh.__l2.geq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gfi* adzb(std.ranges.gfi* self, viz.lh.__l2.geq* predicate)
    {
        return self;
    }

    /// <summary>
    /// Stores the address of _Other itself, not a value copied from it, so self refers to _Other's
    /// storage.
    /// </summary>
    internal static unsafe std.ranges.ger* adzc(std.ranges.ger* self, std.gfj* _Other)
    {
        *(int*)self = (int)_Other;
        return self;
    }

    internal static unsafe std.gfj* adzd(std.gfj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gfi* adze(std.ranges.gfi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gfi* adzf(std.ranges.gfi* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the tuple's address as the predicate pointer.
    /// </summary>
    internal static unsafe viz.lh.__l2.geq* adzg(std.gfp* _Tuple) => (viz.lh.__l2.geq*)_Tuple;

    internal static unsafe viz.lh.__l2.geu* adzh(viz.lh.__l2.geu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gfl* adzi(std.ranges.gfl* self, viz.lh.__l2.geu* function)
    {
        return self;
    }

    internal static unsafe viz.lh.__l2.geu* adzj(viz.lh.__l2.geu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gev* adzk(std.ranges.gev* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same read as adyr: returns the Section pointer held in _Arg1.
    /// </summary>
    internal static unsafe viz.Section* adzl(viz.lh.__l2.geu* _Obj, std.gfk* _Arg1) => (viz.Section*)*(int*)_Arg1;

    internal static unsafe std.ranges.gfl* adzm(std.ranges.gfl* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gfl* adzn(std.ranges.gfl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the tuple's address as the callable pointer, as adzg does for the predicate.
    /// </summary>
    internal static unsafe viz.lh.__l2.geu* adzo(std.gfq* _Tuple) => (viz.lh.__l2.geu*)_Tuple;

    /// <summary>
    /// This and the next five methods each pass their object to a differently typed helper at the
    /// same address.
    /// </summary>
    internal static unsafe void aeac(std.gia* self)
    {
        aeer((std.gig*)self);
    }

    internal static unsafe void aead(std.ghz* self)
    {
        aees((std.gik*)self);
    }

    internal static unsafe void aeae(std.ghy* self)
    {
        aeet((std.gij*)self);
    }

    internal static unsafe void aeaf(std.ghx* self)
    {
        aeeu((std.gii*)self);
    }

    internal static unsafe void aeag(std.ghw* self)
    {
        aeev((std.gih*)self);
    }

    internal static unsafe void aeah(std.ghv* self)
    {
        aeew((std.gif*)self);
    }

    /// <summary>
    /// Overload for the other iterator type: equality again compares only the first 4-byte slot.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool mtc(std.ranges.gfm.ghr* _Left, std.ranges.gfm.ghr* _Right)
    {
        return *(int*)_Left == *(int*)_Right;
    }

    /// <summary>
    /// Advances by delegating to aean on the same address viewed as gev._Iterator*.
    /// </summary>
    internal static unsafe std.ranges.gfm.ghr* aeai(std.ranges.gfm.ghr* self)
    {
        aean((std.ranges.gev._Iterator*)self);
        return self;
    }

    internal static unsafe viz.lh.__l2.geu* aeak(std.ranges.ggn* self) => (viz.lh.__l2.geu*)self;

    /// <summary>
    /// Loads the gfk position held in the iterator.
    /// </summary>
    internal static unsafe std.gfk* aeao(std.ranges.gev._Iterator* self) => (std.gfk*)*(int*)self;

    /// <summary>
    /// Moves a stored index: self takes the value and _Other is set to −1, which aeas reads as "no
    /// value".
    /// </summary>
    internal static unsafe std.ranges.gfx* aeaq(std.ranges.gfx* self, std.ranges.gfx* _Other)
    {
        int index = *(int*)_Other;
        *(int*)_Other = -1;
        *(int*)self = index;
        return self;
    }

    /// <summary>
    /// Holds a value exactly when the stored index is 0 or more; −1 and every other negative number
    /// mean none.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool aeas(std.ranges.gfx* self)
    {
        int result;
        if (*(int*)self < 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Default construction writes −1, the "no value" state that aeas tests for.
    /// </summary>
    internal static unsafe std.ranges.gfx* aeaq(std.ranges.gfx* self)
    {
        *(int*)self = -1;
        return self;
    }

    internal static unsafe void aeav(std.gib* self)
    {
        aefd(self);
    }

    internal static unsafe std.ges* aeay(std.gfj* range, std.ges* result)
    {
        *(int*)result = *(int*)((byte*)range + 4);
        return result;
    }

    internal static unsafe std.ges* aeaz(std.gfj* range, std.ges* result)
    {
        *(int*)result = *(int*)range;
        return result;
    }

    internal static unsafe viz.Section* aeba(std.gfk* self) => (viz.Section*)*(int*)self;

    internal static unsafe viz.Section* aebb(std.gfk* self) => (viz.Section*)*(int*)self;

    /// <summary>
    /// Used size in elements: (used-end − first) / 4, which differs from adxg, which counts up to
    /// the capacity-end.
    /// </summary>
    internal static unsafe uint aebc(std.cpr* sections) => (uint)((*(int*)((byte*)sections + 4) - *(int*)sections) >> 2);

    /// <summary>
    /// Returns the used-end pointer; aebe returns the first pointer.
    /// </summary>
    internal static unsafe viz.Section** aebd(std.cpr* sections) => (viz.Section**)*(int*)((byte*)sections + 4);

    internal static unsafe viz.Section** aebe(std.cpr* sections) => (viz.Section**)*(int*)sections;

    /// <summary>
    /// Move-constructs a container: each of the three slots of _Right is read and then zeroed, and
    /// self receives them. _Right is left empty, so a later adso on it frees nothing.
    /// </summary>
    internal static unsafe std.cpr* adsp(std.cpr* self, std.cpr* _Right)
    {
        viz.Section** first, last;
        viz.Section** end = (viz.Section**)*(int*)((byte*)_Right + 8);
        *(int*)((byte*)_Right + 8) = 0;
        last = (viz.Section**)*(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 4) = 0;
        first = (viz.Section**)*(int*)_Right;
        *(int*)_Right = 0;
        *(int*)self = (int)first;
        *(int*)((byte*)self + 4) = (int)last;
        *(int*)((byte*)self + 8) = (int)end;
        return self;
    }

    /// <summary>
    /// Always writes 11 into result; self is not read.
    /// </summary>
    internal static unsafe viz.gie* aebf(viz.gie* self, viz.gie* result)
    {
        *(int*)result = 11;
        return result;
    }

    /// <summary>
    /// Returns true when the two stored values differ, so this is an inequality test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool aebh(viz.gie* self, viz.gie* other)
    {
        int result;
        if (*(int*)self == *(int*)other)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Reinterprets the stored int as a SectionEventType value.
    /// </summary>
    internal static unsafe viz.SectionEventType aebi(viz.gie* self) => (viz.SectionEventType)(*(int*)self);

    /// <summary>
    /// Default value is 0.
    /// </summary>
    internal static unsafe viz.gie* aebk(viz.gie* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// The zeroing constructors from here through aebw clear two 4-byte slots and return self.
    /// </summary>
    internal static unsafe std.ghv* aebl(std.ghv* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gif* aebm(std.gif* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gia* aebn(std.gia* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gig* aebo(std.gig* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ghw* aebp(std.ghw* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gih* aebq(std.gih* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ghx* aebr(std.ghx* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gii* aebs(std.gii* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ghy* aebt(std.ghy* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gij* aebu(std.gij* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.ghz* aebv(std.ghz* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gik* aebw(std.gik* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gfp* aebx(std.gfp* self, viz.lh.__l2.geq* _This_arg)
    {
        return self;
    }

    internal static unsafe std.gfj* aeby(std.gfj* _Val)
    {
        return _Val;
    }

    internal static unsafe std.gfq* aebz(std.gfq* self, viz.lh.__l2.geu* _This_arg)
    {
        return self;
    }

    internal static unsafe viz.SectionType* aeca(viz.SectionType* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.CreateSectionCommand* aecc(viz.CreateSectionCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.SectionDirection* aecf(viz.SectionDirection* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.CreatePlaneSectionCommand* aech(viz.CreatePlaneSectionCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.CreateBoxSectionCommand* aecl(viz.CreateBoxSectionCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.DeleteSectionCommand* aecp(viz.DeleteSectionCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.FlipSectionCommand* aect(viz.FlipSectionCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.SetSectionDirectionCommand* aecx(viz.SetSectionDirectionCommand* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ranges.gev._Iterator* aedc(std.ranges.gev._Iterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.gfm* aedd(std.ranges.gfm* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ranges.gev* aede(std.ranges.gev* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.ggn* aedf(std.ranges.ggn* self, std.in_place_t tag, viz.lh.__l2.geu* function)
    {
        return self;
    }

    internal static unsafe std.ges* aedg(std.ges* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the address of the predicate, not a copy of it.
    /// </summary>
    internal static unsafe std.gey* aedh(std.gey* self, viz.lh.__l2.geq* _Val)
    {
        *(int*)self = (int)_Val;
        return self;
    }

    /// <summary>
    /// aedj, aedk, aedo and aedp each load the gfk position stored in the ges slot.
    /// </summary>
    internal static unsafe std.gfk* aedj(std.ges* _It) => (std.gfk*)*(int*)_It;

    internal static unsafe std.gfk* aedk(std.ges* _Se) => (std.gfk*)*(int*)_Se;

    internal static unsafe std.ranges.gev* aedm(std.ranges.gev* _Val)
    {
        return _Val;
    }

    internal static unsafe std.gfk* aedo(std.ges* _It) => (std.gfk*)*(int*)_It;

    internal static unsafe std.gfk* aedp(std.ges* _Se) => (std.gfk*)*(int*)_Se;

    internal static unsafe std.ranges.ger* aedr(std.ranges.ger* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.lh.__l2.geq* aeds(viz.lh.__l2.geq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.ggo* aedt(std.ranges.ggo* self, std.in_place_t tag, viz.lh.__l2.geq* predicate)
    {
        return self;
    }

    internal static unsafe std.ggp* aedu(std.ggp* _Val)
    {
        return _Val;
    }

    internal static unsafe viz.Section** aedv(viz.Section** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.ggr* aedw(std.ggr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange: the slot receives the new value and the previous one is returned; when the slot
    /// held a block pointer, the caller becomes responsible for it.
    /// </summary>
    internal static unsafe viz.Section** aedx(viz.Section*** _Val, void** _New_val)
    {
        int previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (viz.Section**)previous;
    }

    /// <summary>
    /// Fills the three container slots (first, used-end, capacity-end) from the pointers behind the
    /// handles; the allocator argument is not stored.
    /// </summary>
    internal static unsafe std.ggq* aedy(std.ggq* self, std._One_then_variadic_args_t tag, std.ggr* _Val1, viz.Section*** first, viz.Section*** last, viz.Section*** end)
    {
        *(int*)self = *(int*)first;
        *(int*)((byte*)self + 4) = *(int*)last;
        *(int*)((byte*)self + 8) = *(int*)end;
        return self;
    }

    /// <summary>
    /// Moves two slots from _Right into self and clears _Right, the same sequence as adth(self,
    /// _Right); aebv and aebt below repeat it for their types.
    /// </summary>
    internal static unsafe std.gia* aebn(std.gia* self, std.gia* _Right)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }

    internal static unsafe std.ghz* aebv(std.ghz* self, std.ghz* _Right)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }

    internal static unsafe std.ghy* aebt(std.ghy* self, std.ghy* _Right)
    {
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }
}
