/*
 * The two selection box modes, single and multi, as an enum.
 */
namespace GalviTec.NET.Data
{
    public enum Object3DSelectionBoxModes
    {
        SINGLE,
        MULTI,
    }
}
