/*
 * Builds, transfers and swaps the two-word handles used by measure commands and custom measure
 * styles, and exposes MeasureCustomStyle fields by byte offset. The transfer routines copy a
 * source's words into the destination and then zero the source, so afterwards only the destination
 * holds the value; the swap routines exchange both words instead. The command builders dereference
 * manager and measure handles and forward to the native akhi and akhk. The optional-value setters
 * store a value and then set a presence byte right after it.
 */
using std;
using viz;
using MeasureType = GalviTec.Markup.MeasureType;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Identity functions returning the pointer they receive.
    /// </summary>
    internal static ApplyMeasureCustomStyleCommand* vfq(ApplyMeasureCustomStyleCommand* _Val) => _Val;

    internal static MeasureType* vft(MeasureType* _Arg) => _Arg;

    internal static ConvertMeasureTypeCommand* vfv(ConvertMeasureTypeCommand* _Val) => _Val;

    internal static MeasureType* vfy(MeasureType* _Ptr) => _Ptr;

    /// <summary>
    /// Transfer constructor: clears self's second word, copies two ints from _Right, then zeroes
    /// _Right so only self holds the value.
    /// </summary>
    internal static dgl* vfg(dgl* self, dgl* _Right)
    {
        *((nint*)self + 1) = 0;
        *(int*)self = *(int*)_Right;
        *((int*)self + 1) = *((int*)_Right + 1);
        *(int*)_Right = 0;
        *((int*)_Right + 1) = 0;
        return self;
    }

    /// <summary>
    /// The same transfer for dgk, whose first word is a uint.
    /// </summary>
    internal static dgk* vfe(dgk* self, dgk* _Right)
    {
        *((nint*)self + 1) = 0;
        *(uint*)self = *(uint*)_Right;
        *((nint*)self + 1) = *((int*)_Right + 1);
        *(uint*)_Right = 0;
        *((nint*)_Right + 1) = 0;
        return self;
    }

    /// <summary>
    /// The same transfer for dgj, whose first word is a bool pointer.
    /// </summary>
    internal static dgj* vfc(dgj* self, dgj* _Right)
    {
        *((nint*)self + 1) = 0;
        *(bool**)self = *(bool**)_Right;
        *((nint*)self + 1) = *((int*)_Right + 1);
        *(bool**)_Right = null;
        *((nint*)_Right + 1) = 0;
        return self;
    }

    /// <summary>
    /// Releases a dgq the same way vex does: a nonzero word 0 triggers kzo with the byte span up to
    /// word 2, then the words are zeroed so a repeat call does nothing.
    /// </summary>
    internal static void vgm(dgq* self)
    {
        if (*(int*)self != 0)
        {
            kzo(*(void**)self, (uint)((byte*)*((nint*)self + 2) - (byte*)*(nint*)self));
            *(int*)self = 0;
            *((int*)self + 1) = 0;
            *((int*)self + 2) = 0;
        }
    }

    /// <summary>
    /// Swaps both the style pointer and the count pointer between two handles. No count changes,
    /// because each pointer still has exactly one holder.
    /// </summary>
    internal static void vgn(dfy* self, dfy* _Other)
    {
        MeasureCustomStyle* style;
        _Ref_count_base* counter;

        style = *(MeasureCustomStyle**)self;
        *(MeasureCustomStyle**)self = *(MeasureCustomStyle**)_Other;
        *(MeasureCustomStyle**)_Other = style;
        counter = *((_Ref_count_base**)self + 1);
        *((_Ref_count_base**)self + 1) = *((_Ref_count_base**)_Other + 1);
        *((_Ref_count_base**)_Other + 1) = counter;
    }

    /// <summary>
    /// Transfers style and count pointers from _Right into self, then nulls _Right. No count is
    /// touched because the holder count stays one.
    /// </summary>
    internal static dfy* alpe(dfy* self, dfy* _Right)
    {
        *((nint*)self + 1) = 0;
        *(MeasureCustomStyle**)self = *(MeasureCustomStyle**)_Right;
        *((_Ref_count_base**)self + 1) = *((_Ref_count_base**)_Right + 1);
        *(MeasureCustomStyle**)_Right = null;
        *((nint*)_Right + 1) = 0;
        return self;
    }

    /// <summary>
    /// Builds the move command into _Obj and discards the returned pointer. vhu is the same call
    /// but returns it.
    /// </summary>
    internal static void vgr(MoveMeasureCommand* _Obj, MeasureManager** manager, Measure** measure, qn* moveData) => akhk(_Obj, *manager, *measure, moveData);

    /// <summary>
    /// The type is read through its pointer and passed by value, as akhi expects.
    /// </summary>
    internal static void vgx(ConvertMeasureTypeCommand* _Obj, MeasureManager** manager, Measure** measure, MeasureType* type) => akhi(_Obj, *manager, *measure, *type);

    internal static dgl* vhd(dgl* _Arg) => _Arg;

    /// <summary>
    /// Copies the pattern pointer and second int into self without clearing self first, then nulls
    /// _Right. vhg, vhi and vhk follow the same steps.
    /// </summary>
    internal static void vhe(dgt* self, dgt* _Right)
    {
        *(StrokePattern**)self = *(StrokePattern**)_Right;
        *((int*)self + 1) = *((int*)_Right + 1);
        *(StrokePattern**)_Right = null;
        *((nint*)_Right + 1) = 0;
    }

    internal static dgk* vhf(dgk* _Arg) => _Arg;

    internal static void vhg(dgs* self, dgs* _Right)
    {
        *(float*)self = *(float*)_Right;
        *((int*)self + 1) = *((int*)_Right + 1);
        *(int*)_Right = 0;
        *((nint*)_Right + 1) = 0;
    }

    internal static dgj* vhh(dgj* _Arg) => _Arg;

    internal static void vhi(dgr* self, dgr* _Right)
    {
        *(nint*)self = *(nint*)_Right;
        *((int*)self + 1) = *((int*)_Right + 1);
        *(nint*)_Right = 0;
        *((nint*)_Right + 1) = 0;
    }

    internal static void vhj(MeasureType* _First, MeasureType* _Last, dhf* _Al)
    {
    }

    internal static void vhk(dgp* self, dgp* _Right)
    {
        *((MeasureCustomStyle**)self) = *(MeasureCustomStyle**)_Right;
        *((int*)self + 1) = *((int*)_Right + 1);
        *(MeasureCustomStyle**)_Right = null;
        *((nint*)_Right + 1) = 0;
    }

    /// <summary>
    /// Same two-word swap as vgn, applied to a dgp.
    /// </summary>
    internal static void vho(dgp* self, dgp* _Right)
    {
        MeasureCustomStyle* style;
        _Ref_count_base* counter;

        style = *((MeasureCustomStyle**)self);
        *((MeasureCustomStyle**)self) = *((MeasureCustomStyle**)_Right);
        *((MeasureCustomStyle**)_Right) = style;
        counter = *((_Ref_count_base**)self + 1);
        *((_Ref_count_base**)self + 1) = *((_Ref_count_base**)_Right + 1);
        *((_Ref_count_base**)_Right + 1) = counter;
    }

    /// <summary>
    /// Reinterprets the dgq as a dhf with no conversion; vib does the same for dhj.
    /// </summary>
    internal static dhf* vhp(dgq* self) => (dhf*)self;

    /// <summary>
    /// Forwards the pointer and count straight to kzo.
    /// </summary>
    internal static void vhq(dhf* self, MeasureType* _Ptr, uint _Count)
    {
        kzo(_Ptr, _Count);
    }

    internal static MoveMeasureCommand* vhu(MoveMeasureCommand* _Location, MeasureManager** manager, Measure** measure, qn* moveData) => akhk(_Location, *manager, *measure, moveData);

    internal static ConvertMeasureTypeCommand* vhy(ConvertMeasureTypeCommand* _Location, MeasureManager** manager, Measure** measure, MeasureType* type) => akhi(_Location, *manager, *measure, *type);

    /// <summary>
    /// Swaps two style pointers through a temporary.
    /// </summary>
    internal static void via(MeasureCustomStyle** _Left, MeasureCustomStyle** _Right)
    {
        MeasureCustomStyle* _Tmp;

        _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static dhf* vib(dhj* self) => (dhf*)self;

    internal static MeasureCustomStyle** vif(MeasureCustomStyle** _Arg) => _Arg;

    /// <summary>
    /// Placement form: returns _Where as given. Size and tag are not read and nothing is allocated,
    /// so the object is built in storage the caller owns.
    /// </summary>
    internal static void* @new(uint size, void* _Where, gh.__clr_placement_new_t placement) => _Where;

    /// <summary>
    /// A style begins with an int-and-flag value at offset 0, so the style itself can be viewed as
    /// a dio.
    /// </summary>
    internal static dio* vii(MeasureCustomStyle* self) => (dio*)self;

    /// <summary>
    /// Colour fields (rv) sit at 8, 36, 56, 92 and 116. Each setter passes the same offset, viewed
    /// as sj, to vmd.
    /// </summary>
    internal static rv* vik(MeasureCustomStyle* self) => (rv*)((byte*)self + 8);

    internal static void vil(MeasureCustomStyle* self, rc* textColor) => vmd((sj*)((byte*)self + 8), textColor);

    /// <summary>
    /// An alignment value (ru) sits at 28, and vkc sets it.
    /// </summary>
    internal static ru* vim(MeasureCustomStyle* self) => (ru*)((byte*)self + 28);

    internal static rv* vio(MeasureCustomStyle* self) => (rv*)((byte*)self + 36);

    internal static void vip(MeasureCustomStyle* self, rc* boxStrokeColor) => vmd((sj*)((byte*)self + 36), boxStrokeColor);

    internal static rv* viq(MeasureCustomStyle* self) => (rv*)((byte*)self + 56);

    internal static void vir(MeasureCustomStyle* self, rc* boxFillColor) => vmd((sj*)((byte*)self + 56), boxFillColor);

    /// <summary>
    /// A float-with-flag (dip) sits at 76 and a pattern-with-flag (dir) at 84.
    /// </summary>
    internal static dip* vis(MeasureCustomStyle* self) => (dip*)((byte*)self + 76);

    internal static dir* viu(MeasureCustomStyle* self) => (dir*)((byte*)self + 84);

    internal static rv* viw(MeasureCustomStyle* self) => (rv*)((byte*)self + 92);

    internal static void vix(MeasureCustomStyle* self, rc* lineStrokeColor) => vmd((sj*)((byte*)self + 92), lineStrokeColor);

    /// <summary>
    /// The auxiliary-line-type value (dit) is two bytes at 112.
    /// </summary>
    internal static dit* viy(MeasureCustomStyle* self) => (dit*)((byte*)self + 112);

    internal static rv* vjb(MeasureCustomStyle* self) => (rv*)((byte*)self + 116);

    internal static void vjc(MeasureCustomStyle* self, rc* arrowColor) => vmd((sj*)((byte*)self + 116), arrowColor);

    /// <summary>
    /// Four dip values sit 8 bytes apart at 136, 144, 152 and 160; each is a float at 0 and a flag
    /// at 4.
    /// </summary>
    internal static dip* vjd(MeasureCustomStyle* self) => (dip*)((byte*)self + 136);

    internal static dip* vjf(MeasureCustomStyle* self) => (dip*)((byte*)self + 144);

    internal static dip* vjh(MeasureCustomStyle* self) => (dip*)((byte*)self + 152);

    internal static dip* vjj(MeasureCustomStyle* self) => (dip*)((byte*)self + 160);

    /// <summary>
    /// Four ahr values follow at 168 to 174, two bytes apart, then diu, div and diw at 176, 178 and
    /// 180.
    /// </summary>
    internal static ahr* vjl(MeasureCustomStyle* self) => (ahr*)((byte*)self + 168);

    internal static ahr* vjn(MeasureCustomStyle* self) => (ahr*)((byte*)self + 170);

    internal static ahr* vjp(MeasureCustomStyle* self) => (ahr*)((byte*)self + 172);

    internal static ahr* vjr(MeasureCustomStyle* self) => (ahr*)((byte*)self + 174);

    internal static diu* vjt(MeasureCustomStyle* self) => (diu*)((byte*)self + 176);

    internal static div* vjv(MeasureCustomStyle* self) => (div*)((byte*)self + 178);

    internal static diw* vjx(MeasureCustomStyle* self) => (diw*)((byte*)self + 180);

    /// <summary>
    /// Stores the float in bytes 0 to 3 and sets byte 4 to true. For example, passing 2.5 leaves
    /// the value 2.5 with the flag set, so the value counts as present.
    /// </summary>
    internal static dip* vjz(dip* self, float* _Right)
    {
        *(float*)self = *_Right;
        *((bool*)self + 4) = 1 != 0;
        return self;
    }

    /// <summary>
    /// Stores the pattern as an int at 0 and raises the presence flag at byte 4.
    /// </summary>
    internal static dir* vka(dir* self, StrokePattern* _Right)
    {
        *((int*)self) = *((int*)_Right);
        *((bool*)self + 4) = 1 != 0;
        return self;
    }

    /// <summary>
    /// Colour assignment delegates entirely to vmd and returns self for chaining.
    /// </summary>
    internal static rv* vkb(rv* self, rc* _Right)
    {
        vmd((sj*)self, _Right);
        return self;
    }

    /// <summary>
    /// Stores the alignment as an int and raises the presence flag at byte 4.
    /// </summary>
    internal static ru* vkc(ru* self, HorizontalAlignment* _Right)
    {
        *((int*)self) = *((int*)_Right);
        *((bool*)self + 4) = 1 != 0;
        return self;
    }

    /// <summary>
    /// Stores the int and raises the presence flag at byte 4.
    /// </summary>
    internal static dio* vkd(dio* self, int* _Right)
    {
        *(int*)self = *(int*)_Right;
        *((bool*)self + 4) = 1 != 0;
        return self;
    }

    /// <summary>
    /// Stores the one-byte line type at 0 and raises the presence flag at byte 1, so the whole
    /// value fits in two bytes.
    /// </summary>
    internal static dit* vke(dit* self, GalviTec.Markup.MeasureAuxiliaryLineType* _Right)
    {
        *(byte*)self = *(byte*)_Right;
        *((bool*)self + 1) = 1 != 0;
        return self;
    }
}
