/*
 * Reads and writes fields of native grid, grid-line, grid-settings and measure structures at fixed
 * byte offsets from the structure's address, and declares the two native builders for measure move
 * and type-conversion commands. Each getter/setter pair works on the same offset, so a setter's
 * value is what the matching getter reads back. Accessors that return a pointer give the field's
 * address, so callers edit it in place. Boolean getters read one byte and treat any nonzero value
 * as true. The rest zero-initialise or copy small two-word handle structures, or return their
 * argument unchanged.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using std;
using viz;
using MeasureType = GalviTec.Markup.MeasureType;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Writes a command that converts measure to type into the caller-supplied __return_buffer and
    /// returns that same buffer; the manager is passed as the instance pointer, so both pointers
    /// must be valid native objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ConvertMeasureTypeCommand* akhi(ConvertMeasureTypeCommand* __return_buffer, MeasureManager* __this, Measure* measure, MeasureType type);

    /// <summary>
    /// Same return-buffer pattern as akhi, but the command moves the measure using the qn data
    /// passed by pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern MoveMeasureCommand* akhk(MoveMeasureCommand* __return_buffer, MeasureManager* __this, Measure* measure, qn* s);

    /// <summary>
    /// GridLine layout: an int id at offset 0, a float offset at 4, and an abl region starting at 8
    /// whose address vaa returns.
    /// </summary>
    internal static void uzx(GridLine* self, int id) => *(int*)self = id;

    internal static float uzy(GridLine* self) => *(float*)((byte*)self + 4);

    internal static void uzz(GridLine* self, float offset) => *(float*)((byte*)self + 4) = offset;

    internal static abl* vaa(GridLine* self) => (abl*)((byte*)self + 8);

    /// <summary>
    /// An are holds one GridLine pointer in its first word; vad reads it, and uzh stores it and
    /// returns self so the call can be chained.
    /// </summary>
    internal static GridLine* vad(are* self) => *(GridLine**)self;

    internal static are* uzh(are* self, GridLine* _Ptr)
    {
        *(GridLine**)self = _Ptr;
        return self;
    }

    /// <summary>
    /// Copies the GridLine pointer that pointer refers to into self's first word; the tag argument
    /// only selects this overload and is not read.
    /// </summary>
    internal static den* vae(den* self, _Zero_then_variadic_args_t tag, GridLine** pointer)
    {
        *(GridLine**)self = *pointer;
        return self;
    }

    /// <summary>
    /// Identity function: returns _Arg unchanged.
    /// </summary>
    internal static GridLine** vaf(GridLine** _Arg) => _Arg;

    /// <summary>
    /// GridSettings keeps six flags in bytes 4 to 9. Because bool is one byte, (bool*)self + 4 in
    /// the setter addresses the same byte 4 the getter reads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vag(GridSettings* self) => *((byte*)self + 4) != 0;

    internal static void vah(GridSettings* self, [MarshalAs(UnmanagedType.U1)] bool value) => *((bool*)self + 4) = value;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vai(GridSettings* self) => *((byte*)self + 5) != 0;

    internal static void vaj(GridSettings* self, [MarshalAs(UnmanagedType.U1)] bool value) => *((bool*)self + 5) = value;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vak(GridSettings* self) => *((byte*)self + 6) != 0;

    internal static void vam(GridSettings* self, [MarshalAs(UnmanagedType.U1)] bool value) => *((bool*)self + 6) = value;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool van(GridSettings* self) => *((byte*)self + 7) != 0;

    internal static void vao(GridSettings* self, [MarshalAs(UnmanagedType.U1)] bool value) => *((bool*)self + 7) = value;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vap(GridSettings* self) => *((byte*)self + 8) != 0;

    internal static void vaq(GridSettings* self, [MarshalAs(UnmanagedType.U1)] bool value) => *((bool*)self + 8) = value;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vas(GridSettings* self) => *((byte*)self + 9) != 0;

    internal static void vat(GridSettings* self, [MarshalAs(UnmanagedType.U1)] bool value) => *((bool*)self + 9) = value;

    /// <summary>
    /// Three label types sit at offsets 12, 16 and 20, four bytes apart.
    /// </summary>
    internal static GridLineLabelType vau(GridSettings* self) => *(GridLineLabelType*)((byte*)self + 12);

    internal static void vav(GridSettings* self, GridLineLabelType value) => *(GridLineLabelType*)((byte*)self + 12) = value;

    internal static GridLineLabelType vaw(GridSettings* self) => *(GridLineLabelType*)((byte*)self + 16);

    internal static void vax(GridSettings* self, GridLineLabelType value) => *(GridLineLabelType*)((byte*)self + 16) = value;

    internal static GridLineLabelType vay(GridSettings* self) => *(GridLineLabelType*)((byte*)self + 20);

    internal static void vaz(GridSettings* self, GridLineLabelType value) => *(GridLineLabelType*)((byte*)self + 20) = value;

    /// <summary>
    /// The first line-style group is a float at 24, a stroke pattern at 28 and an rc region at 32.
    /// A second group follows at 48, 52 and 56.
    /// </summary>
    internal static float vba(GridSettings* self) => *(float*)((byte*)self + 24);

    internal static void vbb(GridSettings* self, float value) => *(float*)((byte*)self + 24) = value;

    internal static StrokePattern vbc(GridSettings* self) => *(StrokePattern*)((byte*)self + 28);

    internal static void vbd(GridSettings* self, StrokePattern value) => *(StrokePattern*)((byte*)self + 28) = value;

    internal static rc* vbe(GridSettings* self) => (rc*)((byte*)self + 32);

    internal static float vbg(GridSettings* self) => *(float*)((byte*)self + 48);

    internal static void vbh(GridSettings* self, float value) => *(float*)((byte*)self + 48) = value;

    internal static StrokePattern vbi(GridSettings* self) => *(StrokePattern*)((byte*)self + 52);

    internal static void vbj(GridSettings* self, StrokePattern value) => *(StrokePattern*)((byte*)self + 52) = value;

    internal static rc* vbk(GridSettings* self) => (rc*)((byte*)self + 56);

    /// <summary>
    /// The rc region at 72 starts 16 bytes after the one at 56, the same spacing as between 32 and
    /// 48.
    /// </summary>
    internal static rc* vbm(GridSettings* self) => (rc*)((byte*)self + 72);

    /// <summary>
    /// Margin type at 88 is followed by its float value at 92, the last field accessed here.
    /// </summary>
    internal static GridMarginType vbo(GridSettings* self) => *(GridMarginType*)((byte*)self + 88);

    internal static void vbp(GridSettings* self, GridMarginType value) => *(GridMarginType*)((byte*)self + 88) = value;

    internal static float vbq(GridSettings* self) => *(float*)((byte*)self + 92);

    internal static void vbr(GridSettings* self, float value) => *(float*)((byte*)self + 92) = value;

    /// <summary>
    /// Assignment that copies only the first int of other into self and returns self so assignments
    /// can chain; vbt does the same for its type.
    /// </summary>
    [SpecialName]
    internal static nlohmann.json_abi_v3_11_3.he.__l2.dff* vbs(nlohmann.json_abi_v3_11_3.he.__l2.dff* self, nlohmann.json_abi_v3_11_3.he.__l2.dff* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static nlohmann.json_abi_v3_11_3.gy.__l2.dfg* vbt(nlohmann.json_abi_v3_11_3.gy.__l2.dfg* self, nlohmann.json_abi_v3_11_3.gy.__l2.dfg* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    /// <summary>
    /// Grid exposes bytes 4 and 5 as read-only flags; no setters exist for them here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vbu(Grid* self) => *((byte*)self + 4) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vbv(Grid* self) => *((byte*)self + 5) != 0;

    /// <summary>
    /// Returns the address of the qn at offset 8. The three GridAxis accessors below instead read
    /// pointer values stored at 20, 24 and 28.
    /// </summary>
    internal static qn* vbw(Grid* self) => (qn*)((byte*)self + 8);

    internal static GridAxis* vby(Grid* self) => *(GridAxis**)((byte*)self + 20);

    internal static GridAxis* vbz(Grid* self) => *(GridAxis**)((byte*)self + 24);

    internal static GridAxis* vca(Grid* self) => *(GridAxis**)((byte*)self + 28);

    /// <summary>
    /// Bounds mode at 32 is followed by an abr region at 36, whose address vcd returns.
    /// </summary>
    internal static GridBoundsMode vcb(Grid* self) => *(GridBoundsMode*)((byte*)self + 32);

    internal static void vcc(Grid* self, GridBoundsMode boundsMode) => *(GridBoundsMode*)((byte*)self + 32) = boundsMode;

    internal static abr* vcd(Grid* self) => (abr*)((byte*)self + 36);

    /// <summary>
    /// Margin type at 60, then three margin floats at 64, 68 and 72, each with its own getter and
    /// setter.
    /// </summary>
    internal static GridMarginType vcf(Grid* self) => *(GridMarginType*)((byte*)self + 60);

    internal static void vcg(Grid* self, GridMarginType marginType) => *(GridMarginType*)((byte*)self + 60) = marginType;

    internal static float vch(Grid* self) => *(float*)((byte*)self + 64);

    internal static void vci(Grid* self, float margin) => *(float*)((byte*)self + 64) = margin;

    internal static float vcj(Grid* self) => *(float*)((byte*)self + 68);

    internal static void vck(Grid* self, float margin) => *(float*)((byte*)self + 68) = margin;

    internal static float vcl(Grid* self) => *(float*)((byte*)self + 72);

    internal static void vcm(Grid* self, float margin) => *(float*)((byte*)self + 72) = margin;

    /// <summary>
    /// Three enable flags at bytes 76, 77 and 78; as with GridSettings, the bool setter writes the
    /// same byte the getter reads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vcn(Grid* self) => *((byte*)self + 76) != 0;

    internal static void vco(Grid* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled) => *((bool*)self + 76) = isEnabled;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vcp(Grid* self) => *((byte*)self + 77) != 0;

    internal static void vcq(Grid* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled) => *((bool*)self + 77) = isEnabled;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vcr(Grid* self) => *((byte*)self + 78) != 0;

    internal static void vcs(Grid* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled) => *((bool*)self + 78) = isEnabled;

    /// <summary>
    /// Stroke settings: thickness float at 80, pattern at 84, and the rc region at 88.
    /// </summary>
    internal static float vct(Grid* self) => *(float*)((byte*)self + 80);

    internal static void vcu(Grid* self, float thickness) => *(float*)((byte*)self + 80) = thickness;

    internal static StrokePattern vcv(Grid* self) => *(StrokePattern*)((byte*)self + 84);

    internal static void vcw(Grid* self, StrokePattern pattern) => *(StrokePattern*)((byte*)self + 84) = pattern;

    internal static rc* vcx(Grid* self) => (rc*)((byte*)self + 88);

    /// <summary>
    /// A dfl holds a float at 0, an AxisType at 4 and a bool at 8; these accessors return element
    /// addresses rather than values.
    /// </summary>
    internal static bool* vcz(dfl* _Tuple) => (bool*)((byte*)_Tuple + 8);

    internal static AxisType* vda(dfl* _Tuple) => (AxisType*)((byte*)_Tuple + 4);

    internal static float* vdb(dfl* _Tuple) => (float*)_Tuple;

    /// <summary>
    /// A dfm holds floats at 0, 4 and 8 and a bool at 12.
    /// </summary>
    internal static bool* vdc(dfm* _Tuple) => (bool*)((byte*)_Tuple + 12);

    internal static float* vdd(dfm* _Tuple) => (float*)((byte*)_Tuple + 8);

    internal static float* vde(dfm* _Tuple) => (float*)((byte*)_Tuple + 4);

    internal static float* vdf(dfm* _Tuple) => (float*)_Tuple;

    /// <summary>
    /// A dfn holds three op values 24 bytes apart, at 0, 24 and 48.
    /// </summary>
    internal static op* vdj(dfn* _Tuple) => (op*)((byte*)_Tuple + 48);

    internal static op* vdk(dfn* _Tuple) => (op*)((byte*)_Tuple + 24);

    internal static op* vdl(dfn* _Tuple) => (op*)_Tuple;

    /// <summary>
    /// An asa holds a GridAxis pointer in its first word.
    /// </summary>
    internal static GridAxis* vdm(asa* self) => *(GridAxis**)self;

    /// <summary>
    /// Measure stores its manager pointer at offset 4.
    /// </summary>
    internal static MeasureManager* vdo(Measure* self) => *(MeasureManager**)((byte*)self + 4);

    /// <summary>
    /// The measure type is stored as a single byte at offset 8 and widened to MeasureType, so only
    /// values 0 to 255 round-trip.
    /// </summary>
    internal static MeasureType vdp(Measure* self) => (MeasureType)(*((byte*)self + 8));

    internal static uint vdq(Measure* self) => *(uint*)((byte*)self + 12);

    /// <summary>
    /// Measure flags occupy bytes 16 to 22; vdt and vdz are the only writers shown.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vdr(Measure* self) => *((byte*)self + 16) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vds(Measure* self) => *((byte*)self + 17) != 0;

    /// <summary>
    /// The selection byte at 17 is written only when byte 20 (the flag vdw reads) is nonzero. For
    /// example, with byte 20 equal to 0, calling this with true leaves byte 17 unchanged and
    /// reports nothing.
    /// </summary>
    internal static void vdt(Measure* self, [MarshalAs(UnmanagedType.U1)] bool isSelected)
    {
        if (*((byte*)self + 20) != 0)
        {
            *((bool*)self + 17) = isSelected;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vdu(Measure* self) => *((byte*)self + 18) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vdv(Measure* self) => *((byte*)self + 19) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vdw(Measure* self) => *((byte*)self + 20) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vdx(Measure* self) => *((byte*)self + 21) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool vdy(Measure* self) => *((byte*)self + 22) != 0;

    /// <summary>
    /// Unlike selection, the movable flag at byte 22 is written unconditionally.
    /// </summary>
    internal static void vdz(Measure* self, [MarshalAs(UnmanagedType.U1)] bool isMovable) => *((bool*)self + 22) = isMovable;

    /// <summary>
    /// Three abl regions sit 24 bytes apart at 84, 108 and 132, followed by the qn at 156.
    /// </summary>
    internal static abl* vea(Measure* self) => (abl*)((byte*)self + 84);

    internal static abl* vec(Measure* self) => (abl*)((byte*)self + 108);

    internal static abl* vee(Measure* self) => (abl*)((byte*)self + 132);

    internal static qn* veg(Measure* self) => (qn*)((byte*)self + 156);

    /// <summary>
    /// CameraState is embedded at offset 24, between the flag bytes and the first abl region at 84.
    /// </summary>
    internal static CameraState* veh(Measure* self) => (CameraState*)((byte*)self + 24);

    /// <summary>
    /// The creation step is the single byte at 23, just before the camera state.
    /// </summary>
    internal static MeasureCreationStep vei(Measure* self) => (MeasureCreationStep)(*((byte*)self + 23));

    /// <summary>
    /// The dfy at 180 is a two-word handle whose first word is a MeasureCustomStyle pointer and
    /// whose second is a _Ref_count_base pointer (see vfa).
    /// </summary>
    internal static dfy* vej(Measure* self) => (dfy*)((byte*)self + 180);

    internal static dfy* vek(dfy* _Arg) => _Arg;

    /// <summary>
    /// ver, ves and vet reinterpret their argument as the paired type and forward it to vgi, vgj or
    /// vgk.
    /// </summary>
    internal static void ver(dgl* self) => vgi((dgt*)self);

    internal static void ves(dgk* self) => vgj((dgs*)self);

    internal static void vet(dgj* self) => vgk((dgr*)self);

    internal static MeasureCustomStyle* veu(dgp* self) => *(MeasureCustomStyle**)self;

    /// <summary>
    /// A dgq keeps MeasureType pointers in its first words; vew reads word 0 and vev reads word 1.
    /// </summary>
    internal static MeasureType* vev(dgq* self) => (MeasureType*)*((nint*)self + 1);

    internal static MeasureType* vew(dgq* self) => *(MeasureType**)self;

    /// <summary>
    /// If word 0 is nonzero, passes that buffer and the byte distance from word 0 to word 2 to kzo,
    /// then zeroes three words. For example, word 0 = 0x100 and word 2 = 0x10C pass 12 bytes.
    /// Zeroing word 0 makes a second call do nothing.
    /// </summary>
    internal static void vex(dgq* self)
    {
        if (*(int*)self != 0)
        {
            kzo(*(void**)self, (uint)((byte*)*((nint*)self + 2) - (byte*)*(nint*)self));
            *(int*)self = 0;
            *((int*)self + 1) = 0;
            *((int*)self + 2) = 0;
        }
    }

    internal static void vez(dfy* self) => vgl((dgp*)self);

    /// <summary>
    /// Sets both the style pointer and the count pointer to null; nullValue is not read.
    /// </summary>
    internal static dfy* vfa(dfy* self, void* nullValue)
    {
        *(MeasureCustomStyle**)self = null;
        *((_Ref_count_base**)self + 1) = null;
        return self;
    }

    /// <summary>
    /// vfb through vfh each zero a two-word handle. They differ only in how the first word is
    /// typed.
    /// </summary>
    internal static dgp* vfb(dgp* self)
    {
        *((MeasureCustomStyle**)self) = null;
        *((nint*)self + 1) = 0;
        return self;
    }

    internal static dgj* vfc(dgj* self)
    {
        *(bool**)self = null;
        *((nint*)self + 1) = 0;
        return self;
    }

    internal static dgr* vfd(dgr* self)
    {
        *(nint*)self = 0;
        *((nint*)self + 1) = 0;
        return self;
    }

    internal static dgk* vfe(dgk* self)
    {
        *(uint*)self = 0;
        *((nint*)self + 1) = 0;
        return self;
    }

    internal static dgs* vff(dgs* self)
    {
        *(float*)self = 0;
        *((nint*)self + 1) = 0;
        return self;
    }

    internal static dgl* vfg(dgl* self)
    {
        *(int*)self = 0;
        *((nint*)self + 1) = 0;
        return self;
    }

    internal static dgt* vfh(dgt* self)
    {
        *((StrokePattern**)self) = null;
        *((nint*)self + 1) = 0;
        return self;
    }

    /// <summary>
    /// Identity functions that return their argument unchanged.
    /// </summary>
    internal static MeasureManager** vfi(MeasureManager** _Arg) => _Arg;

    internal static Measure** vfj(Measure** _Arg) => _Arg;

    internal static MoveMeasureCommand* vfl(MoveMeasureCommand* _Val) => _Val;

    internal static dfy* vfo(dfy* _Arg) => _Arg;
}
