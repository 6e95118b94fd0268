using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Represents a single key-value attribute entry attached to a 3D scene node, associated with the node's instance ID.
    /// </summary>
    /// <seealso cref="InstanceID"/>
    /// <seealso cref="ObjectAttributeCollection"/>
    public class ObjectAttribute
    {
        /// <summary>
        /// Gets or sets the scene instance ID identifying the node to which this attribute belongs.
        /// </summary>
        public InstanceID ID { get; set; }

        /// <summary>
        /// Gets or sets the category string grouping related attribute entries.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the attribute key (property name).
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the attribute value corresponding to <see cref="Key"/>.
        /// </summary>
        public string Val { get; set; }
    }

    /// <summary>
    /// A collection of <see cref="ObjectAttribute"/> entries providing list access, key-existence checks, and dictionary conversion.
    /// </summary>
    /// <seealso cref="ObjectAttribute"/>
    /// <seealso cref="InstanceID"/>
    public class ObjectAttributeCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Adds an attribute entry to the collection.
        /// </summary>
        /// <param name="item">The <see cref="ObjectAttribute"/> to add.</param>
        public void Add(ObjectAttribute item)
        {
            List.Add(item);
        }

        /// <summary>
        /// Removes the specified attribute entry from the collection.
        /// </summary>
        /// <param name="item">The <see cref="ObjectAttribute"/> to remove.</param>
        public void Remove(ObjectAttribute item)
        {
            // ObjectAttribute does not override Equals, so the match is by reference. An item that
            // is not in the collection makes CollectionBase throw ArgumentException.
            List.Remove(item);
        }

        /// <summary>
        /// Gets or sets the attribute entry at the specified zero-based index.
        /// </summary>
        /// <param name="index">Zero-based index of the desired entry.</param>
        /// <returns>The <see cref="ObjectAttribute"/> at <paramref name="index"/>.</returns>
        public ObjectAttribute this[int index]
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            get { return (ObjectAttribute)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns whether the collection contains an attribute entry whose <see cref="ObjectAttribute.Key"/> matches the specified key.
        /// </summary>
        /// <param name="key">Key name to search for.</param>
        /// <returns><c>true</c> if the key exists; <c>false</c> if empty or not found.</returns>
        public bool ContainsKey(string key)
        {
            // Early exit for an empty collection; the loop below would also return false.
            if (List.Count == 0)
                return false;

            bool outval = false;
            foreach (var item in List)
            {
                // String equality is ordinal and case-sensitive, and a null key matches only
                // entries whose Key is null.
                if (((ObjectAttribute)item).Key == key)
                {
                    outval = true;
                    break;
                }
            }

            return outval;
        }

        /// <summary>
        /// Returns every attribute entry in this collection as a <see cref="System.Collections.Generic.Dictionary{String, String}"/> of key-value pairs.
        /// </summary>
        public Dictionary<string, string> ToDictionary()
        {
            // The result is a new dictionary, so changing it does not alter the collection.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (List.Count == 0)
                return dic;

            foreach (var item in List)
            {
                // With duplicate keys the first entry wins and later values are dropped. An entry
                // with a null Key makes ContainsKey throw ArgumentNullException.
                if (!dic.ContainsKey(((ObjectAttribute)item).Key))
                    dic.Add(((ObjectAttribute)item).Key, ((ObjectAttribute)item).Val);
            }
            return dic;
        }
    }
}
