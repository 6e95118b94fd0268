// Stand-in for the native 3D engine: the engine's settings blocks that GalviTec.Settings wraps.
// Blocks read at raw offsets by the wrappers (ViewSettings, UISettings, SketchSettings) use explicit layouts
// matching those reads; the others hold the named fields the wrappers use.
using System.Runtime.InteropServices;

namespace viz
{
    public unsafe partial struct CacheSettings
    {
        public bool isCacheEnabled;
        public ulong permanentCacheSize;
        public ulong temporaryCacheSize;
    }

    public unsafe partial struct CommandSettings
    {
        public int undoHistoryCount;
    }

    public unsafe partial struct DecalSettings
    {
        public float RotationAngleStep;
    }

    public unsafe partial struct FontSettings
    {
        public int m_reserved;
    }

    public unsafe partial struct GridSettings
    {
        public bool isXYPlaneEnabled;
        public bool isYZPlaneEnabled;
        public bool isZXPlaneEnabled;
        public bool isXGridLineEnabled;
        public bool isYGridLineEnabled;
        public bool isZGridLineEnabled;
        public GridLineLabelType xGridLineLabelType;
        public GridLineLabelType yGridLineLabelType;
        public GridLineLabelType zGridLineLabelType;
        public float planeStrokeThickness;
        public StrokePattern planeStrokePattern;
        public rc planeStrokeColor;
        public float gridLineStrokeThickness;
        public StrokePattern gridLineStrokePattern;
        public rc gridLineStrokeColor;
        public rc gridLineLabelTextColor;
        public GridMarginType marginType;
        public float margin;
    }

    public unsafe partial struct MeasureSettings
    {
        public int TextSize;
        public int TextHorizontalAlignment;
        public float LineStrokeThickness;
        public int LineStrokePattern;
        public byte AuxiliaryLineType;
        public float ArrowHeadSize;
        public float PointSize;
        public float PlaneSize;
        public float CylinderAxisSize;
        public bool IsTypeEnabled;
        public bool IsUnitEnabled;
        public bool IsAxisDistanceEnabled;
        public bool IsGridCoordinateEnabled;
        public bool IsXYZAxisDistanceDecomposed;
        public byte DecimalPlace;
        public byte LengthUnit;
        public byte AreaUnit;
        public rc m_arrowColor;
        public rc m_boxFillColor;
        public rc m_boxStrokeColor;
        public rc m_highlightedBoxFillColor;
        public rc m_highlightedBoxStrokeColor;
        public rc m_lineStrokeColor;
        public rc m_selectedBoxStrokeColor;
        public rc m_textColor;
    }

    public unsafe partial struct NoteSettings
    {
        public int m_textSize;
        public int m_textHorizontalAlignment;
        public float m_lineStrokeThickness;
        public int m_lineStrokePattern;
        public float m_arrowHeadSize;
        public int m_symbolTextSize;
        public float m_symbolSize;
        public rc m_arrowColor;
        public rc m_boxFillColor;
        public rc m_boxStrokeColor;
        public rc m_highlightedBoxFillColor;
        public rc m_highlightedBoxStrokeColor;
        public rc m_lineStrokeColor;
        public rc m_selectedBoxStrokeColor;
        public rc m_symbolFillColor;
        public rc m_symbolStrokeColor;
        public rc m_symbolTextColor;
        public rc m_textColor;
    }

    public unsafe partial struct PmiSettings
    {
        public rc selection_color;
        public rc highlight_color;
        public int selection_radius;
    }

    public unsafe partial struct ShapeSettings
    {
        public rc highlighted_stroke_color;
        public rc selected_stroke_color;
        public int selection_radius;
    }

    public unsafe partial struct SectionSettings
    {
        public rc m_faceFillColor;
        public rc m_disabledFaceFillColor;
        public float m_boundaryStrokeThickness;
        public StrokePattern m_boundaryStrokePattern;
        public rc m_boundaryStrokeColor;
        public rc m_highlightedBoundaryStrokeColor;
        public rc m_selectedBoundaryStrokeColor;
        public rc m_disabledBoundaryStrokeColor;
        public bool m_isCapFillEnabled;
        public SectionCapColorMode m_capFillColorMode;
        public aar m_capFillColor;
        public bool m_isCapStrokeEnabled;
        public SectionCapColorMode m_capStrokeColorMode;
        public rc m_capStrokeColor;
        public float m_capStrokeThickness;
        public SectionManipulatorDisplayMode m_manipulatorDisplayMode;
    }

    public unsafe partial struct SpaceSettings
    {
        public int m_textSize;
        public float m_boundaryStrokeThickness;
        public StrokePattern m_boundaryStrokePattern;
        public rc m_defaultBoundaryStrokeColor;
        public rc m_defaultFaceFillColor;
        public rc m_highlightedBoundaryStrokeColor;
        public rc m_highlightedFaceFillColor;
        public rc m_selectedBoundaryStrokeColor;
        public rc m_selectedFaceFillColor;
    }

    /// <summary>Sketch settings: text size at 4, text shadow at 24, line thickness at 28, line pattern at 32 (SketchSettings.cs).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 116)]
    public unsafe partial struct SketchSettings
    {
        [FieldOffset(0)] public int m_revision;
        [FieldOffset(4)] public int m_textSize;
        [FieldOffset(8)] public rc m_textColor;
        [FieldOffset(24)] public bool m_isTextShadowEnabled;
        [FieldOffset(28)] public int m_lineStrokeThickness;
        [FieldOffset(32)] public StrokePattern m_lineStrokePattern;
        [FieldOffset(36)] public rc m_deleteBoxFillColor;
        [FieldOffset(52)] public rc m_highlightedLineStrokeColor;
        [FieldOffset(68)] public rc m_lineStrokeColor;
        [FieldOffset(84)] public rc m_selectedLineStrokeColor;
    }

    /// <summary>UI settings: selection colour at 20, flags and values at 36..208 (UISettings.cs); the view cube after them.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 320)]
    public unsafe partial struct UISettings
    {
        [FieldOffset(20)] public rc selectionColor;
        [FieldOffset(36)] public bool isSelectionColorEnabled;
        [FieldOffset(40)] public int overrideColorModeSelectionColor;
        [FieldOffset(44)] public float selectionBoxStrokeThickness;
        [FieldOffset(48)] public StrokePattern selectionBoxStrokePattern;
        [FieldOffset(84)] public bool isSelectionOutlineEnabled;
        [FieldOffset(104)] public bool flag104;
        [FieldOffset(124)] public float delaySeconds;
        [FieldOffset(128)] public bool flag128;
        [FieldOffset(132)] public int value132;
        [FieldOffset(136)] public bool flag136;
        [FieldOffset(140)] public int preSelectionNodeNameTarget;
        [FieldOffset(144)] public bool flag144;
        [FieldOffset(145)] public bool flag145;
        [FieldOffset(146)] public bool flag146;
        [FieldOffset(147)] public bool flag147;
        [FieldOffset(148)] public bool flag148;
        [FieldOffset(184)] public float value184;
        [FieldOffset(188)] public float value188;
        [FieldOffset(192)] public float value192;
        [FieldOffset(196)] public float value196;
        [FieldOffset(200)] public float value200;
        [FieldOffset(204)] public float value204;
        [FieldOffset(208)] public float value208;
        [FieldOffset(212)] public int viewCubeTextSize;
        [FieldOffset(216)] public rc viewCubeTextColor;
        [FieldOffset(232)] public rc viewCubeCubeStrokeColor;
        [FieldOffset(248)] public rc viewCubeCubeFillColor;
        [FieldOffset(264)] public rc viewCubeHighlightedCubeStrokeColor;
        [FieldOffset(280)] public rc viewCubeHighlightedCubeFillColor;
        [FieldOffset(296)] public rc m_preSelectionOutlineColor;
    }

    /// <summary>Camera part of the view settings.</summary>
    public unsafe partial struct CameraSettings
    {
        public double marginRatio;
        public double zoomRate;
        public double initialFov;
        public bool isInitialCameraBoundingBoxEnabled;
        public abr initialCameraBoundingBox;
        public float zoomLineWidth;
        public StrokePattern zoomLinePattern;
        public rc zoomLineColor;
        public rc zoomFillColor;
    }

    /// <summary>Lighting part of the view settings.</summary>
    public unsafe partial struct LightingSettings
    {
        public Vector3 lightDirection;
        public aar lightColor;
        public aar ambientColor;
        public float shininess;
        public float specularIntensity;
    }

    /// <summary>Progressive renderer part of the view settings: two limits, the automatic-limit flag and two frame rates.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 20)]
    public unsafe partial struct ProgressiveRendererSettings
    {
        [FieldOffset(0)] public int renderingLimitInControl;
        [FieldOffset(4)] public int renderingLimitPerStep;
        [FieldOffset(8)] public bool isAutomaticRenderingLimitEnabled;
        [FieldOffset(12)] public float minimumFramerate;
        [FieldOffset(16)] public float targetFramerate;
    }

    /// <summary>View settings: the camera and lighting parts before the progressive renderer at 148 (Module1.PmiEventsAndQueries.cs zva)
    /// and the scalar settings at 168..198 (src/viz/ViewSettings*.cs).</summary>
    public unsafe partial struct ViewSettings
    {
        [FieldOffset(0)] public CameraSettings cameraSettings;
        [FieldOffset(100)] public LightingSettings lightingSettings;
        [FieldOffset(148)] public ProgressiveRendererSettings progressiveRendererSettings;
    }
}

namespace viz
{
    /// <summary>Display settings of interference (clash) results: the info box and the clash symbol.</summary>
    public unsafe partial struct InterferenceSettings
    {
        public rc m_infoFillColor;
        public rc m_infoStrokeColor;
        public float m_infoStrokeThickness;
        public rc m_symbolStrokeColor;
        public float m_symbolStrokeThickness;
    }
}
