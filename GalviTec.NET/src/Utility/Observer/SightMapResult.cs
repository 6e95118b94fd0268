using System.Collections.Generic;
using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Outcome of one sight analysis: the rays cast, where they struck, which nodes they saw (and how
    /// often) and which nodes in range stayed hidden.
    /// </summary>
    public class SightMapResult
    {
        public bool IsSucceeded { get; set; }
        public bool IsCanceled { get; set; }
        /// <summary>The options after clamping (step, cone), as the analysis ran.</summary>
        public ObserverOptions OptionsUsed { get; set; }
        public int RayCount { get; set; }
        public int HitCount { get; set; }
        /// <summary>True when the ray count was capped.</summary>
        public bool Truncated { get; set; }
        public int ObstacleTriangleCount { get; set; }
        public double ElapsedSeconds { get; set; }
        public List<Vector3D> HitPoints { get; set; } = new List<Vector3D>();
        /// <summary>Unit directions of the rays that met nothing within range.</summary>
        public List<Vector3D> UnobstructedDirections { get; set; } = new List<Vector3D>();
        /// <summary>Seen nodes, most hits first.</summary>
        public List<SightMapNodeHit> VisibleNodes { get; set; } = new List<SightMapNodeHit>();
        public List<Node> HiddenNodes { get; set; } = new List<Node>();
    }

    /// <summary>A node struck by sight rays: how many rays and which share of all rays.</summary>
    public class SightMapNodeHit
    {
        public Node Node { get; set; }
        public int HitCount { get; set; }
        public double Ratio { get; set; }
    }

    /// <summary>How imported observers join the existing ones.</summary>
    public enum ObserverImportMode
    {
        Append,
        Replace
    }

    /// <summary>
    /// Look of the observer figures and of the sight results drawn in the view.
    /// </summary>
    public class ObserverStyle
    {
        public bool ShowFigure { get; set; } = true;
        public double FigureSizeMm { get; set; } = 1700;
        public Color FigureColor { get; set; } = Color.FromArgb(0, 200, 255);
        public Color RingColor { get; set; } = Color.FromArgb(255, 190, 0);
        public Color NoseColor { get; set; } = Color.FromArgb(255, 90, 0);
        public Color VisibleColor { get; set; } = Color.FromArgb(40, 110, 255);
        public Color HiddenColor { get; set; } = Color.FromArgb(255, 120, 0);
        /// <summary>Hit points beyond this are thinned out when shown.</summary>
        public int MaxShownPoints { get; set; } = 20000;
        public DataSetOptions HitPointOptions { get; set; } = new DataSetOptions { Color = Color.FromArgb(255, 60, 60), PointSizeMm = 30f, LineWidth = 1f, Opacity = 1f };
    }
}
