/*
 * Reads and writes native memory laid out as optional-style slots, two-word pointer holders,
 * move-only handles, range views and a vector of Measure pointers, for use by the measure
 * commands. Optional-style slots keep the payload at offset 0 and a one-byte engaged flag right
 * after it: offset 1 for one-byte payloads, 4 for four-byte payloads, 16 for the rv/sb layouts and
 * 12 for the storage used by Emplace and DestroyIfEngaged. InitInPlace and InitOptional write the
 * payload and then set the flag. AssignNullopt and ClearValue reset only the flag, and GetValue
 * checks the flag before handing back the payload address. The range helpers build a filter view
 * through vpc and a transform view through vpn, and the transform's selector reads a Measure
 * pointer from each element. Pointers are read and written as four-byte ints, so these layouts
 * assume 32-bit addresses.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Copies the bool's single byte into offset 0 and then sets the flag byte at offset 1 to 1, so
    /// HasValue reports true afterward; whatever payload the slot held before is overwritten
    /// without any teardown.
    /// </summary>
    internal static unsafe std.ahr* InitOptional(std.ahr* a, bool* _Right)
    {
        *(byte*)a = *(byte*)_Right;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    /// <summary>
    /// Uses the same layout as the bool overload, one payload byte followed by the flag, and copies
    /// the raw byte.
    /// </summary>
    internal static unsafe std.diu* InitOptional(std.diu* a, byte* _Right)
    {
        *(byte*)a = *_Right;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    /// <summary>
    /// Only the first byte of the LengthUnit is copied, so this slot holds one byte of unit
    /// followed by the flag at offset 1.
    /// </summary>
    internal static unsafe std.div* InitOptional(std.div* a, viz.LengthUnit* _Right)
    {
        *(byte*)a = *(byte*)_Right;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.diw* InitOptional(std.diw* a, viz.AreaUnit* _Right)
    {
        *(byte*)a = *(byte*)_Right;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    /// <summary>
    /// Reads the object pointer at offset 0 of the holder; the control-block word at offset 4 is
    /// neither read nor changed.
    /// </summary>
    internal static unsafe viz.MeasureCustomStyle* GetStyle(std.dfy* a)
    {
        return *(viz.MeasureCustomStyle**)a;
    }

    /// <summary>
    /// When the flag at offset 1 is 0, mka is called first; after that call the code still falls
    /// through to return the payload address, which is the start of the slot, so callers should
    /// test HasValue before reading through the result.
    /// </summary>
    internal static unsafe viz.AreaUnit* GetValue(std.diw* a)
    {
        if (*(byte*)((nint)a + 1) == 0)
        {
            mka();
        }

        return (viz.AreaUnit*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.diw* a)
    {
        // Any nonzero flag byte counts as engaged, not only the value 1 that the initializers
        // write.
        return *(byte*)((nint)a + 1) != 0;
    }

    /// <summary>
    /// Only the flag byte is cleared; the payload byte stays in memory, but HasValue no longer
    /// reports it.
    /// </summary>
    internal static unsafe std.diw* AssignNullopt(std.diw* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    /// <summary>
    /// Resets only the flag at offset 1, which is the same byte the InitInPlace overload for
    /// std.dji sets.
    /// </summary>
    internal static unsafe std.dji* ClearValue(std.dji* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe viz.LengthUnit* GetValue(std.div* a)
    {
        if (*(byte*)((nint)a + 1) == 0)
        {
            mka();
        }

        return (viz.LengthUnit*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.div* a)
    {
        return *(byte*)((nint)a + 1) != 0;
    }

    internal static unsafe std.div* AssignNullopt(std.div* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.djj* ClearValue(std.djj* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe byte* GetValue(std.diu* a)
    {
        if (*(byte*)((nint)a + 1) == 0)
        {
            mka();
        }

        return (byte*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.diu* a)
    {
        return *(byte*)((nint)a + 1) != 0;
    }

    internal static unsafe std.diu* AssignNullopt(std.diu* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.djk* ClearValue(std.djk* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    /// <summary>
    /// Returns the address of the single payload byte, typed as a bool pointer.
    /// </summary>
    internal static unsafe bool* GetValue(std.ahr* a)
    {
        if (*(byte*)((nint)a + 1) == 0)
        {
            mka();
        }

        return (bool*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.ahr* a)
    {
        return *(byte*)((nint)a + 1) != 0;
    }

    internal static unsafe std.ahr* AssignNullopt(std.ahr* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.ahx* ClearValue(std.ahx* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    /// <summary>
    /// MeasureAuxiliaryLineType is read through a one-byte slot, which matches the byte copy in the
    /// InitInPlace overload for std.djl.
    /// </summary>
    internal static unsafe GalviTec.Markup.MeasureAuxiliaryLineType* GetValue(std.dit* a)
    {
        if (*(byte*)((nint)a + 1) == 0)
        {
            mka();
        }

        return (GalviTec.Markup.MeasureAuxiliaryLineType*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.dit* a)
    {
        return *(byte*)((nint)a + 1) != 0;
    }

    internal static unsafe std.dit* AssignNullopt(std.dit* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.djl* ClearValue(std.djl* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    /// <summary>
    /// In this layout the payload is four bytes wide (the std.sd and std.sf initializers copy an
    /// int), so the flag lives at offset 4 rather than 1.
    /// </summary>
    internal static unsafe viz.HorizontalAlignment* GetValue(std.ru* a)
    {
        if (*(byte*)((nint)a + 4) == 0)
        {
            mka();
        }

        return (viz.HorizontalAlignment*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.ru* a)
    {
        return *(byte*)((nint)a + 4) != 0;
    }

    internal static unsafe std.ru* AssignNullopt(std.ru* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.sf* ClearValue(std.sf* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// The payload spans 16 bytes ahead of the flag at offset 16, and the returned pointer is the
    /// start of that block viewed as a viz.rc.
    /// </summary>
    internal static unsafe viz.rc* GetValue(std.rv* a)
    {
        if (*(byte*)((nint)a + 16) == 0)
        {
            mka();
        }

        return (viz.rc*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.rv* a)
    {
        return *(byte*)((nint)a + 16) != 0;
    }

    internal static unsafe std.rv* AssignNullopt(std.rv* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 16) = 0;
        return a;
    }

    internal static unsafe std.sj* ClearValue(std.sj* a)
    {
        *(sbyte*)((nint)a + 16) = 0;
        return a;
    }

    /// <summary>
    /// StrokePattern takes four bytes, so the flag is read at offset 4.
    /// </summary>
    internal static unsafe viz.StrokePattern* GetValue(std.dir* a)
    {
        if (*(byte*)((nint)a + 4) == 0)
        {
            mka();
        }

        return (viz.StrokePattern*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.dir* a)
    {
        return *(byte*)((nint)a + 4) != 0;
    }

    internal static unsafe std.dir* AssignNullopt(std.dir* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.djt* ClearValue(std.djt* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// The float payload sits at offset 0 and the flag at offset 4, which matches the InitInPlace
    /// overloads for std.dju and std.djr.
    /// </summary>
    internal static unsafe float* GetValue(std.dip* a)
    {
        if (*(byte*)((nint)a + 4) == 0)
        {
            mka();
        }

        return (float*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.dip* a)
    {
        return *(byte*)((nint)a + 4) != 0;
    }

    internal static unsafe std.dip* AssignNullopt(std.dip* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.dju* ClearValue(std.dju* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Uses the same four-byte int layout; the HasValue overload for std.dio appears further down.
    /// </summary>
    internal static unsafe int* GetValue(std.dio* a)
    {
        if (*(byte*)((nint)a + 4) == 0)
        {
            mka();
        }

        return (int*)a;
    }

    internal static unsafe std.dio* AssignNullopt(std.dio* a, std.nullopt_t _0)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.djx* ClearValue(std.djx* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Zeroes both words, the object pointer at 0 and the control-block pointer at 4, so GetStyle
    /// on this holder then returns null.
    /// </summary>
    internal static unsafe std.dfy* InitEmpty(std.dfy* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Passes the handle to vnx, reinterpreted as std.dkf, whose two-word layout is the one that
    /// InitEmpty for std.dkf and MoveFrom work with.
    /// </summary>
    internal static unsafe void ReleaseHandle(nlohmann.json_abi_v3_11_3.detail.dka* a)
    {
        vnx((std.dkf*)a);
    }

    /// <summary>
    /// Copies both words from _Right into a and then zeroes _Right, so afterward only a holds the
    /// pair. Example: a = {0,0} and _Right = {p,c} become a = {p,c} and _Right = {0,0}. Whatever a
    /// held before is overwritten, not released.
    /// </summary>
    internal static unsafe nlohmann.json_abi_v3_11_3.detail.dka* MoveHandle(nlohmann.json_abi_v3_11_3.detail.dka* a, nlohmann.json_abi_v3_11_3.detail.dka* _Right)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return a;
    }

    /// <summary>
    /// Writes the float payload and then sets the flag at offset 4 to 1; the in_place_t tag carries
    /// no data and only selects this overload.
    /// </summary>
    internal static unsafe std.dju* InitInPlace(std.dju* a, std.in_place_t __param0, float* __param1)
    {
        *(float*)a = *__param1;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    /// <summary>
    /// Returns the same pointer, so no copy of the StrokePattern is made and the caller keeps
    /// working on the original storage.
    /// </summary>
    internal static unsafe viz.StrokePattern* Forward(viz.StrokePattern* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pattern as a single four-byte int and then sets the flag at offset 4.
    /// </summary>
    internal static unsafe std.djt* InitInPlace(std.djt* a, std.in_place_t __param0, viz.StrokePattern* __param1)
    {
        *(int*)a = *(int*)__param1;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    internal static unsafe viz.HorizontalAlignment* Forward(viz.HorizontalAlignment* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.sf* InitInPlace(std.sf* a, std.in_place_t __param0, viz.HorizontalAlignment* __param1)
    {
        *(int*)a = *(int*)__param1;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    internal static unsafe std.djx* InitInPlace(std.djx* a, std.in_place_t __param0, int* __param1)
    {
        *(int*)a = *__param1;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    internal static unsafe GalviTec.Markup.MeasureAuxiliaryLineType* Forward(GalviTec.Markup.MeasureAuxiliaryLineType* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Writes a one-byte enum payload and sets the flag at offset 1.
    /// </summary>
    internal static unsafe std.djl* InitInPlace(std.djl* a, std.in_place_t __param0, GalviTec.Markup.MeasureAuxiliaryLineType* __param1)
    {
        *(byte*)a = *(byte*)__param1;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.ahx* InitInPlace(std.ahx* a, std.in_place_t __param0, bool* __param1)
    {
        *(byte*)a = *(byte*)__param1;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.djk* InitInPlace(std.djk* a, std.in_place_t __param0, byte* __param1)
    {
        *(byte*)a = *__param1;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe viz.LengthUnit* Forward(viz.LengthUnit* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.djj* InitInPlace(std.djj* a, std.in_place_t __param0, viz.LengthUnit* __param1)
    {
        *(byte*)a = *(byte*)__param1;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe viz.AreaUnit* Forward(viz.AreaUnit* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.dji* InitInPlace(std.dji* a, std.in_place_t __param0, viz.AreaUnit* __param1)
    {
        *(byte*)a = *(byte*)__param1;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe viz.MeasureCustomStyle* Forward(viz.MeasureCustomStyle* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Stores the object pointer at offset 0 and the control block at offset 4; the pair already
    /// there is overwritten, and no reference count is touched.
    /// </summary>
    internal static unsafe void SetStylePtr(std.dfy* a, viz.MeasureCustomStyle* _Px, std._Ref_count_base* _Rx)
    {
        *(viz.MeasureCustomStyle**)a = _Px;
        *(std._Ref_count_base**)((nint)a + 4) = _Rx;
    }

    internal static unsafe void ReleaseHandle(std.dkd* a)
    {
        vnx((std.dkf*)a);
    }

    /// <summary>
    /// Zeroes only the control word of a first, then overwrites both words from _Right and zeroes
    /// _Right, so the source ends up empty.
    /// </summary>
    internal static unsafe std.dkd* MoveHandle(std.dkd* a, std.dkd* _Right)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return a;
    }

    internal static unsafe void Destroy(std.dkb* a)
    {
    }

    /// <summary>
    /// Clears only the flag byte at offset 1 and leaves the payload byte as it was.
    /// </summary>
    internal static unsafe std.diz* InitEmpty(std.diz* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.djb* InitEmpty(std.djb* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.djd* InitEmpty(std.djd* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.aij* InitEmpty(std.aij* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    internal static unsafe std.djg* InitEmpty(std.djg* a)
    {
        *(sbyte*)((nint)a + 1) = 0;
        return a;
    }

    /// <summary>
    /// Four-byte payload layouts keep their flag at offset 4, while the std.sb initializer below
    /// clears a flag at offset 16 that follows a 16-byte payload.
    /// </summary>
    internal static unsafe std.sd* InitEmpty(std.sd* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.sb* InitEmpty(std.sb* a)
    {
        *(sbyte*)((nint)a + 16) = 0;
        return a;
    }

    internal static unsafe std.djp* InitEmpty(std.djp* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.djr* InitEmpty(std.djr* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe std.djv* InitEmpty(std.djv* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Zeroes both words, so the pair starts in the same empty state that MoveFrom leaves in its
    /// source.
    /// </summary>
    internal static unsafe std.dkf* InitEmpty(std.dkf* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// This second set of InitInPlace overloads follows the same order as the first: payload first,
    /// then the flag set to 1.
    /// </summary>
    internal static unsafe std.djr* InitInPlace(std.djr* a, std.in_place_t __unnamed000, float* b)
    {
        *(float*)a = *b;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    internal static unsafe std.djp* InitInPlace(std.djp* a, std.in_place_t __unnamed000, viz.StrokePattern* b)
    {
        *(int*)a = *(int*)b;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    internal static unsafe std.sd* InitInPlace(std.sd* a, std.in_place_t __unnamed000, viz.HorizontalAlignment* b)
    {
        *(int*)a = *(int*)b;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    internal static unsafe std.djv* InitInPlace(std.djv* a, std.in_place_t __unnamed000, int* b)
    {
        *(int*)a = *b;
        *(sbyte*)((nint)a + 4) = 1;
        return a;
    }

    internal static unsafe std.djg* InitInPlace(std.djg* a, std.in_place_t __unnamed000, GalviTec.Markup.MeasureAuxiliaryLineType* b)
    {
        *(byte*)a = *(byte*)b;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.aij* InitInPlace(std.aij* a, std.in_place_t __unnamed000, bool* b)
    {
        *(byte*)a = *(byte*)b;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.djd* InitInPlace(std.djd* a, std.in_place_t __unnamed000, byte* b)
    {
        *(byte*)a = *b;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.djb* InitInPlace(std.djb* a, std.in_place_t __unnamed000, viz.LengthUnit* b)
    {
        *(byte*)a = *(byte*)b;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.diz* InitInPlace(std.diz* a, std.in_place_t __unnamed000, viz.AreaUnit* b)
    {
        *(byte*)a = *(byte*)b;
        *(sbyte*)((nint)a + 1) = 1;
        return a;
    }

    internal static unsafe std.dkd* Forward(std.dkd* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Unlike MoveHandle, nothing in a is cleared first; both words come straight from _Right, and
    /// _Right is then zeroed.
    /// </summary>
    internal static unsafe void MoveFrom(std.dkf* a, std.dkf* _Right)
    {
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe void Destroy(viz.MeasureCustomStyle* _Obj)
    {
    }

    /// <summary>
    /// Clears 21 flag bytes spread over the style object and writes nothing else, so every flagged
    /// setting starts unset while the payload bytes keep whatever the memory already held.
    /// </summary>
    internal static unsafe viz.MeasureCustomStyle* InitStyle(viz.MeasureCustomStyle* a)
    {
        *(sbyte*)((nint)a + 4) = 0;
        *(sbyte*)((nint)a + 24) = 0;
        *(sbyte*)((nint)a + 32) = 0;
        *(sbyte*)((nint)a + 52) = 0;
        *(sbyte*)((nint)a + 72) = 0;
        *(sbyte*)((nint)a + 80) = 0;
        *(sbyte*)((nint)a + 88) = 0;
        *(sbyte*)((nint)a + 108) = 0;
        *(sbyte*)((nint)a + 113) = 0;
        *(sbyte*)((nint)a + 132) = 0;
        *(sbyte*)((nint)a + 140) = 0;
        *(sbyte*)((nint)a + 148) = 0;
        *(sbyte*)((nint)a + 156) = 0;
        *(sbyte*)((nint)a + 164) = 0;
        *(sbyte*)((nint)a + 169) = 0;
        *(sbyte*)((nint)a + 171) = 0;
        *(sbyte*)((nint)a + 173) = 0;
        *(sbyte*)((nint)a + 175) = 0;
        *(sbyte*)((nint)a + 177) = 0;
        *(sbyte*)((nint)a + 179) = 0;
        *(sbyte*)((nint)a + 181) = 0;
        return a;
    }

    /// <summary>
    /// Copies a single four-byte word from A_0 into a.
    /// </summary>
    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.hi.__l2.dlr* CopyIterator(nlohmann.json_abi_v3_11_3.hi.__l2.dlr* a, nlohmann.json_abi_v3_11_3.hi.__l2.dlr* A_0)
    {
        *(int*)a = *(int*)A_0;
        return a;
    }

    /// <summary>
    /// Ignores the requested size and returns _Where, so construction happens in memory the caller
    /// already provides and nothing is allocated here.
    /// </summary>
    internal static unsafe void* @new(uint _0, void* _Where, de.__clr_placement_new_t _1)
    {
        return _Where;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.dio* a)
    {
        return *(byte*)((nint)a + 4) != 0;
    }

    /// <summary>
    /// Reports false for every view it is given.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanExecute(viz.CommandBase* a, viz.View* view)
    {
        return false;
    }

    internal static unsafe void Execute(viz.CommandBase* a, viz.View* view)
    {
    }

    /// <summary>
    /// Each DestroyCommand overload passes the command to vop as a CommandBase pointer; the pointer
    /// cast changes only the type, not the address.
    /// </summary>
    internal static unsafe void DestroyCommand(viz.CreateDynamicMeasureInteractivelyCommand* a)
    {
        vop((viz.CommandBase*)a);
    }

    internal static unsafe void DestroyCommand(viz.CreateMeasureInteractivelyCommand* a)
    {
        vop((viz.CommandBase*)a);
    }

    internal static unsafe void DestroyCommand(viz.MeasureCommand* a)
    {
        vop((viz.CommandBase*)a);
    }

    internal static unsafe void DestroyCommand(viz.CreatePointPositionMeasureInteractivelyCommand* a)
    {
        vop((viz.CommandBase*)a);
    }

    /// <summary>
    /// Reads the Measure pointer stored 92 bytes into the command object.
    /// </summary>
    internal static unsafe viz.Measure* GetMeasure(viz.CreateMeasureCommand* a)
    {
        return *(viz.Measure**)((nint)a + 92);
    }

    /// <summary>
    /// Nothing is written into a; ApplyFilter later reaches the predicate by reinterpreting the
    /// view's own address.
    /// </summary>
    internal static unsafe std.ranges.dnq* InitFilterView(std.ranges.dnq* a, viz.ky.__l2.dnc* _Pred)
    {
        return a;
    }

    /// <summary>
    /// Copies the first word stored in _Val, not the address of _Val. The InitViewRef overload for
    /// ranges.dnd does the opposite and keeps the address itself.
    /// </summary>
    internal static unsafe std.dne* InitViewRef(std.dne* a, std.dnr* _Val)
    {
        *(int*)a = *(int*)_Val;
        return a;
    }

    /// <summary>
    /// Builds the filtered view into a by calling vpc with the source range and the filter object
    /// reinterpreted as its predicate.
    /// </summary>
    internal static unsafe std.ranges.dnh* ApplyFilter(std.ranges.dnh* a, std.ranges.dnq* _Self, std.dnr* _Arg, std.pe _2)
    {
        vpc(a, _Arg, (viz.ky.__l2.dnc*)_Self);
        return a;
    }

    /// <summary>
    /// Makes the same vpc call but writes into b and returns b; the output is the second argument
    /// here, not the first.
    /// </summary>
    internal static unsafe std.ranges.dnh* ApplyFilter(std.ranges.dnq* a, std.ranges.dnh* b, std.dnr* _Arg)
    {
        vpc(b, _Arg, (viz.ky.__l2.dnc*)a);
        return b;
    }

    /// <summary>
    /// This is the pipe form, with the range on the left, the filter on the right and the result in
    /// a.
    /// </summary>
    internal static unsafe std.ranges.dnh* ApplyFilter(std.ranges.dnh* a, std.dnr* __l, std.ranges.dnq* __r)
    {
        vpc(a, __l, (viz.ky.__l2.dnc*)__r);
        return a;
    }

    internal static unsafe std.ranges.dnt* InitTransformView(std.ranges.dnt* a, viz.ky.__l2.dnf* _Fun)
    {
        return a;
    }

    /// <summary>
    /// Has vtn fill the iterator from the filtered view; in that call the view comes first and the
    /// iterator second.
    /// </summary>
    internal static unsafe std.ranges.dnh._Iterator* InitFilterIterator(std.ranges.dnh._Iterator* a, std.ranges.dnh* _Val)
    {
        vtn(_Val, a);
        return a;
    }

    internal static unsafe std.dne* InitEmpty(std.dne* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Returns the Measure pointer at offset 0 of the element; the selector object a is not read.
    /// </summary>
    internal static unsafe viz.Measure* SelectMeasure(viz.ky.__l2.dnf* a, std.dns* measure)
    {
        return *(viz.Measure**)measure;
    }

    /// <summary>
    /// Passes the selector to vpn by value, as a copy of the dnf object, whereas the filter path
    /// passes the predicate's address.
    /// </summary>
    internal static unsafe std.ranges.dnn* ApplyTransform(std.ranges.dnn* a, std.ranges.dnt* _Self, std.ranges.dnh* _Arg, std.pe _2)
    {
        vpn(a, _Arg, *(viz.ky.__l2.dnf*)_Self);
        return a;
    }

    internal static unsafe std.ranges.dnn* ApplyTransform(std.ranges.dnt* a, std.ranges.dnn* b, std.ranges.dnh* _Arg)
    {
        vpn(b, _Arg, *(viz.ky.__l2.dnf*)a);
        return b;
    }

    /// <summary>
    /// Reorders the pipe arguments and calls the overload that writes into its second parameter, so
    /// the result lands in a.
    /// </summary>
    internal static unsafe std.ranges.dnn* ApplyTransform(std.ranges.dnn* a, std.ranges.dnh* __l, std.ranges.dnt* __r)
    {
        ApplyTransform(__r, a, __l);
        return a;
    }

    [SpecialName]
    internal static unsafe viz.ky.__l2.dnc* CopyPredicate(viz.ky.__l2.dnc* a, viz.ky.__l2.dnc* A_0)
    {
        return a;
    }

    /// <summary>
    /// When the flag at offset 12 is set, vve is called on the storage at offset 0 with 0 as its
    /// second argument; the flag itself is left unchanged, unlike in Emplace.
    /// </summary>
    internal static unsafe void DestroyIfEngaged(std.cpq* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
        }
    }

    internal static unsafe void DestroyIfEngaged(std.dnu* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
        }
    }

    internal static unsafe void DestroyIfEngaged(std.dnv* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
        }
    }

    internal static unsafe void DestroyIfEngaged(std.dnw* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
        }
    }

    internal static unsafe void DestroyIfEngaged(std.dnx* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
        }
    }

    internal static unsafe void DestroyIfEngaged(std.dny* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
        }
    }

    /// <summary>
    /// Hands the pointer to wek reinterpreted as std.dpk; the std.dob overload does the same with
    /// std.dph and wef.
    /// </summary>
    internal static unsafe void ReleaseView(std.dnz* a)
    {
        wek((std.dpk*)a);
    }

    internal static unsafe void ReleaseView(std.dob* a)
    {
        wef((std.dph*)a);
    }

    internal static unsafe viz.ky.__l2.dnc* Forward(viz.ky.__l2.dnc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.dnq* InitFilterViewFromPredicate(std.ranges.dnq* a, viz.ky.__l2.dnc* b)
    {
        return a;
    }

    /// <summary>
    /// Stores the address of _Other itself, so this view refers to the caller's range and stays
    /// valid only while that range exists.
    /// </summary>
    internal static unsafe std.ranges.dnd* InitViewRef(std.ranges.dnd* a, std.dnr* _Other)
    {
        *(std.dnr**)a = _Other;
        return a;
    }

    internal static unsafe std.dnr* Forward(std.dnr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the Measure pointer at offset 0, the same read that SelectMeasure performs.
    /// </summary>
    internal static unsafe viz.Measure* GetMeasure(std.dns* a)
    {
        return *(viz.Measure**)a;
    }

    internal static unsafe std.ranges.dnq* Forward(std.ranges.dnq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.dnq* Move(std.ranges.dnq* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the tuple's own address as the address of its first element, the predicate.
    /// </summary>
    internal static unsafe viz.ky.__l2.dnc* GetPredicate(std.dod* _Tuple)
    {
        return (viz.ky.__l2.dnc*)_Tuple;
    }

    internal static unsafe viz.ky.__l2.dnf* Forward(viz.ky.__l2.dnf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.dnt* InitTransformViewFromFunction(std.ranges.dnt* a, viz.ky.__l2.dnf* b)
    {
        return a;
    }

    internal static unsafe viz.ky.__l2.dnf* Move(viz.ky.__l2.dnf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.dnh* Forward(std.ranges.dnh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.Measure* InvokeSelectMeasure(viz.ky.__l2.dnf* _Obj, std.dns* _Arg1)
    {
        return *(viz.Measure**)_Arg1;
    }

    internal static unsafe std.ranges.dnt* Forward(std.ranges.dnt* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ranges.dnt* Move(std.ranges.dnt* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.ky.__l2.dnf* GetFunction(std.doe* _Tuple)
    {
        return (viz.ky.__l2.dnf*)_Tuple;
    }

    /// <summary>
    /// If a value is engaged, calls vve on it and clears the flag before calling wht, so the flag
    /// stays 0 while wht runs. Only after wht returns is the flag set to 1 and the storage address
    /// returned.
    /// </summary>
    internal static unsafe std.ahp* Emplace(std.cpq* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
            *(sbyte*)((nint)a + 12) = 0;
        }

        wht((std.ahp*)a);
        *(sbyte*)((nint)a + 12) = 1;
        return (std.ahp*)a;
    }

    internal static unsafe std.cpq* Forward(std.cpq* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the command pointer held at offset 0 of the holder.
    /// </summary>
    internal static unsafe viz.CreateRayDistanceMeasureCommand* GetCommand(std.dox* a)
    {
        return *(viz.CreateRayDistanceMeasureCommand**)a;
    }

    /// <summary>
    /// Each ReleaseCommand overload passes the holder's own address, reinterpreted as its paired
    /// std.dq or std.dp type, to its own routine; nothing is read from the holder here.
    /// </summary>
    internal static unsafe void ReleaseCommand(std.dox* a)
    {
        wdg((std.dqj*)a);
    }

    internal static unsafe void ReleaseCommand(std.dow* a)
    {
        wdi((std.dqi*)a);
    }

    internal static unsafe void ReleaseCommand(std.dov* a)
    {
        wdj((std.dqh*)a);
    }

    internal static unsafe void ReleaseCommand(std.dou* a)
    {
        wdk((std.dqg*)a);
    }

    internal static unsafe void ReleaseCommand(std.dot* a)
    {
        wdl((std.dqf*)a);
    }

    internal static unsafe void ReleaseCommand(std.dos* a)
    {
        wdm((std.dqe*)a);
    }

    internal static unsafe void ReleaseCommand(std.dor* a)
    {
        wdn((std.dqd*)a);
    }

    internal static unsafe void ReleaseCommand(std.doq* a)
    {
        wdo((std.dqc*)a);
    }

    internal static unsafe void ReleaseCommand(std.dop* a)
    {
        wdp((std.dqb*)a);
    }

    internal static unsafe void ReleaseCommand(std.doo* a)
    {
        wdq((std.dqa*)a);
    }

    internal static unsafe void ReleaseCommand(std.don* a)
    {
        wdr((std.dpz*)a);
    }

    internal static unsafe void ReleaseCommand(std.dom* a)
    {
        wds((std.dpy*)a);
    }

    internal static unsafe void ReleaseCommand(std.dol* a)
    {
        wdt((std.dpx*)a);
    }

    internal static unsafe void ReleaseCommand(std.dok* a)
    {
        wdu((std.dpw*)a);
    }

    internal static unsafe void ReleaseCommand(std.doj* a)
    {
        wdv((std.dpv*)a);
    }

    internal static unsafe void ReleaseCommand(std.doi* a)
    {
        wdw((std.dpu*)a);
    }

    internal static unsafe void ReleaseCommand(std.doh* a)
    {
        wdx((std.dpt*)a);
    }

    internal static unsafe void ReleaseCommand(std.dog* a)
    {
        wdy((std.dps*)a);
    }

    internal static unsafe void ReleaseCommand(std.dof* a)
    {
        wdz((std.dpr*)a);
    }

    /// <summary>
    /// Compares only the first word of each iterator and ignores any other state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.ranges.dnn.dno* _Left, std.ranges.dnn.dno* _Right)
    {
        return *(int*)_Left == *(int*)_Right;
    }

    /// <summary>
    /// Treats the transform iterator's first field as the underlying filter iterator, so advancing
    /// it means calling vtj on that inner iterator.
    /// </summary>
    internal static unsafe std.ranges.dnn.dno* Increment(std.ranges.dnn.dno* a)
    {
        vtj((std.ranges.dnh._Iterator*)a);
        return a;
    }

    internal static unsafe viz.ky.__l2.dnf* GetFunction(std.ranges.dpb* a)
    {
        return (viz.ky.__l2.dnf*)a;
    }

    /// <summary>
    /// Follows the pointer stored in the iterator and steps 8 bytes past it to reach the element.
    /// Example: a stored pointer of 2000 yields an element at 2008.
    /// </summary>
    internal static unsafe std.dns* Dereference(std.ranges.dnh._Iterator* a)
    {
        return (std.dns*)(*(byte**)a + 8);
    }

    /// <summary>
    /// The flag for this range slot sits at offset 4, after a four-byte payload.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.ranges.dpc* a)
    {
        return *(byte*)((nint)a + 4) != 0;
    }

    internal static unsafe viz.Measure* GetMeasure(std.dpd* a)
    {
        return *(viz.Measure**)a;
    }

    internal static unsafe std.dnk* InitEmpty(std.dnk* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// The source comes first and the destination second, the reverse of the usual argument order
    /// in this class; b is returned.
    /// </summary>
    internal static unsafe std.dne* CopyViewRef(std.dnr* a, std.dne* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe void ReleaseView(std.dph* a)
    {
        wef(a);
    }

    internal static unsafe void ReleaseView(std.dpk* a)
    {
        wek(a);
    }

    /// <summary>
    /// Makes the same offset-12 flag check and vve call as the other DestroyIfEngaged overloads.
    /// </summary>
    internal static unsafe void DestroyIfEngaged(std.dpn* a)
    {
        if (*(byte*)((nint)a + 12) != 0)
        {
            vve((std.ahp*)a, 0u);
        }
    }

    /// <summary>
    /// The storage begins at offset 0, so a single address serves as both the wrapper and the
    /// stored value.
    /// </summary>
    internal static unsafe std.ahp* GetStorage(std.cpq* a)
    {
        return (std.ahp*)a;
    }

    /// <summary>
    /// Clears only the flag at offset 12, so DestroyIfEngaged skips this slot until Emplace fills
    /// it.
    /// </summary>
    internal static unsafe std.cpq* InitEmpty(std.cpq* a)
    {
        *(sbyte*)((nint)a + 12) = 0;
        return a;
    }

    internal static unsafe std.dnu* InitEmpty(std.dnu* a)
    {
        *(sbyte*)((nint)a + 12) = 0;
        return a;
    }

    internal static unsafe std.dnv* InitEmpty(std.dnv* a)
    {
        *(sbyte*)((nint)a + 12) = 0;
        return a;
    }

    internal static unsafe std.dnw* InitEmpty(std.dnw* a)
    {
        *(sbyte*)((nint)a + 12) = 0;
        return a;
    }

    internal static unsafe std.dnx* InitEmpty(std.dnx* a)
    {
        *(sbyte*)((nint)a + 12) = 0;
        return a;
    }

    internal static unsafe std.dny* InitEmpty(std.dny* a)
    {
        *(sbyte*)((nint)a + 12) = 0;
        return a;
    }

    /// <summary>
    /// Subtracts begin (offset 0) from end (offset 4) and shifts right by 2, because each element
    /// is a four-byte Measure pointer. Example: begin 1000 and end 1012 give 12 &gt;&gt; 2 = 3
    /// elements, and a vector with both at 0 gives 0.
    /// </summary>
    internal static unsafe uint Count(std.cpo* a)
    {
        return (uint)(*(int*)((nint)a + 4) - *(int*)a >> 2);
    }

    internal static unsafe viz.Measure** End(std.cpo* a)
    {
        return *(viz.Measure***)((nint)a + 4);
    }

    internal static unsafe viz.Measure** Begin(std.cpo* a)
    {
        return *(viz.Measure***)a;
    }

    /// <summary>
    /// Offset 8 holds the capacity end. When the end pointer differs from it, wig is called with
    /// the value. When the two are equal, wih is called with the current end as the insertion
    /// position.
    /// </summary>
    internal static unsafe void PushBack(std.cpo* a, viz.Measure** _Val)
    {
        if (*(int*)((nint)a + 4) != *(int*)((nint)a + 8))
        {
            wig(a, _Val);
        }
        else
        {
            wih(a, *(viz.Measure***)((nint)a + 4), _Val);
        }
    }

    /// <summary>
    /// Does nothing when begin is null. Otherwise it passes the buffer and its capacity in bytes to
    /// kzo, computed as (capacity end minus begin) shifted right and then left by 2, and then
    /// zeroes begin, end and capacity so a second Tidy skips the call. Example: begin 1000 and
    /// capacity end 1016 pass 16 bytes.
    /// </summary>
    internal static unsafe void Tidy(std.cpo* a)
    {
        if (*(int*)a != 0)
        {
            kzo(*(void**)a, (uint)(*(int*)((nint)a + 8) - *(int*)a >> 2 << 2));
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }
}
