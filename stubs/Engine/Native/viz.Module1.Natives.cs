// Stand-in declaration of the native engine's functions: the Module1 helpers call these native engine,
// C runtime and OS functions, which no file of the project holds; they are imports, not bodies.
using System.Runtime.InteropServices;
using System.Security;

namespace viz
{
internal unsafe partial class Module1
{
    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern uint ajxw(uint p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ajxy(global::std.ahm* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.RotateDecalCommand* ajyg(global::viz.RotateDecalCommand* p0, global::viz.DecalManager* p1, global::viz.Decal* p2, float p3);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern global::viz.MoveDecalCommand* ajyh(global::viz.MoveDecalCommand* p0, global::viz.DecalManager* p1, global::viz.Decal* p2, global::viz.qn* p3, global::viz.qn* p4, global::viz.qn* p5);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kwe();

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void kzo(void* p0, uint p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lcd(global::std.abl* p0, global::std.abl* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void lck(global::std.abl* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mon(global::std.ajq* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void moo(global::std.ajp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mop(global::std.ajo* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mra(global::std.ranges.akm* p0, global::std.akw* p1, global::viz.kn.__l2.aki* p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mrl(global::std.ranges.aks* p0, global::std.ranges.akm* p1, global::viz.kn.__l2.akl p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mti(global::std.ranges.akm._Iterator* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mtm(global::std.ranges.akm* p0, global::std.ranges.akm._Iterator* p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mxm(global::std.amb* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mxn(global::std.ama* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mxo(global::std.alz* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mxp(global::std.alw* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mxv(global::std.alp* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void myc(global::std.alt* p0);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mzl(global::std.akh* p0, global::viz.Decal** p1);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void mzm(global::std.akh* p0, global::viz.Decal** p1, global::viz.Decal** p2);

    [DllImport("VIZCore2DX", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern float roundf(float p0);
}
}
