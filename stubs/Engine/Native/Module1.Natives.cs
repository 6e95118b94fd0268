// Stand-in declaration of the native engine's functions: the Module1 helpers call these native engine,
// C runtime and OS functions, which no file of the project holds; they are imports, not bodies.
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateManuallyVectorAligned(uint p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ColorMeshVertex* ColorVertexEmplaceReallocate(global::std.ColorVertexVector* p0, int p1, global::viz.ColorMeshVertex* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ColorMeshVertex* ColorVertexEmplaceUnused(global::std.ColorVertexVector* p0, global::viz.ColorMeshVertex* p1);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern void DeleteCriticalSection(global::_RTL_CRITICAL_SECTION* p0);

    [DllImport("gdiplus", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern int GdipCloneStringFormat(global::Gdiplus.GpStringFormat* p0, global::Gdiplus.GpStringFormat** p1);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// The Windows HeapAlloc takes its byte count as SIZE_T, which is 64 bits in a 64-bit process;
    /// this stub declares it as a 32-bit uint.
    /// </summary>
    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern void* HeapAlloc(void* p0, uint p1, uint p2);

    /// <summary>
    /// The Windows HeapFree returns a BOOL reporting success or failure; this stub declares it
    /// void, so that result is never seen.
    /// </summary>
    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern void HeapFree(void* p0, uint p1, void* p2);

    /// <summary>
    /// The Windows HeapSize returns a SIZE_T, and (SIZE_T)-1 on failure; this stub declares a
    /// 32-bit uint return.
    /// </summary>
    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern uint HeapSize(void* p0, uint p1, void* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void IndexEmplaceReallocate(global::std.IndexVector* p0, int p1, ushort* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void IndexEmplaceUnused(global::std.IndexVector* p0, ushort* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* OperatorNew(uint p0);

    [DllImport("oleaut32", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern char* SysAllocStringByteLen(void* p0, uint p1);

    [DllImport("oleaut32", CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
    internal static extern uint SysStringByteLen(char* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureTriangle* TextureTriangleEmplaceBack(global::std.TextureTriangleVector* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureTriangle* TextureTriangleEmplaceReallocate(global::std.TextureTriangleVector* p0, int p1, global::viz.TextureTriangle* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureTriangle* TextureTriangleEmplaceUnused(global::std.TextureTriangleVector* p0, global::viz.TextureTriangle* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureMeshVertex* TextureVertexEmplaceReallocate(global::std.TextureVertexVector* p0, int p1, global::viz.TextureMeshVertex* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureMeshVertex* TextureVertexEmplaceUnused(global::std.TextureVertexVector* p0, global::viz.TextureMeshVertex* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowBadArrayNewLength();

    /// <summary>
    /// The Windows VariantCopy is exported by oleaut32 and uses stdcall; this stub binds it to the
    /// engine library with cdecl instead.
    /// </summary>
    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int VariantCopy(global::tagVARIANT* p0, global::tagVARIANT* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrCopy(global::std.exception_ptr* p0, global::std.exception_ptr* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrDestroy(global::std.exception_ptr* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void _atexit_m(delegate*<void> p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aafw(global::std.eoy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aaib(global::std.epd* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aaji(global::std.epl* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* aajj(global::std.epl* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aals(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aanc(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aaqh();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aaua(global::std.evi* p0, uint p1, global::viz.ManagerBase*** p2, global::viz.ManagerBase*** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aaug(global::std.exe* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aauk(global::std.exh* p0, uint p1, int p2, uint p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aavt(global::viz.ManagerBase** p0, global::viz.ManagerBase** p1, global::viz.ManagerBase** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aawa();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aaxy(global::std.dcg* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aazv(global::viz.NodeModification* p0, global::viz.NodeModification* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abeq(global::std.fuq* p0, global::std.fuq* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abgb(global::std.fty* p0, global::std.ftz* p1, uint* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abgc(global::std.fuv* p0, global::std.fvb* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abgv(global::std.ahu* p0, uint p1, global::viz.NodeAttributeQueryCondition** p2, global::viz.NodeAttributeQueryCondition** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abgx(global::std.chk* p0, uint p1, global::std.abl** p2, global::std.abl** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhb(global::std.ftv* p0, global::std.abl* p1, global::std.mw* p2, uint* p3, uint* p4, uint* p5, global::std.mw* p6, uint* p7);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhc(global::std.ftu* p0, global::std.abl* p1, global::std.mw* p2, uint* p3, uint* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhd(global::std.ftt* p0, global::std.abl* p1, uint* p2, uint* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhe(global::std.fts* p0, global::std.abl* p1, uint* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhf(global::std.ftr* p0, global::std.abl* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhg(global::std.ftq* p0, uint* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhh(global::std.ftp* p0, uint* p1, uint* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhi(global::std.ftm* p0, uint* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abhv(global::std.fub* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abin(global::std.fut* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abip(global::std.fug* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.EntityModification* abkh(global::std.fup* p0, global::viz.EntityModification* p1, global::viz.EntityModification* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.NodeModification* abkm(global::std.fuq* p0, int p1, global::viz.NodeModification* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Entity** abkv(global::std.cre* p0, global::viz.Entity** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Entity** abkw(global::std.cre* p0, global::viz.Entity** p1, global::viz.Entity** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aboz(global::std.fvb* p0, global::std.fuu* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.op* abrc(global::std.op* p0, uint p1, global::std.ht.__l2.awo p2, sbyte* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* abrp(global::std.fvb* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void absc(global::std.fty* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* absd(global::std.fty* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abss(global::std.fvl* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abuo(global::viz.Entity** p0, global::viz.Entity** p1, global::viz.Entity** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.EntityModification* abxq(global::std.fvf* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.NodeModification* abxr(global::std.fvi* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void abxw(global::viz.NodeModification* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void acyi(sbyte* p0, sbyte* p1, uint p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adat(global::sm* p0, global::viz.rq* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adbf(global::bqh* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adbi();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adbm(global::gba* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adbr(global::gbd* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Node** adcf(global::std.ra* p0, global::viz.Node** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Node** adcg(global::std.ra* p0, int p1, global::viz.Node** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aded(global::viz.Node** p0, global::viz.Node** p1, global::viz.Node** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adfz(global::gbj* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adgj(global::gbm* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adit(global::gbs* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* adiu(global::gbs* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adjc(global::gbv* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* adjd(global::gbv* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adnl(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adnx(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adus(global::std.ggg* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aduu(global::std.ggf* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aduv(global::std.gge* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Section** advq(global::std.cpr* p0, global::viz.Section** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Section** advr(global::std.cpr* p0, int p1, global::viz.Section** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adxo(global::viz.Section** p0, global::viz.Section** p1, global::viz.Section** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void adys(global::std.ranges.gfm* p0, global::std.ranges.gev* p1, global::viz.lh.__l2.geu p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aean(global::std.ranges.gev._Iterator* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aear(global::std.ranges.gev* p0, global::std.ranges.gev._Iterator* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aeer(global::std.gig* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aees(global::std.gik* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aeet(global::std.gij* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aeeu(global::std.gii* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aeev(global::std.gih* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aeew(global::std.gif* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aefd(global::std.gib* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aeqj(global::std.gkp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aesr(global::std.glf* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aesw(global::std.gli* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aetc(global::std.cas* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aetd(global::std.cad* p0, global::std.cad* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aexv(global::std.gln* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aeyf(global::std.glq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afbe(global::std.gma* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* afbf(global::std.gma* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afbn(global::std.gmd* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* afbo(global::std.gmd* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afgf(global::std.gmk* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afgr(global::std.gms* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afms(global::std.ranges.bns* p0, global::std.ranges.bmp* p1, global::viz.lj.__l2.bmo p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afnz(global::std.ranges.bmp._Iterator* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afod(global::std.ranges.bmp* p0, global::std.ranges.bmp._Iterator* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afps(global::std.gps* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afrx(global::std.ranges.bnz* p0, global::std.bnx* p1, global::viz.ll.__l2.bmx* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afsj(global::std.ranges.boc* p0, global::std.ranges.bnz* p1, global::viz.ll.__l2.bna p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afty(global::std.ranges.bnz._Iterator* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afuc(global::std.ranges.bnz* p0, global::std.ranges.bnz._Iterator* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afxi(global::std.gqj* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afxk(global::std.gqi* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afxl(global::std.gqh* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afxt(global::std.gqd* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afyw(global::std.bnf* p0, global::viz.Snapshot** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void afyx(global::std.bnf* p0, int p1, global::viz.Snapshot** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aglc(global::std.gsv* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agll(global::std.sy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agmg(global::std.gsy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agnv(global::std.cad* p0, global::std.gti* p1, global::viz.ShapeType* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agoy(global::std.cad* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* agoz(global::std.cad* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agpw(global::std.gtr* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ague(global::std.gur* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.gum* aguo(global::std.gun* p0, global::std.gum* p1, global::viz.TransformManipulatorEventType* p2, global::eventpp.internal_.gul.Handle_* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::eventpp.gva* agut(global::eventpp.internal_.gut* p0, global::viz.TransformManipulatorEventType* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agxi(global::std.guv* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agxr(global::std.gum* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void agzd(global::std.gvd* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* agze(global::std.gvd* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ahbv(nint p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aheb(global::std.gwx* p0, global::std.cxv* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ahud(global::nlohmann.json_abi_v3_11_3.va* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ahut(global::std.op* p0, uint p1, global::std.jb.__l2.of p2, sbyte p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ahvv(global::std.op* p0, uint p1, global::std.je.__l2.nv p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.op* ahwb(global::std.op* p0, uint p1, global::std.hq.__l2.oc p2, sbyte* p3, uint p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aida(global::std.gyy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aidb(global::std.gyx* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aidd(global::std.gyw* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aide(global::std.gyv* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aidf(global::std.ua* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aidj(global::std.gyq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aidm(global::std.gyr* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Section** aiet(global::std.rb* p0, global::viz.Section** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Section** aieu(global::std.rb* p0, void* p1, global::viz.Section** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.BackgroundColorItem* aiew(global::std.gye* p0, global::viz.BackgroundColorItem* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.BackgroundColorItem* aiex(global::std.gye* p0, void* p1, global::viz.BackgroundColorItem* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aijt(global::std.gzm* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aikv(global::viz.Section** p0, global::viz.Section** p1, global::viz.Section** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aikz(global::viz.BackgroundColorItem* p0, global::viz.BackgroundColorItem* p1, global::viz.BackgroundColorItem* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aimi(global::std.gzv* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* aimj(global::std.gzv* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Section** aimo(global::std.tr* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.BackgroundColorItem* aimp(global::std.gzj* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aipe(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aisu(global::std.hbp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aitb(global::std.hbu* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aiuf(global::std.hbz* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aiwg(global::std.hca* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ajeq(global::std.ra* p0, uint p1, global::viz.Node*** p2, global::viz.Node*** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ajgc(global::std.hfe* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ajhx(global::std.hfj* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ajjd(global::std.hfo* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* ajje(global::std.hfo* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ajln(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ManagedUIThreadDispatcher* ajtu(global::viz.ManagedUIThreadDispatcher* p0, global::System.ComponentModel.ISynchronizeInvoke p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ManagedUIThreadDispatcher* ajtu(global::viz.ManagedUIThreadDispatcher* p0, global::System.Threading.SynchronizationContext p1, int p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ajwz(sbyte* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CreateDecalDirectlyCommand* ajyt(global::viz.CreateDecalDirectlyCommand* p0, global::viz.DecalManager* p1, global::viz.Image* p2, float p3, float p4, global::viz.qn* p5, global::viz.qn* p6, global::viz.qn* p7);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.SetDecalVisibilityCommand* ajyu(global::viz.SetDecalVisibilityCommand* p0, global::viz.DecalManager* p1, global::std.akh* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.DeleteDecalCommand* ajyv(global::viz.DeleteDecalCommand* p0, global::viz.DecalManager* p1, global::std.akh* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.DeleteSketchCommand* akbg(global::viz.DeleteSketchCommand* p0, global::viz.SketchManager* p1, global::std.SketchPtrVector* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.DeleteSketchInRegionInteractivelyCommand* akbh(global::viz.DeleteSketchInRegionInteractivelyCommand* p0, global::viz.SketchManager* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CreateSketchInteractivelyCommand* akbi(global::viz.CreateSketchInteractivelyCommand* p0, global::viz.SketchManager* p1, global::viz.SketchType p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraStateCommand* akds(global::viz.CameraStateCommand* p0, int p1, int p2, int p3, global::viz.CameraState* p4, global::viz.CameraState* p5);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraStateCommand* akds(global::viz.CameraStateCommand* p0, int p1, int p2, int p3, global::viz.CameraState* p4, global::viz.CameraState* p5, global::rl p6);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraZoomToRegionCommand* akdt(global::viz.CameraZoomToRegionCommand* p0, int p1, int p2, global::viz.blj p3, global::viz.CameraZoomToRegionMode p4, global::rl p5);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraZoomToRegionInteractivelyCommand* akdu(global::viz.CameraZoomToRegionInteractivelyCommand* p0, int p1, int p2, global::viz.CameraZoomToRegionMode p3, global::rl p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraTranslateToPivotPositionCommand* akdv(global::viz.CameraTranslateToPivotPositionCommand* p0, int p1, int p2, global::viz.qn* p3, global::rl p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraFitToBoundsCommand* akdx(global::viz.CameraFitToBoundsCommand* p0, int p1, int p2, global::viz.abr* p3, global::rl p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraFitToBoundsCommand* akdx(global::viz.CameraFitToBoundsCommand* p0, int p1, int p2, global::viz.abr* p3, double p4, double p5, global::rl p6);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraFitCommand* akdz(global::viz.CameraFitCommand* p0, int p1, int p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraFitCommand* akdz(global::viz.CameraFitCommand* p0, int p1, int p2, double p3, double p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraRotateCommand* akea(global::viz.CameraRotateCommand* p0, int p1, int p2, global::viz.qn* p3, global::rl p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraRotateCommand* akea(global::viz.CameraRotateCommand* p0, int p1, int p2, global::viz.qn* p3, double p4, global::rl p5);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraOrbitCommand* akeb(global::viz.CameraOrbitCommand* p0, int p1, int p2, global::viz.qn* p3, global::rl p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraOrbitCommand* akeb(global::viz.CameraOrbitCommand* p0, int p1, int p2, global::viz.qn* p3, double p4, global::rl p5);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraPivotPositionCommand* akec(global::viz.CameraPivotPositionCommand* p0, int p1, int p2, global::viz.qn* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraDirectionCommand* aked(global::viz.CameraDirectionCommand* p0, int p1, int p2, global::viz.CameraDirection p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraEyePositionCommand* akee(global::viz.CameraEyePositionCommand* p0, int p1, int p2, global::viz.qn* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraResetPoseCommand* akef(global::viz.CameraResetPoseCommand* p0, int p1, int p2, global::viz.CameraDirection p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraFovCommand* akeg(global::viz.CameraFovCommand* p0, int p1, int p2, double p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.CameraFovCommand* akeg(global::viz.CameraFovCommand* p0, int p1, int p2, double p3, [MarshalAs(UnmanagedType.U1)] bool p4, global::rl p5);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void akem(global::viz.CommandManager* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TransformNodeInteractivelyCommand* akfk(global::viz.TransformNodeInteractivelyCommand* p0, global::viz.Core* p1, global::std.cji* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TransformNodeCommand* akfl(global::viz.TransformNodeCommand* p0, global::viz.Core* p1, global::std.cji* p2, global::viz.acg* p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.SetNodeCustomColorAlphaCommand* akfm(global::viz.SetNodeCustomColorAlphaCommand* p0, global::viz.Core* p1, global::std.ahp* p2, [MarshalAs(UnmanagedType.U1)] bool p3, global::viz.rc* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.SetNodeCustomAlphaCommand* akfn(global::viz.SetNodeCustomAlphaCommand* p0, global::viz.Core* p1, global::std.ahp* p2, [MarshalAs(UnmanagedType.U1)] bool p3, float p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.SetNodeCustomColorCommand* akfo(global::viz.SetNodeCustomColorCommand* p0, global::viz.Core* p1, global::std.ahp* p2, [MarshalAs(UnmanagedType.U1)] bool p3, global::viz.aar* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.SetNodeNamesCommand* akfp(global::viz.SetNodeNamesCommand* p0, global::viz.Core* p1, int p2, global::std.cyc* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.SetNodeVisibilityCommand* akfq(global::viz.SetNodeVisibilityCommand* p0, global::viz.Core* p1, global::std.cji* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.DeleteEntityCommand* akfr(global::viz.DeleteEntityCommand* p0, global::viz.Core* p1, global::std.cre* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int akma(global::_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void akmh(global::std.aos* p0, uint p1, global::std.memory_order p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void akmi(global::ATL.cxq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int akmj(uint p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.DeleteNodeCommand* akmn(global::viz.DeleteNodeCommand* p0, global::viz.Core* p1, global::std.cji* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void akmo(global::std.ahn* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.op* aljp(global::std.op* p0, global::std.op* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aljs(global::std.vd* p0, global::std.vd* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.abl* alkd(global::std.abl* p0, global::std.abl* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void free(void* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.ud* klr(global::std.ur* p0, global::std.ud* p1, global::std.uu* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int kml(global::std.uz* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void knn(global::std.uy* p0, uint p1, global::nlohmann.json_abi_v3_11_3.qm** p2, global::nlohmann.json_abi_v3_11_3.qm** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int knv(global::std.uy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.op* koj(global::std.op* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int kop(global::std.op* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kpk();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kpw(byte* p0, byte* p1, byte* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kqj(global::std.vd* p0, uint p1, byte** p2, byte** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::nlohmann.json_abi_v3_11_3.va* kql(global::nlohmann.json_abi_v3_11_3.va* p0, global::nlohmann.json_abi_v3_11_3.va* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int kqs(global::nlohmann.json_abi_v3_11_3.va* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::nlohmann.json_abi_v3_11_3.qm* kqt(global::nlohmann.json_abi_v3_11_3.qm* p0, global::nlohmann.json_abi_v3_11_3.qm* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kuz(global::std.pg* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kvf(global::nlohmann.json_abi_v3_11_3.qm* p0, global::nlohmann.json_abi_v3_11_3.qm* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kvi();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kwe();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::nlohmann.json_abi_v3_11_3.qm* kwu(global::std.uy* p0, global::nlohmann.json_abi_v3_11_3.qm* p1, global::nlohmann.json_abi_v3_11_3.qm* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kxh(global::std.ur* p0, global::std.ud* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kxo(void* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kzq(global::nlohmann.json_abi_v3_11_3.qm.json_value* p0, global::nlohmann.json_abi_v3_11_3.detail.value_t p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lav(global::std.op* p0, global::std.op* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lbr(global::std.abl* p0, global::std.abl* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern ushort* loo(global::std.ada* p0, ushort* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern ushort* lop(global::std.ada* p0, ushort* p1, ushort* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lpf(global::std.aeg* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lpn(global::std.ael* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lrv(global::viz.acy* p0, global::viz.acy* p1, global::viz.acy* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lse(global::viz.adb* p0, global::viz.adb* p1, global::viz.adb* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsj(global::std.acz* p0, global::viz.acy* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsk(global::std.acz* p0, global::viz.acy* p1, global::viz.acy* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsl(global::std.acz* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsm(global::std.acz* p0, global::viz.acy* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3, global::viz.TextureMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsn(global::std.acz* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lso(global::std.acz* p0, global::viz.acy* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3, global::viz.TextureMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsp(global::std.acz* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsq(global::std.acz* p0, global::viz.acy* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3, global::viz.TextureMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsr(global::std.acz* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lss(global::std.acz* p0, global::viz.acy* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3, global::viz.TextureMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lst(global::std.acz* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.acy* lsu(global::std.acz* p0, global::viz.acy* p1, global::viz.TextureMeshVertex* p2, global::viz.TextureMeshVertex* p3, global::viz.TextureMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* lsv(global::std.adc* p0, global::viz.adb* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* lsw(global::std.adc* p0, global::viz.adb* p1, global::viz.adb* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* lsx(global::std.adc* p0, global::viz.ColorMeshVertex* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* lsy(global::std.adc* p0, global::viz.adb* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3, global::viz.ColorMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* lsz(global::std.adc* p0, global::viz.ColorMeshVertex* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* lta(global::std.adc* p0, global::viz.adb* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3, global::viz.ColorMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* ltb(global::std.adc* p0, global::viz.ColorMeshVertex* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* ltc(global::std.adc* p0, global::viz.adb* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3, global::viz.ColorMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* ltd(global::std.adc* p0, global::viz.ColorMeshVertex* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* lte(global::std.adc* p0, global::viz.adb* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3, global::viz.ColorMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* ltf(global::std.adc* p0, global::viz.ColorMeshVertex* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.adb* ltg(global::std.adc* p0, global::viz.adb* p1, global::viz.ColorMeshVertex* p2, global::viz.ColorMeshVertex* p3, global::viz.ColorMeshVertex* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureMeshVertex* lub(global::std.acw* p0, global::viz.TextureMeshVertex* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureMeshVertex* luc(global::std.acw* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ColorMeshVertex* lud(global::std.acx* p0, global::viz.ColorMeshVertex* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ColorMeshVertex* lue(global::std.acx* p0, global::viz.ColorMeshVertex* p1, global::viz.ColorMeshVertex* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lvb(global::std.afe* p0, global::viz.aff* p1, global::viz.ach* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lyb(global::viz.ColorMeshVertex* p0, global::viz.ColorMeshVertex* p1, global::viz.ColorMeshVertex* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lyg(global::viz.TextureMeshVertex* p0, global::viz.TextureMeshVertex* p1, global::viz.TextureMeshVertex* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lzp(ushort* p0, ushort* p1, ushort* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mcj(global::std.aeg* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mcl(global::std.adv* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* mcm(global::std.adv* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mcv(global::std.ael* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mcx(global::std.adt* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* mcy(global::std.adt* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.TextureMeshVertex* mdd(global::std.adi* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ColorMeshVertex* mde(global::std.adk* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern ushort* mdf(global::std.adm* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mka();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void myc(global::std.alt* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Decal** mzl(global::std.akh* p0, global::viz.Decal** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Decal** mzm(global::std.akh* p0, global::viz.Decal** p1, global::viz.Decal** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void neo(global::std.amn* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void nfh(global::std.amq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void nfy(global::viz.Decal** p0, global::viz.Decal** p1, global::viz.Decal** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void nib(global::std.amw* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* nic(global::std.amw* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Decal** nih(global::std.aml* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void nil(global::std.amz* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* nim(global::std.amz* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void oba(global::std.ahp* p0, uint p1, global::viz.Node*** p2, global::viz.Node*** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void obt(global::viz.Node** p0, global::viz.Node** p1, global::viz.Node** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void oby();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Node** oct(global::std.ahp* p0, global::viz.Node** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Node** ocu(global::std.ahp* p0, global::viz.Node** p1, global::viz.Node** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.abl* ofn(global::std.abl* p0, uint p1, global::std.iy.__l2.oe p2, uint p3, char p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.ColorMeshVertex* oif(global::std.acx* p0, global::viz.ColorMeshVertex* p1, global::viz.qn* p2, global::viz.qn* p3, global::viz.acb* p4);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void oij(global::viz.ColorMeshVertex* p0, global::viz.qn* p1, global::viz.qn* p2, global::viz.acb* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ojp(global::std.bce* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.NodeFragmentAttribute* ojy(global::std.bce* p0, global::viz.NodeFragmentAttribute* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void oki(global::viz.NodeFragmentAttribute* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void otm(global::std.ait* p0, uint p1, global::viz.qn** p2, global::viz.qn** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void otz(global::std.bga* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ovy(global::std.bew* p0, global::std.bdu p1, global::viz.ahl* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ovz(global::std.bew* p0, global::std.bdu p1, global::viz.ahl* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.rc* owk(global::std.ber* p0, global::viz.rc* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.rc* owl(global::std.ber* p0, global::viz.rc* p1, global::viz.rc* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.qn* owp(global::std.ait* p0, global::viz.qn* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.qn* owq(global::std.ait* p0, global::viz.qn* p1, global::viz.qn* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.aff* oxb(global::std.bez* p0, global::viz.aff* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.aff* oxc(global::std.bez* p0, global::viz.aff* p1, global::viz.aff* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ozb(global::viz.Shape** p0, global::viz.Shape** p1, global::viz.Shape** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ozk(global::viz.qn* p0, global::viz.qn* p1, global::viz.qn* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ozs(global::viz.aff* p0, global::viz.aff* p1, global::viz.aff* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ozw(uint p0, global::std.iu.__l3.bgp* p1, global::std.bes* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void pai();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.qn* pax(global::std.aiv* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.aff* pba(global::std.bgl* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void pcp(global::std.bfy* p0, global::std.bdq p1, global::std.bez* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Shape** pdq(global::std.bfl* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void pdv(global::std.beu* p0, global::std.bdr p1, global::std.ait* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void pdw(global::std.beu* p0, global::std.bds p1, global::viz.bdk* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void pdx(global::std.beu* p0, global::std.bds p1, global::viz.bdk* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void pgy();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qcb(global::std.ThirdPtrBase* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qcc(global::std.SecondPtrBase* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qcd(global::std.FirstPtrBase* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qce(global::std.FunctionBase* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Sketch** qdc(global::std.SketchPtrVector* p0, global::viz.Sketch** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Sketch** qdd(global::std.SketchPtrVector* p0, int p1, global::viz.Sketch** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qga(global::std.NodePtrBase* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qgu(global::viz.Sketch** p0, global::viz.Sketch** p1, global::viz.Sketch** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qhy(global::std.EventHashTable* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* qhz(global::std.EventHashTable* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Sketch** qie(global::std.SketchPtrAllocator* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void rgo(global::std.bxm* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ris(global::std.bxq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void rjy(global::std.bxv* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* rjz(global::std.bxv* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void rmi(void* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Node** rvl(global::std.ahp* p0, global::viz.Node** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Node** rvm(global::std.ahp* p0, int p1, global::viz.Node** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ryx(global::std.cdi* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void sav(global::std.cdo* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void scb(global::std.cdt* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* scc(global::std.cdt* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void sel(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void sgn(global::std.cfj* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void sph();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void spi(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.abl* srn(global::std.chp* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ssz();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void stj(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tci(global::std.clx* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcj(global::std.clw* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tck(global::std.clv* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcl(global::std.clu* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcm(global::std.clt* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcn(global::std.cls* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tco(global::std.clr* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcp(global::std.clq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcq(global::std.clp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcr(global::std.clo* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcs(global::std.cln* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tct(global::std.clm* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcu(global::std.cll* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcv(global::std.clk* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tcw(global::std.clj* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tmv(global::std.vd* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tpp(global::std.crm* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tpq(global::std.cqz* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tpv(global::std.crc* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ttd(global::std.csh* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tur(global::std.css* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* tus(global::std.css* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void txe(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void tzs();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void uag(global::std.cvx* p0, global::std.piecewise_construct_t* p1, global::std.cwg* p2, global::std.vr* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ubz(global::std.csk* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ucp(global::std.crt* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ugi(global::std.cyp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ukt(global::std.czf* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ukv(global::std.cze* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ukw(global::std.czd* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ukx(global::std.czc* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void uky(global::std.czb* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ukz(global::std.cza* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ula(global::std.cyz* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ulb(global::std.cyy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ulg(global::std.cyc* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.cyd* ulz(global::std.cyc* p0, int p1, global::viz.Node** p2, global::std.abl* p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern uint* unl(global::std.cli* p0, uint* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern uint* unm(global::std.cli* p0, int p1, uint* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void urp(global::viz.Entity** p0, global::viz.Entity** p1, global::viz.Entity** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void usu();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void uvs(uint* p0, uint* p1, uint* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void uwe();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::std.are* uyl(global::std.deg* p0, global::std.are* p1, global::std.are* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vgi(global::dgt* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vgj(global::dgs* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vgk(global::dgr* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vgl(global::dgp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vmd(global::std.sj* p0, global::viz.rc* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vnx(global::std.dkf* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vop(global::viz.CommandBase* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vpc(global::std.ranges.dnh* p0, global::std.dnr* p1, global::viz.ky.__l2.dnc* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vpn(global::std.ranges.dnn* p0, global::std.ranges.dnh* p1, global::viz.ky.__l2.dnf p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vtj(global::std.ranges.dnh._Iterator* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vtn(global::std.ranges.dnh* p0, global::std.ranges.dnh._Iterator* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void vve(global::std.ahp* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdg(global::std.dqj* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdi(global::std.dqi* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdj(global::std.dqh* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdk(global::std.dqg* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdl(global::std.dqf* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdm(global::std.dqe* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdn(global::std.dqd* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdo(global::std.dqc* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdp(global::std.dqb* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdq(global::std.dqa* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdr(global::std.dpz* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wds(global::std.dpy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdt(global::std.dpx* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdu(global::std.dpw* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdv(global::std.dpv* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdw(global::std.dpu* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdx(global::std.dpt* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdy(global::std.dps* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wdz(global::std.dpr* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wef(global::std.dph* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wek(global::std.dpk* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wht(global::std.ahp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wig(global::std.cpo* p0, global::viz.Measure** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void wih(global::std.cpo* p0, global::viz.Measure** p1, global::viz.Measure** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xan(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xaz(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xii(global::std.dwo* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xij(global::std.dwn* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xik(global::std.dwm* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xil(global::std.dwk* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xmg(global::std.ranges.dxm* p0, global::std.dxv* p1, global::viz.lb.__l2.dxi* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xmr(global::std.ranges.dxr* p0, global::std.ranges.dxm* p1, global::viz.lb.__l2.dxl p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xov(global::std.ranges.dxm._Iterator* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xoz(global::std.ranges.dxm* p0, global::std.ranges.dxm._Iterator* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xud(global::std.dzd* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xue(global::std.dzc* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xuf(global::std.dzb* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xug(global::std.dza* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xuh(global::std.dyz* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xui(global::std.dyy* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xuj(global::std.dyx* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xuk(global::std.dyu* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void xuq(global::std.dyq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ygf(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ykz(global::std.ecz* p0, uint p1, global::viz.PmiTransformOverride** p2, global::viz.PmiTransformOverride** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ylc(global::std.ecy* p0, uint p1, global::viz.PmiColorOverride** p2, global::viz.PmiColorOverride** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ylf(global::std.ecx* p0, uint p1, global::viz.PmiVisibilityOverride** p2, global::viz.PmiVisibilityOverride** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yli(global::std.ecw* p0, uint p1, global::viz.PmiClipPlane** p2, global::viz.PmiClipPlane** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yll(global::std.cli* p0, uint p1, uint** p2, uint** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yls(global::std.efe* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ylt(global::std.efd* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ymg(global::std.efc* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yps(global::viz.PmiTransformOverride* p0, global::viz.PmiTransformOverride* p1, global::viz.PmiTransformOverride* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ypv(global::viz.PmiColorOverride* p0, global::viz.PmiColorOverride* p1, global::viz.PmiColorOverride* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ypy(global::viz.PmiVisibilityOverride* p0, global::viz.PmiVisibilityOverride* p1, global::viz.PmiVisibilityOverride* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yqb(global::viz.PmiClipPlane* p0, global::viz.PmiClipPlane* p1, global::viz.PmiClipPlane* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yqp();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yqt();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yqx();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yrb();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ytu();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yua();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yug();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yuw(global::viz.PmiMesh* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yvh(global::std.ehg* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yvy(global::std.ehg* p0, uint p1, global::viz.PmiText** p2, global::viz.PmiText** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ywa(global::std.ehh* p0, uint p1, global::viz.PmiMesh** p2, global::viz.PmiMesh** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ywc(global::std.ehi* p0, uint p1, global::viz.PmiPolyline** p2, global::viz.PmiPolyline** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ywm();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.PmiText* yws(global::viz.PmiText* p0, global::viz.PmiText* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.PmiMesh* ywt(global::viz.PmiMesh* p0, global::viz.PmiMesh* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.PmiPolyline* ywu(global::viz.PmiPolyline* p0, global::viz.PmiPolyline* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yyl(global::std.eie* p0, uint p1, global::viz.PmiMeshVertex** p2, global::viz.PmiMeshVertex** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void yyy(global::viz.PmiMeshVertex* p0, global::viz.PmiMeshVertex* p1, global::viz.PmiMeshVertex* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.PmiElement** zbj(global::std.eia* p0, global::viz.PmiElement** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.PmiElement** zbk(global::std.eia* p0, global::viz.PmiElement** p1, global::viz.PmiElement** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zci(global::viz.PmiElement** p0, global::viz.PmiElement** p1, global::viz.PmiElement** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zdr(global::std.ranges.ckb* p0, global::std.ranges.cjb* p1, global::viz.kz.__l2.cja p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zeg(global::std.ranges.eck* p0, global::std.ranges.ckb* p1, global::viz.lc.__l2.ecg p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Pmi* zel(global::std.ranges.eck.ecl* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zen(global::std.ranges.eck* p0, global::std.ranges.eck.ecl* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zes(global::std.ranges.edi* p0, global::std.ranges.eck* p1, global::viz.lc.__l2.ecj* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zhd(global::std.ranges.cjb._Iterator* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zhg(global::std.ranges.cjb* p0, global::std.ranges.cjb._Iterator* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zkr(global::std.eku* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zks(global::std.ekt* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zkw(global::std.eko* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.PmiElement** zmh(global::std.eia* p0, global::viz.PmiElement** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.PmiElement** zmi(global::std.eia* p0, int p1, global::viz.PmiElement** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zpc(global::std.ela* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zqs(global::std.elj* p0, void* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* zqt(global::std.elj* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zth(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zwg(global::std.ahz* p0, global::viz.abr* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zws(global::std.ahu* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zwt(global::std.emv* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.NodeAttributeQueryCondition* zxa(global::std.ahu* p0, int p1, global::viz.NodeAttributeQueryCondition* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zxi(int p0, global::viz.NodeAttributeQueryCondition* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zxr();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void zxx(global::viz.NodeAttributeQueryCondition* p0, global::viz.NodeAttributeQueryCondition* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.NodeAttributeQueryCondition* zyi(global::std.aib* p0, uint p1);
}
