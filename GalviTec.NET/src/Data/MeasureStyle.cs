/*
 * Wraps the global measure settings held in VIZCore.SettingsManager.Measure. Each public
 * auto-property is a detached copy, and each paired underscore property reads or writes the live
 * setting directly, calling SettingsApplyScope.Apply after every write. GetStyle copies the live
 * settings into the public properties, and the constructor calls it, so a new instance starts in
 * step with the settings. Edits to the public properties change nothing until SetStyle pushes them
 * back through the underscore setters, which calls Apply once per property, 22 times per call.
 */
using System;
using System.Drawing;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 거리 측정 마크업 스타일
    /// </summary>
    public class MeasureStyle : VIZCoreBase
    {
        /// <summary>
        /// 측정치 Box 채움 색상
        /// </summary>
        public Color BoxFillColor { get; set; }
        /// <summary>
        /// Live accessor for the global box fill; with no core the getter returns the default Color
        /// and the setter discards the value. Most other underscore properties follow this same
        /// pattern, each with its own fallback.
        /// </summary>
        internal Color _BoxFillColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                // The stored Color4 is converted back with ToColor; this live value is also the
                // baseline MeasureCustomStyle.GetStyle starts from before applying a measure's own
                // overrides.
                return VIZCore.SettingsManager.Measure.BoxFillColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // The value is converted to Color4 and stored in the shared settings, not in this
                // object.
                VIZCore.SettingsManager.Measure.BoxFillColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정치 Box 선 색상
        /// </summary>
        public Color BoxStrokeColor { get; set; }
        internal Color _BoxStrokeColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                return VIZCore.SettingsManager.Measure.BoxStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.BoxStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 강조 상태의 측정치 Box 채움 색상
        /// </summary>
        public Color HighlightedBoxFillColor { get; set; }
        /// <summary>
        /// Highlighted box colors are settings separate from the normal box colors and are copied
        /// by GetStyle and SetStyle like the rest.
        /// </summary>
        internal Color _HighlightedBoxFillColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                return VIZCore.SettingsManager.Measure.HighlightedBoxFillColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.HighlightedBoxFillColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 강조 상태의 측정치 Box 선 색상
        /// </summary>
        public Color HighlightedBoxStrokeColor { get; set; }
        internal Color _HighlightedBoxStrokeColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                return VIZCore.SettingsManager.Measure.HighlightedBoxStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.HighlightedBoxStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 선택 상태의 측정치 Box 선 색상
        /// </summary>
        public Color SelectedBoxStrokeColor { get; set; }
        /// <summary>
        /// Unlike the highlighted state, the selected state has only a stroke color setting in this
        /// class.
        /// </summary>
        internal Color _SelectedBoxStrokeColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                return VIZCore.SettingsManager.Measure.SelectedBoxStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.SelectedBoxStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정치 글자 색상
        /// </summary>
        public Color TextColor { get; set; }
        internal Color _TextColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                return VIZCore.SettingsManager.Measure.TextColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.TextColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정치 글자 가로 정렬
        /// </summary>
        public HorizontalAlignment TextHorizontalAlignment { get; set; }
        /// <summary>
        /// With no core the getter falls back to Center rather than the enum's zero value.
        /// </summary>
        internal HorizontalAlignment _TextHorizontalAlignment
        {
            get
            {
                if (VIZCore == null)
                {
                    return HorizontalAlignment.Center;
                }
                // The stored markup value is cast to this library's enum by number.
                return (HorizontalAlignment)VIZCore.SettingsManager.Measure.TextHorizontalAlignment;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // The conversion to the markup library's HorizontalAlignment is by numeric value,
                // so both enums must keep matching numbers.
                VIZCore.SettingsManager.Measure.TextHorizontalAlignment = (GalviTec.HorizontalAlignment)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정치 글자 크기
        /// </summary>
        public TextSizeType TextSize { get; set; }
        /// <summary>
        /// Falls back to Size_14 when there is no core.
        /// </summary>
        internal TextSizeType _TextSize
        {
            get
            {
                if (VIZCore == null)
                {
                    return TextSizeType.Size_14;
                }
                return (TextSizeType)VIZCore.SettingsManager.Measure.TextSize;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // Stored as the enum's Int32 value.
                VIZCore.SettingsManager.Measure.TextSize = (Int32)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정 선 색상
        /// </summary>
        public Color LineStrokeColor { get; set; }
        internal Color _LineStrokeColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                return VIZCore.SettingsManager.Measure.LineStrokeColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.LineStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정 선 모양
        /// </summary>
        public StrokePattern LineStrokePattern { get; set; }
        internal StrokePattern _LineStrokePattern
        {
            get
            {
                // Reads the setting directly and casts it to this library's StrokePattern by
                // number.
                return (StrokePattern)VIZCore.SettingsManager.Measure.LineStrokePattern;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.LineStrokePattern = (GalviTec.StrokePattern)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정 선 굵기
        /// </summary>
        public float LineStrokeThickness { get; set; }
        /// <summary>
        /// Falls back to a thickness of 1.0 when there is no core.
        /// </summary>
        internal float _LineStrokeThickness
        {
            get
            {
                if (VIZCore == null)
                {
                    return 1.0f;
                }
                return VIZCore.SettingsManager.Measure.LineStrokeThickness;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // Any float is stored as given; this class applies no range check before passing
                // it to the settings.
                VIZCore.SettingsManager.Measure.LineStrokeThickness = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정 선 끝 화살표 색상
        /// </summary>
        public Color ArrowColor { get; set; }
        internal Color _ArrowColor
        {
            get
            {
                if (VIZCore == null)
                {
                    return new Color();
                }
                return VIZCore.SettingsManager.Measure.ArrowColor.ToColor();
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.ArrowColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 측정 선 끝 화살표의 크기
        /// </summary>
        public float ArrowHeadSize { get; set; }
        /// <summary>
        /// Falls back to a head size of 6.0 when there is no core.
        /// </summary>
        internal float _ArrowHeadSize
        {
            get
            {
                if (VIZCore == null)
                {
                    return 6.0f;
                }
                return VIZCore.SettingsManager.Measure.ArrowHeadSize;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // Like the thickness, the head size is stored without a range check.
                VIZCore.SettingsManager.Measure.ArrowHeadSize = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 면적 단위 설정
        /// </summary>
        public AreaUnit AreaUnit { get; set; }
        internal AreaUnit _AreaUnit
        {
            get
            {
                if (VIZCore == null)
                {
                    // Falls back to SquareMillimeter when there is no core.
                    return GalviTec.NET.Data.AreaUnit.SquareMillimeter;
                }
                return (AreaUnit)VIZCore.SettingsManager.Measure.AreaUnit;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // The enum is narrowed to Byte before the cast to the markup AreaUnit, matching
                // how MeasureCustomStyle.SetStyle converts it.
                VIZCore.SettingsManager.Measure.AreaUnit = (GalviTec.AreaUnit)(Byte)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 보조선 종류
        /// </summary>
        public MeasureAuxiliaryLineType AuxiliaryLineType { get; set; }
        /// <summary>
        /// Falls back to DottedLine when there is no core.
        /// </summary>
        internal MeasureAuxiliaryLineType _AuxiliaryLineType
        {
            get
            {
                if (VIZCore == null)
                {
                    return MeasureAuxiliaryLineType.DottedLine;
                }
                return (MeasureAuxiliaryLineType)VIZCore.SettingsManager.Measure.AuxiliaryLineType;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // The conversion to the markup enum is by numeric value, so the two
                // MeasureAuxiliaryLineType enums need matching numbers.
                VIZCore.SettingsManager.Measure.AuxiliaryLineType = (GalviTec.Markup.MeasureAuxiliaryLineType)value;
                SettingsApplyScope.Apply(VIZCore);

            }
        }

        /// <summary>
        /// 소수점 자리수
        /// </summary>
        public Byte DecimalPlace { get; set; }
        /// <summary>
        /// Two decimal places are the fallback when there is no core; as a Byte the value ranges
        /// from 0 to 255.
        /// </summary>
        internal Byte _DecimalPlace
        {
            get
            {
                if (VIZCore == null)
                {
                    return 2;
                }
                return VIZCore.SettingsManager.Measure.DecimalPlace;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // The byte is stored as given, with no clamping to a smaller range.
                VIZCore.SettingsManager.Measure.DecimalPlace = value;
                SettingsApplyScope.Apply(VIZCore);

            }
        }

        /// <summary>
        /// Yes일 경우 측정치 표시창에 좌표 간의 Δx, Δy, Δz 를 표시합니다.
        /// </summary>
        public bool IsAxisDistanceEnabled { get; set; }
        /// <summary>
        /// This and the other boolean switches below fall back to false when there is no core.
        /// </summary>
        internal bool _IsAxisDistanceEnabled
        {
            get
            {
                if (VIZCore == null)
                {
                    return false;
                }
                return VIZCore.SettingsManager.Measure.IsAxisDistanceEnabled;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // Changing this affects every measure whose custom style leaves
                // IsAxisDistanceEnabled unset, since MeasureCustomStyle.GetStyle starts from these
                // values.
                VIZCore.SettingsManager.Measure.IsAxisDistanceEnabled = value;
                SettingsApplyScope.Apply(VIZCore);

            }
        }

        /// <summary>
        /// 격자좌표계에서의 측정 시 격자좌표를 표시 여부를 결정합니다.
        /// Yes일 경우 격자 좌표계에서 측정시 격자 좌표도 표시합니다.
        /// </summary>
        public bool IsGridCoordinateEnabled { get; set; }
        internal bool _IsGridCoordinateEnabled
        {
            get
            {
                if (VIZCore == null)
                {
                    return false;
                }
                return VIZCore.SettingsManager.Measure.IsGridCoordinateEnabled;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.IsGridCoordinateEnabled = value;
                SettingsApplyScope.Apply(VIZCore);

            }
        }

        /// <summary>
        /// Yes일 경우 측정 종류 표시
        /// </summary>
        public bool IsTypeEnabled { get; set; }
        internal bool _IsTypeEnabled
        {
            get
            {
                if (VIZCore == null)
                {
                    return false;
                }
                return VIZCore.SettingsManager.Measure.IsTypeEnabled;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.IsTypeEnabled = value;
                SettingsApplyScope.Apply(VIZCore);

            }
        }

        /// <summary>
        /// Yes일 경우 측정 단위 표시
        /// </summary>
        public bool IsUnitEnabled { get; set; }
        internal bool _IsUnitEnabled
        {
            get
            {
                if (VIZCore == null)
                {
                    return false;
                }
                return VIZCore.SettingsManager.Measure.IsUnitEnabled;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.IsUnitEnabled = value;
                SettingsApplyScope.Apply(VIZCore);

            }
        }

        /// <summary>
        /// 길이 단위 설정
        /// </summary>
        public LengthUnit LengthUnit { get; set; }
        /// <summary>
        /// Falls back to Millimeter when there is no core.
        /// </summary>
        internal LengthUnit _LengthUnit
        {
            get
            {
                if (VIZCore == null)
                {
                    return GalviTec.NET.Data.LengthUnit.Millimeter;
                }
                return (LengthUnit)VIZCore.SettingsManager.Measure.LengthUnit;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                // Same Byte narrowing as AreaUnit before the cast to the markup LengthUnit.
                VIZCore.SettingsManager.Measure.LengthUnit = (GalviTec.LengthUnit)(Byte)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 축에 평행한 선으로 거리 측정 시 XYZ 축 거리 표시 여부
        /// </summary>
        public bool IsXYZAxisDistanceDecomposed { get; set; }
        /// <summary>
        /// This switch exists only in the global style; MeasureCustomStyle has no matching
        /// property, so per-measure styles neither read nor override it.
        /// </summary>
        internal bool _IsXYZAxisDistanceDecomposed
        {
            get
            {
                if (VIZCore == null)
                {
                    return false;
                }
                return VIZCore.SettingsManager.Measure.IsXYZAxisDistanceDecomposed;
            }
            set
            {
                if (VIZCore == null)
                {
                    return;
                }
                VIZCore.SettingsManager.Measure.IsXYZAxisDistanceDecomposed = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// The constructor loads the current settings at once; when the core is null GetStyle
        /// returns early and the public properties stay at type defaults (empty colors, zero enums,
        /// 0, false), not at the fallbacks of the underscore getters.
        /// </summary>
        internal MeasureStyle(Core vizcore) : base(vizcore)
        {
            GetStyle();
        }

        internal void GetStyle()
        {
            // Returning here leaves earlier values in place, so calling GetStyle again without a
            // core resets nothing.
            if (VIZCore == null) return;

            //측정치 box            
            BoxFillColor = _BoxFillColor;
            // Each assignment reads one live setting through its underscore getter, so the copy
            // reflects the settings only as they were during this call.
            BoxStrokeColor = _BoxStrokeColor;
            HighlightedBoxFillColor = _HighlightedBoxFillColor;
            HighlightedBoxStrokeColor = _HighlightedBoxStrokeColor;
            SelectedBoxStrokeColor = _SelectedBoxStrokeColor;
            TextColor = _TextColor;
            // Enum-typed settings arrive already cast from the settings' numeric values by their
            // underscore getters.
            TextHorizontalAlignment = _TextHorizontalAlignment;
            TextSize = _TextSize;
            //측정 선
            LineStrokeColor = _LineStrokeColor;
            LineStrokePattern = _LineStrokePattern;
            LineStrokeThickness = _LineStrokeThickness;
            //측정 선 끝 모양
            ArrowColor = _ArrowColor;
            ArrowHeadSize = _ArrowHeadSize;
            //환경설정
            AreaUnit = _AreaUnit;
            AuxiliaryLineType = _AuxiliaryLineType;
            DecimalPlace = _DecimalPlace;
            IsAxisDistanceEnabled = _IsAxisDistanceEnabled;
            IsGridCoordinateEnabled = _IsGridCoordinateEnabled;
            IsTypeEnabled = _IsTypeEnabled;
            IsUnitEnabled = _IsUnitEnabled;
            // The unit and decomposition values close the copy; their getters' null fallbacks
            // cannot apply here because the check at the top already returned.
            LengthUnit = _LengthUnit;
            IsXYZAxisDistanceDecomposed = _IsXYZAxisDistanceDecomposed;
        }

        internal void SetStyle()
        {
            // With no core nothing is written and Apply never runs.
            if (VIZCore == null) return;
            //측정치 box
            this._BoxFillColor = BoxFillColor;
            // Writes proceed one property at a time, each followed by Apply, so states in which
            // only some settings are updated are applied along the way.
            this._BoxStrokeColor = BoxStrokeColor;
            this._HighlightedBoxFillColor = HighlightedBoxFillColor;
            this._HighlightedBoxStrokeColor = HighlightedBoxStrokeColor;
            this._SelectedBoxStrokeColor = SelectedBoxStrokeColor;
            this._TextColor = TextColor;
            this._TextHorizontalAlignment = TextHorizontalAlignment;
            // Enum-typed properties are converted back to the markup library's types inside the
            // underscore setters, not here.
            this._TextSize = TextSize;
            //측정 선
            this._LineStrokeColor = LineStrokeColor;
            this._LineStrokePattern = LineStrokePattern;
            this._LineStrokeThickness = LineStrokeThickness;
            //측정 선 끝 모양
            this._ArrowColor = ArrowColor;
            this._ArrowHeadSize = ArrowHeadSize;
            //환경설정
            this._AreaUnit = AreaUnit;
            this._AuxiliaryLineType = AuxiliaryLineType;
            this._DecimalPlace = DecimalPlace;
            this._IsAxisDistanceEnabled = IsAxisDistanceEnabled;
            this._IsGridCoordinateEnabled = IsGridCoordinateEnabled;
            this._IsTypeEnabled = IsTypeEnabled;
            this._IsUnitEnabled = IsUnitEnabled;
            this._LengthUnit = LengthUnit;
            // This is the last write; after it the global settings match every public property of
            // this object.
            this._IsXYZAxisDistanceDecomposed = IsXYZAxisDistanceDecomposed;

        }
    }
}
