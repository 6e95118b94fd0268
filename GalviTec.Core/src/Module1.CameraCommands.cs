/*
 * These are pointer-level helpers that read and write fixed byte offsets in structures passed by
 * address. They include a point-by-matrix transform with a perspective divide, and thin wrappers
 * that turn core, view and snapshot handles into ints before forwarding them to camera command
 * builders. Other helpers move two or three ints from a source and zero it, pass pointers through
 * unchanged, or clamp by pointer. The rest are field accessors and initializers for camera,
 * lighting, command and image records. No state is kept between calls: each method acts only on
 * the memory it is handed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;
using std.chrono;
using viz;

internal partial class Module1
{
    /// <summary>
    /// Transforms the point by a 4x4 matrix of 16 doubles laid out column by column, with the
    /// translation in elements 12 to 14, then divides by the fourth row when it is not near zero.
    /// Example: point (1,2,3) with an identity matrix whose element 15 is 2 gives x=1, y=2, z=3 and
    /// w=2, so the result is (0.5,1,1.5).
    /// </summary>
    internal static unsafe qn* lqu(qn* result, bzm* matrix, qn* point)
    {
        *(float*)((nint)result + 4) = 0.0f;
        *(int*)((nint)result + 8) = 0;
        double w;
        float divisor;
        // Each output is a dot product of the three floats at offsets 0, 4 and 8 of the point with
        // one matrix row, plus that row's translation element. The sum is computed in double and
        // narrowed to float only on store.
        var x = (float)(*(float*)((nint)point + 4) * ((double*)matrix)[4] + *(float*)point * ((double*)matrix)[0] + *(float*)((nint)point + 8) * ((double*)matrix)[8] + ((double*)matrix)[12]);
        *(float*)result = x;
        var y = (float)(*(float*)((nint)point + 4) * ((double*)matrix)[5] + ((double*)matrix)[1] * *(float*)point + *(float*)((nint)point + 8) * ((double*)matrix)[9] + ((double*)matrix)[13]);
        *(float*)((nint)result + 4) = y;
        var z = (float)(*(float*)((nint)point + 4) * ((double*)matrix)[6] + ((double*)matrix)[2] * *(float*)point + *(float*)((nint)point + 8) * ((double*)matrix)[10] + ((double*)matrix)[14]);
        *(float*)((nint)result + 8) = z;
        // w stays in double so the near-zero threshold below is tested at full precision.
        w = *(float*)((nint)point + 4) * ((double*)matrix)[7] + ((double*)matrix)[3] * *(float*)point + *(float*)((nint)point + 8) * ((double*)matrix)[11] + ((double*)matrix)[15];
        // When |w| is at most 1e-10, the undivided x, y and z already stored are returned as they
        // are, so a degenerate w never yields infinities.
        if (Math.Abs(w) > 1E-10)
        {
            divisor = (float)w;
            if (divisor != 0.0f)
            {
                *(float*)result = (float)(x / (double)divisor);
                *(float*)((nint)result + 4) = (float)(y / (double)divisor);
                *(float*)((nint)result + 8) = (float)(z / (double)divisor);
            }
        }

        return result;
    }

    /// <summary>
    /// Forwards to the builder with no return value. Core and view are read as the first 4 bytes
    /// behind each handle, the double is passed by value, and the flag is true for any nonzero
    /// first byte.
    /// </summary>
    internal static unsafe void tdm(CameraFovCommand* command, Core** core, View** view, double* value, bool* flag)
    {
        akeg(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *value, *(sbyte*)flag != 0);
    }

    /// <summary>
    /// Same as the previous wrapper, but also passes the duration value dereferenced from its
    /// pointer.
    /// </summary>
    internal static unsafe void tdp(CameraFovCommand* command, Core** core, View** view, double* value, bool* flag, rl* duration)
    {
        akeg(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *value, *(sbyte*)flag != 0, *duration);
    }

    /// <summary>
    /// The snapshot handle is read as a full pointer and then truncated to int, unlike core and
    /// view, which are read directly as 4-byte ints. The two camera states are passed on as
    /// pointers, not copied.
    /// </summary>
    internal static unsafe void tdq(CameraStateCommand* command, Core** core, View** view, Snapshot** snapshot, CameraState* state1, CameraState* state2)
    {
        akds(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), (int)((nint)(*snapshot)), state1, state2);
    }

    /// <summary>
    /// The direction is passed by value, while the position wrappers below pass their point by
    /// pointer.
    /// </summary>
    internal static unsafe void tdt(CameraResetPoseCommand* command, Core** core, View** view, CameraDirection* direction)
    {
        akef(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *direction);
    }

    internal static unsafe void tdw(CameraEyePositionCommand* command, Core** core, View** view, qn* position)
    {
        akee(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position);
    }

    internal static unsafe void tdz(CameraDirectionCommand* command, Core** core, View** view, CameraDirection* direction)
    {
        aked(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *direction);
    }

    internal static unsafe void tec(CameraPivotPositionCommand* command, Core** core, View** view, qn* position)
    {
        akec(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position);
    }

    /// <summary>
    /// The orbit and rotate builders each come in two overloads, one taking only position and
    /// duration and one with an extra double between them.
    /// </summary>
    internal static unsafe void tef(CameraOrbitCommand* command, Core** core, View** view, qn* position, rl* duration)
    {
        akeb(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *duration);
    }

    internal static unsafe void tei(CameraRotateCommand* command, Core** core, View** view, qn* position, rl* duration)
    {
        akea(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *duration);
    }

    internal static unsafe void tel(CameraOrbitCommand* command, Core** core, View** view, qn* position, double* value, rl* duration)
    {
        akeb(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *value, *duration);
    }

    internal static unsafe void tem(CameraRotateCommand* command, Core** core, View** view, qn* position, double* value, rl* duration)
    {
        akea(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *value, *duration);
    }

    internal static unsafe void ten(CameraFitCommand* command, Core** core, View** view)
    {
        akdz(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)));
    }

    /// <summary>
    /// The two doubles are dereferenced and passed in order. The single-argument overload above
    /// sends neither.
    /// </summary>
    internal static unsafe void teq(CameraFitCommand* command, Core** core, View** view, double* first, double* second)
    {
        akdz(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *first, *second);
    }

    internal static unsafe void tev(CameraFitToBoundsCommand* command, Core** core, View** view, abr* bounds, rl* duration)
    {
        akdx(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), bounds, *duration);
    }

    internal static unsafe void tey(CameraFitToBoundsCommand* command, Core** core, View** view, abr* bounds, double* first, double* second, rl* duration)
    {
        akdx(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), bounds, *first, *second, *duration);
    }

    internal static unsafe void tfc(CameraTranslateToPivotPositionCommand* command, Core** core, View** view, qn* position, rl* duration)
    {
        akdv(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *duration);
    }

    internal static unsafe void tff(CameraZoomToRegionInteractivelyCommand* command, Core** core, View** view, CameraZoomToRegionMode* mode, rl* duration)
    {
        akdu(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *mode, *duration);
    }

    /// <summary>
    /// The region is copied by value into the builder, while bounds in the fit-to-bounds wrappers
    /// go by pointer.
    /// </summary>
    internal static unsafe void tfi(CameraZoomToRegionCommand* command, Core** core, View** view, blj* region, CameraZoomToRegionMode* mode, rl* duration)
    {
        akdt(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *region, *mode, *duration);
    }

    internal static unsafe void tfl(CameraStateCommand* command, Core** core, View** view, Snapshot** snapshot, CameraState* state1, CameraState* state2, rl* duration)
    {
        akds(command, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), (int)((nint)(*snapshot)), state1, state2, *duration);
    }

    /// <summary>
    /// Returns its argument unchanged. The pass-through helpers below, with one pointer in and the
    /// same pointer out, behave identically.
    /// </summary>
    internal static unsafe aic* tfm(aic* _Arg)
    {
        return _Arg;
    }

    internal static unsafe clb* tgc(clb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves two 4-byte slots from the source to the target and then zeroes the source, so only the
    /// target holds the values afterwards. If both pointers are the same address, the copy is
    /// overwritten by the zeroing and both slots end as 0. The paired helpers below have the same
    /// shape.
    /// </summary>
    internal static unsafe void tgd(clx* target, clx* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe cla* tge(cla* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgf(clw* target, clw* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckz* tgg(ckz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgh(clv* target, clv* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe cky* tgi(cky* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgj(clu* target, clu* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckx* tgk(ckx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgl(clt* target, clt* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckw* tgm(ckw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgn(cls* target, cls* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckv* tgo(ckv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgp(clr* target, clr* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe cku* tgq(cku* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgr(clq* target, clq* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckt* tgs(ckt* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgt(clp* target, clp* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe cks* tgu(cks* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgv(clo* target, clo* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckr* tgw(ckr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgx(cln* target, cln* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckq* tgy(ckq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void tgz(clm* target, clm* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckp* tha(ckp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void thb(cll* target, cll* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe cko* thc(cko* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void thd(clk* target, clk* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    internal static unsafe ckn* the(ckn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void thf(clj* target, clj* _Right)
    {
        *(int*)target = *(int*)_Right;
        *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Divides the three floats at offsets 0, 4 and 8 in place and returns the same pointer. A zero
    /// divisor leaves them untouched. Example: (2,4,6) divided by 2 becomes (1,2,3).
    /// </summary>
    internal static unsafe qn* thg(qn* vector, float value)
    {
        if (value != 0.0f)
        {
            *(float*)vector /= value;
            *(float*)((nint)vector + 4) /= value;
            *(float*)((nint)vector + 8) /= value;
        }

        return vector;
    }

    /// <summary>
    /// Calls kzo only when the slot at offset 4 is nonzero. It passes that slot as an address and
    /// the count at offset 8 multiplied by 4 through a left shift by 2. Example: a count of 10
    /// yields 40.
    /// </summary>
    internal static unsafe void thh(cnq* storage)
    {
        if (*(int*)((nint)storage + 4) != 0)
        {
            kzo(*(void**)((nint)storage + 4), (uint)(*(int*)((nint)storage + 8) << 2));
        }
    }

    /// <summary>
    /// Same forwarding as the void wrappers above, but returns the pointer the builder yields for
    /// the command constructed at the caller-supplied location.
    /// </summary>
    internal static unsafe CameraFovCommand* tim(CameraFovCommand* _Location, Core** core, View** view, double* value, bool* flag)
    {
        return akeg(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *value, *(sbyte*)flag != 0);
    }

    internal static unsafe CameraFovCommand* tio(CameraFovCommand* _Location, Core** core, View** view, double* value, bool* flag, rl* duration)
    {
        return akeg(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *value, *(sbyte*)flag != 0, *duration);
    }

    /// <summary>
    /// The snapshot handle is again read as a pointer and truncated, matching the void state
    /// wrapper.
    /// </summary>
    internal static unsafe CameraStateCommand* tip(CameraStateCommand* _Location, Core** core, View** view, Snapshot** snapshot, CameraState* state1, CameraState* state2)
    {
        return akds(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), (int)((nint)(*snapshot)), state1, state2);
    }

    internal static unsafe CameraResetPoseCommand* tir(CameraResetPoseCommand* _Location, Core** core, View** view, CameraDirection* direction)
    {
        return akef(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *direction);
    }

    internal static unsafe CameraEyePositionCommand* tit(CameraEyePositionCommand* _Location, Core** core, View** view, qn* position)
    {
        return akee(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position);
    }

    internal static unsafe CameraDirectionCommand* tiv(CameraDirectionCommand* _Location, Core** core, View** view, CameraDirection* direction)
    {
        return aked(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *direction);
    }

    internal static unsafe CameraPivotPositionCommand* tix(CameraPivotPositionCommand* _Location, Core** core, View** view, qn* position)
    {
        return akec(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position);
    }

    internal static unsafe CameraOrbitCommand* tiz(CameraOrbitCommand* _Location, Core** core, View** view, qn* position, rl* duration)
    {
        return akeb(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *duration);
    }

    internal static unsafe CameraRotateCommand* tjb(CameraRotateCommand* _Location, Core** core, View** view, qn* position, rl* duration)
    {
        return akea(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *duration);
    }

    /// <summary>
    /// The extra double is forwarded between position and duration, matching the overloads used by
    /// the void wrappers.
    /// </summary>
    internal static unsafe CameraOrbitCommand* tjd(CameraOrbitCommand* _Location, Core** core, View** view, qn* position, double* value, rl* duration)
    {
        return akeb(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *value, *duration);
    }

    internal static unsafe CameraRotateCommand* tje(CameraRotateCommand* _Location, Core** core, View** view, qn* position, double* value, rl* duration)
    {
        return akea(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *value, *duration);
    }

    internal static unsafe CameraFitCommand* tjf(CameraFitCommand* _Location, Core** core, View** view)
    {
        return akdz(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)));
    }

    internal static unsafe CameraFitCommand* tjh(CameraFitCommand* _Location, Core** core, View** view, double* first, double* second)
    {
        return akdz(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *first, *second);
    }

    /// <summary>
    /// Bounds are forwarded as a pointer. Only the duration is dereferenced.
    /// </summary>
    internal static unsafe CameraFitToBoundsCommand* tjl(CameraFitToBoundsCommand* _Location, Core** core, View** view, abr* bounds, rl* duration)
    {
        return akdx(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), bounds, *duration);
    }

    internal static unsafe CameraFitToBoundsCommand* tjn(CameraFitToBoundsCommand* _Location, Core** core, View** view, abr* bounds, double* first, double* second, rl* duration)
    {
        return akdx(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), bounds, *first, *second, *duration);
    }

    internal static unsafe CameraTranslateToPivotPositionCommand* tjq(CameraTranslateToPivotPositionCommand* _Location, Core** core, View** view, qn* position, rl* duration)
    {
        return akdv(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), position, *duration);
    }

    internal static unsafe CameraZoomToRegionInteractivelyCommand* tjs(CameraZoomToRegionInteractivelyCommand* _Location, Core** core, View** view, CameraZoomToRegionMode* mode, rl* duration)
    {
        return akdu(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *mode, *duration);
    }

    internal static unsafe CameraZoomToRegionCommand* tju(CameraZoomToRegionCommand* _Location, Core** core, View** view, blj* region, CameraZoomToRegionMode* mode, rl* duration)
    {
        return akdt(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), *region, *mode, *duration);
    }

    internal static unsafe CameraStateCommand* tjw(CameraStateCommand* _Location, Core** core, View** view, Snapshot** snapshot, CameraState* state1, CameraState* state2, rl* duration)
    {
        return akds(_Location, (int)((nint)(*(int*)core)), (int)((nint)(*(int*)view)), (int)((nint)(*snapshot)), state1, state2, *duration);
    }

    /// <summary>
    /// Moves three ints from source to target. Each is read into a local and its source slot zeroed
    /// before any target write, so passing the same address for both leaves the original values in
    /// place.
    /// </summary>
    internal static unsafe ahp* allw(ahp* target, ahp* _Right)
    {
        var value = *(int*)((nint)_Right + 8);
        *(int*)((nint)_Right + 8) = 0;
        var value2 = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = 0;
        var value3 = *(int*)_Right;
        *(int*)_Right = 0;
        *(int*)target = value3;
        *(int*)((nint)target + 4) = value2;
        *(int*)((nint)target + 8) = value;
        return target;
    }

    /// <summary>
    /// Exchange: stores the new value behind the slot and returns the value it held before.
    /// Example: a slot holding A given B now holds B, and A is returned.
    /// </summary>
    internal static unsafe Node** tkm(Node*** _Val, void** _New_val)
    {
        var previous = *_Val;
        *_Val = (Node**)(*_New_val);
        return previous;
    }

    /// <summary>
    /// Fills the target's three 4-byte slots, at offsets 0, 4 and 8, with the pointers stored
    /// behind the three arguments, each truncated to int.
    /// </summary>
    internal static unsafe aid* tkn(aid* target, _One_then_variadic_args_t _, aic* _Val1, Node*** _Arg1, Node*** _Arg2, Node*** _Arg3)
    {
        *(int*)target = (int)((nint)(*_Arg1));
        *(int*)((nint)target + 4) = (int)((nint)(*_Arg2));
        *(int*)((nint)target + 8) = (int)((nint)(*_Arg3));
        return target;
    }

    internal static unsafe Node*** tko(Node*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the first, last and end pointers, in that order, into the target's three 4-byte slots
    /// as ints.
    /// </summary>
    internal static unsafe aig* obm(aig* target, Node** _First, Node** _Last, Node** _End)
    {
        *(int*)target = (int)((nint)_First);
        *(int*)((nint)target + 4) = (int)((nint)_Last);
        *(int*)((nint)target + 8) = (int)((nint)_End);
        return target;
    }

    internal static unsafe double* tkp(double* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Placement form: returns the caller's address without allocating, so construction happens in
    /// storage the caller already owns.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, dp.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// The camera settings begin with a double at offset 0, which this getter and the setter below
    /// share.
    /// </summary>
    internal static unsafe double tkq(CameraSettings* settings)
    {
        return *(double*)settings;
    }

    internal static unsafe void tkr(CameraSettings* settings, double ratio)
    {
        *(double*)settings = ratio;
    }

    /// <summary>
    /// Reads the double at offset 8, and the next getter reads the double at offset 16. No setters
    /// for these are shown.
    /// </summary>
    internal static unsafe double tks(CameraSettings* settings)
    {
        return *(double*)((nint)settings + 8);
    }

    internal static unsafe double tku(CameraSettings* settings)
    {
        return *(double*)((nint)settings + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tkw(CameraSettings* settings)
    {
        // The enable flag is one byte at offset 24. Any nonzero byte reads as true, and the setter
        // below writes exactly 1 or 0.
        return *(sbyte*)((nint)settings + 24) != 0;
    }

    internal static unsafe void tkx(CameraSettings* settings, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
    {
        *(sbyte*)((nint)settings + 24) = (sbyte)(isEnabled ? 1 : 0);
    }

    /// <summary>
    /// Returns the address of the block at offset 28, not a copy, so writes through it change the
    /// settings.
    /// </summary>
    internal static unsafe abr* tky(CameraSettings* settings)
    {
        return (abr*)((nint)settings + 28);
    }

    internal static unsafe float tla(CameraSettings* settings)
    {
        // Float at offset 52, shared with the setter below.
        return *(float*)((nint)settings + 52);
    }

    internal static unsafe void tlb(CameraSettings* settings, float thickness)
    {
        *(float*)((nint)settings + 52) = thickness;
    }

    internal static unsafe StrokePattern tlc(CameraSettings* settings)
    {
        // Stored as an int at offset 56 and cast to the enum without a range check.
        return (StrokePattern)(*(int*)((nint)settings + 56));
    }

    internal static unsafe void tld(CameraSettings* settings, StrokePattern pattern)
    {
        *(int*)((nint)settings + 56) = (int)pattern;
    }

    /// <summary>
    /// The two rc blocks sit at offsets 60 and 76. Both getters return addresses into the settings,
    /// not copies.
    /// </summary>
    internal static unsafe rc* tle(CameraSettings* settings)
    {
        return (rc*)((nint)settings + 60);
    }

    internal static unsafe rc* tlg(CameraSettings* settings)
    {
        return (rc*)((nint)settings + 76);
    }

    /// <summary>
    /// The camera settings are embedded at offset 8 inside the view settings, so the returned
    /// pointer lives as long as the view settings do.
    /// </summary>
    internal static unsafe CameraSettings* tli(ViewSettings* settings)
    {
        return (CameraSettings*)((nint)settings + 8);
    }

    /// <summary>
    /// Clamps by pointer, returning the address of the value, min or max rather than a copy. The
    /// max test runs after the min test and wins when both hold. Example: value 5 in [0,3] returns
    /// max, -1 returns min, and 3 with min 4 and max 2 returns max (2). With NaN, both comparisons
    /// fail and the value's own pointer comes back.
    /// </summary>
    internal static unsafe double* tlj(double* _Val, double* _Min_val, double* _Max_val)
    {
        double* _First = (*_Val < *_Min_val) ? _Min_val : _Val;
        return (*_Max_val < *_Val) ? _Max_val : _First;
    }

    /// <summary>
    /// Same clamp as the one above. The comparison is plain less-than, and the predicate argument
    /// is not consulted.
    /// </summary>
    internal static unsafe double* tlk(double* _Val, double* _Min_val, double* _Max_val, mr _Pred)
    {
        double* _First = (*_Val < *_Min_val) ? _Min_val : _Val;
        return (*_Max_val < *_Val) ? _Max_val : _First;
    }

    /// <summary>
    /// Returns left &lt; right on the pointed-to doubles. The predicate pointer does not take part.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tll(mr* predicate, double* _Left, double* _Right)
    {
        return *_Left < *_Right;
    }

    /// <summary>
    /// Copies only the first 4 bytes from source to target and returns the target.
    /// </summary>
    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.ha.__l2.cox* tlm(nlohmann.json_abi_v3_11_3.ha.__l2.cox* target, nlohmann.json_abi_v3_11_3.ha.__l2.cox* source)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.gv.__l2.coy* tln(nlohmann.json_abi_v3_11_3.gv.__l2.coy* target, nlohmann.json_abi_v3_11_3.gv.__l2.coy* source)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    /// <summary>
    /// The lighting settings start with the block at offset 0, which is returned as its address.
    /// </summary>
    internal static unsafe qn* tlo(LightingSettings* settings)
    {
        return (qn*)settings;
    }

    /// <summary>
    /// The two aar blocks sit at offsets 12 and 24. Both getters return addresses into the
    /// settings.
    /// </summary>
    internal static unsafe aar* tlq(LightingSettings* settings)
    {
        return (aar*)((nint)settings + 12);
    }

    internal static unsafe aar* tls(LightingSettings* settings)
    {
        return (aar*)((nint)settings + 24);
    }

    /// <summary>
    /// Floats at offsets 36 and 40, read by value.
    /// </summary>
    internal static unsafe float tlu(LightingSettings* settings)
    {
        return *(float*)((nint)settings + 36);
    }

    internal static unsafe float tlw(LightingSettings* settings)
    {
        return *(float*)((nint)settings + 40);
    }

    /// <summary>
    /// The lighting settings are embedded at offset 104 inside the view settings.
    /// </summary>
    internal static unsafe LightingSettings* tly(ViewSettings* settings)
    {
        return (LightingSettings*)((nint)settings + 104);
    }

    /// <summary>
    /// Float clamp with the same ordering and tie rules as the double version. Widening both sides
    /// to double preserves every float comparison, so the result matches a direct float comparison.
    /// </summary>
    internal static unsafe float* tlz(float* _Val, float* _Min_val, float* _Max_val)
    {
        float* _First = ((double)(*_Val) < (double)(*_Min_val)) ? _Min_val : _Val;
        return ((double)(*_Max_val) < (double)(*_Val)) ? _Max_val : _First;
    }

    internal static unsafe float* tma(float* _Val, float* _Min_val, float* _Max_val, mr _Pred)
    {
        float* _First = ((double)(*_Val) < (double)(*_Min_val)) ? _Min_val : _Val;
        return ((double)(*_Max_val) < (double)(*_Val)) ? _Max_val : _First;
    }

    /// <summary>
    /// Returns left &lt; right after widening both floats to double. The predicate pointer does not
    /// take part.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tmb(mr* predicate, float* _Left, float* _Right)
    {
        return (double)(*_Left) < (double)(*_Right);
    }

    /// <summary>
    /// Initializes the fifteen 4-byte slots from offset 0 to 56 and returns the same pointer. Slots
    /// 16, 32, 40 and 52 get 1, slot 56 gets 25, and all the others get 0. The int slots at 20, 36
    /// and 48 are written as integer zero.
    /// </summary>
    internal static unsafe CameraState* tmc(CameraState* state)
    {
        *(float*)state = 0f;
        *(float*)((nint)state + 4) = 0f;
        *(float*)((nint)state + 8) = 0f;
        *(float*)((nint)state + 12) = 0f;
        *(float*)((nint)state + 16) = 1f;
        *(int*)((nint)state + 20) = 0;
        *(float*)((nint)state + 24) = 0f;
        *(float*)((nint)state + 28) = 0f;
        *(float*)((nint)state + 32) = 1f;
        *(int*)((nint)state + 36) = 0;
        *(float*)((nint)state + 40) = 1f;
        *(float*)((nint)state + 44) = 0f;
        *(int*)((nint)state + 48) = 0;
        *(float*)((nint)state + 52) = 1f;
        *(float*)((nint)state + 56) = 25f;
        return state;
    }

    /// <summary>
    /// Sets the byte at offset 64 to 1 before calling akem. The next method clears that same byte.
    /// </summary>
    internal static unsafe void tmd(CommandManager* manager)
    {
        *(sbyte*)((nint)manager + 64) = 1;
        akem(manager);
    }

    internal static unsafe void tme(CommandManager* manager)
    {
        *(sbyte*)((nint)manager + 64) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tmf(CommandManager* manager)
    {
        // True when the int at offset 40 is nonzero. The next method tests the int at offset 60
        // the same way.
        return *(int*)((nint)manager + 40) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tmg(CommandManager* manager)
    {
        return *(int*)((nint)manager + 60) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tmh(ajm* container)
    {
        // The arithmetic is on an int pointer, so adding 4 steps 16 bytes. This is the same
        // address the next method returns as a uint pointer, and the container reads as empty when
        // that value is zero.
        return *((int*)container + 4) == 0;
    }

    internal static unsafe uint* tmi(ajm* container)
    {
        return (uint*)((nint)container + 16);
    }

    internal static unsafe ajz* tmj(ajm* container)
    {
        // Reinterprets the container from offset 0, so the returned view aliases the container's
        // memory.
        return (ajz*)container;
    }

    internal static unsafe uint tmk(CommandSettings* settings)
    {
        // The value is a uint at offset 4. The setter below writes it through an int cast, which
        // keeps the same bits.
        return *(uint*)((nint)settings + 4);
    }

    internal static unsafe void tml(CommandSettings* settings, uint value)
    {
        *(int*)((nint)settings + 4) = (int)value;
    }

    internal static unsafe ImageFormat tmm(Image* image)
    {
        // The image format is at offset 0 and the pixel format at offset 4, each read directly as
        // its enum type.
        return *(ImageFormat*)image;
    }

    internal static unsafe ImagePixelFormat tmn(Image* image)
    {
        return *(ImagePixelFormat*)((nint)image + 4);
    }

    /// <summary>
    /// The ints at offsets 8 and 12 are read by the two getters starting here. The following getter
    /// reads a uint at offset 16.
    /// </summary>
    internal static unsafe int tmo(Image* image)
    {
        return *(int*)((nint)image + 8);
    }

    internal static unsafe int tmp(Image* image)
    {
        return *(int*)((nint)image + 12);
    }

    internal static unsafe uint tmq(Image* image)
    {
        return *(uint*)((nint)image + 16);
    }

    internal static unsafe byte* tmr(Image* image)
    {
        // Returns the pixel pointer stored at offset 20, not the address of that field. The
        // pointer is read at its full native width.
        return *(byte**)((nint)image + 20);
    }

    /// <summary>
    /// Zeroes eight 4-byte slots, covering 32 bytes from offset 0, which clears format, dimensions
    /// and the pixel pointer field, and returns the same image pointer.
    /// </summary>
    internal static unsafe Image* nbt(Image* image)
    {
        *(int*)image = 0;
        *(int*)((nint)image + 4) = 0;
        *(int*)((nint)image + 8) = 0;
        *(int*)((nint)image + 12) = 0;
        *(int*)((nint)image + 16) = 0;
        *(int*)((nint)image + 20) = 0;
        *(int*)((nint)image + 24) = 0;
        *(int*)((nint)image + 28) = 0;
        return image;
    }
}
