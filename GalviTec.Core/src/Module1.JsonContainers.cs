/*
 * Helpers that work on native memory through raw pointer offsets and 32-bit words. Most of the
 * code manages a growable sequence of 16-byte elements stored as three words (first, last, end of
 * capacity). Each element has a tag byte at offset 0 and a payload at offset 8, which kzq tears
 * down. Growth helpers (kvq, kwg, kwt, kww) and teardown helpers (kur, kyd, kwi, kwl) keep those
 * three words consistent. Every free goes through kzo, which needs the byte count used at
 * allocation, because blocks of 4096 bytes or more come from kvr as aligned pointers with the raw
 * pointer stored just before them. Smaller groups clear node trees, free byte buffers and fill
 * small float and 64-bit records.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using qm = nlohmann.json_abi_v3_11_3.qm;
using detail = nlohmann.json_abi_v3_11_3.detail;

internal partial class Module1
{
    [DllImport("c", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_invoke_watson", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _invoke_watson(char* p0, char* p1, char* p2, uint p3, uint p4);

    /// <summary>
    /// Copies only the first 4 bytes of source into _Location, so on a 32-bit layout the stored
    /// pointer is copied, not the text it points to. It returns _Location so calls can be chained.
    /// </summary>
    internal static unsafe sbyte** ksx(sbyte** _Location, sbyte** source)
    {
        *(int*)_Location = *(int*)source;
        return _Location;
    }

    internal static unsafe sbyte** ksy(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe sbyte** ksz(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void kta(sbyte** _Obj, sbyte** source)
    {
        *(int*)_Obj = *(int*)source;
    }

    internal static unsafe sbyte* ktc(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void ktd(std._Fake_proxy_ptr_impl* self)
    {
    }

    internal static unsafe viz.ViewManager* kte(std.abb* self)
    {
        // The first word of the std.abb record is read as a pointer. Nothing is checked, so a zero
        // word gives a null ViewManager.
        return (viz.ViewManager*)(*(uint*)self);
    }

    internal static unsafe viz.ViewManager* ktf(viz.Core* self)
    {
        // Reads the 32-bit word stored 260 bytes into the viz.Core record and treats it as the
        // ViewManager pointer.
        return (viz.ViewManager*)(*(uint*)((nint)self + 260));
    }

    internal static unsafe std.zo* ktg(std.zo* self)
    {
        return self;
    }

    /// <summary>
    /// Zeroes the three words (offsets 0, 4, 8), leaving an empty record with no storage before any
    /// other helper uses it.
    /// </summary>
    internal static unsafe std.abt* kth(std.abt* self)
    {
        *(uint*)self = 0u;
        *(uint*)((nint)self + 4) = 0u;
        *(uint*)((nint)self + 8) = 0u;
        return self;
    }

    internal static unsafe std.zp* kti(std.zp* self, std._Zero_then_variadic_args_t tag)
    {
        *(uint*)self = 0u;
        *(uint*)((nint)self + 4) = 0u;
        *(uint*)((nint)self + 8) = 0u;
        return self;
    }

    internal static unsafe void ktj(std._Container_base0* self, std._Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// Sets first, last and capacity end to zero. kyd and kwt test the first word for zero to
    /// decide whether any storage needs freeing.
    /// </summary>
    internal static unsafe std.uy* kno(std.uy* self)
    {
        *(uint*)self = 0u;
        *(uint*)((nint)self + 4) = 0u;
        *(uint*)((nint)self + 8) = 0u;
        return self;
    }

    internal static unsafe uint ktl(std.uy* self)
    {
        // Size in elements is (last - first) / 16. For example, first 0x1000 and last 0x1030 give
        // 3.
        return (uint)(((*(uint*)((nint)self + 4) - *(uint*)self)) >> 4);
    }

    internal static unsafe void ktm(std.abu* self)
    {
        // The pointer at offset 4 is freed with capacity (offset 8) times 16 bytes, matching how
        // kwg sized it. Elements are not torn down here.
        if (*(uint*)((nint)self + 4u) != 0u)
        {
            kzo((void*)(*(uint*)((nint)self + 4u)), *(uint*)((nint)self + 8u) * 16u);
        }
    }

    internal static unsafe std.yx* ktp(std.yx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.yx* ktq(std.tj* self)
    {
        return (std.yx*)self;
    }

    internal static unsafe uint ktr(std.tj* self)
    {
        return *(uint*)((nint)self + 4u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kts(std.uy* self)
    {
        // The sequence is empty exactly when the first and last words are equal, including the
        // all-zero state set by kno.
        return (byte)((*(uint*)self == (*(uint*)((nint)self + 4u))) ? 1u : 0u) != 0;
    }

    internal static unsafe qm* ktt(std.uy* self)
    {
        // Points at the element just before last. The caller must ensure the sequence is not empty
        // (kts false), or this points 16 bytes before the storage.
        return (qm*)((*(uint*)((nint)self + 4u)) - 16u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ktv(qm* self)
    {
        // Compares the tag byte at offset 0 with 2. kus below does the same test against 1.
        return (byte)((0x02u == *(byte*)self) ? 1u : 0u) != 0;
    }

    internal static unsafe void ktw(std.ok* _First, std.ok* _Last)
    {
    }

    internal static unsafe qm* ktx(qm* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe qm* kty(std.ok* self)
    {
        return (qm*)(*(uint*)self);
    }

    internal static unsafe qm* ktz(std.ok* _It)
    {
        return (qm*)(*(uint*)_It);
    }

    internal static unsafe std.oj* kua(std.oj* _It, int _Off)
    {
        return _It;
    }

    internal static unsafe int kub(qm** _First, qm** _Last)
    {
        // Element distance between two positions, using 16-byte elements: a 0x40 byte gap gives 4.
        return (*(int*)_Last - *(int*)_First) >> 4;
    }

    internal static unsafe std.oj* kuc(std.oj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.oj* kue(std.oj* self)
    {
        return self;
    }

    internal static unsafe std.oj* kuf(std.oj* self, qm* _Val)
    {
        // The first word of the record holds the owning sequence, stored by kuk or kul. Appending
        // goes through kww, so a full sequence takes kww's slow path.
        kww((std.uy*)(*(uint*)self), _Val);
        return self;
    }

    internal static unsafe std.oj* kug(std.oj* self)
    {
        return self;
    }

    internal static unsafe std.uy* kuj(std.uy* _Val)
    {
        return _Val;
    }

    internal static unsafe std.oj* kuk(std.oj* self, std.uy* _Cont)
    {
        *(int*)self = (int)_Cont;
        return self;
    }

    internal static unsafe std.oj* kul(std.oj* self, std.uy* _Cont)
    {
        *(int*)self = (int)_Cont;
        return self;
    }

    internal static unsafe std.ok* kum(std.uy* self, std.ok* result)
    {
        *(uint*)result = *(uint*)((nint)self + 4u);
        return result;
    }

    internal static unsafe std.oz* kun(std.oz* self, qm* _Parg, std._Container_base0* _Pvector)
    {
        *(uint*)self = (uint)_Parg;
        return self;
    }

    internal static unsafe std.ok* kuo(std.ok* self, qm* pointer, std._Container_base0* container)
    {
        *(uint*)self = (uint)pointer;
        return self;
    }

    internal static unsafe std.abt* kup(std.abt* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ok* kuq(std.uy* self, std.ok* result)
    {
        *(uint*)result = *(uint*)self;
        return result;
    }

    internal static unsafe void kur(std.uy* self)
    {
        // The loop runs only when the sequence is not empty. Each element's payload at offset 8 is
        // torn down by kzq using its tag byte.
        if ((byte)(*(uint*)self != *(uint*)((nint)self + 4u) ? 1u : 0u) != 0)
        {
            qm* p;
            uint num = *(uint*)((nint)self + 4u);
            p = (qm*)(*(uint*)self);
            if ((byte)((uint)p != num ? 1u : 0u) != 0)
            {
                do
                {
                    kzq((qm.json_value*)((nint)p + 8), (detail.value_t)(*(byte*)p));
                    p = (qm*)((nint)p + 16);
                } while ((uint)p != num);
            }
            *(uint*)((nint)self + 4u) = *(uint*)self;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kus(qm* self)
    {
        return (byte)((0x01u == *(byte*)self) ? 1u : 0u) != 0;
    }

    internal static unsafe void kut(std._Iterator_base0* self, void* owner)
    {
    }

    internal static unsafe std.pg* kuu(std.pg* self, std.ud* _Pnode, std.yx* _Plist)
    {
        *(uint*)self = (uint)_Pnode;
        return self;
    }

    internal static unsafe std.abv* kuv(std.abv* self, std.ud* node, std.yx* list)
    {
        *(uint*)self = (uint)node;
        return self;
    }

    internal static unsafe std.abv* kva(std.abv* self)
    {
        kuz((std.pg*)self);
        return self;
    }

    internal static unsafe std.uu* kvc(std.pg* self)
    {
        // Returns the address 16 bytes past the start of the node held in the first word, where
        // the node's stored value is read from.
        return (std.uu*)((nint)(*(uint*)self) + 16u);
    }

    internal static unsafe std.uu* kvd(std.abv* self)
    {
        return (std.uu*)((nint)(*(uint*)self) + 16u);
    }

    internal static unsafe qm* kve(qm* _Val)
    {
        return _Val;
    }

    internal static unsafe void kvg(std.uy* self, qm* first, qm* last)
    {
    }

    /// <summary>
    /// Constructs a copy of value at the last position and then moves last forward by 16. Nothing
    /// checks capacity, so the caller must already know last is below the capacity end, as kww
    /// does.
    /// </summary>
    internal static unsafe qm* kvh(std.uy* self, qm* value)
    {
        kvf((qm*)(*(uint*)((nint)self + 4u)), value);
        uint result = *(uint*)((nint)self + 4u);
        *(uint*)((nint)self + 4u) = *(uint*)((nint)self + 4u) + 16u;
        return (qm*)result;
    }

    internal static unsafe uint kvj(std.uy* self)
    {
        // Capacity in elements: (capacity end - first) / 16.
        return (uint)(((*(uint*)((nint)self + 8u) - *(uint*)self)) >> 4);
    }

    internal static unsafe uint* kvk(uint* _Left, uint* _Right)
    {
        // Returns the pointer to the smaller value, and _Left on a tie. Values 5 and 5 return
        // _Left, and 7 and 3 return _Right.
        uint* result = ((*_Right >= *_Left) ? _Left : _Right);
        return result;
    }

    internal static unsafe uint kvl(std.zo* allocator)
    {
        // 268435455 is the largest count whose size in 16-byte elements (count * 16 = 4294967280)
        // still fits in 32 bits. kwf, kwg and kvq all use this limit.
        return 268435455u;
    }

    internal static unsafe std.zo* kvm(std.zp* self)
    {
        return (std.zo*)self;
    }

    internal static unsafe std.zo* kvn(std.uy* self)
    {
        return (std.zo*)self;
    }

    internal static int kvo()
    {
        return 0x7fffffff;
    }

    internal static unsafe uint kvp(std.uy* self)
    {
        return 268435455u;
    }

    internal static unsafe uint kvq(std.uy* self, uint _Newsize)
    {
        // Current capacity in elements. Growth adds half again, unless that would pass the limit,
        // in which case the limit is returned.
        uint num = ((*(uint*)((nint)self + 8u) - *(uint*)self) >> 4);
        uint result;
        // Testing num > limit - num/2 avoids overflow when computing num + num/2. Example:
        // capacity 10 gives 15, so a request for 11 gets 15 and a request for 20 gets 20.
        if (num > 268435455 - (num >> 1))
        {
            result = 268435455;
        }
        else
        {
            uint num2 = (num >> 1) + num;
            result = ((num2 >= _Newsize) ? num2 : _Newsize);
        }
        return result;
    }

    internal static unsafe void* kvr(uint _Bytes)
    {
        // Adds 35 spare bytes so the result can be aligned up to 32 with at least 4 bytes in front
        // for the raw pointer. If the addition wraps, num is not larger than _Bytes and kwe is
        // called.
        uint num = (_Bytes + 35u);
        if (num <= _Bytes)
        {
            kwe();
        }
        uint num2 = (uint)@new(num);
        if (num2 == 0u)
        {
            _invoke_watson(null, null, null, 0u, 0u);
        }
        // Rounds up to a 32-byte boundary and stores the raw pointer in the 4 bytes just below the
        // result. Raw 0x1004 gives 0x1020 with 0x1004 stored at 0x101C. The gap is always 4 to 35
        // bytes, which kzo checks on free.
        uint result = (num2 + 35u) & ~31u;
        *(uint*)(result - 4u) = num2;
        return (void*)result;
    }

    internal static unsafe void* kvs(uint _Bytes)
    {
        return @new(_Bytes);
    }

    internal static unsafe void* kvt(uint _Bytes)
    {
        // A request for zero bytes returns null without allocating. Requests of 4096 bytes or more
        // take the aligned path, so the matching kzo call must pass the same size.
        if (_Bytes == 0u)
        {
            return null;
        }
        if (_Bytes >= 4096u)
        {
            return kvr(_Bytes);
        }
        return @new(_Bytes);
    }

    internal static uint kwf(uint _Count)
    {
        // Converts an element count to bytes at 16 per element. Counts above the limit call kwe
        // first, so the multiplication cannot wrap.
        if (_Count > 268435455)
        {
            kwe();
        }
        return _Count * 16u;
    }

    internal static unsafe qm* kwg(std.zo* self, uint _Count)
    {
        if (_Count > 268435455)
        {
            kwe();
        }
        uint _Bytes = _Count * 16u;
        void* result;
        if (_Bytes == 0u)
        {
            result = null;
        }
        else if (_Bytes >= 4096)
        {
            result = kvr(_Bytes);
        }
        else
        {
            result = @new(_Bytes);
        }
        return (qm*)result;
    }

    internal static unsafe qm* kwh(std.zo* _Al, uint* _Count)
    {
        return kwg(_Al, *_Count);
    }

    internal static unsafe void kwi(std.uy._Reallocation_guard2* self)
    {
        // Acts only while the word at offset 4 still holds a buffer. Elements built so far, from
        // offset 12 up to offset 16, are torn down, then the buffer is freed using the capacity at
        // offset 8.
        if (*(uint*)((nint)self + 4u) != 0u)
        {
            qm* p;
            qm* num = ((qm*)(*(uint*)((nint)self + 16u)));
            p = (qm*)(*(uint*)((nint)self + 12u));
            if ((byte)((uint)p != (uint)num ? 1u : 0u) != 0)
            {
                do
                {
                    kzq((qm.json_value*)((nint)p + 8), (detail.value_t)(*(byte*)p));
                    p = (qm*)((nint)p + 16);
                } while ((uint)p != (uint)num);
            }
            kzo((void*)(*(uint*)((nint)self + 4u)), *(uint*)((nint)self + 8u) * 16u);
        }
    }

    internal static unsafe qm* kwj(qm** _It)
    {
        return (qm*)(*(uint*)_It);
    }

    /// <summary>
    /// Starts both range positions at _Dest and records the allocator. Elements are later built
    /// between word 0 and word 4 as word 4 moves forward.
    /// </summary>
    internal static unsafe std.zs* kwk(std.zs* self, qm* _Dest, std.zo* _Al_)
    {
        *(uint*)self = (uint)_Dest;
        *(uint*)((nint)self + 4u) = (uint)_Dest;
        *(uint*)((nint)self + 8u) = (uint)_Al_;
        return self;
    }

    /// <summary>
    /// Tears down every element from word 0 up to word 4, meaning those built since kwk. If kwr has
    /// already run, both words are equal and nothing is done.
    /// </summary>
    internal static unsafe void kwl(std.zs* self)
    {
        qm* _Ptr;
        qm* num = ((qm*)(*(uint*)((nint)self + 4u)));
        _Ptr = (qm*)(*(uint*)self);
        if ((byte)((uint)_Ptr != (uint)num ? 1u : 0u) != 0)
        {
            do
            {
                kzq((qm.json_value*)((nint)_Ptr + 8), (detail.value_t)(*(byte*)_Ptr));
                _Ptr = (qm*)((nint)_Ptr + 16);
            } while ((uint)_Ptr != (uint)num);
        }
    }

    internal static unsafe void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe detail.json_default_base* kwm(detail.json_default_base* _Arg)
    {
        return _Arg;
    }

    internal static unsafe qm.data* kwn(qm.data* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Moves word 0 up to word 4 so that a later kwl destroys nothing, and returns the end of the
    /// built range. This is how built elements are kept once construction succeeds.
    /// </summary>
    internal static unsafe qm* kwr(std.zs* self)
    {
        *(uint*)self = *(uint*)((nint)self + 4u);
        return (qm*)(*(uint*)((nint)self + 4u));
    }

    internal static unsafe void kwt(std.uy* self, qm* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        // The old buffer, if any, has its elements torn down and is freed with its full capacity
        // in bytes before the new buffer's words are installed.
        if (*(uint*)self != 0u)
        {
            qm* p;
            qm* num = ((qm*)(*(uint*)((nint)self + 4u)));
            p = (qm*)(*(uint*)self);
            if ((byte)((uint)p != (uint)num ? 1u : 0u) != 0)
            {
                do
                {
                    kzq((qm.json_value*)((nint)p + 8), (detail.value_t)(*(byte*)p));
                    p = (qm*)((nint)p + 16);
                } while ((uint)p != (uint)num);
            }
            kzo((void*)(*(uint*)self), (uint)(((*(uint*)((nint)self + 8u) - *(uint*)self)) >> 4) * 16u);
        }
        *(uint*)self = (uint)((int)_Newvec);
        *(uint*)((nint)self + 4u) = (uint)((int)_Newsize * 16 + (nint)_Newvec);
        *(uint*)((nint)self + 8u) = (uint)((int)_Newcapacity * 16 + (nint)_Newvec);
    }

    internal static unsafe qm* kwv(qm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe qm* kww(std.uy* self, qm* value)
    {
        // Fast path: while last is below the capacity end, a copy is built in place and last moves
        // forward by 16.
        if (*(uint*)((nint)self + 4u) != *(uint*)((nint)self + 8u))
        {
            kvf((qm*)(*(uint*)((nint)self + 4u)), value);
            uint result = *(uint*)((nint)self + 4u);
            *(uint*)((nint)self + 4u) = *(uint*)((nint)self + 4u) + 16u;
            return (qm*)result;
        }
        uint num = *(uint*)((nint)self + 4u);
        // A full sequence hands the insert at the end position to kwu. The returned pointer refers
        // to the new element.
        return kwu(self, (qm*)num, value);
    }

    internal static unsafe void kwx(std.uy* self, qm* _Val)
    {
        kww(self, _Val);
    }

    internal static unsafe void kwy(std.yx* self, std.ud* _Ptr)
    {
    }

    internal static unsafe void kwz(std.tj* self)
    {
        std.ud* ptr;
        // Word 0 is the head node, and the word at its offset 4 is where the walk starts. Nodes
        // whose byte at offset 13 is nonzero stop the walk.
        std.ud* num2 = ((std.ud*)(*(uint*)self));
        ptr = (std.ud*)(*(uint*)((nint)num2 + 4u));
        if (*(sbyte*)((nint)ptr + 13u) == 0)
        {
            do
            {
                // The child at offset 8 is cleared by recursion, then the walk moves to the child
                // at offset 0 before freeing the current node. Recursion therefore follows only
                // one side.
                kxj((std.yx*)self, (std.ur*)self, (std.ud*)(*(uint*)((nint)ptr + 8u)));
                std.ud* indirectPtr = ptr;
                ptr = (std.ud*)(*(uint*)ptr);
                kxh((std.ur*)self, indirectPtr);
            } while (*(sbyte*)((nint)ptr + 13u) == 0);
        }
        *(uint*)((nint)num2 + 4u) = (uint)((int)num2);
        *(uint*)num2 = (uint)((int)num2);
        *(uint*)((nint)num2 + 8u) = (uint)((int)num2);
        *(uint*)((nint)self + 4u) = 0u;
    }

    internal static unsafe std.zd* kxa(std.zd* self)
    {
        return self;
    }

    internal static unsafe std.yx* kxb(std.yx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.yx* aljx(std.tj* self)
    {
        return (std.yx*)self;
    }

    internal static unsafe std.uu* kxg(std.uu* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ud* kxi(std.ud** _Val, std.ud** _New_val)
    {
        // Stores the new value and returns the old one, as an exchange does.
        uint num = *(uint*)_Val;
        *(uint*)_Val = *(uint*)_New_val;
        return (std.ud*)num;
    }

    /// <summary>
    /// The same recursive clear kwz uses, starting from _Rootnode. Each node is freed through kxh
    /// and the head is left unchanged.
    /// </summary>
    internal static unsafe void kxj(std.yx* self, std.ur* _Al, std.ud* _Rootnode)
    {
        if (*(sbyte*)((nint)_Rootnode + 13u) == 0)
        {
            do
            {
                kxj(self, _Al, (std.ud*)(*(uint*)((nint)_Rootnode + 8u)));
                std.ud* indirectPtr = _Rootnode;
                _Rootnode = (std.ud*)(*(uint*)_Rootnode);
                kxh(_Al, indirectPtr);
            } while (*(sbyte*)((nint)_Rootnode + 13u) == 0);
        }
    }

    internal static unsafe void kxk(std.ud** _Obj)
    {
    }

    internal static unsafe void kxl(std.ur* self, std.ud* _Ptr, uint _Count)
    {
        // Tree nodes are 56 bytes each, so the byte count passed to kzo is _Count * 56.
        kzo((void*)_Ptr, _Count * 56u);
    }

    internal static unsafe void kxm(std.ur* _Al, std.ud* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 56u);
    }

    internal static unsafe void kxn(std.ur* _Al, std.ud* _Ptr)
    {
        kzo((void*)_Ptr, 56u);
    }

    internal static unsafe std.ur* aljn(std.zg* self)
    {
        return (std.ur*)self;
    }

    internal static unsafe std.ur* aljo(std.tj* self)
    {
        return (std.ur*)self;
    }

    internal static unsafe void kxp(std.tj* self)
    {
        kxo((std.yx*)self, (std.ur*)self);
    }

    internal static unsafe void kxq(std.uz* self)
    {
        kxo((std.yx*)self, (std.ur*)self);
    }

    /// <summary>
    /// Runs kxo on the object, and frees its 8 bytes as well only when bit 0 of flags is set. kxx,
    /// kyf and kzi follow the same flag rule with 16, 12 and 32 bytes.
    /// </summary>
    internal static unsafe void* kxr(std.uz* self, uint flags)
    {
        kxo((std.yx*)self, (std.ur*)self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 8u);
        }
        return (void*)self;
    }

    internal static unsafe void kxs(std.uz* _Location)
    {
        kxo((std.yx*)_Location, (std.ur*)_Location);
    }

    internal static unsafe void kxt(std.zd* allocator, std.uz* _Ptr)
    {
        kxo((std.yx*)_Ptr, (std.ur*)_Ptr);
    }

    internal static unsafe void kxu(std.zd* self, std.uz* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 3);
    }

    internal static unsafe void kxv(std.zd* _Al, std.uz* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count << 3);
    }

    internal static unsafe std.yc* kxw(std.yc* self)
    {
        return self;
    }

    internal static unsafe std.zo* aljy(std.zp* self)
    {
        return (std.zo*)self;
    }

    internal static unsafe std.zo* aljz(std.uy* self)
    {
        return (std.zo*)self;
    }

    internal static unsafe void* kxx(qm* self, uint flags)
    {
        // The payload at offset 8 is torn down according to the tag byte at offset 0. The
        // element's own 16 bytes are freed only when bit 0 of flags is set.
        kzq((qm.json_value*)((nint)self + 8), (detail.value_t)(*(byte*)self));
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 16u);
        }
        return (void*)self;
    }

    internal static unsafe void kxy(qm* _Location)
    {
        kzq((qm.json_value*)((nint)_Location + 8), (detail.value_t)(*(byte*)_Location));
    }

    internal static unsafe void kxz(std.zo* allocator, qm* _Ptr)
    {
        kzq((qm.json_value*)((nint)_Ptr + 8), (detail.value_t)(*(byte*)_Ptr));
    }

    internal static unsafe qm* kya(qm* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Tears down each element in [_First, _Last) without freeing storage. An empty range does
    /// nothing.
    /// </summary>
    internal static unsafe void kyb(qm* _First, qm* _Last, std.zo* _Al)
    {
        if ((uint)_First != (uint)_Last)
        {
            do
            {
                kzq((qm.json_value*)((nint)_First + 8), (detail.value_t)(*(byte*)_First));
                _First = (qm*)((nint)_First + 16);
            } while ((uint)_First != (uint)_Last);
        }
    }

    internal static unsafe void kyc(std.zo* self, qm* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 16u);
    }

    internal static unsafe void kyd(std.uy* self)
    {
        // Does nothing on a record whose first word is zero, so calling it twice is harmless.
        // Otherwise it destroys all elements and frees the full capacity.
        if (*(uint*)self != 0u)
        {
            qm* _Ptr;
            uint num = *(uint*)((nint)self + 4u);
            _Ptr = (qm*)(*(uint*)self);
            if ((byte)((uint)_Ptr != (uint)num ? 1u : 0u) != 0)
            {
                do
                {
                    kzq((qm.json_value*)((nint)_Ptr + 8), (detail.value_t)(*(byte*)_Ptr));
                    _Ptr = (qm*)((nint)_Ptr + 16);
                } while ((uint)_Ptr != (uint)num);
            }
            kzo((void*)(*(uint*)self), (uint)(((*(uint*)((nint)self + 8u) - *(uint*)self)) >> 4) * 16u);
            *(uint*)self = 0u;
            *(uint*)((nint)self + 4u) = 0u;
            *(uint*)((nint)self + 8u) = 0u;
        }
    }

    internal static unsafe void kye(std.uy* self)
    {
        kyd(self);
    }

    internal static unsafe void* kyf(std.uy* self, uint flags)
    {
        kyd(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 12u);
        }
        return (void*)self;
    }

    internal static unsafe void kyg(std.uy* _Location)
    {
        kyd(_Location);
    }

    internal static unsafe void kyh(std.yc* allocator, std.uy* _Ptr)
    {
        kyd(_Ptr);
    }

    internal static unsafe void kyi(std.yc* self, std.uy* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 12u);
    }

    internal static unsafe void kyj(std.yc* _Al, std.uy* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 12u);
    }

    internal static unsafe std.vg* kyk(std.vg* self)
    {
        return self;
    }

    internal static unsafe void kyl(std.aan._Bxty* self)
    {
    }

    internal static unsafe void kym(std.aan* self)
    {
    }

    internal static unsafe void kyn(std.aam* self)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kyo(std.aan* self)
    {
        // True when the word at offset 20 is above 15. kyu uses the same test to decide whether
        // word 0 is a separate allocation.
        return (byte)(((uint)(*(uint*)((nint)self + 20u)) > 15u) ? 1u : 0u) != 0;
    }

    internal static unsafe std.zx* aljv(std.aam* self)
    {
        return (std.zx*)self;
    }

    internal static unsafe std.zx* aljw(std.op* self)
    {
        return (std.zx*)self;
    }

    internal static unsafe void kyp(std.zx* self, sbyte* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count);
    }

    internal static unsafe void kyq(std.zx* _Al, sbyte* _Old_ptr, uint _Capacity)
    {
        // Frees _Capacity + 1 bytes. This one extra byte on top of the stored capacity matches the
        // free in kyu.
        kzo((void*)_Old_ptr, _Capacity + 1u);
    }

    internal static unsafe void kyr(sbyte** _Obj)
    {
    }

    internal static unsafe void kys(std.aan._Bxty* self)
    {
    }

    internal static unsafe void kyt(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe void kyu(std.op* self)
    {
        // When the word at offset 20 is above 15, the buffer at word 0 is freed with that value
        // plus one bytes. Either way the record is reset to length 0 at offset 16, 15 at offset 20
        // and a zero first byte.
        if ((byte)((uint)(*(uint*)((nint)self + 20u)) > 15u ? 1u : 0u) != 0)
        {
            kzo((void*)(*(uint*)self), (uint)(*(uint*)((nint)self + 20u) + 1u));
        }
        *(uint*)((nint)self + 16u) = 0u;
        *(uint*)((nint)self + 20u) = 15u;
        *(sbyte*)self = 0;
    }

    internal static unsafe void kyz(std.vg* self, std.op* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 24u);
    }

    internal static unsafe void kza(std.vg* _Al, std.op* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 24u);
    }

    internal static unsafe std.yk* kzb(std.yk* self)
    {
        return self;
    }

    internal static unsafe std.yn* aljq(std.yo* self)
    {
        return (std.yn*)self;
    }

    internal static unsafe std.yn* aljr(std.vd* self)
    {
        return (std.yn*)self;
    }

    internal static unsafe void kzc(std._Container_base0* self)
    {
    }

    internal static unsafe void kzd(byte* _First, byte* _Last, std.yn* _Al)
    {
    }

    internal static unsafe void kze(std.yn* self, byte* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count);
    }

    internal static unsafe void kzf(std.vd* self)
    {
        if (*(uint*)self != 0u)
        {
            // Frees the byte buffer with its capacity in bytes (offset 8 minus offset 0) and
            // zeroes the three words. Buffers with a zero first word are left alone.
            kzo((void*)(*(uint*)self), (uint)(*(uint*)((nint)self + 8u) - *(uint*)self));
            *(uint*)self = 0u;
            *(uint*)((nint)self + 4u) = 0u;
            *(uint*)((nint)self + 8u) = 0u;
        }
    }

    internal static unsafe void kzg(std.vd* self)
    {
        if (*(uint*)self != 0u)
        {
            kzo((void*)(*(uint*)self), (uint)(*(uint*)((nint)self + 8u) - *(uint*)self));
            *(uint*)self = 0u;
            *(uint*)((nint)self + 4u) = 0u;
            *(uint*)((nint)self + 8u) = 0u;
        }
    }

    internal static unsafe void kzh(nlohmann.json_abi_v3_11_3.va* self)
    {
        byte** ptr;
        if (*(uint*)self != 0u)
        {
            ptr = (byte**)((nint)self + 8);
            // Same free-and-zero as kzf, with the capacity end read through the word at offset 8.
            kzo((void*)(*(uint*)self), (uint)(*(uint*)ptr - *(uint*)self));
            *(uint*)self = 0u;
            *(uint*)((nint)self + 4u) = 0u;
            *((uint*)ptr) = 0u;
        }
    }

    internal static unsafe void* kzi(nlohmann.json_abi_v3_11_3.va* self, uint flags)
    {
        byte** ptr;
        if (*(uint*)self != 0u)
        {
            ptr = (byte**)((nint)self + 8);
            kzo((void*)(*(uint*)self), (uint)(*(uint*)ptr - *(uint*)self));
            *(uint*)self = 0u;
            *(uint*)((nint)self + 4u) = 0u;
            *((uint*)ptr) = 0u;
        }
        // The 32-byte record itself is freed only when bit 0 of flags is set. kzj and kzk pass 0,
        // so they only release the inner buffer.
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 32u);
        }
        return (void*)self;
    }

    internal static unsafe void kzj(nlohmann.json_abi_v3_11_3.va* _Location)
    {
        kzi(_Location, 0u);
    }

    internal static unsafe void kzk(std.yk* allocator, nlohmann.json_abi_v3_11_3.va* _Ptr)
    {
        kzi(_Ptr, 0u);
    }

    internal static unsafe void kzl(std.yk* self, nlohmann.json_abi_v3_11_3.va* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 32u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool kzm()
    {
        return false;
    }

    internal static unsafe void kzo(void* _Ptr, uint _Bytes)
    {
        // Blocks of 4096 bytes or more came from kvr, so the size is grown by the same 35 bytes
        // and the raw pointer is read from just below _Ptr.
        if (_Bytes >= 4096u)
        {
            _Bytes = _Bytes + 35u;
            uint pos = *(uint*)((nint)_Ptr - 4u);
            // The gap between _Ptr and the stored raw pointer must be 4 to 35 bytes, the range kvr
            // produces. Otherwise _invoke_watson is called with all-null arguments.
            if (((nuint)((nint)_Ptr - (int)pos - 4) <= unchecked((nuint)(nint)31)))
            {
                _Ptr = (void*)pos;
            }
            else
            {
                _invoke_watson(null, null, null, 0u, 0u);
            }
        }
        delete(_Ptr, _Bytes);
    }

    internal static unsafe void kzp(std.yk* _Al, nlohmann.json_abi_v3_11_3.va* _Ptr, uint _Count)
    {
        kzo((void*)_Ptr, _Count * 32u);
    }

    internal static unsafe void kzr(qm.data* self)
    {
        kzq((qm.json_value*)((nint)self + 8), (detail.value_t)(*(byte*)self));
    }

    internal static unsafe void kzs(qm* self)
    {
        kzq((qm.json_value*)((nint)self + 8), (detail.value_t)(*(byte*)self));
    }

    internal static unsafe qm* kzt(qm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void kzu(qm* self)
    {
    }

    internal static unsafe void kzv(qm* self, [MarshalAs(UnmanagedType.U1)] bool check_parents)
    {
    }

    internal static unsafe viz.rc* kzw(viz.AnimationColorAlphaAction* self)
    {
        // The float block used by kzx starts 24 bytes into the action record.
        return (viz.rc*)((nint)self + 24);
    }

    /// <summary>
    /// Stores four floats at offsets 0, 4, 8 and 12 in argument order.
    /// </summary>
    internal static unsafe viz.rc* kzx(viz.rc* self, float dr, float dg, float db, float da)
    {
        *(float*)self = dr;
        *(float*)((nint)self + 4) = dg;
        *(float*)((nint)self + 8) = db;
        *(float*)((nint)self + 12) = da;
        return self;
    }

    internal static unsafe viz.qn* laa(viz.qn* self, float dx, float dy, float dz)
    {
        *(float*)self = dx;
        *(float*)((nint)self + 4) = dy;
        *(float*)((nint)self + 8) = dz;
        return self;
    }

    internal static unsafe std.chrono.rl* lab(std.chrono.rl* self, long* _Val)
    {
        *(long*)self = *_Val;
        return self;
    }

    internal static unsafe long lac(std.chrono.rl* self)
    {
        return *(long*)self;
    }

    internal static unsafe uint lag(std.op* self)
    {
        // Reads the length word at offset 16, which kyu resets to 0.
        return (uint)(*(int*)((nint)self + 16u));
    }

    internal static unsafe sbyte* lai(sbyte* _First, uint _Count, sbyte _Ch)
    {
        sbyte* num = _First;
        // Writes _Ch into _Count bytes one at a time. A count of 3 fills bytes 0 to 2, and a count
        // of 0 writes nothing. The start pointer is returned either way.
        if (_Count != 0)
        {
            do
            {
                *num = _Ch;
                _Count--;
                num = (sbyte*)((nint)num + 1u);
            } while (_Count != 0);
        }
        return _First;
    }

    internal static unsafe std.zx* lap(std.zx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.aan* laq(std.aan* _Val)
    {
        return _Val;
    }

    internal static unsafe void lar(std.op* self, std.op* _Right)
    {
    }

    internal static unsafe sbyte** las(sbyte** _Location, sbyte** source)
    {
        *(uint*)_Location = *(uint*)source;
        return _Location;
    }

    internal static unsafe sbyte** lat(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void lau(sbyte** _Obj, sbyte** source)
    {
        *(uint*)_Obj = *(uint*)source;
    }

    internal static unsafe std.zx* lax(std.zx* self)
    {
        return self;
    }

    internal static unsafe void laz(std.aan* self)
    {
    }
}
