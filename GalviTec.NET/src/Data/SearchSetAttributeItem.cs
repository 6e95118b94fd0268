using System.Runtime.Serialization;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// One attribute condition of a saved search set: attribute category, name and value, the
    /// comparison operator, and per-field case sensitivity. Stored inside
    /// <see cref="SearchSetItem.Attributes"/>.
    /// </summary>
    [DataContract]
    public class SearchSetAttributeItem
    {
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string Category { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false)]
        public string Value { get; set; }

        /// <summary>
        /// The comparison operator as the byte value of
        /// <see cref="GalviTec.NodeAttributeQueryConditionOperator"/>; saved sets keep their
        /// meaning only while those values stay stable.
        /// </summary>
        [DataMember(Order = 4)]
        public byte Operator { get; set; }

        [DataMember(Order = 5)]
        public bool CategoryCaseSensitive { get; set; }

        [DataMember(Order = 6)]
        public bool NameCaseSensitive { get; set; }

        [DataMember(Order = 7)]
        public bool ValueCaseSensitive { get; set; }

        /// <summary>
        /// True when <see cref="Value"/> is a regular expression.
        /// </summary>
        [DataMember(Order = 8)]
        public bool ValueIsRegex { get; set; }
    }
}
