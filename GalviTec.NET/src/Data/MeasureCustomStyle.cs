/*
 * Builds the effective style of one measure markup and writes it back to that measure. GetStyle
 * first fills every property from the global measure settings in VIZCore.SettingsManager.Measure,
 * then overrides each one for which the measure's own custom style holds a value. SetStyle goes
 * the other way: it packs all current properties into a fresh custom style and assigns it to the
 * measure. Both rely on the Measure field and on the VIZCore reference from the base class;
 * MeasureItem.SetStyle assigns both before calling SetStyle.
 */
using System;
using System.Drawing;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 개별 거리 측정 마크업 커스텀 스타일
    /// <para></para>
    /// 개별 객체에만 적용되는 커스텀 스타일입니다.
    /// 전체 객체에 적용할 경우 MeasureStyle 을 사용합니다.
    /// </summary>
    public class MeasureCustomStyle : VIZCoreBase
    {
        /// <summary>
        /// The markup measure whose custom style is read and replaced; it must be assigned before
        /// GetStyle or SetStyle run, since both dereference it.
        /// </summary>
        internal GalviTec.Markup.Measure Measure;
        /// <summary>
        /// The custom style last read from or written to Measure; GetStyle refreshes it from the
        /// measure and SetStyle replaces it with a new object.
        /// </summary>
        internal GalviTec.Markup.MeasureCustomStyle customStyle;

        /// <summary>
        /// 측정치 Box 채움 색상
        /// </summary>
        public Color BoxFillColor { get; set; }
        /// <summary>
        /// 측정치 Box 선 색상
        /// </summary>
        public Color BoxStrokeColor { get; set; }
        /// <summary>
        /// 측정치 글자 색상
        /// </summary>
        public Color TextColor { get; set; }
        /// <summary>
        /// 측정치 글자 가로 정렬
        /// </summary>
        public HorizontalAlignment TextHorizontalAlignment { get; set; }
        /// <summary>
        /// 측정치 글자 크기
        /// </summary>
        public TextSizeType TextSize { get; set; }

        /// <summary>
        /// 측정 선 색상
        /// </summary>
        public Color LineStrokeColor { get; set; }
        /// <summary>
        /// 측정 선 모양
        /// </summary>
        public StrokePattern LineStrokePattern { get; set; }
        /// <summary>
        /// 측정 선 굵기
        /// </summary>
        public float LineStrokeThickness { get; set; }

        /// <summary>
        /// 면적 단위 설정
        /// </summary>
        public AreaUnit AreaUnit { get; set; }
        /// <summary>
        /// 보조선 종류
        /// </summary>
        public MeasureAuxiliaryLineType AuxiliaryLineType { get; set; }
        /// <summary>
        /// 소수점 자리수
        /// </summary>
        public byte DecimalPlace { get; set; }
        /// <summary>
        /// Yes일 경우 측정치 표시창에 좌표 간의 Δx, Δy, Δz 를 표시합니다.
        /// </summary>
        public bool IsAxisDistanceEnabled { get; set; }
        /// <summary>
        /// 격자좌표계에서의 측정 시 격자좌표를 표시 여부를 결정합니다.
        /// Yes일 경우 격자 좌표계에서 측정시 격자 좌표도 표시합니다.
        /// </summary>
        public bool IsGridCoordinateEnabled { get; set; }
        /// <summary>
        /// 선택한 측정 종류 표시 여부
        /// </summary>
        public bool IsTypeEnabled { get; set; }
        /// <summary>
        /// 선택한 측정 단위 표시 여부
        /// </summary>
        public bool IsUnitEnabled { get; set; }
        /// <summary>
        /// 길이 단위 설정
        /// </summary>
        public LengthUnit LengthUnit { get; set; }

        /// <summary>
        /// 선 끝 화살표 색상
        /// </summary>
        public Color ArrowColor { get; set; }
        /// <summary>
        /// 선 끝 화살표의 크기
        /// </summary>
        public float ArrowHeadSize { get; set; }
        /// <summary>
        /// Plane 크기
        /// </summary>
        public float PlaneSize { get; set; }
        /// <summary>
        /// Point 크기
        /// </summary>
        public float PointSize { get; set; }
        /// <summary>
        /// Cylinder 축 크기
        /// </summary>
        public float CylinderAxisSize { get; set; }

        /// <summary>
        /// Leaves Measure unset and every property at its type default, so VIZCore and Measure must
        /// be assigned before SetStyle can use this instance.
        /// </summary>
        internal MeasureCustomStyle(Core vizcore) : base(vizcore)
        {

        }
        internal MeasureCustomStyle(Core vizcore, GalviTec.Markup.Measure measure) : base(vizcore)
        {
            // A null measure leaves the object in the same unloaded state as the other
            // constructor, without an exception.
            if (measure == null) return;

            Measure = measure;
            // Loading happens here once, so the properties describe the measure and the global
            // settings as they were at construction; later changes show up only if GetStyle runs
            // again.
            GetStyle();
        }

        internal void GetStyle()
        {
            // Without a core there are no global settings to start from, so the properties keep
            // whatever values they already had.
            if (VIZCore == null) return;

            // Values come in two layers: the global settings read next are the baseline, and the
            // custom style read here is applied on top of them afterwards.
            customStyle = Measure.CustomStyle;

            //측정치 box
            BoxFillColor            = VIZCore.SettingsManager.Measure.BoxFillColor.ToColor();
            BoxStrokeColor          = VIZCore.SettingsManager.Measure.BoxStrokeColor.ToColor();
            TextColor               = VIZCore.SettingsManager.Measure.TextColor.ToColor();
            // Alignment and text size arrive from the settings as the markup library's values and
            // are cast to this library's enums by number.
            TextHorizontalAlignment = (HorizontalAlignment)VIZCore.SettingsManager.Measure.TextHorizontalAlignment;
            TextSize                = (TextSizeType)VIZCore.SettingsManager.Measure.TextSize;
            //측정 선
            LineStrokeColor         = VIZCore.SettingsManager.Measure.LineStrokeColor.ToColor();
            LineStrokePattern       = (StrokePattern)VIZCore.SettingsManager.Measure.LineStrokePattern;
            LineStrokeThickness     = VIZCore.SettingsManager.Measure.LineStrokeThickness;
            //환경설정
            AreaUnit                = (AreaUnit)VIZCore.SettingsManager.Measure.AreaUnit;
            AuxiliaryLineType       = (MeasureAuxiliaryLineType)VIZCore.SettingsManager.Measure.AuxiliaryLineType;
            DecimalPlace            = VIZCore.SettingsManager.Measure.DecimalPlace;
            IsAxisDistanceEnabled   = VIZCore.SettingsManager.Measure.IsAxisDistanceEnabled;
            IsGridCoordinateEnabled = VIZCore.SettingsManager.Measure.IsGridCoordinateEnabled;
            IsTypeEnabled           = VIZCore.SettingsManager.Measure.IsTypeEnabled;
            IsUnitEnabled           = VIZCore.SettingsManager.Measure.IsUnitEnabled;
            LengthUnit              = (LengthUnit)VIZCore.SettingsManager.Measure.LengthUnit;
            //측정 선 끝 모양
            ArrowColor              = VIZCore.SettingsManager.Measure.ArrowColor.ToColor();
            ArrowHeadSize           = VIZCore.SettingsManager.Measure.ArrowHeadSize;
            PlaneSize               = VIZCore.SettingsManager.Measure.PlaneSize;
            PointSize               = VIZCore.SettingsManager.Measure.PointSize;
            CylinderAxisSize        = VIZCore.SettingsManager.Measure.CylinderAxisSize;



            // With no custom style the measure keeps the global values; for example, a global
            // DecimalPlace of 2 stays 2.
            if (customStyle == null)    return;



            //측정치 box
            if (customStyle.BoxFillColor.HasValue)
            {
                // Each override below applies only when its nullable field HasValue, so any unset
                // field keeps the global value loaded above.
                BoxFillColor = customStyle.BoxFillColor.Value.ToColor();
            }

            if (customStyle.BoxStrokeColor.HasValue)
            {
                BoxStrokeColor = customStyle.BoxStrokeColor.Value.ToColor();
            }

            if (customStyle.TextColor.HasValue)
            {
                TextColor = customStyle.TextColor.Value.ToColor();
            }

            if (customStyle.TextHorizontalAlignment.HasValue)
            {
                // Enum values move between the markup library's enums and this library's enums by
                // numeric value, so the paired enums must keep matching members at matching
                // numbers.
                TextHorizontalAlignment = (HorizontalAlignment)customStyle.TextHorizontalAlignment.Value;
            }

            if (customStyle.TextSize.HasValue)
            {
                TextSize = (TextSizeType)customStyle.TextSize.Value;
            }

            //측정 선
            if (customStyle.LineStrokeColor.HasValue)
            {
                LineStrokeColor = customStyle.LineStrokeColor.Value.ToColor();
            }

            if (customStyle.LineStrokePattern.HasValue)
            {
                LineStrokePattern = (StrokePattern)customStyle.LineStrokePattern.Value;
            }

            if (customStyle.LineStrokeThickness.HasValue)
            {
                LineStrokeThickness = customStyle.LineStrokeThickness.Value;
            }

            //환경설정
            if (customStyle.AreaUnit.HasValue)
            {
                AreaUnit = (AreaUnit)customStyle.AreaUnit.Value;
            }

            if (customStyle.AuxiliaryLineType.HasValue)
            {
                AuxiliaryLineType = (MeasureAuxiliaryLineType)customStyle.AuxiliaryLineType.Value;
            }

            if (customStyle.DecimalPlace.HasValue)
            {
                // Example: a global DecimalPlace of 2 and a custom DecimalPlace of 3 give 3 here;
                // if the custom value is unset the property stays 2.
                DecimalPlace = customStyle.DecimalPlace.Value;
            }

            if (customStyle.IsAxisDistanceEnabled.HasValue)
            {
                IsAxisDistanceEnabled = customStyle.IsAxisDistanceEnabled.Value;
            }

            if (customStyle.IsGridCoordinateEnabled.HasValue)
            {
                IsGridCoordinateEnabled = customStyle.IsGridCoordinateEnabled.Value;
            }

            if (customStyle.IsTypeEnabled.HasValue)
            {
                IsTypeEnabled = customStyle.IsTypeEnabled.Value;
            }

            if (customStyle.IsUnitEnabled.HasValue)
            {
                IsUnitEnabled = customStyle.IsUnitEnabled.Value;
            }

            if (customStyle.LengthUnit.HasValue)
            {
                LengthUnit = (LengthUnit)customStyle.LengthUnit.Value;
            }

            //측정 선 끝 모양
            if (customStyle.ArrowColor.HasValue)
            {
                ArrowColor = customStyle.ArrowColor.Value.ToColor();
            }

            if (customStyle.ArrowHeadSize.HasValue)
            {
                ArrowHeadSize = customStyle.ArrowHeadSize.Value;
            }

            if (customStyle.PlaneSize.HasValue)
            {
                PlaneSize = customStyle.PlaneSize.Value;
            }

            if (customStyle.PointSize.HasValue)
            {
                PointSize = customStyle.PointSize.Value;
            }

            if (customStyle.CylinderAxisSize.HasValue)
            {
                CylinderAxisSize = customStyle.CylinderAxisSize.Value;
            }
        }
        internal void SetStyle()
        {
            // Without a core the measure is left untouched and customStyle keeps its previous
            // value.
            if (VIZCore == null) return;

            // A new style object is filled on every call, so all 21 values that GetStyle checks
            // receive an explicit value; afterwards GetStyle overrides every global value with the
            // one stored here.
            customStyle = new GalviTec.Markup.MeasureCustomStyle();

            //측정치 box
            customStyle.BoxFillColor                = new Color4(BoxFillColor);
            // System.Drawing colors are converted to Color4 for the markup style, the reverse of
            // the ToColor calls in GetStyle.
            customStyle.BoxStrokeColor              = new Color4(BoxStrokeColor);
            customStyle.TextColor                   = new Color4(TextColor);
            customStyle.TextHorizontalAlignment     = (GalviTec.HorizontalAlignment)TextHorizontalAlignment;
            // TextSize is stored as its numeric Int32 enum value.
            customStyle.TextSize                    = (Int32)TextSize;

            //측정 선
            customStyle.LineStrokeColor             = new Color4(LineStrokeColor);
            customStyle.LineStrokePattern           = (GalviTec.StrokePattern)LineStrokePattern;
            customStyle.LineStrokeThickness         = LineStrokeThickness;

            //환경설정
            customStyle.AreaUnit                    = (GalviTec.AreaUnit)(Byte)AreaUnit;
            customStyle.AuxiliaryLineType           = (GalviTec.Markup.MeasureAuxiliaryLineType)AuxiliaryLineType;
            customStyle.DecimalPlace                = DecimalPlace;
            customStyle.IsAxisDistanceEnabled       = IsAxisDistanceEnabled;
            customStyle.IsGridCoordinateEnabled     = IsGridCoordinateEnabled;
            customStyle.IsTypeEnabled               = IsTypeEnabled;
            customStyle.IsUnitEnabled               = IsUnitEnabled;
            // Like AreaUnit above, LengthUnit passes through its Byte value before the cast to the
            // markup enum.
            customStyle.LengthUnit                  = (GalviTec.LengthUnit)(Byte)LengthUnit;

            //측정 선 끝 모양
            customStyle.ArrowColor                  = new Color4(ArrowColor);
            customStyle.ArrowHeadSize               = ArrowHeadSize;
            customStyle.PlaneSize                   = PlaneSize;
            customStyle.PointSize                   = PointSize;
            customStyle.CylinderAxisSize            = CylinderAxisSize;

            // This assignment is what stores the style on the measure; Measure must already be
            // set, otherwise this line throws a NullReferenceException.
            Measure.CustomStyle = customStyle;
        }
    }
}
