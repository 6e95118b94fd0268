/*
 * Converts note and measure style presets between the data-layer preset objects and the markup
 * style objects, in both directions. Colors are 32-bit ARGB integers on the preset side and Color4
 * on the markup side, and two private helpers bridge them through System.Drawing.Color. Every
 * field on either side is nullable, and each method copies only the fields that hold a value, so
 * unset fields stay unset after conversion. The class keeps no state, so the four conversion
 * methods can be called in any order.
 */
using System.Drawing;

using GalviTec.Markup;

using ENetData = GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// 프리셋 DTO(net)와 마크업 스타일 구조체(Core) 간의 변환 유틸리티.
    /// 색상은 ARGB 정수(net)와 Color4(Core) 사이에서 상호 변환합니다.
    /// </summary>
    internal static class StylePresetConverter
    {
        /// <summary>
        /// Reads the int as packed ARGB with alpha in the top byte, as
        /// System.Drawing.Color.FromArgb does; for example 0xFF0000FF, which is -16776961 as a
        /// signed int, is opaque blue.
        /// </summary>
        private static Color4 ToColor4(int argb)
        {
            return new Color4(Color.FromArgb(argb));
        }

        /// <summary>
        /// Inverse of ToColor4: it goes back through System.Drawing.Color and packs the channels
        /// into one int with alpha in the high byte, so any fully opaque color comes out as a
        /// negative number.
        /// </summary>
        private static int ToArgb(Color4 color)
        {
            return color.ToColor().ToArgb();
        }

        /// <summary>
        /// Builds a fresh markup style from a note preset; a null preset returns the newly
        /// constructed style untouched rather than throwing.
        /// </summary>
        internal static NoteCustomStyle ToMarkup(ENetData.NoteStylePreset preset)
        {
            NoteCustomStyle style = new NoteCustomStyle();
            if (preset == null) return style;

            // Each line copies one field only when the preset has it, so a field missing from the
            // preset keeps whatever the new style starts with instead of being overwritten.
            if (preset.BoxFillColor.HasValue) style.BoxFillColor = ToColor4(preset.BoxFillColor.Value);
            if (preset.BoxStrokeColor.HasValue) style.BoxStrokeColor = ToColor4(preset.BoxStrokeColor.Value);
            if (preset.TextColor.HasValue) style.TextColor = ToColor4(preset.TextColor.Value);
            // The preset's text size enum is stored on the markup side as its underlying int;
            // FromMarkup casts it back, and neither cast checks that the value names a defined
            // member.
            if (preset.TextSize.HasValue) style.TextSize = (int)preset.TextSize.Value;
            // Alignment crosses between two separate enum types by numeric value, so both enums
            // must keep matching member values or alignments will silently shift.
            if (preset.TextHorizontalAlignment.HasValue) style.TextHorizontalAlignment = (HorizontalAlignment)preset.TextHorizontalAlignment.Value;
            if (preset.LineStrokeColor.HasValue) style.LineStrokeColor = ToColor4(preset.LineStrokeColor.Value);
            if (preset.LineStrokeThickness.HasValue) style.LineStrokeThickness = preset.LineStrokeThickness.Value;
            if (preset.LineStrokePattern.HasValue) style.LineStrokePattern = (StrokePattern)preset.LineStrokePattern.Value;
            if (preset.SymbolFillColor.HasValue) style.SymbolFillColor = ToColor4(preset.SymbolFillColor.Value);
            if (preset.SymbolStrokeColor.HasValue) style.SymbolStrokeColor = ToColor4(preset.SymbolStrokeColor.Value);
            if (preset.SymbolTextColor.HasValue) style.SymbolTextColor = ToColor4(preset.SymbolTextColor.Value);
            if (preset.SymbolTextSize.HasValue) style.SymbolTextSize = (int)preset.SymbolTextSize.Value;
            if (preset.SymbolSize.HasValue) style.SymbolSize = preset.SymbolSize.Value;
            if (preset.ArrowColor.HasValue) style.ArrowColor = ToColor4(preset.ArrowColor.Value);
            if (preset.ArrowHeadSize.HasValue) style.ArrowHeadSize = preset.ArrowHeadSize.Value;

            return style;
        }

        /// <summary>
        /// Builds a preset named by the caller; the name is set before the null check, so a null
        /// style still gives a named preset with no style fields.
        /// </summary>
        internal static ENetData.NoteStylePreset FromMarkup(string name, NoteCustomStyle style)
        {
            ENetData.NoteStylePreset preset = new ENetData.NoteStylePreset();
            preset.Name = name;
            if (style is null) return preset;

            // Mirrors ToMarkup field by field; when a field is added, both methods need the
            // matching line or the field is dropped in one direction of the round trip.
            if (style.BoxFillColor.HasValue) preset.BoxFillColor = ToArgb(style.BoxFillColor.Value);
            if (style.BoxStrokeColor.HasValue) preset.BoxStrokeColor = ToArgb(style.BoxStrokeColor.Value);
            if (style.TextColor.HasValue) preset.TextColor = ToArgb(style.TextColor.Value);
            // Any int in TextSize is accepted here, because C# enum casts do no range check.
            if (style.TextSize.HasValue) preset.TextSize = (ENetData.TextSizeType)style.TextSize.Value;
            if (style.TextHorizontalAlignment.HasValue) preset.TextHorizontalAlignment = (ENetData.HorizontalAlignment)style.TextHorizontalAlignment.Value;
            if (style.LineStrokeColor.HasValue) preset.LineStrokeColor = ToArgb(style.LineStrokeColor.Value);
            if (style.LineStrokeThickness.HasValue) preset.LineStrokeThickness = style.LineStrokeThickness.Value;
            if (style.LineStrokePattern.HasValue) preset.LineStrokePattern = (StrokePattern)style.LineStrokePattern.Value;
            if (style.SymbolFillColor.HasValue) preset.SymbolFillColor = ToArgb(style.SymbolFillColor.Value);
            if (style.SymbolStrokeColor.HasValue) preset.SymbolStrokeColor = ToArgb(style.SymbolStrokeColor.Value);
            if (style.SymbolTextColor.HasValue) preset.SymbolTextColor = ToArgb(style.SymbolTextColor.Value);
            if (style.SymbolTextSize.HasValue) preset.SymbolTextSize = (ENetData.TextSizeType)style.SymbolTextSize.Value;
            if (style.SymbolSize.HasValue) preset.SymbolSize = style.SymbolSize.Value;
            if (style.ArrowColor.HasValue) preset.ArrowColor = ToArgb(style.ArrowColor.Value);
            if (style.ArrowHeadSize.HasValue) preset.ArrowHeadSize = style.ArrowHeadSize.Value;

            return preset;
        }

        /// <summary>
        /// Same pattern as the note overload, with extra measure fields for geometry sizes, display
        /// switches, units, decimal precision and auxiliary lines.
        /// </summary>
        internal static MeasureCustomStyle ToMarkup(ENetData.MeasureStylePreset preset)
        {
            MeasureCustomStyle style = new MeasureCustomStyle();
            if (preset == null) return style;

            if (preset.BoxFillColor.HasValue) style.BoxFillColor = ToColor4(preset.BoxFillColor.Value);
            if (preset.BoxStrokeColor.HasValue) style.BoxStrokeColor = ToColor4(preset.BoxStrokeColor.Value);
            if (preset.TextColor.HasValue) style.TextColor = ToColor4(preset.TextColor.Value);
            if (preset.TextSize.HasValue) style.TextSize = (int)preset.TextSize.Value;
            if (preset.TextHorizontalAlignment.HasValue) style.TextHorizontalAlignment = (HorizontalAlignment)preset.TextHorizontalAlignment.Value;
            if (preset.LineStrokeColor.HasValue) style.LineStrokeColor = ToColor4(preset.LineStrokeColor.Value);
            if (preset.LineStrokeThickness.HasValue) style.LineStrokeThickness = preset.LineStrokeThickness.Value;
            if (preset.LineStrokePattern.HasValue) style.LineStrokePattern = (StrokePattern)preset.LineStrokePattern.Value;
            if (preset.PlaneSize.HasValue) style.PlaneSize = preset.PlaneSize.Value;
            if (preset.PointSize.HasValue) style.PointSize = preset.PointSize.Value;
            if (preset.CylinderAxisSize.HasValue) style.CylinderAxisSize = preset.CylinderAxisSize.Value;
            if (preset.IsUnitEnabled.HasValue) style.IsUnitEnabled = preset.IsUnitEnabled.Value;
            if (preset.IsTypeEnabled.HasValue) style.IsTypeEnabled = preset.IsTypeEnabled.Value;
            if (preset.IsAxisDistanceEnabled.HasValue) style.IsAxisDistanceEnabled = preset.IsAxisDistanceEnabled.Value;
            if (preset.IsGridCoordinateEnabled.HasValue) style.IsGridCoordinateEnabled = preset.IsGridCoordinateEnabled.Value;
            // The unit goes through int and then byte; in an unchecked context only the low 8 bits
            // survive, so 258 would become 2 before the cast to the Core enum.
            if (preset.LengthUnit.HasValue) style.LengthUnit = (GalviTec.LengthUnit)(byte)(int)preset.LengthUnit.Value;
            if (preset.AreaUnit.HasValue) style.AreaUnit = (GalviTec.AreaUnit)(byte)(int)preset.AreaUnit.Value;
            // Decimal places are narrowed to a byte in the same way; FromMarkup assigns the value
            // back with no cast.
            if (preset.DecimalPlace.HasValue) style.DecimalPlace = (byte)preset.DecimalPlace.Value;
            if (preset.AuxiliaryLineType.HasValue) style.AuxiliaryLineType = (MeasureAuxiliaryLineType)preset.AuxiliaryLineType.Value;
            if (preset.ArrowColor.HasValue) style.ArrowColor = ToColor4(preset.ArrowColor.Value);
            if (preset.ArrowHeadSize.HasValue) style.ArrowHeadSize = preset.ArrowHeadSize.Value;

            return style;
        }

        /// <summary>
        /// Inverse of the measure ToMarkup; like the note overload, it names the preset before
        /// checking for a null style.
        /// </summary>
        internal static ENetData.MeasureStylePreset FromMarkup(string name, MeasureCustomStyle style)
        {
            ENetData.MeasureStylePreset preset = new ENetData.MeasureStylePreset();
            preset.Name = name;
            if (style is null) return preset;

            if (style.BoxFillColor.HasValue) preset.BoxFillColor = ToArgb(style.BoxFillColor.Value);
            if (style.BoxStrokeColor.HasValue) preset.BoxStrokeColor = ToArgb(style.BoxStrokeColor.Value);
            if (style.TextColor.HasValue) preset.TextColor = ToArgb(style.TextColor.Value);
            if (style.TextSize.HasValue) preset.TextSize = (ENetData.TextSizeType)style.TextSize.Value;
            if (style.TextHorizontalAlignment.HasValue) preset.TextHorizontalAlignment = (ENetData.HorizontalAlignment)style.TextHorizontalAlignment.Value;
            if (style.LineStrokeColor.HasValue) preset.LineStrokeColor = ToArgb(style.LineStrokeColor.Value);
            if (style.LineStrokeThickness.HasValue) preset.LineStrokeThickness = style.LineStrokeThickness.Value;
            if (style.LineStrokePattern.HasValue) preset.LineStrokePattern = (StrokePattern)style.LineStrokePattern.Value;
            if (style.PlaneSize.HasValue) preset.PlaneSize = style.PlaneSize.Value;
            if (style.PointSize.HasValue) preset.PointSize = style.PointSize.Value;
            if (style.CylinderAxisSize.HasValue) preset.CylinderAxisSize = style.CylinderAxisSize.Value;
            if (style.IsUnitEnabled.HasValue) preset.IsUnitEnabled = style.IsUnitEnabled.Value;
            if (style.IsTypeEnabled.HasValue) preset.IsTypeEnabled = style.IsTypeEnabled.Value;
            if (style.IsAxisDistanceEnabled.HasValue) preset.IsAxisDistanceEnabled = style.IsAxisDistanceEnabled.Value;
            if (style.IsGridCoordinateEnabled.HasValue) preset.IsGridCoordinateEnabled = style.IsGridCoordinateEnabled.Value;
            // Units are cast straight to the data-layer enums without the int and byte steps used
            // in ToMarkup, so the conversion relies on matching numeric values.
            if (style.LengthUnit.HasValue) preset.LengthUnit = (ENetData.LengthUnit)style.LengthUnit.Value;
            if (style.AreaUnit.HasValue) preset.AreaUnit = (ENetData.AreaUnit)style.AreaUnit.Value;
            if (style.DecimalPlace.HasValue) preset.DecimalPlace = style.DecimalPlace.Value;
            if (style.AuxiliaryLineType.HasValue) preset.AuxiliaryLineType = (ENetData.MeasureAuxiliaryLineType)style.AuxiliaryLineType.Value;
            if (style.ArrowColor.HasValue) preset.ArrowColor = ToArgb(style.ArrowColor.Value);
            if (style.ArrowHeadSize.HasValue) preset.ArrowHeadSize = style.ArrowHeadSize.Value;

            return preset;
        }
    }
}
