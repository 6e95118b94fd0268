namespace GalviTec.NET.Data
{
    /// <summary>
    /// Kind of a shape as the control library reports it (see ShapeItem.Type). None is reported
    /// for a missing or invalid shape.
    /// </summary>
    public enum ShapeType
    {
        None,
        Point,
        Line,
        LineSegments,
        Polyline,
        Triangle,
        Rectangle,
        Circle,
        Mesh,
    }
}
