// Stand-in for the native 3D engine: parametric primitives (box, cone, cylinder, sphere, spherical cap,
// torus, rectangular torus, pyramid, mesh) that the public PrimitiveShape classes describe, and their
// tessellation into a colour triangle mesh. Every primitive is built around the origin with Z up, placed
// by its axis anchors (Min: box minimum at 0, Center: centred, Max: box maximum at 0) and then transformed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>Owning pointer to a native primitive (unique_ptr&lt;PrimitiveBase&gt;).</summary>
    public unsafe partial struct ack
    {
        public viz.PrimitiveBase* _Myptr;
    }
}

namespace viz
{
    public enum PrimitiveType : int
    {
        Box,
        Cone,
        Cylinder,
        Sphere,
        SphericalCap,
        Torus,
        RectangularTorus,
        Pyramid,
        Mesh,
    }

    /// <summary>Common part at the start of every primitive block.</summary>
    public unsafe partial struct PrimitiveBase
    {
        public PrimitiveType type;
        public Color4 color;
        /// <summary>0 Min, 1 Center, 2 Max (GalviTec.AxisAnchor).</summary>
        public byte xAxisAnchor;
        public byte yAxisAnchor;
        public byte zAxisAnchor;
        public Matrix4 transform;
    }

    public unsafe partial struct BoxPrimitive
    {
        public PrimitiveBase header;
        public Vector3 size;
    }

    /// <summary>Truncated or full cone: bottom radius at z = 0, top radius at z = height, top centre shifted by topOffset.</summary>
    public unsafe partial struct ConePrimitive
    {
        public PrimitiveBase header;
        public float radius;
        public float topRadius;
        public float height;
        public abe topOffset;
        public ushort segmentCount;
    }

    public unsafe partial struct CylinderPrimitive
    {
        public PrimitiveBase header;
        public float radius;
        public float height;
        public ushort segmentCount;
    }

    public unsafe partial struct SpherePrimitive
    {
        public PrimitiveBase header;
        public float radius;
        public ushort latitudeSegmentCount;
        public ushort longitudeSegmentCount;
    }

    /// <summary>The top part, of the given height, of a sphere of the given radius, closed by a flat base.</summary>
    public unsafe partial struct SphericalCapPrimitive
    {
        public PrimitiveBase header;
        public float radius;
        public float height;
        public ushort latitudeSegmentCount;
        public ushort longitudeSegmentCount;
    }

    /// <summary>Round-tube torus around Z, swept from startAngle to endAngle (degrees).</summary>
    public unsafe partial struct TorusPrimitive
    {
        public PrimitiveBase header;
        public float torusRadius;
        public float tubeRadius;
        public float startAngle;
        public float endAngle;
        public ushort torusSegmentCount;
        public ushort tubeSegmentCount;
    }

    /// <summary>Rectangular-tube torus around Z: tubeSize.x radial width, tubeSize.y height.</summary>
    public unsafe partial struct RectangularTorusPrimitive
    {
        public PrimitiveBase header;
        public float torusRadius;
        public abe tubeSize;
        public float startAngle;
        public float endAngle;
        public ushort torusSegmentCount;
    }

    /// <summary>Rectangle bottomSize at z = 0, rectangle topSize at z = height shifted by topOffset (a point when topSize is 0).</summary>
    public unsafe partial struct PyramidPrimitive
    {
        public PrimitiveBase header;
        public abe bottomSize;
        public abe topSize;
        public float height;
        public abe topOffset;
    }

    /// <summary>A given triangle mesh; it keeps its own vertex colours and positions (no anchoring).</summary>
    public unsafe partial struct MeshPrimitive
    {
        public PrimitiveBase header;
        public ColorMeshBuffer* mesh;
    }

    public unsafe partial struct PrimitiveBase
    {
        /// <summary>Allocates a zeroed primitive block of type T whose header says <paramref name="primitiveType"/>.</summary>
        public static T* New<T>(PrimitiveType primitiveType) where T : unmanaged
        {
            var p = EngineHeap.New<T>();
            ((PrimitiveBase*)p)->type = primitiveType;
            return p;
        }

        public static void Destroy(PrimitiveBase* p)
        {
            if (p == null) return;
            if (p->type == PrimitiveType.Mesh) ColorMeshBuffer.Destroy(((MeshPrimitive*)p)->mesh);
            EngineHeap.Free(p);
        }

        /// <summary>Tessellates the primitive; the caller frees the returned mesh.</summary>
        public ColorTriangleMesh GenerateMesh()
        {
            var b = new MeshBuilder();
            fixed (PrimitiveBase* self = &this)
            {
                switch (type)
                {
                    case PrimitiveType.Box: b.Box(((BoxPrimitive*)self)->size); break;
                    case PrimitiveType.Cone:
                        {
                            var c = (ConePrimitive*)self;
                            b.Frustum(c->radius, c->topRadius, c->height, c->topOffset.x, c->topOffset.y, Math.Max(3, (int)c->segmentCount));
                            break;
                        }
                    case PrimitiveType.Cylinder:
                        {
                            var c = (CylinderPrimitive*)self;
                            b.Frustum(c->radius, c->radius, c->height, 0, 0, Math.Max(3, (int)c->segmentCount));
                            break;
                        }
                    case PrimitiveType.Sphere:
                        {
                            var s = (SpherePrimitive*)self;
                            b.SphereZone(s->radius, -s->radius, s->radius, Math.Max(2, (int)s->latitudeSegmentCount), Math.Max(3, (int)s->longitudeSegmentCount));
                            break;
                        }
                    case PrimitiveType.SphericalCap:
                        {
                            var s = (SphericalCapPrimitive*)self;
                            b.SphereZone(s->radius, s->radius - s->height, s->radius, Math.Max(1, (int)s->latitudeSegmentCount), Math.Max(3, (int)s->longitudeSegmentCount));
                            break;
                        }
                    case PrimitiveType.Torus:
                        {
                            var t = (TorusPrimitive*)self;
                            b.Torus(t->torusRadius, t->tubeRadius, t->startAngle, t->endAngle, Math.Max(3, (int)t->torusSegmentCount), Math.Max(3, (int)t->tubeSegmentCount));
                            break;
                        }
                    case PrimitiveType.RectangularTorus:
                        {
                            var t = (RectangularTorusPrimitive*)self;
                            b.RectangularTorus(t->torusRadius, t->tubeSize.x, t->tubeSize.y, t->startAngle, t->endAngle, Math.Max(3, (int)t->torusSegmentCount));
                            break;
                        }
                    case PrimitiveType.Pyramid:
                        {
                            var p = (PyramidPrimitive*)self;
                            b.Pyramid(p->bottomSize.x, p->bottomSize.y, p->topSize.x, p->topSize.y, p->height, p->topOffset.x, p->topOffset.y);
                            break;
                        }
                    case PrimitiveType.Mesh:
                        {
                            var m = ((MeshPrimitive*)self)->mesh;
                            if (m != null) b.CopyFrom(m);
                            break;
                        }
                }

                if (type != PrimitiveType.Mesh)
                {
                    b.SetColor(color);
                    b.Anchor(xAxisAnchor, yAxisAnchor, zAxisAnchor);
                }
                b.Transform(&self->transform);
            }
            return b.ToMesh();
        }
    }

    /// <summary>Collects vertices and triangles in managed lists and copies them to a ColorMeshBuffer.</summary>
    internal sealed unsafe class MeshBuilder
    {
        private readonly List<ColorMeshVertex> m_vertices = new List<ColorMeshVertex>();
        private readonly List<ushort> m_indices = new List<ushort>();

        private int Add(double x, double y, double z, double nx, double ny, double nz)
        {
            double len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            if (len > 1e-12) { nx /= len; ny /= len; nz /= len; }
            var v = new ColorMeshVertex();
            v.position.x = (float)x; v.position.y = (float)y; v.position.z = (float)z;
            v.normal.x = (float)nx; v.normal.y = (float)ny; v.normal.z = (float)nz;
            m_vertices.Add(v);
            if (m_vertices.Count > ushort.MaxValue + 1)
                throw new InvalidOperationException("The primitive has more vertices than 16-bit indices can address.");
            return m_vertices.Count - 1;
        }

        private void Triangle(int a, int b, int c)
        {
            m_indices.Add((ushort)a); m_indices.Add((ushort)b); m_indices.Add((ushort)c);
        }

        /// <summary>Adds a flat polygon (convex, counter-clockwise seen along the normal) as a fan.</summary>
        private void Polygon(double[][] points, double nx, double ny, double nz)
        {
            int first = -1, prev = -1;
            for (int i = 0; i < points.Length; i++)
            {
                int v = Add(points[i][0], points[i][1], points[i][2], nx, ny, nz);
                if (i == 0) first = v;
                else if (i >= 2) Triangle(first, prev, v);
                prev = v;
            }
        }

        public void Box(Vector3 size)
        {
            double x = size.X * 0.5, y = size.Y * 0.5, z = size.Z * 0.5;
            Polygon(new[] { P(-x, -y, z), P(x, -y, z), P(x, y, z), P(-x, y, z) }, 0, 0, 1);
            Polygon(new[] { P(-x, y, -z), P(x, y, -z), P(x, -y, -z), P(-x, -y, -z) }, 0, 0, -1);
            Polygon(new[] { P(x, -y, -z), P(x, y, -z), P(x, y, z), P(x, -y, z) }, 1, 0, 0);
            Polygon(new[] { P(-x, y, -z), P(-x, -y, -z), P(-x, -y, z), P(-x, y, z) }, -1, 0, 0);
            Polygon(new[] { P(x, y, -z), P(-x, y, -z), P(-x, y, z), P(x, y, z) }, 0, 1, 0);
            Polygon(new[] { P(-x, -y, -z), P(x, -y, -z), P(x, -y, z), P(-x, -y, z) }, 0, -1, 0);
        }

        /// <summary>Cylinder, cone or truncated cone with bottom at z = 0 and top at z = height.</summary>
        public void Frustum(double r0, double r1, double height, double ox, double oy, int segments)
        {
            // Side: one ring of vertices at the bottom and one at the top, with normals at right
            // angles to the slanted side.
            int start = m_vertices.Count;
            for (int i = 0; i <= segments; i++)
            {
                double a = 2 * Math.PI * i / segments;
                double c = Math.Cos(a), s = Math.Sin(a);
                double bx = r0 * c, by = r0 * s;
                double tx = ox + r1 * c, ty = oy + r1 * s;
                // The normal is the radial direction tilted by the side's slope.
                double dx = tx - bx, dy = ty - by;
                double slope = -(dx * c + dy * s) / Math.Max(1e-12, height);
                Add(bx, by, 0, c, s, -slope);
                Add(tx, ty, height, c, s, -slope);
            }
            for (int i = 0; i < segments; i++)
            {
                int b0 = start + i * 2, t0 = b0 + 1, b1 = b0 + 2, t1 = b0 + 3;
                Triangle(b0, b1, t1);
                if (r1 > 0) Triangle(b0, t1, t0);
            }

            // Bottom cap (facing -Z) and top cap (facing +Z) unless the top is a point.
            var bottom = new double[segments][];
            for (int i = 0; i < segments; i++)
            {
                double a = -2 * Math.PI * i / segments;
                bottom[i] = P(r0 * Math.Cos(a), r0 * Math.Sin(a), 0);
            }
            Polygon(bottom, 0, 0, -1);
            if (r1 > 0)
            {
                var top = new double[segments][];
                for (int i = 0; i < segments; i++)
                {
                    double a = 2 * Math.PI * i / segments;
                    top[i] = P(ox + r1 * Math.Cos(a), oy + r1 * Math.Sin(a), height);
                }
                Polygon(top, 0, 0, 1);
            }
        }

        /// <summary>The zone of a sphere between heights z0 and z1 (z1 = radius: up to the pole), closed by a flat disk at z0 unless z0 is the lower pole.</summary>
        public void SphereZone(double radius, double z0, double z1, int latitudes, int longitudes)
        {
            double phi0 = Math.Acos(Math.Max(-1, Math.Min(1, z0 / radius)));
            double phi1 = Math.Acos(Math.Max(-1, Math.Min(1, z1 / radius)));
            int start = m_vertices.Count;
            for (int i = 0; i <= latitudes; i++)
            {
                // From the top (phi1) down to the bottom (phi0).
                double phi = phi1 + (phi0 - phi1) * i / latitudes;
                double sp = Math.Sin(phi), cp = Math.Cos(phi);
                for (int j = 0; j <= longitudes; j++)
                {
                    double theta = 2 * Math.PI * j / longitudes;
                    double nx = sp * Math.Cos(theta), ny = sp * Math.Sin(theta), nz = cp;
                    Add(radius * nx, radius * ny, radius * nz, nx, ny, nz);
                }
            }
            int row = longitudes + 1;
            for (int i = 0; i < latitudes; i++)
            {
                for (int j = 0; j < longitudes; j++)
                {
                    int a = start + i * row + j, b = a + 1, c = a + row, d = c + 1;
                    // At a pole a whole row of vertices is one point, so one of the two
                    // triangles of each quad there has no area and is left out.
                    if (!(i == latitudes - 1 && phi0 >= Math.PI - 1e-9)) Triangle(a, c, d);
                    if (!(i == 0 && phi1 <= 1e-9)) Triangle(a, d, b);
                }
            }

            if (z0 > -radius * 0.999999)
            {
                double rr = Math.Sqrt(Math.Max(0, radius * radius - z0 * z0));
                var disk = new double[longitudes][];
                for (int j = 0; j < longitudes; j++)
                {
                    double theta = -2 * Math.PI * j / longitudes;
                    disk[j] = P(rr * Math.Cos(theta), rr * Math.Sin(theta), z0);
                }
                Polygon(disk, 0, 0, -1);
            }
        }

        public void Torus(double torusRadius, double tubeRadius, double startDegree, double endDegree, int torusSegments, int tubeSegments)
        {
            double a0 = startDegree * Math.PI / 180, a1 = endDegree * Math.PI / 180;
            int start = m_vertices.Count;
            for (int i = 0; i <= torusSegments; i++)
            {
                double a = a0 + (a1 - a0) * i / torusSegments;
                double ca = Math.Cos(a), sa = Math.Sin(a);
                for (int j = 0; j <= tubeSegments; j++)
                {
                    double b = 2 * Math.PI * j / tubeSegments;
                    double cb = Math.Cos(b), sb = Math.Sin(b);
                    double nx = cb * ca, ny = cb * sa, nz = sb;
                    Add((torusRadius + tubeRadius * cb) * ca, (torusRadius + tubeRadius * cb) * sa, tubeRadius * sb, nx, ny, nz);
                }
            }
            int row = tubeSegments + 1;
            for (int i = 0; i < torusSegments; i++)
            {
                for (int j = 0; j < tubeSegments; j++)
                {
                    int p = start + i * row + j, q = p + 1, r = p + row, s = r + 1;
                    Triangle(p, r, s);
                    Triangle(p, s, q);
                }
            }

            // An open sweep is closed by a disk at each end.
            if (endDegree - startDegree < 360)
            {
                TubeCap(torusRadius, tubeRadius, a0, tubeSegments, false);
                TubeCap(torusRadius, tubeRadius, a1, tubeSegments, true);
            }
        }

        private void TubeCap(double torusRadius, double tubeRadius, double angle, int tubeSegments, bool atEnd)
        {
            double ca = Math.Cos(angle), sa = Math.Sin(angle);
            // The sweep direction at this angle; the end cap faces along it, the start cap against
            // it. Going round the tube section with increasing angle faces against the sweep, so
            // the end cap goes round the other way.
            double tx = -sa, ty = ca;
            double sign = atEnd ? 1 : -1;
            var points = new double[tubeSegments][];
            for (int j = 0; j < tubeSegments; j++)
            {
                double b = -2 * Math.PI * j / tubeSegments * sign;
                double cb = Math.Cos(b), sb = Math.Sin(b);
                points[j] = P((torusRadius + tubeRadius * cb) * ca, (torusRadius + tubeRadius * cb) * sa, tubeRadius * sb);
            }
            Polygon(points, sign * tx, sign * ty, 0);
        }

        public void RectangularTorus(double torusRadius, double width, double height, double startDegree, double endDegree, int torusSegments)
        {
            double a0 = startDegree * Math.PI / 180, a1 = endDegree * Math.PI / 180;
            double rin = torusRadius - width * 0.5, rout = torusRadius + width * 0.5, h = height * 0.5;
            // Four walls: outer (normal radial out), inner (in), top (+Z), bottom (-Z).
            for (int i = 0; i < torusSegments; i++)
            {
                double aa = a0 + (a1 - a0) * i / torusSegments, ab = a0 + (a1 - a0) * (i + 1) / torusSegments;
                double ca = Math.Cos(aa), sa = Math.Sin(aa), cb = Math.Cos(ab), sb = Math.Sin(ab);
                Quad(P(rout * ca, rout * sa, -h), P(rout * cb, rout * sb, -h), P(rout * cb, rout * sb, h), P(rout * ca, rout * sa, h), N(ca, sa, 0), N(cb, sb, 0));
                Quad(P(rin * cb, rin * sb, -h), P(rin * ca, rin * sa, -h), P(rin * ca, rin * sa, h), P(rin * cb, rin * sb, h), N(-cb, -sb, 0), N(-ca, -sa, 0));
                Polygon(new[] { P(rin * ca, rin * sa, h), P(rout * ca, rout * sa, h), P(rout * cb, rout * sb, h), P(rin * cb, rin * sb, h) }, 0, 0, 1);
                Polygon(new[] { P(rin * cb, rin * sb, -h), P(rout * cb, rout * sb, -h), P(rout * ca, rout * sa, -h), P(rin * ca, rin * sa, -h) }, 0, 0, -1);
            }
            if (endDegree - startDegree < 360)
            {
                double c0 = Math.Cos(a0), s0 = Math.Sin(a0), c1 = Math.Cos(a1), s1 = Math.Sin(a1);
                Polygon(new[] { P(rout * c0, rout * s0, -h), P(rout * c0, rout * s0, h), P(rin * c0, rin * s0, h), P(rin * c0, rin * s0, -h) }, s0, -c0, 0);
                Polygon(new[] { P(rin * c1, rin * s1, -h), P(rin * c1, rin * s1, h), P(rout * c1, rout * s1, h), P(rout * c1, rout * s1, -h) }, -s1, c1, 0);
            }
        }

        /// <summary>A quad with smooth normals: n0 on the first and fourth corners, n1 on the second and third.</summary>
        private void Quad(double[] p0, double[] p1, double[] p2, double[] p3, double[] n0, double[] n1)
        {
            int a = Add(p0[0], p0[1], p0[2], n0[0], n0[1], n0[2]);
            int b = Add(p1[0], p1[1], p1[2], n1[0], n1[1], n1[2]);
            int c = Add(p2[0], p2[1], p2[2], n1[0], n1[1], n1[2]);
            int d = Add(p3[0], p3[1], p3[2], n0[0], n0[1], n0[2]);
            Triangle(a, b, c);
            Triangle(a, c, d);
        }

        public void Pyramid(double bx, double by, double tx, double ty, double height, double ox, double oy)
        {
            double[][] bottom = { P(-bx / 2, -by / 2, 0), P(bx / 2, -by / 2, 0), P(bx / 2, by / 2, 0), P(-bx / 2, by / 2, 0) };
            double[][] top = { P(ox - tx / 2, oy - ty / 2, height), P(ox + tx / 2, oy - ty / 2, height), P(ox + tx / 2, oy + ty / 2, height), P(ox - tx / 2, oy + ty / 2, height) };
            Polygon(new[] { bottom[3], bottom[2], bottom[1], bottom[0] }, 0, 0, -1);
            bool apex = tx <= 0 && ty <= 0;
            if (!apex) Polygon(top, 0, 0, 1);
            for (int i = 0; i < 4; i++)
            {
                int k = (i + 1) % 4;
                var n = Normal(bottom[i], bottom[k], apex ? top[0] : top[k]);
                if (apex || (top[i][0] == top[k][0] && top[i][1] == top[k][1]))
                    Polygon(new[] { bottom[i], bottom[k], top[k] }, n[0], n[1], n[2]);
                else
                    Polygon(new[] { bottom[i], bottom[k], top[k], top[i] }, n[0], n[1], n[2]);
            }
        }

        public void CopyFrom(ColorMeshBuffer* m)
        {
            for (int i = 0; i < m->vertexCount; i++) m_vertices.Add(m->vertices[i]);
            for (int i = 0; i < m->indexCount; i++) m_indices.Add(m->indices[i]);
        }

        public void SetColor(Color4 color)
        {
            for (int i = 0; i < m_vertices.Count; i++)
            {
                var v = m_vertices[i];
                v.color = color;
                m_vertices[i] = v;
            }
        }

        /// <summary>Moves the mesh so that its bounding box sits on the origin as the anchors say.</summary>
        public void Anchor(byte x, byte y, byte z)
        {
            if (m_vertices.Count == 0) return;
            float minX = float.MaxValue, minY = float.MaxValue, minZ = float.MaxValue;
            float maxX = float.MinValue, maxY = float.MinValue, maxZ = float.MinValue;
            foreach (var v in m_vertices)
            {
                minX = Math.Min(minX, v.position.x); maxX = Math.Max(maxX, v.position.x);
                minY = Math.Min(minY, v.position.y); maxY = Math.Max(maxY, v.position.y);
                minZ = Math.Min(minZ, v.position.z); maxZ = Math.Max(maxZ, v.position.z);
            }
            float dx = -Pick(x, minX, maxX), dy = -Pick(y, minY, maxY), dz = -Pick(z, minZ, maxZ);
            for (int i = 0; i < m_vertices.Count; i++)
            {
                var v = m_vertices[i];
                v.position.x += dx; v.position.y += dy; v.position.z += dz;
                m_vertices[i] = v;
            }
        }

        private static float Pick(byte anchor, float min, float max)
        {
            switch (anchor)
            {
                case 0: return min;
                case 2: return max;
                default: return (min + max) * 0.5f;
            }
        }

        /// <summary>Applies the transform (translation at 12..14) to positions and, without translation, to normals.</summary>
        public void Transform(Matrix4* t)
        {
            for (int i = 0; i < m_vertices.Count; i++)
            {
                var v = m_vertices[i];
                float x = v.position.x, y = v.position.y, z = v.position.z;
                v.position.x = x * t->m[0] + y * t->m[4] + z * t->m[8] + t->m[12];
                v.position.y = x * t->m[1] + y * t->m[5] + z * t->m[9] + t->m[13];
                v.position.z = x * t->m[2] + y * t->m[6] + z * t->m[10] + t->m[14];
                float nx = v.normal.x, ny = v.normal.y, nz = v.normal.z;
                double tx = nx * t->m[0] + ny * t->m[4] + nz * t->m[8];
                double ty = nx * t->m[1] + ny * t->m[5] + nz * t->m[9];
                double tz = nx * t->m[2] + ny * t->m[6] + nz * t->m[10];
                double len = Math.Sqrt(tx * tx + ty * ty + tz * tz);
                if (len > 1e-12) { tx /= len; ty /= len; tz /= len; }
                v.normal.x = (float)tx; v.normal.y = (float)ty; v.normal.z = (float)tz;
                m_vertices[i] = v;
            }
        }

        public ColorTriangleMesh ToMesh()
        {
            var buffer = ColorMeshBuffer.Create(m_vertices.Count, m_indices.Count);
            for (int i = 0; i < m_vertices.Count; i++) buffer->vertices[i] = m_vertices[i];
            for (int i = 0; i < m_indices.Count; i++) buffer->indices[i] = m_indices[i];
            return new ColorTriangleMesh { m_buffer = buffer };
        }

        private static double[] P(double x, double y, double z) => new[] { x, y, z };

        private static double[] N(double x, double y, double z) => new[] { x, y, z };

        private static double[] Normal(double[] a, double[] b, double[] c)
        {
            double ux = b[0] - a[0], uy = b[1] - a[1], uz = b[2] - a[2];
            double vx = c[0] - a[0], vy = c[1] - a[1], vz = c[2] - a[2];
            return new[] { uy * vz - uz * vy, uz * vx - ux * vz, ux * vy - uy * vx };
        }
    }
}
