using System;
using System.Collections.Generic;

namespace GalviTec.NET.Utility.Zone
{
    /// <summary>
    /// Boolean operations on closed zone meshes (union, subtraction, intersection) with BSP trees of
    /// their polygons. Points within eps of a splitting plane count as on it. The result is a
    /// triangle mesh, cleaned (welded) with eps.
    /// </summary>
    internal static class Csg
    {
        /// <summary>Plane tolerance from the size of both meshes: 1e-7 of the joint bounds diagonal, at least 1e-9.</summary>
        public static double ScaleEps(Mesh a, Mesh b)
        {
            double diag = 0.0;
            bool any = false;
            V3 mn = new V3(0, 0, 0), mx = new V3(0, 0, 0);
            // Null or vertex-less meshes add nothing, and with both empty the 1e-9 floor applies.
            // Joint bounds from (0,0,0) to (3,4,0) give 5·1e-7 = 5e-7.
            foreach (Mesh m in new[] { a, b })
            {
                if (m == null || m.Vertices.Count == 0) continue;
                m.GetBounds(out V3 lo, out V3 hi);
                if (!any) { mn = lo; mx = hi; any = true; }
                else
                {
                    mn = new V3(Math.Min(mn.X, lo.X), Math.Min(mn.Y, lo.Y), Math.Min(mn.Z, lo.Z));
                    mx = new V3(Math.Max(mx.X, hi.X), Math.Max(mx.Y, hi.Y), Math.Max(mx.Z, hi.Z));
                }
            }
            if (any) diag = (mx - mn).Length;
            return Math.Max(1e-9, diag * 1e-7);
        }

        /// <summary>Everything inside a or b.</summary>
        public static Mesh Union(Mesh a, Mesh b, double eps)
        {
            // Empty inputs skip the trees. A non-empty operand comes back as a clone, so the
            // result never shares lists with an input.
            if (IsEmpty(a)) return IsEmpty(b) ? new Mesh() : b.Clone();
            if (IsEmpty(b)) return a.Clone();
            Node na = new Node(Polygons(a, eps), eps), nb = new Node(Polygons(b, eps), eps);
            // Each side first drops its parts inside the other. Clipping the inverted b against a
            // then removes b's faces that coincide with same-facing faces of a, so such a face is
            // kept once, from a.
            na.ClipTo(nb); nb.ClipTo(na);
            nb.Invert(); nb.ClipTo(na); nb.Invert();
            na.Build(nb.AllPolygons());
            return ToMesh(na.AllPolygons(), eps);
        }

        /// <summary>Inside a but not inside b.</summary>
        public static Mesh Subtract(Mesh a, Mesh b, double eps)
        {
            if (IsEmpty(a)) return new Mesh();
            if (IsEmpty(b)) return a.Clone();
            Node na = new Node(Polygons(a, eps), eps), nb = new Node(Polygons(b, eps), eps);
            // Subtraction runs as the complement of (complement of a) ∪ b, so a is inverted before
            // the union steps and again at the end.
            na.Invert(); na.ClipTo(nb); nb.ClipTo(na);
            nb.Invert(); nb.ClipTo(na); nb.Invert();
            na.Build(nb.AllPolygons()); na.Invert();
            return ToMesh(na.AllPolygons(), eps);
        }

        /// <summary>Inside both a and b.</summary>
        public static Mesh Intersect(Mesh a, Mesh b, double eps)
        {
            if (IsEmpty(a) || IsEmpty(b)) return new Mesh();
            Node na = new Node(Polygons(a, eps), eps), nb = new Node(Polygons(b, eps), eps);
            // Intersection runs as the complement of (complement of a) ∪ (complement of b), so
            // both trees are inverted around the clipping.
            na.Invert(); nb.ClipTo(na); nb.Invert();
            na.ClipTo(nb); nb.ClipTo(na);
            na.Build(nb.AllPolygons()); na.Invert();
            return ToMesh(na.AllPolygons(), eps);
        }

        private static bool IsEmpty(Mesh m) { return m == null || m.IsEmpty; }

        /// <summary>
        /// Only whole index triples are read. A trailing partial triple is ignored, and triangles
        /// with no area are left out.
        /// </summary>
        private static List<Poly> Polygons(Mesh m, double eps)
        {
            var list = new List<Poly>();
            for (int i = 0; i + 2 < m.Indices.Count; i += 3)
            {
                var p = Poly.Create(new List<V3> { m.Vertices[m.Indices[i]], m.Vertices[m.Indices[i + 1]], m.Vertices[m.Indices[i + 2]] });
                if (p != null) list.Add(p);
            }
            return list;
        }

        private static Mesh ToMesh(List<Poly> polys, double eps)
        {
            Mesh m = new Mesh();
            foreach (Poly p in polys)
                for (int k = 1; k + 1 < p.Verts.Count; k++)
                    m.AddTriangle(p.Verts[0], p.Verts[k], p.Verts[k + 1]);
            // Polygons from the tree stay convex, so a fan from the first vertex covers each one.
            // AddTriangle shares no vertices, so Clean does the welding at ten times eps; for
            // example, eps 1e-5 gives 1e-4.
            if (!m.IsEmpty) m.Clean(Math.Max(eps, 1e-9) * 10.0);
            return m;
        }

        /// <summary>Convex polygon with its plane N·p = W.</summary>
        private sealed class Poly
        {
            public List<V3> Verts;
            public V3 N;
            public double W;

            public static Poly Create(List<V3> verts)
            {
                if (verts.Count < 3) return null;
                V3 n = (verts[1] - verts[0]).Cross(verts[2] - verts[0]);
                if (n.Length < 1e-300) return null;
                n = n.Normalized();
                return new Poly { Verts = verts, N = n, W = n.Dot(verts[0]) };
            }

            public Poly Flipped()
            {
                var v = new List<V3>(Verts);
                v.Reverse();
                return new Poly { Verts = v, N = -N, W = -W };
            }
        }

        /// <summary>
        /// These are bit flags. Front | Back gives Spanning, and Coplanar, being 0, leaves an OR
        /// unchanged.
        /// </summary>
        private const int Coplanar = 0, Front = 1, Back = 2, Spanning = 3;

        /// <summary>Splits a polygon by the plane (n, w) into the four lists.</summary>
        private static void Split(V3 n, double w, double eps, Poly poly, List<Poly> coFront, List<Poly> coBack, List<Poly> front, List<Poly> back)
        {
            int type = 0;
            var types = new int[poly.Verts.Count];
            for (int i = 0; i < poly.Verts.Count; i++)
            {
                double t = n.Dot(poly.Verts[i]) - w;
                int ty = t < -eps ? Back : (t > eps ? Front : Coplanar);
                type |= ty;
                types[i] = ty;
            }
            switch (type)
            {
                case Coplanar: (n.Dot(poly.N) > 0 ? coFront : coBack).Add(poly); break;
                case Front: front.Add(poly); break;
                case Back: back.Add(poly); break;
                default:
                    var f = new List<V3>(); var b = new List<V3>();
                    for (int i = 0; i < poly.Verts.Count; i++)
                    {
                        int j = (i + 1) % poly.Verts.Count;
                        int ti = types[i], tj = types[j];
                        V3 vi = poly.Verts[i], vj = poly.Verts[j];
                        if (ti != Back) f.Add(vi);
                        if (ti != Front) b.Add(vi);
                        // Only an edge whose ends lie strictly on opposite sides gets a new point.
                        // A coplanar vertex was already added to both lists.
                        if ((ti | tj) == Spanning)
                        {
                            // The ends lie beyond eps on opposite sides, so the denominator is
                            // nonzero and t falls in (0,1). Distances −1 and +3 give t = 1/4.
                            double t = (w - n.Dot(vi)) / n.Dot(vj - vi);
                            V3 v = vi + (vj - vi) * t;
                            f.Add(v); b.Add(v);
                        }
                    }
                    if (f.Count >= 3) front.Add(new Poly { Verts = f, N = poly.N, W = poly.W });
                    if (b.Count >= 3) back.Add(new Poly { Verts = b, N = poly.N, W = poly.W });
                    break;
            }
        }

        private sealed class Node
        {
            private readonly double _eps;
            private bool _hasPlane;
            private V3 _n;
            private double _w;
            private Node _front, _back;
            private List<Poly> _polys = new List<Poly>();

            public Node(List<Poly> polys, double eps) { _eps = eps; if (polys != null) Build(polys); }

            public void Invert()
            {
                for (int i = 0; i < _polys.Count; i++) _polys[i] = _polys[i].Flipped();
                // Negating the plane exchanges its sides, so the children are swapped after each
                // is inverted.
                _n = -_n; _w = -_w;
                if (_front != null) _front.Invert();
                if (_back != null) _back.Invert();
                Node t = _front; _front = _back; _back = t;
            }

            /// <summary>Removes the parts of the polygons inside this solid.</summary>
            public List<Poly> ClipPolygons(List<Poly> polys)
            {
                if (!_hasPlane) return new List<Poly>(polys);
                var f = new List<Poly>(); var b = new List<Poly>();
                // Coplanar polygons facing with the plane go to the front list, and those facing
                // against it go to the back.
                foreach (Poly p in polys) Split(_n, _w, _eps, p, f, b, f, b);
                f = _front != null ? _front.ClipPolygons(f) : f;
                // Polygons that reach a missing back child lie inside the solid and are dropped. A
                // missing front child keeps them.
                b = _back != null ? _back.ClipPolygons(b) : new List<Poly>();
                f.AddRange(b);
                return f;
            }

            public void ClipTo(Node other)
            {
                _polys = other.ClipPolygons(_polys);
                if (_front != null) _front.ClipTo(other);
                if (_back != null) _back.ClipTo(other);
            }

            public List<Poly> AllPolygons()
            {
                var all = new List<Poly>(_polys);
                if (_front != null) all.AddRange(_front.AllPolygons());
                if (_back != null) all.AddRange(_back.AllPolygons());
                return all;
            }

            public void Build(List<Poly> polys)
            {
                if (polys == null || polys.Count == 0) return;
                // An empty node takes the first polygon's plane. A node that already has one keeps
                // it, so Build can add polygons to an existing tree.
                if (!_hasPlane) { _n = polys[0].N; _w = polys[0].W; _hasPlane = true; }
                var f = new List<Poly>(); var b = new List<Poly>();
                foreach (Poly p in polys) Split(_n, _w, _eps, p, _polys, _polys, f, b);
                if (f.Count > 0) { if (_front == null) _front = new Node(null, _eps); _front.Build(f); }
                if (b.Count > 0) { if (_back == null) _back = new Node(null, _eps); _back.Build(b); }
            }
        }
    }
}
