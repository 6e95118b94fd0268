/*
 * Three node groups by selection state: all nodes, selected ones or unselected ones.
 */
namespace GalviTec.NET.Data
{
    public enum Object3DKind
    {
        ALL,
        SELECTED,
        UNSELECTED,
    }
}
