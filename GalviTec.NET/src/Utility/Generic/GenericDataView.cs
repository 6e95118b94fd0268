/*
 * Plain data holders for projecting GEN/MNT files: GenericDataViewOption carries the settings
 * passed to GenericRenderPlanner.Build, and GenericDataViewReport holds the counts, timing,
 * skipped mountings and warnings as public fields. Neither type has logic of its own; defaults are
 * set by the field initialisers, so a new option object already has transforms, text, bevel
 * labels, hole names, twist and curved axes switched on and solids off.
 */
using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>GEN/MNT 투영 옵션 (<see cref="GenericRenderPlanner.Build(IList{GenericFile}, GenericDataViewOption)"/>).</summary>
    public sealed class GenericDataViewOption
    {
        public double Tolerance = 1.0;                  // 컨투어 테셀레이션 현 공차
        public GenericColorMode ColorMode = GenericColorMode.Layer;
        public bool UseTransform = true;                // TRANSFORMATION 적용
        public bool ShowText = true;
        public double TextScale = 1.0;
        public bool ShowBevelLabels = true;
        public bool ShowHoleNames = true;
        public bool SplitBevelRuns = true;
        public bool BuildSolids = false;                // 판재/형강 압출
        public double FallbackThickness = 10.0;
        public double FallbackLength = 1000.0;
        public bool ApplyTwist = true;
        public bool UseCurvedAxis = true;               // 곡선 취부축
        public bool HideDetachedMounting = true;        // 현 편차가 큰 취부선 숨김
        public double MountingMaxChordDeviation = 50.0; // mm
    }

    /// <summary>투영 결과 보고 (렌더 가능성).</summary>
    public sealed class GenericDataViewReport
    {
        public int FileCount;
        public long ElapsedMilliseconds;
        public int ShapeCount;
        public long SegmentCount;
        public int TextCount;
        public int ContourCount;
        public int SolidCount;
        public long SolidTriangleCount;
        public int MountingCount;
        public int ProfilePlacedCount;
        public int CurvedProfileCount;
        public double CurvedMaxDeviation;
        public int MountingSkipped;
        /// <summary>
        /// Both lists are readonly and created with the report, so they are never null; entries are
        /// appended, not replaced.
        /// </summary>
        public readonly List<string> MountingSkippedReasons = new List<string>();
        public readonly List<string> Warnings = new List<string>();
    }
}
