using System;
using System.Collections.Generic;

namespace GalviTec.NET.Utility.Zone
{
    /// <summary>
    /// 삼각형 메시 (double 좌표)
    /// </summary>
    internal class Mesh
    {
        public List<V3>          Vertices = new List<V3>();
        public List<int>         Indices  = new List<int>();
        public List<List<V3>>    Faces    = new List<List<V3>>();

        public bool IsEmpty => Indices.Count < 3;

        public void AddTriangle(V3 a, V3 b, V3 c)
        {
            // Every triangle gets three fresh vertices and no sharing. Edge counting in
            // IsClosedSolid works on indices, so the mesh fails that check until Clean welds it.
            int baseIdx = Vertices.Count;
            Vertices.Add(a);
            Vertices.Add(b);
            Vertices.Add(c);
            Indices.Add(baseIdx); Indices.Add(baseIdx + 1); Indices.Add(baseIdx + 2);
        }

        /// <summary>
        /// 메시가 닫혀 있는가 — 모든 변이 정확히 2개 삼각형에 공유되고
        /// 부호 부피가 0 이 아닌가. 두께 0 인 면을 닫힌 것으로 오인하지 않도록 한다.
        /// </summary>
        public bool IsClosedSolid()
        {
            // Fewer than 12 indices means fewer than four triangles, which cannot enclose a
            // volume.
            if (Indices.Count < 12) return false;
            var edges = new Dictionary<long, int>();
            for (int i = 0; i + 2 < Indices.Count; i += 3)
            {
                CountEdge(edges, Indices[i],     Indices[i + 1]);
                CountEdge(edges, Indices[i + 1], Indices[i + 2]);
                CountEdge(edges, Indices[i + 2], Indices[i]);
            }
            foreach (int c in edges.Values)
                if (c != 2) return false;
            // 부피가 규모에 비해 무시할 만하면 두께 0 인 면
            GetBounds(out V3 mn, out V3 mx);
            double diag = (mx - mn).Length;
            // The volume tolerance scales with the cube of the bounds diagonal. A diagonal of 10
            // gives 10³·1e-9 = 1e-6. A flat, double-sided sheet pairs every edge but has near-zero
            // volume, so it fails here.
            double volTol = Math.Max(1e-9, diag * diag * diag * 1e-9);
            return Math.Abs(SignedVolume()) > volTol;
        }

        private static void CountEdge(Dictionary<long, int> edges, int a, int b)
        {
            // The smaller index goes in the high 32 bits and the larger in the low 32, so a→b and
            // b→a count as one edge. The (uint) cast stops the low half from sign-extending over
            // the high half.
            long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
            edges[key] = edges.TryGetValue(key, out int c) ? c + 1 : 1;
        }

        /// <summary>
        /// 부호 부피 — 각 삼각형에 대해 a · (b × c) 를 더해 6 으로 나눈다.
        /// </summary>
        public double SignedVolume()
        {
            double sum = 0;
            for (int i = 0; i < Indices.Count; i += 3)
            {
                V3 a = Vertices[Indices[i]];
                V3 b = Vertices[Indices[i + 1]];
                V3 c = Vertices[Indices[i + 2]];
                // a·(b×c) is six times the signed volume of the tetrahedron from the origin to the
                // triangle. Over a closed mesh the origin's contribution cancels, so the sum does
                // not depend on where the origin is. The sign follows winding.
                sum += a.Dot(b.Cross(c));
            }
            return sum / 6.0;
        }

        public void GetBounds(out V3 min, out V3 max)
        {
            // An empty mesh yields a zero-size box at the origin.
            if (Vertices.Count == 0) { min = new V3(0, 0, 0); max = new V3(0, 0, 0); return; }
            min = Vertices[0]; max = Vertices[0];
            foreach (var v in Vertices)
            {
                min = new V3(Math.Min(min.X, v.X), Math.Min(min.Y, v.Y), Math.Min(min.Z, v.Z));
                max = new V3(Math.Max(max.X, v.X), Math.Max(max.Y, v.Y), Math.Max(max.Z, v.Z));
            }
        }

        public V3 Centroid()
        {
            // This is the mean of the stored vertices, not a volume centroid. Positions repeated
            // by unwelded triangles weigh more.
            if (Vertices.Count == 0) return new V3(0, 0, 0);
            V3 sum = new V3(0, 0, 0);
            foreach (var v in Vertices) sum += v;
            return sum * (1.0 / Vertices.Count);
        }

        public Mesh Clone()
        {
            var m = new Mesh();
            m.Vertices = new List<V3>(Vertices);
            m.Indices  = new List<int>(Indices);
            // Each face list is copied, so editing the clone's faces leaves this mesh unchanged.
            foreach (var f in Faces) m.Faces.Add(new List<V3>(f));
            return m;
        }

        /// <summary>
        /// 점 p 가 메시 내부에 포함되는가.
        ///
        /// 방식: 광선을 쏴서 삼각형들과 교차시킨 후 홀짝성 검사.
        /// 교차 0 개 → 바깥, 1 개 → 안, 2 개 → 바깥 ... (단조 교차 가정).
        ///
        /// 메시가 닫혀 있고 비-자기 교차가 없으면 올바르게 동작한다.
        /// </summary>
        // 단일 방향만 쓰면 광선이 모서리·꼭짓점에 맞거나 면에 평행할 때
        // 오판이 생긴다. 서로 무관한 여러 방향을 쏘고, 결정적이지 않으면
        // 그 방향을 버린다.
        private static readonly V3[] RayDirections = new V3[]
        {
            new V3(1, 0, 0),
            new V3(0.4472135954999579, 0.8944271909999159, 0),
            new V3(0.5773502691896258, 0.5773502691896258, 0.5773502691896258),
            new V3(-0.3333333333333333, 0.6666666666666666, -0.6666666666666666),
            new V3(0.2672612419124244, -0.5345224838248488, 0.8017837257372732),
            new V3(0.8017837257372732, 0.2672612419124244, -0.5345224838248488),
        };

        public bool ContainsPoint(V3 p)
        {
            if (IsEmpty) return false;
            GetBounds(out V3 mn, out V3 mx);
            return ContainsPoint(p, mn, mx);
        }

        /// <summary>
        /// 경계 상자(mn,mx) 를 미리 구해 두고 쓰는 판정 — 여러 점을 판정할 때
        /// 정점 전체를 훑는 GetBounds 를 다시 호출하지 않게 한다.
        /// 경계 상자 밖이면 바로 false.
        /// </summary>
        public bool ContainsPoint(V3 p, V3 mn, V3 mx)
        {
            if (IsEmpty) return false;
            double diag = (mx - mn).Length;
            // A bounding box collapsed to a point has no interior, so every point is outside.
            if (diag < 1e-12) return false;
            // The box test is widened by tol so points lying on the box faces still reach the ray
            // test.
            double tol = Math.Max(1e-9, diag * 1e-9);
            if (p.X < mn.X - tol || p.X > mx.X + tol ||
                p.Y < mn.Y - tol || p.Y > mx.Y + tol ||
                p.Z < mn.Z - tol || p.Z > mx.Z + tol)
                return false;
            double wallTol = Math.Max(1e-12, diag * 1e-9);
            foreach (V3 dir in RayDirections)
            {
                int hits = CountRayHits(p, dir, wallTol, out bool ambiguous);
                if (ambiguous) continue;
                // The first direction with no ambiguous hit decides, and an odd count means
                // inside. Later directions are tried only after an earlier one grazed an edge or
                // vertex, or found the point on a face.
                return (hits % 2) == 1;
            }
            // 모든 방향이 결정적이지 않음 — 가설을 기각한다.
            return false;
        }

        /// <summary>
        /// 광선-삼각형 교차 수. ambiguous = 접함/경계/퇴화가 있어 결정 불가.
        /// </summary>
        private int CountRayHits(V3 origin, V3 dir, double tTol, out bool ambiguous)
        {
            ambiguous = false;
            int hits = 0;
            for (int i = 0; i + 2 < Indices.Count; i += 3)
            {
                V3 a = Vertices[Indices[i]];
                V3 b = Vertices[Indices[i + 1]];
                V3 c = Vertices[Indices[i + 2]];
                V3 e1 = b - a, e2 = c - a;
                V3 h = dir.Cross(e2);
                double det = e1.Dot(h);
                double detTol = Math.Max(1e-30, e1.Length * e2.Length * 1e-12);
                // The threshold is relative to the edge lengths, so a ray parallel to the
                // triangle's plane is skipped whatever the triangle's size.
                if (Math.Abs(det) <= detTol) continue; // 광선 평행/퇴화
                double invDet = 1.0 / det;
                V3 s = origin - a;
                double u = s.Dot(h) * invDet;
                if (u < -1e-9 || u > 1 + 1e-9) continue;
                V3 q = s.Cross(e1);
                double v = dir.Dot(q) * invDet;
                if (v < -1e-9 || u + v > 1 + 1e-9) continue;
                double t = e2.Dot(q) * invDet;
                // Hits behind the origin are ignored. A hit within tTol of the origin counts as
                // the point lying on the face.
                if (t < -tTol) continue;
                // u/v/t 가 모두 임계보다 명확히 양수여야 내부 교차점.
                // u=0, v=0, u+v=1 은 모서리, t≈0 은 면 위의 점 — 결정 불가로 처리한다.
                if (u <= 1e-9 || v <= 1e-9 || u + v >= 1 - 1e-9 || t <= tTol)
                {
                    // One boundary hit discards the whole direction; the partial count is not
                    // used.
                    ambiguous = true;
                    return 0;
                }
                hits++;
            }
            return hits;
        }

        /// <summary>
        /// Clean 에 tol 을 넘기지 않을 때 쓰는 기본 허용오차
        /// (경계 상자 대각 × 1e-6, 최소 1e-4, 퇴화면 대각을 1 로 본다).
        /// </summary>
        public double DefaultTolerance()
        {
            GetBounds(out V3 a, out V3 b);
            double d = (b - a).Length;
            if (d < 1e-9) d = 1;
            // For example, a diagonal of 1000 gives 0.001, while a diagonal of 10 gives 1e-5,
            // which is raised to the 1e-4 floor.
            return Math.Max(0.0001, d * 0.000001);
        }

        /// <summary>
        /// 수학적으로 같은 점이라도 좌표가 미세하게 달라 닫힘 검사를 통과하지
        /// 못하는 메시를 정리한다: 정점 용접, 퇴화·중복 삼각형 제거, T-정점 해소.
        /// tol &lt;= 0 이면 DefaultTolerance 를 쓴다.
        /// </summary>
        public void Clean(double tol = -1)
        {
            if (tol <= 0) tol = DefaultTolerance();

            // 1) 용접: tol 격자로 양자화해 같은 격자 칸의 정점을 한 점으로 합친다.
            var keyToIdx = new Dictionary<string, int>();
            var welded = new List<V3>();
            int[] remap = new int[Vertices.Count];
            for (int i = 0; i < Vertices.Count; i++)
            {
                // Welding works by rounded grid cell, not by distance. Two points closer than tol
                // merge only when they round into the same cell. The first vertex in a cell keeps
                // its exact coordinates.
                string key = VKey(Vertices[i], tol);
                if (!keyToIdx.TryGetValue(key, out int idx))
                {
                    idx = welded.Count;
                    welded.Add(Vertices[i]);
                    keyToIdx[key] = idx;
                }
                remap[i] = idx;
            }
            // Indices must be remapped before Vertices is replaced, because remap is indexed by
            // the old vertex positions.
            for (int i = 0; i < Indices.Count; i++) Indices[i] = remap[Indices[i]];
            Vertices = welded;

            // 2) 퇴화(같은 인덱스 두 개 이상 또는 거의 일직선으로 면적 0) 삼각형 제거
            int nTri = Indices.Count / 3;
            var seen = new Dictionary<string, List<int>>();
            for (int i = 0; i < nTri; i++)
            {
                int a = Indices[i * 3], b = Indices[i * 3 + 1], c = Indices[i * 3 + 2];
                if (a == b || b == c || a == c) continue;
                V3 p = Vertices[a], q = Vertices[b], r = Vertices[c];
                V3 cross = (q - p).Cross(r - p);
                double cl = cross.Length;
                double sl = Math.Max((q - p).Length, Math.Max((r - q).Length, (p - r).Length));
                // cl is twice the area and sl the longest side, so cl/sl is the smallest altitude.
                // For (0,0,0),(10,0,0),(5,0.00005,0): 0.0005/10 = 0.00005, which is below tol
                // 0.0001, so the triangle is dropped.
                if (sl > 1e-30 && cl / sl < tol) continue; // 사실상 일직선 — 면적 0
                int[] sorted = { a, b, c };
                Array.Sort(sorted);
                // The indices are sorted so that any rotation or reversed copy of the same
                // triangle gives the same key.
                string key = sorted[0] + "_" + sorted[1] + "_" + sorted[2];
                if (!seen.TryGetValue(key, out List<int> list)) { list = new List<int>(); seen[key] = list; }
                list.Add(i);
            }
            // 3) 같은 세 점을 공유하는 삼각형이 두 개 이상이면(앞뒤) 모두 버린다
            var newIdx = new List<int>();
            foreach (var kv in seen)
            {
                // A key seen twice or more (for example a front and back copy of one face) drops
                // every copy, not just the extras. A kept triangle retains its original winding,
                // because its indices are read from Indices, not from the sorted key.
                if (kv.Value.Count >= 2) continue;
                int t = kv.Value[0];
                newIdx.Add(Indices[t * 3]);
                newIdx.Add(Indices[t * 3 + 1]);
                newIdx.Add(Indices[t * 3 + 2]);
            }
            Indices = newIdx;

            // 4) T-정점 해소: 삼각형 변 위(간격 tol 이내, 끝 정점 제외)에
            //    다른 정점이 있으면 그 삼각형을 쪼갠다.
            ResolveTJunctions(tol);
        }

        /// <summary>제자리에서 T-정점을 해소한다(변화가 있으면 한 번 더 패스,
        /// 최대 5회).</summary>
        private void ResolveTJunctions(double tol)
        {
            // There are at most 5 passes. Each pass tests every vertex against every edge, so the
            // cost per pass is triangles × vertices.
            for (int pass = 0; pass < 5; pass++)
            {
                bool changed = false;
                var resultIdx = new List<int>();
                int nTri = Indices.Count / 3;
                for (int t = 0; t < nTri; t++)
                {
                    int v0 = Indices[t * 3], v1 = Indices[t * 3 + 1], v2 = Indices[t * 3 + 2];
                    var poly = new List<int>();
                    AppendEdgeChain(poly, v0, v1, tol);
                    AppendEdgeChain(poly, v1, v2, tol);
                    AppendEdgeChain(poly, v2, v0, tol);
                    // More than three entries means some vertex lies on an edge. The polygon is
                    // fanned from its first inserted vertex, and slivers thinner than tol are dropped.
                    if (poly.Count > 3)
                    {
                        changed = true;
                        int n = poly.Count;
                        int s = 1;
                        while (s < n - 1 && (poly[s] == v1 || poly[s] == v2)) s++;
                        // 팬 삼각화 — 용접 허용오차 기준으로 퇴화 조각은 걸러 낸다.
                        for (int k = 1; k + 1 < n; k++)
                        {
                            int iA = poly[s], iB = poly[(s + k) % n], iC = poly[(s + k + 1) % n];
                            V3 pA = Vertices[iA], pB = Vertices[iB], pC = Vertices[iC];
                            V3 cross = (pB - pA).Cross(pC - pA);
                            double clen = cross.Length;
                            double slen = Math.Max((pB - pA).Length, Math.Max((pC - pB).Length, (pA - pC).Length));
                            if (slen <= 1e-30 || clen / slen < tol) continue; // 퇴화 조각 제외
                            resultIdx.Add(iA); resultIdx.Add(iB); resultIdx.Add(iC);
                        }
                    }
                    else
                    {
                        resultIdx.Add(v0); resultIdx.Add(v1); resultIdx.Add(v2);
                    }
                }
                Indices = resultIdx;
                if (!changed) break; // 완료
            }
        }

        private void AppendEdgeChain(List<int> chain, int i, int j, double tol)
        {
            chain.Add(i);
            V3 a = Vertices[i];
            V3 v = Vertices[j] - a;
            double vdot = v.Dot(v);
            if (vdot < 1e-18) return; // 퇴화 변, 중간 정점 없음
            var between = new List<KeyValuePair<double, int>>();
            for (int k = 0; k < Vertices.Count; k++)
            {
                if (k == i || k == j) continue;
                V3 p = Vertices[k];
                double t = (p - a).Dot(v) / vdot;
                // The 1e-6 limits are in edge-parameter units, so points at or next to either
                // endpoint are not inserted.
                if (t <= 1e-6 || t >= 1 - 1e-6) continue;
                V3 foot = a + v * t;
                if ((p - foot).Length > tol) continue;
                between.Add(new KeyValuePair<double, int>(t, k));
            }
            if (between.Count == 0) return;
            // Sorting by t keeps inserted vertices in order along the edge, so the chain follows
            // the triangle boundary.
            between.Sort((x, y) => x.Key.CompareTo(y.Key));
            foreach (var kv in between) chain.Add(kv.Value);
        }

        /// <summary>
        /// 평면(법선·면 밖 오프셋) 별로 삼각형 변을 방향선에 정사영해, 같은
        /// 평면 안에서 서로 상쇄되지 않는 구간을 세그먼트 목록으로 모은다 —
        /// 같은 평면의 내부 변은 반대 방향으로 두 번 등록돼 상쇄되고 평면
        /// 경계(외곽선)만 남는다. 정점은 먼저 tol 격자로 용접한다.
        /// </summary>
        public List<V3[]> FeatureEdges()
        {
            var segments = new List<V3[]>();
            int nTri = Indices.Count / 3;
            if (nTri == 0) return segments;

            // 좌표 용접 (같은 격자 칸은 한 점)
            GetBounds(out V3 bmin, out V3 bmax);
            double dia = (bmax - bmin).Length;
            if (dia < 1e-9) dia = 1;
            // This uses the same formula as DefaultTolerance.
            double tol = Math.Max(0.0001, dia * 0.000001);
            var ukey = new Dictionary<string, int>();
            var ulist = new List<V3>();
            // The remap is indexed by index slot, not by vertex, so each triangle corner gets its
            // own welded id.
            int[] remap = new int[Indices.Count];
            for (int i = 0; i < Indices.Count; i++)
            {
                string k = VKey(Vertices[Indices[i]], tol);
                if (!ukey.TryGetValue(k, out int ui)) { ui = ulist.Count; ulist.Add(Vertices[Indices[i]]); ukey[k] = ui; }
                remap[i] = ui;
            }

            // (단위법선, 면 밖 오프셋) 묶기
            double aTol = 0.001;                          // 법선 성분 양자화
            double oTol = Math.Max(0.001, dia * 0.00001); // 면 밖 오프셋 양자화(mm)
            var byPlane = new Dictionary<string, CovLine>();
            var planeOrn = new Dictionary<string, V3>();  // 평면 키별 기준 법선 방향 (첫 조각)
            for (int t = 0; t < nTri; t++)
            {
                V3 a = Vertices[Indices[t * 3]], b = Vertices[Indices[t * 3 + 1]], c = Vertices[Indices[t * 3 + 2]];
                V3 n = (b - a).Cross(c - a);
                double nl = n.Length;
                if (nl < 1e-12) continue; // 퇴화 조각은 엣지로 낼 수 없다
                n = n.Normalized();
                string pk = PlaneKey(n, n.Dot(a), dia, out V3 ornp, out double soff);
                if (!planeOrn.TryGetValue(pk, out V3 refN))
                {
                    refN = ornp;
                    planeOrn[pk] = ornp;
                }
                int w0 = remap[t * 3], w1 = remap[t * 3 + 1], w2 = remap[t * 3 + 2];
                // 기준 법선과 같은 쪽이면 그대로, 아니면 변 방향을 뒤집어 등록한다.
                if (n.Dot(refN) > 0)
                {
                    AddCov(byPlane, pk, ulist, w0, w1, aTol, oTol);
                    AddCov(byPlane, pk, ulist, w1, w2, aTol, oTol);
                    AddCov(byPlane, pk, ulist, w2, w0, aTol, oTol);
                }
                else
                {
                    AddCov(byPlane, pk, ulist, w1, w0, aTol, oTol);
                    AddCov(byPlane, pk, ulist, w2, w1, aTol, oTol);
                    AddCov(byPlane, pk, ulist, w0, w2, aTol, oTol);
                }
            }

            // 방향선마다 이벤트를 위치순으로 훑어, 누적 카운트가 0 이 아닌
            // 구간을 세그먼트로 낸다.
            foreach (var cv in byPlane.Values)
            {
                cv.Events.Sort((x, y) => x.Key.CompareTo(y.Key));
                int cnt = 0;
                double startP = 0;
                int e = 0;
                while (e < cv.Events.Count)
                {
                    double pos = cv.Events[e].Key;
                    int d = 0;
                    // Events within tol of the group's first position are summed as one, so nearly
                    // coincident endpoints from different triangles open or close a span together.
                    while (e < cv.Events.Count && cv.Events[e].Key <= pos + tol) { d += cv.Events[e].Value; e++; }
                    bool wasIn = cnt != 0;
                    cnt += d;
                    bool nowIn = cnt != 0;
                    if (!wasIn && nowIn) startP = pos;
                    else if (wasIn && !nowIn)
                        segments.Add(new V3[] { cv.Foot + cv.Dir * startP, cv.Foot + cv.Dir * pos });
                }
            }

            // 같은 구간선이 여러 번 남을 수 있다 — 방향 무관 종점 쌍으로 중복 제거.
            var dedup = new List<V3[]>();
            var seenSeg = new HashSet<string>();
            foreach (var sp in segments)
            {
                string ks = VKey(sp[0], tol), ke = VKey(sp[1], tol);
                // The endpoint keys are ordered ordinally, so a segment and its reverse give one
                // key.
                string sk = string.CompareOrdinal(ks, ke) <= 0 ? ks + "|" + ke : ke + "|" + ks;
                if (seenSeg.Add(sk)) dedup.Add(sp);
            }
            return dedup;
        }

        // 한 삼각형 변(용접 정점 xi→yi) 을 방향선에 등록한다 —
        // 방향은 정규화·주성분 부호 정규화 후 aTol 격자, 방향선 위치는 oTol 격자로 양자화.
        // FeatureEdges 가 각 변마다 한 번 호출한다.
        private static void AddCov(Dictionary<string, CovLine> lines, string pk,
            List<V3> wpos, int xi, int yi, double aTol, double oTol)
        {
            V3 A = wpos[xi], B = wpos[yi];
            V3 dir = B - A;
            double len = dir.Length;
            if (len < 1e-12) return;
            dir *= 1.0 / len;
            // The sign is flipped so an edge and its reverse land on the same line key. The travel
            // direction is not lost, because the delta sign below is taken from p0 and p1.
            if (dir.X < -1e-9 || (Math.Abs(dir.X) < 1e-9 && (dir.Y < -1e-9 ||
                (Math.Abs(dir.Y) < 1e-9 && dir.Z < 0)))) dir *= -1; // 주성분 정규화
            // This is the point on the line closest to the origin. It identifies the line wherever
            // the edge lies along it.
            V3 foot = A - dir * A.Dot(dir); // 방향선 위 원점에 가장 가까운 점
            string lk = pk + "|" +
                        ((long)Math.Round(dir.X / aTol)) + "," +
                        ((long)Math.Round(dir.Y / aTol)) + "," +
                        ((long)Math.Round(dir.Z / aTol)) + "|" +
                        ((long)Math.Round(foot.X / oTol)) + "," +
                        ((long)Math.Round(foot.Y / oTol)) + "," +
                        ((long)Math.Round(foot.Z / oTol));
            if (!lines.TryGetValue(lk, out CovLine cv))
            {
                cv = new CovLine { Dir = dir, Foot = foot };
                lines[lk] = cv;
            }
            // Each edge adds an event pair along the line: an edge running with Dir gives
            // (start,+1),(end,−1), and the reverse edge gives (start,−1),(end,+1). For example,
            // 2→5 and 5→2 sum to zero over [2,5], so only spans covered by one side survive as
            // outline.
            double p0 = A.Dot(cv.Dir), p1 = B.Dot(cv.Dir);
            int delta = p1 > p0 ? 1 : -1;
            cv.Events.Add(new KeyValuePair<double, int>(Math.Min(p0, p1), delta));
            cv.Events.Add(new KeyValuePair<double, int>(Math.Max(p0, p1), -delta));
        }

        /// <summary>평면 키: 법선 부호 정규화 + 법선 성분(aTol)·면 밖
        /// 오프셋(oTol) 격자 양자화.</summary>
        private static string PlaneKey(V3 n, double off, double scale,
            out V3 an, out double soff)
        {
            an = n; soff = off;
            // Negating the normal also negates the offset, so n·x = off still describes the same
            // plane.
            if (an.X < -1e-9 || (Math.Abs(an.X) < 1e-9 && (an.Y < -1e-9 ||
                (Math.Abs(an.Y) < 1e-9 && an.Z < 0))))
            { an = an * -1; soff = -soff; } // 주성분 양(+) 정규화
            // 격자(법선 성분 0.001, 오프셋 max(0.001, 0.00001·치수)) — 같은 면
            // 조각의 수치 차이를 흡수한다.
            double aTol = 0.001;
            double oTol = Math.Max(0.001, scale * 0.00001);
            long i = (long)Math.Round(an.X / aTol);
            long j = (long)Math.Round(an.Y / aTol);
            long k = (long)Math.Round(an.Z / aTol);
            long m = (long)Math.Round(soff / oTol);
            return i + "," + j + "," + k + "," + m;
        }

        private static string VKey(V3 v, double tol)
        {
            long i = (long)Math.Round(v.X / tol);
            long j = (long)Math.Round(v.Y / tol);
            long k = (long)Math.Round(v.Z / tol);
            return i + "," + j + "," + k;
        }

        /// <summary>방향선 하나의 변 정사영 덮임 계수.
        /// FeatureEdges 전용 보조.</summary>
        private class CovLine
        {
            public V3 Dir;
            public V3 Foot;
            /// <summary>(투영 위치, +1/-1) 이벤트 쌍.</summary>
            public List<KeyValuePair<double, int>> Events = new List<KeyValuePair<double, int>>();
        }
    }

    internal static class ConvexBuilder
    {
        /// <summary>볼록 다면체를 만들 수 있는 절단면 수 한도.</summary>
        public const int MaxPlaneCount = 32;

        /// <summary>반공간 목록의 교집합(볼록 다면체)을 메시로 만든다.
        /// 절단면이 4 장 미만이거나 MaxPlaneCount 를 넘으면 빈 메시.</summary>
        public static Mesh FromHalfSpaces(List<HalfSpace> spaces, double eps = -1)
        {
            Mesh m = new Mesh();
            if (spaces == null) return m;
            int n = spaces.Count;
            // At least four planes are needed to bound a solid. The cap keeps the triple loop at
            // C(32,3) = 4960 candidates, each checked against every plane.
            if (n < 4 || n > MaxPlaneCount) return m;

            double pScale = PlaneScale(spaces);

            // 모든 절단면 삼중조합의 교점 중 전 절단면 안쪽에 있는 것 = 꼭짓점
            // (n ≤ 32 이므로 모든 삼중조합을 시험한다)
            var verts = new List<V3>();
            for (int i = 0; i < n; i++)
                for (int j = i + 1; j < n; j++)
                    for (int k = j + 1; k < n; k++)
                    {
                        if (!SolveThree(spaces[i], spaces[j], spaces[k], out V3 p)) continue;
                        double tol = FpTolerance(pScale, p);
                        bool inside = true;
                        foreach (var s in spaces)
                        {
                            // A candidate survives only if no plane reports a signed distance
                            // above tol.
                            if (s.SignedDistance(p) > tol) { inside = false; break; }
                        }
                        if (inside) verts.Add(p);
                    }
            if (verts.Count < 4) return m;

            double extent = Extent(verts);
            // A vertex where more than three planes meet is produced once per triple; a pyramid
            // apex with four side planes appears C(4,3) = 4 times. These copies collapse under
            // this tolerance.
            double tolDup = Math.Max(FpTolerance(pScale, verts[0]), extent * 1e-6);
            if (eps > 0) tolDup = Math.Max(tolDup, eps);

            // 중복 제거
            var unique = new List<V3>();
            foreach (var p in verts) AddUnique(unique, p, tolDup);
            if (unique.Count < 4) return m;

            // 각 절단면마다 그 면에 놓인 꼭짓점으로 면을 만든다 (팬 삼각분할).
            for (int si = 0; si < spaces.Count; si++)
            {
                var s = spaces[si];
                var onFace = new List<V3>();
                foreach (var p in unique)
                    if (Math.Abs(s.SignedDistance(p)) <= tolDup) onFace.Add(p);
                if (onFace.Count < 3) continue;

                // 면 위에서 정렬
                OrderedAroundNormal(onFace, s.N, out List<V3> ordered);
                if (ordered.Count >= 3) m.Faces.Add(new List<V3>(ordered));

                // 팬 삼각분할 + 와인딩 — 삼각형 법선이 절단면 법선과 반대면 뒤집는다.
                for (int k = 1; k + 1 < ordered.Count; k++)
                {
                    V3 a = ordered[0], b = ordered[k], c = ordered[k + 1];
                    V3 faceN = (b - a).Cross(c - a);
                    // This flips winding so each triangle's normal agrees with the plane's N.
                    if (faceN.Dot(s.N) < 0)
                        m.AddTriangle(a, c, b);
                    else
                        m.AddTriangle(a, b, c);
                }
            }
            return m;
        }

        /// <summary>절단면 배치 스케일 — 오프셋 절댓값의 최대(최소 1).
        /// 판정 허용오차에 섞어 쓴다.</summary>
        private static double PlaneScale(List<HalfSpace> s)
        {
            double sc = 1;
            foreach (var h in s) sc = Math.Max(sc, Math.Abs(h.D));
            return sc;
        }

        /// <summary>꼭짓점 판정 허용오차 — 배치 스케일과 좌표 크기에 비례해
        /// 부동소수점 오차를 흡수한다(스케일 × 1e-9, 최소 1e-9).</summary>
        private static double FpTolerance(double planeScale, V3 p)
        {
            double sc = planeScale;
            sc = Math.Max(sc, Math.Abs(p.X));
            sc = Math.Max(sc, Math.Abs(p.Y));
            sc = Math.Max(sc, Math.Abs(p.Z));
            return Math.Max(1e-9, sc * 1e-9);
        }

        private static double Extent(List<V3> pts)
        {
            if (pts.Count == 0) return 1;
            V3 mn = pts[0], mx = pts[0];
            foreach (var p in pts)
            {
                mn = new V3(Math.Min(mn.X, p.X), Math.Min(mn.Y, p.Y), Math.Min(mn.Z, p.Z));
                mx = new V3(Math.Max(mx.X, p.X), Math.Max(mx.Y, p.Y), Math.Max(mx.Z, p.Z));
            }
            double d = (mx - mn).Length;
            return d < 1e-9 ? 1 : d;
        }

        /// <summary>세 평면의 교점:
        ///   p = [n_B×n_C · d_A + n_C×n_A · d_B + n_A×n_B · d_C] / (n_A·(n_B×n_C))
        /// 분모의 절댓값이 1.0e-6 보다 작으면 교점 없음.</summary>
        private static bool SolveThree(HalfSpace a, HalfSpace b, HalfSpace c, out V3 p)
        {
            p = new V3(0, 0, 0);
            V3 nA = a.N, nB = b.N, nC = c.N;
            double det = nA.Dot(nB.Cross(nC));
            // This is an absolute threshold on the triple product. Three planes whose normals are
            // nearly coplanar give no vertex.
            if (Math.Abs(det) < 1e-6) return false; // 비정상 행렬식
            V3 num = nB.Cross(nC) * a.D + nC.Cross(nA) * b.D + nA.Cross(nB) * c.D;
            p = num * (1.0 / det);
            return true;
        }

        private static void AddUnique(List<V3> list, V3 p, double tol)
        {
            foreach (var q in list)
                if ((q - p).Length <= tol) return;
            list.Add(p);
        }

        /// <summary>면 위 꼭짓점을 법선 기준 각도순(CCW)으로 정렬.</summary>
        private static void OrderedAroundNormal(List<V3> pts, V3 normal, out List<V3> ordered)
        {
            V3 c = new V3(0, 0, 0);
            foreach (var p in pts) c += p;
            c *= 1.0 / pts.Count;
            // 면 국소 좌표축
            V3 n = normal.Normalized();
            // The helper axis is chosen away from n so the cross product never nears zero.
            V3 u = (Math.Abs(n.X) < 0.9) ? new V3(1, 0, 0) : new V3(0, 1, 0);
            V3 xAxis = n.Cross(u).Normalized();
            V3 yAxis = n.Cross(xAxis).Normalized();

            var withAng = new List<KeyValuePair<double, V3>>();
            foreach (var p in pts)
            {
                V3 d = p - c;
                double a = Math.Atan2(d.Dot(yAxis), d.Dot(xAxis));
                withAng.Add(new KeyValuePair<double, V3>(a, p));
            }
            withAng.Sort((x, y) => x.Key.CompareTo(y.Key));
            ordered = new List<V3>();
            foreach (var kv in withAng) ordered.Add(kv.Value);
        }
    }
}
