using System;
using System.Collections.Generic;
using System.Globalization;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A frame (the core's <see cref="Grid"/>: reference lines along X, Y and Z) as the control
    /// library hands it to hosts. Each wrapper gets a session-wide ID, counted up from 1 until
    /// <see cref="ResetID"/>.
    /// </summary>
    public class FrameItem
    {
        private static int _NextID = 1;

        internal Core VIZCore;

        /// <summary>
        /// The wrapped core grid.
        /// </summary>
        internal Grid Frame;

        /// <summary>
        /// ID of this frame, unique among the frames created since the last <see cref="ResetID"/>.
        /// </summary>
        public int ID { get; }

        public FrameAxisItem XAxis { get; }
        public FrameAxisItem YAxis { get; }
        public FrameAxisItem ZAxis { get; }

        /// <summary>
        /// False once the core grid has been deleted.
        /// </summary>
        public bool IsValid { get { return Frame != null && Frame.IsValid && !Frame.IsDeleted; } }

        public bool IsVisible
        {
            get { return Frame != null && Frame.IsVisible; }
        }

        internal FrameItem(Core vizcore, Grid grid)
        {
            VIZCore = vizcore;
            Frame = grid;
            ID = _NextID++;
            XAxis = new FrameAxisItem(grid, grid != null ? grid.XAxis : null, AxisType.X);
            YAxis = new FrameAxisItem(grid, grid != null ? grid.YAxis : null, AxisType.Y);
            ZAxis = new FrameAxisItem(grid, grid != null ? grid.ZAxis : null, AxisType.Z);
        }

        /// <summary>
        /// Restarts the ID count, so the next frame gets ID 1 (used when all frames are closed).
        /// </summary>
        internal static void ResetID()
        {
            _NextID = 1;
        }
    }

    /// <summary>
    /// One axis of a <see cref="FrameItem"/>: its frame lines (the core's <see cref="GridLine"/>s:
    /// an ID, an offset from the frame origin along the axis and an optional custom label) and the
    /// way they are labelled. The lines read from the core when the wrapper was built are kept in
    /// <see cref="_originalLines"/>, so a filtered set written with <see cref="SetFrameLines"/> can
    /// be undone.
    /// </summary>
    public class FrameAxisItem
    {
        internal Grid _Grid;
        internal GridAxis _Axis;
        internal AxisType _AxisType;

        /// <summary>
        /// The axis' lines as read from the core when the wrapper was built.
        /// </summary>
        internal List<GridLine> _originalLines;

        internal FrameAxisItem(Grid grid, GridAxis axis, AxisType axisType)
        {
            _Grid = grid;
            _Axis = axis;
            _AxisType = axisType;
            _originalLines = axis != null ? axis.GetGridLines() : new List<GridLine>();
        }

        /// <summary>
        /// Name of the axis: "X", "Y" or "Z".
        /// </summary>
        public string Label
        {
            get { return _AxisType.ToString(); }
        }

        /// <summary>
        /// How the lines of this axis are labelled; matches the core's GridLineLabelType member
        /// for member.
        /// </summary>
        public FrameLineLabelType FrameLineLabelType
        {
            get { return _Axis != null ? (FrameLineLabelType)_Axis.GridLineLabelType : FrameLineLabelType.None; }
            set { if (_Axis != null) _Axis.GridLineLabelType = (GridLineLabelType)value; }
        }

        /// <summary>
        /// The lines the core holds for this axis now (copies; editing them changes nothing).
        /// </summary>
        public List<GridLine> GetFrameLines()
        {
            return _Axis != null ? _Axis.GetGridLines() : new List<GridLine>();
        }

        /// <summary>
        /// Replaces the lines the core holds for this axis with <paramref name="lines"/> (null
        /// clears them). <see cref="_originalLines"/> is left as it is.
        /// </summary>
        public void SetFrameLines(List<GridLine> lines)
        {
            if (_Axis == null) return;
            _Axis.SetGridLines(lines ?? new List<GridLine>());
        }

        /// <summary>
        /// Converts a frame keyword to a world coordinate along this axis. Accepted forms, with an
        /// optional signed offset in model units after the line (e.g. "FR12+300", "L3-150"):
        /// a line's custom label; a prefix of letters followed by a line ID ("FR12"); a bare line
        /// ID ("12"). The result is the frame origin's coordinate on this axis plus the line's
        /// offset plus the extra offset. Unknown lines give (false, 0).
        /// </summary>
        public (bool, float) ToWorldCoordinate(string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword)) return (false, 0f);
            string text = keyword.Trim();

            // Split off a trailing signed offset ("+300", "-150.5"); a leading sign stays with the
            // line part.
            float extra = 0f;
            int split = Math.Max(text.LastIndexOf('+'), text.LastIndexOf('-'));
            if (split > 0)
            {
                float parsed;
                if (float.TryParse(text.Substring(split), NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                {
                    extra = parsed;
                    text = text.Substring(0, split).Trim();
                }
            }

            List<GridLine> lines = GetFrameLines();
            if (lines.Count == 0) lines = _originalLines;

            GridLine found = null;
            foreach (GridLine line in lines)
            {
                if (!string.IsNullOrEmpty(line.CustomLabel) && string.Equals(line.CustomLabel, text, StringComparison.OrdinalIgnoreCase))
                {
                    found = line;
                    break;
                }
            }

            if (found == null)
            {
                int start = 0;
                while (start < text.Length && char.IsLetter(text[start])) start++;
                int id;
                if (int.TryParse(text.Substring(start), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    foreach (GridLine line in lines)
                    {
                        if (line.ID == id)
                        {
                            found = line;
                            break;
                        }
                    }
                }
            }

            if (found == null) return (false, 0f);
            return (true, OriginOnAxis() + found.Offset + extra);
        }

        private float OriginOnAxis()
        {
            if (_Grid == null) return 0f;
            Vector3 origin = _Grid.Origin;
            switch (_AxisType)
            {
                case AxisType.X: return origin.X;
                case AxisType.Y: return origin.Y;
                default: return origin.Z;
            }
        }
    }
}
