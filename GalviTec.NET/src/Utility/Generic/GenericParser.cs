/*
 * Reads GEN/MNT KEY=VALUE text files into a GenericFile tree, and finds candidate files of that
 * kind on disk. ParseFile opens a path as CP949 text, or in the default encoding when that code
 * page is unavailable. Parse then walks the lines with a stack of open sections, the current
 * contour and a pending point. Finalize works out the file's kind, transform, thickness and part
 * name from the finished tree, and adds segment-count warnings. Read and parse errors become
 * Warnings entries instead of escaping, so one bad file does not stop ParseFiles. FindCandidates
 * and FindInFolder only collect paths ending in Extensions, capped by maxCount and sorted
 * case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// GEN / NNEST-MNT 텍스트 파일 파서.
    ///
    /// ■ 파일 구조
    ///   KEY=VALUE 라인의 나열. 섹션은
    ///       START_OF_XXX = ""         ←  값 없이 키워드만
    ///       ... KEY=VALUE ...
    ///       END_OF_XXX = ""
    ///   로 열고 닫는다. 섹션은 중첩된다.
    ///
    /// ■ 판정 규약
    ///   TYPE_OF_GENERIC_FILE 과 섹션 유무로 계열을 정한다.
    ///   판재=PART_DATA 섹션, 형강=PROFILE_DATA 섹션(CONTOUR/PLACE 중첩 가능).
    /// </summary>
    internal static class GenericParser
    {
        /// <summary>
        /// Both search methods turn each entry into a "*" + ext pattern, so adding an extension
        /// here widens both searches.
        /// </summary>
        public static readonly string[] Extensions = { ".gen", ".mnt" };

        /// <summary>파일 1개 파싱. 예외를 던지지 않고 Warnings 에 기록한다.</summary>
        public static GenericFile ParseFile(string path)
        {
            // The name is set before the existence check, so even a missing file carries a name;
            // the null guard keeps GetFileNameWithoutExtension from being called with null.
            var file = new GenericFile { Path = path, Name = System.IO.Path.GetFileNameWithoutExtension(path ?? string.Empty) };

            // A missing path returns before Finalize, so Kind, Transform, Thickness and PartName
            // keep whatever a new GenericFile starts with.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                file.Warnings.Add("파일이 없습니다: " + path);
                return file;
            }

            // Sections and points read before an exception stay in the file and still go through
            // Finalize below.
            try
            {
                // ANSI = CP949(949). System.Text.Encoding.Default 는
                // .NET Core/5+ 에서는 시스템 로캘(종종 UTF-8)이고 ANSI 코드페이지가 아니라 깨진다.
                using (var reader = new StreamReader(path, GetAnsiEncoding(), false))
                    Parse(reader, file);
            }
            catch (Exception ex)
            {
                file.Warnings.Add("파싱 실패: " + ex.Message);
            }

            // Finalize runs after both a clean parse and a caught failure, so partly read files
            // still get a kind and a part name.
            Finalize(file);
            return file;
        }

        public static GenericDocument ParseFiles(IEnumerable<string> paths)
        {
            var doc = new GenericDocument();
            // A null sequence gives an empty document; otherwise Files keeps the order of the
            // paths.
            if (paths == null) return doc;
            foreach (var p in paths)
            {
                var f = ParseFile(p);
                if (f != null) doc.Files.Add(f);
            }
            return doc;
        }

        // 파일의 글자 인코딩 = ANSI(CP949). 쓸 수 없으면 시스템 기본 인코딩.
        private static Encoding GetAnsiEncoding()
        {
            // On .NET Core/5+ GetEncoding(949) throws unless a code-page provider has been
            // registered, and that is when Encoding.Default is used instead.
            try { return Encoding.GetEncoding(949); } catch (Exception) { return Encoding.Default; }
        }

        /// <summary>
        /// A line without '=' is a keyword: a contour start or end, an END_OF_ name that closes a
        /// section, or else any other bare keyword, whose full uppercased text opens a new section.
        /// Every other line is a KEY=VALUE pair for the current contour or section.
        /// </summary>
        private static void Parse(TextReader reader, GenericFile file)
        {
            // Holds the open sections with the innermost last; new sections and plain keys always
            // go to the last entry.
            var stack = new List<GenericSection>();

            // 현재 컨투어
            GenericContour contour = null;
            // The point being built. In 2D it is committed when its V/Y arrives, in 3D only when
            // its Z arrives.
            GenericSegment seg = null;
            // Kept so TryContourField can tell 3D contours, which need a Z to finish a point.
            string contourKind = "CONTOUR";
            int lineNo = 0;

            string raw;
            while ((raw = reader.ReadLine()) != null)
            {
                lineNo++;
                // The whole line is trimmed so keyword tests see clean text; blank lines are
                // skipped before any state changes.
                string line = raw.Trim();
                if (line.Length == 0) continue;

                // Only the first '=' splits the line, so "NAME=A=B" gives key NAME and value
                // "A=B".
                int eq = line.IndexOf('=');
                if (eq < 0)
                {
                    string kw = line.ToUpperInvariant();

                    // A contour is not pushed onto the stack. It is attached to the innermost open
                    // section, or to no section at all when none is open, though it still collects
                    // points.
                    if (IsContourStart(kw))
                    {
                        contourKind = ContourKindOf(kw);
                        contour = new GenericContour { ContourKind = contourKind, OwnerSection = stack.Count > 0 ? stack[stack.Count - 1].Name : string.Empty };
                        if (stack.Count > 0) stack[stack.Count - 1].Contours.Add(contour);
                        // Starting a new contour without closing the old one drops that contour's
                        // pending point.
                        seg = null;
                        continue;
                    }
                    if (IsContourEnd(kw))
                    {
                        // Flushes a point that never got its closing coordinate, for example a 3D
                        // point missing its Z. Any contour end keyword closes the current contour,
                        // whatever its kind.
                        if (seg != null && contour != null) contour.Segments.Add(seg);
                        seg = null;
                        contour = null;
                        continue;
                    }
                    // Tested after IsContourEnd, so contour end keywords never reach CloseSection.
                    // END_OF_PART_DATA closes the nearest open section named PART_DATA.
                    if (kw.StartsWith("END_OF_", StringComparison.Ordinal))
                    {
                        CloseSection(stack, kw.Substring("END_OF_".Length));
                        continue;
                    }

                    // The section name is the whole uppercased keyword, which is what CloseSection
                    // and the BEVEL/EXCESS tests below compare against.
                    var sec = new GenericSection { Name = kw };

                    // 컨투어 내부의 BEVEL/EXCESS 는 보조 컨투어(열 1개 추가)
                    if (contour != null && kw == "BEVEL_DATA")
                    {
                        // BevelStartSegments records how many points the contour had when the
                        // bevel opened. With 3 points read, the bevel starts at segment index 3.
                        contour.Bevels.Add(sec);
                        contour.BevelStartSegments.Add(contour.Segments.Count);
                    }
                    else if (contour != null && kw == "EXCESS_DATA")
                    {
                        contour.Excesses.Add(sec);
                        contour.ExcessStartSegments.Add(contour.Segments.Count);
                    }
                    else if (stack.Count > 0)
                    {
                        stack[stack.Count - 1].Children.Add(sec);
                    }
                    else
                    {
                        file.Sections.Add(sec);
                    }
                    // Bevel and excess sections are pushed too, so their own keys land in the
                    // section through IsInsideContourSubSection rather than becoming points.
                    stack.Add(sec);
                    continue;
                }

                // KEY=VALUE
                string key = line.Substring(0, eq).Trim().ToUpperInvariant();
                string value = TrimRightOnly(line.Substring(eq + 1));

                // 컨투어 내부 숫자 필드는 컨투어 데이터로
                if (contour != null && !IsInsideContourSubSection(stack))
                {
                    // Keys the contour does not recognise fall through and are stored in the
                    // innermost section.
                    if (TryContourField(contour, ref seg, contourKind, key, value))
                        continue;
                }

                if (stack.Count > 0)
                {
                    stack[stack.Count - 1].Put(key, value);
                }
                else
                {
                    // Keys seen before any section opens are kept as "KEY=value" text; Finalize
                    // searches them for TYPE_OF_GENERIC_FILE.
                    file.OrphanKeys.Add(key + "=" + value);
                }
            }

            // Input that ends inside a contour still keeps its last pending point.
            if (seg != null && contour != null) contour.Segments.Add(seg);

            // Sections left open stay in the tree with all their data; they only produce a
            // warning.
            if (stack.Count > 0)
                file.Warnings.Add(string.Format("종료 키워드 누락 — 열린 섹션 {0}개 (마지막 {1})", stack.Count, stack[stack.Count - 1].Name));
        }

        /// <summary>
        /// Only the innermost section is checked, so a section opened inside BEVEL_DATA makes
        /// coordinate keys count as contour points again.
        /// </summary>
        private static bool IsInsideContourSubSection(List<GenericSection> stack)
        {
            if (stack.Count == 0) return false;
            string top = stack[stack.Count - 1].Name;
            return top == "BEVEL_DATA" || top == "EXCESS_DATA" || top == "COMPENSATION_DATA";
        }

        // 컨투어 데이터 필드 처리. 인식 시 true.
        private static bool TryContourField(GenericContour contour, ref GenericSegment seg,
                                            string contourKind, string key, string value)
        {
            // Decides whether V/Y completes a point (2D) or a Z is still needed (3D).
            bool d3 = contourKind == "3D_CONTOUR";

            switch (key)
            {
                // Stored only for Finalize's comparison with the number of points read.
                case "NO_OF_SEG":
                    contour.DeclaredSegCount = ParseInt(value);
                    return true;

                // Always starts a fresh point, so a pending point that never got its closing
                // coordinate is dropped.
                case "START_U":
                case "START_X":
                    seg = new GenericSegment();
                    seg.U = ParseDouble(value);
                    return true;

                // In 2D, START_U=10 followed by START_V=20 commits one point (10,20) and clears
                // seg. In 3D the point waits for START_Z.
                case "START_V":
                case "START_Y":
                    if (seg == null) seg = new GenericSegment();
                    seg.V = ParseDouble(value);
                    if (!d3) { contour.Segments.Add(seg); seg = null; }
                    return true;

                // Z commits the point in any contour kind.
                case "START_Z":
                    if (seg == null) seg = new GenericSegment();
                    seg.W = ParseDouble(value);
                    contour.Segments.Add(seg);
                    seg = null;
                    return true;

                // In 2D the previous point is already committed, so these values go onto a new
                // point. A following U/X continues that point, while START_U/START_X would replace
                // it.
                case "AMP_U":
                case "AMP_X":
                    if (seg == null) seg = new GenericSegment();
                    seg.AmpU = ParseDouble(value);
                    return true;

                case "AMP_V":
                case "AMP_Y":
                    if (seg == null) seg = new GenericSegment();
                    seg.AmpV = ParseDouble(value);
                    return true;

                case "AMP_Z":
                    if (seg == null) seg = new GenericSegment();
                    seg.AmpW = ParseDouble(value);
                    return true;

                case "AMP":
                    if (seg == null) seg = new GenericSegment();
                    seg.Amp = ParseDouble(value);
                    return true;

                case "RADIUS":
                    if (seg == null) seg = new GenericSegment();
                    seg.Radius = ParseDouble(value);
                    return true;

                case "SWEEP":
                    if (seg == null) seg = new GenericSegment();
                    seg.Sweep = ParseDouble(value);
                    return true;

                // Either origin coordinate alone marks the point as having an origin.
                case "ORIGIN_U":
                    if (seg == null) seg = new GenericSegment();
                    seg.OriginU = ParseDouble(value);
                    seg.HasOrigin = true;
                    return true;

                case "ORIGIN_V":
                    if (seg == null) seg = new GenericSegment();
                    seg.OriginV = ParseDouble(value);
                    seg.HasOrigin = true;
                    return true;

                // Unlike START_U, a plain U/X keeps the pending point, so attributes read before
                // it stay attached.
                case "U":
                case "X":
                    if (seg == null) seg = new GenericSegment();
                    seg.U = ParseDouble(value);
                    return true;

                case "V":
                case "Y":
                    if (seg == null) seg = new GenericSegment();
                    seg.V = ParseDouble(value);
                    if (!d3) { contour.Segments.Add(seg); seg = null; }
                    return true;

                case "Z":
                    if (seg == null) seg = new GenericSegment();
                    seg.W = ParseDouble(value);
                    contour.Segments.Add(seg);
                    seg = null;
                    return true;
            }
            // Returning false tells Parse to store the key in the current section.
            return false;
        }

        /// <summary>
        /// Searches from the innermost section outward, ignoring case, and removes the match and
        /// every section opened after it. For example [A,B,C] closed with END_OF_A leaves an empty
        /// stack. When nothing matches, only the innermost section is popped.
        /// </summary>
        private static void CloseSection(List<GenericSection> stack, string name)
        {
            if (stack.Count == 0) return;
            for (int i = stack.Count - 1; i >= 0; i--)
            {
                if (string.Equals(stack[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    stack.RemoveRange(i, stack.Count - i);
                    return;
                }
            }
            stack.RemoveAt(stack.Count - 1);
        }

        // ---------------------------------------------------------------------

        private static void Finalize(GenericFile file)
        {
            // Only top-level sections are searched, and the first non-empty value wins, trimmed
            // and uppercased.
            string genType = string.Empty;
            for (int i = 0; i < file.Sections.Count; i++)
            {
                string gt = file.Sections[i].S("TYPE_OF_GENERIC_FILE", "");
                if (!string.IsNullOrEmpty(gt)) { genType = gt.Trim().ToUpperInvariant(); break; }
            }
            // Orphan keys were uppercased when stored, so an ordinal prefix match is enough.
            if (genType.Length == 0)
            {
                foreach (var k in file.OrphanKeys)
                    if (k.StartsWith("TYPE_OF_GENERIC_FILE=", StringComparison.Ordinal))
                    { genType = k.Substring("TYPE_OF_GENERIC_FILE=".Length).Trim().ToUpperInvariant(); break; }
            }

            bool hasPlate = file.First("PART_DATA") != null;
            bool hasProfile = file.First("PROFILE_DATA") != null;

            // An explicit mounting type wins. Next comes LISTED_PROFILE, or PROFILE_DATA without
            // PART_DATA. A file with both sections and no type becomes Plate.
            if (genType == "MOUNTING_PROFILE_SHIP_COORD")
                file.Kind = GenericFileKind.MountingProfile;
            else if (genType == "LISTED_PROFILE" || (hasProfile && !hasPlate))
                file.Kind = GenericFileKind.ListedProfile;
            else if (hasPlate)
                file.Kind = GenericFileKind.Plate;
            else
                file.Kind = GenericFileKind.Unknown;

            // 변환 행렬 (PART_DATA > TRANSFORMATION_DATA)
            var partData = file.First("PART_DATA");
            if (partData != null)
            {
                // A TRANSFORMATION_DATA directly under PART_DATA is preferred over the first one
                // anywhere; without PART_DATA no transform is read.
                var td = partData.Child("TRANSFORMATION_DATA") ?? file.First("TRANSFORMATION_DATA");
                if (td != null) file.Transform = GenericTransform.FromSection(td);
            }

            // 두께: (GENERAL_DATA).RAW_THICKNESS, 없으면 (COMMON_DATA).WEB_THICKNESS
            var general = file.First("GENERAL_DATA");
            if (general != null) file.Thickness = general.D("RAW_THICKNESS", 0);
            var cd = file.First("COMMON_DATA");
            // WEB_THICKNESS is used only when RAW_THICKNESS is missing or not positive.
            if (file.Thickness <= 0 && cd != null) file.Thickness = cd.D("WEB_THICKNESS", 0);

            // 부재명 폴백 체인
            //   PART_DATA 제품명 ‖ PROFILE_DATA 부재명 ‖ 파일 이름
            if (partData != null)
                file.PartName = FirstNonEmpty(
                    partData.S("PARTNAME_LONG", ""),
                    partData.S("PARTNAME_LONG_SB", ""),
                    partData.S("NAME", ""));
            // Profile names are tried only when every plate name was empty or whitespace.
            if (string.IsNullOrEmpty(file.PartName))
            {
                var pd = file.First("PROFILE_DATA");
                if (pd != null)
                    file.PartName = FirstNonEmpty(
                        pd.S("PARTNAME_LONG", ""),
                        pd.S("NAME", ""),
                        pd.S("PARTNAME_SHORT", ""));
            }

            // Last fallback: the file name without its extension.
            if (string.IsNullOrEmpty(file.PartName)) file.PartName = file.Name;

            // 컨투어 진단
            foreach (var entry in file.AllContours())
            {
                var c = entry.Value;
                // Contours with no declared count, or with no points, are not checked.
                if (c.DeclaredSegCount <= 0 || c.Segments.Count == 0) continue;
                // 관례: 선언 N = 연결 구간 N, 점은 N+1. 둘 다 허용하고 어긋나면 경고.
                int seg = c.Segments.Count - 1;
                bool ok = (c.DeclaredSegCount == seg) || (c.DeclaredSegCount == c.Segments.Count);
                if (!ok)
                    file.Warnings.Add(string.Format("{0} 컨투어 NO_OF_SEG={1} 이나 실제 점 {2}개", entry.Key.Name, c.DeclaredSegCount, c.Segments.Count));
            }
        }

        /// <summary>
        /// Whitespace-only values are skipped, and the value returned is trimmed.
        /// </summary>
        private static string FirstNonEmpty(params string[] values)
        {
            for (int i = 0; i < values.Length; i++)
                if (!string.IsNullOrEmpty(values[i]) && values[i].Trim().Length > 0)
                    return values[i].Trim();
            return string.Empty;
        }

        private static bool IsContourStart(string kw)
        {
            return kw == "START_OF_CONTOUR" || kw == "START_OF_FCONTOUR" || kw == "START_OF_MCONTOUR"
                || kw == "START_OF_NCONTOUR" || kw == "START_OF_3D_CONTOUR"
                || kw == "START_OF_CONTOUR1" || kw == "START_OF_CONTOUR2";
        }

        private static bool IsContourEnd(string kw)
        {
            return kw == "END_OF_CONTOUR" || kw == "END_OF_FCONTOUR" || kw == "END_OF_MCONTOUR"
                || kw == "END_OF_NCONTOUR" || kw == "END_OF_3D_CONTOUR"
                || kw == "END_OF_CONTOUR1" || kw == "END_OF_CONTOUR2";
        }

        /// <summary>
        /// CONTOUR1 and CONTOUR2 are both reported as plain CONTOUR.
        /// </summary>
        private static string ContourKindOf(string kw)
        {
            if (kw == "START_OF_FCONTOUR") return "FCONTOUR";
            if (kw == "START_OF_MCONTOUR") return "MCONTOUR";
            if (kw == "START_OF_NCONTOUR") return "NCONTOUR";
            if (kw == "START_OF_3D_CONTOUR") return "3D_CONTOUR";
            return "CONTOUR";
        }

        private static string TrimRightOnly(string s)
        {
            // Only trailing whitespace is removed, so any leading blanks in a value are kept.
            return s != null ? s.TrimEnd() : string.Empty;
        }

        private static double ParseDouble(string s)
        {
            double v;
            // Invariant culture means '.' is always the decimal mark. Unparsable text gives 0, so
            // it looks the same as a real zero or a missing value.
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        private static int ParseInt(string s)
        {
            int v;
            // Values such as "12.0" fail int.TryParse and are parsed as doubles, then truncated
            // toward zero, so "12.9" gives 12 and text that is not a number gives 0.
            if (int.TryParse(s, out v)) return v;
            return (int)ParseDouble(s);
        }

        // ---------------------------------------------------------------------

        /// <summary>모형 파일(MODEL_PATH)과 같은 폴더·근처 폴더에서 GEN/MNT 후보를 모은다.</summary>
        public static List<string> FindCandidates(string modelPath, bool includeSiblingFolders, int maxCount = 5000)
        {
            var result = new List<string>();
            // Deduplicates paths case-insensitively across all searched folders.
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(modelPath)) return result;

            string dir;
            try { dir = System.IO.Path.GetDirectoryName(modelPath); }
            catch (Exception) { return result; }
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return result;

            var folders = new List<string>();
            // The search order is: the model's own folder, then its subfolders whose names contain
            // GEN or NEST, then, if requested, matching subfolders of the parent folder.
            folders.Add(dir);
            AddGenLikeSubdirs(dir, folders);
            if (includeSiblingFolders)
            {
                try
                {
                    string parent = System.IO.Path.GetDirectoryName(dir);
                    if (!string.IsNullOrEmpty(parent) && Directory.Exists(parent))
                        AddGenLikeSubdirs(parent, folders);
                }
                catch (Exception)
                {
                }
            }

            foreach (var fd in folders)
            foreach (var ext in Extensions)
            {
                string[] files;
                try { files = Directory.GetFiles(fd, "*" + ext, SearchOption.TopDirectoryOnly); }
                catch (Exception) { continue; }
                for (int i = 0; i < files.Length; i++)
                {
                    // The limit is checked before each add, so at most maxCount paths are
                    // returned.
                    if (result.Count >= maxCount) return result;
                    if (seen.Add(files[i])) result.Add(files[i]);
                }
            }
            result.Sort(StringComparer.OrdinalIgnoreCase);
            return result;
        }

        private static void AddGenLikeSubdirs(string root, List<string> into)
        {
            string[] subs;
            try { subs = Directory.GetDirectories(root); }
            catch (Exception) { return; }

            for (int i = 0; i < subs.Length; i++)
            {
                // GetFileName on a directory path gives its last folder name, which is what the
                // GEN/NEST test looks at.
                string name = System.IO.Path.GetFileName(subs[i]);
                if (string.IsNullOrEmpty(name)) continue;
                if (name.IndexOf("GEN", StringComparison.OrdinalIgnoreCase) < 0 &&
                    name.IndexOf("NEST", StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                // Folders already listed are not added twice, for example when the model folder
                // itself matches under the parent.
                if (!into.Contains(subs[i])) into.Add(subs[i]);
            }
        }

        // ---------------------------------------------------------------------

        /// <summary>지정 폴더의 GEN/MNT 파일 전수 수집.</summary>
        public static List<string> FindInFolder(string folder, bool recursive, int maxCount = 5000)
        {
            var result = new List<string>();
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return result;

            // With recursive set, every subfolder depth is searched. Unlike FindCandidates,
            // duplicate paths are not filtered.
            var opt = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (var ext in Extensions)
            {
                string[] files;
                try { files = Directory.GetFiles(folder, "*" + ext, opt); }
                catch (Exception) { continue; }
                for (int i = 0; i < files.Length; i++)
                {
                    // break only ends the current extension, but the next extension stops at once
                    // because the count is already at maxCount.
                    if (result.Count >= maxCount) break;
                    result.Add(files[i]);
                }
            }
            result.Sort(StringComparer.OrdinalIgnoreCase);
            return result;
        }
    }
}
