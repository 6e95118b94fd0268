/*
 * Builds and queries a cached triangle set of visible scene meshes for sight-map solving, and
 * builds the marker figure mesh and its outline. OBSERVER_EnsureObstacles fills _ObserverSolver
 * and _ObserverNodes together: each node's position in _ObserverNodes is the index passed with its
 * triangles, and the range and cone tests use that index. OBSERVER_BuildUnionResult merges several
 * sight-map results into one. The ZONE_ methods keep a registry of zone entries in _DicZone, with
 * IDs handed out from _ZoneID, and can snapshot and restore it. They also build convex, clip,
 * prism and Boolean zone meshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UTIL = GalviTec.NET.Utility;
using Observer = GalviTec.NET.Utility.Observer;
using Zone = GalviTec.NET.Utility.Zone;

namespace GalviTec.NET
{
    namespace Interop
    {
        public partial class ManagerBase:VIZCoreBase
        {
            /// <summary>
            /// Returns the solver loaded with triangles of visible mesh nodes near roi, or null if
            /// isCanceled reports true while it loads. The solver is reused without reloading when
            /// useCache is set, the last load completed, and roi lies wholly inside the box that
            /// was loaded.
            /// </summary>
            internal Observer.SightMapSolver OBSERVER_EnsureObstacles(Data.BoundBox3D roi, bool useCache, Func<bool> isCanceled)
            {
                if (_ObserverSolver == null)
                {
                    _ObserverSolver = new Observer.SightMapSolver();
                }
                // Each of the six bounds is checked, so a roi that sticks out on any one side
                // forces a reload.
                bool canUseCache = useCache
                                   && _ObserverObstacleValid
                                   && _ObserverObstacleBox != null
                                   && roi.MinX >= _ObserverObstacleBox.MinX
                                   && roi.MinY >= _ObserverObstacleBox.MinY
                                   && roi.MinZ >= _ObserverObstacleBox.MinZ
                                   && roi.MaxX <= _ObserverObstacleBox.MaxX
                                   && roi.MaxY <= _ObserverObstacleBox.MaxY
                                   && roi.MaxZ <= _ObserverObstacleBox.MaxZ;
                if (canUseCache)
                {
                    return _ObserverSolver;
                }

                float centerX = roi.CenterX;
                float centerY = roi.CenterY;
                float centerZ = roi.CenterZ;
                // Each half-extent is 0.75 of the full length, so the loaded box is 1.5 times the
                // roi on every axis around the same center. For example, roi X 0..10 gives center
                // 5, half 7.5 and box X -2.5..12.5. Later rois that move a little still pass the
                // cache check.
                float halfX = roi.LengthX * 0.75f;
                float halfY = roi.LengthY * 0.75f;
                float halfZ = roi.LengthZ * 0.75f;
                Data.BoundBox3D obstacleBox = new Data.BoundBox3D(
                    centerX - halfX,
                    centerY - halfY,
                    centerZ - halfZ,
                    centerX + halfX,
                    centerY + halfY,
                    centerZ + halfZ);

                // Old triangles and nodes are dropped and the valid flag is cleared before
                // loading. If the load stops early, the next call rebuilds instead of reusing a
                // partial set.
                _ObserverSolver.Clear();
                _ObserverNodes.Clear();
                _ObserverObstacleValid = false;

                // With no core or no open file, the solver is returned empty and stays marked
                // invalid.
                if (VIZCore == null || !IsFileOpenedSafe())
                {
                    return _ObserverSolver;
                }

                try
                {
                    foreach (Entity entity in VIZCore.Scene.Query(NodeFilter.All).Entities)
                    {
                        foreach (Node node in entity.Nodes)
                        {
                            if (!node.HasMesh || !node.IsVisible)
                            {
                                continue;
                            }
                            BoundingBox3 nodeBox = node.BoundingBox;
                            // This is a separating-axis check between two boxes: a node is skipped
                            // only when its bounding box lies fully outside the loaded box on some
                            // axis.
                            if (nodeBox.Max.X < obstacleBox.MinX || nodeBox.Min.X > obstacleBox.MaxX ||
                                nodeBox.Max.Y < obstacleBox.MinY || nodeBox.Min.Y > obstacleBox.MaxY ||
                                nodeBox.Max.Z < obstacleBox.MinZ || nodeBox.Min.Z > obstacleBox.MaxZ)
                            {
                                continue;
                            }
                            // Cancellation is checked once per candidate node, before its mesh is
                            // fetched. On cancel, the partial data is cleared and null tells the
                            // caller nothing usable was built.
                            if (isCanceled != null && isCanceled())
                            {
                                _ObserverSolver.Clear();
                                _ObserverNodes.Clear();
                                return null;
                            }
                            TriangleMesh<ColorMeshVertex> mesh = node.GetTransformedColorTriangleMesh();
                            if (mesh == null || mesh.Indices.Count == 0)
                            {
                                continue;
                            }
                            // The index is taken before the Add, so it equals the node's slot in
                            // _ObserverNodes. The solver reports hits with this number, and the
                            // Intersects methods look the node up with it.
                            int nodeIndex = _ObserverNodes.Count;
                            _ObserverNodes.Add(node);
                            List<ColorMeshVertex> vertices = mesh.Vertices;
                            List<ushort> triIndices = mesh.Indices;
                            // The indices are read three at a time as triangles. A trailing one or
                            // two indices that do not make a full triangle are ignored.
                            for (int i = 0; i + 2 < triIndices.Count; i += 3)
                            {
                                Vector3 a = vertices[triIndices[i]].Position;
                                Vector3 b = vertices[triIndices[i + 1]].Position;
                                Vector3 c = vertices[triIndices[i + 2]].Position;
                                _ObserverSolver.AddTriangle(
                                    a.X, a.Y, a.Z,
                                    b.X, b.Y, b.Z,
                                    c.X, c.Y, c.Z,
                                    nodeIndex);
                            }
                        }
                    }
                    // The box and the valid flag are set only after every node has loaded. An
                    // exception leaves the flag false, so the triangles added so far are not
                    // reused from the cache.
                    _ObserverObstacleBox = obstacleBox;
                    _ObserverObstacleValid = true;
                }
                catch (Exception)
                {
                }
                return _ObserverSolver;
            }

            /// <summary>
            /// Tests whether the node's bounding box comes within maxDistance of origin. Per axis,
            /// the gap is how far origin lies outside the box (zero when inside), and the squared
            /// sums are compared. For example, box X 0..10 with origin X -3 gives dx = max(0,
            /// max(3, -13)) = 3.
            /// </summary>
            internal bool OBSERVER_IntersectsRange(int nodeIndex, Data.Vector3D origin, double maxDistance)
            {
                BoundingBox3 box = _ObserverNodes[nodeIndex].BoundingBox;
                double dx = Math.Max(0f, Math.Max(box.Min.X - origin.X, origin.X - box.Max.X));
                double dy = Math.Max(0f, Math.Max(box.Min.Y - origin.Y, origin.Y - box.Max.Y));
                double dz = Math.Max(0f, Math.Max(box.Min.Z - origin.Z, origin.Z - box.Max.Z));
                return dx * dx + dy * dy + dz * dz <= maxDistance * maxDistance;
            }

            /// <summary>
            /// Tests whether the node's bounding box may fall inside the view cone at origin along
            /// the axis, with the given half angle in degrees. It returns true as soon as one cheap
            /// test succeeds, and otherwise ends with a ray-versus-box test along the axis.
            /// </summary>
            internal bool OBSERVER_IntersectsCone(int nodeIndex, Data.Vector3D origin, double axisX, double axisY, double axisZ, double coneHalfAngleDeg, double maxDistance)
            {
                BoundingBox3 box = _ObserverNodes[nodeIndex].BoundingBox;
                double minX = box.Min.X;
                double minY = box.Min.Y;
                double minZ = box.Min.Z;
                double maxX = box.Max.X;
                double maxY = box.Max.Y;
                double maxZ = box.Max.Z;

                double ox = origin.X;
                double oy = origin.Y;
                double oz = origin.Z;

                // Origin inside the box counts as intersecting, since the cone's apex is already
                // within the node.
                if (ox >= minX && ox <= maxX && oy >= minY && oy <= maxY && oz >= minZ && oz <= maxZ)
                {
                    return true;
                }

                double axisLength = Math.Sqrt(axisX * axisX + axisY * axisY + axisZ * axisZ);
                // A zero-length axis gives no direction to test, so the node is kept.
                if (axisLength <= 0)
                {
                    return true;
                }
                axisX /= axisLength;
                axisY /= axisLength;
                axisZ /= axisLength;

                // A corner is inside the cone when the cosine of its angle to the axis is at least
                // cos(half angle). For example, a 30 degree half angle needs a dot of at least
                // about 0.866. This corner test does not check maxDistance.
                double cosHalfAngle = Math.Cos(coneHalfAngleDeg * Math.PI / 180.0);
                for (int corner = 0; corner < 8; corner++)
                {
                    // Bits 0, 1 and 2 of corner choose min or max on X, Y and Z, so the loop
                    // visits all eight box corners.
                    double dx = ((corner & 1) == 0 ? minX : maxX) - ox;
                    double dy = ((corner & 2) == 0 ? minY : maxY) - oy;
                    double dz = ((corner & 4) == 0 ? minZ : maxZ) - oz;
                    double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    // A corner at the origin has no direction and is skipped. Origin inside the
                    // box was already handled above.
                    if (length <= 0)
                    {
                        continue;
                    }
                    double dot = (dx * axisX + dy * axisY + dz * axisZ) / length;
                    if (dot >= cosHalfAngle)
                    {
                        return true;
                    }
                }

                // If no corner is inside the cone, the box can still straddle the axis. The axis
                // ray is clipped from 0 to maxDistance against each slab, and a non-empty interval
                // left over means the ray crosses the box.
                double tMin = 0.0;
                double tMax = maxDistance;
                if (!SlabClip(ox, axisX, minX, maxX, ref tMin, ref tMax)) return false;
                if (!SlabClip(oy, axisY, minY, maxY, ref tMin, ref tMax)) return false;
                if (!SlabClip(oz, axisZ, minZ, maxZ, ref tMin, ref tMax)) return false;
                return tMin <= tMax;
            }

            /// <summary>
            /// Clips the ray interval [tMin, tMax] to the slab min..max on one axis and returns
            /// false once the interval is empty. The two ref values narrow across calls, so the
            /// three axes share one interval.
            /// </summary>
            private static bool SlabClip(double o, double d, double min, double max, ref double tMin, ref double tMax)
            {
                // A near-zero direction means the ray runs parallel to the slab. It then hits only
                // if the origin already lies between the slab planes, and t is left unchanged.
                if (Math.Abs(d) < 1e-12)
                {
                    return o >= min && o <= max;
                }
                double t1 = (min - o) / d;
                double t2 = (max - o) / d;
                // With a negative direction the max plane is reached first, so the entry and exit
                // values are swapped to keep t1 as the entry.
                if (t1 > t2)
                {
                    double swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                if (t1 > tMin) tMin = t1;
                if (t2 < tMax) tMax = t2;
                return tMin <= tMax;
            }

            /// <summary>
            /// Builds the marker mesh, centered on the local origin with Z up. It has a double
            /// pyramid body, a flat band around its middle, and a cone nose pointing along
            /// direction. All sizes scale with height, which is clamped to at least 1. Every
            /// triangle gets its own three vertices, so the shading is flat and the vertex count
            /// grows by three per triangle against the ushort index range.
            /// </summary>
            internal TriangleMesh<ColorMeshVertex> OBSERVER_BuildFigureMesh(Data.Vector3D direction, double height, System.Drawing.Color coreColor, System.Drawing.Color ringColor, System.Drawing.Color noseColor)
            {
                // The body spans Z from -h/2 to +h/2, with a square cross-section of corner radius
                // 0.22h at Z = 0. For h = 10 that is tips at plus and minus 5 and corners at 2.2.
                double totalHeight = Math.Max(1.0, height);
                double radius = totalHeight * 0.22;
                List<ColorMeshVertex> vertices = new List<ColorMeshVertex>();
                List<ushort> indices = new List<ushort>();

                Vector3 top = new Vector3(0f, 0f, (float)(totalHeight * 0.5));
                Vector3 bottom = new Vector3(0f, 0f, (float)(-totalHeight * 0.5));
                float radiusF = (float)radius;
                Vector3[] ring = new Vector3[]
                {
                    new Vector3(radiusF, 0f, 0f),
                    new Vector3(0f, radiusF, 0f),
                    new Vector3(-radiusF, 0f, 0f),
                    new Vector3(0f, -radiusF, 0f)
                };
                // The top apex is lit toward white and the bottom apex darkened toward black,
                // while the ring corners keep the core color, giving a vertical gradient on each
                // face.
                Color4 @highlight = OBSERVER_Mix(coreColor, System.Drawing.Color.White, 0.55);
                Color4 @core = Color4.FromColor(coreColor);
                Color4 @shade = OBSERVER_Mix(coreColor, System.Drawing.Color.Black, 0.45);

                for (int i = 0; i < ring.Length; i++)
                {
                    Vector3 a = ring[i];
                    Vector3 b = ring[(i + 1) % ring.Length];
                    OBSERVER_AddTriangle(vertices, indices, top, a, b, @highlight, @core, @core);
                    // b and a are swapped for the lower faces so their winding, and hence their
                    // computed normals, face down and out rather than up.
                    OBSERVER_AddTriangle(vertices, indices, bottom, b, a, @shade, @core, @core);
                }

                // The band is an annulus from 0.34h to 0.40h in radius and 0.05h thick, centered
                // on Z = 0. Each segment adds four quads: top, bottom, outer wall and inner wall.
                float innerRadius = (float)(totalHeight * 0.34);
                float ringRadius = (float)(totalHeight * 0.40);
                float ringSection = (float)(totalHeight * 0.025);
                Color4 @ringFill = Color4.FromColor(ringColor);
                for (int i = 0; i < OBSERVER_FIGURE_RING_SEGMENTS; i++)
                {
                    double a0 = 2.0 * Math.PI * i / OBSERVER_FIGURE_RING_SEGMENTS;
                    double a1 = 2.0 * Math.PI * (i + 1) / OBSERVER_FIGURE_RING_SEGMENTS;
                    float c0 = (float)Math.Cos(a0);
                    float s0 = (float)Math.Sin(a0);
                    float c1 = (float)Math.Cos(a1);
                    float s1 = (float)Math.Sin(a1);

                    Vector3 out00 = new Vector3(ringRadius * c0, ringRadius * s0, ringSection);
                    Vector3 out01 = new Vector3(ringRadius * c1, ringRadius * s1, ringSection);
                    Vector3 bot00 = new Vector3(ringRadius * c0, ringRadius * s0, -ringSection);
                    Vector3 bot01 = new Vector3(ringRadius * c1, ringRadius * s1, -ringSection);
                    Vector3 in00 = new Vector3(innerRadius * c0, innerRadius * s0, ringSection);
                    Vector3 in01 = new Vector3(innerRadius * c1, innerRadius * s1, ringSection);
                    Vector3 bin00 = new Vector3(innerRadius * c0, innerRadius * s0, -ringSection);
                    Vector3 bin01 = new Vector3(innerRadius * c1, innerRadius * s1, -ringSection);

                    OBSERVER_AddQuad(vertices, indices, in00, out00, out01, in01, @ringFill);
                    // The vertex orders are chosen so each quad's normal points out of the band:
                    // up for the top, down for the bottom, outward and inward for the walls.
                    OBSERVER_AddQuad(vertices, indices, bin01, bot01, bot00, bin00, @ringFill);
                    OBSERVER_AddQuad(vertices, indices, out00, bot00, bot01, out01, @ringFill);
                    OBSERVER_AddQuad(vertices, indices, in01, bin01, bin00, in00, @ringFill);
                }

                TriangleMesh<ColorMeshVertex> mesh = new MeshPrimitiveShape(vertices, indices).GenerateTriangleMesh();

                // A missing or zero direction falls back to straight down (-Z), so the nose always
                // has a valid orientation.
                Data.Vector3D direct = (direction == null || direction.IsZero()) ? new Data.Vector3D(0.0, 0.0, -1.0) : direction.GetNormalized();
                Vector3 directVector = new Vector3(direct.X, direct.Y, direct.Z);
                // The cone's placement is built from a translation by 0.42h along the direction
                // and a rotation taking +Z onto that direction, so the nose sits just outside the
                // body toward the facing side.
                Vector3 tipPosition = directVector * (float)(totalHeight * 0.42);
                ConePrimitiveShape nose = new ConePrimitiveShape((float)(totalHeight * 0.09), (float)(totalHeight * 0.32))
                {
                    Color = Color4.FromColor(noseColor),
                    ZAxisAnchor = AxisAnchor.Min,
                    TransformMatrix = Matrix4.CreateTranslation(tipPosition) * Matrix4.CreateRotation(Vector3.UnitZ, directVector),
                    SegmentCount = 24
                };
                // The nose is generated on its own and merged in, so it keeps its own color and
                // segment count apart from the hand-built body and band.
                mesh.Merge(nose.GenerateTriangleMesh());

                return mesh;
            }

            /// <summary>
            /// Builds line segments that trace the figure from OBSERVER_BuildFigureMesh: body edges
            /// and the band's outer rim. The height is clamped to at least 1 and scaled by 1.06, so
            /// the lines sit slightly outside the filled mesh. The nose and the band's inner edge
            /// are not outlined.
            /// </summary>
            internal List<LineSegment3> OBSERVER_BuildFigureOutline(double height)
            {
                double total = Math.Max(1.0, height) * 1.06;
                List<LineSegment3> outline = new List<LineSegment3>();
                Vector3 top = new Vector3(0f, 0f, (float)(total * 0.5));
                Vector3 bottom = new Vector3(0f, 0f, (float)(-total * 0.5));
                float radius = (float)(total * 0.22);
                Vector3[] ring = new Vector3[]
                {
                    new Vector3(radius, 0f, 0f),
                    new Vector3(0f, radius, 0f),
                    new Vector3(-radius, 0f, 0f),
                    new Vector3(0f, -radius, 0f)
                };
                // For each of the four ring corners, it adds edges to both apexes and to the next
                // corner: twelve body edges in all.
                for (int i = 0; i < ring.Length; i++)
                {
                    Vector3 a = ring[i];
                    Vector3 b = ring[(i + 1) % ring.Length];
                    outline.Add(new LineSegment3(top, a));
                    outline.Add(new LineSegment3(bottom, a));
                    outline.Add(new LineSegment3(a, b));
                }

                // Only the outer band radius at Z = 0 is traced, using the same segment count as
                // the filled band so the lines follow its facets.
                float bandRadius = (float)(total * 0.40);
                for (int i = 0; i < OBSERVER_FIGURE_RING_SEGMENTS; i++)
                {
                    double a0 = 2.0 * Math.PI * i / OBSERVER_FIGURE_RING_SEGMENTS;
                    double a1 = 2.0 * Math.PI * (i + 1) / OBSERVER_FIGURE_RING_SEGMENTS;
                    outline.Add(new LineSegment3(
                        new Vector3(bandRadius * (float)Math.Cos(a0), bandRadius * (float)Math.Sin(a0), 0f),
                        new Vector3(bandRadius * (float)Math.Cos(a1), bandRadius * (float)Math.Sin(a1), 0f)));
                }
                return outline;
            }

            /// <summary>
            /// Blends color a toward b by t per RGB channel and keeps a's alpha. For example, R 100
            /// mixed with white at t = 0.55 gives 100 + 155 * 0.55 = 185.25, which rounds to 185.
            /// </summary>
            private static Color4 OBSERVER_Mix(System.Drawing.Color a, System.Drawing.Color b, double t)
            {
                int r = (int)Math.Round(a.R + (b.R - a.R) * t);
                int g = (int)Math.Round(a.G + (b.G - a.G) * t);
                int bl = (int)Math.Round(a.B + (b.B - a.B) * t);
                return Color4.FromColor(System.Drawing.Color.FromArgb(a.A, r, g, bl));
            }

            /// <summary>
            /// Appends one triangle with three vertices of its own, all sharing the face normal
            /// from the cross product. The normal depends on the order a, b, c.
            /// </summary>
            private static void OBSERVER_AddTriangle(List<ColorMeshVertex> vertices, List<ushort> indices, Vector3 a, Vector3 b, Vector3 c, Color4 ca, Color4 cb, Color4 cc)
            {
                Vector3 n = (b - a).Cross(c - a);
                // A degenerate triangle has no usable normal, so +Z is used instead of normalizing
                // a near-zero vector.
                if (n.Length < 1e-12f) n = Vector3.UnitZ;
                else n = n.Normalized();
                // Indices are cast to ushort, so the caller's vertex list must stay within the
                // ushort range for the indices to point at the right vertices.
                int start = vertices.Count;
                vertices.Add(new ColorMeshVertex(a, n, ca));
                vertices.Add(new ColorMeshVertex(b, n, cb));
                vertices.Add(new ColorMeshVertex(c, n, cc));
                indices.Add((ushort)start);
                indices.Add((ushort)(start + 1));
                indices.Add((ushort)(start + 2));
            }

            /// <summary>
            /// Splits quad a-b-c-d along the a-c diagonal. Both triangles keep the quad's winding,
            /// so they share one facing.
            /// </summary>
            private static void OBSERVER_AddQuad(List<ColorMeshVertex> vertices, List<ushort> indices, Vector3 a, Vector3 b, Vector3 c, Vector3 d, Color4 color)
            {
                OBSERVER_AddTriangle(vertices, indices, a, b, c, color, color, color);
                OBSERVER_AddTriangle(vertices, indices, a, c, d, color, color, color);
            }

            /// <summary>
            /// Merges several sight-map results, one per observation, into one. A node's HitCount
            /// becomes the number of VisibleNodes entries that name it across all parts, and its
            /// Ratio is that count over the number of parts. Totals are summed, and a node seen in
            /// any part is no longer listed as hidden.
            /// </summary>
            internal static Data.SightMapResult OBSERVER_BuildUnionResult(List<Data.SightMapResult> results)
            {
                Dictionary<long, Data.SightMapNodeHit> hitByKey = new Dictionary<long, Data.SightMapNodeHit>();
                Dictionary<long, Data.Node> hiddenByKey = new Dictionary<long, Data.Node>();
                Data.SightMapResult combined = new Data.SightMapResult();

                foreach (Data.SightMapResult part in results)
                {
                    foreach (Data.SightMapNodeHit hit in part.VisibleNodes)
                    {
                        // Entries without a node cannot be keyed and are skipped.
                        if (hit.Node == null)
                        {
                            continue;
                        }
                        // Nodes are matched by entity ID and index rather than by reference, so
                        // the same node taken from different results merges into one entry.
                        long key = OBSERVER_NodeKey(hit.Node);
                        Data.SightMapNodeHit accumulated;
                        if (!hitByKey.TryGetValue(key, out accumulated))
                        {
                            accumulated = new Data.SightMapNodeHit();
                            accumulated.Node = hit.Node;
                            hitByKey[key] = accumulated;
                        }
                        // The count goes up once per entry, so a part that lists a node twice adds
                        // two.
                        accumulated.HitCount++;
                    }
                    foreach (Data.Node node in part.HiddenNodes)
                    {
                        if (node != null)
                        {
                            // The last node object with a given key wins. Duplicates across parts
                            // collapse to one hidden entry.
                            hiddenByKey[OBSERVER_NodeKey(node)] = node;
                        }
                    }

                    combined.RayCount += part.RayCount;
                    combined.HitCount += part.HitCount;
                    combined.ElapsedSeconds += part.ElapsedSeconds;
                    // The obstacle count is taken from the last part rather than summed. Truncated
                    // is set if any part was truncated.
                    combined.ObstacleTriangleCount = part.ObstacleTriangleCount;
                    combined.Truncated = combined.Truncated || part.Truncated;
                }

                foreach (Data.SightMapNodeHit hit in hitByKey.Values)
                {
                    // For example, a node seen in 3 of 4 parts gets a ratio of 0.75. With an empty
                    // list this loop never runs, so there is no division by zero.
                    hit.Ratio = (double)hit.HitCount / results.Count;
                }
                // A node visible from any observation is taken out of the hidden set, so the two
                // lists never share a key.
                foreach (long key in hitByKey.Keys)
                {
                    hiddenByKey.Remove(key);
                }

                combined.IsSucceeded = true;
                // Visible nodes are sorted with the most-seen first. The per-ray hit points and
                // open directions are not merged and are left empty.
                combined.VisibleNodes = hitByKey.Values.OrderByDescending(h => h.HitCount).ToList();
                combined.HiddenNodes = hiddenByKey.Values.ToList();
                combined.HitPoints = new List<Data.Vector3D>();
                combined.UnobstructedDirections = new List<Data.Vector3D>();
                return combined;
            }

            /// <summary>
            /// Packs EntityID into the high bits, shifted by OBSERVER_FIGURE_RING_SEGMENTS, and
            /// Index into the low bits. Casting Index to uint keeps a negative value from
            /// sign-extending over the entity bits.
            /// </summary>
            internal static long OBSERVER_NodeKey(Data.Node node)
            {
                return ((long)node.EntityID << OBSERVER_FIGURE_RING_SEGMENTS) | (uint)node.Index;
            }

            /// <summary>
            /// Drops the cached obstacle data so the next OBSERVER_EnsureObstacles call reloads
            /// from the scene, whatever roi it is given.
            /// </summary>
            internal void OBSERVER_InvalidateObstacles()
            {
                _ObserverObstacleValid = false;
                _ObserverObstacleBox = null;
                _ObserverNodes.Clear();
                if (_ObserverSolver != null)
                {
                    _ObserverSolver.Clear();
                }
            }
			/// <summary>
			/// Returns the registered entry for id, or null when none exists, so callers can test
			/// for null instead of catching an exception.
			/// </summary>
			internal Zone.ZoneEntry ZONE_Get(int id)
			{
				Zone.ZoneEntry entry;
				if (!_DicZone.TryGetValue(id, out entry))
					return null;

				return entry;
			}

			/// <summary>
			/// Finds the zone that owns a given shape object by reference equality on each entry's
			/// Shapes list. It returns -1 for null or an unowned shape. The search is linear over
			/// all zones and shapes.
			/// </summary>
			internal int ZONE_FindIDByShape(object shape)
			{
				if (shape == null)
					return -1;
				foreach (KeyValuePair<int, Zone.ZoneEntry> pair in _DicZone)
				{
					foreach (object item in pair.Value.Shapes)
					{
						if (System.Object.ReferenceEquals(item, shape))
							return pair.Key;
					}
				}
				return -1;
			}

			internal bool ZONE_Contains(int id)
			{
				return _DicZone.ContainsKey(id);
			}

			/// <summary>
			/// Returns a copy of the IDs sorted ascending, so callers get a stable order and can
			/// change the registry while they iterate.
			/// </summary>
			internal List<int> ZONE_GetIDs()
			{
				List<int> result = new List<int>(_DicZone.Keys);
				result.Sort();
				return result;
			}

			/// <summary>
			/// Entries come back in ascending ID order instead of the dictionary's enumeration
			/// order.
			/// </summary>
			internal List<Zone.ZoneEntry> ZONE_All()
			{
				List<Zone.ZoneEntry> list = new List<Zone.ZoneEntry>(_DicZone.Count);
				List<int> ids = ZONE_GetIDs();
				foreach (int id in ids)
				{
					list.Add(_DicZone[id]);
				}
				return list;
			}

			/// <summary>
			/// Assigns the next ID from _ZoneID and then increments the counter, overwriting any ID
			/// already on the entry. Dictionary.Add throws if that ID is already a key.
			/// </summary>
			internal int ZONE_Register(Zone.ZoneEntry entry)
			{
				if (entry == null)
					return -1;
				entry.ID = _ZoneID++;
				_DicZone.Add(entry.ID, entry);
				return entry.ID;
			}

			/// <summary>
			/// The entry's shapes are removed before the entry leaves the registry, so the entry is
			/// still available while its shapes are torn down.
			/// </summary>
			internal bool ZONE_Unregister(int id)
			{
				Zone.ZoneEntry entry = ZONE_Get(id);
				if (entry == null)
					return false;
				ZONE_RemoveShapes(entry);
				_DicZone.Remove(id);
				return true;
			}

			/// <summary>
			/// Collects every entry's shapes and empties each Shapes list, then deletes the shapes
			/// in one batch. After that it drops all entries and restarts IDs at 1.
			/// </summary>
			internal void ZONE_ClearRegistry()
			{
				List<object> all = new List<object>();
				foreach (Zone.ZoneEntry entry in _DicZone.Values)
				{
					all.AddRange(entry.Shapes);
					entry.Shapes.Clear();
				}
				ZONE_DeleteShapeObjects(all);
				_DicZone.Clear();
				_ZoneID = 1;
			}

			/// <summary>
			/// Captures every zone in ID order together with the next ID to assign. The mesh is
			/// cloned and the plane and offset lists are copied, so later edits to live zones do
			/// not change the snapshot.
			/// </summary>
			internal ZoneSnapshot ZONE_CaptureSnapshot()
			{
				ZoneSnapshot snap = new ZoneSnapshot();
				snap.NextID = _ZoneID;
				foreach (Zone.ZoneEntry entry in ZONE_All())
				{
					snap.Entries.Add(new ZoneSnapshotEntry
					{
						ID = entry.ID,
						Name = entry.Name,
						Description = entry.Description,
						Tag = entry.Tag,
						Visible = entry.Visible,
						Selected = entry.Selected,
						FaceColor = entry.FaceColor,
						LineColor = entry.LineColor,
						FaceOpacity = entry.FaceOpacity,
						ViewPickable = entry.ViewPickable,
						Mesh = entry.Mesh == null ? null : entry.Mesh.Clone(),
						SourcePlanes = entry.SourcePlanes == null ? null : new List<Zone.HalfSpace>(entry.SourcePlanes),
						PlaneOffsets = entry.PlaneOffsets == null ? null : new List<double>(entry.PlaneOffsets),
						SourceSeed = entry.SourceSeed
					});
				}
				return snap;
			}

			/// <summary>
			/// Replaces the whole registry with the snapshot's zones. Shapes are rebuilt from each
			/// mesh, with faceNameFormat passed to ZONE_RebuildFaces. A null snapshot leaves
			/// everything as it was.
			/// </summary>
			internal void ZONE_RestoreSnapshot(ZoneSnapshot snapshot, string faceNameFormat)
			{
				if (snapshot == null)
					return;
				// Current shapes are gathered and deleted before the dictionary is cleared; once
				// the entries are gone, nothing would still refer to those shapes.
				List<object> oldShapes = new List<object>();
				foreach (Zone.ZoneEntry entry in _DicZone.Values)
				{
					oldShapes.AddRange(entry.Shapes);
					entry.Shapes.Clear();
				}
				ZONE_DeleteShapeObjects(oldShapes);
				_DicZone.Clear();
				foreach (ZoneSnapshotEntry item in snapshot.Entries)
				{
					Zone.ZoneEntry entry = new Zone.ZoneEntry
					{
						ID = item.ID,
						Name = item.Name,
						Description = item.Description,
						Tag = item.Tag,
						Visible = item.Visible,
						Selected = item.Selected,
						FaceColor = item.FaceColor,
						LineColor = item.LineColor,
						FaceOpacity = item.FaceOpacity,
						ViewPickable = item.ViewPickable,
						Mesh = item.Mesh == null ? null : item.Mesh.Clone(),
						SourcePlanes = item.SourcePlanes == null ? null : new List<Zone.HalfSpace>(item.SourcePlanes),
						PlaneOffsets = item.PlaneOffsets == null ? null : new List<double>(item.PlaneOffsets),
						SourceSeed = item.SourceSeed
					};
					// Faces are rebuilt before the entry is added, and the entry keeps its saved
					// ID instead of drawing a new one from _ZoneID.
					ZONE_RebuildFaces(entry, faceNameFormat);
					_DicZone.Add(entry.ID, entry);
				}
				// The counter is restored last from the snapshot, so new registrations continue
				// from the saved sequence.
				_ZoneID = snapshot.NextID;
			}

			/// <summary>
			/// Returns the length of the scene bounding box diagonal for use as a size scale. It
			/// falls back to 1 with no core, no open file, a near-zero diagonal or an error, so
			/// callers always get a positive value.
			/// </summary>
			internal double ZONE_SceneDiagonal()
			{
				if (VIZCore == null)
					return 1;
				if (!IsFileOpenedSafe())
					return 1;
				try
				{
					BoundingBox3 bb = VIZCore.Scene.GetBoundingBox();
					double dx = bb.Max.X - bb.Min.X;
					double dy = bb.Max.Y - bb.Min.Y;
					double dz = bb.Max.Z - bb.Min.Z;
					double diagonal = Math.Sqrt(dx * dx + dy * dy + dz * dz);
					return diagonal < 1E-09 ? 1 : diagonal;
				}
				catch (Exception)
				{
					return 1;
				}
			}

			/// <summary>
			/// Builds the closed convex solid bounded by the given half-spaces. An empty result is
			/// returned as is, and a result that is still not a closed solid after Clean is
			/// replaced by an empty mesh. Callers can therefore treat any non-empty result as
			/// closed.
			/// </summary>
			internal static Zone.Mesh ZONE_BuildConvex(List<Zone.HalfSpace> spaces)
			{
				Zone.Mesh mesh = Zone.ConvexBuilder.FromHalfSpaces(spaces);
				if (mesh.IsEmpty)
					return mesh;
				mesh.Clean();
				if (!mesh.IsClosedSolid())
					return new Zone.Mesh();
				return mesh;
			}

			/// <summary>
			/// Builds a large convex block for cutting mesh along one plane. The block is the
			/// mesh's bounding box grown by its diagonal on every side, cut by the half-space
			/// (normal, planeD). For example, bounds 0..10 on each axis give a diagonal of about
			/// 17.32 and a block from about -17.32 to 27.32.
			/// </summary>
			internal static Zone.Mesh ZONE_BuildClipSolid(Zone.Mesh mesh, Zone.V3 normal, double planeD)
			{
				if (mesh == null || mesh.IsEmpty)
					return new Zone.Mesh();
				Zone.V3 min;
				Zone.V3 max;
				mesh.GetBounds(out min, out max);
				// The margin is at least 1, so a flat or tiny mesh still gets a block with volume.
				double diagonal = Math.Max(1, (max - min).Length);
				min = new Zone.V3(min.X - diagonal, min.Y - diagonal, min.Z - diagonal);
				max = new Zone.V3(max.X + diagonal, max.Y + diagonal, max.Z + diagonal);

				List<Zone.HalfSpace> spaces = new List<Zone.HalfSpace>();
				// These six planes describe the enlarged box: normal +X with D = max.X bounds X
				// from above, and normal -X with D = -min.X bounds it from below. The clip plane
				// is added with the same normal and offset form.
				spaces.Add(new Zone.HalfSpace(new Zone.V3(1, 0, 0), max.X));
				spaces.Add(new Zone.HalfSpace(new Zone.V3(-1, 0, 0), -min.X));
				spaces.Add(new Zone.HalfSpace(new Zone.V3(0, 1, 0), max.Y));
				spaces.Add(new Zone.HalfSpace(new Zone.V3(0, -1, 0), -min.Y));
				spaces.Add(new Zone.HalfSpace(new Zone.V3(0, 0, 1), max.Z));
				spaces.Add(new Zone.HalfSpace(new Zone.V3(0, 0, -1), -min.Z));
				spaces.Add(new Zone.HalfSpace(normal, planeD));
				return ZONE_BuildConvex(spaces);
			}

			/// <summary>
			/// Extrudes the chosen triangles, given by their start offsets into mesh.Indices, along
			/// move into a closed prism. It adds a reversed base copy, a moved cap copy and side
			/// walls on the selection's outer edges. A missing mesh, an empty selection or a
			/// zero-length move gives an empty mesh.
			/// </summary>
			internal static Zone.Mesh ZONE_BuildFacePrism(Zone.Mesh mesh, List<int> triangleStarts, Zone.V3 move)
			{
				Zone.Mesh result = new Zone.Mesh();
				if (mesh == null || triangleStarts == null || triangleStarts.Count == 0)
					return result;
				if (move.Length < 1e-12)
					return result;

				List<int> idx = mesh.Indices;
				List<Zone.V3> verts = mesh.Vertices;
				Dictionary<long, int> edgeUse = new Dictionary<long, int>();
				List<int[]> boundaryEdges = new List<int[]>();
				foreach (int start in triangleStarts)
				{
					// Starts that do not leave room for three indices are skipped, not treated as
					// errors.
					if (start + 2 >= idx.Count)
						continue;
					Zone.V3 a = verts[idx[start]];
					Zone.V3 b = verts[idx[start + 1]];
					Zone.V3 c = verts[idx[start + 2]];

					// The base copy is wound a, c, b, opposite to the cap, so the base faces away
					// from the extrusion and the cap toward it.
					result.AddTriangle(a, c, b);
					result.AddTriangle(a + move, b + move, c + move);

					// Edges are counted by vertex index, so two selected triangles that share an
					// edge in the source mesh mark it as interior.
					AddPrismEdge(edgeUse, boundaryEdges, idx[start], idx[start + 1]);
					AddPrismEdge(edgeUse, boundaryEdges, idx[start + 1], idx[start + 2]);
					AddPrismEdge(edgeUse, boundaryEdges, idx[start + 2], idx[start]);
				}

				foreach (int[] edge in boundaryEdges)
				{
					long key = EdgeKey(edge[0], edge[1]);
					// Only edges used once lie on the selection's boundary and need a wall.
					// Interior edges would add walls inside the prism.
					if (edgeUse[key] != 1)
						continue;
					Zone.V3 a0 = verts[edge[0]];
					Zone.V3 b0 = verts[edge[1]];
					// Each wall quad joins the original edge to its moved copy as two triangles.
					result.AddTriangle(a0, b0, b0 + move);
					result.AddTriangle(a0, b0 + move, a0 + move);
				}

				// The result is cleaned before it is returned.
				result.Clean();
				return result;
			}

			/// <summary>
			/// Counts one use of edge a-b. The first use also records the edge with its original
			/// direction, which later sets the wall's winding.
			/// </summary>
			private static void AddPrismEdge(Dictionary<long, int> use, List<int[]> edges, int a, int b)
			{
				long key = EdgeKey(a, b);
				int count;
				if (use.TryGetValue(key, out count))
				{
					use[key] = count + 1;
					return;
				}
				use.Add(key, 1);
				edges.Add(new int[] { a, b });
			}

			/// <summary>
			/// The smaller index goes in the high bits, so a-b and b-a give the same key. Casting
			/// to uint keeps the low index from sign-extending.
			/// </summary>
			private static long EdgeKey(int a, int b)
			{
				if (a < b)
					return ((long)a << OBSERVER_FIGURE_RING_SEGMENTS) | (uint)b;
				return ((long)b << OBSERVER_FIGURE_RING_SEGMENTS) | (uint)a;
			}

			/// <summary>
			/// Runs the chosen CSG operation with a tolerance scaled to both meshes. Any operation
			/// other than Union or Subtract runs as Intersect.
			/// </summary>
			internal static Zone.Mesh ZONE_Boolean(Data.ZoneBooleanOperation operation, Zone.Mesh a, Zone.Mesh b)
			{
				double eps = Zone.Csg.ScaleEps(a, b);
				if (operation == Data.ZoneBooleanOperation.Union)
					return Zone.Csg.Union(a, b, eps);
				if (operation == Data.ZoneBooleanOperation.Subtract)
					return Zone.Csg.Subtract(a, b, eps);
				return Zone.Csg.Intersect(a, b, eps);
			}

			/// <summary>
			/// Joins two half-space lists and drops near-duplicates from b. Two planes match when
			/// their normals point almost the same way (dot at least 0.99996, about half a degree)
			/// and their offsets differ by no more than max(0.001, diag * 0.0001). For diag 100
			/// that tolerance is 0.01.
			/// </summary>
			internal static List<Zone.HalfSpace> ZONE_MergeHalfSpaces(List<Zone.HalfSpace> a, List<Zone.HalfSpace> b, double diag)
			{
				List<Zone.HalfSpace> merged = new List<Zone.HalfSpace>(a);
				double eps = Math.Max(0.001, diag * 0.0001);
				foreach (Zone.HalfSpace candidate in b)
				{
					bool duplicate = false;
					// Candidates already added from b are in merged too, so duplicates within b
					// also collapse. Entries from a are not checked against each other.
					for (int i = 0; i < merged.Count; i++)
					{
						if (merged[i].N.Dot(candidate.N) < 0.99996)
							continue;
						if (Math.Abs(merged[i].D - candidate.D) > eps)
							continue;
						// Of two matching planes, the one with the smaller D is kept in place of
						// the other.
						if (candidate.D < merged[i].D)
							merged[i] = candidate;
						duplicate = true;
						break;
					}
					if (!duplicate)
						merged.Add(candidate);
				}
				return merged;
			}
		}
    }
}
