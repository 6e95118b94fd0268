/*
 * Provides raw-memory helpers for a PMI event and query subsystem that store every pointer as a
 * 32-bit word at fixed offsets. Most of them serve a hash table keyed by PmiEventType. That table
 * keeps a float max load factor at offset 0, a circular doubly linked node list whose head is at 4
 * and size at 8, an array of two-word buckets at 12, a mask at 24 and a bucket count at 28. Its
 * nodes are 80 bytes, with the next link at 0, the previous link at 4 and the stored value from 8.
 * Other helpers handle pointer-plus-control-block pairs, three-word vectors (first, last, end),
 * optionals with a trailing engaged flag, and fields of renderer settings and query conditions.
 * Many methods only return an argument unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
internal partial class Module1 {
	/// <summary>
	/// Native entry point; the command is built in the caller's storage at p0, and that same
	/// pointer comes back.
	/// </summary>
	/// <summary>
	/// True when the stored object pointer in the first word is non-null; the control-block word is
	/// not checked.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zne(std.eli* self) {
		return (byte)(*(int*)self!=0?1:0)!=0;
	}
	internal static unsafe void zng(std.eli* self) {
		zpc((std.ela*)self);
	}
	internal static unsafe int zni(std.cje* self,std.cje* _Right) {
		// Divides the byte distance by 4 to give an element count for 4-byte elements. For
		// example, addresses 0x1010 and 0x1000 give 16 >> 2 = 4.
		return (*(int*)self-*(int*)_Right)>>2;
	}
	internal static unsafe std.cjz* znj(std.ciz* self) {
		// Reads the first word of the iterator as the pointer it currently holds.
		return (std.cjz*)*(int*)self;
	}
	internal static unsafe std.ell* znl(std.ell* self) {
		return self;
	}
	internal static unsafe viz.Pmi** znm(std.identity* _Obj,viz.Pmi** _Arg1) {
		return _Arg1;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool znn(std.ekg* _Obj,viz.Pmi** _Arg1) {
		return (byte)(*(int*)_Arg1!=0?1:0)!=0;
	}
	internal static unsafe std.cjz* zno(std.identity* _Obj,std.cjz* _Arg1) {
		return _Arg1;
	}
	internal static unsafe std.cnv* znt(std.cnv* self,viz.kz.__l2.ciy* _Arg) {
		return self;
	}
	internal static unsafe std.cnw* znu(std.cnw* self,viz.kz.__l2.cja* _Arg) {
		return self;
	}
	internal static unsafe std.ehk* znv(std.ehk* self,viz.lc.__l2.ecg* _Arg) {
		return self;
	}
	internal static unsafe std.ehl* znw(std.ehl* self,viz.lc.__l2.ecj* _Arg) {
		return self;
	}
	internal static unsafe viz.ActivatePmiViewCommand* znx(viz.ActivatePmiViewCommand* _Location,viz.PmiManager** manager,viz.PmiView** view,std.chrono.rl* duration) {
		// Dereferences each argument so akjp receives the manager, view and duration values, and
		// hands back akjp's result.
		return akjp(_Location,*manager,*view,*duration);
	}
	internal static unsafe viz.DeactivatePmiViewCommand* znz(viz.DeactivatePmiViewCommand* _Location,viz.PmiManager** manager) {
		return akjo(_Location,*manager);
	}
	internal static unsafe viz.lc.__l2.ecj* zob(viz.lc.__l2.ecj* _Val) {
		return _Val;
	}
	internal static unsafe std.ranges.eck.ecl* zoc(std.ranges.eck.ecl* _Arg) {
		return _Arg;
	}
	internal static unsafe viz.kz.__l2.ciy* zod(viz.kz.__l2.ciy* _Val) {
		return _Val;
	}
	internal static unsafe std.cjz** zoe(std.cjz** _Arg) {
		return _Arg;
	}
	internal static unsafe void zof(viz.PmiElement** _Obj,viz.PmiElement** source) {
		*(int*)_Obj=*(int*)source;
	}
	internal static unsafe uint zog(std.elm* self,viz.PmiEventType* _Keyval) {
		// Uses 32-bit FNV-1a over the key's four bytes: start from offset basis 2166136261, then
		// XOR in each byte followed by a multiply by prime 16777619. The methods with the same
		// expression (zqx, zsi, zsn, zsy) therefore give identical hashes for the same key.
		return ((((*(byte*)_Keyval^2166136261u)*16777619u^*(byte*)((nint)_Keyval+1))*16777619u^*(byte*)((nint)_Keyval+2))*16777619u^*(byte*)((nint)_Keyval+3))*16777619u;
	}
	internal static unsafe viz.PmiEventType* zoi(viz.PmiEventType* _Arg) {
		return _Arg;
	}
	internal static unsafe std.elo* zoj(std.elo* self,viz.PmiEventType* eventType) {
		*(int*)self=(int)eventType;
		return self;
	}
	internal static unsafe viz.PmiEventType* zol(std.els* _Val) {
		return (viz.PmiEventType*)_Val;
	}
	internal static unsafe std.elk* zom(std.elk* self,std.elt** _Val1,bool* _Val2) {
		*(int*)self=*(int*)_Val1;
		*(byte*)((nint)self+4)=*(byte*)_Val2;
		return self;
	}
	internal static unsafe std.elk* zon(std.elk* self,std.elt** _Val1,bool* _Val2) {
		*(int*)self=*(int*)_Val1;
		*(byte*)((nint)self+4)=*(byte*)_Val2;
		return self;
	}
	internal static unsafe viz.PmiEventArgs* zop(viz.PmiEventArgs* _Arg) {
		return _Arg;
	}
	internal static unsafe std.cjz* zou(std.cjz* _Ptr) {
		return _Ptr;
	}
	internal static unsafe std.elt* zov(std.elu* self) {
		// Hands the node held at offset 4 to the caller and nulls the slot, so zqm later finds
		// nothing to free.
		var node=*(int*)((nint)self+4);
		*(int*)((nint)self+4)=0;
		return (std.elt*)node;
	}
	internal static unsafe std.elq* zox(std.elv* self) {
		return (std.elq*)self;
	}
	internal static unsafe void zoy(std.elj* self) {
		// Sizes the table for one element more than the count at offset 8. zqt turns that target
		// into a bucket figure, which zqs then applies.
		var newSize=(uint)(*(int*)((nint)self+8))+1u;
		zqs(self,zqt(self,newSize));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zoz(std.elj* self) {
		var maxLoadFactor=*(float*)self;
		// True when adding one element would push the load above the limit at offset 0. For
		// example, with a limit of 1.0, size 8 and 8 buckets, 9 / 8 = 1.125, which exceeds 1.0, so
		// it returns true.
		return (byte)(maxLoadFactor<(double)(float)(double)(uint)(*(int*)((nint)self+8)+1)/(double)(float)(double)(uint)(*(int*)((nint)self+28))?1:0)!=0;
	}
	internal static unsafe std.elt* zpb(std.elj* self,uint _Hashval,std.elt* _Insert_before,std.elt* _Newnode) {
		uint bucket;
		std.ekh* buckets;
		// Links the new node in front of _Insert_before, wires both of its links, and bumps the
		// size at offset 8.
		var previous=(std.elt*)*(int*)((nint)_Insert_before+4);
		*(int*)((nint)self+8)=*(int*)((nint)self+8)+1;
		*(int*)_Newnode=(int)_Insert_before;
		*(int*)((nint)_Newnode+4)=(int)previous;
		*(int*)previous=(int)_Newnode;
		*(int*)((nint)_Insert_before+4)=(int)_Newnode;
		buckets=(std.ekh*)*(int*)((nint)self+12);
		// Each bucket is 8 bytes: the first node of its run at +0 and the last node at +4. The
		// index is the hash masked by the word at offset 24.
		bucket=(uint)(*(int*)((nint)self+24))&_Hashval;
		// A bucket whose first entry equals the list head is empty, so the new node becomes both
		// its first and its last.
		if(*(int*)((int)(bucket*8u)+(nint)buckets)==*(int*)((nint)self+4))
		{
			*(int*)((int)(bucket*8u)+(nint)buckets)=(int)_Newnode;
			*(int*)((int)(bucket*8u)+(nint)buckets+4)=(int)_Newnode;
		}
		else
		if(!((nint)(nuint)(uint)(*(int*)((int)(bucket*8u)+(nint)buckets))!=(nint)_Insert_before))
			*(int*)((int)(bucket*8u)+(nint)buckets)=(int)_Newnode;
		else
		if(!((nint)(nuint)(uint)(*(int*)((int)(bucket*8u)+(nint)buckets+4))!=(nint)previous))
			*(int*)((int)(bucket*8u)+(nint)buckets+4)=(int)_Newnode;
		return _Newnode;
	}
	internal static unsafe eventpp.internal_.ekk.Node* zpd(std.ela* self) {
		// Reads the stored object word of the pair as a Node pointer.
		return (eventpp.internal_.ekk.Node*)*(int*)self;
	}
	internal static unsafe void zpe(std.eli* self,std.eli* _Other) {
		std._Ref_count_base* counter;
		// Swaps both words of the two pairs, object pointer first and control block second,
		// without touching any reference count.
		var pointer=*(int*)self;
		*(int*)self=*(int*)_Other;
		*(int*)_Other=pointer;
		counter=(std._Ref_count_base*)*(int*)((nint)self+4);
		*(int*)((nint)self+4)=*(int*)((nint)_Other+4);
		*(int*)((nint)_Other+4)=(int)counter;
	}
	internal static unsafe void zph(std.cje* self,std.cjz* _It) {
		*(int*)self=(int)_It;
	}
	internal static unsafe std.cje* zpi(std.cje* self,int _Off) {
		*(int*)self=*(int*)self+(_Off<<2);
		return self;
	}
	internal static unsafe std.ciz* zpj(std.ciz* self,int _Off) {
		*(int*)self=*(int*)self+(_Off<<2);
		return self;
	}
	internal static unsafe std.ela* zpk(std.ela* self) {
		*(int*)self=0;
		*(int*)((nint)self+4)=0;
		return self;
	}
	internal static unsafe std.eli* zpf(std.eli* self) {
		*(int*)self=0;
		*(int*)((nint)self+4)=0;
		return self;
	}
	internal static unsafe viz.Pmi** zpl(std.identity* self,viz.Pmi** _Left) {
		return _Left;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zpm(std.ekg* self,viz.Pmi** pmi) {
		return (byte)(*(int*)pmi!=0?1:0)!=0;
	}
	internal static unsafe std.cjz* zpn(std.identity* self,std.cjz* _Left) {
		return _Left;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zps(std.elm* self,viz.PmiEventType* _Keyval1,viz.PmiEventType* _Keyval2) {
		// Reports whether the two keys differ: the equality result is inverted, unlike zsm, which
		// reports equality.
		return (byte)(((*_Keyval1==*_Keyval2?1:0)!=0?0:1)!=0?1:0)!=0;
	}
	internal static unsafe std.elo* zpt(std.elo* self,viz.PmiEventType* _This_arg) {
		*(int*)self=(int)_This_arg;
		return self;
	}
	internal static unsafe std.els* zpu(std.els* _Val) {
		return _Val;
	}
	internal static unsafe std.elo* zpv(std.elo* _Arg) {
		return _Arg;
	}
	internal static unsafe std.elt** zpx(std.elt** _Arg) {
		return _Arg;
	}
	internal static unsafe std.elt** zpy(std.elt** _Arg) {
		return _Arg;
	}
	internal static unsafe std.ekj* zqa(std.ekj* _Arg) {
		return _Arg;
	}
	internal static unsafe eventpp.internal_.ekk.Node* zqc(eventpp.internal_.ekk.Node* _Val) {
		return _Val;
	}
	internal static unsafe void zqd(std.eli* self,eventpp.internal_.ekk.Node* _Px,std._Ref_count_base* _Rx) {
		*(int*)self=(int)_Px;
		*(int*)((nint)self+4)=(int)_Rx;
	}
	internal static unsafe std.elt* zqe(std.elt** _Val,void** _New_val) {
		// Exchange: installs the new pointer and returns the one it replaced.
		var previous=*(int*)_Val;
		*(int*)_Val=*(int*)_New_val;
		return (std.elt*)previous;
	}
	internal static unsafe void zqg(std.elt** _Obj,std.elt** source) {
		*(int*)_Obj=*(int*)source;
	}
	internal static unsafe std.cjz* zqi(std.cjz* _Ptr) {
		return _Ptr;
	}
	internal static unsafe void zqm(std.elu* self) {
		// Frees the pending 80-byte node, if any. A null slot (after zov took the node) frees
		// nothing.
		if(*(int*)((nint)self+4)!=0)
			kzo(*(void**)((nint)self+4),80);
	}
	internal static unsafe void zqn(std.elu* self) {
		*(int*)((nint)self+4)=0;
		var memory=@new(80);
		*(int*)((nint)self+4)=(int)(nint)memory;
	}
	internal static unsafe std.elu* zqo(std.elu* self,std.elq* _Al_) {
		*(int*)self=(int)_Al_;
		*(int*)((nint)self+4)=0;
		return self;
	}
	internal static unsafe std.elq* zqp(std.ema* self) {
		return (std.elq*)self;
	}
	internal static unsafe uint zqq(std.elv* self) {
		// Largest node count whose byte size fits in 32 bits: 53687091 × 80 = 4294967280, while
		// one more node would need 4294967360, above 2^32.
		return 53687091;
	}
	internal static unsafe std.emc* zqr(std.emb* self) {
		return (std.emc*)self;
	}
	internal static unsafe float zqu(std.elj* self) {
		return *(float*)self;
	}
	internal static unsafe uint zqv(std.elj* self) {
		// The bucket count at offset 28, as opposed to the mask at 24 that zsi uses.
		return (uint)(*(int*)((nint)self+28));
	}
	internal static unsafe void zqw(std.ela* self,std.ela* _Right) {
		std._Ref_count_base* counter;
		var pointer=*(int*)self;
		*(int*)self=*(int*)_Right;
		*(int*)_Right=pointer;
		counter=(std._Ref_count_base*)*(int*)((nint)self+4);
		*(int*)((nint)self+4)=*(int*)((nint)_Right+4);
		*(int*)((nint)_Right+4)=(int)counter;
	}
	internal static unsafe std.eli* alqt(std.eli* self,std.eli* _Right) {
		*(int*)((nint)self+4)=0;
		*(int*)self=*(int*)_Right;
		*(int*)((nint)self+4)=*(int*)((nint)_Right+4);
		*(int*)_Right=0;
		*(int*)((nint)_Right+4)=0;
		return self;
	}
	internal static unsafe uint zqx(viz.PmiEventType* _Keyval) {
		return ((((*(byte*)_Keyval^2166136261u)*16777619u^*(byte*)((nint)_Keyval+1))*16777619u^*(byte*)((nint)_Keyval+2))*16777619u^*(byte*)((nint)_Keyval+3))*16777619u;
	}
	internal static unsafe void zqy(std.cje* self,int _Off) {
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zrb(viz.lc.__l2.ecj* _Obj,viz.Pmi** _Arg1) {
		return (byte)(*(int*)_Arg1!=0?1:0)!=0;
	}
	internal static unsafe viz.Pmi** zrc(viz.Pmi** _Arg) {
		return _Arg;
	}
	internal static unsafe std.cjz* zrd(std.cjz* _Arg) {
		return _Arg;
	}
	internal static unsafe std.elo* zre(std.elo* self,std._Exact_args_t tag,viz.PmiEventType* _This_arg) {
		*(int*)self=(int)_This_arg;
		return self;
	}
	internal static unsafe std.elt** zrk(std.elt** _Val) {
		return _Val;
	}
	internal static unsafe std.elt** zrl(std.elt** _Arg) {
		return _Arg;
	}
	internal static unsafe std.elt** zrm(std.elt** _Location,std.elt** source) {
		*(int*)_Location=*(int*)source;
		return _Location;
	}
	internal static unsafe void zrp(eventpp.internal_.ekk.Node** _Left,eventpp.internal_.ekk.Node** _Right) {
		var temp=*(int*)_Left;
		*(int*)_Left=*(int*)_Right;
		*(int*)_Right=temp;
	}
	internal static unsafe std.eli* zrq(std.eli* _Arg) {
		return _Arg;
	}
	internal static unsafe void zrr(std.ela* self,std.ela* _Right) {
		*(int*)self=*(int*)_Right;
		*(int*)((nint)self+4)=*(int*)((nint)_Right+4);
		*(int*)_Right=0;
		*(int*)((nint)_Right+4)=0;
	}
	internal static unsafe void zrs(std.eme* self) {
		if(*(int*)self!=0)
			zth(*(int*)self);
	}
	internal static unsafe uint zru(std.emf* self) {
		// Largest count of 4-byte elements whose size fits in 32 bits: 1073741823 × 4 =
		// 4294967292.
		return 1073741823;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zrv(std.emg* self,std.emg* _Right) {
		// Two iterators are equal when they hold the same node address.
		return (byte)(*(int*)self==*(int*)_Right?1:0)!=0;
	}
	internal static unsafe std.els* zry(std.emg* self) {
		// The stored value begins 8 bytes into a node, just past the next and previous links.
		return (std.els*)(*(int*)self+8);
	}
	internal static unsafe std.els* zsa(std.ekh* self) {
		return (std.els*)(*(int*)self+8);
	}
	internal static unsafe std.elt* zsb(std.elt* _Before,std.elt* _First,std.elt* _Last) {
		std.elt* beforePrevious,lastPrevious;
		// Moves the nodes _First up to, but not including, _Last so they sit just before _Before
		// in the circular list. The range is unlinked first by joining _First's predecessor to
		// _Last, then inserted by pointing its last node at _Before and _Before's predecessor at
		// _First. The three previous links are fixed afterwards. Returns _Last.
		var firstPrevious=(std.elt*)*(int*)((nint)_First+4);
		*(int*)firstPrevious=(int)_Last;
		lastPrevious=(std.elt*)*(int*)((nint)_Last+4);
		*(int*)lastPrevious=(int)_Before;
		beforePrevious=(std.elt*)*(int*)((nint)_Before+4);
		*(int*)beforePrevious=(int)_First;
		*(int*)((nint)_Before+4)=(int)lastPrevious;
		*(int*)((nint)_Last+4)=(int)firstPrevious;
		*(int*)((nint)_First+4)=(int)beforePrevious;
		return _Last;
	}
	internal static unsafe uint zsc(std.elq* allocator) {
		return 53687091;
	}
	internal static unsafe std.elt* zsd(std.elq* self,uint _Count) {
		void* memory;
		// Counts above the 32-bit limit go to kwe instead of allocating.
		if(_Count>53687091)
			kwe();
		// Each node takes 80 bytes. A zero count yields null, and requests of 4096 bytes or more
		// take the kvr route. For example, 52 nodes = 4160 bytes goes to kvr, while 51 nodes =
		// 4080 bytes uses @new.
		var size=_Count*80u;
		if(size==0u)
			memory=(void*)0;
		else
		if(size>=4096u)
			memory=kvr(size);
		else
			memory=@new(size);
		return (std.elt*)memory;
	}
	internal static unsafe void zse(std.elq* self,std.elt* _Ptr,uint _Count) {
		// Passes the byte size (count × 80) along with the pointer, matching what zsd computed.
		kzo((void*)_Ptr,_Count*80);
	}
	internal static unsafe std.elq* alqs(std.elv* self) {
		return (std.elq*)self;
	}
	internal static unsafe std.emj* zsf(std.emi* self) {
		return (std.emj*)self;
	}
	internal static unsafe float* zsg(std.elj* self) {
		return (float*)self;
	}
	internal static unsafe uint zsh(std.elj* self,uint _For_size) {
		var maxLoadFactor=*(float*)self;
		// Minimum bucket count for _For_size elements at the current load limit. For example, 10
		// elements at 0.75 give ceil(13.33) = 14.
		return (uint)(float)(double)(float)Math.Ceiling((double)(float)((double)(float)(double)_For_size/(double)maxLoadFactor));
	}
	internal static unsafe uint zsi(std.elj* self,viz.PmiEventType* _Keyval) {
		var hash=((((*(byte*)_Keyval^2166136261u)*16777619u^*(byte*)((nint)_Keyval+1))*16777619u^*(byte*)((nint)_Keyval+2))*16777619u^*(byte*)((nint)_Keyval+3))*16777619u;
		// Bucket index is the FNV-1a hash ANDed with the mask at offset 24. For example, with a
		// mask of 7, only the hash's low three bits pick the bucket.
		return (uint)(*(int*)((nint)self+24))&hash;
	}
	internal static unsafe std.ekh* zsj(std.elj* self,std.ekh* result) {
		*(int*)result=*(int*)((nint)self+4);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zsm(std.emj* self,viz.PmiEventType* _Left,viz.PmiEventType* _Right) {
		// True when the two keys are equal; zps is its inverse.
		return (byte)(*_Left==*_Right?1:0)!=0;
	}
	internal static unsafe uint zsn(viz.PmiEventType* _Keyval) {
		return ((((*(byte*)_Keyval^2166136261u)*16777619u^*(byte*)((nint)_Keyval+1))*16777619u^*(byte*)((nint)_Keyval+2))*16777619u^*(byte*)((nint)_Keyval+3))*16777619u;
	}
	internal static unsafe std.emk* zsr(std.emk* self,viz.PmiEventType* _Arg) {
		*(int*)self=(int)_Arg;
		return self;
	}
	internal static unsafe eventpp.internal_.ekk.Node** zst(eventpp.internal_.ekk.Node** _Arg) {
		return _Arg;
	}
	internal static unsafe void zsu(std.ekh* _First,std.ekh* _Last) {
	}
	internal static unsafe std.ekh* zsv(std.ekh** _It) {
		// Reads the bucket pointer the iterator slot currently holds.
		return (std.ekh*)*(int*)_It;
	}
	internal static unsafe uint zsy(viz.PmiEventType* _Keyval) {
		return ((((*(byte*)_Keyval^2166136261u)*16777619u^*(byte*)((nint)_Keyval+1))*16777619u^*(byte*)((nint)_Keyval+2))*16777619u^*(byte*)((nint)_Keyval+3))*16777619u;
	}
	internal static unsafe std.emm* zsz(std.eml* self) {
		return (std.emm*)self;
	}
	internal static unsafe std.emm* alqv(std.eml* self) {
		return (std.emm*)self;
	}
	internal static unsafe uint zta(std.emm* allocator) {
		return 1073741823;
	}
	internal static unsafe uint ztb(std.emf* self) {
		// Capacity in 4-byte elements: (end − first) >> 2. For example, first 0x100 and end 0x110
		// give 4.
		return (uint)(*(int*)((nint)self+8)-*(int*)self>>2);
	}
	internal static unsafe uint ztc(std.emf* self) {
		// Element count: (last − first) >> 2. For example, first 0x100 and last 0x10C give 3.
		return (uint)(*(int*)((nint)self+4)-*(int*)self>>2);
	}
	internal static unsafe std.ekh* ztd(std.emm* self,uint _Count) {
		void* memory;
		// Same scheme as zsd but for 4-byte elements: 1024 elements = 4096 bytes goes to kvr,
		// while 1023 uses @new.
		if(_Count>1073741823)
			kwe();
		var size=_Count<<2;
		if(size==0u)
			memory=(void*)0;
		else
		if(size>=4096u)
			memory=kvr(size);
		else
			memory=@new(size);
		return (std.ekh*)memory;
	}
	internal static unsafe void zte(std.emm* self,std.ekh* _Ptr,uint _Count) {
		// Frees count × 4 bytes, the size ztd allocated.
		kzo((void*)_Ptr,_Count<<2);
	}
	internal static unsafe std.elq* alqu(std.ema* self) {
		return (std.elq*)self;
	}
	internal static unsafe std.ekh* ztf(std.elv* self,std.ekh* result) {
		*(int*)result=*(int*)self;
		return result;
	}
	internal static unsafe float* zti(std.elm* self) {
		return (float*)self;
	}
	internal static unsafe std.ekh* ztl(std.ekh* self,std.elt* node,std.emh* list) {
		*(int*)self=(int)node;
		return self;
	}
	internal static unsafe viz.PmiEventType* ztm(std.elo* _Tuple) {
		// Reads back the key address that zoj, zpt or zre stored in the tuple.
		return (viz.PmiEventType*)*(int*)_Tuple;
	}
	internal static unsafe void ztn(std.ekh* _Obj) {
	}
	internal static unsafe void zto(std.ekh** _First,std.ekh** _Last) {
	}
	internal static unsafe uint ztq(uint _Val,viz.PmiEventType* _Keyval) {
		// The same four-byte FNV step as zsn, but seeded by _Val instead of the fixed basis. A
		// seed of 2166136261 reproduces zsn exactly.
		return ((((*(byte*)_Keyval^_Val)*16777619u^*(byte*)((nint)_Keyval+1))*16777619u^*(byte*)((nint)_Keyval+2))*16777619u^*(byte*)((nint)_Keyval+3))*16777619u;
	}
	internal static unsafe std.ekh* ztr(std.emo* self) {
		*(int*)self=*(int*)((nint)self+4);
		return (std.ekh*)*(int*)((nint)self+4);
	}
	internal static unsafe void zts(std.emo* self) {
	}
	internal static unsafe std.emo* ztt(std.emo* self,std.ekh* _Dest) {
		*(int*)self=(int)_Dest;
		*(int*)((nint)self+4)=(int)_Dest;
		return self;
	}
	internal static unsafe std.emg* ztu(std.emg* self,std.elt* _Pnode,std.emh* _Plist) {
		*(int*)self=(int)_Pnode;
		return self;
	}
	internal static unsafe std.elo* ztz(std.elo* _Arg) {
		return _Arg;
	}
	internal static unsafe std.ekh* zua(std.ekh* _Arg) {
		return _Arg;
	}
	internal static unsafe std.elj._Range_eraser* zuf(std.elj._Range_eraser* self,std.elv* _List_,std.elt* _First_) {
		*(int*)self=(int)_List_;
		*(int*)((nint)self+4)=*(int*)((nint)_First_+4);
		*(int*)((nint)self+8)=(int)_First_;
		return self;
	}
	internal static unsafe void zug(std.emh* self) {
	}
	internal static unsafe std.ekh* zuj(std.ekh* _Val) {
		return _Val;
	}
	internal static unsafe void zum(std.elq* _Al,std.elt* _Ptr) {
		// Frees one 80-byte node.
		kzo((void*)_Ptr,80);
	}
	internal static unsafe void zun(std.elt** _Obj) {
	}
	internal static unsafe void zuo(std.elq* _Al,std.elt* _Ptr,uint _Count) {
		kzo((void*)_Ptr,_Count*80);
	}
	/// <summary>
	/// Placement form: no memory is obtained; the given address comes straight back.
	/// </summary>
	internal static unsafe void* @new(uint size,void* _Where,bt.__clr_placement_new_t tag)=>_Where;
	internal static unsafe std.abl* zup(viz.PmiView* self) {
		// The field sits 4 bytes into the view.
		return (std.abl*)((nint)self+4);
	}
	internal static unsafe int zuq(viz.ProgressiveRendererSettings* self) {
		// ProgressiveRendererSettings layout: int at 0, int at 4, a one-byte flag at 8, a float at
		// 12 and a float at 16.
		return *(int*)self;
	}
	internal static unsafe void zur(viz.ProgressiveRendererSettings* self,int limit) {
		*(int*)self=limit;
	}
	internal static unsafe int zus(viz.ProgressiveRendererSettings* self) {
		return *(int*)((nint)self+4);
	}
	internal static unsafe void zut(viz.ProgressiveRendererSettings* self,int limit) {
		*(int*)((nint)self+4)=limit;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zuu(viz.ProgressiveRendererSettings* self) {
		// Any non-zero byte counts as enabled.
		return *(byte*)((nint)self+8)!=0;
	}
	internal static unsafe void zuv(viz.ProgressiveRendererSettings* self,[MarshalAs(UnmanagedType.U1)] bool isEnabled) {
		*(byte*)((nint)self+8)=isEnabled?(byte)1:(byte)0;
	}
	internal static unsafe float zuw(viz.ProgressiveRendererSettings* self) {
		return *(float*)((nint)self+12);
	}
	internal static unsafe void zux(viz.ProgressiveRendererSettings* self,float framerate) {
		*(float*)((nint)self+12)=framerate;
	}
	internal static unsafe float zuy(viz.ProgressiveRendererSettings* self) {
		return *(float*)((nint)self+16);
	}
	internal static unsafe void zuz(viz.ProgressiveRendererSettings* self,float framerate) {
		*(float*)((nint)self+16)=framerate;
	}
	internal static unsafe viz.ProgressiveRendererSettings* zva(viz.ViewSettings* self) {
		// The renderer settings are embedded 148 bytes into ViewSettings, so the returned pointer
		// aliases that memory.
		return (viz.ProgressiveRendererSettings*)((nint)self+148);
	}
	internal static unsafe viz.NodeAttributeQueryConditionOperator zvb(viz.NodeAttributeQueryCondition* self) {
		// The operator is the condition's first byte.
		return (viz.NodeAttributeQueryConditionOperator)(*(byte*)self);
	}
	internal static unsafe void zvc(viz.NodeAttributeQueryCondition* self,viz.NodeAttributeQueryConditionOperator conditionOperator) {
		*(viz.NodeAttributeQueryConditionOperator*)self=conditionOperator;
	}
	/// <summary>
	/// QueryCondition keeps the node type at offset 0. Other fields sit at: bounds 20, relation 48,
	/// raw flag 49, logical operator 78, attribute-condition vector 80.
	/// </summary>
	internal static unsafe void zvd(viz.QueryCondition* self,viz.QueryNodeType nodeType) {
		*(viz.QueryNodeType*)self=nodeType;
	}
	internal static unsafe void zvi(viz.QueryCondition* self,viz.abr* bounds) {
		// Bounds are assigned through zwg rather than copied here.
		zwg((std.ahz*)((nint)self+20),bounds);
	}
	internal static unsafe void zvj(viz.QueryCondition* self,viz.QueryBoundsRelation relationType) {
		*(viz.QueryBoundsRelation*)((nint)self+48)=relationType;
	}
	internal static unsafe void zvk(viz.QueryCondition* self,[MarshalAs(UnmanagedType.U1)] bool isRaw) {
		*(bool*)((nint)self+49)=isRaw;
	}
	internal static unsafe void zvn(viz.QueryCondition* self,viz.NodeAttributeQueryConditionsLogicalOperator logicalOperator) {
		*(viz.NodeAttributeQueryConditionsLogicalOperator*)((nint)self+78)=logicalOperator;
	}
	internal static unsafe void zvo(viz.QueryCondition* self,std.ahu* nodeAttributeConditions) {
		// Hands the caller's vector to zvw, which takes over its buffer and leaves the caller's
		// vector empty.
		zvw((std.ahu*)((nint)self+80),nodeAttributeConditions);
	}
	internal static unsafe std.ahq* zvq(std.ahq* self,uint* _Right) {
		*(int*)self=*(int*)_Right;
		*(sbyte*)((nint)self+4)=1;
		return self;
	}
	internal static unsafe std.ahs* zvr(std.ahs* self,viz.QueryNodeSelectionState* _Right) {
		*(byte*)self=*(byte*)_Right;
		*(sbyte*)((nint)self+1)=1;
		return self;
	}
	internal static unsafe std.aht* zvs(std.aht* self,viz.abr* _Right) {
		zwg((std.ahz*)self,_Right);
		return self;
	}
	internal static unsafe std.ahu* zvt(std.ahu* _Arg) {
		return _Arg;
	}
	internal static unsafe void zvu(std.ahu* self,viz.NodeAttributeQueryCondition* _Val) {
		// Appends through zwh, which either builds in spare capacity or takes the growth path.
		zwh(self,_Val);
	}
	internal static unsafe void zvv(std.ahu* self) {
		zws(self);
	}
	internal static unsafe std.ahu* zvw(std.ahu* self,std.ahu* _Right) {
		// Self-assignment returns at once; otherwise zws would run on the very buffer about to be
		// taken.
		if((nint)self==(nint)_Right)
			return self;
		zws(self);
		*(int*)self=*(int*)_Right;
		*(int*)((nint)self+4)=*(int*)((nint)_Right+4);
		*(int*)((nint)self+8)=*(int*)((nint)_Right+8);
		*(int*)_Right=0;
		*(int*)((nint)_Right+4)=0;
		*(int*)((nint)_Right+8)=0;
		return self;
	}
	internal static unsafe std.ahu* zvx(std.ahu* _Val) {
		return _Val;
	}
	internal static unsafe std.ahu* alqx(std.ahu* self,std.ahu* _Right) {
		viz.NodeAttributeQueryCondition* first,last;
		// Move-constructs by reading each of _Right's three words and zeroing it immediately, then
		// storing them in self.
		var end=*(int*)((nint)_Right+8);
		*(int*)((nint)_Right+8)=0;
		last=(viz.NodeAttributeQueryCondition*)*(int*)((nint)_Right+4);
		*(int*)((nint)_Right+4)=0;
		first=(viz.NodeAttributeQueryCondition*)*(int*)_Right;
		*(int*)_Right=0;
		*(int*)self=(int)first;
		*(int*)((nint)self+4)=(int)last;
		*(int*)((nint)self+8)=end;
		return self;
	}
	internal static unsafe std.ahu* zvy(std.ahu* self) {
		*(int*)self=0;
		*(int*)((nint)self+4)=0;
		*(int*)((nint)self+8)=0;
		return self;
	}
	internal static unsafe void zvz(std.emu* self) {
		zwt((std.emv*)self);
	}
	internal static unsafe std.emu* alqy(std.emu* self,std.emu* _Right) {
		*(int*)((nint)self+4)=0;
		*(int*)self=*(int*)_Right;
		*(int*)((nint)self+4)=*(int*)((nint)_Right+4);
		*(int*)_Right=0;
		*(int*)((nint)_Right+4)=0;
		return self;
	}
	internal static unsafe std.emv* zwb(std.emv* self) {
		*(int*)self=0;
		*(int*)((nint)self+4)=0;
		return self;
	}
	internal static unsafe std.ahw* zwc(std.ahw* self,std.in_place_t tag,uint* value) {
		*(int*)self=*(int*)value;
		*(sbyte*)((nint)self+4)=1;
		return self;
	}
	internal static unsafe viz.QueryNodeSelectionState* zwd(viz.QueryNodeSelectionState* _Arg) {
		return _Arg;
	}
	internal static unsafe std.ahy* zwe(std.ahy* self,std.in_place_t tag,viz.QueryNodeSelectionState* value) {
		*(byte*)self=*(byte*)value;
		*(sbyte*)((nint)self+1)=1;
		return self;
	}
	internal static unsafe viz.abr* zwf(viz.abr* _Arg) {
		return _Arg;
	}
	internal static unsafe viz.NodeAttributeQueryCondition* zwh(std.ahu* self,viz.NodeAttributeQueryCondition* condition) {
		// With spare capacity (last ≠ end), builds the 40-byte element at last via zxi and
		// advances last by 40. For example, last 0x200 and end 0x228 construct at 0x200 and leave
		// last at 0x228, so the next call takes the zxa path at position last.
		if(*(int*)((nint)self+4)!=*(int*)((nint)self+8)) {
			zxi(*(int*)((nint)self+4),condition);
			var inserted=*(int*)((nint)self+4);
			*(int*)((nint)self+4)=*(int*)((nint)self+4)+40;
			return (viz.NodeAttributeQueryCondition*)inserted;
		}
		var position=*(int*)((nint)self+4);
		return zxa(self,position,condition);
	}
	internal static unsafe void zwi(std.aib* _Left,std.aib* _Right) {
	}
	internal static unsafe std.aib* zwj(std.aib* _Arg) {
		return _Arg;
	}
	internal static unsafe viz.NodeAttributeQueryCondition* zwk(viz.NodeAttributeQueryCondition** _Val,void** _New_val) {
		// Exchange: stores the new pointer and returns the old one.
		var previous=*(int*)_Val;
		*(int*)_Val=*(int*)_New_val;
		return (viz.NodeAttributeQueryCondition*)previous;
	}
	internal static unsafe std.aio* zwl(std.aio* self,std._One_then_variadic_args_t tag,std.aib* _Val1,viz.NodeAttributeQueryCondition** first,viz.NodeAttributeQueryCondition** last,viz.NodeAttributeQueryCondition** end) {
		*(int*)self=*(int*)first;
		*(int*)((nint)self+4)=*(int*)last;
		*(int*)((nint)self+8)=*(int*)end;
		return self;
	}
    }
