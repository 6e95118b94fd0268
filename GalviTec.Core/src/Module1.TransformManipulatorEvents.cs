/*
 * Provides the low-level helpers behind a hash map keyed by viz.TransformManipulatorEventType.
 * Keys are hashed with FNV-1a over their four bytes and masked to a bucket. Nodes are 80-byte
 * blocks in a doubly linked list, with next in word 0, prev in word 1 and the stored value 8 bytes
 * in. Allocation of nodes and of 12-byte and 4-byte element buffers is count-checked. Guard
 * structs keep a first/last range that agyr destroys unless agyq has made it empty. The rest are
 * value-plus-flag holders, three-double vector math on qz, and fixed-offset getters and setters
 * for UISettings fields.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Identity pass-through that returns the pointer unchanged; the other one-line returns in this
    /// file follow the same shape and do no work of their own.
    /// </summary>
    internal static unsafe std.gvk* agxw(std.gvk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gvp** agxy(std.gvp** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gvp** agxz(std.gvp** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.guk* agyc(std.guk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe eventpp.internal_.gul.Node* agye(eventpp.internal_.gul.Node* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Fills a two-word handle: word 0 gets the node pointer and word 1 the reference-count block,
    /// the same layout that agzh swaps field by field.
    /// </summary>
    internal static unsafe void agyf(
        std.gvc* _This,
        eventpp.internal_.gul.Node* _Px,
        std._Ref_count_base* _Rx)
    {
        *((nint*)_This) = (nint)_Px;
        *((nint*)_This + 1) = (nint)_Rx;
    }

    /// <summary>
    /// Exchange: the old pointer is read before the new one is stored, so the caller gets back what
    /// was there. For example, a slot holding A with _New_val[0] holding B ends as B, and A is
    /// returned.
    /// </summary>
    internal static unsafe std.gvp* agyg(std.gvp** _Val, void** _New_val)
    {
        std.gvp* _Temp = _Val[0];
        _Val[0] = (std.gvp*)_New_val[0];
        return _Temp;
    }

    /// <summary>
    /// Plain copy of the pointer value from the source slot to the target slot; the source slot
    /// keeps its value.
    /// </summary>
    internal static unsafe void agyi(std.gvp** _Obj, std.gvp** _Source)
    {
        _Obj[0] = _Source[0];
    }

    internal static unsafe std.gvc* agyk(std.gvc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gvo* agym(std.gvo* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Commits the guard: setting first equal to last empties the range, so a later agyr destroys
    /// nothing. The end of the range is returned.
    /// </summary>
    internal static unsafe std.gum* agyq(std.gvu* _This)
    {
        *((std.gum**)_This) = *((std.gum**)_This + 1);
        return *((std.gum**)_This + 1);
    }

    /// <summary>
    /// Calls agxr on each 12-byte gum element from first up to last. After agyq the two bounds are
    /// equal, so the loop body never runs.
    /// </summary>
    internal static unsafe void agyr(std.gvu* _This)
    {
        for (
            std.gum*
            _First = *((std.gum**)_This),
            _Last = *((std.gum**)_This + 1);
            _First != _Last;
            ++_First)
        {
            agxr(_First);
        }
    }

    /// <summary>
    /// Starts the guard with an empty range at _Dest (first equals last) and keeps the allocator in
    /// word 2. Word 1 is the end mark that agyq later copies into word 0.
    /// </summary>
    internal static unsafe std.gvu* agys(std.gvu* _This, std.gum* _Dest, std.gux* _Al_)
    {
        ((std.gum**)_This)[0] = _Dest;
        ((std.gum**)_This)[1] = _Dest;
        ((std.gux**)_This)[2] = _Al_;
        return _This;
    }

    /// <summary>
    /// Hands the node to kzo only when word 1 is non-null, with the same 80-byte size that agyu
    /// requested; a holder whose word 1 is null does nothing.
    /// </summary>
    internal static unsafe void agyt(std.gvq* _This)
    {
        if (*((nint*)_This + 1) != 0)
        {
            kzo(
                *((int**)_This + 1),
                80u);
        }
    }

    internal static unsafe void agyu(std.gvq* _This)
    {
        *((nint*)_This + 1) = 0;
        nint _Result = (nint)@new(80u);
        *((nint*)_This + 1) = _Result;
    }

    /// <summary>
    /// Word 0 keeps the allocator and word 1 starts null, so agyt has nothing to hand to kzo until
    /// agyu fills it.
    /// </summary>
    internal static unsafe std.gvq* agyv(std.gvq* _This, std.gvm* _Al_)
    {
        ((std.gvm**)_This)[0] = _Al_;
        ((eventpp.internal_.gul.Node**)_This)[1] = null;
        return _This;
    }

    internal static unsafe std.gum* agyw(std.gux* _This, uint _Count)
    {
        if (_Count > 357913941)
        {
            kwe();
        }

        nint _Result = _Count == 0
            ? 0
            : (_Count * 12) >= 4096
            ? (nint)kvr(_Count * 12)
            : (nint)@new(_Count * 12);
        return (std.gum*)_Result;
    }

    /// <summary>
    /// Reinterprets the same address as the gvm type; alue and aluc do the same.
    /// </summary>
    internal static unsafe std.gvm* agyx(std.gvz* _This)
    {
        return (std.gvm*)_This;
    }

    /// <summary>
    /// Adds 8 to the node address held in word 0 to reach the node's stored value; ahaj, aham and
    /// ahan use the same offset.
    /// </summary>
    internal static unsafe std.gvo* agyy(std.gvs* _This)
    {
        return (std.gvo*)(*((nint*)_This) + 8);
    }

    /// <summary>
    /// Reports 53687091 as the node count limit, the largest count whose 80-byte total fits in 32
    /// bits (53687091 * 80 = 4294967280); ahaq checks against the same value.
    /// </summary>
    internal static unsafe uint agyz(std.gvt* _This)
    {
        return 53687091;
    }

    internal static unsafe std.gvs* agza(std.gvt* _This, std.gvs* _Result, std.gvp* _Where)
    {
        ((std.gvp**)_Result)[0] = _Where;
        return _Result;
    }

    /// <summary>
    /// Copies the node pointer in word 0 of the container into the result iterator. ahbt does the
    /// same for a guj result.
    /// </summary>
    internal static unsafe std.gvs* agzb(std.gvt* _This, std.gvs* _Result)
    {
        ((nint*)_Result)[0] = *((nint*)_This);
        return _Result;
    }

    internal static unsafe std.gwb* agzc(std.gwa* _This)
    {
        return (std.gwb*)_This;
    }

    /// <summary>
    /// Reads the float at offset 0, which ahau divides by when working out a bucket count.
    /// </summary>
    internal static unsafe float agzf(std.gvd* _This)
    {
        return *(float*)_This;
    }

    /// <summary>
    /// Reads the int at byte 28, which sits next to the mask at byte 24 that ahav applies.
    /// </summary>
    internal static unsafe uint agzg(std.gvd* _This)
    {
        return (uint)((int*)_This)[7];
    }

    /// <summary>
    /// Swaps both words of two handles through temporaries, first the node pointer and then the
    /// reference-count block.
    /// </summary>
    internal static unsafe void agzh(std.guv* _This, std.guv* _Right)
    {
        eventpp.internal_.gul.Node* _Tmp0 = *((eventpp.internal_.gul.Node**)_This);
        *((eventpp.internal_.gul.Node**)_This) = *((eventpp.internal_.gul.Node**)_Right);
        *((eventpp.internal_.gul.Node**)_Right) = _Tmp0;
        std._Ref_count_base* _Tmp1 = *((std._Ref_count_base**)_This + 1);
        *((std._Ref_count_base**)_This + 1) =
            *((std._Ref_count_base**)_Right + 1);
        *((std._Ref_count_base**)_Right + 1) = _Tmp1;
    }

    /// <summary>
    /// FNV-1a over the key's four bytes in memory order. It starts from the offset basis
    /// 2166136261, then for each byte XORs the byte in and multiplies by the prime 16777619 modulo
    /// 2^32. Keys whose four bytes match always hash alike, which agrees with ahaz comparing them
    /// as one int. ahba and ahbm compute the same value.
    /// </summary>
    internal static unsafe uint agzi(viz.TransformManipulatorEventType* _Keyval)
    {
        return ((((((byte*)_Keyval)[0] ^ 2166136261u) * 16777619u ^ ((byte*)_Keyval)[1])
            * 16777619u ^ ((byte*)_Keyval)[2]) * 16777619u ^ ((byte*)_Keyval)[3])
            * 16777619u;
    }

    /// <summary>
    /// Builds an iterator from the node pointer alone; the list argument is not stored. agzm, ahak
    /// and ahca work the same way.
    /// </summary>
    internal static unsafe std.gvs* agzl(std.gvs* _This, std.gvp* _Node, std.gwd* _List)
    {
        ((std.gvp**)_This)[0] = _Node;
        return _This;
    }

    internal static unsafe std.gvr* agzm(std.gvr* _This, std.gvp* _Node, std.gwd* _List)
    {
        ((std.gvp**)_This)[0] = _Node;
        return _This;
    }

    internal static unsafe std.gum* agzn(std.gum* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves a three-word element. Word 0 is copied, while words 1 and 2 are transferred and then
    /// zeroed in the source, so only the destination keeps them. ahbe and ahbz perform the same
    /// move and return the destination.
    /// </summary>
    internal static unsafe void agzo(std.gux* _Alloc, std.gum* _Ptr, std.gum* _Source)
    {
        nint* _Dest = (nint*)_Ptr;
        nint* _From = (nint*)_Source;
        _Dest[0] = _From[0];
        _Dest[1] = 0;
        _Dest[2] = 0;
        _Dest[1] = _From[1];
        _Dest[2] = _From[2];
        _From[1] = 0;
        _From[2] = 0;
    }

    /// <summary>
    /// Stores a pointer to the key rather than the key itself, so the key must stay alive while
    /// this holder is used; ahcb reads the pointer back.
    /// </summary>
    internal static unsafe std.gvk* agzp(
        std.gvk* _This,
        std._Exact_args_t _Tag,
        viz.TransformManipulatorEventType* _This_arg)
    {
        *((viz.TransformManipulatorEventType**)_This) = _This_arg;
        return _This;
    }

    internal static unsafe std.gvp** agzv(std.gvp** _Val)
    {
        return _Val;
    }

    internal static unsafe std.gvp** agzw(std.gvp** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Writes the pointer value from _Source into the slot at _Location and returns that slot.
    /// </summary>
    internal static unsafe std.gvp** agzx(std.gvp** _Location, std.gvp** _Source)
    {
        *(nint*)_Location = *((nint*)_Source);
        return _Location;
    }

    internal static unsafe std.gwd* ahaa(std.gwd* _Val)
    {
        return _Val;
    }

    internal static unsafe std.gwd* ahab(std.gwd* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Swaps two node pointers through a temporary.
    /// </summary>
    internal static unsafe void ahac(eventpp.internal_.gul.Node** _Left, eventpp.internal_.gul.Node** _Right)
    {
        eventpp.internal_.gul.Node*
            _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Calls ahbv on word 0 only when it is non-null.
    /// </summary>
    internal static unsafe void ahad(std.gwe* _This)
    {
        if (*(nint*)_This != 0)
        {
            ahbv(*(nint*)_This);
        }
    }

    /// <summary>
    /// Count limit for 4-byte elements: 1073741823 * 4 = 4294967292 is the largest such total
    /// within 32 bits. ahbo and ahbr use the same limit.
    /// </summary>
    internal static unsafe uint ahaf(std.gwf* _This)
    {
        return 1073741823;
    }

    /// <summary>
    /// Two iterators are equal when they hold the same node address; nothing else is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahag(
        std.gwg* _This,
        std.gwg* _Right)
    {
        return *((nint*)_This) == *((nint*)_Right);
    }

    internal static unsafe std.gvo* ahaj(std.gwg* _This)
    {
        return (std.gvo*)(*((nint*)_This) + 8);
    }

    internal static unsafe std.gwg* ahak(std.gwg* _This, std.gvp* _Pnode, std.gwd* _Plist)
    {
        *((std.gvp**)_This) = _Pnode;
        return _This;
    }

    internal static unsafe std.gvo* aham(std.guj* _This)
    {
        return (std.gvo*)(*((nint*)_This) + 8);
    }

    internal static unsafe std.gvo* ahan(std.gvr* _This)
    {
        return (std.gvo*)(*((nint*)_This) + 8);
    }

    /// <summary>
    /// Splices the node run from First up to, but not including, Last so it sits just before
    /// Before, using word 0 as next and word 1 as prev. Each prev is read before its links are
    /// rewritten. For a list P F X L and elsewhere Q B, the links become P to L, X to B and Q to F,
    /// and the three prev words are updated to match. Before must lie outside the run. Last is
    /// returned.
    /// </summary>
    internal static unsafe std.gvp* ahao(std.gvp* _Before, std.gvp* _First, std.gvp* _Last)
    {
        std.gvp*
            _First_prev = *((std.gvp**)_First + 1);
        *((std.gvp**)_First_prev) = _Last;
        std.gvp*
            _Last_prev = *((std.gvp**)_Last + 1);
        *((std.gvp**)_Last_prev) = _Before;
        std.gvp*
            _Before_prev = *((std.gvp**)_Before + 1);
        *((std.gvp**)_Before_prev) = _First;
        *((std.gvp**)_Before + 1) = _Last_prev;
        *((std.gvp**)_Last + 1) = _First_prev;
        *((std.gvp**)_First + 1) = _Before_prev;
        return _Last;
    }

    internal static unsafe uint ahap(std.gvm* _Alloc)
    {
        return 53687091;
    }

    internal static unsafe std.gvp* ahaq(std.gvm* _This, uint _Count)
    {
        if (_Count > 53687091)
        {
            kwe();
        }

        nint _Result = _Count == 0
            ? 0
            : (_Count * 80) >= 4096
            ? (nint)kvr(_Count * 80)
            : (nint)@new(_Count * 80);
        return (std.gvp*)_Result;
    }

    /// <summary>
    /// Passes kzo the same _Count * 80 byte total that ahaq computed for the block.
    /// </summary>
    internal static unsafe void ahar(std.gvm* _This, std.gvp* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 80);
    }

    internal static unsafe std.gvm* aluc(std.gvt* _This)
    {
        return (std.gvm*)_This;
    }

    internal static unsafe std.gwi* ahas(std.gwh* _This)
    {
        return (std.gwi*)_This;
    }

    internal static unsafe float* ahat(std.gvd* _This)
    {
        return (float*)_This;
    }

    /// <summary>
    /// Returns the bucket count needed for _For_size entries at the load factor stored at offset 0,
    /// rounded up. For example, 10 entries at 1.0 need 10 buckets, and at 0.75 they need
    /// ceil(13.33) = 14.
    /// </summary>
    internal static unsafe uint ahau(std.gvd* _This, uint _For_size)
    {
        return (uint)(
            System.Math.Ceiling((float)((float)_For_size / *(float*)_This)));
    }

    /// <summary>
    /// Uses the same FNV-1a hash as agzi, then ANDs it with the int at byte 24 to pick a bucket. A
    /// mask of 7, for example, keeps the low three bits and gives an index from 0 to 7.
    /// </summary>
    internal static unsafe uint ahav(std.gvd* _This, viz.TransformManipulatorEventType* _Keyval)
    {
        return (((((((byte*)_Keyval)[0] ^ 2166136261u) * 16777619u ^ ((byte*)_Keyval)[1])
            * 16777619u ^ ((byte*)_Keyval)[2]) * 16777619u ^ ((byte*)_Keyval)[3])
            * 16777619u) & (uint)((int*)_This)[6];
    }

    /// <summary>
    /// Returns the node pointer kept in word 1 of the table as an iterator.
    /// </summary>
    internal static unsafe std.guj* ahaw(std.gvd* _This, std.guj* _Result)
    {
        ((eventpp.internal_.gul.Node**)_Result)[0] = *((eventpp.internal_.gul.Node**)_This + 1);
        return _Result;
    }

    /// <summary>
    /// Two keys are equal when their four bytes, read as one int, match; these are the same bytes
    /// the hash functions consume.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahaz(std.gwi* _This, viz.TransformManipulatorEventType* _Left, viz.TransformManipulatorEventType* _Right)
    {
        return *((int*)_Left) == *((int*)_Right);
    }

    internal static unsafe uint ahba(viz.TransformManipulatorEventType* _Keyval)
    {
        return ((((((byte*)_Keyval)[0] ^ 2166136261u) * 16777619u ^ ((byte*)_Keyval)[1])
            * 16777619u ^ ((byte*)_Keyval)[2]) * 16777619u ^ ((byte*)_Keyval)[3])
            * 16777619u;
    }

    internal static unsafe std.gum* ahbe(std.gum* _Location, std.gum* _Source)
    {
        nint* _Dest = (nint*)_Location;
        nint* _From = (nint*)_Source;
        _Dest[0] = _From[0];
        _Dest[1] = 0;
        _Dest[2] = 0;
        _Dest[1] = _From[1];
        _Dest[2] = _From[2];
        _From[1] = 0;
        _From[2] = 0;
        return _Location;
    }

    internal static unsafe std.gwj* ahbf(std.gwj* _This, viz.TransformManipulatorEventType* _Arg)
    {
        *((viz.TransformManipulatorEventType**)_This) = _Arg;
        return _This;
    }

    internal static unsafe eventpp.internal_.gul.Node** ahbh(eventpp.internal_.gul.Node** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Left empty: destroying a range of guj elements does no work here, and ahcc, ahcd and ahch
    /// are empty as well.
    /// </summary>
    internal static unsafe void ahbi(std.guj* _First, std.guj* _Last)
    {
    }

    internal static unsafe std.guj* ahbj(std.guj** _It)
    {
        return _It[0];
    }

    internal static unsafe uint ahbm(viz.TransformManipulatorEventType* _Keyval)
    {
        return ((((((byte*)_Keyval)[0] ^ 2166136261u) * 16777619u ^ ((byte*)_Keyval)[1])
            * 16777619u ^ ((byte*)_Keyval)[2]) * 16777619u ^ ((byte*)_Keyval)[3])
            * 16777619u;
    }

    internal static unsafe std.gwl* ahbn(std.gwk* _This)
    {
        return (std.gwl*)_This;
    }

    internal static unsafe std.gwl* aluf(std.gwk* _This)
    {
        return (std.gwl*)_This;
    }

    internal static unsafe uint ahbo(std.gwl* _Alloc)
    {
        return 1073741823;
    }

    /// <summary>
    /// Capacity in 4-byte elements, found as the byte distance from word 0 to word 2 shifted right
    /// by 2; for example, 40 bytes apart gives 10.
    /// </summary>
    internal static unsafe uint ahbp(std.gwf* _This)
    {
        return (uint)((*((nint*)_This + 2) - *((nint*)_This)) >> 2);
    }

    /// <summary>
    /// Element count, found as the byte distance from word 0 to word 1 in 4-byte units.
    /// </summary>
    internal static unsafe uint ahbq(std.gwf* _This)
    {
        return (uint)((*((nint*)_This + 1) - *((nint*)_This)) >> 2);
    }

    internal static unsafe std.guj* ahbr(std.gwl* _This, uint _Count)
    {
        if (_Count > 1073741823)
        {
            kwe();
        }

        nint _Result = _Count == 0
            ? 0
            : (_Count << 2) >= 4096
            ? (nint)kvr(_Count << 2)
            : (nint)@new(_Count << 2);
        return (std.guj*)_Result;
    }

    internal static unsafe void ahbs(std.gwl* _This, std.guj* _Ptr, uint _Count)
    {
        // Passes kzo the same _Count << 2 byte total that ahbr allocated.
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static unsafe std.gvm* alue(std.gvz* _This)
    {
        return (std.gvm*)_This;
    }

    internal static unsafe std.guj* ahbt(std.gvt* _This, std.guj* _Result)
    {
        ((nint*)_Result)[0] = *((nint*)_This);
        return _Result;
    }

    internal static unsafe float* ahbw(std.gvi* _This)
    {
        return (float*)_This;
    }

    internal static unsafe std.gum* ahbz(std.gum* _This, std.gum* _Right)
    {
        nint* _Dest = (nint*)_This;
        nint* _From = (nint*)_Right;
        _Dest[0] = _From[0];
        _Dest[1] = 0;
        _Dest[2] = 0;
        _Dest[1] = _From[1];
        _Dest[2] = _From[2];
        _From[1] = 0;
        _From[2] = 0;
        return _This;
    }

    internal static unsafe std.guj* ahca(std.guj* _This, std.gvp* _Node, std.gwd* _List)
    {
        *((std.gvp**)_This) = _Node;
        return _This;
    }

    /// <summary>
    /// Reads back the key pointer that agzp stored in word 0.
    /// </summary>
    internal static unsafe viz.TransformManipulatorEventType* ahcb(std.gvk* _Tuple)
    {
        return ((viz.TransformManipulatorEventType**)_Tuple)[0];
    }

    internal static unsafe void ahcc(std.guj* _Obj)
    {
    }

    internal static unsafe void ahcd(std.guj** _First, std.guj** _Last)
    {
    }

    /// <summary>
    /// Runs the same FNV-1a steps as agzi but seeded with _Val in place of the offset basis.
    /// Seeding with 2166136261 reproduces agzi's result.
    /// </summary>
    internal static unsafe uint ahcf(uint _Val, viz.TransformManipulatorEventType* _Keyval)
    {
        return ((((((byte*)_Keyval)[0] ^ _Val) * 16777619u ^ ((byte*)_Keyval)[1])
            * 16777619u ^ ((byte*)_Keyval)[2]) * 16777619u ^ ((byte*)_Keyval)[3])
            * 16777619u;
    }

    /// <summary>
    /// Commits the 4-byte guard with the same first-equals-last step as agyq.
    /// </summary>
    internal static unsafe std.guj* ahcg(std.gwn* _This)
    {
        *((std.guj**)_This) = *((std.guj**)_This + 1);
        return *((std.guj**)_This + 1);
    }

    internal static unsafe void ahch(std.gwn* _This)
    {
    }

    /// <summary>
    /// Opens a 4-byte guard with an empty range at _Dest; unlike agys, this guard stores no
    /// allocator word.
    /// </summary>
    internal static unsafe std.gwn* ahci(std.gwn* _This, std.guj* _Dest)
    {
        ((std.guj**)_This)[0] = _Dest;
        ((std.guj**)_This)[1] = _Dest;
        return _This;
    }

    internal static unsafe std.gvk* ahcn(std.gvk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.guj* ahco(std.guj* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Records the list, the node before _First_ (read from _First_'s prev word), and _First_
    /// itself.
    /// </summary>
    internal static unsafe std.gvd._Range_eraser* ahct(std.gvd._Range_eraser* _This, std.gvt* _List_, std.gvp* _First_)
    {
        ((std.gvt**)_This)[0] = _List_;
        ((std.gvp**)_This)[1] = *((std.gvp**)_First_ + 1);
        ((std.gvp**)_This)[2] = _First_;
        return _This;
    }

    internal static unsafe void ahcu(std.gwd* _This)
    {
    }

    internal static unsafe std.guj* ahcx(std.guj* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Passes kzo a single node with the 80-byte size used at allocation.
    /// </summary>
    internal static unsafe void ahda(std.gvm* _Al, std.gvp* _Ptr)
    {
        kzo((void*)_Ptr, 80);
    }

    internal static unsafe void ahdb(std.gvp** _Obj)
    {
    }

    internal static unsafe void ahdc(std.gvm* _Al, std.gvp* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 80);
    }

    /// <summary>
    /// Placement form: returns the caller's memory unchanged, so an object is built there without
    /// any allocation.
    /// </summary>
    internal static unsafe void* @new(uint _Size, void* _Where, fh.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    /// <summary>
    /// Value-plus-flag holder for a bool: byte 0 holds the value and byte 1 is set true to mark it
    /// present. The holders below follow the same pattern, with the flag at offset 4 after a 4-byte
    /// int value, at offset 8 after a double, and at offset 72 for the larger payloads.
    /// </summary>
    internal static unsafe std.ahr* ahdf(std.ahr* _This, bool* _Right)
    {
        *((bool*)_This) = *_Right;
        *((bool*)_This + 1) = true;
        return _This;
    }

    /// <summary>
    /// Delegates the copy to aheb, treating the target as a gwx.
    /// </summary>
    internal static unsafe std.gwq* ahdg(std.gwq* _This, std.cxv* _Right)
    {
        aheb((std.gwx*)_This, _Right);
        return _This;
    }

    internal static unsafe std.gwr* ahdh(std.gwr* _This, viz.TransformTarget* _Right)
    {
        *((int*)_This) = *((int*)_Right);
        *((bool*)_This + 4) = true;
        return _This;
    }

    internal static unsafe std.gws* ahdi(std.gws* _This, viz.TransformStep* _Right)
    {
        *((int*)_This) = *((int*)_Right);
        *((bool*)_This + 4) = true;
        return _This;
    }

    internal static unsafe std.gwt* ahdj(std.gwt* _This, double* _Right)
    {
        *((double*)_This) = *_Right;
        *((bool*)_This + 8) = true;
        return _This;
    }

    /// <summary>
    /// Clears only the presence flag at byte 8; the double stored before it is left as it was. The
    /// other reset helpers below also touch only their flag byte.
    /// </summary>
    internal static unsafe std.gwt* ahdk(std.gwt* _This)
    {
        *((bool*)_This + 8) = false;
        return _This;
    }

    internal static unsafe std.gwu* ahdl(std.gwu* _This)
    {
        *((bool*)_This + 8) = false;
        return _This;
    }

    internal static unsafe std.gws* ahdm(std.gws* _This)
    {
        *((bool*)_This + 4) = false;
        return _This;
    }

    internal static unsafe std.gwv* ahdn(std.gwv* _This)
    {
        *((bool*)_This + 4) = false;
        return _This;
    }

    internal static unsafe std.gwr* ahdo(std.gwr* _This)
    {
        *((bool*)_This + 4) = false;
        return _This;
    }

    internal static unsafe std.gww* ahdp(std.gww* _This)
    {
        *((bool*)_This + 4) = false;
        return _This;
    }

    internal static unsafe std.gwq* ahdq(std.gwq* _This)
    {
        *((bool*)_This + 72) = false;
        return _This;
    }

    internal static unsafe std.gwx* ahdr(std.gwx* _This)
    {
        *((bool*)_This + 72) = false;
        return _This;
    }

    /// <summary>
    /// Indexes an array of two-byte holders: element _Pos starts 2 * _Pos bytes in, so position 3
    /// is at byte 6.
    /// </summary>
    internal static unsafe std.ahr* ahds(std.gwp* _This, uint _Pos)
    {
        return (std.ahr*)((nint)_This + _Pos * 2);
    }

    /// <summary>
    /// Marks the bool holder empty by clearing its flag at byte 1.
    /// </summary>
    internal static unsafe std.ahr* vkz(std.ahr* _This)
    {
        *((bool*)_This + 1) = false;
        return _This;
    }

    /// <summary>
    /// Computes the cross product of _This and other on three doubles (x, y, z in words 0 to 2) and
    /// writes it to _Result: x = y1*z2 - z1*y2, y = z1*x2 - x1*z2, z = x1*y2 - y1*x2. For example,
    /// (1,0,0) × (0,1,0) = (0,0,1). _Result is written one component at a time while the inputs are
    /// still being read, so it should not alias either input.
    /// </summary>
    internal static unsafe viz.qz* ahdt(viz.qz* _This, viz.qz* _Result, viz.qz* other)
    {
        *((double*)_Result) = *((double*)other + 2)
            * *((double*)_This + 1) - *((double*)other + 1)
            * *((double*)_This + 2);
        *((double*)_Result + 1)
            = *((double*)_This + 2) * *((double*)other)
            - *((double*)other + 2) * *((double*)_This);
        *((double*)_Result + 2)
            = *((double*)other + 1) * *((double*)_This)
            - *((double*)_This + 1) * *((double*)other);
        return _Result;
    }

    /// <summary>
    /// Dot product of the two triples; for example, (1,2,3)·(4,5,6) = 4 + 10 + 18 = 32.
    /// </summary>
    internal static unsafe double ahdu(viz.qz* _This, viz.qz* other)
    {
        return *((double*)other + 1) * *((double*)_This + 1)
            + *((double*)other) * *((double*)_This)
            + *((double*)other + 2) * *((double*)_This + 2);
    }

    /// <summary>
    /// Returns true when the vectors are perpendicular within tolerance, judged by |dot| &lt;
    /// tolerance. The raw dot product is used, so the test scales with both lengths.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahdv(viz.qz* _This, viz.qz* other, double tolerance)
    {
        return System.Math.Abs(
            *((double*)other + 1) * *((double*)_This + 1)
                + *((double*)other) * *((double*)_This)
                + *((double*)other + 2) * *((double*)_This + 2))
            < tolerance;
    }

    /// <summary>
    /// Unit-length test: the squared length must be within 1e-7 of 1, which avoids a square root.
    /// For example, (0.6, 0.8, 0) gives 0.36 + 0.64 = 1 and passes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahdw(viz.qz* _This)
    {
        return System.Math.Abs(
            *((double*)_This + 1) * *((double*)_This + 1)
                + *((double*)_This) * *((double*)_This)
                + *((double*)_This + 2) * *((double*)_This + 2) - 1)
            < 1e-7;
    }

    internal static unsafe double* ahdy(double* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// In-place form of the bool holder, with the same layout as ahdf; ahed, ahef and aheg fill the
    /// int and double holders the same way.
    /// </summary>
    internal static unsafe std.ahx* ahdz(std.ahx* _This, std.in_place_t _Tag, bool* _Value_ptr)
    {
        *((bool*)_This) = *_Value_ptr;
        *((bool*)_This + 1) = true;
        return _This;
    }

    internal static unsafe std.cxv* ahea(std.cxv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.TransformTarget* ahec(viz.TransformTarget* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gww* ahed(std.gww* _This, std.in_place_t _Tag, viz.TransformTarget* _Value_ptr)
    {
        *((int*)_This) = *((int*)_Value_ptr);
        *((bool*)_This + 4) = true;
        return _This;
    }

    internal static unsafe viz.TransformStep* ahee(viz.TransformStep* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gwv* ahef(std.gwv* _This, std.in_place_t _Tag, viz.TransformStep* _Value_ptr)
    {
        *((int*)_This) = *((int*)_Value_ptr);
        *((bool*)_This + 4) = true;
        return _This;
    }

    internal static unsafe std.gwu* aheg(std.gwu* _This, std.in_place_t _Tag, double* _Value_ptr)
    {
        *((double*)_This) = *_Value_ptr;
        *((bool*)_This + 8) = true;
        return _This;
    }

    internal static unsafe std.gwy* aheh(std.gwy* _This)
    {
        *((bool*)_This + 8) = false;
        return _This;
    }

    internal static unsafe std.gxa* ahei(std.gxa* _This)
    {
        *((bool*)_This + 4) = false;
        return _This;
    }

    internal static unsafe std.gxc* ahej(std.gxc* _This)
    {
        *((bool*)_This + 4) = false;
        return _This;
    }

    internal static unsafe std.gxe* ahek(std.gxe* _This)
    {
        *((bool*)_This + 72) = false;
        return _This;
    }

    /// <summary>
    /// Squared length: the same sum as in ahdw, without subtracting 1.
    /// </summary>
    internal static unsafe double ahel(viz.qz* _This)
    {
        return *((double*)_This + 1) * *((double*)_This + 1)
            + *((double*)_This) * *((double*)_This)
            + *((double*)_This + 2) * *((double*)_This + 2);
    }

    internal static unsafe std.aij* ahem(std.aij* _This, std.in_place_t _Tag, bool* _Value_ptr)
    {
        *((bool*)_This) = *((bool*)_Value_ptr);
        *((bool*)_This + 1) = true;
        return _This;
    }

    internal static unsafe std.gxc* ahen(std.gxc* _This, std.in_place_t _Tag, viz.TransformTarget* _Value_ptr)
    {
        *((int*)_This) = *((int*)_Value_ptr);
        *((bool*)_This + 4) = true;
        return _This;
    }

    internal static unsafe std.gxa* aheo(std.gxa* _This, std.in_place_t _Tag, viz.TransformStep* _Value_ptr)
    {
        *((int*)_This) = *((int*)_Value_ptr);
        *((bool*)_This + 4) = true;
        return _This;
    }

    internal static unsafe std.gwy* ahep(std.gwy* _This, std.in_place_t _Tag, double* _Value_ptr)
    {
        *((double*)_This) = *_Value_ptr;
        *((bool*)_This + 8) = true;
        return _This;
    }

    internal static unsafe std.cxv* ahes(std.cxv* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Passes kzq the json value payload at byte 8 together with its value_t tag, read from the
    /// byte at offset 0.
    /// </summary>
    internal static unsafe void ahez(nlohmann.json_abi_v3_11_3.detail.aqi* _This)
    {
        kzq((nlohmann.json_abi_v3_11_3.qm.json_value*)((byte*)_This + 8), (nlohmann.json_abi_v3_11_3.detail.value_t)(*(byte*)_This));
    }

    /// <summary>
    /// Empty body; ahff likewise returns _This without copying anything from _Right.
    /// </summary>
    internal static unsafe void ahfd(viz.SettingsBase* _This)
    {
    }

    internal static unsafe viz.SettingsBase* ahff(viz.SettingsBase* _This, viz.SettingsBase* _Right)
    {
        return _This;
    }

    /// <summary>
    /// Returns the address of the sub-object at byte 20 of UISettings rather than a copy.
    /// </summary>
    internal static unsafe viz.rc* ahfk(viz.UISettings* _This)
    {
        return (viz.rc*)((byte*)_This + 20);
    }

    /// <summary>
    /// UISettings fields are read and written at fixed byte offsets. Boolean getters treat any
    /// nonzero byte as true, and setters store the bool directly. Bytes 36, 84, 104, 128, 136 and
    /// 144 to 148 are single-byte flags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahfm(viz.UISettings* _This)
    {
        return *((byte*)_This + 36) != 0;
    }

    internal static unsafe void ahfn(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 36) = value;
    }

    /// <summary>
    /// Enum fields are stored as 4-byte ints and cast in both directions with no range check, so
    /// whatever int is stored comes back as that enum value.
    /// </summary>
    internal static unsafe viz.OverrideColorSelectionColorMode ahfo(viz.UISettings* _This)
    {
        return (viz.OverrideColorSelectionColorMode)(*(int*)((byte*)_This + 40));
    }

    internal static unsafe void ahfp(viz.UISettings* _This, viz.OverrideColorSelectionColorMode value)
    {
        *(int*)((byte*)_This + 40) = (int)value;
    }

    /// <summary>
    /// Float field at byte 44; bytes 124 and 184 hold floats as well.
    /// </summary>
    internal static unsafe float ahfq(viz.UISettings* _This)
    {
        return *(float*)((byte*)_This + 44);
    }

    internal static unsafe void ahfr(viz.UISettings* _This, float value)
    {
        *(float*)((byte*)_This + 44) = value;
    }

    internal static unsafe viz.StrokePattern ahfs(viz.UISettings* _This)
    {
        return (viz.StrokePattern)(*(int*)((byte*)_This + 48));
    }

    internal static unsafe void ahft(viz.UISettings* _This, viz.StrokePattern value)
    {
        *(int*)((byte*)_This + 48) = (int)value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahfy(viz.UISettings* _This)
    {
        return *((byte*)_This + 84) != 0;
    }

    internal static unsafe void ahfz(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 84) = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgc(viz.UISettings* _This)
    {
        return *((byte*)_This + 104) != 0;
    }

    internal static unsafe void ahgd(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 104) = value;
    }

    internal static unsafe float ahgg(viz.UISettings* _This)
    {
        return *(float*)((byte*)_This + 124);
    }

    internal static unsafe void ahgh(viz.UISettings* _This, float value)
    {
        *(float*)((byte*)_This + 124) = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgi(viz.UISettings* _This)
    {
        return *((byte*)_This + 128) != 0;
    }

    internal static unsafe void ahgj(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 128) = value;
    }

    /// <summary>
    /// Unsigned value kept in the int at byte 132; the casts preserve the bit pattern, so
    /// 4294967295 is stored as -1 and read back unchanged.
    /// </summary>
    internal static unsafe uint ahgk(viz.UISettings* _This)
    {
        return (uint)(*(int*)((byte*)_This + 132));
    }

    internal static unsafe void ahgl(viz.UISettings* _This, uint value)
    {
        *(int*)((byte*)_This + 132) = (int)value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgm(viz.UISettings* _This)
    {
        return *((byte*)_This + 136) != 0;
    }

    internal static unsafe void ahgn(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 136) = value;
    }

    internal static unsafe viz.PreSelectionNodeNameTarget ahgo(viz.UISettings* _This)
    {
        return (viz.PreSelectionNodeNameTarget)(*(int*)((byte*)_This + 140));
    }

    internal static unsafe void ahgp(viz.UISettings* _This, viz.PreSelectionNodeNameTarget value)
    {
        *(int*)((byte*)_This + 140) = (int)value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgq(viz.UISettings* _This)
    {
        return *((byte*)_This + 144) != 0;
    }

    internal static unsafe void ahgr(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 144) = value;
    }

    /// <summary>
    /// Bytes 144 to 148 are adjacent flags, and each is read and written on its own without
    /// touching its neighbours.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgs(viz.UISettings* _This)
    {
        return *((byte*)_This + 145) != 0;
    }

    internal static unsafe void ahgt(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 145) = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgu(viz.UISettings* _This)
    {
        return *((byte*)_This + 146) != 0;
    }

    internal static unsafe void ahgv(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 146) = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgw(viz.UISettings* _This)
    {
        return *((byte*)_This + 147) != 0;
    }

    internal static unsafe void ahgx(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 147) = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ahgy(viz.UISettings* _This)
    {
        return *((byte*)_This + 148) != 0;
    }

    internal static unsafe void ahgz(
        viz.UISettings* _This,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *((bool*)_This + 148) = value;
    }

    /// <summary>
    /// Float field at byte 184, the highest offset accessed here.
    /// </summary>
    internal static unsafe float ahhe(viz.UISettings* _This)
    {
        return *(float*)((byte*)_This + 184);
    }

    internal static unsafe void ahhf(viz.UISettings* _This, float value)
    {
        *(float*)((byte*)_This + 184) = value;
    }
}
