namespace GalviTec.NET.Data
{
    /// <summary>
    /// Which nodes a model query returns: all (with or without bodies), roots, files, by kind, visible, selected, hidden or not selected.
    /// </summary>
    public enum Object3dFilter
    {
        ALL,
        ALL_INCLUDE_BODY,
        ROOT,
        FILE,
        ASSEMBLY,
        PART,
        VISIBLE_PART,
        VISIBLE_BODY,
        SELECTED_ALL,
        SELECTED_TOP,
        SELECTED_PART,
        HIDDEN_NODE,
        DESELECT_NODE,
    }
}
