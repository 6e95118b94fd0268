/*
 * Turns parsed GenericFile objects into a quantity report and renders it as text or CSV. Calculate
 * builds one item per file with FromPlate or FromProfile, chosen by Kind; files of any other kind
 * are skipped. It adds each item's weight, area and length to the report totals and groups items
 * by quality, by rounded plate thickness and by profile dimension, listing the groups in sorted
 * key order. Weights are in kg, from mm inputs and density 7.85, or come from APPROX_PART_WEIGHT
 * for profiles. Format and ToCsv only read a finished report.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>3D 선분.</summary>
    internal struct GenLine3
    {
        public GenPoint3 A;
        public GenPoint3 B;
        public GenLine3(GenPoint3 a, GenPoint3 b) { A = a; B = b; }
    }

    /// <summary>GEN 솔리드 빌더가 붙여주는 항목.</summary>
    internal sealed class GenericSolidEntry
    {
        public GenericDataLayer Layer;
        public GenMesh Mesh;
        public System.Drawing.Color Color;
        public GenericFile File;
    }

    /// <summary>
    /// 판재/형강 물량 집계 (GEN/MNT).
    /// 판재 중량 = PART_AREA × RAW_THICKNESS × 7.85 / 1e6.
    /// 형강은 APPROX_PART_WEIGHT 가 있으면 우선, 없으면 단면적×길이×7.85 로 근사한다.
    /// </summary>
    internal static class GenericQuantity
    {
        /// <summary>
        /// With mm² × mm inputs, dividing by 1e6 gives kg. For example, a 1 m² (1,000,000 mm²)
        /// plate 10 mm thick gives 1e6 × 10 × 7.85 / 1e6 = 78.5 kg.
        /// </summary>
        public const double SteelDensity = 7.85;

        public static GenericQuantityReport Calculate(IList<GenericFile> files)
        {
            var report = new GenericQuantityReport();
            if (files == null) return report;

            // Quality keys ignore case, so "AH36" and "ah36" share one bucket, which keeps the
            // first spelling seen.
            var byQuality = new Dictionary<string, GenericQuantityBucket>(StringComparer.OrdinalIgnoreCase);
            var byThickness = new Dictionary<double, GenericQuantityBucket>();
            var dimBuckets = new Dictionary<string, GenericQuantityBucket>(StringComparer.OrdinalIgnoreCase);

            for (int i = 0; i < files.Count; i++)
            {
                var f = files[i];
                if (f == null) continue;

                GenericQuantityItem item = null;
                if (f.Kind == GenericFileKind.Plate)
                    item = FromPlate(f);
                else if (f.Kind == GenericFileKind.ListedProfile)
                    item = FromProfile(f);
                // MountingProfile and Unknown files get no item and add nothing to any total.
                if (item == null) continue;

                report.Items.Add(item);
                if (item.Kind == GenericFileKind.Plate) report.PlateCount++;
                else report.ProfileCount++;

                // Items without a weight are still counted. Area only comes from plates and length
                // only from profiles, because each builder sets just one of them.
                report.TotalWeightKg += item.WeightKg;
                report.TotalAreaMm2 += item.AreaMm2;
                report.TotalLengthMm += item.LengthMm;
                if (item.WeightKg <= 0) report.UnknownWeightCount++;
                // 판재 두께 1mm 미만은 원본 값이 의심스러우므로 세어서 경고에 올린다.
                // 값을 보정하지는 않는다.
                if (item.Kind == GenericFileKind.Plate && item.Thickness > 0 && item.Thickness < 1.0)
                    report.SuspiciousThicknessCount++;

                // Items with an empty quality are grouped under a shared placeholder key.
                string q = string.IsNullOrEmpty(item.Quality) ? "(미지정)" : item.Quality;
                GenericQuantityBucket b1 = Bucket(byQuality, q);
                b1.WeightKg += item.WeightKg;
                b1.Count++;

                if (item.Kind == GenericFileKind.Plate)
                {
                    // Rounding to two decimals puts 12.0 and 12.000001 in the same bucket; plates
                    // with zero thickness get a bucket at 0.
                    double th = Math.Round(item.Thickness, 2);
                    GenericQuantityBucket b2 = BucketD(byThickness, th);
                    b2.WeightKg += item.WeightKg;
                    b2.Count++;
                }
                else if (!string.IsNullOrEmpty(item.Dimension))
                {
                    GenericQuantityBucket b3 = Bucket(dimBuckets, item.Dimension);
                    b3.LengthMm += item.LengthMm;
                    b3.Count++;
                }
            }

            FillSortedByKey(byQuality, report.ByQuality);
            FillSortedByThickness(byThickness, report.ByThickness);
            FillSortedByKey(dimBuckets, report.ByDimension);
            return report;
        }

        // ---------------------------------------------------------------------

        private static GenericQuantityItem FromPlate(GenericFile f)
        {
            GenericSection gen = f.First("GENERAL_DATA");
            GenericSection part = f.First("PART_DATA");

            var item = new GenericQuantityItem
            {
                FileName = System.IO.Path.GetFileName(f.Path ?? string.Empty),
                PartName = f.PartName,
                Kind = GenericFileKind.Plate,
                Thickness = f.Thickness,
                Quality = gen != null ? gen.S("QUALITY", "").Trim() : string.Empty,
                AreaMm2 = part != null ? part.D("PART_AREA", 0) : 0,
                ShipNo = part != null ? part.S("SHIP_NO", "").Trim() : string.Empty,
                BlockNo = part != null ? part.S("BLOCK_NO", "").Trim() : string.Empty,
            };

            // Example: PART_AREA 2,000,000 mm² and thickness 12 mm give 2e6 × 12 × 7.85 / 1e6 =
            // 188.4 kg. If either value is missing, the weight stays 0 and no source is set.
            if (item.AreaMm2 > 0 && item.Thickness > 0)
            {
                item.WeightKg = item.AreaMm2 * item.Thickness * SteelDensity / 1000000.0;
                item.WeightSource = GenericWeightSource.AreaAndThickness;
            }
            return item;
        }

        private static GenericQuantityItem FromProfile(GenericFile f)
        {
            GenericSection common = f.First("COMMON_DATA");
            GenericSection profile = f.First("PROFILE_DATA");

            double length = 0;
            if (profile != null)
            {
                // MLENGTH is preferred; TLENGTH is used only when MLENGTH is missing or not
                // positive.
                length = profile.D("MLENGTH", 0);
                if (length <= 0) length = profile.D("TLENGTH", 0);
            }

            var item = new GenericQuantityItem
            {
                FileName = System.IO.Path.GetFileName(f.Path ?? string.Empty),
                PartName = f.PartName,
                Kind = GenericFileKind.ListedProfile,
                Thickness = common != null ? common.D("WEB_THICKNESS", 0) : 0,
                Quality = common != null ? common.S("QUALITY", "").Trim() : string.Empty,
                Dimension = common != null ? common.S("DIMENSION", "").Trim() : string.Empty,
                LengthMm = length,
                ShipNo = profile != null ? profile.S("SHIP_NO", "").Trim() : string.Empty,
                BlockNo = profile != null ? profile.S("BLOCK_NO", "").Trim() : string.Empty,
            };

            // 1) APPROX_PART_WEIGHT 가 있으면 우선 (kg 값으로 쓴다)
            double approx = profile != null ? profile.D("APPROX_PART_WEIGHT", 0) : 0;
            // A positive approximate weight is returned at once, so the length and section values
            // below are not used.
            if (approx > 0)
            {
                item.WeightKg = approx;
                item.WeightSource = GenericWeightSource.ApproximateWeight;
                return item;
            }

            // 2) 단면적(mm²) × 길이(mm) × 7.85 / 1e6 → kg
            if (common != null && length > 0)
            {
                double area = common.D("AREA", 0);
                if (area <= 0)
                {
                    // Without AREA, the section is estimated as web plus flange rectangles. For
                    // 200×10 and 100×12 that gives 3200 mm², and with length 5000 mm the weight is
                    // 3200 × 5000 × 7.85 / 1e6 = 125.6 kg.
                    double wh = common.D("WEB_HEIGHT", 0);
                    double wt = common.D("WEB_THICKNESS", 0);
                    double fw = common.D("FLANGE_WIDTH", 0);
                    double ft = common.D("FLANGE_THICKNESS", 0);
                    area = wh * wt + fw * ft;
                }
                if (area > 0)
                {
                    item.WeightKg = area * length * SteelDensity / 1000000.0;
                    item.WeightSource = GenericWeightSource.SectionAreaAndLength;
                }
            }
            return item;
        }

        private static GenericQuantityBucket Bucket(Dictionary<string, GenericQuantityBucket> map, string key)
        {
            GenericQuantityBucket b;
            if (!map.TryGetValue(key, out b))
            {
                b = new GenericQuantityBucket { Key = key };
                map[key] = b;
            }
            return b;
        }

        private static GenericQuantityBucket BucketD(Dictionary<double, GenericQuantityBucket> map, double key)
        {
            GenericQuantityBucket b;
            if (!map.TryGetValue(key, out b))
            {
                // The label drops trailing zeros, so 10 shows as "10" and 12.5 as "12.5";
                // Thickness keeps the numeric key for formatting.
                b = new GenericQuantityBucket { Key = key.ToString("0.##", CultureInfo.InvariantCulture), Thickness = key };
                map[key] = b;
            }
            return b;
        }

        private static void FillSortedByKey(Dictionary<string, GenericQuantityBucket> map, List<GenericQuantityBucket> sink)
        {
            var keys = new List<string>(map.Keys);
            // Case-insensitive ordinal order matches the comparer used to build the dictionaries.
            keys.Sort(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < keys.Count; i++) sink.Add(map[keys[i]]);
        }

        private static void FillSortedByThickness(Dictionary<double, GenericQuantityBucket> map, List<GenericQuantityBucket> sink)
        {
            var keys = new List<double>(map.Keys);
            // Thickness buckets are listed in ascending numeric order, not by their text labels.
            keys.Sort();
            for (int i = 0; i < keys.Count; i++) sink.Add(map[keys[i]]);
        }

        // ---------------------------------------------------------------------

        public static string Format(GenericQuantityReport r)
        {
            // Numbers use the current culture's N formats; the area line is in m² and the length
            // line in m, each shown only when its total is positive.
            if (r == null) return string.Empty;

            var sb = new StringBuilder();
            sb.AppendLine(string.Format("물량 집계 — 부재 {0}개 (판재 {1} / 형강 {2})", r.Items.Count, r.PlateCount, r.ProfileCount));
            // Ton is kg divided by 1000.
            sb.AppendLine(string.Format("총 중량 {0:N1} kg ({1:N2} ton)", r.TotalWeightKg, r.TotalWeightKg / 1000.0));
            if (r.TotalAreaMm2 > 0) sb.AppendLine(string.Format("판재 총 면적 {0:N2} m²", r.TotalAreaMm2 / 1000000.0));
            if (r.TotalLengthMm > 0) sb.AppendLine(string.Format("형강 총 길이 {0:N1} m", r.TotalLengthMm / 1000.0));
            if (r.UnknownWeightCount > 0)
                sb.AppendLine(string.Format("[경고] 중량 산출 불가 {0}개 (면적/두께 또는 근사중량 없음)", r.UnknownWeightCount));
            if (r.SuspiciousThicknessCount > 0)
                sb.AppendLine(string.Format("[경고] 두께 1mm 미만 판재 {0}장 — 원본 RAW_THICKNESS 값이 그러함(해석 오류 아님). 중량 신뢰 불가", r.SuspiciousThicknessCount));

            if (r.ByQuality.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("재질별:");
                for (int i = 0; i < r.ByQuality.Count; i++)
                {
                    GenericQuantityBucket b = r.ByQuality[i];
                    sb.AppendLine(string.Format("  {0,-10} {1,10:N1} kg   ({2:N0}개)", b.Key, b.WeightKg, b.Count));
                }
            }
            if (r.ByThickness.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("판재 두께별:");
                for (int i = 0; i < r.ByThickness.Count; i++)
                {
                    GenericQuantityBucket b = r.ByThickness[i];
                    sb.AppendLine(string.Format("  {0,6:0.##} mm  {1,10:N1} kg   ({2:N0}장)", b.Thickness, b.WeightKg, b.Count));
                }
            }
            if (r.ByDimension.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("형강 규격별:");
                for (int i = 0; i < r.ByDimension.Count; i++)
                {
                    GenericQuantityBucket b = r.ByDimension[i];
                    sb.AppendLine(string.Format("  {0,-14} {1,10:N1} m   ({2:N0}본)", b.Key, b.LengthMm / 1000.0, b.Count));
                }
            }

            sb.AppendLine();
            sb.AppendLine("※ 판재 중량 = PART_AREA × RAW_THICKNESS × 7.85 / 1e6 (C++ 정본 규약)");
            sb.AppendLine("※ 형강 중량 = APPROX_PART_WEIGHT 우선, 없으면 단면적 × 길이 × 7.85 / 1e6");
            return sb.ToString();
        }

        public static string ToCsv(GenericQuantityReport r)
        {
            if (r == null) return string.Empty;
            var sb = new StringBuilder();
            // Twelve columns; the totals row below keeps the same positions, with area in column
            // 8, length in 9 and weight in 11.
            sb.AppendLine("계열,파일명,부재명,선번,블록,재질,두께(mm),면적(m2),길이(m),규격,중량(kg),중량근거");
            for (int i = 0; i < r.Items.Count; i++)
            {
                GenericQuantityItem it = r.Items[i];
                sb.Append(Csv(it.Kind == GenericFileKind.Plate ? "판재" : "형강")).Append(',');
                sb.Append(Csv(it.FileName)).Append(',');
                sb.Append(Csv(it.PartName)).Append(',');
                sb.Append(Csv(it.ShipNo)).Append(',');
                sb.Append(Csv(it.BlockNo)).Append(',');
                sb.Append(Csv(it.Quality)).Append(',');
                sb.Append(Num(it.Thickness, 2)).Append(',');
                sb.Append(Num(it.AreaMm2 / 1000000.0, 4)).Append(',');
                sb.Append(Num(it.LengthMm / 1000.0, 3)).Append(',');
                sb.Append(Csv(it.Dimension)).Append(',');
                sb.Append(Num(it.WeightKg, 3)).Append(',');
                sb.Append(Csv(WeightSourceText(it.WeightSource)));
                sb.AppendLine();
            }
            // The count goes in column 2 and the six commas leave columns 3 to 7 empty, so the
            // area total lines up under 면적(m2).
            sb.Append("합계,").Append(r.Items.Count).Append("건,,,,,,");
            sb.Append(Num(r.TotalAreaMm2 / 1000000.0, 4)).Append(',');
            sb.Append(Num(r.TotalLengthMm / 1000.0, 3)).Append(",,");
            sb.Append(Num(r.TotalWeightKg, 3)).Append(',');
            sb.AppendLine();
            return sb.ToString();
        }

        /// <summary>
        /// Items with no computed weight keep the default source and get an empty text.
        /// </summary>
        private static string WeightSourceText(GenericWeightSource source)
        {
            switch (source)
            {
                case GenericWeightSource.AreaAndThickness: return "면적×두께×7.85/1e6";
                case GenericWeightSource.ApproximateWeight: return "APPROX_PART_WEIGHT";
                case GenericWeightSource.SectionAreaAndLength: return "단면적×길이×7.85/1e6";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// All text cells go through Util.EscapeCsv before being written.
        /// </summary>
        private static string Csv(string s) { return Util.EscapeCsv(s); }
        /// <summary>
        /// Invariant culture keeps '.' as the decimal mark in the CSV. Zero and negative values are
        /// written as empty cells, so a missing value and a zero look the same.
        /// </summary>
        private static string Num(double v, int decimals) { return v <= 0 ? string.Empty : v.ToString("F" + decimals, CultureInfo.InvariantCulture); }
    }
}
