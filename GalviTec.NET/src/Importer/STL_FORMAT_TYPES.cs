namespace GalviTec.NET.Importer
{
    /// <summary>
    /// STL 파일 형식
    /// </summary>
    internal enum STL_FORMAT_TYPES
    {
        /// <summary>
        /// UNKNOWN is 0, so a default or unassigned value reads as undetected.
        /// </summary>
        UNKNOWN,
        TEXT,
        BINARY,
    }
}
