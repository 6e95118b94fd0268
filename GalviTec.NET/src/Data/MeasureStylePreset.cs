using System.Runtime.Serialization;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Snapshot of the measurement appearance properties that can be saved and loaded as a
    /// preset. Unset properties are null and are omitted from the serialized output.
    /// </summary>
    [DataContract]
    public class MeasureStylePreset
    {
        /// <summary>
        /// Gets or sets the preset name.
        /// </summary>
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Colours are stored as ARGB ints.
        /// </summary>
        [DataMember(Order = 2, EmitDefaultValue = false)]
        public int? BoxFillColor { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false)]
        public int? BoxStrokeColor { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false)]
        public int? TextColor { get; set; }

        /// <summary>
        /// The Order values fix the element order in the serialized output; renumbering or
        /// renaming members changes the data contract of saved presets.
        /// </summary>
        [DataMember(Order = 5, EmitDefaultValue = false)]
        public TextSizeType? TextSize { get; set; }

        [DataMember(Order = 6, EmitDefaultValue = false)]
        public HorizontalAlignment? TextHorizontalAlignment { get; set; }

        [DataMember(Order = 7, EmitDefaultValue = false)]
        public int? LineStrokeColor { get; set; }

        [DataMember(Order = 8, EmitDefaultValue = false)]
        public float? LineStrokeThickness { get; set; }

        [DataMember(Order = 9, EmitDefaultValue = false)]
        public StrokePattern? LineStrokePattern { get; set; }

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public float? PlaneSize { get; set; }

        [DataMember(Order = 11, EmitDefaultValue = false)]
        public float? PointSize { get; set; }

        [DataMember(Order = 12, EmitDefaultValue = false)]
        public float? CylinderAxisSize { get; set; }

        [DataMember(Order = 13, EmitDefaultValue = false)]
        public bool? IsUnitEnabled { get; set; }

        [DataMember(Order = 14, EmitDefaultValue = false)]
        public bool? IsTypeEnabled { get; set; }

        [DataMember(Order = 15, EmitDefaultValue = false)]
        public bool? IsAxisDistanceEnabled { get; set; }

        [DataMember(Order = 16, EmitDefaultValue = false)]
        public bool? IsGridCoordinateEnabled { get; set; }

        [DataMember(Order = 17, EmitDefaultValue = false)]
        public LengthUnit? LengthUnit { get; set; }

        [DataMember(Order = 18, EmitDefaultValue = false)]
        public AreaUnit? AreaUnit { get; set; }

        [DataMember(Order = 19, EmitDefaultValue = false)]
        public int? DecimalPlace { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public MeasureAuxiliaryLineType? AuxiliaryLineType { get; set; }

        [DataMember(Order = 21, EmitDefaultValue = false)]
        public int? ArrowColor { get; set; }

        [DataMember(Order = 22, EmitDefaultValue = false)]
        public float? ArrowHeadSize { get; set; }

        /// <summary>
        /// Gets a value indicating whether this preset is one of the built-in presets.
        /// </summary>
        [IgnoreDataMember]
        public bool IsBuiltIn { get; internal set; }

        /// <summary>
        /// Gets the display name shown in the UI.
        /// </summary>
        [IgnoreDataMember]
        public string DisplayName { get; internal set; }

        /// <summary>
        /// The display name when set, else the name; never null.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(DisplayName))
                return DisplayName;
            return this.Name ?? string.Empty;
        }
    }
}
