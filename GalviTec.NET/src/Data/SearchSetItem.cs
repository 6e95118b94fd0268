/*
 * Holds the settings of one saved search as a serializable data contract: name matching, type
 * flags, selection and visibility options, attribute conditions and a bounding-box filter. Nothing
 * here evaluates a search; other code reads these properties. The constructor sets the starting
 * values. Clone makes an independent copy, rebuilding the attribute list entry by entry so that
 * edits to the copy's attributes do not reach the original.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GalviTec.NET.Data;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Search Set item
    /// Supports: Name, Type filters, Category/Name/Value conditions, Bounding Box filters
    /// </summary>
    [DataContract]
    public class SearchSetItem
    {
        /// <summary>
        /// Order fixes the element order in the serialized form. EmitDefaultValue = false leaves a
        /// member out when it holds its type's default: null, false, 0 or the zero enum value. A
        /// serializer that skips constructors, as DataContractSerializer does, then restores an
        /// omitted member as that default, so an omitted string comes back null rather than "".
        /// </summary>
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string Description { get; set; }

        // Name condition
        [DataMember(Order = 3, EmitDefaultValue = false)]
        public string NameText { get; set; }

        /// <summary>
        /// The zero value of NameMatchMode is never written out and reads back as zero.
        /// </summary>
        [DataMember(Order = 4, EmitDefaultValue = false)]
        public NameMatchMode NameMatch { get; set; }

        [DataMember(Order = 5, EmitDefaultValue = false)]
        public ConditionCombine NameCombine { get; set; }

        [DataMember(Order = 6, EmitDefaultValue = false)]
        public bool NameCaseSensitive { get; set; }

        // Type filter
        [DataMember(Order = 7, EmitDefaultValue = false)]
        public bool TypeAssembly { get; set; }

        [DataMember(Order = 8, EmitDefaultValue = false)]
        public bool TypePart { get; set; }

        [DataMember(Order = 9, EmitDefaultValue = false)]
        public bool TypeBody { get; set; }

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public bool TypeBodySet { get; set; }

        [DataMember(Order = 11, EmitDefaultValue = false)]
        public bool TypeFace { get; set; }

        // Selection options
        [DataMember(Order = 12, EmitDefaultValue = false)]
        public bool SelectDeselected { get; set; }

        /// <summary>
        /// When searching within selection, select directly selected nodes
        /// </summary>
        [DataMember(Order = 13, EmitDefaultValue = false)]
        public bool SelectDirect { get; set; }

        /// <summary>
        /// When searching within selection, select indirectly selected nodes
        /// </summary>
        [DataMember(Order = 14, EmitDefaultValue = false)]
        public bool SelectIndirect { get; set; }

        // Visibility options
        [DataMember(Order = 15, EmitDefaultValue = false)]
        public bool? Visible { get; set; }

        [DataMember(Order = 16, EmitDefaultValue = false)]
        public bool RenderedOnly { get; set; }

        /// <summary>
        /// null: condition agnostic
        /// true: search only for nodes without children
        /// false: search only for nodes with children
        /// </summary>
        [DataMember(Order = 17, EmitDefaultValue = false)]
        public bool? Leaf { get; set; }

        /// <summary>
        /// null: condition agnostic
        /// true: search only for nodes with attributes
        /// false: search only for nodes without attributes
        /// </summary>
        [DataMember(Order = 18, EmitDefaultValue = false)]
        public bool? HasAttributes { get; set; }

        [DataMember(Order = 19, EmitDefaultValue = false)]
        public bool? OverrideColorIgnored { get; set; }

        /// <summary>
        /// Being nullable, NodeLevel is omitted only when null; an explicit 0 differs from the
        /// default null, so it is still written.
        /// </summary>
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public int? NodeLevel { get; set; }

        // Attribute filters
        [DataMember(Order = 21, EmitDefaultValue = false)]
        public bool AttributeCombineOr { get; set; }

        /// <summary>
        /// A null list is omitted, while an empty list is written. Code reading a deserialized item
        /// should allow for null here, as Clone does.
        /// </summary>
        [DataMember(Order = 22, EmitDefaultValue = false)]
        public List<SearchSetAttributeItem> Attributes { get; set; }

        // Bounding Box filters
        [DataMember(Order = 23, EmitDefaultValue = false)]
        public bool UseBoundingBox { get; set; }

        /// <summary>
        /// The six box coordinates are floats, so a coordinate of exactly 0 is left out of the
        /// serialized form and reads back as 0.
        /// </summary>
        [DataMember(Order = 24, EmitDefaultValue = false)]
        public float BoxMinX { get; set; }

        [DataMember(Order = 25, EmitDefaultValue = false)]
        public float BoxMinY { get; set; }

        [DataMember(Order = 26, EmitDefaultValue = false)]
        public float BoxMinZ { get; set; }

        [DataMember(Order = 27, EmitDefaultValue = false)]
        public float BoxMaxX { get; set; }

        [DataMember(Order = 28, EmitDefaultValue = false)]
        public float BoxMaxY { get; set; }

        [DataMember(Order = 29, EmitDefaultValue = false)]
        public float BoxMaxZ { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public bool BoxDisjoint { get; set; }

        [DataMember(Order = 31, EmitDefaultValue = false)]
        public bool BoxTouch { get; set; }

        [DataMember(Order = 32, EmitDefaultValue = false)]
        public bool BoxEqual { get; set; }

        [DataMember(Order = 33, EmitDefaultValue = false)]
        public bool BoxContain { get; set; }

        [DataMember(Order = 34, EmitDefaultValue = false)]
        public bool BoxWithin { get; set; }

        [DataMember(Order = 35, EmitDefaultValue = false)]
        public bool BoxOverlap { get; set; }

        [DataMember(Order = 36, EmitDefaultValue = false)]
        public bool BoxRaw { get; set; }

        /// <summary>
        /// A new item starts with empty strings, an empty attribute list, and TypeAssembly and
        /// TypePart on. Every other flag starts false, every nullable starts null and every
        /// coordinate starts 0.
        /// </summary>
        public SearchSetItem()
        {
            Name = "";
            Description = "";
            NameText = "";
            TypeAssembly = true;
            TypePart = true;
            Attributes = new List<SearchSetAttributeItem>();
        }

        /// <summary>
        /// Perform a deep-ish clone of this search set item so that modifications to the clone
        /// do not affect the original. Attributes list is cloned as well.
        /// </summary>
        public SearchSetItem Clone()
        {
            // The new instance's constructor defaults are overwritten below, so the clone never
            // keeps them in place of the source's values. Strings are shared, which is harmless
            // because they are immutable.
            var clone = new SearchSetItem();

            // Copy primitive and enum properties
            clone.Name = this.Name;
            clone.Description = this.Description;
            clone.NameText = this.NameText;
            clone.NameMatch = this.NameMatch;
            clone.NameCombine = this.NameCombine;
            clone.NameCaseSensitive = this.NameCaseSensitive;

            clone.TypeAssembly = this.TypeAssembly;
            clone.TypePart = this.TypePart;
            clone.TypeBody = this.TypeBody;
            clone.TypeBodySet = this.TypeBodySet;
            clone.TypeFace = this.TypeFace;

            clone.SelectDeselected = this.SelectDeselected;
            clone.SelectDirect = this.SelectDirect;
            clone.SelectIndirect = this.SelectIndirect;

            clone.Visible = this.Visible;
            clone.RenderedOnly = this.RenderedOnly;
            clone.Leaf = this.Leaf;
            clone.HasAttributes = this.HasAttributes;
            clone.OverrideColorIgnored = this.OverrideColorIgnored;
            clone.NodeLevel = this.NodeLevel;

            clone.AttributeCombineOr = this.AttributeCombineOr;

            clone.UseBoundingBox = this.UseBoundingBox;
            clone.BoxMinX = this.BoxMinX;
            clone.BoxMinY = this.BoxMinY;
            clone.BoxMinZ = this.BoxMinZ;
            clone.BoxMaxX = this.BoxMaxX;
            clone.BoxMaxY = this.BoxMaxY;
            clone.BoxMaxZ = this.BoxMaxZ;

            clone.BoxDisjoint = this.BoxDisjoint;
            clone.BoxTouch = this.BoxTouch;
            clone.BoxEqual = this.BoxEqual;
            clone.BoxContain = this.BoxContain;
            clone.BoxWithin = this.BoxWithin;
            clone.BoxOverlap = this.BoxOverlap;
            clone.BoxRaw = this.BoxRaw;

            // Deep-ish clone of Attributes list, preserving per-attribute case-sensitivity flags
            clone.Attributes = new List<SearchSetAttributeItem>();
            // A source with a null Attributes list still yields a clone with an empty list, never
            // null.
            if (this.Attributes != null)
            {
                foreach (var attr in this.Attributes)
                {
                    // Null entries are dropped. A source list of three entries with one null
                    // therefore clones to two.
                    if (attr == null)
                        continue;

                    // Each attribute is rebuilt as a new object with its eight properties copied,
                    // so the two lists share no attribute instances.
                    var nattr = new SearchSetAttributeItem();
                    nattr.Category = attr.Category;
                    nattr.Name = attr.Name;
                    nattr.Value = attr.Value;
                    nattr.Operator = attr.Operator;

                    nattr.CategoryCaseSensitive = attr.CategoryCaseSensitive;
                    nattr.NameCaseSensitive = attr.NameCaseSensitive;
                    nattr.ValueCaseSensitive = attr.ValueCaseSensitive;
                    nattr.ValueIsRegex = attr.ValueIsRegex;

                    clone.Attributes.Add(nattr);
                }
            }

            return clone;
        }
    }
}
