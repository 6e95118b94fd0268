namespace GalviTec.NET.Data
{
    /// <summary>
    /// Direction of a section: the side of an axis plane that is clipped, or inside/outside of a box.
    /// </summary>
    public enum SectionPlaneDirectionType
    {
        XPlus,
        XMinus,
        YPlus,
        YMinus,
        ZPlus,
        ZMinus,
        InBox,
        OutBox,
    }
}
