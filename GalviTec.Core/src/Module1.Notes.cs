/*
 * Exposes native Note, MeasureSettings and NoteCustomStyle objects to managed code by reading and
 * writing fixed byte offsets behind raw pointers, and hands note-move commands to two unmanaged
 * entry points. The offsets assume 4-byte pointers, since pointer fields and uint words are used
 * for the same memory throughout. Small helpers model a two-word style handle (object pointer plus
 * count block), three-word buffers (begin, end, block end) and range adapter objects, and they do
 * move, swap, clear and size by copying and zeroing words directly. None of these helpers checks
 * its pointers or indexes, so callers must pass live objects with the expected layout.
 */
using viz;

unsafe partial class Module1
{
    /// <summary>
    /// Declared extern with no managed body. It takes caller-provided storage for the command, plus
    /// manager, note and delta pointers, and returns a command pointer. xiu and xjt reach it after
    /// dereferencing their double-pointer arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern MoveNoteTargetPointCommand* akiq(MoveNoteTargetPointCommand* command, NoteManager* manager, Note* note, qn* delta);

    /// <summary>
    /// Same shape as akiq, for the whole-note move command; xir and xjr reach it the same way.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern MoveNoteCommand* akir(MoveNoteCommand* command, NoteManager* manager, Note* note, qn* delta);

    /// <summary>
    /// MeasureSettings fields handled here start at byte 132. Getters read raw memory and cast it,
    /// and setters write through a pointer typed as the field. This getter reads only the single
    /// byte at 132 and widens it to the enum.
    /// </summary>
    internal static unsafe GalviTec.Markup.MeasureAuxiliaryLineType xeh(MeasureSettings* settings)
    {
        return (GalviTec.Markup.MeasureAuxiliaryLineType)(*((byte*)settings + 132));
    }
    internal static unsafe void xei(MeasureSettings* settings, GalviTec.Markup.MeasureAuxiliaryLineType value)
    {
         *((GalviTec.Markup.MeasureAuxiliaryLineType*)((byte*)settings + 132)) = value;
    }
    /// <summary>
    /// Four floats follow at 152, 156, 160 and 164, each 4 bytes apart; this getter and setter pair
    /// covers the first of them.
    /// </summary>
    internal static unsafe float xel(MeasureSettings* settings)
    {
        return *((float*)((byte*)settings + 152));
    }
    internal static unsafe void xem(MeasureSettings* settings, float value)
    {
         *((float*)((byte*)settings + 152)) = value;
    }
    internal static unsafe float xen(MeasureSettings* settings)
    {
        return *((float*)((byte*)settings + 156));
    }
    internal static unsafe void xeo(MeasureSettings* settings, float value)
    {
         *((float*)((byte*)settings + 156)) = value;
    }
    internal static unsafe float xep(MeasureSettings* settings)
    {
        return *((float*)((byte*)settings + 160));
    }
    internal static unsafe void xeq(MeasureSettings* settings, float value)
    {
         *((float*)((byte*)settings + 160)) = value;
    }
    internal static unsafe float xer(MeasureSettings* settings)
    {
        return *((float*)((byte*)settings + 164));
    }
    internal static unsafe void xes(MeasureSettings* settings, float value)
    {
         *((float*)((byte*)settings + 164)) = value;
    }
    /// <summary>
    /// Flags at bytes 168 to 172 take one byte each. The getter treats any non-zero byte as true,
    /// so a raw value of 2 still reads true, while the setter stores a C# bool.
    /// </summary>
    internal static unsafe bool xet(MeasureSettings* settings)
    {
        return *((byte*)settings + 168) != 0;
    }
    internal static unsafe void xeu(MeasureSettings* settings, bool value)
    {
         *((bool*)((byte*)settings + 168)) = value;
    }
    internal static unsafe bool xev(MeasureSettings* settings)
    {
        return *((byte*)settings + 169) != 0;
    }
    internal static unsafe void xew(MeasureSettings* settings, bool value)
    {
         *((bool*)((byte*)settings + 169)) = value;
    }
    internal static unsafe bool xex(MeasureSettings* settings)
    {
        return *((byte*)settings + 170) != 0;
    }
    internal static unsafe void xey(MeasureSettings* settings, bool value)
    {
         *((bool*)((byte*)settings + 170)) = value;
    }
    internal static unsafe bool xez(MeasureSettings* settings)
    {
        return *((byte*)settings + 171) != 0;
    }
    internal static unsafe void xfa(MeasureSettings* settings, bool value)
    {
         *((bool*)((byte*)settings + 171)) = value;
    }
    internal static unsafe bool xfb(MeasureSettings* settings)
    {
        return *((byte*)settings + 172) != 0;
    }
    internal static unsafe void xfc(MeasureSettings* settings, bool value)
    {
         *((bool*)((byte*)settings + 172)) = value;
    }
    /// <summary>
    /// Byte 173 is a plain unsigned byte, read and written without interpretation.
    /// </summary>
    internal static unsafe byte xfd(MeasureSettings* settings)
    {
        return *((byte*)((byte*)settings + 173));
    }
    internal static unsafe void xfe(MeasureSettings* settings, byte value)
    {
         *((byte*)((byte*)settings + 173)) = value;
    }
    /// <summary>
    /// The two unit enums occupy the last bytes, 174 and 175. As with the value at 132, the getter
    /// reads one byte and casts it.
    /// </summary>
    internal static unsafe LengthUnit xff(MeasureSettings* settings)
    {
        return (LengthUnit)(*((byte*)settings + 174));
    }
    internal static unsafe void xfg(MeasureSettings* settings, LengthUnit value)
    {
         *((LengthUnit*)((byte*)settings + 174)) = value;
    }
    internal static unsafe AreaUnit xfh(MeasureSettings* settings)
    {
        return (AreaUnit)(*((byte*)settings + 175));
    }
    internal static unsafe void xfi(MeasureSettings* settings, AreaUnit value)
    {
         *((AreaUnit*)((byte*)settings + 175)) = value;
    }
    /// <summary>
    /// Note layout: the owning manager pointer sits at byte 4, a NoteType word at 8, a uint at 12,
    /// then single-byte flags from 16 to 22. A pointer at byte 4 only fits a 4-byte pointer layout.
    /// </summary>
    internal static unsafe NoteManager* xfj(Note* note)
    {
        return *((NoteManager**)((byte*)note + 4));
    }
    internal static unsafe NoteType xfk(Note* note)
    {
        return (NoteType)(*((uint*)((byte*)note + 8)));
    }
    internal static unsafe uint xfl(Note* note)
    {
        return *((uint*)((byte*)note + 12));
    }
    /// <summary>
    /// Bytes 16 to 21 are only read here; the only Note flags with setters are 17 (xfo) and 22
    /// (xfu).
    /// </summary>
    internal static unsafe bool xfm(Note* note)
    {
        return *((byte*)note + 16) != 0;
    }
    internal static unsafe bool xfn(Note* note)
    {
        return *((byte*)note + 17) != 0;
    }
    /// <summary>
    /// The selection setter is conditional. It writes byte 17 only when the flag at byte 20, the
    /// one xfr returns, is non-zero; otherwise the call does nothing. Example: with byte 20 equal
    /// to 0, xfo(note, true) leaves xfn returning its old value.
    /// </summary>
    internal static unsafe void xfo(Note* note, bool isSelected)
    {
        if(*((byte*)note + 20) != 0)
        {
            *((bool*)((byte*)note + 17)) = isSelected;
        }
    }
    internal static unsafe bool xfp(Note* note)
    {
        return *((byte*)note + 18) != 0;
    }
    internal static unsafe bool xfq(Note* note)
    {
        return *((byte*)note + 19) != 0;
    }
    internal static unsafe bool xfr(Note* note)
    {
        return *((byte*)note + 20) != 0;
    }
    internal static unsafe bool xfs(Note* note)
    {
        return *((byte*)note + 21) != 0;
    }
    internal static unsafe bool xft(Note* note)
    {
        return *((byte*)note + 22) != 0;
    }
    /// <summary>
    /// Unlike the selection setter, this writes byte 22 unconditionally.
    /// </summary>
    internal static unsafe void xfu(Note* note, bool isMovable)
    {
         *((bool*)((byte*)note + 22)) = isMovable;
    }
    /// <summary>
    /// Three std.abl members start at 84, 108 and 132, 24 bytes apart. These return addresses
    /// inside the note, not copies, so writes through the result change the note itself.
    /// </summary>
    internal static unsafe std.abl* xfv(Note* note)
    {
        return (std.abl*)((byte*)note + 84);
    }
    internal static unsafe std.abl* xfx(Note* note)
    {
        return (std.abl*)((byte*)note + 108);
    }
    internal static unsafe std.abl* xfz(Note* note)
    {
        return (std.abl*)((byte*)note + 132);
    }
    /// <summary>
    /// Address of the qn member at 156, again pointing into the note.
    /// </summary>
    internal static unsafe qn* xgb(Note* note)
    {
        return (qn*)((byte*)note + 156);
    }
    /// <summary>
    /// Counts target points from the begin and end pointers at bytes 168 and 172 (uint words 42 and
    /// 43), each element 40 bytes long. Example: begin 0x1000 and end 0x1078 give 120 bytes, and
    /// 120/40 = 3 points. When begin equals end the result is 0.
    /// </summary>
    internal static unsafe uint xgc(Note* note)
    {
        return (*((uint*)note + 43)-*((uint*)note + 42))/40;
    }
    /// <summary>
    /// Indexes from the begin pointer at 168 in 40-byte steps with no bounds check, so index 2
    /// lands at begin + 80. Valid indexes run from 0 to xgc(note) - 1.
    /// </summary>
    internal static unsafe NoteTargetPoint* xgd(Note* note, int index)
    {
        return (NoteTargetPoint*)(*((byte**)((byte*)note + 168)) + index * 40);
    }
    /// <summary>
    /// CameraState is embedded at 24, after the flag bytes that end at 22.
    /// </summary>
    internal static unsafe CameraState* xge(Note* note)
    {
        return (CameraState*)((byte*)note + 24);
    }
    /// <summary>
    /// The two-word style handle at 180 ends where the three-word custom data buffer at 188 begins.
    /// </summary>
    internal static unsafe std.dwd* xgf(Note* note)
    {
        return (std.dwd*)((byte*)note + 180);
    }
    internal static unsafe std.vd* xgg(Note* note)
    {
        return (std.vd*)((byte*)note + 188);
    }
    /// <summary>
    /// Hands the buffer over by move. xhb releases whatever the note's buffer at 188 held, takes
    /// customData's three words and leaves customData zeroed.
    /// </summary>
    internal static unsafe void xgh(Note* note, std.vd* customData)
    {
        xhb((std.vd*)((byte*)note + 188), customData);
    }
    /// <summary>
    /// Empties the custom data buffer without releasing its block. If begin (pointer word 47, byte
    /// 188) differs from end (word 48, byte 192), end is set back to begin. The third word is
    /// untouched, so the block is kept. This is the same logic as xha, addressed from the note.
    /// </summary>
    internal static unsafe void xgi(Note* note)
    {
        if((*((void**)note + 47))!=(*((void**)note + 48))) 
        {
            *((int*)((byte*)note + 188) + 1) = *((int*)((byte*)note + 188));
        };
    }
    /// <summary>
    /// Identity helpers like this one return their argument unchanged.
    /// </summary>
    internal static unsafe std.dwd* xgj(std.dwd* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// These forward to xii, xij, xik and xil after reinterpreting the pointer as the paired type.
    /// </summary>
    internal static unsafe void xgq(std.dwg* self)
    {
        xii((std.dwo*)self);
    }
    internal static unsafe void xgr(std.dwf* self)
    {
        xij((std.dwn*)self);
    }
    internal static unsafe void xgs(std.dwe* self)
    {
        xik((std.dwm*)self);
    }
    /// <summary>
    /// Reads the style pointer from the handle's first word.
    /// </summary>
    internal static unsafe NoteCustomStyle* xgt(std.dwk* self)
    {
        return *((NoteCustomStyle**)self);
    }
    internal static unsafe void xgv(std.dwd* self)
    {
        xil((std.dwk*)self);
    }
    /// <summary>
    /// Zeroes both words, giving a handle with no style and no count block; the second argument is
    /// ignored. The same two-word reset is repeated below for each handle-like type.
    /// </summary>
    internal static unsafe std.dwd* xgw(std.dwd* self, void* unused)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe std.dwk* xgx(std.dwk* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    /// <summary>
    /// Uses the same 40-byte stride as xgd, on a standalone span whose first word is begin. xgz
    /// divides end minus begin by 40 in the same way.
    /// </summary>
    internal static unsafe NoteTargetPoint* xgy(std.dwl* self, uint _Pos)
    {
        return (NoteTargetPoint*)(*((byte**)self) + _Pos * 40);
    }
    internal static unsafe uint xgz(std.dwl* self)
    {
        return (*((uint*)self + 1)-*((uint*)self))/40;
    }
    /// <summary>
    /// Clears by setting end to begin when they differ. The block and the third word stay, so later
    /// growth can reuse the storage.
    /// </summary>
    internal static unsafe void xha(std.vd* self)
    {
        if((*((void**)self))!=(*((void**)self + 1))) 
        {
            *((int*)self + 1) = *((int*)self);
        };
    }
    /// <summary>
    /// Move assignment for the three-word buffer. Self-assignment returns at once, because
    /// releasing first would destroy the source. Otherwise any held block goes to kzo with its full
    /// size, the third word minus the first (begin 0x2000 and block end 0x2030 give 48 bytes). Then
    /// self takes _Right's three words, and _Right is zeroed so only self holds them.
    /// </summary>
    internal static unsafe std.vd* xhb(std.vd* self, std.vd* _Right)
    {
        if(self==_Right) 
        {
            return self;
        };
        if(*((int*)self)!=0) 
        {
            kzo((void*)*((int*)self), (uint)(*((int*)self + 2)- *((int*)self)));
            *((uint*)(self)) = 0;
            *((uint*)self + 1) = 0;
            *((uint*)self + 2) = 0;
        };
        *((uint*)(self)) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)self + 2) = *((uint*)_Right + 2);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
        *((uint*)_Right + 2) = 0;
        return self;
    }
    internal static unsafe std.vd* xhc(std.vd* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Default construction for the two-word types: both words set to zero.
    /// </summary>
    internal static unsafe std.dwe* xhd(std.dwe* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe std.dwm* xhe(std.dwm* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe std.dwf* xhf(std.dwf* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe std.dwn* xhg(std.dwn* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe std.dwg* xhh(std.dwg* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe std.dwo* xhi(std.dwo* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe NoteManager** xhj(NoteManager** _Arg)
    {
        return _Arg;
    }
    internal static unsafe Note** xhk(Note** _Arg)
    {
        return _Arg;
    }
    internal static unsafe MoveNoteCommand* xhm(MoveNoteCommand* _Val)
    {
        return _Val;
    }
    internal static unsafe MoveNoteTargetPointCommand* xhq(MoveNoteTargetPointCommand* _Val)
    {
        return _Val;
    }
    internal static unsafe std.dwd* xht(std.dwd* _Arg)
    {
        return _Arg;
    }
    internal static unsafe ApplyNoteCustomStyleCommand* xhv(ApplyNoteCustomStyleCommand* _Val)
    {
        return _Val;
    }
    internal static unsafe void xhy(std.yn* _Left, std.yn* _Right)
    {
    }
    /// <summary>
    /// Two-word move: copies _Right's pointer and count-block words into self, then zeroes _Right
    /// so only self holds them.
    /// </summary>
    internal static unsafe std.dwg* xhh(std.dwg* self, std.dwg* _Right)
    {
        *((uint*)self + 1) = 0;
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
        return self;
    }
    internal static unsafe std.dwf* xhf(std.dwf* self, std.dwf* _Right)
    {
        *((uint*)self + 1) = 0;
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
        return self;
    }
    internal static unsafe std.dwe* xhd(std.dwe* self, std.dwe* _Right)
    {
        *((uint*)self + 1) = 0;
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
        return self;
    }
    /// <summary>
    /// Swaps two style handles word by word: the style pointers trade places first, then the count
    /// blocks, so each side ends up with the other's full pair. No count is changed, because only
    /// the holders of the pointers change.
    /// </summary>
    internal static unsafe void xim(std.dwd* self, std.dwd* _Other)
    {
        std._Ref_count_base* refCount;
        NoteCustomStyle* style = *((NoteCustomStyle**)self);
        *((uint*)self) = *((uint*)_Other);
        *((NoteCustomStyle**)_Other) = style;
        refCount = *((std._Ref_count_base**)self + 1);
        *((uint*)self + 1) = *((uint*)_Other + 1);
        *((std._Ref_count_base**)_Other + 1) = refCount;
    }
    /// <summary>
    /// The same two-word move as xhh, for the dwd handle.
    /// </summary>
    internal static unsafe std.dwd* alpq(std.dwd* self, std.dwd* _Right)
    {
        *((uint*)self + 1) = 0;
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
        return self;
    }
    /// <summary>
    /// Three-word move without xhb's self check and release step: the words are copied, then _Right
    /// is zeroed.
    /// </summary>
    internal static unsafe void xin(std.aab* self, std.aab* _Right)
    {
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)self + 2) = *((uint*)_Right + 2);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
        *((uint*)_Right + 2) = 0;
    }
    /// <summary>
    /// Unwraps the manager and note double pointers and builds into _Obj through akir, discarding
    /// the returned pointer; xjr below returns it instead.
    /// </summary>
    internal static unsafe void xir(MoveNoteCommand* _Obj, NoteManager** manager, Note** note, qn* delta)
    {
        akir(_Obj, *((NoteManager**)manager), *((Note**)note), delta);
    }
    /// <summary>
    /// Same unwrapping as xir, routed to akiq for the target-point command.
    /// </summary>
    internal static unsafe void xiu(MoveNoteTargetPointCommand* _Obj, NoteManager** manager, Note** note, qn* delta)
    {
        akiq(_Obj, *((NoteManager**)manager), *((Note**)note), delta);
    }
    internal static unsafe std.dwg* xjd(std.dwg* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Two-word move for the range-side types: copy, then zero the source.
    /// </summary>
    internal static unsafe void xje(std.dwo* self, std.dwo* _Right)
    {
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
    }
    internal static unsafe std.dwf* xjf(std.dwf* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void xjg(std.dwn* self, std.dwn* _Right)
    {
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
    }
    internal static unsafe std.dwe* xjh(std.dwe* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void xji(std.dwm* self, std.dwm* _Right)
    {
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
    }
    internal static unsafe void xjj(std.dwk* self, std.dwk* _Right)
    {
        *((uint*)self) = *((uint*)_Right);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((uint*)_Right) = 0;
        *((uint*)_Right + 1) = 0;
    }
    /// <summary>
    /// The same pairwise swap as xim, on the dwk handle type.
    /// </summary>
    internal static unsafe void xjn(std.dwk* self, std.dwk* _Right)
    {
        std._Ref_count_base* refCount;
        NoteCustomStyle* style = *((NoteCustomStyle**)self);
        *((uint*)self) = *((uint*)_Right);
        *((NoteCustomStyle**)_Right) = style;
        refCount = *((std._Ref_count_base**)self + 1);
        *((uint*)self + 1) = *((uint*)_Right + 1);
        *((std._Ref_count_base**)_Right + 1) = refCount;
    }
    /// <summary>
    /// Returns akir's result, so the caller gets the command pointer directly.
    /// </summary>
    internal static unsafe MoveNoteCommand* xjr(MoveNoteCommand* _Location, NoteManager** manager, Note** note, qn* delta)
    {
          return akir(_Location, *manager, *note, delta);
    }
    internal static unsafe MoveNoteTargetPointCommand* xjt(MoveNoteTargetPointCommand* _Location, NoteManager** manager, Note** note, qn* delta)
    {
          return akiq(_Location, *manager, *note, delta);
    }
    /// <summary>
    /// Swaps two raw style pointers through a temporary; no count blocks are involved.
    /// </summary>
    internal static unsafe void xjx(NoteCustomStyle** _Left, NoteCustomStyle** _Right)
    {
        NoteCustomStyle* style = *_Left;
        *((NoteCustomStyle**)_Left) = *((NoteCustomStyle**)_Right);
        *((NoteCustomStyle**)_Right) = style;
    }
    internal static unsafe NoteCustomStyle** xkb(NoteCustomStyle** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Byte length of the buffer, end minus begin, not an element count.
    /// </summary>
    internal static unsafe uint xkf(std.vd* self)
    {
        return *((uint*)self + 1)-*((uint*)self);
    }
    /// <summary>
    /// Placement form: returns _Where unchanged and ignores size and tag, so the object is built in
    /// storage the caller already holds.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where, dl.__clr_placement_new_t tag)
    {
        return _Where;
    }
    /// <summary>
    /// Reports empty when begin equals end; an all-zero buffer therefore counts as empty.
    /// </summary>
    internal static unsafe bool xkg(std.vd* self)
    {
        return *((void**)self)==*((void**)self + 1);
    }
    /// <summary>
    /// NoteCustomStyle layout has 15 members at 0, 8, 28, 36, 56, 76, 84, 92, 112, 132, 140, 148,
    /// 168, 188 and 208. Offsets step by 20 after each std.rv member and by 8 after the others, and
    /// each accessor returns an address inside the style.
    /// </summary>
    internal static unsafe std.dio* xkh(NoteCustomStyle* style)
    {
        return (std.dio*)style;
    }
    internal static unsafe std.rv* xkj(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 8);
    }
    /// <summary>
    /// Color setters pass the std.rv member at the matching offset, viewed as std.sj, to vmd along
    /// with the color. Every color setter below uses this same call at its own offset.
    /// </summary>
    internal static unsafe void xkk(NoteCustomStyle* style, rc* textColor)
    {
        vmd((std.sj*)((byte*)style + 8), textColor);
    }
    internal static unsafe std.ru* xkl(NoteCustomStyle* style)
    {
        return (std.ru*)((byte*)style + 28);
    }
    internal static unsafe std.rv* xkn(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 36);
    }
    internal static unsafe void xko(NoteCustomStyle* style, rc* boxStrokeColor)
    {
        vmd((std.sj*)((byte*)style + 36), boxStrokeColor);
    }
    internal static unsafe std.rv* xkp(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 56);
    }
    internal static unsafe void xkq(NoteCustomStyle* style, rc* boxFillColor)
    {
        vmd((std.sj*)((byte*)style + 56), boxFillColor);
    }
    internal static unsafe std.dip* xkr(NoteCustomStyle* style)
    {
        return (std.dip*)((byte*)style + 76);
    }
    internal static unsafe std.dir* xkt(NoteCustomStyle* style)
    {
        return (std.dir*)((byte*)style + 84);
    }
    internal static unsafe std.rv* xkv(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 92);
    }
    internal static unsafe void xkw(NoteCustomStyle* style, rc* lineStrokeColor)
    {
        vmd((std.sj*)((byte*)style + 92), lineStrokeColor);
    }
    internal static unsafe std.rv* xkx(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 112);
    }
    internal static unsafe void xky(NoteCustomStyle* style, rc* arrowColor)
    {
        vmd((std.sj*)((byte*)style + 112), arrowColor);
    }
    internal static unsafe std.dip* xkz(NoteCustomStyle* style)
    {
        return (std.dip*)((byte*)style + 132);
    }
    internal static unsafe std.dio* xlb(NoteCustomStyle* style)
    {
        return (std.dio*)((byte*)style + 140);
    }
    internal static unsafe std.rv* xld(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 148);
    }
    internal static unsafe void xle(NoteCustomStyle* style, rc* symbolTextColor)
    {
        vmd((std.sj*)((byte*)style + 148), symbolTextColor);
    }
    internal static unsafe std.rv* xlf(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 168);
    }
    internal static unsafe void xlg(NoteCustomStyle* style, rc* symbolStrokeColor)
    {
        vmd((std.sj*)((byte*)style + 168), symbolStrokeColor);
    }
    internal static unsafe std.rv* xlh(NoteCustomStyle* style)
    {
        return (std.rv*)((byte*)style + 188);
    }
    internal static unsafe void xli(NoteCustomStyle* style, rc* symbolFillColor)
    {
        vmd((std.sj*)((byte*)style + 188), symbolFillColor);
    }
    internal static unsafe std.dip* xlj(NoteCustomStyle* style)
    {
        return (std.dip*)((byte*)style + 208);
    }
    /// <summary>
    /// The same first-word read as xgt, for the dwd handle.
    /// </summary>
    internal static unsafe NoteCustomStyle* xlm(std.dwd* self)
    {
        return *((NoteCustomStyle**)self);
    }
    internal static unsafe std.dwd* xgw(std.dwd* self)
    {
        *((uint*)self) = 0;
        *((uint*)self + 1) = 0;
          return self;
    }
    internal static unsafe NoteCustomStyle* xlo(NoteCustomStyle* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Fills a handle with a style pointer and its count block directly, without changing either
    /// count.
    /// </summary>
    internal static unsafe void xlp(std.dwd* self, NoteCustomStyle* _Px, std._Ref_count_base* _Rx)
    {
        *((NoteCustomStyle**)self) = _Px;
        *((std._Ref_count_base**)self + 1) = _Rx;
    }
    internal static unsafe void xlr(std.dxf* self)
    {
    }
    internal static unsafe void xlv(NoteCustomStyle* _Obj)
    {
    }
    /// <summary>
    /// Resets one byte per member: at the member's start plus 16 for 20-byte std.rv members and
    /// plus 4 for the 8-byte ones. For example, rv at 8 gives 24 and dip at 76 gives 80. All 15
    /// members get exactly one such write, and every other byte keeps whatever the storage held.
    /// </summary>
    internal static unsafe NoteCustomStyle* xlw(NoteCustomStyle* style)
    {
        *((sbyte*)style + 4) = 0;
        *((sbyte*)style + 24) = 0;
        *((sbyte*)style + 32) = 0;
        *((sbyte*)style + 52) = 0;
        *((sbyte*)style + 72) = 0;
        *((sbyte*)style + 80) = 0;
        *((sbyte*)style + 88) = 0;
        *((sbyte*)style + 108) = 0;
        *((sbyte*)style + 128) = 0;
        *((sbyte*)style + 136) = 0;
        *((sbyte*)style + 144) = 0;
        *((sbyte*)style + 164) = 0;
        *((sbyte*)style + 184) = 0;
        *((sbyte*)style + 204) = 0;
        *((sbyte*)style + 212) = 0;
          return style;
    }
    internal static unsafe void* @new(uint size, void* _Where, dn.__clr_placement_new_t tag)
    {
        return _Where;
    }
    /// <summary>
    /// These adapter objects keep nothing from their argument: the predicate or function pointer is
    /// accepted and dropped, and self is returned as is.
    /// </summary>
    internal static unsafe std.ranges.dxu* xma(std.ranges.dxu* self, viz.lb.__l2.dxi* _Pred)
    {
        return self;
    }
    internal static unsafe std.dxk* xmc(std.dxk* self, std.dxv* _Val)
    {
        *((void**)self) = *((void**)_Val);
        return self;
    }
    /// <summary>
    /// These three entry points all reach xmg with the same order: result first, then the source,
    /// then the adapter reinterpreted as the predicate pointer. They differ only in which parameter
    /// carries the result.
    /// </summary>
    internal static unsafe std.ranges.dxm* xmh(std.ranges.dxm* self, std.ranges.dxu* _Self, std.dxv* _Arg, std.pe tag)
    {
        xmg(self, _Arg, (viz.lb.__l2.dxi*)_Self);
        return self;
    }
    internal static unsafe std.ranges.dxm* xmi(std.ranges.dxu* self, std.ranges.dxm* result, std.dxv* _Arg)
    {
        xmg(result, _Arg, (viz.lb.__l2.dxi*)self);
        return result;
    }
    internal static unsafe std.ranges.dxm* xmj(std.ranges.dxm* self, std.dxv* __l, std.ranges.dxu* __r)
    {
        xmg(self, __l, (viz.lb.__l2.dxi*)__r);
        return self;
    }
    internal static unsafe std.ranges.dxx* xmk(std.ranges.dxx* self, viz.lb.__l2.dxl* _Fun)
    {
        return self;
    }
    /// <summary>
    /// Builds the iterator by passing the range and the iterator storage to xoz.
    /// </summary>
    internal static unsafe std.ranges.dxm._Iterator* xml(std.ranges.dxm._Iterator* self, std.ranges.dxm* _Val)
    {
        xoz(_Val, self);
        return self;
    }
    internal static unsafe std.dxk* xmn(std.dxk* self)
    {
        *((void**)self) = null;
        return self;
    }
    /// <summary>
    /// Ignores the function object and returns the Note pointer stored in the element's first word.
    /// </summary>
    internal static unsafe Note* xmq(viz.lb.__l2.dxl* function, std.dxw* note)
    {
        return *((Note**)note);
    }
    /// <summary>
    /// Routes the transform stage through xmr in the same way, passing the dxl by value, read from
    /// the start of the adapter.
    /// </summary>
    internal static unsafe std.ranges.dxr* xms(std.ranges.dxr* self, std.ranges.dxx* _Self, std.ranges.dxm* _Arg, std.pe tag)
    {
        xmr(self, _Arg, *((viz.lb.__l2.dxl*)_Self));
        return self;
    }
    internal static unsafe std.ranges.dxr* xmt(std.ranges.dxx* self, std.ranges.dxr* result, std.ranges.dxm* _Arg)
    {
        xmr(result, _Arg, *((viz.lb.__l2.dxl*)self));
        return result;
    }
    /// <summary>
    /// Delegates to xmt with the arguments reordered, so both paths reach xmr with the same values.
    /// </summary>
    internal static unsafe std.ranges.dxr* xmu(std.ranges.dxr* self, std.ranges.dxm* __l, std.ranges.dxx* __r)
    {
        xmt(__r, self, __l);
        return self;
    }
    internal static unsafe viz.lb.__l2.dxi* xmv(viz.lb.__l2.dxi* self, viz.lb.__l2.dxi* other)
    {
        return self;
    }
    /// <summary>
    /// Forwards to xuq on the same storage viewed as std.dyq; xph does the same for a pointer
    /// already of that type.
    /// </summary>
    internal static unsafe void xmw(std.dxy* self)
    {
        xuq((std.dyq*)self);
    }
    internal static unsafe viz.lb.__l2.dxi* xna(viz.lb.__l2.dxi* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ranges.dxu* xnb(std.ranges.dxu* self, viz.lb.__l2.dxi* predicate)
    {
        return self;
    }
    /// <summary>
    /// Stores the address of _Other, not a copy, so this view depends on _Other staying alive.
    /// </summary>
    internal static unsafe std.ranges.dxj* xnc(std.ranges.dxj* self, std.dxv* _Other)
    {
        *((void**)self) = _Other;
        return self;
    }
    internal static unsafe std.dxv* xnd(std.dxv* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Note* xne(std.dxw* self)
    {
        return *((Note**)self);
    }
    internal static unsafe std.ranges.dxu* xnf(std.ranges.dxu* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ranges.dxu* xng(std.ranges.dxu* _Arg)
    {
        return _Arg;
    }
    internal static unsafe viz.lb.__l2.dxi* xnh(std.dya* _Tuple)
    {
        return (viz.lb.__l2.dxi*)_Tuple;
    }
    internal static unsafe viz.lb.__l2.dxl* xni(viz.lb.__l2.dxl* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ranges.dxx* xnj(std.ranges.dxx* self, viz.lb.__l2.dxl* function)
    {
        return self;
    }
    internal static unsafe viz.lb.__l2.dxl* xnk(viz.lb.__l2.dxl* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ranges.dxm* xnl(std.ranges.dxm* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Note* xnm(viz.lb.__l2.dxl* _Obj, std.dxw* _Arg1)
    {
        return *((Note**)_Arg1);
    }
    internal static unsafe std.ranges.dxx* xnn(std.ranges.dxx* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ranges.dxx* xno(std.ranges.dxx* _Arg)
    {
        return _Arg;
    }
    internal static unsafe viz.lb.__l2.dxl* xnp(std.dyb* _Tuple)
    {
        return (viz.lb.__l2.dxl*)_Tuple;
    }
    /// <summary>
    /// These wrappers forward to xud through xuk, each reinterpreting self as its paired type.
    /// </summary>
    internal static unsafe void xoi(std.dyj* self)
    {
        xud((std.dzd*)self);
    }
    internal static unsafe void xoj(std.dyi* self)
    {
        xue((std.dzc*)self);
    }
    internal static unsafe void xok(std.dyh* self)
    {
        xuf((std.dzb*)self);
    }
    internal static unsafe void xol(std.dyg* self)
    {
        xug((std.dza*)self);
    }
    internal static unsafe void xom(std.dyf* self)
    {
        xuh((std.dyz*)self);
    }
    internal static unsafe void xon(std.dye* self)
    {
        xui((std.dyy*)self);
    }
    internal static unsafe void xoo(std.dyd* self)
    {
        xuj((std.dyx*)self);
    }
    internal static unsafe void xop(std.dyc* self)
    {
        xuk((std.dyu*)self);
    }
    /// <summary>
    /// Iterators compare equal when their first words, the current position pointers, match.
    /// </summary>
    internal static unsafe bool mtc(std.ranges.dxr.dxs* _Left, std.ranges.dxr.dxs* _Right)
    {
        return *((void**)_Left)==*((void**)_Right);
    }
    /// <summary>
    /// Advances through xov on the same storage viewed as the inner iterator, then returns self for
    /// chaining.
    /// </summary>
    internal static unsafe std.ranges.dxr.dxs* xoq(std.ranges.dxr.dxs* self)
    {
        xov((std.ranges.dxm._Iterator*)self);
        return self;
    }
    internal static unsafe viz.lb.__l2.dxl* xos(std.ranges.dyk* self)
    {
        return (viz.lb.__l2.dxl*)self;
    }
    /// <summary>
    /// The iterator's first word points at a record whose element starts 8 bytes in; this returns
    /// that element's address.
    /// </summary>
    internal static unsafe std.dxw* xow(std.ranges.dxm._Iterator* self)
    {
        return (std.dxw*)(*((byte**)self) + 8);
    }
    /// <summary>
    /// Flag byte at offset 4 of the dyl object; any non-zero value reads true.
    /// </summary>
    internal static unsafe bool xpa(std.ranges.dyl* self)
    {
        return *((byte*)self + 4) != 0;
    }
    internal static unsafe Note* xpd(std.dym* self)
    {
        return *((Note**)self);
    }
    internal static unsafe std.dxp* xpe(std.dxp* self)
    {
        *((void**)self) = null;
        return self;
    }
    /// <summary>
    /// Copies the single pointer from self into result and returns result.
    /// </summary>
    internal static unsafe std.dxk* xpf(std.dxv* self, std.dxk* result)
    {
        *((void**)result) = *((void**)self);
        return result;
    }
    internal static unsafe void xph(std.dyq* self)
    {
        xuq(self);
    }
    /// <summary>
    /// Element count of a span of 4-byte entries: end (second word) minus begin (first word),
    /// divided by 4. Example: 0x3000 to 0x3010 gives 16/4 = 4 entries.
    /// </summary>
    internal static unsafe uint xpk(std.cpp* self)
    {
        return (*((uint*)self + 1)-*((uint*)self))/4;
    }
    /// <summary>
    /// Returns the pointer held in the second word, at byte offset 4.
    /// </summary>
    internal static unsafe Note** xpl(std.cpp* self)
    {
        return *((Note***)((byte*)self + 4));
    }
}
