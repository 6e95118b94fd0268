/*
 * Turns 2D point loops into clean rings and triangles. ToRing drops duplicate and collinear points
 * and sets the winding. Triangulate forces the outer ring counterclockwise and each hole
 * clockwise, splices the holes into the outer ring one at a time through Bridge, then ear-clips
 * the single resulting polygon. All steps share one Eps tolerance and the Cross, InTriangle and
 * SignedArea helpers, so changing Eps shifts every decision at once. The returned indices point
 * into the merged polygon, where each bridge end point appears twice.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// 2D 링 정규화와 다각형 삼각분할(귀 자르기, 홀은 외곽에 다리로 잇는다).
    /// 삼각형은 반시계(CCW) 방향으로 나온다.
    /// </summary>
    internal static class GenericTessellator
    {
        /// <summary>
        /// Absolute tolerance for point equality, zero area and turn tests. Only ToRing's
        /// collinearity test scales it by segment length.
        /// </summary>
        private const double Eps = 1e-9;

        /// <summary>
        /// 폴리라인을 닫힌 단순 링으로 정규화한다: 닫는 중복점·연속 중복점·일직선 점을 빼고,
        /// ccw 이면 반시계, 아니면 시계 방향으로 맞춘다. 점이 3개 미만이거나 넓이가 0 이면 null.
        /// </summary>
        public static List<GenPoint2> ToRing(List<GenPoint2> pts, bool ccw)
        {
            if (pts == null || pts.Count < 3) return null;
            var ring = new List<GenPoint2>();
            // Consecutive duplicates are skipped while copying, and copies of the first point at
            // the end are trimmed, so the ring closes implicitly.
            foreach (GenPoint2 p in pts)
                if (ring.Count == 0 || !Same(ring[ring.Count - 1], p)) ring.Add(p);
            while (ring.Count > 1 && Same(ring[0], ring[ring.Count - 1])) ring.RemoveAt(ring.Count - 1);

            // Removing one collinear point can make its neighbours collinear, so passes repeat
            // until one removes nothing.
            bool removed = true;
            while (removed && ring.Count >= 3)
            {
                removed = false;
                for (int i = 0; i < ring.Count && ring.Count >= 3; i++)
                {
                    GenPoint2 a = ring[(i + ring.Count - 1) % ring.Count], b = ring[i], c = ring[(i + 1) % ring.Count];
                    // The tolerance grows with the squared span a–c. For a=(0,0), c=(10,0):
                    // b=(5,1e-9) gives |cross|=1e-8 ≤ 1e-7 and is removed, while b=(5,1e-6) gives
                    // 1e-5 and is kept. i-- rechecks the point that moved into slot i.
                    if (Math.Abs(Cross(a, b, c)) <= Eps * Math.Max(1.0, Dist2(a, c)))
                    { ring.RemoveAt(i); removed = true; i--; }
                }
            }
            if (ring.Count < 3) return null;
            double area = SignedArea(ring);
            if (Math.Abs(area) <= Eps) return null;
            // Positive shoelace area means counterclockwise, so the ring is reversed only when its
            // direction differs from the request.
            if ((area > 0) != ccw) ring.Reverse();
            return ring;
        }

        /// <summary>
        /// 외곽(반시계)과 홀(시계)을 삼각분할한다. verts 는 다리로 이은 다각형의 점(다리 끝점은 두 번),
        /// tris 는 verts 의 인덱스 3개씩. 자기교차 등으로 귀를 못 찾으면 false.
        /// </summary>
        public static bool Triangulate(List<GenPoint2> outer, List<List<GenPoint2>> holes, out List<GenPoint2> verts, out List<int> tris)
        {
            verts = null;
            tris = null;
            if (outer == null || outer.Count < 3) return false;

            // Outer and holes are copied, so bridging never alters the caller's lists.
            var poly = new List<GenPoint2>(outer);
            if (SignedArea(poly) < 0) poly.Reverse();

            if (holes != null && holes.Count > 0)
            {
                var hs = new List<List<GenPoint2>>();
                foreach (var h in holes)
                {
                    // Holes with fewer than three points are skipped without failing.
                    if (h == null || h.Count < 3) continue;
                    var hh = new List<GenPoint2>(h);
                    if (SignedArea(hh) > 0) hh.Reverse();
                    hs.Add(hh);
                }
                // 오른쪽 끝이 큰 홀부터 잇는다.
                hs.Sort((x, y) => MaxU(y).CompareTo(MaxU(x)));
                // One hole that cannot be bridged fails the whole call; it is never dropped on its
                // own.
                foreach (var h in hs)
                    if (!Bridge(poly, h)) return false;
            }

            var result = new List<int>();
            var idx = new List<int>();
            // Clipping removes entries from idx, never from poly, so the triangle indices stay
            // valid for verts.
            for (int i = 0; i < poly.Count; i++) idx.Add(i);
            int guard = 0;
            while (idx.Count > 3)
            {
                if (++guard > poly.Count * poly.Count + 10) return false;
                bool clipped = false;
                for (int i = 0; i < idx.Count; i++)
                {
                    int ia = idx[(i + idx.Count - 1) % idx.Count], ib = idx[i], ic = idx[(i + 1) % idx.Count];
                    GenPoint2 a = poly[ia], b = poly[ib], c = poly[ic];
                    // With a counterclockwise polygon, only left turns larger than Eps can be
                    // ears. Straight and reflex corners are skipped.
                    if (Cross(a, b, c) <= Eps) continue; // 오목 꼭짓점
                    bool inside = false;
                    for (int k = 0; k < idx.Count; k++)
                    {
                        int ip = idx[k];
                        if (ip == ia || ip == ib || ip == ic) continue;
                        GenPoint2 p = poly[ip];
                        // A duplicated bridge point lies on a corner and would always test as
                        // inside, blocking every ear there, so points at a corner's position are
                        // ignored.
                        if (Same(p, a) || Same(p, b) || Same(p, c)) continue;
                        if (InTriangle(p, a, b, c)) { inside = true; break; }
                    }
                    if (inside) continue;
                    // The a, b, c order is kept, so each triangle is counterclockwise. Removing b
                    // leaves a and c adjacent.
                    result.Add(ia); result.Add(ib); result.Add(ic);
                    idx.RemoveAt(i);
                    clipped = true;
                    break;
                }
                // A full pass with no ear, as with self-intersecting input, ends the call with
                // false.
                if (!clipped) return false;
            }
            if (idx.Count == 3)
            {
                // A degenerate final triangle is dropped. It fails the call only when no triangle
                // was produced at all.
                if (Cross(poly[idx[0]], poly[idx[1]], poly[idx[2]]) <= Eps) { if (result.Count == 0) return false; }
                else { result.Add(idx[0]); result.Add(idx[1]); result.Add(idx[2]); }
            }
            verts = poly;
            tris = result;
            return result.Count >= 3;
        }

        /// <summary>홀의 가장 오른쪽 점에서 +U 방향으로 보이는 외곽 점에 다리를 놓아 홀을 외곽에 끼운다.</summary>
        private static bool Bridge(List<GenPoint2> poly, List<GenPoint2> hole)
        {
            int hi = 0;
            // Picks the vertex with the largest U; on ties the first one wins.
            for (int i = 1; i < hole.Count; i++) if (hole[i].U > hole[hi].U) hi = i;
            GenPoint2 m = hole[hi];

            // +U 광선과 가장 가까이 만나는 외곽 변
            double bestT = double.MaxValue;
            int edge = -1;
            for (int i = 0; i < poly.Count; i++)
            {
                GenPoint2 a = poly[i], b = poly[(i + 1) % poly.Count];
                // Keeps only edges that cross the horizontal line through m. The half-open test
                // counts a vertex lying on that line for just one of its two edges.
                if ((a.V > m.V) == (b.V > m.V)) continue;
                // t is the U distance from m to the crossing point. For a=(10,-5), b=(10,5),
                // m=(2,0): t = 10 + 5·0/10 − 2 = 8.
                double t = a.U + (m.V - a.V) * (b.U - a.U) / (b.V - a.V) - m.U;
                if (t >= -Eps && t < bestT) { bestT = t; edge = i; }
            }
            if (edge < 0) return false;
            GenPoint2 ea = poly[edge], eb = poly[(edge + 1) % poly.Count];
            // The end of the hit edge with the larger U is the first bridge target.
            int cand = ea.U > eb.U ? edge : (edge + 1) % poly.Count;
            GenPoint2 hit = new GenPoint2(m.U + bestT, m.V);

            // 삼각형(m, hit, cand) 안의 반사 꼭짓점이 있으면 각이 가장 작은 것으로 바꾼다.
            GenPoint2 pc = poly[cand];
            double bestAng = double.MaxValue;
            for (int i = 0; i < poly.Count; i++)
            {
                GenPoint2 p = poly[i];
                if (i == cand) continue;
                GenPoint2 prev = poly[(i + poly.Count - 1) % poly.Count], next = poly[(i + 1) % poly.Count];
                // Only reflex or straight outer vertices inside the triangle m–hit–candidate can
                // cut the bridge. Among them, the one closest in angle to the +U ray becomes the
                // target.
                if (Cross(prev, p, next) > 0) continue; // 볼록은 건너뜀
                if (!InTriangle(p, m, hit, pc) && !InTriangle(p, m, pc, hit)) continue;
                double ang = Math.Abs(Math.Atan2(p.V - m.V, p.U - m.U));
                if (ang < bestAng) { bestAng = ang; cand = i; }
            }

            // For poly p0..p3 with cand=1 and a three-point hole with hi=2, the result is
            // p0,p1,h2,h0,h1,h2,p1,p2,p3: nine points, which is poly.Count + hole.Count + 2.
            var merged = new List<GenPoint2>(poly.Count + hole.Count + 2);
            for (int i = 0; i <= cand; i++) merged.Add(poly[i]);
            for (int k = 0; k <= hole.Count; k++) merged.Add(hole[(hi + k) % hole.Count]);
            merged.Add(poly[cand]);
            for (int i = cand + 1; i < poly.Count; i++) merged.Add(poly[i]);
            // The list is refilled in place, so Triangulate's copy holds the merged polygon when
            // the next hole is bridged.
            poly.Clear();
            poly.AddRange(merged);
            return true;
        }

        private static double MaxU(List<GenPoint2> r) { double m = double.MinValue; foreach (var p in r) if (p.U > m) m = p.U; return m; }
        private static bool Same(GenPoint2 a, GenPoint2 b) { return Math.Abs(a.U - b.U) <= Eps && Math.Abs(a.V - b.V) <= Eps; }
        private static double Dist2(GenPoint2 a, GenPoint2 b) { double du = a.U - b.U, dv = a.V - b.V; return du * du + dv * dv; }
        /// <summary>
        /// Positive when a→b→c turns counterclockwise; the value is twice the triangle's signed
        /// area.
        /// </summary>
        private static double Cross(GenPoint2 a, GenPoint2 b, GenPoint2 c) { return (b.U - a.U) * (c.V - a.V) - (b.V - a.V) * (c.U - a.U); }

        private static double SignedArea(List<GenPoint2> r)
        {
            double s = 0;
            // Shoelace sum, positive for a counterclockwise ring.
            for (int i = 0; i < r.Count; i++) { GenPoint2 a = r[i], b = r[(i + 1) % r.Count]; s += a.U * b.V - b.U * a.V; }
            return s * 0.5;
        }

        private static bool InTriangle(GenPoint2 p, GenPoint2 a, GenPoint2 b, GenPoint2 c)
        {
            double d1 = Cross(a, b, p), d2 = Cross(b, c, p), d3 = Cross(c, a, p);
            // The point counts as inside when the three turn signs don't disagree. This works for
            // either winding, and a point within Eps of an edge counts as inside.
            bool neg = d1 < -Eps || d2 < -Eps || d3 < -Eps;
            bool pos = d1 > Eps || d2 > Eps || d3 > Eps;
            return !(neg && pos);
        }
    }
}
