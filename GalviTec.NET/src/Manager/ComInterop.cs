/*
 * Declares COM interop views of two Windows Media Foundation interfaces: a key/value attribute
 * store keyed by GUID, and a media buffer whose raw memory is reached by Lock and Unlock. Both are
 * imported by interface ID, so the runtime casts native objects to them through QueryInterface.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GalviTec.NET.Manager {

#pragma warning disable CS1591
    /// <summary>
    /// Native calls bind by vtable position, so these methods must stay in this exact order with
    /// none added or removed. IUnknown-based means the first method sits right after
    /// QueryInterface, AddRef and Release.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2CD2D921-C447-44A7-A13C-4ADABFC247E3")]
    internal interface IMFAttributes {
        /// <summary>
        /// PreserveSig hands back the raw HRESULT instead of throwing, so callers must treat any
        /// negative return as failure themselves.
        /// </summary>
        [PreserveSig] int GetItem([In] ref Guid guidKey, IntPtr pValue);
        [PreserveSig] int GetItemType([In] ref Guid guidKey, out int pType);
        [PreserveSig] int CompareItem([In] ref Guid guidKey, IntPtr Value, out bool pbResult);
        [PreserveSig] int Compare([MarshalAs(UnmanagedType.Interface)] IMFAttributes pTheirs, int MatchType, out bool pbResult);
        [PreserveSig] int GetUINT32([In] ref Guid guidKey, out int punValue);
        [PreserveSig] int GetUINT64([In] ref Guid guidKey, out long punValue);
        [PreserveSig] int GetDouble([In] ref Guid guidKey, out double pfValue);
        [PreserveSig] int GetGUID([In] ref Guid guidKey, out Guid pguidValue);
        [PreserveSig] int GetStringLength([In] ref Guid guidKey, out int pcchLength);
        /// <summary>
        /// The length from GetStringLength leaves out the terminating null, so cchBufSize needs one
        /// more character; a 5-character value needs a buffer of 6.
        /// </summary>
        [PreserveSig] int GetString([In] ref Guid guidKey, [Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszValue, int cchBufSize, out int pcchLength);
        [PreserveSig] int GetAllocatedString([In] ref Guid guidKey, [MarshalAs(UnmanagedType.LPWStr)] out string ppwszValue, out int pcchLength);
        [PreserveSig] int GetBlobSize([In] ref Guid guidKey, out int pcbBlobSize);
        [PreserveSig] int GetBlob([In] ref Guid guidKey, [Out] byte[] pBuf, int cbBufSize, out int pcbBlobSize);
        [PreserveSig] int GetAllocatedBlob([In] ref Guid guidKey, out IntPtr ip, out int pcbSize);
        [PreserveSig] int GetUnknown([In] ref Guid guidKey, [In] ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppv);
        [PreserveSig] int SetItem([In] ref Guid guidKey, IntPtr Value);
        [PreserveSig] int DeleteItem([In] ref Guid guidKey);
        [PreserveSig] int DeleteAllItems();
        /// <summary>
        /// LPStruct marshals this by-value Guid as a pointer to a copy, matching the ref Guid form
        /// the getters use.
        /// </summary>
        [PreserveSig] int SetUINT32([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, int unValue);
        [PreserveSig] int SetUINT64([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, long unValue);
        [PreserveSig] int SetDouble([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, double fValue);
        [PreserveSig] int SetGUID([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [In, MarshalAs(UnmanagedType.LPStruct)] Guid guidValue);
        [PreserveSig] int SetString([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [MarshalAs(UnmanagedType.LPWStr), In] string wszValue);
        [PreserveSig] int SetBlob([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [In] byte[] pBuf, int cbBufSize);
        [PreserveSig] int SetUnknown([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidKey, [MarshalAs(UnmanagedType.IUnknown)] object pUnknown);
        /// <summary>
        /// Each LockStore must be paired with an UnlockStore.
        /// </summary>
        [PreserveSig] int LockStore();
        [PreserveSig] int UnlockStore();
        [PreserveSig] int GetCount(out int pcItems);
        [PreserveSig] int GetItemByIndex(int unIndex, out Guid pguidKey, IntPtr pValue);
        [PreserveSig] int CopyAllItems([MarshalAs(UnmanagedType.Interface)] IMFAttributes pDest);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("045FA593-8799-42B8-BC8D-8968C6453507")]
    internal interface IMFMediaBuffer {
        /// <summary>
        /// The pointer stays valid only until Unlock, which must follow every successful Lock. Max
        /// length is the capacity; current length counts the valid bytes.
        /// </summary>
        [PreserveSig] int Lock(out IntPtr ppbBuffer, out int pcbMaxLength, out int pcbCurrentLength);
        [PreserveSig] int Unlock();
        [PreserveSig] int GetCurrentLength(out int pcbCurrentLength);
        /// <summary>
        /// The new length may not exceed the max length.
        /// </summary>
        [PreserveSig] int SetCurrentLength(int cbCurrentLength);
        [PreserveSig] int GetMaxLength(out int pcbMaxLength);
    }
#pragma warning restore CS1591
}
