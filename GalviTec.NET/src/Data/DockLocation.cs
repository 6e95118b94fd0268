/*
 * Three docking positions: the left side, the right side, or floating.
 */
namespace GalviTec.NET.Data
{
    public enum DockLocation
    {
        Left,
        Right,
        Float,
    }
}
