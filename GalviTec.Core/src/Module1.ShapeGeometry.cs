/*
 * Provides low-level helpers over raw memory for growable arrays of shape and geometry records,
 * for a tagged value whose byte at offset 44 says which of six record types it holds, and for two
 * tests on three-float records. The array types ber, ait, bez, bfd, bgs and aiw are read as three
 * 32-bit words at offsets 0, 4 and 8: the first element, one past the last element, and one past
 * the allocated end. Sizes come from pointer differences divided by a fixed stride of 4, 12, 16 or
 * 24 bytes. Append helpers take a fast path while last differs from end and otherwise pass the
 * current last to a growing routine. Release helpers free the buffer through kzo and zero all
 * three words, while tag setters pass a tag value and payload to pcp, pdv, pdw, pdx, ovy or ovz.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal static partial class Module1
{

    /// <summary>
    /// Reads the tag byte at offset 44 of the tagged value. Tag 1 means the storage is a viz.aff,
    /// and the same address is returned reinterpreted. Any other tag calls pgy, and if pgy returns,
    /// the caller gets null and must check before dereferencing.
    /// </summary>
    internal static unsafe viz.aff* opm(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 1)
        {
            return (viz.aff*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Same check as opm: tag 1 yields a viz.aff view, and any other tag calls pgy and then returns
    /// null.
    /// </summary>
    internal static unsafe viz.aff* opn(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 1)
        {
            return (viz.aff*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Reinterprets the storage as viz.aff with no tag check, so the result is only meaningful when
    /// the payload already is a viz.aff.
    /// </summary>
    internal static unsafe viz.aff* opo(std.bes* _Obj)
    {
        return (viz.aff*)_Obj;
    }

    /// <summary>
    /// Tag 2 selects std.bez, the array with a 24-byte stride handled by ory and osc. Any other tag
    /// calls pgy and returns null.
    /// </summary>
    internal static unsafe std.bez* opp(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 2)
        {
            return (std.bez*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Same tag-2 check and mismatch path as opp.
    /// </summary>
    internal static unsafe std.bez* opq(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 2)
        {
            return (std.bez*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Untagged reinterpretation as std.bez, valid only when the stored payload is that array.
    /// </summary>
    internal static unsafe std.bez* opr(std.bes* _Obj)
    {
        return (std.bez*)_Obj;
    }

    /// <summary>
    /// Tag 3 selects std.ait, the array with a 12-byte stride measured by orr. Any other tag goes
    /// through pgy and returns null.
    /// </summary>
    internal static unsafe std.ait* ops(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 3)
        {
            return (std.ait*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Same tag-3 check as ops.
    /// </summary>
    internal static unsafe std.ait* opt(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 3)
        {
            return (std.ait*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Untagged reinterpretation as std.ait.
    /// </summary>
    internal static unsafe std.ait* opu(std.bes* _Obj)
    {
        return (std.ait*)_Obj;
    }

    /// <summary>
    /// Tag 4 selects viz.bdk, and a mismatch calls pgy and returns null.
    /// </summary>
    internal static unsafe viz.bdk* opv(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 4)
        {
            return (viz.bdk*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Same tag-4 check as opv.
    /// </summary>
    internal static unsafe viz.bdk* opw(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 4)
        {
            return (viz.bdk*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Untagged reinterpretation as viz.bdk.
    /// </summary>
    internal static unsafe viz.bdk* opx(std.bes* _Obj)
    {
        return (viz.bdk*)_Obj;
    }

    /// <summary>
    /// Tag 5 selects viz.bcz, and a mismatch calls pgy and returns null.
    /// </summary>
    internal static unsafe viz.bcz* opy(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 5)
        {
            return (viz.bcz*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Same tag-5 check as opy.
    /// </summary>
    internal static unsafe viz.bcz* opz(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 5)
        {
            return (viz.bcz*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Untagged reinterpretation as viz.bcz.
    /// </summary>
    internal static unsafe viz.bcz* oqa(std.bes* _Obj)
    {
        return (viz.bcz*)_Obj;
    }

    /// <summary>
    /// Tag 6 selects viz.ahl, the highest tag checked here, and a mismatch calls pgy and returns
    /// null.
    /// </summary>
    internal static unsafe viz.ahl* oqb(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 6)
        {
            return (viz.ahl*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Same tag-6 check as oqb.
    /// </summary>
    internal static unsafe viz.ahl* oqc(std.bel* _Var)
    {
        if (((byte*)_Var)[44] == 6)
        {
            return (viz.ahl*)_Var;
        }
        pgy();
        return null;
    }

    /// <summary>
    /// Untagged reinterpretation as viz.ahl.
    /// </summary>
    internal static unsafe viz.ahl* oqd(std.bes* _Obj)
    {
        return (viz.ahl*)_Obj;
    }

    /// <summary>
    /// Builds a two-word view of a std.ber array. Word 0 copies the first-element pointer, and word
    /// 4 gets the element count: (last - first) shifted right by 4 for 16-byte elements. For
    /// example, first 4096 and last 4144 are 48 bytes apart, so the count is 3.
    /// </summary>
    internal static unsafe std.bdn* oqg(std.bdn* self, std.ber* _Range)
    {
        *(int*)self = *(int*)_Range;
        *(int*)((nint)self + 4) = (int)((long)(*(int*)((nint)_Range + 4) - *(int*)_Range) >> 4);
        return self;
    }

    internal static unsafe std.bez* oqk(std.bez* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores a std.bez payload by passing the tag value hst and the payload to pcp, then returns
    /// self so calls can be chained.
    /// </summary>
    internal static unsafe std.bel* oql(std.bel* self, std.bez* _Obj)
    {
        std.bdq tag = hst;
        pcp((std.bfy*)self, tag, _Obj);
        return self;
    }

    internal static unsafe std.ait* oqm(std.ait* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same pattern for a std.ait payload, using pdv with the tag hss.
    /// </summary>
    internal static unsafe std.bel* oqn(std.bel* self, std.ait* _Obj)
    {
        std.bdr tag = hss;
        pdv((std.beu*)self, tag, _Obj);
        return self;
    }

    /// <summary>
    /// Stores a viz.bdk payload through pdw with the tag hsr. oqp takes the same arguments but
    /// calls pdx, so the two are not interchangeable.
    /// </summary>
    internal static unsafe std.bel* oqo(std.bel* self, viz.bdk* _Obj)
    {
        std.bds tag = hsr;
        pdw((std.beu*)self, tag, _Obj);
        return self;
    }

    internal static unsafe std.bel* oqp(std.bel* self, viz.bdk* _Obj)
    {
        std.bds tag = hsr;
        pdx((std.beu*)self, tag, _Obj);
        return self;
    }

    /// <summary>
    /// Stores a viz.ahl payload through ovy with the tag hsp. oqt uses ovz with the same tag.
    /// </summary>
    internal static unsafe std.bel* oqs(std.bel* self, viz.ahl* _Obj)
    {
        std.bdu tag = hsp;
        ovy((std.bew*)self, tag, _Obj);
        return self;
    }

    internal static unsafe std.bel* oqt(std.bel* self, viz.ahl* _Obj)
    {
        std.bdu tag = hsp;
        ovz((std.bew*)self, tag, _Obj);
        return self;
    }

    /// <summary>
    /// Forwards to otz after reading the two-word std.bfc as std.bga; both are initialised by
    /// zeroing their two words (osg, osh).
    /// </summary>
    internal static unsafe void oqv(std.bfc* self)
    {
        otz((std.bga*)self);
    }

    /// <summary>
    /// Stores the first and last Shape slot addresses as two 32-bit words, forming a range whose
    /// length oua computes as (last - first) &gt;&gt; 2.
    /// </summary>
    internal static unsafe std.bdl* oqw(std.bdl* self, viz.Shape** _First_arg, viz.Shape** _Last_arg)
    {
        *(int*)self = (int)_First_arg;
        *(int*)((nint)self + 4) = (int)_Last_arg;
        return self;
    }

    /// <summary>
    /// Releases a std.bfd buffer of 4-byte slots. The byte size given to kzo is (end - first)
    /// &gt;&gt; 2 &lt;&lt; 2, the capacity rounded down to whole slots. All three words are zeroed
    /// afterwards, so a second call sees first == 0 and does nothing.
    /// </summary>
    internal static unsafe void oqx(std.bfd* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2 << 2));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static unsafe std.bfl* oqz(std.bfl* self)
    {
        return self;
    }

    /// <summary>
    /// These converters reinterpret the same address as the payload type, so each wrapper must hold
    /// its payload at offset 0.
    /// </summary>
    internal static unsafe viz.ahl* ora(std.bfm* self)
    {
        return (viz.ahl*)self;
    }

    internal static unsafe viz.bcz* orb(std.bfo* self)
    {
        return (viz.bcz*)self;
    }

    internal static unsafe viz.bdk* orc(std.bfq* self)
    {
        return (viz.bdk*)self;
    }

    internal static unsafe std.ait* ord(std.bfs* self)
    {
        return (std.ait*)self;
    }

    internal static unsafe std.bez* ore(std.bfu* self)
    {
        return (std.bez*)self;
    }

    internal static unsafe viz.aff* orf(std.bfw* self)
    {
        return (viz.aff*)self;
    }

    internal static unsafe viz.qn* org(std.bes* self)
    {
        return (viz.qn*)self;
    }

    internal static unsafe void ori(std.beu* self)
    {
    }

    internal static unsafe std.bes* orj(std.beu* self)
    {
        return (std.bes*)self;
    }

    /// <summary>
    /// Element count of a std.ber: the byte distance from first to last, shifted right by 4 for
    /// 16-byte elements. For example, 80 bytes gives 5.
    /// </summary>
    internal static unsafe uint ork(std.ber* self)
    {
        return (uint)(int)((long)(*(int*)((nint)self + 4) - *(int*)self) >> 4);
    }

    /// <summary>
    /// Returns the one-past-last pointer, which orm's first pointer pairs with to bound the stored
    /// elements.
    /// </summary>
    internal static unsafe viz.rc* orl(std.ber* self)
    {
        return (viz.rc*)(*(int*)((nint)self + 4));
    }

    internal static unsafe viz.rc* orm(std.ber* self)
    {
        return (viz.rc*)(*(int*)self);
    }

    internal static unsafe viz.rc* orn(std.ber* self)
    {
        return (viz.rc*)(*(int*)self);
    }

    /// <summary>
    /// Appends _Val. When last differs from end there is spare capacity, and owk places the value
    /// at last. Otherwise owl gets the current last as the insertion point and must grow the
    /// buffer. ote runs the same logic and also returns the resulting pointer.
    /// </summary>
    internal static unsafe void oro(std.ber* self, viz.rc* _Val)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            owk(self, _Val);
        }
        else
        {
            owl(self, (viz.rc*)(*(int*)((nint)self + 4)), _Val);
        }
    }

    /// <summary>
    /// Frees a std.ber buffer whose byte size is ((end - first) &gt;&gt; 4) * 16; for example, 5
    /// slots give 80 bytes. All three words are then zeroed so the array reads as empty.
    /// </summary>
    internal static unsafe void orp(std.ber* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) >> 4) * 16));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Puts the array in the empty state, with all three words zero, which every release helper
    /// here treats as nothing to free.
    /// </summary>
    internal static unsafe std.ber* orq(std.ber* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Element count for the 12-byte stride: (last - first) / 12. For example, 36 bytes gives 3.
    /// </summary>
    internal static unsafe uint orr(std.ait* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 12);
    }

    internal static unsafe viz.qn* ors(std.ait* self)
    {
        return (viz.qn*)(*(int*)((nint)self + 4));
    }

    internal static unsafe viz.qn* ort(std.ait* self)
    {
        return (viz.qn*)(*(int*)self);
    }

    /// <summary>
    /// Append for std.ait, following the oro pattern: owp is used while last differs from end, and
    /// owq grows the buffer using last as the insertion point.
    /// </summary>
    internal static unsafe void orv(std.ait* self, viz.qn* _Val)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            owp(self, _Val);
        }
        else
        {
            owq(self, (viz.qn*)(*(int*)((nint)self + 4)), _Val);
        }
    }

    /// <summary>
    /// Frees the std.ait buffer of ((end - first) / 12) * 12 bytes, then zeroes the three words.
    /// </summary>
    internal static unsafe void orw(std.ait* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) / 12) * 12));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Copy-constructs from _Right. Self is zeroed first so otm starts from an empty array. otm
    /// then gets the source count (byte span / 12) and the addresses of _Right's first and last
    /// words, from which it reads the source range.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ait* orx(std.ait* self, std.ait* _Right)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        otm(self, (uint)((*(int*)((nint)_Right + 4) - *(int*)_Right) / 12), (viz.qn**)_Right, (viz.qn**)((nint)_Right + 4));
        return self;
    }

    /// <summary>
    /// Default form: leaves self as an empty array.
    /// </summary>
    internal static unsafe std.ait* orx(std.ait* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Element count for the 24-byte stride. For example, last - first = 72 bytes gives 3.
    /// </summary>
    internal static unsafe uint ory(std.bez* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 24);
    }

    internal static unsafe viz.aff* orz(std.bez* self)
    {
        return (viz.aff*)(*(int*)((nint)self + 4));
    }

    internal static unsafe viz.aff* osa(std.bez* self)
    {
        return (viz.aff*)(*(int*)self);
    }

    /// <summary>
    /// Append for std.bez: oxb is used when there is spare capacity, otherwise oxc grows the buffer
    /// with the current last as the insertion point.
    /// </summary>
    internal static unsafe void osc(std.bez* self, viz.aff* _Val)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            oxb(self, _Val);
        }
        else
        {
            oxc(self, (viz.aff*)(*(int*)((nint)self + 4)), _Val);
        }
    }

    /// <summary>
    /// Frees the std.bez buffer of ((end - first) / 24) * 24 bytes and zeroes the three words.
    /// </summary>
    internal static unsafe void osd(std.bez* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) / 24) * 24));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static unsafe std.bez* ose(std.bez* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Two-word zero initialisation; the move form of osg below relies on the same zero state for
    /// the source it empties.
    /// </summary>
    internal static unsafe std.bfc* osg(std.bfc* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.bga* osh(std.bga* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe viz.ShapeManager** osi(viz.ShapeManager** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.bfd* osj(std.bfd* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.SetShapeVisibilityCommand* osl(viz.SetShapeVisibilityCommand* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Tag setters over std.bev that mirror oql through oqt: the tag is copied to a local, passed
    /// with the payload, and self is returned.
    /// </summary>
    internal static unsafe std.bev* osr(std.bev* self, std.bdq tag, std.bez* value)
    {
        std.bdq tagCopy = tag;
        pcp((std.bfy*)self, tagCopy, value);
        return self;
    }

    internal static unsafe std.bev* oss(std.bev* self, std.bdr tag, std.ait* value)
    {
        std.bdr tagCopy = tag;
        pdv((std.beu*)self, tagCopy, value);
        return self;
    }

    internal static unsafe std.bev* ost(std.bev* self, std.bds tag, viz.bdk* value)
    {
        std.bds tagCopy = tag;
        pdw((std.beu*)self, tagCopy, value);
        return self;
    }

    internal static unsafe std.bev* osu(std.bev* self, std.bds tag, viz.bdk* value)
    {
        std.bds tagCopy = tag;
        pdx((std.beu*)self, tagCopy, value);
        return self;
    }

    /// <summary>
    /// Passes the tag straight to ovy without a local copy; ovy still receives the same value.
    /// </summary>
    internal static unsafe std.bev* osx(std.bev* self, std.bdu tag, viz.ahl* value)
    {
        ovy((std.bew*)self, tag, value);
        return self;
    }

    internal static unsafe std.bev* osy(std.bev* self, std.bdu tag, viz.ahl* value)
    {
        ovz((std.bew*)self, tag, value);
        return self;
    }

    internal static unsafe viz.rc* osz(viz.rc* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Leaves the three words zero, the empty state; neither the tag nor _Val1 affects the result.
    /// </summary>
    internal static unsafe std.bgg* ota(std.bgg* self, std._One_then_variadic_args_t tag, std.bfl* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe viz.rc* otc(viz.rc* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe viz.rc* otd(viz.rc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Append that returns the pointer produced by owk (spare capacity) or by owl (growth from the
    /// current last).
    /// </summary>
    internal static unsafe viz.rc* ote(std.ber* self, viz.rc* value)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            return owk(self, value);
        }
        viz.rc* end = (viz.rc*)(*(int*)((nint)self + 4));
        return owl(self, end, value);
    }

    internal static unsafe std.bgi* otf(std.bgi* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe viz.qn* oth(viz.qn* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe viz.qn* otj(viz.qn* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returning append for std.ait, choosing between owp and owq by comparing last with end.
    /// </summary>
    internal static unsafe viz.qn* otk(std.ait* self, viz.qn* value)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            return owp(self, value);
        }
        viz.qn* end = (viz.qn*)(*(int*)((nint)self + 4));
        return owq(self, end, value);
    }

    /// <summary>
    /// Both otl and otn leave a std.aiu with three zero words, whatever tag is passed.
    /// </summary>
    internal static unsafe std.aiu* otl(std.aiu* self, std._One_then_variadic_args_t tag, std.aiv* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.aiu* otn(std.aiu* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe viz.aff* otp(viz.aff* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe viz.aff* otr(viz.aff* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returning append for std.bez, choosing between oxb and oxc by comparing last with end.
    /// </summary>
    internal static unsafe viz.aff* ots(std.bez* self, viz.aff* value)
    {
        if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
        {
            return oxb(self, value);
        }
        viz.aff* end = (viz.aff*)(*(int*)((nint)self + 4));
        return oxc(self, end, value);
    }

    internal static unsafe std.bgk* ott(std.bgk* self, std._Zero_then_variadic_args_t tag)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Pairs a viz.rc data pointer with an element count _Size as two 32-bit words.
    /// </summary>
    internal static unsafe std.bgm* oty(std.bgm* self, viz.rc* _Data, uint _Size)
    {
        *(int*)self = (int)_Data;
        *(int*)((nint)self + 4) = (int)_Size;
        return self;
    }

    /// <summary>
    /// Move-assigns from _Right. Word 4 of self is cleared first, both words are then copied, and
    /// _Right is zeroed so only self holds the pair afterwards.
    /// </summary>
    internal static unsafe std.bfc* osg(std.bfc* self, std.bfc* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    /// <summary>
    /// Length of a Shape slot range: (last - first) &gt;&gt; 2. For example, 16 bytes gives 4
    /// slots.
    /// </summary>
    internal static unsafe uint oua(std.bdl* self)
    {
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) >> 2);
    }

    internal static unsafe viz.Shape** oub(std.bdl* self)
    {
        return (viz.Shape**)(*(int*)((nint)self + 4));
    }

    internal static unsafe viz.Shape** ouc(std.bdl* self)
    {
        return (viz.Shape**)(*(int*)self);
    }

    /// <summary>
    /// Same release as oqx for a std.bfd buffer of 4-byte slots, with the words reset to zero.
    /// </summary>
    internal static unsafe void oud(std.bfd* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2 << 2));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static unsafe void oue(std.bes* self)
    {
    }

    /// <summary>
    /// Returns self unchanged; _Al is not read.
    /// </summary>
    internal static unsafe std.aiv* ouf(std.aiv* self, std.aiv* _Al)
    {
        return self;
    }

    internal static unsafe viz.qn* ouh(std.bes* _Obj)
    {
        return (viz.qn*)_Obj;
    }

    internal static void oui(std.bdx _Ref)
    {
    }

    internal static unsafe viz.aff* ouj(std.bes* _Obj)
    {
        return (viz.aff*)_Obj;
    }

    internal static unsafe std.bez* ouk(std.bes* _Obj)
    {
        return (std.bez*)_Obj;
    }

    internal static unsafe std.ait* oul(std.bes* _Obj)
    {
        return (std.ait*)_Obj;
    }

    internal static unsafe viz.bdk* oum(std.bes* _Obj)
    {
        return (viz.bdk*)_Obj;
    }

    internal static unsafe viz.bcz* oun(std.bes* _Obj)
    {
        return (viz.bcz*)_Obj;
    }

    internal static unsafe viz.ahl* ouo(std.bes* _Obj)
    {
        return (viz.ahl*)_Obj;
    }

    internal static void oup(std.bdw _Ref)
    {
    }

    internal static void ouq(std.bdy _Ref)
    {
    }

    internal static void ouu(std.beb _Ref)
    {
    }

    internal static void ouv(std.bec _Ref)
    {
    }

    internal static void ouw(std.bed _Ref)
    {
    }

    /// <summary>
    /// Reinterprets a std.ber as std.bgj, the type that oyc frees with _Count &lt;&lt; 4 bytes,
    /// matching the 16-byte element size.
    /// </summary>
    internal static unsafe std.bgj* oux(std.ber* self)
    {
        return (std.bgj*)self;
    }

    /// <summary>
    /// Frees the std.ber buffer by capacity, ((end - first) &gt;&gt; 4) * 16 bytes, and zeroes the
    /// three words.
    /// </summary>
    internal static unsafe void ouy(std.ber* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) >> 4) * 16));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static unsafe std.aiv* ouz(std.ait* self)
    {
        return (std.aiv*)self;
    }

    internal static unsafe std.aiv* alml(std.ait* self)
    {
        return (std.aiv*)self;
    }

    /// <summary>
    /// Same release as orw for a std.ait buffer.
    /// </summary>
    internal static unsafe void ovb(std.ait* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) / 12) * 12));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Capacity rather than size: it divides (end - first) by 12, whereas orr uses last. For
    /// example, first 0, last 24 and end 48 give a size of 2 and a capacity of 4.
    /// </summary>
    internal static unsafe uint ovc(std.ait* self)
    {
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 12);
    }

    /// <summary>
    /// Returns the fixed value 357913941, independent of the array's contents.
    /// </summary>
    internal static unsafe uint ovd(std.ait* self)
    {
        return 357913941u;
    }

    internal static unsafe std.bgl* ove(std.bez* self)
    {
        return (std.bgl*)self;
    }

    /// <summary>
    /// Same release as osd for std.bez.
    /// </summary>
    internal static unsafe void ovg(std.bez* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) / 24) * 24));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Capacity for the 24-byte stride: (end - first) / 24.
    /// </summary>
    internal static unsafe uint ovh(std.bez* self)
    {
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
    }

    /// <summary>
    /// Returns the fixed value 178956970, independent of the array's contents.
    /// </summary>
    internal static unsafe uint ovi(std.bez* self)
    {
        return 178956970u;
    }

    /// <summary>
    /// Tests whether two three-float records are perpendicular: the dot product x*x' + y*y' + z*z'
    /// is computed in double, narrowed to float, and true is returned when its absolute value is
    /// below 1e-5. For example, (1,0,0) and (0,1,0) give 0, so true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ovj(viz.qn* self, viz.qn* other)
    {
        bool result;
        if ((float)Math.Abs((double)(float)((double)((float*)other)[1] * ((float*)self)[1] + (double)(*(float*)other) * (*(float*)self) + (double)((float*)other)[2] * ((float*)self)[2])) < 1E-05f)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Tests unit length: the squared length x² + y² + z² is narrowed to float and compared with 1
    /// within 1e-5, with no square root. For example, (0.6, 0.8, 0) gives 0.36 + 0.64 = 1, so true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ovk(viz.qn* self)
    {
        double y = ((float*)self)[1];
        double x = *(float*)self;
        double z = ((float*)self)[2];
        bool result;
        if (Math.Abs((float)(y * y + x * x + z * z) - 1d) < 1E-05f)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Assignment form that returns self without changing it.
    /// </summary>
    [SpecialName]
    internal static unsafe std.bfl* oqz(std.bfl* self, std.bfl* _Arg)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.aiv* ovm(std.aiv* self, std.aiv* _Arg)
    {
        return self;
    }

    /// <summary>
    /// Releases the std.bez buffer as osd does, then, if bit 0 of _Arg is set, also releases the
    /// 12-byte three-word header itself through delete. _Arg 1 frees both; _Arg 0 frees only the
    /// buffer. Self is returned either way, and after bit 0 is set it must not be used.
    /// </summary>
    internal static unsafe void* ovn(std.bez* self, uint _Arg)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) / 24) * 24));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
        if ((_Arg & 1) != 0)
        {
            delete(self, 12u);
        }
        return self;
    }

    /// <summary>
    /// Same two-stage release for std.ait: first the 12-byte-stride buffer, then the header when
    /// bit 0 of _Arg is set.
    /// </summary>
    internal static unsafe void* ovo(std.ait* self, uint _Arg)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(((*(int*)((nint)self + 8) - *(int*)self) / 12) * 12));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
        if ((_Arg & 1) != 0)
        {
            delete(self, 12u);
        }
        return self;
    }

    /// <summary>
    /// Tag setters over std.bew with the same pattern as osr through osu: copy the tag, forward it
    /// with the payload, return self.
    /// </summary>
    internal static unsafe std.bew* ovs(std.bew* self, std.bdq tag, std.bez* value)
    {
        std.bdq tagCopy = tag;
        pcp((std.bfy*)self, tagCopy, value);
        return self;
    }

    internal static unsafe std.bew* ovt(std.bew* self, std.bdr tag, std.ait* value)
    {
        std.bdr tagCopy = tag;
        pdv((std.beu*)self, tagCopy, value);
        return self;
    }

    internal static unsafe std.bew* ovu(std.bew* self, std.bds tag, viz.bdk* value)
    {
        std.bds tagCopy = tag;
        pdw((std.beu*)self, tagCopy, value);
        return self;
    }

    internal static unsafe std.bew* ovv(std.bew* self, std.bds tag, viz.bdk* value)
    {
        std.bds tagCopy = tag;
        pdx((std.beu*)self, tagCopy, value);
        return self;
    }

    internal static unsafe std.bfl* owd(std.bfl* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.Shape*** owf(viz.Shape*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the Shape slot pointer held at the given address.
    /// </summary>
    internal static unsafe viz.Shape** owg(viz.Shape*** _It)
    {
        return (viz.Shape**)(*(int*)_It);
    }

    internal static unsafe viz.Shape** owh(viz.Shape*** _Se)
    {
        return (viz.Shape**)(*(int*)_Se);
    }

    /// <summary>
    /// Copies Shape pointer slots from [first, last) to _Dest through ozb and returns the end of
    /// the written range: ((last - first) &gt;&gt; 2) * 4 bytes past _Dest. For example, first and
    /// last 12 bytes apart give a result 12 bytes past _Dest.
    /// </summary>
    internal static unsafe viz.Shape** owi(viz.Shape** _First, viz.Shape** _Last, viz.Shape** _Dest, std.bfl* _Al)
    {
        viz.Shape** first = _First;
        viz.Shape** last = _Last;
        ozb(first, last, _Dest);
        return (viz.Shape**)(((long)last - (long)first >> 2) * 4 + (nint)_Dest);
    }

    internal static unsafe viz.Shape** owj(viz.Shape*** _Val)
    {
        return (viz.Shape**)(*(int*)_Val);
    }

    /// <summary>
    /// Allocates room for *_Count records through pax and returns the new storage.
    /// </summary>
    internal static unsafe viz.qn* owm(std.aiv* _Al, uint* _Count)
    {
        return pax(_Al, (uint)(int)(*_Count));
    }

    internal static unsafe viz.qn* own(viz.qn** _It)
    {
        return (viz.qn*)(*(int*)_It);
    }

    /// <summary>
    /// Copies 12-byte records through ozk and returns _Dest advanced by the same whole-record byte
    /// span. For example, a 36-byte source gives _Dest + 36.
    /// </summary>
    internal static unsafe viz.qn* owo(viz.qn* _First, viz.qn* _Last, viz.qn* _Dest, std.aiv* _Al)
    {
        ozk(_First, _Last, _Dest);
        return (viz.qn*)(((nint)_Last - (nint)_First) / 12 * 12 + (nint)_Dest);
    }

    internal static unsafe std.aiv* owr(std.aiv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.qn** ows(viz.qn** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.qn* owt(viz.qn** _It)
    {
        return (viz.qn*)(*(int*)_It);
    }

    internal static unsafe viz.qn* owu(viz.qn** _Se)
    {
        return (viz.qn*)(*(int*)_Se);
    }

    /// <summary>
    /// Same copy as owo, with the bounds held in locals before ozk runs.
    /// </summary>
    internal static unsafe viz.qn* owv(viz.qn* _First, viz.qn* _Last, viz.qn* _Dest, std.aiv* _Al)
    {
        viz.qn* first = _First;
        viz.qn* last = _Last;
        ozk(first, last, _Dest);
        return (viz.qn*)(((nint)last - (nint)first) / 12 * 12 + (nint)_Dest);
    }

    internal static unsafe viz.qn* oww(viz.qn** _Val)
    {
        return (viz.qn*)(*(int*)_Val);
    }

    /// <summary>
    /// Allocates room for *_Count 24-byte records through pba.
    /// </summary>
    internal static unsafe viz.aff* owx(std.bgl* _Al, uint* _Count)
    {
        return pba(_Al, (uint)(int)(*_Count));
    }

    internal static unsafe viz.aff* owy(viz.aff** _It)
    {
        return (viz.aff*)(*(int*)_It);
    }

    /// <summary>
    /// Copies 24-byte records through ozs and returns the end of the written range. For example, a
    /// 48-byte source gives _Dest + 48.
    /// </summary>
    internal static unsafe viz.aff* owz(viz.aff* _First, viz.aff* _Last, viz.aff* _Dest, std.bgl* _Al)
    {
        ozs(_First, _Last, _Dest);
        return (viz.aff*)(((nint)_Last - (nint)_First) / 24 * 24 + (nint)_Dest);
    }

    internal static unsafe viz.aff* oxa(viz.aff* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.bfc* oxe(std.bfc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves both words from _Right into self and then zeroes _Right. Self's old words are
    /// overwritten without being released.
    /// </summary>
    internal static unsafe void oxf(std.bga* self, std.bga* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe void oxg(viz.Shape** _First, viz.Shape** _Last, std.bfl* _Al)
    {
    }

    /// <summary>
    /// Forwards to ozw with _Idx + 1 and the argument order swapped, passing _Func before _Obj.
    /// </summary>
    internal static unsafe void oxh(uint _Idx, std.bes* _Obj, std.iu.__l3.bgp* _Func)
    {
        ozw(_Idx + 1, _Func, _Obj);
    }

    internal static unsafe void oxi(viz.rc* _First, viz.rc* _Last, std.bgj* _Al)
    {
    }

    internal static unsafe void oxj(viz.qn* _First, viz.qn* _Last, std.aiv* _Al)
    {
    }

    internal static unsafe void oxk(viz.aff* _First, viz.aff* _Last, std.bgl* _Al)
    {
    }

    /// <summary>
    /// Frees the buffer at offset 4 as word 8 times 24 bytes, when that pointer is non-zero. For
    /// example, word 8 = 3 gives 72 bytes. No word is changed afterwards.
    /// </summary>
    internal static unsafe void oxl(std.bgq* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            kzo((void*)(*(int*)((nint)self + 4)), (uint)(*(int*)((nint)self + 8) * 24));
        }
    }

    /// <summary>
    /// Same as oxl with 12-byte records: a count of 3 frees 36 bytes.
    /// </summary>
    internal static unsafe void oxm(std.bgr* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            kzo((void*)(*(int*)((nint)self + 4)), (uint)(*(int*)((nint)self + 8) * 12));
        }
    }

    internal static unsafe std.bgj* oxn(std.bgi* self)
    {
        return (std.bgj*)self;
    }

    internal static unsafe std.bgh* oxo(std.bgh* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe std.bgs* oxq(std.bgs* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Follows the pointer in word 0 to an owned std.bgs and frees that array's 4-byte-slot buffer,
    /// zeroing its three words. Only the buffer is released here, not the std.bgs header.
    /// </summary>
    internal static unsafe void oxr(std.bgt* self)
    {
        if (*(int*)self != 0)
        {
            std.bgs* owned = (std.bgs*)(*(int*)self);
            if (*(int*)owned != 0)
            {
                kzo((void*)(*(int*)owned), (uint)((*(int*)((nint)owned + 8) - *(int*)owned) >> 2 << 2));
                *(int*)owned = 0;
                *(int*)((nint)owned + 4) = 0;
                *(int*)((nint)owned + 8) = 0;
            }
        }
    }

    internal static unsafe std.bfl* oxs(std.bfd* self)
    {
        return (std.bfl*)self;
    }

    /// <summary>
    /// Allocates storage for _Newcapacity Shape slots and sets first and last to the new storage
    /// and end to storage + capacity * 4, giving an empty array with room reserved. Capacities
    /// above 1073741823 go to pai first; 1073741823 * 4 = 4294967292 is the largest multiple of 4
    /// below 2^32.
    /// </summary>
    internal static unsafe void oxt(std.bfd* self, uint _Newcapacity)
    {
        if (_Newcapacity > 1073741823)
        {
            pai();
        }
        viz.Shape** storage = (viz.Shape**)pdq((std.bfl*)self, _Newcapacity);
        *(int*)self = (int)storage;
        *(int*)((nint)self + 4) = (int)storage;
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)storage);
    }

    /// <summary>
    /// Frees _Count Shape slots, _Count &lt;&lt; 2 bytes; for example, 10 slots are 40 bytes.
    /// </summary>
    internal static unsafe void oxu(std.bfl* self, viz.Shape** _Ptr, uint _Count)
    {
        kzo(_Ptr, _Count << 2);
    }

    internal static unsafe viz.ahl* almb(std.bfm* self)
    {
        return (viz.ahl*)self;
    }

    internal static unsafe viz.bcz* almc(std.bfo* self)
    {
        return (viz.bcz*)self;
    }

    internal static unsafe viz.bdk* almd(std.bfq* self)
    {
        return (viz.bdk*)self;
    }

    internal static unsafe std.ait* alme(std.bfs* self)
    {
        return (std.ait*)self;
    }

    internal static unsafe std.bez* almf(std.bfu* self)
    {
        return (std.bez*)self;
    }

    internal static unsafe viz.aff* almg(std.bfw* self)
    {
        return (viz.aff*)self;
    }

    internal static unsafe viz.qn* almh(std.bes* self)
    {
        return (viz.qn*)self;
    }

    internal static unsafe std.aiv* oxv(std.aiu* self)
    {
        return (std.aiv*)self;
    }

    internal static unsafe std.aiv* almp(std.aiu* self)
    {
        return (std.aiv*)self;
    }

    /// <summary>
    /// Leaves a std.aiw with three zero words, the state oxy checks before freeing.
    /// </summary>
    internal static unsafe std.aiw* oxw(std.aiw* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns the same fixed value as ovd, whatever allocator is passed.
    /// </summary>
    internal static unsafe uint oxx(std.aiv* _Arg)
    {
        return 357913941u;
    }

    /// <summary>
    /// Follows word 0 to an owned std.aiw and, if its buffer is non-zero, frees ((end - first) /
    /// 12) * 12 bytes and zeroes its words. The std.aiw itself stays allocated.
    /// </summary>
    internal static unsafe void oxy(std.bgu* self)
    {
        if (*(int*)self != 0)
        {
            std.aiw* owned = (std.aiw*)(*(int*)self);
            if (*(int*)owned != 0)
            {
                kzo((void*)(*(int*)owned), (uint)(((*(int*)((nint)owned + 8) - *(int*)owned) / 12) * 12));
                *(int*)owned = 0;
                *(int*)((nint)owned + 4) = 0;
                *(int*)((nint)owned + 8) = 0;
            }
        }
    }

    internal static unsafe std.bes* almi(std.beu* self)
    {
        return (std.bes*)self;
    }

    internal static unsafe std.bgl* oxz(std.bgk* self)
    {
        return (std.bgl*)self;
    }

    internal static unsafe std.bgv* oya(std.bgv* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Returns the same fixed value as ovi, whatever allocator is passed.
    /// </summary>
    internal static unsafe uint oyb(std.bgl* _Arg)
    {
        return 178956970u;
    }

    /// <summary>
    /// Frees _Count viz.rc records at 16 bytes each (_Count &lt;&lt; 4); for example, 4 records are
    /// 64 bytes.
    /// </summary>
    internal static unsafe void oyc(std.bgj* self, viz.rc* _Ptr, uint _Count)
    {
        kzo(_Ptr, _Count << 4);
    }

    internal static unsafe std.bgj* oyd(std.bgj* self)
    {
        return self;
    }
}
