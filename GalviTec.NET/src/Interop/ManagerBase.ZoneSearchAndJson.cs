/*
 * Finds scene nodes that lie in or across a zone volume, converts between zone geometry and the
 * scene's vector and plane types, builds a cached triangle set of nearby visible scene meshes for
 * a zone analyzer, and reads and writes zone lists as JSON. ZONE_GetNodes asks the scene for
 * candidates using the zone mesh's axis-aligned bounds, then filters each node box through
 * ZONE_BoxMatches, which counts box corners that ZONE_PointInZone places inside the zone.
 * ZONE_EnsureObstacles and ZONE_InvalidateObstacles share _ZoneObstacleAnalyzer, _ZoneObstacleMin,
 * _ZoneObstacleMax and _ZoneObstacleValid; cached triangles are reused until an invalidation or a
 * region outside the stored extent forces a rebuild. ZONE_ToJson writes a version 2 document, and
 * ZONE_ParseJson reads one back through a small recursive-descent parser, rebuilding plane-defined
 * zones with ZONE_BuildConvex and falling back to stored vertex and triangle lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalviTec.Markup;

using GalviTec.NET.Utility.Zone;

using Zone = GalviTec.NET.Utility.Zone;
using GalviTec.NET.Utility;


namespace GalviTec.NET.Interop
{

    /// <summary>
    /// Child class of <see cref="VIZCoreBase"/> private. For internal use only.
    /// </summary>
    public partial class ManagerBase : VIZCoreBase
    {
        /// <summary>
        /// Returns an empty list, never null, when there is no VIZCore, the entry has no mesh or an
        /// empty one, or no file is open; otherwise the scene query gives coarse candidates and
        /// ZONE_BoxMatches makes the exact decision.
        /// </summary>
        internal List<NET.Data.Node> ZONE_GetNodes(Zone.ZoneEntry entry, NET.Data.BoundBoxSearchOption option, bool visibleOnly, bool partType)
        {
            List<NET.Data.Node> result = new List<NET.Data.Node>();
            if (VIZCore == null || entry == null || entry.Mesh == null || entry.Mesh.IsEmpty) return result;

            if (!IsFileOpenedSafe()) return result;

            Zone.V3 zMin, zMax;
            entry.Mesh.GetBounds(out zMin, out zMax);

            QueryCondition cond = new QueryCondition();
            // All five relations are combined so the scene query acts as a wide prefilter on
            // bounds; the precise inside, partial or full test happens per node afterwards.
            cond.BoundingBoxRelation = QueryBoundingBoxRelation.Touch | QueryBoundingBoxRelation.Equal | QueryBoundingBoxRelation.Contain | QueryBoundingBoxRelation.Within | QueryBoundingBoxRelation.Overlap;

            if (partType)
            {
                // MODEL_EnableBody is checked first, so when both flags are set the face type is
                // left out of the query.
                if (MODEL_EnableBody) cond.NodeType = QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet;
                else if (MODEL_EnableFace) cond.NodeType = QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face;
                else cond.NodeType = QueryNodeType.Part;
            }
            else
            {
                if (MODEL_EnableBody) cond.NodeType = QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet;
                else if (MODEL_EnableFace) cond.NodeType = QueryNodeType.Part | QueryNodeType.Body | QueryNodeType.BodySet | QueryNodeType.Face;
                else cond.NodeType = QueryNodeType.Part;
            }

            if (visibleOnly) cond.IsVisible = true;

            // The zone bounds are kept in double by Zone.V3 but narrowed to float here because
            // BoundingBox3 takes floats.
            BoundingBox3 qBox = new BoundingBox3(
                (float)zMin.X, (float)zMin.Y, (float)zMin.Z,
                (float)zMax.X, (float)zMax.Y, (float)zMax.Z);
            cond.BoundingBox = qBox;
            cond.IsRawBoundingBox = true;

            QueryResult qr = VIZCore.Scene.Query(cond);

            foreach (Entity entity in qr.Entities)
            {
                foreach (Node node in entity.Nodes)
                {
                    // Each node of every returned entity is tested on its own, so one entity can
                    // contribute several nodes while others of its nodes are dropped.
                    if (ZONE_BoxMatches(entry, node.BoundingBox, zMin, zMax, option))
                    {
                        result.Add(new NET.Data.Node(VIZCore, node));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// partially is true when any corner is inside the zone, or when the zone's bounds center
        /// lies inside the box, which catches a large box that encloses the whole zone with no
        /// corner inside it. fully needs all 8 corners inside. FullyContained returns fully,
        /// IncludingPartOnly returns partial matches that are not full, and any other option
        /// returns partially, which also covers full matches. Example: zone bounds 0..10 and box
        /// -5..20 on every axis give 0 corners but center (5,5,5) inside, so the result is partial.
        /// </summary>
        private static bool ZONE_BoxMatches(Zone.ZoneEntry entry, BoundingBox3 box, Zone.V3 zoneMin, Zone.V3 zoneMax, NET.Data.BoundBoxSearchOption option)
        {
            int cornersInside = ZONE_CountCornerInside(entry, box, zoneMin, zoneMax);
            bool partially = cornersInside > 0 || ZONE_CenterInBox(box, zoneMin, zoneMax);
            bool fully = cornersInside == 8;

            if (option == NET.Data.BoundBoxSearchOption.FullyContained)
                return fully;
            if (option == NET.Data.BoundBoxSearchOption.IncludingPartOnly)
                return partially && !fully;
            return partially;
        }

        /// <summary>
        /// Returns true when <paramref name="box"/> is inside zone policy.
        /// Fully included follows <see cref="NET.Data.BoundBoxSearchOption.FullyContained"/>.
        /// Partially included follows <see cref="NET.Data.BoundBoxSearchOption.IncludingPartOnly"/>.
        /// </summary>
        internal static bool ZONE_ContainsBox(Zone.ZoneEntry entry, BoundingBox3 box, NET.Data.BoundBoxSearchOption option, Zone.V3 zoneMin, Zone.V3 zoneMax)
        {
            // A null entry or an empty mesh is never considered to contain anything.
            if (entry == null || entry.Mesh == null || entry.Mesh.IsEmpty) return false;

            // Quick reject on the zone bounds before the eight corner tests; boxes that only touch
            // a face, with equal coordinates, pass this check.
            if (box.Max.X < zoneMin.X || box.Min.X > zoneMax.X ||
                box.Max.Y < zoneMin.Y || box.Min.Y > zoneMax.Y ||
                box.Max.Z < zoneMin.Z || box.Min.Z > zoneMax.Z) return false;

            return ZONE_BoxMatches(entry, box, zoneMin, zoneMax, option);
        }

        private static int ZONE_CountCornerInside(Zone.ZoneEntry entry, BoundingBox3 box, Zone.V3 zMin, Zone.V3 zMax)
        {
            int inside = 0;
            // Bits of k choose min or max per axis: bit 0 for X, bit 1 for Y, bit 2 for Z, so k =
            // 5 (binary 101) gives the corner (Max.X, Min.Y, Max.Z).
            for (int k = 0; k < 8; k++)
            {
                double x = (k & 1) == 0 ? box.Min.X : box.Max.X;
                double y = (k & 2) == 0 ? box.Min.Y : box.Max.Y;
                double z = (k & 4) == 0 ? box.Min.Z : box.Max.Z;
                if (ZONE_PointInZone(entry, new Zone.V3(x, y, z), zMin, zMax)) inside++;
            }
            return inside;
        }

        /// <summary>
        /// Tests whether the midpoint of the zone bounds falls inside the box, with inclusive
        /// limits on every axis.
        /// </summary>
        private static bool ZONE_CenterInBox(BoundingBox3 box, Zone.V3 zMin, Zone.V3 zMax)
        {
            double cx = (zMin.X + zMax.X) * 0.5;
            double cy = (zMin.Y + zMax.Y) * 0.5;
            double cz = (zMin.Z + zMax.Z) * 0.5;
            return cx >= box.Min.X && cx <= box.Max.X &&
                   cy >= box.Min.Y && cy <= box.Max.Y &&
                   cz >= box.Min.Z && cz <= box.Max.Z;
        }

        /// <summary>
        /// A null entry or mesh yields a Volume with default name and visibility and no geometry.
        /// </summary>
        internal static Zone.ZoneAnalyzer.Volume ZONE_ToAnalyzerVolume(Zone.ZoneEntry entry)
        {
            Zone.ZoneAnalyzer.Volume volume = new Zone.ZoneAnalyzer.Volume();
            if (entry == null || entry.Mesh == null) return volume;

            volume.Name = entry.Name;
            volume.Visible = entry.Visible;

            foreach (Zone.V3 v in entry.Mesh.Vertices)
            {
                volume.Vertices.Add(new Zone.ZoneAnalyzer.Vec3(v.X, v.Y, v.Z));
            }

            List<int> ind = entry.Mesh.Indices;
            // Indices are read in whole triples and any leftover one or two are dropped; with 7
            // indices, i takes 0 and 3, giving two triangles.
            for (int i = 0; i + 2 < ind.Count; i += 3)
            {
                volume.Triangles.Add(new int[] { ind[i], ind[i + 1], ind[i + 2] });
            }

            return volume;
        }

        /// <summary>
        /// Creates the analyzer lazily on first use and returns the same instance on every call,
        /// even when the rebuild is skipped or fails.
        /// </summary>
        internal Zone.ZoneAnalyzer ZONE_EnsureObstacles(Zone.V3 roiMin, Zone.V3 roiMax, bool useCache)
        {
            if (_ZoneObstacleAnalyzer == null)
            {
                _ZoneObstacleAnalyzer = new Zone.ZoneAnalyzer();
            }

            // A hit needs useCache, a previous rebuild that completed, and the requested region
            // lying entirely within the stored extent on all three axes.
            bool cacheHit = useCache && _ZoneObstacleValid &&
                roiMin.X >= _ZoneObstacleMin.X && roiMin.Y >= _ZoneObstacleMin.Y &&
                roiMin.Z >= _ZoneObstacleMin.Z && roiMax.X <= _ZoneObstacleMax.X &&
                roiMax.Y <= _ZoneObstacleMax.Y && roiMax.Z <= _ZoneObstacleMax.Z;
            if (cacheHit) return _ZoneObstacleAnalyzer;

            // The rebuild extent is the region grown to 1.5 times its size about its center, so
            // nearby regions can reuse it; region 0..10 gives center 5, half 7.5 and extent
            // -2.5..12.5.
            Zone.V3 center = (roiMin + roiMax) * 0.5;
            Zone.V3 half = (roiMax - roiMin) * 0.75;
            Zone.V3 obMin = center - half;
            Zone.V3 obMax = center + half;

            // Cleared and marked invalid before querying, so an early return or a failure leaves
            // an empty or partial model that the next call rebuilds.
            _ZoneObstacleAnalyzer.ClearModel();
            _ZoneObstacleValid = false;

            if (VIZCore == null || !IsFileOpenedSafe()) return _ZoneObstacleAnalyzer;

            try
            {
                // Every node is scanned; only visible nodes with a mesh whose box overlaps the
                // extent contribute triangles.
                QueryResult qResult = VIZCore.Scene.Query(NodeFilter.All);
                foreach (Entity entity in qResult.Entities)
                {
                    foreach (Node node in entity.Nodes)
                    {
                        if (!node.HasMesh || !node.IsVisible) continue;

                        BoundingBox3 bb = node.BoundingBox;
                        if (bb.Max.X < obMin.X || bb.Min.X > obMax.X ||
                            bb.Max.Y < obMin.Y || bb.Min.Y > obMax.Y ||
                            bb.Max.Z < obMin.Z || bb.Min.Z > obMax.Z) continue;

                        // Nodes whose mesh is null or has no indices add nothing.
                        TriangleMesh<ColorMeshVertex> mesh = node.GetTransformedColorTriangleMesh();
                        if (mesh == null || mesh.Indices.Count == 0) continue;

                        List<ColorMeshVertex> verts = mesh.Vertices;
                        List<ushort> inds = mesh.Indices;
                        // Indices are ushort and read in triples, with a trailing partial triple
                        // ignored, as in ZONE_ToAnalyzerVolume.
                        for (int i = 0; i + 2 < inds.Count; i += 3)
                        {
                            Vector3 a = verts[inds[i + 0]].Position;
                            Vector3 b = verts[inds[i + 1]].Position;
                            Vector3 c = verts[inds[i + 2]].Position;
                            _ZoneObstacleAnalyzer.AddModelTriangle(
                                new Zone.ZoneAnalyzer.Vec3(a.X, a.Y, a.Z),
                                new Zone.ZoneAnalyzer.Vec3(b.X, b.Y, b.Z),
                                new Zone.ZoneAnalyzer.Vec3(c.X, c.Y, c.Z));
                        }
                    }
                }

                // The extent is stored and marked valid only after every node has been added, so
                // an exception inside the loop leaves the cache invalid.
                _ZoneObstacleMin = obMin;
                _ZoneObstacleMax = obMax;
                _ZoneObstacleValid = true;
            }
            catch (Exception) { }

            return _ZoneObstacleAnalyzer;
        }

        /// <summary>
        /// Forces the next ZONE_EnsureObstacles call to rebuild even when useCache is set.
        /// </summary>
        internal void ZONE_InvalidateObstacles()
        {
            _ZoneObstacleValid = false;
            if (_ZoneObstacleAnalyzer != null) _ZoneObstacleAnalyzer.ClearModel();
        }

        /// <summary>
        /// A null input maps to the origin instead of throwing; the Vertex3D overload does the
        /// same.
        /// </summary>
        internal static Zone.V3 ZONE_ToV3(NET.Data.Vector3D v)
        {
            return v == null ? new Zone.V3(0, 0, 0) : new Zone.V3(v.X, v.Y, v.Z);
        }

        internal static Zone.V3 ZONE_ToV3(NET.Data.Vertex3D v)
        {
            return v == null ? new Zone.V3(0, 0, 0) : new Zone.V3(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// Narrows each coordinate from double to float.
        /// </summary>
        internal static NET.Data.Vector3D ZONE_ToVector3D(Zone.V3 v)
        {
            return new NET.Data.Vector3D((float)v.X, (float)v.Y, (float)v.Z);
        }

        internal static NET.Data.Vertex3D ZONE_ToVertex3D(Zone.V3 v)
        {
            return new NET.Data.Vertex3D((float)v.X, (float)v.Y, (float)v.Z);
        }

        /// <summary>
        /// The plane's normal (A, B, C) is normalized and D is divided by the same length and
        /// negated, so scaled copies of one plane give the same half-space; (0, 0, 2, -4) becomes
        /// normal (0, 0, 1) with offset 2. A null plane or a near-zero normal gives normal (0, 0,
        /// 1) and offset 0.
        /// </summary>
        internal static Zone.HalfSpace ZONE_ToHalfSpace(NET.Data.Plane3D plane)
        {
            if (plane == null) return new Zone.HalfSpace(new Zone.V3(0, 0, 1), 0);

            Zone.V3 n = new Zone.V3(plane.A, plane.B, plane.C);
            double len = n.Length;
            if (len < 1e-12) return new Zone.HalfSpace(new Zone.V3(0, 0, 1), 0);
            return new Zone.HalfSpace(n * (1.0 / len), -(plane.D) / len);
        }

        /// <summary>
        /// Inverse of ZONE_ToHalfSpace for normalized input: offset 2 with normal (0, 0, 1) turns
        /// back into (0, 0, 1, -2).
        /// </summary>
        internal static NET.Data.Plane3D ZONE_ToPlane3D(Zone.HalfSpace halfSpace)
        {
            return new NET.Data.Plane3D((float)halfSpace.N.X, (float)halfSpace.N.Y, (float)halfSpace.N.Z, (float)(-halfSpace.D));
        }

        // ─────────────────────────────────────────────
        // Zone persistence: JSON format
        // ─────────────────────────────────────────────

        internal static string ZONE_ToJson(List<Zone.ZoneEntry> entries)
        {
            // Builds the text by hand with CRLF line breaks and two-space indentation, writing
            // numbers through ZONE_JsonNumber and text through ZONE_JsonString.
            StringBuilder sb = new StringBuilder();
            sb.Append("{\r\n  \"version\": 2,\r\n  \"volumes\": [");
            bool first = true;
            foreach (Zone.ZoneEntry e in entries ?? new List<Zone.ZoneEntry>())
            {
                // Null entries and entries without geometry are skipped, so the file can hold
                // fewer volumes than the list.
                if (e == null || e.Mesh == null || e.Mesh.IsEmpty) continue;
                sb.Append(first ? "\r\n" : ",\r\n");
                first = false;
                sb.Append("    {\r\n");
                sb.Append("      \"name\": ").Append(ZONE_JsonString(e.Name)).Append(",\r\n");
                // The description key is left out when null or empty; the parser then reads it
                // back as null.
                if (!string.IsNullOrEmpty(e.Description))
                    sb.Append("      \"description\": ").Append(ZONE_JsonString(e.Description)).Append(",\r\n");
                sb.Append("      \"visible\": ").Append(e.Visible ? "true" : "false");
                // Parametric entries store only their optional seed and planes, not the mesh;
                // ZONE_ParseJson rebuilds the mesh from the planes. SourcePlanes must be non-null
                // for such entries.
                if (e.IsParametric)
                {
                    if (e.SourceSeed.HasValue)
                    {
                        sb.Append(",\r\n      \"seed\": ");
                        ZONE_JsonAppendPoint(sb, e.SourceSeed.Value);
                    }

                    sb.Append(",\r\n      \"planes\": [");
                    for (int p = 0; p < e.SourcePlanes.Count; p++)
                    {
                        sb.Append(p == 0 ? "\r\n        " : ",\r\n        ");
                        sb.Append("{ \"n\": ");
                        ZONE_JsonAppendPoint(sb, e.SourcePlanes[p].N);
                        sb.Append(", \"d\": ").Append(ZONE_JsonNumber(e.SourcePlanes[p].D)).Append(" }");
                    }
                    sb.Append("\r\n      ]");
                }
                else
                {
                    sb.Append(",\r\n      \"vertices\": [");
                    for (int i = 0; i < e.Mesh.Vertices.Count; i++)
                    {
                        sb.Append(i == 0 ? "\r\n        " : ",\r\n        ");
                        ZONE_JsonAppendPoint(sb, e.Mesh.Vertices[i]);
                    }
                    sb.Append("\r\n      ],\r\n      \"triangles\": [");
                    List<int> tri = e.Mesh.Indices;
                    bool firstTri = true;
                    // Triangles are written as index triples, and a trailing incomplete triple is
                    // not written.
                    for (int i = 0; i + 2 < tri.Count; i += 3)
                    {
                        sb.Append(firstTri ? "\r\n        " : ",\r\n        ");
                        firstTri = false;
                        sb.Append("[").Append(tri[i]).Append(", ").Append(tri[i + 1]).Append(", ").Append(tri[i + 2]).Append("]");
                    }
                    sb.Append("\r\n      ]");
                }
                sb.Append("\r\n    }");
            }
            // With no volumes written, this closes the empty array on the same line as its opening
            // bracket.
            sb.Append(first ? "]\r\n}" : "\r\n  ]\r\n}");
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty list when the text does not parse to an object holding a volumes array.
        /// Array items that are not objects are skipped without using a sequence number, so unnamed
        /// zones get 1-based numbers among the object items, formatted with defaultNameFormat or
        /// plain "{0}". visible defaults to true when it is missing or not a boolean.
        /// </summary>
        internal static List<Zone.ZoneEntry> ZONE_ParseJson(string json, string defaultNameFormat)
        {
            List<Zone.ZoneEntry> result = new List<Zone.ZoneEntry>();
            Dictionary<string, object> root = ZONE_JsonParse(json) as Dictionary<string, object>;
            if (root == null) return result;
            List<object> volumes = ZONE_JsonMember(root, "volumes") as List<object>;
            if (volumes == null) return result;

            int seq = 0;
            foreach (object vobj in volumes)
            {
                Dictionary<string, object> v = vobj as Dictionary<string, object>;
                if (v == null) continue;
                seq++;
                Zone.ZoneEntry entry = new Zone.ZoneEntry();
                entry.Name = ZONE_JsonMember(v, "name") as string;
                if (string.IsNullOrEmpty(entry.Name)) entry.Name = string.Format(defaultNameFormat ?? "{0}", seq);
                entry.Description = ZONE_JsonMember(v, "description") as string;
                object visible = ZONE_JsonMember(v, "visible");
                entry.Visible = visible is bool ? (bool)visible : true;

                List<object> planes = ZONE_JsonMember(v, "planes") as List<object>;
                // A closed convex volume needs at least four bounding planes, so shorter plane
                // lists go straight to the mesh fallback.
                if (planes != null && planes.Count >= 4)
                {
                    List<Zone.HalfSpace> halfSpaces = new List<Zone.HalfSpace>();
                    foreach (object pobj in planes)
                    {
                        Dictionary<string, object> p = pobj as Dictionary<string, object>;
                        Zone.V3 n;
                        if (p == null || !ZONE_JsonToPoint(ZONE_JsonMember(p, "n"), out n)) continue;
                        double nlen = n.Length;
                        double d;
                        // Planes with a missing or bad normal or offset, or a normal shorter than
                        // 0.5, are dropped; the others are normalized, so n [0, 0, 2] with d 4
                        // becomes n (0, 0, 1) with d 2.
                        if (nlen < 0.5 || !ZONE_JsonToNumber(ZONE_JsonMember(p, "d"), out d)) continue;
                        halfSpaces.Add(new Zone.HalfSpace(n * (1.0 / nlen), d / nlen));
                    }

                    // The four-plane minimum is checked again after invalid planes are removed.
                    if (halfSpaces.Count >= 4)
                    {
                        entry.SourcePlanes = halfSpaces;
                        entry.Mesh = ZONE_BuildConvex(halfSpaces);
                        Zone.V3 seed;
                        // The seed comes from the file when present; otherwise it is the centroid
                        // of the built mesh, or the origin when the build produced nothing.
                        entry.SourceSeed = ZONE_JsonToPoint(ZONE_JsonMember(v, "seed"), out seed)
                            ? seed : (entry.Mesh.IsEmpty ? new Zone.V3(0, 0, 0) : entry.Mesh.Centroid());
                    }
                }

                // Fallback for missing planes, too few valid planes, or a build that produced an
                // empty mesh; plane data is cleared before reading vertices and triangles.
                if (entry.Mesh == null || entry.Mesh.IsEmpty)
                {
                    entry.SourcePlanes = null;
                    entry.SourceSeed = null;
                    entry.Mesh = ZONE_JsonToMesh(
                        ZONE_JsonMember(v, "vertices") as List<object>,
                        ZONE_JsonMember(v, "triangles") as List<object>);
                }
                // Entries that end with no geometry are not returned.
                if (entry.Mesh != null && !entry.Mesh.IsEmpty) result.Add(entry);
            }
            return result;
        }

        /// <summary>
        /// A single malformed vertex discards the whole mesh, while a malformed or out-of-range
        /// triangle is skipped on its own. Indices are truncated by the int cast, so 2.7 becomes 2.
        /// A null vertex or triangle list gives an empty mesh.
        /// </summary>
        private static Zone.Mesh ZONE_JsonToMesh(List<object> vertices, List<object> triangles)
        {
            Zone.Mesh mesh = new Zone.Mesh();
            if (vertices == null || triangles == null) return mesh;

            List<Zone.V3> verts = new List<Zone.V3>(vertices.Count);
            foreach (object o in vertices)
            {
                Zone.V3 p;
                if (!ZONE_JsonToPoint(o, out p)) return new Zone.Mesh();
                verts.Add(p);
            }
            foreach (object o in triangles)
            {
                List<object> tri = o as List<object>;
                if (tri == null || tri.Count < 3) continue;
                double da, db, dc;
                if (!ZONE_JsonToNumber(tri[0], out da) || !ZONE_JsonToNumber(tri[1], out db) || !ZONE_JsonToNumber(tri[2], out dc)) continue;
                int a = (int)da, b = (int)db, c = (int)dc;
                if (a >= 0 && b >= 0 && c >= 0 && a < verts.Count && b < verts.Count && c < verts.Count)
                {
                    mesh.AddTriangle(verts[a], verts[b], verts[c]);
                }
            }
            if (!mesh.IsEmpty) mesh.Clean(-1);
            return mesh;
        }

        /// <summary>
        /// Tries the exact key first, then any key equal ignoring case, taking the first found in
        /// dictionary enumeration order; missing keys and null inputs give null.
        /// </summary>
        private static object ZONE_JsonMember(Dictionary<string, object> map, string name)
        {
            if (map == null || name == null) return null;
            object value;
            if (map.TryGetValue(name, out value)) return value;
            foreach (KeyValuePair<string, object> kv in map)
            {
                if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            }
            return null;
        }

        /// <summary>
        /// Accepts parsed doubles and numeric strings in invariant culture, so "1.5" works
        /// regardless of the machine's locale; booleans, null and other types fail and set 0.
        /// </summary>
        private static bool ZONE_JsonToNumber(object value, out double number)
        {
            if (value is double) { number = (double)value; return true; }
            string s = value as string;
            if (s != null && double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)) return true;
            number = 0;
            return false;
        }

        /// <summary>
        /// Needs an array of at least three numbers; extra elements are ignored, and on failure the
        /// point is left at the origin.
        /// </summary>
        private static bool ZONE_JsonToPoint(object value, out Zone.V3 point)
        {
            point = new Zone.V3(0, 0, 0);
            List<object> arr = value as List<object>;
            if (arr == null || arr.Count < 3) return false;
            double x, y, z;
            if (!ZONE_JsonToNumber(arr[0], out x) || !ZONE_JsonToNumber(arr[1], out y) || !ZONE_JsonToNumber(arr[2], out z)) return false;
            point = new Zone.V3(x, y, z);
            return true;
        }

        private static void ZONE_JsonAppendPoint(StringBuilder sb, Zone.V3 p)
        {
            sb.Append("[").Append(ZONE_JsonNumber(p.X)).Append(", ").Append(ZONE_JsonNumber(p.Y)).Append(", ").Append(ZONE_JsonNumber(p.Z)).Append("]");
        }

        /// <summary>
        /// JSON has no literal for NaN or infinity, so they are written as 0; "R" keeps enough
        /// digits for the value to parse back unchanged.
        /// </summary>
        private static string ZONE_JsonNumber(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value)) return "0";
            return value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string ZONE_JsonString(string value)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('"');
            string s = value ?? string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '"') sb.Append("\\\"");
                else if (c == '\\') sb.Append("\\\\");
                else if (c == '\r') sb.Append("\\r");
                else if (c == '\n') sb.Append("\\n");
                else if (c == '\t') sb.Append("\\t");
                else if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4", System.Globalization.CultureInfo.InvariantCulture));
                else sb.Append(c);
            }
            sb.Append('"');
            return sb.ToString();
        }

        // Minimal JSON parser: objects, arrays, strings, numbers, true/false/null.
        private static object ZONE_JsonParse(string text)
        {
            // Null or empty text, and any exception from reading, give null. Text after the first
            // complete value is not checked.
            if (string.IsNullOrEmpty(text)) return null;
            int i = 0;
            try { return ZONE_JsonReadValue(text, ref i); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Recursive descent: reads one value starting at i and leaves i just past it. Objects
        /// become string-keyed dictionaries, arrays become lists, and every number becomes a
        /// double.
        /// </summary>
        private static object ZONE_JsonReadValue(string s, ref int i)
        {
            ZONE_JsonSkipSpace(s, ref i);
            if (i >= s.Length) throw new FormatException("예상보다 일찍 끝났습니다.");
            char c = s[i];
            if (c == '{')
            {
                Dictionary<string, object> obj = new Dictionary<string, object>();
                i++;
                ZONE_JsonSkipSpace(s, ref i);
                // Handles the empty object; every other object must have a quoted key, a colon and
                // a value before each comma or the closing brace.
                if (i < s.Length && s[i] == '}') { i++; return obj; }
                while (true)
                {
                    ZONE_JsonSkipSpace(s, ref i);
                    string key = ZONE_JsonReadString(s, ref i);
                    ZONE_JsonSkipSpace(s, ref i);
                    if (i >= s.Length || s[i] != ':') throw new FormatException("이름 뒤에 콜론이 없습니다.");
                    i++;
                    // A repeated key keeps the last value read.
                    obj[key] = ZONE_JsonReadValue(s, ref i);
                    ZONE_JsonSkipSpace(s, ref i);
                    if (i >= s.Length) throw new FormatException("닫는 괄호가 없습니다.");
                    if (s[i] == ',') { i++; continue; }
                    if (s[i] == '}') { i++; return obj; }
                    throw new FormatException("구분자가 잘못되었습니다.");
                }
            }
            if (c == '[')
            {
                List<object> arr = new List<object>();
                i++;
                ZONE_JsonSkipSpace(s, ref i);
                // Handles the empty array; otherwise values must be separated by commas, and a
                // trailing comma makes the next read throw.
                if (i < s.Length && s[i] == ']') { i++; return arr; }
                while (true)
                {
                    arr.Add(ZONE_JsonReadValue(s, ref i));
                    ZONE_JsonSkipSpace(s, ref i);
                    if (i >= s.Length) throw new FormatException("닫는 괄호가 없습니다.");
                    if (s[i] == ',') { i++; continue; }
                    if (s[i] == ']') { i++; return arr; }
                    throw new FormatException("구분자가 잘못되었습니다.");
                }
            }
            if (c == '"') return ZONE_JsonReadString(s, ref i);
            // The literals are matched before the number scan; an unknown word such as tru matches
            // nothing and throws below.
            if (string.CompareOrdinal(s, i, "true", 0, 4) == 0) { i += 4; return true; }
            if (string.CompareOrdinal(s, i, "false", 0, 5) == 0) { i += 5; return false; }
            if (string.CompareOrdinal(s, i, "null", 0, 4) == 0) { i += 4; return null; }
            int start = i;
            while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '-' || s[i] == '+' || s[i] == '.' || s[i] == 'e' || s[i] == 'E')) i++;
            if (i == start) throw new FormatException("알 수 없는 값입니다.");
            return double.Parse(s.Substring(start, i - start), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Expects i at an opening quote and returns with i just past the closing one. n, r, t, b,
        /// f and four-hex-digit u escapes are decoded, and any other escaped character is kept as
        /// is, so a backslash before a slash gives the slash. Text that ends before the closing
        /// quote throws.
        /// </summary>
        private static string ZONE_JsonReadString(string s, ref int i)
        {
            if (i >= s.Length || s[i] != '"') throw new FormatException("문자열이 아닙니다.");
            i++;
            StringBuilder sb = new StringBuilder();
            while (i < s.Length)
            {
                char c = s[i++];
                if (c == '"') return sb.ToString();
                if (c != '\\') { sb.Append(c); continue; }
                if (i >= s.Length) break;
                char e = s[i++];
                if (e == 'n') sb.Append('\n');
                else if (e == 'r') sb.Append('\r');
                else if (e == 't') sb.Append('\t');
                else if (e == 'b') sb.Append('\b');
                else if (e == 'f') sb.Append('\f');
                else if (e == 'u')
                {
                    if (i + 4 > s.Length) break;
                    sb.Append((char)Int32.Parse(s.Substring(i, 4), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture));
                    i += 4;
                }
                else sb.Append(e);
            }
            throw new FormatException("문자열이 닫히지 않았습니다.");
        }

        /// <summary>
        /// char.IsWhiteSpace accepts more characters than the four JSON whitespace characters.
        /// </summary>
        private static void ZONE_JsonSkipSpace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
        }
        internal static List<Zone.HalfSpace> ZONE_BoxToHalfSpaces(NET.Data.BoundBox3D box, float margin)
        {
            List<Zone.HalfSpace> hs = new List<Zone.HalfSpace>();
            if (box == null) return hs;
            // Every side is pushed outward by margin; box 0..10 with margin 1 gives the limits -1
            // and 11 on each axis.
            double mnX = box.MinX - margin, mnY = box.MinY - margin, mnZ = box.MinZ - margin;
            double mxX = box.MaxX + margin, mxY = box.MaxY + margin, mxZ = box.MaxZ + margin;

            hs.Add(new Zone.HalfSpace(new Zone.V3(1, 0, 0), mxX)); //x ≤ mxX
            hs.Add(new Zone.HalfSpace(new Zone.V3(-1, 0, 0), -mnX)); //x ≥ mnX
            hs.Add(new Zone.HalfSpace(new Zone.V3(0, 1, 0), mxY)); //y ≤ mxY
            hs.Add(new Zone.HalfSpace(new Zone.V3(0, -1, 0), -mnY)); //y ≥ mnY
            hs.Add(new Zone.HalfSpace(new Zone.V3(0, 0, 1), mxZ)); //z ≤ mxZ
            hs.Add(new Zone.HalfSpace(new Zone.V3(0, 0, -1), -mnZ)); //z ≥ mnZ
            return hs;
        }


        internal static bool MARKUP_ArrangeTraceEnabled = true;

        internal static int _SpaceID = 1;


        private sealed class MarkupBoundaryAssignmentResult
        {
            internal List<PointF> Ports;
            internal int[] Assignment;
            internal double TotalDistance;
            internal int LeaderLineCrossingCount;
        }
        /// <summary>
        /// Field-only holder with no behavior; Mesh, SourcePlanes and SourceSeed use the same zone
        /// types that ZoneEntry uses for its geometry and plane source.
        /// </summary>
        internal class ZoneSnapshotEntry
        {
            public int ID;
            public string Name;
            public string Description;
            public object Tag;
            public bool Visible;
            public bool Selected;
            public System.Drawing.Color FaceColor;
            public System.Drawing.Color LineColor;
            public int FaceOpacity;
            public bool ViewPickable;
            public Zone.Mesh Mesh;
            public List<Zone.HalfSpace> SourcePlanes;
            public List<double> PlaneOffsets;
            public System.Nullable<Zone.V3> SourceSeed;
        }




    }
}
