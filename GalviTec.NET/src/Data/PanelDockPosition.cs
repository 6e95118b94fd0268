namespace GalviTec.NET.Data
{
    /// <summary>
    /// Side of the control a docked panel sits on; the settings store it as 0 (Left) or 1 (Right).
    /// </summary>
    public enum PanelDockPosition
    {
        Left,
        Right,
    }
}
