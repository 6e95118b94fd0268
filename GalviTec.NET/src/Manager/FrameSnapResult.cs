namespace GalviTec.NET.Data
{
    /// <summary>
    /// The frame line nearest to a point along one axis: which frame and line it is, and how far
    /// the point lies from it (point minus line offset).
    /// </summary>
    public class FrameSnapResult
    {
        public int FrameID { get; set; }
        public Axis Axis { get; set; }
        /// <summary>Label of the axis, e.g. "FR".</summary>
        public string AxisLabel { get; set; }
        public FrameLineLabelType LineLabelType { get; set; }
        public int LineID { get; set; }
        public string LineCustomLabel { get; set; }
        /// <summary>Offset of the line along the axis.</summary>
        public float LineOffset { get; set; }
        /// <summary>Point minus line offset; negative when the point lies before the line.</summary>
        public float OffsetDifference { get; set; }

        /// <summary>
        /// Frame notation of the point: the line name followed by the signed difference when there
        /// is one, e.g. "FR12+150" or "FR12-40".
        /// </summary>
        public override string ToString()
        {
            string line = LineLabelType == FrameLineLabelType.Custom && !string.IsNullOrEmpty(LineCustomLabel)
                ? LineCustomLabel
                : (AxisLabel ?? string.Empty) + LineID;
            if (OffsetDifference == 0f)
                return line;
            return line + (OffsetDifference > 0f ? "+" : "-") + System.Math.Abs(OffsetDifference).ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
