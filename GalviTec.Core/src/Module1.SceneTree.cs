/*
 * Reads and writes fields of native structures at fixed byte offsets, storing every pointer as a
 * 32-bit int, so all layouts assume 4-byte pointers. Strings are exposed as a pointer at offset 0
 * and a character count at offset 4. Pointer arrays keep their first, last and end addresses at
 * offsets 0, 4 and 8, with growth and allocation helpers that keep byte sizes within 32 bits. Two
 * hashed containers keyed by event-type values link nodes into a doubly linked list and track the
 * first and last node of each bucket, using FNV-1a hashing. Many members just return their
 * argument or store values the caller supplies.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using System.Drawing;
using std;
using viz;

internal partial class Module1
{

	/// <summary>
	/// Native search over the 2-byte units from p0 up to p1 for the value p2; acyx and acza both
	/// forward to it and return its result unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __std_find_trivial_2(void* p0, void* p1, ushort p2);

	internal unsafe static void acyt(ewi* self)
	{
		// A zero first pointer means no block is held, so the hand-back and reset are skipped;
		// because all three words are zeroed afterwards, a second call does nothing.
		if (*(int*)self != 0)
		{
			// The byte count is the capacity span, end minus first, rounded down to whole 8-byte
			// elements; a 40-byte span gives 5 elements, passed on as 40 bytes.
			kzo((void*)(*(int*)self), (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3) << 3);
			*(int*)self = 0;
			*(int*)((nint)self + 4) = 0;
			*(int*)((nint)self + 8) = 0;
		}
	}

	internal static void acyu()
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool acyv(char* _Val)
	{
		return true;
	}

	internal static ushort acyw([MarshalAs(UnmanagedType.U2)] char _Val)
	{
		return _Val;
	}

	internal unsafe static char* acyx(char* _First, char* _Last, [MarshalAs(UnmanagedType.U2)] char _Val)
	{
		return (char*)__std_find_trivial_2(_First, _Last, _Val);
	}

	internal unsafe static char* acyy(char* _Val)
	{
		return _Val;
	}

	internal unsafe static char* acyz(char** _Val)
	{
		return (char*)(*(int*)_Val);
	}

	/// <summary>
	/// Same search as acyx, except the 2-byte value to find is read through a pointer rather than
	/// passed directly.
	/// </summary>
	internal unsafe static char* acza(char* _First, char* _Last, char* _Val)
	{
		ushort value = *(ushort*)_Val;
		return (char*)__std_find_trivial_2(_First, _Last, value);
	}

	internal unsafe static void* @new(uint __unnamed000, void* _Where, ep.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Builds a view of a zero-terminated UTF-16 string, with the start pointer at offset 0 and the
	/// length in characters at offset 4.
	/// </summary>
	internal unsafe static mw* stk(mw* self, char* _Ntcts)
	{
		*(int*)self = (int)_Ntcts;
		char* end = _Ntcts;
		// An empty string skips the loop, so end stays on the terminator and the length comes out
		// as zero.
		if (*(short*)_Ntcts != 0)
		{
			do
			{
				end = (char*)((nint)end + 2);
			}
			while (*(short*)end != 0);
		}
		// Halving the byte distance gives characters; for "abc" the terminator sits 6 bytes past
		// the start, so the length is 3.
		int length = (int)((nint)end - (nint)_Ntcts >> 1);
		*(int*)((nint)self + 4) = length;
		return self;
	}

	internal unsafe static char* aczc(char* _First1, char* _First2, uint _Count)
	{
		// The count is doubled to bytes because each character is 2 bytes, so 5 characters move 10
		// bytes; memmove permits the two ranges to overlap.
		memmove(_First1, _First2, _Count << 1);
		return _First1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aczd(SceneTreeNameFilter* self)
	{
		// True when the length word at offset 16 is nonzero, so the filter text holds at least one
		// character.
		return (byte)((byte)((*(int*)((nint)self + 16) == 0) ? 1u : 0u) == 0 ? 1u : 0u) != 0;
	}

	internal unsafe static mw* acze(SceneTreeNameFilter* self, mw* result)
	{
		char* text = (char*)self;
		// When the capacity word at offset 20 is above 7, the characters sit in a separate buffer
		// whose address is stored at offset 0; otherwise they are stored inline from offset 0 and
		// the view points there.
		if ((byte)(((uint)(*(int*)((nint)self + 20)) > 7u) ? 1u : 0u) != 0)
		{
			text = (char*)(*(int*)self);
		}
		*(int*)result = (int)text;
		*(int*)((nint)result + 4) = *(int*)((nint)self + 16);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aczf(SceneTreeNameFilter* self)
	{
		// Any nonzero byte at offset 24 reads as true.
		return *(byte*)((nint)self + 24) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aczg(SceneTreeSortOrder sortOrder)
	{
		// Only the low byte of the value is tested, and it passes for 0, 1 or 2; any low byte of 3
		// or more fails.
		return (byte)(((byte)sortOrder < 3u) ? 1u : 0u) != 0;
	}

	internal unsafe static SceneTreeSortOrder aczh(SceneTreeSortedOrder* self)
	{
		return (SceneTreeSortOrder)(*(byte*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aczj(SceneTree* self)
	{
		// Offsets 1164 and 1165 are two independent flag bytes, each with its own getter and
		// setter below.
		return *(byte*)((nint)self + 1164) != 0;
	}

	internal unsafe static void aczk(SceneTree* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((nint)self + 1164) = isEnabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aczl(SceneTree* self)
	{
		return *(byte*)((nint)self + 1165) != 0;
	}

	internal unsafe static void aczm(SceneTree* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((nint)self + 1165) = isEnabled;
	}

	internal unsafe static mw* aczn(SceneTree* self, mw* result)
	{
		// The name string starts at offset 1072 and has the same layout as the filter text in
		// acze, with its length at 1088 and its capacity at 1092.
		SceneTree* name = (SceneTree*)((nint)self + 1072);
		char* text = (char*)name;
		if ((byte)(((uint)(*(int*)((nint)name + 20)) > 7u) ? 1u : 0u) != 0)
		{
			text = (char*)(*(int*)name);
		}
		*(int*)result = (int)text;
		*(int*)((nint)result + 4) = *(int*)((nint)name + 16);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aczo(SceneTree* self)
	{
		// Offset 1088 is the name's length word, so this is true whenever the name is non-empty.
		return (byte)((byte)((*(int*)((nint)self + 1088) == 0) ? 1u : 0u) == 0 ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aczp(SceneTree* self)
	{
		return *(byte*)((nint)self + 1096) != 0;
	}

	internal unsafe static SceneTreeSortOrder aczq(SceneTree* self)
	{
		// The sort order is kept as a single byte at offset 1112, which aczg can check for range.
		return (SceneTreeSortOrder)(*(byte*)((nint)self + 1112));
	}

	internal static void aczr(Bitmap icon, string parameterName)
	{
		// A null icon is accepted without a check; any other icon must measure exactly 16 by 16
		// pixels.
		if (icon != null)
		{
			if (icon.Width != 16 || icon.Height != 16)
			{
				ValueType height = (ValueType)icon.Height;
				ValueType width = (ValueType)icon.Width;
				ValueType size = (ValueType)16;
				// For a 32x24 bitmap the message reads "Scene tree icon must be 16x16; got
				// 32x24.", and parameterName is passed as the argument name.
				throw new ArgumentException(string.Format("Scene tree icon must be {0}x{0}; got {1}x{2}.", size, width, height), parameterName);
			}
		}
	}

	internal unsafe static Node** aczs(ra* _Val)
	{
		return (Node**)(*(int*)_Val);
	}

	internal unsafe static uint aczt(ra* _Val)
	{
		// The element count is last minus first divided by the 4-byte pointer size, so addresses
		// 12 bytes apart give 3.
		return (uint)(*(int*)((nint)_Val + 4) - *(int*)_Val >> 2);
	}

	internal unsafe static void aczu(gav* self)
	{
		adbr((gbd*)self);
	}

	internal unsafe static void aczw(gax* self)
	{
		adbm((gba*)self);
	}

	internal unsafe static rp* aczy(rp* self, rq* _Right)
	{
		adat((sm*)self, _Right);
		return self;
	}

	/// <summary>
	/// Copies the first pointer and the element count, last minus first over 4, so the result
	/// covers the same elements but drops the capacity.
	/// </summary>
	internal unsafe static rr* aczz(rr* self, ra* _Range)
	{
		*(int*)self = *(int*)_Range;
		*(int*)((nint)self + 4) = *(int*)((nint)_Range + 4) - *(int*)_Range >> 2;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adaa(bok* _Left, void* __unnamed001)
	{
		// True when the pointer at offset 0 is zero; the second argument is never read.
		return (byte)((*(int*)_Left == 0) ? 1u : 0u) != 0;
	}

	internal unsafe static viz.Image* adab(bok* self)
	{
		return (viz.Image*)(*(int*)self);
	}

	internal unsafe static uint adae(ra* self)
	{
		return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);
	}

	internal unsafe static Node** adaf(ra* self)
	{
		return (Node**)(*(int*)self);
	}

	internal unsafe static void adah(ra* self, Node** _Val)
	{
		// When last differs from end there is spare room, and adcf handles the append; otherwise
		// adcg receives the current last position for the full case.
		if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
		{
			adcf(self, _Val);
		}
		else
		{
			adcg(self, *(int*)((nint)self + 4), _Val);
		}
	}

	internal unsafe static void adai(ra* self)
	{
		// Same reset as acyt, but sized for 4-byte elements.
		if (*(int*)self != 0)
		{
			kzo((void*)(*(int*)self), (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2) << 2);
			*(int*)self = 0;
			*(int*)((nint)self + 4) = 0;
			*(int*)((nint)self + 8) = 0;
		}
	}

	/// <summary>
	/// All three words at zero is the empty state, which the reset helpers check for through the
	/// first word.
	/// </summary>
	internal unsafe static ra* adaj(ra* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static void adak(gba* self)
	{
		adbm(self);
	}

	internal unsafe static void adan(gbd* self)
	{
		adbr(self);
	}

	internal unsafe static void adaq(bok* self)
	{
		adbf((bqh*)self);
	}

	internal unsafe static rq* adar(rq* self, int width, int height)
	{
		*(int*)self = width;
		*(int*)((nint)self + 4) = height;
		return self;
	}

	internal unsafe static rq* adas(rq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Node** aday(Node** _Val)
	{
		return _Val;
	}

	internal unsafe static Node** adaz(Node** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static Node** adbb(Node** _Arg)
	{
		return _Arg;
	}

	internal unsafe static Node** adbc(ra* self, Node** value)
	{
		// Same choice as adah, but the pointer returned by adcf or adcg is passed back to the
		// caller.
		if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
		{
			return adcf(self, value);
		}
		int last = *(int*)((nint)self + 4);
		return adcg(self, last, value);
	}

	internal unsafe static gbg* adbd(gbg* self, _Zero_then_variadic_args_t A_0)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static viz.Image* adbg(bqh* self)
	{
		return (viz.Image*)(*(int*)self);
	}

	internal unsafe static gbh* adbh(ra* self)
	{
		return (gbh*)self;
	}

	internal unsafe static void adbj(ra* self)
	{
		if (*(int*)self != 0)
		{
			kzo((void*)(*(int*)self), (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2) << 2);
			*(int*)self = 0;
			*(int*)((nint)self + 4) = 0;
			*(int*)((nint)self + 8) = 0;
		}
	}

	internal unsafe static uint adbk(ra* self)
	{
		// Capacity is end minus first, so it counts the reserved slots and not just the used ones.
		return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
	}

	internal unsafe static uint adbl(ra* self)
	{
		// 1073741823 is 2 to the 30th minus 1, the largest count of 4-byte elements whose byte
		// size still fits in a 32-bit unsigned value.
		return 1073741823u;
	}

	internal unsafe static gba* adbn(gba* self)
	{
		*(int*)((nint)self + 36) = 0;
		return self;
	}

	internal unsafe static gbd* adbs(gbd* self)
	{
		*(int*)((nint)self + 36) = 0;
		return self;
	}

	internal unsafe static Node** adcb(gbh* _Al, uint* _Count)
	{
		return adft(_Al, (uint)(*(int*)_Count));
	}

	internal unsafe static Node** adcc(Node*** _It)
	{
		return (Node**)(*(int*)_It);
	}

	internal unsafe static Node** adcd(Node** _First, Node** _Last, Node** _Dest, gbh* _Al)
	{
		aded(_First, _Last, _Dest);
		// Returns the position in _Dest just past the range; when _First and _Last are 12 bytes
		// apart, that is _Dest plus 12 bytes.
		return (Node**)(((nint)_Last - (nint)_First >> 2) * 4 + (nint)_Dest);
	}

	internal unsafe static Node** adce(Node** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void adch(Node** _First, Node** _Last, gbh* _Al)
	{
	}

	internal unsafe static eventpp.internal_.gay.Node* adci(gbr* self)
	{
		return (eventpp.internal_.gay.Node*)(*(int*)self);
	}

	internal unsafe static eventpp.internal_.gaw.Node* adcl(gbu* self)
	{
		return (eventpp.internal_.gaw.Node*)(*(int*)self);
	}

	internal unsafe static void adco(gbx* self)
	{
		// Acts only when the pointer at offset 4 is set, with the byte size taken from the count
		// at offset 8 times 4.
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), (uint)(*(int*)((nint)self + 8) << 2));
		}
	}

	internal unsafe static void adcp(gbq* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		// Calls delete with a size of 8 bytes only when _Dealloc is set; otherwise the object is
		// left in place.
		if (_Dealloc)
		{
			delete(self, 8u);
		}
	}

	internal unsafe static void* adcq(gbq* self)
	{
		return (void*)((nint)self + 4);
	}

	internal unsafe static void adcv(gbp* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(self, 8u);
		}
	}

	internal unsafe static void* adcw(gbp* self)
	{
		return (void*)((nint)self + 4);
	}

	internal unsafe static gbh* addb(gbg* self)
	{
		return (gbh*)self;
	}

	internal unsafe static ts* addc(ts* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal unsafe static uint addd(gbh* A_0)
	{
		return 1073741823u;
	}

	internal unsafe static gbh* alsn(ra* self)
	{
		return (gbh*)self;
	}

	internal unsafe static void adde(ra* self, Node** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		// Capacity is read from the old first and end words before they are overwritten, so the
		// old block goes to kzo with its own size.
		nint last = (nint)self + 4;
		if (*(int*)self != 0)
		{
			kzo((void*)(*(int*)self), (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2) << 2);
		}
		*(int*)self = (int)_Newvec;
		*(int*)last = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	internal unsafe static void addf(gbh* self, Node** _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count << 2);
	}

	internal unsafe static gbh* addg(gbh* self)
	{
		return self;
	}

	internal unsafe static void addh(gba* self, gby* _Ptr)
	{
		*(int*)((nint)self + 36) = (int)_Ptr;
	}

	internal unsafe static gby* addi(gba* self)
	{
		return (gby*)(*(int*)((nint)self + 36));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool addj(gba* self)
	{
		// True when offset 36 holds the object's own address; together with addk's zero test,
		// three states can be told apart: zero, self, or another address.
		return (byte)((*(int*)((nint)self + 36) == (nint)self) ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool addk(gba* self)
	{
		return (byte)((*(int*)((nint)self + 36) == 0) ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool addl(gbr* self)
	{
		int result;
		// True when the pointer at offset 0 is set, false when it is zero.
		if (*(int*)self == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	internal unsafe static void addn(gbr* self)
	{
		adfz((gbj*)self);
	}

	internal unsafe static void addp(gbd* self, gbz* _Ptr)
	{
		*(int*)((nint)self + 36) = (int)_Ptr;
	}

	internal unsafe static gbz* addq(gbd* self)
	{
		return (gbz*)(*(int*)((nint)self + 36));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool addr(gbd* self)
	{
		return (byte)((*(int*)((nint)self + 36) == (nint)self) ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adds(gbd* self)
	{
		return (byte)((*(int*)((nint)self + 36) == 0) ? 1u : 0u) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool addt(gbu* self)
	{
		int result;
		if (*(int*)self == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	internal unsafe static void addv(gbu* self)
	{
		adgj((gbm*)self);
	}

	internal unsafe static gbz* addx(gbz* self)
	{
		return self;
	}

	internal unsafe static gby* addy(gby* self)
	{
		return self;
	}

	internal unsafe static Node** adec(Node** _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void adef(Node** _Obj, Node** value)
	{
		*(int*)_Obj = *(int*)value;
	}

	internal unsafe static void adeg(gbh* __unnamed000, Node** _Ptr, Node** value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal unsafe static uint adeh(gcc* self, SceneTreeContextMenuEventType* _Keyval)
	{
		// 32-bit FNV-1a over the key's four bytes in memory order: start from the offset basis
		// 2166136261, then XOR each byte in and multiply by 16777619, wrapping in uint arithmetic.
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
	}

	internal unsafe static SceneTreeContextMenuEventType* adej(SceneTreeContextMenuEventType* _Arg)
	{
		return _Arg;
	}

	internal unsafe static gce* adek(gce* self, SceneTreeContextMenuEventType* key)
	{
		*(int*)self = (int)key;
		return self;
	}

	internal unsafe static SceneTreeContextMenuEventType* adem(gci* _Val)
	{
		return (SceneTreeContextMenuEventType*)_Val;
	}

	internal unsafe static gbt* aden(gbt* self, gcj** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal unsafe static gbt* adeo(gbt* self, gcj** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal unsafe static uint adep(gck* self, SceneTreeEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
	}

	internal unsafe static SceneTreeEventType* ader(SceneTreeEventType* _Arg)
	{
		return _Arg;
	}

	internal unsafe static gcm* ades(gcm* self, SceneTreeEventType* key)
	{
		*(int*)self = (int)key;
		return self;
	}

	internal unsafe static SceneTreeEventType* adeu(gcq* _Val)
	{
		return (SceneTreeEventType*)_Val;
	}

	internal unsafe static gbw* adev(gbw* self, gcr** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal unsafe static gbw* adew(gbw* self, gcr** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal unsafe static SceneTreeContextMenuEventArgs* adey(SceneTreeContextMenuEventArgs* _Arg)
	{
		return _Arg;
	}

	internal unsafe static SceneTreeEventArgs* adfd(SceneTreeEventArgs* _Arg)
	{
		return _Arg;
	}

	internal unsafe static gcr* adfj(gcs* self)
	{
		// Takes the node pointer from offset 4 and clears that slot, so the caller ends up with
		// the only copy held here.
		gcr* node = (gcr*)(*(int*)((nint)self + 4));
		*(int*)((nint)self + 4) = 0;
		return node;
	}

	internal unsafe static gcj* adfl(gct* self)
	{
		gcj* node = (gcj*)(*(int*)((nint)self + 4));
		*(int*)((nint)self + 4) = 0;
		return node;
	}

	internal unsafe static Node** adfn(gcb* self)
	{
		// Copies the position at offset 4 into offset 0 and returns it.
		Node** current = (Node**)(*(int*)((nint)self + 4));
		*(int*)self = (int)current;
		return current;
	}

	internal unsafe static void adfo(gcb* self)
	{
	}

	/// <summary>
	/// Sets both positions to _Dest and stores the allocator pointer at offset 8, so adfn starts
	/// from the destination.
	/// </summary>
	internal unsafe static gcb* adfp(gcb* self, Node** _Dest, gbh* _Al_)
	{
		*(int*)self = (int)_Dest;
		*(int*)((nint)self + 4) = (int)_Dest;
		*(int*)((nint)self + 8) = (int)_Al_;
		return self;
	}

	internal unsafe static gbh* also(gbg* self)
	{
		return (gbh*)self;
	}

	internal unsafe static void adfq(ra._Reallocation_guard2* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), (uint)(*(int*)((nint)self + 8) << 2));
		}
	}

	internal unsafe static void adfr(ra* self, Node** A_0, Node** A_1)
	{
	}

	internal unsafe static uint adfs(ra* self, uint _Newsize)
	{
		// Capacity in elements is end minus first over 4.
		uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
		// Checking capacity against the maximum minus half of itself keeps capacity plus half from
		// passing 2 to the 30th minus 1.
		if (capacity > 1073741823 - (capacity >> 1))
		{
			return 1073741823u;
		}
		// Grows by half: capacity 10 gives 15, which is kept if _Newsize is 12 and replaced by
		// _Newsize if that is 20.
		uint grown = (capacity >> 1) + capacity;
		if (grown >= _Newsize)
		{
			return grown;
		}
		return _Newsize;
	}

	internal unsafe static Node** adft(gbh* self, uint _Count)
	{
		// Counts above 2 to the 30th minus 1 go to kwe before the shift, so the byte count cannot
		// wrap.
		if (_Count > 1073741823)
		{
			kwe();
		}
		uint bytes = _Count << 2;
		// Zero bytes gives null without any call; 4096 bytes or more, which is 1024 or more
		// pointers, go through kvr, and smaller sizes go through @new.
		void* result = ((bytes == 0) ? null : ((bytes >= 4096) ? kvr(bytes) : @new(bytes)));
		return (Node**)result;
	}

	internal unsafe static gcg* adfu(gcu* self)
	{
		return (gcg*)self;
	}

	internal unsafe static void adfv(gbs* self)
	{
		// Passes one more than the element count at offset 8 through adiu, then passes that result
		// to adit.
		uint size = (uint)(*(int*)((nint)self + 8) + 1);
		adit(self, adiu(self, size));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adfw(gbs* self)
	{
		float maxLoadFactor = *(float*)self;
		int result;
		// True when the size plus one, divided by the bucket count at offset 28, exceeds the
		// maximum load factor at offset 0; with a maximum of 1.0 and 8 buckets, size 7 gives 8/8
		// and false, while size 8 gives 9/8 and true.
		if (maxLoadFactor < (double)(float)(double)(uint)(*(int*)((nint)self + 8) + 1) / (double)(float)(double)(uint)(*(int*)((nint)self + 28)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	internal unsafe static gcj* adfy(gbs* self, uint _Hashval, gcj* _Insert_before, gcj* _Newnode)
	{
		// The element count at offset 8 goes up before linking, whatever the bucket update below
		// does.
		int count = *(int*)((nint)self + 8);
		*(int*)((nint)self + 8) = count + 1;
		// Nodes hold next at offset 0 and prev at offset 4; the new node is placed between prev
		// and _Insert_before.
		gcj* prev = (gcj*)(*(int*)((nint)_Insert_before + 4));
		*(int*)_Newnode = (int)_Insert_before;
		*(int*)((nint)_Newnode + 4) = (int)prev;
		*(int*)prev = (int)_Newnode;
		*(int*)((nint)_Insert_before + 4) = (int)_Newnode;
		gat* buckets = (gat*)(*(int*)((nint)self + 12));
		// The bucket index is the hash masked by the word at offset 24, with buckets 8 bytes wide
		// holding a first and a last node; hash 0x2B with mask 7 picks bucket 3, 24 bytes in.
		nint bucket = (int)(((uint)(*(int*)((nint)self + 24)) & _Hashval) * 8u) + (nint)buckets;
		// A bucket whose first entry equals the list head at offset 4 is empty, so the new node
		// becomes both its first and its last. Inserting before the bucket's first makes the node
		// its first, and inserting right after its last makes the node its last.
		if (*(int*)bucket == *(int*)((nint)self + 4))
		{
			*(int*)bucket = (int)_Newnode;
			*(int*)(bucket + 4) = (int)_Newnode;
		}
		else if ((nint)(nuint)(uint)(*(int*)bucket) == (nint)_Insert_before)
		{
			*(int*)bucket = (int)_Newnode;
		}
		else if ((nint)(nuint)(uint)(*(int*)(bucket + 4)) == (nint)prev)
		{
			*(int*)(bucket + 4) = (int)_Newnode;
		}
		return _Newnode;
	}

	internal unsafe static eventpp.internal_.gay.Node* adga(gbj* self)
	{
		return (eventpp.internal_.gay.Node*)(*(int*)self);
	}

	internal unsafe static void adgb(gbr* self, gbr* _Other)
	{
		// Swaps the node pointer and the count pointer between the two objects without calling
		// anything on the count.
		eventpp.internal_.gay.Node* node = (eventpp.internal_.gay.Node*)(*(int*)self);
		*(int*)self = *(int*)_Other;
		*(int*)_Other = (int)node;
		_Ref_count_base* refCount = (_Ref_count_base*)(*(int*)((nint)self + 4));
		*(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
		*(int*)((nint)_Other + 4) = (int)refCount;
	}

	internal unsafe static gco* adge(gcv* self)
	{
		return (gco*)self;
	}

	internal unsafe static void adgf(gbv* self)
	{
		uint size = (uint)(*(int*)((nint)self + 8) + 1);
		adjc(self, adjd(self, size));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adgg(gbv* self)
	{
		float maxLoadFactor = *(float*)self;
		int result;
		if (maxLoadFactor < (double)(float)(double)(uint)(*(int*)((nint)self + 8) + 1) / (double)(float)(double)(uint)(*(int*)((nint)self + 28)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Same insertion and bucket update as adfy, for nodes of the other key type.
	/// </summary>
	internal unsafe static gcr* adgi(gbv* self, uint _Hashval, gcr* _Insert_before, gcr* _Newnode)
	{
		int count = *(int*)((nint)self + 8);
		*(int*)((nint)self + 8) = count + 1;
		gcr* prev = (gcr*)(*(int*)((nint)_Insert_before + 4));
		*(int*)_Newnode = (int)_Insert_before;
		*(int*)((nint)_Newnode + 4) = (int)prev;
		*(int*)prev = (int)_Newnode;
		*(int*)((nint)_Insert_before + 4) = (int)_Newnode;
		gau* buckets = (gau*)(*(int*)((nint)self + 12));
		nint bucket = (int)(((uint)(*(int*)((nint)self + 24)) & _Hashval) * 8u) + (nint)buckets;
		if (*(int*)bucket == *(int*)((nint)self + 4))
		{
			*(int*)bucket = (int)_Newnode;
			*(int*)(bucket + 4) = (int)_Newnode;
		}
		else if ((nint)(nuint)(uint)(*(int*)bucket) == (nint)_Insert_before)
		{
			*(int*)bucket = (int)_Newnode;
		}
		else if ((nint)(nuint)(uint)(*(int*)(bucket + 4)) == (nint)prev)
		{
			*(int*)(bucket + 4) = (int)_Newnode;
		}
		return _Newnode;
	}

	internal unsafe static eventpp.internal_.gaw.Node* adgk(gbm* self)
	{
		return (eventpp.internal_.gaw.Node*)(*(int*)self);
	}

	internal unsafe static void adgl(gbu* self, gbu* _Other)
	{
		eventpp.internal_.gaw.Node* node = (eventpp.internal_.gaw.Node*)(*(int*)self);
		*(int*)self = *(int*)_Other;
		*(int*)_Other = (int)node;
		_Ref_count_base* refCount = (_Ref_count_base*)(*(int*)((nint)self + 4));
		*(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
		*(int*)((nint)_Other + 4) = (int)refCount;
	}

	internal unsafe static gbj* adgo(gbj* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static gbm* adgp(gbm* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static gbr* adgc(gbr* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static gbu* adgm(gbu* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static rq* adgs(rq* _Val)
	{
		return _Val;
	}

	internal unsafe static Node** adgv(Node*** _Val)
	{
		return (Node**)(*(int*)_Val);
	}

	internal unsafe static Node** adgw(Node** _Val)
	{
		return _Val;
	}

	internal unsafe static Node** adgx(Node** _Location, Node** value)
	{
		*(int*)_Location = *(int*)value;
		return _Location;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adgy(gcc* self, SceneTreeContextMenuEventType* _Keyval1, SceneTreeContextMenuEventType* _Keyval2)
	{
		// Returns true when the two 4-byte keys differ and false when they are equal.
		return (byte)((byte)((*(int*)_Keyval1 == *(int*)_Keyval2) ? 1u : 0u) == 0 ? 1u : 0u) != 0;
	}

	internal unsafe static gce* adgz(gce* self, SceneTreeContextMenuEventType* _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal unsafe static gci* adha(gci* _Val)
	{
		return _Val;
	}

	internal unsafe static gce* adhb(gce* _Arg)
	{
		return _Arg;
	}

	internal unsafe static gcj** adhd(gcj** _Arg)
	{
		return _Arg;
	}

	internal unsafe static gcj** adhe(gcj** _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool adhf(gck* self, SceneTreeEventType* _Keyval1, SceneTreeEventType* _Keyval2)
	{
		return (byte)((byte)((*(int*)_Keyval1 == *(int*)_Keyval2) ? 1u : 0u) == 0 ? 1u : 0u) != 0;
	}

	internal unsafe static gcm* adhg(gcm* self, SceneTreeEventType* _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal unsafe static gcq* adhh(gcq* _Val)
	{
		return _Val;
	}

	internal unsafe static gcm* adhi(gcm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static gcr** adhk(gcr** _Arg)
	{
		return _Arg;
	}

	internal unsafe static gcr** adhl(gcr** _Arg)
	{
		return _Arg;
	}

	internal unsafe static gax* adho(gax* _Arg)
	{
		return _Arg;
	}

	internal unsafe static eventpp.internal_.gay.Node* adhq(eventpp.internal_.gay.Node* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Stores the pointer and the count object as given, making no call on the count.
	/// </summary>
	internal unsafe static void adhr(gbr* self, eventpp.internal_.gay.Node* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((nint)self + 4) = (int)_Rx;
	}

	internal unsafe static gav* adhs(gav* _Arg)
	{
		return _Arg;
	}

	internal unsafe static eventpp.internal_.gaw.Node* adhu(eventpp.internal_.gaw.Node* _Val)
	{
		return _Val;
	}

	internal unsafe static void adhv(gbu* self, eventpp.internal_.gaw.Node* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((nint)self + 4) = (int)_Rx;
	}
}
