internal partial class Module1 {
    /// <summary>
    /// Counts the 4-byte elements in a range reached through one indirection. The first word of a
    /// is taken as a pointer i, and i's words at offsets 0 and 4 are a start and end address.
    /// Subtraction binds tighter than the shift, so the whole byte gap is divided by 4. For a start
    /// of 0x1000 and an end of 0x1010 the gap is 16 bytes, which gives 4. An empty range, where the
    /// start equals the end, gives 0.
    /// </summary>
    internal static unsafe uint rox(std.ranges.bzh* a) {
        std.cbk* i = (std.cbk*)*(int*)a;
        return (uint)(*(int*)((nint)(void*)i + 4) - *(int*)i >> 2);
    }
    /// <summary>
    /// Same count as rox. The first word of _Val must hold the address of a start/end pair, which
    /// is what rpn stores there.
    /// </summary>
    internal static unsafe uint roy(std.ranges.bzh* _Val) {
        std.cbk* i = (std.cbk*)*(int*)_Val;
        return (uint)(*(int*)((nint)(void*)i + 4) - *(int*)i >> 2);
    }
    /// <summary>
    /// Same element count as rox, read through the first word of a handle of this other type.
    /// </summary>
    internal static unsafe uint roz(std.ranges.bzt* a) {
        std.cbk* i = (std.cbk*)*(int*)a;
        return (uint)(*(int*)((nint)(void*)i + 4) - *(int*)i >> 2);
    }
    /// <summary>
    /// Turns a three-word range into a start-plus-count pair. The range's start word goes to offset
    /// 0 of _This. The element count, computed as (word at 4 minus word at 0) &gt;&gt; 2, goes to
    /// offset 4. A range spanning 12 bytes stores a count of 3. rry, rrz and rsa read the pair
    /// back.
    /// </summary>
    internal static unsafe std.rr* rpc(std.rr* _This, std.ahp* _Range) {
        *(void**)_This = *(void**)_Range;
        *(int*)((nint)(void*)_This + 4) = *(int*)((nint)(void*)_Range + 4) - *(int*)_Range >> 2;
        return _This;
    }
    internal static unsafe viz.kt.__l2.bze* rpd(viz.kt.__l2.bze* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ranges.bzq* rpe(std.ranges.bzq* a, viz.kt.__l2.bze* i) {
        return a;
    }
    internal static unsafe viz.kt.__l2.bze* rpf(viz.kt.__l2.bze* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns the pointer held in the first word of _Arg1, typed as an AnimationGroup pointer. The
    /// result depends only on _Arg1.
    /// </summary>
    internal static unsafe viz.AnimationGroup* rpg(viz.kt.__l2.bze* _Obj, std.tb* _Arg1) {
        return (viz.AnimationGroup*)*(int*)_Arg1;
    }
    internal static unsafe std.ranges.bzq* rph(std.ranges.bzq* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ranges.bzq* rpi(std.ranges.bzq* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Treats the tuple's own address as the address of its first element, so that element must sit
    /// at offset 0 of the tuple.
    /// </summary>
    internal static unsafe viz.kt.__l2.bze* rpj(std.cae* _Tuple) {
        return (viz.kt.__l2.bze*)_Tuple;
    }
    internal static unsafe viz.kj.__l2.bzg* rpk(viz.kj.__l2.bzg* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ranges.bzw* rpl(std.ranges.bzw* a, viz.kj.__l2.bzg* i) {
        return a;
    }
    internal static unsafe viz.kj.__l2.bzg* rpm(viz.kj.__l2.bzg* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Stores the address of _Other in the first word of a. This is the indirection rox and roy
    /// follow to find the start/end pair, so _Other must stay valid for every later count taken
    /// through a.
    /// </summary>
    internal static unsafe std.ranges.bzh* rpn(std.ranges.bzh* a, std.bzx* _Other) {
        *(void**)a = (void*)_Other;
        return a;
    }
    internal static unsafe std.bzx* rpo(std.bzx* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Loads the pointer held in the first word of _Arg1 and returns it typed as the base action
    /// type.
    /// </summary>
    internal static unsafe viz.AnimationActionBase* rpp(viz.kj.__l2.bzg* _Obj, std.bzy* _Arg1) {
        return (viz.AnimationActionBase*)*(int*)_Arg1;
    }
    internal static unsafe std.ranges.bzw* rpq(std.ranges.bzw* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ranges.bzw* rpr(std.ranges.bzw* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Like rpj, treats the tuple's address as the address of its first element.
    /// </summary>
    internal static unsafe viz.kj.__l2.bzg* rps(std.cag* _Tuple) {
        return (viz.kj.__l2.bzg*)_Tuple;
    }
    internal static unsafe std.ahp* rpt(std.ahp* _Arg) {
        return _Arg;
    }
    internal static unsafe std.caj* rpv(std.caj* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Moves a visibility action pointer from _Right into _This. The pointer is read first, then
    /// the source slot is set to null, then the pointer is written to _This, so afterwards only
    /// _This holds it. If both arguments name the same slot, the pointer stays in place, because
    /// the write to _This comes last.
    /// </summary>
    internal static unsafe std.bzy* rpw(std.bzy* _This, std.caj* _Right) {
        viz.AnimationVisibilityAction* a = (viz.AnimationVisibilityAction*)*(int*)_Right;
        *(void**)_Right = (void*)0;
        *(void**)_This = a;
        return _This;
    }
    internal static unsafe std.cak* rpy(std.cak* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same move as rpw, for a color-alpha action pointer: the source slot is nulled and the
    /// destination receives the pointer.
    /// </summary>
    internal static unsafe std.bzy* rpz(std.bzy* _This, std.cak* _Right) {
        viz.AnimationColorAlphaAction* a = (viz.AnimationColorAlphaAction*)*(int*)_Right;
        *(void**)_Right = (void*)0;
        *(void**)_This = a;
        return _This;
    }
    internal static unsafe std.cal* rqb(std.cal* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same move as rpw, for a translation action pointer.
    /// </summary>
    internal static unsafe std.bzy* rqc(std.bzy* _This, std.cal* _Right) {
        viz.AnimationTranslationAction* a = (viz.AnimationTranslationAction*)*(int*)_Right;
        *(void**)_Right = (void*)0;
        *(void**)_This = a;
        return _This;
    }
    internal static unsafe std.cam* rqe(std.cam* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same move as rpw, for a rotation action pointer.
    /// </summary>
    internal static unsafe std.bzy* rqf(std.bzy* _This, std.cam* _Right) {
        viz.AnimationRotationAction* a = (viz.AnimationRotationAction*)*(int*)_Right;
        *(void**)_Right = (void*)0;
        *(void**)_This = a;
        return _This;
    }
    internal static unsafe std.can* rqh(std.can* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same move as rpw, for a link action pointer.
    /// </summary>
    internal static unsafe std.bzy* rqi(std.bzy* _This, std.can* _Right) {
        viz.AnimationLinkAction* a = (viz.AnimationLinkAction*)*(int*)_Right;
        *(void**)_Right = (void*)0;
        *(void**)_This = a;
        return _This;
    }
    internal static unsafe std.cao* rqk(std.cao* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Same move as rpw, for a wire action pointer.
    /// </summary>
    internal static unsafe std.bzy* rql(std.bzy* _This, std.cao* _Right) {
        viz.AnimationWireAction* a = (viz.AnimationWireAction*)*(int*)_Right;
        *(void**)_Right = (void*)0;
        *(void**)_This = a;
        return _This;
    }
    /// <summary>
    /// Converts a 4x4 matrix of doubles into a 4x4 matrix of floats, element by element in storage
    /// order, rounding each value to float precision. Each pass copies eight elements, at byte
    /// offsets i*4 in the float target and i*8 in the double source. i takes the values 0 and then
    /// 8, so the passes cover elements 0–7 and then 8–15. For example, the double at matrix byte 64
    /// (element 8) lands at _This byte 32.
    /// </summary>
    internal static unsafe viz.acg* rqn(viz.bzm* matrix, viz.acg* _This) {
        rqo(_This);
        int i = 0;
        do {
            *(float*)(i * 4 + (nint)_This) = (float)*(double*)(i * 8 + (nint)matrix);
            *(float*)(i * 4 + (nint)_This + 4) = (float)*(double*)(i * 8 + (nint)matrix + 8);
            *(float*)(i * 4 + (nint)_This + 8) = (float)*(double*)(i * 8 + (nint)matrix + 16);
            *(float*)(i * 4 + (nint)_This + 12) = (float)*(double*)(i * 8 + (nint)matrix + 24);
            *(float*)(i * 4 + (nint)_This + 16) = (float)*(double*)(i * 8 + (nint)matrix + 32);
            *(float*)(i * 4 + (nint)_This + 20) = (float)*(double*)(i * 8 + (nint)matrix + 40);
            *(float*)(i * 4 + (nint)_This + 24) = (float)*(double*)(i * 8 + (nint)matrix + 48);
            *(float*)(i * 4 + (nint)_This + 28) = (float)*(double*)(i * 8 + (nint)matrix + 56);
            // Advances by eight elements, so two passes cover all sixteen and the loop ends when i
            // reaches 16.
            i = i + 8;
        } while (i < 16);
        return _This;
    }
    /// <summary>
    /// Writes a 4x4 float identity matrix. It puts 1 at elements 0, 5, 10 and 15 (byte offsets 0,
    /// 20, 40 and 60) and 0 everywhere else.
    /// </summary>
    internal static unsafe viz.acg* rqo(viz.acg* _This) {
        *(float*)_This = 1f;
        *(float*)((nint)_This + 4) = 0f;
        *(float*)((nint)_This + 8) = 0f;
        *(float*)((nint)_This + 12) = 0f;
        *(float*)((nint)_This + 16) = 0f;
        *(float*)((nint)_This + 20) = 1f;
        *(float*)((nint)_This + 24) = 0f;
        *(float*)((nint)_This + 28) = 0f;
        *(float*)((nint)_This + 32) = 0f;
        *(float*)((nint)_This + 36) = 0f;
        *(float*)((nint)_This + 40) = 1f;
        *(float*)((nint)_This + 44) = 0f;
        *(float*)((nint)_This + 48) = 0f;
        *(float*)((nint)_This + 52) = 0f;
        *(float*)((nint)_This + 56) = 0f;
        *(float*)((nint)_This + 60) = 1f;
        return _This;
    }
    /// <summary>
    /// Reads the wire action pointer from the slot and leaves the slot unchanged. rqq does the
    /// same, while rtn also clears the slot.
    /// </summary>
    internal static unsafe viz.AnimationWireAction* rqp(std.cao* a) {
        return (viz.AnimationWireAction*)*(int*)a;
    }
    internal static unsafe viz.AnimationWireAction* rqq(std.cao* a) {
        return (viz.AnimationWireAction*)*(int*)a;
    }
    /// <summary>
    /// Reads the link action pointer from the slot without clearing it, in contrast to rtr.
    /// </summary>
    internal static unsafe viz.AnimationLinkAction* rqs(std.can* a) {
        return (viz.AnimationLinkAction*)*(int*)a;
    }
    internal static unsafe viz.AnimationLinkAction* rqt(std.can* a) {
        return (viz.AnimationLinkAction*)*(int*)a;
    }
    /// <summary>
    /// Reads the rotation action pointer from the slot without clearing it, in contrast to rtv.
    /// </summary>
    internal static unsafe viz.AnimationRotationAction* rqv(std.cam* a) {
        return (viz.AnimationRotationAction*)*(int*)a;
    }
    internal static unsafe viz.AnimationRotationAction* rqw(std.cam* a) {
        return (viz.AnimationRotationAction*)*(int*)a;
    }
    /// <summary>
    /// Reads the translation action pointer from the slot without clearing it, in contrast to rtz.
    /// </summary>
    internal static unsafe viz.AnimationTranslationAction* rqy(std.cal* a) {
        return (viz.AnimationTranslationAction*)*(int*)a;
    }
    internal static unsafe viz.AnimationTranslationAction* rqz(std.cal* a) {
        return (viz.AnimationTranslationAction*)*(int*)a;
    }
    /// <summary>
    /// Reads the color-alpha action pointer from the slot without clearing it, in contrast to rud.
    /// </summary>
    internal static unsafe viz.AnimationColorAlphaAction* rrb(std.cak* a) {
        return (viz.AnimationColorAlphaAction*)*(int*)a;
    }
    internal static unsafe viz.AnimationColorAlphaAction* rrc(std.cak* a) {
        return (viz.AnimationColorAlphaAction*)*(int*)a;
    }
    /// <summary>
    /// Reads the visibility action pointer from the slot without clearing it, in contrast to ruh.
    /// </summary>
    internal static unsafe viz.AnimationVisibilityAction* rre(std.caj* a) {
        return (viz.AnimationVisibilityAction*)*(int*)a;
    }
    internal static unsafe viz.AnimationVisibilityAction* rrf(std.caj* a) {
        return (viz.AnimationVisibilityAction*)*(int*)a;
    }
    /// <summary>
    /// Two positions are equal exactly when their first words hold the same address. The result is
    /// marshalled as a one-byte boolean.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool mtc(std.ranges.bzt.bzu* _Left, std.ranges.bzt.bzu* _Right) {
        return (byte)(*(int*)_Left == *(int*)_Right ? 1 : 0) != 0;
    }
    /// <summary>
    /// Steps the stored address forward by 4 bytes, which is one element. It returns the same
    /// handle, so the step can be chained.
    /// </summary>
    internal static unsafe std.ranges.bzt.bzu* rrh(std.ranges.bzt.bzu* a) {
        *(void**)a = (void*)(*(int*)a + 4);
        return a;
    }
    internal static unsafe viz.kj.__l2.bzg* rrj(std.ranges.cau* a) {
        return (viz.kj.__l2.bzg*)a;
    }
    /// <summary>
    /// Same address-equality test as the other mtc overload, for positions of this other type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool mtc(std.ranges.bzn.bzo* _Left, std.ranges.bzn.bzo* _Right) {
        return (byte)(*(int*)_Left == *(int*)_Right ? 1 : 0) != 0;
    }
    /// <summary>
    /// Steps the stored address forward by one 4-byte element, like rrh.
    /// </summary>
    internal static unsafe std.ranges.bzn.bzo* rro(std.ranges.bzn.bzo* a) {
        *(void**)a = (void*)(*(int*)a + 4);
        return a;
    }
    internal static unsafe viz.kt.__l2.bze* rrq(std.ranges.cav* a) {
        return (viz.kt.__l2.bze*)a;
    }
    /// <summary>
    /// Returns the address held in the first word of a. rrx or rrv fill that word with a start or
    /// end address.
    /// </summary>
    internal static unsafe std.bzy* rrt(std.bzk* a) {
        return (std.bzy*)*(int*)a;
    }
    /// <summary>
    /// Counts the 4-byte elements between the start word (offset 0) and the end word (offset 4) of
    /// a. Words 20 bytes apart give 5, and equal words give 0. It is the same arithmetic as rox
    /// without the extra indirection.
    /// </summary>
    internal static unsafe uint rru(std.bzx* a) {
        return (uint)(*(int*)((nint)a + 4) - *(int*)a >> 2);
    }
    /// <summary>
    /// Writes the end address, the word at offset 4 of a, into i and returns i. Together with rrx,
    /// which writes the start, these two bound the span that rru counts.
    /// </summary>
    internal static unsafe std.bzk* rrv(std.bzx* a, std.bzk* i) {
        *(int*)i = *(int*)((nint)a + 4);
        return i;
    }
    /// <summary>
    /// Records _Ptrx as the position held in _This.
    /// </summary>
    internal static unsafe std.bzk* rrw(std.bzk* _This, std.bzy* _Ptrx, std._Container_base0* _Mycont) {
        *(void**)_This = (void*)_Ptrx;
        return _This;
    }
    /// <summary>
    /// Writes the start address, the word at offset 0 of a, into i.
    /// </summary>
    internal static unsafe std.bzk* rrx(std.bzx* a, std.bzk* i) {
        *(int*)i = *(int*)a;
        return i;
    }
    /// <summary>
    /// Computes the end of a start-plus-count pair as start + count*4. With a start of 0x2000 and a
    /// count of 3, the result is 0x200C, one past the third Node pointer. For a pair built by rpc,
    /// this restores the original range's end.
    /// </summary>
    internal static unsafe viz.Node** rry(std.rr* a) {
        return (viz.Node**)(*(int*)((nint)a + 4) * 4 + *(int*)a);
    }
    /// <summary>
    /// Returns the start address of the pair.
    /// </summary>
    internal static unsafe viz.Node** rrz(std.rr* a) {
        return (viz.Node**)*(int*)a;
    }
    /// <summary>
    /// Returns the stored element count as it is.
    /// </summary>
    internal static unsafe uint rsa(std.rr* a) {
        return (uint)(*(int*)((nint)a + 4));
    }
    /// <summary>
    /// Returns the first Node pointer slot of the three-word range.
    /// </summary>
    internal static unsafe viz.Node** rsb(std.ahp* a) {
        return (viz.Node**)*(int*)a;
    }
    /// <summary>
    /// Picks between two paths for adding _Val. When the word at offset 4 differs from the word at
    /// offset 8, rvl handles it directly. When they are equal, rvm is called with the offset-4 word
    /// as an extra position argument. rti makes the same choice but returns the result.
    /// </summary>
    internal static unsafe void allx(std.ahp* a, viz.Node** _Val) {
        if (*(int*)((nint)a + 4) != *(int*)((nint)a + 8)) {
            rvl(a, _Val);
        } else {
            rvm(a, *(int*)((nint)a + 4), _Val);
        }
    }
    /// <summary>
    /// Zeroes all three words of the range. Because the words at offsets 4 and 8 are then equal,
    /// rpc would count 0 elements and allx would take the rvm branch.
    /// </summary>
    internal static unsafe std.ahp* oat(std.ahp* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }
    /// <summary>
    /// Returns the first word of a, typed as a base action pointer.
    /// </summary>
    internal static unsafe viz.AnimationActionBase* rsc(std.bzy* a) {
        return (viz.AnimationActionBase*)*(int*)a;
    }
    /// <summary>
    /// Transforms the point (x, y, z) by a 4x4 matrix, treating the point as (x, y, z, 1). Output
    /// coordinate k is m[k]*x + m[k+4]*y + m[k+8]*z + m[k+12], so elements 12–14 act as the offset.
    /// The w value comes from elements 3, 7, 11 and 15, and the results are divided by w only when
    /// w is not near zero. With an identity matrix plus m[12] = 5, the point (1, 2, 3) becomes (6,
    /// 2, 3), and w is 1.
    /// </summary>
    internal static unsafe viz.qz* lqu(viz.qz* _This, viz.bzm* matrix, viz.qz* point) {
        *(double*)((nint)_This + 8) = 0d;
        *(double*)((nint)_This + 16) = 0d;
        double d, i, j;
        // The x sum, from elements 0, 4, 8 and 12, is stored before the divide. Its undivided
        // value is kept for the divide below.
        double d2 = *(double*)((nint)matrix + 32) * *(double*)((nint)point + 8) + *(double*)((nint)matrix + 0) * *(double*)((nint)point + 0) + *(double*)((nint)matrix + 64) * *(double*)((nint)point + 16) + *(double*)((nint)matrix + 96);
        *(double*)((nint)_This + 0) = d2;
        j = *(double*)((nint)matrix + 40) * *(double*)((nint)point + 8) + *(double*)((nint)matrix + 8) * *(double*)((nint)point + 0) + *(double*)((nint)matrix + 72) * *(double*)((nint)point + 16) + *(double*)((nint)matrix + 104);
        *(double*)((nint)_This + 8) = j;
        i = *(double*)((nint)matrix + 48) * *(double*)((nint)point + 8) + *(double*)((nint)matrix + 16) * *(double*)((nint)point + 0) + *(double*)((nint)matrix + 80) * *(double*)((nint)point + 16) + *(double*)((nint)matrix + 112);
        *(double*)((nint)_This + 16) = i;
        d = *(double*)((nint)matrix + 56) * *(double*)((nint)point + 8) + *(double*)((nint)matrix + 24) * *(double*)((nint)point + 0) + *(double*)((nint)matrix + 88) * *(double*)((nint)point + 16) + *(double*)((nint)matrix + 120);
        // Divides only when w is clearly away from zero. For a w of 1e-10 or less in magnitude,
        // the raw sums are returned instead of huge or infinite values. With w = 2 and sums (4, 6,
        // 8), the result is (2, 3, 4).
        if (System.Math.Abs(d) > 1E-10 && d != 0d) {
            *(double*)((nint)_This + 0) = d2 / d;
            *(double*)((nint)_This + 8) = j / d;
            *(double*)((nint)_This + 16) = i / d;
        }
        return _This;
    }
    /// <summary>
    /// Sets all three coordinates of the point to zero.
    /// </summary>
    internal static unsafe viz.qz* ldf(viz.qz* _This) {
        *(double*)((nint)_This + 0) = 0d;
        *(double*)((nint)_This + 8) = 0d;
        *(double*)((nint)_This + 16) = 0d;
        return _This;
    }
    /// <summary>
    /// Multiplies two 4x4 matrices into a, computing a[j + 4i] as the sum over k of matrix1[j + 4k]
    /// * matrix2[4i + k]. This uses the same layout as the point overload, so transforming a point
    /// by a equals transforming it by matrix2 and then by matrix1. rse resets a first and the
    /// inputs are read while a is being written, so a must be a separate buffer from both inputs.
    /// </summary>
    internal static unsafe viz.bzm* lqu(viz.bzm* a, viz.bzm* matrix1, viz.bzm* matrix2) {
        rse(a);
        int j;
        int i = 0;
        do {
            j = 0;
            do {
                // Element (row j, column i) is row j of matrix1 (stride of 32 bytes) dotted with
                // column i of matrix2 (four consecutive elements from byte i*32). For example,
                // i=1, j=2 writes element 6 of a from matrix1 elements 2, 6, 10 and 14 and matrix2
                // elements 4 to 7.
                double d = *(double*)((nint)a + (j + i * 4) * 8) = *(double*)((nint)matrix1 + j * 8) * *(double*)((nint)matrix2 + i * 32) + 0d + *(double*)((nint)matrix1 + j * 8 + 32) * *(double*)((nint)matrix2 + i * 32 + 8) + *(double*)((nint)matrix1 + j * 8 + 64) * *(double*)((nint)matrix2 + i * 32 + 16) + *(double*)((nint)matrix1 + j * 8 + 96) * *(double*)((nint)matrix2 + i * 32 + 24);
                j = j + 1;
            } while (j < 4);
            i = i + 1;
        } while (i < 4);
        return a;
    }
    /// <summary>
    /// Writes a 4x4 double identity matrix, with 1 at elements 0, 5, 10 and 15 (byte offsets 0, 40,
    /// 80 and 120).
    /// </summary>
    internal static unsafe viz.bzm* rse(viz.bzm* a) {
        *(double*)((nint)a + 0) = 1d;
        *(double*)((nint)a + 8) = 0d;
        *(double*)((nint)a + 16) = 0d;
        *(double*)((nint)a + 24) = 0d;
        *(double*)((nint)a + 32) = 0d;
        *(double*)((nint)a + 40) = 1d;
        *(double*)((nint)a + 48) = 0d;
        *(double*)((nint)a + 56) = 0d;
        *(double*)((nint)a + 64) = 0d;
        *(double*)((nint)a + 72) = 0d;
        *(double*)((nint)a + 80) = 1d;
        *(double*)((nint)a + 88) = 0d;
        *(double*)((nint)a + 96) = 0d;
        *(double*)((nint)a + 104) = 0d;
        *(double*)((nint)a + 112) = 0d;
        *(double*)((nint)a + 120) = 1d;
        return a;
    }
    internal static unsafe std.cae* rsf(std.cae* a, viz.kt.__l2.bze* _This_arg) {
        return a;
    }
    internal static unsafe std.cag* rsg(std.cag* a, viz.kj.__l2.bzg* _This_arg) {
        return a;
    }
    internal static unsafe std.bzx* rsh(std.bzx* _Val) {
        return _Val;
    }
    internal static unsafe viz.AnimationGroup** rsi(viz.AnimationGroup** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Stores _Ptr into the visibility slot, replacing whatever it held without reading it. rsm,
    /// rsp, rss, rsv and rsy do the same for the other action types.
    /// </summary>
    internal static unsafe std.caj* rsj(std.caj* _This, viz.AnimationVisibilityAction* _Ptr) {
        *(void**)_This = _Ptr;
        return _This;
    }
    internal static unsafe std.cbb* rsk(std.cbb* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Fills the first word of a with the pointer held in _Val2.
    /// </summary>
    internal static unsafe std.cbc* rsl(std.cbc* a, std._One_then_variadic_args_t __unnamed000, std.cbb* _Val1, viz.AnimationVisibilityAction** _Val2) {
        *(int*)a = *(int*)_Val2;
        return a;
    }
    internal static unsafe std.cak* rsm(std.cak* _This, viz.AnimationColorAlphaAction* _Ptr) {
        *(void**)_This = _Ptr;
        return _This;
    }
    internal static unsafe std.cbd* rsn(std.cbd* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Fills the first word of a with the color-alpha pointer held in _Val2.
    /// </summary>
    internal static unsafe std.cbc* rso(std.cbc* a, std._One_then_variadic_args_t __unnamed000, std.cbd* _Val1, viz.AnimationColorAlphaAction** _Val2) {
        *(int*)a = *(int*)_Val2;
        return a;
    }
    internal static unsafe std.cal* rsp(std.cal* _This, viz.AnimationTranslationAction* _Ptr) {
        *(void**)_This = _Ptr;
        return _This;
    }
    internal static unsafe std.cbe* rsq(std.cbe* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Fills the first word of a with the translation pointer held in _Val2.
    /// </summary>
    internal static unsafe std.cbc* rsr(std.cbc* a, std._One_then_variadic_args_t __unnamed000, std.cbe* _Val1, viz.AnimationTranslationAction** _Val2) {
        *(int*)a = *(int*)_Val2;
        return a;
    }
    internal static unsafe std.cam* rss(std.cam* _This, viz.AnimationRotationAction* _Ptr) {
        *(void**)_This = _Ptr;
        return _This;
    }
    internal static unsafe std.cbf* rst(std.cbf* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Fills the first word of a with the rotation pointer held in _Val2.
    /// </summary>
    internal static unsafe std.cbc* rsu(std.cbc* a, std._One_then_variadic_args_t __unnamed000, std.cbf* _Val1, viz.AnimationRotationAction** _Val2) {
        *(int*)a = *(int*)_Val2;
        return a;
    }
    internal static unsafe std.can* rsv(std.can* _This, viz.AnimationLinkAction* _Ptr) {
        *(void**)_This = _Ptr;
        return _This;
    }
    internal static unsafe std.cbg* rsw(std.cbg* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Fills the first word of a with the link pointer held in _Val2.
    /// </summary>
    internal static unsafe std.cbc* rsx(std.cbc* a, std._One_then_variadic_args_t __unnamed000, std.cbg* _Val1, viz.AnimationLinkAction** _Val2) {
        *(int*)a = *(int*)_Val2;
        return a;
    }
    internal static unsafe std.cao* rsy(std.cao* _This, viz.AnimationWireAction* _Ptr) {
        *(void**)_This = _Ptr;
        return _This;
    }
    internal static unsafe std.cbh* rsz(std.cbh* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Fills the first word of a with the wire pointer held in _Val2.
    /// </summary>
    internal static unsafe std.cbc* rta(std.cbc* a, std._One_then_variadic_args_t __unnamed000, std.cbh* _Val1, viz.AnimationWireAction** _Val2) {
        *(int*)a = *(int*)_Val2;
        return a;
    }
    internal static unsafe std.bzk* rtb(std.bzk* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ranges.bzt* rtc(std.ranges.bzt* _Val) {
        return _Val;
    }
    internal static unsafe std.ranges.bzh* rtd(std.ranges.bzh* _Arg) {
        return _Arg;
    }
    internal static unsafe std.ranges.cau* rte(std.ranges.cau* a, std.in_place_t __unnamed000, viz.kj.__l2.bzg* _Args0) {
        return a;
    }
    internal static unsafe std.ranges.bzn* rtf(std.ranges.bzn* _Val) {
        return _Val;
    }
    internal static unsafe std.ranges.cav* rtg(std.ranges.cav* a, std.in_place_t __unnamed000, viz.kt.__l2.bze* _Args0) {
        return a;
    }
    internal static unsafe std.cbk* rth(std.cbk* _Val) {
        return _Val;
    }
    /// <summary>
    /// Makes the same choice as allx, calling rvl when the words at offsets 4 and 8 differ and
    /// otherwise rvm with the offset-4 word. It returns whichever result the chosen call gives.
    /// </summary>
    internal static unsafe viz.Node** rti(std.ahp* a, viz.Node** b) {
        if (*(int*)((nint)a + 4) != *(int*)((nint)a + 8)) {
            return rvl(a, b);
        }
        int end = *(int*)((nint)a + 4);
        return rvm(a, end, b);
    }
    /// <summary>
    /// Zeroes the three words of _This.
    /// </summary>
    internal static unsafe std.aid* rtj(std.aid* _This, std._Zero_then_variadic_args_t __unnamed000) {
        *(int*)_This = 0;
        *(int*)((nint)_This + 4) = 0;
        *(int*)((nint)_This + 8) = 0;
        return _This;
    }
    /// <summary>
    /// Divides all three coordinates by value in place. (2, 4, 6) divided by 2 becomes (1, 2, 3). A
    /// value of exactly 0 leaves the point untouched, while tiny nonzero values are still divided,
    /// unlike the 1e-10 threshold in lqu.
    /// </summary>
    internal static unsafe viz.qz* rtk(viz.qz* _This, double value) {
        if (value != 0d) {
            *(double*)((nint)_This + 0) = *(double*)((nint)_This + 0) / value;
            *(double*)((nint)_This + 8) = *(double*)((nint)_This + 8) / value;
            *(double*)((nint)_This + 16) = *(double*)((nint)_This + 16) / value;
        }
        return _This;
    }
    internal static unsafe std.cbh* rtm(std.cbl* a) {
        return (std.cbh*)a;
    }
    /// <summary>
    /// Releases the wire action pointer. It reads the slot, sets it to null and returns the old
    /// value, so the caller then holds the only copy. rtr, rtv, rtz, rud and ruh do the same for
    /// their types.
    /// </summary>
    internal static unsafe viz.AnimationWireAction* rtn(std.cao* a) {
        int a2 = *(int*)a;
        *(void**)a = (void*)0;
        return (viz.AnimationWireAction*)a2;
    }
    internal static unsafe std.cbh* rto(std.cao* a) {
        return (std.cbh*)a;
    }
    internal static unsafe std.cbg* rtq(std.cbm* a) {
        return (std.cbg*)a;
    }
    /// <summary>
    /// Releases the link action pointer: the slot is nulled and its previous value returned.
    /// </summary>
    internal static unsafe viz.AnimationLinkAction* rtr(std.can* a) {
        int a2 = *(int*)a;
        *(void**)a = (void*)0;
        return (viz.AnimationLinkAction*)a2;
    }
    internal static unsafe std.cbg* rts(std.can* a) {
        return (std.cbg*)a;
    }
    internal static unsafe std.cbf* rtu(std.cbn* a) {
        return (std.cbf*)a;
    }
    /// <summary>
    /// Releases the rotation action pointer: the slot is nulled and its previous value returned.
    /// </summary>
    internal static unsafe viz.AnimationRotationAction* rtv(std.cam* a) {
        int a2 = *(int*)a;
        *(void**)a = (void*)0;
        return (viz.AnimationRotationAction*)a2;
    }
    internal static unsafe std.cbf* rtw(std.cam* a) {
        return (std.cbf*)a;
    }
    internal static unsafe std.cbe* rty(std.cbo* a) {
        return (std.cbe*)a;
    }
    /// <summary>
    /// Releases the translation action pointer: the slot is nulled and its previous value returned.
    /// </summary>
    internal static unsafe viz.AnimationTranslationAction* rtz(std.cal* a) {
        int a2 = *(int*)a;
        *(void**)a = (void*)0;
        return (viz.AnimationTranslationAction*)a2;
    }
    internal static unsafe std.cbe* rua(std.cal* a) {
        return (std.cbe*)a;
    }
    internal static unsafe std.cbd* ruc(std.cbp* a) {
        return (std.cbd*)a;
    }
    /// <summary>
    /// Releases the color-alpha action pointer: the slot is nulled and its previous value returned.
    /// </summary>
    internal static unsafe viz.AnimationColorAlphaAction* rud(std.cak* a) {
        int a2 = *(int*)a;
        *(void**)a = (void*)0;
        return (viz.AnimationColorAlphaAction*)a2;
    }
    internal static unsafe std.cbd* rue(std.cak* a) {
        return (std.cbd*)a;
    }
    internal static unsafe std.cbb* rug(std.cbq* a) {
        return (std.cbb*)a;
    }
    /// <summary>
    /// Releases the visibility action pointer: the slot is nulled and its previous value returned.
    /// </summary>
    internal static unsafe viz.AnimationVisibilityAction* ruh(std.caj* a) {
        int a2 = *(int*)a;
        *(void**)a = (void*)0;
        return (viz.AnimationVisibilityAction*)a2;
    }
    internal static unsafe std.cbb* rui(std.caj* a) {
        return (std.cbb*)a;
    }
    internal static unsafe std.cbs* ruk(std.cbc* a) {
        return (std.cbs*)a;
    }
    /// <summary>
    /// Fills a pointer-plus-size pair, with the data address at offset 0 and the size at offset 4.
    /// The size is stored as an int, so a size above int.MaxValue would read back negative.
    /// </summary>
    internal static unsafe std.tz* rul(std.tz* _This, viz.Node** _Data, uint _Size) {
        *(void**)_This = (void*)_Data;
        *(int*)((nint)_This + 4) = (int)_Size;
        return _This;
    }
    /// <summary>
    /// Two positions are equal when their first words hold the same address.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool rum(std.caa* a, std.caa* _Right) {
        return (byte)(*(int*)a == *(int*)_Right ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the element address held in the first word of a.
    /// </summary>
    internal static unsafe std.bzy* run(std.caa* a) {
        return (std.bzy*)*(int*)a;
    }
    /// <summary>
    /// Records _Parg as the position held in _This.
    /// </summary>
    internal static unsafe std.caa* ruo(std.caa* _This, std.bzy* _Parg, std._Container_base0* _Pvector) {
        *(void**)_This = (void*)_Parg;
        return _This;
    }
    /// <summary>
    /// Moves the position forward by one 4-byte element in place.
    /// </summary>
    internal static unsafe std.bzk* rup(std.bzk* _This) {
        *(int*)_This = *(int*)_This + 4;
        return _This;
    }
    internal static unsafe std.cbs* rur(std.cbs* a, std.cbb* _Val) {
        return a;
    }
    internal static unsafe std.cbs* rus(std.cbs* a, std.cbd* _Val) {
        return a;
    }
    internal static unsafe std.cbs* rut(std.cbs* a, std.cbe* _Val) {
        return a;
    }
    internal static unsafe std.cbs* ruu(std.cbs* a, std.cbf* _Val) {
        return a;
    }
    internal static unsafe std.cbs* ruv(std.cbs* a, std.cbg* _Val) {
        return a;
    }
    internal static unsafe std.cbs* ruw(std.cbs* a, std.cbh* _Val) {
        return a;
    }
    internal static unsafe std.cae* rux(std.cae* a, std._Exact_args_t __unnamed000, viz.kt.__l2.bze* _This_arg) {
        return a;
    }
    internal static unsafe std.cag* ruy(std.cag* a, std._Exact_args_t __unnamed000, viz.kj.__l2.bzg* _This_arg) {
        return a;
    }
    /// <summary>
    /// Copies the pointer from _Val into the first word of _This and leaves the source as it was,
    /// unlike the moves such as rpw.
    /// </summary>
    internal static unsafe std.cbq* ruz(std.cbq* _This, std._Zero_then_variadic_args_t __unnamed000, viz.AnimationVisibilityAction** _Val) {
        *(int*)_This = *(int*)_Val;
        return _This;
    }
    internal static unsafe viz.AnimationVisibilityAction** rva(viz.AnimationVisibilityAction** _Arg) {
        return _Arg;
    }
    internal static unsafe std.cbp* rvb(std.cbp* _This, std._Zero_then_variadic_args_t __unnamed000, viz.AnimationColorAlphaAction** _Val) {
        *(int*)_This = *(int*)_Val;
        return _This;
    }
    internal static unsafe viz.AnimationColorAlphaAction** rvc(viz.AnimationColorAlphaAction** _Arg) {
        return _Arg;
    }
    internal static unsafe std.cbo* rvd(std.cbo* _This, std._Zero_then_variadic_args_t __unnamed000, viz.AnimationTranslationAction** _Val) {
        *(int*)_This = *(int*)_Val;
        return _This;
    }
    internal static unsafe viz.AnimationTranslationAction** rve(viz.AnimationTranslationAction** _Arg) {
        return _Arg;
    }
    internal static unsafe std.cbn* rvf(std.cbn* _This, std._Zero_then_variadic_args_t __unnamed000, viz.AnimationRotationAction** _Val) {
        *(int*)_This = *(int*)_Val;
        return _This;
    }
    internal static unsafe viz.AnimationRotationAction** rvg(viz.AnimationRotationAction** _Arg) {
        return _Arg;
    }
    internal static unsafe std.cbm* rvh(std.cbm* _This, std._Zero_then_variadic_args_t __unnamed000, viz.AnimationLinkAction** _Val) {
        *(int*)_This = *(int*)_Val;
        return _This;
    }
    internal static unsafe viz.AnimationLinkAction** rvi(viz.AnimationLinkAction** _Arg) {
        return _Arg;
    }
    internal static unsafe std.cbl* rvj(std.cbl* _This, std._Zero_then_variadic_args_t __unnamed000, viz.AnimationWireAction** _Val) {
        *(int*)_This = *(int*)_Val;
        return _This;
    }
    internal static unsafe viz.AnimationWireAction** rvk(viz.AnimationWireAction** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Exchanges pointers by storing *_New_val into *_Val and returning the pointer that was there
    /// before. If _New_val points at *_Val itself, nothing changes and the current pointer is
    /// returned.
    /// </summary>
    internal static unsafe viz.AnimationWireAction* rvn(viz.AnimationWireAction** _Val, void** _New_val) {
        int _Result = *(int*)_Val;
        *(void**)_Val = *_New_val;
        return (viz.AnimationWireAction*)_Result;
    }
    /// <summary>
    /// Same exchange as rvn for a link action pointer.
    /// </summary>
    internal static unsafe viz.AnimationLinkAction* rvo(viz.AnimationLinkAction** _Val, void** _New_val) {
        int _Result = *(int*)_Val;
        *(void**)_Val = *_New_val;
        return (viz.AnimationLinkAction*)_Result;
    }
    /// <summary>
    /// Same exchange as rvn for a rotation action pointer.
    /// </summary>
    internal static unsafe viz.AnimationRotationAction* rvp(viz.AnimationRotationAction** _Val, void** _New_val) {
        int _Result = *(int*)_Val;
        *(void**)_Val = *_New_val;
        return (viz.AnimationRotationAction*)_Result;
    }
    /// <summary>
    /// Same exchange as rvn for a translation action pointer.
    /// </summary>
    internal static unsafe viz.AnimationTranslationAction* rvq(viz.AnimationTranslationAction** _Val, void** _New_val) {
        int _Result = *(int*)_Val;
        *(void**)_Val = *_New_val;
        return (viz.AnimationTranslationAction*)_Result;
    }
    /// <summary>
    /// Same exchange as rvn for a color-alpha action pointer.
    /// </summary>
    internal static unsafe viz.AnimationColorAlphaAction* rvr(viz.AnimationColorAlphaAction** _Val, void** _New_val) {
        int _Result = *(int*)_Val;
        *(void**)_Val = *_New_val;
        return (viz.AnimationColorAlphaAction*)_Result;
    }
    /// <summary>
    /// Same exchange as rvn for a visibility action pointer.
    /// </summary>
    internal static unsafe viz.AnimationVisibilityAction* rvs(viz.AnimationVisibilityAction** _Val, void** _New_val) {
        int _Result = *(int*)_Val;
        *(void**)_Val = *_New_val;
        return (viz.AnimationVisibilityAction*)_Result;
    }
    /// <summary>
    /// Computes the adjugate of the 4x4 matrix at matrix into the 16 doubles at adjoint. Each entry
    /// is a signed 3x3 cofactor built from shared 2x2 determinants such as b*d - c*j, which is
    /// element 15 times element 10 minus element 14 times element 11. Dividing every entry by the
    /// determinant gives the inverse. All 16 inputs are loaded into locals before any write, so
    /// adjoint may share storage with matrix.
    /// </summary>
    internal static unsafe void rvt(viz.bzm* a, double* adjoint, double* matrix) {
        double d2, i, j, d, e, f, g, h, b, c, k, l, m, n, z4;
        // The locals hold elements by storage index: z=0, k=1, h=2, g=3, z4=4, m=5, f=6, e=7, n=8,
        // l=9, d=10, j=11, i=12, d2=13, c=14 and b=15.
        double z = *(double*)((nint)matrix + 0);
        k = *(double*)((nint)matrix + 8);
        h = *(double*)((nint)matrix + 16);
        g = *(double*)((nint)matrix + 24);
        z4 = *(double*)((nint)matrix + 32);
        m = *(double*)((nint)matrix + 40);
        f = *(double*)((nint)matrix + 48);
        e = *(double*)((nint)matrix + 56);
        n = *(double*)((nint)matrix + 64);
        l = *(double*)((nint)matrix + 72);
        d = *(double*)((nint)matrix + 80);
        j = *(double*)((nint)matrix + 88);
        i = *(double*)((nint)matrix + 96);
        d2 = *(double*)((nint)matrix + 104);
        c = *(double*)((nint)matrix + 112);
        b = *(double*)((nint)matrix + 120);
        *(double*)((nint)adjoint + 0) = (b * d - c * j) * m - (b * f - c * e) * l + (j * f - d * e) * d2;
        *(double*)((nint)adjoint + 8) = -((b * d - c * j) * k - (b * h - c * g) * l + (j * h - d * g) * d2);
        *(double*)((nint)adjoint + 16) = (b * f - c * e) * k - (b * h - c * g) * m + (e * h - f * g) * d2;
        *(double*)((nint)adjoint + 24) = -((j * f - d * e) * k - (j * h - d * g) * m + (e * h - f * g) * l);
        *(double*)((nint)adjoint + 32) = -((b * d - c * j) * z4 - (b * f - c * e) * n + (j * f - d * e) * i);
        *(double*)((nint)adjoint + 40) = (b * d - c * j) * z - (b * h - c * g) * n + (j * h - d * g) * i;
        *(double*)((nint)adjoint + 48) = -((b * f - c * e) * z - (b * h - c * g) * z4 + (e * h - f * g) * i);
        *(double*)((nint)adjoint + 56) = (j * f - d * e) * z - (j * h - d * g) * z4 + (e * h - f * g) * n;
        *(double*)((nint)adjoint + 64) = (b * l - d2 * j) * z4 - (b * m - d2 * e) * n + (j * m - l * e) * i;
        *(double*)((nint)adjoint + 72) = -((b * l - d2 * j) * z - (b * k - d2 * g) * n + (j * k - l * g) * i);
        *(double*)((nint)adjoint + 80) = (b * m - d2 * e) * z - (b * k - d2 * g) * z4 + (e * k - m * g) * i;
        *(double*)((nint)adjoint + 88) = -((j * m - l * e) * z - (j * k - l * g) * z4 + (e * k - m * g) * n);
        *(double*)((nint)adjoint + 96) = -((c * l - d2 * d) * z4 - (c * m - d2 * f) * n + (d * m - l * f) * i);
        *(double*)((nint)adjoint + 104) = (c * l - d2 * d) * z - (c * k - d2 * h) * n + (d * k - l * h) * i;
        *(double*)((nint)adjoint + 112) = -((c * m - d2 * f) * z - (c * k - d2 * h) * z4 + (f * k - m * h) * i);
        *(double*)((nint)adjoint + 120) = (d * m - l * f) * z - (d * k - l * h) * z4 + (f * k - m * h) * n;
    }
    /// <summary>
    /// Passes the 16 elements of a to rwh in storage order, element 0 first, and returns its result
    /// unchanged.
    /// </summary>
    internal static unsafe double rvu(viz.bzm* a) {
        return rwh(
            *(double*)((nint)a + 0), *(double*)((nint)a + 8), *(double*)((nint)a + 16), *(double*)((nint)a + 24),
            *(double*)((nint)a + 32), *(double*)((nint)a + 40), *(double*)((nint)a + 48), *(double*)((nint)a + 56),
            *(double*)((nint)a + 64), *(double*)((nint)a + 72), *(double*)((nint)a + 80), *(double*)((nint)a + 88),
            *(double*)((nint)a + 96), *(double*)((nint)a + 104), *(double*)((nint)a + 112), *(double*)((nint)a + 120));
    }
}
