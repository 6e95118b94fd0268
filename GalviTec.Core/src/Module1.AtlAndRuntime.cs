/*
 * Implements, over raw pointers to native object layouts, the small members of ATL, MFC, GDI+, C++
 * standard library and JSON helper types: copy and move assignment, attach and detach of handles,
 * buffer allocation and release, checked arithmetic and bounds checks. Most members take the
 * object as a self pointer and read or write its fields at fixed byte offsets as 32-bit values, so
 * the layouts assume 4-byte pointers. Ownership moves by copying a pointer into the destination
 * and zeroing it in the source. Failures come back either as negative HRESULT-style int results or
 * by passing the code to aanc.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Copy-assigns a CComBSTR by duplicating src's string into a new allocation stored in self, so
    /// the two objects never share one BSTR. A null source gives a null self. The copy uses the
    /// stored byte length rather than a terminator, so embedded zero characters and odd byte counts
    /// survive.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CComBSTR* aans(ATL.CComBSTR* self, ATL.CComBSTR* src)
    {
        char* copy;
        if (*(int*)src == 0)
        {
            copy = null;
        }
        else if (*(int*)src != 0)
        {
            uint length = SysStringByteLen((char*)(*(int*)src));
            copy = SysAllocStringByteLen((sbyte*)(*(int*)src), length);
        }
        else
        {
            copy = SysAllocStringByteLen(null, 0u);
        }
        *(int*)self = (int)copy;
        // A null copy counts as a failure only when src held a string; copying a null source also
        // yields null and is not an error.
        if (*(int*)src != 0 && copy == null)
        {
            aanc(-2147024882);
        }
        return self;
    }

    /// <summary>
    /// Returns a fresh byte-for-byte duplicate of self's string, which the caller then owns while
    /// self keeps its own. The result is null when self is empty, and also null if the allocation
    /// fails, with no error raised.
    /// </summary>
    internal static unsafe char* aant(ATL.CComBSTR* self)
    {
        if (*(int*)self == 0)
        {
            return null;
        }
        if (*(int*)self != 0)
        {
            uint length = SysStringByteLen((char*)(*(int*)self));
            return SysAllocStringByteLen((sbyte*)(*(int*)self), length);
        }
        return SysAllocStringByteLen(null, 0u);
    }

    /// <summary>
    /// True when self holds no string at all; an allocated empty string counts as non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aanu(ATL.CComBSTR* self)
    {
        return *(int*)self == 0;
    }

    /// <summary>
    /// Copy-assigns a CComVariant. The type tag is zeroed first so that VariantCopy treats the
    /// destination as empty and does not try to release whatever bytes it held.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CComVariant* aapb(ATL.CComVariant* self, ATL.CComVariant* varSrc)
    {
        *(short*)self = 0;
        int hresult = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        // On failure the tag becomes 10 and the failing code goes into the value slot at offset 8,
        // so self records the error instead of a half-copied value; the code is then passed to
        // aanc.
        if (hresult < 0)
        {
            *(short*)(self) = 10;
            *(int*)((nint)self + 8) = hresult;
            aanc(hresult);
        }
        return self;
    }

    /// <summary>
    /// Copies pSrc into self and returns the VariantCopy result as is, leaving error handling to
    /// the caller. Self must already hold a valid variant, since VariantCopy clears the destination
    /// first.
    /// </summary>
    internal static unsafe int aapc(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// Same copy as aapc with aapb's failure handling. Unlike aapb, the tag is not reset
    /// beforehand, so self must already hold a valid variant.
    /// </summary>
    internal static unsafe void aapd(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        int hresult = VariantCopy((tagVARIANT*)self, pSrc);
        if (hresult < 0)
        {
            *(short*)(self) = 10;
            *(int*)((nint)self + 8) = hresult;
            aanc(hresult);
        }
    }

    /// <summary>
    /// Initialises the shared empty-string data block: every field is zero except the 32-bit value
    /// at offset 12, which starts at 2.
    /// </summary>
    internal static unsafe ATL.CNilStringData* aapf(ATL.CNilStringData* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 12) = 2;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(short*)((nint)self + 16) = 0;
        *(short*)((nint)self + 18) = 0;
        return self;
    }

    /// <summary>
    /// Records the string manager in the first field; no other field changes.
    /// </summary>
    internal static unsafe void aapg(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr)
    {
        *(int*)self = (int)pMgr;
    }

    /// <summary>
    /// Copies the 64-bit span value as one unit.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CFileTimeSpan* aaph(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
    {
        *(long*)self = *(long*)span;
        return self;
    }

    /// <summary>
    /// Reports success unconditionally.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Ignores arSrc and only calls akmi on the member at offset 20 of self.
    /// </summary>
    [SpecialName]
    internal static unsafe CArchive* aapi(CArchive* self, CArchive* arSrc)
    {
        akmi((ATL.cxq*)((nint)self + 20));
        return self;
    }

    /// <summary>
    /// Has no effect; self is returned unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe CDumpContext* aapj(CDumpContext* self, CDumpContext* dcSrc)
    {
        return self;
    }

    /// <summary>
    /// Move-assigns a CHandle. The handle is read first, then h is cleared, then self takes the
    /// handle, so exactly one of the two objects ends up holding it.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CHandle* aapk(ATL.CHandle* self, ATL.CHandle* h)
    {
        void* handle = (void*)(*(int*)h);
        *(int*)h = 0;
        *(int*)self = (int)handle;
        return self;
    }

    /// <summary>
    /// Attaches a raw handle, replacing the stored value.
    /// </summary>
    internal static unsafe void aapl(ATL.CHandle* self, void* h)
    {
        *(int*)self = (int)h;
    }

    /// <summary>
    /// Detaches: returns the stored handle and clears self, so ownership passes to the caller.
    /// </summary>
    internal static unsafe void* aapm(ATL.CHandle* self)
    {
        int handle = *(int*)self;
        *(int*)self = 0;
        return (void*)handle;
    }

    /// <summary>
    /// Sets no fields and returns self.
    /// </summary>
    internal static unsafe ATL.CAtlReleaseManagedClassFactories* aapw(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    /// <summary>
    /// Registers aapz through _atexit_m so that it runs at shutdown.
    /// </summary>
    internal static unsafe void aapy()
    {
        _atexit_m(&aapz);
    }

    /// <summary>
    /// Move-assigns a CRegKey of three 32-bit fields: the key handle at 0, the value at 4 and the
    /// transaction manager pointer at 8. All three are captured before key is zeroed, so the move
    /// keeps its data even when self and key are the same object.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CRegKey* aaqa(ATL.CRegKey* self, ATL.CRegKey* key)
    {
        uint samWOW64 = (uint)(*(int*)((nint)key + 4));
        ATL.CAtlTransactionManager* transactionManager = (ATL.CAtlTransactionManager*)(*(int*)((nint)key + 8));
        HKEY__* hKey = (HKEY__*)(*(int*)key);
        *(int*)key = 0;
        *(int*)((nint)key + 4) = 0;
        *(int*)((nint)key + 8) = 0;
        *(int*)self = (int)hKey;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 4) = (int)samWOW64;
        *(int*)((nint)self + 8) = (int)transactionManager;
        return self;
    }

    /// <summary>
    /// Detaches the key handle: returns it and zeroes all three fields, including the offset 4
    /// value and the transaction manager.
    /// </summary>
    internal static unsafe HKEY__* aaqb(ATL.CRegKey* self)
    {
        int result = *(int*)self;
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return (HKEY__*)result;
    }

    /// <summary>
    /// Attaches hKey and resets the other two fields, so a key attached this way carries no
    /// samWOW64 value and no transaction manager.
    /// </summary>
    internal static unsafe void aaqc(ATL.CRegKey* self, HKEY__* hKey)
    {
        *(int*)self = (int)hKey;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }

    /// <summary>
    /// Rejects a null pointer, or one whose first field is not 44, with the same negative code.
    /// Otherwise it zeroes the field at offset 28 and sets up the critical section at offset 4
    /// through akma.
    /// </summary>
    internal static unsafe int aaqe(ATL._ATL_WIN_MODULE70* pWinModule)
    {
        if (pWinModule == null)
        {
            return -2147024809;
        }
        if (*(int*)pWinModule != 44)
        {
            return -2147024809;
        }
        *(int*)((nint)pWinModule + 28) = 0;
        int result = 0;
        // Here akma returning 0 means failure; the Win32 last error is then turned into an
        // HRESULT.
        if (akma((_RTL_CRITICAL_SECTION*)((nint)pWinModule + 4), 0u, 0u) == 0)
        {
            uint error = GetLastError();
            uint hresult;
            // A last error that is 0, or already negative as an int, passes through unchanged, so
            // a failure with no last error returns 0. A positive code keeps its low 16 bits and
            // gains the 0x80070000 prefix: error 8 becomes 0x80070008.
            if ((int)error <= 0)
            {
                hresult = error;
            }
            else
            {
                hresult = (error & 0xFFFFu) | 0x80070000u;
            }
            result = (int)hresult;
        }
        return result;
    }

    /// <summary>
    /// Exposes the manager through its interface by a plain pointer cast, which relies on that
    /// interface sitting at offset 0.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* aaqm(ATL.CAtlStringMgr* self)
    {
        return (ATL.IAtlStringMgr*)self;
    }

    /// <summary>
    /// Runs aaqh as the constructor of each static initializer object and returns self.
    /// </summary>
    internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* aaqq(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
    {
        aaqh();
        return self;
    }

    /// <summary>
    /// Returns self as an untyped pointer.
    /// </summary>
    internal static unsafe void* aaqr(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
    {
        return self;
    }

    /// <summary>
    /// Runs aaqh without any object.
    /// </summary>
    internal static unsafe void aaqs()
    {
        aaqh();
    }

    /// <summary>
    /// Releases the exception held by self through the runtime helper.
    /// </summary>
    internal static unsafe void aaqw(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Copy-constructs an exception_ptr. Both words are zeroed first so that __ExceptionPtrCopy
    /// starts from an empty pointer, then self shares _Rhs's exception.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* aaqx(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Copies the first word from _Right and clears the word at offset 4, so _Right's second field
    /// is not carried over.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Iterator_base12* aaqy(std._Iterator_base12* self, std._Iterator_base12* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        return self;
    }

    /// <summary>
    /// Copies only the first word; the word at offset 4 keeps whatever self held.
    /// </summary>
    internal static unsafe std._Iterator_base12* aaqz(std._Iterator_base12* self, std._Iterator_base12* _Right)
    {
        *(int*)self = *(int*)_Right;
        return self;
    }

    /// <summary>
    /// The low two bits of the word at offset 36 carry the representation tag, and the rest is
    /// masked off. A stored 0x00401003 yields 3.
    /// </summary>
    internal static unsafe std._Any_representation aarl(std.any* self)
    {
        return (std._Any_representation)((uint)(*(int*)((nint)self + 36)) & 3u);
    }

    /// <summary>
    /// Accepts any order value and checks nothing.
    /// </summary>
    internal static void _Check_memory_order(uint _Order)
    {
    }

    /// <summary>
    /// Copy-constructs a stop_token that shares _Other's state. When a state exists, akmh is called
    /// on the counter at its offset 0 with 1; a null state leaves self empty and touches nothing.
    /// </summary>
    [SpecialName]
    internal static unsafe std.stop_token* aarq(std.stop_token* self, std.stop_token* _Other)
    {
        std._Stop_state* state = (std._Stop_state*)(*(int*)_Other);
        *(int*)self = (int)state;
        if (state != null)
        {
            akmh((std.aos*)state, 1u, std.memory_order.memory_order_relaxed);
        }
        return self;
    }

    /// <summary>
    /// Copy-constructs a stop_source that shares _Other's state. For a non-null state, akmh gets
    /// the counter at offset 4 and the amount 2, not the offset 0 counter that a stop_token uses.
    /// </summary>
    [SpecialName]
    internal static unsafe std.stop_source* aarr(std.stop_source* self, std.stop_source* _Other)
    {
        std._Stop_state* state = (std._Stop_state*)(*(int*)_Other);
        *(int*)self = (int)state;
        if (state != null)
        {
            akmh((std.aos*)((nint)state + 4), 2u, std.memory_order.memory_order_relaxed);
        }
        return self;
    }

    /// <summary>
    /// Copies both 32-bit words of other into self.
    /// </summary>
    [SpecialName]
    internal static unsafe std.mu* ohk(std.mu* self, std.mu* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    /// <summary>
    /// Same two-word copy.
    /// </summary>
    [SpecialName]
    internal static unsafe std.eup* aasf(std.eup* self, std.eup* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    [SpecialName]
    internal static unsafe std.mw* stk(std.mw* self, std.mw* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    /// <summary>
    /// Delegates to alkd on the underlying string member and returns self.
    /// </summary>
    internal static unsafe std.filesystem.path* alrj(std.filesystem.path* self, std.filesystem.path* other)
    {
        alkd((std.abl*)self, (std.abl*)other);
        return self;
    }

    /// <summary>
    /// Delegates to lbr rather than alkd.
    /// </summary>
    [SpecialName]
    internal static unsafe std.filesystem.path* oak(std.filesystem.path* self, std.filesystem.path* other)
    {
        lbr((std.abl*)self, (std.abl*)other);
        return self;
    }

    /// <summary>
    /// Copies both 32-bit fields of the status.
    /// </summary>
    [SpecialName]
    internal static unsafe std.filesystem.file_status* aasm(std.filesystem.file_status* self, std.filesystem.file_status* other)
    {
        *(int*)self = *(int*)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        return self;
    }

    /// <summary>
    /// Copies the two float dimensions.
    /// </summary>
    [SpecialName]
    internal static unsafe Gdiplus.SizeF* aaso(Gdiplus.SizeF* self, Gdiplus.SizeF* size)
    {
        *(float*)self = *(float*)size;
        *(float*)((nint)self + 4) = *(float*)((nint)size + 4);
        return self;
    }

    [SpecialName]
    internal static unsafe Gdiplus.Size* aasp(Gdiplus.Size* self, Gdiplus.Size* size)
    {
        *(int*)self = *(int*)size;
        *(int*)((nint)self + 4) = *(int*)((nint)size + 4);
        return self;
    }

    [SpecialName]
    internal static unsafe Gdiplus.PointF* aasq(Gdiplus.PointF* self, Gdiplus.PointF* point)
    {
        *(float*)self = *(float*)point;
        *(float*)((nint)self + 4) = *(float*)((nint)point + 4);
        return self;
    }

    [SpecialName]
    internal static unsafe Gdiplus.Point* aasr(Gdiplus.Point* self, Gdiplus.Point* point)
    {
        *(int*)self = *(int*)point;
        *(int*)((nint)self + 4) = *(int*)((nint)point + 4);
        return self;
    }

    /// <summary>
    /// Copy-assigns a StringFormat by cloning. Self's native pointer is nulled first, then
    /// GdipCloneStringFormat writes the clone into that slot, and its status is kept at offset 4.
    /// </summary>
    [SpecialName]
    internal static unsafe Gdiplus.StringFormat* aass(Gdiplus.StringFormat* self, Gdiplus.StringFormat* source)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)GdipCloneStringFormat((Gdiplus.GpStringFormat*)(*(int*)source), (Gdiplus.GpStringFormat**)self);
        return self;
    }

    /// <summary>
    /// Stores the native path pointer without checking it.
    /// </summary>
    internal static unsafe void aasu(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePathArg)
    {
        *(int*)self = (int)nativePathArg;
    }

    /// <summary>
    /// Records a non-Ok status in the field at offset 4 and returns it. Ok is returned without
    /// clearing that field, so an earlier error stays recorded.
    /// </summary>
    internal static unsafe Gdiplus.Status aasv(Gdiplus.GraphicsPath* self, Gdiplus.Status status)
    {
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((nint)self + 4) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// Forwards to aaug on the same object.
    /// </summary>
    internal static unsafe void aasw(std.evf* self)
    {
        aaug((std.exe*)self);
    }

    /// <summary>
    /// Adds two unsigned values with an overflow check: the sum fits exactly when uint.MaxValue -
    /// tLeft is at least tRight. With tLeft 0xFFFFFFF0 and tRight 0x20 the headroom is 15, less
    /// than 32, so the negative code is returned and *ptResult stays untouched.
    /// </summary>
    internal static unsafe int aasy(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Same checked unsigned add as aasy.
    /// </summary>
    internal static unsafe int aasz(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Signed add guarded by the headroom test. With tLeft 2147483600 and tRight 100 the headroom
    /// is 47, too small, so the call fails without writing.
    /// </summary>
    internal static unsafe int aata(int* ptResult, int tLeft, int tRight)
    {
        if (int.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Rounds n up to a multiple of nAlign, which must be a power of two for the mask to work. For
    /// example, n 10 with nAlign 8 gives 17 &amp; ~7 = 16, while n 16 stays 16.
    /// </summary>
    internal static int aatb(int n, uint nAlign)
    {
        return n + (int)nAlign - 1 & ~(int)(nAlign - 1);
    }

    /// <summary>
    /// Releases the array. The buffer goes to free, so it must come from the C allocator; count and
    /// capacity are then zeroed whether or not a buffer existed.
    /// </summary>
    internal static unsafe void aate(ATL.ewm* self)
    {
        if (*(int*)self != 0)
        {
            int index = 0;
            if (0 < *(int*)((nint)self + 4))
            {
                do
                {
                    index++;
                }
                while (index < *(int*)((nint)self + 4));
            }
            free((void*)(*(int*)self));
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }

    /// <summary>
    /// Detaches the character pointer: returns it and clears self.
    /// </summary>
    internal static unsafe sbyte* aatg(msclr.interop.details.eww* self)
    {
        sbyte* result = (sbyte*)(*(int*)self);
        *(int*)self = 0;
        return result;
    }

    /// <summary>
    /// Returns the pointer while self keeps holding it.
    /// </summary>
    internal static unsafe sbyte* aath(msclr.interop.details.eww* self)
    {
        return (sbyte*)(*(int*)self);
    }

    /// <summary>
    /// Hands the held pointer to ajwz; self's field is not cleared.
    /// </summary>
    internal static unsafe void aati(msclr.interop.details.eww* self)
    {
        ajwz((sbyte*)(*(int*)self));
    }

    /// <summary>
    /// Stores the block that akmj returns for _size bytes.
    /// </summary>
    internal static unsafe msclr.interop.details.eww* aatj(msclr.interop.details.eww* self, uint _size)
    {
        *(int*)self = (int)akmj(_size);
        return self;
    }

    /// <summary>
    /// Copy-constructs a vector of 4-byte pointers. Self's begin, end and capacity are zeroed, then
    /// aaua fills the vector from _Right's range. The count is the byte span divided by 4: begin
    /// 0x1000 and end 0x100C give 3.
    /// </summary>
    [SpecialName]
    internal static unsafe std.evi* aatk(std.evi* self, std.evi* _Right)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        aaua(self, (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 2), (viz.ManagerBase***)_Right, (viz.ManagerBase***)((nint)_Right + 4));
        return self;
    }

    internal static unsafe void aatl(std.exe* self)
    {
        aaug(self);
    }

    /// <summary>
    /// The element count lives at offset 4.
    /// </summary>
    internal static unsafe uint aatn(std.exh* self)
    {
        return (uint)(*(int*)((nint)self + 4));
    }

    /// <summary>
    /// Starts empty, then passes _Right's length at offset 4 and data pointer at offset 0 to aauk
    /// together with 1.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exh* aato(std.exh* self, std.exh* _Right)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        aauk(self, (uint)(*(int*)((nint)_Right + 4)), *(int*)_Right, 1u);
        return self;
    }

    /// <summary>
    /// Bounds-checked access to a 16-bit element. Only indexes 0 through count - 1 are accepted;
    /// element 3, for example, lies 6 bytes past the buffer start. Any other index, negatives
    /// included, goes to aanc with a negative code, and null is returned if aanc returns.
    /// </summary>
    internal static unsafe ushort* aatq(ATL.ewm* self, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)self + 4))
        {
            return (ushort*)(nIndex * 2 + *(int*)self);
        }
        aanc(-2147483637);
        return null;
    }

    /// <summary>
    /// Same release sequence as aate: free the buffer, then zero count and capacity.
    /// </summary>
    internal static unsafe void aatr(ATL.ewm* self)
    {
        if (*(int*)self != 0)
        {
            int index = 0;
            if (0 < *(int*)((nint)self + 4))
            {
                do
                {
                    index++;
                }
                while (index < *(int*)((nint)self + 4));
            }
            free((void*)(*(int*)self));
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }

    internal static unsafe int aats(ATL.ewm* self)
    {
        return *(int*)((nint)self + 4);
    }

    /// <summary>
    /// Starts empty, with buffer, count and capacity all zero.
    /// </summary>
    internal static unsafe ATL.ewm* aatt(ATL.ewm* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    internal static unsafe viz.ManagerBase** aaty(viz.ManagerBase** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Zeroes all three vector pointers; the tag and allocator arguments are not used.
    /// </summary>
    internal static unsafe std.fcb* aatz(std.fcb* self, std._One_then_variadic_args_t __unnamed000, std.fcc* _Val1)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = 0;
        return self;
    }

    internal static unsafe std.evf* aauc(std.evf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.fcc* aaud(std.fcc* self, std.fcc* _Al)
    {
        return self;
    }

    /// <summary>
    /// The allocator shares the vector's address, so this is a plain cast.
    /// </summary>
    internal static unsafe std.fcc* aaue(std.evi* self)
    {
        return (std.fcc*)self;
    }

    /// <summary>
    /// Returns the vector's storage to kzo with its full capacity in bytes, ((capacity end - begin)
    /// &gt;&gt; 2) &lt;&lt; 2, then nulls all three pointers. A vector with a null buffer is left
    /// as is.
    /// </summary>
    internal static unsafe void aauf(std.evi* self)
    {
        if (*(int*)self != 0)
        {
            kzo((void*)(*(int*)self), (uint)((*(int*)((nint)self + 8) - *(int*)self >> 2) << 2));
            *(int*)((nint)self + 4) = 0;
            *(int*)self = 0;
            *(int*)((nint)self + 8) = 0;
        }
    }

    /// <summary>
    /// Starts with no pointer stored at offset 36.
    /// </summary>
    internal static unsafe std.exe* aaui(std.exe* self)
    {
        *(int*)((nint)self + 36) = 0;
        return self;
    }

    /// <summary>
    /// Deletes the buffer when there is one, and zeroes the data pointer and length in every case.
    /// </summary>
    internal static unsafe void aauj(std.exh* self)
    {
        if (*(int*)self != 0)
        {
            delete((void*)(*(int*)self));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)self = 0;
    }

    /// <summary>
    /// These assignments copy no fields and only return self.
    /// </summary>
    [SpecialName]
    internal static unsafe std.zx* lax(std.zx* self, std.zx* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.abm* lcm(std.abm* self, std.abm* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.fcc* aauo(std.fcc* self, std.fcc* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ewh* aaup(std.ewh* self, std.ewh* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ewg* aauq(std.ewg* self, std.ewg* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ewf* aaur(std.ewf* self, std.ewf* other)
    {
        return self;
    }

    internal static unsafe std.fcc* aaus(std.fcc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.ManagerBase*** aauu(viz.ManagerBase*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe viz.ManagerBase** aauv(viz.ManagerBase*** _It)
    {
        return *_It;
    }

    internal static unsafe viz.ManagerBase** aauw(viz.ManagerBase*** _Se)
    {
        return *_Se;
    }

    /// <summary>
    /// Copies the range from _First to _Last into _Dest through aavt and returns the slot just past
    /// the last copied one. Three pointers span 12 bytes, so the result is _Dest + 12.
    /// </summary>
    internal static unsafe viz.ManagerBase** aaux(viz.ManagerBase** _First, viz.ManagerBase** _Last, viz.ManagerBase** _Dest, std.fcc* _Al)
    {
        viz.ManagerBase** first = _First;
        viz.ManagerBase** last = _Last;
        aavt(first, last, _Dest);
        return (viz.ManagerBase**)((((nint)last - (nint)first) >> 2) * 4 + (nint)_Dest);
    }

    internal static unsafe viz.ManagerBase** aauy(viz.ManagerBase*** _Val)
    {
        return *_Val;
    }

    /// <summary>
    /// Does nothing with the range or the allocator.
    /// </summary>
    internal static unsafe void aauz(viz.ManagerBase** _First, viz.ManagerBase** _Last, std.fcc* _Al)
    {
    }

    internal static unsafe void aava(uint* _First, uint* _Last)
    {
    }

    /// <summary>
    /// Allocates _Count 32-bit slots; a count of zero returns null with no allocation. Counts above
    /// 0x3FFFFFFF go to kwe because their byte size would not fit in 32 bits: 0x40000000 &lt;&lt; 2
    /// wraps to 0.
    /// </summary>
    internal static unsafe uint* aavb(uint _Count)
    {
        if (_Count == 0u)
        {
            return null;
        }
        if (_Count > 1073741823u)
        {
            kwe();
        }
        return (uint*)(void*)@new(_Count << 2);
    }

    internal static unsafe void aavc(uint* _Obj, uint* value)
    {
        *(int*)_Obj = *(int*)value;
    }

    internal static unsafe std.fcc* aavd(std.fcb* self)
    {
        return (std.fcc*)self;
    }

    internal static unsafe std.fca* aave(std.fca* self)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Through the held pointer, hands the target vector's storage to kzo with its capacity in
    /// bytes, then nulls its three pointers. Nothing happens when either pointer is null.
    /// </summary>
    internal static unsafe void aavf(std.fek* self)
    {
        if (*(int*)self != 0)
        {
            std.fca* vector = (std.fca*)(*(int*)self);
            if (*(int*)vector != 0)
            {
                kzo((void*)(*(int*)vector), (uint)((*(int*)((nint)vector + 8) - *(int*)vector >> 2) << 2));
                *(int*)vector = 0;
                *(int*)((nint)vector + 4) = 0;
                *(int*)((nint)vector + 8) = 0;
            }
        }
    }

    internal static unsafe std.fcc* alrm(std.evi* self)
    {
        return (std.fcc*)self;
    }

    /// <summary>
    /// Allocates fresh storage for _Newcapacity pointers, calling aawa first when the count exceeds
    /// 0x3FFFFFFF. Begin and end both point at the new block, so the vector is empty, and the
    /// capacity end lies 4 bytes per slot past it: 5 slots give storage + 20. Existing storage is
    /// overwritten, so self must hold no buffer yet.
    /// </summary>
    internal static unsafe void aavh(std.evi* self, uint _Newcapacity)
    {
        if (_Newcapacity > 1073741823u)
        {
            aawa();
        }
        viz.ManagerBase** storage = aawh((std.fcc*)self, _Newcapacity);
        *(int*)self = (int)storage;
        *(int*)((nint)self + 4) = (int)storage;
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)storage);
    }

    /// <summary>
    /// Returns _Count pointer slots, 4 bytes each, to kzo.
    /// </summary>
    internal static unsafe void aavi(std.fcc* self, viz.ManagerBase** _Ptr, uint _Count)
    {
        kzo(_Ptr, _Count << 2);
    }

    internal static unsafe void aavj(std.exe* self, std.fel* _Ptr)
    {
        *(int*)((nint)self + 36) = (int)_Ptr;
    }

    internal static unsafe std.fel* aavk(std.exe* self)
    {
        return (std.fel*)(*(int*)((nint)self + 36));
    }

    /// <summary>
    /// True when the pointer at offset 36 equals self's own address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aavl(std.exe* self)
    {
        return *(int*)((nint)self + 36) == (nint)self;
    }

    /// <summary>
    /// True when no pointer is stored at offset 36.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aavn(std.exe* self)
    {
        return *(int*)((nint)self + 36) == 0;
    }

    /// <summary>
    /// Through the held pointer, deletes the target's buffer if it has one and clears its data and
    /// length; the target object itself remains.
    /// </summary>
    internal static unsafe void aavo(std.fen* self)
    {
        if (*(int*)self != 0)
        {
            std.exh* buffer = (std.exh*)(*(int*)self);
            if (*(int*)buffer != 0)
            {
                delete((void*)(*(int*)buffer));
            }
            *(int*)((nint)buffer + 4) = 0;
            *(int*)buffer = 0;
        }
    }

    [SpecialName]
    internal static unsafe std.fco* aavp(std.fco* self, std.fco* other)
    {
        return self;
    }

    /// <summary>
    /// Allocates the count read through _Count by way of aawh.
    /// </summary>
    internal static unsafe viz.ManagerBase** aavq(std.fcc* _Al, uint* _Count)
    {
        return aawh(_Al, (uint)(*(int*)_Count));
    }

    internal static unsafe viz.ManagerBase** aavr(viz.ManagerBase** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe viz.ManagerBase*** aavs(viz.ManagerBase*** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void aavv(uint* _Obj)
    {
    }

    internal static unsafe uint* aavw(uint* _Location, uint* value)
    {
        *(int*)_Location = *(int*)value;
        return _Location;
    }

    /// <summary>
    /// Copies the current position at offset 4 into offset 0 and returns it.
    /// </summary>
    internal static unsafe viz.ManagerBase** aavx(std.ffe* self)
    {
        *(int*)self = *(int*)((nint)self + 4);
        return (viz.ManagerBase**)(*(int*)((nint)self + 4));
    }

    internal static unsafe void aavy(std.ffe* self)
    {
    }

    /// <summary>
    /// Starts both positions at _Dest and keeps the allocator at offset 8.
    /// </summary>
    internal static unsafe std.ffe* aavz(std.ffe* self, viz.ManagerBase** _Dest, std.fcc* _Al_)
    {
        *(int*)self = (int)_Dest;
        *(int*)((nint)self + 4) = (int)_Dest;
        *(int*)((nint)self + 8) = (int)_Al_;
        return self;
    }

    internal static unsafe std.fcc* alrn(std.fcb* self)
    {
        return (std.fcc*)self;
    }

    /// <summary>
    /// Same as aavh without the explicit limit check; aawh still routes oversized counts to kwe.
    /// </summary>
    internal static unsafe void aawb(std.evi* self, uint _Newcapacity)
    {
        viz.ManagerBase** storage = aawh((std.fcc*)self, _Newcapacity);
        *(int*)self = (int)storage;
        *(int*)((nint)self + 4) = (int)storage;
        *(int*)((nint)self + 8) = (int)((int)_Newcapacity * 4 + (nint)storage);
    }

    /// <summary>
    /// 0x3FFFFFFF is the largest pointer count whose byte size still fits in 32 bits: 0x3FFFFFFF ×
    /// 4 = 0xFFFFFFFC.
    /// </summary>
    internal static unsafe uint aawc(std.evi* self)
    {
        return 1073741823u;
    }

    internal static unsafe uint aawd(std.fcc* allocator)
    {
        return 1073741823u;
    }

    [SpecialName]
    internal static unsafe std.vg* kyk(std.vg* self, std.vg* other)
    {
        return self;
    }

    internal static unsafe viz.ManagerBase** aawf(viz.ManagerBase** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void aawg(std.fcc* __unnamed000, viz.ManagerBase** _Ptr, viz.ManagerBase** value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static unsafe viz.ManagerBase** aawh(std.fcc* self, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            kwe();
        }
        uint byteCount = _Count << 2;
        void* memory;
        if (byteCount == 0u)
        {
            memory = null;
        }
        else if (byteCount >= 4096u)
        {
            memory = kvr(byteCount);
        }
        else
        {
            memory = @new(byteCount);
        }
        return (viz.ManagerBase**)memory;
    }

    internal static unsafe void aawj(viz.ManagerBase*** _Val, int* _Off)
    {
    }

    internal static unsafe viz.ManagerBase** aawl(viz.ManagerBase** _Location, viz.ManagerBase** value)
    {
        *(int*)_Location = *(int*)value;
        return _Location;
    }

    [SpecialName]
    internal static unsafe std.fcq* aawn(std.fcq* self, std.fcq* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.fcs* aawo(std.fcs* self, std.fcs* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.dab* uwl(std.dab* self, std.dab* other)
    {
        return self;
    }

    /// <summary>
    /// Copies the single 32-bit field; the next several assignments follow the same pattern.
    /// </summary>
    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.aag* aawp(nlohmann.json_abi_v3_11_3.aag* self, nlohmann.json_abi_v3_11_3.aag* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.yb* aawq(nlohmann.json_abi_v3_11_3.yb* self, nlohmann.json_abi_v3_11_3.yb* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.gp.__l2.yg* aawr(nlohmann.json_abi_v3_11_3.gp.__l2.yg* self, nlohmann.json_abi_v3_11_3.gp.__l2.yg* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.hg.__l2.yj* aaws(nlohmann.json_abi_v3_11_3.hg.__l2.yj* self, nlohmann.json_abi_v3_11_3.hg.__l2.yj* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.hh.__l2.zy* koq(nlohmann.json_abi_v3_11_3.hh.__l2.zy* self, nlohmann.json_abi_v3_11_3.hh.__l2.zy* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.zl* kmn(nlohmann.json_abi_v3_11_3.zl* self, nlohmann.json_abi_v3_11_3.zl* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.zc* kkp(nlohmann.json_abi_v3_11_3.zc* self, nlohmann.json_abi_v3_11_3.zc* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe nlohmann.json_abi_v3_11_3.hf.__l2.zt* knw(nlohmann.json_abi_v3_11_3.hf.__l2.zt* self, nlohmann.json_abi_v3_11_3.hf.__l2.zt* other)
    {
        *(int*)self = *(int*)other;
        return self;
    }

    [SpecialName]
    internal static unsafe std.zo* ktg(std.zo* self, std.zo* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.yn* tnd(std.yn* self, std.yn* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ur* aawt(std.ur* self, std.ur* other)
    {
        return self;
    }

    /// <summary>
    /// Forwards to aaxy, treating self as the inner type.
    /// </summary>
    internal static unsafe void aaxf(std.dbp* self)
    {
        aaxy((std.dcg*)self);
    }

    internal static unsafe std.dbp* aaxg(std.dbp* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe std.dcg* aaxh(std.dcg* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    internal static unsafe viz.DeleteNodeCommand* aaxk(viz.DeleteNodeCommand* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Move-constructs from _Right: both words are taken over and _Right is zeroed, leaving it
    /// empty.
    /// </summary>
    internal static unsafe std.dbp* aaxg(std.dbp* self, std.dbp* _Right)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = *(int*)_Right;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        return self;
    }

    [SpecialName]
    internal static unsafe std.dal* aaya(std.dal* self, std.dal* other)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.fqq* aayb(std.fqq* self, std.fqq* other)
    {
        return self;
    }

    /// <summary>
    /// Constructs the command in place at _Obj from forwarded arguments. Core is dereferenced, and
    /// the flag is read as a byte, so any non-zero byte counts as true.
    /// </summary>
    internal static unsafe void aayc(viz.SetNodeVisibilityCommand* _Obj, viz.Core** core, std.cji* nodes, bool* visible)
    {
        akfq(_Obj, *core, nodes, *(byte*)visible != 0);
    }

    /// <summary>
    /// Constructs the delete command at _Obj through akmn with the dereferenced core and the node
    /// list.
    /// </summary>
    internal static unsafe void aayd(viz.DeleteNodeCommand* _Obj, viz.Core** core, std.cji* nodes)
    {
        akmn(_Obj, *core, nodes);
    }

    /// <summary>
    /// Forwards to akfo with the dereferenced core, the node list, the enable flag as a bool and
    /// the colour pointer.
    /// </summary>
    internal static unsafe void aayg(viz.SetNodeCustomColorCommand* _Obj, viz.Core** core, std.ahp* nodes, bool* enable, viz.aar* color)
    {
        akfo(_Obj, *core, nodes, *(byte*)enable != 0, color);
    }

    /// <summary>
    /// Identical forwarding to aayg.
    /// </summary>
    internal static unsafe void aayh(viz.SetNodeCustomColorCommand* _Obj, viz.Core** core, std.ahp* nodes, bool* enable, viz.aar* color)
    {
        akfo(_Obj, *core, nodes, *(byte*)enable != 0, color);
    }
}
