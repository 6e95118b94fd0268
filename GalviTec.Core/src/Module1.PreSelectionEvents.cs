/*
 * Provides pointer-level helpers for two parallel sets of hash containers, one keyed by
 * viz.SpatialSelectionStatus and one by viz.PreSelectionEventType, along with field readers for
 * manager and section settings. Each hash object keeps four fields at fixed offsets: the maximum
 * load factor as a float at byte 0, the end node pointer at byte 4, a mask at byte 24 and the
 * bucket count at byte 28. Keys are hashed with FNV-1a over their first four bytes and compared as
 * 32-bit integers, so keys that compare equal always hash alike. List nodes are 80-byte blocks
 * linked through a next pointer at byte 0 and a previous pointer at byte 4, with the stored value
 * starting at byte 8. Each Allocate caps its count so the byte size fits in 32 bits, and the
 * matching Deallocate or FreeNode recomputes that size from the count, so it must be given the
 * same count. All offsets assume 4-byte pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{

    /// <summary>
    /// Stores the node read through newValue into the slot at value and returns the node the slot
    /// held before, so the caller receives the old node back to deal with.
    /// </summary>
    internal static unsafe std.gmz* ExchangeNode(std.gmz** value, void** newValue)
    {
        std.gmz* old = *value;
        *value = (std.gmz*)*newValue;
        return old;
    }

    /// <summary>
    /// Same exchange for gmr nodes. newValue is read as a void pointer and cast, so the caller must
    /// pass a slot that really holds a gmr node.
    /// </summary>
    internal static unsafe std.gmr* ExchangeNode(std.gmr** value, void** newValue)
    {
        std.gmr* old = *value;
        *value = (std.gmr*)*newValue;
        return old;
    }

    /// <summary>
    /// Copies only the pointer, so target and source then refer to the same node.
    /// </summary>
    internal static unsafe void AssignPointer(std.gmr** target, std.gmr** source)
    {
        *target = *source;
    }

    internal static unsafe void AssignPointer(std.gmz** target, std.gmz** source)
    {
        *target = *source;
    }

    internal static unsafe void AssignPointer(std.cby** target, std.cby** source)
    {
        *target = *source;
    }

    /// <summary>
    /// Copies the pointer at byte 4 into byte 0 and returns it. Afterwards both slots are equal
    /// again, as they were right after ConstructBackout, and the returned pointer is whatever byte
    /// 4 held at the time of the call.
    /// </summary>
    internal static unsafe std.bzl* ReleaseBackout(std.ccl* backout)
    {
        std.bzl* last = *(std.bzl**)((byte*)backout + 4);
        *(std.bzl**)backout = last;
        return last;
    }

    /// <summary>
    /// Has no body, so destroying a backout runs no cleanup on anything between its two slots.
    /// </summary>
    internal static unsafe void DestroyBackout(std.ccl* backout)
    {
    }

    /// <summary>
    /// Points both the byte-0 and the byte-4 slot at destination, so the backout starts with equal
    /// slots. ReleaseBackout later reads the byte-4 slot back.
    /// </summary>
    internal static unsafe std.ccl* ConstructBackout(std.ccl* backout, std.bzl* destination)
    {
        *(std.bzl**)backout = destination;
        *(std.bzl**)((byte*)backout + 4) = destination;
        return backout;
    }

    /// <summary>
    /// The holder keeps the allocator at byte 0 and the node at byte 4, the layout
    /// ConstructNodeAllocation sets up.
    /// </summary>
    internal static unsafe void DestroyNodeAllocation(std.gna* holder)
    {
        void* node = *(void**)((byte*)holder + 4);
        // A null slot, which is what ConstructNodeAllocation leaves, is skipped, so destroying a
        // holder that never allocated calls nothing.
        if (node != null)
        {
            // The 80 must match the size AllocateNode passed to @new.
            kzo(node, 80u);
        }
    }

    internal static unsafe void AllocateNode(std.gna* holder)
    {
        *(void**)((byte*)holder + 4) = null;
        // The slot was nulled just before this call, so while @new runs it never holds a stale
        // pointer, and DestroyNodeAllocation skips a null slot.
        void* node = @new(80u);
        *(void**)((byte*)holder + 4) = node;
    }

    /// <summary>
    /// Records the allocator at byte 0 and an empty node slot at byte 4. AllocateNode fills the
    /// slot, and DestroyNodeAllocation hands any non-null node to kzo.
    /// </summary>
    internal static unsafe std.gna* ConstructNodeAllocation(std.gna* holder, std.gmw* allocator)
    {
        *(std.gmw**)holder = allocator;
        *(void**)((byte*)holder + 4) = null;
        return holder;
    }

    internal static unsafe void DestroyNodeAllocation(std.gnb* holder)
    {
        void* node = *(void**)((byte*)holder + 4);
        if (node != null)
        {
            kzo(node, 80u);
        }
    }

    /// <summary>
    /// Same two-step allocation as the gna holder: clear the slot, then store the fresh 80-byte
    /// block.
    /// </summary>
    internal static unsafe void AllocateNode(std.gnb* holder)
    {
        *(void**)((byte*)holder + 4) = null;
        void* node = @new(80u);
        *(void**)((byte*)holder + 4) = node;
    }

    internal static unsafe std.gnb* ConstructNodeAllocation(std.gnb* holder, std.gmo* allocator)
    {
        *(std.gmo**)holder = allocator;
        *(void**)((byte*)holder + 4) = null;
        return holder;
    }

    /// <summary>
    /// The allocator sits at byte 0 of the pair, so the pair's own address is returned with a new
    /// type.
    /// </summary>
    internal static unsafe std.gmo* GetAllocator(std.gnk* pair)
    {
        return (std.gmo*)pair;
    }

    /// <summary>
    /// 53687091 is the largest count whose size in 80-byte nodes fits a 32-bit uint: 53687091 × 80
    /// = 4294967280, just under 2^32. The list argument is not read.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.gnc* list)
    {
        return 53687091u;
    }

    internal static unsafe std.gnm* GetInnerPair(std.gnl* pair)
    {
        return (std.gnm*)pair;
    }

    /// <summary>
    /// The maximum load factor is the float at byte 0. GetLoadFactorReference returns that same
    /// address for writing.
    /// </summary>
    internal static unsafe float GetMaxLoadFactor(std.gma* hash)
    {
        return *(float*)hash;
    }

    /// <summary>
    /// The bucket count is the uint at byte 28, next to the mask at byte 24 that GetBucketIndex
    /// applies.
    /// </summary>
    internal static unsafe uint GetBucketCount(std.gma* hash)
    {
        return *(uint*)((byte*)hash + 28);
    }

    /// <summary>
    /// Swaps both halves of two shared-pointer pairs: the node pointer at byte 0 and the
    /// reference-count block at byte 4. No count is changed, because each reference simply moves to
    /// the other object.
    /// </summary>
    internal static unsafe void SwapShared(std.gln* left, std.gln* right)
    {
        eventpp.internal_.glb.Node* node = *(eventpp.internal_.glb.Node**)left;
        *(eventpp.internal_.glb.Node**)left = *(eventpp.internal_.glb.Node**)right;
        *(eventpp.internal_.glb.Node**)right = node;
        std._Ref_count_base* count = *(std._Ref_count_base**)((byte*)left + 4);
        *(std._Ref_count_base**)((byte*)left + 4) = *(std._Ref_count_base**)((byte*)right + 4);
        *(std._Ref_count_base**)((byte*)right + 4) = count;
    }

    /// <summary>
    /// Move-constructs a pointer pair. Target takes both of source's slots and source is left with
    /// both null, so one object holds the reference and the count needs no change.
    /// </summary>
    internal static unsafe std.glz* MoveConstructShared(std.glz* target, std.glz* source)
    {
        *(void**)((byte*)target + 4) = null;
        *(void**)target = *(void**)source;
        *(void**)((byte*)target + 4) = *(void**)((byte*)source + 4);
        *(void**)source = null;
        *(void**)((byte*)source + 4) = null;
        return target;
    }

    /// <summary>
    /// FNV-1a over the key's first four bytes. It starts from the offset basis 2166136261, then for
    /// each byte XORs it in and multiplies by the prime 16777619, wrapping modulo 2^32 in the
    /// default unchecked context. Bytes are read in memory order, so the value depends on the
    /// platform's byte order.
    /// </summary>
    internal static unsafe uint HashKey(viz.SpatialSelectionStatus* key)
    {
        byte* bytes = (byte*)key;
        uint hash = 2166136261u;
        // A zero byte leaves the XOR unchanged, so for a first byte of 0 this step is just
        // 2166136261 × 16777619 mod 2^32.
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    /// <summary>
    /// Counterpart for the PreSelectionEventType set. The allocator sits at byte 0 of the pair.
    /// </summary>
    internal static unsafe std.gmw* GetAllocator(std.gno* pair)
    {
        return (std.gmw*)pair;
    }

    /// <summary>
    /// Same 80-byte-node limit as the SpatialSelectionStatus list.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.gnd* list)
    {
        return 53687091u;
    }

    internal static unsafe std.gnq* GetInnerPair(std.gnp* pair)
    {
        return (std.gnq*)pair;
    }

    /// <summary>
    /// Same layout as gma: the maximum load factor at byte 0 and the bucket count at byte 28.
    /// </summary>
    internal static unsafe float GetMaxLoadFactor(std.gmd* hash)
    {
        return *(float*)hash;
    }

    internal static unsafe uint GetBucketCount(std.gmd* hash)
    {
        return *(uint*)((byte*)hash + 28);
    }

    /// <summary>
    /// Swaps node and reference-count pointers between two pairs, exactly as the glb version does.
    /// </summary>
    internal static unsafe void SwapShared(std.glq* left, std.glq* right)
    {
        eventpp.internal_.gkz.Node* node = *(eventpp.internal_.gkz.Node**)left;
        *(eventpp.internal_.gkz.Node**)left = *(eventpp.internal_.gkz.Node**)right;
        *(eventpp.internal_.gkz.Node**)right = node;
        std._Ref_count_base* count = *(std._Ref_count_base**)((byte*)left + 4);
        *(std._Ref_count_base**)((byte*)left + 4) = *(std._Ref_count_base**)((byte*)right + 4);
        *(std._Ref_count_base**)((byte*)right + 4) = count;
    }

    /// <summary>
    /// Leaves source with both slots null after target takes them.
    /// </summary>
    internal static unsafe std.gmc* MoveConstructShared(std.gmc* target, std.gmc* source)
    {
        *(void**)((byte*)target + 4) = null;
        *(void**)target = *(void**)source;
        *(void**)((byte*)target + 4) = *(void**)((byte*)source + 4);
        *(void**)source = null;
        *(void**)((byte*)source + 4) = null;
        return target;
    }

    /// <summary>
    /// Same FNV-1a steps as the SpatialSelectionStatus HashKey, applied to an event type's four
    /// bytes.
    /// </summary>
    internal static unsafe uint HashKey(viz.PreSelectionEventType* key)
    {
        byte* bytes = (byte*)key;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    /// <summary>
    /// Nulls three pointer slots at bytes 0, 4 and 8, so the data starts with no storage.
    /// </summary>
    internal static unsafe std.ccc* ConstructVectorData(std.ccc* data)
    {
        *(void**)data = null;
        *(void**)((byte*)data + 4) = null;
        *(void**)((byte*)data + 8) = null;
        return data;
    }

    /// <summary>
    /// Two-slot variant: only bytes 0 and 4 are nulled.
    /// </summary>
    internal static unsafe std.cck* ConstructVectorData(std.cck* data)
    {
        *(void**)data = null;
        *(void**)((byte*)data + 4) = null;
        return data;
    }

    /// <summary>
    /// Caps count at 357913941 so that count × 12 still fits in 32 bits (357913941 × 12 =
    /// 4294967292). A larger count goes to kwe before the multiply happens.
    /// </summary>
    internal static unsafe std.cby* Allocate(std.cbz* allocator, uint count)
    {
        if (count > 357913941u)
        {
            kwe();
        }
        uint bytes = count * 12u;
        void* memory;
        // A zero count yields null without calling any allocator.
        if (bytes == 0u)
        {
            memory = null;
        }
        else if (bytes >= 4096u)
        {
            // Requests of 4096 bytes or more go to kvr, smaller ones to @new. For example, 400
            // elements need 4800 bytes and take this path, while 100 elements need 1200 bytes and
            // use @new.
            memory = kvr(bytes);
        }
        else
        {
            memory = @new(bytes);
        }
        return (std.cby*)memory;
    }

    /// <summary>
    /// Recomputes the byte size as count × 12, so it must get the same count that Allocate
    /// received.
    /// </summary>
    internal static unsafe void Deallocate(std.cbz* allocator, std.cby* pointer, uint count)
    {
        kzo((void*)pointer, count * 12u);
    }

    /// <summary>
    /// Stores the key's address, not a copy, so the key must outlive the tuple. GetTupleValue reads
    /// that address back.
    /// </summary>
    internal static unsafe std.gmm* ConstructTuple(std.gmm* tuple, std._Exact_args_t exactArgs, viz.SpatialSelectionStatus* value)
    {
        *(viz.SpatialSelectionStatus**)tuple = value;
        return tuple;
    }

    internal static unsafe std.gmu* ConstructTuple(std.gmu* tuple, std._Exact_args_t exactArgs, viz.PreSelectionEventType* value)
    {
        *(viz.PreSelectionEventType**)tuple = value;
        return tuple;
    }

    /// <summary>
    /// Has no body, so nothing is done at the location.
    /// </summary>
    internal static unsafe void Destroy(viz.ShapeType* location)
    {
    }

    /// <summary>
    /// Forward and Move overloads in this class only return their argument.
    /// </summary>
    internal static unsafe std.bzl* Forward(std.bzl* argument)
    {
        return argument;
    }

    internal static unsafe std.gmr** Move(std.gmr** value)
    {
        return value;
    }

    internal static unsafe std.gmr** Forward(std.gmr** argument)
    {
        return argument;
    }

    /// <summary>
    /// Writes the pointer read from source into location and returns location. Because the element
    /// is itself a pointer, no constructor runs.
    /// </summary>
    internal static unsafe std.gmr** ConstructAt(std.gmr** location, std.gmr** source)
    {
        *location = *source;
        return location;
    }

    internal static unsafe std.gmz** Move(std.gmz** value)
    {
        return value;
    }

    internal static unsafe std.gmz** Forward(std.gmz** argument)
    {
        return argument;
    }

    internal static unsafe std.gmz** ConstructAt(std.gmz** location, std.gmz** source)
    {
        *location = *source;
        return location;
    }

    internal static unsafe std.cby** Move(std.cby** value)
    {
        return value;
    }

    internal static unsafe std.cby** Forward(std.cby** argument)
    {
        return argument;
    }

    internal static unsafe std.cby** ConstructAt(std.cby** location, std.cby** source)
    {
        *location = *source;
        return location;
    }

    /// <summary>
    /// Swaps two node pointers through a temporary.
    /// </summary>
    internal static unsafe void Swap(eventpp.internal_.glb.Node** left, eventpp.internal_.glb.Node** right)
    {
        eventpp.internal_.glb.Node* node = *left;
        *left = *right;
        *right = node;
    }

    internal static unsafe std.glz* Forward(std.glz* argument)
    {
        return argument;
    }

    /// <summary>
    /// Like MoveConstructShared, but it does not first clear target's byte-4 slot. Whatever target
    /// held is overwritten without being released, so target should be empty on entry.
    /// </summary>
    internal static unsafe void TakeShared(std.gln* target, std.gln* source)
    {
        *(void**)target = *(void**)source;
        *(void**)((byte*)target + 4) = *(void**)((byte*)source + 4);
        *(void**)source = null;
        *(void**)((byte*)source + 4) = null;
    }

    internal static unsafe void Swap(eventpp.internal_.gkz.Node** left, eventpp.internal_.gkz.Node** right)
    {
        eventpp.internal_.gkz.Node* node = *left;
        *left = *right;
        *right = node;
    }

    internal static unsafe std.gmc* Forward(std.gmc* argument)
    {
        return argument;
    }

    internal static unsafe void TakeShared(std.glq* target, std.glq* source)
    {
        *(void**)target = *(void**)source;
        *(void**)((byte*)target + 4) = *(void**)((byte*)source + 4);
        *(void**)source = null;
        *(void**)((byte*)source + 4) = null;
    }

    /// <summary>
    /// Reads the owned pointer at byte 0 and passes it to afgr only when it is non-null, so an
    /// empty owner does nothing.
    /// </summary>
    internal static unsafe void DestroyOwned(std.gns* owner)
    {
        std.gms* owned = *(std.gms**)owner;
        if (owned != null)
        {
            afgr(owned);
        }
    }

    /// <summary>
    /// Same null check before afgf for a gmk-owning pointer.
    /// </summary>
    internal static unsafe void DestroyOwned(std.gnt* owner)
    {
        std.gmk* owned = *(std.gmk**)owner;
        if (owned != null)
        {
            afgf(owned);
        }
    }

    /// <summary>
    /// 1073741823 is 2^30 − 1, the largest count of 4-byte elements whose byte size (count &lt;&lt;
    /// 2) fits in 32 bits.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.gnu* vector)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Two iterators are equal when they hold the same node pointer at byte 0. The list they came
    /// from is not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.gnv* left, std.gnv* right)
    {
        return *(void**)left == *(void**)right;
    }

    /// <summary>
    /// The value starts 8 bytes into the node, after the next and previous pointers, so this
    /// returns an address inside the node rather than a copy.
    /// </summary>
    internal static unsafe std.gmq* Dereference(std.gnv* iterator)
    {
        return (std.gmq*)(*(byte**)iterator + 8);
    }

    internal static unsafe std.gmq* Dereference(std.gkw* iterator)
    {
        return (std.gmq*)(*(byte**)iterator + 8);
    }

    /// <summary>
    /// Moves the nodes from first up to, but not including, last so that they sit just before
    /// `before`, by rewriting six links (byte 0 is next, byte 4 is previous). For example, in A B C
    /// D E with before = B, first = D and last = E, the result is A D B C E. Each previous pointer
    /// is read before any previous pointer is written. first must differ from last, and before must
    /// not lie inside the moved range.
    /// </summary>
    internal static unsafe std.gmr* Splice(std.gmr* before, std.gmr* first, std.gmr* last)
    {
        std.gmr* firstPrevious = *(std.gmr**)((byte*)first + 4);
        *(std.gmr**)firstPrevious = last;
        std.gmr* lastPrevious = *(std.gmr**)((byte*)last + 4);
        *(std.gmr**)lastPrevious = before;
        std.gmr* beforePrevious = *(std.gmr**)((byte*)before + 4);
        *(std.gmr**)beforePrevious = first;
        *(std.gmr**)((byte*)before + 4) = lastPrevious;
        *(std.gmr**)((byte*)last + 4) = firstPrevious;
        *(std.gmr**)((byte*)first + 4) = beforePrevious;
        // Returns last, which now follows the node that used to precede first.
        return last;
    }

    /// <summary>
    /// Limit for 80-byte gmr nodes: 53687091 × 80 stays under 2^32.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.gmo* allocator)
    {
        return 53687091u;
    }

    internal static unsafe std.gmr* Allocate(std.gmo* allocator, uint count)
    {
        if (count > 53687091u)
        {
            kwe();
        }
        uint bytes = count * 80u;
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
        return (std.gmr*)memory;
    }

    /// <summary>
    /// Must receive the count passed to Allocate, since the size is recomputed as count × 80.
    /// </summary>
    internal static unsafe void Deallocate(std.gmo* allocator, std.gmr* pointer, uint count)
    {
        kzo((void*)pointer, count * 80u);
    }

    internal static unsafe std.gmo* GetAllocator(std.gnc* list)
    {
        return (std.gmo*)list;
    }

    internal static unsafe std.gny* GetKeyEqual(std.gnx* pair)
    {
        return (std.gny*)pair;
    }

    /// <summary>
    /// Returns the address of the float at byte 0, so callers can change the maximum load factor in
    /// place.
    /// </summary>
    internal static unsafe float* GetLoadFactorReference(std.gma* hash)
    {
        return (float*)hash;
    }

    /// <summary>
    /// Computes the smallest bucket count that keeps size / buckets at or below the maximum load
    /// factor, as ceil(size / factor). For example, 10 elements at factor 0.75 give ceil(13.33) =
    /// 14, at factor 1.0 they give 10, and an empty container gives 0.
    /// </summary>
    internal static unsafe uint GetMinBuckets(std.gma* hash, uint size)
    {
        float maxLoadFactor = *(float*)hash;
        return (uint)(float)Math.Ceiling((float)((float)size / maxLoadFactor));
    }

    /// <summary>
    /// Hashes the key with the same FNV-1a steps as HashKey, then ANDs the result with the uint at
    /// byte 24, so the index never exceeds that word. A mask of 7, for instance, keeps only the low
    /// three bits, giving 0 to 7.
    /// </summary>
    internal static unsafe uint GetBucketIndex(std.gma* hash, viz.SpatialSelectionStatus* key)
    {
        byte* bytes = (byte*)key;
        uint keyHash = 2166136261u;
        keyHash = (keyHash ^ bytes[0]) * 16777619u;
        keyHash = (keyHash ^ bytes[1]) * 16777619u;
        keyHash = (keyHash ^ bytes[2]) * 16777619u;
        keyHash = (keyHash ^ bytes[3]) * 16777619u;
        return *(uint*)((byte*)hash + 24) & keyHash;
    }

    /// <summary>
    /// The end iterator takes the node pointer stored at byte 4 of the hash object.
    /// </summary>
    internal static unsafe std.gkw* GetEnd(std.gma* hash, std.gkw* result)
    {
        *(void**)result = *(void**)((byte*)hash + 4);
        return result;
    }

    /// <summary>
    /// Compares keys as 32-bit integers over the same four bytes the hash reads, so keys that
    /// compare equal always land in the same bucket. The comparer argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeysEqual(std.gny* comparer, viz.SpatialSelectionStatus* left, viz.SpatialSelectionStatus* right)
    {
        return *(int*)left == *(int*)right;
    }

    /// <summary>
    /// Produces the same value as HashKey, GetBucketIndex's hash and HashRepresentation for any
    /// given key.
    /// </summary>
    internal static unsafe uint DoHash(viz.SpatialSelectionStatus* key)
    {
        byte* bytes = (byte*)key;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static unsafe uint GetMaxSize(std.gnz* vector)
    {
        return 1073741823u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.goa* left, std.goa* right)
    {
        return *(void**)left == *(void**)right;
    }

    internal static unsafe std.gmy* Dereference(std.goa* iterator)
    {
        return (std.gmy*)(*(byte**)iterator + 8);
    }

    internal static unsafe std.gmy* Dereference(std.gkx* iterator)
    {
        return (std.gmy*)(*(byte**)iterator + 8);
    }

    /// <summary>
    /// Same six-link relinking as the gmr Splice, with the same preconditions: first differs from
    /// last, and before lies outside the moved range.
    /// </summary>
    internal static unsafe std.gmz* Splice(std.gmz* before, std.gmz* first, std.gmz* last)
    {
        std.gmz* firstPrevious = *(std.gmz**)((byte*)first + 4);
        *(std.gmz**)firstPrevious = last;
        std.gmz* lastPrevious = *(std.gmz**)((byte*)last + 4);
        *(std.gmz**)lastPrevious = before;
        std.gmz* beforePrevious = *(std.gmz**)((byte*)before + 4);
        *(std.gmz**)beforePrevious = first;
        *(std.gmz**)((byte*)before + 4) = lastPrevious;
        *(std.gmz**)((byte*)last + 4) = firstPrevious;
        *(std.gmz**)((byte*)first + 4) = beforePrevious;
        return last;
    }

    internal static unsafe uint GetMaxSize(std.gmw* allocator)
    {
        return 53687091u;
    }

    /// <summary>
    /// Same 80-byte limits and allocation paths as the gmo Allocate.
    /// </summary>
    internal static unsafe std.gmz* Allocate(std.gmw* allocator, uint count)
    {
        if (count > 53687091u)
        {
            kwe();
        }
        uint bytes = count * 80u;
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
        return (std.gmz*)memory;
    }

    internal static unsafe void Deallocate(std.gmw* allocator, std.gmz* pointer, uint count)
    {
        kzo((void*)pointer, count * 80u);
    }

    internal static unsafe std.gmw* GetAllocator(std.gnd* list)
    {
        return (std.gmw*)list;
    }

    internal static unsafe std.god* GetKeyEqual(std.goc* pair)
    {
        return (std.god*)pair;
    }

    internal static unsafe float* GetLoadFactorReference(std.gmd* hash)
    {
        return (float*)hash;
    }

    /// <summary>
    /// Also ceil(size / factor) with the factor read from byte 0; 0 elements give 0.
    /// </summary>
    internal static unsafe uint GetMinBuckets(std.gmd* hash, uint size)
    {
        float maxLoadFactor = *(float*)hash;
        return (uint)(float)Math.Ceiling((float)((float)size / maxLoadFactor));
    }

    /// <summary>
    /// Masks the FNV-1a hash with the uint at byte 24 of this hash object.
    /// </summary>
    internal static unsafe uint GetBucketIndex(std.gmd* hash, viz.PreSelectionEventType* key)
    {
        byte* bytes = (byte*)key;
        uint keyHash = 2166136261u;
        keyHash = (keyHash ^ bytes[0]) * 16777619u;
        keyHash = (keyHash ^ bytes[1]) * 16777619u;
        keyHash = (keyHash ^ bytes[2]) * 16777619u;
        keyHash = (keyHash ^ bytes[3]) * 16777619u;
        return *(uint*)((byte*)hash + 24) & keyHash;
    }

    internal static unsafe std.gkx* GetEnd(std.gmd* hash, std.gkx* result)
    {
        *(void**)result = *(void**)((byte*)hash + 4);
        return result;
    }

    /// <summary>
    /// Equality over the same four bytes hashed above, so equal event types share a bucket.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeysEqual(std.god* comparer, viz.PreSelectionEventType* left, viz.PreSelectionEventType* right)
    {
        return *(int*)left == *(int*)right;
    }

    internal static unsafe uint DoHash(viz.PreSelectionEventType* key)
    {
        byte* bytes = (byte*)key;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    /// <summary>
    /// Keeps the argument's address, not its value.
    /// </summary>
    internal static unsafe std.goe* ConstructWrapper(std.goe* wrapper, viz.SpatialSelectionStatus* argument)
    {
        *(viz.SpatialSelectionStatus**)wrapper = argument;
        return wrapper;
    }

    internal static unsafe std.gof* ConstructWrapper(std.gof* wrapper, viz.PreSelectionEventType* argument)
    {
        *(viz.PreSelectionEventType**)wrapper = argument;
        return wrapper;
    }

    internal static unsafe std.bzl* Move(std.bzl* value)
    {
        return value;
    }

    internal static unsafe eventpp.internal_.glb.Node** Forward(eventpp.internal_.glb.Node** argument)
    {
        return argument;
    }

    internal static unsafe eventpp.internal_.gkz.Node** Forward(eventpp.internal_.gkz.Node** argument)
    {
        return argument;
    }

    /// <summary>
    /// Has no body, so the iterators in the range get no teardown.
    /// </summary>
    internal static unsafe void DestroyRange(std.gkw* first, std.gkw* last)
    {
    }

    /// <summary>
    /// Reads the iterator pointer held in the slot.
    /// </summary>
    internal static unsafe std.gkw* Unwrap(std.gkw** iterator)
    {
        return *iterator;
    }

    /// <summary>
    /// Same FNV-1a over four bytes, starting from the offset basis.
    /// </summary>
    internal static unsafe uint HashRepresentation(viz.SpatialSelectionStatus* key)
    {
        byte* bytes = (byte*)key;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static unsafe void DestroyRange(std.gkx* first, std.gkx* last)
    {
    }

    internal static unsafe std.gkx* Unwrap(std.gkx** iterator)
    {
        return *iterator;
    }

    internal static unsafe uint HashRepresentation(viz.PreSelectionEventType* key)
    {
        byte* bytes = (byte*)key;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static unsafe std.goh* GetAllocator(std.gog* pair)
    {
        return (std.goh*)pair;
    }

    internal static unsafe std.goh* GetAllocatorReference(std.gog* pair)
    {
        return (std.goh*)pair;
    }

    internal static unsafe uint GetMaxSize(std.goh* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Capacity in 4-byte elements: the byte distance from the start pointer (byte 0) to the end of
    /// storage (byte 8), shifted right by 2. Pointers 16 bytes apart give a capacity of 4.
    /// </summary>
    internal static unsafe uint GetCapacity(std.gnu* vector)
    {
        return (uint)((*(byte**)((byte*)vector + 8) - *(byte**)vector) >> 2);
    }

    /// <summary>
    /// Size uses the last-used pointer at byte 4 in the same way. It stays at or below capacity as
    /// long as byte 4 lies between bytes 0 and 8.
    /// </summary>
    internal static unsafe uint GetSize(std.gnu* vector)
    {
        return (uint)((*(byte**)((byte*)vector + 4) - *(byte**)vector) >> 2);
    }

    /// <summary>
    /// count &lt;&lt; 2 equals count × 4, and the 1073741823 cap keeps that product in 32 bits.
    /// Counts of 1024 or more (4096 bytes) go to kvr, and zero gives null.
    /// </summary>
    internal static unsafe std.gkw* Allocate(std.goh* allocator, uint count)
    {
        if (count > 1073741823u)
        {
            kwe();
        }
        uint bytes = count << 2;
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
        return (std.gkw*)memory;
    }

    /// <summary>
    /// The shift must use the same count that Allocate received.
    /// </summary>
    internal static unsafe void Deallocate(std.goh* allocator, std.gkw* pointer, uint count)
    {
        kzo((void*)pointer, count << 2);
    }

    internal static unsafe std.gmo* GetAllocatorReference(std.gnk* pair)
    {
        return (std.gmo*)pair;
    }

    /// <summary>
    /// For a list, the end iterator takes the pointer at byte 0 of the list.
    /// </summary>
    internal static unsafe std.gkw* GetEnd(std.gnc* list, std.gkw* result)
    {
        *(void**)result = *(void**)list;
        return result;
    }

    internal static unsafe float* GetLoadFactorReference(std.gmk* hash)
    {
        return (float*)hash;
    }

    internal static unsafe std.gok* GetAllocator(std.goj* pair)
    {
        return (std.gok*)pair;
    }

    internal static unsafe std.gok* GetAllocatorReference(std.goj* pair)
    {
        return (std.gok*)pair;
    }

    internal static unsafe uint GetMaxSize(std.gok* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Same layout as gnu: start at byte 0, last used at byte 4, end of storage at byte 8.
    /// </summary>
    internal static unsafe uint GetCapacity(std.gnz* vector)
    {
        return (uint)((*(byte**)((byte*)vector + 8) - *(byte**)vector) >> 2);
    }

    internal static unsafe uint GetSize(std.gnz* vector)
    {
        return (uint)((*(byte**)((byte*)vector + 4) - *(byte**)vector) >> 2);
    }

    /// <summary>
    /// Same 4-byte-element scheme as the goh Allocate.
    /// </summary>
    internal static unsafe std.gkx* Allocate(std.gok* allocator, uint count)
    {
        if (count > 1073741823u)
        {
            kwe();
        }
        uint bytes = count << 2;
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
        return (std.gkx*)memory;
    }

    internal static unsafe void Deallocate(std.gok* allocator, std.gkx* pointer, uint count)
    {
        kzo((void*)pointer, count << 2);
    }

    internal static unsafe std.gmw* GetAllocatorReference(std.gno* pair)
    {
        return (std.gmw*)pair;
    }

    internal static unsafe std.gkx* GetEnd(std.gnd* list, std.gkx* result)
    {
        *(void**)result = *(void**)list;
        return result;
    }

    internal static unsafe float* GetLoadFactorReference(std.gms* hash)
    {
        return (float*)hash;
    }

    /// <summary>
    /// Stores only the node. The list argument is not recorded, which is why IteratorEquals
    /// compares nodes alone.
    /// </summary>
    internal static unsafe std.gkw* ConstructIterator(std.gkw* iterator, std.gmr* node, std.gnw* list)
    {
        *(std.gmr**)iterator = node;
        return iterator;
    }

    internal static unsafe std.gkx* ConstructIterator(std.gkx* iterator, std.gmz* node, std.gob* list)
    {
        *(std.gmz**)iterator = node;
        return iterator;
    }

    /// <summary>
    /// Returns the key address that ConstructTuple stored.
    /// </summary>
    internal static unsafe viz.SpatialSelectionStatus* GetTupleValue(std.gmm* tuple)
    {
        return *(viz.SpatialSelectionStatus**)tuple;
    }

    internal static unsafe viz.PreSelectionEventType* GetTupleValue(std.gmu* tuple)
    {
        return *(viz.PreSelectionEventType**)tuple;
    }

    internal static unsafe void Destroy(std.gkw* value)
    {
    }

    internal static unsafe void DestroyRange(std.gkw** first, std.gkw** last)
    {
    }

    /// <summary>
    /// Continues an FNV-1a hash from value instead of the offset basis, so AppendFnv1a(2166136261,
    /// key) equals HashKey(key). Chaining calls hashes several keys in sequence.
    /// </summary>
    internal static unsafe uint AppendFnv1a(uint value, viz.SpatialSelectionStatus* key)
    {
        byte* bytes = (byte*)key;
        uint hash = value;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static unsafe void Destroy(std.gkx* value)
    {
    }

    internal static unsafe void DestroyRange(std.gkx** first, std.gkx** last)
    {
    }

    internal static unsafe uint AppendFnv1a(uint value, viz.PreSelectionEventType* key)
    {
        byte* bytes = (byte*)key;
        uint hash = value;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    /// <summary>
    /// Copies byte 4 into byte 0 and returns it, as the bzl backout does.
    /// </summary>
    internal static unsafe std.gkx* ReleaseBackout(std.goo* backout)
    {
        std.gkx* last = *(std.gkx**)((byte*)backout + 4);
        *(std.gkx**)backout = last;
        return last;
    }

    internal static unsafe void DestroyBackout(std.goo* backout)
    {
    }

    /// <summary>
    /// Both slots start at destination.
    /// </summary>
    internal static unsafe std.goo* ConstructBackout(std.goo* backout, std.gkx* destination)
    {
        *(std.gkx**)backout = destination;
        *(std.gkx**)((byte*)backout + 4) = destination;
        return backout;
    }

    internal static unsafe std.gkw* ReleaseBackout(std.gon* backout)
    {
        std.gkw* last = *(std.gkw**)((byte*)backout + 4);
        *(std.gkw**)backout = last;
        return last;
    }

    internal static unsafe void DestroyBackout(std.gon* backout)
    {
    }

    /// <summary>
    /// Same equal-slot start for gkw backouts; ReleaseBackout reads byte 4.
    /// </summary>
    internal static unsafe std.gon* ConstructBackout(std.gon* backout, std.gkw* destination)
    {
        *(std.gkw**)backout = destination;
        *(std.gkw**)((byte*)backout + 4) = destination;
        return backout;
    }

    internal static unsafe std.gnv* ConstructIterator(std.gnv* iterator, std.gmr* node, std.gnw* list)
    {
        *(std.gmr**)iterator = node;
        return iterator;
    }

    internal static unsafe std.goa* ConstructIterator(std.goa* iterator, std.gmz* node, std.gob* list)
    {
        *(std.gmz**)iterator = node;
        return iterator;
    }

    internal static unsafe std.gmm* Forward(std.gmm* argument)
    {
        return argument;
    }

    internal static unsafe std.gmu* Forward(std.gmu* argument)
    {
        return argument;
    }

    internal static unsafe std.gkw* Forward(std.gkw* argument)
    {
        return argument;
    }

    internal static unsafe std.gkx* Forward(std.gkx* argument)
    {
        return argument;
    }

    /// <summary>
    /// Records the list at byte 0, the node before first (first's previous pointer at byte 4) at
    /// byte 4, and first itself at byte 8. All three are captured from the links as they stand when
    /// the eraser is built.
    /// </summary>
    internal static unsafe std.gma._Range_eraser* ConstructRangeEraser(std.gma._Range_eraser* eraser, std.gnc* list, std.gmr* first)
    {
        *(std.gnc**)eraser = list;
        *(std.gmr**)((byte*)eraser + 4) = *(std.gmr**)((byte*)first + 4);
        *(std.gmr**)((byte*)eraser + 8) = first;
        return eraser;
    }

    internal static unsafe void Destroy(std.gnw* value)
    {
    }

    /// <summary>
    /// Same three fields for the PreSelectionEventType list.
    /// </summary>
    internal static unsafe std.gmd._Range_eraser* ConstructRangeEraser(std.gmd._Range_eraser* eraser, std.gnd* list, std.gmz* first)
    {
        *(std.gnd**)eraser = list;
        *(std.gmz**)((byte*)eraser + 4) = *(std.gmz**)((byte*)first + 4);
        *(std.gmz**)((byte*)eraser + 8) = first;
        return eraser;
    }

    internal static unsafe void Destroy(std.gob* value)
    {
    }

    internal static unsafe std.gkw* Move(std.gkw* value)
    {
        return value;
    }

    internal static unsafe std.gkx* Move(std.gkx* value)
    {
        return value;
    }

    /// <summary>
    /// Passes a single 80-byte node to kzo. DeallocateNodes does the same for count nodes.
    /// </summary>
    internal static unsafe void FreeNode(std.gmo* allocator, std.gmr* pointer)
    {
        kzo((void*)pointer, 80u);
    }

    internal static unsafe void FreeNode(std.gmw* allocator, std.gmz* pointer)
    {
        kzo((void*)pointer, 80u);
    }

    internal static unsafe void Destroy(std.gmr** value)
    {
    }

    internal static unsafe void Destroy(std.gmz** value)
    {
    }

    /// <summary>
    /// The size is count × 80, so count must match the original allocation.
    /// </summary>
    internal static unsafe void DeallocateNodes(std.gmo* allocator, std.gmr* pointer, uint count)
    {
        kzo((void*)pointer, count * 80u);
    }

    internal static unsafe void DeallocateNodes(std.gmw* allocator, std.gmz* pointer, uint count)
    {
        kzo((void*)pointer, count * 80u);
    }

    internal static unsafe void delete(void* pointer, void* place, bu.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Placement form: it ignores size and returns place unchanged, so the caller must supply
    /// memory of at least size bytes.
    /// </summary>
    internal static unsafe void* @new(uint size, void* place, bu.__clr_placement_new_t tag)
    {
        return place;
    }

    /// <summary>
    /// Each manager keeps its settings pointer at its own offset: 4 here, and 92, 100, 172 or 152
    /// for others. Each overload must stay matched to its own type's layout.
    /// </summary>
    internal static unsafe viz.CacheSettings* GetSettings(viz.CacheManager* manager)
    {
        return *(viz.CacheSettings**)((byte*)manager + 4);
    }

    internal static unsafe viz.CommandSettings* GetSettings(viz.CommandManager* manager)
    {
        return *(viz.CommandSettings**)((byte*)manager + 4);
    }

    internal static unsafe viz.DecalSettings* GetSettings(viz.DecalManager* manager)
    {
        return *(viz.DecalSettings**)((byte*)manager + 92);
    }

    internal static unsafe viz.GridSettings* GetSettings(viz.GridManager* manager)
    {
        return *(viz.GridSettings**)((byte*)manager + 100);
    }

    internal static unsafe viz.InterferenceSettings* GetSettings(viz.InterferenceManager* manager)
    {
        return *(viz.InterferenceSettings**)((byte*)manager + 8);
    }

    /// <summary>
    /// The measure manager's settings pointer is at byte 172.
    /// </summary>
    internal static unsafe viz.MeasureSettings* GetSettings(viz.MeasureManager* manager)
    {
        return *(viz.MeasureSettings**)((byte*)manager + 172);
    }

    internal static unsafe viz.NoteSettings* GetSettings(viz.NoteManager* manager)
    {
        return *(viz.NoteSettings**)((byte*)manager + 92);
    }

    internal static unsafe viz.PmiSettings* GetSettings(viz.PmiManager* manager)
    {
        return *(viz.PmiSettings**)((byte*)manager + 92);
    }

    internal static unsafe viz.SectionSettings* GetSettings(viz.SectionManager* manager)
    {
        return *(viz.SectionSettings**)((byte*)manager + 92);
    }

    /// <summary>
    /// Reads the Core pointer at byte 80 of the settings manager, which also holds font settings at
    /// byte 100.
    /// </summary>
    internal static unsafe viz.Core* GetCore(viz.SettingsManager* manager)
    {
        return *(viz.Core**)((byte*)manager + 80);
    }

    internal static unsafe viz.FontSettings* GetFontSettings(viz.SettingsManager* manager)
    {
        return *(viz.FontSettings**)((byte*)manager + 100);
    }

    internal static unsafe viz.ShapeSettings* GetSettings(viz.ShapeManager* manager)
    {
        return *(viz.ShapeSettings**)((byte*)manager + 88);
    }

    internal static unsafe viz.SketchSettings* GetSettings(viz.SketchManager* manager)
    {
        return *(viz.SketchSettings**)((byte*)manager + 88);
    }

    internal static unsafe viz.SpaceSettings* GetSettings(viz.SpaceManager* manager)
    {
        return *(viz.SpaceSettings**)((byte*)manager + 88);
    }

    internal static unsafe viz.UISettings* GetSettings(viz.UIManager* manager)
    {
        return *(viz.UISettings**)((byte*)manager + 4);
    }

    /// <summary>
    /// The view manager's settings pointer is at byte 152.
    /// </summary>
    internal static unsafe viz.ViewSettings* GetSettings(viz.ViewManager* manager)
    {
        return *(viz.ViewSettings**)((byte*)manager + 152);
    }

    /// <summary>
    /// Reads the raw pointer at byte 0 of the holder and leaves the holder unchanged.
    /// </summary>
    internal static unsafe viz.ViewSettings* GetPointer(std.sa* holder)
    {
        return *(viz.ViewSettings**)holder;
    }

    internal static unsafe viz.UISettings* GetPointer(std.cqt* holder)
    {
        return *(viz.UISettings**)holder;
    }

    internal static unsafe viz.SpaceSettings* GetPointer(std.buc* holder)
    {
        return *(viz.SpaceSettings**)holder;
    }

    internal static unsafe viz.SketchSettings* GetPointer(std.bpg* holder)
    {
        return *(viz.SketchSettings**)holder;
    }

    internal static unsafe viz.ShapeSettings* GetPointer(std.bfk* holder)
    {
        return *(viz.ShapeSettings**)holder;
    }

    internal static unsafe viz.FontSettings* GetPointer(std.cpd* holder)
    {
        return *(viz.FontSettings**)holder;
    }

    internal static unsafe viz.SectionSettings* GetPointer(std.gga* holder)
    {
        return *(viz.SectionSettings**)holder;
    }

    internal static unsafe viz.PmiSettings* GetPointer(std.eel* holder)
    {
        return *(viz.PmiSettings**)holder;
    }

    internal static unsafe viz.NoteSettings* GetPointer(std.dyo* holder)
    {
        return *(viz.NoteSettings**)holder;
    }

    internal static unsafe viz.MeasureSettings* GetPointer(std.dpf* holder)
    {
        return *(viz.MeasureSettings**)holder;
    }

    internal static unsafe viz.InterferenceSettings* GetPointer(std.aug* holder)
    {
        return *(viz.InterferenceSettings**)holder;
    }

    internal static unsafe viz.GridSettings* GetPointer(std.arv* holder)
    {
        return *(viz.GridSettings**)holder;
    }

    internal static unsafe viz.DecalSettings* GetPointer(std.aln* holder)
    {
        return *(viz.DecalSettings**)holder;
    }

    internal static unsafe viz.CommandSettings* GetPointer(std.ajn* holder)
    {
        return *(viz.CommandSettings**)holder;
    }

    internal static unsafe viz.CacheSettings* GetPointer(std.gow* holder)
    {
        return *(viz.CacheSettings**)holder;
    }

    /// <summary>
    /// A second placement form with the same behaviour: place is returned unchanged.
    /// </summary>
    internal static unsafe void* @new(uint size, void* place, cn.__clr_placement_new_t tag)
    {
        return place;
    }

    internal static unsafe viz.CacheManager* GetPointer(std.exc* holder)
    {
        return *(viz.CacheManager**)holder;
    }

    /// <summary>
    /// The cache manager pointer is read from byte 248 of Core.
    /// </summary>
    internal static unsafe viz.CacheManager* GetCacheManager(viz.Core* core)
    {
        return *(viz.CacheManager**)((byte*)core + 248);
    }

    /// <summary>
    /// Returns the address of the color at byte 4, not a copy. The second color sits 16 bytes
    /// later, at byte 20.
    /// </summary>
    internal static unsafe viz.rc* GetFirstColor(viz.SectionSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 4);
    }

    internal static unsafe viz.rc* GetSecondColor(viz.SectionSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 20);
    }

    /// <summary>
    /// The line width is the float at byte 36, right after the second color.
    /// </summary>
    internal static unsafe float GetLineWidth(viz.SectionSettings* settings)
    {
        return *(float*)((byte*)settings + 36);
    }

    /// <summary>
    /// Writes in place with no range check. GetLineWidth reads the same float.
    /// </summary>
    internal static unsafe void SetLineWidth(viz.SectionSettings* settings, float value)
    {
        *(float*)((byte*)settings + 36) = value;
    }

    /// <summary>
    /// Casts the int at byte 40 to StrokePattern without checking that it names a defined member.
    /// </summary>
    internal static unsafe viz.StrokePattern GetStrokePattern(viz.SectionSettings* settings)
    {
        return (viz.StrokePattern)(*(int*)((byte*)settings + 40));
    }
}
