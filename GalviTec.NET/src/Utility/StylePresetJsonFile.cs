/*
 * Root object of a style preset file for DataContract serialization, holding a format number, a
 * kind string and optional note and measure preset lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    [DataContract(Name = "StylePresetFile")]
    internal class StylePresetJsonFile
    {
        [DataMember(Order = 1)]
        public int FormatVersion { get; set; }

        [DataMember(Order = 2)]
        public string Kind { get; set; }

        /// <summary>
        /// EmitDefaultValue false leaves a null list out of the written output.
        /// </summary>
        [DataMember(Order = 3, EmitDefaultValue = false)]
        public List<NoteStylePreset> NotePresets { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false)]
        public List<MeasureStylePreset> MeasurePresets { get; set; }
    }
}
