// Stand-in declaration of the native engine's types: GDI+, opaque, for the Module1 helpers.

namespace Gdiplus
{
    public unsafe partial struct GpPath { }
    public unsafe partial struct GpStringFormat { }
    public unsafe partial struct GraphicsPath { }
    public unsafe partial struct Point { }
    public unsafe partial struct PointF { }
    public unsafe partial struct Size { }
    public unsafe partial struct SizeF { }
    public enum Status : int { Ok }
    public unsafe partial struct StringFormat { }
}
