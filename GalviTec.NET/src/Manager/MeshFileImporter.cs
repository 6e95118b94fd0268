/*
 * Reads a triangle mesh from STL (binary or text) or OBJ bytes into a list of triangles, then
 * expands that list into unshared vertices with sequential 16-bit indices. TryImport chooses the
 * reader by file extension, turns each failure into an OperationResult, and rejects empty or
 * oversized meshes before building any output. Both readers fill the same triangle list and return
 * false on malformed content. TryParseVector and FacetNormal serve both formats.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
namespace GalviTec.NET.Importer
{
    using GalviTec.NET.Data;

    /// <summary>
    /// Reads a triangle mesh file (STL text or binary, Wavefront OBJ) into coloured vertices and
    /// 16-bit triangle indices for a primitive mesh. Each triangle gets its own three vertices
    /// with the facet normal, so flat shading is kept; 16-bit indices allow 65,535 vertices.
    /// </summary>
    internal static class MeshFileImporter
    {
        /// <summary>
        /// Each triangle adds three vertices, so at most 21,845 triangles fit under this limit.
        /// </summary>
        private const int MaxVertexCount = ushort.MaxValue;

        internal static bool TryImport(string filePath, Color defaultColor, out List<GalviTec.ColorMeshVertex> vertices,
            out List<ushort> indices, out OperationResult result)
        {
            // The lists are created before any check, so callers get empty, non-null lists on
            // every failure path.
            vertices = new List<GalviTec.ColorMeshVertex>();
            indices = new List<ushort>();

            if (string.IsNullOrEmpty(filePath))
            {
                result = OperationResult.InvalidArgument;
                return false;
            }
            if (!File.Exists(filePath))
            {
                result = OperationResult.FileNotFound;
                return false;
            }

            var triangles = new List<Triangle>();
            try
            {
                // The extension test ignores case, so "PART.STL" is read as STL.
                string ext = Path.GetExtension(filePath).ToLowerInvariant();
                byte[] data = File.ReadAllBytes(filePath);
                bool ok;
                if (ext == ".stl")
                    ok = ReadStl(data, defaultColor, triangles);
                else if (ext == ".obj")
                    ok = ReadObj(data, defaultColor, triangles);
                else
                {
                    result = OperationResult.NotSupported;
                    return false;
                }
                // Triangles added before a reader failed are discarded, because the method returns
                // before building output.
                if (!ok)
                {
                    result = OperationResult.InvalidFileFormat;
                    return false;
                }
            }
            catch (IOException)
            {
                result = OperationResult.FileReadError;
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                result = OperationResult.FileReadError;
                return false;
            }

            // An OBJ with vertices but no faces, or a binary STL declaring zero facets, ends here.
            if (triangles.Count == 0)
            {
                result = OperationResult.SkippedEmptyData;
                return false;
            }
            // The multiply is done in long so that a huge triangle count cannot overflow. For
            // example, 21,845 triangles give 65,535 vertices and pass, while 21,846 give 65,538
            // and are rejected.
            if ((long)triangles.Count * 3 > MaxVertexCount)
            {
                result = OperationResult.LimitExceeded;
                return false;
            }

            // Corners are appended in stored order, so indices run 0, 1, 2, 3 and so on, and each
            // triangle's winding is kept.
            foreach (Triangle t in triangles)
            {
                for (int i = 0; i < 3; i++)
                {
                    indices.Add((ushort)vertices.Count);
                    vertices.Add(new GalviTec.ColorMeshVertex(t.P[i], t.Normal, t.C[i]));
                }
            }
            result = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Holds three corner positions and colours, plus one normal shared by the whole face.
        /// </summary>
        private sealed class Triangle
        {
            public readonly Vector3[] P = new Vector3[3];
            public readonly Color4[] C = new Color4[3];
            public Vector3 Normal;
        }

        #region STL
        /// <summary>
        /// Under 15 bytes is UNKNOWN. A binary file is an 80-byte header, a 4-byte count at offset
        /// 80, then 50 bytes per facet (12 for the normal, 36 for the corners, 2 for the
        /// attribute). For example, a count of 2 means exactly 184 bytes.
        /// </summary>
        internal static STL_FORMAT_TYPES DetectStlFormat(byte[] data)
        {
            if (data == null || data.Length < 15) return STL_FORMAT_TYPES.UNKNOWN;
            // A binary file is exactly 84 + 50 * count bytes. Some binary headers also begin with
            // "solid", so the size test comes first.
            if (data.Length >= 84)
            {
                uint count = BitConverter.ToUInt32(data, 80);
                if (84L + 50L * count == data.Length) return STL_FORMAT_TYPES.BINARY;
            }
            // At most the first 512 bytes are examined, with leading whitespace trimmed. Text
            // needs both "solid" at the start and "facet" somewhere in that window. Any file of 84
            // bytes or more that fails both tests falls back to BINARY.
            string head = Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 512)).TrimStart();
            if (head.StartsWith("solid", StringComparison.OrdinalIgnoreCase) && head.IndexOf("facet", StringComparison.OrdinalIgnoreCase) >= 0)
                return STL_FORMAT_TYPES.TEXT;
            return data.Length >= 84 ? STL_FORMAT_TYPES.BINARY : STL_FORMAT_TYPES.UNKNOWN;
        }

        private static bool ReadStl(byte[] data, Color defaultColor, List<Triangle> triangles)
        {
            Color4 color = new Color4(defaultColor);
            switch (DetectStlFormat(data))
            {
                case STL_FORMAT_TYPES.BINARY:
                    return ReadStlBinary(data, color, triangles);
                case STL_FORMAT_TYPES.TEXT:
                    return ReadStlText(Encoding.ASCII.GetString(data), color, triangles);
                default:
                    return false;
            }
        }

        private static bool ReadStlBinary(byte[] data, Color4 color, List<Triangle> triangles)
        {
            uint count = BitConverter.ToUInt32(data, 80);
            // The check uses greater-than rather than not-equal, so a file reached through the
            // fallback may carry extra trailing bytes. It fails only when the declared facets do
            // not fit: a count of 3 needs 234 bytes.
            if (84L + 50L * count > data.Length) return false;
            int offset = 84;
            for (uint n = 0; n < count; n++)
            {
                var t = new Triangle();
                // The stored normal is kept only if it has length; otherwise FacetNormal derives
                // one from the corners.
                Vector3 normal = ReadVector(data, offset);
                for (int i = 0; i < 3; i++)
                {
                    t.P[i] = ReadVector(data, offset + 12 + i * 12);
                    t.C[i] = color;
                }
                // Attribute bytes at offset + 48 carry no standard meaning and are skipped.
                t.Normal = FacetNormal(t, normal);
                triangles.Add(t);
                offset += 50;
            }
            return true;
        }

        private static Vector3 ReadVector(byte[] data, int offset)
        {
            return new Vector3(BitConverter.ToSingle(data, offset), BitConverter.ToSingle(data, offset + 4), BitConverter.ToSingle(data, offset + 8));
        }

        /// <summary>
        /// Works line by line as a small state machine: "facet" opens a triangle, up to three
        /// "vertex" lines fill it, and "endfacet" closes it. Lines beginning with other keywords,
        /// such as outer loop or endsolid, are skipped. Keywords are lowercased before comparison,
        /// so their case does not matter.
        /// </summary>
        private static bool ReadStlText(string text, Color4 color, List<Triangle> triangles)
        {
            Triangle current = null;
            Vector3 fileNormal = new Vector3(0, 0, 0);
            int vertexIndex = 0;
            foreach (string raw in text.Split('\n'))
            {
                string[] tokens = raw.Trim().Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0) continue;
                string key = tokens[0].ToLowerInvariant();
                if (key == "facet")
                {
                    current = new Triangle();
                    vertexIndex = 0;
                    fileNormal = new Vector3(0, 0, 0);
                    // "facet normal nx ny nz" needs five tokens. A facet line without a normal
                    // keeps the zero vector, so the corners decide the normal.
                    if (tokens.Length >= 5 && tokens[1].ToLowerInvariant() == "normal")
                    {
                        if (!TryParseVector(tokens, 2, out fileNormal)) return false;
                    }
                }
                else if (key == "vertex")
                {
                    // A vertex outside a facet, or a fourth vertex in one facet, makes the whole
                    // file invalid.
                    if (current == null || vertexIndex >= 3) return false;
                    Vector3 p;
                    if (!TryParseVector(tokens, 1, out p)) return false;
                    current.P[vertexIndex] = p;
                    current.C[vertexIndex] = color;
                    vertexIndex++;
                }
                else if (key == "endfacet")
                {
                    if (current == null || vertexIndex != 3) return false;
                    current.Normal = FacetNormal(current, fileNormal);
                    triangles.Add(current);
                    current = null;
                }
            }
            // A non-null current means the text ended inside an unclosed facet.
            return current == null;
        }
        #endregion

        #region OBJ
        /// <summary>
        /// Reads v (with optional r g b vertex colours), vn and f records; faces with more than
        /// three corners become fans. Other records (materials, groups, texture coordinates) are
        /// ignored.
        /// </summary>
        private static bool ReadObj(byte[] data, Color defaultColor, List<Triangle> triangles)
        {
            // colors runs parallel to positions, so one resolved face index selects both a
            // corner's position and its colour.
            Color4 color = new Color4(defaultColor);
            var positions = new List<Vector3>();
            var colors = new List<Color4>();
            var normals = new List<Vector3>();
            string text = Encoding.UTF8.GetString(data);
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                // Everything after '#' is dropped before tokenising.
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash).Trim();
                if (line.Length == 0) continue;
                string[] tokens = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Unlike the STL keywords, OBJ record names are compared with case.
                switch (tokens[0])
                {
                    case "v":
                        {
                            Vector3 p;
                            if (!TryParseVector(tokens, 1, out p)) return false;
                            positions.Add(p);
                            Vector3 rgb;
                            // Three extra numbers are taken as raw colour components with alpha 1.
                            // A line such as "v x y z w" has only five tokens, so it gets the
                            // default colour.
                            if (tokens.Length >= 7 && TryParseVector(tokens, 4, out rgb))
                                colors.Add(new Color4(rgb.X, rgb.Y, rgb.Z, 1F));
                            else
                                colors.Add(color);
                            break;
                        }
                    case "vn":
                        {
                            Vector3 n;
                            if (!TryParseVector(tokens, 1, out n)) return false;
                            normals.Add(n);
                            break;
                        }
                    case "f":
                        {
                            // A face needs at least three corners. A corner may be written "v",
                            // "v/vt", "v//vn" or "v/vt/vn"; the texture part is ignored.
                            if (tokens.Length < 4) return false;
                            var corners = new List<int>();
                            var cornerNormals = new List<int>();
                            for (int i = 1; i < tokens.Length; i++)
                            {
                                string[] parts = tokens[i].Split('/');
                                int vi;
                                // Indices resolve against the counts read so far, so a face can
                                // only refer to vertices and normals that appear earlier in the
                                // file.
                                if (!TryResolveIndex(parts[0], positions.Count, out vi)) return false;
                                corners.Add(vi);
                                int ni = -1;
                                // A missing or empty normal part leaves ni at -1, marking that
                                // corner as having no normal.
                                if (parts.Length >= 3 && parts[2].Length > 0 && !TryResolveIndex(parts[2], normals.Count, out ni)) return false;
                                cornerNormals.Add(ni);
                            }
                            // A fan splits corners 0..n-1 into (0,1,2), (0,2,3) and so on; a quad
                            // gives two triangles.
                            for (int i = 1; i + 1 < corners.Count; i++)
                            {
                                var t = new Triangle();
                                int[] pick = { 0, i, i + 1 };
                                Vector3 sum = new Vector3(0, 0, 0);
                                // Corner normals are summed only if all three exist; otherwise the
                                // winding normal is used. If the summed normals cancel to zero
                                // length, FacetNormal also falls back to the winding.
                                bool hasNormals = true;
                                for (int k = 0; k < 3; k++)
                                {
                                    t.P[k] = positions[corners[pick[k]]];
                                    t.C[k] = colors[corners[pick[k]]];
                                    int ni = cornerNormals[pick[k]];
                                    if (ni < 0) hasNormals = false;
                                    else sum = new Vector3(sum.X + normals[ni].X, sum.Y + normals[ni].Y, sum.Z + normals[ni].Z);
                                }
                                t.Normal = FacetNormal(t, hasNormals ? sum : new Vector3(0, 0, 0));
                                triangles.Add(t);
                            }
                            break;
                        }
                }
            }
            return true;
        }

        /// <summary>
        /// OBJ indices are 1-based; negative ones count back from the last element read.
        /// </summary>
        private static bool TryResolveIndex(string token, int count, out int index)
        {
            index = -1;
            int value;
            if (!int.TryParse(token, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) || value == 0) return false;
            // With count 10: "3" gives 2, "-1" gives 9, and "-11" gives -1, which is rejected.
            // Zero is rejected earlier.
            index = value > 0 ? value - 1 : count + value;
            return index >= 0 && index < count;
        }
        #endregion

        /// <summary>
        /// Parses three consecutive tokens from start with the invariant culture, so "1.5" reads
        /// the same in every locale. Any tokens after the three are ignored.
        /// </summary>
        private static bool TryParseVector(string[] tokens, int start, out Vector3 v)
        {
            v = new Vector3(0, 0, 0);
            if (tokens.Length < start + 3) return false;
            float x, y, z;
            if (!float.TryParse(tokens[start], NumberStyles.Float, CultureInfo.InvariantCulture, out x)) return false;
            if (!float.TryParse(tokens[start + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return false;
            if (!float.TryParse(tokens[start + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out z)) return false;
            v = new Vector3(x, y, z);
            return true;
        }

        /// <summary>
        /// The file's normal when it has length, else the winding normal of the corners, else +Z
        /// for a degenerate triangle.
        /// </summary>
        private static Vector3 FacetNormal(Triangle t, Vector3 fileNormal)
        {
            // Lengths at or below 1e-12 count as zero.
            double len = Math.Sqrt(fileNormal.X * fileNormal.X + fileNormal.Y * fileNormal.Y + fileNormal.Z * fileNormal.Z);
            if (len > 1e-12)
                return new Vector3((float)(fileNormal.X / len), (float)(fileNormal.Y / len), (float)(fileNormal.Z / len));

            // Computes the cross product of the edges (P1-P0) and (P2-P0). For P0=(0,0,0),
            // P1=(1,0,0), P2=(0,1,0), the edges are (1,0,0) and (0,1,0), giving n=(0,0,1):
            // counter-clockwise corners seen from +Z face +Z.
            double ax = t.P[1].X - t.P[0].X, ay = t.P[1].Y - t.P[0].Y, az = t.P[1].Z - t.P[0].Z;
            double bx = t.P[2].X - t.P[0].X, by = t.P[2].Y - t.P[0].Y, bz = t.P[2].Z - t.P[0].Z;
            double nx = ay * bz - az * by, ny = az * bx - ax * bz, nz = ax * by - ay * bx;
            len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            // Repeated or collinear corners have no winding direction.
            if (len <= 1e-12) return new Vector3(0, 0, 1);
            return new Vector3((float)(nx / len), (float)(ny / len), (float)(nz / len));
        }
    }
}
