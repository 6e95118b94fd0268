/*
 * Reads and writes native structures through fixed byte offsets, with pointers 4 bytes wide. The
 * largest group serves a hash set of 4-byte ShapeType keys. Every hash helper computes the same
 * FNV-1a value, ShapeSetBucketIndex masks it into a bucket and ShapeSetNeedsRehash checks the load
 * factor. Nodes of 12 bytes (next, previous, value) are allocated through a holder, linked by
 * InsertShapeNodeBefore and moved by SpliceShapeNodes. Pointer pairs (object at +0, counter at +4)
 * are emptied, moved and swapped by hand, and a tag byte at +136 tells which shape a variant
 * holds. The rest are field accessors and forwarders.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable

internal unsafe partial class Module1
{
    
    /// <summary>
    /// Returns its argument unchanged, so a caller can pass the pointer on without copying or
    /// moving the Snapshot it leads to.
    /// </summary>
    internal static viz.Snapshot** ForwardSnapshotPtr(viz.Snapshot** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Does nothing: the offset is not read, so the iterator that _Val points to keeps its
    /// position.
    /// </summary>
    internal static void SeekSnapshotIterator(viz.Snapshot*** _Val, int* _Off)
    {
    }

    internal static viz.Snapshot*** ForwardSnapshotIterator(viz.Snapshot*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Only the key's address goes into the first pointer slot of the tuple, not a copy of the key,
    /// so the key must stay alive while the tuple is used. GetTupleKey reads the same slot back.
    /// </summary>
    internal static std.gsb* ConstructEventKeyTuple(std.gsb* tuple, viz.SnapshotEventType* _Arg)
    {
        *(viz.SnapshotEventType**)tuple = _Arg;
        return tuple;
    }

    internal static eventpp.internal_.gpz.Node** ForwardSnapshotEventNodePtr(eventpp.internal_.gpz.Node** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Does nothing with the entries in the range; their storage is returned separately through
    /// DeallocateBuckets.
    /// </summary>
    internal static void DestroyBucketRange(std.gpv* _First, std.gpv* _Last)
    {
    }

    internal static std.gpv* UnwrapBucketIterator(std.gpv** _It)
    {
        return *_It;
    }

    /// <summary>
    /// 32-bit FNV-1a over the four key bytes in memory order (lowest byte first on a little-endian
    /// machine). Each step XORs one byte into the running value and then multiplies by the FNV
    /// prime, wrapping modulo 2^32 in the default unchecked context. For example, a first byte of 1
    /// turns the basis 2166136261 into 2166136260 before the first multiply.
    /// </summary>
    internal static uint HashSnapshotEventType(viz.SnapshotEventType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    /// <summary>
    /// Reinterprets the holder as its allocator, which sits at offset 0. AsBucketAllocatorConst
    /// does the same.
    /// </summary>
    internal static std.gsd* AsBucketAllocator(std.gsc* holder)
    {
        return (std.gsd*)holder;
    }

    internal static std.gsd* AsBucketAllocatorConst(std.gsc* holder)
    {
        return (std.gsd*)holder;
    }

    /// <summary>
    /// 1073741823 is 2^30 - 1, the largest count whose byte size (count * 4) still fits in a 32-bit
    /// uint. AllocateBuckets uses the same limit.
    /// </summary>
    internal static uint BucketAllocatorMaxSize(std.gsd* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// The vector is three 32-bit addresses: first at +0, last at +4 and end of storage at +8.
    /// Capacity is the first-to-end distance divided by the 4-byte element size. For example, first
    /// 1000 and end 1016 give 16 bytes, that is 4 buckets.
    /// </summary>
    internal static uint BucketVectorCapacity(std.grw* vector)
    {
        int first = *(int*)vector;
        int end = *(int*)((byte*)vector + 8);
        return (uint)((end - first) >> 2);
    }

    /// <summary>
    /// Same layout as BucketVectorCapacity, but it measures from first to last (+4), so it counts
    /// the elements in use rather than the ones reserved.
    /// </summary>
    internal static uint BucketVectorSize(std.grw* vector)
    {
        int first = *(int*)vector;
        int last = *(int*)((byte*)vector + 4);
        return (uint)((last - first) >> 2);
    }

    /// <summary>
    /// Counts above the 2^30 - 1 limit reach kwe before any size is computed, so the shift below
    /// cannot overflow for the counts that pass.
    /// </summary>
    internal static std.gpv* AllocateBuckets(std.gsd* allocator, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            kwe();
        }
        // Each bucket entry takes 4 bytes, so the request is _Count * 4.
        uint bytes = _Count << 2;
        void* buffer;
        // A zero count gives a null buffer without calling any allocator. Requests of 4096 bytes
        // or more go to kvr and smaller ones to @new. For example, 1024 buckets (4096 bytes) take
        // the kvr path, while 1023 buckets (4092 bytes) take @new.
        if (bytes == 0u)
        {
            buffer = null;
        }
        else if (bytes >= 4096u)
        {
            buffer = kvr(bytes);
        }
        else
        {
            buffer = @new(bytes);
        }
        return (std.gpv*)buffer;
    }

    /// <summary>
    /// The byte size passed to kzo is recomputed from _Count, so _Count should be the value the
    /// buffer was allocated with.
    /// </summary>
    internal static void DeallocateBuckets(std.gsd* allocator, std.gpv* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static std.grg* AsListNodeAllocator(std.grr* holder)
    {
        return (std.grg*)holder;
    }

    /// <summary>
    /// Copies the list's first pointer slot (its head node) into the iterator slot at result and
    /// returns result.
    /// </summary>
    internal static std.gpv* GetListHead(std.grl* list, std.gpv* result)
    {
        *(void**)result = *(void**)list;
        return result;
    }

    /// <summary>
    /// The maximum load factor is the float at offset 0 of the traits object.
    /// </summary>
    internal static float* GetSnapshotMaxLoadFactorRef(std.grc* traits)
    {
        return (float*)traits;
    }

    /// <summary>
    /// Stores only the node; the list argument is not recorded, so the iterator is just the node
    /// pointer. ConstructListConstIterator builds the same layout.
    /// </summary>
    internal static std.gpv* ConstructListIterator(std.gpv* iterator, std.grj* node, std.gry* list)
    {
        *(std.grj**)iterator = node;
        return iterator;
    }

    /// <summary>
    /// Reads the key address stored by ConstructEventKeyTuple in the tuple's first slot.
    /// </summary>
    internal static viz.SnapshotEventType* GetTupleKey(std.gre* _Tuple)
    {
        return *(viz.SnapshotEventType**)_Tuple;
    }

    internal static void DestroyBucketEntry(std.gpv* _Obj)
    {
    }

    internal static void VerifyBucketRange(std.gpv** _First, std.gpv** _Last)
    {
    }

    /// <summary>
    /// Continues an FNV-1a hash from _Val instead of starting at the basis. Passing 2166136261
    /// gives exactly HashSnapshotEventType's result, and feeding one result into the next call
    /// chains several keys into one hash.
    /// </summary>
    internal static uint AppendHashSnapshotEventType(uint _Val, viz.SnapshotEventType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = _Val;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    /// <summary>
    /// The backout holds two bucket pointers: first at +0 and last at +4. Releasing copies last
    /// over first, which makes the range empty, and returns last, the end of what had been built.
    /// </summary>
    internal static std.gpv* ReleaseBucketBackout(std.gsf* backout)
    {
        std.gpv* last = *(std.gpv**)((byte*)backout + 4);
        *(std.gpv**)backout = last;
        return last;
    }

    /// <summary>
    /// Does nothing. Whatever lies between the two backout pointers is not destroyed here.
    /// </summary>
    internal static void DestroyBucketBackout(std.gsf* backout)
    {
    }

    /// <summary>
    /// Both ends start at _Dest, so a new backout covers an empty range until its last pointer is
    /// moved forward.
    /// </summary>
    internal static std.gsf* ConstructBucketBackout(std.gsf* backout, std.gpv* _Dest)
    {
        *(std.gpv**)backout = _Dest;
        *(std.gpv**)((byte*)backout + 4) = _Dest;
        return backout;
    }

    internal static std.grx* ConstructListConstIterator(std.grx* iterator, std.grj* _Pnode, std.gry* _Plist)
    {
        *(std.grj**)iterator = _Pnode;
        return iterator;
    }

    internal static std.gre* ForwardTuple(std.gre* _Arg)
    {
        return _Arg;
    }

    internal static std.gpv* ForwardBucket(std.gpv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Records the list at +0, the node before _First_ (read from _First_'s previous link at +4) at
    /// +4, and _First_ itself at +8. The list node layout is the same one used by
    /// InsertShapeNodeBefore.
    /// </summary>
    internal static std.gqx._Range_eraser* ConstructEventRangeEraser(std.gqx._Range_eraser* eraser, std.grl* _List_, std.grj* _First_)
    {
        *(std.grl**)eraser = _List_;
        *(void**)((byte*)eraser + 4) = *(void**)((byte*)_First_ + 4);
        *(std.grj**)((byte*)eraser + 8) = _First_;
        return eraser;
    }

    internal static void OrphanListIterators(std.gry* proxy)
    {
    }

    internal static std.gpv* MoveBucket(std.gpv* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// List nodes of this list are 80 bytes each. DeallocateListNodes frees _Count of them as one
    /// block of _Count * 80 bytes.
    /// </summary>
    internal static void FreeListNode(std.grg* _Al, std.grj* _Ptr)
    {
        kzo((void*)_Ptr, 80u);
    }

    internal static void DestroyListNodePtr(std.grj** _Obj)
    {
    }

    internal static void DeallocateListNodes(std.grg* _Al, std.grj* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 80u);
    }

    /// <summary>
    /// Placement form: it allocates nothing and returns _Where. The size and tag are not read.
    /// </summary>
    internal static void* @new(uint size, void* _Where, ag.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// SpaceSettings fields are read by fixed offset: an int at +4, a float at +24 and the stroke
    /// pattern, stored as an int, at +28.
    /// </summary>
    internal static int GetSpaceSettingsIntValue(viz.SpaceSettings* settings)
    {
        return *(int*)((byte*)settings + 4);
    }

    internal static void SetSpaceSettingsIntValue(viz.SpaceSettings* settings, int value)
    {
        *(int*)((byte*)settings + 4) = value;
    }

    internal static float GetSpaceSettingsFloatValue(viz.SpaceSettings* settings)
    {
        return *(float*)((byte*)settings + 24);
    }

    internal static void SetSpaceSettingsFloatValue(viz.SpaceSettings* settings, float value)
    {
        *(float*)((byte*)settings + 24) = value;
    }

    internal static viz.StrokePattern GetSpaceSettingsStrokePattern(viz.SpaceSettings* settings)
    {
        // Converts the stored int straight to StrokePattern without checking the range, so any int
        // stored at +28 comes back as a StrokePattern value.
        return (viz.StrokePattern)(*(int*)((byte*)settings + 28));
    }

    internal static void SetSpaceSettingsStrokePattern(viz.SpaceSettings* settings, viz.StrokePattern value)
    {
        *(int*)((byte*)settings + 28) = (int)value;
    }

    /// <summary>
    /// The six color blocks start at +32 and lie 16 bytes apart (+32, +48, ..., +112). Each getter
    /// returns a pointer into the settings rather than a copy, so writes through it change the
    /// settings, and the pointer is only valid while the settings object is.
    /// </summary>
    internal static viz.rc* GetSpaceSettingsColor1(viz.SpaceSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 32);
    }

    internal static viz.rc* GetSpaceSettingsColor2(viz.SpaceSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 48);
    }

    internal static viz.rc* GetSpaceSettingsColor3(viz.SpaceSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 64);
    }

    internal static viz.rc* GetSpaceSettingsColor4(viz.SpaceSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 80);
    }

    internal static viz.rc* GetSpaceSettingsColor5(viz.SpaceSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 96);
    }

    internal static viz.rc* GetSpaceSettingsColor6(viz.SpaceSettings* settings)
    {
        return (viz.rc*)((byte*)settings + 112);
    }

    /// <summary>
    /// The handler keeps its Core pointer at +84 and a one-byte flag at +89. Any nonzero flag byte
    /// reads as true.
    /// </summary>
    internal static viz.Core* GetInputHandlerCore(viz.InputHandlerBase* handler)
    {
        return *(viz.Core**)((byte*)handler + 84);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetInputHandlerFlag(viz.InputHandlerBase* handler)
    {
        return *((byte*)handler + 89) != 0;
    }

    /// <summary>
    /// The base part of a NodeEdge sits at offset 0, so the edge pointer can be reinterpreted as it
    /// stands.
    /// </summary>
    internal static viz.auj* NodeEdgeAsBase(viz.NodeEdge* edge)
    {
        return (viz.auj*)edge;
    }

    /// <summary>
    /// The node's first 24 bytes (three doubles) act as the point and the three doubles at +24 as
    /// the normal. ConstructPlaneFromPointNormal turns them into four coefficients in result.
    /// </summary>
    internal static viz.sv* GetNodePlanePlane(viz.NodePlane* node, viz.sv* result)
    {
        ConstructPlaneFromPointNormal(result, (viz.qz*)node, (viz.qz*)((byte*)node + 24));
        return result;
    }

    /// <summary>
    /// The snapper embeds its targets at +4 and its result at +32. The picking-handler getters
    /// below reach the same fields through the snapper pointer that the handler stores at +120.
    /// </summary>
    internal static viz.GeometrySnapTargets* GetSnapperTargets(viz.GeometrySnapper* snapper)
    {
        return (viz.GeometrySnapTargets*)((byte*)snapper + 4);
    }

    internal static viz.SnapResult* GetSnapperResult(viz.GeometrySnapper* snapper)
    {
        return (viz.SnapResult*)((byte*)snapper + 32);
    }

    internal static viz.GeometrySnapTargets* GetPickingHandlerTargets(viz.GeometrySnapPickingInputHandler* handler)
    {
        // The snapper pointer at +120 is not checked. A null pointer here would yield the address
        // 4 (or 32) rather than null, so the handler must already hold a snapper.
        byte* snapper = *(byte**)((byte*)handler + 120);
        return (viz.GeometrySnapTargets*)(snapper + 4);
    }

    internal static viz.SnapResult* GetPickingHandlerResult(viz.GeometrySnapPickingInputHandler* handler)
    {
        byte* snapper = *(byte**)((byte*)handler + 120);
        return (viz.SnapResult*)(snapper + 32);
    }

    /// <summary>
    /// Casts the callback to the general function type and destroys it through aglc, as
    /// DestroyFunction does.
    /// </summary>
    internal static void DestroyCallbackFunction(std.gsi* function)
    {
        aglc((std.gsv*)function);
    }

    /// <summary>
    /// The variant keeps its active alternative's index in the signed byte at +136, with the
    /// alternative stored at offset 0. The index is 1 for an edge, 2 for a circle, 3 for a plane
    /// and 4 for a cylinder. On a mismatch pgy is called, and null is returned if pgy returns. The
    /// Const twins and the three getters below follow the same pattern.
    /// </summary>
    internal static viz.NodeEdge* GetNodeEdge(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 1)
        {
            return (viz.NodeEdge*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodeEdge* GetNodeEdgeConst(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 1)
        {
            return (viz.NodeEdge*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodeEdge* VariantStorageAsNodeEdge(std.cbw* _Obj)
    {
        return (viz.NodeEdge*)_Obj;
    }

    /// <summary>
    /// The tag byte is sign-extended before the unsigned conversion, so a byte of -1 comes back as
    /// 4294967295 rather than 255.
    /// </summary>
    internal static uint GetVariantIndex(std.cba* variant)
    {
        return (uint)*((sbyte*)variant + 136);
    }

    internal static viz.NodeCircle* GetNodeCircle(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 2)
        {
            return (viz.NodeCircle*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodeCircle* GetNodeCircleConst(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 2)
        {
            return (viz.NodeCircle*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodeCircle* VariantStorageAsNodeCircle(std.cbw* _Obj)
    {
        return (viz.NodeCircle*)_Obj;
    }

    internal static viz.NodeCylinder* GetNodeCylinder(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 4)
        {
            return (viz.NodeCylinder*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodeCylinder* GetNodeCylinderConst(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 4)
        {
            return (viz.NodeCylinder*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodeCylinder* VariantStorageAsNodeCylinder(std.cbw* _Obj)
    {
        return (viz.NodeCylinder*)_Obj;
    }

    /// <summary>
    /// A plane is index 3, which differs from the order of the getters in this file (edge 1, circle
    /// 2, cylinder 4).
    /// </summary>
    internal static viz.NodePlane* GetNodePlane(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 3)
        {
            return (viz.NodePlane*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodePlane* GetNodePlaneConst(std.cai* _Var)
    {
        if (*((sbyte*)_Var + 136) == 3)
        {
            return (viz.NodePlane*)_Var;
        }
        pgy();
        return null;
    }

    internal static viz.NodePlane* VariantStorageAsNodePlane(std.cbw* _Obj)
    {
        return (viz.NodePlane*)_Obj;
    }

    /// <summary>
    /// The shared pointer keeps the object pointer at offset 0 and its counter at +4. This reads
    /// only the object pointer.
    /// </summary>
    internal static viz.InputHandlerBase* GetSharedInputHandler(std.sx* pointer)
    {
        return *(viz.InputHandlerBase**)pointer;
    }

    /// <summary>
    /// Writes the plane n·x + d = 0 as four doubles: the normal's components followed by d =
    /// -(n·p). For example, the point (0,0,5) with the normal (0,0,1) gives (0,0,1,-5), that is z =
    /// 5. The normal is not normalized, so its length scales all four coefficients.
    /// </summary>
    internal static viz.sv* ConstructPlaneFromPointNormal(viz.sv* plane, viz.qz* point, viz.qz* normal)
    {
        double* coefficients = (double*)plane;
        double* origin = (double*)point;
        double* direction = (double*)normal;
        // Coefficients are written before the point's components are read, so plane must not
        // overlap point or normal.
        coefficients[1] = 0d;
        coefficients[2] = 0d;
        coefficients[3] = 0d;
        double nx = direction[0];
        coefficients[0] = nx;
        double ny = direction[1];
        coefficients[1] = ny;
        double nz = direction[2];
        coefficients[2] = nz;
        coefficients[3] = -(origin[1] * ny + origin[0] * nx + origin[2] * nz);
        return plane;
    }

    /// <summary>
    /// Returns the owned snapper stored at offset 0 without giving up ownership.
    /// </summary>
    internal static viz.GeometrySnapper* GetUniqueSnapper(std.cat* pointer)
    {
        return *(viz.GeometrySnapper**)pointer;
    }

    /// <summary>
    /// These storage casts work because each alternative lives at offset 0 of the variant's
    /// storage.
    /// </summary>
    internal static viz.NodeCylinder* AsNodeCylinderStorage(std.gsn* storage)
    {
        return (viz.NodeCylinder*)storage;
    }

    internal static viz.NodePlane* AsNodePlaneStorage(std.gsp* storage)
    {
        return (viz.NodePlane*)storage;
    }

    internal static viz.NodeCircle* AsNodeCircleStorage(std.gsr* storage)
    {
        return (viz.NodeCircle*)storage;
    }

    internal static viz.NodeEdge* AsNodeEdgeStorage(std.gst* storage)
    {
        return (viz.NodeEdge*)storage;
    }

    internal static std.cbw* GetVariantStorage(std.cba* variant)
    {
        return (std.cbw*)variant;
    }

    /// <summary>
    /// Hands the function object to aglc.
    /// </summary>
    internal static void DestroyFunction(std.gsv* function)
    {
        aglc(function);
    }

    /// <summary>
    /// Passes the shared pointer to agll as its pointer-pair base type, which has the same two-slot
    /// layout.
    /// </summary>
    internal static void ReleaseSharedInputHandler(std.sx* pointer)
    {
        agll((std.sy*)pointer);
    }

    /// <summary>
    /// Narrows each of the four coefficients from double to float, which loses precision. Values
    /// beyond float range become infinity.
    /// </summary>
    internal static viz.ach* PlaneToFloat(viz.sv* plane, viz.ach* result)
    {
        double* source = (double*)plane;
        float* target = (float*)result;
        target[0] = (float)source[0];
        target[1] = (float)source[1];
        target[2] = (float)source[2];
        target[3] = (float)source[3];
        return result;
    }

    internal static eventpp.internal_.gor.Node* GetSharedEventNode(std.gsx* pointer)
    {
        return *(eventpp.internal_.gor.Node**)pointer;
    }

    /// <summary>
    /// Only the implementation pointer at +36 is cleared. That is the slot FunctionIsEmpty tests,
    /// and the other bytes are left as they were.
    /// </summary>
    internal static std.gsv* ConstructEmptyFunction(std.gsv* function)
    {
        *(void**)((byte*)function + 36) = null;
        return function;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSharedEventNode(std.gsx* pointer)
    {
        // Tests only the object pointer. The counter slot is not consulted.
        return *(void**)pointer != null;
    }

    /// <summary>
    /// Passes the shared pointer to agmg as its base type.
    /// </summary>
    internal static void ReleaseSharedEventNode(std.gsx* pointer)
    {
        agmg((std.gsy*)pointer);
    }

    internal static viz.InputHandlerBase* GetInputHandlerPtr(std.sy* pointer)
    {
        return *(viz.InputHandlerBase**)pointer;
    }

    /// <summary>
    /// Converts the three double components to float, as PlaneToFloat does for four.
    /// </summary>
    internal static viz.qn* VectorToFloat(viz.qz* vector, viz.qn* result)
    {
        double* source = (double*)vector;
        float* target = (float*)result;
        target[0] = (float)source[0];
        target[1] = (float)source[1];
        target[2] = (float)source[2];
        return result;
    }

    /// <summary>
    /// An empty pair has both the object slot (+0) and the counter slot (+4) null.
    /// ConstructEmptyEventNodePtrBase and ConstructEmptyInputHandlerPtrBase build the same state.
    /// </summary>
    internal static std.gsx* ConstructEmptySharedEventNode(std.gsx* pointer)
    {
        *(void**)pointer = null;
        *(void**)((byte*)pointer + 4) = null;
        return pointer;
    }

    internal static std.gsy* ConstructEmptyEventNodePtrBase(std.gsy* pointer)
    {
        *(void**)pointer = null;
        *(void**)((byte*)pointer + 4) = null;
        return pointer;
    }

    /// <summary>
    /// A weak pointer with no counter fails at once. Otherwise akqt on the counter decides. Only on
    /// success are the object and counter copied into target; on failure target is left untouched
    /// and false is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryConstructFromWeak(std.gsy* target, std.gsw* _Other)
    {
        std._Ref_count_base* counter = *(std._Ref_count_base**)((byte*)_Other + 4);
        if (counter != null && akqt(counter))
        {
            *(void**)target = *(void**)_Other;
            *(std._Ref_count_base**)((byte*)target + 4) = counter;
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SharedEventNodesEqual(std.gsx* _Left, std.gsx* _Right)
    {
        // Compares object pointers only, so two pointers to the same node are equal even if their
        // counter slots differ.
        return *(void**)_Left == *(void**)_Right;
    }

    /// <summary>
    /// The block is freed as 8 bytes only when _Dealloc is true. Otherwise nothing is released.
    /// </summary>
    internal static void DeleteRefCountBlock(std.gsz* block, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete((void*)block, 8u);
        }
    }

    /// <summary>
    /// The stored value begins 4 bytes into the block, the second half of the 8-byte size freed
    /// above.
    /// </summary>
    internal static void* GetRefCountStorage(std.gsz* block)
    {
        return (byte*)block + 4;
    }

    /// <summary>
    /// The function object keeps its implementation pointer at +36. That pointer is null when the
    /// function is empty, and it equals the object's own address when the implementation is stored
    /// in the object's leading bytes, which is what FunctionIsLocal detects.
    /// </summary>
    internal static void SetFunctionImpl(std.gsv* function, std.gta* _Ptr)
    {
        *(std.gta**)((byte*)function + 36) = _Ptr;
    }

    internal static std.gta* GetFunctionImpl(std.gsv* function)
    {
        return *(std.gta**)((byte*)function + 36);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool FunctionIsLocal(std.gsv* function)
    {
        return *(void**)((byte*)function + 36) == (void*)function;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool FunctionIsEmpty(std.gsv* function)
    {
        return *(void**)((byte*)function + 36) == null;
    }

    internal static eventpp.internal_.gor.Node* GetEventNodePtr(std.gsy* pointer)
    {
        return *(eventpp.internal_.gor.Node**)pointer;
    }

    /// <summary>
    /// Exchanges both the object and counter slots. No count is read or changed, so each reference
    /// simply changes owner.
    /// </summary>
    internal static void SwapSharedEventNodes(std.gsx* pointer, std.gsx* _Other)
    {
        eventpp.internal_.gor.Node* node = *(eventpp.internal_.gor.Node**)pointer;
        *(eventpp.internal_.gor.Node**)pointer = *(eventpp.internal_.gor.Node**)_Other;
        *(eventpp.internal_.gor.Node**)_Other = node;
        std._Ref_count_base* counter = *(std._Ref_count_base**)((byte*)pointer + 4);
        *(std._Ref_count_base**)((byte*)pointer + 4) = *(std._Ref_count_base**)((byte*)_Other + 4);
        *(std._Ref_count_base**)((byte*)_Other + 4) = counter;
    }

    /// <summary>
    /// Takes over _Right's object and counter without touching the count and leaves _Right empty.
    /// The destination's earlier contents are not released.
    /// </summary>
    internal static std.gsx* MoveConstructSharedEventNode(std.gsx* pointer, std.gsx* _Right)
    {
        *(void**)((byte*)pointer + 4) = null;
        *(void**)pointer = *(void**)_Right;
        *(void**)((byte*)pointer + 4) = *(void**)((byte*)_Right + 4);
        *(void**)_Right = null;
        *(void**)((byte*)_Right + 4) = null;
        return pointer;
    }

    internal static std.gta* ForwardFunctionImpl(std.gta* impl)
    {
        return impl;
    }

    internal static std.gsi* ForwardCallbackFunction(std.gsi* _Arg)
    {
        return _Arg;
    }

    internal static eventpp.internal_.gor.Node* ForwardEventNode(eventpp.internal_.gor.Node* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Overwrites both slots without releasing what they held, so call it only on an empty pointer.
    /// </summary>
    internal static void SetSharedEventNodePointers(std.gsx* pointer, eventpp.internal_.gor.Node* _Px, std._Ref_count_base* _Rx)
    {
        *(eventpp.internal_.gor.Node**)pointer = _Px;
        *(std._Ref_count_base**)((byte*)pointer + 4) = _Rx;
    }

    internal static std.sx* ForwardSharedInputHandler(std.sx* _Arg)
    {
        return _Arg;
    }

    internal static std.gsx* ForwardSharedEventNode(std.gsx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves both slots like MoveConstructSharedEventNode, but the target's previous contents are
    /// overwritten without release, so the target should be empty first.
    /// </summary>
    internal static void MoveEventNodePtrBase(std.gsy* pointer, std.gsy* _Right)
    {
        *(void**)pointer = *(void**)_Right;
        *(void**)((byte*)pointer + 4) = *(void**)((byte*)_Right + 4);
        *(void**)_Right = null;
        *(void**)((byte*)_Right + 4) = null;
    }

    internal static void SwapEventNodePtrBase(std.gsy* pointer, std.gsy* _Right)
    {
        eventpp.internal_.gor.Node* node = *(eventpp.internal_.gor.Node**)pointer;
        *(eventpp.internal_.gor.Node**)pointer = *(eventpp.internal_.gor.Node**)_Right;
        *(eventpp.internal_.gor.Node**)_Right = node;
        std._Ref_count_base* counter = *(std._Ref_count_base**)((byte*)pointer + 4);
        *(std._Ref_count_base**)((byte*)pointer + 4) = *(std._Ref_count_base**)((byte*)_Right + 4);
        *(std._Ref_count_base**)((byte*)_Right + 4) = counter;
    }

    internal static void SwapEventNodePointers(eventpp.internal_.gor.Node** _Left, eventpp.internal_.gor.Node** _Right)
    {
        eventpp.internal_.gor.Node* node = *_Left;
        *_Left = *_Right;
        *_Right = node;
    }

    /// <summary>
    /// Same move as MoveConstructSharedEventNode, applied to input-handler pointers: _Right ends up
    /// empty and no count is changed.
    /// </summary>
    internal static std.sx* MoveConstructSharedInputHandler(std.sx* pointer, std.sx* _Right)
    {
        *(void**)((byte*)pointer + 4) = null;
        *(void**)pointer = *(void**)_Right;
        *(void**)((byte*)pointer + 4) = *(void**)((byte*)_Right + 4);
        *(void**)_Right = null;
        *(void**)((byte*)_Right + 4) = null;
        return pointer;
    }

    internal static std.sy* ConstructEmptyInputHandlerPtrBase(std.sy* pointer)
    {
        *(void**)pointer = null;
        *(void**)((byte*)pointer + 4) = null;
        return pointer;
    }

    internal static eventpp.internal_.gor.Node** ForwardEventNodePtr(eventpp.internal_.gor.Node** _Arg)
    {
        return _Arg;
    }

    internal static std.sx* MoveSharedInputHandler(std.sx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves both slots and empties _Right. The target's previous contents are overwritten without
    /// release.
    /// </summary>
    internal static void MoveInputHandlerPtrBase(std.sy* pointer, std.sy* _Right)
    {
        *(void**)pointer = *(void**)_Right;
        *(void**)((byte*)pointer + 4) = *(void**)((byte*)_Right + 4);
        *(void**)_Right = null;
        *(void**)((byte*)_Right + 4) = null;
    }

    /// <summary>
    /// The shape vector stores its begin pointer at +0 and its end pointer at +4. ShapeVectorBegin
    /// reads the other slot.
    /// </summary>
    internal static viz.Shape** ShapeVectorEnd(std.bfd* vector)
    {
        return *(viz.Shape***)((byte*)vector + 4);
    }

    internal static viz.Shape** ShapeVectorBegin(std.bfd* vector)
    {
        return *(viz.Shape***)vector;
    }

    /// <summary>
    /// The insertion work is done by agnv, which fills result. The same result pointer is returned.
    /// </summary>
    internal static std.gti* InsertShapeType(std.cad* table, std.gti* result, viz.ShapeType* _Val)
    {
        agnv(table, result, _Val);
        return result;
    }

    internal static viz.ShapeType* ForwardShapeType(viz.ShapeType* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The traits argument is ignored, so this equals HashShapeType. All ShapeType hashes here must
    /// stay identical, or one key could be placed in one bucket and looked up in another.
    /// </summary>
    internal static uint HashShapeTypeWithTraits(std.glt* traits, viz.ShapeType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static viz.ShapeType* ForwardShapeTypeKey(viz.ShapeType* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Takes the node out of the holder's +4 slot and clears the slot. After that
    /// DestroyShapeNodeHolder frees nothing, and the caller owns the node.
    /// </summary>
    internal static std.cby* ReleaseShapeNodeHolder(std.gtm* holder)
    {
        std.cby* node = *(std.cby**)((byte*)holder + 4);
        *(std.cby**)((byte*)holder + 4) = null;
        return node;
    }

    /// <summary>
    /// A handle with no node frees nothing. Otherwise the 12-byte node is returned through kzo.
    /// </summary>
    internal static void FreeShapeNodeHandle(std.gtk* handle)
    {
        void* node = *(void**)((byte*)handle + 4);
        if (node != null)
        {
            kzo(node, 12u);
        }
    }

    internal static viz.ShapeType* ForwardShapeTypeValue(viz.ShapeType* _Val)
    {
        return _Val;
    }

    internal static std.gtl* MakeShapeListIterator(std.cas* list, std.gtl* result, std.cby* _Where)
    {
        *(std.cby**)result = _Where;
        return result;
    }

    /// <summary>
    /// Passes the size the set will have after one more insertion (the count at +8, plus one) to
    /// agoz and hands agoz's result to agoy.
    /// </summary>
    internal static void RehashShapeSetForInsert(std.cad* table)
    {
        uint newSize = (uint)(*(int*)((byte*)table + 8) + 1);
        agoy(table, agoz(table, newSize));
    }

    /// <summary>
    /// Set layout: the max load factor at +0, the element count at +8 and the bucket count at +28.
    /// The check asks whether one more element would push the load above the maximum. For example,
    /// with a maximum of 1.0 and 8 buckets, a count of 8 gives 9/8 = 1.125, so the answer is true,
    /// while a count of 7 gives exactly 1.0, so it is false. With zero buckets the division yields
    /// infinity, so the answer is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShapeSetNeedsRehash(std.cad* table)
    {
        float maxLoadFactor = *(float*)table;
        float grownSize = (uint)(*(int*)((byte*)table + 8) + 1);
        float bucketCount = (uint)(*(int*)((byte*)table + 28));
        return maxLoadFactor < (double)grownSize / bucketCount;
    }

    /// <summary>
    /// Nodes link next at +0 and previous at +4. The count at +8 is increased, and _Newnode is
    /// spliced between _Insert_before and its old predecessor.
    /// </summary>
    internal static std.cby* InsertShapeNodeBefore(std.cad* table, uint _Hashval, std.cby* _Insert_before, std.cby* _Newnode)
    {
        std.cby* previous = *(std.cby**)((byte*)_Insert_before + 4);
        *(int*)((byte*)table + 8) = *(int*)((byte*)table + 8) + 1;
        *(std.cby**)_Newnode = _Insert_before;
        *(std.cby**)((byte*)_Newnode + 4) = previous;
        *(std.cby**)previous = _Newnode;
        *(std.cby**)((byte*)_Insert_before + 4) = _Newnode;

        // Buckets are 8-byte first/last node pairs, indexed by the hash ANDed with the mask at +24
        // (a mask of 7 sends hash 13 to bucket 5). A bucket whose first node is the list end node
        // at +4 is empty, and the new node becomes both its ends. Inserting before the bucket's
        // first node makes it the new first. Landing right after its last node makes it the new
        // last. Any other position is inside the bucket and leaves both ends unchanged.
        std.bzl* buckets = *(std.bzl**)((byte*)table + 12);
        uint index = (uint)(*(int*)((byte*)table + 24)) & _Hashval;
        void** bucket = (void**)((byte*)buckets + index * 8u);
        if (bucket[0] == *(void**)((byte*)table + 4))
        {
            bucket[0] = _Newnode;
            bucket[1] = _Newnode;
        }
        else if (bucket[0] == (void*)_Insert_before)
        {
            bucket[0] = _Newnode;
        }
        else if (bucket[1] == (void*)previous)
        {
            bucket[1] = _Newnode;
        }
        return _Newnode;
    }

    internal static viz.ShapeType* ForwardShapeTypeElement(viz.ShapeType* _Val)
    {
        return _Val;
    }

    internal static std.gtl* ConstructShapeListIterator(std.gtl* iterator, std.cby* node, std.cck* list)
    {
        *(std.cby**)iterator = node;
        return iterator;
    }

    internal static std.gto* ConstructShapeListConstIterator(std.gto* iterator, std.cby* node, std.cck* list)
    {
        *(std.cby**)iterator = node;
        return iterator;
    }

    /// <summary>
    /// Compares the two keys as 4-byte ints, ignoring traits. ShapeTypesEqual is the exact
    /// negation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShapeTypesDiffer(std.glt* traits, viz.ShapeType* _Keyval1, viz.ShapeType* _Keyval2)
    {
        return *(int*)_Keyval1 != *(int*)_Keyval2;
    }

    /// <summary>
    /// Copies the 4-byte ShapeType value into _Ptr. The allocator is not used.
    /// </summary>
    internal static void ConstructShapeType(std.cbz* allocator, viz.ShapeType* _Ptr, viz.ShapeType* value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static std.gtl* ForwardShapeListIterator(std.gtl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the new node pointer read through _New_val and returns the node that was there
    /// before.
    /// </summary>
    internal static std.cby* ExchangeShapeNodePtr(std.cby** _Val, void** _New_val)
    {
        std.cby* old = *_Val;
        *_Val = (std.cby*)*_New_val;
        return old;
    }

    internal static std.cck* ForwardShapeListProxy(std.cck* _Val)
    {
        return _Val;
    }

    internal static void ConstructShapeNodePtr(std.cby** _Obj, std.cby** source)
    {
        *_Obj = *source;
    }

    /// <summary>
    /// Frees the node only if the holder still owns one. ReleaseShapeNodeHolder clears the slot, so
    /// a released node is not freed here.
    /// </summary>
    internal static void DestroyShapeNodeHolder(std.gtm* holder)
    {
        void* node = *(void**)((byte*)holder + 4);
        if (node != null)
        {
            kzo(node, 12u);
        }
    }

    internal static void AllocateShapeNode(std.gtm* holder)
    {
        *(void**)((byte*)holder + 4) = null;
        void* node = @new(12u);
        *(void**)((byte*)holder + 4) = node;
    }

    /// <summary>
    /// A new holder records the allocator at +0 and owns no node yet.
    /// </summary>
    internal static std.gtm* ConstructShapeNodeHolder(std.gtm* holder, std.cbz* _Al_)
    {
        *(std.cbz**)holder = _Al_;
        *(void**)((byte*)holder + 4) = null;
        return holder;
    }

    /// <summary>
    /// 357913941 is 4294967295 / 12 rounded down, the largest number of 12-byte nodes whose byte
    /// size fits in 32 bits. ShapeNodeAllocatorMaxSize returns the same value.
    /// </summary>
    internal static uint ShapeListMaxSize(std.cas* list)
    {
        return 357913941u;
    }

    internal static std.gtq* GetShapeSetHasher(std.gmf* pair)
    {
        return (std.gtq*)pair;
    }

    internal static uint HashShapeType(viz.ShapeType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static float GetShapeSetMaxLoadFactor(std.cad* table)
    {
        return *(float*)table;
    }

    internal static uint GetShapeSetBucketCount(std.cad* table)
    {
        return (uint)(*(int*)((byte*)table + 28));
    }

    internal static viz.ShapeType* ConstructShapeTypeAt(viz.ShapeType* _Location, viz.ShapeType* source)
    {
        *(int*)_Location = *(int*)source;
        return _Location;
    }

    internal static std.cby** ForwardShapeNodePtr(std.cby** _Arg)
    {
        return _Arg;
    }

    internal static std.cby** ConstructShapeNodePtrAt(std.cby** _Location, std.cby** source)
    {
        *_Location = *source;
        return _Location;
    }

    /// <summary>
    /// The guard keeps the target at offset 0. A null target means the guard has nothing to act on,
    /// so agpw is called only for a non-null one.
    /// </summary>
    internal static void DestroyShapeBucketVector(std.gts* guard)
    {
        std.gtr* target = *(std.gtr**)guard;
        if (target != null)
        {
            agpw(target);
        }
    }

    internal static uint ShapeBucketAllocatorMaxSize(std.car* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Iterators are equal when they hold the same node pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShapeListIteratorsEqual(std.bzl* iterator, std.bzl* _Right)
    {
        return *(void**)iterator == *(void**)_Right;
    }

    /// <summary>
    /// The value is read at +8 of the current node, after the next and previous links.
    /// </summary>
    internal static viz.ShapeType* GetShapeListIteratorValue(std.bzl* iterator)
    {
        byte* node = *(byte**)iterator;
        return (viz.ShapeType*)(node + 8);
    }

    /// <summary>
    /// Moves the nodes from _First up to, but not including, _Last so they sit just before _Before.
    /// The links are rewritten in place and no node is allocated or freed. The range must be
    /// non-empty, and _Before must be neither _Last nor inside the range; either case leaves the
    /// list with a cycle. The function returns _Last, which now follows the node that preceded
    /// _First.
    /// </summary>
    internal static std.cby* SpliceShapeNodes(std.cby* _Before, std.cby* _First, std.cby* _Last)
    {
        std.cby* firstPrevious = *(std.cby**)((byte*)_First + 4);
        *(std.cby**)firstPrevious = _Last;
        std.cby* lastPrevious = *(std.cby**)((byte*)_Last + 4);
        *(std.cby**)lastPrevious = _Before;
        std.cby* beforePrevious = *(std.cby**)((byte*)_Before + 4);
        *(std.cby**)beforePrevious = _First;
        *(std.cby**)((byte*)_Before + 4) = lastPrevious;
        *(std.cby**)((byte*)_Last + 4) = firstPrevious;
        *(std.cby**)((byte*)_First + 4) = beforePrevious;
        return _Last;
    }

    internal static uint ShapeNodeAllocatorMaxSize(std.cbz* allocator)
    {
        return 357913941u;
    }

    internal static std.cbz* GetShapeListAllocator(std.cas* list)
    {
        return (std.cbz*)list;
    }

    internal static std.gtt* GetShapeSetKeyEqual(std.gmj* pair)
    {
        return (std.gtt*)pair;
    }

    internal static float* GetShapeSetMaxLoadFactorRef(std.cad* table)
    {
        return (float*)table;
    }

    /// <summary>
    /// Returns the smallest bucket count that keeps _For_size elements within the max load factor.
    /// For example, 10 elements at 0.75 give 13.33, which rounds up to 14 buckets.
    /// </summary>
    internal static uint BucketsForShapeSetSize(std.cad* table, uint _For_size)
    {
        float maxLoadFactor = *(float*)table;
        float required = (float)((float)_For_size / (double)maxLoadFactor);
        return (uint)(float)Math.Ceiling(required);
    }

    /// <summary>
    /// Same FNV-1a hash as HashShapeType, masked with the value at +24. InsertShapeNodeBefore
    /// indexes buckets with the same mask, so both agree on where a key lives.
    /// </summary>
    internal static uint ShapeSetBucketIndex(std.cad* table, viz.ShapeType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return (uint)(*(int*)((byte*)table + 24)) & hash;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShapeTypesEqual(std.gtt* keyEqual, viz.ShapeType* _Left, viz.ShapeType* _Right)
    {
        return *(int*)_Left == *(int*)_Right;
    }

    internal static uint HashShapeTypeKey(viz.ShapeType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static uint HashShapeTypeBytes(viz.ShapeType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = 2166136261u;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    internal static std.cca* GetBucketIteratorAllocator(std.ccb* holder)
    {
        return (std.cca*)holder;
    }

    internal static uint ShapeBucketIteratorAllocatorMaxSize(std.cca* allocator)
    {
        return 1073741823u;
    }

    internal static std.cbz* GetShapeNodeAllocator(std.cch* holder)
    {
        return (std.cbz*)holder;
    }

    internal static float* GetShapeTraitsMaxLoadFactorRef(std.glt* traits)
    {
        return (float*)traits;
    }

    /// <summary>
    /// Continues an FNV-1a hash from _Val. With 2166136261 as _Val it equals HashShapeType's
    /// result.
    /// </summary>
    internal static uint AppendHashShapeType(uint _Val, viz.ShapeType* _Keyval)
    {
        byte* bytes = (byte*)_Keyval;
        uint hash = _Val;
        hash = (hash ^ bytes[0]) * 16777619u;
        hash = (hash ^ bytes[1]) * 16777619u;
        hash = (hash ^ bytes[2]) * 16777619u;
        hash = (hash ^ bytes[3]) * 16777619u;
        return hash;
    }

    /// <summary>
    /// Same layout as ConstructEventRangeEraser: the list at +0, the node before _First_ at +4 and
    /// _First_ at +8.
    /// </summary>
    internal static std.cad._Range_eraser* ConstructShapeRangeEraser(std.cad._Range_eraser* eraser, std.cas* _List_, std.cby* _First_)
    {
        *(std.cas**)eraser = _List_;
        *(void**)((byte*)eraser + 4) = *(void**)((byte*)_First_ + 4);
        *(std.cby**)((byte*)eraser + 8) = _First_;
        return eraser;
    }

    internal static void OrphanShapeListIterators(std.cck* proxy)
    {
    }

    internal static void delete(void* pointer, void* place, am.__clr_placement_new_t tag)
    {
    }

    internal static void* @new(uint size, void* _Where, am.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Takes the primitive from _Right and leaves _Right null. The target's previous pointer is not
    /// released. Because _Right is cleared before target is written, passing the same object as
    /// both still leaves it holding the primitive.
    /// </summary>
    internal static std.ack* MoveConstructSpherePrimitivePtr(std.ack* target, std.gtw* _Right)
    {
        viz.SpherePrimitive* primitive = *(viz.SpherePrimitive**)_Right;
        *(viz.SpherePrimitive**)_Right = null;
        *(viz.SpherePrimitive**)target = primitive;
        return target;
    }
}
