/*
 * Reads and writes the raw memory of native selection, section and event-dispatch objects through
 * fixed byte offsets, with every pointer held in a 4-byte slot. Most members are one-step field
 * accessors, zeroing initializers, move or swap helpers and pass-throughs that return their
 * argument unchanged; the rest hand their arguments on to other Module1 members such as akpq, aeyp
 * or kzo. Two parallel groups serve hash tables keyed by SpatialSelectionStatus and
 * PreSelectionEventType: a byte hash, an equality test, a load check and a node insertion that
 * updates both a linked list and a per-bucket first/last pair. Vector-like helpers share a
 * begin/last/end word layout and free storage by byte count through kzo.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{

    /// <summary>
    /// Native entry point with no managed body; aeql and aeqt both end here after turning their
    /// pointer-to-pointer arguments into plain pointers and the flag byte into a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe viz.MoveSectionCommand* akpq(viz.MoveSectionCommand* command, viz.SectionManager* manager, viz.Section* section, viz.SectionFace* face, viz.qn* data, [MarshalAs(UnmanagedType.U1)] bool flag);

    /// <summary>
    /// Returns an address 16 bytes into the face rather than a copy, so writes through the returned
    /// qn pointer change the face itself.
    /// </summary>
    internal static unsafe viz.qn* aepv(viz.SectionFace* self)
    {
        return (viz.qn*)((nint)self + 16);
    }

    /// <summary>
    /// Forwards to aeqj by reinterpreting gko as gkp; both are handled elsewhere in this file as
    /// two 4-byte words (see aepz and aeqa), which is what makes the cast line up.
    /// </summary>
    internal static unsafe void aepy(std.gko* self)
    {
        aeqj((std.gkp*)self);
    }

    /// <summary>
    /// Default-initializes both 4-byte words to zero and returns self, so the call can be chained
    /// like a constructor.
    /// </summary>
    internal static unsafe std.gko* aepz(std.gko* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.gkp* aeqa(std.gkp* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;

        return self;
    }

    /// <summary>
    /// Pass-through that returns its argument unchanged; the other single-line members below that
    /// only return their argument behave the same way.
    /// </summary>
    internal static unsafe viz.SectionFace** aeqb(viz.SectionFace** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.MoveSectionCommand* aeqd(viz.MoveSectionCommand* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Move-initializes self from _Right: both words are copied and then _Right is cleared. For
    /// example, _Right {A, B} leaves self {A, B} and _Right {0, 0}, so only self keeps the pair.
    /// </summary>
    internal static unsafe std.gko* aepz(std.gko* self, std.gko* _Right)
    {
        *(int*)((nint)self + 4) = 0;

        *(int*)self = *(int*)_Right;

        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;

        return self;
    }

    /// <summary>
    /// Reads the 4-byte pointer stored behind manager, section and face, and the flag's first byte,
    /// then calls akpq with those values and drops its result.
    /// </summary>
    internal static unsafe void aeql(viz.MoveSectionCommand* _Obj, viz.SectionManager** manager, viz.Section** section, viz.SectionFace** face, viz.qn* data, bool* flag)
    {
        akpq(_Obj, (viz.SectionManager*)(*(int*)manager), (viz.Section*)(*(int*)section), (viz.SectionFace*)(*(int*)face), data, *(byte*)flag != 0);
    }

    internal static unsafe std.gko* aeqp(std.gko* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Same move as the two-argument aepz but on gkp and with no return value; afterwards _Right is
    /// zeroed, so it no longer holds the pair.
    /// </summary>
    internal static unsafe void aeqq(std.gkp* self, std.gkp* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Does the same as aeql but returns akpq's result to the caller. The arguments are read in
    /// reverse order, which has no effect because nothing is written before the call.
    /// </summary>
    internal static unsafe viz.MoveSectionCommand* aeqt(viz.MoveSectionCommand* _Location, viz.SectionManager** manager, viz.Section** section, viz.SectionFace** face, viz.qn* data, bool* flag)
    {
        byte flagValue = *(byte*)flag;
        int num = *(int*)face;
        int num2 = *(int*)section;
        int num3 = *(int*)manager;
        return akpq(_Location, (viz.SectionManager*)num3, (viz.Section*)num2, (viz.SectionFace*)num, data, flagValue != 0);
    }

    /// <summary>
    /// Placement form of new: the object is built in the caller's storage at where, so no memory is
    /// allocated and size and tag are ignored.
    /// </summary>
    internal static unsafe void* @new(uint size, void* where, ck.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// The SelectionManager offsets below are fixed: a Core pointer at 160, two flag bytes at 168
    /// and 169, a pick type at 172, the region picking filter at 176 and a Node pointer at 180.
    /// </summary>
    internal static unsafe viz.Core* aeqw(viz.SelectionManager* self)
    {
        return (viz.Core*)(*(int*)((nint)self + 160));
    }

    internal static unsafe viz.PickTargetType aeqx(viz.SelectionManager* self)
    {
        return (viz.PickTargetType)(uint)(*(int*)((nint)self + 172));
    }

    /// <summary>
    /// Writes the same slot that aeqz reads, so a filter set here reads back unchanged; the slot at
    /// 172 that aeqx reads is a separate field.
    /// </summary>
    internal static unsafe void aeqy(viz.SelectionManager* self, viz.PickTargetType regionPickingFilter)
    {
        *(int*)((nint)self + 176) = (int)(uint)regionPickingFilter;
    }

    internal static unsafe viz.PickTargetType aeqz(viz.SelectionManager* self)
    {
        return (viz.PickTargetType)(uint)(*(int*)((nint)self + 176));
    }

    internal static unsafe viz.Node* aera(viz.SelectionManager* self)
    {
        return (viz.Node*)(*(int*)((nint)self + 180));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aerb(viz.SelectionManager* self)
    {
        return *(byte*)((nint)self + 168) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aerc(viz.SelectionManager* self)
    {
        return *(byte*)((nint)self + 169) != 0;
    }

    /// <summary>
    /// Clears four consecutive one-byte flags at offsets 0 to 3 and returns self.
    /// </summary>
    internal static unsafe viz.PositionSnapTargets* aerj(viz.PositionSnapTargets* self)
    {
        *(sbyte*)self = 0;
        *(sbyte*)((nint)self + 1) = 0;
        *(sbyte*)((nint)self + 2) = 0;
        *(sbyte*)((nint)self + 3) = 0;
        return self;
    }

    /// <summary>
    /// Forwards to aesw by treating gky as gli; aert below passes a gli straight through to the
    /// same member.
    /// </summary>
    internal static unsafe void aerk(std.gky* self)
    {
        aesw((std.gli*)self);
    }

    /// <summary>
    /// Forwards to aesr by treating gla as glf, matching aerq, which passes a glf unchanged.
    /// </summary>
    internal static unsafe void aerm(std.gla* self)
    {
        aesr((std.glf*)self);
    }

    internal static unsafe void aerq(std.glf* self)
    {
        aesr(self);
    }

    internal static unsafe void aert(std.gli* self)
    {
        aesw(self);
    }

    internal static unsafe void aerw(std.car* self)
    {
        aetb(self);
    }

    internal static unsafe void aerx(std.cas* self)
    {
        aetc(self);
    }

    /// <summary>
    /// Forwards to aetd on the cad view of both objects and returns self, so the call behaves like
    /// an assignment that can be chained.
    /// </summary>
    internal static unsafe std.cac* aery(std.cac* self, std.cac* _Right)
    {
        aetd((std.cad*)self, (std.cad*)_Right);
        return self;
    }

    /// <summary>
    /// Always writes 2 into result and never reads self; aesf below does the same for glm.
    /// </summary>
    internal static unsafe viz.gll* aerz(viz.gll* self, viz.gll* result)
    {
        *(int*)result = 2;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aesb(viz.gll* self, viz.gll* other)
    {
        int num;
        // Returns true only when the two stored ints differ, so this acts as an inequality test;
        // equal values produce false.
        if (*(int*)self == *(int*)other)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Reinterprets the stored int directly as the enum, with no range check.
    /// </summary>
    internal static unsafe viz.SpatialSelectionStatus aesc(viz.gll* self)
    {
        return (viz.SpatialSelectionStatus)(*(int*)self);
    }

    internal static unsafe viz.gll* aese(viz.gll* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe viz.glm* aesf(viz.glm* self, viz.glm* result)
    {
        *(int*)result = 2;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aesh(viz.glm* self, viz.glm* other)
    {
        int num;
        if (*(int*)self == *(int*)other)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    internal static unsafe viz.PreSelectionEventType aesi(viz.glm* self)
    {
        return (viz.PreSelectionEventType)(*(int*)self);
    }

    internal static unsafe viz.glm* aesk(viz.glm* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// The byte at offset 12 marks whether a value is present. When it is zero, mka is called
    /// before the pointer is returned; otherwise the start of the storage is returned as a qn
    /// pointer.
    /// </summary>
    internal static unsafe viz.qn* alkr(std.afe* self)
    {
        if (*(byte*)((nint)self + 12) == 0)
        {
            mka();
        }
        return (viz.qn*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aesl(std.afe* self)
    {
        return *(byte*)((nint)self + 12) != 0;
    }

    internal static unsafe std.cac* aesq(std.cac* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Clears only the pointer slot at offset 36; the other bytes of the object are left as they
    /// were.
    /// </summary>
    internal static unsafe std.glf* aess(std.glf* self)
    {
        *(int*)((nint)self + 36) = 0;

        return self;
    }

    internal static unsafe std.gli* aesx(std.gli* self)
    {
        *(int*)((nint)self + 36) = 0;
        return self;
    }

    /// <summary>
    /// Skips everything when begin is null, so a second call does nothing. Otherwise it frees (end
    /// − begin) bytes rounded down to a multiple of 4 through kzo, then zeroes begin, last and end.
    /// For example, begin 0x1000 and end 0x1010 free 16 bytes.
    /// </summary>
    internal static unsafe void aetb(std.car* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2 << 2));
            *(int*)self = 0;
            *(int*)((nint)self + 4) = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    internal static unsafe std.glt* aete(std.glt* self)
    {
        *(float*)self = 0f;
        return self;
    }

    internal static unsafe std.glu* aetf(std.glu* self)
    {
        return self;
    }

    /// <summary>
    /// Sets the status from a caller-supplied value instead of the zero used by the one-argument
    /// aese.
    /// </summary>
    internal static unsafe viz.gll* aese(viz.gll* self, viz.SpatialSelectionStatus* value)
    {
        *(int*)self = *(int*)value;
        return self;
    }

    internal static unsafe viz.glm* aesk(viz.glm* self, viz.PreSelectionEventType* value)
    {
        *(int*)self = *(int*)value;
        return self;
    }

    /// <summary>
    /// Returns the first word, the stored node pointer, without changing anything; aetn below does
    /// the same for gmc.
    /// </summary>
    internal static unsafe eventpp.internal_.glb.Node* aetk(std.glz* self)
    {
        return (eventpp.internal_.glb.Node*)(*(int*)self);
    }

    internal static unsafe eventpp.internal_.gkz.Node* aetn(std.gmc* self)
    {
        return (eventpp.internal_.gkz.Node*)(*(int*)self);
    }

    internal static unsafe void aetq(std.bzl* _First, std.bzl* _Last)
    {
    }

    /// <summary>
    /// Frees exactly 12 bytes, matching the 12-byte node that aeyp allocates; the allocator
    /// argument is unused.
    /// </summary>
    internal static unsafe void aets(std.cbz* _Al, std.cby* _Ptr)
    {
        kzo((void*)_Ptr, 12u);
    }

    internal static unsafe std.cca* aett(std.cca* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Zeroes both words and then has aeyp allocate a self-linked head node, so a list built this
    /// way always holds a head node; the tag and allocator are not used.
    /// </summary>
    internal static unsafe std.cas* aetu(std.cas* self, std._Move_allocator_tag tag, std.cbz* _Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        aeyp(self);
        return self;
    }

    /// <summary>
    /// Sets begin, last and end to zero, which is an empty vector with no storage; aety does the
    /// same with a different allocator type.
    /// </summary>
    internal static unsafe std.car* aetv(std.car* self, std.cca* @_Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Exchange: stores the new value and returns the old one. For example, *_Val = 5 and *_New_val
    /// = 9 leave *_Val = 9 and return 5. aetx is identical.
    /// </summary>
    internal static unsafe uint aetw(uint* _Val, uint* _New_val)
    {
        int num = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (uint)num;
    }

    internal static unsafe uint aetx(uint* _Val, uint* _New_val)
    {
        int num = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (uint)num;
    }

    internal static unsafe std.car* aety(std.car* self, std.glu* @_Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Copies only the float into self; the tag and args are ignored.
    /// </summary>
    internal static unsafe std.gmf* aetz(std.gmf* self, std._Zero_then_variadic_args_t tag, std._Zero_then_variadic_args_t* args, float* value)
    {
        *(float*)self = *value;
        return self;
    }

    /// <summary>
    /// Frees the 8-byte object only when _Dealloc is true; with false the call does nothing. aeug
    /// does the same for glx.
    /// </summary>
    internal static unsafe void aeua(std.gly* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            @delete((void*)self, 8u);
        }
    }

    /// <summary>
    /// Returns the address just past the first 4-byte word, where the stored payload starts.
    /// </summary>
    internal static unsafe void* aeub(std.gly* self)
    {
        return (void*)((nint)self + 4);
    }

    internal static unsafe void aeug(std.glx* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            @delete((void*)self, 8u);
        }
    }

    internal static unsafe void* aeuh(std.glx* self)
    {
        return (void*)((nint)self + 4);
    }

    /// <summary>
    /// The slot at offset 36 holds a gmg pointer with three states that aeuo and aeup tell apart:
    /// null, pointing back at self, or pointing elsewhere.
    /// </summary>
    internal static unsafe void aeum(std.glf* self, std.gmg* _Ptr)
    {
        *(int*)((nint)self + 36) = (int)_Ptr;
    }

    internal static unsafe std.gmg* aeun(std.glf* self)
    {
        return (std.gmg*)(*(int*)((nint)self + 36));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeuo(std.glf* self)
    {
        // True when the stored pointer equals the object's own address, meaning its target lies
        // inside self.
        return (byte)((*(int*)((nint)self + 36) == (nint)self) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeup(std.glf* self)
    {
        // True when nothing is stored at offset 36.
        return (byte)((*(int*)((nint)self + 36) == 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeuq(std.glz* self)
    {
        int num;
        // Non-null first word gives true, so this reports whether a node is held; aeuy below is
        // the same test for gmc.
        if (*(int*)self == 0)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    internal static unsafe void aeus(std.glz* self)
    {
        aexv((std.gln*)self);
    }

    /// <summary>
    /// Same pointer slot at offset 36 as the glf members above, here on gli with a gmh pointer;
    /// aeuw and aeux repeat the self and null tests.
    /// </summary>
    internal static unsafe void aeuu(std.gli* self, std.gmh* _Ptr)
    {
        *(int*)((nint)self + 36) = (int)_Ptr;
    }

    internal static unsafe std.gmh* aeuv(std.gli* self)
    {
        return (std.gmh*)(*(int*)((nint)self + 36));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeuw(std.gli* self)
    {
        return (byte)((*(int*)((nint)self + 36) == (nint)self) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeux(std.gli* self)
    {
        return (byte)((*(int*)((nint)self + 36) == 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeuy(std.gmc* self)
    {
        int num;
        if (*(int*)self == 0)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    internal static unsafe void aeva(std.gmc* self)
    {
        aeyf((std.glq*)self);
    }

    internal static unsafe std.cca* aevc(std.ccb* self)
    {
        return (std.cca*)self;
    }

    /// <summary>
    /// Swaps begin, last and end between the two vectors word by word. Only the pointers change
    /// hands and no elements are copied.
    /// </summary>
    internal static unsafe void aevd(std.ccc* self, std.ccc* _Right)
    {
        std.bzl* ptr = (std.bzl*)(*(int*)self);
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)ptr;

        std.bzl* ptr2 = (std.bzl*)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)ptr2;

        std.bzl* ptr3 = (std.bzl*)(*(int*)((nint)self + 8));
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        *(int*)((nint)_Right + 8) = (int)ptr3;
    }

    /// <summary>
    /// Capacity in 4-byte elements: (end − begin) &gt;&gt; 2. For example, begin 100 and end 116
    /// give 4. aeyk uses the last pointer at offset 4 instead and gives the size.
    /// </summary>
    internal static unsafe uint aevf(std.car* self)
    {
        return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2);
    }

    /// <summary>
    /// Frees _Count × 4 bytes at _Ptr through kzo; the allocator object itself is not read.
    /// </summary>
    internal static unsafe void aevg(std.cca* self, std.bzl* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 2);
    }

    internal static unsafe std.cbz* aevh(std.cas* self)
    {
        return (std.cbz*)self;
    }

    /// <summary>
    /// Builds an iterator from the list's head node pointer, the first word of self.
    /// </summary>
    internal static unsafe std.ccj* aevi(std.cas* self, std.ccj* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Swaps the head pointer and the second word between two lists, which exchanges their contents
    /// without touching any node.
    /// </summary>
    internal static unsafe void aevj(std.cas* self, std.cas* _Right)
    {
        std.cby* ptr = (std.cby*)(*(int*)self);
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)ptr;

        uint value = (uint)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)value;
    }

    internal static unsafe std.cas* aevk(std.cas* self, std.glu* @_Al)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        aeyp(self);
        return self;
    }

    internal static unsafe float* aevl(std.cad* self)
    {
        return (float*)self;
    }

    internal static unsafe std.gmh* aevo(std.gmh* @_This)
    {
        return @_This;
    }

    internal static unsafe std.gmg* aevp(std.gmg* @_This)
    {
        return @_This;
    }

    /// <summary>
    /// The iterator keeps only the node pointer; _Plist is accepted but not stored.
    /// </summary>
    internal static unsafe std.ccj* aevq(std.ccj* self, std.cby* _Pnode, std.cck* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    internal static unsafe std.gmj* aevt(std.gmj* self, std._Zero_then_variadic_args_t tag, float* value)
    {
        *(float*)self = *value;
        return self;

    }

    /// <summary>
    /// FNV-1a over the key's four bytes in address order: start from the fixed basis, XOR in each
    /// byte, then multiply by the fixed prime. Equal ints always hash equally because the same four
    /// bytes are read.
    /// </summary>
    internal static unsafe uint aevu(std.gmk* self, viz.SpatialSelectionStatus* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe viz.SpatialSelectionStatus* aevw(viz.SpatialSelectionStatus* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Stores the address of value, not a copy, so the key must stay alive for as long as this
    /// object is used.
    /// </summary>
    internal static unsafe std.gmm* aevx(std.gmm* self, viz.SpatialSelectionStatus* value)
    {
        *(int*)self = (int)value;
        return self;
    }

    internal static unsafe viz.SpatialSelectionStatus* aevz(std.gmq* _Val)
    {
        return (viz.SpatialSelectionStatus*)_Val;
    }

    /// <summary>
    /// Builds a (node pointer, bool) result: the node at offset 0 and the flag byte at offset 4.
    /// aewb, aewi and aewj fill the same layout.
    /// </summary>
    internal static unsafe std.gmb* aewa(std.gmb* self, std.gmr** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static unsafe std.gmb* aewb(std.gmb* self, std.gmr** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    /// <summary>
    /// Same byte hash as aevu, applied to a PreSelectionEventType key.
    /// </summary>
    internal static unsafe uint aewc(std.gms* self, viz.PreSelectionEventType* _Keyval)
    {
        return ((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static unsafe viz.PreSelectionEventType* aewe(viz.PreSelectionEventType* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.gmu* aewf(std.gmu* self, viz.PreSelectionEventType* value)
    {
        *(int*)self = (int)value;
        return self;
    }

    internal static unsafe viz.PreSelectionEventType* aewh(std.gmy* _Val)
    {
        return (viz.PreSelectionEventType*)_Val;
    }


    internal static unsafe std.gme* aewi(std.gme* self, std.gmz** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static unsafe std.gme* aewj(std.gme* self, std.gmz** _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static unsafe void aewk(std.bzl* _Obj)
    {
    }

    internal static unsafe void aewl(std.cbz* _Al, std.cby* _Ptr)
    {
        kzo((void*)_Ptr, 12u);
    }

    internal static unsafe void aewm(std.cby** _Obj)
    {
    }

    internal static unsafe std.cbz* aewn(std.cbz* @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Zeroes both words; the tag and the allocator argument leave no trace in the result.
    /// </summary>
    internal static unsafe std.cch* aewo(std.cch* self, std._One_then_variadic_args_t tag, std.cbz* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;

        return self;
    }

    internal static unsafe std.cca* aewp(std.cca* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.ccb* aewq(std.ccb* self, std._One_then_variadic_args_t tag, std.cca* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;

        return self;
    }

    internal static unsafe std.glu* aews(std.glu* @_Arg)
    {
        return @_Arg;
    }


    internal static unsafe std.ccb* aewt(std.ccb* self, std._One_then_variadic_args_t tag, std.glu* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;

        return self;
    }

    internal static unsafe viz.SpatialSelectionEventArgs* aewv(viz.SpatialSelectionEventArgs* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe viz.PreSelectionEventArgs* aexa(viz.PreSelectionEventArgs* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps two 4-byte pointers; aexk does the same for cby pointers.
    /// </summary>
    internal static unsafe void aexg(std.bzl** _Left, std.bzl** _Right)
    {
        std.bzl* ptr = (std.bzl*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)ptr;
    }

    internal static unsafe std.bzl* aexh(std.bzl** _It)
    {
        return (std.bzl*)(*(int*)_It);
    }

    internal static unsafe void aexk(std.cby** _Left, std.cby** _Right)
    {
        std.cby* value = (std.cby*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)value;
    }

    internal static unsafe std.cch* aexl(std.cch* self, std._One_then_variadic_args_t tag, std.glu* _Val1)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;

        return self;
    }

    /// <summary>
    /// Hands over the node held at offset 4 and clears the slot, so the caller becomes its only
    /// holder; aexo does the same for gmr.
    /// </summary>
    internal static unsafe std.gmz* aexm(std.gna* self)
    {
        int result = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return (std.gmz*)result;
    }

    internal static unsafe std.gmr* aexo(std.gnb* self)
    {
        int result = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return (std.gmr*)result;
    }

    internal static unsafe std.gmo* aexq(std.gnc* self)
    {
        return (std.gmo*)self;
    }

    internal static unsafe void aexr(std.gma* self)
    {
        // Passes the element count at offset 8 plus one to afbf and gives that result to afbe,
        // preparing the table for one more element.
        uint num = (uint)(*(int*)((nint)self + 8) + 1);
        afbe(self, afbf(self, num));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aexs(std.gma* self)
    {
        float num = *(float*)self;
        int num2;
        // Compares the float at offset 0 with (count + 1) / bucket count, where the bucket count
        // is at offset 28. For example, with 1.0, count 8 and 8 buckets, 9/8 = 1.125 exceeds it
        // and gives true; with count 7, 8/8 is not larger and gives false.
        if (num < (double)(float)(uint)(*(int*)((nint)self + 8) + 1) / (double)(float)(uint)(*(int*)((nint)self + 28)))
        {
            num2 = 1;
        }
        else
        {
            num2 = 0;
        }
        return (byte)num2 != 0;
    }

    internal static unsafe std.gmr* aexu(std.gma* self, uint _Hashval, std.gmr* _Insert_before, std.gmr* _Newnode)
    {
        // Inserts _Newnode just before _Insert_before: its previous node is read first, then the
        // count at offset 8 is incremented and four links are rewired so that prev, new and next
        // point to each other.
        std.gmr* ptr = (std.gmr*)(*(int*)((nint)_Insert_before + 4));
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((nint)_Newnode + 4) = (int)ptr;
        *(int*)ptr = (int)_Newnode;
        *(int*)((nint)_Insert_before + 4) = (int)_Newnode;
        std.gkw* ptr2 = (std.gkw*)(*(int*)((nint)self + 12));
        // The bucket index is hash AND the mask at offset 24, and each bucket is a pair of 4-byte
        // first/last pointers. For example, mask 7 and hash 13 select bucket 5 at byte offset 40.
        uint num = (uint)(*(int*)((nint)self + 24)) & _Hashval;
        // A bucket whose first entry equals the list head at offset 4 is empty, so the new node
        // becomes both its first and its last.
        if (*(int*)((nint)ptr2 + (int)(num * 8u)) == *(int*)((nint)self + 4))
        {
            *(int*)((nint)ptr2 + (int)(num * 8u)) = (int)_Newnode;
            *(int*)((nint)ptr2 + (int)(num * 8u) + 4) = (int)_Newnode;
        }
        else if ((nuint)(uint)(*(int*)((nint)ptr2 + (int)(num * 8u))) == (nuint)_Insert_before)
        {
            *(int*)((nint)ptr2 + (int)(num * 8u)) = (int)_Newnode;
        }
        else if ((nuint)(uint)(*(int*)((nint)ptr2 + (int)(num * 8u) + 4)) == (nuint)ptr)
        {
            *(int*)((nint)ptr2 + (int)(num * 8u) + 4) = (int)_Newnode;
        }
        return _Newnode;
    }

    internal static unsafe eventpp.internal_.glb.Node* aexw(std.gln* self)
    {
        return (eventpp.internal_.glb.Node*)(*(int*)self);
    }

    /// <summary>
    /// Swaps both the object pointer and the _Ref_count_base pointer, so ownership moves between
    /// the two holders without any reference count changing.
    /// </summary>
    internal static unsafe void aexx(std.glz* self, std.glz* _Other)
    {
        eventpp.internal_.glb.Node* ptr = (eventpp.internal_.glb.Node*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)ptr;

        std._Ref_count_base* ptr2 = (std._Ref_count_base*)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)ptr2;
    }

    internal static unsafe std.gmw* aeya(std.gnd* self)
    {
        return (std.gmw*)self;
    }

    /// <summary>
    /// Same growth step as aexr, here for the gmd table through afbo and afbn.
    /// </summary>
    internal static unsafe void aeyb(std.gmd* self)
    {
        uint num = (uint)(*(int*)((nint)self + 8) + 1);
        afbn(self, afbo(self, num));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeyc(std.gmd* self)
    {
        float num = *(float*)self;
        int num2;
        // Same load test as aexs on the gmd layout: float limit at 0, count at 8, bucket count at
        // 28.
        if (num < (double)(float)(uint)(*(int*)((nint)self + 8) + 1) / (double)(float)(uint)(*(int*)((nint)self + 28)))
        {
            num2 = 1;
        }
        else
        {
            num2 = 0;
        }
        return (byte)num2 != 0;
    }

    /// <summary>
    /// Same list and bucket insertion as aexu, for gmz nodes in the gmd table.
    /// </summary>
    internal static unsafe std.gmz* aeye(std.gmd* self, uint _Hashval, std.gmz* _Insert_before, std.gmz* _Newnode)
    {
        std.gmz* ptr = (std.gmz*)(*(int*)((nint)_Insert_before + 4));
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((nint)_Newnode + 4) = (int)ptr;
        *(int*)ptr = (int)_Newnode;
        *(int*)((nint)_Insert_before + 4) = (int)_Newnode;
        std.gkx* ptr2 = (std.gkx*)(*(int*)((nint)self + 12));
        uint num = (uint)(*(int*)((nint)self + 24)) & _Hashval;
        if (*(int*)((nint)ptr2 + (int)(num * 8u)) == *(int*)((nint)self + 4))
        {
            *(int*)((nint)ptr2 + (int)(num * 8u)) = (int)_Newnode;
            *(int*)((nint)ptr2 + (int)(num * 8u) + 4) = (int)_Newnode;
        }
        else if ((nuint)(uint)(*(int*)((nint)ptr2 + (int)(num * 8u))) == (nuint)_Insert_before)
        {
            *(int*)((nint)ptr2 + (int)(num * 8u)) = (int)_Newnode;
        }
        else if ((nuint)(uint)(*(int*)((nint)ptr2 + (int)(num * 8u) + 4)) == (nuint)ptr)
        {
            *(int*)((nint)ptr2 + (int)(num * 8u) + 4) = (int)_Newnode;
        }
        return _Newnode;
    }

    internal static unsafe eventpp.internal_.gkz.Node* aeyg(std.glq* self)
    {
        return (eventpp.internal_.gkz.Node*)(*(int*)self);
    }

    /// <summary>
    /// Same swap of object and reference-count pointers as aexx, for gmc holders.
    /// </summary>
    internal static unsafe void aeyh(std.gmc* self, std.gmc* _Other)
    {
        eventpp.internal_.gkz.Node* ptr = (eventpp.internal_.gkz.Node*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)ptr;

        std._Ref_count_base* ptr2 = (std._Ref_count_base*)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)ptr2;
    }

    internal static unsafe uint aeyk(std.car* self)
    {
        return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);
    }

    internal static unsafe std.bzl* aeyl(std.cca* self, uint _Count)
    {
        // A count above 1073741823 would overflow the 32-bit byte size once multiplied by 4, so
        // kwe is called first.
        if (_Count > 1073741823u)
        {
            kwe();
        }
        uint num = _Count << 2;
        void* ptr;
        // A byte size of zero returns null without allocating; sizes of 4096 bytes or more go to
        // kvr and smaller ones to the one-argument new. For example, a count of 1024 makes 4096
        // bytes and goes to kvr, while 1023 makes 4092 bytes.
        if (num == 0u)
        {
            ptr = null;
        }
        else if (num >= 4096u)
        {
            ptr = (void*)kvr(num);
        }
        else
        {
            ptr = @new(num);
        }
        return (std.bzl*)ptr;
    }

    internal static unsafe std.cbz* aeym(std.cch* self)
    {
        return (std.cbz*)self;
    }

    internal static unsafe std.bzl* aeyn(std.bzl* self, std.cby* _Pnode, std.cck* _Plist)
    {
        *(int*)self = (int)_Pnode;

        return self;
    }

    /// <summary>
    /// Frees _Count × 12 bytes, one 12-byte node per count.
    /// </summary>
    internal static unsafe void aeyo(std.cbz* _Al, std.cby* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 12u);
    }

    internal static unsafe void aeyp(std.cas* self)
    {
        // Allocates a 12-byte head node whose next and previous links both point to itself, then
        // stores it as the list head; the third word is not set here.
        void* ptr = @new(12u);
        *(int*)ptr = (int)ptr;
        *(int*)((nint)ptr + 4) = (int)ptr;
        *(int*)self = (int)ptr;
    }

    internal static unsafe float* aeyq(std.glt* self)
    {
        return (float*)self;
    }

    /// <summary>
    /// Zeroes the object and control pointers, giving an empty holder; aeys, aexy and aeyi do the
    /// same for their types.
    /// </summary>
    internal static unsafe std.gln* aeyr(std.gln* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.glq* aeys(std.glq* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.glz* aexy(std.glz* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;

        return self;
    }

    internal static unsafe std.gmc* aeyi(std.gmc* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.cca* aeyt(std.cca* self, std.glu* allocator)
    {
        return self;
    }

    internal static unsafe std.cbz* aeyu(std.cbz* self, std.glu* allocator)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeyx(std.gmk* self, viz.SpatialSelectionStatus* _Keyval1, viz.SpatialSelectionStatus* _Keyval2)
    {
        byte b;
        // Computes inequality and then negates it, so the result is true exactly when the two keys
        // hold the same int; aeze does the same for PreSelectionEventType.
        if (*(int*)_Keyval1 != *(int*)_Keyval2)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        return (byte)((b == 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores the key's address, like aevx; aezf does the same for PreSelectionEventType.
    /// </summary>
    internal static unsafe std.gmm* aeyy(std.gmm* self, viz.SpatialSelectionStatus* _This_arg)
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe std.gmq* aeyz(std.gmq* _Val)
    {
        return _Val;
    }

    internal static unsafe std.gmm* aeza(std.gmm* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.gmr** aezc(std.gmr** @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.gmr** aezd(std.gmr** @_Arg)
    {
        return @_Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aeze(std.gms* self, viz.PreSelectionEventType* _Keyval1, viz.PreSelectionEventType* _Keyval2)
    {
        byte b;
        if (*(int*)_Keyval1 != *(int*)_Keyval2)
        {
            b = 1;
        }
        else
        {
            b = 0;
        }
        return (byte)((b == 0) ? 1 : 0) != 0;
    }

    internal static unsafe std.gmu* aezf(std.gmu* self, viz.PreSelectionEventType* _This_arg)
    {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal static unsafe std.gmy* aezg(std.gmy* _Val)
    {
        return _Val;
    }

    internal static unsafe std.gmu* aezh(std.gmu* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.gmz** aezj(std.gmz** @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.gmz** aezk(std.gmz** @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe viz.ShapeType* aezl(viz.ShapeType* @_Val)
    {
        return @_Val;
    }

    /// <summary>
    /// Destroying a ShapeType needs no work, so this does nothing.
    /// </summary>
    internal static unsafe void aezm(std.cbz* allocator, viz.ShapeType* _Ptr)
    {
    }

    internal static unsafe std.cbz* aezn(std.cbz* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe std.gla* aezq(std.gla* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe eventpp.internal_.glb.Node* aezs(eventpp.internal_.glb.Node* _Val)
    {
        return @_Val;
    }

    /// <summary>
    /// Sets the object pointer and the control pointer together without changing any count; aezx
    /// does the same for gkz nodes.
    /// </summary>
    internal static unsafe void aezt(std.glz* self, eventpp.internal_.glb.Node* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    internal static unsafe std.gky* aezu(std.gky* @_Arg)
    {
        return @_Arg;
    }

    internal static unsafe eventpp.internal_.gkz.Node* aezw(eventpp.internal_.gkz.Node* _Val)
    {
        return @_Val;
    }

    internal static unsafe void aezx(std.gmc* self, eventpp.internal_.gkz.Node* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)self = (int)_Px;
        *(int*)((nint)self + 4) = (int)_Rx;
    }

    internal static unsafe std.bzl** aezy(std.bzl** @_Arg)
    {
        return @_Arg;
    }

    /// <summary>
    /// Destroying a range of plain pointers needs no work, so this does nothing.
    /// </summary>
    internal static unsafe void aezz(std.bzl** _First, std.bzl** _Last)
    {
    }

    internal static unsafe std.cby** afab(std.cby** @_Arg)
    {
        return @_Arg;
    }
}
