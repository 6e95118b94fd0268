namespace GalviTec.NET.Data
{
    /// <summary>
    /// Compression of the blocks of a node-status (.xns) file.
    /// </summary>
    public enum NodeStatusCompression
    {
        None,
        Fastest,
        Best
    }
}
