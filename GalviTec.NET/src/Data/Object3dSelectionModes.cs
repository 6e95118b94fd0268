namespace GalviTec.NET.Data
{
    /// <summary>
    /// Selection changes that apply to all nodes at once.
    /// </summary>
    public enum Object3dSelectionModes
    {
        SELECT_ALL,
        DESELECT_ALL,
        INVERT_SELECTION,
        SELECT_ROOT,
    }
}
