namespace GalviTec.NET.Interop
{
    /// <summary>
    /// Which side of a boundary rectangle owns its corners when markup labels are placed around it.
    /// </summary>
    internal enum MarkupBoundaryCornerMode
    {
        /// <summary>
        /// The upper and lower rows reach the corners; the left and right columns stop short of them.
        /// </summary>
        Horizontal,

        /// <summary>
        /// The left and right columns reach the corners; the upper and lower rows stop short of them.
        /// </summary>
        Vertical
    }
}
