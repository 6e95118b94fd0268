/*
 * Provides low-level helpers over raw memory read and written as 32-bit pointers: component-wise
 * float arithmetic on 4-, 3- and 2-float values, conversion of four color bytes to floats, and the
 * storage steps behind growable arrays of 28-, 32- and 2-byte elements and two hash tables keyed
 * by vertex pointers. The arrays keep three pointers (first, last, end) at offsets 0, 4 and 8.
 * Growth runs through a capacity calculator, an allocator that bounds the byte count to 32 bits,
 * and a replace step that frees the old buffer before storing the new pointers. A hash insert
 * links a 16-byte node into a doubly linked list and updates per-bucket first/last pointers, and a
 * load test that counts the pending element decides whether to rehash first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Overlapping source and destination ranges are allowed here, which the backward copies below
	/// rely on. Pointers are stored and read as 32-bit ints throughout, matching the 4-byte field
	/// spacing.
	/// </summary>
	/// <summary>
	/// Frees _Count elements of 96 bytes each. The size must match what lwv allocated for the same
	/// count.
	/// </summary>
	internal static unsafe void lqr(std.aeb* a, viz.acy* _Ptr, uint _Count)
	{
		// _Count * 96 is computed in uint, so the byte count only matches the allocation for
		// counts that lwv accepted.
		kzo((void*)_Ptr, _Count * 96u);
	}
	/// <summary>
	/// Identity accessor: the argument comes back unchanged.
	/// </summary>
	internal static unsafe std.aeb* lqs(std.aeb* a)
	{
		return a;
	}
	/// <summary>
	/// The byte at offset 12 is a flag: when it is zero, mka is called before the same address is
	/// returned retyped as a 3-float vector.
	/// </summary>
	internal static unsafe viz.qn* lqt(std.afe* a)
	{
		if (*(byte*)((nint)a + 12) == 0)
		{
			mka();
		}
		return (viz.qn*)a;
	}
	/// <summary>
	/// Scales all four floats by value. Each component is multiplied in double and rounded back to
	/// float, and each slot is read before it is written, so a may be the same pointer as color.
	/// </summary>
	internal static unsafe viz.rc* lqu(viz.rc* a, viz.rc* color, float value)
	{
		*(float*)a = (float)((double)(*(float*)color) * (double)value);
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)color + 4)) * (double)value);
		*(float*)((nint)a + 8) = (float)((double)(*(float*)((nint)color + 8)) * (double)value);
		*(float*)((nint)a + 12) = (float)((double)(*(float*)((nint)color + 12)) * (double)value);
		return a;
	}
	/// <summary>
	/// Component-wise difference color1 - color2 over four floats, with the same double
	/// intermediate and the same tolerance of a aliasing either input.
	/// </summary>
	internal static unsafe viz.rc* lqv(viz.rc* a, viz.rc* color1, viz.rc* color2)
	{
		*(float*)a = (float)((double)(*(float*)color1) - (double)(*(float*)color2));
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)color1 + 4)) - (double)(*(float*)((nint)color2 + 4)));
		*(float*)((nint)a + 8) = (float)((double)(*(float*)((nint)color1 + 8)) - (double)(*(float*)((nint)color2 + 8)));
		*(float*)((nint)a + 12) = (float)((double)(*(float*)((nint)color1 + 12)) - (double)(*(float*)((nint)color2 + 12)));
		return a;
	}
	/// <summary>
	/// Component-wise sum of four floats, following the same pattern as the subtraction above.
	/// </summary>
	internal static unsafe viz.rc* lqw(viz.rc* a, viz.rc* color1, viz.rc* color2)
	{
		*(float*)a = (float)((double)(*(float*)color1) + (double)(*(float*)color2));
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)color1 + 4)) + (double)(*(float*)((nint)color2 + 4)));
		*(float*)((nint)a + 8) = (float)((double)(*(float*)((nint)color1 + 8)) + (double)(*(float*)((nint)color2 + 8)));
		*(float*)((nint)a + 12) = (float)((double)(*(float*)((nint)color1 + 12)) + (double)(*(float*)((nint)color2 + 12)));
		return a;
	}
	/// <summary>
	/// Maps each of four bytes to a float in [0, 1] by dividing by 255. For example, 255 becomes
	/// 1.0, 128 about 0.502 and 0 becomes 0.0. The result is written to b, which is also returned.
	/// </summary>
	internal static unsafe viz.rc* lqx(viz.acb* a, viz.rc* b)
	{
		*(float*)b = (float)((uint)(*(byte*)a) / 255d);
		*(float*)((nint)b + 4) = (float)((uint)(*(byte*)((nint)a + 1)) / 255d);
		*(float*)((nint)b + 8) = (float)((uint)(*(byte*)((nint)a + 2)) / 255d);
		*(float*)((nint)b + 12) = (float)((uint)(*(byte*)((nint)a + 3)) / 255d);
		return b;
	}
	/// <summary>
	/// Delegates the work to lvb, with the output first, and returns the output pointer so the call
	/// can be chained.
	/// </summary>
	internal static unsafe std.afe* lqy(viz.aff* a, std.afe* b, viz.ach* plane)
	{
		lvb(b, a, plane);
		return b;
	}
	/// <summary>
	/// Euclidean length of a 3-float vector. The sum of squares is rounded to float before the
	/// square root, so (3, 4, 0) gives 25 and then 5.
	/// </summary>
	internal static unsafe float lra(viz.qn* a)
	{
		double z;
		double x;
		double y = (double)(*(float*)((nint)a + 4));
		x = (double)(*(float*)a);
		z = (double)(*(float*)((nint)a + 8));
		return (float)Math.Sqrt((double)(float)(y * y + x * x + z * z));
	}
	/// <summary>
	/// Three-component version of the scale helper, with the same aliasing tolerance.
	/// </summary>
	internal static unsafe viz.qn* lqu(viz.qn* a, viz.qn* vector, float value)
	{
		*(float*)a = (float)((double)(*(float*)vector) * (double)value);
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)vector + 4)) * (double)value);
		*(float*)((nint)a + 8) = (float)((double)(*(float*)((nint)vector + 8)) * (double)value);
		return a;
	}
	/// <summary>
	/// Three-component difference vector1 - vector2.
	/// </summary>
	internal static unsafe viz.qn* lqv(viz.qn* a, viz.qn* vector1, viz.qn* vector2)
	{
		*(float*)a = (float)((double)(*(float*)vector1) - (double)(*(float*)vector2));
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)vector1 + 4)) - (double)(*(float*)((nint)vector2 + 4)));
		*(float*)((nint)a + 8) = (float)((double)(*(float*)((nint)vector1 + 8)) - (double)(*(float*)((nint)vector2 + 8)));
		return a;
	}
	/// <summary>
	/// Three-component sum.
	/// </summary>
	internal static unsafe viz.qn* lqw(viz.qn* a, viz.qn* vector1, viz.qn* vector2)
	{
		*(float*)a = (float)((double)(*(float*)vector1) + (double)(*(float*)vector2));
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)vector1 + 4)) + (double)(*(float*)((nint)vector2 + 4)));
		*(float*)((nint)a + 8) = (float)((double)(*(float*)((nint)vector1 + 8)) + (double)(*(float*)((nint)vector2 + 8)));
		return a;
	}
	/// <summary>
	/// Two-component scale.
	/// </summary>
	internal static unsafe viz.abe* lqu(viz.abe* a, viz.abe* vector, float value)
	{
		*(float*)a = (float)((double)(*(float*)vector) * (double)value);
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)vector + 4)) * (double)value);
		return a;
	}
	/// <summary>
	/// Two-component difference vector1 - vector2.
	/// </summary>
	internal static unsafe viz.abe* lqv(viz.abe* a, viz.abe* vector1, viz.abe* vector2)
	{
		*(float*)a = (float)((double)(*(float*)vector1) - (double)(*(float*)vector2));
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)vector1 + 4)) - (double)(*(float*)((nint)vector2 + 4)));
		return a;
	}
	/// <summary>
	/// Two-component sum.
	/// </summary>
	internal static unsafe viz.abe* lqw(viz.abe* a, viz.abe* vector1, viz.abe* vector2)
	{
		*(float*)a = (float)((double)(*(float*)vector1) + (double)(*(float*)vector2));
		*(float*)((nint)a + 4) = (float)((double)(*(float*)((nint)vector1 + 4)) + (double)(*(float*)((nint)vector2 + 4)));
		return a;
	}
	/// <summary>
	/// Builds an iterator by storing only the node pointer as a 32-bit value. The list argument is
	/// ignored. lrc, lrd and lre below work the same way.
	/// </summary>
	internal static unsafe std.aee* lrb(std.aee* a, std.aet* A_0, std.afg* A_1)
	{
		*(int*)a = (int)A_0;
		return a;
	}
	internal static unsafe std.aej* lrc(std.aej* a, std.aew* A_0, std.afh* A_1)
	{
		*(int*)a = (int)A_0;
		return a;
	}
	internal static unsafe std.aed* lrd(std.aed* a, std.aet* A_0, std.afg* A_1)
	{
		*(int*)a = (int)A_0;
		return a;
	}
	internal static unsafe std.aei* lre(std.aei* a, std.aew* A_0, std.afh* A_1)
	{
		*(int*)a = (int)A_0;
		return a;
	}
	/// <summary>
	/// Allocates *_Count elements through mde. The count is read as a 32-bit int and then passed on
	/// unsigned.
	/// </summary>
	internal static unsafe viz.ColorMeshVertex* lrg(std.adk* _Al, uint* _Count)
	{
		return mde(_Al, (uint)(*(int*)_Count));
	}
	internal static unsafe viz.ColorMeshVertex* lrh(viz.ColorMeshVertex* _Ptr)
	{
		return _Ptr;
	}
	/// <summary>
	/// Reads the element pointer held in a 32-bit slot.
	/// </summary>
	internal static unsafe viz.ColorMeshVertex* lrj(viz.ColorMeshVertex** _It)
	{
		return (viz.ColorMeshVertex*)(*(int*)_It);
	}
	/// <summary>
	/// Copies [_First, _Last) to _Dest through lyb and returns the end of the destination. The
	/// distance is rounded down to whole 28-byte elements, so three vertices (84 bytes) give _Dest
	/// + 84.
	/// </summary>
	internal static unsafe viz.ColorMeshVertex* lrk(viz.ColorMeshVertex* _First, viz.ColorMeshVertex* _Last, viz.ColorMeshVertex* _Dest, std.adk* _Al)
	{
		lyb(_First, _Last, _Dest);
		return (viz.ColorMeshVertex*)(((nint)_Last - (nint)_First) / 28 * 28 + (nint)_Dest);
	}
	internal static unsafe viz.TextureMeshVertex* lrm(std.adi* _Al, uint* _Count)
	{
		return mdd(_Al, (uint)(*(int*)_Count));
	}
	internal static unsafe viz.TextureMeshVertex* lrn(viz.TextureMeshVertex* _Ptr)
	{
		return _Ptr;
	}
	internal static unsafe viz.TextureMeshVertex* lrp(viz.TextureMeshVertex** _It)
	{
		return (viz.TextureMeshVertex*)(*(int*)_It);
	}
	/// <summary>
	/// Same as lrk for 32-byte vertices. The shift by 5 divides the byte distance by 32.
	/// </summary>
	internal static unsafe viz.TextureMeshVertex* lrq(viz.TextureMeshVertex* _First, viz.TextureMeshVertex* _Last, viz.TextureMeshVertex* _Dest, std.adi* _Al)
	{
		lyg(_First, _Last, _Dest);
		return (viz.TextureMeshVertex*)(((nint)_Last - (nint)_First >> 5) * 32 + (nint)_Dest);
	}
	internal static unsafe viz.acy* lrr(viz.acy* _Ptr)
	{
		return _Ptr;
	}
	internal static unsafe viz.acy* lru(viz.acy* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Backward copy: _Dest marks the end of the target range, so the bytes land in [_Dest - n,
	/// _Dest). memmove returns its destination, which here is the start of the copied block. For
	/// two 96-byte elements, n is 192.
	/// </summary>
	internal static unsafe viz.acy* lrx(viz.acy* _First, viz.acy* _Last, viz.acy* _Dest)
	{
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		return (viz.acy*)memmove((void*)((nint)_Dest - (int)byteCount), (void*)_First, byteCount);
	}
	internal static unsafe viz.acy* lry(viz.acy** _Val)
	{
		return (viz.acy*)(*(int*)_Val);
	}
	/// <summary>
	/// Forward copy with memmove that returns the position just past the last byte written, so
	/// consecutive calls can append.
	/// </summary>
	internal static unsafe viz.acy* lrz(viz.acy* _First, viz.acy* _Last, viz.acy* _Dest)
	{
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (viz.acy*)((nint)_Dest + (int)byteCount);
	}
	internal static unsafe viz.adb* lsa(viz.adb* _Ptr)
	{
		return _Ptr;
	}
	internal static unsafe viz.adb* lsd(viz.adb* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Backward copy for the other element type, using the same _Dest-is-end convention as lrx.
	/// </summary>
	internal static unsafe viz.adb* lsg(viz.adb* _First, viz.adb* _Last, viz.adb* _Dest)
	{
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		return (viz.adb*)memmove((void*)((nint)_Dest - (int)byteCount), (void*)_First, byteCount);
	}
	internal static unsafe viz.adb* lsh(viz.adb** _Val)
	{
		return (viz.adb*)(*(int*)_Val);
	}
	/// <summary>
	/// Forward copy that returns _Dest plus the byte length.
	/// </summary>
	internal static unsafe viz.adb* lsi(viz.adb* _First, viz.adb* _Last, viz.adb* _Dest)
	{
		uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (viz.adb*)((nint)_Dest + (int)byteCount);
	}
	/// <summary>
	/// Copies one 16-bit value into place. ltk does the same and ignores its allocator argument.
	/// </summary>
	internal static unsafe void lth(ushort* _Obj, ushort* a)
	{
		*_Obj = *a;
	}
	/// <summary>
	/// Allocates *_Count 16-bit indices through mdf.
	/// </summary>
	internal static unsafe ushort* lti(std.adm* _Al, uint* _Count)
	{
		return mdf(_Al, (uint)(*(int*)_Count));
	}
	internal static unsafe ushort* ltj(ushort* _Ptr)
	{
		return _Ptr;
	}
	internal static unsafe void ltk(std.adm* __unnamed000, ushort* _Ptr, ushort* a)
	{
		*_Ptr = *a;
	}
	internal static unsafe ushort* ltl(ushort** _It)
	{
		return (ushort*)(*(int*)_It);
	}
	/// <summary>
	/// Copies the indices with lzp and returns _Dest advanced by the element count times 2.
	/// </summary>
	internal static unsafe ushort* ltm(ushort* _First, ushort* _Last, ushort* _Dest, std.adm* _Al)
	{
		lzp(_First, _Last, _Dest);
		return (ushort*)(((nint)_Last - (nint)_First >> 1) * 2 + (nint)_Dest);
	}
	internal static unsafe viz.ColorMeshVertex** lto(viz.ColorMeshVertex** _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Stores the address b itself, not the pointer it holds. This differs from lrj, which reads
	/// through its argument.
	/// </summary>
	internal static unsafe std.afo* ltp(std.afo* a, viz.ColorMeshVertex** b)
	{
		*(int*)a = (int)b;
		return a;
	}
	internal static unsafe viz.ColorMeshVertex** ltr(std.aef* _Val)
	{
		return (viz.ColorMeshVertex**)_Val;
	}
	/// <summary>
	/// Builds a pair from a 32-bit node pointer at offset 0 and a one-byte flag at offset 4. ltt,
	/// ltz and lua write the same layout.
	/// </summary>
	internal static unsafe std.aeu* lts(std.aeu* a, std.aet** _Val1, bool* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		*(byte*)((nint)a + 4) = *(byte*)_Val2;
		return a;
	}
	internal static unsafe std.aeu* ltt(std.aeu* a, std.aet** _Val1, bool* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		*(byte*)((nint)a + 4) = *(byte*)_Val2;
		return a;
	}
	internal static unsafe viz.TextureMeshVertex** ltv(viz.TextureMeshVertex** _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.aft* ltw(std.aft* a, viz.TextureMeshVertex** b)
	{
		*(int*)a = (int)b;
		return a;
	}
	internal static unsafe viz.TextureMeshVertex** lty(std.aek* _Val)
	{
		return (viz.TextureMeshVertex**)_Val;
	}
	internal static unsafe std.aex* ltz(std.aex* a, std.aew** _Val1, bool* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		*(byte*)((nint)a + 4) = *(byte*)_Val2;
		return a;
	}
	internal static unsafe std.aex* lua(std.aex* a, std.aew** _Val1, bool* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		*(byte*)((nint)a + 4) = *(byte*)_Val2;
		return a;
	}
	internal static unsafe std.aek* luf(std.aek* _Val)
	{
		return _Val;
	}
	internal static unsafe std.aef* lug(std.aef* _Val)
	{
		return _Val;
	}
	/// <summary>
	/// Destroying this pointer-sized range needs no work, so the body is empty. luo is empty in the
	/// same way.
	/// </summary>
	internal static unsafe void luh(std.acr* _First, std.acr* _Last)
	{
	}
	/// <summary>
	/// Frees a single node. The 16 bytes cover the next and previous links at offsets 0 and 4 plus
	/// the 8-byte payload at offset 8 that lvr returns.
	/// </summary>
	internal static unsafe void luj(std.afq* _Al, std.aet* _Ptr)
	{
		kzo((void*)_Ptr, 16u);
	}
	internal static unsafe std.afg* luk(std.afg* _Val)
	{
		return _Val;
	}
	internal static unsafe std.afg* lul(std.afg* _Val)
	{
		return _Val;
	}
	/// <summary>
	/// Empty vector: the first, last and end pointers are all zeroed, and the allocator argument is
	/// unused.
	/// </summary>
	internal static unsafe std.aec* lum(std.aec* a, std.afa* _Al)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}
	/// <summary>
	/// Only the float is stored, at offset 0. The tag value is copied into a local but has no other
	/// effect. luu does the same.
	/// </summary>
	internal static unsafe std.afx* lun(std.afx* a, std._Zero_then_variadic_args_t __unnamed000, std._Zero_then_variadic_args_t* b, float* c)
	{
		std._Zero_then_variadic_args_t _Zero_then_variadic_args_t = *b;
		*(float*)a = *c;
		return a;
	}
	internal static unsafe void luo(std.acs* _First, std.acs* _Last)
	{
	}
	internal static unsafe void luq(std.afv* _Al, std.aew* _Ptr)
	{
		kzo((void*)_Ptr, 16u);
	}
	internal static unsafe std.afh* lur(std.afh* _Val)
	{
		return _Val;
	}
	internal static unsafe std.afh* lus(std.afh* _Val)
	{
		return _Val;
	}
	internal static unsafe std.aeh* lut(std.aeh* a, std.afb* _Al)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		*(int*)((nint)a + 8) = 0;
		return a;
	}
	internal static unsafe std.afy* luu(std.afy* a, std._Zero_then_variadic_args_t __unnamed000, std._Zero_then_variadic_args_t* b, float* c)
	{
		std._Zero_then_variadic_args_t _Zero_then_variadic_args_t = *b;
		*(float*)a = *c;
		return a;
	}
	internal static unsafe std.ady* luv(std.ady* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Exchange: the new 32-bit value goes into *_Val, and the previous value is returned for the
	/// caller to own. luz does the same.
	/// </summary>
	internal static unsafe viz.adb* luw(viz.adb** _Val, void** _New_val)
	{
		int oldValue = (int)(*(int*)_Val);
		*(int*)_Val = (int)(*(int*)_New_val);
		return (viz.adb*)oldValue;
	}
	/// <summary>
	/// Fills three 32-bit pointer slots at offsets 0, 4 and 8 from b, c and d. The tag and
	/// allocator arguments are not stored.
	/// </summary>
	internal static unsafe std.adx* lux(std.adx* a, std._One_then_variadic_args_t __unnamed000, std.ady* _Val1, viz.adb** b, viz.adb** c, viz.adb** d)
	{
		*(int*)a = (int)(*(int*)b);
		*(int*)((nint)a + 4) = (int)(*(int*)c);
		*(int*)((nint)a + 8) = (int)(*(int*)d);
		return a;
	}
	internal static unsafe std.aeb* luy(std.aeb* _Arg)
	{
		return _Arg;
	}
	internal static unsafe viz.acy* luz(viz.acy** _Val, void** _New_val)
	{
		int oldValue = (int)(*(int*)_Val);
		*(int*)_Val = (int)(*(int*)_New_val);
		return (viz.acy*)oldValue;
	}
	internal static unsafe std.aea* lva(std.aea* a, std._One_then_variadic_args_t __unnamed000, std.aeb* _Val1, viz.acy** b, viz.acy** c, viz.acy** d)
	{
		*(int*)a = (int)(*(int*)b);
		*(int*)((nint)a + 4) = (int)(*(int*)c);
		*(int*)((nint)a + 8) = (int)(*(int*)d);
		return a;
	}
	/// <summary>
	/// Takes the node pointer out of offset 4 and leaves zero behind. Zero is the value lvd and lvf
	/// treat as nothing to free in their own holders.
	/// </summary>
	internal static unsafe std.aew* lvc(std.afz* a)
	{
		int node = *(int*)((nint)a + 4);
		*(int*)((nint)a + 4) = 0;
		return (std.aew*)node;
	}
	/// <summary>
	/// Frees the 16-byte node at offset 4 only when that slot is non-zero, so a released holder
	/// frees nothing.
	/// </summary>
	internal static unsafe void lvd(std.afu* a)
	{
		if (*(int*)((nint)a + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)a + 4)), 16u);
		}
	}
	/// <summary>
	/// Same release step as lvc for the other node type.
	/// </summary>
	internal static unsafe std.aet* lve(std.aga* a)
	{
		int node = *(int*)((nint)a + 4);
		*(int*)((nint)a + 4) = 0;
		return (std.aet*)node;
	}
	internal static unsafe void lvf(std.afp* a)
	{
		if (*(int*)((nint)a + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)a + 4)), 16u);
		}
	}
	/// <summary>
	/// Copies the slot at offset 4 into offset 0 and returns it. Together with lvi, which starts
	/// both slots at _Dest, this records how far construction advanced.
	/// </summary>
	internal static unsafe viz.adb* lvg(std.afl* a)
	{
		*(int*)a = *(int*)((nint)a + 4);
		return (viz.adb*)(*(int*)((nint)a + 4));
	}
	internal static unsafe void lvh(std.afl* a)
	{
	}
	/// <summary>
	/// Initializes the holder with both position slots at _Dest and the allocator pointer at offset
	/// 8.
	/// </summary>
	internal static unsafe std.afl* lvi(std.afl* a, viz.adb* _Dest, std.ady* _Al_)
	{
		*(int*)a = (int)_Dest;
		*(int*)((nint)a + 4) = (int)_Dest;
		*(int*)((nint)a + 8) = (int)_Al_;
		return a;
	}
	/// <summary>
	/// Same commit step as lvg for the 96-byte element type.
	/// </summary>
	internal static unsafe viz.acy* lvj(std.afk* a)
	{
		*(int*)a = *(int*)((nint)a + 4);
		return (viz.acy*)(*(int*)((nint)a + 4));
	}
	internal static unsafe void lvk(std.afk* a)
	{
	}
	/// <summary>
	/// Same initialization as lvi for the 96-byte element type.
	/// </summary>
	internal static unsafe std.afk* lvl(std.afk* a, viz.acy* _Dest, std.aeb* _Al_)
	{
		*(int*)a = (int)_Dest;
		*(int*)((nint)a + 4) = (int)_Dest;
		*(int*)((nint)a + 8) = (int)_Al_;
		return a;
	}
	internal static unsafe std.agc* lvm(std.agb* a)
	{
		return (std.agc*)a;
	}
	/// <summary>
	/// Counts the 4-byte slots between the pointers at offsets 0 and 8. The subtraction is done in
	/// int and then shifted right by 2.
	/// </summary>
	internal static unsafe uint lvo(std.aec* a)
	{
		return (uint)unchecked(*(int*)((nint)a + 8) - *(int*)a >> 2);
	}
	/// <summary>
	/// Frees _Count 4-byte slots. The byte count is _Count &lt;&lt; 2.
	/// </summary>
	internal static unsafe void lvp(std.agc* a, std.acr* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}
	internal static unsafe std.agd* lvq(std.agd* a, std.aet* _Pnode, std.afg* _Plist)
	{
		*(int*)a = (int)_Pnode;
		return a;
	}
	/// <summary>
	/// Returns the address 8 bytes into the node held by the iterator. This skips the next and
	/// previous links that lwb writes at offsets 0 and 4.
	/// </summary>
	internal static unsafe std.aef* lvr(std.aed* a)
	{
		return (std.aef*)(*(int*)a + 8);
	}
	internal static unsafe std.afq* lvs(std.aeg* a)
	{
		return (std.afq*)a;
	}
	/// <summary>
	/// Copies the first 32-bit field of a into b.
	/// </summary>
	internal static unsafe std.acr* lvt(std.aeg* a, std.acr* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}
	/// <summary>
	/// Zeroes two pointer slots and then hands the object to mcj. The zeroing comes first, so mcj
	/// starts from empty slots.
	/// </summary>
	internal static unsafe std.aeg* lvu(std.aeg* a, std.afa* _Al)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		mcj(a);
		return a;
	}
	internal static unsafe std.age* lvv(std.afx* a)
	{
		return (std.age*)a;
	}
	/// <summary>
	/// FNV-1a over the four bytes of the pointer value stored at _Keyval: it starts from the offset
	/// basis, and for each byte it XORs the byte in and then multiplies by the FNV prime, with uint
	/// wraparound. The key's address is never hashed, only the pointer it holds.
	/// </summary>
	internal static unsafe uint lvw(viz.ColorMeshVertex** _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
	}
	internal static unsafe float* lvx(std.adv* a)
	{
		return (float*)a;
	}
	/// <summary>
	/// Asks mcm for a bucket count suitable for one more element than the size at offset 8, then
	/// passes the result to mcl.
	/// </summary>
	internal static unsafe void lvy(std.adv* a)
	{
		uint newSize = (uint)unchecked(*(int*)((nint)a + 8) + 1);
		mcl(a, mcm(a, newSize));
	}
	/// <summary>
	/// True when (size + 1) / bucket count would exceed the maximum load factor at offset 0. Size
	/// is at offset 8 and the bucket count at offset 28. For example, with a maximum of 1.0, 8
	/// elements and 8 buckets, 9 / 8 = 1.125, so the table needs a rehash before the insert.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool lvz(std.adv* a)
	{
		float maxLoadFactor = *(float*)a;
		return maxLoadFactor < (double)(float)(double)(uint)unchecked(*(int*)((nint)a + 8) + 1) / (double)(float)(double)(uint)(*(int*)((nint)a + 28));
	}
	/// <summary>
	/// Increments the size at offset 8, then splices _Newnode between _Insert_before and its
	/// previous node. The previous node is read before the links change.
	/// </summary>
	internal static unsafe std.aet* lwb(std.adv* a, uint _Hashval, std.aet* _Insert_before, std.aet* _Newnode)
	{
		*(int*)((nint)a + 8) = unchecked(*(int*)((nint)a + 8) + 1);
		*(int*)_Newnode = (int)_Insert_before;
		std.aet* prev = (std.aet*)(*(int*)((nint)_Insert_before + 4));
		*(int*)((nint)_Newnode + 4) = (int)prev;
		*(int*)prev = (int)_Newnode;
		*(int*)((nint)_Insert_before + 4) = (int)_Newnode;
		// Buckets are 8-byte pairs (first, last) at the pointer stored at offset 12. The index is
		// hash & mask, with the mask at offset 24. For a mask of 7 and a hash of 0x1D, the bucket
		// is 5, at byte offset 40.
		std.acr* buckets = (std.acr*)(*(int*)((nint)a + 12));
		uint bucket = (uint)(*(int*)((nint)a + 24)) & _Hashval;
		// A bucket whose first entry equals the list sentinel at offset 4 is empty, so the new
		// node becomes both its first and last. Otherwise the node becomes first when it was
		// placed before the old first, or last when it follows the old last. An insert strictly
		// inside the bucket leaves the pair unchanged.
		if (*(int*)((int)(bucket * 8u) + (nint)buckets) == *(int*)((nint)a + 4))
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
			*(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
		}
		else if (!((nint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets)) != (nint)_Insert_before))
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
		}
		else if (!((nint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets + 4)) != (nint)prev))
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
		}
		return _Newnode;
	}
	internal static unsafe std.agh* lwd(std.agg* a)
	{
		return (std.agh*)a;
	}
	/// <summary>
	/// Same slot count as lvo, for the second hash table.
	/// </summary>
	internal static unsafe uint lwf(std.aeh* a)
	{
		return (uint)unchecked(*(int*)((nint)a + 8) - *(int*)a >> 2);
	}
	internal static unsafe void lwg(std.agh* a, std.acs* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}
	internal static unsafe std.agi* lwh(std.agi* a, std.aew* _Pnode, std.afh* _Plist)
	{
		*(int*)a = (int)_Pnode;
		return a;
	}
	internal static unsafe std.aek* lwi(std.aei* a)
	{
		return (std.aek*)(*(int*)a + 8);
	}
	internal static unsafe std.afv* lwj(std.ael* a)
	{
		return (std.afv*)a;
	}
	internal static unsafe std.acs* lwk(std.ael* a, std.acs* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}
	internal static unsafe std.ael* lwl(std.ael* a, std.afb* _Al)
	{
		*(int*)a = 0;
		*(int*)((nint)a + 4) = 0;
		mcv(a);
		return a;
	}
	internal static unsafe std.agj* lwm(std.afy* a)
	{
		return (std.agj*)a;
	}
	/// <summary>
	/// Same FNV-1a hash as lvw, keyed by a texture-vertex pointer.
	/// </summary>
	internal static unsafe uint lwn(viz.TextureMeshVertex** _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
	}
	internal static unsafe float* lwo(std.adt* a)
	{
		return (float*)a;
	}
	/// <summary>
	/// Same rehash step as lvy, using mcy and mcx.
	/// </summary>
	internal static unsafe void lwp(std.adt* a)
	{
		uint newSize = (uint)unchecked(*(int*)((nint)a + 8) + 1);
		mcx(a, mcy(a, newSize));
	}
	/// <summary>
	/// Same load test as lvz: size at offset 8, bucket count at offset 28, maximum at offset 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool lwq(std.adt* a)
	{
		float maxLoadFactor = *(float*)a;
		return maxLoadFactor < (double)(float)(double)(uint)unchecked(*(int*)((nint)a + 8) + 1) / (double)(float)(double)(uint)(*(int*)((nint)a + 28));
	}
	/// <summary>
	/// Same node splice and bucket update as lwb, for the texture-vertex table.
	/// </summary>
	internal static unsafe std.aew* lws(std.adt* a, uint _Hashval, std.aew* _Insert_before, std.aew* _Newnode)
	{
		*(int*)((nint)a + 8) = unchecked(*(int*)((nint)a + 8) + 1);
		*(int*)_Newnode = (int)_Insert_before;
		std.aew* prev = (std.aew*)(*(int*)((nint)_Insert_before + 4));
		*(int*)((nint)_Newnode + 4) = (int)prev;
		*(int*)prev = (int)_Newnode;
		*(int*)((nint)_Insert_before + 4) = (int)_Newnode;
		std.acs* buckets = (std.acs*)(*(int*)((nint)a + 12));
		uint bucket = (uint)(*(int*)((nint)a + 24)) & _Hashval;
		if (*(int*)((int)(bucket * 8u) + (nint)buckets) == *(int*)((nint)a + 4))
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
			*(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
		}
		else if (!((nint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets)) != (nint)_Insert_before))
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
		}
		else if (!((nint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets + 4)) != (nint)prev))
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
		}
		return _Newnode;
	}
	internal static unsafe viz.adb* lwu(std.ady* a, uint _Count)
	{
		if (_Count > 51130563u)
		{
			kwe();
		}
		uint byteCount = _Count * 84u;
		void* addr = byteCount switch
		{
			0u => null,
			>= 4096u => kvr(byteCount),
			_ => @new(byteCount)
		};
		return (viz.adb*)addr;
	}
	/// <summary>
	/// Same scheme with 96-byte elements. 44739242 * 96 = 4294967232 is the largest product that
	/// still fits in uint.
	/// </summary>
	internal static unsafe viz.acy* lwv(std.aeb* a, uint _Count)
	{
		if (_Count > 44739242u)
		{
			kwe();
		}
		uint byteCount = _Count * 96u;
		void* addr = byteCount switch
		{
			0u => null,
			>= 4096u => kvr(byteCount),
			_ => @new(byteCount)
		};
		return (viz.acy*)addr;
	}
	/// <summary>
	/// On exit, frees the buffer at offset 4 when it is non-null, sized as its element count at
	/// offset 8 times 32. lxe and lxm do the same with 28 and 2.
	/// </summary>
	internal static unsafe void lww(std.acw._Reallocation_guard2* a)
	{
		if (*(int*)((nint)a + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)a + 4)), (uint)(*(int*)((nint)a + 8) * 32));
		}
	}
	/// <summary>
	/// Destroying a range of 32-byte vertices needs no work. lxf and lxm's partner lxn are empty in
	/// the same way.
	/// </summary>
	internal static unsafe void lwx(std.acw* a, viz.TextureMeshVertex* A_0, viz.TextureMeshVertex* A_1)
	{
	}
	/// <summary>
	/// Frees the old buffer using its full capacity (end - first), not its size, so the free
	/// matches the earlier allocation. Then it stores first, last = first + size * 32, and end =
	/// first + capacity * 32. The free has to come first, because the stores overwrite the pointers
	/// it needs.
	/// </summary>
	internal static unsafe void lwz(std.acw* a, viz.TextureMeshVertex* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		nint lastSlot = (nint)a + 4;
		if (*(int*)a != 0)
		{
			kzo((void*)(*(int*)a), (uint)((*(int*)((nint)a + 8) - *(int*)a >> 5) * 32));
		}
		*(int*)a = (int)_Newvec;
		*(int*)lastSlot = (int)((int)(_Newsize * 32) + (int)_Newvec);
		*(int*)((nint)a + 8) = (int)((int)(_Newcapacity * 32) + (int)_Newvec);
	}
	/// <summary>
	/// Grows by half again: a capacity of 10 becomes 15, unless _Newsize is larger, in which case
	/// _Newsize is used. The first test returns the maximum whenever capacity + capacity / 2 would
	/// exceed 134217727, so the addition cannot wrap.
	/// </summary>
	internal static unsafe uint lxa(std.acw* a, uint _Newsize)
	{
		uint capacity = (uint)unchecked(*(int*)((nint)a + 8) - *(int*)a >> 5);
		if (capacity > 134217727u - (capacity >> 1))
		{
			return 134217727u;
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
	/// Current capacity in 32-byte elements, computed from the end and first pointers.
	/// </summary>
	internal static unsafe uint lxb(std.acw* a)
	{
		return (uint)unchecked(*(int*)((nint)a + 8) - *(int*)a >> 5);
	}
	/// <summary>
	/// Maximum element count for 32-byte vertices. 134217727 * 32 stays below 2^32.
	/// </summary>
	internal static unsafe uint lxc(std.acw* a)
	{
		return 134217727u;
	}
	/// <summary>
	/// Retypes the container address as its allocator. alkm does the same.
	/// </summary>
	internal static unsafe std.adi* alkh(std.acw* a)
	{
		return (std.adi*)a;
	}
	internal static unsafe std.adi* alkm(std.adj* a)
	{
		return (std.adi*)a;
	}
	internal static unsafe uint lxd(std.adi* A_0)
	{
		return 134217727u;
	}
	internal static unsafe void lxe(std.acx._Reallocation_guard2* a)
	{
		if (*(int*)((nint)a + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)a + 4)), (uint)(*(int*)((nint)a + 8) * 28));
		}
	}
	internal static unsafe void lxf(std.acx* a, viz.ColorMeshVertex* A_0, viz.ColorMeshVertex* A_1)
	{
	}
	/// <summary>
	/// Same replace step as lwz for 28-byte vertices. Here the capacity comes from a division by
	/// 28, because 28 is not a power of two.
	/// </summary>
	internal static unsafe void lxh(std.acx* a, viz.ColorMeshVertex* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		nint lastSlot = (nint)a + 4;
		if (*(int*)a != 0)
		{
			kzo((void*)(*(int*)a), (uint)((*(int*)((nint)a + 8) - *(int*)a) / 28 * 28));
		}
		*(int*)a = (int)_Newvec;
		*(int*)lastSlot = (int)(_Newsize * 28 + (int)_Newvec);
		*(int*)((nint)a + 8) = (int)(_Newcapacity * 28 + (int)_Newvec);
	}
	/// <summary>
	/// Same 1.5x growth rule, capped at 153391689. That count times 28 is 4294967292, which still
	/// fits in 32 bits.
	/// </summary>
	internal static unsafe uint lxi(std.acx* a, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((nint)a + 8) - *(int*)a) / 28);
		if (capacity > 153391689u - (capacity >> 1))
		{
			return 153391689u;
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
	/// Capacity in 28-byte elements.
	/// </summary>
	internal static unsafe uint lxj(std.acx* a)
	{
		return (uint)((*(int*)((nint)a + 8) - *(int*)a) / 28);
	}
	internal static unsafe uint lxk(std.acx* a)
	{
		return 153391689u;
	}
	internal static unsafe std.adk* alki(std.acx* a)
	{
		return (std.adk*)a;
	}
	internal static unsafe std.adk* alkn(std.adl* a)
	{
		return (std.adk*)a;
	}
	internal static unsafe uint lxl(std.adk* A_0)
	{
		return 153391689u;
	}
	/// <summary>
	/// Frees the guarded 16-bit index buffer. The size is its count shifted left by 1.
	/// </summary>
	internal static unsafe void lxm(std.ada._Reallocation_guard2* a)
	{
		if (*(int*)((nint)a + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)a + 4)), (uint)(*(int*)((nint)a + 8) << 1));
		}
	}
	internal static unsafe void lxn(std.ada* a, ushort* A_0, ushort* A_1)
	{
	}
	/// <summary>
	/// Replace step for 2-byte indices. The old byte size is rounded down to even before it is
	/// freed.
	/// </summary>
	internal static unsafe void lxp(std.ada* a, ushort* _Newvec, uint _Newsize, uint _Newcapacity)
	{
		nint lastSlot = (nint)a + 4;
		if (*(int*)a != 0)
		{
			kzo((void*)(*(int*)a), (uint)(*(int*)((nint)a + 8) - *(int*)a >> 1 << 1));
		}
		*(int*)a = (int)_Newvec;
		*(int*)lastSlot = (int)(_Newsize * 2 + (int)_Newvec);
		*(int*)((nint)a + 8) = (int)(_Newcapacity * 2 + (int)_Newvec);
	}
	/// <summary>
	/// Same growth rule for indices, capped at 2147483647, so the doubled byte count still fits in
	/// uint.
	/// </summary>
	internal static unsafe uint lxq(std.ada* a, uint _Newsize)
	{
		uint capacity = (uint)unchecked(*(int*)((nint)a + 8) - *(int*)a >> 1);
		if (capacity > 2147483647u - (capacity >> 1))
		{
			return 2147483647u;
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
	internal static unsafe uint lxr(std.ada* a)
	{
		return (uint)unchecked(*(int*)((nint)a + 8) - *(int*)a >> 1);
	}
	internal static unsafe uint lxs(std.ada* a)
	{
		return 2147483647u;
	}
	internal static unsafe std.adm* alkj(std.ada* a)
	{
		return (std.adm*)a;
	}
	internal static unsafe std.adm* alko(std.adn* a)
	{
		return (std.adm*)a;
	}
	internal static unsafe uint lxt(std.adm* A_0)
	{
		return 2147483647u;
	}
	/// <summary>
	/// Assignment operator that copies nothing and returns the target. The allocator has no state
	/// to transfer. lqs below does the same.
	/// </summary>
	[SpecialName]
	internal static unsafe std.ady* lqf(std.ady* a, std.ady* A_0)
	{
		return a;
	}
	[SpecialName]
	internal static unsafe std.aeb* lqs(std.aeb* a, std.aeb* A_0)
	{
		return a;
	}
	/// <summary>
	/// Stores the node pointer as a 32-bit iterator. The list argument is unused, and lxv does the
	/// same.
	/// </summary>
	internal static unsafe std.acr* lxu(std.acr* a, std.aet* A_0, std.afg* A_1)
	{
		*(int*)a = (int)A_0;
		return a;
	}
	internal static unsafe std.acs* lxv(std.acs* a, std.aew* A_0, std.afh* A_1)
	{
		*(int*)a = (int)A_0;
		return a;
	}
}
