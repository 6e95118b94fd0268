namespace GalviTec.NET.Data
{
    /// <summary>
    /// File format for saving a model; the value is the save dialog's filter index minus one.
    /// </summary>
    public enum SaveFileType
    {
        VIZX,
    }
}
