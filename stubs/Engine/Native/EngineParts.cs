// Stand-in declaration of the native engine's types: members of the engine stand-in's shape, primitive and view
// blocks under the names the Module1 helpers read. Where the stand-in already keeps the value, the member reads
// and writes that field; the other flags get their own bytes in the free tail of the block.
using System.Runtime.InteropServices;

namespace viz
{
    public unsafe partial struct Shape
    {
        public int Type { get => type; set => type = value; }
        public float Thickness { get => strokeThickness; set => strokeThickness = value; }
        public StrokePattern StrokePattern { get => (StrokePattern)strokePattern; set => strokePattern = (int)value; }
        public bool IsVisible { get => isVisible != 0; set => isVisible = (byte)(value ? 1 : 0); }
        public float ScreenSpaceSize { get => screenSize; set => screenSize = value; }
        [FieldOffset(208)] public bool IsFinialized;
        [FieldOffset(209)] public bool HasTexture;
        [FieldOffset(210)] public bool IsDoubleSided;
        [FieldOffset(211)] public bool HasOverlay;
        [FieldOffset(212)] public bool CastShadows;
        [FieldOffset(213)] public bool UseDepthBias;
        [FieldOffset(214)] public bool IsPickable;
        [FieldOffset(215)] public bool UseStencil;
        [FieldOffset(216)] public bool InheritTransform;
    }

    public unsafe partial struct PrimitiveBase
    {
        public AxisAnchor AnchorHorizontal { get => (AxisAnchor)xAxisAnchor; set => xAxisAnchor = (byte)value; }
        public AxisAnchor AnchorVertical { get => (AxisAnchor)yAxisAnchor; set => yAxisAnchor = (byte)value; }
        public AxisAnchor AnchorDepth { get => (AxisAnchor)zAxisAnchor; set => zAxisAnchor = (byte)value; }
    }

    public unsafe partial struct View
    {
        public NStoreys P22C_storeys;
        public NoteFilter P23C_noteFilter;
        public MeasureFilter P240_measureFilter;
        public std.op P260_options;

        public unsafe partial struct NStoreys
        {
            public void* P_Myfirst;
            public void* P_Mylast;
        }
    }
}
