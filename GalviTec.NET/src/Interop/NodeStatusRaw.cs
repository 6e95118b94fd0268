namespace GalviTec.NET.Interop
{
    /// <summary>
    /// Node states of the whole scene read in one pass, as parallel arrays. Only the first Count
    /// slots are filled.
    /// </summary>
    internal class NodeStatusRaw
    {
        public int Count;
        public string[] Names;
        public bool[] Visibles;
        public bool[] Selecteds;
        public int[] EntityIds;
        public int[] Indices;
        /// <summary>
        /// Parent index of each node, -1 for a node without a parent.
        /// </summary>
        public int[] ParentIndices;
    }
}
