using System.Runtime.CompilerServices;
using System;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1 {


    internal static void rvv(std.caa* a, std.caa* _Right) {
    }

    /// <summary>
    /// Advances the iterator in place by one 4-byte slot. The first int of a holds an address, so
    /// adding 4 moves it to the next pointer-sized element (an address of 1000 becomes 1004). It
    /// returns a so calls can chain.
    /// </summary>
    internal static std.caa* rvw(std.caa* a) {
        *(int*)a = *(int*)a + 4;
        return a;
    }

    internal static std.aic* mkj(std.aic* a) {
        return a;
    }

    internal static std.ccd* rvx(std.ccd* a, viz.kt.__l2.bze* _Arg) {
        return a;
    }

    internal static std.ccf* rvy(std.ccf* a, viz.kj.__l2.bzg* _Arg) {
        return a;
    }

    /// <summary>
    /// This function and the five after it hand their action-pointer argument back unchanged, so no
    /// conversion or copy takes place.
    /// </summary>
    internal static viz.AnimationVisibilityAction** rvz(viz.AnimationVisibilityAction** _Arg) {
        return _Arg;
    }

    internal static viz.AnimationColorAlphaAction** rwa(viz.AnimationColorAlphaAction** _Arg) {
        return _Arg;
    }

    internal static viz.AnimationTranslationAction** rwb(viz.AnimationTranslationAction** _Arg) {
        return _Arg;
    }

    internal static viz.AnimationRotationAction** rwc(viz.AnimationRotationAction** _Arg) {
        return _Arg;
    }

    internal static viz.AnimationLinkAction** rwd(viz.AnimationLinkAction** _Arg) {
        return _Arg;
    }

    internal static viz.AnimationWireAction** rwe(viz.AnimationWireAction** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copies the 32-bit pointer value stored at a into _Obj. Only the pointer moves; the Node it
    /// refers to is neither copied nor touched.
    /// </summary>
    internal static void rwf(viz.Node** _Obj, viz.Node** a) {
        *(int*)_Obj = *(int*)a;
    }

    /// <summary>
    /// Computes a 3x3 determinant by cofactor expansion along the first components, a1, b1 and c1,
    /// each paired with its 2x2 minor. For a=(1,0,0), b=(0,1,0), c=(0,0,1), only the a1 term
    /// survives, giving (1*1-0*0)*1 = 1.
    /// </summary>
    internal static double rwg(double a1, double a2, double a3, double b1, double b2, double b3, double c1, double c2, double c3) {
        return (b2 * c3 - b3 * c2) * a1 - (a2 * c3 - a3 * c2) * b1 + (a2 * b3 - a3 * b2) * c1;
    }

    /// <summary>
    /// Computes a 4x4 determinant by expanding along a1, b1, c1 and d1 with alternating signs. Each
    /// multiplier is a 3x3 minor written out in the same cofactor pattern rwg uses, so the result
    /// grows with the product of all four vectors' scales.
    /// </summary>
    internal static double rwh(double a1, double a2, double a3, double a4, double b1, double b2, double b3, double b4, double c1, double c2, double c3, double c4, double d1, double d2, double d3, double d4) {
        return ((c3 * d4 - c4 * d3) * b2 - (b3 * d4 - b4 * d3) * c2 + (b3 * c4 - b4 * c3) * d2) * a1 - ((c3 * d4 - c4 * d3) * a2 - (a3 * d4 - a4 * d3) * c2 + (a3 * c4 - a4 * c3) * d2) * b1 + ((b3 * d4 - b4 * d3) * a2 - (a3 * d4 - a4 * d3) * b2 + (a3 * b4 - a4 * b3) * d2) * c1 - ((b3 * c4 - b4 * c3) * a2 - (a3 * c4 - a4 * c3) * b2 + (a3 * b4 - a4 * b3) * c2) * d1;
    }

    [SpecialName]
    internal static std.cbz* rwi(std.cbz* a, std.cbz* A_0) {
        return a;
    }

    [SpecialName]
    internal static std.cca* rwj(std.cca* a, std.cca* A_0) {
        return a;
    }

    /// <summary>
    /// Computes a 2x2 determinant, a1*b2 - a2*b1. For (1,2) and (3,4) this gives 4 - 6 = -2; the
    /// sign flips if the two vectors are swapped.
    /// </summary>
    internal static double rwk(double a1, double a2, double b1, double b2) {
        return a1 * b2 - a2 * b1;
    }

    /// <summary>
    /// Treats the first 32-bit word of a as the SelectionManager pointer, so a must hold that
    /// pointer at offset 0.
    /// </summary>
    internal static viz.SelectionManager* rwl(std.cco* a) {
        return (viz.SelectionManager*)(*(int*)a);
    }

    /// <summary>
    /// Fetches the SelectionManager pointer kept 284 bytes into the Core object. The offset must
    /// match Core's layout, or the cast reads an unrelated field.
    /// </summary>
    internal static viz.SelectionManager* rwm(viz.Core* a) {
        return (viz.SelectionManager*)(*(int*)((nint)a + 284));
    }

    internal static std.ranges.ccz* rwp(std.ranges.ccz* a, viz.kl.__l2.ccs* _Fun) {
        return a;
    }

    /// <summary>
    /// Builds an iterator from the first word of _Val. rwr below does the same with the word at
    /// offset 4, so the two give the range's two ends.
    /// </summary>
    internal static std.ccu* rwq(std.ccu* a, std.cda* _Val) {
        *(int*)a = *(int*)_Val;
        return a;
    }

    internal static std.ccu* rwr(std.ccu* a, std.cda* _Val) {
        *(int*)a = *(int*)((nint)_Val + 4);
        return a;
    }

    /// <summary>
    /// Dereferences the slot that animation points at and returns the Animation pointer stored
    /// there; a is not read.
    /// </summary>
    internal static viz.Animation* rwu(viz.kl.__l2.ccs* a, std.cdb* animation) {
        return (viz.Animation*)(*(int*)animation);
    }

    internal static void rwz(std.cdc* a) {
        ryx((std.cdi*)a);
    }

    internal static viz.kl.__l2.ccs* rxd(viz.kl.__l2.ccs* _Arg) {
        return _Arg;
    }

    internal static std.ranges.ccz* rxe(std.ranges.ccz* a, viz.kl.__l2.ccs* b) {
        return a;
    }

    internal static viz.kl.__l2.ccs* rxf(viz.kl.__l2.ccs* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Stores the address of _Other itself, not any value inside it.
    /// </summary>
    internal static std.ranges.cct* rxg(std.ranges.cct* a, std.cda* _Other) {
        *(int*)a = (int)_Other;
        return a;
    }

    internal static std.cda* rxh(std.cda* _Arg) {
        return _Arg;
    }

    internal static viz.Animation* rxi(viz.kl.__l2.ccs* _Obj, std.cdb* _Arg1) {
        return (viz.Animation*)(*(int*)_Arg1);
    }

    internal static std.ranges.ccz* rxj(std.ranges.ccz* _Arg) {
        return _Arg;
    }

    internal static std.ranges.ccz* rxk(std.ranges.ccz* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Reinterprets the tuple's address as the stored callable, so the callable must sit at the
    /// tuple's offset 0.
    /// </summary>
    internal static viz.kl.__l2.ccs* rxl(std.cde* _Tuple) {
        return (viz.kl.__l2.ccs*)_Tuple;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mtc(std.ranges.ccw.ccx* _Left, std.ranges.ccw.ccx* _Right) {
        return *(int*)_Left == *(int*)_Right;
    }

    internal static std.ranges.ccw.ccx* rxn(std.ranges.ccw.ccx* a) {
        *(int*)a = *(int*)a + 4;
        return a;
    }

    internal static viz.kl.__l2.ccs* rxp(std.ranges.cdf* a) {
        return (viz.kl.__l2.ccs*)a;
    }

    internal static std.cdb* rxu(std.ccu* a) {
        return (std.cdb*)(*(int*)a);
    }

    /// <summary>
    /// Copies the second word of a into b, while rxw below copies the first. This mirrors rwr and
    /// rwq with the argument order reversed.
    /// </summary>
    internal static std.ccu* rxv(std.cda* a, std.ccu* b) {
        *(int*)b = *(int*)((nint)a + 4);
        return b;
    }

    internal static std.ccu* rxw(std.cda* a, std.ccu* b) {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static viz.Animation* rxx(std.cdb* a) {
        return (viz.Animation*)(*(int*)a);
    }

    internal static void rxy(std.cdi* a) {
        ryx(a);
    }

    /// <summary>
    /// Counts the 4-byte elements between begin (offset 0) and end (offset 4). With begin 1000 and
    /// end 1012, (12)&gt;&gt;2 gives 3, and an empty range gives 0.
    /// </summary>
    internal static uint ryb(std.cdl* a) {
        return (uint)((*(int*)((nint)a + 4) - *(int*)a) >> 2);
    }

    /// <summary>
    /// Returns the end pointer at offset 4, while ryd returns the begin pointer at offset 0.
    /// </summary>
    internal static viz.Animation** ryc(std.cdl* a) {
        return (viz.Animation**)(*(int*)((nint)a + 4));
    }

    internal static viz.Animation** ryd(std.cdl* a) {
        return (viz.Animation**)(*(int*)a);
    }

    /// <summary>
    /// Writes 4 into b and ignores a. Together with ryj, which writes 0, this yields the values 0
    /// and 4 that ryg compares.
    /// </summary>
    internal static viz.cdm* rye(viz.cdm* a, viz.cdm* b) {
        *(int*)b = 4;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ryg(viz.cdm* a, viz.cdm* i) {
        // Returns true when the two stored ints differ and false when they match.
        return ((*(int*)a == *(int*)i) ? 0 : 1) != 0;
    }

    internal static viz.AnimationEventType ryh(viz.cdm* a) {
        return (viz.AnimationEventType) (*(int*)a);
    }

    internal static viz.cdm* ryj(viz.cdm* a) {
        *(int*)a = 0;
        return a;
    }

    internal static std.cde* ryk(std.cde* a, viz.kl.__l2.ccs* _This_arg) {
        return a;
    }

    internal static std.cda* ryl(std.cda* _Val) {
        return _Val;
    }

    internal static std.ccu* ryo(std.ccu* _Arg) {
        return _Arg;
    }

    internal static std.ranges.ccw* ryp(std.ranges.ccw* _Val) {
        return _Val;
    }

    internal static std.ranges.cct* ryq(std.ranges.cct* _Arg) {
        return _Arg;
    }

    internal static std.ranges.cdf* ryr(std.ranges.cdf* a, std.in_place_t __unnamed000, viz.kl.__l2.ccs* b) {
        return a;
    }

    internal static std.cdn* rys(std.cdn* _Val) {
        return _Val;
    }

    internal static viz.Animation** ryt(viz.Animation** _Ptr) {
        return _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ryu(std.ccu* a, std.ccu* _Right) {
        return *(int*)a == *(int*)_Right;
    }

    internal static std.ccu* ryv(std.ccu* a) {
        *(int*)a = *(int*)a + 4;
        return a;
    }

    /// <summary>
    /// Points the iterator at _Parg; the container argument is not read.
    /// </summary>
    internal static std.ccu* ryw(std.ccu* a, std.cdb* _Parg, std._Container_base0* _Pvector) {
        *(int*)a = (int)_Parg;
        return a;
    }

    /// <summary>
    /// Clears the word at offset 36, the slot that rzp sets and rzq reads; rzs reports zero there
    /// as holding nothing.
    /// </summary>
    internal static std.cdi* ryy(std.cdi* a) {
        *(int*)((nint)a + 36) = 0;
        return a;
    }

    /// <summary>
    /// This overload copies the given event-type value, unlike the parameterless ryj, which sets 0.
    /// </summary>
    internal static viz.cdm* ryj(viz.cdm* a, viz.AnimationEventType* value) {
        *(int*)a = *(int*)value;
        return a;
    }

    internal static std.cde* rzc(std.cde* a, std._Exact_args_t __unnamed000, viz.kl.__l2.ccs* _This_arg) {
        return a;
    }

    internal static eventpp.internal_.cdd.Node* rzf(std.cds* a) {
        return (eventpp.internal_.cdd.Node*)(*(int*)a);
    }

    /// <summary>
    /// Frees the 8 bytes at a only when _Dealloc is true; otherwise a is left untouched.
    /// </summary>
    internal static void rzi(std.cdr* a, [MarshalAs(UnmanagedType.U1)] bool _Dealloc) {
        if (_Dealloc) {
            delete(a, 8);
        }
    }

    /// <summary>
    /// Returns the address 4 bytes past a, where the stored payload begins.
    /// </summary>
    internal static void* rzj(std.cdr* a) {
        return (void*)((nint)a + 4);
    }

    internal static void rzo(std.ccu* a, std.ccu* _Right) {
    }

    internal static void rzp(std.cdi* a, std.cdv* _Ptr) {
        *(int*)((nint)a + 36) = (int)_Ptr;
    }

    internal static std.cdv* rzq(std.cdi* a) {
        return (std.cdv*)(*(int*)((nint)a + 36));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rzr(std.cdi* a) {
        // True when the pointer at offset 36 points back at a itself, meaning the held object
        // lives inside a rather than at a separate address.
        return *(int*)((nint)a + 36) == (nint)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rzs(std.cdi* a) {
        // True when no pointer is stored at offset 36.
        return *(int*)((nint)a + 36) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rzt(std.cds* a) {
        return ((*(int*)a != 0) ? 1 : 0) != 0;
    }

    internal static void rzv(std.cds* a) {
        sav((std.cdo*)a);
    }

    internal static std.cdv* rzx(std.cdv* a) {
        return a;
    }

    internal static std.cdw* rzz(std.cdw* a, viz.kl.__l2.ccs* _Arg) {
        return a;
    }

    /// <summary>
    /// Hashes the key's four bytes in the FNV-1a pattern. It starts from 2166136261 XOR the first
    /// byte, then for each step multiplies by 16777619 and XORs in the next byte, ending with a
    /// final multiply. Only the bytes are read, so equal keys always hash alike; uint arithmetic
    /// wraps modulo 2^32, and a is unused.
    /// </summary>
    internal static uint saa(std.cdx* a, viz.AnimationEventType* _Keyval) {
        return (((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u) ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static viz.AnimationEventType* sac(viz.AnimationEventType* _Arg) {
        return _Arg;
    }

    internal static std.cdz* sad(std.cdz* a, viz.AnimationEventType* b) {
        *(int*)a = (int)b;
        return a;
    }

    internal static viz.AnimationEventType* saf(std.ced* _Val) {
        return (viz.AnimationEventType*)_Val;
    }

    /// <summary>
    /// Fills a node-pointer and bool pair: the pointer goes at offset 0 and the flag in the byte at
    /// offset 4. sah is identical.
    /// </summary>
    internal static std.cdu* sag(std.cdu* a, std.cee** _Val1, bool* _Val2) {
        *(int*)a = *(int*)_Val1;
        *(byte*)((nint)a + 4) = *(byte*)_Val2;
        return a;
    }

    internal static std.cdu* sah(std.cdu* a, std.cee** _Val1, bool* _Val2) {
        *(int*)a = *(int*)_Val1;
        *(byte*)((nint)a + 4) = *(byte*)_Val2;
        return a;
    }

    internal static viz.AnimationEventArgs* saj(viz.AnimationEventArgs* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Takes ownership of the node pointer at offset 4 by returning it and zeroing the slot. A
    /// later sbv on the same holder then finds 0 and frees nothing.
    /// </summary>
    internal static std.cee* sao(std.cef* a) {
        std.cee* result = (std.cee*)(*(int*)((nint)a + 4));
        *(int*)((nint)a + 4) = 0;
        return result;
    }

    internal static std.ceb* saq(std.ceg* a) {
        return (std.ceb*)a;
    }

    /// <summary>
    /// Asks scc for the bucket count needed for one more element than the count at offset 8, then
    /// hands that count to scb.
    /// </summary>
    internal static void sar(std.cdt* a) {
        uint num = (uint)(*(int*)((nint)a + 8) + 1);
        scb(a, scc(a, num));
    }

    /// <summary>
    /// Returns true when the float limit at offset 0 is below (count+1)/buckets, with the bucket
    /// count at offset 28. With limit 1.0 and 8 buckets, a count of 8 gives 9/8 = 1.125, so true; a
    /// count of 7 gives 8/8 = 1.0, so false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool sas(std.cdt* a) {
        float result = *(float*)a;
        return (double)result < (double)(float)(double)(uint)(*(int*)((nint)a + 8) + 1) / (double)(float)(double)(uint)(*(int*)((nint)a + 28));
    }

    /// <summary>
    /// Links _Newnode into the doubly linked list just before _Insert_before; each node keeps next
    /// at offset 0 and prev at offset 4. It then bumps the count at offset 8 and fixes the bucket
    /// picked by masking _Hashval with the word at offset 24.
    /// </summary>
    internal static std.cee* sau(std.cdt* a, uint _Hashval, std.cee* _Insert_before, std.cee* _Newnode) {
        // Reads the old predecessor first, because the steps below overwrite _Insert_before's prev
        // link and num is still needed to link the new node.
        std.cee* num = (std.cee*)(*(int*)((nint)_Insert_before + 4));
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) + 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((nint)_Newnode + 4) = (int)num;
        *(int*)num = (int)_Newnode;
        *(int*)((nint)_Insert_before + 4) = (int)_Newnode;
        // The bucket table at offset 12 holds 8-byte entries, each a first node then a last node,
        // so bucket 5 starts 40 bytes in.
        std.ccv* num2 = (std.ccv*)(*(int*)((nint)a + 12));
        uint num3 = (*(uint*)((nint)a + 24)) & _Hashval;
        // If the bucket's first node equals the list head at offset 4, the bucket was empty and
        // the new node becomes both ends. If the new node went in before the bucket's first node,
        // it becomes the first. If it went in right after the bucket's last node (num), it becomes
        // the last. A node placed strictly inside the bucket changes neither end.
        if (*(int*)((int)(num3 * 8u) + (nint)num2) == *(int*)((nint)a + 4)) {
            *(int*)((int)(num3 * 8u) + (nint)num2) = (int)_Newnode;
            *(int*)((int)(num3 * 8u) + (nint)num2 + 4) = (int)_Newnode;
        } else if (*(int*)((int)(num3 * 8u) + (nint)num2) == (int)_Insert_before) {
            *(int*)((int)(num3 * 8u) + (nint)num2) = (int)_Newnode;
        } else if (*(int*)((int)(num3 * 8u) + (nint)num2 + 4) == (int)num) {
            *(int*)((int)(num3 * 8u) + (nint)num2 + 4) = (int)_Newnode;
        }
        return _Newnode;
    }

    internal static eventpp.internal_.cdd.Node* saw(std.cdo* a) {
        return (eventpp.internal_.cdd.Node*)(*(int*)a);
    }

    /// <summary>
    /// Swaps two pointer pairs, object at 0 and control block at 4, word by word. No reference
    /// count is touched, so ownership is exchanged rather than shared.
    /// </summary>
    internal static void sax(std.cds* a, std.cds* _Other) {
        eventpp.internal_.cdd.Node* result = (eventpp.internal_.cdd.Node*)(*(int*)a);
        *(int*)a = *(int*)_Other;
        *(int*)_Other = (int)result;
        std._Ref_count_base* num = (std._Ref_count_base*)(*(int*)((nint)a + 4));
        *(int*)((nint)a + 4) = *(int*)((nint)_Other + 4);
        *(int*)((nint)_Other + 4) = (int)num;
    }

    /// <summary>
    /// Empties the pair by setting both the object and control-block words to 0; say does the same.
    /// </summary>
    internal static std.cdo* sba(std.cdo* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static std.cds* say(std.cds* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool sbc(std.cdx* a, viz.AnimationEventType* _Keyval1, viz.AnimationEventType* _Keyval2) {
        return ((((*(int*)_Keyval1 == *(int*)_Keyval2) ? 1 : 0) == 0) ? 1 : 0) != 0;
    }

    internal static std.cdz* sbd(std.cdz* a, viz.AnimationEventType* _This_arg) {
        *(int*)a = (int)_This_arg;
        return a;
    }

    internal static std.ced* sbe(std.ced* _Val) {
        return _Val;
    }

    internal static std.cdz* sbf(std.cdz* _Arg) {
        return _Arg;
    }

    internal static std.cee** sbh(std.cee** _Arg) {
        return _Arg;
    }

    internal static std.cee** sbi(std.cee** _Arg) {
        return _Arg;
    }

    internal static std.cdc* sbk(std.cdc* _Arg) {
        return _Arg;
    }

    internal static eventpp.internal_.cdd.Node* sbm(eventpp.internal_.cdd.Node* _Val) {
        return _Val;
    }

    /// <summary>
    /// Stores the object and control-block pointers directly without adjusting any count.
    /// </summary>
    internal static void sbn(std.cds* a, eventpp.internal_.cdd.Node* _Px, std._Ref_count_base* _Rx) {
        *(int*)a = (int)_Px;
        *(int*)((nint)a + 4) = (int)_Rx;
    }

    /// <summary>
    /// Exchanges the slot's value: returns the old pointer and leaves the new one in _Val.
    /// </summary>
    internal static std.cee* sbo(std.cee** _Val, void** _New_val) {
        std.cee* result = (std.cee*)(*(int*)_Val);
        *(int*)_Val = *(int*)_New_val;
        return result;
    }

    internal static void sbq(std.cee** _Obj, std.cee** a) {
        *(int*)_Obj = *(int*)a;
    }

    /// <summary>
    /// Frees the 80-byte node at offset 4 if one is held; a zero slot, as left by sao or sbx, skips
    /// the free.
    /// </summary>
    internal static void sbv(std.cef* a) {
        if (*(int*)((nint)a + 4) != 0) {
            kzo((void*)(*(int*)((nint)a + 4)), 80u);
        }
    }

    internal static void sbw(std.cef* a) {
        *(int*)((nint)a + 4) = 0;
        void* value = @new(80u);
        *(int*)((nint)a + 4) = (int)value;
    }

    /// <summary>
    /// Records the allocator pointer and starts with no node.
    /// </summary>
    internal static std.cef* sbx(std.cef* a, std.ceb* _Al_) {
        *(int*)a = (int)_Al_;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static std.ceb* sby(std.cel* a) {
        return (std.ceb*)a;
    }

    /// <summary>
    /// 53687091 is the largest count of 80-byte nodes whose byte size fits in 32 bits: 53687091*80
    /// = 4294967280, while one more node would exceed 4294967295.
    /// </summary>
    internal static uint sbz(std.ceg* a) {
        return 53687091u;
    }

    internal static std.cen* sca(std.cem* a) {
        return (std.cen*)a;
    }

    /// <summary>
    /// Reads the float limit at offset 0 that sas and sdl divide by; sce returns the bucket count
    /// at offset 28.
    /// </summary>
    internal static float scd(std.cdt* a) {
        return *(float*)a;
    }

    internal static uint sce(std.cdt* a) {
        return (uint)(*(int*)((nint)a + 28));
    }

    /// <summary>
    /// Performs the same word-by-word pair swap as sax, on the other holder type.
    /// </summary>
    internal static void scf(std.cdo* a, std.cdo* _Right) {
        eventpp.internal_.cdd.Node* result = (eventpp.internal_.cdd.Node*)(*(int*)a);
        *(int*)a = *(int*)_Right;
        *(int*)_Right = (int)result;
        std._Ref_count_base* num = (std._Ref_count_base*)(*(int*)((nint)a + 4));
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)_Right + 4) = (int)num;
    }

    /// <summary>
    /// Move-constructs a from _Right by copying both words and then zeroing _Right, so exactly one
    /// holder owns the pair afterwards. The early zeroing of a's second word is overwritten on the
    /// next step.
    /// </summary>
    internal static std.cds* alnt(std.cds* a, std.cds* _Right) {
        *(int*)((nint)a + 4) = 0;
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return a;
    }

    internal static uint scg(viz.AnimationEventType* _Keyval) {
        return (((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u) ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static std.cdz* sci(std.cdz* a, std._Exact_args_t __unnamed000, viz.AnimationEventType* _This_arg) {
        *(int*)a = (int)_This_arg;
        return a;
    }

    internal static std.cee** sco(std.cee** _Val) {
        return _Val;
    }

    internal static std.cee** scp(std.cee** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Stores the pointer held at a into _Location and returns _Location.
    /// </summary>
    internal static std.cee** scq(std.cee** _Location, std.cee** a) {
        *(int*)_Location = *(int*)a;
        return _Location;
    }

    internal static void sct(eventpp.internal_.cdd.Node** _Left, eventpp.internal_.cdd.Node** _Right) {
        eventpp.internal_.cdd.Node* result = (eventpp.internal_.cdd.Node*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)result;
    }

    internal static std.cds* scu(std.cds* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Moves the pair the same way alnt does, without returning a.
    /// </summary>
    internal static void scv(std.cdo* a, std.cdo* _Right) {
        *(int*)a = *(int*)_Right;
        *(int*)((nint)a + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
    }

    /// <summary>
    /// Calls sel with the stored value only when it is non-zero.
    /// </summary>
    internal static void scw(std.cep* a) {
        if (*(int*)a != 0) {
            sel(*(int*)a);
        }
    }

    internal static uint scy(std.ceq* a) {
        // 1073741823 is 2^30-1, the largest count of 4-byte slots whose byte size fits in 32 bits:
        // 1073741823*4 = 4294967292.
        return 1073741823u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool scz(std.cer* a, std.cer* _Right) {
        return *(int*)a == *(int*)_Right;
    }

    /// <summary>
    /// A node's key and value begin 8 bytes in, after its next and prev links; sde applies the same
    /// offset to a bucket entry's node.
    /// </summary>
    internal static std.ced* sdc(std.cer* a) {
        return (std.ced*)(*(int*)a + 8);
    }

    internal static std.ced* sde(std.ccv* a) {
        return (std.ced*)(*(int*)a + 8);
    }

    /// <summary>
    /// Cuts [_First, _Last) from its place and relinks it before _Before, using next at 0 and prev
    /// at 4. All three predecessors (result, num, num2) are read before any prev link is rewritten,
    /// which keeps the reads valid. Returns _Last.
    /// </summary>
    internal static std.cee* sdf(std.cee* _Before, std.cee* _First, std.cee* _Last) {
        std.cee* result = (std.cee*)(*(int*)((nint)_First + 4));
        *(int*)result = (int)_Last;
        std.cee* num = (std.cee*)(*(int*)((nint)_Last + 4));
        *(int*)num = (int)_Before;
        std.cee* num2 = (std.cee*)(*(int*)((nint)_Before + 4));
        *(int*)num2 = (int)_First;
        *(int*)((nint)_Before + 4) = (int)num;
        *(int*)((nint)_Last + 4) = (int)result;
        *(int*)((nint)_First + 4) = (int)num2;
        return _Last;
    }

    internal static uint sdg(std.ceb* A_0) {
        return 53687091u;
    }

    internal static std.cee* sdh(std.ceb* a, uint _Count) {
        if (_Count > 53687091) {
            kwe();
        }
        uint num = _Count * 80u;
        void* result;
        if (num != 0) {
            result = ((num < 4096) ? (@new(num)) : kvr(num));
        } else {
            result = null;
        }
        return (std.cee*)result;
    }

    /// <summary>
    /// Releases _Count*80 bytes through kzo, the same size sdh requested.
    /// </summary>
    internal static void sdi(std.ceb* a, std.cee* _Ptr, uint _Count) {
        kzo(_Ptr, _Count * 80u);
    }

    internal static std.ceb* alns(std.ceg* a) {
        return (std.ceb*)a;
    }

    internal static std.ceu* sdj(std.cet* a) {
        return (std.ceu*)a;
    }

    internal static float* sdk(std.cdt* a) {
        return (float*)a;
    }

    /// <summary>
    /// Returns the bucket count that keeps _For_size elements within the float limit, rounded up.
    /// At limit 1.0, 9 elements need 9 buckets; at 0.75, 10 elements give 13.33, which becomes 14.
    /// </summary>
    internal static uint sdl(std.cdt* a, uint _For_size) {
        float num = *(float*)a;
        return (uint)(float)Math.Ceiling((float)((double)(float)(double)_For_size / (float)(double)num));
    }

    /// <summary>
    /// Applies the same byte hash as saa, then masks it with the word at offset 24. With a mask of
    /// 7, a hash whose low bits are 101 lands in bucket 5.
    /// </summary>
    internal static uint sdm(std.cdt* a, viz.AnimationEventType* _Keyval) {
        uint num = (((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u) ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
        return (*(uint*)((nint)a + 24)) & num;
    }

    /// <summary>
    /// Copies the list-head word at offset 4 into b.
    /// </summary>
    internal static std.ccv* sdn(std.cdt* a, std.ccv* b) {
        *(int*)b = *(int*)((nint)a + 4);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool sdq(std.ceu* a, viz.AnimationEventType* _Left, viz.AnimationEventType* _Right) {
        return *(int*)_Left == *(int*)_Right;
    }

    internal static uint sdr(viz.AnimationEventType* _Keyval) {
        return (((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u) ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static std.cev* sdv(std.cev* a, viz.AnimationEventType* _Arg) {
        *(int*)a = (int)_Arg;
        return a;
    }

    internal static eventpp.internal_.cdd.Node** sdx(eventpp.internal_.cdd.Node** _Arg) {
        return _Arg;
    }

    internal static void sdy(std.ccv* _First, std.ccv* _Last) {
    }

    internal static std.ccv* sdz(std.ccv** _It) {
        return (std.ccv*)(*(int*)_It);
    }

    internal static uint sec(viz.AnimationEventType* _Keyval) {
        return (((((*(byte*)_Keyval ^ 2166136261u) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u) ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    internal static std.cex* sed(std.cew* a) {
        return (std.cex*)a;
    }

    internal static std.cex* alnv(std.cew* a) {
        return (std.cex*)a;
    }

    internal static uint see(std.cex* A_0) {
        return 1073741823u;
    }

    /// <summary>
    /// Returns capacity as (end-of-storage at offset 8 minus begin)/4, while seg returns the size
    /// using the end at offset 4.
    /// </summary>
    internal static uint sef(std.ceq* a) {
        return (uint)((*(int*)((nint)a + 8) - *(int*)a) >> 2);
    }

    internal static uint seg(std.ceq* a) {
        return (uint)((*(int*)((nint)a + 4) - *(int*)a) >> 2);
    }

    internal static std.ccv* seh(std.cex* a, uint _Count) {
        if (_Count > 1073741823) {
            kwe();
        }
        uint num = _Count << 2;
        void* result;
        if (num != 0) {
            result = ((num < 4096) ? (@new(num)) : kvr(num));
        } else {
            result = null;
        }
        return (std.ccv*)result;
    }

    /// <summary>
    /// Frees _Count*4 bytes, matching seh's request.
    /// </summary>
    internal static void sei(std.cex* a, std.ccv* _Ptr, uint _Count) {
        kzo(_Ptr, _Count << 2);
    }

    internal static std.ceb* alnu(std.cel* a) {
        return (std.ceb*)a;
    }

    internal static std.ccv* sej(std.ceg* a, std.ccv* b) {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static float* sem(std.cdx* a) {
        return (float*)a;
    }

    /// <summary>
    /// Stores the node pointer; the list argument is not kept.
    /// </summary>
    internal static std.ccv* sep(std.ccv* a, std.cee* A_0, std.ces* A_1) {
        *(int*)a = (int)A_0;
        return a;
    }

    internal static viz.AnimationEventType* seq(std.cdz* _Tuple) {
        return (viz.AnimationEventType*)(*(int*)_Tuple);
    }

    internal static void ser(std.ccv* _Obj) {
    }

    internal static void ses(std.ccv** _First, std.ccv** _Last) {
    }

    /// <summary>
    /// Runs the same byte hash but starts from the caller's _Val instead of the fixed start, so a
    /// hash can continue from an earlier value.
    /// </summary>
    internal static uint sev(uint _Val, viz.AnimationEventType* _Keyval) {
        return (((((*(byte*)_Keyval ^ _Val) * 16777619u ^ *(byte*)((nint)_Keyval + 1)) * 16777619u ^ *(byte*)((nint)_Keyval + 2)) * 16777619u) ^ *(byte*)((nint)_Keyval + 3)) * 16777619u;
    }

    /// <summary>
    /// Copies the second word over the first and returns that pointer.
    /// </summary>
    internal static std.ccv* sew(std.cez* a) {
        *(int*)a = *(int*)((nint)a + 4);
        return (std.ccv*)(*(int*)((nint)a + 4));
    }

    internal static void sex(std.cez* a) {
    }

    /// <summary>
    /// Sets both words to _Dest, so the recorded start and current position begin equal.
    /// </summary>
    internal static std.cez* sey(std.cez* a, std.ccv* _Dest) {
        *(int*)a = (int)_Dest;
        *(int*)((nint)a + 4) = (int)_Dest;
        return a;
    }

    internal static std.cer* sez(std.cer* a, std.cee* _Pnode, std.ces* _Plist) {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static std.cdz* sfe(std.cdz* _Arg) {
        return _Arg;
    }

    internal static std.ccv* sff(std.ccv* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Records the list, the node before _First (read from _First's prev link), and _First itself.
    /// </summary>
    internal static std.cdt._Range_eraser* sfk(std.cdt._Range_eraser* a, std.ceg* _List_, std.cee* _First_) {
        *(int*)a = (int)_List_;
        *(int*)((nint)a + 4) = *(int*)((nint)_First_ + 4);
        *(int*)((nint)a + 8) = (int)_First_;
        return a;
    }

    internal static void sfl(std.ces* a) {
    }

    internal static std.ccv* sfo(std.ccv* _Val) {
        return _Val;
    }

    /// <summary>
    /// Frees one 80-byte node; sft frees _Count of them.
    /// </summary>
    internal static void sfr(std.ceb* _Al, std.cee* _Ptr) {
        kzo(_Ptr, 80u);
    }

    internal static void sfs(std.cee** _Obj) {
    }

    internal static void sft(std.ceb* _Al, std.cee* _Ptr, uint _Count) {
        kzo(_Ptr, _Count * 80u);
    }

    /// <summary>
    /// Reads the float 92 bytes into the ExplodeManager; the getters below read the mode int at 96
    /// and floats at 112 and 116.
    /// </summary>
    internal static float sfu(viz.ExplodeManager* a) {
        return *(float*)((nint)a + 92);
    }

    internal static viz.ExplodeMode sfv(viz.ExplodeManager* a) {
        return (viz.ExplodeMode) (*(int*)((nint)a + 96));
    }

    /// <summary>
    /// Returns the address of the field at offset 100, so callers get a pointer into the manager
    /// rather than a copy.
    /// </summary>
    internal static viz.qn* sfw(viz.ExplodeManager* a) {
        return (viz.qn*)((nint)a + 100);
    }

    internal static float sfx(viz.ExplodeManager* a) {
        return *(float*)((nint)a + 112);
    }

    internal static float sfy(viz.ExplodeManager* a) {
        return *(float*)((nint)a + 116);
    }

    /// <summary>
    /// Forwards to sgn after casting; sgc does the same without a cast.
    /// </summary>
    internal static void sfz(std.cfh* a) {
        sgn((std.cfj*)a);
    }

    internal static void sgc(std.cfj* a) {
        sgn(a);
    }

    /// <summary>
    /// Mirrors rye for ExplodeEventType, with sgk writing 0 and sgh reporting whether two values
    /// differ.
    /// </summary>
    internal static viz.cfm* sgf(viz.cfm* a, viz.cfm* b) {
        *(int*)b = 4;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool sgh(viz.cfm* a, viz.cfm* i) {
        return ((*(int*)a == *(int*)i) ? 0 : 1) != 0;
    }

    internal static viz.ExplodeEventType sgi(viz.cfm* a) {
        return (viz.ExplodeEventType) (*(int*)a);
    }

    internal static viz.cfm* sgk(viz.cfm* a) {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Clears the offset-36 slot, as ryy does for its type.
    /// </summary>
    internal static std.cfj* sgo(std.cfj* a) {
        *(int*)((nint)a + 36) = 0;
        return a;
    }

    internal static viz.cfm* sgk(viz.cfm* a, viz.ExplodeEventType* value) {
        *(int*)a = *(int*)value;
        return a;
    }

    /// <summary>
    /// Reads the node pointer from the holder's first word.
    /// </summary>
    internal static eventpp.internal_.cfi.Node* sgu(std.cfr* a) {
        return (eventpp.internal_.cfi.Node*)(*(int*)a);
    }
}
