namespace GalviTec.NET.Data
{
    /// <summary>
    /// Which children of a node to return.
    /// </summary>
    public enum Object3DChildOption
    {
        /// <summary>
        /// Direct children only.
        /// </summary>
        CHILD_ONLY,

        /// <summary>
        /// Every node below the node.
        /// </summary>
        ALL_CHILDREN
    }
}
