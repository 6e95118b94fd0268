/*
 * Helpers that read and write fields of native-layout objects through raw pointers at fixed byte
 * offsets, storing every pointer as a 4-byte word. They manage pointer vectors through begin, end
 * and capacity words at offsets 0, 4 and 8. They also cover single-owner pointers that hand their
 * value over and null the source, two-word shared pointers whose second word points to a reference
 * counter, decal field accessors, and construction of move and rotate commands for decals. Range
 * helpers filter and map collections of decals. Most Forward and Move overloads return their
 * argument, so a chain of them keeps passing the same address, and no helper tests its pointer
 * arguments for null.
 */
namespace viz
{
    internal partial class Module1
    {
        /// <summary>
        /// Reinterprets the object's start as the first float of its data, so element i is read at
        /// byte offset 4*i from the object's address.
        /// </summary>
        internal static unsafe float* DataPointer(std.aes* value)
        {
            return (float*)(value);
        }

        /// <summary>
        /// Upcast by reinterpretation: the base part is assumed to sit at offset 0, so the address
        /// is returned unchanged.
        /// </summary>
        internal static unsafe std.agh* AsBase(std.agg* value)
        {
            return (std.agh*)(value);
        }

        /// <summary>
        /// 1073741823 is 2^30 - 1, the largest count whose byte size for 4-byte elements (count * 4
        /// = 4294967292) still fits in a uint; the allocator argument is not read.
        /// </summary>
        internal static unsafe uint MaxSize(std.agh* allocator)
        {
            return 1073741823u;
        }

        internal static unsafe std.afv* AsBase(std.agt* value)
        {
            return (std.afv*)(value);
        }

        internal static unsafe float* DataPointer(std.aev* value)
        {
            return (float*)(value);
        }

        /// <summary>
        /// Reads the tuple's first word as the address of a vertex pointer.
        /// </summary>
        internal static unsafe viz.ColorMeshVertex** GetFirst(std.afo* _Tuple)
        {
            return *(viz.ColorMeshVertex***)_Tuple;
        }

        internal static unsafe viz.TextureMeshVertex** GetFirst(std.aft* _Tuple)
        {
            return *(viz.TextureMeshVertex***)_Tuple;
        }

        /// <summary>
        /// The Move and Forward overloads below do no copying; each returns the same address it
        /// receives.
        /// </summary>
        internal static unsafe std.acr* Move(std.acr* _Val)
        {
            return _Val;
        }

        internal static unsafe std.acs* Move(std.acs* _Val)
        {
            return _Val;
        }

        internal static unsafe std.afo* Forward(std.afo* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.aft* Forward(std.aft* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Fills the eraser's three words: the list at offset 0, a snapshot of the second word of
        /// _First_ at offset 4, and _First_ itself at offset 8.
        /// </summary>
        internal static unsafe std.adv._Range_eraser* InitRangeEraser(std.adv._Range_eraser* eraser, std.aeg* _List_, std.aet* _First_)
        {
            *(std.aeg**)(eraser) = _List_;
            *(int*)((nint)eraser + 4) = *(int*)((nint)_First_ + 4);
            *(std.aet**)((nint)eraser + 8) = _First_;
            return eraser;
        }

        /// <summary>
        /// Nothing to release for this type, so destruction is a no-op.
        /// </summary>
        internal static unsafe void Destroy(std.afg* value)
        {
        }

        internal static unsafe std.adt._Range_eraser* InitRangeEraser(std.adt._Range_eraser* eraser, std.ael* _List_, std.aew* _First_)
        {
            *(std.ael**)(eraser) = _List_;
            *(int*)((nint)eraser + 4) = *(int*)((nint)_First_ + 4);
            *(std.aew**)((nint)eraser + 8) = _First_;
            return eraser;
        }

        internal static unsafe void Destroy(std.afh* value)
        {
        }

        /// <summary>
        /// FNV-1a step over _Count bytes: each byte is XORed into the running value before the
        /// multiply by 16777619, and the uint product wraps modulo 2^32 in an unchecked context.
        /// With _Val = 0 and one byte of value 1, the result is (1 ^ 0) * 16777619 = 16777619.
        /// </summary>
        internal static unsafe uint Fnv1aAppendBytes(uint _Val, byte* _First, uint _Count)
        {
            uint index = 0u;
            // A zero count skips the loop and returns _Val unchanged, so an empty buffer leaves
            // the hash as it was.
            if (0u < _Count)
            {
                do
                {
                    _Val = (_First[index] ^ _Val) * 16777619u;
                    index = index + 1u;
                } while (index < _Count);
            }
            return _Val;
        }

        /// <summary>
        /// Computes in double and narrows back to float; sqrtf and sqrt below work the same way.
        /// </summary>
        internal static float ceilf(float _X)
        {
            return (float)System.Math.Ceiling((double)_X);
        }

        internal static unsafe std._Nontrivial_dummy_type* Construct(std._Nontrivial_dummy_type* value)
        {
            return value;
        }

        /// <summary>
        /// Assignment leaves target untouched and hands it back, since nothing is copied from
        /// source.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe std.vr* Assign(std.vr* target, std.vr* source)
        {
            return target;
        }

        internal static unsafe std.vr* Construct(std.vr* value, std._Exact_args_t tag)
        {
            return value;
        }

        /// <summary>
        /// Subtracts one before ajxw and adds it back after; for _Value = 0 the subtraction wraps
        /// to 4294967295 before ajxw sees it.
        /// </summary>
        internal static uint RoundUp(uint _Value)
        {
            return ajxw(_Value - 1u) + 1u;
        }

        /// <summary>
        /// Converts an element count to a byte count for 4-byte elements, e.g. 10 becomes 40.
        /// </summary>
        internal static uint GetAllocationSize(uint _Count)
        {
            // The bound matches MaxSize; counts above it call kwe before the shift is reached.
            if (_Count > 1073741823u)
            {
                kwe();
            }
            return _Count << 2;
        }

        internal static unsafe std._Zero_then_variadic_args_t* Forward(std._Zero_then_variadic_args_t* _Arg)
        {
            return _Arg;
        }

        internal static unsafe bool* Forward(bool* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.piecewise_construct_t* Forward(std.piecewise_construct_t* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.vr* Forward(std.vr* _Arg)
        {
            return _Arg;
        }

        internal static float sqrtf(float _X)
        {
            return (float)System.Math.Sqrt((double)_X);
        }

        internal static float sqrt(float _Xx)
        {
            return (float)System.Math.Sqrt((double)_Xx);
        }

        internal static unsafe std.vr* Move(std.vr* value)
        {
            return value;
        }

        internal static uint ToSize(uint _Len)
        {
            return _Len;
        }

        /// <summary>
        /// Defers to roundf, so both names share one rounding rule.
        /// </summary>
        internal static float round(float _Xx)
        {
            return roundf(_Xx);
        }

        /// <summary>
        /// Writes four bytes at offsets 0 to 3 in the order red, green, blue, alpha.
        /// </summary>
        internal static unsafe viz.acb* InitColor(viz.acb* color, byte dr, byte dg, byte db, byte da)
        {
            *(byte*)(color) = dr;
            *(byte*)((nint)color + 1) = dg;
            *(byte*)((nint)color + 2) = db;
            *(byte*)((nint)color + 3) = da;
            return color;
        }

        /// <summary>
        /// Writes three floats at offsets 0, 4 and 8 in the order red, green, blue.
        /// </summary>
        internal static unsafe viz.aar* InitColor(viz.aar* color, float dr, float dg, float db)
        {
            *(float*)(color) = dr;
            *(float*)((nint)color + 4) = dg;
            *(float*)((nint)color + 8) = db;
            return color;
        }

        /// <summary>
        /// The element count is the byte distance from begin (offset 0) to end (offset 4), shifted
        /// right by 2 because each element is a 4-byte pointer; begin 0x1000 and end 0x100C give 12
        /// bytes, so 3.
        /// </summary>
        internal static unsafe uint Size(std.ahp* vector)
        {
            return (uint)(*(int*)((nint)vector + 4) - *(int*)(vector) >> 2);
        }

        /// <summary>
        /// End is the one-past-last element pointer stored at offset 4.
        /// </summary>
        internal static unsafe viz.Node** End(std.ahp* vector)
        {
            return *(viz.Node***)((nint)vector + 4);
        }

        internal static unsafe viz.Node** Begin(std.ahp* vector)
        {
            return *(viz.Node***)(vector);
        }

        internal static unsafe viz.Node** Unfancy(viz.Node** _Ptr)
        {
            return _Ptr;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe std.aic* Assign(std.aic* target, std.aic* source)
        {
            return target;
        }

        /// <summary>
        /// The total sits at offset 0 and the finished amount at offset 8, both 64-bit. A total of
        /// 0 returns 0 before any division can happen.
        /// </summary>
        internal static unsafe int GetProgressPercent(viz.CompareResult* result)
        {
            if (*(long*)(result) == 0L)
            {
                return 0;
            }
            // Multiplies by 100 before dividing so the integer division keeps precision, and the
            // quotient is taken unsigned: 25 of 200 gives 2500 / 200 = 12.
            return (int)((ulong)(*(long*)((nint)result + 8) * (long)(100)) / (ulong)(*(long*)(result)));
        }

        /// <summary>
        /// Calls ajxy only when the handle word at offset 0 is nonzero, so a task without a handle
        /// is left alone.
        /// </summary>
        internal static unsafe void DestroyTask(viz.CompareTask* task)
        {
            int state;
            if (*(int*)(task) == 0)
            {
                state = 0;
            }
            else
            {
                state = 1;
            }
            if ((byte)state != 0)
            {
                ajxy((std.ahm*)task);
            }
        }

        /// <summary>
        /// The first word points to a frame, and the result lives 8 bytes into that frame;
        /// GetPromise uses the same offset.
        /// </summary>
        internal static unsafe viz.CompareResult* GetResult(viz.CompareTask* task)
        {
            return (viz.CompareResult*)(*(byte**)(task) + 8);
        }

        internal static unsafe viz.CompareTask.CompareTaskPromise* GetPromise(std.ahm* handle)
        {
            return (viz.CompareTask.CompareTaskPromise*)(*(byte**)(handle) + 8);
        }

        /// <summary>
        /// True exactly when the word at offset 0 is nonzero; the same test guards DestroyTask.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool HasHandle(std.ahm* handle)
        {
            int state;
            if (*(int*)(handle) == 0)
            {
                state = 0;
            }
            else
            {
                state = 1;
            }
            return (byte)state != 0;
        }

        /// <summary>
        /// An empty vector (begin word 0) is skipped. Otherwise kzo gets begin and the capacity
        /// byte count, measured from begin to the capacity end at offset 8 and rounded down to a
        /// multiple of 4. Afterwards all three words are zeroed, so a repeated call does nothing.
        /// </summary>
        internal static unsafe void Tidy(std.ahp* vector)
        {
            if (*(int*)(vector) != 0)
            {
                kzo(*(void**)(vector), (uint)(*(int*)((nint)vector + 8) - *(int*)(vector) >> 2 << 2));
                *(int*)(vector) = 0;
                *(int*)((nint)vector + 4) = 0;
                *(int*)((nint)vector + 8) = 0;
            }
        }

        /// <summary>
        /// The allocator has no state of its own, so the vector's own address stands in for it.
        /// </summary>
        internal static unsafe std.aic* GetAllocator(std.ahp* vector)
        {
            return (std.aic*)(vector);
        }

        /// <summary>
        /// Performs the same steps as Tidy: the storage is handed to kzo only when begin is set,
        /// and then begin, end and capacity are zeroed.
        /// </summary>
        internal static unsafe void ReleaseStorage(std.ahp* vector)
        {
            if (*(int*)(vector) != 0)
            {
                kzo(*(void**)(vector), (uint)(*(int*)((nint)vector + 8) - *(int*)(vector) >> 2 << 2));
                *(int*)(vector) = 0;
                *(int*)((nint)vector + 4) = 0;
                *(int*)((nint)vector + 8) = 0;
            }
        }

        /// <summary>
        /// Node pointers need no per-element cleanup, so the range is left as is.
        /// </summary>
        internal static unsafe void DestroyRange(viz.Node** _First, viz.Node** _Last, std.aic* _Al)
        {
        }

        internal static unsafe std.aic* GetAllocator(std.aid* value)
        {
            return (std.aic*)(value);
        }

        /// <summary>
        /// Passes the storage together with its byte size, _Count * 4, to kzo.
        /// </summary>
        internal static unsafe void Deallocate(std.aic* allocator, viz.Node** _Ptr, uint _Count)
        {
            kzo((void*)_Ptr, _Count << 2);
        }

        /// <summary>
        /// Ownership transfer: the pointer is read out before the source is nulled, then stored in
        /// target, so exactly one owner holds it afterwards.
        /// </summary>
        internal static unsafe std.ack* InitFrom(std.ack* target, std.aiy* _Right)
        {
            viz.ConePrimitive* pointer = *(viz.ConePrimitive**)(_Right);
            *(int*)(_Right) = 0;
            *(viz.ConePrimitive**)(target) = pointer;
            return target;
        }

        internal static unsafe viz.abe* Forward(viz.abe* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Takes ownership of _Ptr by storing it as the owner's only word.
        /// </summary>
        internal static unsafe std.aiy* InitPointer(std.aiy* owner, viz.ConePrimitive* _Ptr)
        {
            *(viz.ConePrimitive**)(owner) = _Ptr;
            return owner;
        }

        internal static unsafe std.aiz* Forward(std.aiz* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Only the pointer word is written, copied from *pointer; the deleter contributes no bytes
        /// to the pair.
        /// </summary>
        internal static unsafe std.adh* InitPair(std.adh* pair, std._One_then_variadic_args_t tag, std.aiz* _Val1, viz.ConePrimitive** pointer)
        {
            *(int*)(pair) = *(int*)(pointer);
            return pair;
        }

        /// <summary>
        /// The deleter shares the pair's address because it occupies no storage of its own.
        /// </summary>
        internal static unsafe std.aiz* GetDeleter(std.aja* pair)
        {
            return (std.aiz*)(pair);
        }

        /// <summary>
        /// Gives up ownership: the current pointer is returned and the owner is nulled, so the
        /// owner no longer refers to the object.
        /// </summary>
        internal static unsafe viz.ConePrimitive* Release(std.aiy* owner)
        {
            viz.ConePrimitive* pointer = *(viz.ConePrimitive**)(owner);
            *(int*)(owner) = 0;
            return pointer;
        }

        internal static unsafe std.aiz* GetDeleter(std.aiy* owner)
        {
            return (std.aiz*)(owner);
        }

        /// <summary>
        /// The deleter has no state, so nothing is copied from source.
        /// </summary>
        internal static unsafe std.adr* InitDeleter(std.adr* deleter, std.aiz* source)
        {
            return deleter;
        }

        internal static unsafe std.aja* InitPair(std.aja* pair, std._Zero_then_variadic_args_t tag, viz.ConePrimitive** pointer)
        {
            *(int*)(pair) = *(int*)(pointer);
            return pair;
        }

        internal static unsafe viz.ConePrimitive** Forward(viz.ConePrimitive** _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Returns the old pointer and stores the new one in its place; the read must come first or
        /// the old value would be lost.
        /// </summary>
        internal static unsafe viz.ConePrimitive* Exchange(viz.ConePrimitive** _Val, void** _New_val)
        {
            viz.ConePrimitive* old = *_Val;
            *(int*)(_Val) = *(int*)(_New_val);
            return old;
        }

        internal static unsafe viz.ConePrimitive** Move(viz.ConePrimitive** _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Same handover as the cone overload: read the pointer, null the source, store it in
        /// target.
        /// </summary>
        internal static unsafe std.ack* InitFrom(std.ack* target, std.ajc* _Right)
        {
            viz.CylinderPrimitive* pointer = *(viz.CylinderPrimitive**)(_Right);
            *(int*)(_Right) = 0;
            *(viz.CylinderPrimitive**)(target) = pointer;
            return target;
        }

        internal static unsafe std.ajc* InitPointer(std.ajc* owner, viz.CylinderPrimitive* _Ptr)
        {
            *(viz.CylinderPrimitive**)(owner) = _Ptr;
            return owner;
        }

        internal static unsafe std.ajd* Forward(std.ajd* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.adh* InitPair(std.adh* pair, std._One_then_variadic_args_t tag, std.ajd* _Val1, viz.CylinderPrimitive** pointer)
        {
            *(int*)(pair) = *(int*)(pointer);
            return pair;
        }

        internal static unsafe std.ajd* GetDeleter(std.aje* pair)
        {
            return (std.ajd*)(pair);
        }

        /// <summary>
        /// Returns the cylinder pointer and nulls the owner, ending its ownership.
        /// </summary>
        internal static unsafe viz.CylinderPrimitive* Release(std.ajc* owner)
        {
            viz.CylinderPrimitive* pointer = *(viz.CylinderPrimitive**)(owner);
            *(int*)(owner) = 0;
            return pointer;
        }

        internal static unsafe std.ajd* GetDeleter(std.ajc* owner)
        {
            return (std.ajd*)(owner);
        }

        internal static unsafe std.adr* InitDeleter(std.adr* deleter, std.ajd* source)
        {
            return deleter;
        }

        internal static unsafe std.aje* InitPair(std.aje* pair, std._Zero_then_variadic_args_t tag, viz.CylinderPrimitive** pointer)
        {
            *(int*)(pair) = *(int*)(pointer);
            return pair;
        }

        internal static unsafe viz.CylinderPrimitive** Forward(viz.CylinderPrimitive** _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Reads the old value before overwriting it, so the caller receives the previous pointer.
        /// </summary>
        internal static unsafe viz.CylinderPrimitive* Exchange(viz.CylinderPrimitive** _Val, void** _New_val)
        {
            viz.CylinderPrimitive* old = *_Val;
            *(int*)(_Val) = *(int*)(_New_val);
            return old;
        }

        internal static unsafe viz.CylinderPrimitive** Move(viz.CylinderPrimitive** _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Decal layout read by these accessors: the manager pointer at offset 4 and the type code
        /// at offset 8, then flag bytes at 12 to 18, and after those the name, bounds, image, size,
        /// placement vectors, rotation, scale, path and description.
        /// </summary>
        internal static unsafe viz.DecalManager* GetManager(viz.Decal* decal)
        {
            return *(viz.DecalManager**)((nint)decal + 4);
        }

        internal static unsafe viz.DecalType GetDecalType(viz.Decal* decal)
        {
            return (viz.DecalType)(*(int*)((nint)decal + 8));
        }

        /// <summary>
        /// Flag bytes: shown at 12, selected at 13, dirty at 14, pinned at 15, selectable at 16,
        /// fixed at 17, movable at 18; any nonzero byte reads as true.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool IsShown(viz.Decal* decal)
        {
            return *(byte*)((nint)decal + 12) != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool IsSelected(viz.Decal* decal)
        {
            return *(byte*)((nint)decal + 13) != 0;
        }

        /// <summary>
        /// A change is written only while the selectable byte at offset 16 is nonzero; on a decal
        /// that is not selectable the call is ignored and the selected flag keeps its old value.
        /// </summary>
        internal static unsafe void SetSelected(viz.Decal* decal, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isSelected)
        {
            if (*(byte*)((nint)decal + 16) != 0)
            {
                *(bool*)((nint)decal + 13) = isSelected;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool IsDirty(viz.Decal* decal)
        {
            return *(byte*)((nint)decal + 14) != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool IsPinned(viz.Decal* decal)
        {
            return *(byte*)((nint)decal + 15) != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool IsSelectable(viz.Decal* decal)
        {
            return *(byte*)((nint)decal + 16) != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool IsFixed(viz.Decal* decal)
        {
            return *(byte*)((nint)decal + 17) != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool IsMovable(viz.Decal* decal)
        {
            return *(byte*)((nint)decal + 18) != 0;
        }

        /// <summary>
        /// Unlike SetSelected, this write has no precondition and always stores the value.
        /// </summary>
        internal static unsafe void SetMovable(viz.Decal* decal, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isMovable)
        {
            *(bool*)((nint)decal + 18) = isMovable;
        }

        /// <summary>
        /// The name starts at offset 20; the bounds follow at 44, so the name occupies 24 bytes,
        /// the same spacing as between file path (144) and description (168).
        /// </summary>
        internal static unsafe std.abl* GetName(viz.Decal* decal)
        {
            return (std.abl*)((nint)decal + 20);
        }

        internal static unsafe viz.rc* GetBounds(viz.Decal* decal)
        {
            return (viz.rc*)((nint)decal + 44);
        }

        internal static unsafe viz.Image* GetImage(viz.Decal* decal)
        {
            return (viz.Image*)((nint)decal + 60);
        }

        internal static unsafe float GetWidth(viz.Decal* decal)
        {
            return *(float*)((nint)decal + 92);
        }

        internal static unsafe float GetHeight(viz.Decal* decal)
        {
            return *(float*)((nint)decal + 96);
        }

        /// <summary>
        /// Origin, U axis and V axis are 12 bytes apart, at offsets 100, 112 and 124.
        /// </summary>
        internal static unsafe viz.qn* GetOrigin(viz.Decal* decal)
        {
            return (viz.qn*)((nint)decal + 100);
        }

        internal static unsafe viz.qn* GetAxisU(viz.Decal* decal)
        {
            return (viz.qn*)((nint)decal + 112);
        }

        internal static unsafe viz.qn* GetAxisV(viz.Decal* decal)
        {
            return (viz.qn*)((nint)decal + 124);
        }

        internal static unsafe float GetRotation(viz.Decal* decal)
        {
            return *(float*)((nint)decal + 136);
        }

        internal static unsafe float GetScale(viz.Decal* decal)
        {
            return *(float*)((nint)decal + 140);
        }

        internal static unsafe std.abl* GetFilePath(viz.Decal* decal)
        {
            return (std.abl*)((nint)decal + 144);
        }

        internal static unsafe std.abl* GetDescription(viz.Decal* decal)
        {
            return (std.abl*)((nint)decal + 168);
        }

        /// <summary>
        /// The image's byte buffer sits at offset 20. Its capacity in bytes is the raw difference
        /// between the capacity end (offset 8) and begin, with no shift because elements are single
        /// bytes. After kzo all three words are cleared, so a second call does nothing.
        /// </summary>
        internal static unsafe void FreeData(viz.Image* image)
        {
            std.aab* data;
            data = (std.aab*)((nint)image + 20);
            if (*(int*)(data) != 0)
            {
                kzo(*(void**)(data), (uint)(*(int*)((nint)data + 8) - *(int*)(data)));
                *(int*)(data) = 0;
                *(int*)((nint)data + 4) = 0;
                *(int*)((nint)data + 8) = 0;
            }
        }

        /// <summary>
        /// Each typed Destroy forwards to the helper for the layout-compatible type it is cast to.
        /// </summary>
        internal static unsafe void Destroy(std.aji* pointer)
        {
            mon((std.ajq*)pointer);
        }

        internal static unsafe void Destroy(std.ajh* pointer)
        {
            moo((std.ajp*)pointer);
        }

        internal static unsafe void Destroy(std.ajg* pointer)
        {
            mop((std.ajo*)pointer);
        }

        /// <summary>
        /// Two-word move: the target's second word is cleared, then both words are copied from
        /// _Right, then _Right is zeroed so only the target keeps the object and its counter; no
        /// count changes, since nothing is added or released.
        /// </summary>
        internal static unsafe std.ajg* MoveConstruct(std.ajg* target, std.ajg* _Right)
        {
            *(int*)((nint)target + 4) = 0;
            *(int*)(target) = *(int*)(_Right);
            *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
            *(int*)(_Right) = 0;
            *(int*)((nint)_Right + 4) = 0;
            return target;
        }

        /// <summary>
        /// An empty two-word pointer has both the object word and the counter word set to 0.
        /// </summary>
        internal static unsafe std.ajo* InitEmpty(std.ajo* pointer)
        {
            *(int*)(pointer) = 0;
            *(int*)((nint)pointer + 4) = 0;
            return pointer;
        }

        internal static unsafe std.ajh* InitEmpty(std.ajh* pointer)
        {
            *(int*)(pointer) = 0;
            *(int*)((nint)pointer + 4) = 0;
            return pointer;
        }

        internal static unsafe std.ajp* InitEmpty(std.ajp* pointer)
        {
            *(int*)(pointer) = 0;
            *(int*)((nint)pointer + 4) = 0;
            return pointer;
        }

        internal static unsafe std.aji* InitEmpty(std.aji* pointer)
        {
            *(int*)(pointer) = 0;
            *(int*)((nint)pointer + 4) = 0;
            return pointer;
        }

        internal static unsafe std.ajq* InitEmpty(std.ajq* pointer)
        {
            *(int*)(pointer) = 0;
            *(int*)((nint)pointer + 4) = 0;
            return pointer;
        }

        internal static unsafe float* Forward(float* _Arg)
        {
            return _Arg;
        }

        internal static unsafe viz.qn* Forward(viz.qn* _Arg)
        {
            return _Arg;
        }

        internal static unsafe viz.DecalManager** Forward(viz.DecalManager** _Arg)
        {
            return _Arg;
        }

        internal static unsafe viz.Decal** Forward(viz.Decal** _Arg)
        {
            return _Arg;
        }

        internal static unsafe viz.MoveDecalCommand* Move(viz.MoveDecalCommand* _Val)
        {
            return _Val;
        }

        internal static unsafe viz.RotateDecalCommand* Move(viz.RotateDecalCommand* _Val)
        {
            return _Val;
        }

        internal static unsafe std.ajg* Forward(std.ajg* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Same handover as MoveConstruct, for an already constructed target: copy both words, then
        /// zero the source.
        /// </summary>
        internal static unsafe void MoveFrom(std.ajo* target, std.ajo* _Right)
        {
            *(int*)(target) = *(int*)(_Right);
            *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
            *(int*)(_Right) = 0;
            *(int*)((nint)_Right + 4) = 0;
        }

        internal static unsafe std.aji* MoveConstruct(std.aji* target, std.aji* _Right)
        {
            *(int*)((nint)target + 4) = 0;
            *(int*)(target) = *(int*)(_Right);
            *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
            *(int*)(_Right) = 0;
            *(int*)((nint)_Right + 4) = 0;
            return target;
        }

        internal static unsafe std.ajh* MoveConstruct(std.ajh* target, std.ajh* _Right)
        {
            *(int*)((nint)target + 4) = 0;
            *(int*)(target) = *(int*)(_Right);
            *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
            *(int*)(_Right) = 0;
            *(int*)((nint)_Right + 4) = 0;
            return target;
        }

        /// <summary>
        /// Dereferences the manager and decal slots and passes them, with the three point
        /// addresses, to ajyh, which builds the command at _Obj.
        /// </summary>
        internal static unsafe void Construct(viz.MoveDecalCommand* _Obj, viz.DecalManager** manager, viz.Decal** decal, viz.qn* point0, viz.qn* point1, viz.qn* point2)
        {
            ajyh(_Obj, *manager, *decal, point0, point1, point2);
        }

        /// <summary>
        /// The angle is read by value before ajyg runs, so ajyg receives a copy instead of the
        /// caller's float.
        /// </summary>
        internal static unsafe void Construct(viz.RotateDecalCommand* _Obj, viz.DecalManager** manager, viz.Decal** decal, float* angle)
        {
            float angleValue = *(float*)(angle);
            ajyg(_Obj, *manager, *decal, angleValue);
        }

        internal static unsafe void ConstructAt(viz.MoveDecalCommand* _Obj, viz.DecalManager** manager, viz.Decal** decal, viz.qn* point0, viz.qn* point1, viz.qn* point2)
        {
            ajyh(_Obj, *manager, *decal, point0, point1, point2);
        }

        internal static unsafe std.aji* Forward(std.aji* _Arg)
        {
            return _Arg;
        }

        internal static unsafe void MoveFrom(std.ajq* target, std.ajq* _Right)
        {
            *(int*)(target) = *(int*)(_Right);
            *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
            *(int*)(_Right) = 0;
            *(int*)((nint)_Right + 4) = 0;
        }

        internal static unsafe std.ajh* Forward(std.ajh* _Arg)
        {
            return _Arg;
        }

        internal static unsafe void MoveFrom(std.ajp* target, std.ajp* _Right)
        {
            *(int*)(target) = *(int*)(_Right);
            *(int*)((nint)target + 4) = *(int*)((nint)_Right + 4);
            *(int*)(_Right) = 0;
            *(int*)((nint)_Right + 4) = 0;
        }

        /// <summary>
        /// Returns what ajyh returns for the command built at _Location; decal and manager are read
        /// out of their slots first.
        /// </summary>
        internal static unsafe viz.MoveDecalCommand* CreateAt(viz.MoveDecalCommand* _Location, viz.DecalManager** manager, viz.Decal** decal, viz.qn* point0, viz.qn* point1, viz.qn* point2)
        {
            viz.DecalManager* managerValue;
            viz.Decal* decalValue;
            decalValue = *decal;
            managerValue = *manager;
            return ajyh(_Location, managerValue, decalValue, point0, point1, point2);
        }

        /// <summary>
        /// Reads the angle, decal and manager by value and returns the result of ajyg at _Location.
        /// </summary>
        internal static unsafe viz.RotateDecalCommand* CreateAt(viz.RotateDecalCommand* _Location, viz.DecalManager** manager, viz.Decal** decal, float* angle)
        {
            viz.DecalManager* managerValue;
            viz.Decal* decalValue;
            float angleValue = *(float*)(angle);
            decalValue = *decal;
            managerValue = *manager;
            return ajyg(_Location, managerValue, decalValue, angleValue);
        }

        internal static unsafe viz.MoveDecalCommand* CreateInPlace(viz.MoveDecalCommand* _Location, viz.DecalManager** manager, viz.Decal** decal, viz.qn* point0, viz.qn* point1, viz.qn* point2)
        {
            viz.DecalManager* managerValue;
            viz.Decal* decalValue;
            decalValue = *decal;
            managerValue = *manager;
            return ajyh(_Location, managerValue, decalValue, point0, point1, point2);
        }

        /// <summary>
        /// Swaps both words of two shared pointers: the command pointer at offset 0 and the counter
        /// pointer at offset 4. Reference counts are untouched because each object still has the
        /// same number of holders.
        /// </summary>
        internal static unsafe void Swap(std.ajw* pointer, std.ajw* _Other)
        {
            std._Ref_count_base* counter;
            viz.CommandBase* command = *(viz.CommandBase**)(pointer);
            *(int*)(pointer) = *(int*)(_Other);
            *(viz.CommandBase**)(_Other) = command;
            counter = *(std._Ref_count_base**)((nint)pointer + 4);
            *(int*)((nint)pointer + 4) = *(int*)((nint)_Other + 4);
            *(std._Ref_count_base**)((nint)_Other + 4) = counter;
        }

        internal static unsafe void Swap(std.ajo* pointer, std.ajo* _Right)
        {
            std._Ref_count_base* counter;
            viz.CommandBase* command = *(viz.CommandBase**)(pointer);
            *(int*)(pointer) = *(int*)(_Right);
            *(viz.CommandBase**)(_Right) = command;
            counter = *(std._Ref_count_base**)((nint)pointer + 4);
            *(int*)((nint)pointer + 4) = *(int*)((nint)_Right + 4);
            *(std._Ref_count_base**)((nint)_Right + 4) = counter;
        }

        /// <summary>
        /// Plain three-step swap through a temporary.
        /// </summary>
        internal static unsafe void Swap(viz.CommandBase** _Left, viz.CommandBase** _Right)
        {
            viz.CommandBase* command = *_Left;
            *_Left = *_Right;
            *_Right = command;
        }

        internal static unsafe std.akc* InitEmpty(std.akc* pointer)
        {
            *(int*)(pointer) = 0;
            *(int*)((nint)pointer + 4) = 0;
            return pointer;
        }

        internal static unsafe viz.CommandBase** Forward(viz.CommandBase** _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Returns null whatever type is asked for, so a lookup of a deleter through this counter
        /// never yields one.
        /// </summary>
        internal static unsafe void* GetDeleter(std._Ref_count_base* counter, type_info* type)
        {
            return null;
        }

        internal static unsafe std._Ref_count_base** Forward(std._Ref_count_base** _Arg)
        {
            return _Arg;
        }

        internal static unsafe void Swap(std._Ref_count_base** _Left, std._Ref_count_base** _Right)
        {
            std._Ref_count_base* counter = *_Left;
            *_Left = *_Right;
            *_Right = counter;
        }

        /// <summary>
        /// The use count is the int at offset 4 of the counter.
        /// </summary>
        internal static unsafe int UseCount(std._Ref_count_base* counter)
        {
            return *(int*)((nint)counter + 4);
        }

        internal static unsafe void Destroy(std._Ref_count_base* counter)
        {
        }

        /// <summary>
        /// Starts both counters at 1, the use count at offset 4 (read by UseCount) and the second
        /// count at offset 8; offset 0 is not written.
        /// </summary>
        internal static unsafe std._Ref_count_base* InitRefCount(std._Ref_count_base* counter)
        {
            *(int*)((nint)counter + 4) = 1;
            *(int*)((nint)counter + 8) = 1;
            return counter;
        }

        /// <summary>
        /// Placement form: returns _Where as given and does not allocate, so size is not consulted.
        /// </summary>
        internal static unsafe void* @new(uint size, void* _Where, ai.__clr_placement_new_t tag)
        {
            return _Where;
        }

        internal static unsafe viz.CommandManager* GetPointer(std.akg* owner)
        {
            return *(viz.CommandManager**)(owner);
        }

        /// <summary>
        /// The command manager pointer lives at offset 292 of the core object.
        /// </summary>
        internal static unsafe viz.CommandManager* GetCommandManager(viz.Core* core)
        {
            return *(viz.CommandManager**)((nint)core + 292);
        }

        internal static unsafe std.abl* Forward(std.abl* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.abl* Move(std.abl* _Val)
        {
            return _Val;
        }

        internal static unsafe void SwapProxies(std.abm* _Left, std.abm* _Right)
        {
        }

        /// <summary>
        /// Self-assignment returns at once, so lck is never run on the object that is about to be
        /// copied from; otherwise lck acts on target before lcd copies _Right into it.
        /// </summary>
        internal static unsafe std.abl* Assign(std.abl* target, std.abl* _Right)
        {
            if ((nint)target == (nint)_Right)
            {
                return target;
            }
            lck(target);
            lcd(target, _Right);
            return target;
        }

        /// <summary>
        /// A manager keeps its core pointer at offset 4.
        /// </summary>
        internal static unsafe viz.Core* GetCore(viz.ManagerBase* manager)
        {
            return *(viz.Core**)((nint)manager + 4);
        }

        /// <summary>
        /// The filter view has no bytes written here; its own address later serves as the
        /// predicate, as the Call, Invoke and Pipe overloads below show.
        /// </summary>
        internal static unsafe std.ranges.akv* InitFilter(std.ranges.akv* view, viz.kn.__l2.aki* _Pred)
        {
            return view;
        }

        /// <summary>
        /// Copies the first word of the source into the view.
        /// </summary>
        internal static unsafe std.akk* InitView(std.akk* view, std.akw* _Val)
        {
            *(int*)(view) = *(int*)(_Val);
            return view;
        }

        /// <summary>
        /// Call, Invoke and Pipe all delegate to mra, passing the closure's address reinterpreted
        /// as the predicate, and return the caller's result buffer.
        /// </summary>
        internal static unsafe std.ranges.akm* Call(std.ranges.akm* result, std.ranges.akv* _Self, std.akw* _Arg, std.pe tag)
        {
            mra(result, _Arg, (viz.kn.__l2.aki*)_Self);
            return result;
        }

        internal static unsafe std.ranges.akm* Invoke(std.ranges.akv* closure, std.ranges.akm* result, std.akw* _Arg)
        {
            mra(result, _Arg, (viz.kn.__l2.aki*)closure);
            return result;
        }

        internal static unsafe std.ranges.akm* Pipe(std.ranges.akm* result, std.akw* __l, std.ranges.akv* __r)
        {
            mra(result, __l, (viz.kn.__l2.aki*)__r);
            return result;
        }

        internal static unsafe std.ranges.aky* InitTransform(std.ranges.aky* closure, viz.kn.__l2.akl* _Fun)
        {
            return closure;
        }

        /// <summary>
        /// Note the argument order: mtm receives the view first and the iterator to fill second.
        /// </summary>
        internal static unsafe std.ranges.akm._Iterator* InitBegin(std.ranges.akm._Iterator* iterator, std.ranges.akm* _Val)
        {
            mtm(_Val, iterator);
            return iterator;
        }

        internal static unsafe std.akk* InitEmpty(std.akk* view)
        {
            *(int*)(view) = 0;
            return view;
        }

        /// <summary>
        /// The element's first word is taken as the decal pointer; the selector object itself is
        /// not read.
        /// </summary>
        internal static unsafe viz.Decal* SelectDecal(viz.kn.__l2.akl* selector, std.akx* decal)
        {
            return *(viz.Decal**)(decal);
        }

        /// <summary>
        /// Passes the transform function by value, copied from the closure's address, to mrl.
        /// </summary>
        internal static unsafe std.ranges.aks* Call(std.ranges.aks* result, std.ranges.aky* _Self, std.ranges.akm* _Arg, std.pe tag)
        {
            mrl(result, _Arg, *(viz.kn.__l2.akl*)(_Self));
            return result;
        }

        internal static unsafe std.ranges.aks* Invoke(std.ranges.aky* closure, std.ranges.aks* result, std.ranges.akm* _Arg)
        {
            mrl(result, _Arg, *(viz.kn.__l2.akl*)(closure));
            return result;
        }

        /// <summary>
        /// Pipe goes through Invoke, so both forms build the transformed view the same way.
        /// </summary>
        internal static unsafe std.ranges.aks* Pipe(std.ranges.aks* result, std.ranges.akm* __l, std.ranges.aky* __r)
        {
            Invoke(__r, result, __l);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe viz.kn.__l2.aki* Assign(viz.kn.__l2.aki* target, viz.kn.__l2.aki* source)
        {
            return target;
        }

        internal static unsafe void Destroy(std.akz* value)
        {
            myc((std.alt*)value);
        }

        internal static unsafe void Destroy(std.alb* value)
        {
            mxv((std.alp*)value);
        }

        internal static unsafe viz.kn.__l2.aki* Forward(viz.kn.__l2.aki* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.ranges.akv* InitFilterClosure(std.ranges.akv* view, viz.kn.__l2.aki* predicate)
        {
            return view;
        }

        /// <summary>
        /// Stores a pointer to the whole source instead of copying it, so the view reads the source
        /// in place.
        /// </summary>
        internal static unsafe std.ranges.akj* InitView(std.ranges.akj* view, std.akw* _Other)
        {
            *(std.akw**)(view) = _Other;
            return view;
        }

        internal static unsafe std.akw* Forward(std.akw* _Arg)
        {
            return (std.akw*)_Arg;
        }

        internal static unsafe viz.Decal* GetDecal(std.akx* element)
        {
            return *(viz.Decal**)(element);
        }

        internal static unsafe std.ranges.akv* Forward(std.ranges.akv* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.ranges.akv* Move(std.ranges.akv* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// The tuple's first element lies at its start, so the same address serves as the
        /// predicate.
        /// </summary>
        internal static unsafe viz.kn.__l2.aki* GetFirst(std.ald* _Tuple)
        {
            return (viz.kn.__l2.aki*)_Tuple;
        }

        internal static unsafe viz.kn.__l2.akl* Forward(viz.kn.__l2.akl* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.ranges.aky* InitTransformClosure(std.ranges.aky* closure, viz.kn.__l2.akl* function)
        {
            return closure;
        }

        internal static unsafe viz.kn.__l2.akl* Move(viz.kn.__l2.akl* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.ranges.akm* Forward(std.ranges.akm* _Arg)
        {
            return _Arg;
        }

        internal static unsafe viz.Decal* InvokeSelect(viz.kn.__l2.akl* _Obj, std.akx* _Arg1)
        {
            return *(viz.Decal**)(_Arg1);
        }

        internal static unsafe std.ranges.aky* Forward(std.ranges.aky* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std.ranges.aky* Move(std.ranges.aky* _Arg)
        {
            return _Arg;
        }

        internal static unsafe viz.kn.__l2.akl* GetFirst(std.ale* _Tuple)
        {
            return (viz.kn.__l2.akl*)_Tuple;
        }

        internal static unsafe void Destroy(std.ali* value)
        {
            mxm((std.amb*)value);
        }

        internal static unsafe void Destroy(std.alh* value)
        {
            mxn((std.ama*)value);
        }

        internal static unsafe void Destroy(std.alg* value)
        {
            mxo((std.alz*)value);
        }

        internal static unsafe void Destroy(std.alf* value)
        {
            mxp((std.alw*)value);
        }

        /// <summary>
        /// Two iterators are equal when their first words match.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool AreEqual(std.ranges.aks.akt* _Left, std.ranges.aks.akt* _Right)
        {
            return (byte)(*(int*)(_Left) == *(int*)(_Right) ? 1 : 0) != 0;
        }

        /// <summary>
        /// The outer iterator's first bytes are treated as the inner filter iterator, so
        /// incrementing advances that inner one through mti.
        /// </summary>
        internal static unsafe std.ranges.aks.akt* Increment(std.ranges.aks.akt* iterator)
        {
            mti((std.ranges.akm._Iterator*)(iterator));
            return iterator;
        }

        internal static unsafe viz.kn.__l2.akl* GetFunction(std.ranges.alj* box)
        {
            return (viz.kn.__l2.akl*)box;
        }

        /// <summary>
        /// The iterator's first word points to a node, and the element sits 8 bytes into it.
        /// </summary>
        internal static unsafe std.akx* Dereference(std.ranges.akm._Iterator* iterator)
        {
            return (std.akx*)(*(byte**)(iterator) + 8);
        }

        /// <summary>
        /// The cache's has-value flag is the byte at offset 4.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool HasValue(std.ranges.alk* cache)
        {
            return *(byte*)((nint)cache + 4) != 0;
        }

        internal static unsafe viz.Decal* GetDecal(std.all* element)
        {
            return *(viz.Decal**)(element);
        }

        internal static unsafe std.akp* InitEmpty(std.akp* value)
        {
            *(int*)(value) = 0;
            return value;
        }

        /// <summary>
        /// Writes the first word of the source into the caller's space and returns that space.
        /// </summary>
        internal static unsafe std.akk* MakeRefView(std.akw* _Arg1, std.akk* _Ret_space)
        {
            *(int*)(_Ret_space) = *(int*)(_Arg1);
            return _Ret_space;
        }

        internal static unsafe void Destroy(std.alp* value)
        {
            mxv(value);
        }

        /// <summary>
        /// Decal pointer vector with the same begin, end and capacity words at offsets 0, 4 and 8;
        /// the byte distance is divided by 4, so 16 bytes give 4 decals.
        /// </summary>
        internal static unsafe uint Size(std.akh* vector)
        {
            return (uint)(*(int*)((nint)vector + 4) - *(int*)(vector) >> 2);
        }

        internal static unsafe viz.Decal** End(std.akh* vector)
        {
            return *(viz.Decal***)((nint)vector + 4);
        }

        internal static unsafe viz.Decal** Begin(std.akh* vector)
        {
            return *(viz.Decal***)(vector);
        }

        /// <summary>
        /// When end differs from the capacity end there is room, and mzl appends in place. When
        /// they are equal the vector is full, and mzm gets the current end as the position to
        /// insert at.
        /// </summary>
        internal static unsafe void PushBack(std.akh* vector, viz.Decal** _Val)
        {
            if (*(int*)((nint)vector + 4) != *(int*)((nint)vector + 8))
            {
                mzl(vector, _Val);
            }
            else
            {
                mzm(vector, *(viz.Decal***)((nint)vector + 4), _Val);
            }
        }

        /// <summary>
        /// Storage is passed to kzo only when begin is set; all three words are then zeroed, so a
        /// second call is a no-op.
        /// </summary>
        internal static unsafe void Tidy(std.akh* vector)
        {
            if (*(int*)(vector) != 0)
            {
                kzo(*(void**)(vector), (uint)(*(int*)((nint)vector + 8) - *(int*)(vector) >> 2 << 2));
                *(int*)(vector) = 0;
                *(int*)((nint)vector + 4) = 0;
                *(int*)((nint)vector + 8) = 0;
            }
        }
    }
}
