namespace GalviTec.NET.Data
{
    /// <summary>
    /// Which nodes a display effect (X-ray, transparency, plastic) leaves out: none (all nodes get
    /// the effect), the selected nodes, or the opaque nodes. The settings store the value as int.
    /// </summary>
    public enum SelectionObject3DTypes
    {
        ALL,
        SELECTED_OBJECT,
        OPAQUE_OBJECT3D,
    }
}
