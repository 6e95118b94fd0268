/*
 * Low-level helpers that read and write native container, smart-pointer and hash-map records
 * through fixed byte offsets, storing addresses as 32-bit ints. Three-word records keep first,
 * last and end-of-storage addresses at offsets 0, 4 and 8, and two-word records pair an object
 * pointer with a reference-count block; the move helpers copy both words and then zero the source,
 * so only one record holds them. A hash map keyed by LicenseEventType hashes the key's four bytes
 * with 32-bit FNV-1a, masks the hash with the word at offset 24 to pick a bucket, and compares the
 * float load limit at offset 0 before growing. Its 80-byte nodes sit in a doubly linked list, and
 * each 8-byte bucket entry holds the bucket's first and last node. The dispatcher helpers turn a
 * stored managed reference into a SynchronizationContext or ISynchronizeInvoke and pass it on to
 * ajtu.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using std;
using std.filesystem;
using GalviTec;
using viz;

internal partial class Module1
{

	internal static unsafe vd* tms(vd* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Adds _Pos as a byte offset to the base address held in self's first word, so it indexes
	/// bytes, not larger elements; a base of 0x1000 with _Pos 3 gives 0x1003.
	/// </summary>
	internal static unsafe byte* tmt(vd* self, uint _Pos)
	{
		return (byte*)((void*)(_Pos + (uint)(*(int*)((void*)self))));
	}

	/// <summary>
	/// The three words are zeroed before tmv runs, so tmv starts from an empty record with no
	/// first, last or end address.
	/// </summary>
	internal static unsafe vd* kqk(std.vd* self, uint _Count, std.yn* _Al)
	{
		*(int*)((void*)self) = 0;
		*(int*)((void*)((long)self + 4L)) = 0;
		*(int*)((void*)((long)self + 8L)) = 0;
		tmv(self, _Count);
		return self;
	}

	internal static unsafe std.yo* tmu(std.yo* self, std._One_then_variadic_args_t tag, std.yn* _Val1)
	{
		*(int*)((void*)self) = 0;
		*(int*)((void*)((long)self + 4L)) = 0;
		*(int*)((void*)((long)self + 8L)) = 0;
		return self;
	}

	internal static unsafe std.yn* tmw(std.yn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the start address held in the first word. This is the same address that the
	/// first-word reads elsewhere in this file treat as the beginning of storage.
	/// </summary>
	internal static unsafe byte* tnc(vd* self)
	{
		return (byte*)(*(int*)((void*)self));
	}

	internal static unsafe std.yn* tnd(std.yn* self)
	{
		return self;
	}

	internal static unsafe std.yo* tne(std.yo* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)((void*)self) = 0;
		*(int*)((void*)((long)self + 4L)) = 0;
		*(int*)((void*)((long)self + 8L)) = 0;
		return self;
	}

	internal static unsafe vd* kqk(std.vd* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((void*)((long)self + 4L)) = 0;
		*(int*)((void*)((long)self + 8L)) = 0;
		return self;
	}

	internal static unsafe byte* tnf(byte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe byte* aloi(std.vd* self)
	{
		return (byte*)(*(int*)((void*)self));
	}

	/// <summary>
	/// Reads the int at offset 92 and casts it to AuthenticatedResults without a range check, so
	/// any stored value passes through unchanged.
	/// </summary>
	internal static unsafe ShLicense.AuthenticatedResults tng(LicenseAuthenticator* self)
	{
		return (ShLicense.AuthenticatedResults)(*(int*)((long)self + 92L));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tnh(OpenGL* self)
	{
		return *(sbyte*)((long)self + 76L) != 0;
	}

	/// <summary>
	/// Adds one to the counter at offset 736. In the default unchecked context, int.MaxValue wraps
	/// to int.MinValue.
	/// </summary>
	internal static unsafe void tni(viz.SceneTree* self)
	{
		*(int*)((long)self + 736L) = *(int*)((long)self + 736L) + 1;
	}

	internal static unsafe void tnj(std.cqf* self)
	{
		tpv((std.crc*)((void*)self));
	}

	internal static unsafe void tnl(std.cqh* self)
	{
		tpq((std.cqz*)((void*)self));
	}

	/// <summary>
	/// Moves the pair from _Right into self: the object and count-block words are copied, then
	/// _Right is zeroed, so the pair ends up held by self alone.
	/// </summary>
	internal static unsafe std.cqe* tno(std.cqe* self, std.cqn* _Right)
	{
		*(int*)((long)self + 4L) = 0;
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
		return self;
	}

	/// <summary>
	/// Stores the range start and an element count taken from the byte span divided by 24, the same
	/// stride toi uses. A start of 0x1000 and an end of 0x1048 give 72 / 24 = 3 elements.
	/// </summary>
	internal static unsafe std.cps* tnq(std.cps* self, std.chk* _Range)
	{
		*(int*)((void*)self) = *(int*)((void*)_Range);
		*(int*)((long)self + 4L) = (int)(*(int*)((long)_Range + 4L) - *(int*)((void*)_Range)) / 24;
		return self;
	}

	internal static unsafe Image* tnr(Image* _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tnu(std.cqo* self, std.cqo* _Right)
	{
		return *(int*)((void*)self) == *(int*)((void*)_Right);
	}

	/// <summary>
	/// Moves forward by 4 bytes, one Entity pointer slot. Used with tnw to dereference and tnu to
	/// compare, this walks an array of Entity pointers.
	/// </summary>
	internal static unsafe std.cqo* tnv(std.cqo* self)
	{
		*(int*)((void*)self) = *(int*)((void*)self) + 4;
		return self;
	}

	internal static unsafe viz.Entity** tnw(std.cqo* self)
	{
		return (viz.Entity**)(*(int*)((void*)self));
	}

	internal static unsafe void tnx(std.cqn* self)
	{
		tpp((std.crm*)((void*)self));
	}

	internal static unsafe void tny(std.cqz* self)
	{
		tpq(self);
	}

	internal static unsafe void tob(std.crc* self)
	{
		tpv(self);
	}

	/// <summary>
	/// Copies the last-element address at offset 4 into result, giving the end iterator. tog gives
	/// the begin iterator from offset 0.
	/// </summary>
	internal static unsafe std.crf* toe(std.cre* self, std.crf* result)
	{
		*(int*)((void*)result) = *(int*)((long)self + 4L);
		return result;
	}

	/// <summary>
	/// Only the raw pointer is stored in the iterator's single word.
	/// </summary>
	internal static unsafe std.crf* tof(std.crf* self, viz.Entity** _Ptr, std._Container_base0* _Container)
	{
		*(int*)((void*)self) = (int)_Ptr;
		return self;
	}

	internal static unsafe std.crf* tog(std.cre* self, std.crf* result)
	{
		*(int*)((void*)result) = *(int*)((void*)self);
		return result;
	}

	/// <summary>
	/// Does nothing when the first word is zero. Otherwise it frees the block through kzo, with a
	/// byte size of end-of-storage minus first rounded down to whole 4-byte slots: a first of
	/// 0x2000 and an end of 0x2010 free 16 bytes. It then zeroes all three words, so a second call
	/// finds nothing to free.
	/// </summary>
	internal static unsafe void toh(std.cre* self)
	{
		if (*(int*)((void*)self) != 0)
		{
			kzo((void*)(*(int*)((void*)self)), (uint)(*(int*)((long)self + 8L) - *(int*)((void*)self) >> 2 << 2));
			*(int*)((void*)self) = 0;
			*(int*)((long)self + 4L) = 0;
			*(int*)((long)self + 8L) = 0;
		}
	}

	/// <summary>
	/// Addresses element _Pos at a 24-byte stride from the first word, so _Pos 2 lands at base +
	/// 48. There is no bounds check against the end at offset 4.
	/// </summary>
	internal static unsafe path* toi(std.crg* self, uint _Pos)
	{
		return (path*)((void*)(*(int*)((void*)self) + _Pos * 24));
	}

	/// <summary>
	/// Returns the end address at offset 4. tok returns the start address at offset 0.
	/// </summary>
	internal static unsafe path* toj(std.crg* self)
	{
		return (path*)(*(int*)((long)self + 4L));
	}

	internal static unsafe path* tok(std.crg* self)
	{
		return (path*)(*(int*)((void*)self));
	}

	internal static unsafe std.cqe* tol(std.cqe* self, void* unused)
	{
		*(int*)((void*)self) = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	/// <summary>
	/// Writes the fixed value 5 into result; self is not read.
	/// </summary>
	internal static unsafe crh* tom(crh* self, crh* result)
	{
		*(int*)((void*)result) = 5;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool too(crh* self, crh* other)
	{
		return *(int*)((void*)self) != *(int*)((void*)other);
	}

	/// <summary>
	/// Returns the stored int as FileEventType, with no range check.
	/// </summary>
	internal static unsafe FileEventType top(crh* self)
	{
		return (FileEventType)(*(int*)((void*)self));
	}

	internal static unsafe crh* tor(crh* self)
	{
		*(uint*)((void*)self) = 0u;
		return self;
	}

	internal static unsafe std.cqn* tos(std.cqn* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	internal static unsafe std.crm* tot(std.crm* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	internal static unsafe SynchronizationContext* tou(SynchronizationContext* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ManagedUIThreadDispatcher* tow(ManagedUIThreadDispatcher* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Fills both words directly, object pointer first and count block second. No reference count
	/// is changed here.
	/// </summary>
	internal static unsafe void tox(std.cqn* self, ManagedUIThreadDispatcher* _Px, std._Ref_count_base* _Rx)
	{
		*(int*)((void*)self) = (int)_Px;
		*(int*)((long)self + 4L) = (int)_Rx;
	}

	internal static unsafe std.cqn* toy(std.cqn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the pair into self and clears _Right, leaving _Right empty.
	/// </summary>
	internal static unsafe void toz(std.crt* self, std.crm* _Right)
	{
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
	}

	internal static unsafe ISynchronizeInvoke* tpa(ISynchronizeInvoke* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.csb* tph(std.csb* _Val)
	{
		return _Val;
	}

	internal static unsafe path* tpi(path* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void tpm(std.cqo* self, std.cqo* _Right)
	{
	}

	internal static unsafe std.cqo* tpn(std.cqo* self, viz.Entity** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)((void*)self) = (int)_Parg;
		return self;
	}

	/// <summary>
	/// Stores the data pointer and element count as two words, so a view over _Data covers _Size
	/// elements.
	/// </summary>
	internal static unsafe std.csc* tpo(std.csc* self, std.abl* _Data, uint _Size)
	{
		*(int*)((void*)self) = (int)_Data;
		*(int*)((long)self + 4L) = (int)_Size;
		return self;
	}

	/// <summary>
	/// Move assignment: self's count-block word is cleared first, then both words are taken from
	/// _Right, and _Right is zeroed.
	/// </summary>
	internal static unsafe std.cqn* tos(std.cqn* self, std.cqn* _Right)
	{
		*(int*)((long)self + 4L) = 0;
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
		return self;
	}

	/// <summary>
	/// Clears the pointer slot at offset 36, which trc sets, trd reads and tre and trf test.
	/// </summary>
	internal static unsafe std.cqz* tpr(std.cqz* self)
	{
		*(int*)((long)self + 36L) = 0;
		return self;
	}

	internal static unsafe std.crc* tpw(std.crc* self)
	{
		*(int*)((long)self + 36L) = 0;
		return self;
	}

	internal static unsafe void tpz(std.cre* self)
	{
		if (*(int*)((void*)self) != 0)
		{
			kzo((void*)(*(int*)((void*)self)), (uint)(*(int*)((long)self + 8L) - *(int*)((void*)self) >> 2 << 2));
			*(int*)((void*)self) = 0;
			*(int*)((long)self + 4L) = 0;
			*(int*)((long)self + 8L) = 0;
		}
	}

	internal static unsafe crh* tor(crh* self, FileEventType* value)
	{
		*(uint*)((void*)self) = *(uint*)((void*)value);
		return self;
	}

	[SpecialName]
	internal static unsafe std.crw* tqb(std.crw* self, std.crw* other)
	{
		return self;
	}

	/// <summary>
	/// Reads the managed reference stored at context and casts it to SynchronizationContext. A
	/// wrong runtime type throws InvalidCastException. The cast reference and the int value then go
	/// to ajtu for _Obj.
	/// </summary>
	internal static unsafe void tqd(ManagedUIThreadDispatcher* _Obj, SynchronizationContext* context, int* value)
	{
		ajtu(_Obj, (SynchronizationContext)(*(object*)((void*)context)), *(int*)((void*)value));
	}

	/// <summary>
	/// Same unwrapping as tqd, but casts to ISynchronizeInvoke and passes no int value.
	/// </summary>
	internal static unsafe void tqe(ManagedUIThreadDispatcher* _Obj, ISynchronizeInvoke* target)
	{
		ajtu(_Obj, (ISynchronizeInvoke)(*(object*)((void*)target)));
	}

	internal static unsafe void tqk(std.crm* self, std.crm* _Right)
	{
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
	}

	internal static unsafe eventpp.internal_.cqi.Node* tql(std.csr* self)
	{
		return (eventpp.internal_.cqi.Node*)(*(int*)((void*)self));
	}

	internal static unsafe void tqp(viz.Entity** _First, viz.Entity** _Last, std.csu* _Al)
	{
	}

	/// <summary>
	/// Frees the 8-byte object only when _Dealloc is true; with false, nothing happens.
	/// </summary>
	internal static unsafe void tqq(std.csq* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)self, 8u);
		}
	}

	/// <summary>
	/// Points 4 bytes into the object, just past its first word.
	/// </summary>
	internal static unsafe void* tqr(std.csq* self)
	{
		return (void*)((long)self + 4L);
	}

	/// <summary>
	/// Frees 8 bytes only when _Dealloc is true, the same as tqq.
	/// </summary>
	internal static unsafe void tqw(std.csp* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete((void*)self, 8u);
		}
	}

	/// <summary>
	/// Returns the address just past the first 4-byte word, the same as tqr.
	/// </summary>
	internal static unsafe void* tqx(std.csp* self)
	{
		return (void*)((long)self + 4L);
	}

	/// <summary>
	/// Stores _Ptr in the slot at offset 36, where trd, tre and trf read it.
	/// </summary>
	internal static unsafe void trc(std.cqz* self, std.csv* _Ptr)
	{
		*(int*)((long)self + 36L) = (int)_Ptr;
	}

	internal static unsafe std.csv* trd(std.cqz* self)
	{
		return (std.csv*)(*(int*)((long)self + 36L));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tre(std.cqz* self)
	{
		return *(int*)((long)self + 36L) == (int)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool trf(std.cqz* self)
	{
		return *(int*)((long)self + 36L) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool trg(std.csr* self)
	{
		return *(int*)((void*)self) != 0;
	}

	/// <summary>
	/// Hands the record to ttd as a csh; the cast relies on both types sharing the same first-word
	/// layout.
	/// </summary>
	internal static unsafe void tri(std.csr* self)
	{
		ttd((std.csh*)((void*)self));
	}

	internal static unsafe void trk(std.crc* self, std.csw* _Ptr)
	{
		*(int*)((long)self + 36L) = (int)_Ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool trl(std.crc* self)
	{
		return *(int*)((long)self + 36L) == (int)self;
	}

	internal static unsafe std.csu* trn(std.cre* self)
	{
		return (std.csu*)self;
	}

	/// <summary>
	/// Frees _Count pointer slots of 4 bytes each through kzo, so 5 slots release 20 bytes.
	/// </summary>
	internal static unsafe void tro(std.csu* self, viz.Entity** _Ptr, uint _Count)
	{
		kzo(_Ptr, _Count << 2);
	}

	internal static unsafe std.csw* trp(std.csw* self)
	{
		return self;
	}

	internal static unsafe std.csv* trq(std.csv* self)
	{
		return self;
	}

	/// <summary>
	/// Unwraps context as in tqd, passes it and the int value to ajtu, and returns ajtu's result
	/// instead of discarding it.
	/// </summary>
	internal static unsafe ManagedUIThreadDispatcher* trt(ManagedUIThreadDispatcher* _Location, SynchronizationContext* context, int* value)
	{
		return ajtu(_Location, (SynchronizationContext)(*(object*)((void*)context)), *(int*)((void*)value));
	}

	/// <summary>
	/// The ISynchronizeInvoke form of trt; it returns ajtu's result.
	/// </summary>
	internal static unsafe ManagedUIThreadDispatcher* tru(ManagedUIThreadDispatcher* _Location, ISynchronizeInvoke* target)
	{
		return ajtu(_Location, (ISynchronizeInvoke)(*(object*)((void*)target)));
	}

	internal static unsafe uint trv(std.ctg* self, LicenseEventType* _Keyval)
	{
		return ((((*(byte*)((void*)_Keyval) ^ 2166136261U) * 16777619U ^ *(byte*)((long)_Keyval + 1L)) * 16777619U ^ *(byte*)((long)_Keyval + 2L)) * 16777619U ^ *(byte*)((long)_Keyval + 3L)) * 16777619u;
	}

	internal static unsafe LicenseEventType* trx(LicenseEventType* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.cti* trz(std.cti* self, LicenseEventType* key)
	{
		*(int*)((void*)self) = (int)key;
		return self;
	}

	internal static unsafe LicenseEventType* tsb(std.ctm* _Val)
	{
		return (LicenseEventType*)((void*)_Val);
	}

	/// <summary>
	/// Builds the pair of a node pointer and a bool. The bool is one byte at offset 4.
	/// </summary>
	internal static unsafe std.cst* tsc(std.cst* self, std.ctn** _Val1, bool* _Val2)
	{
		*(int*)((void*)self) = *(int*)((void*)_Val1);
		*(sbyte*)((long)self + 4L) = *(sbyte*)((void*)_Val2);
		return self;
	}

	internal static unsafe std.cst* tsd(std.cst* self, std.ctn** _Val1, bool* _Val2)
	{
		*(int*)((void*)self) = *(int*)((void*)_Val1);
		*(sbyte*)((long)self + 4L) = *(sbyte*)((void*)_Val2);
		return self;
	}

	internal static unsafe std.cqf* tse(std.cqf* _Arg)
	{
		return _Arg;
	}

	internal static unsafe eventpp.internal_.cqg.Node* tsg(eventpp.internal_.cqg.Node* _Val)
	{
		return _Val;
	}

	internal static unsafe void tsh(std.csa* self, eventpp.internal_.cqg.Node* _Px, std._Ref_count_base* _Rx)
	{
		*(int*)((void*)self) = (int)_Px;
		*(int*)((long)self + 4L) = (int)_Rx;
	}

	internal static unsafe LicenseEventArgs* tsj(LicenseEventArgs* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Gives up ownership: it returns the node pointer at offset 4 and zeroes that word. tul, which
	/// frees only a nonzero pointer, then has nothing to release.
	/// </summary>
	internal static unsafe std.ctn* tsv(std.ctq* self)
	{
		int _Mypair = *(int*)((long)self + 4L);
		*(int*)((long)self + 4L) = 0;
		return (std.ctn*)_Mypair;
	}

	internal static unsafe std.csu* tsx(std.ctr* self)
	{
		return (std.csu*)self;
	}

	internal static unsafe std.ctk* tsy(std.ctv* self)
	{
		return (std.ctk*)self;
	}

	/// <summary>
	/// Asks tus for the bucket count needed to hold one more element than the count at offset 8,
	/// and passes that count to tur.
	/// </summary>
	internal static unsafe void tsz(std.css* self)
	{
		uint _Newsize = (uint)(*(int*)((long)self + 8L) + 1);
		tur(self, tus(self, _Newsize));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tta(std.css* self)
	{
		return *(float*)((void*)self) < (double)(float)(uint)(*(int*)((long)self + 8L) + 1) / (double)(float)(uint)(*(int*)((long)self + 28L));
	}

	/// <summary>
	/// Links _Newnode just before _Insert_before in the list, where next is at offset 0 and prev at
	/// offset 4, and adds one to the count. It then updates the new node's bucket entry, an 8-byte
	/// slot in the table at offset 12.
	/// </summary>
	internal static unsafe std.ctn* ttc(std.css* self, uint _Hashval, std.ctn* _Insert_before, std.ctn* _Newnode)
	{
		uint _Bucket;
		std.cpv* _Vec = (std.cpv*)((void*)(*(int*)((long)self + 12L)));
		std.ctn* _Pred = (std.ctn*)(*(int*)((long)_Insert_before + 4L));
		*(int*)((long)self + 8L) = *(int*)((long)self + 8L) + 1;
		*(int*)((void*)_Newnode) = (int)_Insert_before;
		*(int*)((long)_Newnode + 4L) = (int)_Pred;
		*(int*)((void*)_Pred) = (int)_Newnode;
		*(int*)((long)_Insert_before + 4L) = (int)_Newnode;
		// The hash is masked with the word at offset 24. With a mask of 7, a hash of 0x1D picks
		// bucket 5, whose entry is at _Vec + 40.
		_Bucket = (uint)(*(int*)((long)self + 24L)) & _Hashval;
		// The bucket is empty when its first slot still equals the list head at offset 4; the new
		// node then becomes both first and last. If the node was inserted in front of the bucket's
		// first node, it becomes first. If it follows the bucket's last node, it becomes last. In
		// any other case the node lands inside the bucket's run, and the entry stays as it is.
		if (*(int*)((void*)(_Bucket * 8 + (long)_Vec)) == *(int*)((long)self + 4L))
		{
			*(int*)((void*)(_Bucket * 8 + (long)_Vec)) = (int)_Newnode;
			*(int*)((void*)(_Bucket * 8 + (long)_Vec + 4L)) = (int)_Newnode;
		}
		else if (*(int*)((void*)(_Bucket * 8 + (long)_Vec)) == (int)_Insert_before)
		{
			*(int*)((void*)(_Bucket * 8 + (long)_Vec)) = (int)_Newnode;
		}
		else if(*(int*)((void*)(_Bucket * 8 + (long)_Vec + 4L)) == (int)_Pred)
		{
			*(int*)((void*)(_Bucket * 8 + (long)_Vec + 4L)) = (int)_Newnode;
		}
		return _Newnode;
	}

	internal static unsafe eventpp.internal_.cqi.Node* tte(std.csh* self)
	{
		return (eventpp.internal_.cqi.Node*)(*(int*)((void*)self));
	}

	/// <summary>
	/// Swaps both words between self and _Other. No reference count changes, because each pointer
	/// still has exactly one holder.
	/// </summary>
	internal static unsafe void ttf(std.csr* self, std.csr* _Other)
	{
		std._Ref_count_base* _Rep;
		eventpp.internal_.cqi.Node* _Ptr1 = (eventpp.internal_.cqi.Node*)(*(int*)((void*)self));
		*(int*)((void*)self) = *(int*)((void*)_Other);
		*(int*)((void*)_Other) = (int)_Ptr1;
		_Rep = (std._Ref_count_base*)(*(int*)((long)self + 4L));
		*(int*)((long)self + 4L) = *(int*)((long)_Other + 4L);
		*(int*)((long)_Other + 4L) = (int)_Rep;
	}

	internal static unsafe std.csa* alon(std.csa* self, std.csa* _Right)
	{
		*(int*)((long)self + 4L) = 0;
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
		return self;
	}

	internal static unsafe std.csh* ttj(std.csh* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	internal static unsafe std.csr* ttg(std.csr* self)
	{
		*(int*)((void*)self) = 0;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	/// <summary>
	/// Returns true when the two 4-byte keys differ, the opposite of twi.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ttm(std.ctg* self, LicenseEventType* _Keyval1, LicenseEventType* _Keyval2)
	{
		return !(*(int*)((void*)_Keyval1) == *(int*)((void*)_Keyval2));
	}

	internal static unsafe std.cti* ttn(std.cti* self, LicenseEventType* _This_arg)
	{
		*(int*)((void*)self) = (int)_This_arg;
		return self;
	}

	internal static unsafe std.ctm* tto(std.ctm* _Val)
	{
		return _Val;
	}

	internal static unsafe std.cti* ttp(std.cti* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ctn** ttr(std.ctn** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ctn** tts(std.ctn** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.cqh* ttw(std.cqh* _Arg)
	{
		return _Arg;
	}

	internal static unsafe eventpp.internal_.cqi.Node* tty(eventpp.internal_.cqi.Node* _Val)
	{
		return _Val;
	}

	internal static unsafe void ttz(std.csr* self, eventpp.internal_.cqi.Node* _Px, std._Ref_count_base* _Rx)
	{
		*(int*)((void*)self) = (int)_Px;
		*(int*)((long)self + 4L) = (int)_Rx;
	}

	internal static unsafe std.ctn* tuc(std.ctn** _Val, void** _New_val)
	{
		int _Res = *(int*)((void*)_Val);
		*(int*)((void*)_Val) = *(int*)((void*)_New_val);
		return (std.ctn*)_Res;
	}

	internal static unsafe void tue(std.ctn** _Obj, std.ctn** _Src)
	{
		*(int*)((void*)_Obj) = *(int*)((void*)_Src);
	}

	internal static unsafe std.csa* tug(std.csa* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void tuh(std.csk* self, std.csk* _Right)
	{
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
	}

	internal static unsafe void tul(std.ctq* self)
	{
		if (*(int*)((long)self + 4L) != 0)
		{
			kzo((void*)(*(int*)((long)self + 4L)), 80u);
		}
	}

	internal static unsafe void tum(std.ctq* self)
	{
		*(int*)((long)self + 4L) = 0;
		void* _Al = @new(80u);
		*(int*)((long)self + 4L) = (int)_Al;
	}

	internal static unsafe std.ctq* tun(std.ctq* self, std.ctk* _Al_)
	{
		*(int*)((void*)self) = (int)_Al_;
		*(int*)((long)self + 4L) = 0;
		return self;
	}

	internal static unsafe std.ctk* tuo(std.cud* self)
	{
		return (std.ctk*)self;
	}

	internal static unsafe uint tup(std.ctv* self)
	{
		// The cap on node counts. 53687091 × 80 = 4294967280 still fits in a uint, while one more
		// node would overflow the size computed in tvz.
		return 53687091u;
	}

	internal static unsafe std.cuf* tuq(std.cue* self)
	{
		return (std.cuf*)self;
	}

	internal static unsafe float tut(std.css* self)
	{
		return *(float*)((void*)self);
	}

	internal static unsafe uint tuu(std.css* self)
	{
		return (uint)(*(int*)((long)self + 28L));
	}

	internal static unsafe void tuv(std.csh* self, std.csh* _Right)
	{
		std._Ref_count_base* _Rep;
		eventpp.internal_.cqi.Node* _Ptr1 = (eventpp.internal_.cqi.Node*)(*(int*)((void*)self));
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((void*)_Right) = (int)_Ptr1;
		_Rep = (std._Ref_count_base*)(*(int*)((long)self + 4L));
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((long)_Right + 4L) = (int)_Rep;
	}

	internal static unsafe std.csr* alom(std.csr* self, std.csr* _Right)
	{
		*(int*)((long)self + 4L) = 0;
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
		return self;
	}

	internal static unsafe uint tuw(LicenseEventType* _Keyval)
	{
		return ((((*(byte*)((void*)_Keyval) ^ 2166136261U) * 16777619U ^ *(byte*)((long)_Keyval + 1L)) * 16777619U ^ *(byte*)((long)_Keyval + 2L)) * 16777619U ^ *(byte*)((long)_Keyval + 3L)) * 16777619u;
	}

	internal static unsafe std.cti* tuz(std.cti* self, std._Exact_args_t tag, LicenseEventType* _This_arg)
	{
		*(int*)((void*)self) = (int)_This_arg;
		return self;
	}

	internal static unsafe std.ctn** tvg(std.ctn** _Val)
	{
		return _Val;
	}

	internal static unsafe std.ctn** tvh(std.ctn** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ctn** tvi(std.ctn** _Location, std.ctn** _Src)
	{
		*(int*)((void*)_Location) = *(int*)((void*)_Src);
		return _Location;
	}

	internal static unsafe void tvl(eventpp.internal_.cqi.Node** _Left, eventpp.internal_.cqi.Node** _Right)
	{
		eventpp.internal_.cqi.Node* _Tmp = (eventpp.internal_.cqi.Node*)(*(int*)((void*)_Left));
		*(int*)((void*)_Left) = *(int*)((void*)_Right);
		*(int*)((void*)_Right) = (int)_Tmp;
	}

	internal static unsafe std.csr* tvm(std.csr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void tvn(std.csh* self, std.csh* _Right)
	{
		*(int*)((void*)self) = *(int*)((void*)_Right);
		*(int*)((long)self + 4L) = *(int*)((long)_Right + 4L);
		*(int*)((void*)_Right) = 0;
		*(int*)((long)_Right + 4L) = 0;
	}

	/// <summary>
	/// Calls txe with the stored value only when the first word is nonzero.
	/// </summary>
	internal static unsafe void tvo(std.cui* self)
	{
		if (*(int*)((void*)self) != 0)
		{
			txe(*(int*)((void*)self));
		}
	}

	internal static unsafe uint tvq(std.cuj* self)
	{
		// The cap on 4-byte slot counts. 1073741823 × 4 = 4294967292 fits in a uint, while
		// 1073741824 × 4 would reach 2^32.
		return 1073741823u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool tvr(std.cuk* self, std.cuk* _Right)
	{
		return *(int*)((void*)self) == *(int*)((void*)_Right);
	}

	internal static unsafe std.ctm* tvu(std.cuk* self)
	{
		// A node's value begins 8 bytes in, after its next and prev links at offsets 0 and 4.
		return (std.ctm*)((long)(*(int*)((void*)self)) + 8L);
	}

	internal static unsafe std.ctm* tvw(std.cpv* self)
	{
		return (std.ctm*)((long)(*(int*)((void*)self)) + 8L);
	}

	internal static unsafe std.ctn* tvx(std.ctn* _Before, std.ctn* _First, std.ctn* _Last)
	{
		std.ctn* _Last_prev;
		std.ctn* _Tmp = (std.ctn*)(*(int*)((long)_First + 4L));
		*(int*)((void*)_Tmp) = (int)_Last;
		_Last_prev = (std.ctn*)(*(int*)((long)_Last + 4L));
		*(int*)((void*)_Last_prev) = (int)_Before;
		std.ctn* _Before_prev = (std.ctn*)(*(int*)((long)_Before + 4L));
		*(int*)((void*)_Before_prev) = (int)_First;
		*(int*)((long)_Before + 4L) = (int)_Last_prev;
		*(int*)((long)_Last + 4L) = (int)_Tmp;
		*(int*)((long)_First + 4L) = (int)_Before_prev;
		return _Last;
	}

	internal static unsafe uint tvy(std.ctk* self)
	{
		return 53687091u;
	}

	internal static unsafe std.ctn* tvz(std.ctk* self, uint _Count)
	{
		if (_Count > 53687091u)
		{
			kwe();
		}
		uint _Bytes = _Count * 80;
		void* _Ptr;
		if (_Bytes == 0u)
		{
			_Ptr = null;
		}
		else if (_Bytes >= 4096u)
		{
			_Ptr = kvr(_Bytes);
		}
		else
		{
			_Ptr = @new(_Bytes);
		}
		return (std.ctn*)_Ptr;
	}

	/// <summary>
	/// Frees _Count nodes of 80 bytes each, the same size that tvz allocates.
	/// </summary>
	internal static unsafe void twa(std.ctk* self, std.ctn* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count * 80u);
	}

	internal static unsafe std.ctk* alol(std.ctv* self)
	{
		return (std.ctk*)self;
	}

	internal static unsafe std.cun* twb(std.cum* self)
	{
		return (std.cun*)self;
	}

	internal static unsafe float* twc(std.css* self)
	{
		return (float*)self;
	}

	internal static unsafe uint twd(std.css* self, uint _For_size)
	{
		double dividend = *(float*)((void*)self);
		return (uint)(float)Math.Ceiling((double)(float)((double)(float)(double)_For_size / dividend));
	}

	internal static unsafe uint twe(std.css* self, LicenseEventType* _Keyval)
	{
		uint _Checked_hashval = ((((*(byte*)((void*)_Keyval) ^ 2166136261U) * 16777619U ^ *(byte*)((long)_Keyval + 1L)) * 16777619U ^ *(byte*)((long)_Keyval + 2L)) * 16777619U ^ *(byte*)((long)_Keyval + 3L)) * 16777619u;
		return (uint)(*(int*)((long)self + 24L)) & _Checked_hashval;
	}

	/// <summary>
	/// Copies the list head address at offset 4 into result.
	/// </summary>
	internal static unsafe std.cpv* twf(std.css* self, std.cpv* result)
	{
		*(int*)((void*)result) = *(int*)((long)self + 4L);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool twi(std.cun* self, LicenseEventType* _Left, LicenseEventType* _Right)
	{
		// Keys are equal when their 4-byte values match.
		return *(int*)((void*)_Left) == *(int*)((void*)_Right);
	}

	internal static unsafe uint twj(LicenseEventType* _Keyval)
	{
		return ((((*(byte*)((void*)_Keyval) ^ 2166136261U) * 16777619U ^ *(byte*)((long)_Keyval + 1L)) * 16777619U ^ *(byte*)((long)_Keyval + 2L)) * 16777619U ^ *(byte*)((long)_Keyval + 3L)) * 16777619u;
	}

	internal static unsafe std.cus* two(std.cus* self, LicenseEventType* _Arg)
	{
		*(int*)((void*)self) = (int)_Arg;
		return self;
	}

	internal static unsafe eventpp.internal_.cqi.Node** twq(eventpp.internal_.cqi.Node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void twr(std.cpv* _First, std.cpv* _Last)
	{
	}

	internal static unsafe std.cpv* tws(std.cpv** _It)
	{
		return (std.cpv*)(*(int*)((void*)_It));
	}

	internal static unsafe uint twv(LicenseEventType* _Keyval)
	{
		return ((((*(byte*)((void*)_Keyval) ^ 2166136261U) * 16777619U ^ *(byte*)((long)_Keyval + 1L)) * 16777619U ^ *(byte*)((long)_Keyval + 2L)) * 16777619U ^ *(byte*)((long)_Keyval + 3L)) * 16777619u;
	}

	internal static unsafe std.cuv* tww(std.cuu* self)
	{
		return (std.cuv*)self;
	}

	internal static unsafe std.cuv* alop(std.cuu* self)
	{
		return (std.cuv*)self;
	}

	internal static unsafe uint twx(std.cuv* self)
	{
		return 1073741823u;
	}

	internal static unsafe uint twy(std.cuj* self)
	{
		return (uint)(*(int*)((long)self + 8L) - *(int*)((void*)self) >> 2);
	}

	internal static unsafe uint twz(std.cuj* self)
	{
		return (uint)(*(int*)((long)self + 4L) - *(int*)((void*)self) >> 2);
	}

	/// <summary>
	/// Follows the same allocation rules as tvz, but for 4-byte elements: counts above 1073741823
	/// go to kwe, a zero size yields null, and 4096 bytes or more go to kvr.
	/// </summary>
	internal static unsafe std.cpv* txa(std.cuv* self, uint _Count)
	{
		if (_Count > 1073741823u)
		{
			kwe();
		}
		uint _Bytes = _Count << 2;
		void* _Ptr;
		if (_Bytes == 0u)
		{
			_Ptr = null;
		}
		else if (_Bytes >= 4096u)
		{
			_Ptr = kvr(_Bytes);
		}
		else
		{
			_Ptr = @new(_Bytes);
		}
		return (std.cpv*)_Ptr;
	}

	/// <summary>
	/// Frees _Count slots of 4 bytes each, matching the sizes txa allocates.
	/// </summary>
	internal static unsafe void txb(std.cuv* self, std.cpv* _Ptr, uint _Count)
	{
		kzo((void*)_Ptr, _Count << 2);
	}

	internal static unsafe std.ctk* aloo(std.cud* self)
	{
		return (std.ctk*)self;
	}

	internal static unsafe std.cpv* txc(std.ctv* self, std.cpv* result)
	{
		*(int*)((void*)result) = *(int*)((void*)self);
		return result;
	}

	internal static unsafe float* txf(std.ctg* self)
	{
		return (float*)self;
	}

	internal static unsafe std.cpv* txj(std.cpv* self, std.ctn* _Node, std.cul* _Container)
	{
		*(int*)((void*)self) = (int)_Node;
		return self;
	}

	/// <summary>
	/// Reads the key address back out of the one-word tuple that trz or ttn filled.
	/// </summary>
	internal static unsafe LicenseEventType* txk(std.cti* _Tuple)
	{
		return (LicenseEventType*)(*(int*)((void*)_Tuple));
	}

	internal static unsafe void txl(std.cpv* _Obj)
	{
	}

	internal static unsafe void txm(std.cpv** _First, std.cpv** _Last)
	{
	}

	internal static unsafe uint txo(uint _Val, LicenseEventType* _Keyval)
	{
		return ((((*(byte*)((void*)_Keyval) ^ _Val) * 16777619U ^ *(byte*)((long)_Keyval + 1L)) * 16777619U ^ *(byte*)((long)_Keyval + 2L)) * 16777619U ^ *(byte*)((long)_Keyval + 3L)) * 16777619u;
	}
}
