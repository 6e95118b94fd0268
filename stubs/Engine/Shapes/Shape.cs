// Stand-in for the native 3D engine: the shapes layer (points, lines, polylines, triangles, rectangles,
// circles and meshes drawn over the scene), its shape manager and shape events.
// A shape is an unmanaged block read by GalviTec.Shape at raw offsets; the offsets below follow those reads.
// Nothing is drawn: the blocks only hold the shapes' state.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum ShapeType : int
    {
        Point = 0,
        LineSegment = 1,
        LineSegments = 2,
        Polyline = 3,
        Triangle = 4,
        Rectangle = 5,
        Circle = 6,
        Mesh = 7,
    }

    public enum ShapeEventType : int
    {
        Created = 0,
        Deleted = 1,
        Shown = 2,
        Hidden = 3,
        Selected = 4,
        Deselected = 5,
    }

    /// <summary>
    /// One shape. Offsets as GalviTec.Shape reads them: 4 type, 56 stroke thickness (point size),
    /// 60 stroke pattern, 64 stroke colour, 80 geometry (tag at 80 + 44), 140 mesh, 164..173 flags,
    /// 176 screen size, 180 position, 192 rotation.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 256)]
    public unsafe partial struct Shape
    {
        [FieldOffset(4)] public int type;
        /// <summary>The core the shape belongs to (what shape___mthGetScene answers).</summary>
        [FieldOffset(8)] public Core* m_core;
        [FieldOffset(16)] public ShapeManager* m_manager;
        [FieldOffset(24)] public uint m_id;
        [FieldOffset(56)] public float strokeThickness;
        [FieldOffset(60)] public int strokePattern;
        [FieldOffset(64)] public Color4 strokeColor;
        [FieldOffset(80)] public std.GeometryVariant geometry;
        /// <summary>Segments a circle is drawn with.</summary>
        [FieldOffset(128)] public int segmentCount;
        [FieldOffset(140)] public ColorTriangleMesh mesh;
        [FieldOffset(164)] public byte isVisible;
        [FieldOffset(165)] public byte isSelected;
        [FieldOffset(166)] public byte isHighlighted;
        [FieldOffset(167)] public byte isDeleted;
        [FieldOffset(168)] public byte isSelectable;
        [FieldOffset(169)] public byte isHighlightable;
        [FieldOffset(170)] public byte isDepthTestEnabled;
        [FieldOffset(171)] public byte isPickingDepthTestEnabled;
        [FieldOffset(172)] public byte isSectionClippingEnabled;
        [FieldOffset(173)] public byte isFixedScreenSize;
        [FieldOffset(176)] public float screenSize;
        [FieldOffset(180)] public Vector3 position;
        [FieldOffset(192)] public Quaternion rotation;
    }

    /// <summary>Arguments of a shape event: the type and a half-open range of shape pointers.</summary>
    public unsafe partial struct ShapeEventArgs
    {
        public int type;
        public Shape** shapes;
        public Shape** shapes_end;
    }

    /// <summary>Managed state behind a shape block: texts and per-vertex stroke colours.</summary>
    internal sealed class ShapeData
    {
        public string Category = string.Empty;
        public string Description = string.Empty;
        public Color4[] VertexColors = new Color4[0];
    }

    /// <summary>Managed state behind a shape manager block.</summary>
    internal sealed class ShapeManagerData
    {
        public readonly List<IntPtr> Shapes = new List<IntPtr>();
        public GalviTec.ShapeEventDelegate ShapeEventCallback;
        public GalviTec.FileEventDelegate FileEventCallback;
        public uint NextId;
    }

    /// <summary>The engine's shape manager: owns the shape blocks and reports shape events.</summary>
    public unsafe partial struct ShapeManager
    {
        public Core* m_core;

        private ShapeManager* Self
        {
            get { fixed (ShapeManager* p = &this) return p; }
        }

        internal ShapeManagerData Data => EngineState<ShapeManagerData>.Of(Self);

        /// <summary>Registers the one callback that receives shape events.</summary>
        internal void SetShapeEventCallback(GalviTec.ShapeEventDelegate callback) { Data.ShapeEventCallback = callback; }

        public int GetNumShapes() => Data.Shapes.Count;

        public Shape* GetShapeAt(int i) => (Shape*)Data.Shapes[i];

        /// <summary>Allocates a shape of the given type with the default state; it is not yet in the manager.</summary>
        public Shape* NewShape(ShapeType shapeType)
        {
            var s = EngineHeap.New<Shape>();
            s->type = (int)shapeType;
            s->m_core = m_core;
            s->m_manager = Self;
            s->m_id = ++Data.NextId;
            s->strokeThickness = 1f;
            s->strokeColor = new Color4 { R = 1f, G = 1f, B = 1f, A = 1f };
            s->geometry.index = (sbyte)shapeType;
            s->isVisible = 1;
            s->isSelectable = 1;
            s->isHighlightable = 1;
            s->isDepthTestEnabled = 1;
            s->isPickingDepthTestEnabled = 1;
            s->isSectionClippingEnabled = 1;
            s->screenSize = 1f;
            s->rotation.w = 1f;
            return s;
        }

        /// <summary>Adds the shapes to the manager and reports them as created.</summary>
        public void AddShapes(Shape** shapes, int count)
        {
            for (int i = 0; i < count; i++) Data.Shapes.Add((IntPtr)shapes[i]);
            Raise(ShapeEventType.Created, shapes, count);
        }

        /// <summary>Removes the shapes, reports them as deleted, then frees their blocks.</summary>
        public void DeleteShapes(Shape** shapes, int count)
        {
            var deleted = new List<IntPtr>();
            for (int i = 0; i < count; i++)
            {
                if (shapes[i] != null && Data.Shapes.Remove((IntPtr)shapes[i]) && !deleted.Contains((IntPtr)shapes[i]))
                    deleted.Add((IntPtr)shapes[i]);
            }
            if (deleted.Count == 0) return;
            RaiseList(ShapeEventType.Deleted, deleted);
            foreach (var p in deleted) Free((Shape*)p);
        }

        /// <summary>Deletes every shape (when the document is closed).</summary>
        public void Clear()
        {
            var all = new List<IntPtr>(Data.Shapes);
            Data.Shapes.Clear();
            foreach (var p in all) Free((Shape*)p);
        }

        internal void Raise(ShapeEventType eventType, Shape** shapes, int count)
        {
            var callback = Data.ShapeEventCallback;
            if (callback == null || count == 0) return;
            var args = new ShapeEventArgs { type = (int)eventType, shapes = shapes, shapes_end = shapes + count };
            callback(&args);
        }

        internal void RaiseList(ShapeEventType eventType, List<IntPtr> list)
        {
            var array = (Shape**)Marshal.AllocHGlobal(Math.Max(1, list.Count) * sizeof(Shape*));
            try
            {
                for (int i = 0; i < list.Count; i++) array[i] = (Shape*)list[i];
                Raise(eventType, array, list.Count);
            }
            finally
            {
                Marshal.FreeHGlobal((IntPtr)array);
            }
        }

        private static void Free(Shape* s)
        {
            s->isDeleted = 1;
            if (s->type == (int)ShapeType.LineSegments || s->type == (int)ShapeType.Polyline)
                s->geometry.FreePoints();
            if (s->type == (int)ShapeType.Mesh)
                s->mesh.Free();
            EngineState<ShapeData>.Remove(s);
            EngineHeap.Free(s);
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, ShapeManager* manager)
        {
            manager->m_core = core;
            var data = manager->Data;
            // The document's shapes go with it: on close every shape block is freed (the public
            // ShapeManager drops its wrappers on the same event).
            data.FileEventCallback = args =>
            {
                if (args->type == (int)FileEventType.Closed) manager->Clear();
            };
            core->AddFileEventCallback(data.FileEventCallback);
        }
    }

    /// <summary>Float 3-vector vertex with normal and colour, as mesh shapes and primitives store them.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct ColorMeshVertex
    {
        public qn position;
        public qn normal;
        public Color4 color;
    }

    /// <summary>Vertex with normal and texture coordinate.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct TextureMeshVertex
    {
        public qn position;
        public qn normal;
        public abe uv;
    }

    /// <summary>Half-open range of colour vertices.</summary>
    public unsafe partial struct ColorMeshVertexRange
    {
        public ColorMeshVertex* begin;
        public ColorMeshVertex* end;
    }

    /// <summary>Half-open range of texture vertices.</summary>
    public unsafe partial struct TextureMeshVertexRange
    {
        public TextureMeshVertex* begin;
        public TextureMeshVertex* end;
    }

    /// <summary>Half-open range of 16-bit indices.</summary>
    public unsafe partial struct IndexRange
    {
        public ushort* begin;
        public ushort* end;
    }

    /// <summary>Vertex and index arrays of a colour mesh, in unmanaged memory.</summary>
    public unsafe partial struct ColorMeshBuffer
    {
        public ColorMeshVertex* vertices;
        public int vertexCount;
        public ushort* indices;
        public int indexCount;

        public static ColorMeshBuffer* Create(int vertexCount, int indexCount)
        {
            var b = EngineHeap.New<ColorMeshBuffer>();
            b->vertexCount = vertexCount;
            b->indexCount = indexCount;
            b->vertices = (ColorMeshVertex*)Marshal.AllocHGlobal(Math.Max(1, vertexCount) * sizeof(ColorMeshVertex));
            b->indices = (ushort*)Marshal.AllocHGlobal(Math.Max(1, indexCount) * sizeof(ushort));
            return b;
        }

        public static void Destroy(ColorMeshBuffer* b)
        {
            if (b == null) return;
            Marshal.FreeHGlobal((IntPtr)b->vertices);
            Marshal.FreeHGlobal((IntPtr)b->indices);
            EngineHeap.Free(b);
        }
    }

    /// <summary>
    /// A colour triangle mesh as the shape block holds it at offset 140: a handle to its buffer, seen
    /// through <c>vertices</c> and <c>indices</c> ranges (8 bytes, so that it ends before the flags at 164).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct ColorTriangleMesh
    {
        [FieldOffset(0)] public ColorMeshBuffer* m_buffer;

        public ColorMeshVertexRange vertices
        {
            get
            {
                var r = new ColorMeshVertexRange();
                if (m_buffer != null) { r.begin = m_buffer->vertices; r.end = m_buffer->vertices + m_buffer->vertexCount; }
                return r;
            }
        }

        public IndexRange indices
        {
            get
            {
                var r = new IndexRange();
                if (m_buffer != null) { r.begin = m_buffer->indices; r.end = m_buffer->indices + m_buffer->indexCount; }
                return r;
            }
        }

        public void Free()
        {
            ColorMeshBuffer.Destroy(m_buffer);
            m_buffer = null;
        }
    }

    /// <summary>A texture triangle mesh: vertex and index ranges.</summary>
    public unsafe partial struct acj
    {
        public TextureMeshVertexRange vertices;
        public IndexRange indices;
    }
}

namespace std
{
    /// <summary>
    /// The geometry of a shape: a tagged union of 48 bytes whose tag (the shape type) is the byte at 44.
    /// Point: point at 0. Line segment: points at 0 and 12. Triangle: points at 0, 12, 24. Rectangle:
    /// centre 0, U axis 12, V axis 24, width 36, height 40. Circle: centre 0, normal 12, radius 24.
    /// Line segments and polyline: a point array, begin at 0 and end at 8.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe partial struct GeometryVariant
    {
        [FieldOffset(0)] public viz.Vector3 point0;
        [FieldOffset(12)] public viz.Vector3 point1;
        [FieldOffset(24)] public viz.Vector3 point2;
        [FieldOffset(36)] public float width;
        [FieldOffset(40)] public float height;
        [FieldOffset(24)] public float radius;
        [FieldOffset(0)] public viz.Vector3* pointsBegin;
        [FieldOffset(8)] public viz.Vector3* pointsEnd;
        [FieldOffset(44)] public sbyte index;

        /// <summary>Copies the points into a new unmanaged array held by this variant.</summary>
        public void SetPoints(viz.Vector3* points, int count)
        {
            FreePoints();
            var a = (viz.Vector3*)Marshal.AllocHGlobal(Math.Max(1, count) * sizeof(viz.Vector3));
            for (int i = 0; i < count; i++) a[i] = points[i];
            pointsBegin = a;
            pointsEnd = a + count;
        }

        public void FreePoints()
        {
            if (pointsBegin != null) Marshal.FreeHGlobal((IntPtr)pointsBegin);
            pointsBegin = null;
            pointsEnd = null;
        }
    }
}

namespace GalviTec
{
    public static unsafe partial class NativeMethods
    {
        /// <summary>The core that owns the shape (its scene pointer is at offset 260 of it).</summary>
        internal static viz.Core* shape___mthGetScene(viz.Shape* shape) => shape->m_core;

        /// <summary>Marks the views of a scene for redraw. The stand-in draws nothing, so there is nothing to queue.</summary>
        internal static void updPendingView(nint scene) { }

        /// <summary>Thrown by std::get on a variant that holds another alternative.</summary>
        internal static void ThrowBadVariantAccess() => throw new InvalidOperationException("bad variant access");

        internal static void shape___mthSetIsSelected(viz.Shape* shape, bool value)
        {
            if ((shape->isSelected != 0) == value) return;
            shape->isSelected = (byte)(value ? 1 : 0);
            if (shape->m_manager != null)
                shape->m_manager->Raise(value ? viz.ShapeEventType.Selected : viz.ShapeEventType.Deselected, &shape, 1);
        }

        internal static void shape___mthSetHighlighted(viz.Shape* shape, bool value) => shape->isHighlighted = (byte)(value ? 1 : 0);

        internal static void shape___mthSetIsSelectable(viz.Shape* shape, bool value)
        {
            shape->isSelectable = (byte)(value ? 1 : 0);
            // A shape that can no longer be selected drops its selection.
            if (!value && shape->isSelected != 0) shape___mthSetIsSelected(shape, false);
        }

        internal static void shape___mthSetIsHighlightable(viz.Shape* shape, bool value)
        {
            shape->isHighlightable = (byte)(value ? 1 : 0);
            if (!value) shape->isHighlighted = 0;
        }

        internal static void shape___mthSetDepthTestEnabled(viz.Shape* shape, bool value) => shape->isDepthTestEnabled = (byte)(value ? 1 : 0);

        internal static void shape___mthSetPickingDepthTestEnabled(viz.Shape* shape, bool value) => shape->isPickingDepthTestEnabled = (byte)(value ? 1 : 0);

        internal static void shape___mthSetSectionClippingEnabled(viz.Shape* shape, bool value) => shape->isSectionClippingEnabled = (byte)(value ? 1 : 0);
    }
}

namespace GalviTec
{
    public static unsafe partial class NativeMethods
    {
        internal static void shape___mthSetVisible(viz.Shape* shape, bool value)
        {
            if ((shape->isVisible != 0) == value) return;
            shape->isVisible = (byte)(value ? 1 : 0);
            if (shape->m_manager != null)
                shape->m_manager->Raise(value ? viz.ShapeEventType.Shown : viz.ShapeEventType.Hidden, &shape, 1);
        }

        internal static string shape___mthGetCategory(viz.Shape* shape) => viz.EngineState<viz.ShapeData>.Of(shape).Category;

        internal static void shape___mthSetCategory(viz.Shape* shape, string value) => viz.EngineState<viz.ShapeData>.Of(shape).Category = value;

        internal static string shape___mthGetDescription(viz.Shape* shape) => viz.EngineState<viz.ShapeData>.Of(shape).Description;

        internal static void shape___mthSetDescription(viz.Shape* shape, string value) => viz.EngineState<viz.ShapeData>.Of(shape).Description = value;

        internal static int shape___mthGetVertexColorCount(viz.Shape* shape) => viz.EngineState<viz.ShapeData>.Of(shape).VertexColors.Length;

        internal static viz.Color4 shape___mthGetVertexColor(viz.Shape* shape, int index) => viz.EngineState<viz.ShapeData>.Of(shape).VertexColors[index];

        internal static void shape___mthSetVertexColors(viz.Shape* shape, viz.Color4[] colors) => viz.EngineState<viz.ShapeData>.Of(shape).VertexColors = (viz.Color4[])colors.Clone();

        /// <summary>Replaces the point array of a line-segments or polyline shape.</summary>
        internal static void shape___mthSetPoints(viz.Shape* shape, viz.Vector3* points, int count)
        {
            shape->geometry.SetPoints(points, count);
        }
    }
}
