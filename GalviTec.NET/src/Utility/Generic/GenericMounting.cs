/*
 * Reads profile mounting axes from mounting files, indexes them by name, and bends a profile's
 * local coordinates along a curved hull trace. GenericMountingIndex.Add runs once per mounting
 * file, Find then picks the mounting for a profile file, and GenericCurvedAxis.TryFit matches that
 * file's 3D trace to the mounting's End1 and End2. Only a successful fit fills the stations and
 * web direction that Map uses to turn (u along the axis, v up the web) into hull coordinates.
 */
using System;
using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>취부 파일(MOUNTING_PROFILE_SHIP_COORD)의 PROFILE_DATA 1개: 선체 좌표의 형강 취부축.</summary>
    internal sealed class GenericMounting
    {
        public string Name = string.Empty;
        public GenPoint3 End1;
        public GenPoint3 End2;
        public GenPoint3 WebDir;

        /// <summary>End1–End2 거리.</summary>
        public double AxisLength
        {
            get
            {
                // Straight distance between the ends: End1 (0,0,0) and End2 (3,4,0) give 5. TryFit
                // scales its end tolerance by it.
                double dx = End2.X - End1.X, dy = End2.Y - End1.Y, dz = End2.Z - End1.Z;
                return Math.Sqrt(dx * dx + dy * dy + dz * dz);
            }
        }

        public static GenericMounting FromSection(GenericSection s)
        {
            // A null section gives null; otherwise each key is read with 0.0 (or an empty name) as
            // the default passed to S and D.
            if (s == null) return null;
            return new GenericMounting
            {
                Name = s.S("NAME", "").Trim(),
                End1 = new GenPoint3(s.D("END1_X", 0.0), s.D("END1_Y", 0.0), s.D("END1_Z", 0.0)),
                End2 = new GenPoint3(s.D("END2_X", 0.0), s.D("END2_Y", 0.0), s.D("END2_Z", 0.0)),
                WebDir = new GenPoint3(s.D("WEB_DIR_X", 0.0), s.D("WEB_DIR_Y", 0.0), s.D("WEB_DIR_Z", 0.0)),
            };
        }
    }

    /// <summary>취부 색인: 부재명(대소문자 무시) → 취부.</summary>
    internal sealed class GenericMountingIndex
    {
        private readonly Dictionary<string, GenericMounting> _byName =
            new Dictionary<string, GenericMounting>(StringComparer.OrdinalIgnoreCase);

        public int Count { get { return _byName.Count; } }

        /// <summary>취부 파일의 PROFILE_DATA 를 모두 색인한다. 이름 없는 항목은 건너뛰고, 같은 이름은 나중 것이 이긴다.</summary>
        public void Add(GenericFile file)
        {
            if (file == null) throw new ArgumentNullException("file");
            foreach (GenericSection s in file.Find("PROFILE_DATA"))
            {
                GenericMounting m = GenericMounting.FromSection(s);
                // The name was trimmed in FromSection, so a blank or all-space name is skipped.
                if (m.Name.Length == 0) continue;
                // The indexer overwrites, and with the case-insensitive comparer "L1" and "l1"
                // share one entry.
                _byName[m.Name] = m;
            }
        }

        /// <summary>형강 파일의 PROFILE_DATA 이름(없으면 부재명)으로 취부를 찾는다.</summary>
        public GenericMounting Find(GenericFile file)
        {
            if (file == null || _byName.Count == 0) return null;
            GenericMounting m;
            // Lookup order is the PROFILE_DATA NAME, then PARTNAME_LONG, then the file's PartName;
            // the first hit wins, and each is trimmed to match the trimmed keys.
            GenericSection pd = file.First("PROFILE_DATA");
            if (pd != null)
            {
                string name = pd.S("NAME", "").Trim();
                if (name.Length > 0 && _byName.TryGetValue(name, out m)) return m;
                name = pd.S("PARTNAME_LONG", "").Trim();
                if (name.Length > 0 && _byName.TryGetValue(name, out m)) return m;
            }
            if (!string.IsNullOrEmpty(file.PartName) && _byName.TryGetValue(file.PartName.Trim(), out m)) return m;
            return null;
        }
    }

    /// <summary>
    /// 곡선 취부축: 형강 파일의 3D_CONTOUR(선체 좌표 궤적)를 취부 끝점에 맞춘 경로.
    /// 형강 로컬 (u = 축 방향 길이, v = 웹 높이) 좌표를 경로 위로 옮긴다(<see cref="Map"/>).
    /// </summary>
    internal sealed class GenericCurvedAxis
    {
        /// <summary>End1 쪽에서 시작하는 경로 점.</summary>
        public readonly List<GenPoint3> Points = new List<GenPoint3>();
        /// <summary>경로 점의 누적 길이 (Points 와 병렬).</summary>
        private readonly List<double> _station = new List<double>();
        private GenPoint3 _webDir;

        /// <summary>경로가 현(첫 점–끝 점)에서 벗어나는 최대 거리.</summary>
        public double ChordDeviation;

        public double Length { get { return _station.Count == 0 ? 0.0 : _station[_station.Count - 1]; } }

        public static bool TryFit(GenericFile file, GenericMounting mounting, double tolerance, out GenericCurvedAxis axis, out string reason)
        {
            bool defect;
            return TryFit(file, mounting, tolerance, out axis, out reason, out defect);
        }

        /// <summary>
        /// 궤적이 없거나 직선이면 false (defect = false). 궤적 끝점이 취부 끝점과 어긋나거나 웹 방향이
        /// 궤적과 평행하면 false (defect = true: 이 파일의 결함).
        /// </summary>
        public static bool TryFit(GenericFile file, GenericMounting mounting, double tolerance, out GenericCurvedAxis axis, out string reason, out bool defect)
        {
            axis = null;
            reason = null;
            defect = false;
            if (file == null || mounting == null) { reason = "취부 없음"; return false; }
            if (tolerance <= 0.0) tolerance = 1.0;

            GenericContour trace = null;
            // Only the first 3D_CONTOUR with at least two segments is used; any later one is
            // ignored.
            foreach (var pair in file.AllContours())
            {
                if (pair.Value.ContourKind == "3D_CONTOUR" && pair.Value.Segments.Count >= 2) { trace = pair.Value; break; }
            }
            if (trace == null) { reason = "3D 궤적 없음"; return false; }

            var pts = new List<GenPoint3>();
            foreach (GenericSegment s in trace.Segments)
            {
                var p = new GenPoint3(s.U, s.V, s.W);
                // Repeated consecutive points are dropped so no step has zero length; a trace of
                // one repeated point ends with fewer than two points.
                if (pts.Count > 0 && Dist(pts[pts.Count - 1], p) < 1e-9) continue;
                pts.Add(p);
            }
            if (pts.Count < 2) { reason = "3D 궤적 점 부족"; return false; }

            // End1 쪽에서 시작하도록 방향을 맞춘다.
            if (Dist(pts[0], mounting.End1) + Dist(pts[pts.Count - 1], mounting.End2) >
                Dist(pts[0], mounting.End2) + Dist(pts[pts.Count - 1], mounting.End1))
                pts.Reverse();

            // 끝점 허용: 공차의 10배와 취부축 길이의 1% 중 큰 값.
            double endTol = Math.Max(tolerance * 10.0, mounting.AxisLength * 0.01);
            // Example: tolerance 1 and a 5000 long axis give endTol = max(10, 50) = 50. e1 and e2
            // are measured after any reversal, so each end is checked against its own mounting
            // end.
            double e1 = Dist(pts[0], mounting.End1), e2 = Dist(pts[pts.Count - 1], mounting.End2);
            if (e1 > endTol || e2 > endTol)
            {
                // Reported as a defect of this file, unlike a missing or straight trace.
                defect = true;
                reason = string.Format("곡선 궤적 끝점이 취부와 어긋남 ({0:F1}mm / {1:F1}mm)", e1, e2);
                return false;
            }

            var fit = new GenericCurvedAxis();
            fit.Points.AddRange(pts);
            // Cumulative length along the path: points (0,0,0), (3,4,0), (3,4,12) give stations 0,
            // 5, 17.
            double acc = 0.0;
            fit._station.Add(0.0);
            for (int i = 1; i < pts.Count; i++) { acc += Dist(pts[i - 1], pts[i]); fit._station.Add(acc); }

            GenPoint3 a = pts[0], b = pts[pts.Count - 1];
            GenPoint3 chord = Sub(b, a);
            double cl = Len(chord);
            double dev = 0.0;
            for (int i = 0; i < pts.Count; i++)
            {
                GenPoint3 d = Sub(pts[i], a);
                // Perpendicular distance to the chord line as |d × chord| / |chord|; when start
                // and end coincide, the distance from the start point is used instead.
                double off = cl < 1e-9 ? Len(d) : Len(Cross(d, chord)) / cl;
                if (off > dev) dev = off;
            }
            fit.ChordDeviation = dev;
            // A trace within tolerance of its chord counts as straight and is no defect; axis
            // stays null.
            if (dev <= tolerance) { reason = "직선 궤적"; return false; }

            fit._webDir = mounting.WebDir;
            if (Len(fit._webDir) < 1e-9) { defect = true; reason = "웹 방향 없음"; return false; }
            for (int i = 0; i + 1 < pts.Count; i++)
            {
                GenPoint3 t = Sub(pts[i + 1], pts[i]);
                double tl = Len(t);
                if (tl < 1e-9) continue;
                // The ratio is the sine of the angle between web and step; below 1e-6 the web
                // gives no side direction for that step.
                if (Len(Cross(fit._webDir, t)) / (Len(fit._webDir) * tl) < 1e-6)
                { defect = true; reason = "웹 방향이 궤적과 평행"; return false; }
            }

            axis = fit;
            return true;
        }

        /// <summary>로컬 (u = 축 길이, v = 웹 높이) → 선체 좌표. 경로 밖의 u 는 끝 구간을 연장한다.</summary>
        public GenPoint3 Map(GenPoint2 p)
        {
            int n = Points.Count;
            // With no points, u and v pass straight through at z 0.
            if (n == 0) return new GenPoint3(p.U, p.V, 0.0);
            if (n == 1) return Add(Points[0], Scale(Normalize(_webDir), p.V));
            int k = 0;
            while (k < n - 2 && _station[k + 1] < p.U) k++;
            GenPoint3 a = Points[k], b = Points[k + 1];
            double seg = _station[k + 1] - _station[k];
            GenPoint3 t = Normalize(Sub(b, a));
            GenPoint3 onAxis = Add(a, Scale(t, p.U - _station[k]));
            if (seg < 1e-12) onAxis = a;
            // Removes the web's component along the step so the offset is perpendicular to the
            // axis; TryFit's parallel check keeps this non-zero for a fitted path.
            GenPoint3 web = Sub(_webDir, Scale(t, Dot(_webDir, t)));
            return Add(onAxis, Scale(Normalize(web), p.V));
        }

        private static GenPoint3 Sub(GenPoint3 a, GenPoint3 b) { return new GenPoint3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        private static GenPoint3 Add(GenPoint3 a, GenPoint3 b) { return new GenPoint3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        private static GenPoint3 Scale(GenPoint3 a, double s) { return new GenPoint3(a.X * s, a.Y * s, a.Z * s); }
        private static double Dot(GenPoint3 a, GenPoint3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        private static GenPoint3 Cross(GenPoint3 a, GenPoint3 b) { return new GenPoint3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
        private static double Len(GenPoint3 a) { return Math.Sqrt(Dot(a, a)); }
        private static double Dist(GenPoint3 a, GenPoint3 b) { return Len(Sub(a, b)); }
        private static GenPoint3 Normalize(GenPoint3 a) { double l = Len(a); return l < 1e-12 ? new GenPoint3(0, 0, 0) : Scale(a, 1.0 / l); }
    }
}
