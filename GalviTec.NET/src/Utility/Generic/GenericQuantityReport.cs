/*
 * Plain data holders for a quantity report. GenericQuantityItem describes one file's part,
 * GenericQuantityBucket sums weight, length and count under one key, and GenericQuantityReport
 * keeps the item list, the overall totals and three bucket lists. None of these types computes
 * anything. The report only passes itself to GenericQuantity.Format to produce text, so its fields
 * must be filled before ToText is called.
 */
using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>물량 집계 항목 1개 (판재 또는 형강 파일 1개).</summary>
    public sealed class GenericQuantityItem
    {
        public string FileName = string.Empty;
        public string PartName = string.Empty;
        public GenericFileKind Kind;
        public double Thickness;                 // mm
        public string Quality = string.Empty;
        public string Dimension = string.Empty;  // 형강 규격
        public double AreaMm2;
        public double LengthMm;
        public double WeightKg;
        /// <summary>
        /// Starts as Unknown, so an item whose source is never assigned keeps that value.
        /// </summary>
        public GenericWeightSource WeightSource = GenericWeightSource.Unknown;
        public string ShipNo = string.Empty;
        public string BlockNo = string.Empty;
    }

    /// <summary>집계 묶음 1개 (재질별 / 두께별 / 규격별).</summary>
    public sealed class GenericQuantityBucket
    {
        public string Key = string.Empty;
        public double Thickness;
        public double WeightKg;
        public double LengthMm;
        public int Count;
    }

    /// <summary>물량 집계 결과 (<see cref="GenericQuantity.Calculate"/>).</summary>
    public sealed class GenericQuantityReport
    {
        /// <summary>
        /// Readonly keeps the list object from being replaced but not from being filled. Items and
        /// buckets are added to these same instances.
        /// </summary>
        public readonly List<GenericQuantityItem> Items = new List<GenericQuantityItem>();
        public int PlateCount;
        public int ProfileCount;
        public double TotalWeightKg;
        public double TotalAreaMm2;
        public double TotalLengthMm;
        public int UnknownWeightCount;
        public int SuspiciousThicknessCount;
        public readonly List<GenericQuantityBucket> ByQuality = new List<GenericQuantityBucket>();
        public readonly List<GenericQuantityBucket> ByThickness = new List<GenericQuantityBucket>();
        public readonly List<GenericQuantityBucket> ByDimension = new List<GenericQuantityBucket>();

        /// <summary>보고서를 사람이 읽는 텍스트로 (<see cref="GenericQuantity.Format"/>).</summary>
        public string ToText() { return GenericQuantity.Format(this); }
    }
}
