using System.Drawing;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Style of the ship frame grid: planes, frame lines and their labels. Like NoteStyle, the public
    /// properties are a snapshot of <c>VIZCore.SettingsManager.Grid</c> taken when the style is
    /// made; SetStyle writes the snapshot back and applies it once.
    /// </summary>
    public class FrameStyle : VIZCoreBase
    {
        public bool IsXYPlaneEnabled { get; set; }
        public bool IsYZPlaneEnabled { get; set; }
        public bool IsZXPlaneEnabled { get; set; }

        public bool IsXFrameLineEnabled { get; set; }
        public bool IsYFrameLineEnabled { get; set; }
        public bool IsZFrameLineEnabled { get; set; }

        public FrameLineLabelType XFrameLineLabelType { get; set; }
        public FrameLineLabelType YFrameLineLabelType { get; set; }
        public FrameLineLabelType ZFrameLineLabelType { get; set; }

        public Color PlaneStrokeColor { get; set; }
        public float PlaneStrokeThickness { get; set; }
        public StrokePattern PlaneStrokePattern { get; set; }

        public Color FrameLineStrokeColor { get; set; }
        public float FrameLineStrokeThickness { get; set; }
        public StrokePattern FrameLineStrokePattern { get; set; }
        public Color FrameLineLabelTextColor { get; set; }

        /// <summary>
        /// Starts as a copy of the engine's current grid settings; without a core every value
        /// stays at its default.
        /// </summary>
        public FrameStyle(Core vizcore)
            : base(vizcore)
        {
            GetStyle();
        }

        /// <summary>
        /// Engine-to-snapshot copy.
        /// </summary>
        internal void GetStyle()
        {
            if (VIZCore == null)
                return;

            var grid = VIZCore.SettingsManager.Grid;
            IsXYPlaneEnabled = grid.IsXYPlaneEnabled;
            IsYZPlaneEnabled = grid.IsYZPlaneEnabled;
            IsZXPlaneEnabled = grid.IsZXPlaneEnabled;
            IsXFrameLineEnabled = grid.IsXGridLineEnabled;
            IsYFrameLineEnabled = grid.IsYGridLineEnabled;
            IsZFrameLineEnabled = grid.IsZGridLineEnabled;
            // The two label enums keep the same numbers.
            XFrameLineLabelType = (FrameLineLabelType)grid.XGridLineLabelType;
            YFrameLineLabelType = (FrameLineLabelType)grid.YGridLineLabelType;
            ZFrameLineLabelType = (FrameLineLabelType)grid.ZGridLineLabelType;
            PlaneStrokeColor = grid.PlaneStrokeColor.ToColor();
            PlaneStrokeThickness = grid.PlaneStrokeThickness;
            PlaneStrokePattern = grid.PlaneStrokePattern;
            FrameLineStrokeColor = grid.GridLineStrokeColor.ToColor();
            FrameLineStrokeThickness = grid.GridLineStrokeThickness;
            FrameLineStrokePattern = grid.GridLineStrokePattern;
            FrameLineLabelTextColor = grid.GridLineLabelTextColor.ToColor();
        }

        /// <summary>
        /// Snapshot-to-engine copy, applied to the engine once at the end.
        /// </summary>
        internal void SetStyle()
        {
            if (VIZCore == null)
                return;

            var grid = VIZCore.SettingsManager.Grid;
            grid.IsXYPlaneEnabled = IsXYPlaneEnabled;
            grid.IsYZPlaneEnabled = IsYZPlaneEnabled;
            grid.IsZXPlaneEnabled = IsZXPlaneEnabled;
            grid.IsXGridLineEnabled = IsXFrameLineEnabled;
            grid.IsYGridLineEnabled = IsYFrameLineEnabled;
            grid.IsZGridLineEnabled = IsZFrameLineEnabled;
            grid.XGridLineLabelType = (GridLineLabelType)XFrameLineLabelType;
            grid.YGridLineLabelType = (GridLineLabelType)YFrameLineLabelType;
            grid.ZGridLineLabelType = (GridLineLabelType)ZFrameLineLabelType;
            grid.PlaneStrokeColor = new Color4(PlaneStrokeColor);
            grid.PlaneStrokeThickness = PlaneStrokeThickness;
            grid.PlaneStrokePattern = PlaneStrokePattern;
            grid.GridLineStrokeColor = new Color4(FrameLineStrokeColor);
            grid.GridLineStrokeThickness = FrameLineStrokeThickness;
            grid.GridLineStrokePattern = FrameLineStrokePattern;
            grid.GridLineLabelTextColor = new Color4(FrameLineLabelTextColor);
            SettingsApplyScope.Apply(VIZCore);
        }
    }
}
