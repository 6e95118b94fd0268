/*
 * Low-level helpers for owning pointers to node fragments and mesh primitives, a pointer-triple
 * vector of 72-byte NodeFragmentAttribute elements, float vector and quaternion math, and
 * fixed-offset field accessors on Shape. The owning-pointer helpers move, release, test and
 * destroy one raw pointer. Destroying a fragment means calling ajzv and then freeing its 136
 * bytes. The vector helpers keep three addresses (first, last, end): olh allocates, okt picks a
 * grown capacity, ojd and ojx append, and the move helpers transfer the three addresses and zero
 * the source. The quaternion helpers read four floats as x, y, z, w with w at index 3, and compute
 * in double before rounding to float.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// ajzv runs on a NodeFragment just before its 136-byte block is passed to delete in ojc, ojt
    /// and ojv, and in each of those it is reached only with a non-null pointer.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ajzv(viz.NodeFragment* p0);
    /// <summary>
    /// Bound with the C calling convention to the native library named m. It returns the magnitude
    /// of the first argument with the sign of the second, and is used by copysign and by the pitch
    /// clamp in omp.
    /// </summary>
    [DllImport("m", EntryPoint = "copysignf", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImplAttribute(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern float copysignf(float p0, float p1);
    /// <summary>
    /// Exchange: stores *_New_val into *_Val and returns the pointer *_Val held before, so the
    /// caller gets the old pointer back and is responsible for it.
    /// </summary>
    internal static viz.MeshPrimitive* oii(viz.MeshPrimitive** _Val, void** _New_val)
    {
        int _Result = (int)(*_Val);

        *_Val = (viz.MeshPrimitive*)(*_New_val);

        return (viz.MeshPrimitive*)_Result;
    }

    internal static viz.MeshPrimitive** oil(viz.MeshPrimitive** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The NodeType is written at byte offset 0 of the fragment, so this holds only while the type
    /// is the first field of NodeFragment.
    /// </summary>
    internal static void oin(viz.NodeFragment* self, viz.NodeType type)
    {
        *((viz.NodeType*)self) = type;
    }

    internal static std.bce* oir(std.bce* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Move-assign: takes the pointer stored at the start of _Right, resets _Right to a fresh
    /// default so it no longer refers to the fragment, then writes the pointer into self. Whatever
    /// self held before is overwritten without ajzv or delete being run on it.
    /// </summary>
    internal static std.bcd* oiu(std.bcd* self, std.bcd* _Right)
    {
        var moved = *(viz.NodeFragment**)_Right;

        *_Right = new std.bcd { _Mypair = new () };

        *(viz.NodeFragment**)self = moved;

        return self;
    }

    /// <summary>
    /// Returns true when the owning wrapper holds no fragment.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool oiv(std.bcd* _Left, void* _Unused)
    {
        return _Left->_Mypair._Myval2 == null;
    }

    internal static std.bcd* oiw(std.bcd* _Arg)
    {
        return _Arg;
    }

    internal static void oix(std.bce* self)
    {
        ojp(self);
    }

    /// <summary>
    /// Move-assign for the attribute vector. The self check matters: without it ojp would run on
    /// the buffer and the same addresses would then be copied back into self. ojp runs on self
    /// before _Right's three addresses are taken, and _Right's are zeroed afterward so only self
    /// refers to the buffer.
    /// </summary>
    internal static std.bce* oiy(std.bce* self, std.bce* _Right)
    {
        if (self == _Right)
        {
            return self;
        }

        ojp(self);

        self->_Mypair._Myval2._Myfirst = _Right->_Mypair._Myval2._Myfirst;

        self->_Mypair._Myval2._Mylast = _Right->_Mypair._Myval2._Mylast;

        self->_Mypair._Myval2._Myend = _Right->_Mypair._Myval2._Myend;

        _Right->_Mypair._Myval2._Myfirst = default(nint);

        _Right->_Mypair._Myval2._Mylast = default(nint);

        _Right->_Mypair._Myval2._Myend = default(nint);

        return self;
    }

    internal static std.bce* oiz(std.bce* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Move-construct: there is no self check and no ojp call, unlike oiy, so self is treated as
    /// holding no buffer yet. Each of _Right's addresses is read and cleared before self is
    /// written, leaving _Right an empty vector.
    /// </summary>
    internal static std.bce* oja(std.bce* self, std.bce* _Right)
    {
        var end = (viz.NodeFragmentAttribute*)_Right->_Mypair._Myval2._Myend;

        _Right->_Mypair._Myval2._Myend = default;

        var last = (viz.NodeFragmentAttribute*)_Right->_Mypair._Myval2._Mylast;

        _Right->_Mypair._Myval2._Mylast = default;

        var first = (viz.NodeFragmentAttribute*)_Right->_Mypair._Myval2._Myfirst;

        _Right->_Mypair._Myval2._Myfirst = default;

        self->_Mypair._Myval2._Myfirst = (nint)first;

        self->_Mypair._Myval2._Mylast = (nint)last;

        self->_Mypair._Myval2._Myend = (nint)end;

        return self;
    }

    /// <summary>
    /// All three addresses null means size and capacity are both zero, as oku computes them.
    /// </summary>
    internal static std.bce* oja(std.bce* self)
    {
        self->_Mypair._Myval2._Myfirst = default;

        self->_Mypair._Myval2._Mylast = default;

        self->_Mypair._Myval2._Myend = default;

        return self;
    }

    internal static viz.NodeFragment* ojb(std.bcd* self)
    {
        return (viz.NodeFragment*)self->_Mypair._Myval2;
    }

    /// <summary>
    /// Destroys the owned fragment: a null pointer is skipped, otherwise ajzv runs first and the
    /// 136-byte block is freed second.
    /// </summary>
    internal static void ojc(std.bcd* self)
    {
        if (self->_Mypair._Myval2 != null)
        {
            var ptr = (viz.NodeFragment*)self->_Mypair._Myval2;

            if (ptr != null)
            {
                ajzv(ptr);
                delete((void*)ptr, 136u);
            }
        }
    }

    /// <summary>
    /// Stores _Ptr as the owned fragment. Any earlier value is overwritten, not released.
    /// </summary>
    internal static std.bcd* oiu(std.bcd* self, viz.NodeFragment* _Ptr)
    {
        self->_Mypair._Myval2 = _Ptr;

        return self;
    }

    /// <summary>
    /// Appends a default element. When _Mylast differs from _Myend there is spare room: oki
    /// initializes the slot at _Mylast, _Mylast advances by one 72-byte element, and the new slot
    /// (new _Mylast minus 72) is returned. When the buffer is full, ojy gets the insertion point
    /// _Mylast and its result is returned instead.
    /// </summary>
    internal static viz.NodeFragmentAttribute* ojd(std.bce* self)
    {
        if (self->_Mypair._Myval2._Mylast != self->_Mypair._Myval2._Myend)
        {
            oki((viz.NodeFragmentAttribute*)self->_Mypair._Myval2._Mylast);

            self->_Mypair._Myval2._Mylast = self->_Mypair._Myval2._Mylast + 72;

            return (viz.NodeFragmentAttribute*)(self->_Mypair._Myval2._Mylast - 72);
        }

        return ojy(self, (viz.NodeFragmentAttribute*)self->_Mypair._Myval2._Mylast);
    }

    internal static std.bch* oje(std.bch* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the fragment pointer read through ptr as the owned value.
    /// </summary>
    internal static std.bci* ojf(std.bci* self, std._One_then_variadic_args_t _Unused, std.bch* _Val1, viz.NodeFragment** ptr)
    {
        self->_Mypair._Myval2 = (viz.NodeFragment*)(*(int*)(ptr));

        return self;
    }

    internal static void ojg(std.bcj* _Left, std.bcj* _Right)
    {
    }

    internal static std.bcj* ojh(std.bcj* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same exchange as oii, for an attribute pointer: stores the new value and returns the old
    /// one.
    /// </summary>
    internal static viz.NodeFragmentAttribute* oji(viz.NodeFragmentAttribute** _Val, void** _New_val)
    {
        int _Result = (int)(*_Val);

        *_Val = (viz.NodeFragmentAttribute*)(*_New_val);

        return (viz.NodeFragmentAttribute*)_Result;
    }

    /// <summary>
    /// Builds the storage from three addresses passed separately, each read through its own
    /// pointer.
    /// </summary>
    internal static std.bck* ojj(std.bck* self, std._One_then_variadic_args_t _Unused, std.bcj* _Val1, viz.NodeFragmentAttribute** first, viz.NodeFragmentAttribute** last, viz.NodeFragmentAttribute** end)
    {
        self->_Mypair._Myval2._Myfirst = (nint)(*(int*)(first));

        self->_Mypair._Myval2._Mylast = (nint)(*(int*)(last));

        self->_Mypair._Myval2._Myend = (nint)(*(int*)(end));

        return self;
    }

    internal static std.bck* ojl(std.bck* self, std._Zero_then_variadic_args_t _Unused)
    {
        self->_Mypair._Myval2._Myfirst = default;

        self->_Mypair._Myval2._Mylast = default;

        self->_Mypair._Myval2._Myend = default;

        return self;
    }

    internal static std.bch* ojm(std.bci* self)
    {
        return (std.bch*)self;
    }

    /// <summary>
    /// Moves the three raw addresses from _Right into self and zeroes _Right. Self's previous
    /// addresses are overwritten, not released.
    /// </summary>
    internal static void ojn(std.bcl* self, std.bcl* _Right)
    {
        self->_Myfirst = _Right->_Myfirst;

        self->_Mylast = _Right->_Mylast;

        self->_Myend = _Right->_Myend;

        _Right->_Myfirst = default(nint);

        _Right->_Mylast = default(nint);

        _Right->_Myend = default(nint);
    }

    internal static std.bcj* ojo(std.bce* self)
    {
        return (std.bcj*)self;
    }

    /// <summary>
    /// Release: returns the owned fragment and nulls the wrapper. A later ojc then skips it, and
    /// the caller must destroy the fragment.
    /// </summary>
    internal static viz.NodeFragment* ojq(std.bcd* self)
    {
        var released = (viz.NodeFragment*)self->_Mypair._Myval2;

        self->_Mypair._Myval2 = default;

        return (viz.NodeFragment*)released;
    }

    /// <summary>
    /// True when a fragment is held, false when the wrapper is null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ojr(std.bcd* self)
    {
        bool result = default;

        if (self->_Mypair._Myval2 == default)
        {
            result = (bool)(false);
        }
        else
        {
            result = (bool)(true);
        }

        return (bool)result;
    }

    internal static std.bch* ojs(std.bcd* self)
    {
        return (std.bch*)self;
    }

    /// <summary>
    /// Deleter for a raw fragment pointer, with the same steps as ojc. A null pointer does nothing.
    /// </summary>
    internal static void ojt(std.bch* self, viz.NodeFragment* _Ptr)
    {
        if (_Ptr != default)
        {
            ajzv(_Ptr);
            delete((void*)_Ptr, 136u);
        }
    }

    [SpecialName]
    internal static std.bcj* oju(std.bcj* self, std.bcj* _Other)
    {
        return self;
    }

    /// <summary>
    /// Deleting destructor: ajzv always runs, and the 136-byte block is freed only when bit 0 of
    /// flags is set. For example, flags 1 destroys and frees, flags 0 only destroys. The same
    /// address is returned in both cases.
    /// </summary>
    internal static void* ojv(viz.NodeFragment* self, uint flags)
    {
        ajzv(self);

        if ((flags & 1u) != default)
        {
            delete((void*)self, 136u);
        }

        return (void*)self;
    }

    /// <summary>
    /// Stores the pointer read through ptr, in the form without an allocator argument.
    /// </summary>
    internal static std.bci* ojw(std.bci* self, std._Zero_then_variadic_args_t _Unused, viz.NodeFragment** ptr)
    {
        self->_Mypair._Myval2 = (viz.NodeFragment*)(*(int*)(ptr));

        return self;
    }

    /// <summary>
    /// Unchecked append with the same steps as the fast path of ojd. Nothing tests for spare
    /// capacity, so callers need _Mylast != _Myend.
    /// </summary>
    internal static viz.NodeFragmentAttribute* ojx(std.bce* self)
    {
        oki((viz.NodeFragmentAttribute*)self->_Mypair._Myval2._Mylast);

        self->_Mypair._Myval2._Mylast = self->_Mypair._Myval2._Mylast + 72;

        return (viz.NodeFragmentAttribute*)(self->_Mypair._Myval2._Mylast - 72);
    }

    internal static viz.NodeFragment** ojz(viz.NodeFragment** _Arg)
    {
        return _Arg;
    }

    internal static std.bcj* oka(std.bcj* _Arg)
    {
        return _Arg;
    }

    internal static viz.NodeFragmentAttribute** okb(viz.NodeFragmentAttribute** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange for a fragment pointer: the previous value is returned after the new one is stored.
    /// </summary>
    internal static viz.NodeFragment* okd(viz.NodeFragment** _Val, void** _New_val)
    {
        int _Result = (int)(*_Val);

        *_Val = (viz.NodeFragment*)(*_New_val);

        return (viz.NodeFragment*)_Result;
    }

    internal static std.bcj* oke(std.bck* self)
    {
        return (std.bcj*)self;
    }

    /// <summary>
    /// Sets first, last and end from explicit addresses. The overload below nulls all three
    /// instead.
    /// </summary>
    internal static std.bcl* okf(std.bcl* self, viz.NodeFragmentAttribute* _First, viz.NodeFragmentAttribute* _Last, viz.NodeFragmentAttribute* _End)
    {
        self->_Myfirst = (nint)_First;

        self->_Mylast = (nint)_Last;

        self->_Myend = (nint)_End;

        return self;
    }

    internal static std.bcl* okf(std.bcl* self)
    {
        self->_Myfirst = default(nint);

        self->_Mylast = default(nint);

        self->_Myend = default(nint);

        return self;
    }

    /// <summary>
    /// Passes _Count * 72 bytes to kzo, so 3 elements give 216. The size is derived from _Count, so
    /// it matches the allocation only when _Count is the count olh was given.
    /// </summary>
    internal static void okg(std.bcj* self, viz.NodeFragmentAttribute* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 72u);
    }

    internal static std.bcj* oju(std.bcj* self)
    {
        return self;
    }

    internal static viz.NodeFragment** okh(viz.NodeFragment** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Allocates room for *_Count elements through olh.
    /// </summary>
    internal static viz.NodeFragmentAttribute* okj(std.bcj* _Al, uint* _Count)
    {
        return olh(_Al, (uint)(*(uint*)(_Count)));
    }

    internal static viz.NodeFragmentAttribute* okk(viz.NodeFragmentAttribute* _Ptr)
    {
        return _Ptr;
    }

    internal static viz.NodeFragmentAttribute* okm(viz.NodeFragmentAttribute** _It)
    {
        return (viz.NodeFragmentAttribute*)(*_It);
    }

    internal static void okq(std.bce* self, viz.NodeFragmentAttribute* _First, viz.NodeFragmentAttribute* _Last)
    {
    }

    /// <summary>
    /// Growth policy: the new capacity is 1.5 times the current one unless that is below _Newsize,
    /// in which case _Newsize wins. Capacity 10 with _Newsize 12 gives 15; with _Newsize 20 it
    /// gives 20; capacity 0 gives grown 0, so _Newsize is returned. The first test returns the
    /// maximum when capacity plus half of it would exceed it, which also keeps the addition from
    /// overflowing.
    /// </summary>
    internal static uint okt(std.bce* self, uint _Newsize)
    {
        // Capacity counts whole 72-byte slots between _Myfirst and _Myend.
        var capacity = (uint)((int)(self->_Mypair._Myval2._Myend - self->_Mypair._Myval2._Myfirst) / 72);

        if (capacity > 59652323u - (capacity >> 1))
        {
            return 59652323u;
        }

        var grown = (capacity >> 1) + capacity;

        if (grown >= _Newsize)
        {
            return grown;
        }

        return _Newsize;
    }

    internal static uint oku(std.bce* self)
    {
        return (uint)((int)(self->_Mypair._Myval2._Myend - self->_Mypair._Myval2._Myfirst) / 72);
    }

    /// <summary>
    /// 59652323 * 72 is 4294967256, the largest multiple of 72 that fits in a uint, so any count up
    /// to this limit keeps the byte size in olh and oll from overflowing.
    /// </summary>
    internal static uint okv(std.bce* _Unused)
    {
        return 59652323u;
    }

    internal static std.bcj* allz(std.bce* self)
    {
        return (std.bcj*)self;
    }

    internal static std.bcj* alma(std.bck* self)
    {
        return (std.bcj*)self;
    }

    internal static uint okw(std.bcj* _Unused)
    {
        return 59652323u;
    }

    internal static viz.NodeFragmentAttribute* oky(viz.NodeFragmentAttribute* _Val)
    {
        return _Val;
    }

    internal static viz.NodeFragmentAttribute* ola(viz.NodeFragmentAttribute* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves _Near_base up to the current _Ptr before returning it.
    /// </summary>
    internal static viz.NodeFragmentAttribute* ole(std.bcr* self)
    {
        self->_Near_base = self->_Ptr;

        return self->_Ptr;
    }

    /// <summary>
    /// Records destination and allocator; _Near_base starts out equal to _Ptr.
    /// </summary>
    internal static std.bcr* olg(std.bcr* self, viz.NodeFragmentAttribute* _Dest, std.bcj* _Al_)
    {
        self->_Ptr = _Dest;

        self->_Near_base = _Dest;

        self->_Al_ptr = (nint)_Al_;

        return self;
    }

    internal static viz.NodeFragmentAttribute* olh(std.bcj* self, uint _Count)
    {
        if (_Count > 59652323u)
        {
            kwe();
        }

        var bytes = (uint)(_Count * 72u);

        nuint memory = default;

        if (bytes == default)
        {
            memory = (nuint)(0u);
        }
        else if (bytes >= 4096u)
        {
            memory = (nuint)(kvr(bytes));
        }
        else
        {
            memory = (nuint)(@new(bytes));
        }

        return (viz.NodeFragmentAttribute*)(memory);
    }

    internal static viz.NodeFragmentAttribute* olj(viz.NodeFragmentAttribute* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same count check as olh, returning only the byte size.
    /// </summary>
    internal static uint oll(uint _Count)
    {
        if (_Count > 59652323u)
        {
            kwe();
        }

        return (uint)(_Count * 72u);
    }

    /// <summary>
    /// Placement form: nothing is allocated, and _Where is returned as the address to construct at.
    /// </summary>
    internal static void* @new(uint _Size, void* _Where, fk.__clr_placement_new_t _Tag)
    {
        return _Where;
    }

    /// <summary>
    /// This and the next two setters each write one axis anchor of the primitive.
    /// </summary>
    internal static void olo(viz.PrimitiveBase* self, viz.AxisAnchor anchor)
    {
        self->AnchorHorizontal = anchor;
    }

    internal static void olp(viz.PrimitiveBase* self, viz.AxisAnchor anchor)
    {
        self->AnchorVertical = anchor;
    }

    internal static void olq(viz.PrimitiveBase* self, viz.AxisAnchor anchor)
    {
        self->AnchorDepth = anchor;
    }

    /// <summary>
    /// Move-assign between PrimitiveBase owners: the pointer is taken from _Right, _Right is reset
    /// to a new default, and the pointer is stored into self. Self's old pointer is overwritten
    /// without being destroyed.
    /// </summary>
    internal static std.ack* ols(std.ack* self, std.ack* _Right)
    {
        var moved = *(viz.PrimitiveBase**)_Right;

        *_Right = new std.ack();

        *(viz.PrimitiveBase**)self = moved;

        return self;
    }

    internal static viz.PrimitiveBase* olt(std.ack* self)
    {
        return (viz.PrimitiveBase*)self->_Myptr;
    }

    internal static std.adr* olu(std.adr* _Arg)
    {
        return _Arg;
    }

    internal static std.adh* olv(std.adh* self, std._One_then_variadic_args_t _Unused, std.adr* _Val1, viz.PrimitiveBase** ptr)
    {
        self->_Mypair._Myval2 = (viz.PrimitiveBase*)(*(int*)(ptr));

        return self;
    }

    /// <summary>
    /// Release: returns the owned primitive and clears _Myptr, so ownership passes to the caller.
    /// </summary>
    internal static viz.PrimitiveBase* olw(std.ack* self)
    {
        var released = (viz.PrimitiveBase*)self->_Myptr;

        self->_Myptr = default;

        return (viz.PrimitiveBase*)released;
    }

    internal static std.adr* olx(std.ack* self)
    {
        return (std.adr*)self;
    }

    internal static viz.PrimitiveBase** oly(viz.PrimitiveBase** _Arg)
    {
        return _Arg;
    }

    internal static viz.PrimitiveBase* olz(viz.PrimitiveBase** _Val, void** _New_val)
    {
        int _Result = (int)(*_Val);

        *_Val = (viz.PrimitiveBase*)(*_New_val);

        return (viz.PrimitiveBase*)_Result;
    }

    /// <summary>
    /// Converting move: the raw PyramidPrimitive address is copied unchanged into the PrimitiveBase
    /// owner, so the two views of the object share one address. _Right is reset so it no longer
    /// holds it.
    /// </summary>
    internal static std.ack* omb(std.ack* self, std.bcu* _Right)
    {
        var moved = *(viz.PyramidPrimitive**)_Right;

        *_Right = new std.bcu { _Mypair = new () };

        *(viz.PyramidPrimitive**)self = moved;

        return self;
    }

    internal static std.bcu* omd(std.bcu* self, viz.PyramidPrimitive* _Ptr)
    {
        self->_Mypair._Myval2 = _Ptr;

        return self;
    }

    internal static std.bcv* ome(std.bcv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The PyramidPrimitive address is stored as a PrimitiveBase pointer with no offset adjustment.
    /// </summary>
    internal static std.adh* omf(std.adh* self, std._One_then_variadic_args_t _Unused, std.bcv* _Val1, viz.PyramidPrimitive** ptr)
    {
        self->_Mypair._Myval2 = (viz.PrimitiveBase*)(*(int*)(ptr));

        return self;
    }

    internal static std.bcv* omg(std.bcw* self)
    {
        return (std.bcv*)self;
    }

    /// <summary>
    /// Release for the pyramid owner: returns the pointer and nulls the stored value.
    /// </summary>
    internal static viz.PyramidPrimitive* omh(std.bcu* self)
    {
        var released = (viz.PyramidPrimitive*)self->_Mypair._Myval2;

        self->_Mypair._Myval2 = default;

        return (viz.PyramidPrimitive*)released;
    }

    internal static std.bcv* omi(std.bcu* self)
    {
        return (std.bcv*)self;
    }

    internal static std.adr* omk(std.adr* self, std.bcv* _Other)
    {
        return self;
    }

    internal static std.bcw* oml(std.bcw* self, std._Zero_then_variadic_args_t _Unused, viz.PyramidPrimitive** ptr)
    {
        self->_Mypair._Myval2 = (viz.PyramidPrimitive*)(*(int*)(ptr));

        return self;
    }

    internal static viz.PyramidPrimitive** omm(viz.PyramidPrimitive** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchange for a pyramid pointer: stores the new value and returns the previous one.
    /// </summary>
    internal static viz.PyramidPrimitive* omn(viz.PyramidPrimitive** _Val, void** _New_val)
    {
        int _Result = (int)(*_Val);

        *_Val = (viz.PyramidPrimitive*)(*_New_val);

        return (viz.PyramidPrimitive*)_Result;
    }

    internal static viz.PyramidPrimitive** omo(viz.PyramidPrimitive** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Converts the quaternion to three angles in radians written into result: index 0 is the
    /// rotation about x, index 1 about y, index 2 about z. For the identity (0, 0, 0, 1) all three
    /// come out as 0.
    /// </summary>
    internal static viz.qn* omp(viz.bcy* self, viz.qn* result)
    {
        float* q = (float*)self;
        float* euler = (float*)result;

        euler[1] = 0f;

        euler[2] = 0f;

        double qy = q[1];
        double qx = q[0];

        euler[0] = (float)Math.Atan2((float)(((double)q[2] * q[1] + (double)q[3] * q[0]) * 2d), (float)(1d - (qy * qy + qx * qx) * 2d));

        // A sine at or beyond ±1 is clamped to ±pi/2 (1.5707964f) with the sine's sign. This keeps
        // a value pushed just past 1 by rounding from making Asin return NaN.
        float sinPitch = (float)(((double)q[3] * q[1] - (double)q[2] * q[0]) * 2d);

        if ((float)Math.Abs((double)sinPitch) >= 1f)
        {
            euler[1] = copysignf(1.5707964f, sinPitch);
        }
        else
        {
            euler[1] = (float)Math.Asin(sinPitch);
        }

        double qz = q[2];
        qy = q[1];

        euler[2] = (float)Math.Atan2((float)(((double)q[3] * q[2] + (double)q[1] * q[0]) * 2d), (float)(1d - (qz * qz + qy * qy) * 2d));

        return result;
    }

    /// <summary>
    /// Sets all four components to zero, including w, so this is the zero quaternion and not the
    /// identity.
    /// </summary>
    internal static viz.bcy* omr(viz.bcy* self)
    {
        float* q = (float*)self;

        q[0] = 0f;
        q[1] = 0f;
        q[2] = 0f;
        q[3] = 0f;

        return self;
    }

    /// <summary>
    /// Stores the components in the order x, y, z, w.
    /// </summary>
    internal static viz.bcy* omr(viz.bcy* self, float dx, float dy, float dz, float dw)
    {
        float* q = (float*)self;

        q[0] = dx;
        q[1] = dy;
        q[2] = dz;
        q[3] = dw;

        return self;
    }

    /// <summary>
    /// Hamilton product quaternion1 * quaternion2 written into self; order matters because the
    /// product is not commutative. If self is the same as either input, components written early
    /// are read again by the later lines. For example, (1,0,0,0) times (0,1,0,0) gives (0,0,1,0).
    /// </summary>
    internal static viz.bcy* lqu(viz.bcy* self, viz.bcy* quaternion1, viz.bcy* quaternion2)
    {
        float* r = (float*)self;
        float* p = (float*)quaternion1;
        float* s = (float*)quaternion2;

        r[0] = (float)((double)s[3] * p[0] + (double)p[3] * s[0] + (double)p[1] * s[2] - (double)p[2] * s[1]);

        r[1] = (float)((double)p[3] * s[1] - (double)s[2] * p[0] + (double)p[1] * s[3] + (double)p[2] * s[0]);

        r[2] = (float)((double)p[3] * s[2] + (double)s[1] * p[0] - (double)p[1] * s[0] + (double)p[2] * s[3]);

        r[3] = (float)((double)p[3] * s[3] - (double)p[0] * s[0] - (double)p[1] * s[1] - (double)p[2] * s[2]);

        return self;
    }

    /// <summary>
    /// Axis-angle to quaternion, (axis * sin(angle/2), cos(angle/2)), with the angle in radians.
    /// The axis is used as given, so only a unit axis yields a unit quaternion. Axis (0,0,1) with
    /// angle pi gives about (0,0,1,0).
    /// </summary>
    internal static viz.bcy* omr(viz.bcy* self, viz.qn* axis, float angle)
    {
        float* q = (float*)self;
        float* v = (float*)axis;

        q[1] = 0f;
        q[2] = 0f;
        q[3] = 0f;

        float halfAngle = angle * 0.5f;
        float sinHalf = (float)Math.Sin(halfAngle);

        q[0] = (float)((double)v[0] * sinHalf);
        q[1] = (float)((double)v[1] * sinHalf);
        q[2] = (float)((double)v[2] * sinHalf);
        q[3] = (float)Math.Cos(halfAngle);

        return self;
    }

    /// <summary>
    /// Cross product self × other written into result; (1,0,0) × (0,1,0) gives (0,0,1).
    /// </summary>
    internal static viz.qn* omz(viz.qn* self, viz.qn* result, viz.qn* other)
    {
        float* u = (float*)self;
        float* v = (float*)other;
        float* r = (float*)result;

        r[0] = (float)((double)v[2] * u[1] - (double)v[1] * u[2]);
        r[1] = (float)((double)u[2] * v[0] - (double)v[2] * u[0]);
        r[2] = (float)((double)v[1] * u[0] - (double)u[1] * v[0]);

        return result;
    }

    /// <summary>
    /// Dot product of the three components, summed in double.
    /// </summary>
    internal static float ona(viz.qn* self, viz.qn* other)
    {
        float* u = (float*)self;
        float* v = (float*)other;

        return (float)((double)v[1] * u[1] + (double)v[0] * u[0] + (double)v[2] * u[2]);
    }

    /// <summary>
    /// Squared length, with no square root taken.
    /// </summary>
    internal static float onb(viz.qn* self)
    {
        float* v = (float*)self;
        double y = v[1];
        double x = v[0];
        double z = v[2];

        return (float)(y * y + x * x + z * z);
    }

    /// <summary>
    /// Conjugate: negates x, y and z and keeps w. The components go to locals first, so result may
    /// be the same object as self.
    /// </summary>
    internal static viz.bcy* onc(viz.bcy* self, viz.bcy* result)
    {
        float* q = (float*)self;
        float* r = (float*)result;

        float x = -q[0];
        float y = -q[1];
        float z = -q[2];
        float w = q[3];

        r[0] = x;
        r[1] = y;
        r[2] = z;
        r[3] = w;

        return result;
    }

    /// <summary>
    /// Squared norm over all four components.
    /// </summary>
    internal static float ond(viz.bcy* self)
    {
        float* q = (float*)self;
        double y = q[1];
        double x = q[0];
        double z = q[2];
        double w = q[3];

        return (float)(y * y + x * x + z * z + w * w);
    }

    /// <summary>
    /// Norm: the sum is rounded to float before the square root is taken in double.
    /// </summary>
    internal static float one(viz.bcy* self)
    {
        float* q = (float*)self;
        double y = q[1];
        double x = q[0];
        double z = q[2];
        double w = q[3];

        return (float)Math.Sqrt((double)(float)(y * y + x * x + z * z + w * w));
    }

    /// <summary>
    /// Each float math wrapper from here to atan2 widens to double, calls System.Math and rounds
    /// back to float. Paired names such as cosf and cos have identical bodies.
    /// </summary>
    internal static float cosf(float _X)
    {
        float result;
        result = (float)Math.Cos(_X);

        return result;
    }

    internal static float cos(float _Xx)
    {
        float result;
        result = (float)Math.Cos(_Xx);

        return result;
    }

    internal static float sinf(float _X)
    {
        float result;
        result = (float)Math.Sin(_X);

        return result;
    }

    internal static float sin(float _Xx)
    {
        float result;
        result = (float)Math.Sin(_Xx);

        return result;
    }

    internal static float asinf(float _X)
    {
        float result;
        result = (float)Math.Asin(_X);

        return result;
    }

    internal static float asin(float _Xx)
    {
        float result;
        result = (float)Math.Asin(_Xx);

        return result;
    }

    /// <summary>
    /// Delegates to the native copysignf.
    /// </summary>
    internal static float copysign(float _Number, float _Sign)
    {
        float result;
        result = copysignf(_Number, _Sign);

        return result;
    }

    internal static float fabsf(float _X)
    {
        float result;
        result = (float)Math.Abs((double)_X);

        return result;
    }

    internal static float abs(float _Xx)
    {
        float result;
        result = (float)Math.Abs((double)_Xx);

        return result;
    }

    internal static float atan2f(float _Y, float _X)
    {
        float result;
        result = (float)Math.Atan2(_Y, _X);

        return result;
    }

    internal static float atan2(float _Yx, float _Xx)
    {
        float result;
        result = (float)Math.Atan2(_Yx, _Xx);

        return result;
    }

    /// <summary>
    /// Converting move for a RectangularTorusPrimitive owner into a PrimitiveBase owner, copying
    /// the raw address unchanged and resetting _Right.
    /// </summary>
    internal static std.ack* oni(std.ack* self, std.bda* _Right)
    {
        var moved = *(viz.RectangularTorusPrimitive**)_Right;

        *_Right = new std.bda { _Mypair = new () };

        *(viz.RectangularTorusPrimitive**)self = moved;

        return self;
    }

    internal static std.bda* onk(std.bda* self, viz.RectangularTorusPrimitive* _Ptr)
    {
        self->_Mypair._Myval2 = _Ptr;

        return self;
    }

    internal static std.bdb* onl(std.bdb* _Arg)
    {
        return _Arg;
    }

    internal static std.adh* onm(std.adh* self, std._One_then_variadic_args_t _Unused, std.bdb* _Val1, viz.RectangularTorusPrimitive** ptr)
    {
        self->_Mypair._Myval2 = (viz.PrimitiveBase*)(*(int*)(ptr));

        return self;
    }

    internal static std.bdb* onn(std.bdc* self)
    {
        return (std.bdb*)self;
    }

    /// <summary>
    /// Release for the torus owner: the pointer is returned and the stored value is nulled.
    /// </summary>
    internal static viz.RectangularTorusPrimitive* ono(std.bda* self)
    {
        var released = (viz.RectangularTorusPrimitive*)self->_Mypair._Myval2;

        self->_Mypair._Myval2 = default;

        return (viz.RectangularTorusPrimitive*)released;
    }

    internal static std.bdb* onp(std.bda* self)
    {
        return (std.bdb*)self;
    }

    internal static std.adr* onr(std.adr* self, std.bdb* _Other)
    {
        return self;
    }

    internal static std.bdc* ons(std.bdc* self, std._Zero_then_variadic_args_t _Unused, viz.RectangularTorusPrimitive** ptr)
    {
        self->_Mypair._Myval2 = (viz.RectangularTorusPrimitive*)(*(int*)(ptr));

        return self;
    }

    internal static viz.RectangularTorusPrimitive** ont(viz.RectangularTorusPrimitive** _Arg)
    {
        return _Arg;
    }

    internal static viz.RectangularTorusPrimitive* onu(viz.RectangularTorusPrimitive** _Val, void** _New_val)
    {
        int _Result = (int)(*_Val);

        *_Val = (viz.RectangularTorusPrimitive*)(*_New_val);

        return (viz.RectangularTorusPrimitive*)_Result;
    }

    internal static viz.RectangularTorusPrimitive** onv(viz.RectangularTorusPrimitive** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the first 4 bytes of the shape as the ShapeManager pointer.
    /// </summary>
    internal static viz.ShapeManager* onw(viz.Shape* self)
    {
        return (viz.ShapeManager*)(*(int*)(self));
    }

    internal static viz.ShapeType onx(viz.Shape* self)
    {
        return (viz.ShapeType)(uint)self->Type;
    }

    /// <summary>
    /// Returns the address at byte 8. This and the other offset accessors (32, 64, 80, 140, 180 and
    /// 192) hard-code Shape's layout, so adding, removing or resizing a field before them changes
    /// what they point at.
    /// </summary>
    internal static std.abl* ony(viz.Shape* self)
    {
        return (std.abl*)((nint)((void*)self) + 8);
    }

    /// <summary>
    /// Address of the member at byte 32, typed the same as the one at byte 8.
    /// </summary>
    internal static std.abl* ooa(viz.Shape* self)
    {
        return (std.abl*)((nint)((void*)self) + 32);
    }

    internal static float ooc(viz.Shape* self)
    {
        return self->Thickness;
    }

    internal static void ood(viz.Shape* self, float thickness)
    {
        self->Thickness = thickness;
    }

    internal static viz.StrokePattern ooe(viz.Shape* self)
    {
        return self->StrokePattern;
    }

    internal static void oof(viz.Shape* self, viz.StrokePattern pattern)
    {
        self->StrokePattern = pattern;
    }

    internal static viz.rc* oog(viz.Shape* self)
    {
        return (viz.rc*)((nint)((void*)self) + 64);
    }

    internal static std.bel* ooh(viz.Shape* self)
    {
        return (std.bel*)((nint)((void*)self) + 80);
    }

    internal static viz.aci* ooi(viz.Shape* self)
    {
        return (viz.aci*)((nint)((void*)self) + 140);
    }

    /// <summary>
    /// Each flag getter returns one bool field, marshaled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ooj(viz.Shape* self)
    {
        return self->IsFinialized;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ook(viz.Shape* self)
    {
        return self->IsVisible;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ool(viz.Shape* self)
    {
        return self->HasTexture;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool oom(viz.Shape* self)
    {
        return self->IsDoubleSided;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool oon(viz.Shape* self)
    {
        return self->HasOverlay;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ooo(viz.Shape* self)
    {
        return self->CastShadows;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool oop(viz.Shape* self)
    {
        return self->UseDepthBias;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ooq(viz.Shape* self)
    {
        return self->IsPickable;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool oor(viz.Shape* self)
    {
        return self->UseStencil;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool oos(viz.Shape* self)
    {
        return self->InheritTransform;
    }

    /// <summary>
    /// Only setter among the flags; it writes InheritTransform.
    /// </summary>
    internal static void oot(viz.Shape* self, [MarshalAs(UnmanagedType.U1)] bool isEnabled)
    {
        self->InheritTransform = isEnabled;
    }

    internal static float oou(viz.Shape* self)
    {
        return self->ScreenSpaceSize;
    }

    internal static void oov(viz.Shape* self, float screenSize)
    {
        self->ScreenSpaceSize = screenSize;
    }

    /// <summary>
    /// The three floats at byte 180, typed for the vector helpers.
    /// </summary>
    internal static viz.qn* oow(viz.Shape* self)
    {
        return (viz.qn*)((nint)((void*)self) + 180);
    }

    /// <summary>
    /// The four floats at byte 192, usable with the quaternion helpers.
    /// </summary>
    internal static viz.bcy* ooy(viz.Shape* self)
    {
        return (viz.bcy*)((nint)((void*)self) + 192);
    }

    [SpecialName]
    internal static viz.li.__l2.bde* opa(viz.li.__l2.bde* self, viz.li.__l2.bde* _Other)
    {
        return self;
    }

    /// <summary>
    /// Reads the first 4-byte word of _Val as the start of an array of rc.
    /// </summary>
    internal static viz.rc* opb(std.ber* _Val)
    {
        return (viz.rc*)(*(int*)(_Val));
    }

    /// <summary>
    /// Element count: the second word minus the first, shifted right by 4, i.e. 16 bytes per
    /// element. Words 0x1000 and 0x1040 give 64 bytes, so 4 elements.
    /// </summary>
    internal static uint opc(std.ber* _Val)
    {
        return (uint)((*(int*)((nint)_Val + 4) - *(int*)(_Val)) >> 4);
    }

    /// <summary>
    /// Returns _Var's storage as a qn only when the byte at offset 44 is zero. Any other value
    /// calls pgy, and null is returned.
    /// </summary>
    internal static viz.qn* opd(std.bel* _Var)
    {
        if (*(sbyte*)((nint)_Var + 44) == 0)
        {
            return (viz.qn*)(_Var);
        }

        pgy();

        return default;
    }

    /// <summary>
    /// Same test and result as opd.
    /// </summary>
    internal static viz.qn* ope(std.bel* _Var)
    {
        if (*(sbyte*)((nint)_Var + 44) == 0)
        {
            return (viz.qn*)(_Var);
        }

        pgy();

        return default;
    }

    internal static viz.qn* opf(std.bes* _Obj)
    {
        return (viz.qn*)_Obj;
    }

    /// <summary>
    /// Returns the byte at offset 44 read as signed, so a byte of 0xFF becomes 4294967295 rather
    /// than 255.
    /// </summary>
    internal static uint opg(std.beu* self)
    {
        return (uint)(*(sbyte*)((nint)self + 44));
    }
}
