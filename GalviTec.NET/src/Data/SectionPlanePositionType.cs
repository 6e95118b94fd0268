namespace GalviTec.NET.Data
{
    /// <summary>
    /// Which of the six faces of a box section a plane is: the plane at the minimum or maximum of an axis.
    /// </summary>
    public enum SectionPlanePositionType
    {
        XMin,
        XMax,
        YMin,
        YMax,
        ZMin,
        ZMax,
    }
}
