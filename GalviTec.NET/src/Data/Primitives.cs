namespace GalviTec.NET.Data
{
    /// <summary>
    /// Kinds of primitive solid that can be added to the model.
    /// </summary>
    public enum Primitives
    {
        BOX,
        CYLINDER,
        CONE,
        SPHERE,
        HEMISPHERE,
        SPHEROID,
        PYRAMID,
        CIRCULAR_TORUS,
        RECTANGULAR_TORUS,
        SLOPE_BOTTOM_CYLINDER,
    }
}
