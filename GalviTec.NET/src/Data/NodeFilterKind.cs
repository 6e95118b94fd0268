namespace GalviTec.NET.Data
{
    /// <summary>
    /// Node kinds a filter can be limited to.
    /// </summary>
    public enum NodeFilterKind
    {
        ALL,
        ASSEMBLY,
        PART,
        BODY,
    }
}
