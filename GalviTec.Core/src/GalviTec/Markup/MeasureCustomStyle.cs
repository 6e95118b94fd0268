/*
 * MeasureCustomStyle holds an optional override for each measurement style setting, where null
 * means "not overridden". The pointer constructor copies in only the parts whose native optional
 * reports a value. ToNative writes every part back to a native block. HasValue tells whether any
 * override is set. The public constructor starts with all parts null. Each part has to appear in
 * HasValue, in the pointer constructor and in ToNative, or it is silently lost in one direction.
 */
using static Module1;

namespace GalviTec.Markup
{
    /// <summary>
    /// The instance keeps no native pointer, so it stays usable after the native block it was read
    /// from or written to is gone.
    /// </summary>
    public class MeasureCustomStyle
    {
        /// <summary>
        /// Every property defaults to null, so a fresh instance overrides nothing and HasValue is
        /// false.
        /// </summary>
        public int? TextSize { get; set; } = null;
        public Color4? TextColor { get; set; } = null;
        public HorizontalAlignment? TextHorizontalAlignment { get; set; } = null;
        public Color4? BoxStrokeColor { get; set; } = null;
        public Color4? BoxFillColor { get; set; } = null;
        /// <summary>
        /// Thickness and sizes are plain floats here, with no check for negative values.
        /// </summary>
        public float? LineStrokeThickness { get; set; } = null;
        public StrokePattern? LineStrokePattern { get; set; } = null;
        public Color4? LineStrokeColor { get; set; } = null;
        public MeasureAuxiliaryLineType? AuxiliaryLineType { get; set; } = null;
        public Color4? ArrowColor { get; set; } = null;
        public float? ArrowHeadSize { get; set; } = null;
        public float? PointSize { get; set; } = null;
        public float? PlaneSize { get; set; } = null;
        public float? CylinderAxisSize { get; set; } = null;

        // Accuracy
        public bool? IsTypeEnabled { get; set; } = null;
        public bool? IsUnitEnabled { get; set; } = null;
        public bool? IsAxisDistanceEnabled { get; set; } = null;
        public bool? IsGridCoordinateEnabled { get; set; } = null;
        /// <summary>
        /// DecimalPlace is a byte, so the type allows 0 to 255 and nothing here narrows that range.
        /// </summary>
        public byte? DecimalPlace { get; set; } = null;
        /// <summary>
        /// The property shares its name with the LengthUnit enum; the casts in the constructor
        /// still resolve to the enum type.
        /// </summary>
        public LengthUnit? LengthUnit { get; set; } = null;
        public AreaUnit? AreaUnit { get; set; } = null;

        public bool HasValue
        {
            get
            {
                // All 21 parts are tested, so setting any single one, such as PointSize = 4f,
                // makes this true. A value set to false or 0 still counts, because only null is
                // treated as unset.
                return TextSize != null ||
                                TextColor != null ||
                                TextHorizontalAlignment != null ||
                                BoxStrokeColor != null ||
                                BoxFillColor != null ||
                                LineStrokeThickness != null ||
                                LineStrokePattern != null ||
                                LineStrokeColor != null ||
                                AuxiliaryLineType != null ||
                                ArrowColor != null ||
                                ArrowHeadSize != null ||
                                PointSize != null ||
                                PlaneSize != null ||
                                CylinderAxisSize != null ||
                                IsTypeEnabled != null ||
                                IsUnitEnabled != null ||
                                IsAxisDistanceEnabled != null ||
                                IsGridCoordinateEnabled != null ||
                                DecimalPlace != null ||
                                LengthUnit != null ||
                                AreaUnit != null;
            }
        }

        /// <summary>
        /// Each part is read only when its has_value query is true, so parts that are absent
        /// natively stay null instead of taking a default. The pointer is only read during this
        /// call and never stored.
        /// </summary>
        internal unsafe MeasureCustomStyle(viz.MeasureCustomStyle* measureCustomStyle)
        {
            // Text Style
            if (measureCustomStyle->TextSize__has_value())
                TextSize = measureCustomStyle->TextSize__ptr()->Item1;
            // Color parts are built by passing the native pointer to a Color4 constructor. Scalar
            // parts are read through Item1 instead.
            if (measureCustomStyle->TextColor__has_value())
                TextColor = new Color4(measureCustomStyle->TextColor__ptr());
            // The native number is cast straight to the enum without any check that it names a
            // defined member.
            if (measureCustomStyle->TextHorizontalAlignment__has_value())
                TextHorizontalAlignment = (HorizontalAlignment)measureCustomStyle->TextHorizontalAlignment__ptr()->Item1;
            if (measureCustomStyle->BoxStrokeColor__has_value())
                BoxStrokeColor = new Color4(measureCustomStyle->BoxStrokeColor__ptr());
            if (measureCustomStyle->BoxFillColor__has_value())
                BoxFillColor = new Color4(measureCustomStyle->BoxFillColor__ptr());

            // Line Style
            if (measureCustomStyle->LineStrokeThickness__has_value())
                LineStrokeThickness = measureCustomStyle->LineStrokeThickness__ptr()->Item1;
            if (measureCustomStyle->LineStrokePattern__has_value())
                LineStrokePattern = (StrokePattern)measureCustomStyle->LineStrokePattern__ptr()->Item1;
            if (measureCustomStyle->LineStrokeColor__has_value())
                LineStrokeColor = new Color4(measureCustomStyle->LineStrokeColor__ptr());
            if (measureCustomStyle->AuxiliaryLineType__has_value())
                AuxiliaryLineType = (MeasureAuxiliaryLineType)measureCustomStyle->AuxiliaryLineType__ptr()->Item1;
            if (measureCustomStyle->ArrowColor__has_value())
                ArrowColor = new Color4(measureCustomStyle->ArrowColor__ptr());
            if (measureCustomStyle->ArrowHeadSize__has_value())
                ArrowHeadSize = measureCustomStyle->ArrowHeadSize__ptr()->Item1;

            // Geometric Style
            if (measureCustomStyle->PointSize__has_value())
                PointSize = measureCustomStyle->PointSize__ptr()->Item1;
            if (measureCustomStyle->PlaneSize__has_value())
                PlaneSize = measureCustomStyle->PlaneSize__ptr()->Item1;
            if (measureCustomStyle->CylinderAxisSize__has_value())
                CylinderAxisSize = measureCustomStyle->CylinderAxisSize__ptr()->Item1;

            // Accuracy
            if (measureCustomStyle->IsTypeEnabled__has_value())
                IsTypeEnabled = measureCustomStyle->IsTypeEnabled__ptr()->Item1;
            if (measureCustomStyle->IsUnitEnabled__has_value())
                IsUnitEnabled = measureCustomStyle->IsUnitEnabled__ptr()->Item1;
            if (measureCustomStyle->IsAxisDistanceEnabled__has_value())
                IsAxisDistanceEnabled = measureCustomStyle->IsAxisDistanceEnabled__ptr()->Item1;
            if (measureCustomStyle->IsGridCoordinateEnabled__has_value())
                IsGridCoordinateEnabled = measureCustomStyle->IsGridCoordinateEnabled__ptr()->Item1;
            // Item1 is assigned to a byte? property, so no conversion is written here.
            if (measureCustomStyle->DecimalPlace__has_value())
                DecimalPlace = measureCustomStyle->DecimalPlace__ptr()->Item1;
            if (measureCustomStyle->LengthUnit__has_value())
                LengthUnit = (LengthUnit)measureCustomStyle->LengthUnit__ptr()->Item1;
            if (measureCustomStyle->AreaUnit__has_value())
                AreaUnit = (AreaUnit)measureCustomStyle->AreaUnit__ptr()->Item1;
        }

        /// <summary>
        /// Writes every part into the engine's style block; a null part clears the native optional.
        /// </summary>
        internal unsafe void ToNative(viz.MeasureCustomStyle* p)
        {
            // Every field is assigned whether or not the part is null, so the target block is
            // fully overwritten. A part left unset here replaces whatever the block held before.
            // The assignments are independent, so their order does not matter.
            p->m_TextSize = CustomStyleMarshal.Opt(TextSize);
            p->m_TextColor = CustomStyleMarshal.Opt(TextColor);
            // Enum parts are cast to int? and sent through OptInt. The lifted cast keeps null as
            // null, so an unset alignment stays unset instead of becoming 0.
            p->m_TextHorizontalAlignment = CustomStyleMarshal.OptInt((int?)TextHorizontalAlignment);
            p->m_BoxStrokeColor = CustomStyleMarshal.Opt(BoxStrokeColor);
            p->m_BoxFillColor = CustomStyleMarshal.Opt(BoxFillColor);
            p->m_LineStrokeThickness = CustomStyleMarshal.Opt(LineStrokeThickness);
            p->m_LineStrokePattern = CustomStyleMarshal.OptInt((int?)LineStrokePattern);
            p->m_LineStrokeColor = CustomStyleMarshal.Opt(LineStrokeColor);
            // AuxiliaryLineType follows the same int? path as the other enum parts.
            p->m_AuxiliaryLineType = CustomStyleMarshal.OptInt((int?)AuxiliaryLineType);
            p->m_ArrowColor = CustomStyleMarshal.Opt(ArrowColor);
            p->m_ArrowHeadSize = CustomStyleMarshal.Opt(ArrowHeadSize);
            p->m_PointSize = CustomStyleMarshal.Opt(PointSize);
            p->m_PlaneSize = CustomStyleMarshal.Opt(PlaneSize);
            p->m_CylinderAxisSize = CustomStyleMarshal.Opt(CylinderAxisSize);
            p->m_IsTypeEnabled = CustomStyleMarshal.Opt(IsTypeEnabled);
            p->m_IsUnitEnabled = CustomStyleMarshal.Opt(IsUnitEnabled);
            p->m_IsAxisDistanceEnabled = CustomStyleMarshal.Opt(IsAxisDistanceEnabled);
            p->m_IsGridCoordinateEnabled = CustomStyleMarshal.Opt(IsGridCoordinateEnabled);
            // DecimalPlace goes through Opt as a byte? and is not range-checked.
            p->m_DecimalPlace = CustomStyleMarshal.Opt(DecimalPlace);
            p->m_LengthUnit = CustomStyleMarshal.OptInt((int?)LengthUnit);
            // AreaUnit is the last of the 21 parts; a new part needs its own line here to reach
            // the native block.
            p->m_AreaUnit = CustomStyleMarshal.OptInt((int?)AreaUnit);
        }

        /// <summary>
        /// Use this to build overrides in managed code. Set only the wanted parts, then pass the
        /// object through ToNative.
        /// </summary>
        public MeasureCustomStyle()
        {
        }
    }
}
