/*
 * Small static helpers that read and write native objects through raw offsets, with every pointer
 * held as a 32-bit int, so all addresses here must fit in 32 bits. The largest group manages a
 * growable array of PmiElement pointers laid out as begin, end and capacity end at offsets 0, 4
 * and 8. For that array, size and capacity are byte differences shifted right by 2, growth is
 * computed by zcb, storage comes from zcn, and appends go through alqp or zki. Range-pipeline
 * helpers pass entity and Pmi pointers between view, iterator and callable objects, mostly by
 * returning their argument or by forwarding to zdr, zeg and zes with the arguments reordered.
 * Other helpers test the four floats at offset 112 of a PmiManager, move two-field objects by
 * copying and then clearing the source, hold a PmiEventType, and track a pointer at offset 36 of
 * an eko object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{

	/// <summary>
	/// Picks a new capacity for the pointer array by growing the current capacity by half, but
	/// never below _Newsize. For example, capacity 10 grows to 15, so _Newsize 12 yields 15 and
	/// _Newsize 20 yields 20.
	/// </summary>
	internal unsafe static uint zcb(std.eia* self, uint _Newsize)
	{
		// Capacity counts the 4-byte slots between begin (offset 0) and capacity end (offset 8).
		uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2);
		// Tests capacity + capacity/2 against 1073741823 without adding first, so the sum cannot
		// overflow. With capacity 800000000 the bound is 1073741823 - 400000000 = 673741823, which
		// is exceeded.
		if (capacity > 1073741823 - (capacity >> 1))
		{
			// On this path the cap is returned whatever _Newsize asked for.
			return 1073741823;
		}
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
	/// Same capacity calculation as in zcb, (capacity end - begin) &gt;&gt; 2; for example, a
	/// 40-byte block gives 10.
	/// </summary>
	internal unsafe static uint zcc(std.eia* self)
	{
		return (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2);
	}

	/// <summary>
	/// 1073741823 is the largest count whose byte size, count * 4 = 4294967292, still fits in a
	/// uint; zcn enforces the same limit.
	/// </summary>
	internal unsafe static uint zcd(std.eia* self)
	{
		return 1073741823;
	}

	internal unsafe static std.eil* alqq(std.eia* self)
	{
		return (std.eil*)self;
	}

	internal unsafe static std.eil* alqr(std.eio* self)
	{
		return (std.eil*)self;
	}

	/// <summary>
	/// Returns the same limit as zcd; the allocator argument is not read.
	/// </summary>
	internal unsafe static uint zce(std.eil* allocator)
	{
		return 1073741823;
	}

	internal unsafe static viz.PmiElement** zcf(viz.PmiElement** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies the 4-byte pointer value from value into _Location and returns _Location; zcw and zcr
	/// make the same copy.
	/// </summary>
	internal unsafe static viz.PmiElement** zcg(viz.PmiElement** _Location, viz.PmiElement** value)
	{
		*(int*)_Location = *(int*)value;
		return _Location;
	}

	internal unsafe static viz.PmiElement** zch(viz.PmiElement** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the pointer at offset 4 into offset 0 and returns it, leaving the two fields equal.
	/// zcm sets both fields to the same destination and stores the allocator at offset 8.
	/// </summary>
	internal unsafe static viz.PmiElement** zck(std.ekd* self)
	{
		*(int*)self = *(int*)((nint)self + 4);
		return (viz.PmiElement**)*(int*)((nint)self + 4);
	}

	internal unsafe static void zcl(std.ekd* self)
	{
	}

	internal unsafe static std.ekd* zcm(std.ekd* self, viz.PmiElement** _Dest, std.eil* _Al_)
	{
		*(int*)self = (int)_Dest;
		*(int*)((nint)self + 4) = (int)_Dest;
		*(int*)((nint)self + 8) = (int)_Al_;
		return self;
	}

	/// <summary>
	/// Allocates room for _Count pointers of 4 bytes each and returns the block as a PmiElement**
	/// array.
	/// </summary>
	internal unsafe static viz.PmiElement** zcn(std.eil* self, uint _Count)
	{
		// A count above 1073741823 would make _Count << 2 wrap past 32 bits, so kwe is called
		// before the shift.
		if (_Count > 1073741823)
		{
			kwe();
		}
		uint size = _Count << 2;
		void* result;
		// A zero count yields a null pointer without calling any allocator.
		if (size == 0)
		{
			result = (void*)0;
		}
		else if (size >= 4096)
		{
			// Requests of 4096 bytes or more, such as a _Count of 1024, go through kvr; smaller
			// ones go through @new.
			result = kvr(size);
		}
		else
		{
			result = @new(size);
		}
		return (viz.PmiElement**)result;
	}

	/// <summary>
	/// Reads the pointer stored at _Val, removing one level of indirection.
	/// </summary>
	internal unsafe static viz.PmiElement** zcp(viz.PmiElement*** _Val)
	{
		return (viz.PmiElement**)*(int*)_Val;
	}

	internal unsafe static viz.PmiElement** zcq(viz.PmiElement** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void zcr(std.eil* allocator, viz.PmiElement** location, viz.PmiElement** value)
	{
		*(int*)location = *(int*)value;
	}

	internal unsafe static viz.PmiElement** zcs(viz.PmiElement** _Val)
	{
		return _Val;
	}

	internal unsafe static void zct(viz.PmiElement*** value, int* offset)
	{
	}

	internal unsafe static viz.PmiElement*** zcu(viz.PmiElement*** _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.PmiElement** zcw(viz.PmiElement** _Location, viz.PmiElement** value)
	{
		*(int*)_Location = *(int*)value;
		return _Location;
	}

	/// <summary>
	/// Placement form: returns _Where unchanged and allocates nothing, so the caller supplies and
	/// owns the storage.
	/// </summary>
	internal unsafe static void* @new(uint _Size, void* _Where, gk.__clr_placement_new_t tag)
	{
		return _Where;
	}

	/// <summary>
	/// Reads the Pmi pointer held at offset 72 of the mesh component; a null value comes back as
	/// null.
	/// </summary>
	internal unsafe static viz.Pmi* zcx(viz.MeshComponent* self)
	{
		return (viz.Pmi*)*(int*)((nint)self + 72);
	}

	/// <summary>
	/// zcy copies the first field of a cjn and zcz copies the field at offset 4, building a ciz
	/// from either of the cjn's two pointers; zhm and zhl do the same into a separate target.
	/// </summary>
	internal unsafe static std.ciz* zcy(std.ciz* self, std.cjn* _Val)
	{
		*(int*)self = *(int*)_Val;
		return self;
	}

	internal unsafe static std.ciz* zcz(std.ciz* self, std.cjn* _Val)
	{
		*(int*)self = *(int*)((nint)_Val + 4);
		return self;
	}

	/// <summary>
	/// These range-object constructors store nothing, so they return self and ignore the callable
	/// or predicate argument.
	/// </summary>
	internal unsafe static std.ranges.cjy* zdd(std.ranges.cjy* self, viz.kz.__l2.ciy* _Pred)
	{
		return self;
	}

	internal unsafe static std.ranges.cka* zdj(std.ranges.cka* self, viz.kz.__l2.cja* _Fun)
	{
		return self;
	}

	internal unsafe static std.ranges.cjb._Iterator* zdk(std.ranges.cjb._Iterator* self, std.ranges.cjb* _Val)
	{
		zhg(_Val, self);
		return self;
	}

	internal unsafe static std.ciz* zdn(std.ciz* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static viz.Entity* zdq(viz.kz.__l2.cja* self, std.cjz* entity)
	{
		return (viz.Entity*)*(int*)entity;
	}

	/// <summary>
	/// zds, zdt and zdu all end in zdr with the target, the source range and a by-value copy of the
	/// callable stored at the start of the adaptor; only the parameter order differs.
	/// </summary>
	internal unsafe static std.ranges.ckb* zds(std.ranges.ckb* self, std.ranges.cka* _Self, std.ranges.cjb* _Arg, std.pe tag)
	{
		zdr(self, _Arg, *(viz.kz.__l2.cja*)_Self);
		return self;
	}

	internal unsafe static std.ranges.ckb* zdt(std.ranges.cka* self, std.ranges.ckb* target, std.ranges.cjb* _Arg)
	{
		zdr(target, _Arg, *(viz.kz.__l2.cja*)self);
		return target;
	}

	internal unsafe static std.ranges.ckb* zdu(std.ranges.ckb* self, std.ranges.cjb* __l, std.ranges.cka* __r)
	{
		zdt(__r, self, __l);
		return self;
	}

	/// <summary>
	/// Returns true when the four floats at offset 112 are not all -1. Only all four equal to -1
	/// reads as unset, so a single -1 among other values still counts as set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zdv(viz.PmiManager* self)
	{
		int isUnset;
		// Each comparison is exact, and a NaN in any slot fails its test, which makes the method
		// return true.
		if (*(float*)((nint)self + 112) == -1 && *(float*)((nint)self + 112 + 4) == -1 && *(float*)((nint)self + 112 + 8) == -1 && *(float*)((nint)self + 112 + 12) == -1)
		{
			isUnset = 1;
		}
		else
		{
			isUnset = 0;
		}
		return (isUnset == 0) ? true : false;
	}

	/// <summary>
	/// Exposes the same four floats at offset 112 as a pointer without copying, so writes through
	/// it change the manager.
	/// </summary>
	internal unsafe static viz.rc* zdw(viz.PmiManager* self)
	{
		return (viz.rc*)((nint)self + 112);
	}

	internal unsafe static std.ranges.edg* zdy(std.ranges.edg* self, viz.lc.__l2.ecg* _Fun)
	{
		return self;
	}

	/// <summary>
	/// Same forwarding pattern as zds through zdu, ending in zeg with the callable taken by value
	/// from _Self.
	/// </summary>
	internal unsafe static std.ranges.eck* zeh(std.ranges.eck* self, std.ranges.edg* _Self, std.ranges.ckb* _Arg, std.pe tag)
	{
		zeg(self, _Arg, *(viz.lc.__l2.ecg*)_Self);
		return self;
	}

	internal unsafe static std.ranges.eck* zei(std.ranges.edg* self, std.ranges.eck* target, std.ranges.ckb* _Arg)
	{
		zeg(target, _Arg, *(viz.lc.__l2.ecg*)self);
		return target;
	}

	internal unsafe static std.ranges.eck* zej(std.ranges.eck* self, std.ranges.ckb* __l, std.ranges.edg* __r)
	{
		zei(__r, self, __l);
		return self;
	}

	internal unsafe static std.ranges.edh* zek(std.ranges.edh* self, viz.lc.__l2.ecj* _Pred)
	{
		return self;
	}

	internal unsafe static std.ranges.eck.ecl* zep(std.ranges.eck.ecl* self, std.ranges.eck* _Val)
	{
		zen(_Val, self);
		return self;
	}

	/// <summary>
	/// Predicate that keeps only non-null Pmi pointers; self is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zer(viz.lc.__l2.ecj* self, viz.Pmi* pmi)
	{
		int hasPmi;
		if (pmi == null)
		{
			hasPmi = 0;
		}
		else
		{
			hasPmi = 1;
		}
		return (byte)hasPmi != 0;
	}

	/// <summary>
	/// These three end in zes but pass the predicate by pointer rather than by value.
	/// </summary>
	internal unsafe static std.ranges.edi* zet(std.ranges.edi* self, std.ranges.edh* _Self, std.ranges.eck* _Arg, std.pe tag)
	{
		zes(self, _Arg, (viz.lc.__l2.ecj*)_Self);
		return self;
	}

	internal unsafe static std.ranges.edi* zeu(std.ranges.edh* self, std.ranges.edi* target, std.ranges.eck* _Arg)
	{
		zes(target, _Arg, (viz.lc.__l2.ecj*)self);
		return target;
	}

	internal unsafe static std.ranges.edi* zev(std.ranges.edi* self, std.ranges.eck* __l, std.ranges.edh* __r)
	{
		zes(self, __l, (viz.lc.__l2.ecj*)__r);
		return self;
	}

	/// <summary>
	/// Compares the four floats of the two values one by one and is true only when all of them
	/// match. Under float rules, 0 equals -0 and NaN never matches, not even itself.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zew(viz.rc* self, viz.rc* other)
	{
		int equal;
		if (*(float*)self == *(float*)other && *(float*)((nint)self + 4) == *(float*)((nint)other + 4) && *(float*)((nint)self + 8) == *(float*)((nint)other + 8) && *(float*)((nint)self + 12) == *(float*)((nint)other + 12))
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return (byte)equal != 0;
	}

	/// <summary>
	/// zex casts to eko and, like zgx, forwards to zkw.
	/// </summary>
	internal unsafe static void zex(std.ekj* self)
	{
		zkw((std.eko*)self);
	}

	/// <summary>
	/// zez and zhr read begin, while zfa and zhq give the element count as (end - begin) &gt;&gt;
	/// 2; for example, 12 bytes between them gives 3.
	/// </summary>
	internal unsafe static viz.PmiElement** zez(std.eia* _Val)
	{
		return (viz.PmiElement**)*(int*)_Val;
	}

	internal unsafe static uint zfa(std.eia* _Val)
	{
		return (uint)((*(int*)((nint)_Val + 4) - *(int*)_Val) >> 2);
	}

	/// <summary>
	/// Stores the address of _Other rather than a copy, so the cir refers to that cjn and must not
	/// outlive it.
	/// </summary>
	internal unsafe static std.ranges.cir* zfc(std.ranges.cir* self, std.cjn* _Other)
	{
		*(int*)self = (int)_Other;
		return self;
	}

	internal unsafe static std.cjn* zfd(std.cjn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.kz.__l2.ciy* zfe(viz.kz.__l2.ciy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.cjy* zff(std.ranges.cjy* self, viz.kz.__l2.ciy* callable)
	{
		return self;
	}

	internal unsafe static std.ranges.cjy* zfg(std.ranges.cjy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.cjy* zfh(std.ranges.cjy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.kz.__l2.ciy* zfi(std.ckj* _Tuple)
	{
		return (viz.kz.__l2.ciy*)_Tuple;
	}

	internal unsafe static viz.kz.__l2.cja* zfj(viz.kz.__l2.cja* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.cka* zfk(std.ranges.cka* self, viz.kz.__l2.cja* callable)
	{
		return self;
	}

	internal unsafe static viz.kz.__l2.cja* zfl(viz.kz.__l2.cja* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.cjb* zfm(std.ranges.cjb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.Entity* zfn(viz.kz.__l2.cja* _Obj, std.cjz* _Arg1)
	{
		return (viz.Entity*)*(int*)_Arg1;
	}

	internal unsafe static std.ranges.cka* zfo(std.ranges.cka* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.cka* zfp(std.ranges.cka* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.kz.__l2.cja* zfq(std.ckk* _Tuple)
	{
		return (viz.kz.__l2.cja*)_Tuple;
	}

	internal unsafe static viz.lc.__l2.ecg* zfr(viz.lc.__l2.ecg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.edg* zfs(std.ranges.edg* self, viz.lc.__l2.ecg* callable)
	{
		return self;
	}

	internal unsafe static viz.lc.__l2.ecg* zft(viz.lc.__l2.ecg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.ckb* zfu(std.ranges.ckb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.edg* zfw(std.ranges.edg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.edg* zfx(std.ranges.edg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.lc.__l2.ecg* zfy(std.edz* _Tuple)
	{
		return (viz.lc.__l2.ecg*)_Tuple;
	}

	internal unsafe static viz.lc.__l2.ecj* zfz(viz.lc.__l2.ecj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.edh* zga(std.ranges.edh* self, viz.lc.__l2.ecj* callable)
	{
		return self;
	}

	internal unsafe static std.ranges.eck* zgb(std.ranges.eck* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.edh* zgc(std.ranges.edh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.edh* zgd(std.ranges.edh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.lc.__l2.ecj* zge(std.eea* _Tuple)
	{
		return (viz.lc.__l2.ecj*)_Tuple;
	}

	/// <summary>
	/// Builds a pointer-and-count pair over the array's used part: begin goes to offset 0 and the
	/// count to offset 4, so 16 used bytes give a count of 4.
	/// </summary>
	internal unsafe static std.ekf* zgk(std.ekf* self, std.eia* _Range)
	{
		*(int*)self = *(int*)_Range;
		*(int*)((nint)self + 4) = (*(int*)((nint)_Range + 4) - *(int*)_Range) >> 2;
		return self;
	}

	internal unsafe static void zgl(std.ekm* self)
	{
		zkr((std.eku*)self);
	}

	internal unsafe static void zgm(std.ekl* self)
	{
		zks((std.ekt*)self);
	}

	/// <summary>
	/// Iterators here are equal when their first 4-byte field matches. The other mtc overloads and
	/// zlz compare the same way, so any later fields are ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool mtc(std.ranges.edi._Iterator* _Left, std.ranges.edi._Iterator* _Right)
	{
		return (*(int*)_Left == *(int*)_Right) ? true : false;
	}

	/// <summary>
	/// Dereferences through zel after viewing the iterator as an eck.ecl.
	/// </summary>
	internal unsafe static viz.Pmi* zgo(std.ranges.edi._Iterator* self)
	{
		return zel((std.ranges.eck.ecl*)self);
	}

	/// <summary>
	/// Reads the byte at offset 16 as a flag; any nonzero value counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zgr(std.ranges.eej* self)
	{
		return *(byte*)((nint)self + 16) != 0;
	}

	/// <summary>
	/// zgu and zha advance by calling zhd on the same memory viewed as a cjb iterator, so these
	/// iterators share that layout at their start.
	/// </summary>
	internal unsafe static std.ranges.eck.ecl* zgu(std.ranges.eck.ecl* self)
	{
		zhd((std.ranges.cjb._Iterator*)self);
		return self;
	}

	internal unsafe static viz.lc.__l2.ecg* zgv(std.ranges.eek* self)
	{
		return (viz.lc.__l2.ecg*)self;
	}

	internal unsafe static void zgx(std.eko* self)
	{
		zkw(self);
	}

	internal unsafe static std.ranges.ckb.ech* zha(std.ranges.ckb.ech* self)
	{
		zhd((std.ranges.cjb._Iterator*)self);
		return self;
	}

	internal unsafe static viz.kz.__l2.cja* zhb(std.ranges.cne* self)
	{
		return (viz.kz.__l2.cja*)self;
	}

	/// <summary>
	/// Returns the cjz pointer stored at the iterator's start. zdq, zfn, zhn and zho dereference a
	/// cjz the same way to get the Entity pointer.
	/// </summary>
	internal unsafe static std.cjz* zhe(std.ranges.cjb._Iterator* self)
	{
		return (std.cjz*)*(int*)self;
	}

	/// <summary>
	/// Move: takes the other object's int and leaves -1 in its place, so zhh reports the source as
	/// invalid afterwards.
	/// </summary>
	internal unsafe static std.ranges.cld* zhf(std.ranges.cld* self, std.ranges.cld* _Other)
	{
		int value = *(int*)_Other;
		*(int*)_Other = -1;
		*(int*)self = value;
		return self;
	}

	/// <summary>
	/// Valid means the stored int is 0 or more; the -1 written by the zhf overloads, and any other
	/// negative value, is invalid.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zhh(std.ranges.cld* self)
	{
		int isValid;
		if (*(int*)self >= 0)
		{
			isValid = 1;
		}
		else
		{
			isValid = 0;
		}
		return (byte)isValid != 0;
	}

	internal unsafe static std.ranges.cld* zhf(std.ranges.cld* self)
	{
		*(int*)self = -1;
		return self;
	}

	/// <summary>
	/// Sets the cje position to null; the other zhk overload stores a given cjz pointer instead.
	/// </summary>
	internal unsafe static std.cje* zhk(std.cje* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static std.ciz* zhl(std.cjn* self, std.ciz* target)
	{
		*(int*)target = *(int*)((nint)self + 4);
		return target;
	}

	internal unsafe static std.ciz* zdn(std.ciz* self, std.cjz* entity, std._Container_base0* container)
	{
		*(int*)self = (int)entity;
		return self;
	}

	internal unsafe static std.ciz* zhm(std.cjn* self, std.ciz* target)
	{
		*(int*)target = *(int*)self;
		return target;
	}

	internal unsafe static viz.Entity* zhn(std.cjz* self)
	{
		return (viz.Entity*)*(int*)self;
	}

	internal unsafe static viz.Entity* zho(std.cjz* self)
	{
		return (viz.Entity*)*(int*)self;
	}

	/// <summary>
	/// Reads the Pmi pointer stored at the start of the cyq.
	/// </summary>
	internal unsafe static viz.Pmi* zhp(std.cyq* self)
	{
		return (viz.Pmi*)*(int*)self;
	}

	internal unsafe static uint zhq(std.eia* self)
	{
		return (uint)((*(int*)((nint)self + 4) - *(int*)self) >> 2);
	}

	internal unsafe static viz.PmiElement** zhr(std.eia* self)
	{
		return (viz.PmiElement**)*(int*)self;
	}

	/// <summary>
	/// Appends _Val. When end (offset 4) differs from capacity end (offset 8), a slot is free and
	/// zmh is used; otherwise zmi receives the current end as the insert position.
	/// </summary>
	internal unsafe static void alqp(std.eia* self, viz.PmiElement** _Val)
	{
		if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
		{
			zmh(self, _Val);
			return;
		}
		int last = *(int*)((nint)self + 4);
		zmi(self, last, _Val);
	}

	/// <summary>
	/// Same size rule for an ekr, with begin at 0 and end at 4; zht and zhu return end and begin.
	/// </summary>
	internal unsafe static uint zhs(std.ekr* self)
	{
		return (uint)((*(int*)((nint)self + 4) - *(int*)self) >> 2);
	}

	internal unsafe static viz.PmiElement** zht(std.ekr* self)
	{
		return (viz.PmiElement**)*(int*)((nint)self + 4);
	}

	internal unsafe static viz.PmiElement** zhu(std.ekr* self)
	{
		return (viz.PmiElement**)*(int*)self;
	}

	/// <summary>
	/// Writes the constant 5 into target; self is not read.
	/// </summary>
	internal unsafe static viz.eks* zhv(viz.eks* self, viz.eks* target)
	{
		*(int*)target = 5;
		return target;
	}

	/// <summary>
	/// True when the two stored event values differ; zhy reads the same int as a PmiEventType.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zhx(viz.eks* self, viz.eks* i)
	{
		int differs;
		if (*(int*)self == *(int*)i)
		{
			differs = 0;
		}
		else
		{
			differs = 1;
		}
		return (byte)differs != 0;
	}

	internal unsafe static viz.PmiEventType zhy(viz.eks* self)
	{
		return (viz.PmiEventType)(*(int*)self);
	}

	/// <summary>
	/// This zia overload stores 0, while the zia overload further down copies a given PmiEventType.
	/// </summary>
	internal unsafe static viz.eks* zia(viz.eks* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// zib, zic, zid and zie with one argument zero both 4-byte fields of a two-field object.
	/// </summary>
	internal unsafe static std.ekl* zib(std.ekl* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static std.ekt* zic(std.ekt* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static std.ekm* zid(std.ekm* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static std.eku* zie(std.eku* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static std.cjn* zif(std.cjn* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// These tuple and wrapper constructors keep nothing of the callable, so they only return self.
	/// </summary>
	internal unsafe static std.ckj* zig(std.ckj* self, viz.kz.__l2.ciy* _This_arg)
	{
		return self;
	}

	internal unsafe static std.ckk* zih(std.ckk* self, viz.kz.__l2.cja* _This_arg)
	{
		return self;
	}

	internal unsafe static std.edz* zii(std.edz* self, viz.lc.__l2.ecg* _This_arg)
	{
		return self;
	}

	internal unsafe static std.eea* zij(std.eea* self, viz.lc.__l2.ecj* _This_arg)
	{
		return self;
	}

	internal unsafe static viz.PmiView** zim(viz.PmiView** _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.ActivatePmiViewCommand* zio(viz.ActivatePmiViewCommand* _Val)
	{
		return _Val;
	}

	internal unsafe static viz.DeactivatePmiViewCommand* zis(viz.DeactivatePmiViewCommand* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ranges.eck.ecl* ziv(std.ranges.eck.ecl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address of the predicate, so the ekg refers to it rather than holding a copy; zlw
	/// does the same.
	/// </summary>
	internal unsafe static std.ekg* ziw(std.ekg* self, viz.lc.__l2.ecj* _Val)
	{
		*(int*)self = (int)_Val;
		return self;
	}

	internal unsafe static std.ranges.eck.ecl* ziy(std.ranges.eck.ecl* _It)
	{
		return _It;
	}

	internal unsafe static std.ranges.eck.ecl* ziz(std.ranges.eck.ecl* _Se)
	{
		return _Se;
	}

	internal unsafe static std.ranges.edi* zjb(std.ranges.edi* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ranges.eck.ecl* zjd(std.ranges.eck.ecl* _It)
	{
		return _It;
	}

	internal unsafe static std.ranges.eck.ecl* zje(std.ranges.eck.ecl* _Se)
	{
		return _Se;
	}

	internal unsafe static std.ranges.eck* zjg(std.ranges.eck* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.lc.__l2.ecj* zjh(viz.lc.__l2.ecj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.efk* zji(std.ranges.efk* self, std.in_place_t tag, viz.lc.__l2.ecj* callable)
	{
		return self;
	}

	internal unsafe static std.ranges.ckb.ech* zjj(std.ranges.ckb.ech* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.eck* zjk(std.ranges.eck* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ranges.ckb* zjl(std.ranges.ckb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.eek* zjm(std.ranges.eek* self, std.in_place_t tag, viz.lc.__l2.ecg* callable)
	{
		return self;
	}

	/// <summary>
	/// Exchange: writes *_New_val into *_Val and returns the old value. For example, with old 7 and
	/// new -1 it returns 7 and leaves -1 behind.
	/// </summary>
	internal unsafe static int zjn(int* _Val, int* _New_val)
	{
		int result = *_Val;
		*_Val = *_New_val;
		return result;
	}

	internal unsafe static std.ranges.cjb._Iterator* zjo(std.ranges.cjb._Iterator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.ckb* zjp(std.ranges.ckb* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ranges.cjb* zjq(std.ranges.cjb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.cne* zjr(std.ranges.cne* self, std.in_place_t tag, viz.kz.__l2.cja* callable)
	{
		return self;
	}

	internal unsafe static std.ciz* zjs(std.ciz* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Keeps a pointer to the callable in the cjk; zmc does the same.
	/// </summary>
	internal unsafe static std.cjk* zjt(std.cjk* self, viz.kz.__l2.ciy* _Val)
	{
		*(int*)self = (int)_Val;
		return self;
	}

	/// <summary>
	/// zjv, zjw, zka and zkb all unwrap a ciz to the raw cjz pointer it holds.
	/// </summary>
	internal unsafe static std.cjz* zjv(std.ciz* _It)
	{
		return (std.cjz*)*(int*)_It;
	}

	internal unsafe static std.cjz* zjw(std.ciz* _Se)
	{
		return (std.cjz*)*(int*)_Se;
	}

	internal unsafe static std.ranges.cjb* zjy(std.ranges.cjb* _Val)
	{
		return _Val;
	}

	internal unsafe static std.cjz* zka(std.ciz* _It)
	{
		return (std.cjz*)*(int*)_It;
	}

	internal unsafe static std.cjz* zkb(std.ciz* _Se)
	{
		return (std.cjz*)*(int*)_Se;
	}

	internal unsafe static std.ranges.cir* zkd(std.ranges.cir* _Arg)
	{
		return _Arg;
	}

	internal unsafe static viz.kz.__l2.ciy* zke(viz.kz.__l2.ciy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ranges.cnf* zkf(std.ranges.cnf* self, std.in_place_t tag, viz.kz.__l2.ciy* callable)
	{
		return self;
	}

	internal unsafe static std.cnl* zkg(std.cnl* _Val)
	{
		return _Val;
	}

	internal unsafe static viz.PmiElement** zkh(viz.PmiElement** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Same free-slot test as alqp, but this one returns the pointer that zmh or zmi gives back.
	/// </summary>
	internal unsafe static viz.PmiElement** zki(std.eia* self, viz.PmiElement** value)
	{
		if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
		{
			return zmh(self, value);
		}
		int last = *(int*)((nint)self + 4);
		return zmi(self, last, value);
	}

	internal unsafe static viz.PmiElement** zkj(viz.PmiElement** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Stores _Data at offset 0 and _Size at offset 4.
	/// </summary>
	internal unsafe static std.ekz* zkq(std.ekz* self, viz.PmiElement** _Data, uint _Size)
	{
		*(int*)self = (int)_Data;
		*(int*)((nint)self + 4) = (int)_Size;
		return self;
	}

	/// <summary>
	/// Move: field 4 is zeroed, then both fields are taken from _Right and _Right is reset to zero,
	/// so only self holds them. The two-argument zib does the same for ekl, while zmm and zmo skip
	/// the initial zeroing.
	/// </summary>
	internal unsafe static std.ekm* zid(std.ekm* self, std.ekm* _Right)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	internal unsafe static std.ekl* zib(std.ekl* self, std.ekl* _Right)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	internal unsafe static viz.lc.__l2.ecj* zkt(std.ranges.efk* self)
	{
		return (viz.lc.__l2.ecj*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool mtc(std.ranges.eck.ecl* _Left, std.ranges.eck.ecl* _Right)
	{
		return (*(int*)_Left == *(int*)_Right) ? true : false;
	}

	/// <summary>
	/// Clears the pointer at offset 36, which znd then reports as null.
	/// </summary>
	internal unsafe static std.eko* zkx(std.eko* self)
	{
		*(int*)((nint)self + 36) = 0;
		return self;
	}

	internal unsafe static viz.kz.__l2.ciy* zlb(std.ranges.cnf* self)
	{
		return (viz.kz.__l2.ciy*)self;
	}

	/// <summary>
	/// Steps the position forward by 4 bytes, one pointer slot; zlg does the same for a ciz.
	/// </summary>
	internal unsafe static std.cje* zle(std.cje* self)
	{
		*(int*)self = *(int*)self + 4;
		return self;
	}

	internal unsafe static std.cjz* zlf(std.cje* self)
	{
		return (std.cjz*)*(int*)self;
	}

	internal unsafe static std.cje* zhk(std.cje* self, std.cjz* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal unsafe static std.ciz* zlg(std.ciz* self)
	{
		*(int*)self = *(int*)self + 4;
		return self;
	}

	internal unsafe static std.cjz* zlh(std.ciz* self)
	{
		return (std.cjz*)*(int*)self;
	}

	internal unsafe static viz.eks* zia(viz.eks* self, viz.PmiEventType* value)
	{
		*(int*)self = *(int*)value;
		return self;
	}

	/// <summary>
	/// Like zig through zij, these exact-argument constructors only return self.
	/// </summary>
	internal unsafe static std.ckj* zlk(std.ckj* self, std._Exact_args_t tag, viz.kz.__l2.ciy* _This_arg)
	{
		return self;
	}

	internal unsafe static std.ckk* zll(std.ckk* self, std._Exact_args_t tag, viz.kz.__l2.cja* _This_arg)
	{
		return self;
	}

	internal unsafe static std.edz* zlm(std.edz* self, std._Exact_args_t tag, viz.lc.__l2.ecg* _This_arg)
	{
		return self;
	}

	internal unsafe static std.eea* zln(std.eea* self, std._Exact_args_t tag, viz.lc.__l2.ecj* _This_arg)
	{
		return self;
	}

	/// <summary>
	/// Unwraps the manager and view pointers from their holders and passes them, with _Obj and a
	/// copy of duration, to akjp.
	/// </summary>
	internal unsafe static void zlq(viz.ActivatePmiViewCommand* _Obj, viz.PmiManager** manager, viz.PmiView** view, std.chrono.rl* duration)
	{
		akjp(_Obj, (viz.PmiManager*)*(int*)manager, (viz.PmiView*)*(int*)view, *duration);
	}

	/// <summary>
	/// Passes _Obj and the unwrapped manager pointer to akjo.
	/// </summary>
	internal unsafe static void zlt(viz.DeactivatePmiViewCommand* _Obj, viz.PmiManager** manager)
	{
		akjo(_Obj, (viz.PmiManager*)*(int*)manager);
	}

	internal unsafe static std.ekg* zlw(std.ekg* self, viz.lc.__l2.ecj* _Val)
	{
		*(int*)self = (int)_Val;
		return self;
	}

	/// <summary>
	/// zlx, zma and zmd have empty bodies, so calling them changes neither argument.
	/// </summary>
	internal unsafe static void zlx(std.ranges.eck.ecl* _First, std.ranges.eck.ecl* _Last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool mtc(std.ranges.ckb.ech* _Left, std.ranges.ckb.ech* _Right)
	{
		return (*(int*)_Left == *(int*)_Right) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool mtc(std.ranges.cjb._Iterator* _Left, std.ranges.cjb._Iterator* _Right)
	{
		return (*(int*)_Left == *(int*)_Right) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool zlz(std.cje* self, std.cje* _Right)
	{
		return (*(int*)self == *(int*)_Right) ? true : false;
	}

	internal unsafe static void zma(std.cje* self, std.cje* _Right)
	{
	}

	internal unsafe static std.cjk* zmc(std.cjk* self, viz.kz.__l2.ciy* _Val)
	{
		*(int*)self = (int)_Val;
		return self;
	}

	internal unsafe static void zmd(std.ciz* _First, std.ciz* _Last)
	{
	}

	internal unsafe static std.cjz** zmf(std.cjz** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Writes the raw cjz pointer back into the ciz, the reverse of what zjv reads.
	/// </summary>
	internal unsafe static void zmg(std.ciz* _It, std.cjz** _UIt)
	{
		*(int*)_It = *(int*)_UIt;
	}

	internal unsafe static std.ekm* zml(std.ekm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void zmm(std.eku* self, std.eku* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal unsafe static std.ekl* zmn(std.ekl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void zmo(std.ekt* self, std.ekt* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	/// <summary>
	/// Reads the first field of an eli as a Node pointer.
	/// </summary>
	internal unsafe static eventpp.internal_.ekk.Node* zmp(std.eli* self)
	{
		return (eventpp.internal_.ekk.Node*)*(int*)self;
	}

	/// <summary>
	/// Frees the 8-byte object only when _Dealloc is true; otherwise the memory is left in place.
	/// </summary>
	internal unsafe static void zms(std.elh* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)self, 8U);
		}
	}

	/// <summary>
	/// Returns the address 4 bytes into the object, not a value read from there.
	/// </summary>
	internal unsafe static void* zmt(std.elh* self)
	{
		return (void*)((nint)self + 4);
	}

	/// <summary>
	/// zna writes and znb reads the pointer at offset 36.
	/// </summary>
	internal unsafe static void zna(std.eko* self, std.ell* _Ptr)
	{
		*(int*)((nint)self + 36) = (int)_Ptr;
	}

	internal unsafe static std.ell* znb(std.eko* self)
	{
		return (std.ell*)*(int*)((nint)self + 36);
	}

	/// <summary>
	/// True when the field at offset 36 holds the object's own address. With znd true for 0, the
	/// field has three states the code can tell apart: null, self, or another address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool znc(std.eko* self)
	{
		return (*(int*)((nint)self + 36) == (nint)self) ? true : false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool znd(std.eko* self)
	{
		return (*(int*)((nint)self + 36) == 0) ? true : false;
	}
}
