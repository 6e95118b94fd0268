using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Result of a zone-to-zone analysis. Only the items named in <see cref="EvaluatedItems"/>
    /// hold computed values; the others keep their defaults.
    /// </summary>
    public class ZoneAnalysisResult
    {
        public int ZoneIDA { get; set; }
        public int ZoneIDB { get; set; }
        /// <summary>The options the analysis ran with.</summary>
        public ZoneAnalysisOptions OptionsUsed { get; set; }
        /// <summary>True when the analysis ran to the end.</summary>
        public bool IsSucceeded { get; set; }
        /// <summary>True when the analysis was cancelled.</summary>
        public bool IsCanceled { get; set; }
        /// <summary>The items that were evaluated.</summary>
        public ZoneAnalysisItems EvaluatedItems { get; set; }

        /// <summary>Smallest distance between the two zones; 0 or less when they overlap.</summary>
        public double MinDistance { get; set; }
        public bool IsOverlapped { get; set; }
        /// <summary>Radius of the largest sphere that can pass between the zones.</summary>
        public double MaxSphereRadius { get; set; }
        public bool HasPassage { get; set; }
        /// <summary>Share of the facing section that is open, in percent.</summary>
        public double OpennessPercent { get; set; }
        public bool HasFacingSection { get; set; }
        /// <summary>Face pairs of the two zones that face each other.</summary>
        public List<ZoneFacingFace> FacingFaces { get; set; } = new List<ZoneFacingFace>();

        /// <summary>
        /// Sum of <see cref="ZoneFacingFace.OverlapArea"/> over <see cref="FacingFaces"/> (mm²).
        /// </summary>
        public double TotalFacingOverlapArea
        {
            get
            {
                double sum = 0.0;
                if (FacingFaces != null)
                    foreach (ZoneFacingFace f in FacingFaces)
                        if (f != null) sum += f.OverlapArea;
                return sum;
            }
        }

        /// <summary>Number of model triangles the analysis treated as obstacles.</summary>
        public int ObstacleTriangleCount { get; set; }
        /// <summary>Wall-clock time of the analysis in seconds.</summary>
        public double ElapsedSeconds { get; set; }
    }
}
