/*
 * Helpers that work on raw memory through fixed byte offsets and 32-bit pointers stored as int, in
 * three groups. The first group manages single-object allocations: it stores an allocator pointer,
 * reads, clears and releases an owned pointer at offset 4 through kzo, and zeroes fresh storage.
 * The second group works on a string record and its C-string helpers: they measure lengths,
 * reserve space and append characters, with every append funnelled through ahwc. The third group
 * reads flags, floats and sub-records of a viz.View and its blur and vignette records, with
 * validity checks built from their float fields.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Compares _Count bytes as unsigned values, the way memcmp does, and returns -1, 0 or 1 by the
	/// first byte that differs. With a count of 0 it returns 0 without reading memory. For example,
	/// "ab" against "ac" with count 2: the first bytes are equal, so num drops to 1 and the
	/// pointers advance. Then 'b' &lt; 'c' gives -1.
	/// </summary>
	internal unsafe static int ahrt(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		uint num = _Count;
		sbyte* ptr = _First2;
		sbyte* ptr2 = _First1;
		int result = 0;
		if (_Count != 0)
		{
			byte b = (byte)(*ptr2);
			byte b2 = (byte)(*ptr);
			// When the first byte of _First1 is smaller, the loop is skipped and result becomes
			// -1. Inside the loop the bytes can only be equal, because b >= b2 and b <= b2 both
			// hold.
			if (b >= b2)
			{
				while (b <= b2)
				{
					// A match on the last compared byte means the whole range is equal.
					if (num == 1)
					{
						return result;
					}
					num--;
					sbyte* intPtr = checked(ptr2 + 1);
					ptr2 = intPtr;
					sbyte* intPtr2 = checked(ptr + 1);
					ptr = intPtr2;
					b = (byte)(*ptr2);
					b2 = (byte)(*ptr);
					if (b < b2)
					{
						return -1;
					}
				}
				// Reached only when b > b2, so _First1 sorts after _First2.
				return 1;
			}
			result = -1;
		}
		return result;
	}

	internal unsafe static std.op* ahrw(std.uu* _Val)
	{
		return (std.op*)_Val;
	}

	internal unsafe static void ahrz(std.oz* self, std.oz* _Right)
	{
	}

	/// <summary>
	/// Two records are equal when their first 32-bit fields, stored pointers, are the same value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahsa(std.oz* self, std.oz* _Right)
	{
		int num = *(int*)self;
		int num2 = *(int*)_Right;
		return num == num2;
	}

	/// <summary>
	/// True when the iterator's stored 32-bit position is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahsf(nlohmann.json_abi_v3_11_3.detail.primitive_iterator_t* self)
	{
		int num = *(int*)self;
		return num == 0;
	}

	/// <summary>
	/// Treats the first 32-bit field as a pointer to the json value it refers to.
	/// </summary>
	internal unsafe static nlohmann.json_abi_v3_11_3.qm* ahsg(std.oz* self)
	{
		return (nlohmann.json_abi_v3_11_3.qm*)(*(int*)self);
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.qm* ahsh(std.ok* self)
	{
		return (nlohmann.json_abi_v3_11_3.qm*)(*(int*)self);
	}

	internal unsafe static k.pi* ahsi(k.pi* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the allocator pointer in the first 4 bytes and returns self, so calls can be chained.
	/// </summary>
	internal unsafe static nlohmann.json_abi_v3_11_3.aag* aawp(nlohmann.json_abi_v3_11_3.aag* self, std.zd* __alloc)
	{
		*(int*)self = (int)__alloc;
		return self;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.aag* ahsk(nlohmann.json_abi_v3_11_3.aag* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Hands obj to kzo with a size of 8 bytes. Its sibling methods pass 12, 24 and 32 bytes to kzo
	/// for their larger objects.
	/// </summary>
	internal unsafe static void ahsn(nlohmann.json_abi_v3_11_3.aag* self, std.uz* obj)
	{
		kzo((void*)obj, 8u);
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.aag* ahso(std.aah* self)
	{
		return (nlohmann.json_abi_v3_11_3.aag*)self;
	}

	/// <summary>
	/// Releases the owned 8-byte object at offset 4 only when that pointer is non-zero. Once ahsy
	/// has cleared the pointer, this call does nothing, which is how ownership is handed off.
	/// </summary>
	internal unsafe static void ahsp(std.aai* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), 8u);
		}
	}

	internal unsafe static std.mr* ahsq(std.mr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ur* aawt(std.ur* self)
	{
		return self;
	}

	/// <summary>
	/// Zeroes both 32-bit fields. The tag argument only selects this overload.
	/// </summary>
	internal unsafe static std.zg* ahsr(std.zg* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Zeroes both fields. _Val1 and args are not read.
	/// </summary>
	internal unsafe static std.zh* ahss(std.zh* self, std._One_then_variadic_args_t __unnamed000, std.mr* _Val1, std._Zero_then_variadic_args_t* args)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Stores into the first field whatever krg returns for this record, reinterpreted as std.ur.
	/// </summary>
	internal unsafe static void ahst(std.tj* self)
	{
		*(int*)self = (int)krg((std.ur*)self);
	}

	/// <summary>
	/// Zeroes both fields before the krg call, so krg sees an empty record.
	/// </summary>
	internal unsafe static std.tj* ahsu(std.tj* self, std.mr* _Parg)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)krg((std.ur*)self);
		return self;
	}

	/// <summary>
	/// Returns the owned pointer at offset 4 without giving up ownership.
	/// </summary>
	internal unsafe static std.uz* ahsx(std.aai* self)
	{
		return (std.uz*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Returns the pointer at offset 4 and clears the field, so the caller takes ownership and a
	/// later ahsp will not release it.
	/// </summary>
	internal unsafe static std.uz* ahsy(std.aai* self)
	{
		int result = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = 0;
		return (std.uz*)result;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.yb* aawq(nlohmann.json_abi_v3_11_3.yb* self, std.yc* __alloc)
	{
		*(int*)self = (int)__alloc;
		return self;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.yb* ahta(nlohmann.json_abi_v3_11_3.yb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ahtd(nlohmann.json_abi_v3_11_3.yb* self, std.uy* obj)
	{
		kzo((void*)obj, 12u);
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.yb* ahte(std.yd* self)
	{
		return (nlohmann.json_abi_v3_11_3.yb*)self;
	}

	/// <summary>
	/// Same guarded release as ahsp, for 12-byte objects.
	/// </summary>
	internal unsafe static void ahtf(std.ye* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), 12u);
		}
	}

	/// <summary>
	/// Zeroes all three 32-bit fields (12 bytes) of the new object in place and returns its
	/// address.
	/// </summary>
	internal unsafe static std.uy* ahtg(std.uy* _Location)
	{
		*(int*)_Location = 0;
		*(int*)((nint)_Location + 4) = 0;
		*(int*)((nint)_Location + 8) = 0;
		return _Location;
	}

	/// <summary>
	/// Zeroes the same three fields as ahtg. The allocator argument is not used.
	/// </summary>
	internal unsafe static void ahth(std.yc* __unnamed000, std.uy* _Ptr)
	{
		*(int*)_Ptr = 0;
		*(int*)((nint)_Ptr + 4) = 0;
		*(int*)((nint)_Ptr + 8) = 0;
	}

	internal unsafe static std.uy* ahti(std.ye* self)
	{
		return (std.uy*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Read-and-clear of the owned pointer, as in ahsy.
	/// </summary>
	internal unsafe static std.uy* ahtj(std.ye* self)
	{
		int num = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = 0;
		return (std.uy*)num;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.gp.__l2.yg* aawr(nlohmann.json_abi_v3_11_3.gp.__l2.yg* self, std.vg* __alloc)
	{
		*(int*)self = (int)__alloc;
		return self;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.gp.__l2.yg* ahtl(nlohmann.json_abi_v3_11_3.gp.__l2.yg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ahto(nlohmann.json_abi_v3_11_3.gp.__l2.yg* self, std.op* obj)
	{
		kzo((void*)obj, 24u);
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.gp.__l2.yg* ahtp(std.yh* self)
	{
		return (nlohmann.json_abi_v3_11_3.gp.__l2.yg*)self;
	}

	/// <summary>
	/// Guarded release of the owned 24-byte string object at offset 4.
	/// </summary>
	internal unsafe static void ahtq(std.yi* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), 24u);
		}
	}

	/// <summary>
	/// Builds the string at _Location from source through koj, with source passed on as a char
	/// pointer.
	/// </summary>
	internal unsafe static std.op* ahtr(std.op* _Location, k.mm* source)
	{
		return koj(_Location, (sbyte*)source);
	}

	internal unsafe static void ahts(std.vg* __unnamed000, std.op* _Ptr, k.mm* source)
	{
		koj(_Ptr, (sbyte*)source);
	}

	internal unsafe static k.mm* ahtt(k.mm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.op* ahtu(std.yi* self)
	{
		return (std.op*)(*(int*)((nint)self + 4));
	}

	internal unsafe static std.op* ahtv(std.yi* self)
	{
		int num = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = 0;
		return (std.op*)num;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.hg.__l2.yj* aaws(nlohmann.json_abi_v3_11_3.hg.__l2.yj* self, std.yk* __alloc)
	{
		*(int*)self = (int)__alloc;
		return self;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.hg.__l2.yj* ahtx(nlohmann.json_abi_v3_11_3.hg.__l2.yj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ahua(nlohmann.json_abi_v3_11_3.hg.__l2.yj* self, nlohmann.json_abi_v3_11_3.va* obj)
	{
		kzo((void*)obj, 32u);
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.hg.__l2.yj* ahub(std.yl* self)
	{
		return (nlohmann.json_abi_v3_11_3.hg.__l2.yj*)self;
	}

	/// <summary>
	/// Guarded release of the owned 32-byte object at offset 4.
	/// </summary>
	internal unsafe static void ahuc(std.ym* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), 32u);
		}
	}

	/// <summary>
	/// Hands construction of the object at _Ptr to ahud. The allocator argument is ignored.
	/// </summary>
	internal unsafe static void ahue(std.yk* __unnamed000, nlohmann.json_abi_v3_11_3.va* _Ptr)
	{
		ahud(_Ptr);
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.va* ahuf(std.ym* self)
	{
		return (nlohmann.json_abi_v3_11_3.va*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Read-and-clear of the owned pointer, as in ahsy.
	/// </summary>
	internal unsafe static nlohmann.json_abi_v3_11_3.va* ahug(std.ym* self)
	{
		int num = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = 0;
		return (nlohmann.json_abi_v3_11_3.va*)num;
	}

	/// <summary>
	/// In the string record, offset 16 holds the current length and offset 20 the capacity. This
	/// returns the length.
	/// </summary>
	internal unsafe static uint ahui(std.op* str)
	{
		return (uint)(*(int*)((nint)str + 16));
	}

	/// <summary>
	/// The lengths are added as int and cast to uint, so the sum wraps rather than failing when it
	/// is too large.
	/// </summary>
	internal unsafe static uint ahuj(std.op* str, std.op* other)
	{
		return (uint)(*(int*)((nint)str + 16) + *(int*)((nint)other + 16));
	}

	internal unsafe static uint ahuk(std.op* str, std.op* first, std.op* second)
	{
		return (uint)(*(int*)((nint)str + 16) + *(int*)((nint)first + 16) + *(int*)((nint)second + 16));
	}

	internal unsafe static void ahul(std.op* @out, std.op* arg)
	{
		uint num = (uint)(*(int*)((nint)arg + 16));
		sbyte* ptr = (sbyte*)arg;
		if ((uint)(*(int*)((nint)arg + 20)) > 15u)
		{
			ptr = (sbyte*)(*(int*)arg);
		}
		ahwc(@out, ptr, num);
	}

	internal unsafe static void ahum(std.op* @out, std.op* arg, std.op* next)
	{
		uint num = (uint)(*(int*)((nint)arg + 16));
		sbyte* ptr = (sbyte*)arg;
		if ((uint)(*(int*)((nint)arg + 20)) > 15u)
		{
			ptr = (sbyte*)(*(int*)arg);
		}
		ahwc(@out, ptr, num);
		uint num2 = (uint)(*(int*)((nint)next + 16));
		sbyte* ptr2 = (sbyte*)next;
		if ((uint)(*(int*)((nint)next + 20)) > 15u)
		{
			ptr2 = (sbyte*)(*(int*)next);
		}
		ahwc(@out, ptr2, num2);
	}

	/// <summary>
	/// Appends arg itself, then hands the last two strings to ahum, so the order is arg, next,
	/// last.
	/// </summary>
	internal unsafe static void ahun(std.op* @out, std.op* arg, std.op* next, std.op* last)
	{
		uint num = (uint)(*(int*)((nint)arg + 16));
		sbyte* ptr = (sbyte*)arg;
		if ((uint)(*(int*)((nint)arg + 20)) > 15u)
		{
			ptr = (sbyte*)(*(int*)arg);
		}
		ahwc(@out, ptr, num);
		ahum(@out, next, last);
	}

	/// <summary>
	/// Returns the string's length plus the C string's length, found by scanning to its terminating
	/// zero. For example, length 2 and "abc" give 5.
	/// </summary>
	internal unsafe static uint ahuq(std.op* str, k.nf* cstr)
	{
		uint num = (uint)(*(int*)((nint)str + 16));
		k.nf* ptr = cstr;
		if (*(sbyte*)cstr != 0)
		{
			do
			{
				ptr = (k.nf*)((nint)ptr + 1);
			}
			while (*(sbyte*)ptr != 0);
		}
		return (uint)(int)((nint)ptr - (nint)cstr + (int)num);
	}

	/// <summary>
	/// Same sum plus 1, which counts the single char in the leading parameter. For example, length
	/// 2 and "abc" give 6.
	/// </summary>
	internal unsafe static uint ahuq(sbyte __unnamed000, std.op* str, k.nf* cstr)
	{
		uint num = (uint)(*(int*)((nint)str + 16));
		k.nf* ptr = cstr;
		if (*(sbyte*)cstr != 0)
		{
			do
			{
				ptr = (k.nf*)((nint)ptr + 1);
			}
			while (*(sbyte*)ptr != 0);
		}
		int num2 = (int)((nint)ptr - (nint)cstr);
		return num + (uint)num2 + 1u;
	}

	/// <summary>
	/// Sums str, other and cstr, plus 1 for separator, which is counted as one char and never read.
	/// </summary>
	internal unsafe static uint ahur(std.op* str, sbyte* separator, std.op* other, k.nf* cstr)
	{
		uint num = (uint)(*(int*)((nint)str + 16));
		uint num2 = (uint)(*(int*)((nint)other + 16));
		k.nf* ptr = cstr;
		if (*(sbyte*)cstr != 0)
		{
			do
			{
				ptr = (k.nf*)((nint)ptr + 1);
			}
			while (*(sbyte*)ptr != 0);
		}
		int num3 = (int)((nint)ptr - (nint)cstr);
		return num + ((uint)num3 + num2) + 1u;
	}

	/// <summary>
	/// Total of cstr, first, second and suffix, plus 1 for the separator. It is used for sizing
	/// before the parts are appended.
	/// </summary>
	internal unsafe static uint ahur(sbyte* cstr, std.op* first, sbyte* separator, std.op* second, k.nf* suffix)
	{
		sbyte* ptr = cstr;
		if (*cstr != 0)
		{
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
		}
		int num = (int)((nint)ptr - (nint)cstr);
		uint num2 = (uint)(*(int*)((nint)first + 16));
		uint num3 = (uint)(*(int*)((nint)second + 16));
		k.nf* ptr2 = suffix;
		if (*(sbyte*)suffix != 0)
		{
			do
			{
				ptr2 = (k.nf*)((nint)ptr2 + 1);
			}
			while (*(sbyte*)ptr2 != 0);
		}
		int num4 = (int)((nint)ptr2 - (nint)suffix);
		return num2 + ((uint)(num4 + num) + num3) + 1u;
	}

	/// <summary>
	/// Appends one char. When length &lt; capacity, it writes in place and puts a zero terminator
	/// right after it, so the buffer holds capacity + 1 bytes. Otherwise ahut grows the storage and
	/// appends.
	/// </summary>
	internal unsafe static void ahuu(std.op* self, sbyte _Ch)
	{
		uint num = (uint)(*(int*)((nint)self + 16));
		// The length is raised before the data pointer is chosen. That is harmless because the
		// choice depends only on capacity.
		if (num < (uint)(*(int*)((nint)self + 20)))
		{
			*(int*)((nint)self + 16) = (int)num + 1;
			sbyte* ptr = (sbyte*)self;
			if ((uint)(*(int*)((nint)self + 20)) > 15u)
			{
				ptr = (sbyte*)(*(int*)self);
			}
			*(sbyte*)((nint)ptr + (int)num) = _Ch;
			*(sbyte*)((int)num + (nint)ptr + 1) = 0;
		}
		else
		{
			ahut(self, 1u, default(std.jb.__l2.of), _Ch);
		}
	}

	internal unsafe static std.op* ahuv(std.op* self, sbyte _Ch)
	{
		ahuu(self, _Ch);
		return self;
	}

	/// <summary>
	/// Appends _Right's characters to self and returns what ahwc returns, self or the result of
	/// growing.
	/// </summary>
	internal unsafe static std.op* lal(std.op* self, std.op* _Right)
	{
		uint num = (uint)(*(int*)((nint)_Right + 16));
		sbyte* ptr = (sbyte*)_Right;
		if ((uint)(*(int*)((nint)_Right + 20)) > 15u)
		{
			ptr = (sbyte*)(*(int*)_Right);
		}
		return ahwc(self, ptr, num);
	}

	/// <summary>
	/// Appends a zero-terminated string, its length measured by scanning.
	/// </summary>
	internal unsafe static void ahuw(std.op* @out, k.nf* arg)
	{
		k.nf* ptr = arg;
		if (*(sbyte*)arg != 0)
		{
			do
			{
				ptr = (k.nf*)((nint)ptr + 1);
			}
			while (*(sbyte*)ptr != 0);
		}
		int num = (int)((nint)ptr - (nint)arg);
		ahwc(@out, (sbyte*)arg, (uint)num);
	}

	/// <summary>
	/// Appends arg's characters, then the zero-terminated suffix.
	/// </summary>
	internal unsafe static void ahux(std.op* @out, std.op* arg, k.nf* suffix)
	{
		uint num = (uint)(*(int*)((nint)arg + 16));
		sbyte* ptr = (sbyte*)arg;
		if ((uint)(*(int*)((nint)arg + 20)) > 15u)
		{
			ptr = (sbyte*)(*(int*)arg);
		}
		ahwc(@out, ptr, num);
		k.nf* ptr2 = suffix;
		if (*(sbyte*)suffix != 0)
		{
			do
			{
				ptr2 = (k.nf*)((nint)ptr2 + 1);
			}
			while (*(sbyte*)ptr2 != 0);
		}
		int num2 = (int)((nint)ptr2 - (nint)suffix);
		ahwc(@out, (sbyte*)suffix, (uint)num2);
	}

	/// <summary>
	/// Appends the char at ch, then str, then suffix, in that order.
	/// </summary>
	internal unsafe static void ahuy(std.op* @out, sbyte* ch, std.op* str, k.nf* suffix)
	{
		ahuu(@out, *ch);
		ahux(@out, str, suffix);
	}

	internal unsafe static void ahuz(std.op* @out, std.op* arg, sbyte* ch, std.op* str, k.nf* suffix)
	{
		uint num = (uint)(*(int*)((nint)arg + 16));
		sbyte* ptr = (sbyte*)arg;
		if ((uint)(*(int*)((nint)arg + 20)) > 15u)
		{
			ptr = (sbyte*)(*(int*)arg);
		}
		ahwc(@out, ptr, num);
		ahuu(@out, *ch);
		ahux(@out, str, suffix);
	}

	/// <summary>
	/// Appends the C string arg, then str, the char at ch, other and suffix through ahuz.
	/// </summary>
	internal unsafe static void ahva(std.op* @out, k.mq* arg, std.op* str, sbyte* ch, std.op* other, k.nf* suffix)
	{
		k.mq* ptr = arg;
		if (*(sbyte*)arg != 0)
		{
			do
			{
				ptr = (k.mq*)((nint)ptr + 1);
			}
			while (*(sbyte*)ptr != 0);
		}
		int num = (int)((nint)ptr - (nint)arg);
		ahwc(@out, (sbyte*)arg, (uint)num);
		ahuz(@out, str, ch, other, suffix);
	}

	internal unsafe static sbyte* ahvb(sbyte* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the address 21 bytes into the array record.
	/// </summary>
	internal unsafe static sbyte* ahvd(k.aak* _Array)
	{
		return (sbyte*)((nint)_Array + 21);
	}

	internal unsafe static std.zx* ahvf(std.zx* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// True when the value's first byte, its type tag, equals 3.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahvn(nlohmann.json_abi_v3_11_3.qm* self)
	{
		return *(byte*)self == 3;
	}

	internal unsafe static k.nf* ahvp(k.nf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static k.wf* ahvq(k.wf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static k.pn* ahvr(k.pn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static k.ps* ahvs(k.ps* _Arg)
	{
		return _Arg;
	}

	internal unsafe static k.mq* ahvt(k.mq* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Grows capacity only when it is below _Newcap. ahvv is asked for the space beyond the current
	/// length, and the length is then put back to its saved value, so only capacity changes
	/// whatever ahvv did to the length.
	/// </summary>
	internal unsafe static void ahvw(std.op* self, uint _Newcap)
	{
		if ((uint)(*(int*)((nint)self + 20)) < _Newcap)
		{
			uint num = (uint)(*(int*)((nint)self + 16));
			ahvv(self, _Newcap - num, default(std.je.__l2.nv));
			*(int*)((nint)self + 16) = (int)num;
		}
	}

	/// <summary>
	/// Always returns zero.
	/// </summary>
	internal unsafe static uint ahvx()
	{
		return 0u;
	}

	/// <summary>
	/// strlen over a zero-terminated string. An empty string yields 0.
	/// </summary>
	internal unsafe static uint ahvy(sbyte* cstr)
	{
		sbyte* ptr = cstr;
		if (*cstr != 0)
		{
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
		}
		return (uint)(int)((nint)ptr - (nint)cstr);
	}

	/// <summary>
	/// Sum of the lengths of cstr and of the string *str points to. That pointer is read as a
	/// 32-bit value.
	/// </summary>
	internal unsafe static uint ahvz(sbyte* cstr, sbyte** str)
	{
		sbyte* ptr = cstr;
		if (*cstr != 0)
		{
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
		}
		int num = (int)((nint)ptr - (nint)cstr);
		sbyte* ptr2 = (sbyte*)(*(int*)str);
		sbyte* ptr3 = ptr2;
		if (*ptr2 != 0)
		{
			do
			{
				ptr3 = (sbyte*)((nint)ptr3 + 1);
			}
			while (*ptr3 != 0);
		}
		return (uint)(int)((nint)ptr3 - (nint)ptr2 + num);
	}

	/// <summary>
	/// Central append. The bytes fit when _Count &lt;= capacity - length. For example, capacity 15,
	/// length 10 and count 5 fit, ending at length 15 with the terminator at index 15, while count
	/// 6 goes to ahwb to grow.
	/// </summary>
	internal unsafe static std.op* ahwc(std.op* self, sbyte* _Ptr, uint _Count)
	{
		uint num = (uint)(*(int*)((nint)self + 16));
		if (_Count <= (uint)(*(int*)((nint)self + 20) - (int)num))
		{
			*(int*)((nint)self + 16) = (int)(num + _Count);
			sbyte* ptr = (sbyte*)self;
			if ((uint)(*(int*)((nint)self + 20)) > 15u)
			{
				ptr = (sbyte*)(*(int*)self);
			}
			// acyi copies _Count bytes to just past the old end. The terminator is then written
			// after them.
			acyi((sbyte*)((nint)ptr + (int)num), _Ptr, _Count);
			*(sbyte*)((nint)ptr + (int)num + (int)_Count) = 0;
			return self;
		}
		return ahwb(self, _Count, default(std.hq.__l2.oc), _Ptr, _Count);
	}

	/// <summary>
	/// Appends a zero-terminated string by measuring it and calling ahwc.
	/// </summary>
	internal unsafe static std.op* lal(std.op* self, sbyte* _Ptr)
	{
		sbyte* ptr = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
		}
		int num = (int)((nint)ptr - (nint)_Ptr);
		return ahwc(self, _Ptr, (uint)num);
	}

	internal unsafe static void ahwd(std.op* str)
	{
	}

	/// <summary>
	/// Appends the zero-terminated string whose pointer is stored at arg.
	/// </summary>
	internal unsafe static void ahwe(std.op* @out, sbyte** arg)
	{
		sbyte* i = (sbyte*)(*(int*)arg);
		sbyte* ptr = i;
		if (*i != 0)
		{
			do
			{
				ptr = (sbyte*)((nint)ptr + 1);
			}
			while (*ptr != 0);
		}
		int num = (int)((nint)ptr - (nint)i);
		ahwc(@out, i, (uint)num);
	}

	/// <summary>
	/// Appends arg, then the string pointed to by *str. Both are measured by scanning.
	/// </summary>
	internal unsafe static void ahwf(std.op* @out, k.qg* arg, sbyte** str)
	{
		k.qg* ptr = arg;
		if (*(sbyte*)arg != 0)
		{
			do
			{
				ptr = (k.qg*)((nint)ptr + 1);
			}
			while (*(sbyte*)ptr != 0);
		}
		int num = (int)((nint)ptr - (nint)arg);
		ahwc(@out, (sbyte*)arg, (uint)num);
		sbyte* ptr2 = (sbyte*)(*(int*)str);
		sbyte* ptr3 = ptr2;
		if (*ptr2 != 0)
		{
			do
			{
				ptr3 = (sbyte*)((nint)ptr3 + 1);
			}
			while (*ptr3 != 0);
		}
		int num2 = (int)((nint)ptr3 - (nint)ptr2);
		ahwc(@out, ptr2, (uint)num2);
	}

	internal unsafe static sbyte** ahwg(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static k.qg* ahwh(k.qg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* ahwj(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.uu* ahwk(std.uu* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Treats the first field as a node pointer and returns the address 16 bytes into that node,
	/// where the element is stored.
	/// </summary>
	internal unsafe static std.uu* ahwl(std.yw* self)
	{
		return (std.uu*)(*(int*)self + 16);
	}

	internal unsafe static std.uu* ahwm(std.oy* self)
	{
		return (std.uu*)(*(int*)self + 16);
	}

	internal unsafe static std.uu* ahwn(std.oy* self)
	{
		return (std.uu*)(*(int*)self + 16);
	}

	/// <summary>
	/// Stores the proxy pointer. The iterator argument is not read.
	/// </summary>
	internal unsafe static std.yw* ahrc(std.yw* self, std.ud* proxy, std.yx* iterator)
	{
		*(int*)self = (int)proxy;
		return self;
	}

	internal unsafe static std.oy* ahrd(std.oy* self, std.ud* proxy, std.yx* iterator)
	{
		*(int*)self = (int)proxy;
		return self;
	}

	/// <summary>
	/// Copies the first 32-bit field of source into target.
	/// </summary>
	internal unsafe static std.oy* ahwo(std.tj* source, std.oy* target)
	{
		*(int*)target = *(int*)source;
		return target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahwp(std.yw* self, std.yw* _Right)
	{
		int num = *(int*)self;
		int num2 = *(int*)_Right;
		return num == num2;
	}

	internal unsafe static k.pp* ahwq(k.pp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.detail.value_t* ahws(nlohmann.json_abi_v3_11_3.detail.value_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Swaps the two one-byte type tags through a temporary.
	/// </summary>
	internal unsafe static void ahwt(nlohmann.json_abi_v3_11_3.detail.value_t* _Left, nlohmann.json_abi_v3_11_3.detail.value_t* _Right)
	{
		nlohmann.json_abi_v3_11_3.detail.value_t value_t = (nlohmann.json_abi_v3_11_3.detail.value_t)(*(byte*)_Left);
		*(byte*)_Left = *(byte*)_Right;
		*_Right = value_t;
	}

	internal unsafe static nlohmann.json_abi_v3_11_3.qm.json_value* ahwu(nlohmann.json_abi_v3_11_3.qm.json_value* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Valid only when the int at offset 16 is positive, at least one of the floats at 20 and 24 is
	/// positive, and one of the four floats at 0 to 12 is positive. For example, 3, 2.0 and 0 with
	/// sides 0, 0, 5, 0 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahwx(viz.ViewBorderBlur* self)
	{
		if (*(int*)((nint)self + 16) > 0)
		{
			if (*(float*)((nint)self + 20) > 0f || *(float*)((nint)self + 24) > 0f)
			{
				float num = *(float*)self;
				float num2 = *(float*)((nint)self + 4);
				float num3 = *(float*)((nint)self + 8);
				float num4 = *(float*)((nint)self + 12);
				if (!((num > 0f) | (num2 > 0f) | (num3 > 0f) | (num4 > 0f)))
				{
					return false;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Needs a positive float at offset 16 or 20, plus at least one positive value among the four
	/// floats at 0 to 12.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahwy(viz.ViewBorderVignette* self)
	{
		if (!(*(float*)((nint)self + 16) > 0f | (*(float*)((nint)self + 20) > 0f)))
		{
			return false;
		}
		float num = *(float*)self;
		float num2 = *(float*)((nint)self + 4);
		float num3 = *(float*)((nint)self + 8);
		float num4 = *(float*)((nint)self + 12);
		if (!((num > 0f) | (num2 > 0f) | (num3 > 0f) | (num4 > 0f)))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns the camera pointer held at offset 88.
	/// </summary>
	internal unsafe static viz.Camera* ahwz(viz.View* self)
	{
		return (viz.Camera*)(*(int*)((nint)self + 88));
	}

	/// <summary>
	/// Increments the counter at offset 120.
	/// </summary>
	internal unsafe static void ahxc(viz.View* self)
	{
		*(int*)((nint)self + 120) = *(int*)((nint)self + 120) + 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxd(viz.View* self)
	{
		return *(byte*)((nint)self + 362) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxe(viz.View* self)
	{
		return *(int*)((nint)self + 468) != 0;
	}

	/// <summary>
	/// The four floats at 132 to 144 all equal to -1 mark the rectangle as unset, so false. Any
	/// other value gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxf(viz.View* self)
	{
		float num = *(float*)((nint)self + 132);
		float num2 = *(float*)((nint)self + 136);
		float num3 = *(float*)((nint)self + 140);
		float num4 = *(float*)((nint)self + 144);
		int num5 = ((!(num == -1f) || !(num2 == -1f) || !(num3 == -1f) || !(num4 == -1f)) ? 1 : 0);
		if (num5 == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns the address of the same four-float rectangle that ahxf tests.
	/// </summary>
	internal unsafe static viz.rc* ahxg(viz.View* self)
	{
		return (viz.rc*)((nint)self + 132);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxj(viz.View* self)
	{
		return *(byte*)((nint)self + 149) != 0;
	}

	/// <summary>
	/// Writes the flag byte at offset 149 that ahxj reads.
	/// </summary>
	internal unsafe static void ahxk(viz.View* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((nint)self + 149) = isEnabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxl(viz.View* self)
	{
		return *(byte*)((nint)self + 150) != 0;
	}

	internal unsafe static void ahxm(viz.View* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((nint)self + 150) = isEnabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxn(viz.View* self)
	{
		return *(byte*)((nint)self + 151) != 0;
	}

	internal unsafe static void ahxo(viz.View* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((nint)self + 151) = isEnabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxp(viz.View* self)
	{
		return *(byte*)((nint)self + 152) != 0;
	}

	internal unsafe static float ahxq(viz.View* self)
	{
		return *(float*)((nint)self + 224);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxr(viz.View* self)
	{
		return *(byte*)((nint)self + 228) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxs(viz.View* self)
	{
		return *(byte*)((nint)self + 229) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxt(viz.View* self)
	{
		return *(byte*)((nint)self + 230) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxu(viz.View* self)
	{
		return *(byte*)((nint)self + 231) != 0;
	}

	internal unsafe static viz.RenderingMode ahxv(viz.View* self)
	{
		return (viz.RenderingMode)(*(int*)((nint)self + 232));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxw(viz.View* self)
	{
		return *(byte*)((nint)self + 236) != 0;
	}

	internal unsafe static viz.EdgeRenderingMode ahxy(viz.View* self)
	{
		return (viz.EdgeRenderingMode)(*(int*)((nint)self + 256));
	}

	/// <summary>
	/// Runs the blur check of ahwx on the blur record embedded at offset 260.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahxz(viz.View* self)
	{
		return ahwx((viz.ViewBorderBlur*)((nint)self + 260));
	}

	/// <summary>
	/// The same test as ahwy, applied to the floats at 288 to 308 inside the view: a positive value
	/// at 304 or 308, and one of 288 to 300 positive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahyb(viz.View* self)
	{
		if (!((*(float*)((nint)self + 304) > 0f) | (*(float*)((nint)self + 308) > 0f)))
		{
			return false;
		}
		float num = *(float*)((nint)self + 288);
		float num2 = *(float*)((nint)self + 292);
		float num3 = *(float*)((nint)self + 296);
		float num4 = *(float*)((nint)self + 300);
		if (!((num > 0f) | (num2 > 0f) | (num3 > 0f) | (num4 > 0f)))
		{
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahyd(viz.View* self)
	{
		return *(byte*)((nint)self + 313) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ahye(viz.View* self)
	{
		return *(byte*)((nint)self + 314) != 0;
	}

	/// <summary>
	/// Returns the address of the sub-record at offset 316.
	/// </summary>
	internal unsafe static viz.qn* ahyf(viz.View* self)
	{
		return (viz.qn*)((nint)self + 316);
	}

	/// <summary>
	/// The two viz.aar records sit at offsets 328 and 340, 12 bytes apart.
	/// </summary>
	internal unsafe static viz.aar* ahyg(viz.View* self)
	{
		return (viz.aar*)((nint)self + 328);
	}

	internal unsafe static viz.aar* ahyh(viz.View* self)
	{
		return (viz.aar*)((nint)self + 340);
	}

	/// <summary>
	/// Reads the float at offset 352. The next method reads the one at 356.
	/// </summary>
	internal unsafe static float ahyi(viz.View* self)
	{
		return *(float*)((nint)self + 352);
	}

	internal unsafe static float ahyj(viz.View* self)
	{
		return *(float*)((nint)self + 356);
	}
}
