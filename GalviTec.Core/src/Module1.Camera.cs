/*
 * Raw-memory helpers for a camera layer. They cover vectors of 24-byte elements laid out as three
 * 4-byte pointers (first at offset 0, last at 4, end at 8), along with their growth rule,
 * allocation and backout guards. They also cover string views over strings that keep characters
 * inline or stored separately, camera and view fields read at fixed byte offsets, a
 * world-to-screen mapping, and two-word pointer pairs that are cleared, moved and destroyed. For
 * the vectors, capacity is (end - first) / 24 and is capped at 178956970. CalculateGrowth picks
 * the new size, BuyCapacity or AllocateStrings obtains the storage, and a backout guard builds
 * elements one at a time, advancing its end after each construction call returns.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reinterprets the container's own address as its allocator, so the allocator object is taken
	/// to sit at offset 0; the other GetAllocator and GetConstAllocator overloads below do the
	/// same.
	/// </summary>
	internal static unsafe std.chp* GetAllocator(std.chk* vector)
	{
		return (std.chp*)vector;
	}

	/// <summary>
	/// Passes the block's byte size, count * 24, to kzo; for example 10 elements release 240 bytes.
	/// </summary>
	internal static unsafe void Deallocate(std.chp* allocator, std.abl* pointer, uint count)
	{
		kzo(pointer, count * 24u);
	}

	/// <summary>
	/// Returns its argument unchanged, as does every Forward overload and the pass-throughs such as
	/// MoveEntry, UnfancyEntry and AddressOfEntryPointer; they only fix the pointer type the caller
	/// sees.
	/// </summary>
	internal static unsafe std.chp* Forward(std.chp* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// An iterator is a single pointer stored at offset 0, so unwrapping reads that word; Begin,
	/// End, InitIterator and SeekTo read or write the same word.
	/// </summary>
	internal static unsafe std.op* Unwrap(std.chj* iterator)
	{
		return *(std.op**)iterator;
	}

	internal static unsafe std.vg* CopyAllocator(std.vg* allocator, std.vg* source)
	{
		return allocator;
	}

	/// <summary>
	/// Reads the held handle from the holder's first four bytes and passes it to stj only when it
	/// is non-zero, so an empty holder releases nothing.
	/// </summary>
	internal static unsafe void ReleaseHeld(std.cia* holder)
	{
		int pointer = *(int*)holder;
		if (pointer != 0)
		{
			stj(pointer);
		}
	}

	/// <summary>
	/// Allocates room for newCapacity 24-byte entries and leaves the vector empty: first and last
	/// both point at the new block, and end points newCapacity * 24 bytes past it. For example, 4
	/// entries give end = buffer + 96. The previous three pointers are overwritten here and not
	/// freed.
	/// </summary>
	internal static unsafe void BuyCapacity(std.chl* vector, uint newCapacity)
	{
		// 178956970 is the largest count whose byte size fits in 32 bits (178956970 * 24 =
		// 4294967280); larger counts reach ssz before kob is called.
		if (newCapacity > 178956970u)
		{
			ssz();
		}
		std.op* buffer = kob((std.vg*)vector, newCapacity);
		*(std.op**)vector = buffer;
		*(std.op**)((byte*)vector + 4) = buffer;
		*(std.op**)((byte*)vector + 8) = (std.op*)((byte*)buffer + newCapacity * 24u);
	}

	/// <summary>
	/// Writes the last pointer (offset 4), one past the final constructed entry, into result; Begin
	/// writes the first pointer from offset 0 the same way.
	/// </summary>
	internal static unsafe std.chj* End(std.chl* vector, std.chj* result)
	{
		*(std.op**)result = *(std.op**)((byte*)vector + 4);
		return result;
	}

	internal static unsafe std.chj* InitIterator(std.chj* iterator, std.op* pointer, std._Container_base0* container)
	{
		*(std.op**)iterator = pointer;
		return iterator;
	}

	internal static unsafe std.chj* Begin(std.chl* vector, std.chj* result)
	{
		*(std.op**)result = *(std.op**)vector;
		return result;
	}

	internal static unsafe void VerifyRange(std.op** first, std.op** last)
	{
	}

	/// <summary>
	/// Walks 24-byte entries from first and stops at the first one whose 32-bit word at offset 16
	/// is zero, the same test IsEmpty applies. It returns last when no entry matches. For example,
	/// if the third entry is the first with zero there, the result is first + 48.
	/// </summary>
	internal static unsafe std.op* FindFirstEmpty(std.op* first, std.op* last, viz.lt.__l2.chb predicate)
	{
		std.op* current = first;
		while (current != last && *(int*)((byte*)current + 16) != 0)
		{
			current = (std.op*)((byte*)current + 24);
		}
		return current;
	}

	internal static unsafe void SeekWrapped(std.op** iterator, std.op** unwrapped)
	{
		*iterator = *unwrapped;
	}

	/// <summary>
	/// Copies value into place with alkd at the guard's current end (offset 4), then advances that
	/// end by one 24-byte element. The guarded range therefore only covers entries whose
	/// construction call has returned.
	/// </summary>
	internal static unsafe void EmplaceBack(std.cib* backout, std.abl* value)
	{
		std.abl** last = (std.abl**)((byte*)backout + 4);
		alkd(*last, value);
		*last = (std.abl*)((byte*)*last + 24);
	}

	internal static unsafe void ConstructInPlace(std.abl* target, std.abl* source)
	{
		alkd(target, source);
	}

	internal static unsafe std.abl* Forward(std.abl* pointer)
	{
		return pointer;
	}

	internal static unsafe void Construct(std.chp* allocator, std.abl* pointer, std.abl* source)
	{
		alkd(pointer, source);
	}

	internal static unsafe void CopyConstructInPlace(std.op* target, std.op* source)
	{
		aljp(target, source);
	}

	internal static unsafe std.op** Forward(std.op** argument)
	{
		return argument;
	}

	internal static unsafe std.op* GetUnwrapped(std.op** iterator)
	{
		return *iterator;
	}

	internal static unsafe std.op* Unwrap(std.op** iterator)
	{
		return *iterator;
	}

	internal static unsafe std.chu* Forward(std.chu* value)
	{
		return value;
	}

	/// <summary>
	/// Assigns each entry of [first, last) onto the matching destination entry, running kyu on the
	/// destination and then lav from the source. An entry that is its own destination is left
	/// untouched. It returns destination advanced by the number of entries walked; for example,
	/// three entries move it 72 bytes.
	/// </summary>
	internal static unsafe std.op* CopyEntries(std.op* first, std.op* last, std.op* destination)
	{
		while (first != last)
		{
			if (destination != first)
			{
				kyu(destination);
				lav(destination, first);
			}
			destination = (std.op*)((byte*)destination + 24);
			first = (std.op*)((byte*)first + 24);
		}
		return destination;
	}

	/// <summary>
	/// Sets the guard's start (offset 0) equal to its current end, so the range it covers becomes
	/// empty, and returns that end as one past the last built element.
	/// </summary>
	internal static unsafe std.abl* Release(std.cib* backout)
	{
		std.abl* last = *(std.abl**)((byte*)backout + 4);
		*(std.abl**)backout = last;
		return last;
	}

	/// <summary>
	/// A backout guard is three words: start at 0, current end at 4 and allocator at 8. Start and
	/// end both begin at destination, so a fresh guard covers nothing until EmplaceBack advances
	/// its end.
	/// </summary>
	internal static unsafe std.cib* InitBackout(std.cib* backout, std.abl* destination, std.chp* allocator)
	{
		*(std.abl**)backout = destination;
		*(std.abl**)((byte*)backout + 4) = destination;
		*(std.chp**)((byte*)backout + 8) = allocator;
		return backout;
	}

	internal static unsafe std.chp* GetAllocator(std.chq* vectorData)
	{
		return (std.chp*)vectorData;
	}

	internal static unsafe void OrphanRange(std.chk* vector, std.abl* first, std.abl* last)
	{
	}

	/// <summary>
	/// Capacity is (end - first) / 24, and growth is 1.5 times that capacity, or newSize if larger.
	/// The cap test compares capacity with max - capacity / 2, so the addition below cannot pass
	/// the maximum. Examples: capacity 10 with newSize 11 gives 15, capacity 10 with newSize 20
	/// gives 20, and capacity 0 with newSize 1 gives 1.
	/// </summary>
	internal static unsafe uint CalculateGrowth(std.chk* vector, uint newSize)
	{
		uint capacity = (uint)((*(byte**)((byte*)vector + 8) - *(byte**)vector) / 24);
		if (capacity > 178956970u - (capacity >> 1))
		{
			return 178956970u;
		}
		uint geometric = (capacity >> 1) + capacity;
		return geometric >= newSize ? geometric : newSize;
	}

	internal static unsafe std.abl* AllocateStrings(std.chp* allocator, uint count)
	{
		// Counts above 178956970 would make count * 24 exceed 32 bits, so they reach kwe before
		// the size is computed.
		if (count > 178956970u)
		{
			kwe();
		}
		uint bytes = count * 24u;
		void* memory;
		if (bytes == 0u)
		{
			memory = null;
		}
		else if (bytes >= 4096u)
		{
			memory = kvr(bytes);
		}
		else
		{
			memory = @new(bytes);
		}
		return (std.abl*)memory;
	}

	internal static unsafe void SeekTo(std.chf* iterator, std.op* pointer)
	{
		*(std.op**)iterator = pointer;
	}

	internal static unsafe std.chf* InitIterator(std.chf* iterator, std.op* pointer, std._Container_base0* container)
	{
		*(std.op**)iterator = pointer;
		return iterator;
	}

	/// <summary>
	/// Sets up the same empty layout as BuyCapacity but without the maximum-count check, so the
	/// caller must already know that newCapacity * 24 fits in 32 bits.
	/// </summary>
	internal static unsafe void BuyRawCapacity(std.chl* vector, uint newCapacity)
	{
		std.op* buffer = kob((std.vg*)vector, newCapacity);
		*(std.op**)vector = buffer;
		*(std.op**)((byte*)vector + 4) = buffer;
		*(std.op**)((byte*)vector + 8) = (std.op*)((byte*)buffer + newCapacity * 24u);
	}

	internal static unsafe std.abl* ConstructAt(std.abl* location, std.abl* source)
	{
		return alkd(location, source);
	}

	internal static unsafe std.op** MoveEntryPointer(std.op** argument)
	{
		return argument;
	}

	/// <summary>
	/// Move-constructs via koj at the guard's current end, then advances that end by 24 bytes;
	/// CopyEmplaceBack does the same with aljp.
	/// </summary>
	internal static unsafe void MoveEmplaceBack(std.cic* backout, std.op* value)
	{
		std.op** last = (std.op**)((byte*)backout + 4);
		koj(*last, value);
		*last = (std.op*)((byte*)*last + 24);
	}

	internal static unsafe std.op* UnfancyEntry(std.op* pointer)
	{
		return pointer;
	}

	internal static unsafe void MoveConstruct(std.vg* allocator, std.op* pointer, std.op* source)
	{
		koj(pointer, source);
	}

	internal static unsafe std.op* MoveConstructAt(std.op* location, std.op* source)
	{
		return koj(location, source);
	}

	/// <summary>
	/// Copies the single pointer-sized word that makes up the reference, so target and source then
	/// refer to the same object.
	/// </summary>
	[SpecialName]
	internal static unsafe nlohmann.json_abi_v3_11_3.cie* AssignJsonReference(nlohmann.json_abi_v3_11_3.cie* target, nlohmann.json_abi_v3_11_3.cie* source)
	{
		*(void**)target = *(void**)source;
		return target;
	}

	[SpecialName]
	internal static unsafe nlohmann.json_abi_v3_11_3.gs.__l2.cif* AssignClosure(nlohmann.json_abi_v3_11_3.gs.__l2.cif* target, nlohmann.json_abi_v3_11_3.gs.__l2.cif* source)
	{
		*(void**)target = *(void**)source;
		return target;
	}

	/// <summary>
	/// Placement form: returns where unchanged, so the object is built in storage the caller
	/// supplies.
	/// </summary>
	internal static unsafe void* @new(uint size, void* where, fy.__clr_placement_new_t tag)
	{
		return where;
	}

	internal static unsafe std.op* ForwardEntry(std.op* argument)
	{
		return argument;
	}

	/// <summary>
	/// Applies the same growth rule as the overload above to the entry vector. For example,
	/// capacity 178956970 passes the cap test (it exceeds 178956970 - 89478485) and yields
	/// 178956970 whatever newSize is.
	/// </summary>
	internal static unsafe uint CalculateGrowth(std.chl* vector, uint newSize)
	{
		uint capacity = (uint)((*(byte**)((byte*)vector + 8) - *(byte**)vector) / 24);
		if (capacity > 178956970u - (capacity >> 1))
		{
			return 178956970u;
		}
		uint geometric = (capacity >> 1) + capacity;
		return geometric >= newSize ? geometric : newSize;
	}

	internal static unsafe void OrphanRange(std.chl* vector, std.op* first, std.op* last)
	{
	}

	internal static unsafe std.op* MoveEntry(std.op* value)
	{
		return value;
	}

	internal static unsafe void VerifyRange(std.zx* left, std.zx* right)
	{
	}

	/// <summary>
	/// Self-assignment returns target at once; otherwise kyu runs on target before lav copies from
	/// source, the same two steps CopyEntries applies to each entry.
	/// </summary>
	internal static unsafe std.op* AssignEntry(std.op* target, std.op* source)
	{
		if (target == source)
		{
			return target;
		}
		kyu(target);
		lav(target, source);
		return target;
	}

	internal static unsafe std.vg* Forward(std.vg* argument)
	{
		return argument;
	}

	internal static unsafe std.op** AddressOfEntryPointer(std.op** argument)
	{
		return argument;
	}

	/// <summary>
	/// Zeroes the three words (first, last, end) so the vector starts with no storage; Capacity
	/// then reads 0.
	/// </summary>
	internal static unsafe std.chu* InitVectorData(std.chu* vectorData)
	{
		int* words = (int*)vectorData;
		words[0] = 0;
		words[1] = 0;
		words[2] = 0;
		return vectorData;
	}

	internal static unsafe std.op* Dereference(std.op** iterator)
	{
		return *iterator;
	}

	/// <summary>
	/// Entry-vector counterpart of the string backout guard: start and end both at destination,
	/// allocator at offset 8.
	/// </summary>
	internal static unsafe std.cic* InitBackout(std.cic* backout, std.op* destination, std.vg* allocator)
	{
		*(std.op**)backout = destination;
		*(std.op**)((byte*)backout + 4) = destination;
		*(std.vg**)((byte*)backout + 8) = allocator;
		return backout;
	}

	internal static unsafe std.op* CopyConstructAt(std.op* location, std.op* source)
	{
		return aljp(location, source);
	}

	internal static unsafe void CopyConstruct(std.vg* allocator, std.op* pointer, std.op* source)
	{
		aljp(pointer, source);
	}

	internal static unsafe void CopyEmplaceBack(std.cic* backout, std.op* value)
	{
		std.op** last = (std.op**)((byte*)backout + 4);
		aljp(*last, value);
		*last = (std.op*)((byte*)*last + 24);
	}

	/// <summary>
	/// Empties the guard by moving start up to the current end and returns that end, one past the
	/// last constructed entry.
	/// </summary>
	internal static unsafe std.op* Release(std.cic* backout)
	{
		std.op* last = *(std.op**)((byte*)backout + 4);
		*(std.op**)backout = last;
		return last;
	}

	/// <summary>
	/// Reads the requested count through the pointer and passes it to kob; no maximum-count check
	/// happens on this path.
	/// </summary>
	internal static unsafe std.op* AllocateEntries(std.vg* allocator, uint* count)
	{
		return kob(allocator, *count);
	}

	internal static unsafe std.op* ForwardConstEntry(std.op* argument)
	{
		return argument;
	}

	internal static unsafe std.op* ForwardEntryValue(std.op* argument)
	{
		return argument;
	}

	/// <summary>
	/// The maximum entry count is the largest n for which n * 24 stays below 2^32.
	/// </summary>
	internal static unsafe uint MaxSize(std.vg* allocator)
	{
		return 178956970u;
	}

	internal static unsafe std.vg* GetAllocator(std.chr* vectorData)
	{
		return (std.vg*)vectorData;
	}

	internal static unsafe std.vg* GetAllocator(std.chl* vector)
	{
		return (std.vg*)vector;
	}

	internal static unsafe uint MaxSize(std.chl* vector)
	{
		return 178956970u;
	}

	/// <summary>
	/// Returns (end - first) / 24 from the words at offsets 8 and 0; a 240-byte block gives 10
	/// entries.
	/// </summary>
	internal static unsafe uint Capacity(std.chl* vector)
	{
		return (uint)((*(byte**)((byte*)vector + 8) - *(byte**)vector) / 24);
	}

	/// <summary>
	/// An entry counts as empty when its 32-bit word at offset 16 is zero, matching the stop test
	/// in FindFirstEmpty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmpty(std.op* entry)
	{
		return *(int*)((byte*)entry + 16) == 0;
	}

	internal static unsafe std.vg* GetConstAllocator(std.chr* vectorData)
	{
		return (std.vg*)vectorData;
	}

	internal static unsafe std.vg* GetConstAllocator(std.chl* vector)
	{
		return (std.vg*)vector;
	}

	internal static unsafe std.op* UnfancyConstEntry(std.op* pointer)
	{
		return pointer;
	}

	/// <summary>
	/// A string view is a character pointer at offset 0 and a 32-bit count at offset 4.
	/// </summary>
	internal static unsafe std.mw* InitStringView(std.mw* view, char* text, uint count)
	{
		*(char**)view = text;
		*(uint*)((byte*)view + 4) = count;
		return view;
	}

	/// <summary>
	/// The string keeps its length at offset 16 and its capacity at offset 20. With capacity 7 or
	/// less, the characters sit inline from offset 0. Above 7, the first word holds a pointer to
	/// the characters, and that pointer is read instead. The view receives whichever data pointer
	/// applies plus the length.
	/// </summary>
	internal static unsafe std.mw* ToStringView(std.abl* text, std.mw* view)
	{
		char* data = (char*)text;
		if (*(uint*)((byte*)text + 20) > 7u)
		{
			data = *(char**)text;
		}
		*(char**)view = data;
		*(int*)((byte*)view + 4) = *(int*)((byte*)text + 16);
		return view;
	}

	/// <summary>
	/// The camera's first word points at its view. The other accessors read fixed offsets: orbit
	/// mode at 16, projection type at 20 and a double at 80.
	/// </summary>
	internal static unsafe viz.View* GetView(viz.Camera* camera)
	{
		return *(viz.View**)camera;
	}

	internal static unsafe viz.CameraOrbitMode GetOrbitMode(viz.Camera* camera)
	{
		return (viz.CameraOrbitMode)(*(int*)((byte*)camera + 16));
	}

	internal static unsafe viz.CameraProjectionType GetProjectionType(viz.Camera* camera)
	{
		return (viz.CameraProjectionType)(*(int*)((byte*)camera + 20));
	}

	internal static unsafe double GetCameraValue(viz.Camera* camera)
	{
		return *(double*)((byte*)camera + 80);
	}

	/// <summary>
	/// The flags occupy single bytes at offsets 1652 to 1656: enabled first, then IsLocked1 through
	/// IsLocked4. Any non-zero byte reads as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEnabled(viz.Camera* camera)
	{
		return *((byte*)camera + 1652) != 0;
	}

	internal static unsafe void SetEnabled(viz.Camera* camera, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
	{
		*(bool*)((byte*)camera + 1652) = isEnabled;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocked1(viz.Camera* camera)
	{
		return *((byte*)camera + 1653) != 0;
	}

	internal static unsafe void SetLocked1(viz.Camera* camera, [MarshalAs(UnmanagedType.U1)] bool isLocked)
	{
		*(bool*)((byte*)camera + 1653) = isLocked;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocked2(viz.Camera* camera)
	{
		return *((byte*)camera + 1654) != 0;
	}

	internal static unsafe void SetLocked2(viz.Camera* camera, [MarshalAs(UnmanagedType.U1)] bool isLocked)
	{
		*(bool*)((byte*)camera + 1654) = isLocked;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocked3(viz.Camera* camera)
	{
		return *((byte*)camera + 1655) != 0;
	}

	internal static unsafe void SetLocked3(viz.Camera* camera, [MarshalAs(UnmanagedType.U1)] bool isLocked)
	{
		*(bool*)((byte*)camera + 1655) = isLocked;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLocked4(viz.Camera* camera)
	{
		return *((byte*)camera + 1656) != 0;
	}

	internal static unsafe void SetLocked4(viz.Camera* camera, [MarshalAs(UnmanagedType.U1)] bool isLocked)
	{
		*(bool*)((byte*)camera + 1656) = isLocked;
	}

	[SpecialName]
	internal static unsafe viz.kz.__l2.ciy* AssignClosure(viz.kz.__l2.ciy* target, viz.kz.__l2.ciy* source)
	{
		return target;
	}

	[SpecialName]
	internal static unsafe viz.la.__l2.cjd* AssignClosure(viz.la.__l2.cjd* target, viz.la.__l2.cjd* source)
	{
		return target;
	}

	/// <summary>
	/// The view stores its core and snapshot pointers at offsets 80 and 544.
	/// </summary>
	internal static unsafe viz.Core* GetCore(viz.View* view)
	{
		return *(viz.Core**)((byte*)view + 80);
	}

	internal static unsafe viz.Snapshot* GetSnapshot(viz.View* view)
	{
		return *(viz.Snapshot**)((byte*)view + 544);
	}

	/// <summary>
	/// lqu fills result from worldPosition using data at camera offset 624. The first two floats
	/// are then mapped from the -1..1 range to pixels, with x growing rightward and y flipped so
	/// that +1 lands on the top row. Width and height are ints read from offsets 8 and 12.
	/// </summary>
	internal static unsafe viz.qn* WorldToScreen(viz.Camera* camera, viz.qn* result, viz.qn* worldPosition)
	{
		lqu(result, (viz.bzm*)((byte*)camera + 624), worldPosition);
		float* screen = (float*)result;
		float width = *(int*)((byte*)camera + 8);
		float height = *(int*)((byte*)camera + 12);
		// With width 800, x = 0 becomes 400, x = -1 becomes 0 and x = 1 becomes 800.
		screen[0] = (float)(width * (screen[0] + 1d) * 0.5);
		// With height 600, y = 0.5 becomes (1 - 0.75) * 600 = 150, and y = -1 becomes 600.
		screen[1] = (float)((1d - (screen[1] + 1d) * 0.5) * height);
		return result;
	}

	/// <summary>
	/// Each DestroySharedPointer overload casts its pointer to the matching base type and hands it
	/// to one tc-prefixed helper, one helper per overload.
	/// </summary>
	internal static unsafe void DestroySharedPointer(std.clb* pointer)
	{
		tci((std.clx*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.cla* pointer)
	{
		tcj((std.clw*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckz* pointer)
	{
		tck((std.clv*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.cky* pointer)
	{
		tcl((std.clu*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckx* pointer)
	{
		tcm((std.clt*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckw* pointer)
	{
		tcn((std.cls*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckv* pointer)
	{
		tco((std.clr*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.cku* pointer)
	{
		tcp((std.clq*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckt* pointer)
	{
		tcq((std.clp*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.cks* pointer)
	{
		tcr((std.clo*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckr* pointer)
	{
		tcs((std.cln*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckq* pointer)
	{
		tct((std.clm*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckp* pointer)
	{
		tcu((std.cll*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.cko* pointer)
	{
		tcv((std.clk*)pointer);
	}

	internal static unsafe void DestroySharedPointer(std.ckn* pointer)
	{
		tcw((std.clj*)pointer);
	}

	/// <summary>
	/// Compares lra(vector) with tolerance after widening both to double; the test is strict, so a
	/// result equal to tolerance does not count as nearly zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNearlyZero(viz.qn* vector, float tolerance)
	{
		return (double)lra(vector) < (double)tolerance;
	}

	/// <summary>
	/// The float-to-int casts truncate toward zero, so (2.7, -2.7) becomes (2, -2).
	/// </summary>
	internal static unsafe viz.aaq* ToIntPoint(viz.abe* point, viz.aaq* result)
	{
		float* source = (float*)point;
		int* target = (int*)result;
		target[0] = (int)source[0];
		target[1] = (int)source[1];
		return result;
	}

	internal static unsafe viz.aaq* InitIntPoint(viz.aaq* point, int x, int y)
	{
		int* target = (int*)point;
		target[0] = x;
		target[1] = y;
		return point;
	}

	/// <summary>
	/// A pointer pair is two 32-bit words; clearing both gives the empty state that every
	/// InitSharedPointer and InitPointerBase overload sets.
	/// </summary>
	private static unsafe void ClearPointerPair(void* pair)
	{
		int* words = (int*)pair;
		words[0] = 0;
		words[1] = 0;
	}

	/// <summary>
	/// Copies both words to target and then zeroes source, so only target holds the pair
	/// afterwards. If target and source are the same address, the final zeroing leaves that pair
	/// cleared.
	/// </summary>
	private static unsafe void MovePointerPair(void* target, void* source)
	{
		int* targetWords = (int*)target;
		int* sourceWords = (int*)source;
		targetWords[0] = sourceWords[0];
		targetWords[1] = sourceWords[1];
		sourceWords[0] = 0;
		sourceWords[1] = 0;
	}

	internal static unsafe std.ckn* InitSharedPointer(std.ckn* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clj* InitPointerBase(std.clj* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cko* InitSharedPointer(std.cko* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clk* InitPointerBase(std.clk* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckp* InitSharedPointer(std.ckp* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cll* InitPointerBase(std.cll* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckq* InitSharedPointer(std.ckq* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clm* InitPointerBase(std.clm* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckr* InitSharedPointer(std.ckr* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cln* InitPointerBase(std.cln* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cks* InitSharedPointer(std.cks* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clo* InitPointerBase(std.clo* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckt* InitSharedPointer(std.ckt* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clp* InitPointerBase(std.clp* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cku* InitSharedPointer(std.cku* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clq* InitPointerBase(std.clq* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckv* InitSharedPointer(std.ckv* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clr* InitPointerBase(std.clr* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckw* InitSharedPointer(std.ckw* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cls* InitPointerBase(std.cls* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckx* InitSharedPointer(std.ckx* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clt* InitPointerBase(std.clt* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cky* InitSharedPointer(std.cky* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clu* InitPointerBase(std.clu* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.ckz* InitSharedPointer(std.ckz* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clv* InitPointerBase(std.clv* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.cla* InitSharedPointer(std.cla* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clw* InitPointerBase(std.clw* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clb* InitSharedPointer(std.clb* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe std.clx* InitPointerBase(std.clx* pointer)
	{
		ClearPointerPair(pointer);
		return pointer;
	}

	internal static unsafe viz.Core** Forward(viz.Core** argument)
	{
		return argument;
	}

	internal static unsafe viz.View** Forward(viz.View** argument)
	{
		return argument;
	}

	internal static unsafe viz.CameraFovCommand* Forward(viz.CameraFovCommand* value)
	{
		return value;
	}

	internal static unsafe std.chrono.rl* Forward(std.chrono.rl* argument)
	{
		return argument;
	}

	internal static unsafe viz.Snapshot** Forward(viz.Snapshot** argument)
	{
		return argument;
	}

	internal static unsafe viz.CameraState* Forward(viz.CameraState* argument)
	{
		return argument;
	}

	internal static unsafe viz.CameraStateCommand* Forward(viz.CameraStateCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraDirection* Forward(viz.CameraDirection* argument)
	{
		return argument;
	}

	internal static unsafe viz.CameraResetPoseCommand* Forward(viz.CameraResetPoseCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraEyePositionCommand* Forward(viz.CameraEyePositionCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraDirectionCommand* Forward(viz.CameraDirectionCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraPivotPositionCommand* Forward(viz.CameraPivotPositionCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraOrbitCommand* Forward(viz.CameraOrbitCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraRotateCommand* Forward(viz.CameraRotateCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraFitCommand* Forward(viz.CameraFitCommand* value)
	{
		return value;
	}

	internal static unsafe std.ahp* Forward(std.ahp* argument)
	{
		return argument;
	}

	internal static unsafe viz.CameraFitToNodesCommand* Forward(viz.CameraFitToNodesCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraFitToBoundsCommand* Forward(viz.CameraFitToBoundsCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraTranslateToNodesCommand* Forward(viz.CameraTranslateToNodesCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraTranslateToPivotPositionCommand* Forward(viz.CameraTranslateToPivotPositionCommand* value)
	{
		return value;
	}

	internal static unsafe viz.CameraZoomToRegionMode* Forward(viz.CameraZoomToRegionMode* argument)
	{
		return argument;
	}

	internal static unsafe viz.CameraZoomToRegionInteractivelyCommand* Forward(viz.CameraZoomToRegionInteractivelyCommand* value)
	{
		return value;
	}

	internal static unsafe viz.blj* Forward(viz.blj* argument)
	{
		return argument;
	}

	internal static unsafe viz.CameraZoomToRegionCommand* Forward(viz.CameraZoomToRegionCommand* value)
	{
		return value;
	}

	/// <summary>
	/// Every MoveSharedPointer overload delegates to MovePointerPair and returns target, leaving
	/// the source in the cleared state that InitSharedPointer also produces.
	/// </summary>
	internal static unsafe std.clb* MoveSharedPointer(std.clb* target, std.clb* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.cla* MoveSharedPointer(std.cla* target, std.cla* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckz* MoveSharedPointer(std.ckz* target, std.ckz* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.cky* MoveSharedPointer(std.cky* target, std.cky* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckx* MoveSharedPointer(std.ckx* target, std.ckx* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckw* MoveSharedPointer(std.ckw* target, std.ckw* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckv* MoveSharedPointer(std.ckv* target, std.ckv* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.cku* MoveSharedPointer(std.cku* target, std.cku* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckt* MoveSharedPointer(std.ckt* target, std.ckt* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.cks* MoveSharedPointer(std.cks* target, std.cks* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckr* MoveSharedPointer(std.ckr* target, std.ckr* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckq* MoveSharedPointer(std.ckq* target, std.ckq* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckp* MoveSharedPointer(std.ckp* target, std.ckp* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.cko* MoveSharedPointer(std.cko* target, std.cko* source)
	{
		MovePointerPair(target, source);
		return target;
	}

	internal static unsafe std.ckn* MoveSharedPointer(std.ckn* target, std.ckn* source)
	{
		MovePointerPair(target, source);
		return target;
	}
}
