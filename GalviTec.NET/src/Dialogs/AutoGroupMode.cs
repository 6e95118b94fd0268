namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Grouping thresholds. Determines how deep the auto generated groups go.
    /// </summary>
    internal enum AutoGroupMode
    {
        /// <summary>
        /// Create groups only at assembly nodes whose direct children are all leaf parts (no grandparent).
        /// Suits an innermost structure like BOM Part.
        /// </summary>
        LeafAssembly,

        /// <summary>
        /// Create groups directly under the root at the node level specified by Part Depth (0 = root).
        /// </summary>
        Level,

        /// <summary>
        /// Group every assembly of the model, down to the maximum group depth.
        /// </summary>
        All,
    }

    /// <summary>
    /// Organization for the generated groups. Hierarchical mirrors the model's containing structure.
    /// </summary>
    internal enum AutoGroupStructure
    {
        /// <summary>
        /// Create leaf groups directly under the root.
        /// </summary>
        Flat,

        /// <summary>
        /// Preserve parent-child relationships by creating intermediate groups in between.
        /// </summary>
        Hierarchical,
    }
}
