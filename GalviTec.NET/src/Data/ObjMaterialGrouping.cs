namespace GalviTec.NET.Data
{
    /// <summary>
    /// How an OBJ export groups materials: one for the whole file, one per colour, or one per node.
    /// </summary>
    public enum ObjMaterialGrouping
    {
        Single,
        PerColor,
        PerNode,
    }
}
