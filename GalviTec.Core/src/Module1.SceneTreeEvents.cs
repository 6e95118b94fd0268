/*
 * Low-level helpers over raw memory back two hash maps, one keyed by SceneTreeContextMenuEventType
 * and one by SceneTreeEventType. They also give access to the scene tree palette, check color
 * roles and colors, and read section fields. Each map hashes a key with 32-bit FNV-1a over its
 * four bytes and masks the result to a bucket index. Entries live as 80-byte nodes in a circular
 * doubly linked list whose next pointer sits at offset 0, previous pointer at offset 4 and value
 * at offset 8, while bucket arrays hold 4-byte slots. Allocation helpers cap counts so byte sizes
 * fit in 32 bits, send sizes of 4096 bytes or more to kvr and smaller ones to @new, and free
 * through kzo with the same size. Pointer fields are read and written as ints at 4-byte steps, so
 * the layouts assume 4-byte pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;
using viz;

internal partial class Module1
{
	/// <summary>
	/// Puts the pointer that _New_val points to into _Val and returns the old one, so the caller
	/// can still keep or release it.
	/// </summary>
	internal static unsafe gcr* adhw(gcr** _Val, void** _New_val)
	{
		gcr* previous = *_Val;
		*_Val = (gcr*)(*_New_val);
		return previous;
	}

	/// <summary>
	/// Same exchange as adhw, for gcj pointers.
	/// </summary>
	internal static unsafe gcj* adhy(gcj** _Val, void** _New_val)
	{
		gcj* previous = *_Val;
		*_Val = (gcj*)(*_New_val);
		return previous;
	}

	internal static unsafe void adia(gcj** _Obj, gcj** value)
	{
		*_Obj = *value;
	}

	internal static unsafe void adic(gcr** _Obj, gcr** value)
	{
		*_Obj = *value;
	}

	/// <summary>
	/// Frees the block held at offset 4 with the 80-byte size that adil allocated. A zero field
	/// means nothing was allocated, so the call is skipped.
	/// </summary>
	internal static unsafe void adik(gcs* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo(*(void**)((nint)self + 4), 80u);
		}
	}

	internal static unsafe void adil(gcs* self)
	{
		*(int*)((nint)self + 4) = 0;
		// The pointer is stored as a 32-bit int, matching the 4-byte pointer layout.
		void* storage = @new(80u);
		*(int*)((nint)self + 4) = (int)storage;
	}

	/// <summary>
	/// Stores the allocator pointer at offset 0 and starts with no block, so adik does nothing
	/// until adil has run.
	/// </summary>
	internal static unsafe gcs* adim(gcs* self, gco* _Al_)
	{
		*(nint*)self = (nint)_Al_;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Same release as adik, for gct; it pairs with adio.
	/// </summary>
	internal static unsafe void adin(gct* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo(*(void**)((nint)self + 4), 80u);
		}
	}

	internal static unsafe void adio(gct* self)
	{
		*(int*)((nint)self + 4) = 0;
		void* storage = @new(80u);
		*(int*)((nint)self + 4) = (int)storage;
	}

	internal static unsafe gct* adip(gct* self, gcg* _Al_)
	{
		*(nint*)self = (nint)_Al_;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe gcg* adiq(gdc* self)
	{
		return (gcg*)self;
	}

	/// <summary>
	/// 53687091 is the largest node count whose size in 80-byte nodes fits in 32 bits: 53687091 ×
	/// 80 = 4294967280, while one more gives 4294967360, which is past 4294967295.
	/// </summary>
	internal static unsafe uint adir(gcu* self)
	{
		return 53687091u;
	}

	internal static unsafe gde* adis(gdd* self)
	{
		return (gde*)self;
	}

	internal static unsafe float adiv(gbs* self)
	{
		return *(float*)self;
	}

	internal static unsafe uint adiw(gbs* self)
	{
		// Returns the 32-bit value stored at offset 28 of the table.
		return (uint)(*(int*)((nint)self + 28));
	}

	/// <summary>
	/// Swaps two handles field by field: the node pointer at offset 0 and the _Ref_count_base
	/// pointer at offset 4. Only the pointers trade places, so no count is raised or lowered.
	/// </summary>
	internal static unsafe void adix(gbj* self, gbj* _Right)
	{
		eventpp.internal_.gay.Node* node = *(eventpp.internal_.gay.Node**)self;
		*(eventpp.internal_.gay.Node**)self = *(eventpp.internal_.gay.Node**)_Right;
		*(nint*)_Right = (nint)node;
		_Ref_count_base* counter = *(_Ref_count_base**)((nint)self + 4);
		*(_Ref_count_base**)((nint)self + 4) = *(_Ref_count_base**)((nint)_Right + 4);
		*(_Ref_count_base**)((nint)_Right + 4) = counter;
	}

	/// <summary>
	/// Move-assigns by taking both fields from _Right and zeroing _Right, so afterwards only self
	/// refers to the node and counter. Returns self for chaining.
	/// </summary>
	internal static unsafe gbr* alsq(gbr* self, gbr* _Right)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(nint*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	internal static unsafe uint adiy(SceneTreeContextMenuEventType* _Keyval)
	{
		// FNV-1a starts at the 32-bit offset basis. For each of the key's four bytes, in memory
		// order, it XORs the byte in and multiplies by the prime 0x1000193, wrapping mod 2^32, so
		// equal key values always hash equally.
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	internal static unsafe gco* adiz(gdg* self)
	{
		return (gco*)self;
	}

	internal static unsafe uint adja(gcv* self)
	{
		return 53687091u;
	}

	internal static unsafe gdi* adjb(gdh* self)
	{
		return (gdi*)self;
	}

	internal static unsafe float adje(gbv* self)
	{
		return *(float*)self;
	}

	internal static unsafe uint adjf(gbv* self)
	{
		return (uint)(*(int*)((nint)self + 28));
	}

	internal static unsafe void adjg(gbm* self, gbm* _Right)
	{
		eventpp.internal_.gaw.Node* node = *(eventpp.internal_.gaw.Node**)self;
		*(eventpp.internal_.gaw.Node**)self = *(eventpp.internal_.gaw.Node**)_Right;
		*(nint*)_Right = (nint)node;
		_Ref_count_base* counter = *(_Ref_count_base**)((nint)self + 4);
		*(_Ref_count_base**)((nint)self + 4) = *(_Ref_count_base**)((nint)_Right + 4);
		*(_Ref_count_base**)((nint)_Right + 4) = counter;
	}

	internal static unsafe gbu* alss(gbu* self, gbu* _Right)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(nint*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	internal static unsafe uint adjh(SceneTreeEventType* _Keyval)
	{
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	internal static unsafe void adjk(viz.Node*** _Val, int* _Off)
	{
	}

	internal static unsafe viz.Node*** adjl(viz.Node*** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores only the key's address, not its value, so the key must outlive the tuple.
	/// </summary>
	internal static unsafe gce* adjn(gce* self, _Exact_args_t __unnamed000, SceneTreeContextMenuEventType* _This_arg)
	{
		*(nint*)self = (nint)_This_arg;
		return self;
	}

	internal static unsafe gcm* adjp(gcm* self, _Exact_args_t __unnamed000, SceneTreeEventType* _This_arg)
	{
		*(nint*)self = (nint)_This_arg;
		return self;
	}

	internal static unsafe gcj** adjz(gcj** _Val)
	{
		return _Val;
	}

	internal static unsafe gcj** adka(gcj** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Writes the pointer value into _Location and returns _Location for chaining.
	/// </summary>
	internal static unsafe gcj** adkb(gcj** _Location, gcj** value)
	{
		*(nint*)_Location = (nint)(*value);
		return _Location;
	}

	internal static unsafe gcr** adkc(gcr** _Val)
	{
		return _Val;
	}

	internal static unsafe gcr** adkd(gcr** _Arg)
	{
		return _Arg;
	}

	internal static unsafe gcr** adke(gcr** _Location, gcr** value)
	{
		*(nint*)_Location = (nint)(*value);
		return _Location;
	}

	/// <summary>
	/// Swaps two node pointers through a temporary.
	/// </summary>
	internal static unsafe void adkj(eventpp.internal_.gay.Node** _Left, eventpp.internal_.gay.Node** _Right)
	{
		eventpp.internal_.gay.Node* node = *_Left;
		*(eventpp.internal_.gay.Node**)_Left = *(eventpp.internal_.gay.Node**)_Right;
		*(nint*)_Right = (nint)node;
	}

	internal static unsafe gbr* adkk(gbr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves both fields from _Right into self and zeroes _Right; unlike alsq it returns nothing.
	/// </summary>
	internal static unsafe void adkl(gbj* self, gbj* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(nint*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal static unsafe void adkm(eventpp.internal_.gaw.Node** _Left, eventpp.internal_.gaw.Node** _Right)
	{
		eventpp.internal_.gaw.Node* node = *_Left;
		*(eventpp.internal_.gaw.Node**)_Left = *(eventpp.internal_.gaw.Node**)_Right;
		*(nint*)_Right = (nint)node;
	}

	internal static unsafe gbu* adkn(gbu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void adko(gbm* self, gbm* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(nint*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	/// <summary>
	/// Calls adnx with the stored value only when the int at offset 0 is nonzero; adkq does the
	/// same with adnl.
	/// </summary>
	internal static unsafe void adkp(gdk* self)
	{
		if (*(int*)self != 0)
		{
			adnx(*(int*)self);
		}
	}

	internal static unsafe void adkq(gdl* self)
	{
		if (*(int*)self != 0)
		{
			adnl(*(int*)self);
		}
	}

	/// <summary>
	/// 1073741823 is 2^30 − 1, the largest count of 4-byte slots whose byte size fits in 32 bits:
	/// 1073741823 × 4 = 4294967292.
	/// </summary>
	internal static unsafe uint adks(gdm* self)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Two iterators are equal exactly when they point at the same node; the list is never
	/// consulted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adkt(gdn* self, gdn* _Right)
	{
		return *(nint*)self == *(nint*)_Right;
	}

	/// <summary>
	/// A node's value starts at offset 8, after the next pointer at 0 and the previous pointer at
	/// 4.
	/// </summary>
	internal static unsafe gci* adkw(gdn* self)
	{
		return (gci*)(*(nint*)self + 8);
	}

	internal static unsafe gci* adky(gat* self)
	{
		return (gci*)(*(nint*)self + 8);
	}

	/// <summary>
	/// Moves the nodes from _First up to, but not including, _Last so they sit just before _Before.
	/// The old predecessors are saved first, then three next pointers and three previous pointers
	/// are redirected. Example: in H A B C D with _First C, _Last D and _Before A, the order
	/// becomes H C A B D. Returns _Last, the node that follows the moved range.
	/// </summary>
	internal static unsafe gcj* adkz(gcj* _Before, gcj* _First, gcj* _Last)
	{
		gcj* firstPrev = *(gcj**)((nint)_First + 4);
		*(gcj**)firstPrev = _Last;
		gcj* lastPrev = *(gcj**)((nint)_Last + 4);
		*(gcj**)lastPrev = _Before;
		gcj* beforePrev = *(gcj**)((nint)_Before + 4);
		*(gcj**)beforePrev = _First;
		*(gcj**)((nint)_Before + 4) = lastPrev;
		*(gcj**)((nint)_Last + 4) = firstPrev;
		*(gcj**)((nint)_First + 4) = beforePrev;
		return _Last;
	}

	internal static unsafe uint adla(gcg* allocator)
	{
		return 53687091u;
	}

	internal static unsafe gcj* adlb(gcg* self, uint _Count)
	{
		if (_Count > 53687091)
		{
			kwe();
		}
		uint byteCount = _Count * 80;
		void* storage;
		if (byteCount == 0)
		{
			storage = null;
		}
		else if (byteCount >= 4096)
		{
			storage = kvr(byteCount);
		}
		else
		{
			storage = @new(byteCount);
		}
		return (gcj*)storage;
	}

	/// <summary>
	/// Frees with the byte size adlb computed, so _Count must match the count used to allocate.
	/// </summary>
	internal static unsafe void adlc(gcg* self, gcj* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80u);
	}

	internal static unsafe gcg* alsp(gcu* self)
	{
		return (gcg*)self;
	}

	internal static unsafe gdq* adld(gdp* self)
	{
		return (gdq*)self;
	}

	internal static unsafe float* adle(gbs* self)
	{
		return (float*)self;
	}

	/// <summary>
	/// Bucket count needed for _For_size elements: the size divided by the maximum load factor at
	/// offset 0, rounded up. Example: 10 elements at 0.75 give 13.33, so 14; at 1.0 they give
	/// exactly 10.
	/// </summary>
	internal static unsafe uint adlf(gbs* self, uint _For_size)
	{
		float maxLoadFactor = *(float*)self;
		return (uint)(float)Math.Ceiling((float)((double)(float)_For_size / (double)maxLoadFactor));
	}

	/// <summary>
	/// Hashes the key as adiy does, then ANDs it with the mask at offset 24 to get a bucket index.
	/// With a mask of 7 only the low three bits remain, so a hash ending in 0x2D lands in bucket 5.
	/// </summary>
	internal static unsafe uint adlg(gbs* self, SceneTreeContextMenuEventType* _Keyval)
	{
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (uint)(*(int*)((nint)self + 24)) & ((hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u);
	}

	/// <summary>
	/// Writes the list pointer from offset 4 into result, giving an iterator at that node.
	/// </summary>
	internal static unsafe gat* adlh(gbs* self, gat* result)
	{
		*(nint*)result = (nint)(*(gcs**)((nint)self + 4));
		return result;
	}

	/// <summary>
	/// Keys compare by their whole 4-byte value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adlk(gdq* self, SceneTreeContextMenuEventType* _Left, SceneTreeContextMenuEventType* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}

	internal static unsafe uint adll(SceneTreeContextMenuEventType* _Keyval)
	{
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	internal static unsafe uint adln(gdr* self)
	{
		return 1073741823u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adlo(gds* self, gds* _Right)
	{
		return *(nint*)self == *(nint*)_Right;
	}

	internal static unsafe gcq* adlr(gds* self)
	{
		return (gcq*)(*(nint*)self + 8);
	}

	internal static unsafe gcq* adlt(gau* self)
	{
		return (gcq*)(*(nint*)self + 8);
	}

	/// <summary>
	/// Same splice as adkz, for gcr nodes.
	/// </summary>
	internal static unsafe gcr* adlu(gcr* _Before, gcr* _First, gcr* _Last)
	{
		gcr* firstPrev = *(gcr**)((nint)_First + 4);
		*(gcr**)firstPrev = _Last;
		gcr* lastPrev = *(gcr**)((nint)_Last + 4);
		*(gcr**)lastPrev = _Before;
		gcr* beforePrev = *(gcr**)((nint)_Before + 4);
		*(gcr**)beforePrev = _First;
		*(gcr**)((nint)_Before + 4) = lastPrev;
		*(gcr**)((nint)_Last + 4) = firstPrev;
		*(gcr**)((nint)_First + 4) = beforePrev;
		return _Last;
	}

	internal static unsafe uint adlv(gco* allocator)
	{
		return 53687091u;
	}

	internal static unsafe gcr* adlw(gco* self, uint _Count)
	{
		if (_Count > 53687091)
		{
			kwe();
		}
		uint byteCount = _Count * 80;
		void* storage;
		if (byteCount == 0)
		{
			storage = null;
		}
		else if (byteCount >= 4096)
		{
			storage = kvr(byteCount);
		}
		else
		{
			storage = @new(byteCount);
		}
		return (gcr*)storage;
	}

	internal static unsafe void adlx(gco* self, gcr* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80u);
	}

	internal static unsafe gco* alsr(gcv* self)
	{
		return (gco*)self;
	}

	internal static unsafe gdv* adly(gdu* self)
	{
		return (gdv*)self;
	}

	internal static unsafe float* adlz(gbv* self)
	{
		return (float*)self;
	}

	internal static unsafe uint adma(gbv* self, uint _For_size)
	{
		float maxLoadFactor = *(float*)self;
		return (uint)(float)Math.Ceiling((float)((double)(float)_For_size / (double)maxLoadFactor));
	}

	/// <summary>
	/// Same hash and mask as adlg, for SceneTreeEventType keys.
	/// </summary>
	internal static unsafe uint admb(gbv* self, SceneTreeEventType* _Keyval)
	{
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (uint)(*(int*)((nint)self + 24)) & ((hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u);
	}

	internal static unsafe gau* admc(gbv* self, gau* result)
	{
		*(nint*)result = (nint)(*(gcx**)((nint)self + 4));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool admf(gdv* self, SceneTreeEventType* _Left, SceneTreeEventType* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}

	internal static unsafe uint admg(SceneTreeEventType* _Keyval)
	{
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	/// <summary>
	/// Stores the argument's address only; admo does the same for the other key type.
	/// </summary>
	internal static unsafe gdw* admn(gdw* self, SceneTreeContextMenuEventType* _Arg)
	{
		*(nint*)self = (nint)_Arg;
		return self;
	}

	internal static unsafe gdx* admo(gdx* self, SceneTreeEventType* _Arg)
	{
		*(nint*)self = (nint)_Arg;
		return self;
	}

	internal static unsafe eventpp.internal_.gay.Node** admr(eventpp.internal_.gay.Node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe eventpp.internal_.gaw.Node** adms(eventpp.internal_.gaw.Node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void admt(gat* _First, gat* _Last)
	{
	}

	/// <summary>
	/// Dereferences the iterator pointer once.
	/// </summary>
	internal static unsafe gat* admu(gat** _It)
	{
		return *_It;
	}

	internal static unsafe uint admx(SceneTreeContextMenuEventType* _Keyval)
	{
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	internal static unsafe void admy(gau* _First, gau* _Last)
	{
	}

	internal static unsafe gau* admz(gau** _It)
	{
		return *_It;
	}

	internal static unsafe uint adnc(SceneTreeEventType* _Keyval)
	{
		uint hash = 0x811C9DC5u;
		hash = ((((uint)(*(byte*)_Keyval ^ hash) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	internal static unsafe gea* adnd(gdz* self)
	{
		return (gea*)self;
	}

	internal static unsafe gea* alsv(gdz* self)
	{
		return (gea*)self;
	}

	internal static unsafe uint adne(gea* allocator)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Capacity in 4-byte slots: the end of storage at offset 8 minus the start at offset 0,
	/// shifted right by two. Example: start 0x1000 and end of storage 0x1040 give 16.
	/// </summary>
	internal static unsafe uint adnf(gdm* self)
	{
		return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
	}

	/// <summary>
	/// Used slot count: the end of used slots at offset 4 minus the start, divided by four.
	/// </summary>
	internal static unsafe uint adng(gdm* self)
	{
		return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);
	}

	/// <summary>
	/// Rejects counts above 1073741823 so the shift by two cannot overflow. Like adlb, it returns
	/// null for zero and uses kvr from 4096 bytes, that is from 1024 slots.
	/// </summary>
	internal static unsafe gat* adnh(gea* self, uint _Count)
	{
		if (_Count > 1073741823)
		{
			kwe();
		}
		uint byteCount = _Count << 2;
		void* storage;
		if (byteCount == 0)
		{
			storage = null;
		}
		else if (byteCount >= 4096)
		{
			storage = kvr(byteCount);
		}
		else
		{
			storage = @new(byteCount);
		}
		return (gat*)storage;
	}

	/// <summary>
	/// Shifts by two to free the same byte size that adnh allocated.
	/// </summary>
	internal static unsafe void adni(gea* self, gat* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}

	internal static unsafe gcg* alst(gdc* self)
	{
		return (gcg*)self;
	}

	/// <summary>
	/// Copies the list's first pointer into result.
	/// </summary>
	internal static unsafe gat* adnj(gcu* self, gat* result)
	{
		*(nint*)result = (nint)(*(gcg**)self);
		return result;
	}

	internal static unsafe float* adnm(gcc* self)
	{
		return (float*)self;
	}

	internal static unsafe ged* adnp(gec* self)
	{
		return (ged*)self;
	}

	internal static unsafe ged* alsw(gec* self)
	{
		return (ged*)self;
	}

	internal static unsafe uint adnq(ged* allocator)
	{
		return 1073741823u;
	}

	internal static unsafe uint adnr(gdr* self)
	{
		return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
	}

	internal static unsafe uint adns(gdr* self)
	{
		return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);
	}

	internal static unsafe gau* adnt(ged* self, uint _Count)
	{
		if (_Count > 1073741823)
		{
			kwe();
		}
		uint byteCount = _Count << 2;
		void* storage;
		if (byteCount == 0)
		{
			storage = null;
		}
		else if (byteCount >= 4096)
		{
			storage = kvr(byteCount);
		}
		else
		{
			storage = @new(byteCount);
		}
		return (gau*)storage;
	}

	internal static unsafe void adnu(ged* self, gau* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}

	internal static unsafe gco* alsu(gdg* self)
	{
		return (gco*)self;
	}

	internal static unsafe gau* adnv(gcv* self, gau* result)
	{
		*(nint*)result = (nint)(*(gcr**)self);
		return result;
	}

	internal static unsafe float* adny(gck* self)
	{
		return (float*)self;
	}

	/// <summary>
	/// Keeps only the node; the list argument is ignored.
	/// </summary>
	internal static unsafe gat* adob(gat* self, gcj* node, gdo* list)
	{
		*(nint*)self = (nint)node;
		return self;
	}

	internal static unsafe gau* adoc(gau* self, gcr* node, gdt* list)
	{
		*(nint*)self = (nint)node;
		return self;
	}

	internal static unsafe SceneTreeContextMenuEventType* adod(gce* _Tuple)
	{
		return *(SceneTreeContextMenuEventType**)_Tuple;
	}

	internal static unsafe SceneTreeEventType* adoe(gcm* _Tuple)
	{
		return *(SceneTreeEventType**)_Tuple;
	}

	internal static unsafe void adof(gat* _Obj)
	{
	}

	internal static unsafe void adog(gat** _First, gat** _Last)
	{
	}

	/// <summary>
	/// Continues FNV-1a from _Val instead of the offset basis, so hashing can be chained across
	/// keys. Passing 0x811C9DC5 gives the same result as adiy.
	/// </summary>
	internal static unsafe uint adoi(uint _Val, SceneTreeContextMenuEventType* _Keyval)
	{
		uint hash = ((((uint)(*(byte*)_Keyval ^ _Val) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	internal static unsafe void adoj(gau* _Obj)
	{
	}

	internal static unsafe void adok(gau** _First, gau** _Last)
	{
	}

	internal static unsafe uint adom(uint _Val, SceneTreeEventType* _Keyval)
	{
		uint hash = ((((uint)(*(byte*)_Keyval ^ _Val) * 0x1000193u) ^ *(byte*)((nint)_Keyval + 1)) * 0x1000193u ^ *(byte*)((nint)_Keyval + 2)) * 0x1000193u;
		return (hash ^ *(byte*)((nint)_Keyval + 3)) * 0x1000193u;
	}

	/// <summary>
	/// Copies the second field into the first and returns it.
	/// </summary>
	internal static unsafe gau* adon(geg* self)
	{
		*(nint*)self = (nint)(*(gcv**)((nint)self + 4));
		return *(gau**)((nint)self + 4);
	}

	internal static unsafe void adoo(geg* self)
	{
	}

	/// <summary>
	/// Both fields start at _Dest.
	/// </summary>
	internal static unsafe geg* adop(geg* self, gau* _Dest)
	{
		*(nint*)self = (nint)_Dest;
		*(nint*)((nint)self + 4) = (nint)_Dest;
		return self;
	}

	internal static unsafe gat* adoq(gef* self)
	{
		*(nint*)self = (nint)(*(gcu**)((nint)self + 4));
		return *(gat**)((nint)self + 4);
	}

	internal static unsafe void ador(gef* self)
	{
	}

	internal static unsafe gef* ados(gef* self, gat* _Dest)
	{
		*(nint*)self = (nint)_Dest;
		*(nint*)((nint)self + 4) = (nint)_Dest;
		return self;
	}

	internal static unsafe gdn* adot(gdn* self, gcj* _Pnode, gdo* _Plist)
	{
		*(nint*)self = (nint)_Pnode;
		return self;
	}

	internal static unsafe gds* adoy(gds* self, gcr* _Pnode, gdt* _Plist)
	{
		*(nint*)self = (nint)_Pnode;
		return self;
	}

	internal static unsafe gce* adpd(gce* _Arg)
	{
		return _Arg;
	}

	internal static unsafe gcm* adpe(gcm* _Arg)
	{
		return _Arg;
	}

	internal static unsafe gat* adpf(gat* _Arg)
	{
		return _Arg;
	}

	internal static unsafe gau* adph(gau* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Records the list, the node before _First (read from _First's previous pointer at offset 4)
	/// and _First itself.
	/// </summary>
	internal static unsafe gbs._Range_eraser* adpn(gbs._Range_eraser* self, gcu* _List_, gcj* _First_)
	{
		*(nint*)self = (nint)_List_;
		*(int*)((nint)self + 4) = *(int*)((nint)_First_ + 4);
		*(nint*)((nint)self + 8) = (nint)_First_;
		return self;
	}

	internal static unsafe void adpo(gdo* self)
	{
	}

	internal static unsafe gbv._Range_eraser* adpt(gbv._Range_eraser* self, gcv* _List_, gcr* _First_)
	{
		*(nint*)self = (nint)_List_;
		*(int*)((nint)self + 4) = *(int*)((nint)_First_ + 4);
		*(nint*)((nint)self + 8) = (nint)_First_;
		return self;
	}

	internal static unsafe void adpu(gdt* self)
	{
	}

	internal static unsafe gat* adpx(gat* _Val)
	{
		return _Val;
	}

	internal static unsafe gau* adpz(gau* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Frees a single 80-byte node.
	/// </summary>
	internal static unsafe void adqd(gcg* _Al, gcj* _Ptr)
	{
		kzo((void*)_Ptr, 80u);
	}

	internal static unsafe void adqe(gco* _Al, gcr* _Ptr)
	{
		kzo((void*)_Ptr, 80u);
	}

	internal static unsafe void adqf(gcj** _Obj)
	{
	}

	internal static unsafe void adqg(gcr** _Obj)
	{
	}

	internal static unsafe void adqh(gcg* _Al, gcj* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80u);
	}

	internal static unsafe void adqi(gco* _Al, gcr* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80u);
	}

	/// <summary>
	/// True when the int at offset 16 is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adqj(abl* self)
	{
		return *(int*)((nint)self + 16) == 0;
	}

	/// <summary>
	/// Only role values 0 through 25 are defined; anything from 26 up is also rejected by adqp.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool adqk(viz.SceneTreeColorRole role)
	{
		return (byte)role < 26;
	}

	/// <summary>
	/// Returns the address of the palette embedded at offset 248, so writes through it change the
	/// SceneTree itself.
	/// </summary>
	internal static unsafe SceneTreePalette* adqo(SceneTree* self)
	{
		return (SceneTreePalette*)((nint)self + 248);
	}

	/// <summary>
	/// Uses the same bound as adqk. The exception names the parameter and reports the raw byte
	/// value, e.g. a role of 30 gives "Undefined scene tree color role: 30."
	/// </summary>
	internal static void adqp(GalviTec.SceneTreeColorRole role, string parameterName)
	{
		if ((byte)role >= 26)
		{
			throw new ArgumentOutOfRangeException(parameterName, $"Undefined scene tree color role: {(int)(byte)role}.");
		}
	}

	/// <summary>
	/// Validation rests entirely on Color3.IsValid; the message includes the color's ToString text
	/// and the caller's parameter name.
	/// </summary>
	internal static void adqq(GalviTec.Color3 color, string parameterName)
	{
		if (!color.IsValid)
		{
			string text = color.ToString();
			throw new ArgumentException($"Scene tree color components must be within [0, 1]; got {text}.", parameterName);
		}
	}

	/// <summary>
	/// Elements are 12 bytes apart, so position 3 lies at byte 36; no bound is checked.
	/// </summary>
	internal static unsafe aar* adqr(cqw* self, uint _Pos)
	{
		return (aar*)((int)(_Pos * 12u) + (nint)self);
	}

	internal static unsafe aar* alsx(cqw* self, uint _Pos)
	{
		return (aar*)((int)(_Pos * 12u) + (nint)self);
	}

	/// <summary>
	/// Section layout as read here: manager pointer at offset 4, type byte at 8, 32-bit value at
	/// 12, direction byte at 16.
	/// </summary>
	internal static unsafe SectionManager* adqs(Section* self)
	{
		return *(SectionManager**)((nint)self + 4);
	}

	internal static unsafe SectionType adqt(Section* self)
	{
		return (SectionType)(*(byte*)((nint)self + 8));
	}

	internal static unsafe uint adqu(Section* self)
	{
		return (uint)(*(int*)((nint)self + 12));
	}

	/// <summary>
	/// The flag at offset 17 counts only while the byte at offset 21 is zero; adqw and adqx apply
	/// the same override to offsets 18 and 19.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adqv(Section* self)
	{
		return *(byte*)((nint)self + 17) != 0 && *(byte*)((nint)self + 21) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adqw(Section* self)
	{
		return *(byte*)((nint)self + 18) != 0 && *(byte*)((nint)self + 21) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adqx(Section* self)
	{
		return *(byte*)((nint)self + 19) != 0 && *(byte*)((nint)self + 21) == 0;
	}

	/// <summary>
	/// Writes the offset-19 flag directly; adqx still reports false while the byte at offset 21 is
	/// set.
	/// </summary>
	internal static unsafe void adqy(Section* self, [MarshalAs(UnmanagedType.U1)] bool isSelected)
	{
		*(bool*)((nint)self + 19) = isSelected;
	}

	internal static unsafe SectionDirection adqz(Section* self)
	{
		return (SectionDirection)(*(byte*)((nint)self + 16));
	}

	internal static unsafe std.ranges.gfc* adrb(std.ranges.gfc* self, viz.lf.__l2.gem* _Fun)
	{
		return self;
	}

	/// <summary>
	/// Copies the first int of gfd; adrd copies the second.
	/// </summary>
	internal static unsafe gex* adrc(gex* self, gfd* _Val)
	{
		*(int*)self = *(int*)_Val;
		return self;
	}

	internal static unsafe gex* adrd(gex* self, gfd* _Val)
	{
		*(int*)self = *(int*)((nint)_Val + 4);
		return self;
	}

	/// <summary>
	/// Returns the SectionFace pointer stored at the start of face; the function object is not
	/// used.
	/// </summary>
	internal static unsafe SectionFace* adrg(viz.lf.__l2.gem* self, gfe* face)
	{
		return *(SectionFace**)face;
	}

	/// <summary>
	/// Reads the manipulator pointer stored at offset 104.
	/// </summary>
	internal static unsafe TransformManipulator* adrl(TransformSectionInteractivelyCommand* self)
	{
		return *(TransformManipulator**)((nint)self + 104);
	}

	[SpecialName]
	internal static unsafe viz.lh.__l2.geq* adrm(viz.lh.__l2.geq* self, viz.lh.__l2.geq* other)
	{
		return self;
	}

	/// <summary>
	/// Element count of a range of 4-byte elements, (end − begin) / 4; for example, 0x1000 to
	/// 0x100C gives 3.
	/// </summary>
	internal static unsafe uint adrn(gfd* _Val)
	{
		return (uint)(*(int*)((nint)_Val + 4) - *(int*)_Val >> 2);
	}

	/// <summary>
	/// Reaches the vector through the stored pointer, then counts its 4-byte elements the same way
	/// as adrn.
	/// </summary>
	internal static unsafe uint adro(std.ranges.gen* self)
	{
		ggt* vector = *(ggt**)self;
		return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
	}

	internal static unsafe uint adrp(std.ranges.gen* _Val)
	{
		ggt* vector = *(ggt**)_Val;
		return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
	}

	internal static unsafe uint adrq(std.ranges.gez* self)
	{
		ggt* vector = *(ggt**)self;
		return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
	}

	internal static unsafe viz.lf.__l2.gem* adrt(viz.lf.__l2.gem* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ranges.gfc* adru(std.ranges.gfc* self, viz.lf.__l2.gem* function)
	{
		return self;
	}

	internal static unsafe viz.lf.__l2.gem* adrv(viz.lf.__l2.gem* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address of _Other, not a copy, so the view depends on _Other staying alive.
	/// </summary>
	internal static unsafe std.ranges.gen* adrw(std.ranges.gen* self, gfd* _Other)
	{
		*(nint*)self = (nint)_Other;
		return self;
	}

	internal static unsafe gfd* adrx(gfd* _Arg)
	{
		return _Arg;
	}

	internal static unsafe SectionFace* adry(viz.lf.__l2.gem* _Obj, gfe* _Arg1)
	{
		return *(SectionFace**)_Arg1;
	}

	internal static unsafe std.ranges.gfc* adrz(std.ranges.gfc* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ranges.gfc* adsa(std.ranges.gfc* _Arg)
	{
		return _Arg;
	}

	internal static unsafe viz.lf.__l2.gem* adsb(gfn* _Tuple)
	{
		return (viz.lf.__l2.gem*)_Tuple;
	}

	internal static unsafe cpr* adsc(cpr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the command pointer stored first in the handle.
	/// </summary>
	internal static unsafe TransformSectionInteractivelyCommand* adsj(gft* self)
	{
		return *(TransformSectionInteractivelyCommand**)self;
	}

	/// <summary>
	/// Forwards to adus, treating the same memory as ggg; adsl does the same with aduu and ggf.
	/// </summary>
	internal static unsafe void adsk(gft* self)
	{
		adus((ggg*)self);
	}

	internal static unsafe void adsl(gfs* self)
	{
		aduu((ggf*)self);
	}
}
