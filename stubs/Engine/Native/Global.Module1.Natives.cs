// Stand-in declaration of the native engine's functions: the Module1 helpers call these native engine,
// C runtime and OS functions, which no file of the project holds; they are imports, not bodies.
using System.Runtime.InteropServices;
using System.Security;

namespace Global
{
internal unsafe partial class Module1
{
    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.Sketch** kvr(uint p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kwe();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kzo(void* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qkp(int p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qpc(global::std.bui* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qpd(global::std.buh* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qpe(global::std.bue* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qri(global::viz.Space** p0, global::viz.Space** p1, global::viz.Space** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qro();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qrz(global::std.bts* p0, uint p1, global::viz.Space*** p2, global::viz.Space*** p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qso(global::viz.Space** p0, global::viz.Space** p1, global::viz.Space** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qvb(global::std.bvp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void qvd(global::std.bvk* p0);

    /// <summary>
    /// This binds new to the C runtime's malloc, which returns null when memory runs out, whereas
    /// C++ operator new throws std::bad_alloc. The size also passes as a 32-bit uint rather than
    /// size_t.
    /// </summary>
    [DllImport("c", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void* @new(uint p0);
}
}
