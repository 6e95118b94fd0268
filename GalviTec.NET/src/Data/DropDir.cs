/*
 * Where a drop lands on a target: nowhere, one of four sides, or filling it.
 */
namespace GalviTec.NET.Data
{
    public enum DropDir
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
        Fill,
    }
}
