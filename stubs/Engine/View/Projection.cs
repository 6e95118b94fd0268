// Stand-in for the native 3D engine: 2D projections (orthographic, cross-section, outline) of scene nodes onto a plane,
// their results and the projection manager. A projection is computed from the nodes' world bounding boxes, the
// geometry this stand-in keeps for every node; it draws nothing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    /// <summary>Plane coordinates of a result: origin, in-plane axes and normal (48 bytes before the elements at 52).</summary>
    public unsafe partial struct ProjectionCoordinateSystem
    {
        public Vector3 m_origin;
        public Vector3 m_uAxis;
        public Vector3 m_vAxis;
        public Vector3 m_normal;
    }

    public unsafe partial struct ProjectedPoint
    {
        public Vector3 m_projectedPosition;
        public Vector3 m_sourcePosition;
    }

    public unsafe partial struct ProjectedEdge
    {
        public ProjectedPoint m_projectedPoint1;
        public ProjectedPoint m_projectedPoint2;
    }

    public unsafe partial struct ProjectedElement
    {
        public abr m_projectedBoundingBox;
        public ProjectedEdgeList m_projectedEdges;
    }

    public unsafe partial struct ProjectedEdgeList
    {
        public ProjectedEdge* m_begin => First;
        public ProjectedEdge* m_end => Last;
    }

    public unsafe partial struct ProjectedElementList
    {
        public ProjectedElement* m_begin => First;
        public ProjectedElement* m_end => Last;
    }

    public unsafe partial struct ProjectionResult
    {
        public ProjectedElementList m_projectedElements => projectedElements;

        /// <summary>Allocates a result on the given plane holding the given elements (each a list of edges).</summary>
        public static ProjectionResult* Create(ProjectionCoordinateSystem system, List<(abr bounds, List<ProjectedEdge> edges)> elements)
        {
            ProjectionResult* r = EngineHeap.New<ProjectionResult>();
            *(ProjectionCoordinateSystem*)r = system;
            ProjectedElementList* list = (ProjectedElementList*)((byte*)r + 52);
            if (elements.Count > 0)
            {
                ProjectedElement* items = (ProjectedElement*)Marshal.AllocHGlobal(elements.Count * sizeof(ProjectedElement));
                for (int i = 0; i < elements.Count; i++)
                {
                    items[i].m_projectedBoundingBox = elements[i].bounds;
                    var edges = elements[i].edges;
                    ProjectedEdge* e = edges.Count > 0 ? (ProjectedEdge*)Marshal.AllocHGlobal(edges.Count * sizeof(ProjectedEdge)) : null;
                    for (int j = 0; j < edges.Count; j++) e[j] = edges[j];
                    items[i].m_projectedEdges.First = e;
                    items[i].m_projectedEdges.Last = e + edges.Count;
                    items[i].m_projectedEdges.End = e + edges.Count;
                }
                list->First = items;
                list->Last = items + elements.Count;
                list->End = items + elements.Count;
            }
            return r;
        }

        public static void Destroy(ProjectionResult* r)
        {
            if (r == null) return;
            ProjectedElementList* list = (ProjectedElementList*)((byte*)r + 52);
            for (ProjectedElement* e = list->First; e != list->Last; e++)
            {
                if (e->m_projectedEdges.First != null) Marshal.FreeHGlobal((IntPtr)e->m_projectedEdges.First);
            }
            if (list->First != null) Marshal.FreeHGlobal((IntPtr)list->First);
            EngineHeap.Free(r);
        }
    }

    /// <summary>Managed state of a projection: its manager.</summary>
    internal sealed unsafe class ProjectionData
    {
        public IntPtr Manager;
    }

    public unsafe partial struct Projection
    {
        [FieldOffset(0)] public ProjectionKind kind;
        [FieldOffset(4)] public int m_id;
        [FieldOffset(12)] public Vector3 planeNormal;
        [FieldOffset(24)] public Vector3 planePosition;
        [FieldOffset(38)] public bool empty;
        [FieldOffset(39)] public bool planeDepthTest;
        [FieldOffset(40)] public float edgeStrokeThickness;
        [FieldOffset(44)] public rc edgeStrokeColor;
        [FieldOffset(60)] public bool enabled;
        [FieldOffset(62)] public bool planeEnabled;

        private Projection* Self
        {
            get { fixed (Projection* p = &this) return p; }
        }

        private ProjectionManager* Manager => (ProjectionManager*)EngineState<ProjectionData>.Of(Self).Manager;

        /// <summary>Deletes the projection through its manager, which raises Deleted when notify is set.</summary>
        public void Delete(bool notify)
        {
            ProjectionManager* m = Manager;
            if (m != null) m->DeleteProjection(Self, notify);
        }

        public void SetVisible(bool visible)
        {
            enabled = visible;
            ProjectionManager* m = Manager;
            if (m != null) m->Raise(ProjectionEventType.VisibilityChanged, Self);
        }

        /// <summary>
        /// Projects the nodes onto the projection plane and replaces the result. progress receives 0..100;
        /// returns false when cancel was set before the end (the previous result is kept then).
        /// </summary>
        public bool Execute(Node** nodes, int count, Action<int> progress, Func<bool> cancel)
        {
            Vector3 n = Normalize(planeNormal, new Vector3 { Z = 1f });
            Vector3 helper = Math.Abs(n.Z) < 0.9f ? new Vector3 { Z = 1f } : new Vector3 { X = 1f };
            Vector3 u = Normalize(Cross(helper, n), new Vector3 { X = 1f });
            Vector3 v = Cross(n, u);
            var system = new ProjectionCoordinateSystem { m_origin = planePosition, m_uAxis = u, m_vAxis = v, m_normal = n };

            bool largestOnly = kind == ProjectionKind.Outline && ((OutlineProjection*)Self)->m_isLargestOutlineOnly;
            var elements = new List<(abr bounds, List<ProjectedEdge> edges)>();
            for (int i = 0; i < count; i++)
            {
                if (cancel != null && cancel()) return false;
                Bounds3 b = nodes[i]->GetWorldBoundingBox();
                if (!b.IsEmpty)
                {
                    List<ProjectedEdge> edges = kind == ProjectionKind.CrossSection
                        ? SectionEdges(b, system)
                        : kind == ProjectionKind.Outline ? OutlineEdges(b, system) : BoxEdges(b, system);
                    if (edges.Count > 0) elements.Add((BoundsOf(edges), edges));
                }
                progress?.Invoke((i + 1) * 100 / count);
            }
            if (largestOnly && elements.Count > 1)
            {
                var largest = elements[0];
                foreach (var e in elements)
                {
                    if (Area(e.bounds) > Area(largest.bounds)) largest = e;
                }
                elements.Clear();
                elements.Add(largest);
            }
            if (count == 0) progress?.Invoke(100);

            ProjectionResult.Destroy(result);
            result = ProjectionResult.Create(system, elements);
            empty = elements.Count == 0;
            ProjectionManager* m = Manager;
            if (m != null) m->Raise(ProjectionEventType.Executed, Self);
            return true;
        }

        internal static void Attach(Projection* p, ProjectionManager* manager)
        {
            EngineState<ProjectionData>.Of(p).Manager = (IntPtr)manager;
        }

        internal static void Free(Projection* p)
        {
            ProjectionResult.Destroy(p->result);
            EngineState<ProjectionData>.Remove(p);
            EngineHeap.Free(p);
        }

        private static float Area(abr b) => (b.maxX - b.minX) * (b.maxY - b.minY) + (b.maxY - b.minY) * (b.maxZ - b.minZ) + (b.maxX - b.minX) * (b.maxZ - b.minZ);

        private static Vector3 V(float x, float y, float z) => new Vector3 { X = x, Y = y, Z = z };
        private static Vector3 Sub(Vector3 a, Vector3 b) => V(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        private static Vector3 Add(Vector3 a, Vector3 b) => V(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        private static Vector3 Mul(Vector3 a, float s) => V(a.X * s, a.Y * s, a.Z * s);
        private static float Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        private static Vector3 Cross(Vector3 a, Vector3 b) => V(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        private static Vector3 Normalize(Vector3 a, Vector3 fallback)
        {
            float l = (float)Math.Sqrt(Dot(a, a));
            return l > 1e-12f ? Mul(a, 1f / l) : fallback;
        }

        private static Vector3 OnPlane(Vector3 p, ProjectionCoordinateSystem s) => Sub(p, Mul(s.m_normal, Dot(Sub(p, s.m_origin), s.m_normal)));

        private static Vector3[] Corners(Bounds3 b) => new[]
        {
            V(b.minX, b.minY, b.minZ), V(b.maxX, b.minY, b.minZ), V(b.maxX, b.maxY, b.minZ), V(b.minX, b.maxY, b.minZ),
            V(b.minX, b.minY, b.maxZ), V(b.maxX, b.minY, b.maxZ), V(b.maxX, b.maxY, b.maxZ), V(b.minX, b.maxY, b.maxZ),
        };

        private static readonly int[] s_boxEdges = { 0, 1, 1, 2, 2, 3, 3, 0, 4, 5, 5, 6, 6, 7, 7, 4, 0, 4, 1, 5, 2, 6, 3, 7 };

        private static ProjectedEdge Edge(Vector3 a, Vector3 b, Vector3 sourceA, Vector3 sourceB)
        {
            ProjectedEdge e;
            e.m_projectedPoint1.m_projectedPosition = a;
            e.m_projectedPoint1.m_sourcePosition = sourceA;
            e.m_projectedPoint2.m_projectedPosition = b;
            e.m_projectedPoint2.m_sourcePosition = sourceB;
            return e;
        }

        /// <summary>The twelve box edges projected onto the plane.</summary>
        private static List<ProjectedEdge> BoxEdges(Bounds3 b, ProjectionCoordinateSystem s)
        {
            Vector3[] c = Corners(b);
            var edges = new List<ProjectedEdge>(12);
            for (int i = 0; i < s_boxEdges.Length; i += 2)
            {
                Vector3 p = c[s_boxEdges[i]], q = c[s_boxEdges[i + 1]];
                edges.Add(Edge(OnPlane(p, s), OnPlane(q, s), p, q));
            }
            return edges;
        }

        /// <summary>The outline of the projected box: the rectangle that bounds its corners in plane coordinates.</summary>
        private static List<ProjectedEdge> OutlineEdges(Bounds3 b, ProjectionCoordinateSystem s)
        {
            float minU = float.MaxValue, minV = float.MaxValue, maxU = float.MinValue, maxV = float.MinValue;
            foreach (Vector3 p in Corners(b))
            {
                Vector3 d = Sub(p, s.m_origin);
                float pu = Dot(d, s.m_uAxis), pv = Dot(d, s.m_vAxis);
                minU = Math.Min(minU, pu); maxU = Math.Max(maxU, pu);
                minV = Math.Min(minV, pv); maxV = Math.Max(maxV, pv);
            }
            Vector3 P(float pu, float pv) => Add(s.m_origin, Add(Mul(s.m_uAxis, pu), Mul(s.m_vAxis, pv)));
            Vector3[] r = { P(minU, minV), P(maxU, minV), P(maxU, maxV), P(minU, maxV) };
            var edges = new List<ProjectedEdge>(4);
            for (int i = 0; i < 4; i++) edges.Add(Edge(r[i], r[(i + 1) % 4], r[i], r[(i + 1) % 4]));
            return edges;
        }

        /// <summary>The section of the box by the plane: the convex polygon through the points where box edges cross it.</summary>
        private static List<ProjectedEdge> SectionEdges(Bounds3 b, ProjectionCoordinateSystem s)
        {
            Vector3[] c = Corners(b);
            var points = new List<Vector3>();
            for (int i = 0; i < s_boxEdges.Length; i += 2)
            {
                Vector3 p = c[s_boxEdges[i]], q = c[s_boxEdges[i + 1]];
                float dp = Dot(Sub(p, s.m_origin), s.m_normal), dq = Dot(Sub(q, s.m_origin), s.m_normal);
                if ((dp <= 0f && dq >= 0f) || (dp >= 0f && dq <= 0f))
                {
                    float t = Math.Abs(dp - dq) > 1e-12f ? dp / (dp - dq) : 0f;
                    points.Add(Add(p, Mul(Sub(q, p), t)));
                }
            }
            var edges = new List<ProjectedEdge>();
            if (points.Count < 3) return edges;
            Vector3 centre = new Vector3();
            foreach (var p in points) centre = Add(centre, p);
            centre = Mul(centre, 1f / points.Count);
            points.Sort((x, y) =>
                Math.Atan2(Dot(Sub(x, centre), s.m_vAxis), Dot(Sub(x, centre), s.m_uAxis))
                    .CompareTo(Math.Atan2(Dot(Sub(y, centre), s.m_vAxis), Dot(Sub(y, centre), s.m_uAxis))));
            for (int i = 0; i < points.Count; i++)
            {
                Vector3 p = points[i], q = points[(i + 1) % points.Count];
                if (Dot(Sub(q, p), Sub(q, p)) > 1e-12f) edges.Add(Edge(p, q, p, q));
            }
            return edges;
        }

        private static abr BoundsOf(List<ProjectedEdge> edges)
        {
            var r = new abr { minX = float.MaxValue, minY = float.MaxValue, minZ = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue, maxZ = float.MinValue };
            foreach (var e in edges)
            {
                foreach (var p in new[] { e.m_projectedPoint1.m_projectedPosition, e.m_projectedPoint2.m_projectedPosition })
                {
                    r.minX = Math.Min(r.minX, p.X); r.minY = Math.Min(r.minY, p.Y); r.minZ = Math.Min(r.minZ, p.Z);
                    r.maxX = Math.Max(r.maxX, p.X); r.maxY = Math.Max(r.maxY, p.Y); r.maxZ = Math.Max(r.maxZ, p.Z);
                }
            }
            return r;
        }
    }

    [StructLayout(LayoutKind.Explicit, Size = 72)]
    public unsafe partial struct OrthographicProjection
    {
        [FieldOffset(0)] public Projection m_base;
        [FieldOffset(64)] public bool m_isHiddenLineRemovalEnabled;
    }

    [StructLayout(LayoutKind.Explicit, Size = 72)]
    public unsafe partial struct CrossSectionProjection
    {
        [FieldOffset(0)] public Projection m_base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 72)]
    public unsafe partial struct OutlineProjection
    {
        [FieldOffset(0)] public Projection m_base;
        [FieldOffset(64)] public bool m_isLargestOutlineOnly;
    }

    public unsafe partial struct ProjectionPtrRange
    {
        public Projection** begin;
        public Projection** end;
    }

    public unsafe partial struct ProjectionEventArgs
    {
        public ProjectionEventType eventType;
        public ProjectionPtrRange projections;
    }

    internal sealed class ProjectionManagerData
    {
        public readonly List<IntPtr> Projections = new List<IntPtr>();
        public GalviTec.FileEventDelegate OnFileEvent;
        public GalviTec.ProjectionEventDelegate OnProjectionEvent;
        public int NextId;
    }

    public unsafe partial struct ProjectionManager
    {
        public int m_projectionCount;
        public Core* m_core;

        private ProjectionManager* Self
        {
            get { fixed (ProjectionManager* p = &this) return p; }
        }

        private ProjectionManagerData Data => EngineState<ProjectionManagerData>.Of(Self);

        public static ProjectionManager* Create() => EngineHeap.New<ProjectionManager>();

        /// <summary>Listens to the core's file events through this manager: a cleared document drops every projection.</summary>
        internal void SetOnFileEventCallback(GalviTec.FileEventDelegate callback)
        {
            bool first = Data.OnFileEvent == null;
            Data.OnFileEvent = callback;
            if (first && m_core != null)
            {
                IntPtr self = (IntPtr)Self;
                m_core->AddFileEventCallback(args => ((ProjectionManager*)self)->OnFileEvent(args));
            }
        }

        internal void SetOnProjectionEventCallback(GalviTec.ProjectionEventDelegate callback) { Data.OnProjectionEvent = callback; }

        public OrthographicProjection* CreateOrthographicProjection() => (OrthographicProjection*)Add(ProjectionKind.Orthographic);

        public CrossSectionProjection* CreateCrossSectionProjection() => (CrossSectionProjection*)Add(ProjectionKind.CrossSection);

        public OutlineProjection* CreateOutlineProjection() => (OutlineProjection*)Add(ProjectionKind.Outline);

        /// <summary>Creates a projection on the XY plane through the origin; Created reaches the wrappers before this returns.</summary>
        private Projection* Add(ProjectionKind kind)
        {
            Projection* p = (Projection*)EngineHeap.New<OrthographicProjection>();
            p->kind = kind;
            p->m_id = ++Data.NextId;
            p->planeNormal = new Vector3 { Z = 1f };
            p->enabled = true;
            p->empty = true;
            p->planeEnabled = true;
            p->planeDepthTest = true;
            p->edgeStrokeThickness = 1f;
            p->edgeStrokeColor = new rc { R = 0f, G = 0f, B = 0f, A = 1f };
            Projection.Attach(p, Self);
            Data.Projections.Add((IntPtr)p);
            m_projectionCount = Data.Projections.Count;
            Raise(ProjectionEventType.Created, p);
            return p;
        }

        internal void DeleteProjection(Projection* p, bool notify)
        {
            if (!Data.Projections.Contains((IntPtr)p)) return;
            if (notify) Raise(ProjectionEventType.Deleted, p);
            Data.Projections.Remove((IntPtr)p);
            m_projectionCount = Data.Projections.Count;
            Projection.Free(p);
        }

        internal void Raise(ProjectionEventType type, Projection* p)
        {
            Projection** one = stackalloc Projection*[1];
            one[0] = p;
            ProjectionEventArgs args;
            args.eventType = type;
            args.projections.begin = one;
            args.projections.end = one + 1;
            Data.OnProjectionEvent?.Invoke(&args);
        }

        /// <summary>Forwards a file event of the document; when the document is cleared every projection goes.</summary>
        public void OnFileEvent(FileEventArgs* args)
        {
            Data.OnFileEvent?.Invoke(args);
            if (args->eventType == FileEventType.Cleared)
            {
                foreach (IntPtr p in Data.Projections.ToArray()) Projection.Free((Projection*)p);
                Data.Projections.Clear();
                m_projectionCount = 0;
            }
        }
    }
}
