using System;

namespace GalviTec.NET.Utility.Observer
{
    // 엔진 무관(pure) 시선 가시성 계산: 삼각형(월드 좌표 + 개체ID)을 모아 BVH를 만들고
    // 광선이 가장 먼저 맞는 개체를 찾는다.
    //
    // - AddTriangle : 평탄화된 float[](GC 힙, pinning 없음)에 적재.
    //                 개체ID 배열과 병렬인 float[](삼각형×9)에 월드 좌표를 복사해 둔다.
    // - Build       : BVH(재귀) 구축. 취소/진행률 훅 지원.
    // - RayNearest  : 광선의 최근접 개체. 공유 상태를 바꾸지 않는다.
    //
    // 구현 가정:
    // - 광선-박스 슬랩 판정은 방향 성분이 1e-12 미만이면 ±∞ 대신 포함 여부만 판정한다.
    // - 광선-삼각형은 행렬식이 1e-12 미만이면(거의 평행) 거절하고, t > 1e-06인 교차만 인정한다.
    internal sealed class SightMapSolver
    {
        /// <summary>
        /// Count &gt; 0 marks a leaf. BuildNode sets Count to 0 on internal nodes, and RayNearest
        /// tells the two apart by Count, not by Left/Right.
        /// </summary>
        private struct Node
        {
            public float MinX, MinY, MinZ, MaxX, MaxY, MaxZ;
            public int Left, Right;   // 자식 인덱스(-1이면 리프)
            public int Start, Count;  // 리프: _order 구간
        }

        /// <summary>
        /// Ranges of at most this many triangles become leaves. Larger ranges are always split in
        /// two.
        /// </summary>
        private const int LEAF = 8;   // 리프당 삼각형 수 한도

        /// <summary>
        /// _v and _triNode are resized together in AddTriangle, so _v.Length stays 9 times
        /// _triNode.Length.
        /// </summary>
        private float[] _v = new float[9 * 1024];   // 삼각형 i의 정점 = _v[i*9 .. i*9+8]
        private int[] _triNode = new int[1024];     // 삼각형 i의 소속 개체ID(노드 인덱스)
        private int _triCount;
        private int[] _order;     // BVH 리프 구간 순서로 정렬된 삼각형 인덱스
        private float[] _cen;     // 중심 좌표 병렬 float[](삼각형 i의 x,y,z = _cen[i*3..i*3+2])
        private Node[] _nodes;
        private int _nodeCount;

        private Func<bool> _isCanceled;   // 재구축 취소 훅
        private Action<double> _progress; // 구축 진행률(0~1) 보고 훅
        private long _leafDone;           // 지금까지 처리한 삼각형 수(진행률 계산용)
        private bool _canceled;

        public int TriangleCount => _triCount;
        public bool IsBuilt => _nodes != null;   // 구축 완료 후(취소되면 null)

        // 삼각형 수와 BVH 초기화(정점 버퍼는 재사용)
        public void Clear()
        {
            _triCount = 0;
            _order = null;
            _cen = null;
            // With _nodes null, IsBuilt is false and RayNearest returns false until Build runs
            // again.
            _nodes = null;
            _nodeCount = 0;
        }

        public void AddTriangle(float ax, float ay, float az, float bx, float by, float bz, float cx, float cy, float cz, int nodeIndex)
        {
            if (_triCount == _triNode.Length)
            {
                Array.Resize(ref _v, _v.Length * 2);
                Array.Resize(ref _triNode, _triNode.Length * 2);
            }
            int o = _triCount * 9;
            _v[o + 0] = ax; _v[o + 1] = ay; _v[o + 2] = az;
            _v[o + 3] = bx; _v[o + 4] = by; _v[o + 5] = bz;
            _v[o + 6] = cx; _v[o + 7] = cy; _v[o + 8] = cz;
            _triNode[_triCount] = nodeIndex;
            _triCount++;
            _nodes = null; // 추가 후 재구축 필요
        }

        // isCanceled: 주기적으로 폴링하는 취소 훅(null/false 반환이면 계속 진행), progress: 0~1 진행률 보고
        public bool Build(Func<bool> isCanceled, Action<double> progress)
        {
            int n = _triCount;
            _order = new int[n];
            _cen = new float[n * 3];
            for (int i = 0; i < n; i++)
            {
                int o = i * 9;
                _cen[i * 3 + 0] = (_v[o + 0] + _v[o + 3] + _v[o + 6]) / 3f;
                _cen[i * 3 + 1] = (_v[o + 1] + _v[o + 4] + _v[o + 7]) / 3f;
                _cen[i * 3 + 2] = (_v[o + 2] + _v[o + 5] + _v[o + 8]) / 3f;
                _order[i] = i;
            }
            // This is only a starting size. BuildNode doubles the array whenever the splits need
            // more nodes.
            _nodes = new Node[Math.Max(1, 2 * (n / LEAF + 1))];
            _nodeCount = 0;

            _leafDone = 0; _canceled = false;
            _isCanceled = isCanceled; _progress = progress;
            // With no triangles nothing is built. IsBuilt still becomes true, but RayNearest
            // returns false because _nodeCount stays 0.
            if (n > 0) BuildNode(0, n);
            // Centroids only guide splitting, so they are dropped after the build. The hooks are
            // released so their delegates are not kept alive.
            _cen = null; _isCanceled = null; _progress = null;

            // A cancelled build leaves no tree, so IsBuilt is false until Build succeeds.
            if (_canceled) { _nodes = null; return false; }
            return true;
        }

        private float Cen(int tri, int axis) => _cen[tri * 3 + axis];

        private int BuildNode(int start, int count)
        {
            if (_canceled) return -1; // 조기 중단

            if (_nodeCount == _nodes.Length)
                Array.Resize(ref _nodes, _nodes.Length * 2);
            // The slot is reserved before recursing, so the root is always index 0 and a parent's
            // index is smaller than its children's.
            int ni = _nodeCount++;

            // AABB(정점 모음 + 중심 모음)
            float bMinX = float.MaxValue, bMinY = float.MaxValue, bMinZ = float.MaxValue;
            float bMaxX = float.MinValue, bMaxY = float.MinValue, bMaxZ = float.MinValue;
            float cMinX = float.MaxValue, cMinY = float.MaxValue, cMinZ = float.MaxValue;
            float cMaxX = float.MinValue, cMaxY = float.MinValue, cMaxZ = float.MinValue;
            for (int i = start; i < start + count; i++)
            {
                int t = _order[i];
                int o = t * 9;
                for (int k = 0; k < 9; k += 3)
                {
                    float x = _v[o + k], y = _v[o + k + 1], z = _v[o + k + 2];
                    if (x < bMinX) bMinX = x; if (x > bMaxX) bMaxX = x;
                    if (y < bMinY) bMinY = y; if (y > bMaxY) bMaxY = y;
                    if (z < bMinZ) bMinZ = z; if (z > bMaxZ) bMaxZ = z;
                }
                float cx = _cen[t * 3], cy = _cen[t * 3 + 1], cz = _cen[t * 3 + 2];
                if (cx < cMinX) cMinX = cx; if (cx > cMaxX) cMaxX = cx;
                if (cy < cMinY) cMinY = cy; if (cy > cMaxY) cMaxY = cy;
                if (cz < cMinZ) cMinZ = cz; if (cz > cMaxZ) cMaxZ = cz;
            }
            var nd = new Node { MinX = bMinX, MinY = bMinY, MinZ = bMinZ, MaxX = bMaxX, MaxY = bMaxY, MaxZ = bMaxZ, Left = -1, Right = -1, Start = start, Count = count };

            // 리프: 더 쪼갤 필요 없음
            if (count <= LEAF)
            {
                _nodes[ni] = nd;
                _leafDone += count;
                // A root that is itself a leaf (8 or fewer triangles) polls exactly once, at ni 0.
                if ((ni & 1023) == 0)
                {   // 일정 주기(매 1024노드)로만 폴링 + 진행률 보고
                    if (_isCanceled != null && _isCanceled()) { _canceled = true; return -1; }
                    _progress?.Invoke((double)_leafDone / _triCount);
                }
                return ni;
            }

            // 중심점 범위가 가장 긴 축
            float sx = cMaxX - cMinX, sy = cMaxY - cMinY, sz = cMaxZ - cMinZ;
            // On ties, X is preferred over Y, and Y over Z.
            int axis = (sx >= sy && sx >= sz) ? 0 : (sy >= sz ? 1 : 2);
            float fMin = axis == 0 ? cMinX : (axis == 1 ? cMinY : cMinZ);
            float fMax = axis == 0 ? cMaxX : (axis == 1 ? cMaxY : cMaxZ);
            float pivot = 0.5f * (fMin + fMax); // 중심 범위의 중간

            // 파티션: 중심이 pivot 미만/이상으로 나눔
            int l = start, r = start + count - 1;
            while (l <= r)
            {
                // Centroids below the pivot stay on the left and the rest are swapped to the end.
                // Afterwards [start, l) is below the pivot and [l, start+count) is at or above it.
                if (Cen(_order[l], axis) < pivot) l++;
                else { int tmp = _order[l]; _order[l] = _order[r]; _order[r] = tmp; r--; }
            }
            int mid = l - start;
            // When all centroids fall on one side, for example when they are all equal, the range
            // is cut at its middle in current order. Because count > LEAF, both halves are
            // non-empty, so the recursion always ends.
            if (mid == 0 || mid == count) mid = count / 2; // 퇴화된 분할 방지

            int left = BuildNode(start, mid);
            if (_canceled) return -1;
            int right = BuildNode(start + mid, count - mid);
            if (_canceled) return -1;
            nd.Left = left; nd.Right = right;
            nd.Count = 0;
            _nodes[ni] = nd;
            return ni;
        }

        // 광선 (ox,oy,oz)+d*t, d=(dx,dy,dz) (d는 호출자가 정규화해도 되고 아니어도 됨; 내부에서 정규화)
        // t ∈ (0, maxT] 범위에서 가장 먼저 맞은 삼각형의 개체ID(노드 인덱스)를 찾는다.
        public bool RayNearest(double ox, double oy, double oz, double dx, double dy, double dz, double maxT,
                                out double tNearest, out int nodeIndex)
        {
            tNearest = double.MaxValue;
            nodeIndex = -1;
            if (_nodes == null || _nodeCount == 0 || maxT <= 0) return false;

            // 방향 성분이 0에 가까우면 invD = ±∞가 생겨
            // 광선이 경계면에 매우 가깝게 지나갈 때 +0.0 / -0.0 부호에 따라
            // 박스 슬랩 판정이 틀려질 수 있음. 방지를 위해 1e-12 threshold 이용
            double len = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (len < 1e-12) return false;
            // After normalising, t is a distance in world units, so maxT and tNearest are
            // distances.
            dx /= len; dy /= len; dz /= len;
            double invX = Math.Abs(dx) < 1e-12 ? double.PositiveInfinity : 1.0 / dx;
            double invY = Math.Abs(dy) < 1e-12 ? double.PositiveInfinity : 1.0 / dy;
            double invZ = Math.Abs(dz) < 1e-12 ? double.PositiveInfinity : 1.0 / dz;

            // 리프 블록까지 재귀로 전부 내려가는 것 대신, 반복문이라 콜스택을 더 적게 사용하는 방식
            int[] stack = new int[64];
            int sp = 0;
            stack[sp++] = 0;
            while (sp > 0)
            {
                int ni = stack[--sp];
                Node nd = _nodes[ni];
                double upper = tNearest < maxT ? tNearest : maxT; // 이보다 먼 곳은 볼 필요 없음(=>박스 pruning)
                if (!RayBox(ox, oy, oz, dx, dy, dz, invX, invY, invZ, ref nd, upper))
                    continue;   // 광선이 박스를 가로지르지 않음; 이 서브트리는 더 볼 것 없이 건너뜀(=>가지치기/pruning)

                // 가로지름(pierce)
                if (nd.Count > 0)
                {
                    // 리프라서, 리프 노드를 실제로 가로지름: 리프 삼각형만 테스트
                    int end = nd.Start + nd.Count;
                    for (int i = nd.Start; i < end; i++)
                    {
                        int tri = _order[i];
                        double t;
                        if (!RayTri(ox, oy, oz, dx, dy, dz, tri * 9, out t)) continue;
                        // A later hit at exactly the same distance does not replace the earlier
                        // one.
                        if (t > maxT || t >= tNearest) continue;   // maxT 이내이고 지금까지보다 가까운 것만 후보
                        tNearest = t;
                        nodeIndex = _triNode[tri];
                    }
                }
                else
                {   
                // 내부노드라서, 자식들 테스트
                    if (sp + 2 >= stack.Length) Array.Resize(ref stack, stack.Length * 2);
                    // Right is popped before Left. There is no near-first ordering, so pruning
                    // relies only on the shrinking upper bound.
                    stack[sp++] = nd.Left;
                    stack[sp++] = nd.Right;
                }
            }
            return nodeIndex >= 0;
        }

        // 광선-AABB 슬랩(slab) 테스트(구간 [0, maxT])
        private static bool RayBox(double ox, double oy, double oz, double dx, double dy, double dz,
                                   double ix, double iy, double iz, ref Node nd, double maxT)
        {
            // tmin starts at 0, so boxes lying entirely behind the origin are rejected.
            double tmin = 0, tmax = maxT;
            if (!Slab(ox, dx, ix, nd.MinX, nd.MaxX, ref tmin, ref tmax)) return false;
            if (!Slab(oy, dy, iy, nd.MinY, nd.MaxY, ref tmin, ref tmax)) return false;
            if (!Slab(oz, dz, iz, nd.MinZ, nd.MaxZ, ref tmin, ref tmax)) return false;
            return true;
        }

        private static bool Slab(double o, double d, double inv, double lo, double hi, ref double tmin, ref double tmax)
        {
            if (double.IsInfinity(inv))
            {
                // d 성분이 거의 0 → 광선이 이 축 슬랩과 평행: 원점이 슬랩 안에 있어야 함
                return o >= lo && o <= hi;
            }
            double t0 = (lo - o) * inv, t1 = (hi - o) * inv;
            if (t0 > t1) { double tt = t0; t0 = t1; t1 = tt; }
            if (t0 > tmin) tmin = t0;
            if (t1 < tmax) tmax = t1;
            return tmin <= tmax;
        }

        // 광선-삼각형(양면, Möller–Trumbore)
        private bool RayTri(double ox, double oy, double oz, double dx, double dy, double dz, int p, out double t)
        {
            t = 0;
            double v0x = _v[p], v0y = _v[p + 1], v0z = _v[p + 2];
            double e1x = _v[p + 3] - v0x, e1y = _v[p + 4] - v0y, e1z = _v[p + 5] - v0z;
            double e2x = _v[p + 6] - v0x, e2y = _v[p + 7] - v0y, e2z = _v[p + 8] - v0z;

            double pxa = dy * e2z - dz * e2y, pya = dz * e2x - dx * e2z, pza = dx * e2y - dy * e2x;
            double det = e1x * pxa + e1y * pya + e1z * pza;
            if (System.Math.Abs(det) < 1e-12) return false; // 거의 평행하여 배제
            double inv = 1.0 / det;
            double tvx = ox - v0x, tvy = oy - v0y, tvz = oz - v0z;
            double u = (tvx * pxa + tvy * pya + tvz * pza) * inv;
            // The 1e-9 slack on u and v accepts hits exactly on edges and vertices, so a ray
            // through a shared edge is not lost between two triangles.
            if (u < -1e-9 || u > 1.0 + 1e-9) return false;
            double qxa = tvy * e1z - tvz * e1y, qya = tvz * e1x - tvx * e1z, qza = tvx * e1y - tvy * e1x;
            double v = (dx * qxa + dy * qya + dz * qza) * inv;
            if (v < -1e-9 || u + v > 1.0 + 1e-9) return false;
            t = (e2x * qxa + e2y * qya + e2z * qza) * inv;
            // Hits at t of 1e-6 or less are discarded, so a surface touching the ray origin is not
            // reported.
            return t > 1e-06;
        }

        // ---------- 원뿔 샘플링 헬퍼 ----------

        // 각 간격 stepDeg(도)로 반각이 coneHalfAngleDeg인 원뿔을 채우는 데 필요한 광선 개수
        // (원뿔 입체각 2π(1−cosθ) / 간격²).
        public static int RayCountForStep(double stepDeg, double coneHalfAngleDeg)
        {
            double dt = stepDeg * Math.PI / 180.0;
            double cosTheta = Math.Cos(coneHalfAngleDeg * Math.PI / 180.0);
            // For example, a step of 1° with a half angle of 90° gives 2π / (π/180)² = 64800/π ≈
            // 20626 rays.
            double n = 2.0 * Math.PI * (1.0 - cosTheta) / (dt * dt);
            if (n < 1.0) return 1;
            // The cap keeps the result a positive int.
            if (n > int.MaxValue / 2) return int.MaxValue / 2;
            return (int)Math.Round(n);
        }

        // 원뿔(축 방향 (axisX,axisY,axisZ), 반각 coneHalfAngleDeg 내부) 안에 Fibonacci 격자로
        // 고르게 분포한 단위벡터 count개를 만든다. 결과는 double[] (count*3).
        public static double[] GenerateDirections(int count,
                                                    double axisX, double axisY, double axisZ,
                                                    double coneHalfAngleDeg)
        {
            // A count of 0 yields an empty array.
            double[] dirs = new double[count * 3];
            double cosTheta = Math.Cos(coneHalfAngleDeg * Math.PI / 180.0);
            // π(3−√5) ≈ 2.39996 rad, about 137.5°.
            double GOLDEN_COMPL = Math.PI * (3.0 - Math.Sqrt(5.0));

            // 축 정규화
            double n = Math.Sqrt(axisX * axisX + axisY * axisY + axisZ * axisZ);
            double ax, ay, az;
            // A zero-length axis falls back to +Z.
            if (n < 1e-12) { ax = 0; ay = 0; az = 1; }
            else { ax = axisX / n; ay = axisY / n; az = axisZ / n; }

            // 축과 평행하지 않은 보조 벡터
            double ux, uy, uz;
            // The helper is X unless the axis lies mostly along X, which keeps the cross product
            // far from zero, so tn is never near 0.
            if (Math.Abs(ax) < 0.9)
            {
                ux = 1.0;
                uy = 0.0;
                uz = 0.0;
            }
            else
            {
                ux = 0.0;
                uy = 1.0;
                uz = 0.0;
            }

            // U = cross(axis, helper) 및 정규화
            double tx = ay * uz - az * uy;
            double ty = az * ux - ax * uz;
            double tz = ax * uy - ay * ux;
            double tn = Math.Sqrt(tx * tx + ty * ty + tz * tz);
            tx /= tn; ty /= tn; tz /= tn;

            // V = cross(axis, U)
            double vx = ay * tz - az * ty;
            double vy = az * tx - ax * tz;
            double vz = ax * ty - ay * tx;

            for (int i = 0; i < count; i++)
            {
                // Fibonacci 격자: 축 성분 s는 균등, 방위각은 황금각 간격
                double s = 1.0 - (1.0 - cosTheta) * (i + 0.5) / count;
                double sinT = Math.Sqrt(Math.Max(0.0, 1.0 - s * s));
                double r = GOLDEN_COMPL * i;
                double cr = Math.Cos(r) * sinT;
                double sr = Math.Sin(r) * sinT;
                dirs[i * 3 + 0] = tx * cr + vx * sr + ax * s;
                dirs[i * 3 + 1] = ty * cr + vy * sr + ay * s;
                dirs[i * 3 + 2] = tz * cr + vz * sr + az * s;
            }
            return dirs;
        }
    }
}
