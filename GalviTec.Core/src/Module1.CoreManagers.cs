/*
 * Small helpers over native objects that use 4-byte pointers, reading and writing fields at fixed
 * byte offsets. Most are getter pairs that fetch a manager pointer either from a one-pointer
 * holder or from a fixed offset inside viz.Core, so these offsets must match the Core layout
 * exactly. Others build, move and swap two- and three-pointer holders, allocate and free 24-byte
 * and 80-byte blocks through @new, kvr and kzo, compare keys, merge a six-float bounds box and
 * multiply 4x4 float matrices. The one write outside the objects passed in is
 * AfxSetResourceHandle's store into the block AfxGetModuleState returns. None of the helpers check
 * their pointer arguments for null, so callers must pass live objects of the expected layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// Imported native entry point returning the current module-state block; AfxSetResourceHandle
    /// below writes into it at offset 12.
    /// </summary>
    [DllImport("c", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern AFX_MODULE_STATE* AfxGetModuleState();

    /// <summary>
    /// Copies the pointer at offset 4 into offset 0 and returns it, so both fields match
    /// afterwards; if offset 4 holds P, offset 0 becomes P and P is returned.
    /// </summary>
    internal static std.cpv* txp(std.cuy* self)
    {
        *(std.cpv**)((nint)self + 0) = *(std.cpv**)((nint)self + 4);
        return *(std.cpv**)((nint)self + 4);
    }

    internal static void txq(std.cuy* self)
    {
    }

    /// <summary>
    /// Points both fields at _Dest; txp can later reset offset 0 back to the value kept at offset
    /// 4.
    /// </summary>
    internal static std.cuy* txr(std.cuy* self, std.cpv* _Dest)
    {
        *(std.cpv**)((nint)self + 0) = _Dest;
        *(std.cpv**)((nint)self + 4) = _Dest;
        return self;
    }

    /// <summary>
    /// Only the node pointer is stored; _Plist is accepted but not kept.
    /// </summary>
    internal static std.cuk* txs(std.cuk* self, std.ctn* _Pnode, std.cul* _Plist)
    {
        *(std.ctn**)((nint)self + 0) = _Pnode;
        return self;
    }

    /// <summary>
    /// Copy assignment of a 4-byte object: the single int is copied and self is returned so calls
    /// can be chained; typ, tyq and tyr do the same for their types.
    /// </summary>
    [SpecialName]
    internal static nlohmann.json_abi_v3_11_3.cuh* txy(nlohmann.json_abi_v3_11_3.cuh* self, nlohmann.json_abi_v3_11_3.cuh* other)
    {
        *(int*)((nint)self + 0) = *(int*)other;
        return self;
    }

    /// <summary>
    /// Returns its argument unchanged, with no copy and no check; tya, tyj, tys and the other
    /// one-line pass-throughs below behave alike.
    /// </summary>
    internal static std.cti* txz(std.cti* _Arg)
    {
        return _Arg;
    }

    internal static std.cpv* tya(std.cpv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Fills a three-field record: list at 0, the int read from offset 4 of _First_ at 4, and
    /// _First_ itself at 8. That int is captured now, so later changes to the node do not alter the
    /// record.
    /// </summary>
    internal static std.css._Range_eraser* tyf(std.css._Range_eraser* self, std.ctv* _List_, std.ctn* _First_)
    {
        *(std.ctv**)((nint)self + 0) = _List_;
        *(int*)((nint)self + 4) = *(int*)((nint)_First_ + 4);
        *(std.ctn**)((nint)self + 8) = _First_;
        return self;
    }

    internal static void tyg(std.cul* self)
    {
    }

    internal static std.cpv* tyj(std.cpv* _Val)
    {
        return _Val;
    }

    internal static void tym(std.ctk* _Al, std.ctn* _Ptr)
    {
        // Releases one 80-byte node through kzo; the allocator argument is not used.
        kzo(_Ptr,80u);
    }

    internal static void tyn(std.ctn** _Obj)
    {
    }

    internal static void tyo(std.ctk* _Al, std.ctn* _Ptr, uint _Count)
    {
        // Releases _Count nodes of 80 bytes each, so _Count 3 passes 240; the product is a uint,
        // so counts above 53,687,091 wrap around.
        kzo(_Ptr,_Count * 80u);
    }

    [SpecialName]
    internal static nlohmann.json_abi_v3_11_3.gw.__l2.cva* typ(nlohmann.json_abi_v3_11_3.gw.__l2.cva* self, nlohmann.json_abi_v3_11_3.gw.__l2.cva* other)
    {
        *(int*)((nint)self + 0) = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static nlohmann.json_abi_v3_11_3.gz.__l2.cvb* tyq(nlohmann.json_abi_v3_11_3.gz.__l2.cvb* self, nlohmann.json_abi_v3_11_3.gz.__l2.cvb* other)
    {
        *(int*)((nint)self + 0) = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static nlohmann.json_abi_v3_11_3.gx.__l2.cvc* tyr(nlohmann.json_abi_v3_11_3.gx.__l2.cvc* self, nlohmann.json_abi_v3_11_3.gx.__l2.cvc* other)
    {
        *(int*)((nint)self + 0) = *(int*)other;
        return self;
    }

    internal static int* tys(int* _Arg)
    {
        return _Arg;
    }

    internal static viz.UIManager* tyt(std.cvo* self)
    {
        // Reads the manager pointer held at offset 0 of the holder; tyu reads the same kind of
        // pointer straight from offset 280 of viz.Core.
        return *(viz.UIManager**)self;
    }

    internal static viz.UIManager* tyu(viz.Core* self)
    {
        return *(viz.UIManager**)((nint)self + 280);
    }

    internal static int UnlockResource(void* unnamed0)
    {
        // Ignores its argument and returns 0.
        return 0;
    }

    /// <summary>
    /// Stores hInstResource at offset 12 of the module-state block; the previous handle is neither
    /// returned nor kept.
    /// </summary>
    internal static void AfxSetResourceHandle(HINSTANCE__* hInstResource)
    {
        *(HINSTANCE__**)((nint)AfxGetModuleState() + 12) = hInstResource;
    }

    internal static std.crg* tyx(viz.Core* self)
    {
        // Returns the address of the object embedded at offset 208 of viz.Core, not a pointer
        // loaded from there; tza and tzb test its first two ints.
        return (std.crg*)((nint)self + 208);
    }

    internal static viz.OpenGL* tyy(std.cvp* self)
    {
        return *(viz.OpenGL**)self;
    }

    internal static viz.OpenGL* tyz(viz.Core* self)
    {
        return *(viz.OpenGL**)((nint)self + 256);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tza(std.crg* self)
    {
        // True when the ints at offsets 0 and 4 are equal.
        return *(int*)self == *(int*)((nint)self + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tzb(viz.Core* self)
    {
        // Same test as tza applied to Core+208 but negated: true only when the two ints differ.
        if (*(int*)((nint)self + 208) != *(int*)((nint)self + 208 + 4))
        {
            return true;
        }

        return false;
    }

    internal static viz.LicenseAuthenticator* tzc(std.cvr* self)
    {
        return *(viz.LicenseAuthenticator**)self;
    }

    internal static viz.LicenseAuthenticator* tzd(viz.Core* self)
    {
        return *(viz.LicenseAuthenticator**)((nint)self + 244);
    }

    internal static std.cvs* tze(std.cvs* _Val)
    {
        return _Val;
    }

    internal static std.cvs* tzf(std.cvt* self)
    {
        return (std.cvs*)((nint)self + 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tzh(std.cvv* self, uint* _Left, uint* _Right)
    {
        // Strict less-than on the two uints; equal values give false and self is not read.
        return *(uint*)_Left < *(uint*)_Right;
    }

    internal static std.cvv* tzi(std.cvw* self)
    {
        return (std.cvv*)((nint)self + 0);
    }

    internal static std.cvv* tzj(std.cvt* self)
    {
        return (std.cvv*)((nint)self + 0);
    }

    internal static uint* tzk(std.cvx* _Val)
    {
        // Reinterprets the pointer as a uint pointer, so the key is read from offset 0 of the
        // value.
        return (uint*)_Val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tzl(std.cvt* self, std.cvz* _Bound, uint* _Keyval)
    {
        // Returns false when the byte at offset 13 of _Bound is set or the key is below the uint
        // at offset 16, otherwise true. With a bound key of 10 and the flag clear, key 10 gives
        // true and key 9 gives false.
        if (*(bool*)((nint)_Bound + 13) || *(uint*)_Keyval < *(uint*)((nint)_Bound + 16))
        {
            return false;
        }

        return true;
    }

    internal static std.cvz** tzm(std.cvz** _Arg)
    {
        return _Arg;
    }

    internal static std.cwa* tzn(std.cwa* self, std.cvz** _Val1, bool* _Val2)
    {
        *(std.cvz**)((nint)self + 0) = *(std.cvz**)_Val1;
        *(bool*)((nint)self + 4) = *(bool*)_Val2;
        return self;
    }

    internal static uint tzo(std.cwb* unnamed0)
    {
        // 178956970 equals 0xAAAAAAA, the count limit tzy checks before multiplying by 24; 24 ×
        // 178956970 = 4294967280 still fits in a uint. The argument is ignored, and tzr returns
        // the same constant.
        return 178956970u;
    }

    internal static std.cwb* tzp(std.cwd* self)
    {
        return (std.cwb*)((nint)self + 0);
    }

    internal static std.cwb* tzq(std.cvt* self)
    {
        return (std.cwb*)((nint)self + 0);
    }

    internal static uint tzr(std.cvt* self)
    {
        return 178956970u;
    }

    internal static void tzt(std.cvt* self)
    {
        // Calls tzs only when the uint at offset 4 equals 178956970; every other value returns
        // without effect.
        if (178956970u == *(uint*)((nint)self + 4))
        {
            tzs();
        }
    }

    internal static std.cvs* tzu(std.cvs* _Val)
    {
        return _Val;
    }

    internal static std.cvs* aloq(std.cvt* self)
    {
        return (std.cvs*)((nint)self + 0);
    }

    /// <summary>
    /// Exchange: stores the new pointer and hands back the one it replaced.
    /// </summary>
    internal static std.cvz* tzv(std.cvz** _Val, void** _New_val)
    {
        std.cvz* _Old_val = *(std.cvz**)_Val;
        *(std.cvz**)_Val = (std.cvz*)(*(void**)_New_val);
        return (std.cvz*)_Old_val;
    }

    internal static std.cvz* tzw(std.cwe* self)
    {
        std.cvz* _Ptr;
        // Takes the node pointer at offset 4 and clears the field, so a later uau on this holder
        // skips its kzo call and the caller becomes responsible for the node.
        _Ptr = *(std.cvz**)((nint)self + 4);
        *(std.cvz**)((nint)self + 4) = null;
        return (std.cvz*)_Ptr;
    }

    /// <summary>
    /// Stores the allocator and starts with no node, the state uau treats as nothing to free.
    /// </summary>
    internal static std.cwe* tzx(std.cwe* self, std.cwb* _Al_)
    {
        *(std.cwb**)((nint)self + 0) = _Al_;
        *(std.cvz**)((nint)self + 4) = null;
        return self;
    }

    internal static std.cvz* tzy(std.cwb* self, uint _Count)
    {
        // The limit is checked before the product is formed, so 24 × _Count cannot wrap for counts
        // that pass it.
        if (0xaaaaaaa < _Count)
        {
            kwe();
        }

        uint _Num_bytes;
        void* _Ptr;
        _Num_bytes = 24u * _Count;
        // Zero bytes give a null pointer with no allocation; 4096 bytes or more go through kvr and
        // smaller sizes through @new. _Count 200 gives 4800 bytes and kvr; _Count 100 gives 2400
        // bytes and @new.
        if (0u == _Num_bytes)
        {
            _Ptr = null;
        }
        else if (4096u <= _Num_bytes)
        {
            _Ptr = kvr(_Num_bytes);
        }
        else
        {
            _Ptr = @new(_Num_bytes);
        }

        return (std.cvz*)_Ptr;
    }

    internal static void tzz(std.cwe* self)
    {
        *(void**)((nint)self + 4) = null;
        void* _Ptr;
        _Ptr = @new(24u);
        *(void**)((nint)self + 4) = _Ptr;
    }

    internal static uint* uab(std.cwg* _Tuple)
    {
        // Reads the uint pointer stored in the first slot of the tuple.
        return *(uint**)((nint)_Tuple + 0);
    }

    internal static std.cwg* uac(std.cwg* _Arg)
    {
        return _Arg;
    }

    internal static void uah(std.cwb* unnamed0, std.cvx* _Ptr, std.piecewise_construct_t* unnamed1, std.cwg* unnamed2, std.vr* unnamed3)
    {
        // Forwards construction to uag; the allocator argument is not used.
        uag(_Ptr,unnamed1,unnamed2,unnamed3);
    }

    internal static std.cwg* uai(std.cwg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer value into _Location and returns _Location; uam does the same without a
    /// return value.
    /// </summary>
    internal static std.cvz** uaj(std.cvz** _Location, std.cvz** _Val)
    {
        *(std.cvz**)_Location = *(std.cvz**)_Val;
        return _Location;
    }

    internal static std.cvz** uak(std.cvz** _Val)
    {
        return _Val;
    }

    internal static std.cvz** ual(std.cvz** _Arg)
    {
        return _Arg;
    }

    internal static void uam(std.cvz** _Obj, std.cvz** _Val)
    {
        *(std.cvz**)_Obj = *(std.cvz**)_Val;
    }

    internal static std.cwi* uao(std.cwi* self, uint* _Arg)
    {
        *(uint**)((nint)self + 0) = _Arg;
        return self;
    }

    internal static std.cwg* uap(std.cwg* self, std._Exact_args_t unnamed0, uint* _This_arg)
    {
        *(uint**)((nint)self + 0) = _This_arg;
        return self;
    }

    internal static std.cwg* uaq(std.cwg* self, uint* _This_arg)
    {
        *(uint**)((nint)self + 0) = _This_arg;
        return self;
    }

    internal static std.cwg* uar(std.cwg* self, uint* _Left)
    {
        *(uint**)((nint)self + 0) = _Left;
        return self;
    }

    internal static uint* uas(uint* _Arg)
    {
        return _Arg;
    }

    internal static std.cwb* alor(std.cwd* self)
    {
        return (std.cwb*)((nint)self + 0);
    }

    internal static std.cwb* alos(std.cvt* self)
    {
        return (std.cwb*)((nint)self + 0);
    }

    internal static void uat(std.cwb* unnamed0, std.cvz* _Ptr, uint _Count)
    {
        // Frees _Count × 24 bytes through kzo; pass the count that was given to tzy so the byte
        // counts agree.
        kzo(_Ptr, _Count * 24u);
    }

    internal static void uau(std.cwe* self)
    {
        // Frees the 24-byte node at offset 4 only when it is non-null, and leaves the field
        // unchanged afterwards; uav and uba do the same for their holder types.
        if (*(void**)((nint)self + 4) != null)
        {
            kzo(*(void**)((nint)self + 4), 24u);
        }
    }

    internal static void uav(std.cwf* self)
    {
        if (*(void**)((nint)self + 4) != null)
        {
            kzo(*(void**)((nint)self + 4), 24u);
        }
    }

    internal static void uaw(std.cvz** _Obj)
    {
    }

    internal static void uax(std.cvx* _Location)
    {
    }

    internal static void uay(std.cwb* unnamed0, std.cvx* unnamed1)
    {
    }

    internal static std.cvx* uaz(std.cvx* _Val)
    {
        return _Val;
    }

    internal static void uba(std.cwh* self)
    {
        if (*(void**)((nint)self + 4) != null)
        {
            kzo(*(void**)((nint)self + 4), 24u);
        }
    }

    internal static std.cvz** ubb(std.cvz** _Arg)
    {
        return _Arg;
    }

    internal static std.cwa* ubc(std.cwa* self, std.cvz** _Val1, bool* _Val2)
    {
        *(std.cvz**)((nint)self + 0) = *(std.cvz**)_Val1;
        *(bool*)((nint)self + 4) = (bool)*(bool*)_Val2;
        return self;
    }

    internal static std.csa* tti(std.csa* self)
    {
        *(void**)((nint)self + 0) = null;
        *(void**)((nint)self + 4) = null;
        return self;
    }

    internal static int* ubi(std.aqb* _Source)
    {
        // Returns the address of the int at the start of _Source, not its value.
        return (int*)((nint)_Source + 0);
    }

    /// <summary>
    /// Ignores the memory order and does nothing.
    /// </summary>
    internal static void ubj(std.memory_order _Order)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ubk(std.csa* self)
    {
        // True when the object pointer at offset 0 is non-null; the count-block field at offset 4
        // is not examined.
        if (*(void**)self == null)
        {
            return false;
        }

        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ubl(std.crc* self)
    {
        // A uint is never below 0, so this is true only when the field at offset 36 is zero, which
        // is exactly when ubm returns null.
        return *(uint*)((nint)self + 36) <= 0;
    }

    internal static std.csw* ubm(std.crc* self)
    {
        return *(std.csw**)((nint)self + 36);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ubo()
    {
        // Takes no input and returns true.
        return true;
    }

    internal static eventpp.internal_.cqg.Node** ubs(eventpp.internal_.cqg.Node** _Arg)
    {
        return _Arg;
    }

    internal static void ubt(eventpp.internal_.cqg.Node** _Left, eventpp.internal_.cqg.Node** _Right)
    {
        // Swaps two Node pointers through a temporary.
        eventpp.internal_.cqg.Node* _Tmp;
        _Tmp = *(eventpp.internal_.cqg.Node**)_Left;
        *(eventpp.internal_.cqg.Node**)_Left = (eventpp.internal_.cqg.Node*)(eventpp.internal_.cqg.Node*)*(eventpp.internal_.cqg.Node**)_Right;
        *(eventpp.internal_.cqg.Node**)_Right = (eventpp.internal_.cqg.Node*)_Tmp;
    }

    internal static void ubu(std.csk* self, std.csk* _Right)
    {
        // Swaps both fields of two holders, object pointer then count-block pointer; no reference
        // counts are changed, so the two holders just trade contents. ubv does the same for its
        // type.
        eventpp.internal_.cqg.Node* _Tmp0;
        std._Ref_count_base* _Tmp1;
        _Tmp0 = *(eventpp.internal_.cqg.Node**)((nint)self + 0);
        *(eventpp.internal_.cqg.Node**)((nint)self + 0) = *(eventpp.internal_.cqg.Node**)((nint)_Right + 0);
        *(eventpp.internal_.cqg.Node**)((nint)_Right + 0) = _Tmp0;
        _Tmp1 = *(std._Ref_count_base**)((nint)self + 4);
        *(std._Ref_count_base**)((nint)self + 4) = *(std._Ref_count_base**)((nint)_Right + 4);
        *(std._Ref_count_base**)((nint)_Right + 4) = _Tmp1;
    }

    internal static void ubv(std.csa* self, std.csa* _Other)
    {
        eventpp.internal_.cqg.Node* _Tmp0;
        std._Ref_count_base* _Tmp1;
        _Tmp0 = *(eventpp.internal_.cqg.Node**)((nint)self + 0);
        *(eventpp.internal_.cqg.Node**)((nint)self + 0) = *(eventpp.internal_.cqg.Node**)((nint)_Other + 0);
        *(eventpp.internal_.cqg.Node**)((nint)_Other + 0) = _Tmp0;
        _Tmp1 = *(std._Ref_count_base**)((nint)self + 4);
        *(std._Ref_count_base**)((nint)self + 4) = *(std._Ref_count_base**)((nint)_Other + 4);
        *(std._Ref_count_base**)((nint)_Other + 4) = _Tmp1;
    }

    internal static std.csk* ubw(std.csk* self)
    {
        *(void**)((nint)self + 0) = null;
        *(void**)((nint)self + 4) = null;
        return self;
    }

    internal static void uca(std.csa* self)
    {
        // Reinterprets the holder as the other holder type and hands it to ubz.
        ubz((std.csk*)self);
    }

    internal static eventpp.internal_.cqg.Node* ucc(std.csk* self)
    {
        // Returns the stored Node pointer without touching the reference count; ucd does the same
        // for its type.
        return *(eventpp.internal_.cqg.Node**)self;
    }

    internal static eventpp.internal_.cqg.Node* ucd(std.csa* self)
    {
        return *(eventpp.internal_.cqg.Node**)self;
    }

    internal static eventpp.internal_.gn.__l2.cwl* ucf(eventpp.internal_.gn.__l2.cwl* self, eventpp.internal_.go.__l2.cwk* __func, eventpp.internal_.cqg* _This)
    {
        *(eventpp.internal_.go.__l2.cwk**)((nint)self + 0) = __func;
        *(eventpp.internal_.cqg**)((nint)self + 4) = _This;
        return self;
    }

    internal static void* @new(uint unnamed0, void* _Where, an.__clr_placement_new_t unnamed1)
    {
        // Placement form: returns _Where and allocates nothing; the size and tag arguments are
        // ignored.
        return _Where;
    }

    internal static viz.UIThreadDispatcher** ucj(viz.UIThreadDispatcher** _Arg)
    {
        return _Arg;
    }

    internal static void uck(viz.UIThreadDispatcher** _Left, viz.UIThreadDispatcher** _Right)
    {
        // Swaps two UIThreadDispatcher pointers through a temporary.
        viz.UIThreadDispatcher* _Tmp;
        _Tmp = *(viz.UIThreadDispatcher**)_Left;
        *(viz.UIThreadDispatcher**)_Left = (viz.UIThreadDispatcher*)(viz.UIThreadDispatcher*)*(viz.UIThreadDispatcher**)_Right;
        *(viz.UIThreadDispatcher**)_Right = (viz.UIThreadDispatcher*)_Tmp;
    }

    internal static void ucl(std.crt* self, std.crt* _Right)
    {
        viz.UIThreadDispatcher* _Tmp0;
        std._Ref_count_base* _Tmp1;
        // Swaps both fields of two holders; the temporaries are typed differently, but only
        // pointer bits move. ucm does the same for its type.
        _Tmp0 = *(viz.UIThreadDispatcher**)((nint)self + 0);
        *(std.cwn**)((nint)self + 0) = *(std.cwn**)((nint)_Right + 0);
        *(std.cwn**)((nint)_Right + 0) = (std.cwn*)_Tmp0;
        _Tmp1 = *(std._Ref_count_base**)((nint)self + 4);
        *(std.cwn**)((nint)self + 4) = *(std.cwn**)((nint)_Right + 4);
        *(std.cwn**)((nint)_Right + 4) = (std.cwn*)_Tmp1;
    }

    internal static void ucm(std.cqe* self, std.cqe* _Other)
    {
        viz.UIThreadDispatcher* _Tmp0;
        std._Ref_count_base* _Tmp1;
        _Tmp0 = *(viz.UIThreadDispatcher**)((nint)self + 0);
        *(std.cwn**)((nint)self + 0) = *(std.cwn**)((nint)_Other + 0);
        *(std.cwn**)((nint)_Other + 0) = (std.cwn*)_Tmp0;
        _Tmp1 = *(std._Ref_count_base**)((nint)self + 4);
        *(std.cwn**)((nint)self + 4) = *(std.cwn**)((nint)_Other + 4);
        *(std.cwn**)((nint)_Other + 4) = (std.cwn*)_Tmp1;
    }

    internal static std.crt* ucn(std.crt* self)
    {
        *(std.cwn**)((nint)self + 0) = null;
        *(std.cwn**)((nint)self + 4) = null;
        return self;
    }

    internal static void uco(std.crt* self, std.crt* _Right)
    {
        *(std.cwn**)((nint)self + 0) = *(std.cwn**)((nint)_Right + 0);
        *(std.cwn**)((nint)self + 4) = *(std.cwn**)((nint)_Right + 4);
        *(std.cwn**)((nint)_Right + 0) = null;
        *(std.cwn**)((nint)_Right + 4) = null;
    }

    internal static std.cqe* alot(std.cqe* self, std.cqe* _Right)
    {
        *(std.cwn**)((nint)self + 4) = null;
        *(std.cwn**)((nint)self + 0) = *(std.cwn**)((nint)_Right + 0);
        *(std.cwn**)((nint)self + 4) = *(std.cwn**)((nint)_Right + 4);
        *(std.cwn**)((nint)_Right + 0) = null;
        *(std.cwn**)((nint)_Right + 4) = null;
        return (std.cqe*)self;
    }

    internal static void ucq(std.cqe* self)
    {
        // Forwards to ucp after reinterpreting the holder type.
        ucp((std.crt*)self);
    }

    internal static std.cqe* ucs(std.cqe* _Arg)
    {
        return _Arg;
    }

    internal static viz.PmiManager* ucu(std.cwm* self)
    {
        // Each manager has two getters: one reads the pointer at offset 0 of its one-pointer
        // holder, the other reads it from a fixed offset in viz.Core; neither checks for null.
        return *(viz.PmiManager**)self;
    }

    internal static viz.PmiManager* ucv(viz.Core* self)
    {
        return *(viz.PmiManager**)((nint)self + 356);
    }

    internal static viz.ProjectionManager* ucw(std.cwn* self)
    {
        return *(viz.ProjectionManager**)self;
    }

    internal static viz.ProjectionManager* ucx(viz.Core* self)
    {
        return *(viz.ProjectionManager**)((nint)self + 352);
    }

    internal static viz.CompareManager* ucy(std.cwo* self)
    {
        return *(viz.CompareManager**)self;
    }

    internal static viz.CompareManager* ucz(viz.Core* self)
    {
        return *(viz.CompareManager**)((nint)self + 348);
    }

    internal static viz.InterferenceManager* uda(std.cwp* self)
    {
        return *(viz.InterferenceManager**)self;
    }

    internal static viz.InterferenceManager* udb(viz.Core* self)
    {
        return *(viz.InterferenceManager**)((nint)self + 344);
    }

    internal static viz.ExplodeManager* udc(std.cwq* self)
    {
        return *(viz.ExplodeManager**)self;
    }

    internal static viz.ExplodeManager* udd(viz.Core* self)
    {
        return *(viz.ExplodeManager**)((nint)self + 340);
    }

    internal static viz.AnimationManager* ude(std.cwr* self)
    {
        return *(viz.AnimationManager**)self;
    }

    internal static viz.AnimationManager* udf(viz.Core* self)
    {
        return *(viz.AnimationManager**)((nint)self + 336);
    }

    internal static viz.ShapeManager* udg(std.cws* self)
    {
        return *(viz.ShapeManager**)self;
    }

    internal static viz.ShapeManager* udh(viz.Core* self)
    {
        return *(viz.ShapeManager**)((nint)self + 332);
    }

    internal static viz.SpaceManager* udi(std.cwt* self)
    {
        return *(viz.SpaceManager**)self;
    }

    internal static viz.SpaceManager* udj(viz.Core* self)
    {
        return *(viz.SpaceManager**)((nint)self + 328);
    }

    internal static viz.GridManager* udk(std.cwu* self)
    {
        return *(viz.GridManager**)self;
    }

    internal static viz.GridManager* udl(viz.Core* self)
    {
        return *(viz.GridManager**)((nint)self + 324);
    }

    internal static viz.DecalManager* udm(std.cwv* self)
    {
        return *(viz.DecalManager**)self;
    }

    internal static viz.DecalManager* udn(viz.Core* self)
    {
        return *(viz.DecalManager**)((nint)self + 320);
    }

    internal static viz.SketchManager* udo(std.cww* self)
    {
        return *(viz.SketchManager**)self;
    }

    internal static viz.SketchManager* udp(viz.Core* self)
    {
        return *(viz.SketchManager**)((nint)self + 316);
    }

    internal static viz.SnapshotManager* udq(std.cwx* self)
    {
        return *(viz.SnapshotManager**)self;
    }

    internal static viz.SnapshotManager* udr(viz.Core* self)
    {
        return *(viz.SnapshotManager**)((nint)self + 312);
    }

    internal static viz.SectionManager* uds(std.cwy* self)
    {
        return *(viz.SectionManager**)self;
    }

    internal static viz.SectionManager* udt(viz.Core* self)
    {
        return *(viz.SectionManager**)((nint)self + 308);
    }

    internal static viz.MeasureManager* udu(std.cwz* self)
    {
        return *(viz.MeasureManager**)self;
    }

    internal static viz.MeasureManager* udv(viz.Core* self)
    {
        // From NoteManager at 300 to PmiManager at 356 the manager pointers sit in consecutive
        // 4-byte slots, one per getter.
        return *(viz.MeasureManager**)((nint)self + 304);
    }

    internal static viz.NoteManager* udw(std.cxa* self)
    {
        return *(viz.NoteManager**)self;
    }

    internal static viz.NoteManager* udx(viz.Core* self)
    {
        return *(viz.NoteManager**)((nint)self + 300);
    }

    internal static viz.InputManager* udy(std.cxb* self)
    {
        return *(viz.InputManager**)self;
    }

    /// <summary>
    /// Core offsets are not in declaration order here: Scene at 272, NodeGroupManager at 276,
    /// UIManager at 280, InputManager at 288 and SceneTree at 296, so changing the Core layout
    /// means updating every getter that uses these offsets.
    /// </summary>
    internal static viz.InputManager* udz(viz.Core* self)
    {
        return *(viz.InputManager**)((nint)self + 288);
    }

    internal static viz.NodeGroupManager* uea(std.cxc* self)
    {
        return *(viz.NodeGroupManager**)self;
    }

    internal static viz.NodeGroupManager* ueb(viz.Core* self)
    {
        return *(viz.NodeGroupManager**)((nint)self + 276);
    }

    internal static viz.Scene* uec(std.cxd* self)
    {
        return *(viz.Scene**)self;
    }

    internal static viz.Scene* ued(viz.Core* self)
    {
        return *(viz.Scene**)((nint)self + 272);
    }

    internal static viz.SceneTree* uee(std.cxe* self)
    {
        return *(viz.SceneTree**)self;
    }

    internal static viz.SceneTree* uef(viz.Core* self)
    {
        return *(viz.SceneTree**)((nint)self + 296);
    }

    internal static viz.LocalizationManager* ueg(std.cxf* self)
    {
        return *(viz.LocalizationManager**)self;
    }

    internal static viz.LocalizationManager* ueh(viz.Core* self)
    {
        return *(viz.LocalizationManager**)((nint)self + 188);
    }

    internal static viz.SettingsManager* uei(std.cxg* self)
    {
        return *(viz.SettingsManager**)self;
    }

    internal static viz.SettingsManager* uej(viz.Core* self)
    {
        return *(viz.SettingsManager**)((nint)self + 184);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool uek(viz.NodeCurrentDescendantIterator* self, viz.NodeCurrentDescendantIterator* other)
    {
        // Two iterators count as unequal only when the Node pointers at offset 4 differ; their
        // other fields are ignored.
        return *(viz.Node**)((nint)self + 4) != *(viz.Node**)((nint)other + 4);
    }

    internal static uint uel(viz.Node* self)
    {
        // Reads the uint at offset 4 of the node; uem reads the one at offset 20.
        return *(uint*)((nint)self + 4);
    }

    internal static uint uem(viz.Node* self)
    {
        return *(uint*)((nint)self + 20);
    }

    internal static viz.Core* uen(viz.Entity* self)
    {
        // Reads the owning Core pointer at offset 0 of the entity.
        return *(viz.Core**)self;
    }

    internal static std.filesystem.path* ueo(viz.Entity* self)
    {
        // Returns the address of the path embedded at offset 4, not a copy, so writes through it
        // change the entity.
        return (std.filesystem.path*)((nint)self + 4);
    }

    internal static viz.MeshComponent* uep(viz.Entity* self)
    {
        return *(viz.MeshComponent**)((nint)self + 40);
    }

    internal static uint ueq(viz.Entity* self)
    {
        return *(uint*)((nint)self + 60);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool uer(viz.Entity* self)
    {
        // Reads the single byte at offset 581 as a bool.
        return (bool)*(bool*)((nint)self + 581);
    }

    internal static viz.acg* ues(viz.Entity* self)
    {
        // Returns the address of the matrix embedded at offset 588, not a copy.
        return (viz.acg*)((nint)self + 588);
    }

    internal static viz.NodeAttributeBinaryBlock* ueu(viz.MeshComponent* self)
    {
        // Reads the block pointer at offset 52 of the mesh component.
        return *(viz.NodeAttributeBinaryBlock**)((nint)self + 52);
    }

    internal static viz.TransformManipulator* uev(viz.TransformNodeInteractivelyCommand* self)
    {
        return *(viz.TransformManipulator**)((nint)self + 104);
    }

    internal static void uew(std.cji* self)
    {
        // Forwards to ugi after reinterpreting the type.
        ugi((std.cyp*)self);
    }

    internal static uint* uex(std.cli* _Val)
    {
        return *(uint**)_Val;
    }

    internal static uint uey(std.cli* _Val)
    {
        // Element count of a 4-byte-element range: (end − begin) bytes shifted right by 2. With
        // begin 0x1000 and end 0x1010 the difference is 16, giving 4.
        return (uint)((*(int*)((nint)_Val + 4) - *(int*)_Val) >> 2);
    }

    internal static std.cya* ufa(std.cya* _Arg)
    {
        return _Arg;
    }

    internal static std.ajg* ufb(std.ajg* self, std.cya* _Right)
    {
        *(uint**)((nint)self + 4) = null;
        *(uint**)((nint)self + 0) = *(uint**)_Right;
        *(uint**)((nint)self + 4) = *(uint**)((nint)_Right + 4);
        *(uint**)_Right = null;
        *(uint**)((nint)_Right + 4) = null;
        return self;
    }

    internal static std.cyd* ufe(std.cyc* self, viz.Node** _Val, std.abl* _Al)
    {
        // Compares the pointers at offsets 4 and 8: when they differ uly handles the insert, when
        // they are equal ulz gets the offset-4 pointer, cast to int, as its position.
        if (*(viz.Node***)((nint)self + 4) != *(viz.Node***)((nint)self + 8))
        {
            return uly(self, _Val, _Al);
        }
        else
        {
            viz.Node** _Whereptr;
            _Whereptr = *(viz.Node***)((nint)self + 4);
            return ulz(self, (int)_Whereptr, _Val, _Al);
        }

    }

    internal static std.cyc* uff(std.cyc* _Arg)
    {
        return _Arg;
    }

    internal static viz.TransformNodeInteractivelyCommand* ufu(std.cyj* self)
    {
        return *(viz.TransformNodeInteractivelyCommand**)self;
    }

    internal static std.cxy* ufw(std.cxy* self, std.cli* _Range)
    {
        *(uint**)((nint)self + 0) = *(uint**)_Range;
        *(int*)((nint)self + 4) = (*(int*)((nint)_Range + 4) - *(int*)_Range) >> 2;
        return self;
    }

    internal static void ufx(viz.abr* self, viz.abr* bounds)
    {
        float* _Tmp0;
        float* _Tmp1;
        float* _Tmp2;
        float* _Tmp3;
        float* _Tmp4;
        float* _Tmp5;
        // Merges bounds into self: the first three floats keep the smaller value and the last
        // three the larger, e.g. self (0,0,0,1,1,1) with bounds (−1,0.5,0,2,0.5,1) becomes
        // (−1,0,0,2,1,1). The tests are strict, so on ties or a NaN in bounds self's value stays.
        if (*(float*)bounds < *(float*)((nint)self + 0))
        {
            _Tmp0 = (float*)((nint)bounds + 0);
        }
        else
        {
            _Tmp0 = (float*)((nint)self + 0);
        }

        *(float*)((nint)self + 0) = *_Tmp0;
        if (*(float*)((nint)bounds + 4) < *(float*)((nint)self + 4))
        {
            _Tmp1 = (float*)((nint)bounds + 4);
        }
        else
        {
            _Tmp1 = (float*)((nint)self + 4);
        }

        *(float*)((nint)self + 4) = *_Tmp1;
        if (*(float*)((nint)bounds + 8) < *(float*)((nint)self + 8))
        {
            _Tmp2 = (float*)((nint)bounds + 8);
        }
        else
        {
            _Tmp2 = (float*)((nint)self + 8);
        }

        *(float*)((nint)self + 8) = *_Tmp2;
        if (*(float*)((nint)self + 12) < *(float*)((nint)bounds + 12))
        {
            _Tmp3 = (float*)((nint)bounds + 12);
        }
        else
        {
            _Tmp3 = (float*)((nint)self + 12);
        }

        *(float*)((nint)self + 12) = *_Tmp3;
        if (*(float*)((nint)self + 16) < *(float*)((nint)bounds + 16))
        {
            _Tmp4 = (float*)((nint)bounds + 16);
        }
        else
        {
            _Tmp4 = (float*)((nint)self + 16);
        }

        *(float*)((nint)self + 16) = *_Tmp4;
        if (*(float*)((nint)self + 20) < *(float*)((nint)bounds + 20))
        {
            _Tmp5 = (float*)((nint)bounds + 20);
        }
        else
        {
            _Tmp5 = (float*)((nint)self + 20);
        }

        *(float*)((nint)self + 20) = *_Tmp5;
    }

    internal static void ufz(std.cyj* self)
    {
        // These forwarders each reinterpret the holder as a different type and call one helper; no
        // work is done here.
        ukt((std.czf*)self);
    }

    internal static void uga(std.cyi* self)
    {
        ukv((std.cze*)self);
    }

    internal static void ugb(std.cyh* self)
    {
        ukw((std.czd*)self);
    }

    internal static void ugc(std.cyg* self)
    {
        ukx((std.czc*)self);
    }

    internal static void ugd(std.cyf* self)
    {
        uky((std.czb*)self);
    }

    internal static void uge(std.cye* self)
    {
        ukz((std.cza*)self);
    }

    internal static void ugf(std.cyb* self)
    {
        ula((std.cyz*)self);
    }

    internal static void ugg(std.cya* self)
    {
        ulb((std.cyy*)self);
    }

    internal static viz.TransformManipulator* ugh(std.cyo* self)
    {
        return *(viz.TransformManipulator**)self;
    }

    internal static void ugj(std.cyc* self)
    {
        // Forwards to ulg with the same pointer.
        ulg(self);
    }

    internal static std.cyc* ugk(std.cyc* self)
    {
        *(viz.Node***)((nint)self + 0) = null;
        *(viz.Node***)((nint)self + 4) = null;
        *(viz.Node***)((nint)self + 8) = null;
        return self;
    }

    internal static std.cxw* ugl(std.cxw* self, viz.Entity** _First_arg, viz.Entity** _Last_arg)
    {
        *(viz.Entity***)((nint)self + 0) = _First_arg;
        *(viz.Entity***)((nint)self + 4) = _Last_arg;
        return self;
    }

    internal static std.cji* ugn(std.cji* self, std.cji* _Right)
    {
        // Forwards to ule with both holders reinterpreted, then returns self for chaining.
        ule((std.cyp*)self, (std.cyp*)_Right);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ugo(std.ahp* self)
    {
        // True when the pointers at offsets 0 and 4 are equal; allc returns the offset-4 pointer
        // and alld the offset-0 pointer.
        return *(viz.Node***)self == *(viz.Node***)((nint)self + 4);
    }

    internal static viz.Node** allc(std.ahp* self)
    {
        return *(viz.Node***)((nint)self + 4);
    }

    internal static viz.Node** alld(std.ahp* self)
    {
        return *(viz.Node***)self;
    }

    internal static std.csu* ugq(std.csu* self)
    {
        // Returns self unchanged.
        return self;
    }

    internal static viz.acg* lqu(viz.acg* self, viz.acg* matrix1, viz.acg* matrix2)
    {
        // rqo runs on self before any element is written. Each of the 16 elements is then
        // self[Cy*4+Cx] = Σk matrix1[k*4+Cx] × matrix2[Cy*4+k], so an identity matrix1 gives self
        // equal to matrix2.
        rqo(self);
        int _Cy0;
        int _Cx0;
        _Cy0 = 0;
        do
        {
            _Cx0 = 0;
            // Both do-while loops run exactly four times, because their counters start at 0 and
            // are tested after each pass.
            do
            {
                *(float*)((_Cy0 * 4 + _Cx0) * 4 + (nint)self + 0) = *(float*)(_Cx0 * 4 + (nint)matrix1 + 0) * *(float*)((_Cy0 << 2) * 4 + (nint)matrix2 + 0) + *(float*)(_Cx0 * 4 + (nint)matrix1 + 16) * *(float*)((_Cy0 << 2) * 4 + (nint)matrix2 + 4) + *(float*)(_Cx0 * 4 + (nint)matrix1 + 32) * *(float*)((_Cy0 << 2) * 4 + (nint)matrix2 + 8) + *(float*)(_Cx0 * 4 + (nint)matrix1 + 48) * *(float*)((_Cy0 << 2) * 4 + (nint)matrix2 + 12);
                _Cx0 = _Cx0 + 1;
            }

            while (_Cx0 < 4);
            _Cy0 = _Cy0 + 1;
        }

        while (_Cy0 < 4);
        return self;
    }

    internal static viz.qn* ugs(viz.qn* self, viz.qn* _Right)
    {
        float _Tmp0;
        float _Tmp1;
        *(float*)((nint)_Right + 0) = -*(float*)((nint)self + 0);
        _Tmp0 = -*(float*)((nint)self + 4);
        *(float*)((nint)_Right + 4) = _Tmp0;
        _Tmp1 = -*(float*)((nint)self + 8);
        *(float*)((nint)_Right + 8) = _Tmp1;
        return _Right;
    }

    internal static void ugu(std.cli* self, uint* _Val)
    {
        // Same split as ufe: unl when the pointers at offsets 4 and 8 differ, otherwise unm with
        // the offset-4 pointer cast to int as the position.
        if (*(uint**)((nint)self + 4) != *(uint**)((nint)self + 8))
        {
            unl(self, _Val);
        }
        else
        {
            unm(self, (int)*(uint**)((nint)self + 4), _Val);
        }

    }

    internal static std.cli* alou(std.cli* self, std.cli* _Right)
    {
        uint* _Tmp0;
        uint* _Tmp1;
        uint* _Tmp2;
        // Reads each of _Right's three pointers and nulls it before writing self; if self and
        // _Right are the same object, the stored values end up restored.
        _Tmp2 = *(uint**)((nint)_Right + 8);
        *(uint**)((nint)_Right + 8) = null;
        _Tmp1 = *(uint**)((nint)_Right + 4);
        *(uint**)((nint)_Right + 4) = null;
        _Tmp0 = *(uint**)((nint)_Right + 0);
        *(uint**)((nint)_Right + 0) = null;
        *(uint**)((nint)self + 0) = _Tmp0;
        *(uint**)((nint)self + 4) = _Tmp1;
        *(uint**)((nint)self + 8) = _Tmp2;
        return self;
    }

    internal static std.cya* ugw(std.cya* self)
    {
        *(uint**)((nint)self + 0) = null;
        *(uint**)((nint)self + 4) = null;
        return self;
    }

    internal static std.cyy* ugx(std.cyy* self)
    {
        *(uint**)((nint)self + 0) = null;
        *(uint**)((nint)self + 4) = null;
        return self;
    }
}
