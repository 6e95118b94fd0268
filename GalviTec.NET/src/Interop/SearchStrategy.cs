namespace GalviTec.NET.Data
{
    /// <summary>
    /// How a name search was run.
    /// </summary>
    public enum SearchStrategy
    {
        /// <summary>
        /// No search ran (no keyword).
        /// </summary>
        None,

        /// <summary>
        /// One keyword sent to the engine as a plain name.
        /// </summary>
        NameDirect,

        /// <summary>
        /// The keywords joined into one regular expression.
        /// </summary>
        NameRegex,

        /// <summary>
        /// The keywords matched in bulk against the node names.
        /// </summary>
        Bulk,

        /// <summary>
        /// Bulk name match with fixed keywords.
        /// </summary>
        BulkName
    }
}
