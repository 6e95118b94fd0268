/*
 * Helpers over raw 32-bit memory layouts for sketch handling, with every pointer read and written
 * as a 4-byte int. The main structures are a Sketch-pointer vector (first, last and end at offsets
 * 0, 4 and 8), two-word shared-pointer pairs, a callable wrapper whose impl pointer sits at offset
 * 36, and an event hash table that keeps a doubly linked node list plus per-bucket first/last
 * pairs. There are also field accessors for Sketch, ShapeSettings and PmiSettings. Memory goes
 * back through kzo with byte counts derived from pointer differences. Command objects are built in
 * place through akbi, akbh and akbg.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using nlohmann;
using std;
using es;
using eventpp.internal_;
using viz;

internal partial class Module1
{
	/// <summary>
	/// Hands the iterator array to kzo with its byte size, 4 bytes per slot: 5 slots gives 20
	/// bytes. self is not read.
	/// </summary>
	internal static unsafe void pwz(std.ListIteratorVectorPair* self, std.ListIterator* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}

	internal static unsafe std.NodeAllocator* almy(std.NodeAllocatorPair* self)
	{
		return (std.NodeAllocator*)self;
	}

	/// <summary>
	/// Copies the first word of the list value (its node pointer) into target, so target refers to
	/// that node.
	/// </summary>
	internal static unsafe std.ListIterator* pxa(std.ListVal* self, std.ListIterator* target)
	{
		*(int*)target = *(int*)self;
		return target;
	}

	internal static unsafe float* pxd(std.HashTraits* self)
	{
		return (float*)self;
	}

	/// <summary>
	/// The iterator stores only the node address; the list argument is not recorded.
	/// </summary>
	internal static unsafe std.ListIterator* pxg(std.ListIterator* self, std.ListNode* node, std.ListContainer* list)
	{
		*(int*)self = (int)node;
		return self;
	}

	/// <summary>
	/// The tuple's first word holds an address, and that address is returned as the key pointer.
	/// </summary>
	internal static unsafe ShapeEventType* pxh(std.ShapeEventKeyTuple* _Tuple)
	{
		return (ShapeEventType*)(*(int*)_Tuple);
	}

	internal static unsafe void pxi(std.ListIterator* _Obj)
	{
	}

	internal static unsafe void pxj(std.ListIterator** _First, std.ListIterator** _Last)
	{
	}

	/// <summary>
	/// One FNV-1a style pass over the key's four bytes in memory order, starting from the caller's
	/// seed _Val. Each byte is XORed in and then multiplied by the FNV prime. The uint multiply
	/// wraps mod 2^32 in an unchecked context, and the hash depends on that wraparound.
	/// </summary>
	internal static unsafe uint pxl(uint _Val, ShapeEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ _Val) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
	}

	/// <summary>
	/// Release step of a backout guard: the constructed-so-far start (offset 0) is set to the
	/// current position (offset 4), and that position is returned.
	/// </summary>
	internal static unsafe std.ListIterator* pxm(std.IteratorBackout* self)
	{
		*(int*)self = *(int*)((nint)self + 4);
		return (std.ListIterator*)(*(int*)((nint)self + 4));
	}

	internal static unsafe void pxn(std.IteratorBackout* self)
	{
	}

	/// <summary>
	/// Starts the guard with start and current both at _Dest, so nothing counts as constructed yet.
	/// </summary>
	internal static unsafe std.IteratorBackout* pxo(std.IteratorBackout* self, std.ListIterator* _Dest)
	{
		*(int*)self = (int)_Dest;
		*(int*)((nint)self + 4) = (int)_Dest;
		return self;
	}

	/// <summary>
	/// As with pxg, only the node pointer is kept in the iterator.
	/// </summary>
	internal static unsafe std.ListNodeIterator* pxp(std.ListNodeIterator* self, std.ListNode* _Pnode, std.ListContainer* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal static unsafe std.ShapeEventKeyTuple* pxu(std.ShapeEventKeyTuple* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ListIterator* pxv(std.ListIterator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Eraser layout: offset 0 holds the list, offset 4 holds the word at offset 4 of _First_, and
	/// offset 8 holds _First_ itself.
	/// </summary>
	internal static unsafe std.ShapeEventList.RangeEraser* pya(std.ShapeEventList.RangeEraser* self, std.ListVal* _List_, std.ListNode* _First_)
	{
		*(int*)self = (int)_List_;
		*(int*)((nint)self + 4) = *(int*)((nint)_First_ + 4);
		*(int*)((nint)self + 8) = (int)_First_;
		return self;
	}

	internal static unsafe void pyb(std.ListContainer* self)
	{
	}

	internal static unsafe std.ListIterator* pye(std.ListIterator* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Gives one list node back through kzo as 80 bytes, the same node size used by pyj and the
	/// event-node holder.
	/// </summary>
	internal static unsafe void pyh(std.NodeAllocator* _Al, std.ListNode* _Ptr)
	{
		kzo((void*)_Ptr, 80u);
	}

	internal static unsafe void pyi(std.ListNode** _Obj)
	{
	}

	/// <summary>
	/// Frees _Count nodes of 80 bytes each: 3 nodes gives 240 bytes.
	/// </summary>
	internal static unsafe void pyj(std.NodeAllocator* _Al, std.ListNode* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80u);
	}

	/// <summary>
	/// Placement form: no memory is allocated, and size and tag are ignored. The caller's storage
	/// address is returned for in-place construction.
	/// </summary>
	internal static unsafe void* @new(uint size, void* _Where, es.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// ShapeSettings and PmiSettings share one layout: a Color at offset 4, a second Color at
	/// offset 20 (16 bytes later), and a 32-bit value at offset 36.
	/// </summary>
	internal static unsafe Color* pyk(ShapeSettings* self)
	{
		return (Color*)((nint)self + 4);
	}

	internal static unsafe Color* pym(ShapeSettings* self)
	{
		return (Color*)((nint)self + 20);
	}

	/// <summary>
	/// Reads the 32-bit value at offset 36. pyp writes the same slot.
	/// </summary>
	internal static unsafe uint pyo(ShapeSettings* self)
	{
		return (uint)(*(int*)((nint)self + 36));
	}

	internal static unsafe void pyp(ShapeSettings* self, uint value)
	{
		*(int*)((nint)self + 36) = (int)value;
	}

	/// <summary>
	/// Same offsets as the ShapeSettings accessors above: Colors at 4 and 20.
	/// </summary>
	internal static unsafe Color* pyq(PmiSettings* self)
	{
		return (Color*)((nint)self + 4);
	}

	internal static unsafe Color* pys(PmiSettings* self)
	{
		return (Color*)((nint)self + 20);
	}

	/// <summary>
	/// Offset 36 here is the same slot that pyv writes.
	/// </summary>
	internal static unsafe uint pyu(PmiSettings* self)
	{
		return (uint)(*(int*)((nint)self + 36));
	}

	internal static unsafe void pyv(PmiSettings* self, uint value)
	{
		*(int*)((nint)self + 36) = (int)value;
	}

	/// <summary>
	/// Assignment copies only the first word (the iterator's position) from other.
	/// </summary>
	[SpecialName]
	internal static unsafe nlohmann.json_abi_v3_11_3.InternalIterator* pyw(nlohmann.json_abi_v3_11_3.InternalIterator* self, nlohmann.json_abi_v3_11_3.InternalIterator* other)
	{
		*(int*)self = *(int*)other;
		return self;
	}

	/// <summary>
	/// The sketch type is the int at offset 8.
	/// </summary>
	internal static unsafe SketchType pyx(Sketch* self)
	{
		return (SketchType)(*(int*)((nint)self + 8));
	}

	/// <summary>
	/// Sketch flags are single bytes at offsets 41 through 46, and any nonzero byte reads as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool pyy(Sketch* self)
	{
		return *(byte*)((nint)self + 41) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool pyz(Sketch* self)
	{
		return *(byte*)((nint)self + 42) != 0;
	}

	/// <summary>
	/// Writes 1 or 0 to the byte at offset 42, the flag that pyz reads.
	/// </summary>
	internal static unsafe void pza(Sketch* self, [MarshalAs(UnmanagedType.U1)] bool isSelected)
	{
		*(sbyte*)((nint)self + 42) = (sbyte)(isSelected ? 1 : 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool pzb(Sketch* self)
	{
		return *(byte*)((nint)self + 43) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool pzc(Sketch* self)
	{
		return *(byte*)((nint)self + 44) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool pzd(Sketch* self)
	{
		return *(byte*)((nint)self + 45) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool pze(Sketch* self)
	{
		return *(byte*)((nint)self + 46) != 0;
	}

	/// <summary>
	/// Writes the movable flag to offset 46, the byte pze reads.
	/// </summary>
	internal static unsafe void pzf(Sketch* self, [MarshalAs(UnmanagedType.U1)] bool isMovable)
	{
		*(sbyte*)((nint)self + 46) = (sbyte)(isMovable ? 1 : 0);
	}

	/// <summary>
	/// The word at offset 4 is read as the address of the sketch's Snapshot.
	/// </summary>
	internal static unsafe Snapshot* pzg(Sketch* self)
	{
		return (Snapshot*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// These releaser assignments copy no state from other and return self unchanged.
	/// </summary>
	[SpecialName]
	internal static unsafe JsonArrayReleaser* pzh(JsonArrayReleaser* self, JsonArrayReleaser* other)
	{
		return self;
	}

	[SpecialName]
	internal static unsafe JsonObjectReleaser* pzi(JsonObjectReleaser* self, JsonObjectReleaser* other)
	{
		return self;
	}

	[SpecialName]
	internal static unsafe JsonStringReleaser* pzj(JsonStringReleaser* self, JsonStringReleaser* other)
	{
		return self;
	}

	[SpecialName]
	internal static unsafe JsonBinaryReleaser* pzj(JsonBinaryReleaser* self, JsonBinaryReleaser* other)
	{
		return self;
	}

	/// <summary>
	/// Forwards to qce through the base view. pzx below reaches the same routine directly.
	/// </summary>
	internal static unsafe void pzk(std.Function* self)
	{
		qce((std.FunctionBase*)self);
	}

	/// <summary>
	/// Each shared-pointer type is passed to its own base routine (qcb, qcc or qcd) through a
	/// pointer cast.
	/// </summary>
	internal static unsafe void pzu(std.ThirdSharedPtr* self)
	{
		qcb((std.ThirdPtrBase*)self);
	}

	internal static unsafe void pzv(std.SecondSharedPtr* self)
	{
		qcc((std.SecondPtrBase*)self);
	}

	internal static unsafe void pzw(std.FirstSharedPtr* self)
	{
		qcd((std.FirstPtrBase*)self);
	}

	internal static unsafe void pzx(std.FunctionBase* self)
	{
		qce(self);
	}

	/// <summary>
	/// Element count is (last - first) / 4. For first 0x1000 and last 0x100C this gives 3.
	/// </summary>
	internal static unsafe uint qaa(std.SketchPtrVector* self)
	{
		return (uint)(*(int*)((nint)self + 4) - *(int*)((nint)self + 0) >> 2);
	}

	/// <summary>
	/// Returns the last pointer, one past the final stored element.
	/// </summary>
	internal static unsafe Sketch** qab(std.SketchPtrVector* self)
	{
		return (Sketch**)(*(int*)((nint)self + 4));
	}

	internal static unsafe Sketch** qac(std.SketchPtrVector* self)
	{
		return (Sketch**)(*(int*)((nint)self + 0));
	}

	/// <summary>
	/// When last differs from end, at least one free slot remains and qdc is used. When the vector
	/// is full, qdd receives the current last address as the insertion point.
	/// </summary>
	internal static unsafe void qad(std.SketchPtrVector* self, Sketch** _Val)
	{
		if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
		{
			qdc(self, _Val);
		}
		else
		{
			qdd(self, *(int*)((nint)self + 4), _Val);
		}
	}

	/// <summary>
	/// Only a non-null buffer is handed to kzo. Its byte size comes from end minus first (the
	/// capacity), not from the element count: first 0x1000 and end 0x1010 give 16 bytes. All three
	/// pointers are then zeroed so the vector reads as empty.
	/// </summary>
	internal static unsafe void qae(std.SketchPtrVector* self)
	{
		if (*(int*)((nint)self + 0) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 0)), (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 0) >> 2 << 2));
			*(int*)((nint)self + 0) = 0;
			*(int*)((nint)self + 4) = 0;
			*(int*)((nint)self + 8) = 0;
		}
	}

	/// <summary>
	/// Move construction. Each pointer of _Right is read and then zeroed, in the order end, last,
	/// first, and only afterwards written into self. If self and _Right are the same object the
	/// values therefore survive. Otherwise _Right is left empty.
	/// </summary>
	internal static unsafe std.SketchPtrVector* qaf(std.SketchPtrVector* self, std.SketchPtrVector* _Right)
	{
		Sketch** end = (Sketch**)(*(int*)((nint)_Right + 8));
		*(int*)((nint)_Right + 8) = 0;
		Sketch** last = (Sketch**)(*(int*)((nint)_Right + 4));
		*(int*)((nint)_Right + 4) = 0;
		Sketch** first = (Sketch**)(*(int*)((nint)_Right + 0));
		*(int*)((nint)_Right + 0) = 0;
		*(int*)((nint)self + 0) = (int)first;
		*(int*)((nint)self + 4) = (int)last;
		*(int*)((nint)self + 8) = (int)end;
		return self;
	}

	/// <summary>
	/// Default state: all three pointers null, so size and capacity are both 0.
	/// </summary>
	internal static unsafe std.SketchPtrVector* qaf(std.SketchPtrVector* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Writes the constant 4 into target. self is not read.
	/// </summary>
	internal static unsafe SketchEventKey* qag(SketchEventKey* self, SketchEventKey* target)
	{
		*(int*)target = 4;
		return target;
	}

	/// <summary>
	/// Returns true only when the two key ints differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool qai(SketchEventKey* self, SketchEventKey* other)
	{
		sbyte result;
		if (*(int*)self == *(int*)other)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static unsafe SketchEventType qaj(SketchEventKey* self)
	{
		return (SketchEventType)(*(int*)self);
	}

	/// <summary>
	/// Resets the key's int to 0.
	/// </summary>
	internal static unsafe SketchEventKey* qal(SketchEventKey* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Each of these shared-pointer and base initializers clears both words: the object pointer at
	/// 0 and the control block at 4.
	/// </summary>
	internal static unsafe std.FirstSharedPtr* qam(std.FirstSharedPtr* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.FirstPtrBase* qan(std.FirstPtrBase* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.SecondSharedPtr* qao(std.SecondSharedPtr* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.SecondPtrBase* qap(std.SecondPtrBase* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.ThirdSharedPtr* qaq(std.ThirdSharedPtr* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.ThirdPtrBase* qar(std.ThirdPtrBase* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe SketchManager** qas(SketchManager** _Arg)
	{
		return _Arg;
	}

	internal static unsafe CreateSketchInteractivelyCommand* qau(CreateSketchInteractivelyCommand* _Val)
	{
		return _Val;
	}

	internal static unsafe SketchType* qax(SketchType* _Arg)
	{
		return _Arg;
	}

	internal static unsafe DeleteSketchInRegionInteractivelyCommand* qba(DeleteSketchInRegionInteractivelyCommand* _Val)
	{
		return _Val;
	}

	internal static unsafe std.SketchPtrVector* qbd(std.SketchPtrVector* _Arg)
	{
		return _Arg;
	}

	internal static unsafe DeleteSketchCommand* qbf(DeleteSketchCommand* _Val)
	{
		return _Val;
	}

	internal static unsafe Sketch** qbk(Sketch** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe Sketch** qbl(Sketch** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same branch as qad, but returns the Sketch slot pointer from qdc or qdd.
	/// </summary>
	internal static unsafe Sketch** qbm(std.SketchPtrVector* self, Sketch** value)
	{
		if (*(int*)((nint)self + 4) != *(int*)((nint)self + 8))
		{
			return qdc(self, value);
		}
		int last = *(int*)((nint)self + 4);
		return qdd(self, last, value);
	}

	internal static unsafe std.SketchPtrAllocator* qbn(std.SketchPtrAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Exchange: the new value is stored and the previous pointer is returned.
	/// </summary>
	internal static unsafe Sketch** qbo(Sketch*** _Val, void** _New_val)
	{
		int old = *(int*)((nint)_Val + 0);
		*(int*)((nint)_Val + 0) = *(int*)((nint)_New_val + 0);
		return (Sketch**)old;
	}

	/// <summary>
	/// Copies the three pointers out of the pointed-to locations. The tag and allocator are not
	/// stored.
	/// </summary>
	internal static unsafe std.SketchPtrVectorStorage* qbp(std.SketchPtrVectorStorage* self, std._One_then_variadic_args_t tag, std.SketchPtrAllocator* _Val1, Sketch*** first, Sketch*** last, Sketch*** end)
	{
		*(int*)((nint)self + 0) = *(int*)((nint)first + 0);
		*(int*)((nint)self + 4) = *(int*)((nint)last + 0);
		*(int*)((nint)self + 8) = *(int*)((nint)end + 0);
		return self;
	}

	/// <summary>
	/// Empty storage: first, last and end all null.
	/// </summary>
	internal static unsafe std.SketchPtrVectorStorage* qbr(std.SketchPtrVectorStorage* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Move construction for a shared-pointer pair. Offset 4 is cleared, then both words are copied
	/// from _Right, then _Right is zeroed so only self refers to the object and its count. This
	/// holds as long as the two objects are distinct.
	/// </summary>
	internal static unsafe std.ThirdSharedPtr* qaq(std.ThirdSharedPtr* self, std.ThirdSharedPtr* _Right)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 0) = *(int*)((nint)_Right + 0);
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 0) = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// Same move sequence as qaq, for the second shared-pointer type.
	/// </summary>
	internal static unsafe std.SecondSharedPtr* qao(std.SecondSharedPtr* self, std.SecondSharedPtr* _Right)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 0) = *(int*)((nint)_Right + 0);
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 0) = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// Same move sequence as qaq, for the first shared-pointer type.
	/// </summary>
	internal static unsafe std.FirstSharedPtr* qam(std.FirstSharedPtr* self, std.FirstSharedPtr* _Right)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 0) = *(int*)((nint)_Right + 0);
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 0) = 0;
		*(int*)((nint)_Right + 4) = 0;
		return self;
	}

	/// <summary>
	/// A zero impl pointer at offset 36 is the empty state that qef tests.
	/// </summary>
	internal static unsafe std.FunctionBase* qcf(std.FunctionBase* self)
	{
		*(int*)((nint)self + 36) = 0;
		return self;
	}

	internal static unsafe std.SketchPtrAllocator* qcj(std.SketchPtrVector* self)
	{
		return (std.SketchPtrAllocator*)self;
	}

	/// <summary>
	/// Same release as qae: a non-null buffer goes to kzo with its full capacity in bytes, then
	/// first, last and end are reset to null.
	/// </summary>
	internal static unsafe void qck(std.SketchPtrVector* self)
	{
		if (*(int*)((nint)self + 0) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 0)), (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 0) >> 2 << 2));
			*(int*)((nint)self + 0) = 0;
			*(int*)((nint)self + 4) = 0;
			*(int*)((nint)self + 8) = 0;
		}
	}

	/// <summary>
	/// Copies the event type's int into the key.
	/// </summary>
	internal static unsafe SketchEventKey* qal(SketchEventKey* self, SketchEventType* value)
	{
		*(int*)self = *(int*)value;
		return self;
	}

	[SpecialName]
	internal static unsafe std.SketchPtrAllocator* qco(std.SketchPtrAllocator* self, std.SketchPtrAllocator* other)
	{
		return self;
	}

	/// <summary>
	/// Dereferences the manager holder and passes the type's int, read as uint, to akbi so the
	/// command is built at _Obj.
	/// </summary>
	internal static unsafe void qcs(CreateSketchInteractivelyCommand* _Obj, SketchManager** manager, SketchType* type)
	{
		akbi(_Obj, *manager, (SketchType)(uint)(*(int*)type));
	}

	internal static unsafe void qct(DeleteSketchInRegionInteractivelyCommand* _Obj, SketchManager** manager)
	{
		akbh(_Obj, *manager);
	}

	/// <summary>
	/// Builds the delete command at _Obj from the dereferenced manager and the vector pointer.
	/// </summary>
	internal static unsafe void qcw(DeleteSketchCommand* _Obj, SketchManager** manager, std.SketchPtrVector* sketches)
	{
		akbg(_Obj, *manager, sketches);
	}

	internal static unsafe Sketch** qdb(Sketch** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.SketchPtrAllocator* qde(std.SketchPtrAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Sketch*** qdf(Sketch*** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ThirdSharedPtr* qdj(std.ThirdSharedPtr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the pair from _Right into self and clears _Right. The same pattern repeats in qdm and
	/// qdo.
	/// </summary>
	internal static unsafe void qdk(std.ThirdPtrBase* self, std.ThirdPtrBase* _Right)
	{
		*(int*)((nint)self + 0) = *(int*)((nint)_Right + 0);
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 0) = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal static unsafe std.SecondSharedPtr* qdl(std.SecondSharedPtr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void qdm(std.SecondPtrBase* self, std.SecondPtrBase* _Right)
	{
		*(int*)((nint)self + 0) = *(int*)((nint)_Right + 0);
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 0) = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	internal static unsafe std.FirstSharedPtr* qdn(std.FirstSharedPtr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void qdo(std.FirstPtrBase* self, std.FirstPtrBase* _Right)
	{
		*(int*)((nint)self + 0) = *(int*)((nint)_Right + 0);
		*(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 0) = 0;
		*(int*)((nint)_Right + 4) = 0;
	}

	/// <summary>
	/// Returns the raw node pointer at offset 0 without touching the count.
	/// </summary>
	internal static unsafe CallbackList.Node* qdp(std.NodeSharedPtr* self)
	{
		return (CallbackList.Node*)(*(int*)((nint)self + 0));
	}

	internal static unsafe void qds(Sketch** _First, Sketch** _Last, std.SketchPtrAllocator* _Al)
	{
	}

	/// <summary>
	/// Storage goes to delete as 8 bytes, and only when _Dealloc is set.
	/// </summary>
	internal static unsafe void qdt(std.NodeGuard* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)self, 8u);
		}
	}

	/// <summary>
	/// Returns the address 4 bytes into the guard.
	/// </summary>
	internal static unsafe void* qdu(std.NodeGuard* self)
	{
		return (void*)((nint)self + 4);
	}

	/// <summary>
	/// Stores the callable impl pointer at offset 36. qed reads it back.
	/// </summary>
	internal static unsafe void qec(std.FunctionBase* self, std.FunctionImpl* _Ptr)
	{
		*(int*)((nint)self + 36) = (int)_Ptr;
	}

	internal static unsafe std.FunctionImpl* qed(std.FunctionBase* self)
	{
		return (std.FunctionImpl*)(*(int*)((nint)self + 36));
	}

	/// <summary>
	/// True when the impl pointer at offset 36 points back at the wrapper's own start, meaning the
	/// callable is held inside the object.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool qee(std.FunctionBase* self)
	{
		sbyte result;
		if (*(int*)((nint)self + 36) == (nint)self)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// True when no callable is stored, that is, the impl pointer is null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool qef(std.FunctionBase* self)
	{
		sbyte result;
		if (*(int*)((nint)self + 36) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// True when the object pointer is non-null. The control block is not examined.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool qeg(std.NodeSharedPtr* self)
	{
		sbyte result;
		if (*(int*)((nint)self + 0) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	/// <summary>
	/// Forwards the node shared pointer to qga through its base view.
	/// </summary>
	internal static unsafe void qei(std.NodeSharedPtr* self)
	{
		qga((std.NodePtrBase*)self);
	}

	internal static unsafe std.SketchPtrAllocator* qek(std.SketchPtrVectorStorage* self)
	{
		return (std.SketchPtrAllocator*)self;
	}

	/// <summary>
	/// Stores the three bounds exactly as given. The overload below nulls them.
	/// </summary>
	internal static unsafe std.SketchPtrVectorVal* qel(std.SketchPtrVectorVal* self, Sketch** _First, Sketch** _Last, Sketch** _End)
	{
		*(int*)((nint)self + 0) = (int)_First;
		*(int*)((nint)self + 4) = (int)_Last;
		*(int*)((nint)self + 8) = (int)_End;
		return self;
	}

	internal static unsafe std.SketchPtrVectorVal* qel(std.SketchPtrVectorVal* self)
	{
		*(int*)((nint)self + 0) = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Returns _Count four-byte slots to kzo: 6 slots gives 24 bytes.
	/// </summary>
	internal static unsafe void qem(std.SketchPtrAllocator* self, Sketch** _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}

	internal static unsafe std.SketchPtrAllocator* qco(std.SketchPtrAllocator* self)
	{
		return self;
	}

	internal static unsafe std.FunctionImpl* qen(std.FunctionImpl* self)
	{
		return self;
	}

	/// <summary>
	/// The type is read as a raw uint and the manager holder is dereferenced. akbi then builds the
	/// command in place at _Location and its result is returned.
	/// </summary>
	internal static unsafe CreateSketchInteractivelyCommand* qeu(CreateSketchInteractivelyCommand* _Location, SketchManager** manager, SketchType* type)
	{
		uint sketchType = (uint)(*(int*)((nint)type + 0));
		int managerAddress = *(int*)((nint)manager + 0);
		return akbi(_Location, (viz.SketchManager*)managerAddress, (SketchType)sketchType);
	}

	/// <summary>
	/// Builds the region-delete command at _Location from the dereferenced manager, via akbh.
	/// </summary>
	internal static unsafe DeleteSketchInRegionInteractivelyCommand* qev(DeleteSketchInRegionInteractivelyCommand* _Location, SketchManager** manager)
	{
		return akbh(_Location, (viz.SketchManager*)*(int*)((nint)manager + 0));
	}

	/// <summary>
	/// Builds the delete command at _Location from the dereferenced manager and the sketches
	/// vector, via akbg.
	/// </summary>
	internal static unsafe DeleteSketchCommand* qex(DeleteSketchCommand* _Location, SketchManager** manager, std.SketchPtrVector* sketches)
	{
		int managerAddress = *(int*)((nint)manager + 0);
		return akbg(_Location, (viz.SketchManager*)managerAddress, sketches);
	}

	internal static unsafe void qez(Sketch** _Obj, Sketch** source)
	{
		*(int*)((nint)_Obj + 0) = *(int*)((nint)source + 0);
	}

	/// <summary>
	/// Allocation goes through qie using the count read from _Count.
	/// </summary>
	internal static unsafe Sketch** qfa(std.SketchPtrAllocator* _Al, uint* _Count)
	{
		return qie(_Al, *_Count);
	}

	internal static unsafe Sketch** qfb(Sketch** _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Writes the source pointer into slot _Ptr. The allocator is not consulted.
	/// </summary>
	internal static unsafe void qfc(std.SketchPtrAllocator* allocator, Sketch** _Ptr, Sketch** source)
	{
		*(int*)((nint)_Ptr + 0) = *(int*)((nint)source + 0);
	}

	internal static unsafe Sketch** qfd(Sketch*** _It)
	{
		return (Sketch**)(*(int*)((nint)_It + 0));
	}

	/// <summary>
	/// Copies the range with qgu and returns the slot just past the last copied element. For first
	/// 0x100, last 0x10C and dest 0x200, the 3 elements end at 0x20C.
	/// </summary>
	internal static unsafe Sketch** qfe(Sketch** _First, Sketch** _Last, Sketch** _Dest, std.SketchPtrAllocator* _Al)
	{
		qgu(_First, _Last, _Dest);
		return (Sketch**)(((nint)_Last - (nint)_First >> 2) * 4 + (nint)_Dest);
	}

	/// <summary>
	/// FNV-1a over the four key bytes, seeded with the standard 32-bit offset basis 2166136261. It
	/// matches pxl when pxl is given the same seed.
	/// </summary>
	internal static unsafe uint qff(std.SketchEventTypeHash* self, SketchEventType* _Keyval)
	{
		return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
	}

	internal static unsafe SketchEventType* qfh(SketchEventType* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The reference holds the key's address, not a copy of its value.
	/// </summary>
	internal static unsafe std.SketchEventKeyRef* qfi(std.SketchEventKeyRef* self, SketchEventType* key)
	{
		*(int*)self = (int)key;
		return self;
	}

	internal static unsafe SketchEventType* qfk(std.SketchEventKeyTuple* _Val)
	{
		return (SketchEventType*)_Val;
	}

	/// <summary>
	/// Result pair: the node pointer at offset 0 and the inserted flag copied as one byte at offset
	/// 4. qfm is the same.
	/// </summary>
	internal static unsafe std.InsertResult* qfl(std.InsertResult* self, std.EventListNode** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal static unsafe std.InsertResult* qfm(std.InsertResult* self, std.EventListNode** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal static unsafe SketchEventArgs* qfo(SketchEventArgs* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Takes ownership of the node: its pointer at offset 4 is cleared before being returned, so
	/// qhs will no longer free it.
	/// </summary>
	internal static unsafe std.EventListNode* qft(std.EventNodeHolder* self)
	{
		int node = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = 0;
		return (std.EventListNode*)node;
	}

	internal static unsafe std.EventNodeAllocator* qfv(std.EventNodeAllocatorPair* self)
	{
		return (std.EventNodeAllocator*)self;
	}

	/// <summary>
	/// Grows for one more element: qhz receives count (offset 8) + 1 and returns a bucket size,
	/// which is passed to qhy.
	/// </summary>
	internal static unsafe void qfw(std.EventHashTable* self)
	{
		uint requiredSize = (uint)(*(int*)((nint)self + 8) + 1);
		qhy(self, qhz(self, requiredSize));
	}

	/// <summary>
	/// True when adding one element would exceed the maximum load factor stored as a float at
	/// offset 0. With a maximum of 1.0, 8 elements and 8 buckets (offset 28), the ratio 9/8 = 1.125
	/// exceeds 1.0, so the result is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool qfx(std.EventHashTable* self)
	{
		float maxLoadFactor = *(float*)self;
		sbyte result;
		if (maxLoadFactor < (double)(float)(uint)(*(int*)((nint)self + 8) + 1) / (double)(float)(uint)(*(int*)((nint)self + 28)))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Links _Newnode in before _Insert_before. Node offset 0 is next and offset 4 is previous. The
	/// element count at offset 8 is bumped first.
	/// </summary>
	internal static unsafe std.EventListNode* qfz(std.EventHashTable* self, uint _Hashval, std.EventListNode* _Insert_before, std.EventListNode* _Newnode)
	{
		std.EventListNode* previous = (std.EventListNode*)(*(int*)((nint)_Insert_before + 4));
		*(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
		*(int*)((nint)_Newnode + 0) = (int)_Insert_before;
		*(int*)((nint)_Newnode + 4) = (int)previous;
		*(int*)previous = (int)_Newnode;
		*(int*)((nint)_Insert_before + 4) = (int)_Newnode;
		// Each bucket entry is 8 bytes, holding first and last node. The index is the hash masked
		// by offset 24: mask 7 and hash 0x2A give bucket 2, at buckets + 16.
		std.EventBucket* buckets = (std.EventBucket*)(*(int*)((nint)self + 12));
		uint bucket = (uint)(*(int*)((nint)self + 24)) & _Hashval;
		// A bucket whose first entry equals the value at offset 4 is empty, so the new node
		// becomes both its first and its last.
		if (*(int*)((int)(bucket * 8u) + (nint)buckets) == *(int*)((nint)self + 4))
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
			*(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
		}
		else if ((nint)(nuint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets)) == (nint)_Insert_before)
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets) = (int)_Newnode;
		}
		else if ((nint)(nuint)(uint)(*(int*)((int)(bucket * 8u) + (nint)buckets + 4)) == (nint)previous)
		{
			*(int*)((int)(bucket * 8u) + (nint)buckets + 4) = (int)_Newnode;
		}
		return _Newnode;
	}

	internal static unsafe CallbackList.Node* qgb(std.NodePtrBase* self)
	{
		return (CallbackList.Node*)(*(int*)self);
	}

	/// <summary>
	/// Swaps both words, the object pointer and then the control block, between the two shared
	/// pointers.
	/// </summary>
	internal static unsafe void qgc(std.NodeSharedPtr* self, std.NodeSharedPtr* _Other)
	{
		CallbackList.Node* node = (CallbackList.Node*)(*(int*)((nint)self + 0));
		*(int*)((nint)self + 0) = *(int*)((nint)_Other + 0);
		*(int*)((nint)_Other + 0) = (int)node;
		std._Ref_count_base* counter = (std._Ref_count_base*)(*(int*)((nint)self + 4));
		*(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
		*(int*)((nint)_Other + 4) = (int)counter;
	}

	/// <summary>
	/// If the guard still holds a buffer at offset 4, that buffer goes to kzo sized by the slot
	/// count at offset 8 times 4.
	/// </summary>
	internal static unsafe void qgf(std.SketchPtrVector.ReallocationGuard* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), (uint)(*(int*)((nint)self + 8) << 2));
		}
	}

	internal static unsafe void qgg(std.SketchPtrVector* self, Sketch** first, Sketch** last)
	{
	}

	/// <summary>
	/// Installs a new buffer. The old buffer is released at its full capacity first. Then first is
	/// set to _Newvec, last to _Newvec + _Newsize * 4 and end to _Newvec + _Newcapacity * 4. With
	/// size 3 and capacity 6, last is _Newvec + 12 and end is _Newvec + 24.
	/// </summary>
	internal static unsafe void qgi(std.SketchPtrVector* self, Sketch** _Newvec, uint _Newsize, uint _Newcapacity)
	{
		nint last = (nint)self + 4;
		if (*(int*)((nint)self + 0) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 0)), (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 0) >> 2 << 2));
		}
		*(int*)((nint)self + 0) = (int)_Newvec;
		*(int*)last = (int)((int)_Newsize * 4 + (nint)_Newvec);
		*(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)_Newvec);
	}

	/// <summary>
	/// Grows by half again, but never to less than _Newsize. Capacity 4 gives 6, so a request for 5
	/// yields 6 and a request for 10 yields 10. Capacity 0 yields exactly _Newsize.
	/// </summary>
	internal static unsafe uint qgj(std.SketchPtrVector* self, uint _Newsize)
	{
		uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 0) >> 2);
		// Caps the result at 1073741823 (2^30 - 1), the maximum that qgl and qgm also report. For
		// capacity 800000000 the half is 400000000 and 1073741823 - 400000000 = 673741823, which
		// is less than 800000000, so the maximum is returned.
		if (capacity > 1073741823u - (capacity >> 1))
		{
			return 1073741823u;
		}
		uint geometric = (capacity >> 1) + capacity;
		uint newCapacity;
		if (geometric >= _Newsize)
		{
			newCapacity = geometric;
		}
		else
		{
			newCapacity = _Newsize;
		}
		return newCapacity;
	}

	/// <summary>
	/// Capacity in slots is (end - first) / 4.
	/// </summary>
	internal static unsafe uint qgk(std.SketchPtrVector* self)
	{
		return (uint)(*(int*)((nint)self + 8) - *(int*)((nint)self + 0) >> 2);
	}

	internal static unsafe uint qgl(std.SketchPtrVector* self)
	{
		return 1073741823u;
	}

	internal static unsafe std.SketchPtrAllocator* alna(std.SketchPtrVector* self)
	{
		return (std.SketchPtrAllocator*)self;
	}

	internal static unsafe std.SketchPtrAllocator* alnb(std.SketchPtrVectorStorage* self)
	{
		return (std.SketchPtrAllocator*)self;
	}

	internal static unsafe uint qgm(std.SketchPtrAllocator* allocator)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Empty node pointer: object and control block both null. qgd does the same for the shared
	/// form.
	/// </summary>
	internal static unsafe std.NodePtrBase* qgn(std.NodePtrBase* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.NodeSharedPtr* qgd(std.NodeSharedPtr* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe Sketch** qgs(Sketch** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Writes the source pointer into _Location and returns _Location.
	/// </summary>
	internal static unsafe Sketch** qgt(Sketch** _Location, Sketch** source)
	{
		*(int*)((nint)_Location + 0) = *(int*)((nint)source + 0);
		return _Location;
	}

	/// <summary>
	/// As with qai, returns true only when the two type ints differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool qgw(std.SketchEventTypeHash* self, SketchEventType* _Keyval1, SketchEventType* _Keyval2)
	{
		sbyte result;
		if (*(int*)_Keyval1 == *(int*)_Keyval2)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static unsafe std.SketchEventKeyRef* qgx(std.SketchEventKeyRef* self, SketchEventType* _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal static unsafe std.SketchEventKeyTuple* qgy(std.SketchEventKeyTuple* _Val)
	{
		return _Val;
	}

	internal static unsafe std.SketchEventKeyRef* qgz(std.SketchEventKeyRef* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.EventListNode** qhb(std.EventListNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.EventListNode** qhc(std.EventListNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.Function* qhe(std.Function* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CallbackList.Node* qhg(CallbackList.Node* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Sets the object pointer and control block directly. Neither previous word is read.
	/// </summary>
	internal static unsafe void qhh(std.NodeSharedPtr* self, CallbackList.Node* _Px, std._Ref_count_base* _Rx)
	{
		*(int*)self = (int)_Px;
		*(int*)((nint)self + 4) = (int)_Rx;
	}

	/// <summary>
	/// Exchange for node pointers: the new value is stored and the old one returned.
	/// </summary>
	internal static unsafe std.EventListNode* qhi(std.EventListNode** _Val, void** _New_val)
	{
		int old = *(int*)((nint)_Val + 0);
		*(int*)((nint)_Val + 0) = *(int*)((nint)_New_val + 0);
		return (std.EventListNode*)old;
	}

	internal static unsafe void qhk(std.EventListNode** _Obj, std.EventListNode** source)
	{
		*(int*)((nint)_Obj + 0) = *(int*)((nint)source + 0);
	}

	/// <summary>
	/// Same release as pxm: the guard's start is set to its current position, which is returned as
	/// a Sketch slot.
	/// </summary>
	internal static unsafe Sketch** qhp(std.SketchPtrBackout* self)
	{
		*(int*)self = *(int*)((nint)self + 4);
		return (Sketch**)(*(int*)((nint)self + 4));
	}

	internal static unsafe void qhq(std.SketchPtrBackout* self)
	{
	}

	/// <summary>
	/// Begins with start and current both at _Dest and keeps the allocator at offset 8.
	/// </summary>
	internal static unsafe std.SketchPtrBackout* qhr(std.SketchPtrBackout* self, Sketch** _Dest, std.SketchPtrAllocator* _Al_)
	{
		*(int*)self = (int)_Dest;
		*(int*)((nint)self + 4) = (int)_Dest;
		*(int*)((nint)self + 8) = (int)_Al_;
		return self;
	}

	/// <summary>
	/// A node still held at offset 4 is returned to kzo as 80 bytes. A node taken earlier by qft is
	/// skipped because its pointer was cleared.
	/// </summary>
	internal static unsafe void qhs(std.EventNodeHolder* self)
	{
		if (*(int*)((nint)self + 4) != 0)
		{
			kzo((void*)(*(int*)((nint)self + 4)), 80u);
		}
	}

	internal static unsafe void qht(std.EventNodeHolder* self)
	{
		*(int*)((nint)self + 4) = 0;
		void* node = @new(80u);
		*(int*)((nint)self + 4) = (int)node;
	}
}
