/*
 * Small helpers over raw memory that support animation playback. Fields are reached by fixed byte
 * offsets that assume 4-byte pointers. The helpers cover several areas: sizes and iterators of
 * pointer vectors, multiplying duration tick counts, and building and comparing
 * AnimationPlaybackEventType values. They also run a hash table keyed by that event type, whose
 * 80-byte nodes sit in a circular doubly linked list (next at 0, prev at 4) and whose buckets each
 * hold a first and last node pointer. Keys are hashed with 32-bit FNV-1a over their four bytes,
 * and the hash is masked into a bucket index; rir then links the node and keeps the bucket bounds
 * right. Shared node handles are swapped or moved as pointer-plus-reference-count pairs, and the
 * counts are never touched.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{

    /// <summary>
    /// Reads the AnimationGroup pointer stored in the first word of the element; self is not used.
    /// rey and roc read the same word.
    /// </summary>
    internal static viz.AnimationGroup* red(viz.kr.__l2.pt* self, std.tb* group)
    {
        return *(viz.AnimationGroup**)group;
    }

    /// <summary>
    /// Element count of a vector laid out as begin at offset 0 and end at offset 4. The byte gap
    /// shifted right by 2 divides by the 4-byte element size, so begin 0x1000 and end 0x100C give
    /// 12 &gt;&gt; 2 = 3.
    /// </summary>
    internal static uint rej(std.qq* _Val)
    {
        return (uint)((*(int*)((byte*)_Val + 4) - *(int*)_Val) >> 2);
    }

    internal static uint rek(std.ranges.pu* self)
    {
        // The range object holds only a pointer to its vector, so the count is read through that
        // pointer. rel, rem and ros work the same way.
        std.tx* vector = *(std.tx**)self;
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    internal static uint rel(std.ranges.pu* _Val)
    {
        std.tx* vector = *(std.tx**)_Val;
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    internal static uint rem(std.ranges.qr* self)
    {
        std.tx* vector = *(std.tx**)self;
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    internal static void rep(std.bxk* self)
    {
        rgo((std.bxm*)self);
    }

    /// <summary>
    /// Stores the scalar times the tick count as the new duration, so 3 times 16 ticks gives 48.
    /// rfz does the same with the operands in the other order.
    /// </summary>
    internal static std.chrono.rk* rer(std.chrono.rk* self, ulong* _Left, std.chrono.rl* _Right)
    {
        ulong ticks = (ulong)*(long*)_Right;
        *(long*)self = *(long*)_Left * (long)ticks;
        return self;
    }

    /// <summary>
    /// Copies the tick count unchanged between the two duration types.
    /// </summary>
    internal static std.chrono.rl* res(std.chrono.rl* self, std.chrono.rk* _Dur)
    {
        *(long*)self = *(long*)_Dur;
        return self;
    }

    /// <summary>
    /// Returns its argument unchanged, like the other one-line pass-through helpers here.
    /// </summary>
    internal static viz.kr.__l2.pt* ret(viz.kr.__l2.pt* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Keeps nothing from the function argument, so the view has no state besides its own address.
    /// rgi, rob and roi behave the same.
    /// </summary>
    internal static std.ranges.qo* reu(std.ranges.qo* self, viz.kr.__l2.pt* function)
    {
        return self;
    }

    internal static viz.kr.__l2.pt* rev(viz.kr.__l2.pt* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores only the address of _Other, so the vector must outlive the range that views it.
    /// </summary>
    internal static std.ranges.pu* rew(std.ranges.pu* self, std.qq* _Other)
    {
        *(std.qq**)self = _Other;
        return self;
    }

    internal static std.qq* rex(std.qq* _Arg)
    {
        return _Arg;
    }

    internal static viz.AnimationGroup* rey(viz.kr.__l2.pt* _Obj, std.tb* _Arg1)
    {
        return *(viz.AnimationGroup**)_Arg1;
    }

    internal static std.ranges.qo* rez(std.ranges.qo* _Arg)
    {
        return _Arg;
    }

    internal static std.ranges.qo* rfa(std.ranges.qo* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Views the tuple's address as the address of its single element.
    /// </summary>
    internal static viz.kr.__l2.pt* rfb(std.rm* _Tuple)
    {
        return (viz.kr.__l2.pt*)_Tuple;
    }

    /// <summary>
    /// Iterators are equal when their 32-bit addresses match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mtc(std.ranges.qr.bxi* _Left, std.ranges.qr.bxi* _Right)
    {
        return *(int*)_Left == *(int*)_Right;
    }

    /// <summary>
    /// Steps the iterator by one 4-byte element.
    /// </summary>
    internal static std.ranges.qr.bxi* rfd(std.ranges.qr.bxi* self)
    {
        *(int*)self += 4;
        return self;
    }

    internal static viz.kr.__l2.pt* rff(std.ranges.tv* self)
    {
        return (viz.kr.__l2.pt*)self;
    }

    internal static std.tb* rfk(std.qp* self)
    {
        return *(std.tb**)self;
    }

    internal static uint rfl(std.qq* self)
    {
        return (uint)((*(int*)((byte*)self + 4) - *(int*)self) >> 2);
    }

    /// <summary>
    /// End iterator: copies the end pointer at offset 4. rfo below copies the begin pointer at
    /// offset 0.
    /// </summary>
    internal static std.qp* rfm(std.qq* self, std.qp* result)
    {
        *(void**)result = *(void**)((byte*)self + 4);
        return result;
    }

    /// <summary>
    /// Only the node is stored; the container argument is ignored.
    /// </summary>
    internal static std.qp* rfn(std.qp* self, std.tb* node, std._Container_base0* container)
    {
        *(std.tb**)self = node;
        return self;
    }

    internal static std.qp* rfo(std.qq* self, std.qp* result)
    {
        *(void**)result = *(void**)self;
        return result;
    }

    internal static viz.AnimationGroup* rfp(std.tb* self)
    {
        return *(viz.AnimationGroup**)self;
    }

    /// <summary>
    /// Forwards to rgo. rep reaches the same call after a cast.
    /// </summary>
    internal static void rfq(std.bxm* self)
    {
        rgo(self);
    }

    /// <summary>
    /// Always yields AnimationActions, whatever self holds.
    /// </summary>
    internal static viz.bxp* rft(viz.bxp* self, viz.bxp* result)
    {
        *(int*)result = (int)viz.AnimationPlaybackEventType.AnimationActions;
        return result;
    }

    /// <summary>
    /// True only when the two stored event types differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rfv(viz.bxp* self, viz.bxp* other)
    {
        return *(int*)self != *(int*)other;
    }

    internal static viz.AnimationPlaybackEventType rfw(viz.bxp* self)
    {
        return (viz.AnimationPlaybackEventType)(*(int*)self);
    }

    /// <summary>
    /// Default value is Other.
    /// </summary>
    internal static viz.bxp* rfy(viz.bxp* self)
    {
        *(int*)self = (int)viz.AnimationPlaybackEventType.Other;
        return self;
    }

    internal static std.chrono.rk* rfz(std.chrono.rk* self, std.chrono.rl* _Left, ulong* _Right)
    {
        ulong ticks = (ulong)*(long*)_Left;
        *(long*)self = *(long*)_Right * (long)ticks;
        return self;
    }

    internal static std.chrono.rl* rga(std.chrono.rl* self, std.chrono.rk* _Dur)
    {
        *(long*)self = *(long*)_Dur;
        return self;
    }

    /// <summary>
    /// Stores nothing; rgv below is the same.
    /// </summary>
    internal static std.rm* rgb(std.rm* self, viz.kr.__l2.pt* _This_arg)
    {
        return self;
    }

    internal static std.qq* rgc(std.qq* _Val)
    {
        return _Val;
    }

    internal static std.qp* rgf(std.qp* _Arg)
    {
        return _Arg;
    }

    internal static std.ranges.qr* rgg(std.ranges.qr* _Val)
    {
        return _Val;
    }

    internal static std.ranges.pu* rgh(std.ranges.pu* _Arg)
    {
        return _Arg;
    }

    internal static std.ranges.tv* rgi(std.ranges.tv* self, std.in_place_t tag, viz.kr.__l2.pt* function)
    {
        return self;
    }

    internal static std.tx* rgj(std.tx* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Compares the two stored node addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rgk(std.qt* self, std.qt* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static std.tb* rgl(std.qt* self)
    {
        return *(std.tb**)self;
    }

    /// <summary>
    /// Stores the node; the vector argument is ignored.
    /// </summary>
    internal static std.qt* rgm(std.qt* self, std.tb* _Parg, std._Container_base0* _Pvector)
    {
        *(std.tb**)self = _Parg;
        return self;
    }

    internal static std.qp* rgn(std.qp* self)
    {
        *(int*)self += 4;
        return self;
    }

    /// <summary>
    /// Clearing the pointer at offset 36 is what makes rhn report the object as empty.
    /// </summary>
    internal static std.bxm* rgp(std.bxm* self)
    {
        *(void**)((byte*)self + 36) = null;
        return self;
    }

    /// <summary>
    /// Overload of rfy that copies the given event type instead of using Other.
    /// </summary>
    internal static viz.bxp* rfy(viz.bxp* self, viz.AnimationPlaybackEventType* value)
    {
        *(int*)self = *(int*)value;
        return self;
    }

    internal static std.chrono.rk* rgt(std.chrono.rk* self, std.chrono.rl* _Dur)
    {
        *(long*)self = *(long*)_Dur;
        return self;
    }

    internal static std.chrono.rk* rgu(std.chrono.rk* self, ulong* _Val)
    {
        *(long*)self = *(long*)_Val;
        return self;
    }

    internal static std.rm* rgv(std.rm* self, std._Exact_args_t tag, viz.kr.__l2.pt* _This_arg)
    {
        return self;
    }

    internal static eventpp.internal_.bxl.Node* rgy(std.bxu* self)
    {
        return *(eventpp.internal_.bxl.Node**)self;
    }

    /// <summary>
    /// Frees the 8-byte object only when _Dealloc is true. With false nothing is released and the
    /// caller keeps the memory.
    /// </summary>
    internal static void rhb(std.bxt* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)self, 8u);
        }
    }

    /// <summary>
    /// The held storage starts 4 bytes after the object's start.
    /// </summary>
    internal static void* rhc(std.bxt* self)
    {
        return (byte*)self + 4;
    }

    /// <summary>
    /// Reinterprets the signed tick count as unsigned, so -1 comes back as 0xFFFFFFFFFFFFFFFF.
    /// </summary>
    internal static ulong rhh(std.chrono.rk* self)
    {
        return (ulong)(*(long*)self);
    }

    internal static void rhi(std.qt* self, std.qt* _Right)
    {
    }

    internal static std.qt* rhj(std.qt* self)
    {
        *(int*)self += 4;
        return self;
    }

    /// <summary>
    /// rhl reads back the same offset-36 pointer.
    /// </summary>
    internal static void rhk(std.bxm* self, std.bxx* _Ptr)
    {
        *(std.bxx**)((byte*)self + 36) = _Ptr;
    }

    internal static std.bxx* rhl(std.bxm* self)
    {
        return *(std.bxx**)((byte*)self + 36);
    }

    /// <summary>
    /// True when the offset-36 pointer points back at the object itself rather than elsewhere.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rhm(std.bxm* self)
    {
        return *(std.bxm**)((byte*)self + 36) == self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rhn(std.bxm* self)
    {
        return *(void**)((byte*)self + 36) == null;
    }

    /// <summary>
    /// True when the handle holds a node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rho(std.bxu* self)
    {
        return *(eventpp.internal_.bxl.Node**)self != null;
    }

    internal static void rhq(std.bxu* self)
    {
        ris((std.bxq*)self);
    }

    internal static std.bxx* rht(std.bxx* self)
    {
        return self;
    }

    internal static std.chrono.rk* rhv(std.chrono.rk* self, std.chrono.rl* _Dur)
    {
        *(long*)self = *(long*)_Dur;
        return self;
    }

    internal static std.ui* rhw(std.ui* self, viz.kr.__l2.pt* _Arg)
    {
        return self;
    }

    /// <summary>
    /// Computes 32-bit FNV-1a over the key's four bytes in memory order: start from the offset
    /// basis, then XOR each byte and multiply by the prime. uint arithmetic wraps modulo 2^32. rkd,
    /// rlo and rlz compute the same value, and self is unused here.
    /// </summary>
    internal static uint rhx(std.bxy* self, viz.AnimationPlaybackEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    internal static viz.AnimationPlaybackEventType* rhz(viz.AnimationPlaybackEventType* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the key's address, not a copy, so the key must stay alive while this is used.
    /// </summary>
    internal static std.bya* ria(std.bya* self, viz.AnimationPlaybackEventType* key)
    {
        *(viz.AnimationPlaybackEventType**)self = key;
        return self;
    }

    internal static viz.AnimationPlaybackEventType* ric(std.bye* _Val)
    {
        return (viz.AnimationPlaybackEventType*)_Val;
    }

    /// <summary>
    /// Builds a pair of a node pointer and a one-byte flag at offset 4. rie is identical.
    /// </summary>
    internal static std.bxw* rid(std.bxw* self, std.byf** _Val1, bool* _Val2)
    {
        *(std.byf**)self = *_Val1;
        *((byte*)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static std.bxw* rie(std.bxw* self, std.byf** _Val1, bool* _Val2)
    {
        *(std.byf**)self = *_Val1;
        *((byte*)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static viz.AnimationPlaybackEventArgs* rig(viz.AnimationPlaybackEventArgs* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Hands the node to the caller and clears the field, so rjs then has nothing to free.
    /// </summary>
    internal static std.byf* ril(std.byg* self)
    {
        std.byf* node = *(std.byf**)((byte*)self + 4);
        *(std.byf**)((byte*)self + 4) = null;
        return node;
    }

    internal static std.byc* rin(std.byh* self)
    {
        return (std.byc*)self;
    }

    /// <summary>
    /// Reads the element count at offset 8 (the field rir increments), adds one, passes that
    /// through rjz and gives the result to rjy.
    /// </summary>
    internal static void rio(std.bxv* self)
    {
        uint newSize = (uint)(*(int*)((byte*)self + 8) + 1);
        rjy(self, rjz(self, newSize));
    }

    /// <summary>
    /// True when one more element would push (count + 1) / bucketCount above the maximum load
    /// factor. With factor 1.0, 8 elements and 8 buckets, 9 / 8 = 1.125 &gt; 1.0, so it returns
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rip(std.bxv* self)
    {
        float maxLoadFactor = *(float*)self;
        return maxLoadFactor < (float)(uint)(*(int*)((byte*)self + 8) + 1) / (float)(uint)(*(int*)((byte*)self + 28));
    }

    /// <summary>
    /// Links _Newnode just before _Insert_before in the circular list, adds one to the count, then
    /// widens the hashed bucket's bounds if needed.
    /// </summary>
    internal static std.byf* rir(std.bxv* self, uint _Hashval, std.byf* _Insert_before, std.byf* _Newnode)
    {
        uint bucketIndex;
        std.bxh* buckets;
        // The old predecessor must be read before relinking, because the next four lines overwrite
        // it.
        std.byf* prev = *(std.byf**)((byte*)_Insert_before + 4);
        *(int*)((byte*)self + 8) = *(int*)((byte*)self + 8) + 1;
        *(std.byf**)_Newnode = _Insert_before;
        *(std.byf**)((byte*)_Newnode + 4) = prev;
        *(std.byf**)prev = _Newnode;
        *(std.byf**)((byte*)_Insert_before + 4) = _Newnode;
        // Buckets are pairs of first and last node pointers, 8 bytes each, in the array at offset
        // 12.
        buckets = *(std.bxh**)((byte*)self + 12);
        // The mask at offset 24 selects the bucket, so mask 7 with hash 0x2D gives 5.
        bucketIndex = (uint)(*(int*)((byte*)self + 24)) & _Hashval;
        byte* bucket = (byte*)buckets + (int)(bucketIndex * 8u);
        // Three cases. If the bucket's first pointer is the list head stored at offset 4, the
        // bucket is empty and the new node becomes both ends. If the node was inserted before the
        // bucket's first node, it becomes the new first. If it was inserted after the bucket's
        // last node, it becomes the new last.
        if (*(std.byf**)bucket == *(std.byf**)((byte*)self + 4))
        {
            *(std.byf**)bucket = _Newnode;
            *(std.byf**)(bucket + 4) = _Newnode;
        }
        else if (*(std.byf**)bucket == _Insert_before)
        {
            *(std.byf**)bucket = _Newnode;
        }
        else if (*(std.byf**)(bucket + 4) == prev)
        {
            *(std.byf**)(bucket + 4) = _Newnode;
        }

        return _Newnode;
    }

    internal static eventpp.internal_.bxl.Node* rit(std.bxq* self)
    {
        return *(eventpp.internal_.bxl.Node**)self;
    }

    /// <summary>
    /// Swaps node pointers and reference-count pointers between two handles without changing any
    /// count.
    /// </summary>
    internal static void riu(std.bxu* self, std.bxu* _Other)
    {
        std._Ref_count_base* refCount;
        eventpp.internal_.bxl.Node* node = *(eventpp.internal_.bxl.Node**)self;
        *(eventpp.internal_.bxl.Node**)self = *(eventpp.internal_.bxl.Node**)_Other;
        *(eventpp.internal_.bxl.Node**)_Other = node;
        refCount = *(std._Ref_count_base**)((byte*)self + 4);
        *(std._Ref_count_base**)((byte*)self + 4) = *(std._Ref_count_base**)((byte*)_Other + 4);
        *(std._Ref_count_base**)((byte*)_Other + 4) = refCount;
    }

    /// <summary>
    /// Makes an empty handle with both words null; riv does the same.
    /// </summary>
    internal static std.bxq* rix(std.bxq* self)
    {
        *(void**)self = null;
        *(void**)((byte*)self + 4) = null;
        return self;
    }

    internal static std.bxu* riv(std.bxu* self)
    {
        *(void**)self = null;
        *(void**)((byte*)self + 4) = null;
        return self;
    }

    /// <summary>
    /// True when the keys differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool riz(std.bxy* self, viz.AnimationPlaybackEventType* _Keyval1, viz.AnimationPlaybackEventType* _Keyval2)
    {
        return *(int*)_Keyval1 != *(int*)_Keyval2;
    }

    internal static std.bya* rja(std.bya* self, viz.AnimationPlaybackEventType* _This_arg)
    {
        *(viz.AnimationPlaybackEventType**)self = _This_arg;
        return self;
    }

    internal static std.bye* rjb(std.bye* _Val)
    {
        return _Val;
    }

    internal static std.bya* rjc(std.bya* _Arg)
    {
        return _Arg;
    }

    internal static std.byf** rje(std.byf** _Arg)
    {
        return _Arg;
    }

    internal static std.byf** rjf(std.byf** _Arg)
    {
        return _Arg;
    }

    internal static std.bxk* rjh(std.bxk* _Arg)
    {
        return _Arg;
    }

    internal static eventpp.internal_.bxl.Node* rjj(eventpp.internal_.bxl.Node* _Val)
    {
        return _Val;
    }

    internal static void rjk(std.bxu* self, eventpp.internal_.bxl.Node* _Px, std._Ref_count_base* _Rx)
    {
        *(eventpp.internal_.bxl.Node**)self = _Px;
        *(std._Ref_count_base**)((byte*)self + 4) = _Rx;
    }

    /// <summary>
    /// Writes the new node pointer and returns the one it replaced.
    /// </summary>
    internal static std.byf* rjl(std.byf** _Val, void** _New_val)
    {
        std.byf* oldValue = *_Val;
        *_Val = *(std.byf**)_New_val;
        return oldValue;
    }

    internal static void rjn(std.byf** _Obj, std.byf** source)
    {
        *_Obj = *source;
    }

    /// <summary>
    /// Frees the held 80-byte node only if one is still held.
    /// </summary>
    internal static void rjs(std.byg* self)
    {
        if (*(void**)((byte*)self + 4) != null)
        {
            kzo(*(void**)((byte*)self + 4), 80u);
        }
    }

    /// <summary>
    /// Allocates one node's 80 bytes and leaves them uninitialised.
    /// </summary>
    internal static void rjt(std.byg* self)
    {
        *(void**)((byte*)self + 4) = null;
        void* memory = @new(80u);
        *(void**)((byte*)self + 4) = memory;
    }

    /// <summary>
    /// Records the allocator and starts with no node held.
    /// </summary>
    internal static std.byg* rju(std.byg* self, std.byc* _Al_)
    {
        *(std.byc**)self = _Al_;
        *(void**)((byte*)self + 4) = null;
        return self;
    }

    internal static std.byc* rjv(std.byl* self)
    {
        return (std.byc*)self;
    }

    /// <summary>
    /// 53687091 is the largest count whose size at 80 bytes each still fits a uint: 53687091 × 80 =
    /// 4294967280.
    /// </summary>
    internal static uint rjw(std.byh* self)
    {
        return 53687091u;
    }

    internal static std.byn* rjx(std.bym* self)
    {
        return (std.byn*)self;
    }

    /// <summary>
    /// The maximum load factor is a float at offset 0. rkb reads the bucket count at offset 28.
    /// </summary>
    internal static float rka(std.bxv* self)
    {
        return *(float*)self;
    }

    internal static uint rkb(std.bxv* self)
    {
        return (uint)(*(int*)((byte*)self + 28));
    }

    /// <summary>
    /// Same swap as riu, for the other handle type.
    /// </summary>
    internal static void rkc(std.bxq* self, std.bxq* _Right)
    {
        std._Ref_count_base* refCount;
        eventpp.internal_.bxl.Node* node = *(eventpp.internal_.bxl.Node**)self;
        *(eventpp.internal_.bxl.Node**)self = *(eventpp.internal_.bxl.Node**)_Right;
        *(eventpp.internal_.bxl.Node**)_Right = node;
        refCount = *(std._Ref_count_base**)((byte*)self + 4);
        *(std._Ref_count_base**)((byte*)self + 4) = *(std._Ref_count_base**)((byte*)_Right + 4);
        *(std._Ref_count_base**)((byte*)_Right + 4) = refCount;
    }

    /// <summary>
    /// Takes both words from _Right and leaves _Right empty, so exactly one handle owns the
    /// reference.
    /// </summary>
    internal static std.bxu* alno(std.bxu* self, std.bxu* _Right)
    {
        *(void**)((byte*)self + 4) = null;
        *(eventpp.internal_.bxl.Node**)self = *(eventpp.internal_.bxl.Node**)_Right;
        *(void**)((byte*)self + 4) = *(void**)((byte*)_Right + 4);
        *(void**)_Right = null;
        *(void**)((byte*)_Right + 4) = null;
        return self;
    }

    internal static uint rkd(viz.AnimationPlaybackEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    internal static std.bya* rkf(std.bya* self, std._Exact_args_t tag, viz.AnimationPlaybackEventType* _This_arg)
    {
        *(viz.AnimationPlaybackEventType**)self = _This_arg;
        return self;
    }

    internal static std.byf** rkl(std.byf** _Val)
    {
        return _Val;
    }

    internal static std.byf** rkm(std.byf** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the node pointer and returns the destination.
    /// </summary>
    internal static std.byf** rkn(std.byf** _Location, std.byf** source)
    {
        *_Location = *source;
        return _Location;
    }

    /// <summary>
    /// Swaps the two node pointers through a temporary.
    /// </summary>
    internal static void rkq(eventpp.internal_.bxl.Node** _Left, eventpp.internal_.bxl.Node** _Right)
    {
        eventpp.internal_.bxl.Node* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static std.bxu* rkr(std.bxu* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves both words out of _Right and nulls them, like alno.
    /// </summary>
    internal static void rks(std.bxq* self, std.bxq* _Right)
    {
        *(void**)self = *(void**)_Right;
        *(void**)((byte*)self + 4) = *(void**)((byte*)_Right + 4);
        *(void**)_Right = null;
        *(void**)((byte*)_Right + 4) = null;
    }

    /// <summary>
    /// Calls rmi only when the held pointer is non-null.
    /// </summary>
    internal static void rkt(std.byp* self)
    {
        if (*(void**)self != null)
        {
            rmi(*(void**)self);
        }
    }

    /// <summary>
    /// 1073741823 is the largest count of 4-byte elements whose byte size fits a uint: shifted left
    /// by 2 it is 4294967292.
    /// </summary>
    internal static uint rkv(std.byq* self)
    {
        return 1073741823u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rkw(std.byr* self, std.byr* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// A node's value starts at byte 8, after its next and prev pointers. rlb reads the same way
    /// through a bucket.
    /// </summary>
    internal static std.bye* rkz(std.byr* self)
    {
        return (std.bye*)(*(byte**)self + 8);
    }

    internal static std.bye* rlb(std.bxh* self)
    {
        return (std.bye*)(*(byte**)self + 8);
    }

    /// <summary>
    /// Moves the run [_First, _Last) in front of _Before by rewiring six links, and returns _Last.
    /// Each predecessor's next pointer is read before it is overwritten: firstPrev now skips to
    /// _Last, the run's last node points to _Before, and _Before's old predecessor points to
    /// _First.
    /// </summary>
    internal static std.byf* rlc(std.byf* _Before, std.byf* _First, std.byf* _Last)
    {
        std.byf* beforePrev, lastPrev;
        std.byf* firstPrev = *(std.byf**)((byte*)_First + 4);
        *(std.byf**)firstPrev = _Last;
        lastPrev = *(std.byf**)((byte*)_Last + 4);
        *(std.byf**)lastPrev = _Before;
        beforePrev = *(std.byf**)((byte*)_Before + 4);
        *(std.byf**)beforePrev = _First;
        *(std.byf**)((byte*)_Before + 4) = lastPrev;
        *(std.byf**)((byte*)_Last + 4) = firstPrev;
        *(std.byf**)((byte*)_First + 4) = beforePrev;
        return _Last;
    }

    internal static uint rld(std.byc* allocator)
    {
        return 53687091u;
    }

    internal static std.byf* rle(std.byc* self, uint _Count)
    {
        if (_Count > 53687091u)
        {
            kwe();
        }

        uint bytes = _Count * 80u;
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

        return (std.byf*)memory;
    }

    /// <summary>
    /// Frees with the same count × 80 size that rle allocated.
    /// </summary>
    internal static void rlf(std.byc* self, std.byf* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 80u);
    }

    internal static std.byc* alnn(std.byh* self)
    {
        return (std.byc*)self;
    }

    internal static std.byu* rlg(std.byt* self)
    {
        return (std.byu*)self;
    }

    internal static float* rlh(std.bxv* self)
    {
        return (float*)self;
    }

    /// <summary>
    /// Smallest bucket count that keeps the given size within the maximum load factor. Size 10 with
    /// factor 0.75 gives ceil(13.33) = 14.
    /// </summary>
    internal static uint rli(std.bxv* self, uint _For_size)
    {
        float maxLoadFactor;
        maxLoadFactor = *(float*)self;
        _For_size = (uint)(float)Math.Ceiling((float)(_For_size / maxLoadFactor));
        return _For_size;
    }

    /// <summary>
    /// FNV-1a hash of the key masked by the offset-24 mask to get a bucket index, matching the
    /// computation in rir.
    /// </summary>
    internal static uint rlj(std.bxv* self, viz.AnimationPlaybackEventType* _Keyval)
    {
        uint hash = ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
        return (uint)(*(int*)((byte*)self + 24)) & hash;
    }

    /// <summary>
    /// The begin node is the list head pointer stored at offset 4.
    /// </summary>
    internal static std.bxh* rlk(std.bxv* self, std.bxh* result)
    {
        *(void**)result = *(void**)((byte*)self + 4);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rln(std.byu* self, viz.AnimationPlaybackEventType* _Left, viz.AnimationPlaybackEventType* _Right)
    {
        return *(int*)_Left == *(int*)_Right;
    }

    internal static uint rlo(viz.AnimationPlaybackEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    internal static std.byv* rls(std.byv* self, viz.AnimationPlaybackEventType* _Arg)
    {
        *(viz.AnimationPlaybackEventType**)self = _Arg;
        return self;
    }

    internal static eventpp.internal_.bxl.Node** rlu(eventpp.internal_.bxl.Node** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does nothing; rmo, rmp, rmt and rnh are empty too.
    /// </summary>
    internal static void rlv(std.bxh* _First, std.bxh* _Last)
    {
    }

    internal static std.bxh* rlw(std.bxh** _It)
    {
        return *_It;
    }

    internal static uint rlz(viz.AnimationPlaybackEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    internal static std.byx* rma(std.byw* self)
    {
        return (std.byx*)self;
    }

    internal static std.byx* alnq(std.byw* self)
    {
        return (std.byx*)self;
    }

    internal static uint rmb(std.byx* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Capacity uses the end-of-storage pointer at offset 8, while rmd uses the used end at offset
    /// 4.
    /// </summary>
    internal static uint rmc(std.byq* self)
    {
        return (uint)((*(int*)((byte*)self + 8) - *(int*)self) >> 2);
    }

    internal static uint rmd(std.byq* self)
    {
        return (uint)((*(int*)((byte*)self + 4) - *(int*)self) >> 2);
    }

    internal static std.bxh* rme(std.byx* self, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            kwe();
        }

        uint bytes = _Count << 2;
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

        return (std.bxh*)memory;
    }

    /// <summary>
    /// Frees with the matching count × 4 bytes.
    /// </summary>
    internal static void rmf(std.byx* self, std.bxh* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static std.byc* alnp(std.byl* self)
    {
        return (std.byc*)self;
    }

    internal static std.bxh* rmg(std.byh* self, std.bxh* result)
    {
        *(void**)result = *(void**)self;
        return result;
    }

    internal static float* rmj(std.bxy* self)
    {
        return (float*)self;
    }

    /// <summary>
    /// Stores only the node; the list argument is ignored.
    /// </summary>
    internal static std.bxh* rmm(std.bxh* self, std.byf* node, std.bys* list)
    {
        *(std.byf**)self = node;
        return self;
    }

    internal static viz.AnimationPlaybackEventType* rmn(std.bya* _Tuple)
    {
        return *(viz.AnimationPlaybackEventType**)_Tuple;
    }

    internal static void rmo(std.bxh* _Obj)
    {
    }

    internal static void rmp(std.bxh** _First, std.bxh** _Last)
    {
    }

    /// <summary>
    /// Continues FNV-1a from the seed _Val instead of the offset basis, so rmr(2166136261, k)
    /// equals rkd(k).
    /// </summary>
    internal static uint rmr(uint _Val, viz.AnimationPlaybackEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ _Val) * 16777619u ^ *((byte*)_Keyval + 1)) * 16777619u ^ *((byte*)_Keyval + 2)) * 16777619u ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    /// <summary>
    /// Copies the second word into the first and returns it.
    /// </summary>
    internal static std.bxh* rms(std.byz* self)
    {
        *(void**)self = *(void**)((byte*)self + 4);
        return *(std.bxh**)((byte*)self + 4);
    }

    internal static void rmt(std.byz* self)
    {
    }

    /// <summary>
    /// Sets both words to _Dest.
    /// </summary>
    internal static std.byz* rmu(std.byz* self, std.bxh* _Dest)
    {
        *(std.bxh**)self = _Dest;
        *(std.bxh**)((byte*)self + 4) = _Dest;
        return self;
    }

    internal static std.byr* rmv(std.byr* self, std.byf* _Pnode, std.bys* _Plist)
    {
        *(std.byf**)self = _Pnode;
        return self;
    }

    internal static std.bya* rna(std.bya* _Arg)
    {
        return _Arg;
    }

    internal static std.bxh* rnb(std.bxh* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Records the list, the predecessor of _First_ (read from its prev link) and _First_ itself.
    /// </summary>
    internal static std.bxv._Range_eraser* rng(std.bxv._Range_eraser* self, std.byh* _List_, std.byf* _First_)
    {
        *(std.byh**)self = _List_;
        *(std.byf**)((byte*)self + 4) = *(std.byf**)((byte*)_First_ + 4);
        *(std.byf**)((byte*)self + 8) = _First_;
        return self;
    }

    internal static void rnh(std.bys* self)
    {
    }

    internal static std.bxh* rnk(std.bxh* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Frees one 80-byte node; rnp frees _Count of them.
    /// </summary>
    internal static void rnn(std.byc* _Al, std.byf* _Ptr)
    {
        kzo((void*)_Ptr, 80u);
    }

    internal static void rno(std.byf** _Obj)
    {
    }

    internal static void rnp(std.byc* _Al, std.byf* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 80u);
    }

    /// <summary>
    /// Returns the AnimationGroup pointer held at offset 4.
    /// </summary>
    internal static viz.AnimationGroup* rnq(viz.AnimationGroup* self)
    {
        return *(viz.AnimationGroup**)((byte*)self + 4);
    }

    internal static std.abl* rnr(viz.AnimationGroup* self)
    {
        return (std.abl*)((byte*)self + 12);
    }

    /// <summary>
    /// True when the byte at offset 36 is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rnt(viz.AnimationGroup* self)
    {
        return *((byte*)self + 36) != 0;
    }

    /// <summary>
    /// Fills a pointer-and-count view of the vector at offset 52, counting 4-byte elements.
    /// </summary>
    internal static std.rr* rnu(viz.AnimationGroup* self, std.rr* result)
    {
        *(void**)result = *(void**)((byte*)self + 52);
        *(int*)((byte*)result + 4) = (*(int*)((byte*)self + 52 + 4) - *(int*)((byte*)self + 52)) >> 2;
        return result;
    }

    internal static viz.Node** rnv(std.ahp* _Val)
    {
        return *(viz.Node***)_Val;
    }

    internal static uint rnw(std.ahp* _Val)
    {
        return (uint)((*(int*)((byte*)_Val + 4) - *(int*)_Val) >> 2);
    }

    /// <summary>
    /// The 4×4 double matrix stored at offset 88.
    /// </summary>
    internal static viz.bzm* rnx(viz.AnimationGroup* self)
    {
        return (viz.bzm*)((byte*)self + 88);
    }

    /// <summary>
    /// Row-major product of the matrix at offset 88 (A) and the one at offset 216 (B), written to
    /// result after rse. Each row of 4 doubles is 32 bytes.
    /// </summary>
    internal static viz.bzm* rny(viz.AnimationGroup* self, viz.bzm* result)
    {
        rse(result);
        int column;
        int row = 0;
        do
        {
            column = 0;
            do
            {
                // A[row][k] sits at 88 + row×32 + k×8 and B[k][col] at 216 + k×32 + col×8. The sum
                // over k = 0..3 gives result[row][col], and the added 0d does not change the
                // value.
                double value = *(double*)(column * 8 + (byte*)self + 216) * *(double*)((row << 2) * 8 + (byte*)self + 88) + 0d + *(double*)((row * 4 + 12) * 8 + (byte*)self) * *(double*)(column * 8 + (byte*)self + 248) + *(double*)(column * 8 + (byte*)self + 280) * *(double*)((row << 2) * 8 + (byte*)self + 104) + *(double*)(column * 8 + (byte*)self + 312) * *(double*)((row << 2) * 8 + (byte*)self + 112);
                *(double*)((row * 4 + column) * 8 + (byte*)result) = value;
                column += 1;
            }
            while (column < 4);
            row += 1;
        }
        while (row < 4);
        return result;
    }

    internal static std.ranges.bzq* rob(std.ranges.bzq* self, viz.kt.__l2.bze* _Fun)
    {
        return self;
    }

    internal static viz.AnimationGroup* roc(viz.kt.__l2.bze* self, std.tb* group)
    {
        return *(viz.AnimationGroup**)group;
    }

    internal static std.ranges.bzw* roi(std.ranges.bzw* self, viz.kj.__l2.bzg* _Fun)
    {
        return self;
    }

    /// <summary>
    /// Begin pointer from word 0. rok takes the end pointer at offset 4 instead.
    /// </summary>
    internal static std.bzk* roj(std.bzk* self, std.bzx* _Val)
    {
        *(void**)self = *(void**)_Val;
        return self;
    }

    internal static std.bzk* rok(std.bzk* self, std.bzx* _Val)
    {
        *(void**)self = *(void**)((byte*)_Val + 4);
        return self;
    }

    /// <summary>
    /// Reads the action pointer stored in the element's first word.
    /// </summary>
    internal static viz.AnimationActionBase* ron(viz.kj.__l2.bzg* self, std.bzy* action)
    {
        return *(viz.AnimationActionBase**)action;
    }

    internal static uint ros(std.ranges.bzn* self)
    {
        std.tx* vector = *(std.tx**)self;
        return (uint)((*(int*)((byte*)vector + 4) - *(int*)vector) >> 2);
    }

    /// <summary>
    /// Count of 4-byte elements between the begin and end pointers.
    /// </summary>
    internal static uint rov(std.bzx* _Val)
    {
        return (uint)((*(int*)((byte*)_Val + 4) - *(int*)_Val) >> 2);
    }
}
