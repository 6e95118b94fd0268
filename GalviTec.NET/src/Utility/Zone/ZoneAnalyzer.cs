using System;
using System.Collections.Generic;

namespace GalviTec.NET.Utility.Zone
{
    /*
     * ZoneAnalyzer: Volume-based zone analysis (minimum distance / openness / facing faces).
     *
     *   Treats closed surfaces made of several meshes as "Volume" units and
     *   calculates the minimum distance, openness and facing faces between two Volumes.
     *
     * 1) Minimum Distance (MinDistanceBetween)
     *      - If one Volume has a vertex inside the other (enveloped / overlapping) => distance 0
     *      - All combinations of triangles in A and B -> minimum of the triangle-triangle closest distances
     *
     * 2) Openness (OpennessPercent)
     *      - Direction from A to B; vertices of both Volumes are projected on the plane normal to it and the common range is sampled by a UV grid
     *      - From each grid point a ray is shot in this direction → check if it hits the model BVH
     *      - Openness% = (number of rays that did not hit) / (number of all rays) × 100
     *      - The grid resolution is limited for performance.
     *
     * 3) Facing Faces (FindFacingFaces)
     *      - Divide each closed surface into planes (triangles with the same normal and plane position)
     *      - A combination is facing when the angle between the normals is 180° ± tolerance, n·(B-A)>0 and the gap is within MaxDistance
     *      - The overlap area of the two faces is measured on the plane of A
     */
    internal class ZoneAnalyzer
    {
        // ------------------------------------------------ ------------------
        // Basic math / Volume
        // ------------------------------------------------ ------------------
        internal struct Vec3
        {
            public double X, Y, Z;
            public Vec3(double x, double y, double z) { X = x; Y = y; Z = z; }
            public static Vec3 operator +(Vec3 a, Vec3 b) { return new Vec3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
            public static Vec3 operator -(Vec3 a, Vec3 b) { return new Vec3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
            public static Vec3 operator *(Vec3 a, double s) { return new Vec3(a.X * s, a.Y * s, a.Z * s); }
            public double Dot(Vec3 b) { return X * b.X + Y * b.Y + Z * b.Z; }
            public Vec3 Cross(Vec3 b) { return new Vec3(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X); }
            public double Length { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
            public Vec3 Normalized()
            {
                double l = Length;
                // Vectors shorter than 1e-12 normalize to zero, and callers test the length
                // afterwards.
                return l < 1e-12 ? new Vec3(0, 0, 0) : new Vec3(X / l, Y / l, Z / l);
            }
            public static double Distance(Vec3 a, Vec3 b) { return (a - b).Length; }
        }

        // Volume = vertices + triangle indices (closed surface reconstructed from multiple meshes).
        internal class Volume
        {
            public string Name;
            public bool Visible = true;
            public List<Vec3> Vertices = new List<Vec3>();
            public List<int[]> Triangles = new List<int[]>();   // vertex indices (index to Vertices)
            public Vec3 Centroid()
            {
                // This is the vertex average, not the area or volume centroid. An empty Volume
                // gives the origin.
                if (Vertices.Count == 0) return new Vec3(0, 0, 0);
                Vec3 s = new Vec3(0, 0, 0);
                foreach (Vec3 v in Vertices) s = s + v;
                return s * (1.0 / Vertices.Count);
            }
            public void Bounds(out Vec3 min, out Vec3 max)
            {
                // For an empty Volume, both corners are the origin.
                if (Vertices.Count == 0) { min = max = new Vec3(0, 0, 0); return; }
                min = max = Vertices[0];
                foreach (Vec3 v in Vertices)
                {
                    min = new Vec3(Math.Min(min.X, v.X), Math.Min(min.Y, v.Y), Math.Min(min.Z, v.Z));
                    max = new Vec3(Math.Max(max.X, v.X), Math.Max(max.Y, v.Y), Math.Max(max.Z, v.Z));
                }
            }
        }

        // ------------------------------------------------ ------------------
        // Options / Result
        // ------------------------------------------------ ------------------
        internal class AnalysisContext
        {
            // Delegate of cancellation query (a method at the caller returns whether a cancellation is requested)
            public Func<bool> IsCancelRequested;
            // Progress delegate (caller receives progress with 0..100)
            public Action<int> ReportProgress;

            /// <summary>
            /// Without a delegate, the context is never canceled.
            /// </summary>
            internal bool Canceled { get { return IsCancelRequested != null && IsCancelRequested(); } }
            internal void Report(int percent)
            {
                if (ReportProgress == null) return;
                if (percent < 0) percent = 0;
                if (percent > 100) percent = 100;
                ReportProgress(percent);
            }
        }

        internal class Options
        {
            public double AdjacencyMaxDistance = 500.0;
            public double CellSize = 200.0;   // Grid cell size for voxelization and ray sampling
            public double SearchMargin = 0.0;   // Outward expansion of search space (0=auto)
            public AnalysisContext Context;     // For progress/cancellation (nullable)
        }

        internal class FacingOptions
        {
            public double AngleToleranceDeg = 5.0;    // Deviation from 180° (facing threshold)
            public double MaxDistance = 1000.0;       // Maximum allowable gap
            public double CellSize = 200.0;         // Overlap surface rasterization fineness
            public AnalysisContext Context;         // For progress/cancellation (nullable)
        }

        // ------------------------------------------------ ------------------
        // Internal storage
        // ------------------------------------------------ ------------------
        private readonly List<Volume> _volumes = new List<Volume>();

        public IReadOnlyList<Volume> Volumes { get { return _volumes; } }
        public void ClearVolumes() { _volumes.Clear(); }
        /// <summary>
        /// Null is ignored. Every analysis method addresses Volumes by insertion index, and
        /// ClearVolumes invalidates those indices.
        /// </summary>
        public void AddVolume(Volume v) { if (v != null) _volumes.Add(v); }
        public int VolumeCount { get { return _volumes.Count; } }

        // All model triangles (used for openness rays and voxelization). BVH (for acceleration) is built and cached
        // lazily when calculating.
        private readonly List<Vec3> _modelTri = new List<Vec3>();  // 3 dots x number of triangles
        private Bvh _bvh;
        private bool _bvhDirty = true;

        private Bvh ModelBvh()
        {
            // The BVH is rebuilt on first use after any ClearModel or AddModelTriangle.
            if (_bvhDirty || _bvh == null) { _bvh = new Bvh(_modelTri); _bvhDirty = false; }
            return _bvh;
        }

        /// <summary>Clear all triangles of the entire model.</summary>
        public void ClearModel() { _modelTri.Clear(); _bvhDirty = true; }
        /// <summary>Add one model triangle (3 vertices in drawing coordinates).</summary>
        public void AddModelTriangle(Vec3 a, Vec3 b, Vec3 c)
        {
            _modelTri.Add(a); _modelTri.Add(b); _modelTri.Add(c);
            _bvhDirty = true;
        }
        /// <summary>Number of acquired model triangles.</summary>
        public int ModelTriangleCount { get { return _modelTri.Count / 3; } }

        // ==============================================================
        // Calculation 1/3: Minimum distance (closest distance of triangle-triangle surface)
        // ==============================================================
        /// <summary>Minimum distance between Volume a and Volume b.</summary>
        public double MinDistanceBetween(int a, int b, AnalysisContext ctx = null)
        {
            Vec3 pa, pb;
            return MinDistanceBetween(a, b, out pa, out pb, ctx);
        }
        /// <summary>
        /// Minimum distance between Volume a and Volume b + one closest pair of points (pointA=closest point on A side, pointB=closest point on B side).
        /// If one Volume encloses a vertex of the other, that vertex is returned as pointA=pointB.
        /// </summary>
        public double MinDistanceBetween(int a, int b, out Vec3 pointA, out Vec3 pointB, AnalysisContext ctx = null)
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            Volume va = _volumes[a];
            Volume vb = _volumes[b];
            pointA = new Vec3(0, 0, 0);
            pointB = new Vec3(0, 0, 0);

            // Check enveloped relationship first -> distance 0, with a representative vertex inside as the same point pair
            Vec3 inside;
            // A vertex of either Volume lying inside the other gives 0 at once. Nested surfaces
            // would otherwise report the gap between them.
            if (TryFindVertexInside(va, vb, out inside) || TryFindVertexInside(vb, va, out inside))
            {
                pointA = inside; pointB = inside;
                return 0.0;
            }

            // Evaluate all triangle-triangle combinations and record the closest pair and distance at the same time
            if (ctx != null && ctx.Canceled) return double.NaN;
            double min = double.MaxValue;
            int processed = 0;
            int totalA = va.Triangles.Count;
            // The work grows with the number of triangles in A times the number in B.
            foreach (Vec3[] ta in TrianglesOf(va))
            {
                // Cancellation and progress are checked every 16 A-triangles.
                if (ctx != null && (processed & 15) == 0)
                {
                    if (ctx.Canceled) return double.NaN;
                    if (totalA > 0) ctx.Report(100 * processed / totalA);
                }
                processed++;
                foreach (Vec3[] tb in TrianglesOf(vb))
                {
                    Vec3 cpA, cpB;
                    double d = TriTriDistance(ta[0], ta[1], ta[2], tb[0], tb[1], tb[2], out cpA, out cpB);
                    if (d < min) { min = d; pointA = cpA; pointB = cpB; }
                    if (min <= 0.0) return 0.0;    // Short-circuit on contact
                }
            }
            // min is still MaxValue only when a Volume has no triangles, and then 0 is returned.
            return min == double.MaxValue ? 0.0 : min;
        }

        // ==============================================================
        // Calculate 1.5/3: Maximum passable sphere radius (chamfer distance transform + Union-Find)
        // ==============================================================
        /// <summary>
        /// Maximum radius of the sphere that can pass (continuously migrate) between Volume a and Volume b.
        ///
        /// Implementation: The AABB of both Volumes (+ SearchMargin) is voxelized with CellSize (coarsened if too many cells).
        /// Voxels touched by model triangles are solid; for the other voxels the distance to the nearest solid voxel
        /// is calculated by a two-pass chamfer transform over the 26-neighbourhood.
        /// Open voxels are then added in descending order of that clearance and joined by Union-Find; the clearance
        /// at which a cluster first contains voxels of both A and B is returned.
        ///
        /// Return value: maximum radius, double.PositiveInfinity = no solid voxel in the search space,
        /// 0 = A and B are not connected. Returns NaN when canceled via the Context.
        /// </summary>
        public double MaxPassableSphereRadius(int a, int b, Options opt = null)
        {
            if (opt == null) opt = new Options();
            AnalysisContext ctx = opt.Context;
            Volume va = _volumes[a];
            Volume vb = _volumes[b];

            // AABB of common enclosure = Bounds(a) ∪ Bounds(b) + Margin
            Vec3 amin, amax, bmin, bmax;
            va.Bounds(out amin, out amax);
            vb.Bounds(out bmin, out bmax);
            Vec3 roiMin = new Vec3(Math.Min(amin.X, bmin.X), Math.Min(amin.Y, bmin.Y), Math.Min(amin.Z, bmin.Z));
            Vec3 roiMax = new Vec3(Math.Max(amax.X, bmax.X), Math.Max(amax.Y, bmax.Y), Math.Max(amax.Z, bmax.Z));
            // With default options the margin is max(500, 2·200) = 500 on every side.
            double margin = opt.SearchMargin > 0 ? opt.SearchMargin : Math.Max(opt.AdjacencyMaxDistance, opt.CellSize * 2);
            roiMin = roiMin - new Vec3(margin, margin, margin);
            roiMax = roiMax + new Vec3(margin, margin, margin);
            Vec3 ext = roiMax - roiMin;

            // Grid: common size. Use CellSize as much as possible, coarsen it while the cell count exceeds 1.5M
            const long MAX_CELLS = 1500000;
            // Without a usable CellSize, the largest box extent is split into 48 cells, e.g. 9600
            // → 200.
            double cell = opt.CellSize > 1e-6 ? opt.CellSize : (Math.Max(ext.X, Math.Max(ext.Y, ext.Z)) / 48.0);
            // Guards against a zero-size box making the cell size zero and the divisions below
            // fail.
            if (cell < 1e-9) cell = 1.0;
            int nx, ny, nz;
            for (;;)
            {
                nx = Math.Max(1, (int)Math.Ceiling(ext.X / cell));
                ny = Math.Max(1, (int)Math.Ceiling(ext.Y / cell));
                nz = Math.Max(1, (int)Math.Ceiling(ext.Z / cell));
                // The product is taken in long so that a large grid cannot overflow int before the
                // limit test.
                long total = (long)nx * ny * nz;
                if (total <= MAX_CELLS) break;
                // Each 1.5× step cuts the cell count by about 3.4×. Example: a 60000×30000×10000
                // box at cell 200 gives 300·150·50 = 2,250,000 cells. At cell 300 it gives
                // 200·100·34 = 680,000.
                cell *= 1.5;
            }
            // This fits in int because the loop only ends at 1.5M cells or fewer.
            int n = nx * ny * nz;

            // Determining "solid" voxels: sample positions at regular intervals on each model triangle.
            // The voxel that each sample position hits becomes solid (the surface shell only).
            // Limited to triangles overlapping the search box (Bvh.QueryBox).
            bool[] solid = new bool[n];
            int nxL = nx, nyL = ny, nzL = nz;
            double cellL = cell;
            Vec3 roiMinL = roiMin;
            ModelBvh().QueryBox(roiMin, roiMax, delegate(int t)
            {
                Vec3 v0 = _modelTri[t * 3], v1 = _modelTri[t * 3 + 1], v2 = _modelTri[t * 3 + 2];
                double lenMax = Math.Max((v1 - v0).Length, Math.Max((v2 - v1).Length, (v0 - v2).Length));
                // About one sample per cell along the longest edge is enough to hit every touched voxel
                int segs = Math.Max(1, (int)Math.Ceiling(lenMax / cellL));
                // i + j ≤ segs walks a triangular lattice of (segs+1)(segs+2)/2 points, 10 for
                // segs = 3, all inside or on the triangle.
                for (int i = 0; i <= segs; i++)
                {
                    for (int j = 0; j <= segs - i; j++)
                    {
                        double u = (double)i / segs, v = (double)j / segs;
                        Vec3 p = v0 + (v1 - v0) * u + (v2 - v0) * v;
                        int ix = (int)((p.X - roiMinL.X) / cellL);
                        int iy = (int)((p.Y - roiMinL.Y) / cellL);
                        int iz = (int)((p.Z - roiMinL.Z) / cellL);
                        // A triangle that only partly overlaps the box produces samples outside
                        // the grid, and those are dropped.
                        if (ix < 0 || iy < 0 || iz < 0 || ix >= nxL || iy >= nyL || iz >= nzL) continue;
                        solid[ix + nxL * (iy + nyL * iz)] = true;
                    }
                }
            });
            if (ctx != null) { if (ctx.Canceled) return double.NaN; ctx.Report(20); }

            // If there is no solid voxel at all, nothing limits the sphere
            bool anySolid = false;
            for (int i = 0; i < n; i++)
            {
                if (solid[i]) { anySolid = true; break; }
            }
            // No solid voxel means nothing limits the sphere, so callers get PositiveInfinity
            // rather than a radius.
            if (!anySolid) return double.PositiveInfinity;

            // Initial distance of open voxels: larger than any distance inside the search box
            double BIG = ext.X + ext.Y + ext.Z + cell;
            double[] clear = new double[n];
            for (int i = 0; i < n; i++) clear[i] = solid[i] ? 0.0 : BIG;

            // Chamfer distance for 26 neighbourhoods: Two passes of forward (i=0…) and reverse (…i=n-1)
            // Step costs between adjacent voxels: face=cell, edge=√2·cell, corner=√3·cell
            double w1 = cell;
            double w2 = cell * 1.4142135623730951;
            double w3 = cell * 1.7320508075688772;

            // Forward: consider only the already visited neighbours (order in z, y, x order)
            for (int kz = 0; kz < nz; kz++)
            {
                // Progress runs 20–40 % in the forward pass, 40–60 % in the reverse pass and 60–80
                // % during flagging.
                if (ctx != null) { if (ctx.Canceled) return double.NaN; ctx.Report(20 + 20 * kz / Math.Max(1, nz)); }
                for (int ky = 0; ky < ny; ky++)
                    for (int kx = 0; kx < nx; kx++)
                    {
                        int idx = kx + nx * (ky + ny * kz);
                        // Solid voxels hold 0 and act as the distance sources. An open voxel never
                        // reaches 0, because every step cost is positive.
                        if (clear[idx] == 0.0) continue;
                        clear[idx] = ChamferMin(clear, clear[idx], kx, ky, kz, nx, ny, nz, w1, w2, w3, true);
                    }
            }
            // Reverse: In the opposite order, taking over the neighbours visited in this pass.
            for (int kz = nz - 1; kz >= 0; kz--)
            {
                if (ctx != null) { if (ctx.Canceled) return double.NaN; ctx.Report(40 + 20 * (nz - kz) / Math.Max(1, nz)); }
                for (int ky = ny - 1; ky >= 0; ky--)
                    for (int kx = nx - 1; kx >= 0; kx--)
                    {
                        int idx = kx + nx * (ky + ny * kz);
                        if (clear[idx] == 0.0) continue;
                        // The reverse pass reads the other 13 neighbours. After both passes, each
                        // voxel has taken in distances from every direction.
                        clear[idx] = ChamferMin(clear, clear[idx], kx, ky, kz, nx, ny, nz, w1, w2, w3, false);
                    }
            }

            // Set flags for each open voxel: flag=1 inside A / flag=2 inside B / both (=3)
            int[] seed = new int[n];
            for (int kz = 0; kz < nz; kz++)
            {
                if (ctx != null) { if (ctx.Canceled) return double.NaN; ctx.Report(60 + 20 * kz / Math.Max(1, nz)); }
                for (int ky = 0; ky < ny; ky++)
                    for (int kx = 0; kx < nx; kx++)
                    {
                        int idx = kx + nx * (ky + ny * kz);
                        if (solid[idx]) continue;
                        // The test point is the voxel center.
                        Vec3 p = roiMin + new Vec3((kx + 0.5) * cell, (ky + 0.5) * cell, (kz + 0.5) * cell);
                        int flag = 0;
                        if (PointInside(va, p)) flag |= 1;
                        if (PointInside(vb, p)) flag |= 2;
                        seed[idx] = flag;
                    }
            }

            // If no open voxel is flagged for A (or B), flag the open voxel nearest to its centroid.
            EnsureSeedNonSolid(seed, solid, 1, va.Centroid(), roiMin, cell, nx, ny, nz);
            EnsureSeedNonSolid(seed, solid, 2, vb.Centroid(), roiMin, cell, nx, ny, nz);

            // Union-Find over open voxels only
            UnionFind uf = new UnionFind(n);
            bool[] alive = new bool[n];
            // Add open voxels in descending order of clearance and join them with already added neighbours.
            // The clearance at which A and B first end up in the same cluster is the passable radius.
            List<int> order = new List<int>(n);
            for (int i = 0; i < n; i++) if (!solid[i]) order.Add(i);
            // Comparing q against p sorts by descending clearance. List.Sort is not stable, so
            // voxels with equal clearance come in no fixed order.
            order.Sort(delegate(int p, int q) { return clear[q].CompareTo(clear[p]); });
            int[] rootFlag = new int[n];
            double bestRadius = 0.0;
            int doneCount = 0;
            int[] nbIdx = new int[6];
            foreach (int idx in order)
            {
                // Cancellation and progress are checked once every 8192 voxels.
                if (ctx != null && (doneCount & 8191) == 0)
                {
                    if (ctx.Canceled) return double.NaN;
                    // Progress 80-100% in this section
                    ctx.Report(80 + 20 * doneCount / Math.Max(1, order.Count));
                }
                doneCount++;
                alive[idx] = true;
                // The voxel's own flag goes in before any neighbour is joined. A voxel flagged 3
                // (inside both A and B) therefore ends the search at its own clearance.
                rootFlag[uf.Find(idx)] |= seed[idx];
                // This inverts idx = ix + nx·(iy + ny·iz). Example: nx=4, ny=3, idx=17 gives iz=1,
                // iy=1, ix=1.
                int iz = idx / (nx * ny), iy = (idx / nx) % ny, ix = idx % nx;
                int nbCount = 0;
                // Only the 6 face neighbours join clusters. Two open voxels that touch only at an
                // edge or corner stay unconnected.
                if (ix > 0) nbIdx[nbCount++] = idx - 1;
                if (ix + 1 < nx) nbIdx[nbCount++] = idx + 1;
                if (iy > 0) nbIdx[nbCount++] = idx - nx;
                if (iy + 1 < ny) nbIdx[nbCount++] = idx + nx;
                if (iz > 0) nbIdx[nbCount++] = idx - nx * ny;
                if (iz + 1 < nz) nbIdx[nbCount++] = idx + nx * ny;
                for (int k = 0; k < nbCount; k++)
                {
                    int nb = nbIdx[k];
                    // A neighbour joins only if it was already added, i.e. its clearance is not
                    // below the current one. Solid voxels are never added.
                    if (!alive[nb] || solid[nb]) continue;
                    int ra = uf.Find(idx), rb = uf.Find(nb);
                    if (ra == rb) continue;
                    // Both flags are read before Union, because afterwards one of the two is no
                    // longer a root.
                    int newFlag = rootFlag[ra] | rootFlag[rb];
                    uf.Union(ra, rb);
                    // Union may make either root the new root, so the merged flags are written to
                    // whichever root Find now returns. The absorbed root's entry is never read
                    // again.
                    rootFlag[uf.Find(idx)] = newFlag;
                }
                int root = uf.Find(idx);
                if ((rootFlag[root] & 3) == 3)
                {
                    // Voxels are added in descending clearance order, so every voxel already added
                    // has clearance at least clear[idx]. The first join of A and B therefore
                    // happens at the bottleneck, and a sphere of this radius fits along the whole
                    // connecting path.
                    bestRadius = Math.Max(0.0, clear[idx]);
                    break;
                }
            }
            if (ctx != null) ctx.Report(100);
            // This stays 0 when no cluster ever holds both flags, meaning A and B are not
            // connected through open voxels.
            return bestRadius;
        }

        // Chamfer update of a voxel from the half of its 26 neighbours already visited in the current pass direction.
        private static double ChamferMin(double[] clear, double d, int ix, int iy, int iz,
                                         int nx, int ny, int nz, double w1, double w2, double w3, bool forward)
        {
            // Forward uses the neighbours with dz<0, or dz==0 && dy<0, or dz==0 && dy==0 && dx<0; reverse the others
            for (int dz = -1; dz <= 1; dz++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    for (int dx = -1; dx <= 1; dx++)
                    {
                        if (dx == 0 && dy == 0 && dz == 0) continue;
                        // Exactly 13 of the 26 neighbours satisfy this: those earlier in z, y, x
                        // scan order. The reverse pass takes the remaining 13.
                        bool isForwardDir = (dz < 0) || (dz == 0 && dy < 0) || (dz == 0 && dy == 0 && dx < 0);
                        if (forward != isForwardDir) continue;
                        int jx = ix + dx, jy = iy + dy, jz = iz + dz;
                        if (jx < 0 || jy < 0 || jz < 0 || jx >= nx || jy >= ny || jz >= nz) continue;
                        int j = jx + nx * (jy + ny * jz);
                        int manhattan = Math.Abs(dx) + Math.Abs(dy) + Math.Abs(dz);
                        // The sum of absolute offsets is 1 for a face neighbour, 2 for an edge
                        // neighbour and 3 for a corner neighbour.
                        double cost = manhattan == 1 ? w1 : (manhattan == 2 ? w2 : w3);
                        double cand = clear[j] + cost;
                        if (cand < d) d = cand;
                    }
                }
            }
            return d;
        }

        // If no voxel carries the flag yet, set it on the open voxel nearest to the center
        private static void EnsureSeedNonSolid(int[] seed, bool[] solid, int flag,
                                               Vec3 center, Vec3 roiMin, double cell,
                                               int nx, int ny, int nz)
        {
            // ignore if already assigned in any voxel
            for (int i = 0; i < seed.Length; i++)
                if ((seed[i] & flag) != 0) return;

            // Voxel containing the center (clamped to the grid), then growing rings around it.
            int cix = Clamp((int)((center.X - roiMin.X) / cell), 0, nx - 1);
            int ciy = Clamp((int)((center.Y - roiMin.Y) / cell), 0, ny - 1);
            int ciz = Clamp((int)((center.Z - roiMin.Z) / cell), 0, nz - 1);

            // This many rings reach every voxel from any start inside the grid. If every voxel is
            // solid, no flag is set.
            int maxRing = Math.Max(nx, Math.Max(ny, nz));
            for (int ring = 0; ring <= maxRing; ring++)
            {
                for (int dz = -ring; dz <= ring; dz++)
                    for (int dy = -ring; dy <= ring; dy++)
                        for (int dx = -ring; dx <= ring; dx++)
                        {
                            // Only the shell at Chebyshev distance ring is tested, and ring 0 is
                            // the center voxel itself. The first open voxel in scan order on the
                            // nearest shell receives the flag.
                            if (Math.Max(Math.Abs(dx), Math.Max(Math.Abs(dy), Math.Abs(dz))) != ring) continue; // only surface
                            int jx = cix + dx, jy = ciy + dy, jz = ciz + dz;
                            if (jx < 0 || jy < 0 || jz < 0 || jx >= nx || jy >= ny || jz >= nz) continue;
                            int idx = jx + nx * (jy + ny * jz);
                            if (solid[idx]) continue;
                            seed[idx] |= flag;
                            return;
                        }
            }
        }

        private static int Clamp(int v, int lo, int hi) { return v < lo ? lo : (v > hi ? hi : v); }

        // ==============================================================
        // Calculation 2/3: Openness (projection on the plane normal to A→B + ray sampling by UV grid)
        // ==============================================================
        /// <summary>
        /// Percentage of rays from Volume a towards Volume b that hit no model triangle.
        /// 0 = completely blocked / 100 = completely open
        /// </summary>
        public double OpennessPercent(int a, int b, Options opt = null)
        {
            if (opt == null) opt = new Options();
            AnalysisContext ctx = opt.Context;
            Volume va = _volumes[a];
            Volume vb = _volumes[b];

            // Direction from A's center to B's center
            Vec3 ca = va.Centroid(), cb = vb.Centroid();
            Vec3 n = cb - ca;
            // Coincident centroids give no direction, and the result is 0 %.
            if (n.Length < 1e-9) return 0.0;
            n = n.Normalized();

            // Make one orthogonal (U,V) plane normal to n.
            Vec3 U = Math.Abs(n.X) < 0.9 ? new Vec3(1, 0, 0) : new Vec3(0, 1, 0);
            Vec3 u = n.Cross(U).Normalized();
            // n, u and v are unit length and mutually orthogonal.
            Vec3 v = n.Cross(u).Normalized();

            // Reference point = midpoint center between Volume a/b to make the projection centered
            Vec3 mid = (ca + cb) * 0.5;

            double aU0, aU1, aV0, aV1, bU0, bU1, bV0, bV1;
            ProjRange(va, mid, u, v, out aU0, out aU1, out aV0, out aV1);
            ProjRange(vb, mid, u, v, out bU0, out bU1, out bV0, out bV1);
            double idU0 = Math.Max(aU0, bU0), idU1 = Math.Min(aU1, bU1);
            double idV0 = Math.Max(aV0, bV0), idV1 = Math.Min(aV1, bV1);
            // If the projections do not overlap on the (U,V) plane, the result is 0 %, the same
            // value as fully blocked.
            if (idU1 <= idU0 || idV1 <= idV0) return 0.0;   // U/V no interval = no overlap on the surface

            // The fallback splits the center distance into 48 cells.
            double cell = opt.CellSize > 1e-6 ? opt.CellSize : (cb - ca).Length / 48.0;
            if (cell < 1e-6) cell = 1.0;
            Bvh bvh = ModelBvh();

            double centerDist = (cb - ca).Length;
            double startOffset = 2.0 * cell;    // Rays start slightly behind A's centroid
            // Rays run from 2·cell behind A's centroid to 2·cell beyond B's centroid, a length of
            // centerDist + 4·cell.
            double tmax = centerDist + 2.0 * startOffset;

            // Grid resolution: adopt cell size and coarsen the grid if it becomes too large
            const long MAX_POINTS = 300000;
            // There are at least 8 steps per axis, so at least 64 rays.
            int uSteps = Math.Max(8, (int)Math.Ceiling((idU1 - idU0) / cell));
            int vSteps = Math.Max(8, (int)Math.Ceiling((idV1 - idV0) / cell));
            while ((long)uSteps * vSteps > MAX_POINTS)
            {
                // Each pass shrinks both axes to 2/3. Example: 1000×1000 = 1,000,000 → 666×666 =
                // 443,556 → 444×444 = 197,136.
                uSteps = Math.Max(8, uSteps * 2 / 3);
                vSteps = Math.Max(8, vSteps * 2 / 3);
            }

            int open = 0, total = 0;
            for (int vi = 0; vi < vSteps; vi++)
            {
                if (ctx != null) { if (ctx.Canceled) return double.NaN; ctx.Report(100 * vi / vSteps); }
                for (int ui = 0; ui < uSteps; ui++)
                {
                    // Samples sit at the cell centers of the common range.
                    double uu = idU0 + (idU1 - idU0) * (ui + 0.5) / uSteps;
                    double vv = idV0 + (idV1 - idV0) * (vi + 0.5) / vSteps;
                    // Start point is shifted back against the direction by startOffset
                    Vec3 o = ca + u * uu + v * vv - n * startOffset;
                    total++;
                    if (!bvh.RayHit(o, n, tmax)) open++;
                }
            }
            if (ctx != null) ctx.Report(100);
            if (total == 0) return 0.0;
            // Example: 150 open rays out of 200 gives 75 %.
            return 100.0 * open / total;
        }

        // Projection range [min,max] of the vertex of Volume onto the (U,V) plane (origin=mid)
        private static void ProjRange(Volume vol, Vec3 mid, Vec3 u, Vec3 v,
                                      out double u0, out double u1, out double v0, out double v1)
        {
            u0 = v0 = double.MaxValue; u1 = v1 = double.MinValue;
            foreach (Vec3 p in vol.Vertices)
            {
                Vec3 d = p - mid;
                double pu = d.Dot(u), pv = d.Dot(v);
                if (pu < u0) u0 = pu; if (pu > u1) u1 = pu;
                if (pv < v0) v0 = pv; if (pv > v1) v1 = pv;
            }
            // An empty Volume gives the range [0,0], so the overlap test in OpennessPercent yields
            // 0 %.
            if (u0 > u1) { u0 = u1 = 0; }
            if (v0 > v1) { v0 = v1 = 0; }
        }

        // ==============================================================
        // Calculation 3/3: Surface facing (plane grouping + overlap area on the plane)
        // ==============================================================
        internal class FacingFace
        {
            public double AngleErrorDeg;    // Deviation from 180° of the opposite faces
            public double Distance;         // Gap between faces (along A's normal)
            public double OverlapArea;      // Overlap area on the surface
            public Vec3 NormalA, NormalB;   // Normals of the two faces
            public Vec3 Center;             // overlap range center coordinates
            public double AreaA, AreaB;     // Triangle aggregation area of each surface (size of surface)
        }

        public List<FacingFace> FindFacingFaces(int a, int b, FacingOptions opt = null)
        {
            if (opt == null) opt = new FacingOptions();
            AnalysisContext ctx = opt.Context;
            // 1) Extract planar regions (same normal × same plane) for each Volume
            List<MeshFace> fa = ExtractFaces(_volumes[a]);
            List<MeshFace> fb = ExtractFaces(_volumes[b]);

            List<FacingFace> result = new List<FacingFace>();
            for (int i = 0; i < fa.Count; i++)
            {
                // Cancellation returns null, not an empty list.
                if (ctx != null) { if (ctx.Canceled) return null; ctx.Report(100 * i / Math.Max(1, fa.Count)); }
                MeshFace A = fa[i];
                foreach (MeshFace B in fb)
                {
                    // Facing condition: angle between the normals close to 180° (dot = -1)
                    double dot = A.Normal.Dot(B.Normal);
                    // acos(-dot) is the deviation from exactly opposite normals, so dot = -1 gives
                    // 0°. The clamp keeps rounding from pushing the argument outside [-1,1], where
                    // Acos returns NaN. Example: dot = -0.996 gives about 5.1°, which the default
                    // 5° rejects.
                    double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, -dot))) * 180.0 / Math.PI;
                    if (angle > opt.AngleToleranceDeg) continue;

                    // Direction of A -> B: Must be n·(Bc-Ac)>0
                    Vec3 dirAB = B.Centroid - A.Centroid;
                    double depth = A.Normal.Dot(dirAB);
                    // B's centroid must lie in front of A's outward normal. Faces with B behind A
                    // are skipped, and so are coplanar ones (depth 0).
                    if (depth <= 0) continue;
                    // The gap runs from centroid to centroid along A's normal, not as the shortest
                    // distance between the faces.
                    double gap = depth;
                    if (gap > opt.MaxDistance) continue;

                    // Overlap surface: project both onto A's plane in 2D and intersect
                    Vec3 c;
                    double overlap = OverlapArea(A, B, opt.CellSize, out c);
                    // Pairs whose footprints do not overlap on A's plane are not reported.
                    if (overlap <= 0) continue;

                    result.Add(new FacingFace
                    {
                        AngleErrorDeg = angle,
                        Distance = gap,
                        OverlapArea = overlap,
                        NormalA = A.Normal,
                        NormalB = B.Normal,
                        Center = c,
                        AreaA = A.Area,
                        AreaB = B.Area,
                    });
                }
            }
            // In descending order of overlap surface area
            result.Sort(delegate(FacingFace x, FacingFace y) { return y.OverlapArea.CompareTo(x.OverlapArea); });
            if (ctx != null) ctx.Report(100);
            return result;
        }

        // Planar group of triangles
        private class MeshFace
        {
            public Vec3 Normal;         // Outward normal (area-weighted aggregation)
            public Vec3 Centroid;       // Area-weighted average of triangle coordinates
            public double Area;         // Total area
            public List<Vec3[]> Tris = new List<Vec3[]>(); // Member triangles (original coordinates)
        }

        // Extract planar regions of a Volume: normal quantization (0.001 lattice) × plane position quantization (bounding box diagonal × 1e-5)
        private static List<MeshFace> ExtractFaces(Volume v)
        {
            Vec3 min, max;
            v.Bounds(out min, out max);
            double diag = (max - min).Length;
            if (diag < 1e-9) diag = 1.0;
            // A step of 0.001 in a unit-vector component is about 0.001 rad, or 0.057°.
            const double normQuant = 0.001;     // Normal direction quantization resolution (~0.057°)
            // Example: a diagonal of 1000 gives 0.01. The quantum never drops below 0.001.
            double planeQuant = Math.Max(0.001, diag * 1e-5); // plane offset quantization

            Dictionary<string, MeshFace> map = new Dictionary<string, MeshFace>();
            // Accumulate the same plane by area-weighted normal total + centroid total.
            Dictionary<string, Vec3> nSum = new Dictionary<string, Vec3>();
            Dictionary<string, Vec3> cSum = new Dictionary<string, Vec3>();

            foreach (int[] t in v.Triangles)
            {
                Vec3 p0 = v.Vertices[t[0]], p1 = v.Vertices[t[1]], p2 = v.Vertices[t[2]];
                Vec3 e1 = p1 - p0, e2 = p2 - p0;
                Vec3 cross = e1.Cross(e2);
                double cl = cross.Length;
                // Zero-area triangles have no normal and are left out of every group.
                if (cl < 1e-12) continue;
                double area = cl * 0.5;
                // The normal follows the triangle's winding, so opposite windings of the same
                // plane form separate groups.
                Vec3 normal = cross * (1.0 / cl);
                // Plane offset along the normal
                double planeOffset = normal.Dot(p0);
                // Triangles share a group only if all four rounded values match. Example: unit
                // normal (0,0,1) at offset 1234.5 with planeQuant 0.01 gives "0,0,1000|123450".
                // Values close to a rounding boundary can fall into neighbouring groups.
                string key = ((long)Math.Round(normal.X / normQuant)).ToString() + "," + ((long)Math.Round(normal.Y / normQuant)).ToString() + "," + ((long)Math.Round(normal.Z / normQuant)).ToString() + "|" + ((long)Math.Round(planeOffset / planeQuant)).ToString();
                MeshFace mf;
                if (!map.TryGetValue(key, out mf)) { mf = new MeshFace(); map[key] = mf; nSum[key] = new Vec3(0, 0, 0); cSum[key] = new Vec3(0, 0, 0); }
                mf.Tris.Add(new Vec3[] { p0, p1, p2 });
                mf.Area += area;
                nSum[key] = nSum[key] + normal * area;
                cSum[key] = cSum[key] + (p0 + p1 + p2) * (1.0 / 3.0) * area;
            }

            List<MeshFace> result = new List<MeshFace>();
            foreach (KeyValuePair<string, MeshFace> kv in map)
            {
                MeshFace mf = kv.Value;
                if (mf.Area < 1e-12) continue;
                // This is the area-weighted sum of nearly equal unit normals, renormalized.
                mf.Normal = nSum[kv.Key].Normalized();
                // The area-weighted sum of triangle centers divided by the total area gives the
                // area centroid.
                mf.Centroid = cSum[kv.Key] * (1.0 / mf.Area);
                result.Add(mf);
            }
            return result;
        }

        // Overlap area of two (nearly parallel) faces, measured by rasterization on the plane of face a
        private static double OverlapArea(MeshFace fa, MeshFace fb, double cell, out Vec3 center)
        {
            // This is the center returned when no overlap is found.
            center = fa.Centroid;
            if (cell < 1e-6) cell = 1.0;

            // Basis vector of surface a
            Vec3 n = fa.Normal;
            Vec3 U = Math.Abs(n.X) < 0.9 ? new Vec3(1, 0, 0) : new Vec3(0, 1, 0);
            Vec3 u = n.Cross(U).Normalized();
            Vec3 v = n.Cross(u).Normalized();
            Vec3 origin = fa.Centroid;

            // Triangles of A and B in 2D coordinates of A's plane
            List<double[]> ta = To2D(fa.Tris, origin, u, v);
            List<double[]> tb = To2D(fb.Tris, origin, u, v);

            // Common range = intersection of the 2D bounds of A and B
            double au0, au1, av0, av1, bu0, bu1, bv0, bv1;
            Bounds2D(ta, out au0, out au1, out av0, out av1);
            Bounds2D(tb, out bu0, out bu1, out bv0, out bv1);
            double u0 = Math.Max(au0, bu0), u1 = Math.Min(au1, bu1);
            double v0 = Math.Max(av0, bv0), v1 = Math.Min(av1, bv1);
            // Disjoint 2D bounds mean there is no overlap.
            if (u1 <= u0 || v1 <= v0) return 0.0;

            int uSteps = Math.Max(1, (int)Math.Ceiling((u1 - u0) / cell));
            int vSteps = Math.Max(1, (int)Math.Ceiling((v1 - v0) / cell));
            const long MAX_Q = 400000;
            while ((long)uSteps * vSteps > MAX_Q)
            {
                uSteps = Math.Max(1, uSteps * 2 / 3);
                vSteps = Math.Max(1, vSteps * 2 / 3);
            }
            // The actual sample pixel area changes slightly, so recalculate it.
            double realU = (u1 - u0) / uSteps, realV = (v1 - v0) / vSteps;
            double pixelArea = realU * realV;

            int hit = 0;
            Vec3 sum = new Vec3(0, 0, 0);
            for (int vi = 0; vi < vSteps; vi++)
            {
                for (int ui = 0; ui < uSteps; ui++)
                {
                    double uu = u0 + (ui + 0.5) * realU;
                    double vv = v0 + (vi + 0.5) * realV;
                    // A sample counts only if it lies in both footprints, i.e. in their
                    // intersection.
                    if (!InAnyTri(ta, uu, vv)) continue;
                    if (!InAnyTri(tb, uu, vv)) continue;
                    hit++;
                    // This accumulates the 3D position on A's plane, and the mean becomes Center.
                    sum = sum + origin + u * uu + v * vv;
                }
            }
            if (hit == 0) return 0.0;
            center = sum * (1.0 / hit);
            return hit * pixelArea;
        }

        // Convert triangles to (u,v) coordinates
        private static List<double[]> To2D(List<Vec3[]> tris, Vec3 org, Vec3 u, Vec3 v)
        {
            List<double[]> res = new List<double[]>();
            foreach (Vec3[] t in tris)
            {
                res.Add(new double[] {
                    (t[0] - org).Dot(u), (t[0] - org).Dot(v),
                    (t[1] - org).Dot(u), (t[1] - org).Dot(v),
                    (t[2] - org).Dot(u), (t[2] - org).Dot(v) });
            }
            return res;
        }

        // U/V extents of 2D triangles
        private static void Bounds2D(List<double[]> tris,
                                     out double u0, out double u1, out double v0, out double v1)
        {
            u0 = v0 = double.MaxValue; u1 = v1 = double.MinValue;
            foreach (double[] t in tris)
                for (int k = 0; k < 6; k += 2)
                {
                    if (t[k] < u0) u0 = t[k];
                    if (t[k] > u1) u1 = t[k];
                    if (t[k + 1] < v0) v0 = t[k + 1];
                    if (t[k + 1] > v1) v1 = t[k + 1];
                }
            if (u0 > u1) { u0 = u1 = 0; }
            if (v0 > v1) { v0 = v1 = 0; }
        }

        // Point-in-triangle test (2D)
        private static bool InAnyTri(List<double[]> tris, double pu, double pv)
        {
            foreach (double[] t in tris)
                if (PointInTri2D(pu, pv, t[0], t[1], t[2], t[3], t[4], t[5])) return true;
            return false;
        }
        private static bool PointInTri2D(double px, double py, double ax, double ay, double bx, double by, double cx, double cy)
        {
            double d1 = Sign(px, py, ax, ay, bx, by);
            double d2 = Sign(px, py, bx, by, cx, cy);
            double d3 = Sign(px, py, cx, cy, ax, ay);
            bool hasNeg = (d1 < 0) || (d2 < 0) || (d3 < 0);
            bool hasPos = (d1 > 0) || (d2 > 0) || (d3 > 0);
            // The point is inside or on an edge when the three signs do not mix, whichever way the
            // triangle winds.
            return !(hasNeg && hasPos);
        }
        private static double Sign(double px, double py, double ax, double ay, double bx, double by)
        {
            return (px - bx) * (ay - by) - (ax - bx) * (py - by);
        }

        // ------------------------------------------------ ------------------
        // Calculation 4: Directional contact positions (both ends on A/B surfaces of Min/Max distance)
        // ------------------------------------------------ ------------------

        // Result DTO (pairs of three-dimensional points in drawing coordinates)
        internal class DirectionalContact
        {
            public double MinDistance;
            public Vec3 MinPointA, MinPointB;
            public double MaxDistance;
            public Vec3 MaxPointA, MaxPointB;
        }

        /// <summary>
        /// Along the unit direction 'direction', casts rays from points on A's surface to the first hit on B's surface and
        /// from points on B's surface (opposite direction) to the first hit on A's surface, and
        /// returns the minimum distance (min) and maximum distance (max) with their end points.
        /// </summary>
        public DirectionalContact FindDirectionalContact(int a, int b, Vec3 direction, AnalysisContext ctx = null)
        {
            Volume va = _volumes[a], vb = _volumes[b];
            Vec3 dir = direction.Normalized();
            // A zero direction normalizes to the zero vector and is rejected.
            if (dir.Length < 0.5) return null;
            // If either Volume has no triangles, the result is null.
            if (va.Triangles.Count == 0 || vb.Triangles.Count == 0) return null;

            Vec3 amin, amax, bmin, bmax;
            va.Bounds(out amin, out amax);
            vb.Bounds(out bmin, out bmax);
            Vec3 roiMin = new Vec3(Math.Min(amin.X, bmin.X), Math.Min(amin.Y, bmin.Y), Math.Min(amin.Z, bmin.Z));
            Vec3 roiMax = new Vec3(Math.Max(amax.X, bmax.X), Math.Max(amax.Y, bmax.Y), Math.Max(amax.Z, bmax.Z));
            double diag = (roiMax - roiMin).Length;
            if (diag < 1e-9) return null;

            // Example: a diagonal of 1000 gives eps = 1e-4.
            double eps = Math.Max(1e-5, diag * 1e-7);             // Offset of the ray start position
            double maxDist = diag * 2.0;                           // Longer than any path through both Volumes

            List<Vec3> aTris = FlatTriangles(va);
            List<Vec3> bTris = FlatTriangles(vb);
            Bvh bvhA = new Bvh(aTris);
            Bvh bvhB = new Bvh(bTris);

            DirectionalContact acc = new DirectionalContact();
            acc.MinDistance = double.MaxValue;
            // Starting below 0 lets the first distance, even 0, become the maximum.
            acc.MaxDistance = -1.0;
            bool canceled = false;
            // Base sampling step is 1/128 of diag length. PickSampleStep coarsens it if needed.
            double baseStep = diag / 128.0;

            bool anyContactA = SweepDirectional(va, bvhA, bvhB, dir,
                                                PickSampleStep(va, dir, baseStep),
                                                eps, maxDist, true, acc, ctx, ref canceled);
            if (canceled) return null;

            // The second sweep runs from B against the direction, into the same accumulator.
            // fromIsA=false swaps the endpoints, so MinPointA and MaxPointA stay on A.
            bool anyContactB = SweepDirectional(vb, bvhB, bvhA, dir * -1.0,
                                                PickSampleStep(vb, dir * -1.0, baseStep),
                                                eps, maxDist, false, acc, ctx, ref canceled);
            if (canceled) return null;

            // The result is null when no ray from either side reached the other Volume.
            return (anyContactA || anyContactB) ? acc : null;
        }

        // Coarsens the sampling step until the estimated number of sample points on the triangles facing rayDir is at most 120000,
        // or until every counted triangle is sampled at its corners only and the estimate cannot drop further
        private static double PickSampleStep(Volume from, Vec3 rayDir, double baseStep)
        {
            double step = Math.Max(1e-9, baseStep);
            for (;;)
            {
                long est = 0;
                bool anyMulti = false;
                foreach (int[] t in from.Triangles)
                {
                    Vec3 p0 = from.Vertices[t[0]], p1 = from.Vertices[t[1]], p2 = from.Vertices[t[2]];
                    Vec3 cross = (p1 - p0).Cross(p2 - p0);
                    double cl = cross.Length;
                    if (cl < 1e-12) continue;                                  // degenerate triangle
                    // This uses the same filter as SweepDirectional, so the estimate counts only
                    // triangles that will be sampled.
                    if (cross.Dot(rayDir) / cl < 1e-6) continue;               // Not facing rayDir
                    double maxE = Math.Max((p1 - p0).Length, Math.Max((p2 - p1).Length, (p0 - p2).Length));
                    long segs = Math.Max(1L, (long)Math.Ceiling(maxE / step));
                    if (segs > 1) anyMulti = true;
                    // This matches the sweep's point count of (segs+1)(segs+2)/2, e.g. 15 for segs
                    // = 4.
                    est += (segs + 1) * (segs + 2) / 2;
                    // Counting stops once the limit is passed, and the step then grows by 1.5×.
                    if (est > 120000) break;
                }
                if (est <= 120000 || !anyMulti) return step;
                step *= 1.5;
            }
        }

        // Samples points on the triangles of Volume from that face rayDir and casts a ray from each to the target Volume.
        // rayDir: a→b for fromIsA=true; the reversed direction for fromIsA=false.
        // acc: accumulated minimum/maximum distances and their end points.
        // canceled: set to true when the ctx requests cancellation.
        // Returns true if any ray reached the target Volume.
        private static bool SweepDirectional(Volume from, Bvh fromBvh, Bvh toBvh, Vec3 rayDir,
                                             double step, double eps, double rayLen, bool fromIsA,
                                             DirectionalContact acc, AnalysisContext ctx, ref bool canceled)
        {
            bool any = false;
            int iter = 0;
            foreach (int[] t in from.Triangles)
            {
                Vec3 p0 = from.Vertices[t[0]], p1 = from.Vertices[t[1]], p2 = from.Vertices[t[2]];
                Vec3 cross = (p1 - p0).Cross(p2 - p0);
                double cl = cross.Length;
                if (cl < 1e-12) continue;                                      // degenerate triangle
                // Only triangles whose winding normal points along rayDir are sampled.
                if (cross.Dot(rayDir) / cl < 1e-6) continue;                   // Backside surface
                double maxE = Math.Max((p1 - p0).Length, Math.Max((p2 - p1).Length, (p0 - p2).Length));
                int segs = Math.Max(1, (int)Math.Ceiling(maxE / step));

                for (int i = 0; i <= segs; i++)
                    for (int j = 0; j <= segs - i; j++)
                    {
                        // Cancellation is checked every 1024 samples, and partial results stay in
                        // acc.
                        if (ctx != null && (iter & 1023) == 0 && ctx.Canceled) { canceled = true; return any; }
                        iter++;
                        double u = (double)i / segs, v = (double)j / segs;
                        Vec3 p = p0 + (p1 - p0) * u + (p2 - p0) * v;
                        Vec3 origin = p - rayDir * eps;  // Slight backward shift so that the target surface at contact is still hit

                        // Nearest hit on the target Volume along rayDir
                        double tTo;
                        if (!toBvh.RayNearest(origin, rayDir, rayLen, 0.0, out tTo)) continue;

                        // Skip if the ray hits the source Volume itself before reaching the target
                        double tBack;
                        // minT = 4·eps skips the source surface right at the shifted origin, which
                        // is hit near t = eps. Only a later crossing of the source counts.
                        bool boundedByA = fromBvh.RayNearest(origin, rayDir, tTo, eps * 4.0, out tBack);
                        // A source hit well before the target means the ray passes back through
                        // the source first, so the sample is discarded.
                        if (boundedByA && tBack < tTo - eps) continue;

                        // Subtracting the eps back-shift measures the distance from p.
                        double doff = tTo - eps;
                        if (doff < 0) doff = 0;   // Prevent trivial negative values
                        Vec3 pPast = p + rayDir * doff;
                        Vec3 ptA = fromIsA ? p : pPast;
                        Vec3 ptB = fromIsA ? pPast : p;
                        any = true;
                        if (doff < acc.MinDistance)
                        {
                            acc.MinDistance = doff;
                            acc.MinPointA = ptA;
                            acc.MinPointB = ptB;
                        }
                        if (doff > acc.MaxDistance)
                        {
                            acc.MaxDistance = doff;
                            acc.MaxPointA = ptA;
                            acc.MaxPointB = ptB;
                        }
                    }
            }
            return any;
        }

        private static List<Vec3> FlatTriangles(Volume v)
        {
            List<Vec3> res = new List<Vec3>(v.Triangles.Count * 3);
            foreach (int[] t in v.Triangles)
            {
                res.Add(v.Vertices[t[0]]);
                res.Add(v.Vertices[t[1]]);
                res.Add(v.Vertices[t[2]]);
            }
            return res;
        }

        // ------------------------------------------------ ------------------
        // Internal: Enumerate all triangles
        // ------------------------------------------------ ------------------
        private static IEnumerable<Vec3[]> TrianglesOf(Volume v)
        {
            foreach (int[] t in v.Triangles)
                yield return new Vec3[] { v.Vertices[t[0]], v.Vertices[t[1]], v.Vertices[t[2]] };
        }

        // Search for a vertex of inner that is inside outer (enveloped check)
        private static bool TryFindVertexInside(Volume inner, Volume outer, out Vec3 vertex)
        {
            foreach (Vec3 v in inner.Vertices)
            {
                if (PointInside(outer, v)) { vertex = v; return true; }
            }
            vertex = new Vec3(0, 0, 0);
            return false;
        }

        // Closed solid determination by ray intersection parity.
        // The ray is 6 directions in total (1 ordinary + 5 backup). If it is ambiguous in all of them, it returns false.
        internal static bool PointInside(Volume vol, Vec3 p)
        {
            if (vol == null || vol.Triangles.Count == 0) return false;
            Vec3 min, max;
            vol.Bounds(out min, out max);
            double diag = (max - min).Length;
            if (diag < 1e-12) return false;

            // AABB rapid elimination: If it is completely outside the AABB, it is guaranteed to be outside.
            double aabbTol = Math.Max(1e-9, diag * 1e-9);
            if (p.X < min.X - aabbTol || p.X > max.X + aabbTol) return false;
            if (p.Y < min.Y - aabbTol || p.Y > max.Y + aabbTol) return false;
            if (p.Z < min.Z - aabbTol || p.Z > max.Z + aabbTol) return false;

            double tTol = Math.Max(1e-12, diag * 1e-9);
            foreach (Vec3 dir in RayDirections)
            {
                bool amb;
                int hits = CountRayHits(vol, p, dir, tTol, out amb);
                // The first direction with an unambiguous count decides, and an odd count means
                // inside.
                if (!amb) return (hits & 1) == 1;
            }
            // If every direction is ambiguous, the point counts as outside.
            return false; // all ambiguous = treated as outside
        }

        // Number of intersections of ray and closed triangular surface (Möller-Trumbore).
        // Ambiguous cases (hit on an edge or vertex, origin on the surface) return ambiguous=true.
        private static int CountRayHits(Volume vol, Vec3 origin, Vec3 dir, double tTol, out bool ambiguous)
        {
            ambiguous = false;
            int hits = 0;
            foreach (int[] tri in vol.Triangles)
            {
                Vec3 v0 = vol.Vertices[tri[0]];
                Vec3 v1 = vol.Vertices[tri[1]];
                Vec3 v2 = vol.Vertices[tri[2]];
                Vec3 e1 = v1 - v0; Vec3 e2 = v2 - v0;
                Vec3 pvec = dir.Cross(e2);
                double det = e1.Dot(pvec);
                // The tolerance is relative to the edge lengths, so the parallel test does not
                // depend on model units.
                double detTol = Math.Max(1e-30, e1.Length * e2.Length * 1e-12);
                if (Math.Abs(det) <= detTol) continue; // Parallel or degenerate triangle = not counted
                double invDet = 1.0 / det;
                Vec3 tvec = origin - v0;
                double u = tvec.Dot(pvec) * invDet;
                if (u < -1e-9 || u > 1.0 + 1e-9) continue;
                Vec3 qvec = tvec.Cross(e1);
                double v = dir.Dot(qvec) * invDet;
                if (v < -1e-9 || u + v > 1.0 + 1e-9) continue;
                double t = e2.Dot(qvec) * invDet;
                // Hits behind the origin are ignored.
                if (t < -tTol) continue;

                // Hit on an edge/vertex, or origin on the surface (t≈0)
                bool cornerTouch = (u <= 1e-9 || v <= 1e-9 || u + v >= 1.0 - 1e-9);
                bool nearZero = (t <= tTol);
                if (cornerTouch || nearZero)
                {
                    // One ambiguous triangle discards the whole count for this direction, and the
                    // caller then tries the next direction.
                    ambiguous = true; return 0;
                }
                hits++;
            }
            return hits;
        }

        // Triangle-triangle closest distance (segment-segment + vertex-triangle distance in both directions)
        private static double TriTriDistance(Vec3 a0, Vec3 a1, Vec3 a2, Vec3 b0, Vec3 b1, Vec3 b2)
        {
            Vec3 unusedA; Vec3 unusedB;
            return TriTriDistance(a0, a1, a2, b0, b1, b2, out unusedA, out unusedB);
        }

        private static double TriTriDistance(Vec3 a0, Vec3 a1, Vec3 a2, Vec3 b0, Vec3 b1, Vec3 b2,
                                             out Vec3 pointA, out Vec3 pointB)
        {
            double min = double.MaxValue;
            pointA = a0; pointB = b0;

            // Each consecutive pair of entries forms one of the triangle's three edges.
            Vec3[] edgesA = new Vec3[] { a0, a1, a1, a2, a2, a0 };
            Vec3[] edgesB = new Vec3[] { b0, b1, b1, b2, b2, b0 };

            // Segment-segment (edge to edge)
            for (int i = 0; i < 6; i += 2)
            {
                for (int j = 0; j < 6; j += 2)
                {
                    Vec3 cpa, cpb;
                    double d = SegSegDistance(edgesA[i], edgesA[i + 1], edgesB[j], edgesB[j + 1], out cpa, out cpb);
                    if (d < min) { min = d; pointA = cpa; pointB = cpb; }
                }
            }
            // Vertex-triangle (vertex of A and triangle B / or vice versa)
            Vec3 cpp;
            double dd;
            // Together with the 9 edge pairs, these 6 vertex-face tests give the closest pair for
            // triangles that do not intersect.
            dd = PointTriDistance(a0, b0, b1, b2, out cpp); if (dd < min) { min = dd; pointA = a0; pointB = cpp; }
            dd = PointTriDistance(a1, b0, b1, b2, out cpp); if (dd < min) { min = dd; pointA = a1; pointB = cpp; }
            dd = PointTriDistance(a2, b0, b1, b2, out cpp); if (dd < min) { min = dd; pointA = a2; pointB = cpp; }
            dd = PointTriDistance(b0, a0, a1, a2, out cpp); if (dd < min) { min = dd; pointA = cpp; pointB = b0; }
            dd = PointTriDistance(b1, a0, a1, a2, out cpp); if (dd < min) { min = dd; pointA = cpp; pointB = b1; }
            dd = PointTriDistance(b2, a0, a1, a2, out cpp); if (dd < min) { min = dd; pointA = cpp; pointB = b2; }
            return min;
        }

        // Shortest distance between point p and triangle ABC + the closest point in closest (standard vector analysis)
        private static double PointTriDistance(Vec3 p, Vec3 a, Vec3 b, Vec3 c, out Vec3 closest)
        {
            Vec3 ab = b - a, ac = c - a, ap = p - a;
            double d1 = ab.Dot(ap), d2 = ac.Dot(ap);
            // Regions are tested in this order: vertex A, vertex B, edge AB, vertex C, edge AC,
            // edge BC, and finally the interior by barycentric weights.
            if (d1 <= 0 && d2 <= 0) { closest = a; return (p - a).Length; }

            Vec3 bp = p - b;
            double d3 = ab.Dot(bp), d4 = ac.Dot(bp);
            if (d3 >= 0 && d4 <= d3) { closest = b; return (p - b).Length; }

            double vc = d1 * d4 - d3 * d2;
            if (vc <= 0 && d1 >= 0 && d3 <= 0) { double v = d1 / (d1 - d3); closest = a + ab * v; return (p - closest).Length; }

            Vec3 cp = p - c;
            double d5 = ab.Dot(cp), d6 = ac.Dot(cp);
            if (d6 >= 0 && d5 <= d6) { closest = c; return (p - c).Length; }

            double vb = d5 * d2 - d1 * d6;
            if (vb <= 0 && d2 >= 0 && d6 <= 0) { double w = d2 / (d2 - d6); closest = a + ac * w; return (p - closest).Length; }

            double va = d3 * d6 - d5 * d4;
            if (va <= 0 && (d4 - d3) >= 0 && (d5 - d6) >= 0)
            {
                double w = (d4 - d3) / ((d4 - d3) + (d5 - d6));
                closest = b + (c - b) * w;
                return (p - closest).Length;
            }
            double denom = 1.0 / (va + vb + vc);
            double v2 = vb * denom, w2 = vc * denom;
            closest = a + ab * v2 + ac * w2;
            return (p - closest).Length;
        }

        // Nearest segment-segment distance, Ericson version (out = closest point on each segment)
        private static double SegSegDistance(Vec3 p1, Vec3 q1, Vec3 p2, Vec3 q2, out Vec3 c1out, out Vec3 c2out)
        {
            Vec3 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
            double a = d1.Dot(d1), e = d2.Dot(d2), f = d2.Dot(r);
            // Both segments have collapsed to points.
            if (a <= 1e-12 && e <= 1e-12) { c1out = p1; c2out = p2; return r.Length; }

            double s, t;
            if (a <= 1e-12)
            { s = 0; t = Clamp01(f / e); }
            else
            {
                double c = d1.Dot(r);
                if (e <= 1e-12) { t = 0; s = Clamp01(-c / a); }
                else
                {
                    double b = d1.Dot(d2);
                    double denom = a * e - b * b;
                    // Nearly parallel segments (denom ≈ 0) start from s = 0.
                    s = denom > 1e-12 ? Clamp01((b * f - c * e) / denom) : 0;
                    t = (b * s + f) / e;
                    // When t falls outside [0,1], it is clamped and s is recomputed for that
                    // endpoint.
                    if (t < 0) { t = 0; s = Clamp01(-c / a); }
                    else if (t > 1) { t = 1; s = Clamp01((b - c) / a); }
                }
            }
            Vec3 c1 = p1 + d1 * s;
            Vec3 c2 = p2 + d2 * t;
            c1out = c1; c2out = c2;
            return (c1 - c2).Length;
        }

        private static double Clamp01(double v) { return v < 0 ? 0 : (v > 1 ? 1 : v); }

        // Ray directions (normalized) for the parity test - 6 directions, the first one is tried first.
        private static readonly Vec3[] RayDirections = new Vec3[] {
            new Vec3( 1,  0,  0),
            new Vec3( 0.4472135954999579,  0.8944271909999159,  0),
            new Vec3( 0.5773502691896258,  0.5773502691896258,  0.5773502691896258),
            new Vec3(-0.3333333333333333,  0.6666666666666666, -0.6666666666666666),
            new Vec3( 0.2672612419124244, -0.5345224838248488,  0.8017837257372732),
            new Vec3( 0.8017837257372732,  0.2672612419124244, -0.5345224838248488),
        };

        // ------------------------------------------------ ------------------
        // Bounding volume hierarchy (BVH: acceleration of box queries and ray casts)
        // ------------------------------------------------ ------------------
        private sealed class Bvh
        {
            /// <summary>
            /// Nodes with at most 8 triangles stay leaves.
            /// </summary>
            private const int LEAF = 8;
            private struct Node { public Vec3 Min, Max; public int Left, Right, Start, Count; }
            private readonly List<Vec3> _tri;         // 3 dots x number of triangles (original array: index = tri_idx*3)
            private readonly int[] _order;            // Reordered triangle indices
            private readonly Vec3[] _tmin, _tmax, _cen;
            private readonly List<Node> _nodes = new List<Node>();

            public Bvh(List<Vec3> tri)
            {
                // This keeps the caller's list. ModelBvh rebuilds after every change to _modelTri,
                // so triangle indices match.
                _tri = tri;
                int n = tri.Count / 3;
                _order = new int[n];
                _tmin = new Vec3[n]; _tmax = new Vec3[n]; _cen = new Vec3[n];
                for (int i = 0; i < n; i++)
                {
                    Vec3 a = tri[i * 3], b = tri[i * 3 + 1], c = tri[i * 3 + 2];
                    _tmin[i] = new Vec3(Math.Min(a.X, Math.Min(b.X, c.X)), Math.Min(a.Y, Math.Min(b.Y, c.Y)), Math.Min(a.Z, Math.Min(b.Z, c.Z)));
                    _tmax[i] = new Vec3(Math.Max(a.X, Math.Max(b.X, c.X)), Math.Max(a.Y, Math.Max(b.Y, c.Y)), Math.Max(a.Z, Math.Max(b.Z, c.Z)));
                    _cen[i] = (a + b + c) * (1.0 / 3.0);
                    _order[i] = i;
                }
                // An empty triangle list builds no nodes, and every query then returns at once.
                if (n > 0) Build(0, n);
            }

            private static double Comp(Vec3 v, int ax) { return ax == 0 ? v.X : (ax == 1 ? v.Y : v.Z); }

            private int Build(int start, int count)
            {
                int ni = _nodes.Count;
                _nodes.Add(default(Node));
                // AABB of all triangles in the range, and AABB of their centers
                Vec3 bmin = _tmin[_order[start]], bmax = _tmax[_order[start]], cmin = _cen[_order[start]], cmax = _cen[_order[start]];
                for (int i = start + 1; i < start + count; i++)
                {
                    int t = _order[i];
                    bmin = new Vec3(Math.Min(bmin.X, _tmin[t].X), Math.Min(bmin.Y, _tmin[t].Y), Math.Min(bmin.Z, _tmin[t].Z));
                    bmax = new Vec3(Math.Max(bmax.X, _tmax[t].X), Math.Max(bmax.Y, _tmax[t].Y), Math.Max(bmax.Z, _tmax[t].Z));
                    cmin = new Vec3(Math.Min(cmin.X, _cen[t].X), Math.Min(cmin.Y, _cen[t].Y), Math.Min(cmin.Z, _cen[t].Z));
                    cmax = new Vec3(Math.Max(cmax.X, _cen[t].X), Math.Max(cmax.Y, _cen[t].Y), Math.Max(cmax.Z, _cen[t].Z));
                }
                Node node = new Node { Min = bmin, Max = bmax, Left = -1, Right = -1, Start = start, Count = count };
                if (count <= LEAF) { _nodes[ni] = node; return ni; }

                Vec3 ext = cmax - cmin;
                // The split is on the longest axis of the centers' bounds.
                int ax = ext.X >= ext.Y && ext.X >= ext.Z ? 0 : (ext.Y >= ext.Z ? 1 : 2);
                double mid = 0.5 * (Comp(cmin, ax) + Comp(cmax, ax));

                // The center position is divided into left and right groups (no sorting)
                int i0 = start, i1 = start + count - 1;
                // This partitions in place: centers below mid go left, the rest go right.
                while (i0 <= i1)
                {
                    if (Comp(_cen[_order[i0]], ax) < mid) i0++;
                    else { int t = _order[i0]; _order[i0] = _order[i1]; _order[i1] = t; i1--; }
                }
                int leftCount = i0 - start;
                // If all centers fall on one side (e.g. identical centers), the range is halved by
                // count so that the recursion always shrinks.
                if (leftCount == 0 || leftCount == count) leftCount = count / 2; // Even split fallback

                int li = Build(start, leftCount);
                int ri = Build(start + leftCount, count - leftCount);
                // Count = 0 marks an inner node, and leaves always have Count ≥ 1.
                node.Left = li; node.Right = ri; node.Count = 0;
                _nodes[ni] = node;
                return ni;
            }

            /// <summary>Does at least one triangle intersect with the ray o + t·dir (0 ≤ t ≤ maxT)? (openness sampling)</summary>
            public bool RayHit(Vec3 o, Vec3 dir, double maxT)
            {
                if (_nodes.Count == 0) return false;
                double len = dir.Length;
                if (len < 1e-12 || maxT <= 0) return false;
                dir = dir * (1.0 / len);
                int[] st = new int[64]; int sp = 0;
                st[sp++] = 0;
                while (sp > 0)
                {
                    Node n = _nodes[st[--sp]];
                    if (!RayBox(o, dir, n.Min, n.Max, maxT)) continue;
                    if (n.Count > 0)
                    {
                        for (int j = n.Start, e = n.Start + n.Count; j < e; j++)
                        {
                            int t = _order[j];
                            double thit;
                            if (RayTri(o, dir, _tri[t * 3], _tri[t * 3 + 1], _tri[t * 3 + 2], out thit))
                                if (thit <= maxT) return true;
                        }
                    }
                    else
                    {
                        // The stack doubles before two children are pushed.
                        if (sp + 2 >= st.Length) Array.Resize(ref st, st.Length * 2);
                        st[sp++] = n.Left; st[sp++] = n.Right;
                    }
                }
                return false;
            }

            /// <summary>Returns success/failure where the nearest intersection with the ray o + t·dir (minT < t ≤ maxT) is stored in tNearest.</summary>
            public bool RayNearest(Vec3 o, Vec3 dir, double maxT, double minT, out double tNearest)
            {
                tNearest = double.MaxValue;
                if (_nodes.Count == 0) return false;
                double len = dir.Length;
                if (len < 1e-12 || maxT <= 0) return false;
                dir = dir * (1.0 / len);
                int[] st = new int[64]; int sp = 0;
                st[sp++] = 0;
                while (sp > 0)
                {
                    Node n = _nodes[st[--sp]];
                    // Once a hit is found, boxes beyond it are pruned.
                    double cutoff = tNearest < maxT ? tNearest : maxT;
                    if (!RayBox(o, dir, n.Min, n.Max, cutoff)) continue;
                    if (n.Count > 0)
                    {
                        for (int j = n.Start, e = n.Start + n.Count; j < e; j++)
                        {
                            int t = _order[j];
                            double thit;
                            if (RayTri(o, dir, _tri[t * 3], _tri[t * 3 + 1], _tri[t * 3 + 2], out thit))
                                if (thit > minT && thit <= maxT && thit < tNearest) tNearest = thit;
                        }
                    }
                    else
                    {
                        if (sp + 2 >= st.Length) Array.Resize(ref st, st.Length * 2);
                        st[sp++] = n.Left; st[sp++] = n.Right;
                    }
                }
                // tNearest stays MaxValue only when there is no hit in (minT, maxT].
                return tNearest != double.MaxValue;
            }

            /// <summary>Call the visitor with the triangle whose AABB overlaps the box (bmin,bmax) (index = original triangle number).</summary>
            public void QueryBox(Vec3 bmin, Vec3 bmax, Action<int> onTri)
            {
                if (_nodes.Count == 0) return;
                int[] st = new int[64]; int sp = 0;
                st[sp++] = 0;
                while (sp > 0)
                {
                    Node n = _nodes[st[--sp]];
                    if (n.Max.X < bmin.X || n.Min.X > bmax.X ||
                        n.Max.Y < bmin.Y || n.Min.Y > bmax.Y ||
                        n.Max.Z < bmin.Z || n.Min.Z > bmax.Z) continue;
                    if (n.Count > 0)
                    {
                        for (int j = n.Start, e = n.Start + n.Count; j < e; j++)
                        {
                            int t = _order[j];
                            if (_tmax[t].X < bmin.X || _tmin[t].X > bmax.X ||
                                _tmax[t].Y < bmin.Y || _tmin[t].Y > bmax.Y ||
                                _tmax[t].Z < bmin.Z || _tmin[t].Z > bmax.Z) continue;
                            onTri(t);
                        }
                    }
                    else
                    {
                        if (sp + 2 >= st.Length) Array.Resize(ref st, st.Length * 2);
                        st[sp++] = n.Left; st[sp++] = n.Right;
                    }
                }
            }

            private static bool RayBox(Vec3 o, Vec3 d, Vec3 mn, Vec3 mx, double maxT)
            {
                // tmin starts at 0, so boxes lying entirely behind the origin are rejected.
                double tmin = 0.0, tmax = maxT;
                for (int i = 0; i < 3; i++)
                {
                    double oi = Comp(o, i), di = Comp(d, i), lo = Comp(mn, i), hi = Comp(mx, i);
                    // A ray parallel to a slab hits the box only if its origin lies within that
                    // slab.
                    if (Math.Abs(di) < 1e-12)
                    {
                        if (oi < lo || oi > hi) return false;
                        continue;
                    }
                    double inv = 1.0 / di;
                    double t1 = (lo - oi) * inv, t2 = (hi - oi) * inv;
                    if (t1 > t2) { double s = t1; t1 = t2; t2 = s; }
                    if (t1 > tmin) tmin = t1;
                    if (t2 < tmax) tmax = t2;
                    if (tmin > tmax) return false;
                }
                return true;
            }
            private static bool RayTri(Vec3 o, Vec3 dir, Vec3 a, Vec3 b, Vec3 c, out double t)
            {
                t = 0;
                Vec3 e1 = b - a, e2 = c - a;
                Vec3 pvec = dir.Cross(e2);
                double det = e1.Dot(pvec);
                if (Math.Abs(det) < 1e-12) return false;
                double inv = 1.0 / det;
                Vec3 tvec = o - a;
                double u = tvec.Dot(pvec) * inv;
                if (u < -1e-9 || u > 1.0 + 1e-9) return false;
                Vec3 qvec = tvec.Cross(e1);
                double v = dir.Dot(qvec) * inv;
                if (v < -1e-9 || u + v > 1.0 + 1e-9) return false;
                t = e2.Dot(qvec) * inv;
                // Hits within 1e-6 of the origin are not counted, so a ray starting on a surface
                // is not stopped by it.
                return t > 1e-6;
            }
        }

        // ------------------------------------------------ ------------------
        // Union-Find (clusters of open voxels)
        // ------------------------------------------------ ------------------
        private class UnionFind
        {
            private readonly int[] _parent;
            private readonly int[] _rank;
            public UnionFind(int n)
            {
                _parent = new int[n]; _rank = new int[n];
                for (int i = 0; i < n; i++) _parent[i] = i;
            }
            public int Find(int x)
            {
                // Path halving makes every other node on the path point to its grandparent.
                while (_parent[x] != x) { _parent[x] = _parent[_parent[x]]; x = _parent[x]; }
                return x;
            }
            public void Union(int a, int b)
            {
                int ra = Find(a), rb = Find(b);
                if (ra == rb) return;
                // Union by rank hangs the shallower tree under the deeper one.
                if (_rank[ra] < _rank[rb]) { int t = ra; ra = rb; rb = t; }
                _parent[rb] = ra;
                if (_rank[ra] == _rank[rb]) _rank[ra]++;
            }
        }
    }
}
