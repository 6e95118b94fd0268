/*
 * Gives managed code direct access to native C++ objects, including animation actions, vectors,
 * tree nodes and JSON values, by reading and writing their fields at fixed byte offsets. Pointers
 * are cast through int, so every address and link is a 4-byte field and the layouts assume 32-bit
 * pointers. Most allocation helpers first check a count against the largest value whose byte size
 * fits in 32 bits. They then use null for zero bytes, kvr for 4096 bytes or more, and @new
 * otherwise. Owning holders keep their pointer at offset 4. A release method returns that pointer
 * and clears the slot, so the matching cleanup method, which hands the pointer to kzo with its
 * element size, skips it.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    // AnimationActionBase: action type
    internal static viz.AnimationActionType kke(viz.AnimationActionBase* action)
    {
        // The type is the single byte at offset 8 of the action. Only that byte is read, so the
        // enum value is limited to 0–255.
        return (viz.AnimationActionType)(*((byte*)action + 8));
    }

    // AnimationActionBase: selection flag
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool kkf(viz.AnimationActionBase* action)
    {
        // Any nonzero byte at offset 10 counts as selected. kkg writes the same byte, so the two
        // methods must keep the same offset.
        return *((byte*)action + 10) != 0;
    }

    /// <summary>
    /// Writes the selection flag as a one-byte bool at offset 10, the byte kkf reads back. The
    /// other bytes of the action are left untouched.
    /// </summary>
    internal static void kkg(viz.AnimationActionBase* action, [MarshalAs(UnmanagedType.U1)] bool isSelected)
    {
        *(bool*)((byte*)action + 10) = isSelected;
    }

    // vector<_Timevalue>: element at _Pos
    internal static std.rz* kki(std.rf* vector, uint _Pos)
    {
        // The vector's first field holds the begin pointer and each element is 4 bytes, so _Pos 3
        // gives begin + 12. _Pos is not compared with the vector's size, and the result is the
        // address of the slot, not its contents.
        return (std.rz*)(*(int*)vector + (int)(_Pos * 4u));
    }

    /// <summary>
    /// Reads the 4-byte pointer stored at the start of the time value and returns it as a View
    /// pointer, without checking it for null.
    /// </summary>
    internal static viz.View* kkj(std.rz* timeValue)
    {
        return (viz.View*)*(int*)timeValue;
    }

    /// <summary>
    /// Copies only the first 4-byte field from source to target and returns target so calls can be
    /// chained. kkl does the same for its type.
    /// </summary>
    internal static nlohmann.json_abi_v3_11_3.hb.__l2.vf* kkk(nlohmann.json_abi_v3_11_3.hb.__l2.vf* target, nlohmann.json_abi_v3_11_3.hb.__l2.vf* source)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    internal static nlohmann.json_abi_v3_11_3.hc.__l2.vh* kkl(nlohmann.json_abi_v3_11_3.hc.__l2.vh* target, nlohmann.json_abi_v3_11_3.hc.__l2.vh* source)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    /// <summary>
    /// Stores the allocator's address in the deleter's first field. kkt never reads it back.
    /// </summary>
    internal static nlohmann.json_abi_v3_11_3.zc* kkp(nlohmann.json_abi_v3_11_3.zc* deleter, std.zd* __alloc)
    {
        *(int*)deleter = (int)__alloc;
        return deleter;
    }

    internal static nlohmann.json_abi_v3_11_3.zc* kkq(nlohmann.json_abi_v3_11_3.zc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Hands obj to kzo with an element size of 8 bytes. The deleter argument is not read.
    /// </summary>
    internal static void kkt(nlohmann.json_abi_v3_11_3.zc* deleter, std.uz* obj)
    {
        kzo(obj, 8u);
    }

    internal static nlohmann.json_abi_v3_11_3.zc* kku(std.ze* pair)
    {
        return (nlohmann.json_abi_v3_11_3.zc*)pair;
    }

    /// <summary>
    /// Offset 4 of the holder holds the owned pointer. A zero there, as left by kmk, means there is
    /// nothing to hand to kzo.
    /// </summary>
    internal static void kkv(std.zf* holder)
    {
        if (*(int*)((byte*)holder + 4) != 0)
        {
            kzo((void*)*(int*)((byte*)holder + 4), 8u);
        }
    }

    internal static std.mr* kkw(std.mr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Both 4-byte fields are set to zero and _Val1 is ignored, so the pair starts empty whatever
    /// allocator is passed. kkz does the same.
    /// </summary>
    internal static std.zg* kkx(std.zg* pair, std._One_then_variadic_args_t __unnamed000, std.ur* _Val1)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        return pair;
    }

    internal static std._One_then_variadic_args_t* kky(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static std.zh* kkz(std.zh* pair, std._One_then_variadic_args_t __unnamed000, std.mr* _Val1, std._One_then_variadic_args_t* tag, std.ur* allocator)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        return pair;
    }

    internal static std.ur* kla(std.ur* _Arg)
    {
        return _Arg;
    }

    internal static std.mr* klb(std.zh* pair)
    {
        return (std.mr*)pair;
    }

    /// <summary>
    /// Returns the tree's own address as the comparer, so the comparer is taken to sit at offset 0
    /// of the tree.
    /// </summary>
    internal static std.mr* klc(std.tj* tree)
    {
        return (std.mr*)tree;
    }

    internal static std.mr* kld(std.tj* tree, std.mr* comparer)
    {
        return comparer;
    }

    /// <summary>
    /// Only when the pointer at offset 4 is nonzero is it passed to kxo, together with the field at
    /// offset 0. kma clears that slot, after which this call does nothing.
    /// </summary>
    internal static void klf(std.zi* proxyPtr)
    {
        if (*(int*)((byte*)proxyPtr + 4) != 0)
        {
            kxo((void*)*(int*)((byte*)proxyPtr + 4), (void*)*(int*)proxyPtr);
        }
    }

    /// <summary>
    /// Records the allocator at offset 0 and starts with no node at offset 4, so klh does nothing
    /// until kli allocates a node.
    /// </summary>
    internal static std.zj* klg(std.zj* nodeHolder, std.ur* _Al_)
    {
        *(int*)nodeHolder = (int)_Al_;
        *(int*)((byte*)nodeHolder + 4) = 0;
        return nodeHolder;
    }

    /// <summary>
    /// A nonzero node at offset 4 goes to kzo with the 56-byte node size used by kli and krg. klq
    /// empties the slot once the node is handed off.
    /// </summary>
    internal static void klh(std.zj* nodeHolder)
    {
        if (*(int*)((byte*)nodeHolder + 4) != 0)
        {
            kzo((void*)*(int*)((byte*)nodeHolder + 4), 56u);
        }
    }

    internal static void kli(std.zj* nodeHolder)
    {
        *(int*)((byte*)nodeHolder + 4) = 0;
        // The slot is cleared before @new runs, so if @new does not return, the holder is left
        // empty instead of keeping an earlier node.
        void* node = @new(56u);
        *(int*)((byte*)nodeHolder + 4) = (int)node;
    }

    internal static std.ud** klm(std.ud** _Location, std.ud** source)
    {
        *(int*)_Location = *(int*)source;
        return _Location;
    }

    internal static std.ud** kln(std.ud** _Arg)
    {
        return _Arg;
    }

    internal static void klo(std.ud** _Obj, std.ud** source)
    {
        *(int*)_Obj = *(int*)source;
    }

    /// <summary>
    /// Exchanges the pointer: the new value is written and the old one returned, so a caller can
    /// store a pointer and get its predecessor in one step. knt, kon, kqq and krh follow the same
    /// pattern.
    /// </summary>
    internal static std.ud* klp(std.ud** _Val, void** _New_val)
    {
        int previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.ud*)previous;
    }

    /// <summary>
    /// Hands the node to the caller and zeroes offset 4, after which klh skips it, so ownership of
    /// the node moves to the caller.
    /// </summary>
    internal static std.ud* klq(std.zj* nodeHolder)
    {
        int node = *(int*)((byte*)nodeHolder + 4);
        *(int*)((byte*)nodeHolder + 4) = 0;
        return (std.ud*)node;
    }

    internal static std.uu* kls(std.uu* _Arg)
    {
        return _Arg;
    }

    internal static std.ud* klt(std.tj* tree, std.uu* value)
    {
        // The tree's first field is read as its head node, and the tree itself is passed to klr as
        // the allocator. klu below makes the same call.
        int head = *(int*)tree;
        return klr((std.ur*)tree, (std.ud*)head, value);
    }

    internal static std.ud* klu(std.tj* tree, std.uu* _Val)
    {
        int head = *(int*)tree;
        return klr((std.ur*)tree, (std.ud*)head, _Val);
    }

    // erases a subtree, recursing right and iterating left
    internal static void klv(std.yx* tree, std.ur* _Al, std.ud* _Rootnode)
    {
        // A node whose byte 13 is nonzero is the nil head made by krg, so leaf links that point
        // back to the head end both the loop and the recursion.
        while (*((sbyte*)_Rootnode + 13) == 0)
        {
            klv(tree, _Al, (std.ud*)*(int*)((byte*)_Rootnode + 8));
            // The left link at offset 0 is read into _Rootnode before the current node is passed
            // to kxh. This way the walk never reads a link after kxh has the node.
            std.ud* node = _Rootnode;
            _Rootnode = (std.ud*)*(int*)_Rootnode;
            kxh(_Al, node);
        }
    }

    /// <summary>
    /// The eraser holds the tree at offset 0, the allocator at 4 and the root at 8. A zero tree
    /// field means there is nothing to erase. Otherwise the loop repeats klv's walk on the root
    /// itself, recursing into each right subtree at offset 8 and then stepping to the left child.
    /// </summary>
    internal static void klw(std.yx.yy* eraser)
    {
        if (*(int*)eraser != 0)
        {
            std.yx* tree = (std.yx*)*(int*)eraser;
            std.ur* allocator = (std.ur*)*(int*)((byte*)eraser + 4);
            std.ud* node = (std.ud*)*(int*)((byte*)eraser + 8);
            while (*((sbyte*)node + 13) == 0)
            {
                klv(tree, allocator, (std.ud*)*(int*)((byte*)node + 8));
                std.ud* erased = node;
                node = (std.ud*)*(int*)node;
                kxh(allocator, erased);
            }
        }
    }

    /// <summary>
    /// Clearing offset 4 disarms the proxy, so a later klf call passes nothing to kxo.
    /// </summary>
    internal static void kma(std.zi* proxyPtr)
    {
        *(int*)((byte*)proxyPtr + 4) = 0;
    }

    internal static std.ur* kmc(std.ur* allocator, std.ur* _Al)
    {
        return allocator;
    }

    internal static std.ur* kmd(std.zg* pair)
    {
        return (std.ur*)pair;
    }

    internal static std.ur* kme(std.tj* tree)
    {
        return (std.ur*)tree;
    }

    internal static std.uz* kmi(std.uz* _Arg)
    {
        return _Arg;
    }

    internal static std.uz* kmj(std.zf* holder)
    {
        return (std.uz*)*(int*)((byte*)holder + 4);
    }

    internal static std.uz* kmk(std.zf* holder)
    {
        int pointer = *(int*)((byte*)holder + 4);
        *(int*)((byte*)holder + 4) = 0;
        return (std.uz*)pointer;
    }

    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, std.uz* value)
    {
        *(int*)jsonValue = (int)kml(value);
        return jsonValue;
    }

    internal static nlohmann.json_abi_v3_11_3.zl* kmn(nlohmann.json_abi_v3_11_3.zl* deleter, std.yc* __alloc)
    {
        *(int*)deleter = (int)__alloc;
        return deleter;
    }

    internal static nlohmann.json_abi_v3_11_3.zl* kmo(nlohmann.json_abi_v3_11_3.zl* _Arg)
    {
        return _Arg;
    }

    internal static std.uy** kmp(std.uy** _Arg)
    {
        return _Arg;
    }

    internal static std.uy* kms(std.yc* allocator, uint _Count)
    {
        // 357913941 is the largest count whose 12-byte total fits in 32 bits: 357913941 × 12 =
        // 4294967292, and one more would wrap. Larger counts are sent to kwe before the
        // multiplication.
        if (_Count > 357913941u)
        {
            kwe();
        }
        uint size = _Count * 12u;
        // Zero bytes give null without an allocation. 400 elements make 4800 bytes and go to kvr,
        // while 10 elements make 120 bytes and go to @new. kmu below repeats this exactly.
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (std.uy*)block;
    }

    /// <summary>
    /// Only computes the byte size for a count of 12-byte elements, with the same limit check as
    /// kms, and allocates nothing.
    /// </summary>
    internal static uint kmt(uint _Count)
    {
        if (_Count > 357913941u)
        {
            kwe();
        }
        return _Count * 12u;
    }

    internal static std.uy* kmu(std.yc* _Al, uint _Count)
    {
        if (_Count > 357913941u)
        {
            kwe();
        }
        uint size = _Count * 12u;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (std.uy*)block;
    }

    /// <summary>
    /// Passes obj to kzo with the 12-byte element size. The deleter itself is unused.
    /// </summary>
    internal static void kmv(nlohmann.json_abi_v3_11_3.zl* deleter, std.uy* obj)
    {
        kzo(obj, 12u);
    }

    internal static nlohmann.json_abi_v3_11_3.zl* kmw(std.zm* pair)
    {
        return (nlohmann.json_abi_v3_11_3.zl*)pair;
    }

    /// <summary>
    /// Follows kkv's pattern for 12-byte elements: only a nonzero pointer at offset 4 reaches kzo,
    /// and knu clears that slot when ownership is handed off.
    /// </summary>
    internal static void kmx(std.zn* holder)
    {
        if (*(int*)((byte*)holder + 4) != 0)
        {
            kzo((void*)*(int*)((byte*)holder + 4), 12u);
        }
    }

    internal static std.zo* kmy(std.zo* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Three 4-byte fields are zeroed, giving an empty begin, last and end. _Val1 is not read.
    /// </summary>
    internal static std.zp* kmz(std.zp* pair, std._One_then_variadic_args_t __unnamed000, std.zo* _Val1)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        *(int*)((byte*)pair + 8) = 0;
        return pair;
    }

    internal static std.zo* kna(std.zo* allocator, std.zo* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Begin and last both point at the new storage, and end sits 16 bytes per element past it.
    /// Capacity 5 therefore gives end = begin + 80 with a size of zero. No count check is made
    /// here.
    /// </summary>
    internal static void knb(std.uy* vector, uint _Newcapacity)
    {
        nlohmann.json_abi_v3_11_3.qm* storage = kwg((std.zo*)vector, _Newcapacity);
        *(int*)vector = (int)storage;
        *(int*)((byte*)vector + 4) = (int)storage;
        *(int*)((byte*)vector + 8) = (int)_Newcapacity * 16 + (int)storage;
    }

    internal static void knc(std.uy* vector, uint _Newcapacity)
    {
        // 268435455 is the largest count whose 16-byte total stays within 32 bits. Larger values
        // go to kvi before kwg is asked for storage.
        if (_Newcapacity > 268435455u)
        {
            kvi();
        }
        nlohmann.json_abi_v3_11_3.qm* storage = kwg((std.zo*)vector, _Newcapacity);
        *(int*)vector = (int)storage;
        *(int*)((byte*)vector + 4) = (int)storage;
        *(int*)((byte*)vector + 8) = (int)_Newcapacity * 16 + (int)storage;
    }

    /// <summary>
    /// A zero in the guard's first field means nothing is guarded. Otherwise the vector it names is
    /// passed to kyd.
    /// </summary>
    internal static void knd(std.zr* guard)
    {
        if (*(int*)guard != 0)
        {
            kyd((std.uy*)*(int*)guard);
        }
    }

    internal static nlohmann.json_abi_v3_11_3.qm* kne(nlohmann.json_abi_v3_11_3.qm** _It)
    {
        return (nlohmann.json_abi_v3_11_3.qm*)*(int*)_It;
    }

    internal static nlohmann.json_abi_v3_11_3.qm* knf(nlohmann.json_abi_v3_11_3.qm** _Se)
    {
        return (nlohmann.json_abi_v3_11_3.qm*)*(int*)_Se;
    }

    internal static nlohmann.json_abi_v3_11_3.qm** kng(nlohmann.json_abi_v3_11_3.qm** _Arg)
    {
        return _Arg;
    }

    internal static nlohmann.json_abi_v3_11_3.qm* knh(nlohmann.json_abi_v3_11_3.qm* _Location, nlohmann.json_abi_v3_11_3.qm* source)
    {
        return kqt(_Location, source);
    }

    internal static void kni(std.zo* __unnamed000, nlohmann.json_abi_v3_11_3.qm* _Ptr, nlohmann.json_abi_v3_11_3.qm* source)
    {
        kqt(_Ptr, source);
    }

    internal static nlohmann.json_abi_v3_11_3.qm* knj(nlohmann.json_abi_v3_11_3.qm* _Arg)
    {
        return _Arg;
    }

    internal static void knk(std.zs* backInserter, nlohmann.json_abi_v3_11_3.qm* value)
    {
        // kqt builds the copy of value at the back inserter's current position, stored at offset
        // 4. The position then moves on by one 16-byte element, so successive calls fill
        // consecutive slots.
        kqt((nlohmann.json_abi_v3_11_3.qm*)*(int*)((byte*)backInserter + 4), value);
        *(int*)((byte*)backInserter + 4) = *(int*)((byte*)backInserter + 4) + 16;
    }

    internal static nlohmann.json_abi_v3_11_3.qm** knm(nlohmann.json_abi_v3_11_3.qm** _Arg)
    {
        return _Arg;
    }

    internal static std.uy* kno(std.uy* vector, std.uy* _Right)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        // The fields are zeroed first so the vector is empty before knn fills it. The count is the
        // byte span of _Right shifted right by 4, one per 16-byte element: a begin of 0x100 and a
        // last of 0x140 span 64 bytes, giving 4.
        knn(vector, (uint)((*(int*)((byte*)_Right + 4) - *(int*)_Right) >> 4), (nlohmann.json_abi_v3_11_3.qm**)_Right, (nlohmann.json_abi_v3_11_3.qm**)((byte*)_Right + 4));
        return vector;
    }

    internal static std.uy* knp(std.uy* _Location, std.uy* source)
    {
        *(int*)_Location = 0;
        *(int*)((byte*)_Location + 4) = 0;
        *(int*)((byte*)_Location + 8) = 0;
        // Performs the same copy as kno. knq calls it with an unused allocator argument.
        knn(_Location, (uint)((*(int*)((byte*)source + 4) - *(int*)source) >> 4), (nlohmann.json_abi_v3_11_3.qm**)source, (nlohmann.json_abi_v3_11_3.qm**)((byte*)source + 4));
        return _Location;
    }

    internal static void knq(std.yc* __unnamed000, std.uy* _Ptr, std.uy* source)
    {
        knp(_Ptr, source);
    }

    internal static std.uy* knr(std.uy* _Arg)
    {
        return _Arg;
    }

    internal static std.uy* kns(std.zn* holder)
    {
        return (std.uy*)*(int*)((byte*)holder + 4);
    }

    internal static std.uy* knt(std.uy** _Val, void** _New_val)
    {
        int previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.uy*)previous;
    }

    /// <summary>
    /// Returns the pointer at offset 4 and zeroes the slot, after which kmx skips it.
    /// </summary>
    internal static std.uy* knu(std.zn* holder)
    {
        int pointer = *(int*)((byte*)holder + 4);
        *(int*)((byte*)holder + 4) = 0;
        return (std.uy*)pointer;
    }

    /// <summary>
    /// Stores the 4-byte pointer returned by knv in the first field of the JSON value. The kmm
    /// overloads for std.uz, std.op and va follow the same shape with kml, kop and kqs.
    /// </summary>
    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, std.uy* value)
    {
        *(int*)jsonValue = (int)knv(value);
        return jsonValue;
    }

    internal static nlohmann.json_abi_v3_11_3.hf.__l2.zt* knw(nlohmann.json_abi_v3_11_3.hf.__l2.zt* deleter, std.vg* __alloc)
    {
        *(int*)deleter = (int)__alloc;
        return deleter;
    }

    internal static nlohmann.json_abi_v3_11_3.hf.__l2.zt* knx(nlohmann.json_abi_v3_11_3.hf.__l2.zt* _Arg)
    {
        return _Arg;
    }

    internal static std.op** kny(std.op** _Arg)
    {
        return _Arg;
    }

    internal static std.op* kob(std.vg* allocator, uint _Count)
    {
        // 178956970 × 24 = 4294967280 is the largest total for 24-byte elements that fits in 32
        // bits. Larger counts go to kwe first.
        if (_Count > 178956970u)
        {
            kwe();
        }
        uint size = _Count * 24u;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (std.op*)block;
    }

    internal static uint koc(uint _Count)
    {
        if (_Count > 178956970u)
        {
            kwe();
        }
        return _Count * 24u;
    }

    internal static std.op* kod(std.vg* _Al, uint _Count)
    {
        if (_Count > 178956970u)
        {
            kwe();
        }
        uint size = _Count * 24u;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (std.op*)block;
    }

    internal static void koe(nlohmann.json_abi_v3_11_3.hf.__l2.zt* deleter, std.op* obj)
    {
        kzo(obj, 24u);
    }

    internal static nlohmann.json_abi_v3_11_3.hf.__l2.zt* kof(std.zu* pair)
    {
        return (nlohmann.json_abi_v3_11_3.hf.__l2.zt*)pair;
    }

    /// <summary>
    /// For 24-byte elements, a nonzero pointer at offset 4 goes to kzo, and koo clears it when
    /// ownership leaves the holder.
    /// </summary>
    internal static void kog(std.zv* holder)
    {
        if (*(int*)((byte*)holder + 4) != 0)
        {
            kzo((void*)*(int*)((byte*)holder + 4), 24u);
        }
    }

    internal static std.zx* koh(std.zx* allocator, std.zx* _Al)
    {
        return allocator;
    }

    internal static std.op* kok(std.op* _Location, std.op* source)
    {
        return koj(_Location, source);
    }

    internal static void kol(std.vg* __unnamed000, std.op* _Ptr, std.op* source)
    {
        koj(_Ptr, source);
    }

    internal static std.op* kom(std.zv* holder)
    {
        return (std.op*)*(int*)((byte*)holder + 4);
    }

    internal static std.op* kon(std.op** _Val, void** _New_val)
    {
        int previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.op*)previous;
    }

    internal static std.op* koo(std.zv* holder)
    {
        int pointer = *(int*)((byte*)holder + 4);
        *(int*)((byte*)holder + 4) = 0;
        return (std.op*)pointer;
    }

    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, std.op* value)
    {
        *(int*)jsonValue = (int)kop(value);
        return jsonValue;
    }

    /// <summary>
    /// Scalar payloads are written straight into the value's storage: a one-byte bool here, and 8
    /// bytes for the long, ulong and double overloads.
    /// </summary>
    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, [MarshalAs(UnmanagedType.U1)] bool v)
    {
        *(bool*)jsonValue = v;
        return jsonValue;
    }

    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, long v)
    {
        *(long*)jsonValue = v;
        return jsonValue;
    }

    /// <summary>
    /// The ulong is cast to long without a range check, so the bit pattern is kept; 2^64 − 1 is
    /// stored as −1.
    /// </summary>
    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, ulong v)
    {
        *(long*)jsonValue = (long)v;
        return jsonValue;
    }

    internal static nlohmann.json_abi_v3_11_3.hh.__l2.zy* koq(nlohmann.json_abi_v3_11_3.hh.__l2.zy* deleter, std.yk* __alloc)
    {
        *(int*)deleter = (int)__alloc;
        return deleter;
    }

    internal static nlohmann.json_abi_v3_11_3.hh.__l2.zy* kor(nlohmann.json_abi_v3_11_3.hh.__l2.zy* _Arg)
    {
        return _Arg;
    }

    internal static nlohmann.json_abi_v3_11_3.va** kos(nlohmann.json_abi_v3_11_3.va** _Arg)
    {
        return _Arg;
    }

    internal static nlohmann.json_abi_v3_11_3.va* kov(std.yk* allocator, uint _Count)
    {
        // 134217727 × 32 = 4294967264 is the largest total for 32-byte elements that fits in 32
        // bits. Counts above it go to kwe.
        if (_Count > 134217727u)
        {
            kwe();
        }
        uint size = _Count * 32u;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (nlohmann.json_abi_v3_11_3.va*)block;
    }

    internal static uint kow(uint _Count)
    {
        if (_Count > 134217727u)
        {
            kwe();
        }
        return _Count * 32u;
    }

    internal static nlohmann.json_abi_v3_11_3.va* kox(std.yk* _Al, uint _Count)
    {
        if (_Count > 134217727u)
        {
            kwe();
        }
        uint size = _Count * 32u;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (nlohmann.json_abi_v3_11_3.va*)block;
    }

    internal static void koy(nlohmann.json_abi_v3_11_3.hh.__l2.zy* deleter, nlohmann.json_abi_v3_11_3.va* obj)
    {
        kzo(obj, 32u);
    }

    internal static nlohmann.json_abi_v3_11_3.hh.__l2.zy* koz(std.zz* pair)
    {
        return (nlohmann.json_abi_v3_11_3.hh.__l2.zy*)pair;
    }

    /// <summary>
    /// Applies the same holder rule to 32-byte elements. kqr empties the slot when ownership moves
    /// out.
    /// </summary>
    internal static void kpa(std.aaa* holder)
    {
        if (*(int*)((byte*)holder + 4) != 0)
        {
            kzo((void*)*(int*)((byte*)holder + 4), 32u);
        }
    }

    internal static std.yn* kpb(std.yn* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes begin, last and end so the vector starts empty with no storage.
    /// </summary>
    internal static std.aab* kpc(std.aab* vector)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        return vector;
    }

    internal static std.yo* kpd(std.yo* pair, std._One_then_variadic_args_t __unnamed000, std.yn* _Val1)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        *(int*)((byte*)pair + 8) = 0;
        return pair;
    }

    internal static std.yn* kpe(std.yn* allocator, std.yn* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Reports uint.MaxValue as the allocator's largest count. The vector's own limit from kpj is
    /// int.MaxValue, and kpo checks against that.
    /// </summary>
    internal static uint kpg(std.yn* allocator)
    {
        return uint.MaxValue;
    }

    internal static std.yn* kph(std.yo* pair)
    {
        return (std.yn*)pair;
    }

    internal static std.yn* kpi(std.vd* vector)
    {
        return (std.yn*)vector;
    }

    internal static uint kpj(std.vd* vector)
    {
        return 2147483647u;
    }

    internal static byte* kpl(std.yn* allocator, uint _Count)
    {
        void* block = _Count == 0u ? null : _Count >= 4096u ? kvr(_Count) : @new(_Count);
        return (byte*)block;
    }

    internal static byte* kpm(std.yn* _Al, uint* _Count)
    {
        uint size = *_Count;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (byte*)block;
    }

    internal static void kpn(std.vd* vector, uint _Newcapacity)
    {
        // The capacity is a byte count, so end is storage + _Newcapacity, and a capacity of 0
        // makes all three fields null. Last starts at the storage, leaving the vector empty.
        void* storage = _Newcapacity == 0u ? null : _Newcapacity >= 4096u ? kvr(_Newcapacity) : @new(_Newcapacity);
        *(int*)vector = (int)storage;
        *(int*)((byte*)vector + 4) = (int)storage;
        *(int*)((byte*)vector + 8) = (int)storage + (int)_Newcapacity;
    }

    internal static void kpo(std.vd* vector, uint _Newcapacity)
    {
        // Capacities above int.MaxValue go to kpk before kpn allocates.
        if (_Newcapacity > 2147483647u)
        {
            kpk();
        }
        kpn(vector, _Newcapacity);
    }

    /// <summary>
    /// The guard's first field names a vector, and a null begin means it has no storage. The byte
    /// capacity is end minus begin, and all three fields are zeroed after kzo so the storage is not
    /// handed over twice.
    /// </summary>
    internal static void kpp(std.aad* guard)
    {
        if (*(int*)guard != 0)
        {
            std.aab* vector = (std.aab*)*(int*)guard;
            if (*(int*)vector != 0)
            {
                kzo((void*)*(int*)vector, (uint)(*(int*)((byte*)vector + 8) - *(int*)vector));
                *(int*)vector = 0;
                *(int*)((byte*)vector + 4) = 0;
                *(int*)((byte*)vector + 8) = 0;
            }
        }
    }

    internal static byte* kpq(byte** _It)
    {
        return (byte*)*(int*)_It;
    }

    internal static byte* kpr(byte** _Se)
    {
        return (byte*)*(int*)_Se;
    }

    internal static void kps(byte** _Val, int* _Off)
    {
    }

    internal static byte** kpu(byte** _Arg)
    {
        return _Arg;
    }

    internal static byte* kpx(byte* _Val)
    {
        return _Val;
    }

    internal static byte* kpy(byte** _Val)
    {
        return (byte*)*(int*)_Val;
    }

    /// <summary>
    /// First and current both start at _Dest, with the allocator at offset 8. kqg later moves first
    /// up to current.
    /// </summary>
    internal static std.aae* kpz(std.aae* backout, byte* _Dest, std.yn* _Al_)
    {
        *(int*)backout = (int)_Dest;
        *(int*)((byte*)backout + 4) = (int)_Dest;
        *(int*)((byte*)backout + 8) = (int)_Al_;
        return backout;
    }

    internal static void kqa(std.aae* backout)
    {
    }

    internal static byte* kqb(byte* _Location, byte* source)
    {
        *_Location = *source;
        return _Location;
    }

    internal static void kqc(std.yn* __unnamed000, byte* _Ptr, byte* source)
    {
        *_Ptr = *source;
    }

    internal static byte* kqd(byte* _Arg)
    {
        return _Arg;
    }

    internal static byte* kqe(byte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Setting the start equal to the current position leaves the backout range empty. The current
    /// position is returned as the end of what has been built.
    /// </summary>
    internal static byte* kqg(std.aae* backout)
    {
        *(int*)backout = *(int*)((byte*)backout + 4);
        return (byte*)*(int*)((byte*)backout + 4);
    }

    /// <summary>
    /// The range is passed to kpw, and the result is _Dest advanced by the range length, so a
    /// 10-byte range returns _Dest + 10.
    /// </summary>
    internal static byte* kqh(byte* _First, byte* _Last, byte* _Dest, std.yn* _Al)
    {
        kpw(_First, _Last, _Dest);
        return _Dest + (_Last - _First);
    }

    internal static byte** kqi(byte** _Arg)
    {
        return _Arg;
    }

    internal static std.vd* kqk(std.vd* vector, std.vd* _Right)
    {
        *(int*)vector = 0;
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        // After the fields are zeroed, kqj receives the byte count end-minus-begin of _Right,
        // since elements are single bytes, along with _Right's begin and last fields.
        kqj(vector, (uint)(*(int*)((byte*)_Right + 4) - *(int*)_Right), (byte**)_Right, (byte**)((byte*)_Right + 4));
        return vector;
    }

    internal static nlohmann.json_abi_v3_11_3.va* kqm(nlohmann.json_abi_v3_11_3.va* _Location, nlohmann.json_abi_v3_11_3.va* source)
    {
        return kql(_Location, source);
    }

    internal static void kqn(std.yk* __unnamed000, nlohmann.json_abi_v3_11_3.va* _Ptr, nlohmann.json_abi_v3_11_3.va* source)
    {
        kql(_Ptr, source);
    }

    internal static nlohmann.json_abi_v3_11_3.va* kqo(nlohmann.json_abi_v3_11_3.va* _Arg)
    {
        return _Arg;
    }

    internal static nlohmann.json_abi_v3_11_3.va* kqp(std.aaa* holder)
    {
        return (nlohmann.json_abi_v3_11_3.va*)*(int*)((byte*)holder + 4);
    }

    internal static nlohmann.json_abi_v3_11_3.va* kqq(nlohmann.json_abi_v3_11_3.va** _Val, void** _New_val)
    {
        int previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (nlohmann.json_abi_v3_11_3.va*)previous;
    }

    internal static nlohmann.json_abi_v3_11_3.va* kqr(std.aaa* holder)
    {
        int pointer = *(int*)((byte*)holder + 4);
        *(int*)((byte*)holder + 4) = 0;
        return (nlohmann.json_abi_v3_11_3.va*)pointer;
    }

    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, nlohmann.json_abi_v3_11_3.va* value)
    {
        *(int*)jsonValue = (int)kqs(value);
        return jsonValue;
    }

    internal static nlohmann.json_abi_v3_11_3.qm.json_value* kmm(nlohmann.json_abi_v3_11_3.qm.json_value* jsonValue, double v)
    {
        *(double*)jsonValue = v;
        return jsonValue;
    }

    internal static std.uz** kqu(std.uz** _Arg)
    {
        return _Arg;
    }

    internal static std.uz* kqv(std.zd* allocator, uint _Count)
    {
        if (_Count > 536870911u)
        {
            kwe();
        }
        // 536870911 × 8 = 4294967288 fits in 32 bits, so after the check the shift by 3, which
        // multiplies by 8, cannot wrap.
        uint size = _Count << 3;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (std.uz*)block;
    }

    internal static uint kqw(uint _Count)
    {
        if (_Count > 536870911u)
        {
            kwe();
        }
        return _Count << 3;
    }

    internal static std.uz* kqx(std.zd* _Al, uint _Count)
    {
        if (_Count > 536870911u)
        {
            kwe();
        }
        uint size = _Count << 3;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (std.uz*)block;
    }

    /// <summary>
    /// Zeroes both 4-byte fields of the tree, leaving no head node yet; krg builds one.
    /// </summary>
    internal static std.yx* kqy(std.yx* tree)
    {
        *(int*)tree = 0;
        *(int*)((byte*)tree + 4) = 0;
        return tree;
    }

    internal static uint kra(uint _Count)
    {
        // 76695844 × 56 = 4294967264 is the largest total for 56-byte nodes that fits in 32 bits.
        if (_Count > 76695844u)
        {
            kwe();
        }
        return _Count * 56u;
    }

    internal static std.ud* krb(std.ur* allocator, uint _Count)
    {
        if (_Count > 76695844u)
        {
            kwe();
        }
        uint size = _Count * 56u;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (std.ud*)block;
    }

    internal static std.ud** krc(std.ud** _Location, std.ud** source)
    {
        *(int*)_Location = *(int*)source;
        return _Location;
    }

    internal static std.ud** krd(std.ud** _Val)
    {
        return _Val;
    }

    internal static std.ud** kre(std.ud** _Arg)
    {
        return _Arg;
    }

    internal static void krf(std.ud** _Obj, std.ud** source)
    {
        *(int*)_Obj = *(int*)source;
    }

    // allocates the tree's head node, linked to itself and marked as black and nil
    internal static std.ud* krg(std.ur* _Al)
    {
        // _Al is not used; the node comes from @new with the same 56-byte size kli uses. Links at
        // offsets 0, 4 and 8 all point back to the node. Byte 12 is set to 1, and so is byte 13,
        // the flag that klv and klw stop on.
        void* node = @new(56u);
        *(int*)node = (int)node;
        *(int*)((byte*)node + 4) = (int)node;
        *(int*)((byte*)node + 8) = (int)node;
        *((sbyte*)node + 12) = 1;
        *((sbyte*)node + 13) = 1;
        return (std.ud*)node;
    }

    internal static std.uz* krh(std.uz** _Val, void** _New_val)
    {
        int previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (std.uz*)previous;
    }

    internal static std.op* krm(std.op* _Arg)
    {
        return _Arg;
    }

    internal static std.zx* krr(std.zx* _Arg)
    {
        return _Arg;
    }

    internal static std._Fake_proxy_ptr_impl* ksl(std._Fake_proxy_ptr_impl* proxy, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return proxy;
    }

    internal static uint ksn(std.zx* allocator)
    {
        // Reports uint.MaxValue for this allocator, while ksr gives int.MaxValue for the string.
        return uint.MaxValue;
    }

    internal static std.zx* kso(std.aam* pair)
    {
        return (std.zx*)pair;
    }

    internal static std.zx* ksp(std.op* text)
    {
        return (std.zx*)text;
    }

    internal static uint* ksq(uint* _Left, uint* _Right)
    {
        // Returns the pointer to the larger value, and returns _Left on a tie.
        return *_Left >= *_Right ? _Left : _Right;
    }

    internal static uint ksr(std.op* text)
    {
        return 2147483647u;
    }

    internal static uint kss(uint _Count)
    {
        return _Count;
    }

    /// <summary>
    /// Uses the same byte-size rule as kpl, for single-byte characters.
    /// </summary>
    internal static sbyte* kst(std.zx* allocator, uint _Count)
    {
        void* block = _Count == 0u ? null : _Count >= 4096u ? kvr(_Count) : @new(_Count);
        return (sbyte*)block;
    }

    internal static sbyte* ksu(std.zx* _Al, uint* _Count)
    {
        uint size = *_Count;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        return (sbyte*)block;
    }

    // allocates room for the terminator as well, leaving the capacity unchanged
    internal static sbyte* ksw(std.zx* _Al, uint* _Capacity)
    {
        *_Capacity = *_Capacity + 1;
        // A capacity of 15 makes a 16-byte request that goes to @new, and the caller sees 15 again
        // afterwards. A capacity of 4095 becomes 4096 and goes to kvr.
        uint size = *_Capacity;
        void* block = size == 0u ? null : size >= 4096u ? kvr(size) : @new(size);
        *_Capacity = *_Capacity - 1;
        return (sbyte*)block;
    }
}
