namespace GalviTec.NET.Data
{
    /// <summary>
    /// Colour used for the parts that plastic mode shows solid: the selection colour or each
    /// part's own colour (as XRayColorTypes does for X-ray mode).
    /// </summary>
    public enum PlasticColorTypes
    {
        SELECTION_COLOR,
        OBJECT_COLOR
    }

    /// <summary>
    /// Side of the control's tool strip container where a toolbar is docked.
    /// </summary>
    public enum ToolbarDockPosition
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
