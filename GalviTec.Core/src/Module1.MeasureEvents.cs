/*
 * Low-level helpers for two hash maps keyed by 4-byte event-type values, plus accessors for a
 * measure-settings block. Every pointer is read and written as a 4-byte int, so all of the layouts
 * assume 32-bit addresses. The helpers cover reference-counted pointer pairs, doubly linked list
 * nodes of 80 bytes, bucket vectors of 4-byte entries, and FNV-1a hashing and masking of keys.
 * Creation-event and event helpers come in parallel pairs with matching bodies, so a change to one
 * member of a pair usually belongs in the other too. Allocation helpers choose between @new and
 * kvr by byte size, and the matching release helpers recompute sizes from the same counts.
 */
using System;
using System.Runtime.InteropServices;
using std;

internal partial class Module1
{
	/// <summary>
	/// Sets up an empty two-slot pointer pair: the object pointer sits at offset 0 and the
	/// control-block pointer at offset 4, and both start at zero.
	/// </summary>
	internal unsafe static dsj* ConstructCreationNodePtr(dsj* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Uses the same empty two-slot layout as ConstructCreationNodePtr, here for the event-node
	/// pointer.
	/// </summary>
	internal unsafe static dsm* ConstructEventNodePtr(dsm* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// The identity argument is ignored, and the value passes through unchanged.
	/// </summary>
	internal unsafe static dns* IdentityForward(identity* self, dns* _Left)
	{
		return _Left;
	}

	internal unsafe static viz.Measure** UnfancyMeasurePtr(viz.Measure** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies only the 4-byte pointer value and returns the location, so the call can be chained.
	/// </summary>
	internal unsafe static viz.Measure** StoreMeasurePtr(viz.Measure** _Location, viz.Measure** _New_val)
	{
		*(int*)_Location = *(int*)_New_val;
		return _Location;
	}

	/// <summary>
	/// Compares the whole 4-byte key as one int, so two keys differ when any of their bytes differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CreationKeysDiffer(dsv* self, viz.MeasureCreationEventType* _Keyval1, viz.MeasureCreationEventType* _Keyval2)
	{
		return *(int*)_Keyval1 != *(int*)_Keyval2;
	}

	/// <summary>
	/// Stores the address of the key, not its value, so the tuple is only usable while the caller's
	/// key stays alive.
	/// </summary>
	internal unsafe static dsx* ConstructCreationKeyTuple(dsx* self, viz.MeasureCreationEventType* _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal unsafe static dtb* AddressOfCreationValue(dtb* _Val)
	{
		return _Val;
	}

	internal unsafe static dsx* ForwardCreationKeyTuple(dsx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static dtc** ForwardCreationNodePtr(dtc** _Arg)
	{
		return _Arg;
	}

	internal unsafe static dtc** MoveCreationNodePtr(dtc** _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EventKeysDiffer(dtd* self, viz.MeasureEventType* _Keyval1, viz.MeasureEventType* _Keyval2)
	{
		return *(int*)_Keyval1 != *(int*)_Keyval2;
	}

	internal unsafe static dtf* ConstructEventKeyTuple(dtf* self, viz.MeasureEventType* _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal unsafe static dtj* AddressOfEventValue(dtj* _Val)
	{
		return _Val;
	}

	internal unsafe static dtf* ForwardEventKeyTuple(dtf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static dtk** ForwardEventNodePtr(dtk** _Arg)
	{
		return _Arg;
	}

	internal unsafe static dtk** MoveEventNodePtr(dtk** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Passes the callback argument straight through. It holds no state.
	/// </summary>
	internal unsafe static dob* ForwardCreationCallback(dob* _Arg)
	{
		return _Arg;
	}

	internal unsafe static eventpp.internal_.doc.Node* AddressOfCreationNode(eventpp.internal_.doc.Node* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Overwrites both slots without looking at their old contents, so the caller must already have
	/// released or moved out any pointer that was there.
	/// </summary>
	internal unsafe static void SetCreationNodePtr(dsj* self, eventpp.internal_.doc.Node* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((byte*)self + 4) = (int)_Rx;
	}

	internal unsafe static dnz* ForwardEventCallback(dnz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static eventpp.internal_.doa.Node* AddressOfEventNode(eventpp.internal_.doa.Node* _Val)
	{
		return _Val;
	}

	internal unsafe static void SetEventNodePtr(dsm* self, eventpp.internal_.doa.Node* _Px, _Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((byte*)self + 4) = (int)_Rx;
	}

	/// <summary>
	/// Stores the new pointer and returns the old one. For example, if the slot holds A and
	/// _New_val points at B, the slot ends up holding B and the call returns A.
	/// </summary>
	internal unsafe static dtk* ExchangeEventNodePtr(dtk** _Val, void** _New_val)
	{
		int old = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (dtk*)old;
	}

	/// <summary>
	/// Same exchange as ExchangeEventNodePtr, applied to a creation-node pointer slot.
	/// </summary>
	internal unsafe static dtc* ExchangeCreationNodePtr(dtc** _Val, void** _New_val)
	{
		int old = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (dtc*)old;
	}

	/// <summary>
	/// Copies the raw pointer only. Nothing is retained or released.
	/// </summary>
	internal unsafe static void CopyCreationNodePtr(dtc** _Obj, dtc** _Other)
	{
		*(int*)_Obj = *(int*)_Other;
	}

	internal unsafe static void CopyEventNodePtr(dtk** _Obj, dtk** _Other)
	{
		*(int*)_Obj = *(int*)_Other;
	}

	/// <summary>
	/// Setting the start (offset 0) equal to the current end (offset 4) marks the built range as
	/// committed, so the guard no longer covers it. The returned value is that end position.
	/// </summary>
	internal unsafe static viz.Measure** ReleaseMeasureBackout(dtp* this_1)
	{
		*(int*)this_1 = *(int*)((byte*)this_1 + 4);
		return (viz.Measure**)*(int*)((byte*)this_1 + 4);
	}

	/// <summary>
	/// The body is empty, so destroying the guard touches no elements.
	/// </summary>
	internal unsafe static void DestroyMeasureBackout(dtp* this_1)
	{
	}

	/// <summary>
	/// The start and the current end both begin at _Dest, which makes an empty range. The allocator
	/// pointer is kept at offset 8.
	/// </summary>
	internal unsafe static dtp* ConstructMeasureBackout(dtp* self, viz.Measure** _Dest, drz* _Al_)
	{
		*(int*)self = (int)_Dest;
		*(int*)((byte*)self + 4) = (int)_Dest;
		*(int*)((byte*)self + 8) = (int)_Al_;
		return self;
	}

	/// <summary>
	/// The node pointer lives at offset 4. Zero means no node is held, and then nothing is passed
	/// to kzo.
	/// </summary>
	internal unsafe static void DestroyEventNodeHolder(dtl* this_1)
	{
		if (*(int*)((byte*)this_1 + 4) != 0)
		{
			// The size 80 matches the block size that AllocateEventNodeHolder requests.
			kzo((void*)*(int*)((byte*)this_1 + 4), 80U);
		}
	}

	internal unsafe static void AllocateEventNodeHolder(dtl* this_1)
	{
		*(int*)((byte*)this_1 + 4) = 0;
		void* ptr = @new(80U);
		*(int*)((byte*)this_1 + 4) = (int)ptr;
	}

	/// <summary>
	/// The allocator pointer is at offset 0, and the node slot starts empty.
	/// </summary>
	internal unsafe static dtl* ConstructEventNodeHolder(dtl* self, dth* _Al_)
	{
		*(int*)self = (int)_Al_;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Same conditional release as DestroyEventNodeHolder, for creation nodes.
	/// </summary>
	internal unsafe static void DestroyCreationNodeHolder(dtm* this_1)
	{
		if (*(int*)((byte*)this_1 + 4) != 0)
		{
			kzo((void*)*(int*)((byte*)this_1 + 4), 80U);
		}
	}

	/// <summary>
	/// Same clear-then-allocate order as AllocateEventNodeHolder.
	/// </summary>
	internal unsafe static void AllocateCreationNodeHolder(dtm* this_1)
	{
		*(int*)((byte*)this_1 + 4) = 0;
		void* ptr = @new(80U);
		*(int*)((byte*)this_1 + 4) = (int)ptr;
	}

	internal unsafe static dtm* ConstructCreationNodeHolder(dtm* self, dsz* _Al_)
	{
		*(int*)self = (int)_Al_;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// The allocator sits at the start of the owning object, so a cast is enough to reach it.
	/// </summary>
	internal unsafe static dsz* GetCreationNodeAllocator(dtx* this_1)
	{
		return (dsz*)this_1;
	}

	internal unsafe static uint CreationListMaxSize(dtn* this_1)
	{
		// 53687091 is the largest count whose size at 80 bytes per node fits in a uint: 53687091 *
		// 80 = 4294967280.
		return 53687091U;
	}

	internal unsafe static dtz* GetCreationPairFirst(dty* this_1)
	{
		return (dtz*)this_1;
	}

	/// <summary>
	/// The maximum load factor is stored as a float at offset 0 of the table.
	/// </summary>
	internal unsafe static float CreationMaxLoadFactor(dsk* this_1)
	{
		return *(float*)this_1;
	}

	/// <summary>
	/// The bucket count is read as an int from offset 28.
	/// </summary>
	internal unsafe static uint CreationBucketCount(dsk* this_1)
	{
		return (uint)(*(int*)((byte*)this_1 + 28));
	}

	/// <summary>
	/// Trades both slots, the object pointer and the control block. No reference count changes,
	/// because ownership only changes hands.
	/// </summary>
	internal unsafe static void SwapCreationSharedPtr(dsb* this_1, dsb* _Right)
	{
		eventpp.internal_.doc.Node* px = (eventpp.internal_.doc.Node*)*(int*)this_1;
		*(int*)this_1 = *(int*)_Right;
		*(int*)_Right = (int)px;
		_Ref_count_base* rx = (_Ref_count_base*)*(int*)((byte*)this_1 + 4);
		*(int*)((byte*)this_1 + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = (int)rx;
	}

	/// <summary>
	/// The offset-4 slot is zeroed before the copy. Afterwards _Right is empty on both slots, so
	/// the single reference now belongs to self.
	/// </summary>
	internal unsafe static dsj* MoveConstructCreationNodePtr(dsj* self, dsj* _Right)
	{
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// This is 32-bit FNV-1a over the key's four bytes in memory order. It starts from the offset
	/// basis 2166136261, and for each byte it XORs the byte in and then multiplies by the prime
	/// 16777619, wrapping modulo 2^32.
	/// </summary>
	internal unsafe static uint HashCreationEventType(viz.MeasureCreationEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	/// <summary>
	/// The allocator is at the start of the object, as in GetCreationNodeAllocator.
	/// </summary>
	internal unsafe static dth* GetEventNodeAllocator(dub* this_1)
	{
		return (dth*)this_1;
	}

	internal unsafe static uint EventListMaxSize(dto* this_1)
	{
		return 53687091U;
	}

	internal unsafe static dud* GetEventPairFirst(duc* this_1)
	{
		return (dud*)this_1;
	}

	internal unsafe static float EventMaxLoadFactor(dsn* this_1)
	{
		return *(float*)this_1;
	}

	/// <summary>
	/// Same offset-28 bucket count as the creation table.
	/// </summary>
	internal unsafe static uint EventBucketCount(dsn* this_1)
	{
		return (uint)(*(int*)((byte*)this_1 + 28));
	}

	/// <summary>
	/// Same two-slot swap as SwapCreationSharedPtr, for event nodes.
	/// </summary>
	internal unsafe static void SwapEventSharedPtr(dse* this_1, dse* _Right)
	{
		eventpp.internal_.doa.Node* px = (eventpp.internal_.doa.Node*)*(int*)this_1;
		*(int*)this_1 = *(int*)_Right;
		*(int*)_Right = (int)px;
		_Ref_count_base* rx = (_Ref_count_base*)*(int*)((byte*)this_1 + 4);
		*(int*)((byte*)this_1 + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)_Right + 4) = (int)rx;
	}

	/// <summary>
	/// Same move as MoveConstructCreationNodePtr: the source is left with both slots zero.
	/// </summary>
	internal unsafe static dsm* MoveConstructEventNodePtr(dsm* self, dsm* _Right)
	{
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// Same FNV-1a computation as HashCreationEventType, so keys of the same bit pattern hash
	/// alike.
	/// </summary>
	internal unsafe static uint HashEventType(viz.MeasureEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	/// <summary>
	/// Swaps the listener pointer pair slot by slot, leaving the reference counts untouched.
	/// </summary>
	internal unsafe static void SwapListenerSharedPtr(akc* self, akc* _Other)
	{
		eventpp.internal_.aka.Node* px = (eventpp.internal_.aka.Node*)*(int*)self;
		*(int*)self = *(int*)_Other;
		*(int*)_Other = (int)px;
		_Ref_count_base* rx = (_Ref_count_base*)*(int*)((byte*)self + 4);
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Other + 4);
		*(int*)((byte*)_Other + 4) = (int)rx;
	}

	/// <summary>
	/// 1073741823 is the largest count whose byte size (count * 4) fits in a uint. Larger counts go
	/// to kwe before the shift could wrap.
	/// </summary>
	internal unsafe static viz.Measure** AllocateMeasurePtrs(drz* self, uint _Count)
	{
		if (_Count > 1073741823U)
		{
			kwe();
		}
		uint size = _Count << 2;
		void* result;
		// A zero count produces a null result without any allocation.
		if (size == 0U)
		{
			result = null;
		}
		else if (size >= 4096U)
		{
			// Requests of 4096 bytes or more go to kvr instead of @new. For example, 1024 pointers
			// (4096 bytes) take the kvr path, while 1023 pointers (4092 bytes) use @new.
			result = kvr(size);
		}
		else
		{
			result = @new(size);
		}
		return (viz.Measure**)result;
	}

	internal unsafe static dns* ForwardIdentityArgument(dns* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Loads the pointer stored at _Val, one level of indirection down.
	/// </summary>
	internal unsafe static viz.Measure** DereferenceMeasurePtrs(viz.Measure*** _Val)
	{
		return (viz.Measure**)*(int*)_Val;
	}

	/// <summary>
	/// The _Exact_args_t argument only selects this overload. The stored content is the same as in
	/// ConstructCreationKeyTuple.
	/// </summary>
	internal unsafe static dsx* ConstructCreationKeyTupleExact(dsx* self, _Exact_args_t exactArgs, viz.MeasureCreationEventType* _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal unsafe static dtf* ConstructEventKeyTupleExact(dtf* this_1, _Exact_args_t exactArgs, viz.MeasureEventType* _This_arg)
	{
		*(int*)this_1 = (int)_This_arg;
		return this_1;
	}

	internal unsafe static dtc** AddressOfCreationNodePtr(dtc** _Val)
	{
		return _Val;
	}

	internal unsafe static dtc** ForwardCreationNodePtrRef(dtc** _Arg)
	{
		return _Arg;
	}

	internal unsafe static dtc** StoreCreationNodePtr(dtc** _Location, dtc** _New_val)
	{
		*(int*)_Location = *(int*)_New_val;
		return _Location;
	}

	internal unsafe static dtk** AddressOfEventNodePtr(dtk** _Val)
	{
		return _Val;
	}

	internal unsafe static dtk** ForwardEventNodePtrRef(dtk** _Arg)
	{
		return _Arg;
	}

	internal unsafe static dtk** StoreEventNodePtr(dtk** _Location, dtk** _New_val)
	{
		*(int*)_Location = *(int*)_New_val;
		return _Location;
	}

	/// <summary>
	/// Swaps raw node pointers. No reference counts are involved.
	/// </summary>
	internal unsafe static void SwapCreationNodes(eventpp.internal_.doc.Node** _Left, eventpp.internal_.doc.Node** _Right)
	{
		eventpp.internal_.doc.Node* value = (eventpp.internal_.doc.Node*)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)value;
	}

	internal unsafe static dsj* MoveCreationNodePtrRef(dsj* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Overwrites this_1 without releasing what it held, so this_1 must already be empty. _Other is
	/// left zeroed on both slots.
	/// </summary>
	internal unsafe static void MoveAssignCreationSharedPtr(dsb* this_1, dsb* _Other)
	{
		*(int*)this_1 = *(int*)_Other;
		*(int*)((byte*)this_1 + 4) = *(int*)((byte*)_Other + 4);
		*(int*)_Other = 0;
		*(int*)((byte*)_Other + 4) = 0;
	}

	/// <summary>
	/// Same raw pointer swap as SwapCreationNodes.
	/// </summary>
	internal unsafe static void SwapEventNodes(eventpp.internal_.doa.Node** _Left, eventpp.internal_.doa.Node** _Right)
	{
		eventpp.internal_.doa.Node* value = (eventpp.internal_.doa.Node*)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)value;
	}

	internal unsafe static dsm* MoveEventNodePtrRef(dsm* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same move-assignment as MoveAssignCreationSharedPtr, with the same requirement that the
	/// target is already empty.
	/// </summary>
	internal unsafe static void MoveAssignEventSharedPtr(dse* this_1, dse* _Other)
	{
		*(int*)this_1 = *(int*)_Other;
		*(int*)((byte*)this_1 + 4) = *(int*)((byte*)_Other + 4);
		*(int*)_Other = 0;
		*(int*)((byte*)_Other + 4) = 0;
	}

	internal unsafe static void SwapListenerNodes(eventpp.internal_.aka.Node** _Left, eventpp.internal_.aka.Node** _Right)
	{
		eventpp.internal_.aka.Node* value = (eventpp.internal_.aka.Node*)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)value;
	}

	/// <summary>
	/// Acts only when the first word is non-zero, and hands that word to xaz.
	/// </summary>
	internal unsafe static void DestroyCreationVector(duf* this_1)
	{
		if (*(int*)this_1 != 0)
		{
			xaz(*(int*)this_1);
		}
	}

	/// <summary>
	/// Same null-guarded pattern as DestroyCreationVector, using xan.
	/// </summary>
	internal unsafe static void DestroyEventVector(dug* this_1)
	{
		if (*(int*)this_1 != 0)
		{
			xan(*(int*)this_1);
		}
	}

	internal unsafe static uint CreationBucketMaxSize(duh* this_1)
	{
		// Same 4-byte-element bound as AllocateMeasurePtrs, since each bucket entry is one
		// pointer.
		return 1073741823U;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CreationIteratorsEqual(dui* this_1, dui* _Right)
	{
		// Iterators are equal exactly when they hold the same node pointer.
		return *(int*)this_1 == *(int*)_Right;
	}

	internal unsafe static dtb* CreationIteratorValue(dui* this_1)
	{
		// A node keeps its next link at offset 0 and its prev link at offset 4, so the value
		// starts at offset 8.
		return (dtb*)(*(int*)this_1 + 8);
	}

	internal unsafe static dtb* CreationListIteratorValue(dnl* this_1)
	{
		return (dtb*)(*(int*)this_1 + 8);
	}

	/// <summary>
	/// Moves the nodes from _First up to, but not including, _Last so they sit just before _Before.
	/// It rewires three next links and three prev links. For example, in A B C D E, calling it with
	/// Before=B, First=D, Last=E gives A D B C E.
	/// </summary>
	internal unsafe static dtc* SpliceCreationNodes(dtc* _Before, dtc* _First, dtc* _Last)
	{
		// Each prior predecessor is read before any link changes, because the later assignments
		// overwrite the prev fields those reads depend on.
		dtc* firstPrev = (dtc*)*(int*)((byte*)_First + 4);
		*(int*)firstPrev = (int)_Last;
		dtc* lastPrev = (dtc*)*(int*)((byte*)_Last + 4);
		*(int*)lastPrev = (int)_Before;
		dtc* beforePrev = (dtc*)*(int*)((byte*)_Before + 4);
		*(int*)beforePrev = (int)_First;
		*(int*)((byte*)_Before + 4) = (int)lastPrev;
		*(int*)((byte*)_Last + 4) = (int)firstPrev;
		*(int*)((byte*)_First + 4) = (int)beforePrev;
		// Returns _Last, the node that now follows the position the moved run came from.
		return _Last;
	}

	internal unsafe static uint CreationNodeAllocatorMaxSize(dsz* _Uninitialized)
	{
		return 53687091U;
	}

	internal unsafe static dtc* AllocateCreationNodes(dsz* _Al, uint _Count)
	{
		// The bound keeps _Count * 80 within a uint. For example, 2 nodes need 160 bytes and go to
		// @new, while 52 nodes need 4160 bytes and go to kvr.
		if (_Count > 53687091U)
		{
			kwe();
		}
		uint size = _Count * 80U;
		void* result;
		// A zero count returns null without allocating.
		if (size == 0U)
		{
			result = null;
		}
		else if (size >= 4096U)
		{
			result = kvr(size);
		}
		else
		{
			result = @new(size);
		}
		return (dtc*)result;
	}

	/// <summary>
	/// The byte size is recomputed from _Count, so it must be the count used when the block was
	/// allocated.
	/// </summary>
	internal unsafe static void DeallocateCreationNodes(dsz* _Al, dtc* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80U);
	}

	internal unsafe static dsz* GetCreationListAllocator(dtn* this_1)
	{
		return (dsz*)this_1;
	}

	internal unsafe static dul* GetCreationKeyEqual(duk* this_1)
	{
		return (dul*)this_1;
	}

	internal unsafe static float* CreationMaxLoadFactorRef(dsk* this_1)
	{
		return (float*)this_1;
	}

	/// <summary>
	/// Returns the smallest bucket count that keeps the load within the maximum. With 10 elements
	/// and a load factor of 0.75, it gives ceil(13.33) = 14.
	/// </summary>
	internal unsafe static uint CreationMinBuckets(dsk* this_1, uint _For_size)
	{
		float loadFactor = *(float*)this_1;
		return (uint)(float)Math.Ceiling((float)_For_size / loadFactor);
	}

	/// <summary>
	/// The same FNV-1a hash is computed inline.
	/// </summary>
	internal unsafe static uint CreationBucketIndex(dsk* this_1, viz.MeasureCreationEventType* _Keyval)
	{
		uint hash = ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
		// ANDs the hash with the mask stored at offset 24. With a mask of 7, a hash ending in 0x2D
		// (45) lands in bucket 5.
		return (uint)*(int*)((byte*)this_1 + 24) & hash;
	}

	/// <summary>
	/// The end position is the list sentinel, whose pointer the table keeps at offset 4.
	/// </summary>
	internal unsafe static dnl* CreationEnd(dsk* this_1, dnl* _Val)
	{
		*(int*)_Val = *(int*)((byte*)this_1 + 4);
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CreationKeysEqual(dul* this_1, viz.MeasureCreationEventType* _Left, viz.MeasureCreationEventType* _Right)
	{
		// Equality compares all four key bytes as a single int.
		return *(int*)_Left == *(int*)_Right;
	}

	internal unsafe static uint HashCreationEventTypeKey(viz.MeasureCreationEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	internal unsafe static uint EventBucketMaxSize(dum* this_1)
	{
		return 1073741823U;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EventIteratorsEqual(dun* this_1, dun* _Right)
	{
		return *(int*)this_1 == *(int*)_Right;
	}

	internal unsafe static dtj* EventIteratorValue(dun* this_1)
	{
		return (dtj*)(*(int*)this_1 + 8);
	}

	internal unsafe static dtj* EventListIteratorValue(dnm* this_1)
	{
		return (dtj*)(*(int*)this_1 + 8);
	}

	/// <summary>
	/// Same rewiring as SpliceCreationNodes, for event nodes.
	/// </summary>
	internal unsafe static dtk* SpliceEventNodes(dtk* _Before, dtk* _First, dtk* _Last)
	{
		dtk* firstPrev = (dtk*)*(int*)((byte*)_First + 4);
		*(int*)firstPrev = (int)_Last;
		dtk* lastPrev = (dtk*)*(int*)((byte*)_Last + 4);
		*(int*)lastPrev = (int)_Before;
		dtk* beforePrev = (dtk*)*(int*)((byte*)_Before + 4);
		*(int*)beforePrev = (int)_First;
		*(int*)((byte*)_Before + 4) = (int)lastPrev;
		*(int*)((byte*)_Last + 4) = (int)firstPrev;
		*(int*)((byte*)_First + 4) = (int)beforePrev;
		return _Last;
	}

	internal unsafe static uint EventNodeAllocatorMaxSize(dth* _Uninitialized)
	{
		return 53687091U;
	}

	/// <summary>
	/// Same bounds and size-based routing as AllocateCreationNodes, with 80 bytes per node.
	/// </summary>
	internal unsafe static dtk* AllocateEventNodes(dth* _Al, uint _Count)
	{
		if (_Count > 53687091U)
		{
			kwe();
		}
		uint size = _Count * 80U;
		void* result;
		if (size == 0U)
		{
			result = null;
		}
		else if (size >= 4096U)
		{
			result = kvr(size);
		}
		else
		{
			result = @new(size);
		}
		return (dtk*)result;
	}

	/// <summary>
	/// As with creation nodes, _Count must match the count used at allocation.
	/// </summary>
	internal unsafe static void DeallocateEventNodes(dth* _Al, dtk* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80U);
	}

	internal unsafe static dth* GetEventListAllocator(dto* this_1)
	{
		return (dth*)this_1;
	}

	internal unsafe static duq* GetEventKeyEqual(dup* this_1)
	{
		return (duq*)this_1;
	}

	internal unsafe static float* EventMaxLoadFactorRef(dsn* this_1)
	{
		return (float*)this_1;
	}

	/// <summary>
	/// Same ceiling computation as CreationMinBuckets, using the event table's load factor.
	/// </summary>
	internal unsafe static uint EventMinBuckets(dsn* this_1, uint _For_size)
	{
		float loadFactor = *(float*)this_1;
		return (uint)(float)Math.Ceiling((float)_For_size / loadFactor);
	}

	internal unsafe static uint EventBucketIndex(dsn* this_1, viz.MeasureEventType* _Keyval)
	{
		// The hash here is the same as HashEventType.
		uint hash = ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
		// The mask at offset 24 selects the bucket, as in CreationBucketIndex.
		return (uint)*(int*)((byte*)this_1 + 24) & hash;
	}

	/// <summary>
	/// Returns the event table's sentinel from offset 4.
	/// </summary>
	internal unsafe static dnm* EventEnd(dsn* this_1, dnm* _Val)
	{
		*(int*)_Val = *(int*)((byte*)this_1 + 4);
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EventKeysEqual(duq* this_1, viz.MeasureEventType* _Left, viz.MeasureEventType* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}

	internal unsafe static uint HashEventTypeKey(viz.MeasureEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	internal unsafe static viz.Measure** UnwrapMeasurePtr(viz.Measure** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The body is empty, so no offset is checked.
	/// </summary>
	internal unsafe static void VerifyMeasureOffset(viz.Measure*** _Val, int* _Off)
	{
	}

	internal unsafe static viz.Measure*** ForwardMeasurePtrs(viz.Measure*** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Holds the key's address, so the reference lasts only as long as the key.
	/// </summary>
	internal unsafe static dur* ConstructCreationKeyRef(dur* self, viz.MeasureCreationEventType* _Arg)
	{
		*(int*)self = (int)_Arg;
		return self;
	}

	internal unsafe static dus* ConstructEventKeyRef(dus* self, viz.MeasureEventType* _Arg)
	{
		*(int*)self = (int)_Arg;
		return self;
	}

	internal unsafe static eventpp.internal_.doc.Node** ForwardCreationNodeRef(eventpp.internal_.doc.Node** _Arg)
	{
		return _Arg;
	}

	internal unsafe static eventpp.internal_.doa.Node** ForwardEventNodeRef(eventpp.internal_.doa.Node** _Arg)
	{
		return _Arg;
	}

	internal unsafe static eventpp.internal_.aka.Node** ForwardListenerNodeRef(eventpp.internal_.aka.Node** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The body is empty, because list iterators need no per-element teardown.
	/// </summary>
	internal unsafe static void DestroyCreationIteratorRange(dnl* _First, dnl* _Last)
	{
	}

	/// <summary>
	/// Reads the iterator pointer stored in the slot.
	/// </summary>
	internal unsafe static dnl* UnwrapCreationIterator(dnl** _It)
	{
		return (dnl*)*(int*)_It;
	}

	/// <summary>
	/// Yet another copy of the four-byte FNV-1a, giving results identical to HashCreationEventType.
	/// </summary>
	internal unsafe static uint HashCreationEventTypeValue(viz.MeasureCreationEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	internal unsafe static void DestroyEventIteratorRange(dnm* _First, dnm* _Last)
	{
	}

	internal unsafe static dnm* UnwrapEventIterator(dnm** _It)
	{
		return (dnm*)*(int*)_It;
	}

	internal unsafe static uint HashEventTypeValue(viz.MeasureEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261U) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	internal unsafe static duv* GetCreationBucketAllocator(duu* this_1)
	{
		return (duv*)this_1;
	}

	internal unsafe static duv* GetCreationBucketAllocatorConst(duu* this_1)
	{
		return (duv*)this_1;
	}

	internal unsafe static uint CreationBucketAllocatorMaxSize(duv* _Uninitialized)
	{
		return 1073741823U;
	}

	internal unsafe static uint CreationBucketCapacity(duh* this_1)
	{
		// The capacity is (end of storage at offset 8 − first at offset 0) / 4. With first =
		// 0x1000 and end of storage = 0x1020, this gives 8 entries.
		return (uint)((*(int*)((byte*)this_1 + 8) - *(int*)this_1) >> 2);
	}

	internal unsafe static uint CreationBucketSize(duh* this_1)
	{
		// The size uses the last-used pointer at offset 4 instead of the end of storage, so it is
		// always at most the capacity.
		return (uint)((*(int*)((byte*)this_1 + 4) - *(int*)this_1) >> 2);
	}

	internal unsafe static dnl* AllocateCreationBuckets(duv* _Al, uint _Count)
	{
		// Same 4-byte-element bound and 4096-byte routing as AllocateMeasurePtrs.
		if (_Count > 1073741823U)
		{
			kwe();
		}
		uint size = _Count << 2;
		void* result;
		if (size == 0U)
		{
			result = null;
		}
		else if (size >= 4096U)
		{
			result = kvr(size);
		}
		else
		{
			result = @new(size);
		}
		return (dnl*)result;
	}

	internal unsafe static void DeallocateCreationBuckets(duv* _Al, dnl* _Ptr, uint _Count)
	{
		// Recomputes the byte count from _Count, so _Count must equal the allocated count.
		kzo((void*)_Ptr, _Count << 2);
	}

	internal unsafe static dsz* GetCreationNodeAllocatorConst(dtx* this_1)
	{
		return (dsz*)this_1;
	}

	/// <summary>
	/// The list's head (sentinel) pointer is at offset 0 of the list object.
	/// </summary>
	internal unsafe static dnl* CreationListHead(dtn* this_1, dnl* _Val)
	{
		*(int*)_Val = *(int*)this_1;
		return _Val;
	}

	internal unsafe static float* CreationTraitsMaxLoadFactor(dsv* this_1)
	{
		return (float*)this_1;
	}

	internal unsafe static duy* GetEventBucketAllocator(dux* this_1)
	{
		return (duy*)this_1;
	}

	internal unsafe static duy* GetEventBucketAllocatorConst(dux* this_1)
	{
		return (duy*)this_1;
	}

	internal unsafe static uint EventBucketAllocatorMaxSize(duy* _Uninitialized)
	{
		return 1073741823U;
	}

	internal unsafe static uint EventBucketCapacity(dum* this_1)
	{
		// Same capacity arithmetic as CreationBucketCapacity.
		return (uint)((*(int*)((byte*)this_1 + 8) - *(int*)this_1) >> 2);
	}

	internal unsafe static uint EventBucketSize(dum* this_1)
	{
		return (uint)((*(int*)((byte*)this_1 + 4) - *(int*)this_1) >> 2);
	}

	internal unsafe static dnm* AllocateEventBuckets(duy* _Al, uint _Count)
	{
		// Same count check and size routing as AllocateCreationBuckets.
		if (_Count > 1073741823U)
		{
			kwe();
		}
		uint size = _Count << 2;
		void* result;
		if (size == 0U)
		{
			result = null;
		}
		else if (size >= 4096U)
		{
			result = kvr(size);
		}
		else
		{
			result = @new(size);
		}
		return (dnm*)result;
	}

	internal unsafe static void DeallocateEventBuckets(duy* _Al, dnm* _Ptr, uint _Count)
	{
		// The size must be computed from the same count that was passed at allocation.
		kzo((void*)_Ptr, _Count << 2);
	}

	internal unsafe static dth* GetEventNodeAllocatorConst(dub* this_1)
	{
		return (dth*)this_1;
	}

	/// <summary>
	/// Reads the event list head from offset 0.
	/// </summary>
	internal unsafe static dnm* EventListHead(dto* this_1, dnm* _Val)
	{
		*(int*)_Val = *(int*)this_1;
		return _Val;
	}

	internal unsafe static float* EventTraitsMaxLoadFactor(dtd* this_1)
	{
		return (float*)this_1;
	}

	/// <summary>
	/// The list argument is not stored. The iterator is only the node pointer.
	/// </summary>
	internal unsafe static dnl* ConstructCreationListIterator(dnl* this_1, dtc* node, duj* list)
	{
		*(int*)this_1 = (int)node;
		return this_1;
	}

	internal unsafe static dnm* ConstructEventListIterator(dnm* this_1, dtk* node, duo* list)
	{
		*(int*)this_1 = (int)node;
		return this_1;
	}

	internal unsafe static viz.MeasureCreationEventType* GetCreationKeyFromTuple(dsx* _Tuple)
	{
		// Reads back the key address stored by the tuple constructors.
		return (viz.MeasureCreationEventType*)*(int*)_Tuple;
	}

	internal unsafe static viz.MeasureEventType* GetEventKeyFromTuple(dtf* _Tuple)
	{
		return (viz.MeasureEventType*)*(int*)_Tuple;
	}

	internal unsafe static void DestroyCreationIterator(dnl* _Obj)
	{
	}

	internal unsafe static void DestroyCreationIteratorPtrRange(dnl** _First, dnl** _Last)
	{
	}

	/// <summary>
	/// Continues FNV-1a from the seed _Val instead of the offset basis. With _Val = 2166136261 the
	/// result equals HashCreationEventType, and with any other seed it extends an earlier hash over
	/// this key.
	/// </summary>
	internal unsafe static uint AppendCreationEventTypeHash(uint _Val, viz.MeasureCreationEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ _Val) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	internal unsafe static void DestroyEventIterator(dnm* _Obj)
	{
	}

	internal unsafe static void DestroyEventIteratorPtrRange(dnm** _First, dnm** _Last)
	{
	}

	internal unsafe static uint AppendEventTypeHash(uint _Val, viz.MeasureEventType* _Keyval)
	{
		// Same seeded continuation, over the event-type key's four bytes.
		return ((((*(byte*)_Keyval ^ _Val) * 16777619U ^ *((byte*)_Keyval + 1)) * 16777619U ^ *((byte*)_Keyval + 2)) * 16777619U ^ *((byte*)_Keyval + 3)) * 16777619U;
	}

	/// <summary>
	/// Marks the guarded range committed by setting the start to the current end, as in
	/// ReleaseMeasureBackout. This guard has no allocator slot.
	/// </summary>
	internal unsafe static dnm* ReleaseEventIteratorBackout(dvb* this_1)
	{
		*(int*)this_1 = *(int*)((byte*)this_1 + 4);
		return (dnm*)*(int*)((byte*)this_1 + 4);
	}

	internal unsafe static void DestroyEventIteratorBackout(dvb* this_1)
	{
	}

	/// <summary>
	/// The start and the current end both begin at _Dest, which makes an empty range.
	/// </summary>
	internal unsafe static dvb* ConstructEventIteratorBackout(dvb* self, dnm* _Dest)
	{
		*(int*)self = (int)_Dest;
		*(int*)((byte*)self + 4) = (int)_Dest;
		return self;
	}

	internal unsafe static dnl* ReleaseCreationIteratorBackout(dva* this_1)
	{
		*(int*)this_1 = *(int*)((byte*)this_1 + 4);
		return (dnl*)*(int*)((byte*)this_1 + 4);
	}

	internal unsafe static void DestroyCreationIteratorBackout(dva* this_1)
	{
	}

	/// <summary>
	/// Same two-slot empty range as ConstructEventIteratorBackout.
	/// </summary>
	internal unsafe static dva* ConstructCreationIteratorBackout(dva* self, dnl* _Dest)
	{
		*(int*)self = (int)_Dest;
		*(int*)((byte*)self + 4) = (int)_Dest;
		return self;
	}

	/// <summary>
	/// Only the node pointer is kept. _Plist is not stored.
	/// </summary>
	internal unsafe static dui* ConstructCreationIterator(dui* self, dtc* _Pnode, duj* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static dun* ConstructEventIterator(dun* self, dtk* _Pnode, duo* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static dsx* ForwardCreationKeyTupleRef(dsx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static dtf* ForwardEventKeyTupleRef(dtf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static dnl* ForwardCreationListIterator(dnl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static dnm* ForwardEventListIterator(dnm* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Records the list at offset 0, _First's predecessor (read from its prev link at offset 4) at
	/// offset 4, and _First itself at offset 8.
	/// </summary>
	internal unsafe static dsk._Range_eraser* ConstructCreationRangeEraser(dsk._Range_eraser* self, dtn* _List_, dtc* _First_)
	{
		*(int*)self = (int)_List_;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_First_ + 4);
		*(int*)((byte*)self + 8) = (int)_First_;
		return self;
	}

	/// <summary>
	/// The body is empty, so the list proxy needs no release step.
	/// </summary>
	internal unsafe static void ReleaseCreationListProxy(duj* this_1)
	{
	}

	/// <summary>
	/// Uses the same three-slot layout as ConstructCreationRangeEraser.
	/// </summary>
	internal unsafe static dsn._Range_eraser* ConstructEventRangeEraser(dsn._Range_eraser* self, dto* _List_, dtk* _First_)
	{
		*(int*)self = (int)_List_;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_First_ + 4);
		*(int*)((byte*)self + 8) = (int)_First_;
		return self;
	}

	internal unsafe static void ReleaseEventListProxy(duo* this_1)
	{
	}

	internal unsafe static dnl* AddressOfCreationListIterator(dnl* _Val)
	{
		return _Val;
	}

	internal unsafe static dnm* AddressOfEventListIterator(dnm* _Val)
	{
		return _Val;
	}

	internal unsafe static void FreeCreationNode(dsz* _Al, dtc* _Ptr)
	{
		// Releases exactly one 80-byte node, matching AllocateCreationNodeHolder.
		kzo((void*)_Ptr, 80U);
	}

	internal unsafe static void FreeEventNode(dth* _Al, dtk* _Ptr)
	{
		kzo((void*)_Ptr, 80U);
	}

	internal unsafe static void DestroyCreationNodePtr(dtc** _Obj)
	{
	}

	internal unsafe static void DestroyEventNodePtr(dtk** _Obj)
	{
	}

	/// <summary>
	/// The size is _Count * 80, and must match the count used by AllocateCreationNodes.
	/// </summary>
	internal unsafe static void FreeCreationNodes(dsz* _Al, dtc* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80U);
	}

	internal unsafe static void FreeEventNodes(dth* _Al, dtk* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80U);
	}

	/// <summary>
	/// This is the placement form. It returns _Where without allocating and ignores size, so
	/// construction happens in storage the caller already owns.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where, af.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal unsafe static int GetMeasureSettingsValue(viz.MeasureSettings* this_1)
	{
		// Reads the int field at offset 4 of the settings block.
		return *(int*)((byte*)this_1 + 4);
	}

	internal unsafe static void SetMeasureSettingsValue(viz.MeasureSettings* this_1, int value)
	{
		*(int*)((byte*)this_1 + 4) = value;
	}

	internal unsafe static viz.HorizontalAlignment GetMeasureTextAlignment(viz.MeasureSettings* this_1)
	{
		// Alignment is stored as an int at offset 24, and whatever int is there comes back as the
		// enum value.
		return (viz.HorizontalAlignment)(*(int*)((byte*)this_1 + 24));
	}

	internal unsafe static void SetMeasureTextAlignment(viz.MeasureSettings* this_1, viz.HorizontalAlignment value)
	{
		*(int*)((byte*)this_1 + 24) = (int)value;
	}

	internal unsafe static float GetMeasureLineWidth(viz.MeasureSettings* this_1)
	{
		// Line width is a float at offset 108.
		return *(float*)((byte*)this_1 + 108);
	}

	internal unsafe static void SetMeasureLineWidth(viz.MeasureSettings* this_1, float value)
	{
		*(float*)((byte*)this_1 + 108) = value;
	}

	internal unsafe static viz.StrokePattern GetMeasureStrokePattern(viz.MeasureSettings* this_1)
	{
		// The stroke pattern is an int at offset 112, returned as the enum.
		return (viz.StrokePattern)(*(int*)((byte*)this_1 + 112));
	}

	/// <summary>
	/// Writes the enum's underlying int to offset 112, which GetMeasureStrokePattern reads back.
	/// </summary>
	internal unsafe static void SetMeasureStrokePattern(viz.MeasureSettings* this_1, viz.StrokePattern value)
	{
		*(int*)((byte*)this_1 + 112) = (int)value;
	}
}
