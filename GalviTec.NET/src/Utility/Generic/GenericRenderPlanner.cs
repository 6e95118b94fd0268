/*
 * Builds a GenericRenderPlan from parsed files: per-layer line buckets, extruded solid meshes, and
 * a report of counts and warnings. Build first indexes every mounting-profile file and finds the
 * thickness range. It then sends each other file through CollectFile (a recursive section walk
 * that tessellates contours and strokes text) and, if enabled, CollectSolid. Mounting lines are
 * drawn last, so the skip reasons gathered during curved-axis fitting can hide them. Each
 * collector is wrapped so that one file's exception becomes a warning, and per-layer totals are
 * summed at the end from the buckets and non-empty meshes.
 */
using System;
using System.Collections.Generic;
using GalviTec.NET.Data;
using System.Windows.Forms;
using System.Drawing;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// 렌더 계획(<see cref="GenericRenderPlan"/>) 작성 — <see cref="Build"/> 가 파일들을 순회하며
    /// 선분/압출을 모아 버킷에 담는다.
    /// </summary>
    internal static class GenericRenderPlanner
    {
        /// <summary>렌더 계획을 만든다(단면 라벨 문구 없음). 단면 문구가 필요하면 bevelLabels 로 넘긴다.</summary>
        public static GenericRenderPlan Build(IList<GenericFile> files, GenericDataViewOption option)
        {
            // A null map makes every bevel fall back to DefaultBevelLabel.
            return Build(files, option, null);
        }

        /// <summary>렌더 계획을 만든다. bevelLabels 는 단면 → 표시 문자열.</summary>
        public static GenericRenderPlan Build(IList<GenericFile> files, GenericDataViewOption option, Dictionary<GenericSection, string> bevelLabels)
        {
            GenericRenderPlan plan = new GenericRenderPlan();
            // A null or empty list returns an empty plan with zero counts instead of throwing.
            if (files == null || files.Count == 0)
            {
                return plan;
            }
            if (option == null)
            {
                // Replacing a null option with defaults lets every later option read skip null
                // checks.
                option = new GenericDataViewOption();
            }
            GenericDataViewReport report = plan.Report;

            // Every mounting profile is indexed before any listed profile is processed, because
            // mounting.Find below needs the complete index regardless of file order.
            GenericMountingIndex mounting = new GenericMountingIndex();
            for (int i = 0; i < files.Count; i++)
            {
                if (files[i] != null && files[i].Kind == GenericFileKind.MountingProfile)
                {
                    try
                    {
                        mounting.Add(files[i]);
                    }
                    catch (Exception ex)
                    {
                        report.Warnings.Add(files[i].Name + " 취부 색인 실패: " + ex.Message);
                    }
                }
            }
            report.MountingCount = mounting.Count;

            // Files with thickness 8, 0 and 12 give min 8 and max 12, since non-positive thickness
            // is ignored. In any other color mode, or when no thickness is positive, both stay at
            // their starting extremes.
            double thickMin = double.MaxValue;
            double thickMax = double.MinValue;
            if (option.ColorMode == GenericColorMode.Thickness)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    if (files[i] == null || files[i].Thickness <= 0)
                    {
                        continue;
                    }
                    if (files[i].Thickness < thickMin)
                    {
                        thickMin = files[i].Thickness;
                    }
                    if (files[i].Thickness > thickMax)
                    {
                        thickMax = files[i].Thickness;
                    }
                }
            }

            // Maps a mounting name, case-insensitively, to the reason it is hidden. It is filled
            // while listed profiles are fitted below and read by CollectMounting, which is why
            // mounting files are only queued here.
            Dictionary<string, string> mountSkip = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<GenericFile> mountingFiles = new List<GenericFile>();
            for (int i = 0; i < files.Count; i++)
            {
                GenericFile file = files[i];
                if (file == null)
                {
                    continue;
                }
                // FileCount includes mounting profiles as well as the files drawn in this loop.
                report.FileCount++;
                if (file.Kind == GenericFileKind.MountingProfile)
                {
                    mountingFiles.Add(file);
                    continue;
                }

                // When true, CollectSection drops COMMON_DATA for this file, and the report counts
                // it as placed.
                bool profilePlaced = option.BuildSolids && file.Kind == GenericFileKind.ListedProfile && mounting.Find(file) != null;
                if (profilePlaced)
                {
                    report.ProfilePlacedCount++;
                }

                GenericCurvedAxis curveFit = null;
                if (file.Kind == GenericFileKind.ListedProfile && option.UseCurvedAxis)
                {
                    GenericMounting matched = mounting.Find(file);
                    if (matched != null)
                    {
                        string gcf;
                        bool gcfDefect;
                        // On success, curveFit maps this file's MCONTOUR and NCONTOUR points onto
                        // the fitted curved axis instead of the flat transform.
                        if (GenericCurvedAxis.TryFit(file, matched, option.Tolerance, out curveFit, out gcf, out gcfDefect))
                        {
                            report.CurvedProfileCount++;
                            if (curveFit.ChordDeviation > report.CurvedMaxDeviation)
                            {
                                report.CurvedMaxDeviation = curveFit.ChordDeviation;
                            }
                            // If the chord deviation exceeds the allowed maximum, the matching
                            // mounting line is hidden. For example, 12.34 against 10 gives the
                            // reason with "12.3mm" and "10.0mm". A later profile matching the same
                            // name overwrites the reason.
                            if (option.HideDetachedMounting
                                && curveFit.ChordDeviation > option.MountingMaxChordDeviation
                                && !string.IsNullOrEmpty(matched.Name))
                            {
                                mountSkip[matched.Name] = string.Format("현 편차 {0:F1}mm > 허용 {1:F1}mm", curveFit.ChordDeviation, option.MountingMaxChordDeviation);
                            }
                        }
                        else
                        {
                            // The out value from a failed fit is discarded, so every contour of
                            // this file goes through ToPoint3.
                            curveFit = null;
                            // 이 파일에만 있는 결함은 경고로 남긴다: 도면을 확인하라는 신호.
                            // 그 밖의 맞춤 실패는 그대로 직선으로 그린다.
                            if (gcfDefect)
                            {
                                report.Warnings.Add(file.Name + " " + gcf);
                                if (option.HideDetachedMounting && !string.IsNullOrEmpty(matched.Name))
                                {
                                    mountSkip[matched.Name] = gcf;
                                }
                            }
                        }
                    }
                }

                try
                {
                    // Lines and solids are tried separately, so a failure in one does not stop the
                    // other for the same file.
                    CollectFile(file, option, plan, profilePlaced, curveFit, bevelLabels);
                }
                catch (Exception ex)
                {
                    report.Warnings.Add(file.Name + " 선분 수집 실패: " + ex.Message);
                }
                if (option.BuildSolids)
                {
                    try
                    {
                        CollectSolid(file, option, mounting, plan, thickMin, thickMax);
                    }
                    catch (Exception ex)
                    {
                        report.Warnings.Add(file.Name + " 압출 실패: " + ex.Message);
                    }
                }
            }

            // Runs after every listed profile has been fitted, so mountSkip is complete when
            // mounting lines are filtered.
            for (int i = 0; i < mountingFiles.Count; i++)
            {
                try
                {
                    CollectMounting(mountingFiles[i], plan, mountSkip);
                }
                catch (Exception ex)
                {
                    report.Warnings.Add(mountingFiles[i].Name + " 취부 수집 실패: " + ex.Message);
                }
            }

            // SegmentCount includes text strokes, bevel labels and mounting lines, because all of
            // them go into plan.Lines.
            foreach (KeyValuePair<GenericDataLayer, List<GenLine3>> pair in plan.Lines)
            {
                if (pair.Value.Count == 0)
                {
                    continue;
                }
                report.SegmentCount += pair.Value.Count;
                Accumulate(plan, pair.Key, pair.Value.Count);
            }
            // Meshes with fewer than three indices are neither counted nor added to PerLayer. For
            // solid layers, PerLayer holds triangle counts rather than segment counts.
            for (int i = 0; i < plan.Solids.Count; i++)
            {
                GenericSolidEntry entry = plan.Solids[i];
                if (entry.Mesh == null || entry.Mesh.IsEmpty)
                {
                    continue;
                }
                report.SolidCount++;
                report.SolidTriangleCount += entry.Mesh.TriangleCount;
                Accumulate(plan, entry.Layer, entry.Mesh.TriangleCount);
            }
            return plan;
        }

        private static void Accumulate(GenericRenderPlan plan, GenericDataLayer layer, long count)
        {
            long current;
            // Adds to an existing total, or starts the total at count for a new layer.
            plan.PerLayer[layer] = plan.PerLayer.TryGetValue(layer, out current) ? current + count : count;
        }

        /// <summary>압출체 색상: 색상 모드에 따라 두께·품질·블록 기준, 그 밖에는 레이어 색.</summary>
        private static Color SolidColorOf(GenericFile file, GenericDataLayer layer, GenericDataViewOption opt, double thickMin, double thickMax)
        {
            // Quality reads GENERAL_DATA, then COMMON_DATA; Block reads PART_DATA, then
            // PROFILE_DATA. When neither section exists, an empty category string is passed on.
            switch (opt.ColorMode)
            {
                case GenericColorMode.Thickness:
                    return GenericStyle.ColorForThickness(file.Thickness, thickMin, thickMax);
                case GenericColorMode.Quality:
                    {
                        GenericSection gd = file.First("GENERAL_DATA");
                        if (gd == null)
                        {
                            gd = file.First("COMMON_DATA");
                        }
                        return GenericStyle.ColorForCategory(gd != null ? gd.S("QUALITY", "") : string.Empty);
                    }
                case GenericColorMode.Block:
                    {
                        GenericSection ps = file.First("PART_DATA");
                        if (ps == null)
                        {
                            ps = file.First("PROFILE_DATA");
                        }
                        return GenericStyle.ColorForCategory(ps != null ? ps.S("BLOCK_NO", "") : string.Empty);
                    }
                default:
                    return GenericStyle.Get(layer).Color;
            }
        }

        private static void CollectSolid(GenericFile file, GenericDataViewOption opt, GenericMountingIndex mounting, GenericRenderPlan plan, double thickMin, double thickMax)
        {
            // Copies the relevant view options into the builder's own option set.
            GenericSolidBuilder.Options so = new GenericSolidBuilder.Options();
            so.Tolerance = opt.Tolerance;
            so.FallbackThickness = opt.FallbackThickness;
            so.FallbackLength = opt.FallbackLength;
            so.ApplyTwist = opt.ApplyTwist;
            so.UseCurvedAxis = opt.UseCurvedAxis;

            GenMesh mesh = null;
            GenericDataLayer layer;
            string warning;
            // Only plates and listed profiles are extruded; any other kind returns without a
            // warning.
            if (file.Kind == GenericFileKind.Plate)
            {
                layer = GenericDataLayer.SolidPlate;
                mesh = GenericSolidBuilder.BuildPlate(file, so, out warning);
            }
            else if (file.Kind == GenericFileKind.ListedProfile)
            {
                layer = GenericDataLayer.SolidProfile;
                mesh = GenericSolidBuilder.BuildProfile(file, so, mounting, out warning);
            }
            else
            {
                return;
            }
            // A null mesh with a warning is reported as skipped. A mesh that comes with a warning
            // is still added, with a caution entry.
            if (mesh == null)
            {
                if (!string.IsNullOrEmpty(warning))
                {
                    plan.Report.Warnings.Add(file.Name + " 압출 생략: " + warning);
                }
                return;
            }
            if (!string.IsNullOrEmpty(warning))
            {
                plan.Report.Warnings.Add(file.Name + " 압출 주의: " + warning);
            }
            // The color is fixed here, so a later change to the color mode needs a new plan.
            plan.Solids.Add(new GenericSolidEntry { Layer = layer, Mesh = mesh, Color = SolidColorOf(file, layer, opt, thickMin, thickMax), File = file });
        }

        private static void CollectFile(GenericFile file, GenericDataViewOption opt, GenericRenderPlan plan, bool profilePlaced, GenericCurvedAxis curveFit, Dictionary<GenericSection, string> bevelLabels)
        {
            // The transform is used only when it is enabled, present and valid; with null,
            // ToPoint3 keeps U and V and sets z to 0.
            GenericTransform tr = opt.UseTransform && file.Transform != null && file.Transform.IsValid ? file.Transform : null;
            // Mounting files draw their PROFILE_DATA lines here with no skip map.
            if (file.Kind == GenericFileKind.MountingProfile)
            {
                CollectMounting(file, plan, null);
                return;
            }
            for (int i = 0; i < file.Sections.Count; i++)
            {
                CollectSection(file.Sections[i], null, tr, opt, plan, profilePlaced, curveFit, bevelLabels);
            }
        }

        /// <summary>
        /// Walks a section tree depth-first. Each child gets its parent's resolved layer as the
        /// fallback for names ResolveLayer does not know.
        /// </summary>
        private static void CollectSection(GenericSection section, GenericDataLayer? inherited, GenericTransform tr, GenericDataViewOption opt, GenericRenderPlan plan, bool profilePlaced, GenericCurvedAxis curveFit, Dictionary<GenericSection, string> bevelLabels)
        {
            // 프로파일이 배치된 경우 COMMON_DATA 궤적은 제외한다.
            if (profilePlaced && section.Name == "COMMON_DATA")
            {
                return;
            }

            // Resolved before the text branches, so the layer also applies to this section's
            // contours and children.
            GenericDataLayer layer = ResolveLayer(section, inherited);

            // STRING_DATA and LABELTEXT_DATA text is drawn only when ShowText is on, but their
            // contours are still processed below either way.
            if (section.Name == "STRING_DATA")
            {
                if (opt.ShowText)
                {
                    CollectString(section, tr, opt, plan);
                }
            }
            else if (section.Name == "LABELTEXT_DATA" && opt.ShowText)
            {
                CollectLabelText(section, tr, opt, plan);
            }
            for (int c = 0; c < section.Contours.Count; c++)
            {
                GenericContour contour = section.Contours[c];
                GenericDataLayer contourLayer = layer;
                // The contour kind overrides the section layer: curve-type contours go to
                // ProfCurve and FCONTOUR goes to ProfEnd.
                if (contour.ContourKind == "MCONTOUR" || contour.ContourKind == "NCONTOUR" || contour.ContourKind == "3D_CONTOUR")
                {
                    contourLayer = GenericDataLayer.ProfCurve;
                }
                else if (contour.ContourKind == "FCONTOUR")
                {
                    contourLayer = GenericDataLayer.ProfEnd;
                }
                AppendContour(contour, contourLayer, tr, opt, plan, curveFit, bevelLabels);
                // Counts every contour passed on, including those that tessellate to fewer than
                // two points and draw nothing.
                plan.Report.ContourCount++;

                // Hole names need three options and a BURNING_DATA section whose SHAPE is HOLE;
                // one label is made per contour.
                if (opt.ShowHoleNames && opt.ShowText && section.Name == "BURNING_DATA"
                    && string.Equals(section.S("SHAPE", "").Trim(), "HOLE", StringComparison.OrdinalIgnoreCase))
                {
                    CollectHoleLabel(section, contour, tr, opt, plan);
                }
            }
            for (int i = 0; i < section.Children.Count; i++)
            {
                CollectSection(section.Children[i], layer, tr, opt, plan, profilePlaced, curveFit, bevelLabels);
            }
        }

        /// <summary>섹션의 레이어 귀속. BUMP_DATA 는 전용 버킷이 없으므로 BurnOther 로 보낸다.</summary>
        internal static GenericDataLayer ResolveLayer(GenericSection section, GenericDataLayer? inherited)
        {
            // Unknown section names take the inherited layer, or MarkOther for a top-level
            // section.
            switch (section.Name)
            {
                case "BURNING_DATA":
                    return GenericStyle.ClassifyBurn(section.S("SHAPE", ""));
                case "BUMP_DATA":
                    return GenericDataLayer.BurnOther;
                case "MARKING_DATA":
                    return GenericStyle.ClassifyMarking(section.S("MARKING_TYPE", ""));
                case "GEOMETRY_DATA":
                    return GenericStyle.ClassifyGeometry(section.S("GEOMETRY_TYPE", ""));
                case "COMMON_DATA":
                    return GenericDataLayer.ProfSection;
                case "GENERAL_MARKING_DATA":
                    return GenericDataLayer.ProfMarking;
                case "RIGHT_END":
                case "LEFT_END":
                case "HOLES_NOTCHES_CUTOUTS":
                    return GenericDataLayer.ProfEnd;
                case "CURVE_3D_DATA":
                case "CURVE_DATA":
                case "CONNECTION_TRACE":
                    return GenericDataLayer.ProfCurve;
                case "STRING_DATA":
                    return GenericStyle.ClassifyString(section.S("STRING_TYPE", ""));
                case "LABELTEXT_DATA":
                    return GenericDataLayer.TextOther;
            }
            return inherited.HasValue ? inherited.Value : GenericDataLayer.MarkOther;
        }

        private static void AppendContour(GenericContour contour, GenericDataLayer layer, GenericTransform tr, GenericDataViewOption opt, GenericRenderPlan plan, GenericCurvedAxis curveFit, Dictionary<GenericSection, string> bevelLabels)
        {
            // 3D 궤적(3D_CONTOUR)은 z 를 실제 좌표로 쓴다 — 변환을 적용하지 않는다.
            bool is3D = contour.ContourKind == "3D_CONTOUR";
            // 곡축 피팅이 있으면 MCONTOUR/NCONTOUR 는 피팅으로 보낸다.
            bool useFit = curveFit != null
                && (contour.ContourKind == "MCONTOUR" || contour.ContourKind == "NCONTOUR");

            // 여유/단면 구간 경계: 선분별 레이어를 계산한다.
            bool splitRuns = opt.SplitBevelRuns && !is3D
                && (contour.Bevels.Count > 0 || contour.Excesses.Count > 0);
            // 단면 라벨 위치(단면마다 한 곳)를 구할 표식: 단면이 있을 때만 한다.
            bool wantLabels = opt.ShowText && opt.ShowBevelLabels && !is3D && contour.Bevels.Count > 0;
            // The list receives, for each tessellated point, the index of the source segment. It
            // is only requested when run layers, z values or label runs need it.
            List<int> origin = splitRuns || is3D || wantLabels ? new List<int>() : null;
            List<GenPoint2> pts = contour.Tessellate(opt.Tolerance, origin);
            if (pts.Count < 2)
            {
                return;
            }
            // Points are lifted in one of three ways: 3D contours use U, V and the segment's W as
            // z; fitted contours use curveFit.Map; all others use ToPoint3.
            GenPoint3 pa = is3D
                ? new GenPoint3(pts[0].U, pts[0].V, ZOf(contour, origin, 0))
                : (useFit ? curveFit.Map(pts[0]) : ToPoint3(tr, pts[0]));
            for (int i = 1; i < pts.Count; i++)
            {
                GenPoint3 pb = is3D
                    ? new GenPoint3(pts[i].U, pts[i].V, ZOf(contour, origin, i))
                    : (useFit ? curveFit.Map(pts[i]) : ToPoint3(tr, pts[i]));
                GenericDataLayer target = layer;
                // The segment ending at point i takes the run layer of its source segment; if
                // origin is too short, it keeps the contour layer.
                if (splitRuns && origin != null && i < origin.Count)
                {
                    target = RunLayerOf(contour, origin[i], layer);
                }
                // Each consecutive point pair becomes one line, so n points give n − 1 lines.
                GetBucket(plan, target).Add(new GenLine3(pa, pb));
                pa = pb;
            }
            if (wantLabels)
            {
                // 단면 라벨: 단면마다 한 곳(구간 가운데 선분)에, 그 선분 방향으로 한 번만 그린다.
                AppendBevelLabels(contour, tr, opt, plan, curveFit, useFit, pts, origin, bevelLabels);
            }
        }

        /// <summary>단면마다 라벨 하나 — 문구는 bevelLabels(단면→표시 문자열) 또는 기본 양식. 빈 문구는 그리지 않는다.</summary>
        private static void AppendBevelLabels(GenericContour contour, GenericTransform tr, GenericDataViewOption opt, GenericRenderPlan plan, GenericCurvedAxis curveFit,
            bool useFit, List<GenPoint2> pts, List<int> segOfPoint, Dictionary<GenericSection, string> bevelLabels)
        {
            // Without a per-point segment map, points cannot be assigned to runs, so no labels are
            // drawn.
            if (segOfPoint == null || segOfPoint.Count < 2)
            {
                return;
            }
            // Taking the smaller count keeps the loop within both lists if their lengths differ.
            int runs = Math.Min(contour.Bevels.Count, contour.BevelStartSegments.Count);
            for (int b = 0; b < runs; b++)
            {
                GenericSection bevel = contour.Bevels[b];
                string text;
                if (bevelLabels == null || !bevelLabels.TryGetValue(bevel, out text) || text == null)
                {
                    text = DefaultBevelLabel(bevel);
                }
                if (text.Length == 0)
                {
                    continue;
                }
                int segLo = contour.BevelStartSegments[b];
                // Run b covers segments from its own start up to, but not including, the next
                // run's start, and the last run is open-ended. With starts [0, 4, 9], run 1 covers
                // segments 4 to 8.
                int segHi = b + 1 < runs ? contour.BevelStartSegments[b + 1] : int.MaxValue;
                // 구간에 속한 첫·마지막 포인트와 구간 길이를 구한다.
                int first = -1;
                int last = -1;
                double runLen = 0.0;
                // Starts at 1 because point i closes the segment from point i − 1; runLen adds up
                // the lengths of the segments in the run.
                for (int i = 1; i < pts.Count && i < segOfPoint.Count; i++)
                {
                    int s = segOfPoint[i];
                    if (s >= segLo && s < segHi)
                    {
                        if (first < 0)
                        {
                            first = i;
                        }
                        last = i;
                        runLen += Distance(pts[i - 1], pts[i]);
                    }
                }
                if (first < 0)
                {
                    continue;
                }
                // With first 5 and last 10, mid is 7, so the label sits on the segment from point
                // 6 to point 7; mid is clamped to 1 so mid − 1 stays a valid index.
                int mid = (first + last) / 2;
                if (mid < 1)
                {
                    mid = 1;
                }
                GenPoint2 a = pts[mid - 1];
                GenPoint2 c = pts[mid];
                double du = c.U - a.U;
                double dv = c.V - a.V;
                double len = Math.Sqrt(du * du + dv * dv);
                // A zero-length segment has no direction to align the text with, so the label is
                // skipped.
                if (len <= 1e-9)
                {
                    continue;
                }
                du /= len;
                dv /= len;
                // 읽는 방향(180°를 넘지 않게).
                double textAngle = Math.Atan2(dv, du) * 180.0 / Math.PI;
                // Flips the angle into (−90°, 90°] so the text reads left to right. For example,
                // 135° becomes −45°, and the direction is reversed too, so the normal offset below
                // changes side along with it.
                if (textAngle > 90.0 || textAngle <= -90.0)
                {
                    textAngle += 180.0;
                    if (textAngle > 180.0)
                    {
                        textAngle -= 360.0;
                    }
                    du = -du;
                    dv = -dv;
                }
                // The base height is 40 times TextScale, shrunk to fit the run and floored at 8.
                // With scale 1, a measured width of 200 and a run of 100, the height becomes 20.
                double height = 40.0 * opt.TextScale;
                double width = GenericStrokeFont.MeasureWidth(text, height);
                if (runLen > 1.0 && width > runLen)
                {
                    height *= runLen / width;
                    if (height < 8.0)
                    {
                        height = 8.0;
                    }
                }
                // 선분 법선(−dv,du) 방향으로 높이의 60% 만큼 띄운다 — 선분을 건드리지 않는다.
                double nu = -dv;
                double nv = du;
                double off = height * 0.6;
                double tu = (a.U + c.U) * 0.5 + nu * off;
                double tv = (a.V + c.V) * 0.5 + nv * off;
                // Strokes are built in the contour's 2D coordinates and mapped the same way as the
                // contour, fitted or transformed, so the label follows it.
                List<GenLine2> strokes = GenericStrokeFont.Build(text, tu, tv, height, textAngle, true);
                if (strokes.Count == 0)
                {
                    continue;
                }
                List<GenLine3> bucket = GetBucket(plan, GenericDataLayer.TextBevelLabel);
                for (int k = 0; k < strokes.Count; k++)
                {
                    GenPoint3 ga = useFit ? curveFit.Map(strokes[k].A) : ToPoint3(tr, strokes[k].A);
                    GenPoint3 gb = useFit ? curveFit.Map(strokes[k].B) : ToPoint3(tr, strokes[k].B);
                    bucket.Add(new GenLine3(ga, gb));
                }
                // Counts one per label drawn, not per stroke.
                plan.Report.TextCount++;
            }
        }

        /// <summary>문구를 받지 못했을 때의 기본 양식. NONE 면 빈 문자열(그리지 않음).</summary>
        private static string DefaultBevelLabel(GenericSection bevel)
        {
            // Builds text such as "TS 30° D12.5 E2" from BEVEL=TS, ANGLE_TS 30, DEPTH_TS 12.5 and
            // E 2. For BOTH, the two sides are joined with " / ".
            string bv = bevel.S("BEVEL", "").Trim().ToUpperInvariant();
            if (bv.Length == 0 || bv == "NONE")
            {
                return string.Empty;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (bv == "TS" || bv == "BOTH")
            {
                AppendSideLabel(sb, "TS", bevel.D("ANGLE_TS", 0.0), bevel.D("DEPTH_TS", 0.0));
            }
            if (bv == "OS" || bv == "BOTH")
            {
                AppendSideLabel(sb, "OS", bevel.D("ANGLE_OS", 0.0), bevel.D("DEPTH_OS", 0.0));
            }
            double e = bevel.D("E", 0.0);
            // E is appended only when some side text was written, so an E alone never makes a
            // label.
            if (e > 0.0 && sb.Length > 0)
            {
                sb.Append(" E").Append(Compact(e));
            }
            return sb.ToString();
        }

        private static void AppendSideLabel(System.Text.StringBuilder sb, string side, double angle, double depth)
        {
            // A side with neither a positive angle nor a positive depth is left out, separator
            // included.
            if (angle <= 0.0 && depth <= 0.0)
            {
                return;
            }
            if (sb.Length > 0)
            {
                sb.Append(" / ");
            }
            sb.Append(side);
            if (angle > 0.0)
            {
                sb.Append(' ').Append(Compact(angle)).Append('\u00B0');
            }
            if (depth > 0.0)
            {
                sb.Append(" D").Append(Compact(depth));
            }
        }

        private static string Compact(double value)
        {
            // The invariant culture keeps '.' as the decimal point, with at most one decimal and
            // no trailing zero: 30.0 gives "30", 12.54 gives "12.5".
            return value.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static double Distance(GenPoint2 a, GenPoint2 b)
        {
            double du = b.U - a.U;
            double dv = b.V - a.V;
            return Math.Sqrt(du * du + dv * dv);
        }

        /// <summary>선분의 구간에 따른 레이어(여유 → BurnExcess, TS/OS → 단면별 전용 선).
        /// 해당 구간이 없으면 fallback 을 쓴다.</summary>
        private static GenericDataLayer RunLayerOf(GenericContour contour, int segmentIndex, GenericDataLayer fallback)
        {
            // Excess takes precedence: a segment with non-zero excess goes to BurnExcess even if
            // it is also bevelled.
            if (contour.Excesses.Count > 0 && Math.Abs(contour.ExcessOfSegment(segmentIndex)) > 1e-9)
            {
                return GenericDataLayer.BurnExcess;
            }
            GenericSection bevel = contour.BevelOfSegment(segmentIndex);
            if (bevel == null)
            {
                return fallback;
            }
            string bv = bevel.S("BEVEL", "").Trim().ToUpperInvariant();
            if (bv == "TS")
            {
                return GenericDataLayer.BevelRunTs;
            }
            if (bv == "OS")
            {
                return GenericDataLayer.BevelRunOs;
            }
            if (bv == "BOTH")
            {
                // 양면 경사는 TS 와 같은 전용 선으로 모은다.
                return GenericDataLayer.BevelRunTs;
            }
            return fallback;
        }

        private static void CollectHoleLabel(GenericSection section, GenericContour contour, GenericTransform tr, GenericDataViewOption opt, GenericRenderPlan plan)
        {
            string text = section.S("DESIGNATION", "").Trim();
            if (text.Length == 0)
            {
                return;
            }
            // Tessellated again without a segment map; only the bounding box of the points is
            // used.
            List<GenPoint2> pts = contour.Tessellate(opt.Tolerance);
            if (pts.Count < 3)
            {
                return;
            }
            double umin = double.MaxValue;
            double umax = double.MinValue;
            double vmin = double.MaxValue;
            double vmax = double.MinValue;
            for (int i = 0; i < pts.Count; i++)
            {
                if (pts[i].U < umin) { umin = pts[i].U; }
                if (pts[i].U > umax) { umax = pts[i].U; }
                if (pts[i].V < vmin) { vmin = pts[i].V; }
                if (pts[i].V > vmax) { vmax = pts[i].V; }
            }
            // The height is 30% of the box's shorter side, clamped to 15–150, then shrunk to 90%
            // of the box width with a floor of 8. A 200 × 100 box gives 30; if the text then
            // measures 250 against 180 usable, the height becomes 21.6.
            double height = Math.Min(umax - umin, vmax - vmin) * 0.3;
            if (height < 15.0)
            {
                height = 15.0;
            }
            if (height > 150.0)
            {
                height = 150.0;
            }
            double width = GenericStrokeFont.MeasureWidth(text, height);
            double usable = (umax - umin) * 0.9;
            if (usable > 1.0 && width > usable)
            {
                height *= usable / width;
                if (height < 8.0)
                {
                    height = 8.0;
                }
            }
            // The start point is the box center in U, lowered in V by half the height.
            List<GenLine2> lines = GenericStrokeFont.Build(text, (umin + umax) * 0.5, (vmin + vmax) * 0.5 - height * 0.5, height, 0.0, true);
            if (lines.Count == 0)
            {
                return;
            }
            List<GenLine3> bucket = GetBucket(plan, GenericDataLayer.TextHole);
            for (int i = 0; i < lines.Count; i++)
            {
                // Hole labels always go through ToPoint3, never through the curved-axis fit.
                bucket.Add(new GenLine3(ToPoint3(tr, lines[i].A), ToPoint3(tr, lines[i].B)));
            }
            plan.Report.TextCount++;
        }

        private static double ZOf(GenericContour contour, List<int> segOfPoint, int index)
        {
            if (contour.Segments.Count == 0)
            {
                return 0.0;
            }
            // The point's source segment is used when mapped, otherwise the point index itself;
            // either is clamped into the segment range, and that segment's W is the z value.
            int seg = segOfPoint != null && index < segOfPoint.Count ? segOfPoint[index] : index;
            if (seg < 0)
            {
                seg = 0;
            }
            if (seg >= contour.Segments.Count)
            {
                seg = contour.Segments.Count - 1;
            }
            return contour.Segments[seg].W;
        }

        private static void CollectString(GenericSection section, GenericTransform tr, GenericDataViewOption opt, GenericRenderPlan plan)
        {
            // Empty or whitespace-only strings draw nothing and are not counted.
            string text = section.S("STRING", "");
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
            {
                return;
            }
            double u = section.D("STRING_POSITION_U", 0.0);
            double v = section.D("STRING_POSITION_V", 0.0);
            double angle = section.D("STRING_ANGLE", 0.0);
            double height = section.D("STRING_HEIGHT", 40.0) * opt.TextScale;
            // A non-positive STRING_HEIGHT, such as 0, falls back to 40 times TextScale.
            if (height <= 0.0)
            {
                height = 40.0 * opt.TextScale;
            }
            GenericDataLayer layer = GenericStyle.ClassifyString(section.S("STRING_TYPE", ""));
            AppendText(text, u, v, height, angle, layer, tr, plan);
            plan.Report.TextCount++;
        }

        private static void CollectLabelText(GenericSection section, GenericTransform tr, GenericDataViewOption opt, GenericRenderPlan plan)
        {
            string text = section.S("TEXT", "");
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
            {
                return;
            }
            double u = section.D("TEXT_POSITION_U", 0.0);
            double v = section.D("TEXT_POSITION_V", 0.0);
            double angle = section.D("TEXT_ANGLE", 0.0);
            double height = section.D("TEXT_HEIGHT", 100.0) * opt.TextScale;
            // The default and fallback height here is 100 rather than the 40 used for STRING_DATA.
            if (height <= 0.0)
            {
                height = 100.0 * opt.TextScale;
            }
            AppendText(text, u, v, height, angle, GenericDataLayer.TextOther, tr, plan);
            plan.Report.TextCount++;
        }

        private static void AppendText(string text, double u, double v, double height, double angle, GenericDataLayer layer, GenericTransform tr, GenericRenderPlan plan)
        {
            // Both text collectors end here, so text is placed only through the flat transform and
            // never through the curve fit.
            List<GenLine2> strokes = GenericStrokeFont.Build(text, u, v, height, angle, false);
            if (strokes.Count == 0)
            {
                return;
            }
            List<GenLine3> bucket = GetBucket(plan, layer);
            for (int i = 0; i < strokes.Count; i++)
            {
                bucket.Add(new GenLine3(ToPoint3(tr, strokes[i].A), ToPoint3(tr, strokes[i].B)));
            }
        }

        private static void CollectMounting(GenericFile file, GenericRenderPlan plan, Dictionary<string, string> mountSkip)
        {
            // The Mounting bucket is created even if every entry is skipped or empty.
            List<GenLine3> bucket = GetBucket(plan, GenericDataLayer.Mounting);
            foreach (GenericSection section in file.Find("PROFILE_DATA"))
            {
                string mountName = section.S("NAME", "").Trim();
                string skipReason;
                // Skipped mountings are counted, and their names and reasons recorded, instead of
                // being drawn.
                if (mountName.Length > 0 && mountSkip != null && mountSkip.TryGetValue(mountName, out skipReason))
                {
                    plan.Report.MountingSkipped++;
                    plan.Report.MountingSkippedReasons.Add(mountName + " — " + skipReason);
                    continue;
                }

                GenPoint3 a = new GenPoint3(section.D("END1_X", 0.0), section.D("END1_Y", 0.0), section.D("END1_Z", 0.0));
                GenPoint3 b = new GenPoint3(section.D("END2_X", 0.0), section.D("END2_Y", 0.0), section.D("END2_Z", 0.0));
                // Both ends within 1e-6 of the origin are treated as missing coordinates and
                // skipped.
                if (IsZero(a) && IsZero(b))
                {
                    continue;
                }
                bucket.Add(new GenLine3(a, b));
                double wx = section.D("WEB_DIR_X", 0.0);
                double wy = section.D("WEB_DIR_Y", 0.0);
                double wz = section.D("WEB_DIR_Z", 0.0);
                double wl = Math.Sqrt(wx * wx + wy * wy + wz * wz);
                if (wl > 1e-9)
                {
                    double len = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y) + (b.Z - a.Z) * (b.Z - a.Z));
                    // A web-direction tick runs from the member's midpoint along the normalized
                    // web vector. Its length is the larger of 50 and 5% of the member length: 2000
                    // gives 100, while 400 gives 50.
                    double target = Math.Max(50.0, len * 0.05);
                    GenPoint3 m = new GenPoint3((a.X + b.X) * 0.5, (a.Y + b.Y) * 0.5, (a.Z + b.Z) * 0.5);
                    GenPoint3 n = new GenPoint3(m.X + wx / wl * target, m.Y + wy / wl * target, m.Z + wz / wl * target);
                    bucket.Add(new GenLine3(m, n));
                    // Each tick is counted as a contour in the report.
                    plan.Report.ContourCount++;
                }
            }
        }

        private static List<GenLine3> GetBucket(GenericRenderPlan plan, GenericDataLayer layer)
        {
            List<GenLine3> list;
            // Creates the bucket on first use, so any collector can add to a layer without setting
            // it up first.
            if (!plan.Lines.TryGetValue(layer, out list))
            {
                list = new List<GenLine3>();
                plan.Lines[layer] = list;
            }
            return list;
        }

        private static GenPoint3 ToPoint3(GenericTransform tr, GenPoint2 p)
        {
            if (tr == null)
            {
                return new GenPoint3(p.U, p.V, 0.0);
            }
            // Maps U,V through the transform with the third coordinate set to 0.
            return tr.ToXyz(p, 0.0);
        }

        private static bool IsZero(GenPoint3 v)
        {
            // Each component is compared against 1e-6 separately.
            return Math.Abs(v.X) < 1e-6 && Math.Abs(v.Y) < 1e-6 && Math.Abs(v.Z) < 1e-6;
        }
    }
}
