/*
 * Provides the low-level helpers behind a node-group event table. They cover vectors, range views,
 * function wrappers, shared pointers, a doubly linked list and a hash table keyed by
 * NodeGroupEventType, plus a few Win32 and ATL shims. Every structure is read and written as
 * 32-bit words at fixed offsets, so all helpers assume 4-byte pointers. A vector is three words
 * (first, last, end of capacity). The hash table keeps its max load factor at offset 0, list head
 * at 4, element count at 8, bucket vector at 12, hash mask at 24 and bucket count at 28. Keys are
 * hashed with 32-bit FNV-1a and masked to pick a bucket, whose first and last node pointers bound
 * that bucket's run inside the shared list.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// A span is two words: the data pointer at offset 0 and the element count at offset 4.
	/// </summary>
	internal static std.eom* InitNodeSpan(std.eom* span, viz.Node** _Data, uint _Size)
	{
		*(int*)span = (int)_Data;
		*(int*)((int)span + 4) = (int)_Size;
		return span;
	}
	/// <summary>
	/// Nothing is written into the adaptor; the selector is not copied, and the same address comes
	/// back.
	/// </summary>
	internal static std.ranges.cpz* ConstructRangeAdaptor(std.ranges.cpz* adaptor, viz.kv.__l2.cpl* _Fun)
	{
		return adaptor;
	}
	/// <summary>
	/// Begin reads the vector's first-element word at offset 0, while EndIterator reads the last
	/// word at offset 4.
	/// </summary>
	internal static std.cqa* BeginIterator(std.cqa* iterator, std.cqb* _Val)
	{
		*(int*)iterator = *(int*)_Val;
		return iterator;
	}
	internal static std.cqa* EndIterator(std.cqa* iterator, std.cqb* _Val)
	{
		*(int*)iterator = *(int*)((int)_Val + 4);
		return iterator;
	}
	/// <summary>
	/// Reads the first word of the element as a NodeGroup pointer; the selector argument is never
	/// consulted.
	/// </summary>
	internal static viz.NodeGroup* SelectGroup(viz.kv.__l2.cpl* selector, std.cqy* group)
	{
		return (viz.NodeGroup*)(*(int*)group);
	}
	/// <summary>
	/// Element count is (last - first) / 4. For example, first 0x1000 and last 0x100C give 12 bytes
	/// &gt;&gt; 2 = 3 pointers.
	/// </summary>
	internal static uint GetVectorSize(std.cqb* _Val)
	{
		return (uint)((*(int*)((int)_Val + 4) - *(int*)_Val) >> 2);
	}
	/// <summary>
	/// A ref view's only word is the address of the vector it refers to, so its size is read
	/// through that vector.
	/// </summary>
	internal static uint GetRefViewSize(std.ranges.cpm* view)
	{
		std.crz* vector = (std.crz*)(*(int*)view);
		return (uint)((*(int*)((int)vector + 4) - *(int*)vector) >> 2);
	}
	/// <summary>
	/// Same computation as GetRefViewSize, through the vector address at offset 0.
	/// </summary>
	internal static uint GetRangeSize(std.ranges.cpm* _Val)
	{
		std.crz* vector = (std.crz*)(*(int*)_Val);
		return (uint)((*(int*)((int)vector + 4) - *(int*)vector) >> 2);
	}
	/// <summary>
	/// The transform view also keeps the underlying vector address first, so its size equals that
	/// vector's size.
	/// </summary>
	internal static uint GetTransformViewSize(std.ranges.cqc* view)
	{
		std.crz* vector = (std.crz*)(*(int*)view);
		return (uint)((*(int*)((int)vector + 4) - *(int*)vector) >> 2);
	}
	internal static void DestroyFunctionWrapper(std.eow* function)
	{
		aafw((std.eoy*)function);
	}
	internal static viz.kv.__l2.cpl* ForwardSelector(viz.kv.__l2.cpl* _Arg)
	{
		return _Arg;
	}
	internal static std.ranges.cpz* ConstructRangeClosure(std.ranges.cpz* closure, viz.kv.__l2.cpl* selector)
	{
		return closure;
	}
	internal static viz.kv.__l2.cpl* MoveSelector(viz.kv.__l2.cpl* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Stores only the vector's address, so the view sees later changes to that vector.
	/// </summary>
	internal static std.ranges.cpm* InitRefView(std.ranges.cpm* view, std.cqb* _Other)
	{
		*(int*)view = (int)_Other;
		return view;
	}
	internal static std.cqb* ForwardVector(std.cqb* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Identical to SelectGroup: the element's first word is the result.
	/// </summary>
	internal static viz.NodeGroup* InvokeSelector(viz.kv.__l2.cpl* _Obj, std.cqy* _Arg1)
	{
		return (viz.NodeGroup*)(*(int*)_Arg1);
	}
	internal static std.ranges.cpz* ForwardRangeClosure(std.ranges.cpz* _Arg)
	{
		return _Arg;
	}
	internal static std.ranges.cpz* MoveRangeClosure(std.ranges.cpz* _Arg)
	{
		return _Arg;
	}
	internal static viz.kv.__l2.cpl* GetSelectorFromTuple(std.cqj* _Tuple)
	{
		return (viz.kv.__l2.cpl*)_Tuple;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TransformIteratorsEqual(std.ranges.cqc.eou* _Left, std.ranges.cqc.eou* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}
	/// <summary>
	/// Advances by 4 bytes, which is one pointer-sized element.
	/// </summary>
	internal static std.ranges.cqc.eou* IncrementTransformIterator(std.ranges.cqc.eou* iterator)
	{
		*(int*)iterator = *(int*)iterator + 4;
		return iterator;
	}
	internal static viz.kv.__l2.cpl* GetMovableBoxValue(std.ranges.cry* box)
	{
		return (viz.kv.__l2.cpl*)box;
	}
	internal static void DestroyFunctionStorage(std.eoy* storage)
	{
		aafw(storage);
	}
	/// <summary>
	/// The iterator word is itself the element address, so dereferencing just returns it.
	/// </summary>
	internal static std.cqy* DereferenceVectorIterator(std.cqa* iterator)
	{
		return (std.cqy*)(*(int*)iterator);
	}
	/// <summary>
	/// Writes the vector's last pointer (offset 4) into the caller-provided result.
	/// </summary>
	internal static std.cqa* GetVectorEnd(std.cqb* vector, std.cqa* result)
	{
		*(int*)result = *(int*)((int)vector + 4);
		return result;
	}
	/// <summary>
	/// Writes the vector's first pointer (offset 0) into the caller-provided result.
	/// </summary>
	internal static std.cqa* GetVectorBegin(std.cqb* vector, std.cqa* result)
	{
		*(int*)result = *(int*)vector;
		return result;
	}
	/// <summary>
	/// Same (last - first) &gt;&gt; 2 count, applied to the NodeGroup pointer vector.
	/// </summary>
	internal static uint GetGroupVectorSize(std.epb* vector)
	{
		return (uint)((*(int*)((int)vector + 4) - *(int*)vector) >> 2);
	}
	internal static viz.NodeGroup** GetGroupVectorLast(std.epb* vector)
	{
		return (viz.NodeGroup**)(*(int*)((int)vector + 4));
	}
	internal static viz.NodeGroup** GetGroupVectorLastConst(std.epb* vector)
	{
		return (viz.NodeGroup**)(*(int*)((int)vector + 4));
	}
	internal static viz.NodeGroup** GetGroupVectorFirst(std.epb* vector)
	{
		return (viz.NodeGroup**)(*(int*)vector);
	}
	internal static viz.NodeGroup** GetGroupVectorFirstConst(std.epb* vector)
	{
		return (viz.NodeGroup**)(*(int*)vector);
	}
	/// <summary>
	/// Frees the full capacity (end - first), not just the used part. For example, first 0x2000 and
	/// end 0x2010 free 16 bytes. Zeroing all three words afterwards makes a second call a no-op,
	/// because of the first-pointer guard.
	/// </summary>
	internal static void TidyGroupVector(std.epb* vector)
	{
		if (*(int*)vector != 0)
		{
			kzo(*((void**)vector), (uint)(((*(int*)((int)vector + 8) - *(int*)vector) >> 2) << 2));
			*(int*)vector = 0;
			*(int*)((int)vector + 4) = 0;
			*(int*)((int)vector + 8) = 0;
		}
	}
	/// <summary>
	/// The end marker is the value 4; ResetEventTypeIterator starts at 0, so iteration runs from 0
	/// up to, but not including, 4.
	/// </summary>
	internal static viz.epc* GetEventTypeRangeEnd(viz.epc* range, viz.epc* result)
	{
		*(int*)result = 4;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EventTypeIteratorsDiffer(viz.epc* iterator, viz.epc* other)
	{
		return *(int*)iterator != *(int*)other;
	}
	/// <summary>
	/// The iterator word is the event type value itself.
	/// </summary>
	internal static viz.NodeGroupEventType GetEventType(viz.epc* iterator)
	{
		return (viz.NodeGroupEventType)(*(int*)iterator);
	}
	internal static viz.epc* ResetEventTypeIterator(viz.epc* iterator)
	{
		*(int*)iterator = 0;
		return iterator;
	}
	internal static std.cqj* InitSelectorTuple(std.cqj* tuple, viz.kv.__l2.cpl* _This_arg)
	{
		return tuple;
	}
	internal static std.cqb* PassVector(std.cqb* _Val)
	{
		return _Val;
	}
	internal static std.cqa* PassVectorIterator(std.cqa* _Arg)
	{
		return _Arg;
	}
	internal static std.ranges.cqc* PassTransformView(std.ranges.cqc* _Val)
	{
		return _Val;
	}
	internal static std.ranges.cpm* PassRefView(std.ranges.cpm* _Arg)
	{
		return _Arg;
	}
	internal static std.ranges.cry* InitMovableBox(std.ranges.cry* box, std.in_place_t tag, viz.kv.__l2.cpl* selector)
	{
		return box;
	}
	internal static std.crz* PassNodeGroupVector(std.crz* _Val)
	{
		return _Val;
	}
	internal static viz.NodeGroup** UnfancyGroupPointer(viz.NodeGroup** _Ptr)
	{
		return _Ptr;
	}
	/// <summary>
	/// The word at offset 36 is the callable's implementation pointer; 0 marks an empty wrapper, as
	/// IsFunctionEmpty checks.
	/// </summary>
	internal static std.eoy* InitFunctionStorage(std.eoy* storage)
	{
		*(int*)((int)storage + 36) = 0;
		return storage;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool VectorIteratorsEqual(std.cqa* iterator, std.cqa* _Right)
	{
		return *(int*)iterator == *(int*)_Right;
	}
	internal static std.cqa* IncrementVectorIterator(std.cqa* iterator)
	{
		*(int*)iterator = *(int*)iterator + 4;
		return iterator;
	}
	/// <summary>
	/// Only the element address is kept; the container pointer is ignored.
	/// </summary>
	internal static std.cqa* InitVectorIterator(std.cqa* iterator, std.cqy* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)iterator = (int)_Parg;
		return iterator;
	}
	/// <summary>
	/// Same logic as TidyGroupVector: it frees the whole capacity and leaves all three words zero.
	/// </summary>
	internal static void ReleaseGroupVector(std.epb* vector)
	{
		if (*(int*)vector != 0)
		{
			kzo(*((void**)vector), (uint)(((*(int*)((int)vector + 8) - *(int*)vector) >> 2) << 2));
			*(int*)vector = 0;
			*(int*)((int)vector + 4) = 0;
			*(int*)((int)vector + 8) = 0;
		}
	}
	/// <summary>
	/// Copies the event type value into the iterator word.
	/// </summary>
	internal static viz.epc* InitEventTypeIterator(viz.epc* iterator, viz.NodeGroupEventType* value)
	{
		*(int*)iterator = *(int*)value;
		return iterator;
	}
	internal static std.cqj* InitSelectorTupleExact(std.cqj* tuple, std._Exact_args_t tag, viz.kv.__l2.cpl* _This_arg)
	{
		return tuple;
	}
	internal static eventpp.internal_.eox.Node* GetSharedNode(std.epk* pointer)
	{
		return (eventpp.internal_.eox.Node*)(*(int*)pointer);
	}
	/// <summary>
	/// Empty because NodeGroup pointers need no per-element destruction.
	/// </summary>
	internal static void DestroyGroupRange(viz.NodeGroup** _First, viz.NodeGroup** _Last, std.epn* _Al)
	{
	}
	/// <summary>
	/// Frees the 8-byte object only when _Dealloc is true; no other cleanup happens here.
	/// </summary>
	internal static void ScalarDeleteObject(std.epj* instance, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)instance, 8u);
		}
	}
	/// <summary>
	/// The stored object starts 4 bytes past the instance's first word.
	/// </summary>
	internal static void* GetStoragePointer(std.epj* instance)
	{
		return (void*)((int)instance + 4);
	}
	/// <summary>
	/// Records the callable implementation at offset 36; GetFunctionImpl reads it back from there.
	/// </summary>
	internal static void SetFunctionImpl(std.eoy* storage, std.epo* _Ptr)
	{
		*(int*)((int)storage + 36) = (int)_Ptr;
	}
	internal static std.epo* GetFunctionImpl(std.eoy* storage)
	{
		return (std.epo*)(*(int*)((int)storage + 36));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFunctionImplLocal(std.eoy* storage)
	{
		return *(int*)((int)storage + 36) == (int)storage;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFunctionEmpty(std.eoy* storage)
	{
		return *(int*)((int)storage + 36) == 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasSharedNode(std.epk* pointer)
	{
		return *(int*)pointer != 0;
	}
	internal static void ReleaseSharedNode(std.epk* pointer)
	{
		aaib((std.epd*)pointer);
	}
	internal static void VerifyIteratorRange(std.cqa* iterator, std.cqa* _Right)
	{
	}
	/// <summary>
	/// The allocator is addressed as the vector itself, since it carries no separate state here.
	/// </summary>
	internal static std.epn* GetGroupAllocator(std.epb* vector)
	{
		return (std.epn*)vector;
	}
	/// <summary>
	/// Byte count is _Count * 4, which must match the original allocation size.
	/// </summary>
	internal static void DeallocateGroups(std.epn* allocator, viz.NodeGroup** _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}
	internal static std.epo* PassFunctionImpl(std.epo* impl)
	{
		return impl;
	}
	internal static std.ctd* InitSelectorHolder(std.ctd* holder, viz.kv.__l2.cpl* _Arg)
	{
		return holder;
	}
	/// <summary>
	/// 32-bit FNV-1a over the key's four bytes in memory order: XOR each byte in, then multiply by
	/// 16777619, starting from 2166136261. The traits argument is unused. HashEventTypeKey,
	/// GetBucketIndex, HashKey and HashKeyValue repeat the same formula.
	/// </summary>
	internal static uint HashEventType(std.epp* traits, viz.NodeGroupEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((int)_Keyval + 1)) * 16777619u ^ *(byte*)((int)_Keyval + 2)) * 16777619u ^ *(byte*)((int)_Keyval + 3)) * 16777619u;
	}
	internal static viz.NodeGroupEventType* PassEventTypeKey(viz.NodeGroupEventType* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// The tuple holds the key's address, not a copy of its value.
	/// </summary>
	internal static std.epr* InitKeyTuple(std.epr* tuple, viz.NodeGroupEventType* key)
	{
		*(int*)tuple = (int)key;
		return tuple;
	}
	/// <summary>
	/// The key is the map value's first field, so the value address doubles as the key address.
	/// </summary>
	internal static viz.NodeGroupEventType* GetKeyFromValue(std.epv* _Val)
	{
		return (viz.NodeGroupEventType*)_Val;
	}
	/// <summary>
	/// Builds a pair with the node pointer at offset 0 and the inserted flag as one byte at offset
	/// 4.
	/// </summary>
	internal static std.epm* InitInsertResult(std.epm* result, std.epw** _Val1, bool* _Val2)
	{
		*(int*)result = *(int*)_Val1;
		*(byte*)((int)result + 4) = *(byte*)_Val2;
		return result;
	}
	internal static std.epm* InitInsertResultMoved(std.epm* result, std.epw** _Val1, bool* _Val2)
	{
		*(int*)result = *(int*)_Val1;
		*(byte*)((int)result + 4) = *(byte*)_Val2;
		return result;
	}
	internal static viz.NodeGroupEventArgs* PassEventArgs(viz.NodeGroupEventArgs* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Hands the node over to the caller and clears the holder's slot, so a later FreeNodeHolder
	/// will not free it.
	/// </summary>
	internal static std.epw* ReleaseNodeHolder(std.epx* holder)
	{
		int node = *(int*)((int)holder + 4);
		*(int*)((int)holder + 4) = 0;
		return (std.epw*)node;
	}
	internal static std.ept* GetListAllocator(std.epy* list)
	{
		return (std.ept*)list;
	}
	/// <summary>
	/// Asks for room for one more element than the current count at offset 8: the count is passed
	/// through aajj, and the result goes to aaji.
	/// </summary>
	internal static void GrowBuckets(std.epl* table)
	{
		uint requestedSize = (uint)(*(int*)((int)table + 8) + 1);
		aaji(table, aajj(table, requestedSize));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRehashRequired(std.epl* table)
	{
		float maxLoadFactor = *(float*)table;
		double sizeAfterInsert = (double)(float)(uint)(*(int*)((int)table + 8) + 1);
		double bucketCount = (double)(float)(uint)(*(int*)((int)table + 28));
		return maxLoadFactor < sizeAfterInsert / bucketCount;
	}
	/// <summary>
	/// Nodes keep next at offset 0 and prev at offset 4. The new node is linked just before
	/// _Insert_before and the count is incremented. Then the bucket's first/last bounds are
	/// adjusted so the bucket still covers a contiguous run of the list.
	/// </summary>
	internal static std.epw* InsertNodeIntoBucket(std.epl* table, uint _Hashval, std.epw* _Insert_before, std.epw* _Newnode)
	{
		std.epw* previous = (std.epw*)(*(int*)((int)_Insert_before + 4));
		*(int*)((int)table + 8) = *(int*)((int)table + 8) + 1;
		*(int*)_Newnode = (int)_Insert_before;
		*(int*)((int)_Newnode + 4) = (int)previous;
		*(int*)previous = (int)_Newnode;
		*(int*)((int)_Insert_before + 4) = (int)_Newnode;
		// The mask at offset 24 picks the bucket; each bucket is an 8-byte first/last pair in the
		// vector at offset 12.
		uint bucket = (uint)(*(int*)((int)table + 24)) & _Hashval;
		int* bucketFirst = (int*)(*(int*)((int)table + 12) + (int)(bucket * 8u));
		int* bucketLast = bucketFirst + 1;
		// A bucket whose first pointer equals the list head is empty, so the new node becomes both
		// its first and its last.
		if (*bucketFirst == *(int*)((int)table + 4))
		{
			*bucketFirst = (int)_Newnode;
			*bucketLast = (int)_Newnode;
		}
		else if (*bucketFirst == (int)_Insert_before)
		{
			*bucketFirst = (int)_Newnode;
		}
		else if (*bucketLast == (int)previous)
		{
			*bucketLast = (int)_Newnode;
		}
		return _Newnode;
	}
	internal static eventpp.internal_.eox.Node* GetHandlerNode(std.epd* pointer)
	{
		return (eventpp.internal_.eox.Node*)(*(int*)pointer);
	}
	/// <summary>
	/// Swaps both words, the object pointer at 0 and the reference-count pointer at 4.
	/// </summary>
	internal static void SwapSharedNodes(std.epk* pointer, std.epk* _Other)
	{
		eventpp.internal_.eox.Node* node = (eventpp.internal_.eox.Node*)(*(int*)pointer);
		*(int*)pointer = *(int*)_Other;
		*(int*)_Other = (int)node;
		std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((int)pointer + 4));
		*(int*)((int)pointer + 4) = *(int*)((int)_Other + 4);
		*(int*)((int)_Other + 4) = (int)refCount;
	}
	internal static std.epn* GetNodeAllocator(std.epz* owner)
	{
		return (std.epn*)owner;
	}
	/// <summary>
	/// An empty handler pointer has both the object and reference-count words set to zero.
	/// </summary>
	internal static std.epd* InitEmptyHandlerPointer(std.epd* pointer)
	{
		*(int*)pointer = 0;
		*(int*)((int)pointer + 4) = 0;
		return pointer;
	}
	internal static std.epk* InitEmptySharedNode(std.epk* pointer)
	{
		*(int*)pointer = 0;
		*(int*)((int)pointer + 4) = 0;
		return pointer;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool KeysDiffer(std.epp* traits, viz.NodeGroupEventType* _Keyval1, viz.NodeGroupEventType* _Keyval2)
	{
		// Keys are compared as whole 32-bit values, not byte by byte.
		return *(int*)_Keyval1 != *(int*)_Keyval2;
	}
	internal static std.epr* InitKeyTupleFromArg(std.epr* tuple, viz.NodeGroupEventType* _This_arg)
	{
		*(int*)tuple = (int)_This_arg;
		return tuple;
	}
	internal static std.epv* PassMapValue(std.epv* _Val)
	{
		return _Val;
	}
	internal static std.epr* PassKeyTuple(std.epr* _Arg)
	{
		return _Arg;
	}
	internal static std.epw** PassListNode(std.epw** _Arg)
	{
		return _Arg;
	}
	internal static std.epw** MoveListNode(std.epw** _Arg)
	{
		return _Arg;
	}
	internal static std.eow* PassFunctionWrapper(std.eow* _Arg)
	{
		return _Arg;
	}
	internal static eventpp.internal_.eox.Node* PassEventNode(eventpp.internal_.eox.Node* _Val)
	{
		return _Val;
	}
	internal static void SetSharedNode(std.epk* pointer, eventpp.internal_.eox.Node* _Px, std._Ref_count_base* _Rx)
	{
		*(int*)pointer = (int)_Px;
		*(int*)((int)pointer + 4) = (int)_Rx;
	}
	/// <summary>
	/// Returns the old node pointer after storing the new one.
	/// </summary>
	internal static std.epw* ExchangeListNode(std.epw** _Val, void** _New_val)
	{
		int previous = *(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return (std.epw*)previous;
	}
	internal static void ConstructListNodePointer(std.epw** _Obj, std.epw** source)
	{
		*(int*)_Obj = *(int*)source;
	}
	/// <summary>
	/// Frees the 80-byte node only while the holder still owns it, that is, while the word at
	/// offset 4 is non-zero.
	/// </summary>
	internal static void FreeNodeHolder(std.epx* holder)
	{
		if (*(int*)((int)holder + 4) != 0)
		{
			kzo(*(void**)((int)holder + 4), 80u);
		}
	}
	internal static void AllocateNodeHolder(std.epx* holder)
	{
		*(int*)((int)holder + 4) = 0;
		void* node = @new(80u);
		*(int*)((int)holder + 4) = (int)node;
	}
	/// <summary>
	/// The holder keeps its allocator at offset 0 and starts with no node at offset 4.
	/// </summary>
	internal static std.epx* InitNodeHolder(std.epx* holder, std.ept* _Al_)
	{
		*(int*)holder = (int)_Al_;
		*(int*)((int)holder + 4) = 0;
		return holder;
	}
	internal static std.ept* GetListAllocatorFromBase(std.eqe* owner)
	{
		return (std.ept*)owner;
	}
	internal static uint GetListMaxSize(std.epy* list)
	{
		// 53687091 is the largest count whose size in 80-byte nodes still fits in 32 bits
		// (4294967295 / 80, rounded down).
		return 53687091u;
	}
	internal static std.eqg* GetBucketAllocatorPair(std.eqf* owner)
	{
		return (std.eqg*)owner;
	}
	internal static float GetMaxLoadFactor(std.epl* table)
	{
		return *(float*)table;
	}
	internal static uint GetBucketCount(std.epl* table)
	{
		return (uint)(*(int*)((int)table + 28));
	}
	internal static void SwapHandlerPointers(std.epd* pointer, std.epd* _Right)
	{
		eventpp.internal_.eox.Node* node = (eventpp.internal_.eox.Node*)(*(int*)pointer);
		*(int*)pointer = *(int*)_Right;
		*(int*)_Right = (int)node;
		std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((int)pointer + 4));
		*(int*)((int)pointer + 4) = *(int*)((int)_Right + 4);
		*(int*)((int)_Right + 4) = (int)refCount;
	}
	/// <summary>
	/// Transfers both words to the destination and leaves the source empty.
	/// </summary>
	internal static std.epk* MoveSharedNode(std.epk* pointer, std.epk* _Right)
	{
		*(int*)((int)pointer + 4) = 0;
		*(int*)pointer = *(int*)_Right;
		*(int*)((int)pointer + 4) = *(int*)((int)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((int)_Right + 4) = 0;
		return pointer;
	}
	internal static uint HashEventTypeKey(viz.NodeGroupEventType* _Keyval)
	{
		// Same FNV-1a formula as HashEventType, but without the traits argument.
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((int)_Keyval + 1)) * 16777619u ^ *(byte*)((int)_Keyval + 2)) * 16777619u ^ *(byte*)((int)_Keyval + 3)) * 16777619u;
	}
	internal static std.epr* InitKeyTupleExact(std.epr* tuple, std._Exact_args_t tag, viz.NodeGroupEventType* _This_arg)
	{
		*(int*)tuple = (int)_This_arg;
		return tuple;
	}
	internal static std.epw** PassNodePointer(std.epw** _Val)
	{
		return _Val;
	}
	internal static std.epw** ForwardNodePointer(std.epw** _Arg)
	{
		return _Arg;
	}
	internal static std.epw** ConstructNodePointerAt(std.epw** _Location, std.epw** source)
	{
		*(int*)_Location = *(int*)source;
		return _Location;
	}
	/// <summary>
	/// Swaps only the raw node pointers; no reference counts are involved.
	/// </summary>
	internal static void SwapNodePointers(eventpp.internal_.eox.Node** _Left, eventpp.internal_.eox.Node** _Right)
	{
		eventpp.internal_.eox.Node* _Temp = (eventpp.internal_.eox.Node*)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)_Temp;
	}
	internal static std.epk* PassSharedNode(std.epk* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Copies both words and then zeroes the source, so only the destination refers to the node.
	/// </summary>
	internal static void MoveHandlerPointer(std.epd* pointer, std.epd* _Right)
	{
		*(int*)pointer = *(int*)_Right;
		*(int*)((int)pointer + 4) = *(int*)((int)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((int)_Right + 4) = 0;
	}
	internal static void ReleaseOwnedObject(std.eqi* owner)
	{
		// Calls aals only when the owned word is non-zero.
		if (*(int*)owner != 0)
		{
			aals(*(int*)owner);
		}
	}
	internal static uint GetBucketMaxSize(std.eqj* vector)
	{
		// 1073741823 is 4294967295 / 4 rounded down: the most 4-byte bucket entries whose byte
		// size fits in 32 bits.
		return 1073741823u;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ListIteratorsEqual(std.eqk* iterator, std.eqk* _Right)
	{
		return *(int*)iterator == *(int*)_Right;
	}
	internal static std.epv* GetListIteratorValue(std.eqk* iterator)
	{
		// The node's value starts at offset 8, after its next and prev words;
		// GetBucketIteratorValue uses the same offset.
		return (std.epv*)(*(int*)iterator + 8);
	}
	internal static std.epv* GetBucketIteratorValue(std.eot* iterator)
	{
		return (std.epv*)(*(int*)iterator + 8);
	}
	/// <summary>
	/// Moves the run [_First, _Last) so that it sits before _Before. The run's former neighbours
	/// are joined to each other, then the run is linked in ahead of _Before. The return value is
	/// _Last.
	/// </summary>
	internal static std.epw* SpliceListNodes(std.epw* _Before, std.epw* _First, std.epw* _Last)
	{
		std.epw* firstPrevious = (std.epw*)(*(int*)((int)_First + 4));
		*(int*)firstPrevious = (int)_Last;
		std.epw* lastPrevious = (std.epw*)(*(int*)((int)_Last + 4));
		*(int*)lastPrevious = (int)_Before;
		std.epw* beforePrevious = (std.epw*)(*(int*)((int)_Before + 4));
		*(int*)beforePrevious = (int)_First;
		*(int*)((int)_Before + 4) = (int)lastPrevious;
		*(int*)((int)_Last + 4) = (int)firstPrevious;
		*(int*)((int)_First + 4) = (int)beforePrevious;
		return _Last;
	}
	internal static uint GetNodeMaxCount(std.ept* allocator)
	{
		return 53687091u;
	}
	internal static std.epw* AllocateListNodes(std.ept* allocator, uint _Count)
	{
		// Counts above the limit call kwe instead of allocating.
		if (_Count > 53687091u)
		{
			kwe();
		}
		uint _Bytes = _Count * 80u;
		void* block;
		// A zero-byte request returns null. Requests of 4096 bytes or more go through kvr, smaller
		// ones through @new. For example, 60 nodes (4800 bytes) go to kvr, while 10 nodes (800
		// bytes) go to @new.
		if (_Bytes == 0u)
		{
			block = null;
		}
		else if (_Bytes >= 4096u)
		{
			block = kvr(_Bytes);
		}
		else
		{
			block = @new(_Bytes);
		}
		return (std.epw*)block;
	}
	internal static void DeallocateListNodes(std.ept* allocator, std.epw* _Ptr, uint _Count)
	{
		// Frees _Count * 80 bytes, so _Count must equal the count that was allocated.
		kzo((void*)_Ptr, _Count * 80u);
	}
	internal static std.ept* GetListNodeAllocator(std.epy* list)
	{
		return (std.ept*)list;
	}
	internal static std.eqn* GetKeyEqual(std.eqm* owner)
	{
		return (std.eqn*)owner;
	}
	internal static float* GetMaxLoadFactorPointer(std.epl* table)
	{
		return (float*)table;
	}
	internal static uint GetMinimumBuckets(std.epl* table, uint _For_size)
	{
		float _Max_load_factor = *(float*)table;
		// Minimum buckets is ceil(size / max load factor). For example, 9 elements at 0.5 give 18,
		// and at 1.0 give 9.
		return (uint)(float)System.Math.Ceiling((float)((float)_For_size / (double)_Max_load_factor));
	}
	internal static uint GetBucketIndex(std.epl* table, viz.NodeGroupEventType* _Keyval)
	{
		// Hashes the key and masks it with the word at offset 24. For example, mask 7 keeps the
		// hash's low three bits, which selects one of 8 buckets.
		uint _Hashval = ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((int)_Keyval + 1)) * 16777619u ^ *(byte*)((int)_Keyval + 2)) * 16777619u ^ *(byte*)((int)_Keyval + 3)) * 16777619u;
		return (uint)(*(int*)((int)table + 24)) & _Hashval;
	}
	internal static std.eot* GetListHead(std.epl* table, std.eot* result)
	{
		*(int*)result = *(int*)((int)table + 4);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EventTypesEqual(std.eqn* keyEqual, viz.NodeGroupEventType* _Left, viz.NodeGroupEventType* _Right)
	{
		return *(int*)_Left == *(int*)_Right;
	}
	internal static uint HashKey(viz.NodeGroupEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((int)_Keyval + 1)) * 16777619u ^ *(byte*)((int)_Keyval + 2)) * 16777619u ^ *(byte*)((int)_Keyval + 3)) * 16777619u;
	}
	internal static std.eqo* InitKeyReference(std.eqo* reference, viz.NodeGroupEventType* _Arg)
	{
		*(int*)reference = (int)_Arg;
		return reference;
	}
	internal static eventpp.internal_.eox.Node** PassNodePointerArg(eventpp.internal_.eox.Node** _Arg)
	{
		return _Arg;
	}
	internal static void VerifyBucketRange(std.eot* _First, std.eot* _Last)
	{
	}
	internal static std.eot* UnwrapBucketIterator(std.eot** _It)
	{
		return (std.eot*)(*(int*)_It);
	}
	internal static uint HashKeyValue(viz.NodeGroupEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((int)_Keyval + 1)) * 16777619u ^ *(byte*)((int)_Keyval + 2)) * 16777619u ^ *(byte*)((int)_Keyval + 3)) * 16777619u;
	}
	internal static std.eqr* GetBucketAllocator(std.eqq* vector)
	{
		return (std.eqr*)vector;
	}
	internal static std.eqr* GetBucketAllocatorConst(std.eqq* vector)
	{
		return (std.eqr*)vector;
	}
	internal static uint GetBucketMaxCount(std.eqr* allocator)
	{
		return 1073741823u;
	}
	internal static uint GetBucketCapacity(std.eqj* vector)
	{
		// Capacity uses the end word at offset 8, while GetBucketVectorSize uses the last word at
		// offset 4.
		return (uint)((*(int*)((int)vector + 8) - *(int*)vector) >> 2);
	}
	internal static uint GetBucketVectorSize(std.eqj* vector)
	{
		return (uint)((*(int*)((int)vector + 4) - *(int*)vector) >> 2);
	}
	internal static std.eot* AllocateBuckets(std.eqr* allocator, uint _Count)
	{
		// Same allocation rule as AllocateListNodes, with 4-byte entries; for example, 1024
		// buckets make 4096 bytes and go to kvr.
		if (_Count > 1073741823u)
		{
			kwe();
		}
		uint _Bytes = _Count << 2;
		void* block;
		if (_Bytes == 0u)
		{
			block = null;
		}
		else if (_Bytes >= 4096u)
		{
			block = kvr(_Bytes);
		}
		else
		{
			block = @new(_Bytes);
		}
		return (std.eot*)block;
	}
	internal static void DeallocateBuckets(std.eqr* allocator, std.eot* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}
	internal static std.ept* GetListAllocatorBase(std.eqe* owner)
	{
		return (std.ept*)owner;
	}
	internal static std.eot* GetListHeadIterator(std.epy* list, std.eot* result)
	{
		*(int*)result = *(int*)list;
		return result;
	}
	internal static float* GetTraitsLoadFactor(std.epp* traits)
	{
		return (float*)traits;
	}
	internal static std.eot* InitBucketIterator(std.eot* iterator, std.epw* node, std.eql* list)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}
	internal static viz.NodeGroupEventType* GetKeyFromTuple(std.epr* _Tuple)
	{
		return (viz.NodeGroupEventType*)(*(int*)_Tuple);
	}
	internal static void DestroyBucketIterator(std.eot* _Obj)
	{
	}
	internal static void DestroyBucketRange(std.eot** _First, std.eot** _Last)
	{
	}
	internal static uint AppendKeyHash(uint _Val, viz.NodeGroupEventType* _Keyval)
	{
		// Continues an FNV-1a hash from _Val; passing 2166136261 gives the same result as HashKey.
		return ((((*(byte*)_Keyval ^ _Val) * 16777619u ^ *(byte*)((int)_Keyval + 1)) * 16777619u ^ *(byte*)((int)_Keyval + 2)) * 16777619u ^ *(byte*)((int)_Keyval + 3)) * 16777619u;
	}
	internal static std.eot* ReleaseUninitializedBuckets(std.eqt* backout)
	{
		*(int*)backout = *(int*)((int)backout + 4);
		return (std.eot*)(*(int*)((int)backout + 4));
	}
	internal static void DestroyUninitializedBuckets(std.eqt* backout)
	{
	}
	internal static std.eqt* InitUninitializedBuckets(std.eqt* backout, std.eot* _Dest)
	{
		*(int*)backout = (int)_Dest;
		*(int*)((int)backout + 4) = (int)_Dest;
		return backout;
	}
	internal static std.eqk* InitListIterator(std.eqk* iterator, std.epw* _Pnode, std.eql* _Plist)
	{
		*(int*)iterator = (int)_Pnode;
		return iterator;
	}
	internal static std.epr* ForwardKeyTuple(std.epr* _Arg)
	{
		return _Arg;
	}
	internal static std.eot* PassBucketIterator(std.eot* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Records the list, the node before _First_ (its prev word at offset 4), and _First_ itself.
	/// </summary>
	internal static std.epl._Range_eraser* InitRangeEraser(std.epl._Range_eraser* eraser, std.epy* _List_, std.epw* _First_)
	{
		*(int*)eraser = (int)_List_;
		*(int*)((int)eraser + 4) = *(int*)((int)_First_ + 4);
		*(int*)((int)eraser + 8) = (int)_First_;
		return eraser;
	}
	internal static void OrphanListIterators(std.eql* list)
	{
	}
	internal static std.eot* ForwardBucketIterator(std.eot* _Val)
	{
		return _Val;
	}
	internal static void FreeListNode(std.ept* _Al, std.epw* _Ptr)
	{
		kzo((void*)_Ptr, 80u);
	}
	internal static void DestroyNodePointer(std.epw** _Obj)
	{
	}
	internal static void FreeListNodes(std.ept* _Al, std.epw* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80u);
	}
	internal static void* @new(uint size, void* _Where, ao.__clr_placement_new_t placement)
	{
		// Placement form: nothing is allocated and _Where is returned unchanged.
		return _Where;
	}
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint result;
		// Values that are zero or negative as int pass through unchanged. Otherwise the low 16
		// bits are ORed into 0x80070000; for example, 5 becomes 0x80070005.
		if ((int)x <= 0)
		{
			result = x;
		}
		else
		{
			result = x & 65535u | 2147942400u;
		}
		return (int)result;
	}
	internal static int CheckedMultiply(uint* piResult, uint iLeft, uint iRight)
	{
		// Multiplies in 64 bits, so overflow is detected rather than wrapped. For example, 65536 *
		// 65536 = 4294967296 exceeds the limit, so the failure code is returned and *piResult is
		// left untouched.
		ulong product = (ulong)iLeft * (ulong)iRight;
		if (product > 4294967295ul)
		{
			return -2147024362;
		}
		*piResult = (uint)product;
		return 0;
	}
	internal static int CheckedMultiplySize(uint* piResult, uint iLeft, uint iRight)
	{
		// Same check as CheckedMultiply.
		ulong product = (ulong)iLeft * (ulong)iRight;
		if (product > 4294967295ul)
		{
			return -2147024362;
		}
		*piResult = (uint)product;
		return 0;
	}
	internal static void ThrowHResult(int hr)
	{
		// This one HRESULT goes to AfxThrowMemoryException; any other code goes to
		// AfxThrowOleException.
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}
	internal static void ConstructCriticalSection(ATL.CComCriticalSection* section)
	{
	}
	internal static int InitCriticalSection(ATL.CComCriticalSection* section)
	{
		int result = 0;
		// A zero return from akma is treated as failure, and GetLastError is mapped with the same
		// rule as HRESULT_FROM_WIN32.
		if (akma((_RTL_CRITICAL_SECTION*)section, 0u, 0u) == 0)
		{
			uint error = GetLastError();
			uint hresult;
			if ((int)error <= 0)
			{
				hresult = error;
			}
			else
			{
				hresult = error & 65535u | 2147942400u;
			}
			result = (int)hresult;
		}
		return result;
	}
	internal static int TermCriticalSection(ATL.CComCriticalSection* section)
	{
		// Returns 0 whatever DeleteCriticalSection does.
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
		return 0;
	}
	internal static HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* module)
	{
		// The module instance handle is the word at offset 4.
		return (HINSTANCE__*)(*(int*)((int)module + 4));
	}
	internal static void* HeapAllocate(ATL.CWin32Heap* heap, uint nBytes)
	{
		// The heap handle is stored at offset 4 and is passed with no flags.
		return HeapAlloc(*(void**)((int)heap + 4), 0u, nBytes);
	}
	internal static void HeapRelease(ATL.CWin32Heap* heap, void* p)
	{
		// A null pointer is ignored instead of being passed to HeapFree.
		if (p != null)
		{
			HeapFree(*(void**)((int)heap + 4), 0u, p);
		}
	}
	internal static uint GetHeapBlockSize(ATL.CWin32Heap* heap, void* p)
	{
		// Reports the block size from the same heap handle at offset 4.
		return HeapSize(*(void**)((int)heap + 4), 0u, p);
	}
}
