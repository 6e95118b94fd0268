using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Represents a user-defined attribute category in the UDA tree.
    /// </summary>
    public class UdaTreeCategory
    {
        #region Properties

        /// <summary>
        /// Gets the name of the user-defined attribute category.
        /// </summary>
        public string Category { get; internal set; }

        /// <summary>
        /// Gets the user-defined attribute keys belonging to the category.
        /// </summary>
        public List<UdaTreeKey> Keys { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Starts with an empty name and key list, so callers can walk the category, key and value
        /// levels without null checks.
        /// </summary>
        internal UdaTreeCategory()
        {
            this.Category = string.Empty;
            this.Keys = new List<UdaTreeKey>();
        }

        #endregion
    }

    /// <summary>
    /// Represents a user-defined attribute key in the UDA tree.
    /// </summary>
    public class UdaTreeKey
    {
        #region Properties

        /// <summary>
        /// Gets the user-defined attribute key.
        /// </summary>
        public string Key { get; internal set; }

        /// <summary>
        /// Gets the user-defined attribute values belonging to the key.
        /// </summary>
        public List<UdaTreeValue> Values { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Key starts empty and Values starts as an empty list, never null.
        /// </summary>
        internal UdaTreeKey()
        {
            this.Key = string.Empty;
            this.Values = new List<UdaTreeValue>();
        }

        #endregion
    }

    /// <summary>
    /// Represents a user-defined attribute value in the UDA tree.
    /// </summary>
    public class UdaTreeValue
    {
        #region Properties

        /// <summary>
        /// Gets the user-defined attribute value.
        /// </summary>
        public string Value { get; internal set; }

        /// <summary>
        /// Gets the number of model object nodes that have the user-defined attribute value.
        /// </summary>
        public int NodeCount { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// NodeCount starts at 0, so a value read before it is filled reports no nodes.
        /// </summary>
        internal UdaTreeValue()
        {
            this.Value = string.Empty;
            this.NodeCount = 0;
        }

        #endregion
    }
}
