/*
 * Reads and writes fields of native section-settings, snapshot and snapshot-command structures at
 * fixed byte offsets, and supplies the small iterator, range and pointer-buffer helpers that work
 * on them. Each accessor adds a constant to the pointer it is given and reinterprets the memory
 * there, so every offset must match the native layout exactly. Restore-snapshot commands are
 * produced by loading the manager, snapshot and view from pointer-to-pointer arguments and passing
 * them to the external akql entry points, with or without an extra std.chrono.rl value. Several
 * helpers hand over contents by copying fields and then zeroing the source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// External unmanaged entry that receives the command location p0 with the manager, snapshot,
	/// view and a std.chrono.rl value, and returns a RestoreSnapshotCommand pointer; PreserveSig
	/// passes that return back unchanged, and SuppressUnmanagedCodeSecurity skips the runtime's
	/// security stack walk on each call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe viz.RestoreSnapshotCommand* akql(viz.RestoreSnapshotCommand* p0, viz.SnapshotManager* p1, viz.Snapshot* p2, viz.View* p3, std.chrono.rl p4);

	/// <summary>
	/// Overload without the std.chrono.rl argument; afqc and afqy call this one, and afqf and afra
	/// call the other.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe viz.RestoreSnapshotCommand* akql(viz.RestoreSnapshotCommand* p0, viz.SnapshotManager* p1, viz.Snapshot* p2, viz.View* p3);

	/// <summary>
	/// The enum is stored as a 32-bit int at offset 40, so afks's field begins right after it at
	/// 44.
	/// </summary>
	internal unsafe static void afkr(viz.SectionSettings* a, viz.StrokePattern value)
	{
		*(int*)((IntPtr)a + 40) = (int)value;
	}

	/// <summary>
	/// The four viz.rc fields returned by afks, afku, afkw and afky lie 16 bytes apart (44, 60, 76,
	/// 92), the same span kzx fills with four floats; each method returns an address into the
	/// structure, not a copy.
	/// </summary>
	internal unsafe static viz.rc* afks(viz.SectionSettings* a)
	{
		return (viz.rc*)((IntPtr)a + 44);
	}

	internal unsafe static viz.rc* afku(viz.SectionSettings* a)
	{
		return (viz.rc*)((IntPtr)a + 60);
	}

	internal unsafe static viz.rc* afkw(viz.SectionSettings* a)
	{
		return (viz.rc*)((IntPtr)a + 76);
	}

	internal unsafe static viz.rc* afky(viz.SectionSettings* a)
	{
		// 92 + 16 = 108, where the flag byte read by afla begins.
		return (viz.rc*)((IntPtr)a + 92);
	}

	/// <summary>
	/// Only one byte is read, and any nonzero value counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afla(viz.SectionSettings* a)
	{
		return *(byte*)((IntPtr)a + 108) != 0;
	}

	/// <summary>
	/// Writes through a bool pointer, so the byte at 108 becomes 1 or 0 and afla reads it back
	/// correctly.
	/// </summary>
	internal unsafe static void aflb(viz.SectionSettings* a, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((IntPtr)a + 108) = value;
	}

	/// <summary>
	/// Reads the single byte at 109, right after the flag at 108, and casts it to the enum.
	/// </summary>
	internal unsafe static viz.SectionCapColorMode aflc(viz.SectionSettings* a)
	{
		return (viz.SectionCapColorMode)(*(byte*)((IntPtr)a + 109));
	}

	internal unsafe static void afld(viz.SectionSettings* a, viz.SectionCapColorMode value)
	{
		*(viz.SectionCapColorMode*)((IntPtr)a + 109) = value;
	}

	/// <summary>
	/// Returns the address of the viz.aar field at 112.
	/// </summary>
	internal unsafe static viz.aar* afle(viz.SectionSettings* a)
	{
		return (viz.aar*)((IntPtr)a + 112);
	}

	/// <summary>
	/// The byte pair at 124 and 125 repeats the layout of 108 and 109: a flag followed by a cap
	/// color mode.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aflg(viz.SectionSettings* a)
	{
		return *(byte*)((IntPtr)a + 124) != 0;
	}

	internal unsafe static void aflh(viz.SectionSettings* a, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((IntPtr)a + 124) = value;
	}

	internal unsafe static viz.SectionCapColorMode afli(viz.SectionSettings* a)
	{
		return (viz.SectionCapColorMode)(*(byte*)((IntPtr)a + 125));
	}

	internal unsafe static void aflj(viz.SectionSettings* a, viz.SectionCapColorMode value)
	{
		*(viz.SectionCapColorMode*)((IntPtr)a + 125) = value;
	}

	/// <summary>
	/// One more viz.rc field at 128; the float read by aflm begins 16 bytes later, at 144.
	/// </summary>
	internal unsafe static viz.rc* aflk(viz.SectionSettings* a)
	{
		return (viz.rc*)((IntPtr)a + 128);
	}

	internal unsafe static float aflm(viz.SectionSettings* a)
	{
		return *(float*)((IntPtr)a + 144);
	}

	internal unsafe static void afln(viz.SectionSettings* a, float value)
	{
		*(float*)((IntPtr)a + 144) = value;
	}

	/// <summary>
	/// The display mode is read as a single byte at 148.
	/// </summary>
	internal unsafe static viz.SectionManipulatorDisplayMode aflo(viz.SectionSettings* a)
	{
		return (viz.SectionManipulatorDisplayMode)(*(byte*)((IntPtr)a + 148));
	}

	internal unsafe static void aflp(viz.SectionSettings* a, viz.SectionManipulatorDisplayMode value)
	{
		*(viz.SectionManipulatorDisplayMode*)((IntPtr)a + 148) = value;
	}

	/// <summary>
	/// The manager pointer is stored at offset 4 of the snapshot; offset 0 is never accessed here.
	/// </summary>
	internal unsafe static viz.SnapshotManager* aflq(viz.Snapshot* a)
	{
		return *(viz.SnapshotManager**)((IntPtr)a + 4);
	}

	/// <summary>
	/// The int at 8 is reinterpreted as uint, so a stored -1 is returned as 4294967295.
	/// </summary>
	internal unsafe static uint aflr(viz.Snapshot* a)
	{
		return (uint)(*(int*)((IntPtr)a + 8));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afls(viz.Snapshot* a)
	{
		return *(byte*)((IntPtr)a + 12) != 0;
	}

	/// <summary>
	/// The camera state is embedded at offset 16 and returned by address, so writes through the
	/// result change the snapshot.
	/// </summary>
	internal unsafe static viz.CameraState* aflt(viz.Snapshot* a)
	{
		return (viz.CameraState*)((IntPtr)a + 16);
	}

	/// <summary>
	/// aflu, aflw and afly return std.abl fields at 76, 100 and 124, which are 24 bytes apart;
	/// afma's std.bok field follows at 148.
	/// </summary>
	internal unsafe static std.abl* aflu(viz.Snapshot* a)
	{
		return (std.abl*)((IntPtr)a + 76);
	}

	internal unsafe static std.abl* aflw(viz.Snapshot* a)
	{
		return (std.abl*)((IntPtr)a + 100);
	}

	internal unsafe static std.abl* afly(viz.Snapshot* a)
	{
		return (std.abl*)((IntPtr)a + 124);
	}

	internal unsafe static std.bok* afma(viz.Snapshot* a)
	{
		return (std.bok*)((IntPtr)a + 148);
	}

	/// <summary>
	/// Returns a unchanged; _Pred is not read.
	/// </summary>
	internal unsafe static std.ranges.bno* afmc(std.ranges.bno* a, viz.lj.__l2.bml* _Pred)
	{
		return a;
	}

	/// <summary>
	/// Copies the first int of _Val into a; afme copies the int at offset 4 instead, and afoi and
	/// afoh do the same with the arguments swapped.
	/// </summary>
	internal unsafe static std.bmn* afmd(std.bmn* a, std.bnp* _Val)
	{
		*(int*)a = *(int*)_Val;
		return a;
	}

	internal unsafe static std.bmn* afme(std.bmn* a, std.bnp* _Val)
	{
		*(int*)a = *(int*)((IntPtr)_Val + 4);
		return a;
	}

	internal unsafe static std.ranges.bnr* afmm(std.ranges.bnr* a, viz.lj.__l2.bmo* _Fun)
	{
		return a;
	}

	/// <summary>
	/// afod fills the iterator a from _Val, and a is then returned for chaining.
	/// </summary>
	internal unsafe static std.ranges.bmp._Iterator* afmn(std.ranges.bmp._Iterator* a, std.ranges.bmp* _Val)
	{
		afod(_Val, a);
		return a;
	}

	/// <summary>
	/// The first parameter is ignored; the result is the Sketch pointer stored at the start of the
	/// element, as in afnm, afoj and afok.
	/// </summary>
	internal unsafe static viz.Sketch* afmr(viz.lj.__l2.bmo* a, std.bnq* sketch)
	{
		return *(viz.Sketch**)sketch;
	}

	/// <summary>
	/// _Self is reinterpreted as bmo and passed to afms as a copy; the std.pe tag is not read.
	/// </summary>
	internal unsafe static std.ranges.bns* afmt(std.ranges.bns* a, std.ranges.bnr* _Self, std.ranges.bmp* _Arg, std.pe __unnamed002)
	{
		afms(a, _Arg, *(viz.lj.__l2.bmo*)_Self);
		return a;
	}

	internal unsafe static std.ranges.bns* afmu(std.ranges.bnr* a, std.ranges.bns* b, std.ranges.bmp* _Arg)
	{
		afms(b, _Arg, *(viz.lj.__l2.bmo*)a);
		return b;
	}

	/// <summary>
	/// Swaps the operands before forwarding, so __l becomes the range argument and __r the function
	/// holder passed to afmu.
	/// </summary>
	internal unsafe static std.ranges.bns* afmv(std.ranges.bns* a, std.ranges.bmp* __l, std.ranges.bnr* __r)
	{
		afmu(__r, a, __l);
		return a;
	}

	/// <summary>
	/// Sets all four floats to 1; kzx does the same for a viz.rc.
	/// </summary>
	internal unsafe static viz.BackgroundColorItem* afmw(viz.BackgroundColorItem* a)
	{
		*(float*)a = 1f;
		*(float*)((IntPtr)a + 4) = 1f;
		*(float*)((IntPtr)a + 8) = 1f;
		*(float*)((IntPtr)a + 12) = 1f;
		return a;
	}

	internal unsafe static viz.rc* kzx(viz.rc* a)
	{
		*(float*)a = 1f;
		*(float*)((IntPtr)a + 4) = 1f;
		*(float*)((IntPtr)a + 8) = 1f;
		*(float*)((IntPtr)a + 12) = 1f;
		return a;
	}

	/// <summary>
	/// Fills 28 bytes: four zero floats, a zero int at 16, the float 1 at 20 and a zero float at
	/// 24.
	/// </summary>
	internal unsafe static viz.ViewBorderBlur* afmx(viz.ViewBorderBlur* a)
	{
		*(float*)a = 0f;
		*(float*)((IntPtr)a + 4) = 0f;
		*(float*)((IntPtr)a + 8) = 0f;
		*(float*)((IntPtr)a + 12) = 0f;
		*(int*)((IntPtr)a + 16) = 0;
		*(float*)((IntPtr)a + 20) = 1f;
		*(float*)((IntPtr)a + 24) = 0f;
		return a;
	}

	/// <summary>
	/// Zeroes six floats, 24 bytes in total.
	/// </summary>
	internal unsafe static viz.ViewBorderVignette* afmy(viz.ViewBorderVignette* a)
	{
		*(float*)a = 0f;
		*(float*)((IntPtr)a + 4) = 0f;
		*(float*)((IntPtr)a + 8) = 0f;
		*(float*)((IntPtr)a + 12) = 0f;
		*(float*)((IntPtr)a + 16) = 0f;
		*(float*)((IntPtr)a + 20) = 0f;
		return a;
	}

	/// <summary>
	/// Returns its argument unchanged, like the other one-argument pass-through helpers below.
	/// </summary>
	internal unsafe static viz.lj.__l2.bml* afnb(viz.lj.__l2.bml* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bno* afnc(std.ranges.bno* a, viz.lj.__l2.bml* b)
	{
		return a;
	}

	/// <summary>
	/// Stores the address of _Other in a's first slot, so a refers to _Other and does not copy it.
	/// </summary>
	internal unsafe static std.ranges.bmm* afnd(std.ranges.bmm* a, std.bnp* _Other)
	{
		*(IntPtr*)a = (IntPtr)(void*)_Other;
		return a;
	}

	internal unsafe static std.bnp* afne(std.bnp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bno* afnf(std.ranges.bno* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bno* afng(std.ranges.bno* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reinterprets the tuple's address as a bml pointer without any offset.
	/// </summary>
	internal unsafe static viz.lj.__l2.bml* afnh(std.bol* _Tuple)
	{
		return (viz.lj.__l2.bml*)(void*)_Tuple;
	}

	internal unsafe static viz.lj.__l2.bmo* afni(viz.lj.__l2.bmo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bnr* afnj(std.ranges.bnr* a, viz.lj.__l2.bmo* b)
	{
		return a;
	}

	internal unsafe static viz.lj.__l2.bmo* afnk(viz.lj.__l2.bmo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bmp* afnl(std.ranges.bmp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.Sketch* afnm(viz.lj.__l2.bmo* _Obj, std.bnq* _Arg1)
	{
		return *(viz.Sketch**)_Arg1;
	}

	internal unsafe static std.ranges.bnr* afnn(std.ranges.bnr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bnr* afno(std.ranges.bnr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.lj.__l2.bmo* afnp(std.bom* _Tuple)
	{
		return (viz.lj.__l2.bmo*)(void*)_Tuple;
	}

	/// <summary>
	/// Passes the same address on to afps, reinterpreted as std.gps.
	/// </summary>
	internal unsafe static void afnt(std.gpo* a)
	{
		afps((std.gps*)a);
	}

	/// <summary>
	/// Positions are equal when the first pointer-sized fields match; the other mtc overloads
	/// compare the same way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool mtc(std.ranges.bns.gpm* _Left, std.ranges.bns.gpm* _Right)
	{
		return *(IntPtr*)_Left == *(IntPtr*)_Right;
	}

	/// <summary>
	/// The range iterator is advanced by treating it as a bmp._Iterator and calling afnz.
	/// </summary>
	internal unsafe static std.ranges.bns.gpm* afnu(std.ranges.bns.gpm* a)
	{
		afnz((std.ranges.bmp._Iterator*)a);
		return a;
	}

	internal unsafe static viz.lj.__l2.bmo* afnw(std.ranges.bqc* a)
	{
		return (viz.lj.__l2.bmo*)(void*)a;
	}

	/// <summary>
	/// Returns the std.bnq pointer held in the iterator's first slot.
	/// </summary>
	internal unsafe static std.bnq* afoa(std.ranges.bmp._Iterator* a)
	{
		return *(std.bnq**)a;
	}

	/// <summary>
	/// Moves the int and leaves -1 in _Other, the value afoe reports as false; if _Other holds 3, a
	/// gets 3 and _Other becomes -1.
	/// </summary>
	internal unsafe static std.ranges.bpb* afoc(std.ranges.bpb* a, std.ranges.bpb* _Other)
	{
		int cached = *(int*)_Other;
		*(int*)_Other = -1;
		*(int*)a = cached;
		return a;
	}

	/// <summary>
	/// True for every value of 0 or more, so 0 counts as present and only negatives are false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afoe(std.ranges.bpb* a)
	{
		bool result;
		if (*(int*)a >= 0)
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
	/// Sets the -1 marker that afoe reports as false.
	/// </summary>
	internal unsafe static std.ranges.bpb* afoc(std.ranges.bpb* a)
	{
		*(int*)a = -1;
		return a;
	}

	internal unsafe static std.bmn* afoh(std.bnp* a, std.bmn* b)
	{
		*(int*)b = *(int*)((IntPtr)a + 4);
		return b;
	}

	internal unsafe static std.bmn* afoi(std.bnp* a, std.bmn* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal unsafe static viz.Sketch* afoj(std.bnq* a)
	{
		return *(viz.Sketch**)a;
	}

	internal unsafe static viz.Sketch* afok(std.bnq* a)
	{
		return *(viz.Sketch**)a;
	}

	/// <summary>
	/// Zeroes both ints; afom does the same for std.gps.
	/// </summary>
	internal unsafe static std.gpo* afol(std.gpo* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.gps* afom(std.gps* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.bol* afon(std.bol* a, viz.lj.__l2.bml* _This_arg)
	{
		return a;
	}

	internal unsafe static std.bnp* afoo(std.bnp* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bom* afop(std.bom* a, viz.lj.__l2.bmo* _This_arg)
	{
		return a;
	}

	internal unsafe static viz.SnapshotManager** afoq(viz.SnapshotManager** _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.RestoreSnapshotCommand* afos(viz.RestoreSnapshotCommand* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ranges.bmm* afow(std.ranges.bmm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bmp._Iterator* afox(std.ranges.bmp._Iterator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bns* afoy(std.ranges.bns* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ranges.bmp* afoz(std.ranges.bmp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bqc* afpa(std.ranges.bqc* a, std.in_place_t __unnamed000, viz.lj.__l2.bmo* b)
	{
		return a;
	}

	internal unsafe static std.bmn* afpb(std.bmn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.bnj* afpc(std.bnj* a, viz.lj.__l2.bml* _Val)
	{
		*(void**)a = (void*)_Val;
		return a;
	}

	internal unsafe static std.bnq* afpe(std.bmn* _It)
	{
		return *(std.bnq**)_It;
	}

	internal unsafe static std.bnq* afpf(std.bmn* _Se)
	{
		return *(std.bnq**)_Se;
	}

	internal unsafe static std.ranges.bmp* afph(std.ranges.bmp* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bnq* afpj(std.bmn* _It)
	{
		return *(std.bnq**)_It;
	}

	internal unsafe static std.bnq* afpk(std.bmn* _Se)
	{
		return *(std.bnq**)_Se;
	}

	internal unsafe static viz.lj.__l2.bml* afpm(viz.lj.__l2.bml* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bqd* afpn(std.ranges.bqd* a, std.in_place_t __unnamed000, viz.lj.__l2.bml* b)
	{
		return a;
	}

	internal unsafe static std.bqe* afpo(std.bqe* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Takes over both ints from _Right and then zeroes _Right, so only a holds the pair
	/// afterwards; afqn performs the same transfer for std.gps without returning a value.
	/// </summary>
	internal unsafe static std.gpo* afol(std.gpo* a, std.gpo* _Right)
	{
		*(int*)((IntPtr)a + 4) = 0;
		*(int*)a = *(int*)_Right;
		*(int*)((IntPtr)a + 4) = *(int*)((IntPtr)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((IntPtr)_Right + 4) = 0;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool mtc(std.ranges.bmp._Iterator* _Left, std.ranges.bmp._Iterator* _Right)
	{
		return *(IntPtr*)_Left == *(IntPtr*)_Right;
	}

	internal unsafe static viz.lj.__l2.bml* afpt(std.ranges.bqd* a)
	{
		return (viz.lj.__l2.bml*)(void*)a;
	}

	/// <summary>
	/// Advances the stored address by one 4-byte slot, for example from 1000 to 1004.
	/// </summary>
	internal unsafe static std.bmn* afpw(std.bmn* a)
	{
		*(int*)a = *(int*)a + 4;
		return a;
	}

	internal unsafe static std.bnq* afpx(std.bmn* a)
	{
		return *(std.bnq**)a;
	}

	/// <summary>
	/// Stores _Parg as the iterator position; _Pvector is not read.
	/// </summary>
	internal unsafe static std.bmn* afpy(std.bmn* a, std.bnq* _Parg, std._Container_base0* _Pvector)
	{
		*(IntPtr*)(void*)a = (IntPtr)(void*)_Parg;
		return a;
	}

	internal unsafe static std.bol* afqa(std.bol* a, std._Exact_args_t __unnamed000, viz.lj.__l2.bml* _This_arg)
	{
		return a;
	}

	internal unsafe static std.bom* afqb(std.bom* a, std._Exact_args_t __unnamed000, viz.lj.__l2.bmo* _This_arg)
	{
		return a;
	}

	/// <summary>
	/// Loads manager, snapshot and view through their pointer-to-pointer arguments and calls akql,
	/// discarding its result; afqf is the same with the std.chrono.rl value added.
	/// </summary>
	internal unsafe static void afqc(viz.RestoreSnapshotCommand* _Obj, viz.SnapshotManager** a, viz.Snapshot** b, viz.View** c)
	{
		Module1.akql(_Obj, *a, *b, *c);
	}

	internal unsafe static void afqf(viz.RestoreSnapshotCommand* _Obj, viz.SnapshotManager** a, viz.Snapshot** b, viz.View** c, std.chrono.rl* d)
	{
		Module1.akql(_Obj, *a, *b, *c, *d);
	}

	internal unsafe static std.bnj* afqg(std.bnj* a, viz.lj.__l2.bml* _Val)
	{
		*(void**)a = (void*)_Val;
		return a;
	}

	internal unsafe static void afqh(std.bmn* _First, std.bmn* _Last)
	{
	}

	internal unsafe static std.bnq** afqj(std.bnq** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the raw pointer held in _UIt into _It.
	/// </summary>
	internal unsafe static void afqk(std.bmn* _It, std.bnq** _UIt)
	{
		*(IntPtr*)(void*)_It = *(IntPtr*)(void*)_UIt;
	}

	internal unsafe static std.gpo* afqm(std.gpo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void afqn(std.gps* a, std.gps* _Right)
	{
		*(int*)a = *(int*)_Right;
		*(int*)((IntPtr)a + 4) = *(int*)((IntPtr)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((IntPtr)_Right + 4) = 0;
	}

	internal unsafe static std.bnq* afqp(std.bmn* a)
	{
		return *(std.bnq**)a;
	}

	/// <summary>
	/// Compares the two stored pointers for equality.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afqq(std.bmn* a, std.bmn* _Right)
	{
		return *(IntPtr*)a == *(IntPtr*)_Right;
	}

	/// <summary>
	/// Subtraction binds tighter than the shift, so the byte distance is divided by 4 to give a
	/// slot count; 1016 - 1000 = 16 gives 4.
	/// </summary>
	internal unsafe static int afqr(std.bmn* a, std.bmn* _Right)
	{
		return *(int*)a - *(int*)_Right >> 2;
	}

	internal unsafe static std.bnq* afqt(std.identity* _Obj, std.bnq* _Arg1)
	{
		return _Arg1;
	}

	internal unsafe static std.bqr* afqw(std.bqr* a, viz.lj.__l2.bml* _Arg)
	{
		return a;
	}

	internal unsafe static std.bqs* afqx(std.bqs* a, viz.lj.__l2.bmo* _Arg)
	{
		return a;
	}

	/// <summary>
	/// Reads the three pointers before the call and returns whatever akql returns for _Location;
	/// afra adds the std.chrono.rl value.
	/// </summary>
	internal unsafe static viz.RestoreSnapshotCommand* afqy(viz.RestoreSnapshotCommand* _Location, viz.SnapshotManager** a, viz.Snapshot** b, viz.View** c)
	{
		viz.View* view = *c;
		viz.Snapshot* snapshot = *b;
		viz.SnapshotManager* manager = *a;
		return Module1.akql(_Location, manager, snapshot, view);
	}

	internal unsafe static viz.RestoreSnapshotCommand* afra(viz.RestoreSnapshotCommand* _Location, viz.SnapshotManager** a, viz.Snapshot** b, viz.View** c, std.chrono.rl* d)
	{
		viz.View* view = *c;
		viz.Snapshot* snapshot = *b;
		viz.SnapshotManager* manager = *a;
		return Module1.akql(_Location, manager, snapshot, view, *d);
	}

	internal unsafe static viz.lj.__l2.bml* afrb(viz.lj.__l2.bml* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bnq** afrc(std.bnq** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.bnq* afrd(std.bnq* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void afre(std.bmn* a, std.bnq* _It)
	{
		*(IntPtr*)(void*)a = (IntPtr)(void*)_It;
	}

	internal unsafe static void afrf(std.bmn* a, std.bmn* _Right)
	{
	}

	/// <summary>
	/// Moves the position by _Off 4-byte slots: _Off = 3 adds 12, and a negative offset moves
	/// backwards.
	/// </summary>
	internal unsafe static std.bmn* afrg(std.bmn* a, int _Off)
	{
		*(int*)a = *(int*)a + (_Off << 2);
		return a;
	}

	internal unsafe static std.bnq* afrh(std.identity* a, std.bnq* _Left)
	{
		return _Left;
	}

	internal unsafe static std.bnq* afrk(std.bnq* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void afrl(std.bmn* a, int _Off)
	{
	}

	internal unsafe static std.bnq* afrn(std.bnq* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Placement form that returns _Where as given; the size argument is ignored and nothing is
	/// allocated.
	/// </summary>
	internal unsafe static void* @new(uint __unnamed000, void* _Where, gg.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// The created snapshot pointer is stored at offset 92 of a CreateSnapshotCommand; afrp reads
	/// it from offset 120 of a CloneSnapshotCommand.
	/// </summary>
	internal unsafe static viz.Snapshot* afro(viz.CreateSnapshotCommand* a)
	{
		return *(viz.Snapshot**)((IntPtr)a + 92);
	}

	internal unsafe static viz.Snapshot* afrp(viz.CloneSnapshotCommand* a)
	{
		return *(viz.Snapshot**)((IntPtr)a + 120);
	}

	internal unsafe static std.ranges.bnw* afrr(std.ranges.bnw* a, viz.ll.__l2.bmx* _Pred)
	{
		return a;
	}

	internal unsafe static std.bmz* afrt(std.bmz* a, std.bnx* _Val)
	{
		*(int*)a = *(int*)_Val;
		return a;
	}

	/// <summary>
	/// Unlike afmt, _Self is passed to afrx as a pointer, not as a copy.
	/// </summary>
	internal unsafe static std.ranges.bnz* afry(std.ranges.bnz* a, std.ranges.bnw* _Self, std.bnx* _Arg, std.pe __unnamed002)
	{
		afrx(a, _Arg, (viz.ll.__l2.bmx*)_Self);
		return a;
	}

	internal unsafe static std.ranges.bnz* afrz(std.ranges.bnw* a, std.ranges.bnz* b, std.bnx* _Arg)
	{
		afrx(b, _Arg, (viz.ll.__l2.bmx*)a);
		return b;
	}

	/// <summary>
	/// Forwards straight to afrx with __l as the argument and __r as the predicate holder.
	/// </summary>
	internal unsafe static std.ranges.bnz* afsa(std.ranges.bnz* a, std.bnx* __l, std.ranges.bnw* __r)
	{
		afrx(a, __l, (viz.ll.__l2.bmx*)__r);
		return a;
	}

	internal unsafe static std.ranges.bob* afsb(std.ranges.bob* a, viz.ll.__l2.bna* _Fun)
	{
		return a;
	}

	/// <summary>
	/// afuc fills the iterator a from _Val, and a is then returned.
	/// </summary>
	internal unsafe static std.ranges.bnz._Iterator* afsc(std.ranges.bnz._Iterator* a, std.ranges.bnz* _Val)
	{
		afuc(_Val, a);
		return a;
	}

	/// <summary>
	/// Clears the first int; the overload with pointer and tag stores pointer there and does not
	/// read tag.
	/// </summary>
	internal unsafe static std.bmz* afse(std.bmz* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static std.bnd* afsf(std.bnd* a)
	{
		*(int*)a = 0;
		return a;
	}

	/// <summary>
	/// Returns the Snapshot pointer held at the start of the std.bny element; the first parameter
	/// is not read.
	/// </summary>
	internal unsafe static viz.Snapshot* afsi(viz.ll.__l2.bna* a, std.bny* snapshot)
	{
		return *(viz.Snapshot**)snapshot;
	}

	/// <summary>
	/// Passes a copy of the bna object at _Self to afsj.
	/// </summary>
	internal unsafe static std.ranges.boc* afsk(std.ranges.boc* a, std.ranges.bob* _Self, std.ranges.bnz* _Arg, std.pe __unnamed002)
	{
		afsj(a, _Arg, *(viz.ll.__l2.bna*)_Self);
		return a;
	}

	internal unsafe static std.ranges.boc* afsl(std.ranges.bob* a, std.ranges.boc* b, std.ranges.bnz* _Arg)
	{
		afsj(b, _Arg, *(viz.ll.__l2.bna*)a);
		return b;
	}

	internal unsafe static std.ranges.boc* afsm(std.ranges.boc* a, std.ranges.bnz* __l, std.ranges.bob* __r)
	{
		afsl(__r, a, __l);
		return a;
	}

	/// <summary>
	/// Forwards to afxt after reinterpreting as std.gqd; afuk calls afxt directly.
	/// </summary>
	internal unsafe static void afsn(std.gpy* a)
	{
		afxt((std.gqd*)a);
	}

	internal unsafe static viz.ll.__l2.bmx* afsr(viz.ll.__l2.bmx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bnw* afss(std.ranges.bnw* a, viz.ll.__l2.bmx* b)
	{
		return a;
	}

	internal unsafe static std.ranges.bmy* afst(std.ranges.bmy* a, std.bnx* _Other)
	{
		*(IntPtr*)a = (IntPtr)(void*)_Other;
		return a;
	}

	internal unsafe static std.bnx* afsu(std.bnx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.Snapshot* afsv(std.bny* a)
	{
		return *(viz.Snapshot**)a;
	}

	internal unsafe static std.ranges.bnw* afsw(std.ranges.bnw* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bnw* afsx(std.ranges.bnw* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.ll.__l2.bmx* afsy(std.bop* _Tuple)
	{
		return (viz.ll.__l2.bmx*)(void*)_Tuple;
	}

	internal unsafe static viz.ll.__l2.bna* afsz(viz.ll.__l2.bna* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bob* afta(std.ranges.bob* a, viz.ll.__l2.bna* b)
	{
		return a;
	}

	internal unsafe static viz.ll.__l2.bna* aftb(viz.ll.__l2.bna* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bnz* aftc(std.ranges.bnz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.Snapshot* aftd(viz.ll.__l2.bna* _Obj, std.bny* _Arg1)
	{
		return *(viz.Snapshot**)_Arg1;
	}

	internal unsafe static std.ranges.bob* afte(std.ranges.bob* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.bob* aftf(std.ranges.bob* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.ll.__l2.bna* aftg(std.boq* _Tuple)
	{
		return (viz.ll.__l2.bna*)(void*)_Tuple;
	}

	/// <summary>
	/// Returns the command pointer held in the first slot; afto does the same for the clone
	/// command.
	/// </summary>
	internal unsafe static viz.CreateSnapshotCommand* aftj(std.gqa* a)
	{
		return *(viz.CreateSnapshotCommand**)a;
	}

	internal unsafe static viz.CloneSnapshotCommand* afto(std.gqc* a)
	{
		return *(viz.CloneSnapshotCommand**)a;
	}

	/// <summary>
	/// aftq, aftr and afts forward to afxi, afxk and afxl, each after reinterpreting the pointer
	/// type.
	/// </summary>
	internal unsafe static void aftq(std.gqc* a)
	{
		afxi((std.gqj*)a);
	}

	internal unsafe static void aftr(std.gqb* a)
	{
		afxk((std.gqi*)a);
	}

	internal unsafe static void afts(std.gqa* a)
	{
		afxl((std.gqh*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool mtc(std.ranges.boc.gpw* _Left, std.ranges.boc.gpw* _Right)
	{
		return *(IntPtr*)_Left == *(IntPtr*)_Right;
	}

	internal unsafe static std.ranges.boc.gpw* aftt(std.ranges.boc.gpw* a)
	{
		afty((std.ranges.bnz._Iterator*)a);
		return a;
	}

	internal unsafe static viz.ll.__l2.bna* aftv(std.ranges.bpy* a)
	{
		return (viz.ll.__l2.bna*)(void*)a;
	}

	/// <summary>
	/// Loads the pointer held in the iterator and returns the address 8 bytes past it; a stored
	/// 2000 gives 2008.
	/// </summary>
	internal unsafe static std.bny* aftz(std.ranges.bnz._Iterator* a)
	{
		return (std.bny*)((IntPtr)(*(std.bny**)a) + 8);
	}

	/// <summary>
	/// Reads the byte at offset 4; any nonzero value counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afud(std.ranges.box* a)
	{
		return *(byte*)((IntPtr)a + 4) != 0;
	}

	internal unsafe static viz.Snapshot* afug(std.boy* a)
	{
		return *(viz.Snapshot**)a;
	}

	internal unsafe static std.bnk* afuh(std.bnk* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static std.bmz* afui(std.bnx* a, std.bmz* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal unsafe static void afuk(std.gqd* a)
	{
		afxt(a);
	}

	/// <summary>
	/// The buffer's first pointer is at 0, last at 4 and end at 8; the count is (last - first) / 4,
	/// so first 1000 and last 1012 give 3, and a zeroed buffer gives 0.
	/// </summary>
	internal unsafe static uint afun(std.bnf* a)
	{
		return (uint)(*(int*)((IntPtr)a + 4) - *(int*)a >> 2);
	}

	/// <summary>
	/// Returns the last pointer at offset 4; afup returns the first pointer at offset 0.
	/// </summary>
	internal unsafe static viz.Snapshot** afuo(std.bnf* a)
	{
		return *(viz.Snapshot***)((IntPtr)a + 4);
	}

	internal unsafe static viz.Snapshot** afup(std.bnf* a)
	{
		return *(viz.Snapshot***)a;
	}

	/// <summary>
	/// When last differs from end there is spare room and afyw is called; when they are equal, afyx
	/// receives the current last pointer as the position.
	/// </summary>
	internal unsafe static void afuq(std.bnf* a, viz.Snapshot** _Val)
	{
		if (*(int*)((IntPtr)a + 4) != *(int*)((IntPtr)a + 8))
		{
			afyw(a, _Val);
		}
		else
		{
			afyx(a, *(int*)((IntPtr)a + 4), _Val);
		}
	}

	/// <summary>
	/// Does nothing when first is zero; otherwise it passes first and the capacity in bytes, for
	/// example end 1040 minus first 1000 giving 40, to kzo, then zeroes all three pointers so a
	/// repeated call does nothing.
	/// </summary>
	internal unsafe static void afur(std.bnf* a)
	{
		if (*(int*)a != 0)
		{
			kzo((void*)*(int*)a, (uint)(*(int*)((IntPtr)a + 8) - *(int*)a >> 2 << 2));
			*(int*)a = 0;
			*(int*)((IntPtr)a + 4) = 0;
			*(int*)((IntPtr)a + 8) = 0;
		}
	}

	/// <summary>
	/// Takes over _Right's end, last and first pointers, zeroing each in _Right as it is read, so
	/// _Right is left as an empty buffer.
	/// </summary>
	internal unsafe static std.bnf* afus(std.bnf* a, std.bnf* _Right)
	{
		viz.Snapshot** end = *(viz.Snapshot***)((IntPtr)_Right + 8);
		*(int*)((IntPtr)_Right + 8) = 0;
		viz.Snapshot** last = *(viz.Snapshot***)((IntPtr)_Right + 4);
		*(int*)((IntPtr)_Right + 4) = 0;
		viz.Snapshot** first = *(viz.Snapshot***)_Right;
		*(int*)_Right = 0;
		*(viz.Snapshot***)a = first;
		*(viz.Snapshot***)((IntPtr)a + 4) = last;
		*(viz.Snapshot***)((IntPtr)a + 8) = end;
		return a;
	}

	/// <summary>
	/// Zeroes all three pointers, the empty state for which afun reports 0 and afur does nothing.
	/// </summary>
	internal unsafe static std.bnf* afus(std.bnf* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		*(int*)((IntPtr)a + 8) = 0;
		return a;
	}

	/// <summary>
	/// Writes the constant 5 into b; a is not read.
	/// </summary>
	internal unsafe static viz.gqg* afut(viz.gqg* a, viz.gqg* b)
	{
		*(int*)b = 5;
		return b;
	}

	/// <summary>
	/// Returns true only when the two stored ints differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afuv(viz.gqg* a, viz.gqg* i)
	{
		bool result;
		if (*(int*)a == *(int*)i)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Reinterprets the stored int directly as the event type.
	/// </summary>
	internal unsafe static viz.SnapshotEventType afuw(viz.gqg* a)
	{
		return (viz.SnapshotEventType)(*(int*)a);
	}

	internal unsafe static viz.gqg* afuy(viz.gqg* a)
	{
		*(int*)a = 0;
		return a;
	}

	/// <summary>
	/// afuz, afva, afvb, afvc, afvd and afve each zero two consecutive ints in their structure.
	/// </summary>
	internal unsafe static std.gqa* afuz(std.gqa* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.gqh* afva(std.gqh* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.bmz* afse(std.bmz* a, std.bpm* pointer, std.bpn* tag)
	{
		*(IntPtr*)a = (IntPtr)(void*)pointer;
		return a;
	}

	internal unsafe static std.gqb* afvb(std.gqb* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.gqi* afvc(std.gqi* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.gqc* afvd(std.gqc* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.gqj* afve(std.gqj* a)
	{
		*(int*)a = 0;
		*(int*)((IntPtr)a + 4) = 0;
		return a;
	}

	internal unsafe static std.bnd* afsf(std.bnd* a, std.bpm* pointer, std.bpn* tag)
	{
		*(IntPtr*)a = (IntPtr)(void*)pointer;
		return a;
	}

	/// <summary>
	/// Returns a unchanged; _This_arg is not read.
	/// </summary>
	internal unsafe static std.bop* afvf(std.bop* a, viz.ll.__l2.bmx* _This_arg)
	{
		return a;
	}

	internal unsafe static std.bnx* afvg(std.bnx* _Val)
	{
		return _Val;
	}

	internal unsafe static std.boq* afvh(std.boq* a, viz.ll.__l2.bna* _This_arg)
	{
		return a;
	}

	internal unsafe static viz.SnapshotManager** afvi(viz.SnapshotManager** _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.CreateSnapshotCommand* afvk(viz.CreateSnapshotCommand* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bnf* afvn(std.bnf* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static viz.DeleteSnapshotCommand* afvp(viz.DeleteSnapshotCommand* _Val)
	{
		return _Val;
	}
}
