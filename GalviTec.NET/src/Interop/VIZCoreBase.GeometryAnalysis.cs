/*
 * Joins pipe centerline pieces into polylines, computes the eigen-decomposition of a symmetric 3x3
 * matrix, and measures, groups and ranks nodes by mesh and bounding-box geometry. It also counts
 * objects in slabs along an axis, converts images to and from base64 strings, and looks up
 * measures. The chaining helpers share parallel arrays indexed by piece number, so head, tail,
 * headDirection, tailDirection, radius and length must all describe the same pieces. Every grid
 * entry encodes a piece end as index * 2 plus 1 for the tail, and GridAdd must fill the grid with
 * the same cell size that FindJoinCandidates later searches with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Drawing;
using System.IO;
using System.Globalization;

namespace GalviTec.NET.Interop
{
    using GalviTec.NET.Data;

    public partial class VIZCoreBase
    {
        /// <summary>
        /// Returns the unit direction pointing inward from one end of a polyline, toward the first
        /// vertex at least radius away from that end; if no vertex is that far, it uses the
        /// opposite end. Example: points (0,0,0), (1,0,0), (5,0,0), atHead, radius 2: i=1 is 1 away
        /// (too close), i=2 is 5 away, so the result is (1,0,0).
        /// </summary>
        private static Vector3D OBJECT3D_GEOMETRY_PROPERTY_EndDirection(System.Collections.Generic.List<Vector3D> points, bool atHead, double radius)
        {
            // The zero vector is what JoinTurnAllowed reads as "no known direction", so a
            // degenerate piece accepts any turn.
            if (points == null || points.Count < 2)
                return new Vector3D();

            int last = points.Count - 1;
            Vector3D anchor = atHead ? points[0] : points[last];
            // A zero or negative radius becomes 0, so the first neighbouring vertex always passes
            // the distance test and is used.
            double reach = radius > 0.0 ? radius : 0.0;

            // If the loop never reaches the distance, far is left at the opposite end vertex.
            Vector3D far = anchor;
            for (int i = 1; i <= last; i++)
            {
                far = atHead ? points[i] : points[last - i];
                if (OBJECT3D_GEOMETRY_PROPERTY_Distance(anchor, far) >= reach)
                    break;
            }

            double dx = far.X - anchor.X;
            double dy = far.Y - anchor.Y;
            double dz = far.Z - anchor.Z;
            double len = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            // Coincident vertices would divide by nearly zero, so they yield the direction-free
            // zero vector instead.
            if (len < 1e-9)
                return new Vector3D();

            return new Vector3D(dx / len, dy / len, dz / len);
        }
        /// <summary>
        /// Allows a join when the travel direction bends by at most 75 degrees, i.e. dot &gt;= cos
        /// 75 ≈ 0.259. Arrive is a negated end direction, so it points out past the previous end,
        /// and leave points into the next piece; a straight continuation gives dot 1. Example:
        /// arrive (1,0,0), leave (0.5,0.866,0) gives dot 0.5 (60 degrees) and is allowed, while
        /// leave (0,1,0) gives dot 0 and is refused.
        /// </summary>
        private static bool OBJECT3D_GEOMETRY_PROPERTY_JoinTurnAllowed(Vector3D arrive, Vector3D leave)
        {
            double arriveMag2 = arrive.X * arrive.X + arrive.Y * arrive.Y + arrive.Z * arrive.Z;
            double leaveMag2 = leave.X * leave.X + leave.Y * leave.Y + leave.Z * leave.Z;
            // Unit vectors have squared length 1 and the zero vector has 0, so 0.5 separates "has
            // a direction" from "unknown direction", and an unknown direction allows any turn.
            if (arriveMag2 < 0.5 || leaveMag2 < 0.5)
                return true;

            double dot = arrive.X * leave.X + arrive.Y * leave.Y + arrive.Z * leave.Z;
            return dot >= Math.Cos(75.0 * Math.PI / 180.0);
        }
        private static Vector3D OBJECT3D_GEOMETRY_PROPERTY_Negate(Vector3D v)
        {
            return new Vector3D(-v.X, -v.Y, -v.Z);
        }
        /// <summary>
        /// Extends sequence greedily from one end of the seed piece, appending each joined piece's
        /// encoded entry (index * 2, plus 1 if entered at its tail) and marking it used. The seed
        /// itself is neither appended nor marked here. rejects needs at least two slots: slot 0
        /// counts turn refusals and slot 1 counts radius mismatches.
        /// </summary>
        private static void OBJECT3D_GEOMETRY_PROPERTY_GrowChain(System.Collections.Generic.List<int> sequence, int seed, bool fromTail, System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<int>> grid, double cell, float joinTolerance, bool[] used, Vector3D[] head, Vector3D[] tail, Vector3D[] headDirection, Vector3D[] tailDirection, double[] radius, double[] length, int[] rejects)
        {
            Vector3D arrivePoint = fromTail ? tail[seed] : head[seed];
            double arriveRadius = radius[seed];
            // The stored end directions point inward, so negating gives the travel direction
            // leaving the piece at this end.
            Vector3D arriveDirection = OBJECT3D_GEOMETRY_PROPERTY_Negate(fromTail ? tailDirection[seed] : headDirection[seed]);

            System.Collections.Generic.List<int> candidates = new System.Collections.Generic.List<int>();
            // Each pass marks one more piece used, and used pieces are never candidates, so the
            // loop ends after at most used.Length joins.
            while (true)
            {
                OBJECT3D_GEOMETRY_PROPERTY_FindJoinCandidates(candidates, grid, cell, arrivePoint, arriveRadius, arriveDirection, joinTolerance, used, head, tail, headDirection, tailDirection, radius, null, rejects);
                if (candidates.Count == 0)
                    break;

                int chosen = candidates[0];
                // With several candidates, the one whose lookahead branch measures the greatest
                // total length wins. The comparison is strict, so ties keep the earlier candidate,
                // and the -1 start lets any non-negative score replace it.
                if (candidates.Count > 1)
                {
                    double pickScore = -1.0;
                    for (int c = 0; c < candidates.Count; c++)
                    {
                        double score = OBJECT3D_GEOMETRY_PROPERTY_MeasureBranch(candidates[c], grid, cell, joinTolerance, used, head, tail, headDirection, tailDirection, radius, length);
                        if (score > pickScore)
                        {
                            pickScore = score;
                            chosen = candidates[c];
                        }
                    }
                }

                int bestIndex = chosen >> 1;
                bool bestFromTail = (chosen & 1) == 1;
                used[bestIndex] = true;
                // The tail bit tells EmitChain to walk this piece's points in reverse.
                sequence.Add(bestIndex * 2 + (bestFromTail ? 1 : 0));

                // A piece entered at its tail is left at its head, and vice versa; the next search
                // starts from that far end.
                arrivePoint = bestFromTail ? head[bestIndex] : tail[bestIndex];
                arriveRadius = radius[bestIndex];
                arriveDirection = OBJECT3D_GEOMETRY_PROPERTY_Negate(bestFromTail ? headDirection[bestIndex] : tailDirection[bestIndex]);
            }
        }
        /// <summary>
        /// Lookahead that scores a candidate entry by greedily following the longest joinable next
        /// piece and summing piece lengths, the entry's own length included. It tracks visited
        /// pieces in its own walked set and never changes used. It passes null for rejects, so
        /// scoring does not inflate the reject counters. Example: entry length 10 and next
        /// candidates of length 4 and 7: it takes 7, finds nothing further, and returns 17.
        /// </summary>
        private static double OBJECT3D_GEOMETRY_PROPERTY_MeasureBranch(int entry, System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<int>> grid, double cell, float joinTolerance, bool[] used, Vector3D[] head, Vector3D[] tail, Vector3D[] headDirection, Vector3D[] tailDirection, double[] radius, double[] length)
        {
            int firstIndex = entry >> 1;
            bool firstFromTail = (entry & 1) == 1;

            System.Collections.Generic.HashSet<int> walked = new System.Collections.Generic.HashSet<int>();
            walked.Add(firstIndex);
            double total = length[firstIndex];

            Vector3D arrivePoint = firstFromTail ? head[firstIndex] : tail[firstIndex];
            double arriveRadius = radius[firstIndex];
            Vector3D arriveDirection = OBJECT3D_GEOMETRY_PROPERTY_Negate(firstFromTail ? headDirection[firstIndex] : tailDirection[firstIndex]);

            System.Collections.Generic.List<int> next = new System.Collections.Generic.List<int>();
            // walked grows by one each step, so the step cap of used.Length bounds the walk even
            // if joins could cycle.
            for (int step = 0; step < used.Length; step++)
            {
                OBJECT3D_GEOMETRY_PROPERTY_FindJoinCandidates(next, grid, cell, arrivePoint, arriveRadius, arriveDirection, joinTolerance, used, head, tail, headDirection, tailDirection, radius, walked, null);
                if (next.Count == 0)
                    break;

                int chosen = next[0];
                // Strict comparison: equal lengths keep the candidate found first in the grid
                // scan.
                for (int c = 1; c < next.Count; c++)
                {
                    if (length[next[c] >> 1] > length[chosen >> 1])
                        chosen = next[c];
                }

                int chosenIndex = chosen >> 1;
                bool chosenFromTail = (chosen & 1) == 1;
                walked.Add(chosenIndex);
                total += length[chosenIndex];

                arrivePoint = chosenFromTail ? head[chosenIndex] : tail[chosenIndex];
                arriveRadius = radius[chosenIndex];
                arriveDirection = OBJECT3D_GEOMETRY_PROPERTY_Negate(chosenFromTail ? headDirection[chosenIndex] : tailDirection[chosenIndex]);
            }

            return total;
        }
        /// <summary>
        /// Fills candidates with unused, unwalked piece ends near point that pass three tests:
        /// distance within joinGap, radius ratio, and turn angle. Only the 27 cells around point
        /// are scanned, so a joinGap larger than cell can miss ends that lie further out. Grid keys
        /// can collide, and the distance test filters out any foreign entries this brings in.
        /// </summary>
        private static void OBJECT3D_GEOMETRY_PROPERTY_FindJoinCandidates(System.Collections.Generic.List<int> candidates, System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<int>> grid, double cell, Vector3D point, double pointRadius, Vector3D arriveDirection, float joinTolerance, bool[] used, Vector3D[] head, Vector3D[] tail, Vector3D[] headDirection, Vector3D[] tailDirection, double[] radius, System.Collections.Generic.HashSet<int> walked, int[] rejects)
        {
            // The list is reused by callers, so it is cleared before filling.
            candidates.Clear();
            // This must match GridAdd's floor division exactly, or the lookups miss their buckets;
            // cell must be positive.
            int cx = (int)Math.Floor(point.X / cell);
            int cy = (int)Math.Floor(point.Y / cell);
            int cz = (int)Math.Floor(point.Z / cell);

            for (int ix = -1; ix <= 1; ix++)
            {
                for (int iy = -1; iy <= 1; iy++)
                {
                    for (int iz = -1; iz <= 1; iz++)
                    {
                        System.Collections.Generic.List<int> bucket;
                        if (!grid.TryGetValue(OBJECT3D_GEOMETRY_PROPERTY_GridKey(cx + ix, cy + iy, cz + iz), out bucket))
                            continue;

                        for (int k = 0; k < bucket.Count; k++)
                        {
                            int entry = bucket[k];
                            int index = entry >> 1;
                            if (used[index])
                                continue;
                            if (walked != null && walked.Contains(index))
                                continue;

                            bool fromTail = (entry & 1) == 1;
                            Vector3D entryPoint = fromTail ? tail[index] : head[index];
                            // The allowed gap is the tolerance times the mean of the two radii.
                            // Example: tolerance 1.5 with radii 50 and 40 gives 1.5 * 90 * 0.5 =
                            // 67.5.
                            double joinGap = joinTolerance * (pointRadius + radius[index]) * 0.5;
                            if (OBJECT3D_GEOMETRY_PROPERTY_Distance(point, entryPoint) > joinGap)
                                continue;

                            double r0 = Math.Min(pointRadius, radius[index]);
                            double r1 = Math.Max(pointRadius, radius[index]);
                            // Pieces whose radii differ by more than a factor of two are refused.
                            // Example: radii 10 and 4 give 4 < 5, so the pair is rejected. When
                            // both radii are 0 the test is skipped.
                            if (r1 > 0.0 && r0 < r1 * 0.5)
                            {
                                if (rejects != null) rejects[1]++;
                                continue;
                            }

                            Vector3D leaveDirection = fromTail ? tailDirection[index] : headDirection[index];
                            if (!OBJECT3D_GEOMETRY_PROPERTY_JoinTurnAllowed(arriveDirection, leaveDirection))
                            {
                                if (rejects != null) rejects[0]++;
                                continue;
                            }

                            // A short piece can have both ends near the point; only the first end
                            // found is kept, so each piece appears at most once.
                            bool already = false;
                            for (int c = 0; c < candidates.Count; c++)
                            {
                                if ((candidates[c] >> 1) == index)
                                {
                                    already = true;
                                    break;
                                }
                            }
                            if (!already)
                                candidates.Add(entry);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Concatenates the chain's pieces in order, reversing tail-entered ones, into polylines
        /// appended to result. A vertex closer than 1% of its piece's radius to the previous vertex
        /// is dropped, which merges the shared joint points. With a radius of 0 the threshold is 0,
        /// so nothing is dropped.
        /// </summary>
        private static void OBJECT3D_GEOMETRY_PROPERTY_EmitChain(System.Collections.Generic.List<System.Collections.Generic.List<Vector3D>> result, System.Collections.Generic.List<int> chain, System.Collections.Generic.List<PipeCenterlinePiece> pieces, double[] radius)
        {
            const int MaxVerticesPerPolyline = 1024;
            System.Collections.Generic.List<Vector3D> current = new System.Collections.Generic.List<Vector3D>();

            for (int i = 0; i < chain.Count; i++)
            {
                int index = chain[i] >> 1;
                bool fromTail = (chain[i] & 1) == 1;
                System.Collections.Generic.List<Vector3D> points = pieces[index].Points;

                for (int p = 0; p < points.Count; p++)
                {
                    Vector3D point = fromTail ? points[points.Count - 1 - p] : points[p];

                    if (current.Count > 0)
                    {
                        double eps = radius[index] * 0.01;
                        if (OBJECT3D_GEOMETRY_PROPERTY_Distance(current[current.Count - 1], point) < eps)
                            continue;
                    }

                    // A full polyline is closed at exactly 1024 vertices, and the next one starts
                    // with a copy of its last vertex so consecutive polylines meet without a gap.
                    if (current.Count >= MaxVerticesPerPolyline)
                    {
                        Vector3D joinPoint = current[current.Count - 1];
                        result.Add(current);
                        current = new System.Collections.Generic.List<Vector3D>();
                        current.Add(joinPoint);
                    }

                    current.Add(point);
                }
            }

            // A leftover single vertex cannot form a segment and is discarded; an empty chain adds
            // nothing.
            if (current.Count >= 2)
                result.Add(current);
        }
        /// <summary>
        /// Files the entry under the cell containing point, creating the bucket on first use;
        /// duplicate entries are not checked.
        /// </summary>
        private static void OBJECT3D_GEOMETRY_PROPERTY_GridAdd(System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<int>> grid, Vector3D point, double cell, int entry)
        {
            long key = OBJECT3D_GEOMETRY_PROPERTY_GridKey(
                (int)Math.Floor(point.X / cell),
                (int)Math.Floor(point.Y / cell),
                (int)Math.Floor(point.Z / cell));

            System.Collections.Generic.List<int> bucket;
            if (!grid.TryGetValue(key, out bucket))
            {
                bucket = new System.Collections.Generic.List<int>(4);
                grid.Add(key, bucket);
            }
            bucket.Add(entry);
        }
        /// <summary>
        /// Hashes the cell coordinates with three large multipliers and XOR; the multiplications
        /// use long so they cannot overflow. Distinct cells can share a key, so buckets may mix
        /// cells.
        /// </summary>
        private static long OBJECT3D_GEOMETRY_PROPERTY_GridKey(int cx, int cy, int cz)
        {
            return (cx * 73856093L) ^ (cy * 19349663L) ^ (cz * 83492791L);
        }
        private static double OBJECT3D_GEOMETRY_PROPERTY_Distance(Vector3D a, Vector3D b)
        {
            double dx = a.X - b.X;
            double dy = a.Y - b.Y;
            double dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
        /// <summary>
        /// Cyclic Jacobi diagonalisation of a symmetric 3x3 matrix. The input is cloned and left
        /// unchanged. Sweeps stop after 32 or when the off-diagonal magnitudes sum below 1e-14. On
        /// return, values hold the diagonal in descending order and column k of vectors is the
        /// eigenvector for values[k].
        /// </summary>
        private static void OBJECT3D_GEOMETRY_PROPERTY_Eigen(double[,] input, out double[] values, out double[,] vectors)
        {
            double[,] a = (double[,])input.Clone();
            double[,] v = new double[3, 3];
            v[0, 0] = 1.0;
            v[1, 1] = 1.0;
            v[2, 2] = 1.0;

            for (int iteration = 0; iteration < 32; iteration++)
            {
                double offDiagonal = Math.Abs(a[0, 1]) + Math.Abs(a[0, 2]) + Math.Abs(a[1, 2]);
                if (offDiagonal < 1e-14)
                    break;

                for (int p = 0; p < 2; p++)
                {
                    for (int q = p + 1; q < 3; q++)
                    {
                        // A zero entry needs no rotation, and skipping it avoids dividing by zero
                        // in tau.
                        if (Math.Abs(a[p, q]) < 1e-18)
                            continue;

                        // t is the smaller-magnitude root of t^2 + 2*tau*t - 1 = 0, which keeps
                        // the rotation angle at most 45 degrees and numerically stable; c and s
                        // are its cosine and sine, and the rotation zeroes a[p,q].
                        double tau = (a[q, q] - a[p, p]) / (2.0 * a[p, q]);
                        double t = (tau >= 0.0 ? 1.0 : -1.0) / (Math.Abs(tau) + Math.Sqrt(tau * tau + 1.0));
                        double c = 1.0 / Math.Sqrt(t * t + 1.0);
                        double s = t * c;

                        // The column pass and then the row pass apply the rotation J as
                        // J-transpose * A * J; v accumulates the product of all rotations, whose
                        // columns become the eigenvectors.
                        for (int i = 0; i < 3; i++)
                        {
                            double aip = a[i, p];
                            double aiq = a[i, q];
                            a[i, p] = c * aip - s * aiq;
                            a[i, q] = s * aip + c * aiq;
                        }
                        for (int i = 0; i < 3; i++)
                        {
                            double api = a[p, i];
                            double aqi = a[q, i];
                            a[p, i] = c * api - s * aqi;
                            a[q, i] = s * api + c * aqi;
                        }
                        for (int i = 0; i < 3; i++)
                        {
                            double vip = v[i, p];
                            double viq = v[i, q];
                            v[i, p] = c * vip - s * viq;
                            v[i, q] = s * vip + c * viq;
                        }
                    }
                }
            }

            // Exchange sort of the indices by descending diagonal value. Example: diagonal (2,5,3)
            // becomes order (1,2,0), giving values (5,3,2).
            int[] order = new int[] { 0, 1, 2 };
            double[] diagonal = new double[] { a[0, 0], a[1, 1], a[2, 2] };
            for (int i = 0; i < 2; i++)
            {
                for (int j = i + 1; j < 3; j++)
                {
                    if (diagonal[order[j]] > diagonal[order[i]])
                    {
                        int swap = order[i];
                        order[i] = order[j];
                        order[j] = swap;
                    }
                }
            }

            values = new double[3];
            vectors = new double[3, 3];
            for (int k = 0; k < 3; k++)
            {
                values[k] = diagonal[order[k]];
                for (int i = 0; i < 3; i++)
                    vectors[i, k] = v[i, order[k]];
            }
        }
        /// <summary>
        /// Sums surface area, enclosed volume and the volume centroid over the transformed triangle
        /// meshes of the collected nodes. Volume comes from signed tetrahedra between the origin
        /// and each triangle. Each mesh's sign is normalised, so inward-wound meshes still add
        /// positive volume. Area is divided by 10^6 and volume by 10^9, while the centroid stays in
        /// model coordinates.
        /// </summary>
        internal MeshGeometryResult OBJECT3D_GEOMETRY_PROPERTY_GetMeshGeometry(List<Node> nodes)
        {
            bool mirrorReflecting;
            System.Collections.Generic.List<Node> meshNodes = OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(nodes, 4096, "GetMeshGeometry", out mirrorReflecting);

            double totalVolume = 0.0;
            double positiveVolume = 0.0;
            double centroidX = 0.0;
            double centroidY = 0.0;
            double centroidZ = 0.0;
            double totalSurfaceArea = 0.0;
            long triangleCount = 0;
            int contributedNodeCount = 0;
            int skippedNodeCount = 0;

            foreach (Node coreNode in meshNodes)
            {
                try
                {
                    TriangleMesh mesh = coreNode.GetTransformedColorTriangleMesh();
                    if (mesh == null || mesh.IsEmpty)
                    {
                        skippedNodeCount++;
                        continue;
                    }

                    System.Collections.Generic.List<ColorMeshVertex> vertices = mesh._mesh.Vertices;
                    System.Collections.Generic.List<ushort> indices = mesh._mesh.Indices;

                    double meshSurfaceArea = 0.0;
                    double meshSignedVolume = 0.0;
                    double meshMomentX = 0.0;
                    double meshMomentY = 0.0;
                    double meshMomentZ = 0.0;

                    // The i + 2 bound ignores a trailing incomplete triple.
                    for (int i = 0; i + 2 < indices.Count; i += 3)
                    {
                        int i0 = indices[i];
                        int i1 = indices[i + 1];
                        int i2 = indices[i + 2];
                        // Triangles that reference a vertex beyond the list are skipped, but they
                        // are still counted in triangleCount below.
                        if (i0 >= vertices.Count || i1 >= vertices.Count || i2 >= vertices.Count)
                            continue;

                        Vector3 p0 = vertices[i0].Position;
                        Vector3 p1 = vertices[i1].Position;
                        Vector3 p2 = vertices[i2].Position;

                        double e1x = p1.X - p0.X;
                        double e1y = p1.Y - p0.Y;
                        double e1z = p1.Z - p0.Z;
                        double e2x = p2.X - p0.X;
                        double e2y = p2.Y - p0.Y;
                        double e2z = p2.Z - p0.Z;

                        double crossX = e1y * e2z - e1z * e2y;
                        double crossY = e1z * e2x - e1x * e2z;
                        double crossZ = e1x * e2y - e1y * e2x;
                        meshSurfaceArea += 0.5 * Math.Sqrt(crossX * crossX + crossY * crossY + crossZ * crossZ);

                        // The scalar triple product p0·(p1×p2)/6 is the signed volume of the
                        // tetrahedron origin-p0-p1-p2. Its centroid is (p0+p1+p2)/4, which gives
                        // the moments. Example: (1,0,0), (0,1,0), (0,0,1) gives volume 1/6 and an
                        // x moment of 1/6 * 0.25.
                        double tetraVolume = ((double)p0.X * ((double)p1.Y * (double)p2.Z - (double)p1.Z * (double)p2.Y)
                                           + (double)p0.Y * ((double)p1.Z * (double)p2.X - (double)p1.X * (double)p2.Z)
                                           + (double)p0.Z * ((double)p1.X * (double)p2.Y - (double)p1.Y * (double)p2.X)) / 6.0;
                        meshSignedVolume += tetraVolume;
                        meshMomentX += tetraVolume * (p0.X + p1.X + p2.X) * 0.25;
                        meshMomentY += tetraVolume * (p0.Y + p1.Y + p2.Y) * 0.25;
                        meshMomentZ += tetraVolume * (p0.Z + p1.Z + p2.Z) * 0.25;
                    }

                    triangleCount += indices.Count / 3;
                    totalSurfaceArea += meshSurfaceArea;
                    // Multiplying the moments by the mesh's volume sign keeps the centroid right
                    // for reversed winding. A mesh with zero net volume, such as a flat or open
                    // one, still adds area and triangles and counts as contributed.
                    if (meshSignedVolume != 0.0)
                    {
                        double sign = meshSignedVolume > 0.0 ? 1.0 : -1.0;
                        positiveVolume += Math.Abs(meshSignedVolume);
                        centroidX += meshMomentX * sign;
                        centroidY += meshMomentY * sign;
                        centroidZ += meshMomentZ * sign;
                    }
                    contributedNodeCount++;
                }
                catch (System.Exception)
                {
                    skippedNodeCount++;
                }
            }

            // With no enclosed volume the centroid is the zero vector.
            Vector3D centroid = positiveVolume > 0.0
                ? new Vector3D(centroidX / positiveVolume, centroidY / positiveVolume, centroidZ / positiveVolume)
                : new Vector3D();

            return new MeshGeometryResult(
                totalSurfaceArea / 1000000.0,
                positiveVolume / 1000000000.0,
                centroid,
                triangleCount,
                contributedNodeCount,
                skippedNodeCount,
                mirrorReflecting);
        }
        /// <summary>
        /// Walks the given nodes depth-first in their original order and expands nodes without
        /// triangles into their direct children. Nodes with triangles are grouped by a
        /// triangle/volume/area signature, and their subtrees are not visited. Groups are ordered
        /// by member count, largest first, then by signature. A node that throws is skipped
        /// silently.
        /// </summary>
        internal ShapeStatistics OBJECT3D_GEOMETRY_PROPERTY_GetShapeStatistics(List<Node> nodes)
        {
            System.Collections.Generic.Dictionary<string, ShapeGroup> tallies = new System.Collections.Generic.Dictionary<string, ShapeGroup>();
            System.Collections.Generic.HashSet<long> seen = new System.Collections.Generic.HashSet<long>();
            int measuredCount = 0;

            System.Collections.Generic.Stack<Node> stack = new System.Collections.Generic.Stack<Node>();
            // Pushing in reverse makes the first listed node pop first.
            for (int s = nodes.Count - 1; s >= 0; s--)
            {
                if (nodes[s] != null)
                    stack.Push(nodes[s]);
            }

            while (stack.Count > 0)
            {
                Node coreNode = stack.Pop();
                try
                {
                    // EntityID fills the high 32 bits and Index the low 32; the uint cast stops a
                    // negative Index from sign-extending over the EntityID bits.
                    long identity = (((long)coreNode.EntityID) << 32) | (uint)coreNode.Index;
                    if (!seen.Add(identity))
                        continue;

                    NodeGeometryProperty geometry = coreNode._Node.GeometryProperty;
                    long triangles = (long)geometry.TriangleCount;
                    if (triangles <= 0)
                    {
                        foreach (Node child in coreNode.GetChildObject3d(Object3DChildOption.CHILD_ONLY))
                            stack.Push(child);
                        continue;
                    }

                    double volume = geometry.Volume;
                    double surface = geometry.SurfaceArea;
                    // G6 rounds to six significant digits, so near-identical shapes share a key.
                    // Example: 1200 triangles with volume 15432.71 gives "1200|15432.7|...".
                    string key = ((long)triangles).ToString(CultureInfo.InvariantCulture) + "|"
                        + volume.ToString("G6", CultureInfo.InvariantCulture) + "|"
                        + surface.ToString("G6", CultureInfo.InvariantCulture);

                    ShapeGroup group;
                    if (!tallies.TryGetValue(key, out group))
                    {
                        // The group's scaled volume and area are taken from its first member only.
                        group = new ShapeGroup(key, (long)triangles, volume / 1000000000.0, surface / 1000000.0);
                        tallies.Add(key, group);
                    }
                    group.Nodes.Add(coreNode);
                    measuredCount++;
                }
                catch (System.Exception)
                {
                }
            }

            System.Collections.Generic.List<ShapeGroup> ordered = new System.Collections.Generic.List<ShapeGroup>(tallies.Values);
            ordered.Sort((x, y) =>
            {
                int byCount = y.Count.CompareTo(x.Count);
                if (byCount != 0)
                    return byCount;
                return string.CompareOrdinal(x.Signature, y.Signature);
            });

            return new ShapeStatistics(measuredCount, ordered);
        }
        /// <summary>
        /// Ranks nodes by one metric: volume, area and triangle count come from the geometry
        /// property, and every other metric from the bounding box. Nodes that are null, throw, or
        /// give NaN or infinity are left out. topN below 0 means no limit, and 0 returns an empty
        /// list. The reported total is the count of valued nodes before truncation.
        /// </summary>
        internal GeometryRanking OBJECT3D_GEOMETRY_PROPERTY_GetRanking(List<Node> nodes, GeometryRankMetric metric, int topN, bool descending)
        {
            System.Collections.Generic.List<GeometryRankItem> items = new System.Collections.Generic.List<GeometryRankItem>(nodes.Count);
            bool byGeometry = metric == GeometryRankMetric.Volume || metric == GeometryRankMetric.SurfaceArea || metric == GeometryRankMetric.TriangleCount;

            foreach (Node publicNode in nodes)
            {
                if (publicNode == null)
                    continue;

                try
                {
                    var coreNode = publicNode._Node;
                    if (coreNode == null)
                        continue;

                    double value;
                    if (byGeometry)
                    {
                        NodeGeometryProperty geometry = coreNode.GeometryProperty;
                        switch (metric)
                        {
                        case GeometryRankMetric.Volume:
                            value = geometry.Volume;
                            break;
                        case GeometryRankMetric.SurfaceArea:
                            value = geometry.SurfaceArea;
                            break;
                        // Only TriangleCount reaches this default, because byGeometry admits just
                        // three metrics.
                        default:
                            value = geometry.TriangleCount;
                            break;
                        }
                    }
                    else
                    {
                        value = OBJECT3D_GEOMETRY_PROPERTY_BoxMetric(coreNode.BoundingBox, metric);
                    }

                    if (double.IsNaN(value) || double.IsInfinity(value))
                        continue;

                    items.Add(new GeometryRankItem(publicNode, value));
                }
                catch (System.Exception)
                {
                }
            }

            // LINQ ordering is stable, so equal values keep the input order.
            System.Collections.Generic.List<GeometryRankItem> ordered = descending
                ? items.OrderByDescending(x => x.Value).ToList()
                : items.OrderBy(x => x.Value).ToList();

            if (topN >= 0 && ordered.Count > topN)
                ordered.RemoveRange(topN, ordered.Count - topN);

            return new GeometryRanking(metric, items.Count, ordered);
        }
        /// <summary>
        /// Returns NaN for any metric not listed, which GetRanking then drops. Example: a box from
        /// (0,0,0) to (2,3,4) gives CenterY 1.5 and BoundBoxVolume 24.
        /// </summary>
        private static double OBJECT3D_GEOMETRY_PROPERTY_BoxMetric(BoundingBox3 box, GeometryRankMetric metric)
        {
            switch (metric)
            {
            case GeometryRankMetric.MinX: return box.Min.X;
            case GeometryRankMetric.MinY: return box.Min.Y;
            case GeometryRankMetric.MinZ: return box.Min.Z;
            case GeometryRankMetric.MaxX: return box.Max.X;
            case GeometryRankMetric.MaxY: return box.Max.Y;
            case GeometryRankMetric.MaxZ: return box.Max.Z;
            case GeometryRankMetric.CenterX: return (box.Min.X + box.Max.X) * 0.5;
            case GeometryRankMetric.CenterY: return (box.Min.Y + box.Max.Y) * 0.5;
            case GeometryRankMetric.CenterZ: return (box.Min.Z + box.Max.Z) * 0.5;
            case GeometryRankMetric.SizeX: return box.Max.X - box.Min.X;
            case GeometryRankMetric.SizeY: return box.Max.Y - box.Min.Y;
            case GeometryRankMetric.SizeZ: return box.Max.Z - box.Min.Z;
            // The volume is computed in double, so three large float extents do not lose precision
            // in the product.
            case GeometryRankMetric.BoundBoxVolume: return (double)(box.Max.X - box.Min.X) * (double)(box.Max.Y - box.Min.Y) * (box.Max.Z - box.Min.Z);
            default: return double.NaN;
            }
        }
        /// <summary>
        /// Splits the model's extent along one axis into equal slabs, each spanning the full extent
        /// on the other two axes, and counts the objects each slab query returns. bandCount is
        /// clamped to 1 through the band limit, and any axis other than X or Y is treated as Z.
        /// Example: extent 0 to 100 with 4 bands gives width 25 and bands [0,25], [25,50], [50,75],
        /// [75,100].
        /// </summary>
        internal AxisDistribution OBJECT3D_GEOMETRY_PROPERTY_GetAxisDistribution(Axis axis, int bandCount, bool visibleOnly)
        {
            if (bandCount < 1) bandCount = 1;
            if (bandCount > OBJECT3D_GEOMETRY_PROPERTY_AXIS_BAND_LIMIT) bandCount = OBJECT3D_GEOMETRY_PROPERTY_AXIS_BAND_LIMIT;

            BoundBox3D extent = MODEL_GetBoundBox();
            float axisMin;
            float axisMax;
            switch (axis)
            {
            case Axis.X:
                axisMin = extent.MinX;
                axisMax = extent.MaxX;
                break;
            case Axis.Y:
                axisMin = extent.MinY;
                axisMax = extent.MaxY;
                break;
            default:
                axisMin = extent.MinZ;
                axisMax = extent.MaxZ;
                break;
            }

            System.Collections.Generic.List<AxisBand> bands = new System.Collections.Generic.List<AxisBand>(bandCount);
            // An empty or invalid extent yields no bands and a width of 0.
            if (float.IsNaN(axisMin) || float.IsNaN(axisMax) || float.IsInfinity(axisMin) || float.IsInfinity(axisMax) || axisMax <= axisMin)
                return new AxisDistribution(axis, axisMin, axisMax, 0.0f, bands);

            float width = (axisMax - axisMin) / bandCount;
            for (int b = 0; b < bandCount; b++)
            {
                float lower = axisMin + width * b;
                // The last band ends exactly at axisMax, so float rounding in width * bandCount
                // cannot leave a sliver uncovered.
                float upper = (b == bandCount - 1) ? axisMax : axisMin + width * (b + 1);

                float minX = extent.MinX;
                float minY = extent.MinY;
                float minZ = extent.MinZ;
                float maxX = extent.MaxX;
                float maxY = extent.MaxY;
                float maxZ = extent.MaxZ;
                switch (axis)
                {
                case Axis.X: minX = lower; maxX = upper; break;
                case Axis.Y: minY = lower; maxY = upper; break;
                default: minZ = lower; maxZ = upper; break;
                }

                int count = OBJECT3D_GetZoneInnerObjects(minX, minY, minZ, maxX, maxY, maxZ, BoundBoxSearchOption.IncludingPart, visibleOnly, true).Count;
                bands.Add(new AxisBand(lower, upper, count));
            }

            return new AxisDistribution(axis, axisMin, axisMax, width, bands);
        }
        /// <summary>
        /// Reverses GetStringFromImage by URL-decoding, then base64-decoding. Bad input throws. The
        /// stream stays undisposed because a GDI+ image needs its source stream open for its
        /// lifetime.
        /// </summary>
        internal Image GetImageFromString(string Encoded_Image_String)
        {
            byte[] binaryData = Convert.FromBase64String(HttpUtility.UrlDecode(Encoded_Image_String));
            return Image.FromStream(new MemoryStream(binaryData));
        }
        internal string GetStringFromImage(string FILE_NAME)
        {
            byte[] binaryData = File.ReadAllBytes(FILE_NAME);
            // URL-encoding protects the base64 characters '+', '/' and '=' when the string travels
            // in a URL or form.
            return HttpUtility.UrlEncode(Convert.ToBase64String(binaryData));
        }
        internal byte[] ImageToByteArray(Image imageIn)
        {
            using (var ms = new MemoryStream())
            {
                // Saving with RawFormat keeps the image's original encoding instead of converting
                // it.
                imageIn.Save(ms, imageIn.RawFormat);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Produces plain base64 without URL-encoding, unlike GetStringFromImage; null input or any
        /// failure returns an empty string.
        /// </summary>
        internal string ImageToBase64(Image image)
        {
            string imgBase64Str = string.Empty;
            try
            {
                if (image == null)
                    return string.Empty;

                using (var ms = new MemoryStream())
                {
                    image.Save(ms, image.RawFormat);
                    imgBase64Str = Convert.ToBase64String(ms.ToArray());
                }

                return imgBase64Str;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns null for null, empty or undecodable input. The stream is left open for the
        /// image's lifetime.
        /// </summary>
        internal Image Base64ToImage(string base64String)
        {
            if (string.IsNullOrEmpty(base64String))
                return null;

            try
            {
                byte[] raw = Convert.FromBase64String(base64String);
                var ms = new MemoryStream(raw, 0, raw.Length);
                return Image.FromStream(ms, true);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        internal IEnumerable<GalviTec.Markup.Measure> MEASURE_GetMeasures()
        {
            return VIZCore.MeasureManager.Measures;
        }
        internal IEnumerable<GalviTec.Markup.Measure> MEASURE_GetSelectedMeasures()
        {
            // Where is lazy, so selection is evaluated when the caller enumerates, not when this
            // returns.
            return VIZCore.MeasureManager.Measures.Where(s => s.IsSelected == true);
        }
        internal IEnumerable<GalviTec.Markup.Measure> MEASURE_GetVisibleMeasures()
        {
            return VIZCore.MeasureManager.Measures.Where(s => s.IsVisible == true);
        }
        /// <summary>
        /// Returns the first measure with that ID, or null if none matches.
        /// </summary>
        internal GalviTec.Markup.Measure MEASURE_FindByID(uint id)
        {
            return VIZCore.MeasureManager.Measures.FirstOrDefault(s => s.ID == id);
        }
        /// <summary>
        /// Null ids give an empty list, unknown IDs are skipped, and repeated IDs repeat their
        /// measure; each ID rescans all measures.
        /// </summary>
        internal List<GalviTec.Markup.Measure> MEASURE_FindByIDs(List<uint> ids)
        {
            List<GalviTec.Markup.Measure> measures = new List<GalviTec.Markup.Measure>();
            if (ids == null)
                return measures;

            for (int i = 0; i < ids.Count; ++i)
            {
                GalviTec.Markup.Measure measure = MEASURE_FindByID(ids[i]);
                if (measure != null)
                    measures.Add(measure);
            }
            return measures;
        }
    }
}
