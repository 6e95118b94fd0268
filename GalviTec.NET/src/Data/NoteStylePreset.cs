using System.Runtime.Serialization;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Snapshot of the annotation appearance properties that can be saved and loaded as a preset.
    /// Unset properties are omitted from the serialized output.
    /// </summary>
    [DataContract]
    public class NoteStylePreset
    {
        /// <summary>
        /// Gets or sets the preset name.
        /// </summary>
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Colours are stored as plain ints. With a nullable type, EmitDefaultValue = false drops
        /// only null, so an explicit 0 is still written and read back as 0, while an unset property
        /// stays null after loading.
        /// </summary>
        [DataMember(Order = 2, EmitDefaultValue = false)]
        public int? BoxFillColor { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false)]
        public int? BoxStrokeColor { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false)]
        public int? TextColor { get; set; }

        /// <summary>
        /// The Order values fix the element order in the serialized output. Renumbering or renaming
        /// members changes the data contract that saved presets were written with.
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
        public int? SymbolFillColor { get; set; }

        [DataMember(Order = 11, EmitDefaultValue = false)]
        public int? SymbolStrokeColor { get; set; }

        [DataMember(Order = 12, EmitDefaultValue = false)]
        public int? SymbolTextColor { get; set; }

        [DataMember(Order = 13, EmitDefaultValue = false)]
        public TextSizeType? SymbolTextSize { get; set; }

        [DataMember(Order = 14, EmitDefaultValue = false)]
        public float? SymbolSize { get; set; }

        [DataMember(Order = 15, EmitDefaultValue = false)]
        public int? ArrowColor { get; set; }

        [DataMember(Order = 16, EmitDefaultValue = false)]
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
        /// Returns a human-readable representation of this preset.
        /// If <see cref="DisplayName"/> is set, it takes precedence.
        /// </summary>
        public override string ToString()
        {
            // IsBuiltIn and DisplayName are not serialized, so a loaded preset falls back to Name
            // here until DisplayName is set again.
            if (!string.IsNullOrEmpty(DisplayName))
                return DisplayName;
            // A preset with neither name shows as an empty string rather than null.
            return this.Name ?? string.Empty;
        }
    }
}
