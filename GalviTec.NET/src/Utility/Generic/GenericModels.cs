using System;
using System.Collections.Generic;
using System.Globalization;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    // ════════════════════════════════════════════════════════════════════
    // 인메모리 모델 (.generic 파일 파서의 출력)
    // XmlT/XmlReader/XPath에 의존하지 않는다.
    // ════════════════════════════════════════════════════════════════════

    // 3차원 좌표 (로컬 좌표 또는 변환 후 XYZ 모두에 사용)
    internal struct GenPoint3
    {
        public double X, Y, Z;
        public GenPoint3(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    internal struct GenPoint2
    {
        public double U, V;
        public GenPoint2(double u, double v) { U = u; V = v; }
    }

    // CONTOUR 세그먼트 하나: 끝점 + 선택적 호(진폭).
    internal sealed class GenericSegment
    {
        // 로컬 끝점 좌표
        public double U, V, W;
        // 진폭 벡터: 이전 점과 끝점을 잇는 현의 중점에서 호 위 중간점까지의 오프셋
        public double AmpU, AmpV, AmpW;


        public double Amp;    // 진폭 크기(허용 오차보다 크면 호)
        public double Radius; // 호 반지름
        public double Sweep;  // 호 스윕 각
        /// <summary>
        /// Only the magnitude decides whether a segment is an arc. The arc's shape comes from AmpU
        /// and AmpV.
        /// </summary>
        public bool IsArc(double tolerance) => Math.Abs(Amp) > tolerance;

        public double OriginU, OriginV;  // 호 원점(HasOrigin일 때만 유효)
        public bool HasOrigin;

        public GenPoint2 Point => new GenPoint2(U, V);
    }

    // CONTOUR 하나
    internal sealed class GenericContour
    {
        public string OwnerSection = string.Empty; // 상위 SECTION 이름
        // contour 종류
        public string ContourKind = "CONTOUR";
        public int DeclaredSegCount;                      // 파일에 선언된 세그먼트 수
        public readonly List<GenericSegment> Segments = new List<GenericSegment>();

        // GENERIC_BEVEL 섹션은 contour 일부에만 적용될 수 있다:
        // 해당 BEVEL의 시작 세그먼트부터 다음 BEVEL의 시작 세그먼트 전까지 유효하다.
        public readonly List<GenericSection> Bevels = new List<GenericSection>(); // 첨부된 GENERIC_BEVEL 섹션(문서순)
        public readonly List<int> BevelStartSegments = new List<int>();           // 위와 병렬: 각 BEVEL이 시작되는 세그먼트 인덱스

        // GENERIC_EXCESS 섹션도 같은 방식으로 contour 일부에만 적용된다.
        public readonly List<GenericSection> Excesses = new List<GenericSection>();
        public readonly List<int> ExcessStartSegments = new List<int>();

        /// <summary>
        /// BevelStartSegments is read as ascending: the last bevel starting at or before
        /// segmentIndex wins, and before the first start the result is null. For example, with
        /// starts [0, 5], segment 4 gets the first bevel and segment 5 the second.
        /// </summary>
        public GenericSection BevelOfSegment(int segmentIndex)
        {
            GenericSection r = null;
            for (int i = 0; i < Bevels.Count && i < BevelStartSegments.Count; i++)
            {
                if (BevelStartSegments[i] > segmentIndex) break;
                r = Bevels[i];
            }
            return r;
        }

        /// <summary>
        /// Follows the same rule as BevelOfSegment. The result is 0 when no excess applies, and a
        /// missing or unparsable EXCESS_VALUE also reads as 0.
        /// </summary>
        public double ExcessOfSegment(int segmentIndex)
        {
            double r = 0.0;
            for (int i = 0; i < Excesses.Count && i < ExcessStartSegments.Count; i++)
            {
                if (ExcessStartSegments[i] > segmentIndex) break;
                r = Excesses[i].D("EXCESS_VALUE");
            }
            return r;
        }

        // contour의 첫 점이 마지막 점과 허용 오차 이내에 있는지 확인(닫힌 윤곽)
        public bool IsClosed(double tolerance)
        {
            // Fewer than three segments are never closed. Only U and V are compared; W is ignored.
            if (Segments.Count < 3) return false;
            var a = Segments[0];
            var b = Segments[Segments.Count - 1];
            return Math.Abs(a.U - b.U) <= tolerance && Math.Abs(a.V - b.V) <= tolerance;
        }

        public List<GenPoint2> Tessellate(double tolerance) => Tessellate(tolerance, null);

        // 세그먼트 → 폴리라인(로컬 U,V). 호는 이전 점, 중간점(현의 중점 + 진폭), 끝점을 지나는 원호로 분할한다.
        // segmentIndexOfPoint: 각 점이 속한 세그먼트 인덱스(선택)
        public List<GenPoint2> Tessellate(double tolerance, List<int> segmentIndexOfPoint)
        {
            var pts = new List<GenPoint2>();
            if (Segments.Count == 0) return pts;
            // A non-positive tolerance becomes 1.0, which also changes which segments count as
            // arcs.
            if (tolerance <= 0.0) tolerance = 1.0;

            // The first segment only supplies the start point, so its amplitude is never used.
            pts.Add(Segments[0].Point);
            // The list stays parallel to the result with one entry per point. Entries are appended
            // after whatever the list already holds.
            segmentIndexOfPoint?.Add(0);
            for (int i = 1; i < Segments.Count; i++)
            {
                int first = pts.Count;
                var seg = Segments[i];
                GenPoint2 p0 = Segments[i - 1].Point;
                GenPoint2 p1 = seg.Point;
                if (!seg.IsArc(tolerance))
                {
                    pts.Add(p1);
                }
                else
                {
                    var pm = new GenPoint2((p0.U + p1.U) * 0.5 + seg.AmpU, (p0.V + p1.V) * 0.5 + seg.AmpV);
                    AppendArc(pts, p0, pm, p1, tolerance);
                }
                if (segmentIndexOfPoint != null)
                {
                    for (int k = first; k < pts.Count; k++) segmentIndexOfPoint.Add(i);
                }
            }
            return pts;
        }

        // p0 → pm → p1을 지나는 원호를 점들로 추가(p0 제외, p1 포함)
        private static void AppendArc(List<GenPoint2> pts, GenPoint2 p0, GenPoint2 pm, GenPoint2 p1, double tolerance)
        {
            // Collinear or coincident points have no circle, so the segment falls back to a
            // straight line to p1.
            if (!Circumcenter(p0, pm, p1, out double cx, out double cy, out double r) || r <= 0.0)
            {
                pts.Add(p1);
                return;
            }

            double a0 = Math.Atan2(p0.V - cy, p0.U - cx); // 시작 각도
            double last = Math.Atan2(pm.V - cy, pm.U - cx); // 중간 각도
            double swp = NormalizeTwoPi(Math.Atan2(p1.V - cy, p1.U - cx) - a0); // CCW 스위프 (p0 → p1)
            // The arc runs counter-clockwise only if the middle point lies within the CCW sweep
            // from p0 to p1. Otherwise it takes the complementary clockwise way.
            bool ccw = NormalizeTwoPi(last - a0) <= swp; // 중간점이 CCW 스위프 안에 있으면 반시계 방향
            double span = ccw ? swp : (2.0 * Math.PI - swp); // 실제 호의 각도
            if (span <= 1e-12)
            {
                pts.Add(p1);
                return;
            }

            // 현 높이가 tolerance 이하가 되도록 분할 수 결정
            int n = 1;
            // A step dt on radius r leaves a chord height of r(1 − cos(dt/2)). Setting that height
            // to tolerance gives dt = 2·acos(1 − tolerance/r). For example, r 100 with tolerance 1
            // gives dt ≈ 0.283 rad, so a half circle takes 12 steps.
            double cosT = 1.0 - tolerance / r;
            // If tolerance is at least 2r, cosT is -1 or less and a single step straight to p1 is
            // used.
            if (cosT > -1.0 && cosT < 1.0)
            {
                double dt = 2.0 * Math.Acos(cosT);
                if (dt > 1e-9) n = (int)Math.Ceiling(span / dt);
            }
            if (n < 1) n = 1;
            // Each arc gets at most 512 steps, whatever the tolerance.
            if (n > 512) n = 512;

            double step = (ccw ? span : -span) / n;
            for (int k = 1; k <= n; k++)
            {
                // Because p1 is added itself, consecutive segments share an exact endpoint.
                if (k == n)
                {
                    // 마지막 점은 정확히 p1
                    pts.Add(p1);
                    break;
                }
                double a = a0 + step * k;
                pts.Add(new GenPoint2(cx + r * Math.Cos(a), cy + r * Math.Sin(a)));
            }
        }

        private static bool Circumcenter(GenPoint2 a, GenPoint2 b, GenPoint2 c, out double cx, out double cy, out double r)
        {
            cx = cy = r = 0.0;
            double d = 2.0 * (a.U * (b.V - c.V) + b.U * (c.V - a.V) + c.U * (a.V - b.V));
            // A zero denominator means the three points are collinear.
            if (Math.Abs(d) < 1e-12) return false;
            double aa = a.U * a.U + a.V * a.V;
            double bb = b.U * b.U + b.V * b.V;
            double cc = c.U * c.U + c.V * c.V;
            cx = (aa * (b.V - c.V) + bb * (c.V - a.V) + cc * (a.V - b.V)) / d;
            cy = (aa * (c.U - b.U) + bb * (a.U - c.U) + cc * (b.U - a.U)) / d;
            r = Math.Sqrt((a.U - cx) * (a.U - cx) + (a.V - cy) * (a.V - cy));
            return true;
        }

        private static double NormalizeTwoPi(double v)
        {
            // C# % keeps the sign of the dividend, so negative values are shifted up and the
            // result lies in [0, 2π).
            double m = v % (2.0 * Math.PI);
            if (m < 0.0) m += 2.0 * Math.PI;
            return m;
        }
    }

    // ════════════════════════════════════════════════════════════════════
    // 인메모리 모델 (1개 섹션)
    // - 항목 값은 문자열로 저장하고 S/D/I로 형 변환해 읽는다.
    // ════════════════════════════════════════════════════════════════════

    // GENERIC_SECTION 1개
    internal sealed class GenericSection
    {
        public string Name = string.Empty;
        /// <summary>
        /// Keys are matched case-insensitively. Keys keeps the spelling of the first occurrence.
        /// </summary>
        public readonly Dictionary<string, string> Items =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Keys = new List<string>(); // 입력 순서대로의 키 목록

        public readonly List<GenericSection> Children = new List<GenericSection>(); // 중첩된 섹션
        public readonly List<GenericContour> Contours = new List<GenericContour>(); // 이 섹션의 CONTOUR

        // 값 설정(새 키는 순서 목록에 추가)
        internal void Put(string key, string value)
        {
            // Null or empty keys are dropped. A repeated key overwrites the value but keeps its
            // original position in Keys.
            if (string.IsNullOrEmpty(key)) return;
            if (!Items.ContainsKey(key)) Keys.Add(key);
            Items[key] = value;
        }

        // 문자열 값(없으면 defaultValue)
        public string S(string key, string defaultValue = "")
        {
            string v;
            return Items.TryGetValue(key, out v) ? v : defaultValue;
        }

        // double 값(없거나 해석 실패 시 defaultValue)
        public double D(string key, double defaultValue = 0.0)
        {
            string v;
            if (!Items.TryGetValue(key, out v)) return defaultValue;
            double r;
            // The invariant culture makes "1.5" parse the same under any system locale.
            return double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }

        // int 값(정수가 아니면 double로 해석 후 절삭, 실패 시 defaultValue)
        public int I(string key, int defaultValue = 0)
        {
            string v;
            if (!Items.TryGetValue(key, out v)) return defaultValue;
            int r;
            // This first attempt uses the current culture. The fallback truncates toward zero, so
            // "2.9" gives 2 and "-2.9" gives -2.
            if (int.TryParse(v, out r)) return r;
            double d;
            return double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : defaultValue;
        }

        // 이름으로 자식 섹션 찾기(대소문자 무시)
        public GenericSection Child(string name)
        {
            // When names repeat, the first matching child wins.
            for (int i = 0; i < Children.Count; i++)
                if (string.Equals(Children[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return Children[i];
            return null;
        }
    }

    // 좌표 변환 1개(TRANSFORMATION)
    // 로컬 좌표 → 전역 XYZ
    internal sealed class GenericTransform
    {
        public string Type = string.Empty;          // GENERIC_TRANSFORMATION_TYPE: "REDUCED" 또는 "EULER"
        public double T1, T2, T3;                   // EULER: 이동량, REDUCED: T1 = 평면 축(1~3), T2 = 평면 위치
        public double T4, T5, T6;                   // EULER 회전각(도)

        public bool IsValid => string.Equals(Type, "EULER", StringComparison.OrdinalIgnoreCase)
                             || string.Equals(Type, "REDUCED", StringComparison.OrdinalIgnoreCase);

        public static GenericTransform FromSection(GenericSection s)
        {
            var t = new GenericTransform();
            // A null section yields an empty Type, so IsValid is false and ToXyz returns its input
            // unchanged.
            if (s == null) return t;
            // The value is trimmed so surrounding blanks do not turn a known type into an unknown
            // one.
            t.Type = s.S("TRANSFORMATION_TYPE").Trim();
            t.T1 = s.D("TRANSFORMATION_1");
            t.T2 = s.D("TRANSFORMATION_2");
            t.T3 = s.D("TRANSFORMATION_3");
            t.T4 = s.D("TRANSFORMATION_4");
            t.T5 = s.D("TRANSFORMATION_5");
            t.T6 = s.D("TRANSFORMATION_6");
            return t;
        }

        // 로컬 (u,v,w) → 전역 XYZ (알 수 없는 형식이면 그대로)
        public GenPoint3 ToXyz(double u, double v, double w = 0.0)
        {
            // REDUCED: 좌표축 평면 + 위치
            if (string.Equals(Type, "REDUCED", StringComparison.OrdinalIgnoreCase))
            {
                // The plane number is rounded, so 2.0 and 1.6 both select plane 2. w becomes an
                // offset from the plane position T2.
                int plane = (int)Math.Round(T1);
                if (plane == 1) return new GenPoint3(T2 + w, u, v);     // Plane x = D, local (u,v)=(y,z)
                if (plane == 2) return new GenPoint3(u, T2 + w, v);     // Plane y = D, local (u,v)=(x,z)
                if (plane == 3) return new GenPoint3(u, v, T2 + w);     // Plane z = D, local (u,v)=(x,y)
                // Any other plane number leaves the coordinates unchanged.
                return new GenPoint3(u, v, w);
            }
            // EULER: 이동 + 오일러 회전
            if (string.Equals(Type, "EULER", StringComparison.OrdinalIgnoreCase))
            {
                double a = T4 * (Math.PI / 180.0); // 라디안 변환
                double b = T5 * (Math.PI / 180.0);
                double c = T6 * (Math.PI / 180.0);
                double ca = Math.Cos(a), sa = Math.Sin(a);
                double cb = Math.Cos(b), sb = Math.Sin(b);
                double cc = Math.Cos(c), sc = Math.Sin(c);
                // rx = ca*cc − sa*cb*sc, ry = −ca*sc − sa*cb*cc, rz = sa*sb
                double rx = ca * cc - sa * cb * sc;
                double ry = -ca * sc - sa * cb * cc;
                double rz = sa * sb;
                // ux = sa*cc + ca*cb*sc, uy = −sa*sc + ca*cb*cc, uz = −ca*sb
                double ux = sa * cc + ca * cb * sc;
                double uy = -sa * sc + ca * cb * cc;
                double uz = -ca * sb;
                // tx = sb*sc, ty = sb*cc, tz = cb
                double tx = sb * sc;
                double ty = sb * cc;
                double tz = cb;
                return new GenPoint3(T1 + rx * u + ux * v + tx * w,
                                     T2 + ry * u + uy * v + ty * w,
                                     T3 + rz * u + uz * v + tz * w);
            }
            return new GenPoint3(u, v, w);
        }

        public GenPoint3 ToXyz(GenPoint2 p, double w = 0.0) => ToXyz(p.U, p.V, w);
    }

    // 하나의 .generic 파일
    internal sealed class GenericFile
    {
        public string Path = string.Empty;
        public string Name = string.Empty;
        public GenericFileKind Kind;
        public double Thickness;

        public readonly List<GenericSection> Sections = new List<GenericSection>();
        public GenericTransform Transform = new GenericTransform();                 // TRANSFORMATION

        // 섹션에 속하지 않은 키
        public readonly List<string> OrphanKeys = new List<string>();
        public readonly List<string> Warnings = new List<string>(); // 파싱 경고(CONTOUR 개수 불일치 등)
        public string PartName = string.Empty;                      // 파트 이름

        // 이름이 같은 최상위 섹션들(대소문자 무시)
        public System.Collections.Generic.IEnumerable<GenericSection> Find(string name)
        {
            for (int i = 0; i < Sections.Count; i++)
                if (string.Equals(Sections[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    yield return Sections[i];
        }

        public GenericSection First(string name)
        {
            // Find is lazy, so this stops at the first match. It returns null when there is none.
            foreach (var s in Find(name)) return s;
            return null;
        }

        // 모든 섹션(중첩 포함)의 (섹션, contour) 쌍, 문서순
        public IEnumerable<KeyValuePair<GenericSection, GenericContour>> AllContours()
        {
            for (int i = 0; i < Sections.Count; i++)
                foreach (var pair in WalkContours(Sections[i]))
                    yield return pair;
        }

        private static IEnumerable<KeyValuePair<GenericSection, GenericContour>> WalkContours(GenericSection s)
        {
            // A section's own contours come before those of its children, depth first, which keeps
            // document order.
            for (int i = 0; i < s.Contours.Count; i++)
                yield return new KeyValuePair<GenericSection, GenericContour>(s, s.Contours[i]);
            for (int i = 0; i < s.Children.Count; i++)
                foreach (var pair in WalkContours(s.Children[i]))
                    yield return pair;
        }
    }

    // 읽어 들인 .generic 파일 모음
    internal sealed class GenericDocument
    {
        public readonly List<GenericFile> Files = new List<GenericFile>();

        public int CountOf(GenericFileKind kind)
        {
            int n = 0;
            for (int i = 0; i < Files.Count; i++) if (Files[i].Kind == kind) n++;
            return n;
        }

        public void Clear() => Files.Clear();
    }
}
