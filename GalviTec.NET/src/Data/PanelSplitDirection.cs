namespace GalviTec.NET.Data
{
    /// <summary>
    /// Where the attribute panel sits relative to the model tree panel when both share a dock; the settings store 0 to 3.
    /// </summary>
    public enum PanelSplitDirection
    {
        Top,
        Bottom,
        Left,
        Right,
    }
}
