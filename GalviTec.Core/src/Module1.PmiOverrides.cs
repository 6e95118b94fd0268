/*
 * Low-level helpers for growable buffers of PMI override records, clip planes, text, meshes,
 * polylines and uint values. Each buffer is three 32-bit pointer words at offsets 0, 4 and 8: the
 * start, the used end and the capacity end. Allocators such as ytq multiply a count by the element
 * size, reject counts whose byte size would not fit in 32 bits, and return null, an @new block or
 * a kvr block depending on the size. Capacity setters such as yoq then point all three words at
 * the new block, and release helpers give the whole capacity span back to kzo before zeroing the
 * triple. Guards built by ytj, ytm or ytp record a destination: elements are built at word 4, a
 * commit copies word 4 into word 0, and cleanup destroys whatever lies between the two.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{


	/// <summary>
	/// Returns its first argument unchanged and ignores the second; ymn and ymo do the same for
	/// their own types.
	/// </summary>
	[SpecialName]
	internal static unsafe std.efv* ymm(std.efv* a, std.efv* A_0) => a;

	[SpecialName]
	internal static unsafe std.efy* ymn(std.efy* a, std.efy* A_0) => a;

	[SpecialName]
	internal static unsafe std.egb* ymo(std.egb* a, std.egb* A_0) => a;

	internal static unsafe void ymp(viz.SetPmiElementVisibilityCommand* _Obj, viz.PmiManager** a, viz.PmiElement** b, bool* c)
	{
		// The bool is read as its raw byte, so any nonzero byte becomes true. The manager and
		// element pointers are dereferenced once and passed to akji by value.
		akji(_Obj, (viz.PmiManager*)(nint)(*a), (viz.PmiElement*)(nint)(*b), (*(byte*)c) != 0);
	}

	internal static unsafe viz.PmiTransformOverride** ymv(viz.PmiTransformOverride** _Arg) => _Arg;

	internal static unsafe void ymw(viz.PmiTransformOverride* _First, viz.PmiTransformOverride* _Last, std.efs* _Al)
	{
	}

	internal static unsafe std.efs* ymx(std.efs* _Arg) => _Arg;

	internal static unsafe viz.PmiTransformOverride** ymy(viz.PmiTransformOverride** _Arg) => _Arg;

	/// <summary>
	/// Reads the element pointer stored at _It; yna and ync do exactly the same.
	/// </summary>
	internal static unsafe viz.PmiTransformOverride* ymz(viz.PmiTransformOverride** _It) => *(viz.PmiTransformOverride**)_It;

	internal static unsafe viz.PmiTransformOverride* yna(viz.PmiTransformOverride** _Se) => *(viz.PmiTransformOverride**)_Se;

	internal static unsafe viz.PmiTransformOverride* ynb(viz.PmiTransformOverride* _First, viz.PmiTransformOverride* _Last, viz.PmiTransformOverride* _Dest, std.efs* _Al)
	{
		viz.PmiTransformOverride* val = _First;
		viz.PmiTransformOverride* val2 = _Last;
		yps(val, val2, _Dest);
		// The byte distance is divided by 68 and multiplied back, which rounds it down to whole
		// records. The result is one past the last destination record: for 3 records (204 bytes)
		// it returns _Dest + 204.
		return (viz.PmiTransformOverride*)(((nint)val2 - (nint)val) / 68 * 68 + (nint)_Dest);
	}

	internal static unsafe viz.PmiTransformOverride* ync(viz.PmiTransformOverride** _Val) => *(viz.PmiTransformOverride**)_Val;

	internal static unsafe viz.PmiColorOverride** ynd(viz.PmiColorOverride** _Arg) => _Arg;

	internal static unsafe void yne(viz.PmiColorOverride* _First, viz.PmiColorOverride* _Last, std.efv* _Al)
	{
	}

	internal static unsafe std.efv* ynf(std.efv* _Arg) => _Arg;

	internal static unsafe viz.PmiColorOverride** yng(viz.PmiColorOverride** _Arg) => _Arg;

	internal static unsafe viz.PmiColorOverride* ynh(viz.PmiColorOverride** _It) => *(viz.PmiColorOverride**)_It;

	internal static unsafe viz.PmiColorOverride* yni(viz.PmiColorOverride** _Se) => *(viz.PmiColorOverride**)_Se;

	internal static unsafe viz.PmiColorOverride* ynj(viz.PmiColorOverride* _First, viz.PmiColorOverride* _Last, viz.PmiColorOverride* _Dest, std.efv* _Al)
	{
		viz.PmiColorOverride* val = _First;
		viz.PmiColorOverride* val2 = _Last;
		ypv(val, val2, _Dest);
		// The shift right by 3 and multiply by 8 round the distance down to whole 8-byte entries;
		// for 5 entries (40 bytes) the result is _Dest + 40.
		return (viz.PmiColorOverride*)(((nint)val2 - (nint)val >> 3) * 8 + (nint)_Dest);
	}

	internal static unsafe viz.PmiColorOverride* ynk(viz.PmiColorOverride** _Val) => *(viz.PmiColorOverride**)_Val;

	internal static unsafe viz.PmiVisibilityOverride** ynl(viz.PmiVisibilityOverride** _Arg) => _Arg;

	internal static unsafe void ynm(viz.PmiVisibilityOverride* _First, viz.PmiVisibilityOverride* _Last, std.efy* _Al)
	{
	}

	internal static unsafe std.efy* ynn(std.efy* _Arg) => _Arg;

	internal static unsafe viz.PmiVisibilityOverride** yno(viz.PmiVisibilityOverride** _Arg) => _Arg;

	internal static unsafe viz.PmiVisibilityOverride* ynp(viz.PmiVisibilityOverride** _It) => *(viz.PmiVisibilityOverride**)_It;

	internal static unsafe viz.PmiVisibilityOverride* ynq(viz.PmiVisibilityOverride** _Se) => *(viz.PmiVisibilityOverride**)_Se;

	internal static unsafe viz.PmiVisibilityOverride* ynr(viz.PmiVisibilityOverride* _First, viz.PmiVisibilityOverride* _Last, viz.PmiVisibilityOverride* _Dest, std.efy* _Al)
	{
		viz.PmiVisibilityOverride* val = _First;
		viz.PmiVisibilityOverride* val2 = _Last;
		ypy(val, val2, _Dest);
		// Same end computation as ynj with 8-byte entries, so 2 entries give _Dest + 16.
		return (viz.PmiVisibilityOverride*)(((nint)val2 - (nint)val >> 3) * 8 + (nint)_Dest);
	}

	internal static unsafe viz.PmiVisibilityOverride* yns(viz.PmiVisibilityOverride** _Val) => *(viz.PmiVisibilityOverride**)_Val;

	internal static unsafe viz.PmiClipPlane** ynt(viz.PmiClipPlane** _Arg) => _Arg;

	internal static unsafe void ynu(viz.PmiClipPlane* _First, viz.PmiClipPlane* _Last, std.egb* _Al)
	{
	}

	internal static unsafe std.egb* ynv(std.egb* _Arg) => _Arg;

	internal static unsafe viz.PmiClipPlane** ynw(viz.PmiClipPlane** _Arg) => _Arg;

	internal static unsafe viz.PmiClipPlane* ynx(viz.PmiClipPlane** _It) => *(viz.PmiClipPlane**)_It;

	internal static unsafe viz.PmiClipPlane* yny(viz.PmiClipPlane** _Se) => *(viz.PmiClipPlane**)_Se;

	internal static unsafe viz.PmiClipPlane* ynz(viz.PmiClipPlane* _First, viz.PmiClipPlane* _Last, viz.PmiClipPlane* _Dest, std.egb* _Al)
	{
		viz.PmiClipPlane* val = _First;
		viz.PmiClipPlane* val2 = _Last;
		yqb(val, val2, _Dest);
		// Rounds down to whole 24-byte planes; for 4 planes (96 bytes) the result is _Dest + 96.
		return (viz.PmiClipPlane*)(((nint)val2 - (nint)val) / 24 * 24 + (nint)_Dest);
	}

	internal static unsafe viz.PmiClipPlane* yoa(viz.PmiClipPlane** _Val) => *(viz.PmiClipPlane**)_Val;

	internal static unsafe uint** yob(uint** _Arg) => _Arg;

	internal static unsafe uint* yoc(uint** _It) => *(uint**)_It;

	internal static unsafe uint* yod(uint** _Se) => *(uint**)_Se;

	internal static unsafe uint* yoe(uint* _First, uint* _Last, uint* _Dest, std.dab* _Al)
	{
		uint* val = _First;
		uint* val2 = _Last;
		uvs(val, val2, _Dest);
		// Rounds down to whole 4-byte values; a range of 7 values gives _Dest + 28.
		return (uint*)(((nint)val2 - (nint)val >> 2) * 4 + (nint)_Dest);
	}

	internal static unsafe std.eee* yoh(std.eee* _Arg) => _Arg;

	/// <summary>
	/// Moves a two-word value. Both 32-bit words are copied from _Right into a, then _Right is
	/// zeroed, so only a holds the contents. If a and _Right are the same address, the value ends
	/// up all zero.
	/// </summary>
	internal static unsafe void yoi(std.efe* a, std.efe* _Right)
	{
		*(uint*)a = *(uint*)_Right;
		*(uint*)((nint)a + 4) = *(uint*)((nint)_Right + 4);
		*(uint*)_Right = 0u;
		*(uint*)((nint)_Right + 4) = 0u;
	}

	internal static unsafe std.eed* yoj(std.eed* _Arg) => _Arg;

	/// <summary>
	/// Same two-word move as yoi for std.efd: copy both words into a, then zero _Right.
	/// </summary>
	internal static unsafe void yok(std.efd* a, std.efd* _Right)
	{
		*(uint*)a = *(uint*)_Right;
		*(uint*)((nint)a + 4) = *(uint*)((nint)_Right + 4);
		*(uint*)_Right = 0u;
		*(uint*)((nint)_Right + 4) = 0u;
	}

	/// <summary>
	/// Reinterprets the pointer as the allocator type; alqd does the same.
	/// </summary>
	internal static unsafe std.efs* yon(std.eft* a) => (std.efs*)a;

	internal static unsafe std.efs* alqd(std.eft* a) => (std.efs*)a;

	/// <summary>
	/// Zeroes all three words, giving an empty buffer with no storage, and returns a so the call
	/// can be chained.
	/// </summary>
	internal static unsafe std.efr* yoo(std.efr* a)
	{
		*(uint*)a = 0u;
		*(uint*)((nint)a + 4) = 0u;
		*(uint*)((nint)a + 8) = 0u;
		return a;
	}

	internal static unsafe void yop(std.eha* a)
	{
		// Word 0 of a holds a pointer to the buffer triple; a zero there means there is nothing to
		// release.
		if (*(uint*)a != 0)
		{
			std.efr* ptr = (std.efr*)(nint)(*(uint*)a);
			// A zero start means no storage was ever allocated, so kzo is not called and the
			// triple is left as is.
			if (*(uint*)ptr != 0)
			{
				// The size passed to kzo is the capacity span (word 8 minus word 0) rounded down
				// to whole 68-byte records. A capacity of 10 gives 680 bytes, the same size ytq
				// computed for that count. The triple is then zeroed so a second call does
				// nothing.
				kzo((void*)(nint)(*(uint*)ptr), (uint)((*(int*)((nint)ptr + 8) - *(int*)ptr) / 68 * 68));
				*(uint*)ptr = 0u;
				*(uint*)((nint)ptr + 4) = 0u;
				*(uint*)((nint)ptr + 8) = 0u;
			}
		}
	}

	internal static unsafe void yoq(std.ecz* a, uint _Newcapacity)
	{
		// 63161283 is the largest count whose byte size fits in 32 bits: 63161283 × 68 =
		// 4294967244, and one more record would wrap.
		if (_Newcapacity > 63161283)
		{
			yqp();
		}
		// The new block starts empty: start and used end both point at it, and the capacity end
		// lies _Newcapacity × 68 bytes later.
		viz.PmiTransformOverride* val = ytq((std.efs*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 68L);
	}

	internal static unsafe void yor(std.efs* a, viz.PmiTransformOverride* _Ptr, uint _Count)
	{
		// Hands kzo _Count × 68 bytes, the same size ytq computes when allocating _Count records.
		kzo(_Ptr, _Count * 68u);
	}

	internal static unsafe std.efv* yos(std.efw* a) => (std.efv*)a;

	internal static unsafe std.efv* alqe(std.efw* a) => (std.efv*)a;

	/// <summary>
	/// Zeroes the three words of an 8-byte-entry buffer and returns a.
	/// </summary>
	internal static unsafe std.efu* yot(std.efu* a)
	{
		*(uint*)a = 0u;
		*(uint*)((nint)a + 4) = 0u;
		*(uint*)((nint)a + 8) = 0u;
		return a;
	}

	internal static unsafe void you(std.ehb* a)
	{
		if (*(uint*)a != 0)
		{
			std.efu* ptr = (std.efu*)(nint)(*(uint*)a);
			if (*(uint*)ptr != 0)
			{
				// The shift right by 3 and left by 3 round the capacity span down to whole 8-byte
				// entries before kzo gets the size.
				kzo((void*)(nint)(*(uint*)ptr), (uint)(*(int*)((nint)ptr + 8) - *(int*)ptr >> 3 << 3));
				*(uint*)ptr = 0u;
				*(uint*)((nint)ptr + 4) = 0u;
				*(uint*)((nint)ptr + 8) = 0u;
			}
		}
	}

	internal static unsafe void yov(std.ecy* a, uint _Newcapacity)
	{
		// 536870911 × 8 = 4294967288 still fits in 32 bits; any larger count would wrap the byte
		// size.
		if (_Newcapacity > 536870911)
		{
			yqt();
		}
		// Same empty-with-capacity setup as yoq, with the capacity end _Newcapacity × 8 bytes past
		// the start.
		viz.PmiColorOverride* val = ytr((std.efv*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 8L);
	}

	internal static unsafe void yow(std.efv* a, viz.PmiColorOverride* _Ptr, uint _Count)
	{
		// The shift left by 3 multiplies by the 8-byte entry size, matching the allocation made in
		// ytr.
		kzo(_Ptr, _Count << 3);
	}

	internal static unsafe std.efy* yox(std.efz* a) => (std.efy*)a;

	internal static unsafe std.efy* alqf(std.efz* a) => (std.efy*)a;

	internal static unsafe std.efx* yoy(std.efx* a)
	{
		*(uint*)a = 0u;
		*(uint*)((nint)a + 4) = 0u;
		*(uint*)((nint)a + 8) = 0u;
		return a;
	}

	internal static unsafe void yoz(std.ehc* a)
	{
		if (*(uint*)a != 0)
		{
			std.efx* ptr = (std.efx*)(nint)(*(uint*)a);
			if (*(uint*)ptr != 0)
			{
				// Same release as you: the capacity span is rounded to 8-byte entries, freed, and
				// the triple is zeroed.
				kzo((void*)(nint)(*(uint*)ptr), (uint)(*(int*)((nint)ptr + 8) - *(int*)ptr >> 3 << 3));
				*(uint*)ptr = 0u;
				*(uint*)((nint)ptr + 4) = 0u;
				*(uint*)((nint)ptr + 8) = 0u;
			}
		}
	}

	internal static unsafe void ypa(std.ecx* a, uint _Newcapacity)
	{
		// Same 8-byte limit as yov: 536870911 × 8 = 4294967288.
		if (_Newcapacity > 536870911)
		{
			yqx();
		}
		viz.PmiVisibilityOverride* val = yts((std.efy*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 8L);
	}

	internal static unsafe void ypb(std.efy* a, viz.PmiVisibilityOverride* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count << 3);
	}

	internal static unsafe std.egb* ypc(std.egc* a) => (std.egb*)a;

	internal static unsafe std.egb* alqg(std.egc* a) => (std.egb*)a;

	internal static unsafe std.ega* ypd(std.ega* a)
	{
		*(uint*)a = 0u;
		*(uint*)((nint)a + 4) = 0u;
		*(uint*)((nint)a + 8) = 0u;
		return a;
	}

	internal static unsafe void ype(std.ehd* a)
	{
		if (*(uint*)a != 0)
		{
			std.ega* ptr = (std.ega*)(nint)(*(uint*)a);
			if (*(uint*)ptr != 0)
			{
				// Rounds the capacity span down to whole 24-byte planes; a capacity of 6 frees 144
				// bytes.
				kzo((void*)(nint)(*(uint*)ptr), (uint)((*(int*)((nint)ptr + 8) - *(int*)ptr) / 24 * 24));
				*(uint*)ptr = 0u;
				*(uint*)((nint)ptr + 4) = 0u;
				*(uint*)((nint)ptr + 8) = 0u;
			}
		}
	}

	internal static unsafe void ypf(std.ecw* a, uint _Newcapacity)
	{
		// 178956970 × 24 = 4294967280 fits in 32 bits, while 178956971 × 24 would not.
		if (_Newcapacity > 178956970)
		{
			yrb();
		}
		viz.PmiClipPlane* val = ytt((std.egb*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 24L);
	}

	internal static unsafe void ypg(std.egb* a, viz.PmiClipPlane* _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count * 24u);
	}

	internal static unsafe void ypi(std.ehj* a)
	{
		if (*(uint*)a != 0)
		{
			std.coc* ptr = (std.coc*)(nint)(*(uint*)a);
			if (*(uint*)ptr != 0)
			{
				// Rounds the span down to whole 4-byte values before freeing, then zeroes the
				// triple.
				kzo((void*)(nint)(*(uint*)ptr), (uint)(*(int*)((nint)ptr + 8) - *(int*)ptr >> 2 << 2));
				*(uint*)ptr = 0u;
				*(uint*)((nint)ptr + 4) = 0u;
				*(uint*)((nint)ptr + 8) = 0u;
			}
		}
	}

	internal static unsafe void ypj(std.cli* a, uint _Newcapacity)
	{
		// 1073741823 × 4 = 4294967292 is the largest 4-byte-value size that fits in 32 bits.
		if (_Newcapacity > 1073741823)
		{
			uwe();
		}
		// The buffer is left empty with room for _Newcapacity values: words 0 and 4 hold the
		// block, and word 8 holds block + _Newcapacity × 4.
		uint* val = uwb((std.dab*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 4L);
	}

	/// <summary>
	/// Does the same forwarding as ymp but returns akji's result. The manager and element pointers
	/// are read as 32-bit ints, matching the 4-byte pointer words used throughout.
	/// </summary>
	internal static unsafe viz.SetPmiElementVisibilityCommand* ypm(viz.SetPmiElementVisibilityCommand* _Location, viz.PmiManager** a, viz.PmiElement** b, bool* c)
	{
		byte num = *(byte*)c;
		int num2 = *(int*)b;
		int num3 = *(int*)a;
		return akji(_Location, (viz.PmiManager*)(nint)num3, (viz.PmiElement*)(nint)num2, num != 0);
	}

	internal static unsafe viz.PmiTransformOverride* ypq(viz.PmiTransformOverride* _Ptr) => _Ptr;

	internal static unsafe viz.PmiColorOverride* ypt(viz.PmiColorOverride* _Ptr) => _Ptr;

	internal static unsafe viz.PmiVisibilityOverride* ypw(viz.PmiVisibilityOverride* _Ptr) => _Ptr;

	internal static unsafe viz.PmiClipPlane* ypz(viz.PmiClipPlane* _Ptr) => _Ptr;

	/// <summary>
	/// Commits the guard. The used end (word 4) is copied into the start (word 0), so cleanup finds
	/// an empty run, and the returned end is where the next elements go.
	/// </summary>
	internal static unsafe viz.PmiClipPlane* yqd(std.ehr* a)
	{
		*(nint*)a = *(nint*)((nint)a + 4);
		return *(viz.PmiClipPlane**)((nint)a + 4);
	}

	internal static unsafe void yqe(std.ehr* a)
	{
	}

	/// <summary>
	/// Starts a guard with start and used end both at _Dest and the allocator in word 8. The run
	/// stays empty until elements are built and word 4 advances.
	/// </summary>
	internal static unsafe std.ehr* yqf(std.ehr* a, viz.PmiClipPlane* _Dest, std.egb* _Al_)
	{
		*(nint*)a = (nint)_Dest;
		*(nint*)((nint)a + 4) = (nint)_Dest;
		*(nint*)((nint)a + 8) = (nint)_Al_;
		return a;
	}

	internal static unsafe viz.PmiVisibilityOverride* yqg(std.ehq* a)
	{
		*(nint*)a = *(nint*)((nint)a + 4);
		return *(viz.PmiVisibilityOverride**)((nint)a + 4);
	}

	internal static unsafe void yqh(std.ehq* a)
	{
	}

	internal static unsafe std.ehq* yqi(std.ehq* a, viz.PmiVisibilityOverride* _Dest, std.efy* _Al_)
	{
		*(nint*)a = (nint)_Dest;
		*(nint*)((nint)a + 4) = (nint)_Dest;
		*(nint*)((nint)a + 8) = (nint)_Al_;
		return a;
	}

	internal static unsafe viz.PmiColorOverride* yqj(std.ehp* a)
	{
		*(nint*)a = *(nint*)((nint)a + 4);
		return *(viz.PmiColorOverride**)((nint)a + 4);
	}

	internal static unsafe void yqk(std.ehp* a)
	{
	}

	internal static unsafe std.ehp* yql(std.ehp* a, viz.PmiColorOverride* _Dest, std.efv* _Al_)
	{
		*(nint*)a = (nint)_Dest;
		*(nint*)((nint)a + 4) = (nint)_Dest;
		*(nint*)((nint)a + 8) = (nint)_Al_;
		return a;
	}

	internal static unsafe viz.PmiTransformOverride* yqm(std.eho* a)
	{
		*(nint*)a = *(nint*)((nint)a + 4);
		return *(viz.PmiTransformOverride**)((nint)a + 4);
	}

	internal static unsafe void yqn(std.eho* a)
	{
	}

	internal static unsafe std.eho* yqo(std.eho* a, viz.PmiTransformOverride* _Dest, std.efs* _Al_)
	{
		*(nint*)a = (nint)_Dest;
		*(nint*)((nint)a + 4) = (nint)_Dest;
		*(nint*)((nint)a + 8) = (nint)_Al_;
		return a;
	}

	/// <summary>
	/// Same empty-with-capacity setup as yoq without the limit check up front; ytq still checks the
	/// count and calls kwe if it is too large.
	/// </summary>
	internal static unsafe void yqq(std.ecz* a, uint _Newcapacity)
	{
		viz.PmiTransformOverride* val = ytq((std.efs*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 68L);
	}

	internal static unsafe uint yqr(std.ecz* a)
	{
		// Same record-count limit as yoq and ytq, whatever buffer is passed.
		return 63161283u;
	}

	internal static unsafe uint yqs(std.efs* A_0)
	{
		return 63161283u;
	}

	internal static unsafe void yqu(std.ecy* a, uint _Newcapacity)
	{
		viz.PmiColorOverride* val = ytr((std.efv*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 8L);
	}

	internal static unsafe uint yqv(std.ecy* a)
	{
		return 536870911u;
	}

	internal static unsafe uint yqw(std.efv* A_0)
	{
		return 536870911u;
	}

	internal static unsafe void yqy(std.ecx* a, uint _Newcapacity)
	{
		viz.PmiVisibilityOverride* val = yts((std.efy*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 8L);
	}

	internal static unsafe uint yqz(std.ecx* a)
	{
		return 536870911u;
	}

	internal static unsafe uint yra(std.efy* A_0)
	{
		return 536870911u;
	}

	/// <summary>
	/// Same as ypf without the up-front limit check; ytt still calls kwe for oversized counts.
	/// </summary>
	internal static unsafe void yrc(std.ecw* a, uint _Newcapacity)
	{
		viz.PmiClipPlane* val = ytt((std.egb*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 24L);
	}

	internal static unsafe uint yrd(std.ecw* a)
	{
		return 178956970u;
	}

	internal static unsafe uint yre(std.egb* A_0)
	{
		return 178956970u;
	}

	internal static unsafe std.ehx* yrf(std.ehg* a) => (std.ehx*)a;

	internal static unsafe std.ehx* alqh(std.ehg* a) => (std.ehx*)a;

	internal static unsafe std.ehy* yrg(std.ehh* a) => (std.ehy*)a;

	internal static unsafe std.ehy* alqi(std.ehh* a) => (std.ehy*)a;

	internal static unsafe std.ehz* yrh(std.ehi* a) => (std.ehz*)a;

	internal static unsafe std.ehz* alqj(std.ehi* a) => (std.ehz*)a;

	internal static unsafe void yri(std.cli* a, uint _Newcapacity)
	{
		uint* val = uwb((std.dab*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 4L);
	}

	internal static unsafe viz.PmiTransformOverride* yrl(viz.PmiTransformOverride* _Arg) => _Arg;

	internal static unsafe void yrn(viz.PmiTransformOverride** _Val, int* _Off)
	{
	}

	internal static unsafe viz.PmiColorOverride* yrp(viz.PmiColorOverride* _Arg) => _Arg;

	internal static unsafe void yrr(viz.PmiColorOverride** _Val, int* _Off)
	{
	}

	internal static unsafe viz.PmiVisibilityOverride* yrt(viz.PmiVisibilityOverride* _Arg) => _Arg;

	internal static unsafe void yrv(viz.PmiVisibilityOverride** _Val, int* _Off)
	{
	}

	internal static unsafe viz.PmiClipPlane* yrx(viz.PmiClipPlane* _Arg) => _Arg;

	internal static unsafe void yrz(viz.PmiClipPlane** _Val, int* _Off)
	{
	}

	/// <summary>
	/// Copies one 32-bit value from a into _Ptr; the allocator argument is not read.
	/// </summary>
	internal static unsafe void ysb(std.dab* __unnamed000, uint* _Ptr, uint* a)
	{
		*(uint*)_Ptr = *(uint*)a;
	}

	internal static unsafe viz.PmiText** ysc(viz.PmiText** _Arg) => _Arg;

	internal static unsafe viz.PmiMesh** yse(viz.PmiMesh** _Arg) => _Arg;

	/// <summary>
	/// Calls yuw on each 28-byte mesh in [_First, _Last), front to back, and does nothing when the
	/// pointers are equal. _Last must be a whole number of 28-byte steps from _First for the loop
	/// to reach it.
	/// </summary>
	internal static unsafe void ysf(viz.PmiMesh* _First, viz.PmiMesh* _Last, std.ehy* _Al)
	{
		if (_First != _Last)
		{
			do
			{
				yuw(_First);
				_First = (viz.PmiMesh*)((nint)_First + 28);
			}
			while (_First != _Last);
		}
	}

	internal static unsafe viz.PmiPolyline** ysg(viz.PmiPolyline** _Arg) => _Arg;

	/// <summary>
	/// Calls yvq with 0 on each 20-byte polyline from _First up to _Last; an empty range calls
	/// nothing.
	/// </summary>
	internal static unsafe void ysh(viz.PmiPolyline* _First, viz.PmiPolyline* _Last, std.ehz* _Al)
	{
		if (_First != _Last)
		{
			do
			{
				yvq(_First, 0u);
				_First = (viz.PmiPolyline*)((nint)_First + 20);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Reads the count through the pointer and allocates that many records with ytq, so ytq's limit
	/// check and size rules apply.
	/// </summary>
	internal static unsafe viz.PmiTransformOverride* ysi(std.efs* _Al, uint* _Count)
	{
		return ytq(_Al, *_Count);
	}

	internal static unsafe viz.PmiColorOverride* ysj(std.efv* _Al, uint* _Count)
	{
		return ytr(_Al, *_Count);
	}

	internal static unsafe viz.PmiVisibilityOverride* ysk(std.efy* _Al, uint* _Count)
	{
		return yts(_Al, *_Count);
	}

	internal static unsafe viz.PmiClipPlane* ysl(std.egb* _Al, uint* _Count)
	{
		return ytt(_Al, *_Count);
	}

	internal static unsafe std.ehx* ysm(std.eib* a) => (std.ehx*)a;

	internal static unsafe std.ehx* alqk(std.eib* a) => (std.ehx*)a;

	internal static unsafe std.ehy* ysn(std.eic* a) => (std.ehy*)a;

	internal static unsafe std.ehy* alql(std.eic* a) => (std.ehy*)a;

	internal static unsafe std.ehz* yso(std.eid* a) => (std.ehz*)a;

	internal static unsafe std.ehz* alqm(std.eid* a) => (std.ehz*)a;

	/// <summary>
	/// Copies the 32-bit value at a into _Location and returns _Location.
	/// </summary>
	internal static unsafe uint* ysx(uint* _Location, uint* a)
	{
		*(uint*)_Location = *(uint*)a;
		return _Location;
	}

	/// <summary>
	/// Builds one text element at the guard's used end (word 4) from b via yws. Word 4 then moves
	/// forward by 76 bytes so that a later commit or cleanup covers the new element.
	/// </summary>
	internal static unsafe void ysy(std.eif* a, viz.PmiText* b)
	{
		yws((viz.PmiText*)(nint)(*(int*)((nint)a + 4)), b);
		*(nint*)((nint)a + 4) = (nint)(*(nint*)((nint)a + 4) + 76L);
	}

	internal static unsafe viz.PmiText* ysz(viz.PmiText* _Ptr) => _Ptr;

	internal static unsafe void ytb(std.eih* a, viz.PmiMesh* b)
	{
		// Builds a mesh at word 4 from b via ywt, then advances word 4 by the 28-byte mesh size.
		ywt((viz.PmiMesh*)(nint)(*(int*)((nint)a + 4)), b);
		*(nint*)((nint)a + 4) = (nint)(*(nint*)((nint)a + 4) + 28L);
	}

	internal static unsafe viz.PmiMesh* ytc(viz.PmiMesh* _Ptr) => _Ptr;

	internal static unsafe void ytd(std.ehy* __unnamed000, viz.PmiMesh* _Ptr)
	{
		yuw(_Ptr);
	}

	internal static unsafe void yte(std.eij* a, viz.PmiPolyline* b)
	{
		// Builds a polyline at word 4 from b via ywu, then advances word 4 by 20 bytes.
		ywu((viz.PmiPolyline*)(nint)(*(int*)((nint)a + 4)), b);
		*(nint*)((nint)a + 4) = (nint)(*(nint*)((nint)a + 4) + 20L);
	}

	internal static unsafe viz.PmiPolyline* ytf(viz.PmiPolyline* _Ptr) => _Ptr;

	internal static unsafe void ytg(std.ehz* __unnamed000, viz.PmiPolyline* _Ptr)
	{
		yvq(_Ptr, 0u);
	}

	internal static unsafe viz.PmiPolyline* yth(std.eij* a)
	{
		*(nint*)a = *(nint*)((nint)a + 4);
		return *(viz.PmiPolyline**)((nint)a + 4);
	}

	/// <summary>
	/// Cleanup for an uncommitted polyline guard: calls yvq on every element from word 0 up to word
	/// 4. After yth has run the two are equal, so nothing is destroyed.
	/// </summary>
	internal static unsafe void yti(std.eij* a)
	{
		viz.PmiPolyline* val = *(viz.PmiPolyline**)((nint)a + 4);
		viz.PmiPolyline* ptr = (viz.PmiPolyline*)(nint)(*(int*)a);
		if (ptr != val)
		{
			do
			{
				yvq(ptr, 0u);
				ptr = (viz.PmiPolyline*)((nint)ptr + 20);
			}
			while (ptr != val);
		}
	}

	internal static unsafe std.eij* ytj(std.eij* a, viz.PmiPolyline* _Dest, std.ehz* _Al_)
	{
		*(nint*)a = (nint)_Dest;
		*(nint*)((nint)a + 4) = (nint)_Dest;
		*(nint*)((nint)a + 8) = (nint)_Al_;
		return a;
	}

	internal static unsafe viz.PmiMesh* ytk(std.eih* a)
	{
		*(nint*)a = *(nint*)((nint)a + 4);
		return *(viz.PmiMesh**)((nint)a + 4);
	}

	/// <summary>
	/// Mesh counterpart of yti: calls yuw on each mesh built since the last commit by ytk.
	/// </summary>
	internal static unsafe void ytl(std.eih* a)
	{
		viz.PmiMesh* val = *(viz.PmiMesh**)((nint)a + 4);
		viz.PmiMesh* ptr = (viz.PmiMesh*)(nint)(*(int*)a);
		if (ptr != val)
		{
			do
			{
				yuw(ptr);
				ptr = (viz.PmiMesh*)((nint)ptr + 28);
			}
			while (ptr != val);
		}
	}

	internal static unsafe std.eih* ytm(std.eih* a, viz.PmiMesh* _Dest, std.ehy* _Al_)
	{
		*(nint*)a = (nint)_Dest;
		*(nint*)((nint)a + 4) = (nint)_Dest;
		*(nint*)((nint)a + 8) = (nint)_Al_;
		return a;
	}

	internal static unsafe viz.PmiText* ytn(std.eif* a)
	{
		*(nint*)a = *(nint*)((nint)a + 4);
		return *(viz.PmiText**)((nint)a + 4);
	}

	internal static unsafe std.eif* ytp(std.eif* a, viz.PmiText* _Dest, std.ehx* _Al_)
	{
		*(nint*)a = (nint)_Dest;
		*(nint*)((nint)a + 4) = (nint)_Dest;
		*(nint*)((nint)a + 8) = (nint)_Al_;
		return a;
	}

	internal static unsafe viz.PmiTransformOverride* ytq(std.efs* a, uint _Count)
	{
		if (_Count > 63161283)
		{
			kwe();
		}
		// This cannot wrap after the check above, since at most 63161283 × 68 = 4294967244.
		uint num = _Count * 68u;
		void* ptr;
		if (num == 0)
		{
			// A count of zero returns null without calling either allocator.
			ptr = null;
		}
		else if (num >= 4096)
		{
			// Requests of 4096 bytes or more go to kvr, smaller ones to @new. For example, 60
			// records (4080 bytes) use @new, while 61 records (4148 bytes) use kvr.
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (viz.PmiTransformOverride*)ptr;
	}

	internal static unsafe viz.PmiColorOverride* ytr(std.efv* a, uint _Count)
	{
		if (_Count > 536870911)
		{
			kwe();
		}
		uint num = _Count << 3;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			// 511 entries (4088 bytes) still use @new, while 512 entries reach exactly 4096 bytes
			// and use kvr.
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (viz.PmiColorOverride*)ptr;
	}

	internal static unsafe viz.PmiVisibilityOverride* yts(std.efy* a, uint _Count)
	{
		if (_Count > 536870911)
		{
			kwe();
		}
		uint num = _Count << 3;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (viz.PmiVisibilityOverride*)ptr;
	}

	internal static unsafe viz.PmiClipPlane* ytt(std.egb* a, uint _Count)
	{
		if (_Count > 178956970)
		{
			kwe();
		}
		uint num = _Count * 24u;
		void* ptr;
		if (num == 0)
		{
			ptr = null;
		}
		else if (num >= 4096)
		{
			// 170 planes (4080 bytes) use @new, while 171 planes (4104 bytes) use kvr.
			ptr = kvr(num);
		}
		else
		{
			ptr = @new(num);
		}
		return (viz.PmiClipPlane*)ptr;
	}

	internal static unsafe void ytv(std.ehg* a, uint _Newcapacity)
	{
		// Allocates through ywh for 76-byte text elements and leaves the buffer empty with its
		// capacity end _Newcapacity × 76 bytes past the start.
		viz.PmiText* val = ywh((std.ehx*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 76L);
	}

	internal static unsafe uint ytw(std.ehg* a)
	{
		// 56512727 × 76 = 4294967252, the largest text-element count whose byte size fits in 32
		// bits.
		return 56512727u;
	}

	internal static unsafe uint ytx(std.ehx* A_0)
	{
		return 56512727u;
	}

	internal static unsafe void yty(std.ehg* a)
	{
		yvh(a);
	}

	internal static unsafe void ytz(std.ehx* a, viz.PmiText* _Ptr, uint _Count)
	{
		// Frees _Count × 76 bytes, the same size used for a text buffer of that capacity.
		kzo(_Ptr, _Count * 76u);
	}

	internal static unsafe void yub(std.ehh* a, uint _Newcapacity)
	{
		viz.PmiMesh* val = ywj((std.ehy*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 28L);
	}

	internal static unsafe uint yuc(std.ehh* a)
	{
		// 153391689 × 28 = 4294967292, the largest mesh count whose byte size fits in 32 bits.
		return 153391689u;
	}

	internal static unsafe uint yud(std.ehy* A_0)
	{
		return 153391689u;
	}

	internal static unsafe void yue(std.ehh* a)
	{
		yvj(a);
	}

	internal static unsafe void yuf(std.ehy* a, viz.PmiMesh* _Ptr, uint _Count)
	{
		// Frees _Count × 28 bytes of mesh storage through kzo.
		kzo(_Ptr, _Count * 28u);
	}

	internal static unsafe void yuh(std.ehi* a, uint _Newcapacity)
	{
		viz.PmiPolyline* val = ywl((std.ehz*)a, _Newcapacity);
		*(nint*)a = (nint)val;
		*(nint*)((nint)a + 4) = (nint)val;
		*(nint*)((nint)a + 8) = (nint)((nint)val + (nint)_Newcapacity * 20L);
	}

	internal static unsafe uint yui(std.ehi* a)
	{
		// 214748364 × 20 = 4294967280, the largest polyline count whose byte size fits in 32 bits.
		return 214748364u;
	}

	internal static unsafe uint yuj(std.ehz* A_0)
	{
		return 214748364u;
	}

	internal static unsafe void yuk(std.ehi* a)
	{
		yvl(a);
	}

	internal static unsafe void yul(std.ehz* a, viz.PmiPolyline* _Ptr, uint _Count)
	{
		// Frees _Count × 20 bytes of polyline storage through kzo.
		kzo(_Ptr, _Count * 20u);
	}

	internal static unsafe std.eim* yum(std.eie* a) => (std.eim*)a;

	internal static unsafe std.eim* alqn(std.eie* a) => (std.eim*)a;

	internal static unsafe viz.PmiText* yup(viz.PmiText* _Arg) => _Arg;

	/// <summary>
	/// Builds a text element at _Ptr from a via yws, the same construction ysy uses, but without
	/// advancing any guard.
	/// </summary>
	internal static unsafe void yuq(std.ehx* __unnamed000, viz.PmiText* _Ptr, viz.PmiText* a)
	{
		yws(_Ptr, a);
	}

	internal static unsafe viz.PmiMesh* yut(viz.PmiMesh* _Arg) => _Arg;

	/// <summary>
	/// Builds a mesh at _Ptr from a via ywt; the allocator argument is not read.
	/// </summary>
	internal static unsafe void yuu(std.ehy* __unnamed000, viz.PmiMesh* _Ptr, viz.PmiMesh* a)
	{
		ywt(_Ptr, a);
	}
}
