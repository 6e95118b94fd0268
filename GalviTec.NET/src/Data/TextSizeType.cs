namespace GalviTec.NET.Data
{
    /// <summary>
    /// Text size of markup text. The value is the size the engine's settings store (e.g. a note's
    /// TextSize of 14 is <see cref="Size_14"/>); other engine values cast to unnamed members.
    /// </summary>
    public enum TextSizeType
    {
        Size_10 = 10,
        Size_14 = 14,
        Size_18 = 18,
        Size_24 = 24,
    }
}
