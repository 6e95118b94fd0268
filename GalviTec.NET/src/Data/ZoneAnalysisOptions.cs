namespace GalviTec.NET.Data
{
    /// <summary>
    /// Settings of a zone-to-zone analysis (ZoneManager.AnalyzeAsync): which items to evaluate and
    /// the distances (in model units, mm) the analyzer works with. The defaults are those of the
    /// analyzer itself.
    /// </summary>
    public class ZoneAnalysisOptions
    {
        /// <summary>Items to evaluate; all by default.</summary>
        public ZoneAnalysisItems Items { get; set; } = ZoneAnalysisItems.All;
        /// <summary>Largest gap that still counts as adjacent (also the facing-face gap).</summary>
        public double AdjacencyMaxDistance { get; set; } = 500.0;
        /// <summary>Grid cell size for voxelization and ray sampling.</summary>
        public double CellSize { get; set; } = 200.0;
        /// <summary>Outward expansion of the search space; 0 chooses it from the other values.</summary>
        public double SearchMargin { get; set; } = 0.0;
        /// <summary>Allowed deviation from 180 degrees for two faces to count as facing.</summary>
        public double FacingAngleTolerance { get; set; } = 5.0;
        /// <summary>Reuse the obstacle triangles gathered by an earlier analysis of the same region.</summary>
        public bool UseObstacleCache { get; set; } = true;

        /// <summary>
        /// A copy with the same values.
        /// </summary>
        public ZoneAnalysisOptions Clone()
        {
            return (ZoneAnalysisOptions)MemberwiseClone();
        }
    }
}
