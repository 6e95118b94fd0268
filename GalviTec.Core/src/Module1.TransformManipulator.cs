/*
 * Unmanaged helpers that read, write and move raw memory for a transform manipulator and its event
 * bookkeeping, with every pointer field held as a 32-bit int. Three parallel families manage one
 * owned pointer each, to a sphere, a spherical cap or a torus primitive, covering store, release,
 * exchange and move. Accessors read flags and values from the manipulator at fixed byte offsets.
 * The rest supports a growable array of 12-byte records, each an event type plus a two-word
 * handle, with grow, emplace, move and teardown steps. It also supports a bucket table over a
 * doubly linked node list keyed by event type, using a 32-bit FNV-1a hash.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {

    /// <summary>
    /// Stores the primitive pointer as a 32-bit value in the first word of self, so self now holds
    /// it; agql later hands it back and zeroes the slot.
    /// </summary>
    internal unsafe static std.gtw* agqh(std.gtw* self, viz.SpherePrimitive* _Ptr) {
        *(int*)(self + 0) = (int)_Ptr;
        return self;
    }

    internal unsafe static std.gtx* agqi(std.gtx* _Arg) {
        return (std.gtx*)_Arg;
    }

    /// <summary>
    /// Copies the word behind pointer into self; the tag and _Val1 arguments are ignored.
    /// </summary>
    internal unsafe static std.adh* agqj(std.adh* self, std._One_then_variadic_args_t tag, std.gtx* _Val1, viz.SpherePrimitive** pointer) {
        *(int*)(self + 0) = *(int*)pointer;
        return self;
    }

    internal unsafe static std.gtx* agqk(std.gty* self) {
        return (std.gtx*)(self + 0);
    }

    /// <summary>
    /// Release: reads the held pointer, clears the slot to 0 so self no longer holds it, and
    /// returns the old value; a second call returns null.
    /// </summary>
    internal unsafe static viz.SpherePrimitive* agql(std.gtw* self) {
        long released = *(int*)(self + 0);
        *(int*)(self + 0) = 0;
        return (viz.SpherePrimitive*)released;
    }

    internal unsafe static std.gtx* agqm(std.gtw* self) {
        return (std.gtx*)(self + 0);
    }

    /// <summary>
    /// Ignores source and returns self unchanged.
    /// </summary>
    internal unsafe static std.adr* agqo(std.adr* self, std.gtx* source) {
        return (std.adr*)self;
    }

    internal unsafe static std.gty* agqp(std.gty* self, std._Zero_then_variadic_args_t tag, viz.SpherePrimitive** pointer) {
        *(int*)(self + 0) = *(int*)pointer;
        return self;
    }

    internal unsafe static viz.SpherePrimitive** agqq(viz.SpherePrimitive** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Exchange: writes the word at _New_val into *_Val and returns what was there before, e.g.
    /// holding A and passing B leaves B stored and returns A.
    /// </summary>
    internal unsafe static viz.SpherePrimitive* agqr(viz.SpherePrimitive** _Val, void** _New_val) {
        long previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (viz.SpherePrimitive*)previous;
    }

    internal unsafe static viz.SpherePrimitive** agqs(viz.SpherePrimitive** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Move from _Right: the pointer is read, _Right is zeroed, then the value goes into self,
    /// leaving exactly one holder; a null source leaves self null.
    /// </summary>
    internal unsafe static std.ack* agqu(std.ack* self, std.gua* _Right) {
        int released = *(int*)_Right;
        *(int*)_Right = 0;
        *(int*)(self + 0) = released;
        return self;
    }

    /// <summary>
    /// Same single-holder pattern for a spherical cap primitive: agqw stores, agra releases, agrg
    /// exchanges and agqu-style moving is done by agrj.
    /// </summary>
    internal unsafe static std.gua* agqw(std.gua* self, viz.SphericalCapPrimitive* _Ptr) {
        *(int*)(self + 0) = (int)_Ptr;
        return self;
    }

    internal unsafe static std.gub* agqx(std.gub* _Arg) {
        return (std.gub*)_Arg;
    }

    internal unsafe static std.adh* agqy(std.adh* self, std._One_then_variadic_args_t tag, std.gub* _Val1, viz.SphericalCapPrimitive** pointer) {
        *(int*)(self + 0) = *(int*)pointer;
        return self;
    }

    internal unsafe static std.gub* agqz(std.guc* self) {
        return (std.gub*)(self + 0);
    }

    internal unsafe static viz.SphericalCapPrimitive* agra(std.gua* self) {
        long released = *(int*)(self + 0);
        *(int*)(self + 0) = 0;
        return (viz.SphericalCapPrimitive*)released;
    }

    internal unsafe static std.gub* agrb(std.gua* self) {
        return (std.gub*)(self + 0);
    }

    internal unsafe static std.adr* agrd(std.adr* self, std.gub* source) {
        return (std.adr*)self;
    }

    internal unsafe static std.guc* agre(std.guc* self, std._Zero_then_variadic_args_t tag, viz.SphericalCapPrimitive** pointer) {
        *(int*)(self + 0) = *(int*)pointer;
        return self;
    }

    internal unsafe static viz.SphericalCapPrimitive** agrf(viz.SphericalCapPrimitive** _Arg) {
        return _Arg;
    }

    internal unsafe static viz.SphericalCapPrimitive* agrg(viz.SphericalCapPrimitive** _Val, void** _New_val) {
        long previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (viz.SphericalCapPrimitive*)previous;
    }

    internal unsafe static viz.SphericalCapPrimitive** agrh(viz.SphericalCapPrimitive** _Arg) {
        return _Arg;
    }

    internal unsafe static std.ack* agrj(std.ack* self, std.gue* _Right) {
        int released = *(int*)_Right;
        *(int*)_Right = 0;
        *(int*)(self + 0) = released;
        return self;
    }

    /// <summary>
    /// Same single-holder pattern for a torus primitive: agrl stores, agrp releases and agrv
    /// exchanges.
    /// </summary>
    internal unsafe static std.gue* agrl(std.gue* self, viz.TorusPrimitive* _Ptr) {
        *(int*)(self + 0) = (int)_Ptr;
        return self;
    }

    internal unsafe static std.guf* agrm(std.guf* _Arg) {
        return (std.guf*)_Arg;
    }

    internal unsafe static std.adh* agrn(std.adh* self, std._One_then_variadic_args_t tag, std.guf* _Val1, viz.TorusPrimitive** pointer) {
        *(int*)(self + 0) = *(int*)pointer;
        return self;
    }

    internal unsafe static std.guf* agro(std.gug* self) {
        return (std.guf*)(self + 0);
    }

    internal unsafe static viz.TorusPrimitive* agrp(std.gue* self) {
        long released = *(int*)(self + 0);
        *(int*)(self + 0) = 0;
        return (viz.TorusPrimitive*)released;
    }

    internal unsafe static std.guf* agrq(std.gue* self) {
        return (std.guf*)(self + 0);
    }

    internal unsafe static std.adr* agrs(std.adr* self, std.guf* source) {
        return (std.adr*)self;
    }

    internal unsafe static std.gug* agrt(std.gug* self, std._Zero_then_variadic_args_t tag, viz.TorusPrimitive** pointer) {
        *(int*)(self + 0) = *(int*)pointer;
        return self;
    }

    internal unsafe static viz.TorusPrimitive** agru(viz.TorusPrimitive** _Arg) {
        return _Arg;
    }

    internal unsafe static viz.TorusPrimitive* agrv(viz.TorusPrimitive** _Val, void** _New_val) {
        long previous = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (viz.TorusPrimitive*)previous;
    }

    internal unsafe static viz.TorusPrimitive** agrw(viz.TorusPrimitive** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Clears all seven bytes of the snap target record one at a time, so every flag starts at
    /// zero; returns self.
    /// </summary>
    internal unsafe static viz.GeometrySnapTargets* agrx(viz.GeometrySnapTargets* self) {
        *(sbyte*)((byte*)self + 0) = 0;
        *(sbyte*)((byte*)self + 1) = 0;
        *(sbyte*)((byte*)self + 2) = 0;
        *(sbyte*)((byte*)self + 3) = 0;
        *(sbyte*)((byte*)self + 4) = 0;
        *(sbyte*)((byte*)self + 5) = 0;
        *(sbyte*)((byte*)self + 6) = 0;
        return self;
    }

    /// <summary>
    /// Stores the flag as one byte at offset 200, 1 for true and 0 for false; agrz reads it back.
    /// Offsets 201, 202 and 203 hold three more such flags, handled by agsa/agsb, agsc/agsd and
    /// agse/agsf.
    /// </summary>
    internal unsafe static void agry(viz.TransformManipulator* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled) {
        *(byte*)((byte*)self + 200) = (isEnabled ? (byte)1 : (byte)0);
    }

    /// <summary>
    /// Any nonzero byte counts as true, not only 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agrz(viz.TransformManipulator* self) {
        return *(byte*)((byte*)self + 200) != 0;
    }

    internal unsafe static void agsa(viz.TransformManipulator* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled) {
        *(byte*)((byte*)self + 201) = (isEnabled ? (byte)1 : (byte)0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agsb(viz.TransformManipulator* self) {
        return *(byte*)((byte*)self + 201) != 0;
    }

    internal unsafe static void agsc(viz.TransformManipulator* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled) {
        *(byte*)((byte*)self + 202) = (isEnabled ? (byte)1 : (byte)0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agsd(viz.TransformManipulator* self) {
        return *(byte*)((byte*)self + 202) != 0;
    }

    internal unsafe static void agse(viz.TransformManipulator* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled) {
        *(byte*)((byte*)self + 203) = (isEnabled ? (byte)1 : (byte)0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agsf(viz.TransformManipulator* self) {
        return *(byte*)((byte*)self + 203) != 0;
    }

    /// <summary>
    /// Returns the address of an embedded field at offset 208, not a copy, so writes through it
    /// change the manipulator itself.
    /// </summary>
    internal unsafe static viz.qz* agsg(viz.TransformManipulator* self) {
        return (viz.qz*)((byte*)self + 208);
    }

    /// <summary>
    /// Reads the int at offset 312 and casts it straight to the enum, so any stored value passes
    /// through as is.
    /// </summary>
    internal unsafe static viz.TransformTarget agsh(viz.TransformManipulator* self) {
        return (viz.TransformTarget)(*(int*)((byte*)self + 312));
    }

    internal unsafe static viz.TransformStep agsi(viz.TransformManipulator* self) {
        return (viz.TransformStep)(*(int*)((byte*)self + 552));
    }

    /// <summary>
    /// The four double getters read offsets 568, 576, 592 and 600; offset 584 is not read by any of
    /// them.
    /// </summary>
    internal unsafe static double agsj(viz.TransformManipulator* self) {
        return *(double*)((byte*)self + 568);
    }

    internal unsafe static double agsk(viz.TransformManipulator* self) {
        return *(double*)((byte*)self + 576);
    }

    internal unsafe static double agsl(viz.TransformManipulator* self) {
        return *(double*)((byte*)self + 592);
    }

    internal unsafe static double agsm(viz.TransformManipulator* self) {
        return *(double*)((byte*)self + 600);
    }

    /// <summary>
    /// Returns the addresses of two embedded records at offsets 736 and 864, which are 128 bytes
    /// apart.
    /// </summary>
    internal unsafe static viz.bzm* agsn(viz.TransformManipulator* self) {
        return (viz.bzm*)((byte*)self + 736);
    }

    internal unsafe static viz.bzm* agso(viz.TransformManipulator* self) {
        return (viz.bzm*)((byte*)self + 864);
    }

    /// <summary>
    /// The view pointer sits as a 32-bit word at offset 168 of the view manager and is widened back
    /// to a pointer here.
    /// </summary>
    internal unsafe static viz.View* agsp(viz.ViewManager* self) {
        return (viz.View*)(*(int*)((byte*)self + 168));
    }

    /// <summary>
    /// Zeroes three words that agud treats as the first, last and end-of-storage pointers of the
    /// handle array, leaving an empty array with no buffer.
    /// </summary>
    internal unsafe static viz.TransformManipulatorEventDispatcherHandles* agsq(viz.TransformManipulatorEventDispatcherHandles* self) {
        *(int*)((byte*)self + 0) = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal unsafe static void agsr(std.guk* self) {
        ague((std.gur*)self);
    }

    internal unsafe static viz.TransformManipulatorEventType* agst(std.gum* _Pr) {
        return (viz.TransformManipulatorEventType*)_Pr;
    }

    /// <summary>
    /// agud first releases the array contents. The 12-byte object itself is freed only when bit 0
    /// of flags is set, and self is returned in both cases.
    /// </summary>
    internal unsafe static void* agsv(viz.TransformManipulatorEventDispatcherHandles* self, uint flags) {
        agud((std.gun*)self);
        if ((flags & 1u) != 0) {
            delete(self, 12u);
        }
        return self;
    }

    /// <summary>
    /// Move-constructs a two-word handle: copies both words from source, then zeroes source so only
    /// self holds them.
    /// </summary>
    internal unsafe static eventpp.internal_.gul.Handle_* alty(eventpp.internal_.gul.Handle_* self, eventpp.internal_.gul.Handle_* source) {
        *(int*)((byte*)self + 0) = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 0) = *(int*)source;
        *(int*)((byte*)self + 4) = *(int*)((byte*)source + 4);
        *(int*)((byte*)source + 0) = 0;
        *(int*)((byte*)source + 4) = 0;
        return self;
    }

    internal unsafe static void agsw(viz.TransformManipulatorEventDispatcherHandles* self) {
        agud((std.gun*)self);
    }

    /// <summary>
    /// Forwards to agtv, which appends a record to the array.
    /// </summary>
    internal unsafe static std.gum* agsy(std.gun* self, viz.TransformManipulatorEventType* eventType, eventpp.internal_.gul.Handle_* handle) {
        return agtv(self, eventType, handle);
    }

    /// <summary>
    /// Records are 12 bytes, with the event type at byte 0 and the handle at bytes 4 to 11; this
    /// returns the handle part.
    /// </summary>
    internal unsafe static eventpp.internal_.gul.Handle_* agsz(std.gum* _Pr) {
        return (eventpp.internal_.gul.Handle_*)((int*)_Pr + 4 / 4);
    }

    /// <summary>
    /// agta returns the last (one-past-used) pointer from word 1; agtb returns the first pointer
    /// from word 0.
    /// </summary>
    internal unsafe static std.gum* agta(std.gun* self) {
        return (std.gum*)(*(int*)((int*)self + 4 / 4));
    }

    internal unsafe static std.gum* agtb(std.gun* self) {
        return (std.gum*)(*(int*)self);
    }

    internal unsafe static void agtc(std.gun* self) {
        agud(self);
    }

    internal unsafe static std.gun* agtd(std.gun* self) {
        *(int*)((byte*)self + 0) = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal unsafe static void agte(std.gur* self) {
        ague(self);
    }

    /// <summary>
    /// Same move as alty, for a two-word record: both words are copied into self and _Other is
    /// zeroed.
    /// </summary>
    internal unsafe static std.gus* altz(std.gus* self, std.gus* _Other) {
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 0) = *(int*)_Other;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Other + 4);
        *(int*)((byte*)_Other + 0) = 0;
        *(int*)((byte*)_Other + 4) = 0;
        return self;
    }

    /// <summary>
    /// Element addressing with a 24-byte stride; for _Pos 3 the result is 72 bytes past self.
    /// </summary>
    internal unsafe static viz.qz* agtj(std.cxv* self, uint _Pos) {
        return (viz.qz*)((byte*)(int*)self + _Pos * 24);
    }

    /// <summary>
    /// Ignores self and writes the constant 4 into result.
    /// </summary>
    internal unsafe static viz.guu* agtk(viz.guu* self, viz.guu* result) {
        *(int*)result = 4;
        return result;
    }

    /// <summary>
    /// agtm is true when the two stored ints differ; agtn reinterprets the stored int as an event
    /// type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agtm(viz.guu* self, viz.guu* other) {
        return *(int*)self != *(int*)other;
    }

    internal unsafe static viz.TransformManipulatorEventType agtn(viz.guu* self) {
        return (viz.TransformManipulatorEventType)(*(int*)self);
    }

    internal unsafe static viz.guu* agtp(viz.guu* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Subtracts three doubles component by component at offsets 0, 8 and 16, e.g. (5,2,1) minus
    /// (1,1,1) gives (4,1,0). self may alias either input, because each component is read before it
    /// is written.
    /// </summary>
    internal unsafe static viz.qz* lqv(viz.qz* self, viz.qz* vector1, viz.qz* vector2) {
        *(double*)self = *(double*)vector1 - *(double*)vector2;
        *(double*)((byte*)self + 8) = *(double*)((byte*)vector1 + 8) - *(double*)((byte*)vector2 + 8);
        *(double*)((byte*)self + 16) = *(double*)((byte*)vector1 + 16) - *(double*)((byte*)vector2 + 16);
        return self;
    }

    internal unsafe static std.guv* agtq(std.guv* self) {
        *(int*)((byte*)self + 0) = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    internal unsafe static viz.TransformManipulatorEventType* agtt(viz.TransformManipulatorEventType* _Arg) {
        return _Arg;
    }

    internal unsafe static eventpp.internal_.gul.Handle_* agtu(eventpp.internal_.gul.Handle_* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Emplace at the end, where word 1 is last and word 2 is end of storage. If they differ there
    /// is room, so agvr builds the record in place at last and last moves forward 12 bytes.
    /// Otherwise aguo receives the position and arguments and handles the full-buffer case. Either
    /// way the new record is returned.
    /// </summary>
    internal unsafe static std.gum* agtv(std.gun* self, viz.TransformManipulatorEventType* eventType, eventpp.internal_.gul.Handle_* handle) {
        if ((*(int*)((int*)self + 4 / 4))!=(*(int*)((int*)self + 8 / 4))) {
            agvr((std.gum*)(*(int*)((int*)self + 4 / 4)), eventType, handle);
            std.gum* result = (std.gum*)(*(int*)((int*)self + 4 / 4));
            *(int*)((int*)self + 4 / 4) += 12;
            return result;
        }
        std.gum* last = (std.gum*)(*(int*)((int*)self + 4 / 4));
        return aguo(self, last, eventType, handle);
    }

    internal unsafe static std.gum* agtw(std.gum* _Ptr) {
        return _Ptr;
    }

    internal unsafe static std.guw* agtx(std.guw* self, std._Zero_then_variadic_args_t tag) {
        *(int*)((byte*)self + 0) = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal unsafe static std.gus* agtz(std.gus* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Moves a two-word value from _Right into self, then zeroes both words of _Right.
    /// </summary>
    internal unsafe static void agua(std.guv* self, std.guv* _Right) {
        *(int*)((byte*)self + 0) = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 0) = 0;
        *(int*)((byte*)_Right + 4) = 0;
    }

    internal unsafe static std.gux* aguc(std.gun* self) {
        return (std.gux*)self;
    }

    /// <summary>
    /// Runs only when a buffer exists. Each used record from first to last is destroyed through
    /// agxr, then the whole capacity is freed. The byte count is (end - first) rounded down to a
    /// multiple of 12, so a 6-record buffer frees 72 bytes. All three words are then zeroed, so a
    /// second call does nothing.
    /// </summary>
    internal unsafe static void agud(std.gun* self) {
        if ((*(int*)self)!=0) {
            std.gum* end = (std.gum*)(*(int*)((int*)self + 4 / 4));
            for (std.gum* item = (std.gum*)(*(int*)self); item!=end; item = (std.gum*)((byte*)item + 12)) {
                agxr(item);
            }
            kzo((void*)(*(int*)self), (uint)((*(int*)((int*)self + 8 / 4) - *(int*)self) / 12 * 12));
            *(int*)self = 0;
            *(int*)((int*)self + 4 / 4) = 0;
            *(int*)((int*)self + 8 / 4) = 0;
        }
    }

    /// <summary>
    /// Sets the pointer at offset 36 to 0, which agvh then reports as empty.
    /// </summary>
    internal unsafe static std.gur* aguf(std.gur* self) {
        *(int*)((byte*)(std.gur*)self + 36) = 0;
        return self;
    }

    internal unsafe static eventpp.gva* aguk(eventpp.internal_.gut* self, viz.TransformManipulatorEventType* eventType) {
        return agut(self, eventType);
    }

    internal unsafe static viz.guu* agtp(viz.guu* self, viz.TransformManipulatorEventType* value) {
        *(int*)self = *(int*)value;
        return self;
    }

    /// <summary>
    /// Same in-place append as the first branch of agtv, but with no capacity test, so callers must
    /// know last is still below end of storage.
    /// </summary>
    internal unsafe static std.gum* agun(std.gun* self, viz.TransformManipulatorEventType* eventType, eventpp.internal_.gul.Handle_* handle) {
        agvr((std.gum*)(*(int*)((int*)self + 4 / 4)), eventType, handle);
        std.gum* result = (std.gum*)(*(int*)((int*)self + 4 / 4));
        *(int*)((int*)self + 4 / 4) += 12;
        return result;
    }

    /// <summary>
    /// Destroys each 12-byte record in [_First, _Last); an empty range does nothing, and the
    /// allocator argument is unused.
    /// </summary>
    internal unsafe static void agup(std.gum* _First, std.gum* _Last, std.gux* _Al) {
        if (_First!=_Last) {
            do {
                agxr(_First);
                _First = (std.gum*)((byte*)_First + 12);
            } while (_First!=_Last);
        }
    }

    internal unsafe static eventpp.internal_.gul.Node* aguq(std.gvc* self) {
        return (eventpp.internal_.gul.Node*)(*(int*)self);
    }

    /// <summary>
    /// Frees 8 bytes only when _Dealloc is true; otherwise nothing happens.
    /// </summary>
    internal unsafe static void aguu(std.gvb* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc) {
        if (_Dealloc) {
            delete(self, (uint)8);
        }
    }

    /// <summary>
    /// Returns the address 4 bytes into self.
    /// </summary>
    internal unsafe static void* aguv(std.gvb* self) {
        return (byte*)self + 4;
    }

    internal unsafe static std.gux* agva(std.guw* self) {
        return (std.gux*)self;
    }

    internal unsafe static std.gvg* agvb(std.gvg* self) {
        *(int*)((byte*)self + 0) = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Frees _Count records of 12 bytes each through kzo.
    /// </summary>
    internal unsafe static void agvc(std.gux* self, std.gum* _Ptr, uint _Count) {
        kzo(_Ptr, _Count * 12);
    }

    internal unsafe static std.gux* agvd(std.gux* self) {
        return (std.gux*)self;
    }

    /// <summary>
    /// The word at offset 36 is a pointer that agvf reads back, agvg compares with self's own
    /// address, and agvh tests for zero.
    /// </summary>
    internal unsafe static void agve(std.gur* self, std.gvf* _Ptr) {
        *(int*)((byte*)(std.gur*)self + 36) = (int)_Ptr;
    }

    internal unsafe static std.gvf* agvf(std.gur* self) {
        return (std.gvf*)(*(int*)((byte*)(std.gur*)self + 36));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agvg(std.gur* self) {
        return *(int*)((byte*)(std.gur*)self + 36) == (int)(void*)(std.gur*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agvh(std.gur* self) {
        return *(int*)((byte*)(std.gur*)self + 36) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agvj(std.gvc* self) {
        return *(int*)self != 0;
    }

    internal unsafe static void agvl(std.gvc* self) {
        agxi((std.guv*)self);
    }

    internal unsafe static std.gvf* agvo(std.gvf* self) {
        return (std.gvf*)self;
    }

    internal unsafe static std.gvc* agvp(std.gvc* self) {
        *(int*)((byte*)self + 0) = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Constructs a record at _Obj by copying the event type, moving the handle's two words in and
    /// zeroing the handle, so the caller's handle is empty afterwards. agxm and agxo follow the
    /// same steps.
    /// </summary>
    internal unsafe static void agvr(std.gum* _Obj, viz.TransformManipulatorEventType* eventType, eventpp.internal_.gul.Handle_* handle) {
        *(int*)_Obj = *(int*)eventType;
        std.gum* target = (std.gum*)((byte*)_Obj + 4);
        *(int*)target = 0;
        *(int*)((byte*)target + 4) = 0;
        *(int*)target = *(int*)handle;
        *(int*)((byte*)target + 4) = *(int*)((byte*)handle + 4);
        *(int*)handle = 0;
        *(int*)((byte*)handle + 4) = 0;
    }

    /// <summary>
    /// Delegates allocation of *_Count records to agyw.
    /// </summary>
    internal unsafe static std.gum* agvs(std.gux* _Al, uint* _Count) {
        return agyw(_Al, *_Count);
    }

    internal unsafe static std.gum* agvt(std.gum* _Ptr) {
        return _Ptr;
    }

    internal unsafe static void agvu(std.gux* allocator, std.gum* _Ptr, viz.TransformManipulatorEventType* eventType, eventpp.internal_.gul.Handle_* handle) {
        agxo(_Ptr, eventType, handle);
    }

    internal unsafe static std.gum* agvv(std.gum** _It) {
        return (std.gum*)(*(int*)_It);
    }

    internal unsafe static void agvx(std.gux* allocator, std.gum* _Ptr) {
        agxr(_Ptr);
    }

    /// <summary>
    /// 32-bit FNV-1a over the four bytes of the event type. It starts from the offset basis, and
    /// for each byte XORs it in, then multiplies by the FNV prime, wrapping modulo 2^32; self is
    /// unused.
    /// </summary>
    internal unsafe static uint agvy(std.gvi* self, viz.TransformManipulatorEventType* _Keyval) {
        return (((((((*(byte*)_Keyval ^ 2166136261u) * 16777619u) ^ *((byte*)_Keyval + 1)) * 16777619u) ^ *((byte*)_Keyval + 2)) * 16777619u) ^ *((byte*)_Keyval + 3)) * 16777619u;
    }

    internal unsafe static viz.TransformManipulatorEventType* agwa(viz.TransformManipulatorEventType* _Arg) {
        return _Arg;
    }

    internal unsafe static std.gvk* agwb(std.gvk* self, viz.TransformManipulatorEventType* eventType) {
        *(int*)self = (int)eventType;
        return self;
    }

    internal unsafe static viz.TransformManipulatorEventType* agwd(std.gvo* _Val) {
        return (viz.TransformManipulatorEventType*)_Val;
    }

    /// <summary>
    /// Builds a pair from the node pointer at *_Val1 and a bool byte at offset 4; agwf is
    /// identical.
    /// </summary>
    internal unsafe static std.gve* agwe(std.gve* self, std.gvp** _Val1, bool* _Val2) {
        *(int*)self = *(int*)_Val1;
        *(byte*)((byte*)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal unsafe static std.gve* agwf(std.gve* self, std.gvp** _Val1, bool* _Val2) {
        *(int*)self = *(int*)_Val1;
        *(byte*)((byte*)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal unsafe static viz.TransformManipulatorEventArgs* agwh(viz.TransformManipulatorEventArgs* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copies both words of _Other into self only when its control-block word is nonzero and akqt
    /// returns true for it. Otherwise self is left untouched and false is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agwm(std.guv* self, std.gus* _Other) {
        if ((*(int*)((int*)_Other + 4 / 4))!=0 && akqt((std._Ref_count_base*)(*(int*)((int*)_Other + 4 / 4)))) {
            *(int*)(self + 0) = *(int*)_Other;
            *(int*)((int*)self + 4 / 4) = *(int*)((int*)_Other + 4 / 4);
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agwn(std.gvc* _Left, std.gvc* _Right) {
        return *(int*)_Left == *(int*)_Right;
    }

    /// <summary>
    /// Releases the node pointer held at word 1, zeroing it so the holder no longer owns it.
    /// </summary>
    internal unsafe static std.gvp* agwp(std.gvq* self) {
        long released = *(int*)((int*)self + 4 / 4);
        *(int*)((int*)self + 4 / 4) = 0;
        return (std.gvp*)released;
    }

    /// <summary>
    /// Cleanup for an interrupted reallocation, run only when a new buffer was obtained (byte 4
    /// nonzero). The records already built between the pointers at bytes 12 and 16 are destroyed,
    /// then the buffer of (word at byte 8) records is freed.
    /// </summary>
    internal unsafe static void agwr(std.gun._Reallocation_guard2* self) {
        if (*(int*)((byte*)self + 4) != 0) {
            std.gum* end = (std.gum*)(*(int*)((byte*)self + 16));
            for (std.gum* item = (std.gum*)(*(int*)((byte*)self + 12)); item!=end; item = (std.gum*)((byte*)item + 12)) {
                agxr(item);
            }
            kzo((void*)(*(int*)((byte*)self + 4)), (uint)(*(int*)((byte*)self + 8) * 12));
        }
    }

    internal unsafe static void agws(std.gun* self, std.gum* first, std.gum* last) {
    }

    /// <summary>
    /// Swaps in a new buffer: the old one, if any, has its records destroyed and its storage freed,
    /// then first, last and end are set from _Newvec. For example, _Newsize 3 and _Newcapacity 6
    /// put last 36 bytes and end 72 bytes past _Newvec.
    /// </summary>
    internal unsafe static void agwu(std.gun* self, std.gum* _Newvec, uint _Newsize, uint _Newcapacity) {
        if ((*(int*)self)!=0) {
            std.gum* end = (std.gum*)(*(int*)((int*)self + 4 / 4));
            for (std.gum* item = (std.gum*)(*(int*)self); item!=end; item = (std.gum*)((byte*)item + 12)) {
                agxr(item);
            }
            kzo((void*)(*(int*)self), (uint)((*(int*)((int*)self + 8 / 4) - *(int*)self) / 12 * 12));
        }
        *(int*)self = (int)_Newvec;
        *(int*)((int*)self + 4 / 4) = (int)((byte*)_Newvec + 12 * _Newsize);
        *(int*)((int*)self + 8 / 4) = (int)((byte*)_Newvec + 12 * _Newcapacity);
    }

    /// <summary>
    /// New capacity is 1.5 times the current one, or _Newsize if that is larger. Capacity 4 with
    /// _Newsize 5 gives 6, while capacity 4 with _Newsize 9 gives 9.
    /// </summary>
    internal unsafe static uint agwv(std.gun* self, uint _Newsize) {
        uint capacity = (uint)((*(int*)((int*)self + 8 / 4) - *(int*)self) / 12);
        // Tested as capacity > max - capacity/2 so the sum is never formed and cannot wrap; past
        // that point the maximum is returned instead.
        if (capacity>357913941u - (capacity >> 1)) {
            // 357913941 is the largest count of 12-byte records whose byte size fits in 32 bits:
            // times 12 it is 4294967292.
            return 357913941u;
        }
        uint grown = (capacity >> 1) + capacity;
        uint result;
        if (grown>=_Newsize) {
            result = grown;
        } else {
            result = _Newsize;
        }
        return result;
    }

    /// <summary>
    /// Capacity in records, computed from the end-of-storage and first words.
    /// </summary>
    internal unsafe static uint agww(std.gun* self) {
        return (uint)((*(int*)((int*)self + 8 / 4) - *(int*)self) / 12);
    }

    internal unsafe static uint agwx(std.gun* self) {
        return 357913941;
    }

    internal unsafe static std.gux* alua(std.gun* self) {
        return (std.gux*)self;
    }

    internal unsafe static std.gux* alub(std.guw* self) {
        return (std.gux*)self;
    }

    internal unsafe static uint agwy(std.gux* allocator) {
        return 357913941;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agwz(std.gvr* self, std.gvr* _Right) {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Returns the address 8 bytes into the node whose pointer self holds, past the node's next and
    /// prev words.
    /// </summary>
    internal unsafe static std.gvo* agxa(std.gvs* self) {
        return (std.gvo*)(*(int*)self + 8);
    }

    internal unsafe static std.gvm* agxb(std.gvt* self) {
        return (std.gvm*)self;
    }

    /// <summary>
    /// Asks for room for one more element: passes size + 1 (word 2) to agze and hands its result to
    /// agzd.
    /// </summary>
    internal unsafe static void agxc(std.gvd* self) {
        uint required = (uint)(*(int*)((int*)self + 8 / 4) + 1);
        agzd(self, agze(self, required));
    }

    /// <summary>
    /// True when one more element would push the load above the limit. The float at offset 0 is
    /// compared with (size + 1) divided by the bucket count at offset 28. With limit 1.0, size 8
    /// and 8 buckets, 9/8 = 1.125, so it returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agxd(std.gvd* self) {
        return *(float*)self < (double)(float)(uint)(*(int*)((int*)self + 8 / 4) + 1) / (double)(float)(uint)(*(int*)((int*)self + 28 / 4));
    }

    /// <summary>
    /// Links _Newnode into the doubly linked list just before _Insert_before (node word 0 is next,
    /// word 4 is prev) and counts it in the size at offset 8. It then updates the bucket for
    /// _Hashval.
    /// </summary>
    internal unsafe static std.gvp* agxf(std.gvd* self, uint _Hashval, std.gvp* _Insert_before, std.gvp* _Newnode) {
        std.gvp* previous = (std.gvp*)(*(int*)((byte*)_Insert_before + 4));
        *(int*)((byte*)self + 8) += 1;
        *(int*)_Newnode = (int)_Insert_before;
        *(int*)((byte*)_Newnode + 4) = (int)previous;
        *(int*)previous = (int)_Newnode;
        *(int*)((byte*)_Insert_before + 4) = (int)_Newnode;
        std.guj* buckets = (std.guj*)(*(int*)((byte*)self + 12));
        // The bucket index is the hash masked with the word at offset 24. With mask 7 and hash 13
        // the index is 5, which is 40 bytes into the array because each bucket holds two words,
        // first and last.
        uint index = (uint)(*(int*)((byte*)self + 24)) & _Hashval;
        int* bucket = (int*)((byte*)buckets + index * 8);
        // A bucket whose first entry equals the list head at offset 4 is empty, so the new node
        // becomes both its first and last.
        if (bucket[0] == *(int*)((byte*)self + 4)) {
            bucket[0] = (int)_Newnode;
            bucket[1] = (int)_Newnode;
        } else if (bucket[0] == (int)_Insert_before) {
            bucket[0] = (int)_Newnode;
        } else if (bucket[1] == (int)previous) {
            bucket[1] = (int)_Newnode;
        }
        return _Newnode;
    }

    /// <summary>
    /// Writes the list head pointer from word 1 into result.
    /// </summary>
    internal unsafe static std.gvs* agxh(std.gvd* self, std.gvs* result) {
        *(int*)result = *(int*)((int*)self + 4 / 4);
        return result;
    }

    internal unsafe static eventpp.internal_.gul.Node* agxj(std.guv* self) {
        return (eventpp.internal_.gul.Node*)(*(int*)self);
    }

    /// <summary>
    /// Swaps both words, the node pointer and the control block, between self and _Other.
    /// </summary>
    internal unsafe static void agxk(std.gvc* self, std.gvc* _Other) {
        eventpp.internal_.gul.Node* node = (eventpp.internal_.gul.Node*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)node;
        std._Ref_count_base* counter = (std._Ref_count_base*)(*(int*)((int*)self + 4 / 4));
        *(int*)((int*)self + 4 / 4) = *(int*)((int*)_Other + 4 / 4);
        *(int*)((int*)_Other + 4 / 4) = (int)counter;
    }

    /// <summary>
    /// Move-assign of the two-word record: self takes both words and _Right is left zeroed.
    /// </summary>
    internal unsafe static std.gvc* alud(std.gvc* self, std.gvc* _Right) {
        *(int*)((int*)self + 4 / 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((int*)self + 4 / 4) = *(int*)((int*)_Right + 4 / 4);
        *(int*)_Right = 0;
        *(int*)((int*)_Right + 4 / 4) = 0;
        return self;
    }

    internal unsafe static std.gum* agxm(std.gum* self, viz.TransformManipulatorEventType* _Val1, eventpp.internal_.gul.Handle_* _Val2) {
        *(int*)self = *(int*)_Val1;
        std.gum* target = (std.gum*)((byte*)self + 4);
        *(int*)target = 0;
        *(int*)((byte*)target + 4) = 0;
        *(int*)target = *(int*)_Val2;
        *(int*)((byte*)target + 4) = *(int*)((byte*)_Val2 + 4);
        *(int*)_Val2 = 0;
        *(int*)((byte*)_Val2 + 4) = 0;
        return self;
    }

    internal unsafe static std.gum* agxn(std.gum* _Val) {
        return _Val;
    }

    internal unsafe static std.gum* agxo(std.gum* _Location, viz.TransformManipulatorEventType* eventType, eventpp.internal_.gul.Handle_* handle) {
        *(int*)_Location = *(int*)eventType;
        std.gum* target = (std.gum*)((byte*)_Location + 4);
        *(int*)target = 0;
        *(int*)((byte*)target + 4) = 0;
        *(int*)target = *(int*)handle;
        *(int*)((byte*)target + 4) = *(int*)((byte*)handle + 4);
        *(int*)handle = 0;
        *(int*)((byte*)handle + 4) = 0;
        return _Location;
    }

    internal unsafe static std.gum* agxp(std.gum* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Appends by moving source to self's last position and advancing last by 12 bytes, zeroing
    /// source's handle. Callers must ensure there is room, as no capacity test is made here.
    /// </summary>
    internal unsafe static void agxq(std.gvu* self, std.gum* source) {
        std.gum* last = (std.gum*)(*(int*)((int*)self + 4 / 4));
        *(int*)last = *(int*)source;
        std.gum* target = (std.gum*)((byte*)last + 4);
        *(int*)target = 0;
        *(int*)((byte*)target + 4) = 0;
        *(int*)target = *(int*)((byte*)source + 4);
        *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4 + 4);
        *(int*)((byte*)source + 4) = 0;
        *(int*)((byte*)source + 4 + 4) = 0;
        *(int*)((int*)self + 4 / 4) += 12;
    }

    /// <summary>
    /// Key comparison that returns true when the two event types differ and false when they are
    /// equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool agxt(std.gvi* self, viz.TransformManipulatorEventType* _Keyval1, viz.TransformManipulatorEventType* _Keyval2) {
        return *(int*)_Keyval1 != *(int*)_Keyval2;
    }

    /// <summary>
    /// Stores the address of the event type, not its value, in self.
    /// </summary>
    internal unsafe static std.gvk* agxu(std.gvk* self, viz.TransformManipulatorEventType* _This_arg) {
        *(int*)self = (int)_This_arg;
        return self;
    }

    internal unsafe static std.gvo* agxv(std.gvo* _Val) {
        return (std.gvo*)_Val;
    }
}
