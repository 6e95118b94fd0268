/*
 * Gives low-level access to native containers and objects by reading and writing raw memory at
 * fixed byte offsets. The containers are a hash table keyed by SketchEventType, whose buckets
 * index into a doubly linked list of 80-byte nodes, and vectors of Space and Sketch pointers. It
 * also covers two-word reference-counting handles and field accessors for SketchSettings, Space
 * and SpaceManager. Pointers are stored and loaded as 4-byte ints throughout, so every offset
 * assumes 4-byte pointers. The allocators share one scheme: counts whose byte size would overflow
 * 32 bits call kwe, zero bytes give null, 4096 bytes or more come from kvr and smaller sizes from
 * the one-argument @new. The matching deallocators hand the same byte count to kzo.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Global
{
    internal unsafe partial class Module1
    {
        /// <summary>
        /// Declared extern with MethodImplOptions.Unmanaged, so it has no managed body.
        /// ConstructBoundsCommand and EmplaceBoundsCommand load the manager and space pointers out
        /// of their slots and pass them here, with the bounds pointer passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern viz.SetSpaceBoundsCommand* ConstructSetSpaceBoundsCommand(viz.SetSpaceBoundsCommand* command, viz.SpaceManager* manager, viz.Space* space, viz.abr* bounds);
        /// <summary>
        /// Fills a two-word guard: the allocator pointer goes in the first 4 bytes and the second
        /// word is cleared to zero. The guard's own address is returned.
        /// </summary>
        internal static std.bri* InitAllocatorGuard(std.bri* guard, std.bre* allocator)
        {
            *((int*)(guard)) = ((int)allocator); *((int*)((nint)(guard) + 4)) = (0);
            return (guard);
        }
        /// <summary>
        /// The allocator occupies offset 0 of the pair, so the pair's address is returned as is;
        /// the other Get*Allocator, GetKeyEqual and GetCompressedPairValue helpers work the same
        /// way.
        /// </summary>
        internal static std.bre* GetNodeAllocator(std.bro* pair)
        {
            return ((std.bre*)(pair));
        }
        /// <summary>
        /// Fixed maximum list length, equal to the limit AllocateListNodes checks: 53687091 nodes
        /// of 80 bytes is 4294967280 bytes, the largest multiple of 80 that fits in a 32-bit size.
        /// </summary>
        internal static uint GetListMaxSize(std.brj* list)
        {
            return (uint)(53687091);
        }
        internal static std.brq* GetCompressedPairValue(std.brp* pair)
        {
            return ((std.brq*)(pair));
        }
        /// <summary>
        /// The maximum load factor is the float at byte 0 of the table. GetMaxLoadFactorStorage
        /// returns the address of that same float, and GetMinimumBucketsForSize divides by it.
        /// </summary>
        internal static float GetMaxLoadFactor(std.bqn* table)
        {
            return (*((float*)(table)));
        }
        /// <summary>
        /// Reads the int at byte 28 of the table; GetBucketIndex uses the int just before it, at
        /// byte 24, as its mask.
        /// </summary>
        internal static uint GetBucketCount(std.bqn* table)
        {
            return (uint)(*((int*)((nint)(table) + 28)));
        }
        /// <summary>
        /// Exchanges both words of two handles, first the node pointer and then the reference-count
        /// block pointer, through a temporary. No count is touched because ownership only trades
        /// places.
        /// </summary>
        internal static void SwapSharedPointer(std.bqi* left, std.bqi* _Right)
        {
            {
                eventpp.internal_.boj.Node* _Tmp = (eventpp.internal_.boj.Node*)(*((int*)(left))); *((int*)(left)) = (*((int*)(_Right))); *((int*)(_Right)) = ((int)_Tmp);
            } {
                std._Ref_count_base* _Tmp = (std._Ref_count_base*)(*((int*)((nint)(left) + 4))); *((int*)((nint)(left) + 4)) = (*((int*)((nint)(_Right) + 4))); *((int*)((nint)(_Right) + 4)) = ((int)_Tmp);
            }
        }
        /// <summary>
        /// Clears the target's second word, copies both words from _Right, then zeroes both words
        /// of _Right. Afterwards the target holds the pointer and count block, and the source is an
        /// empty handle like the ones InitEmpty produces.
        /// </summary>
        internal static std.bqm* MoveConstruct(std.bqm* target, std.bqm* _Right)
        {
            *((int*)((nint)(target) + 4)) = 0; *((int*)(target)) = (*((int*)(_Right))); {
                *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4)));
            } *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0);
            return (target);
        }
        /// <summary>
        /// 32-bit FNV-1a over the key's four bytes in memory order. It starts from the offset basis
        /// 2166136261; for each byte it XORs the byte in and multiplies by the prime 16777619,
        /// wrapping as uint. For a first byte of 1, the first step gives 2166136261 XOR 1 =
        /// 2166136260 before the multiply. HashKeyRepresentation and HashKeyBytes compute the
        /// identical value, and GetBucketIndex inlines it.
        /// </summary>
        internal static uint HashSketchEventType(viz.SketchEventType* _Keyval)
        {
            return ((((*(byte*)(_Keyval) ^ 2166136261u) * 16777619u ^ *(byte*)((nint)(_Keyval) + 1)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 2)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 3)) * 16777619u;
        }
        internal static viz.Sketch** AllocateSketchPointers(std.bqf* allocator, uint _Count)
        {
            if (_Count > (uint)(1073741823)) {
                kwe();
            } uint size = _Count << 2; return size == 0 ? null : size >= 4096 ? (viz.Sketch**)(kvr((uint)((int)size))) : (viz.Sketch**)(global::Global.Module1.@new(size));
        }
        internal static viz.Sketch** LoadSketchPointer(viz.Sketch*** _Val)
        {
            return ((viz.Sketch**)(*((int*)(_Val))));
        }
        /// <summary>
        /// Only the key pointer is stored, in the tuple's first word; the tag argument just selects
        /// this overload. GetTupleKey reads the same word back.
        /// </summary>
        internal static std.brc* InitKeyTuple(std.brc* tuple, std._Exact_args_t tag, viz.SketchEventType* _This_arg)
        {
            *((int*)(tuple)) = ((int)_This_arg);
            return (tuple);
        }
        /// <summary>
        /// Returns its argument unchanged, as do the other Forward, AddressOf, Move, Copy and
        /// Unfancy helpers in this class; only the pointer type is carried through.
        /// </summary>
        internal static std.brh** ForwardNodePointer(std.brh** _Val)
        {
            return ((std.brh**)(_Val));
        }
        internal static std.brh** AddressOfNodePointer(std.brh** _Arg)
        {
            return ((std.brh**)(_Arg));
        }
        internal static std.brh** ConstructNodePointer(std.brh** _Location, std.brh** source)
        {
            *((int*)(_Location)) = (*((int*)(source))); return (_Location);
        }
        internal static void SwapNodePointers(eventpp.internal_.boj.Node** _Left, eventpp.internal_.boj.Node** _Right)
        {
            eventpp.internal_.boj.Node* _Tmp = (eventpp.internal_.boj.Node*)(*((int*)(_Left))); *((int*)(_Left)) = (*((int*)(_Right))); *((int*)(_Right)) = ((int)_Tmp);
        }
        internal static std.bqm* ForwardSharedPointer(std.bqm* _Arg)
        {
            return ((std.bqm*)(_Arg));
        }
        internal static void MoveConstructFrom(std.bqi* target, std.bqi* _Right)
        {
            *((int*)(target)) = (*((int*)(_Right))); *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4))); *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0);
        }
        /// <summary>
        /// The first word is passed to qkp only when it is nonzero, so an empty holder does
        /// nothing.
        /// </summary>
        internal static void ReleaseNodeHolder(std.brs* holder)
        {
            if (*((int*)(holder)) != 0) {
                qkp(*((int*)(holder)));
            }
        }
        /// <summary>
        /// Maximum bucket-vector length. 1073741823 four-byte entries still give a 32-bit byte
        /// count, matching the limit in AllocateBuckets.
        /// </summary>
        internal static uint GetBucketVectorMaxSize(std.brt* vector)
        {
            return (uint)(1073741823);
        }
        /// <summary>
        /// Two iterators are equal exactly when they hold the same node pointer. InitListIterator
        /// does not store the list, so iterators are compared by node alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IteratorsEqual(std.bru* left, std.bru* _Right)
        {
            return ((byte)((*((int*)(left)) == *((int*)(_Right))) ? 1 : 0)) != 0;
        }
        /// <summary>
        /// A node's value starts 8 bytes in, after the next pointer at offset 0 and the previous
        /// pointer at offset 4. GetBucketIteratorValue applies the same offset to bucket iterators.
        /// </summary>
        internal static std.brg* GetIteratorValue(std.bru* iterator)
        {
            return ((std.brg*)(*((int*)(iterator)) + 8));
        }
        internal static std.brg* GetBucketIteratorValue(std.bnn* iterator)
        {
            return ((std.brg*)(*((int*)(iterator)) + 8));
        }
        /// <summary>
        /// Moves the nodes [_First, _Last) of a circular doubly linked list so they sit just before
        /// _Before, and returns _Last. The three next links are rewritten first, using the old
        /// previous pointers held in locals, and then the three previous links; reordering these
        /// writes would lose values still needed. Example: for H A B C D, moving [C, D) before A
        /// sets B.next = D, C.next = A, H.next = C, A.prev = C, D.prev = B and C.prev = H, giving H
        /// C A B D.
        /// </summary>
        internal static std.brh* SpliceNodes(std.brh* _Before, std.brh* _First, std.brh* _Last)
        {
            std.brh* firstPrevious = (std.brh*)(*((int*)((nint)(_First) + 4))); *((int*)(firstPrevious)) = ((int)_Last);
            std.brh* lastPrevious = (std.brh*)(*((int*)((nint)(_Last) + 4))); *((int*)(lastPrevious)) = ((int)_Before);
            std.brh* beforePrevious = (std.brh*)(*((int*)((nint)(_Before) + 4))); *((int*)(beforePrevious)) = ((int)_First);
            *((int*)((nint)(_Before) + 4)) = ((int)lastPrevious); *((int*)((nint)(_Last) + 4)) = ((int)firstPrevious); *((int*)((nint)(_First) + 4)) = ((int)beforePrevious);
            return (_Last);
        }
        internal static uint GetNodeAllocatorMaxSize(std.bre* allocator)
        {
            return (uint)(53687091);
        }
        internal static std.brh* AllocateListNodes(std.bre* allocator, uint _Count)
        {
            if (_Count > (uint)(53687091)) {
                kwe();
            } uint size = _Count * 80; return size == 0 ? null : size >= 4096 ? (std.brh*)(kvr((uint)((int)size))) : (std.brh*)(global::Global.Module1.@new(size));
        }
        /// <summary>
        /// Frees _Count * 80 bytes, the same size AllocateListNodes computed, so the count must
        /// match the one used to allocate.
        /// </summary>
        internal static void DeallocateListNodes(std.bre* allocator, std.brh* _Ptr, uint _Count)
        {
            kzo((void*)_Ptr, _Count * 80u);
        }
        internal static std.bre* GetListAllocator(std.brj* list)
        {
            return ((std.bre*)(list));
        }
        internal static std.brx* GetKeyEqual(std.brw* pair)
        {
            return ((std.brx*)(pair));
        }
        internal static float* GetMaxLoadFactorStorage(std.bqn* table)
        {
            return ((float*)(table));
        }
        /// <summary>
        /// Returns the bucket count that keeps _For_size elements within the maximum load factor:
        /// ceil(_For_size / factor). With factor 1.0, 10 elements need 10 buckets; with 0.75 they
        /// need ceil(13.33) = 14.
        /// </summary>
        internal static uint GetMinimumBucketsForSize(std.bqn* table, uint _For_size)
        {
            float _Grow_factor = (*((float*)(table))); return (uint)(double)(float)(System.Math.Ceiling((double)(float)((double)(float)(double)(_For_size) / (double)_Grow_factor)));
        }
        /// <summary>
        /// Hashes with the same FNV-1a steps as HashSketchEventType, then keeps only the bits set
        /// in the mask at byte 24 of the table. With a mask of 7, the result is the hash's low
        /// three bits, a bucket index from 0 to 7.
        /// </summary>
        internal static uint GetBucketIndex(std.bqn* table, viz.SketchEventType* _Keyval)
        {
            uint _Bucket = ((((*(byte*)(_Keyval) ^ 2166136261u) * 16777619u ^ *(byte*)((nint)(_Keyval) + 1)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 2)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 3)) * 16777619u; return (uint)(*((int*)((nint)(table) + 24))) & _Bucket;
        }
        /// <summary>
        /// The table's list head pointer sits at byte 4 of the table and is copied into the
        /// iterator at result.
        /// </summary>
        internal static std.bnn* GetTableListHead(std.bqn* table, std.bnn* result)
        {
            *((int*)(result)) = (*((int*)((nint)(table) + 4))); return (result);
        }
        /// <summary>
        /// Keys are compared as whole 4-byte ints, which are the same four bytes the hash reads, so
        /// keys that compare equal hash to the same bucket. The comparer argument is not read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool KeysEqual(std.brx* comparer, viz.SketchEventType* _Left, viz.SketchEventType* _Right)
        {
            return ((byte)((*((int*)(_Left)) == *((int*)(_Right))) ? 1 : 0)) != 0;
        }
        internal static uint HashKeyRepresentation(viz.SketchEventType* _Keyval)
        {
            return ((((*(byte*)(_Keyval) ^ 2166136261u) * 16777619u ^ *(byte*)((nint)(_Keyval) + 1)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 2)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 3)) * 16777619u;
        }
        internal static viz.Sketch** ForwardSketchPointer(viz.Sketch** _Val)
        {
            return ((viz.Sketch**)(_Val));
        }
        /// <summary>
        /// Has no body, so calling it changes nothing; the same holds for the other empty Verify,
        /// Destroy and DestroyUninitialized methods in this class.
        /// </summary>
        internal static void VerifySketchOffset(viz.Sketch*** _Val, int* _Off)
        {
        }
        internal static viz.Sketch*** ForwardSketchIterator(viz.Sketch*** _Arg)
        {
            return ((viz.Sketch***)(_Arg));
        }
        internal static std.bry* InitKeyReference(std.bry* reference, viz.SketchEventType* _Arg)
        {
            *((int*)(reference)) = ((int)_Arg); return (reference);
        }
        internal static eventpp.internal_.boj.Node** ForwardEventNode(eventpp.internal_.boj.Node** _Arg)
        {
            return ((eventpp.internal_.boj.Node**)(_Arg));
        }
        internal static void VerifyBucketRange(std.bnn* _First, std.bnn* _Last)
        {
        }
        internal static std.bnn* LoadBucket(std.bnn** _It)
        {
            return ((std.bnn*)(*((int*)(_It))));
        }
        internal static uint HashKeyBytes(viz.SketchEventType* _Keyval)
        {
            return ((((*(byte*)(_Keyval) ^ 2166136261u) * 16777619u ^ *(byte*)((nint)(_Keyval) + 1)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 2)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 3)) * 16777619u;
        }
        internal static std.bsa* GetBucketAllocator(std.brz* pair)
        {
            return ((std.bsa*)(pair));
        }
        internal static std.bsa* GetBucketAllocatorConst(std.brz* pair)
        {
            return ((std.bsa*)(pair));
        }
        internal static uint GetBucketAllocatorMaxSize(std.bsa* allocator)
        {
            return (uint)(1073741823);
        }
        /// <summary>
        /// Capacity is the distance from the first element (word 0) to the end of storage (word at
        /// byte 8), counted in 4-byte slots: first 1000 and end 1040 give 10. GetBucketVectorSize
        /// measures to the last-element pointer at byte 4 instead.
        /// </summary>
        internal static uint GetBucketVectorCapacity(std.brt* vector)
        {
            return (uint)(((byte*)(*((int*)((nint)(vector) + 8))) - (byte*)(*((int*)(vector)))) >> 2);
        }
        internal static uint GetBucketVectorSize(std.brt* vector)
        {
            return (uint)(((byte*)(*((int*)((nint)(vector) + 4))) - (byte*)(*((int*)(vector)))) >> 2);
        }
        /// <summary>
        /// Uses the same size limit and allocation path as AllocateSketchPointers, for 4-byte
        /// bucket entries.
        /// </summary>
        internal static std.bnn* AllocateBuckets(std.bsa* allocator, uint _Count)
        {
            if (_Count > (uint)(1073741823)) {
                kwe();
            } uint size = _Count << 2; return size == 0 ? null : size >= 4096 ? (std.bnn*)(kvr((uint)((int)size))) : (std.bnn*)(global::Global.Module1.@new(size));
        }
        /// <summary>
        /// Frees _Count &lt;&lt; 2 bytes, so _Count must equal the allocated count.
        /// </summary>
        internal static void DeallocateBuckets(std.bsa* allocator, std.bnn* _Ptr, uint _Count)
        {
            kzo((void*)_Ptr, _Count << 2);
        }
        internal static std.bre* GetNodeAllocatorConst(std.bro* pair)
        {
            return ((std.bre*)(pair));
        }
        internal static std.bnn* GetListHead(std.brj* list, std.bnn* result)
        {
            *((int*)(result)) = (*((int*)(list))); return (result);
        }
        internal static float* GetLoadFactorStorage(std.bra* pair)
        {
            return ((float*)(pair));
        }
        /// <summary>
        /// Only the node is stored; the list argument is dropped, leaving a one-word iterator.
        /// </summary>
        internal static std.bnn* InitBucketIterator(std.bnn* iterator, std.brh* node, std.brv* list)
        {
            *((int*)(iterator)) = ((int)node); return (iterator);
        }
        internal static viz.SketchEventType* GetTupleKey(std.brc* _Tuple)
        {
            return ((viz.SketchEventType*)(*((int*)(_Tuple))));
        }
        internal static void DestroyBucket(std.bnn* _Obj)
        {
        }
        internal static void DestroyBucketRange(std.bnn** _First, std.bnn** _Last)
        {
        }
        /// <summary>
        /// Continues FNV-1a from _Val instead of the fixed offset basis. Passing 2166136261
        /// reproduces HashKeyBytes, and passing an earlier hash folds these four bytes into it.
        /// </summary>
        internal static uint AppendHashBytes(uint _Val, viz.SketchEventType* _Keyval)
        {
            return ((((*(byte*)(_Keyval) ^ _Val) * 16777619u ^ *(byte*)((nint)(_Keyval) + 1)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 2)) * 16777619u ^ *(byte*)((nint)(_Keyval) + 3)) * 16777619u;
        }
        /// <summary>
        /// The backout record holds a start pointer at byte 0 and a current pointer at byte 4.
        /// Releasing sets start equal to current, which leaves nothing to undo, and returns the
        /// current position.
        /// </summary>
        internal static std.bnn* ReleaseUninitializedBuckets(std.bsc* backout)
        {
            *((int*)(backout)) = (*((int*)((nint)(backout) + 4))); return ((std.bnn*)(*((int*)((nint)(backout) + 4))));
        }
        internal static void DestroyUninitializedBuckets(std.bsc* backout)
        {
        }
        /// <summary>
        /// Both pointers start at _Dest, meaning no buckets have been constructed yet.
        /// </summary>
        internal static std.bsc* InitUninitializedBuckets(std.bsc* backout, std.bnn* _Dest)
        {
            *((int*)(backout)) = ((int)_Dest); *((int*)((nint)(backout) + 4)) = ((int)_Dest); return (backout);
        }
        internal static std.bru* InitListIterator(std.bru* iterator, std.brh* _Pnode, std.brv* _Plist)
        {
            *((int*)(iterator)) = ((int)_Pnode); return (iterator);
        }
        internal static std.brc* ForwardKeyTuple(std.brc* _Arg)
        {
            return ((std.brc*)(_Arg));
        }
        internal static std.bnn* ForwardBucket(std.bnn* _Arg)
        {
            return ((std.bnn*)(_Arg));
        }
        /// <summary>
        /// Records the list, the node before _First_ (taken from _First_'s previous link at offset
        /// 4) and _First_ itself. This keeps the predecessor of the range available after the first
        /// node is unlinked.
        /// </summary>
        internal static std.bqn._Range_eraser* InitRangeEraser(std.bqn._Range_eraser* eraser, std.brj* _List_, std.brh* _First_)
        {
            *((int*)(eraser)) = ((int)_List_); *((int*)((nint)(eraser) + 4)) = (*((int*)((nint)(_First_) + 4))); *((int*)((nint)(eraser) + 8)) = ((int)_First_); return (eraser);
        }
        internal static void DestroyListValue(std.brv* list)
        {
        }
        internal static std.bnn* AddressOfBucket(std.bnn* _Val)
        {
            return ((std.bnn*)(_Val));
        }
        /// <summary>
        /// Frees a single 80-byte node, the same size AllocateListNodes uses per node.
        /// </summary>
        internal static void DeallocateListNode(std.bre* _Al, std.brh* _Ptr)
        {
            kzo((void*)_Ptr, 80u);
        }
        internal static void DestroyNodePointer(std.brh** _Obj)
        {
        }
        internal static void FreeListNodes(std.bre* _Al, std.brh* _Ptr, uint _Count)
        {
            kzo((void*)_Ptr, _Count * 80u);
        }
        /// <summary>
        /// Placement form: returns _Where unchanged and ignores size, so construction happens in
        /// memory the caller already owns.
        /// </summary>
        internal static void* @new(uint size, void* _Where, cr.__clr_placement_new_t tag)
        {
            return (_Where);
        }
        /// <summary>
        /// SketchSettings fields sit at fixed offsets: an int at byte 4, a bool at byte 24, another
        /// int at byte 28 and a StrokePattern stored as an int at byte 32.
        /// </summary>
        internal static int GetSketchPrimaryValue(viz.SketchSettings* settings)
        {
            return ((int)(*((int*)((nint)(settings) + 4))));
        }
        /// <summary>
        /// Any nonzero byte at offset 24 reads as true; SetSketchFlag writes the bool back to that
        /// same byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool GetSketchFlag(viz.SketchSettings* settings)
        {
            return ((byte)((*((byte*)((nint)(settings) + 24))) != 0 ? 1 : 0)) != 0;
        }
        internal static void SetSketchFlag(viz.SketchSettings* settings, [MarshalAs(UnmanagedType.U1)]bool value)
        {
            *((bool*)((nint)(settings) + 24)) = (value);
        }
        internal static int GetSketchSecondaryValue(viz.SketchSettings* settings)
        {
            return ((int)(*((int*)((nint)(settings) + 28))));
        }
        /// <summary>
        /// The stored int is cast straight to StrokePattern, so a value that matches no enum member
        /// is returned as is.
        /// </summary>
        internal static viz.StrokePattern GetStrokePattern(viz.SketchSettings* settings)
        {
            return ((viz.StrokePattern)(*((int*)((nint)(settings) + 32))));
        }
        internal static void SetStrokePattern(viz.SketchSettings* settings, viz.StrokePattern value)
        {
            *((int*)((nint)(settings) + 32)) = ((int)value);
        }
        /// <summary>
        /// Returns one of the three argument pointers, not a copy. It first picks _Min_val if *_Val
        /// &lt; *_Min_val, otherwise _Val, and then _Max_val wins if *_Max_val &lt; *_Val. For
        /// bounds 0..10, 5 gives _Val, -3 gives _Min_val and 12 gives _Max_val. The upper test
        /// reads *_Val, not the first pick, so min 10, max 0 and value 5 give _Max_val.
        /// </summary>
        internal static int* Clamp(int* _Val, int* _Min_val, int* _Max_val)
        {
            int* _Tmp0 = ((byte)((*((int*)(_Val)) < *((int*)(_Min_val))) ? 1 : 0)) == 0 ? _Val : _Min_val; return ((byte)((*((int*)(_Max_val)) < *((int*)(_Val))) ? 1 : 0)) == 0 ? _Tmp0 : _Max_val;
        }
        /// <summary>
        /// Gives the same result as the three-argument Clamp: the comparison is a plain int &lt;
        /// and _Pred is never called.
        /// </summary>
        internal static int* Clamp(int* _Val, int* _Min_val, int* _Max_val, std.mr _Pred)
        {
            int* _Tmp1 = ((byte)((*((int*)(_Val)) < *((int*)(_Min_val))) ? 1 : 0)) == 0 ? _Val : _Min_val; return ((byte)((*((int*)(_Max_val)) < *((int*)(_Val))) ? 1 : 0)) == 0 ? _Tmp1 : _Max_val;
        }
        /// <summary>
        /// Compares the two ints with &lt;; the comparer argument is not read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsLess(std.mr* comparer, int* _Left, int* _Right)
        {
            return ((byte)((*((int*)(_Left)) < *((int*)(_Right))) ? 1 : 0)) != 0;
        }
        [SpecialName]
        internal static nlohmann.json_abi_v3_11_3.gu.__l2.bsw* CopyConstruct(nlohmann.json_abi_v3_11_3.gu.__l2.bsw* target, nlohmann.json_abi_v3_11_3.gu.__l2.bsw* source)
        {
            *((int*)(target)) = (*((int*)(source))); return (target);
        }
        /// <summary>
        /// A Space keeps its manager pointer at byte 4.
        /// </summary>
        internal static viz.SpaceManager* GetSpaceManager(viz.Space* space)
        {
            return ((viz.SpaceManager*)(*((int*)((nint)(space) + 4))));
        }
        /// <summary>
        /// Space flags are single bytes at offsets 8, 9, 11 and 13. A nonzero byte at 11 makes both
        /// IsPrimaryFlagEffective and IsSecondaryFlagEffective false, whatever bytes 8 and 9 hold.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsPrimaryFlagEffective(viz.Space* space)
        {
            return ((byte)((*((byte*)((nint)(space) + 8))) != 0 && (*((byte*)((nint)(space) + 11))) == 0 ? 1 : 0)) != 0;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsSecondaryFlagEffective(viz.Space* space)
        {
            return ((byte)((*((byte*)((nint)(space) + 9))) != 0 && (*((byte*)((nint)(space) + 11))) == 0 ? 1 : 0)) != 0;
        }
        /// <summary>
        /// Byte 13 is read on its own and is not affected by byte 11.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsSpaceFlagSet(viz.Space* space)
        {
            return ((byte)((*((byte*)((nint)(space) + 13))) != 0 ? 1 : 0)) != 0;
        }
        /// <summary>
        /// The two strings start 24 bytes apart, at 16 and 40. The bounds follow at 64 and the two
        /// colors at 112 and 128.
        /// </summary>
        internal static std.abl* GetSpaceFirstString(viz.Space* space)
        {
            return ((std.abl*)((nint)(space) + 16));
        }
        internal static std.abl* GetSpaceSecondString(viz.Space* space)
        {
            return ((std.abl*)((nint)(space) + 40));
        }
        internal static viz.abr* GetSpaceBounds(viz.Space* space)
        {
            return ((viz.abr*)((nint)(space) + 64));
        }
        internal static viz.rc* GetSpaceFirstColor(viz.Space* space)
        {
            return ((viz.rc*)((nint)(space) + 112));
        }
        internal static viz.rc* GetSpaceSecondColor(viz.Space* space)
        {
            return ((viz.rc*)((nint)(space) + 128));
        }
        /// <summary>
        /// Nothing is copied; the target comes back unchanged.
        /// </summary>
        [SpecialName]
        internal static viz.ln.__l2.btb* CopyConstruct(viz.ln.__l2.btb* target, viz.ln.__l2.btb* source)
        {
            return (target);
        }
        /// <summary>
        /// Each ReleaseReference overload passes the same address, reinterpreted as another handle
        /// type, to its release routine; the handle's words are not cleared here.
        /// </summary>
        internal static void ReleaseReference(std.btu* handle)
        {
            qpc((std.bui*)handle);
        }
        internal static void ReleaseReference(std.btt* handle)
        {
            qpd((std.buh*)handle);
        }
        internal static void ReleaseReference(std.btr* handle)
        {
            qpe((std.bue*)handle);
        }
        /// <summary>
        /// Stores the begin and end pointers; GetSpaceRangeSize then counts the 4-byte entries
        /// between them, so begin 2000 and end 2012 give 3.
        /// </summary>
        internal static std.btf* InitSpaceRange(std.btf* range, viz.Space** _First_arg, viz.Space** _Last_arg)
        {
            *((int*)(range)) = ((int)_First_arg); *((int*)((nint)(range) + 4)) = ((int)_Last_arg); return (range);
        }
        /// <summary>
        /// Frees only when the first pointer is nonzero. The byte count is (end - first) rounded
        /// down to a multiple of 4: first 1000 and end 1040 free 40 bytes. All three words are
        /// zeroed afterwards, so a repeated call, or DestroySpaceVector, finds nothing to free.
        /// </summary>
        internal static void TidySpaceVector(std.bts* vector)
        {
            if (*((int*)(vector)) != 0) {
                kzo((void*)(*((int*)(vector))), (uint)((*((int*)((nint)(vector) + 8)) - *((int*)(vector))) >> 2 << 2)); *((int*)(vector)) = 0; *((int*)((nint)(vector) + 4)) = (0); *((int*)((nint)(vector) + 8)) = (0);
            }
        }
        internal static std.bud* InitSpaceAllocator(std.bud* allocator)
        {
            return (allocator);
        }
        /// <summary>
        /// Each InitEmpty overload zeroes both words of a two-word handle, the same state
        /// MoveConstruct leaves in its source.
        /// </summary>
        internal static std.btr* InitEmpty(std.btr* handle)
        {
            *((int*)(handle)) = 0; *((int*)((nint)(handle) + 4)) = (0); return (handle);
        }
        internal static std.bue* InitEmpty(std.bue* handle)
        {
            *((int*)(handle)) = 0; *((int*)((nint)(handle) + 4)) = (0); return (handle);
        }
        internal static std.btt* InitEmpty(std.btt* handle)
        {
            *((int*)(handle)) = 0; *((int*)((nint)(handle) + 4)) = (0); return (handle);
        }
        internal static std.buh* InitEmpty(std.buh* handle)
        {
            *((int*)(handle)) = 0; *((int*)((nint)(handle) + 4)) = (0); return (handle);
        }
        internal static std.btu* InitEmpty(std.btu* handle)
        {
            *((int*)(handle)) = 0; *((int*)((nint)(handle) + 4)) = (0); return (handle);
        }
        internal static std.bui* InitEmpty(std.bui* handle)
        {
            *((int*)(handle)) = 0; *((int*)((nint)(handle) + 4)) = (0); return (handle);
        }
        internal static viz.rc* ForwardColor(viz.rc* _Arg)
        {
            return ((viz.rc*)(_Arg));
        }
        internal static viz.SpaceManager** ForwardSpaceManager(viz.SpaceManager** _Arg)
        {
            return ((viz.SpaceManager**)(_Arg));
        }
        internal static std.bts* ForwardSpaceVector(std.bts* _Arg)
        {
            return ((std.bts*)(_Arg));
        }
        internal static viz.SetSpaceVisibilityCommand* ForwardVisibilityCommand(viz.SetSpaceVisibilityCommand* _Val)
        {
            return ((viz.SetSpaceVisibilityCommand*)(_Val));
        }
        internal static viz.Space** ForwardSpace(viz.Space** _Arg)
        {
            return ((viz.Space**)(_Arg));
        }
        internal static viz.abr* ForwardBounds(viz.abr* _Arg)
        {
            return ((viz.abr*)(_Arg));
        }
        internal static viz.SetSpaceBoundsCommand* ForwardBoundsCommand(viz.SetSpaceBoundsCommand* _Val)
        {
            return ((viz.SetSpaceBoundsCommand*)(_Val));
        }
        internal static viz.SetSpaceColorCommand* ForwardColorCommand(viz.SetSpaceColorCommand* _Val)
        {
            return ((viz.SetSpaceColorCommand*)(_Val));
        }
        /// <summary>
        /// All three vector words are zeroed, and the allocator argument is not read.
        /// </summary>
        internal static std.bur* InitVectorPair(std.bur* pair, std._One_then_variadic_args_t tag, std.bud* _Val1)
        {
            *((int*)(pair)) = 0; *((int*)((nint)(pair) + 4)) = (0); *((int*)((nint)(pair) + 8)) = (0); return (pair);
        }
        /// <summary>
        /// Moves exactly like the std.bqm overload: the target receives both words and the source
        /// is zeroed. The std.btt and std.btr overloads below do the same.
        /// </summary>
        internal static std.btu* MoveConstruct(std.btu* target, std.btu* _Right)
        {
            *((int*)((nint)(target) + 4)) = 0; *((int*)(target)) = (*((int*)(_Right)));{
                *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4)));
            } *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0); return (target);
        }
        internal static std.btt* MoveConstruct(std.btt* target, std.btt* _Right)
        {
            *((int*)((nint)(target) + 4)) = 0; *((int*)(target)) = (*((int*)(_Right)));{
                *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4)));
            } *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0); return (target);
        }
        internal static std.btr* MoveConstruct(std.btr* target, std.btr* _Right)
        {
            *((int*)((nint)(target) + 4)) = 0; *((int*)(target)) = (*((int*)(_Right)));{
                *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4)));
            } *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0); return (target);
        }
        internal static uint GetSpaceRangeSize(std.btf* range)
        {
            return (uint)(((byte*)(*((int*)((nint)(range) + 4))) - (byte*)(*((int*)(range)))) >> 2);
        }
        internal static viz.Space** GetSpaceRangeEnd(std.btf* range)
        {
            return ((viz.Space**)(*((int*)((nint)(range) + 4))));
        }
        internal static viz.Space** GetSpaceRangeBegin(std.btf* range)
        {
            return ((viz.Space**)(*((int*)(range))));
        }
        internal static void DestroySpaceVector(std.bts* vector)
        {
            if (*((int*)(vector)) != 0) {
                kzo((void*)(*((int*)(vector))), (uint)((*((int*)((nint)(vector) + 8)) - *((int*)(vector))) >> 2 << 2)); *((int*)(vector)) = 0; *((int*)((nint)(vector) + 4)) = (0); *((int*)((nint)(vector) + 8)) = (0);
            }
        }
        [SpecialName]
        internal static std.bud* CopyConstruct(std.bud* target, std.bud* source)
        {
            return (target);
        }
        /// <summary>
        /// Loads the manager and space pointers out of their slots and constructs the command in
        /// _Obj, passing bounds unchanged. The constructor's return value is discarded here, while
        /// EmplaceBoundsCommand returns it.
        /// </summary>
        internal static void ConstructBoundsCommand(viz.SetSpaceBoundsCommand* _Obj, viz.SpaceManager** manager, viz.Space** space, viz.abr* bounds)
        {
            ConstructSetSpaceBoundsCommand(_Obj, (viz.SpaceManager*)(*((int*)(manager))), (viz.Space*)(*((int*)(space))), bounds);
        }
        internal static std.bud* ForwardSpaceAllocator(std.bud* _Arg)
        {
            return ((std.bud*)(_Arg));
        }
        internal static viz.Space*** ForwardSpaceIterator(viz.Space*** _Arg)
        {
            return ((viz.Space***)(_Arg));
        }
        internal static viz.Space** UnwrapSpaceIterator(viz.Space*** _It)
        {
            return ((viz.Space**)(*((int*)(_It))));
        }
        internal static viz.Space** UnwrapSpaceSentinel(viz.Space*** _Se)
        {
            return ((viz.Space**)(*((int*)(_Se))));
        }
        /// <summary>
        /// Passes the range to qri and returns the end of the destination: _Dest advanced by as
        /// many 4-byte entries as [_First, _Last) holds. Three pointers give _Dest + 12 bytes. The
        /// allocator is not read.
        /// </summary>
        internal static viz.Space** UninitializedMoveSpaces(viz.Space** _First, viz.Space** _Last, viz.Space** _Dest, std.bud* _Al)
        {
            viz.Space** _UFirst = _First;
            viz.Space** _ULast = _Last;
            qri(_UFirst, _ULast, _Dest); return ((viz.Space**)((((nint)(_ULast) - (nint)(_UFirst)) >> 2) * 4 + (nint)(_Dest)));
        }
        internal static viz.Space** LoadSpacePointer(viz.Space*** _Val)
        {
            return ((viz.Space**)(*((int*)(_Val))));
        }
        internal static std.btu* ForwardHandle(std.btu* _Arg)
        {
            return ((std.btu*)(_Arg));
        }
        /// <summary>
        /// Like MoveConstruct, but without clearing the target first: both words are copied across
        /// and then both words of _Right are zeroed.
        /// </summary>
        internal static void MoveConstructFrom(std.bui* target, std.bui* _Right)
        {
            *((int*)(target)) = (*((int*)(_Right))); *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4))); *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0);
        }
        internal static std.btt* ForwardHandle(std.btt* _Arg)
        {
            return ((std.btt*)(_Arg));
        }
        internal static void MoveConstructFrom(std.buh* target, std.buh* _Right)
        {
            *((int*)(target)) = (*((int*)(_Right))); *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4))); *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0);
        }
        internal static std.btr* ForwardHandle(std.btr* _Arg)
        {
            return ((std.btr*)(_Arg));
        }
        internal static void MoveConstructFrom(std.bue* target, std.bue* _Right)
        {
            *((int*)(target)) = (*((int*)(_Right))); *((int*)((nint)(target) + 4)) = (*((int*)((nint)(_Right) + 4))); *((int*)(_Right)) = 0; *((int*)((nint)(_Right) + 4)) = (0);
        }
        internal static void DestroySpaceRange(viz.Space** _First, viz.Space** _Last, std.bud* _Al)
        {
        }
        /// <summary>
        /// Zeroes the first, last and end words, giving a vector with no buffer.
        /// </summary>
        internal static std.bus* InitEmpty(std.bus* vector)
        {
            *((int*)(vector)) = 0; *((int*)((nint)(vector) + 4)) = (0); *((int*)((nint)(vector) + 8)) = (0); return (vector);
        }
        /// <summary>
        /// The guard's first word points to a vector. If that word and the vector's buffer pointer
        /// are both nonzero, the buffer is freed by capacity and the vector's three words are
        /// zeroed, as TidySpaceVector does.
        /// </summary>
        internal static void DestroyTidyGuard(std.but* guard)
        {
            if (*((int*)(guard)) != 0) {
                std.bus* _Al = (std.bus*)(*((int*)(guard))); if (*((int*)(_Al)) != 0) {
                    kzo((void*)(*((int*)(_Al))), (uint)((*((int*)((nint)(_Al) + 8)) - *((int*)(_Al))) >> 2 << 2)); *((int*)(_Al)) = 0; *((int*)((nint)(_Al) + 4)) = (0); *((int*)((nint)(_Al) + 8)) = (0);
                }
            }
        }
        internal static std.bud* GetSpaceVectorAllocator(std.bts* vector)
        {
            return ((std.bud*)(vector));
        }
        /// <summary>
        /// Capacities above 1073741823 call qro first. The first and last pointers both go to the
        /// new buffer's start, so the size is 0, and the end pointer goes to start + capacity * 4.
        /// All three words are overwritten without freeing any buffer they held.
        /// </summary>
        internal static void BuyCapacity(std.bts* vector, uint _Newcapacity)
        {
            if (_Newcapacity > (uint)(1073741823)) {
                qro();
            } viz.Space** _Ptr = AllocateSpacePointers((std.bud*)(vector), _Newcapacity); *((int*)(vector)) = ((int)_Ptr); *((int*)((nint)(vector) + 4)) = ((int)_Ptr); *((int*)((nint)(vector) + 8)) = (((int)(viz.Space**)((nint)(_Newcapacity) * 4 + (nint)(_Ptr))));
        }
        internal static void DeallocateSpacePointers(std.bud* allocator, viz.Space** _Ptr, uint _Count)
        {
            kzo((void*)_Ptr, _Count << 2);
        }
        /// <summary>
        /// Builds the command the same way as ConstructBoundsCommand, but returns the pointer the
        /// constructor gives back.
        /// </summary>
        internal static viz.SetSpaceBoundsCommand* EmplaceBoundsCommand(viz.SetSpaceBoundsCommand* _Location, viz.SpaceManager** manager, viz.Space** space, viz.abr* bounds)
        {
            viz.Space* spaceValue = (viz.Space*)(*((int*)(space)));
            viz.SpaceManager* managerValue = (viz.SpaceManager*)(*((int*)(manager)));
            return ConstructSetSpaceBoundsCommand(_Location, managerValue, spaceValue, bounds);
        }
        internal static viz.Space*** AddressOfSpaceIterator(viz.Space*** _Arg)
        {
            return ((viz.Space***)(_Arg));
        }
        internal static viz.Space** AddressOfSpace(viz.Space** _Val)
        {
            return ((viz.Space**)(_Val));
        }
        internal static viz.Space** UnfancySpace(viz.Space** _Ptr)
        {
            return ((viz.Space**)(_Ptr));
        }
        /// <summary>
        /// Uses the same backout scheme as ReleaseUninitializedBuckets, applied to Space pointers;
        /// InitUninitializedSpaces also keeps the allocator at byte 8.
        /// </summary>
        internal static viz.Space** ReleaseUninitializedSpaces(std.buw* backout)
        {
            *((int*)(backout)) = (*((int*)((nint)(backout) + 4))); return ((viz.Space**)(*((int*)((nint)(backout) + 4))));
        }
        internal static void DestroyUninitializedSpaces(std.buw* backout)
        {
        }
        internal static std.buw* InitUninitializedSpaces(std.buw* backout, viz.Space** _Dest, std.bud* _Al_)
        {
            *((int*)(backout)) = ((int)_Dest); *((int*)((nint)(backout) + 4)) = ((int)_Dest); *((int*)((nint)(backout) + 8)) = ((int)_Al_); return (backout);
        }
        internal static std.bud* GetPairAllocator(std.bur* pair)
        {
            return ((std.bud*)(pair));
        }
        /// <summary>
        /// Does the same as BuyCapacity without its own limit check; AllocateSpacePointers still
        /// calls kwe for counts above 1073741823.
        /// </summary>
        internal static void BuyRawCapacity(std.bts* vector, uint _Newcapacity)
        {
            viz.Space** _Ptr = AllocateSpacePointers((std.bud*)(vector), _Newcapacity); *((int*)(vector)) = ((int)_Ptr); *((int*)((nint)(vector) + 4)) = ((int)_Ptr); *((int*)((nint)(vector) + 8)) = (((int)(viz.Space**)((nint)(_Newcapacity) * 4 + (nint)(_Ptr))));
        }
        internal static uint GetSpaceVectorMaxSize(std.bts* vector)
        {
            return (uint)(1073741823);
        }
        /// <summary>
        /// Starts the target as an all-zero vector, then passes qrz the source's element count,
        /// (last - first) &gt;&gt; 2, together with the addresses of the source's first and last
        /// words.
        /// </summary>
        [SpecialName]
        internal static std.bts* CopyConstruct(std.bts* target, std.bts* _Right)
        {
            *((int*)(target)) = 0; *((int*)((nint)(target) + 4)) = (0); *((int*)((nint)(target) + 8)) = (0); qrz(target, (uint)(((byte*)(*((int*)((nint)(_Right) + 4)))-(byte*)(*((int*)(_Right))))>>2), (viz.Space***)_Right, (viz.Space***)((nint)(_Right) + 4)); return (target);
        }
        internal static viz.Space** ForwardSpacePointer(viz.Space** _Arg)
        {
            return ((viz.Space**)(_Arg));
        }
        internal static void ConstructWithAllocator(std.bud* _Al, viz.Space** _Ptr, viz.Space** source)
        {
            *((int*)(_Ptr)) = (*((int*)(source)));
        }
        /// <summary>
        /// The count is read through a pointer and then allocated as in AllocateSpacePointers.
        /// </summary>
        internal static viz.Space** AllocateSpaceCount(std.bud* _Al, uint* _Count)
        {
            return AllocateSpacePointers((std.bud*)(_Al), (uint)(*((int*)(_Count))));
        }
        internal static std.bur* InitVectorPairFromAllocator(std.bur* pair, std._One_then_variadic_args_t tag, std.bud* _Val1)
        {
            *((int*)(pair)) = 0; *((int*)((nint)(pair) + 4)) = (0); *((int*)((nint)(pair) + 8)) = (0); return (pair);
        }
        internal static std.bud* RebindSpaceAllocator(std.bud* target, std.bud* _Al)
        {
            return (target);
        }
        internal static uint GetSpaceAllocatorMaxSize(std.bud* allocator)
        {
            return (uint)(1073741823);
        }
        internal static std.bud* GetSpaceVectorAllocatorConst(std.bts* vector)
        {
            return ((std.bud*)(vector));
        }
        internal static void VerifySpaceOffset(viz.Space*** _Val, int* _Off)
        {
        }
        internal static viz.Space*** MoveSpaceIterator(viz.Space*** _Arg)
        {
            return ((viz.Space***)(_Arg));
        }
        internal static viz.Space** ReadSpacePointer(viz.Space*** _Val)
        {
            return ((viz.Space**)(*((int*)(_Val))));
        }
        internal static viz.Space** PlaceSpacePointer(viz.Space** _Location, viz.Space** source)
        {
            *((int*)(_Location)) = (*((int*)(source))); return (_Location);
        }
        internal static std.bud* MoveSpaceAllocator(std.bud* _Arg)
        {
            return ((std.bud*)(_Arg));
        }
        internal static viz.Space*** CopySpaceIterator(viz.Space*** _Arg)
        {
            return ((viz.Space***)(_Arg));
        }
        internal static viz.Space** UnwrapSpaceIteratorCopy(viz.Space*** _It)
        {
            return ((viz.Space**)(*((int*)(_It))));
        }
        internal static viz.Space** UnwrapSpaceSentinelCopy(viz.Space*** _Se)
        {
            return ((viz.Space**)(*((int*)(_Se))));
        }
        /// <summary>
        /// Has the same shape as UninitializedMoveSpaces, but passes the range to qso.
        /// </summary>
        internal static viz.Space** UninitializedCopySpaces(viz.Space** _First, viz.Space** _Last, viz.Space** _Dest, std.bud* _Al)
        {
            viz.Space** _UFirst = _First;
            viz.Space** _ULast = _Last;
            qso(_UFirst, _ULast, _Dest); return ((viz.Space**)((((nint)(_ULast) - (nint)(_UFirst)) >> 2) * 4 + (nint)(_Dest)));
        }
        internal static std.bud* GetPairAllocatorConst(std.bur* pair)
        {
            return ((std.bud*)(pair));
        }
        /// <summary>
        /// Uses the same size limit and allocation path as AllocateSketchPointers, for 4-byte Space
        /// pointers.
        /// </summary>
        internal static viz.Space** AllocateSpacePointers(std.bud* allocator, uint _Count)
        {
            if (_Count > (uint)(1073741823)) {
                kwe();
            } uint size = _Count << 2; return size == 0 ? null : size >= 4096 ? (viz.Space**)(kvr((uint)((int)size))) : (viz.Space**)(global::Global.Module1.@new(size));
        }
        internal static viz.Space** AddressOfSpacePointer(viz.Space** _Val)
        {
            return ((viz.Space**)(_Val));
        }
        internal static viz.Space** MoveSpacePointer(viz.Space** _Arg)
        {
            return ((viz.Space**)(_Arg));
        }
        internal static void ConstructWithAllocatorCopy(std.bud* _Al, viz.Space** _Ptr, viz.Space** source)
        {
            *((int*)(_Ptr)) = (*((int*)(source)));
        }
        internal static viz.Space** PlaceSpacePointerCopy(viz.Space** _Location, viz.Space** source)
        {
            *((int*)(_Location)) = (*((int*)(source))); return (_Location);
        }
        internal static void* @new(uint size, void* _Where, fq.__clr_placement_new_t tag)
        {
            return (_Where);
        }
        /// <summary>
        /// SpaceManager flags are the bytes at offsets 100 and 101, and any nonzero byte reads as
        /// true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsManagerFirstFlagSet(viz.SpaceManager* manager)
        {
            return ((byte)((*((byte*)((nint)(manager) + 100))) != 0 ? 1 : 0)) != 0;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool IsManagerSecondFlagSet(viz.SpaceManager* manager)
        {
            return ((byte)((*((byte*)((nint)(manager) + 101))) != 0 ? 1 : 0)) != 0;
        }
        /// <summary>
        /// Works like the earlier ReleaseReference overloads: the handle is reinterpreted and
        /// passed on, with its words left as they are.
        /// </summary>
        internal static void ReleaseReference(std.bvd* handle)
        {
            qvd((std.bvk*)handle);
        }
        internal static void ReleaseReference(std.bvg* handle)
        {
            qvb((std.bvp*)handle);
        }
    }
}
