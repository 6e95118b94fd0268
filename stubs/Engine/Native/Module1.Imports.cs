// Stand-in declaration of the native engine's functions: imports of the native engine and the C runtime
// that the Module1 helpers call (one copy of each; the helper files held several).
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// Here operator delete is bound to the C runtime's free, so it matches only blocks from the
    /// malloc-bound new below.
    /// </summary>
    [DllImport("c", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0);

    [DllImport("c", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* memmove(void* p0, void* p1, uint p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern viz.DeactivatePmiViewCommand* akjo(viz.DeactivatePmiViewCommand* p0, viz.PmiManager* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern viz.ActivatePmiViewCommand* akjp(viz.ActivatePmiViewCommand* p0, viz.PmiManager* p1, viz.PmiView* p2, std.chrono.rl p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool akqt(std._Ref_count_base* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern viz.SetPmiElementVisibilityCommand* akji(viz.SetPmiElementVisibilityCommand* p0, viz.PmiManager* p1, viz.PmiElement* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern viz.SetPmiElementVisibilityCommand* akji(viz.SetPmiElementVisibilityCommand* p0, viz.PmiManager* p1, std.eia* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    /// <summary>
    /// The C++ operator new throws std::bad_alloc on failure; this stub binds to malloc, which
    /// returns null instead, and passes a 32-bit size where malloc takes size_t.
    /// </summary>
    [DllImport("c", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* @new(uint p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void Deallocate(void* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void aapz();

    // Tag objects of the native engine (empty C++ tag types), read by the helpers.
    internal static std.bdq hst;
    internal static std.bdr hss;
    internal static std.bds hsr;
    internal static std.bdu hsp;
}
