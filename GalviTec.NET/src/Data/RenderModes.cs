namespace GalviTec.NET.Data
{
    /// <summary>
    /// How the model is drawn: shaded, wireframe, or wireframe of the visible edges only.
    /// </summary>
    public enum RenderModes
    {
        SMOOTH,
        WIRE,
        VISIBLE_WIRE,
    }
}
