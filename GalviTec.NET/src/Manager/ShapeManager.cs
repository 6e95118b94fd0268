/*
 * Wraps the core engine's shape manager in a public API that creates 3D shapes, groups them by
 * category and switches their visibility, depth testing, selectability and highlighting. The
 * Create methods check that VIZCore and their arguments are present, convert the public data types
 * into core geometry, have VIZCore.ShapeManager build the shape, record the outcome in
 * LastOperationResult and return a ShapeItem wrapper, or null on failure. Solid shapes are first
 * built here as triangle meshes with 16-bit indices, so their vertex counts are capped to fit a
 * ushort. Operations on all shapes go through SHAPE_UserShapes, which leaves out shapes owned by
 * other managers, and bulk changes run between LockRender and UnlockRender inside try/finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    using AxisAnchor = GalviTec.AxisAnchor;
    using ShapeType = GalviTec.ShapeType;
    /// <summary>
    /// Shape(3D 도형) 관리자 Component
    /// 이 Class 스스로 인스턴스를 생성할 수 없으며 GalviTecControl가 객체화될때 같이 객체화됩니다
    /// GalviTecControl.ShapeManager 으로 사용해주시길 바랍니다
    /// </summary>
    /// <remarks>
    /// <para><b>좌표계</b>: 중심 좌표는 world 좌표, 방향 벡터는 direction. <c>ShapeItem.Position</c>은
    /// world 좌표, <c>ShapeItem.Rotation</c>은 로컬 Z 축 기준 쿼터니언.
    /// </para>
    /// <para><b>계열별 Create*</b>:
    /// 계열별(Cube/Cylinder/Sphere/Plane/Circle/Line/Polyline/Catenary 등)로 <c>Create*</c> 가 오버로드된다.
    /// position/rotation 등을 받는 오버로드는 기본 Create* 를 wrap 해서 호출한다.
    /// </para>
    /// </remarks>
    public class ShapeManager : ManagerBase
    {
        #region Event 등록
        /// <summary>
        /// Shape 객체가 사용자에 의해 선택됐을때 발생하는 event
        /// EventArgs로 ShapeSelectionEventArgs 를 받습니다
        /// </summary>
        public event GalviTec.NET.Event.EventManager.ShapeSelectedEventHandler OnShapeSelectedEvent;

        /// <summary>
        /// Internal hook that the selection side calls after the user picks shapes, so subscribers
        /// get the picked wrappers through this manager's public event.
        /// </summary>
        internal void FireOnShapeSelected(List<ShapeItem> shapes)
        {
            // The null-conditional invoke makes this a no-op when nothing is subscribed. The list
            // is passed into ShapeSelectionEventArgs as given.
            OnShapeSelectedEvent?.Invoke(this, new GalviTec.NET.Event.EventManager.ShapeSelectionEventArgs(shapes));
        }

        /// <summary>
        /// Shape 객체가 사용자에 의해 선택해제됐을때 발생하는 event
        /// EventArgs로 ShapeSelectionEventArgs 를 받습니다
        /// </summary>
        public event GalviTec.NET.Event.EventManager.ShapeDeselectedEventHandler OnShapeDeselectedEvent;

        /// <summary>
        /// Deselection counterpart of FireOnShapeSelected, using the same event-args type.
        /// </summary>
        internal void FireOnShapeDeselected(List<ShapeItem> shapes)
        {
            OnShapeDeselectedEvent?.Invoke(this, new GalviTec.NET.Event.EventManager.ShapeSelectionEventArgs(shapes));
        }
        #endregion

        /// <summary>Shape 목록을 ShapeItem 으로 변환합니다.</summary>
        internal List<ShapeItem> ToItems(IReadOnlyList<Shape> shapes)
        {
            // A fresh list is always returned, so callers get an empty list rather than null when
            // the input is null.
            var list = new List<ShapeItem>();
            // The null check sits in the loop condition, so a null input simply runs zero
            // iterations.
            for (var i = 0; (shapes != null) && (i < shapes.Count); i++)
            {
                // ToCore returns null only for a null entry, so null entries are dropped and the
                // result can be shorter than the input.
                var item = ToCore(shapes[i]);
                if (item != null) list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 사용자 Shape 만 (다른 매니저가 소유한 Shape 제외) 반환합니다.
        /// </summary>
        internal List<ShapeItem> UserItems(List<ShapeItem> items)
        {
            // When the input is null or empty it is returned as is, so a null argument comes back
            // as null, not as an empty list.
            if ((items == null) || (items.Count == 0)) return items;
            // Keeps only non-null items whose core shape is not claimed by another manager, so the
            // result has only the user's own shapes.
            return items.Where(item => (item != null) && !ManagerBase.SHAPE_IsOwnedByOtherManager(item.Shape)).ToList();
        }

        #region Properties
        /// <summary>진단용 — 가장 최근 호출의 결과 코드. 일반 사용자는 무시해도 됨.</summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>가장 최근 호출의 사용자 친화 결과 메시지(OperationStatus).</summary>
        public OperationStatus LastOperationStatus { get => OperationStatus.From("Shape", LastOperationResult); }

        /// <summary>Shape 전체 (다른 매니저가 소유한 Shape 는 제외). VIZCore 가 없거나 파일이 열려 있지 않으면 빈 리스트 반환.</summary>
        public List<Data.ShapeItem> Shapes
        {
            get
            {
                // Both a missing VIZCore and a closed file give an empty list, so callers can
                // enumerate without a null check.
                if ((VIZCore == null) || !this.IsFileOpenedSafe()) return new List<Data.ShapeItem>();
                // Each read builds new ShapeItem wrappers over the current user shapes, so two
                // reads return different wrapper objects for the same core shapes.
                return this.SHAPE_UserShapes().Select(shape => ToCore(shape)).ToList();
            }
        }

        /// <summary>Shape Highlight 외곽선 색상</summary>
        public System.Drawing.Color ShapeHighlightedStrokeColor
        {
            // Converts the engine's Color4 setting to System.Drawing.Color on every read.
            get { return VIZCore.SettingsManager.Shape.HighlightedStrokeColor.ToColor(); }
            set
            {
                // The engine stores colors as Color4, so the System.Drawing.Color is converted
                // before it is assigned.
                VIZCore.SettingsManager.Shape.HighlightedStrokeColor = new Color4(value);
                // Writing the setting alone is not enough; SettingsApplyScope.Apply pushes the
                // changed settings to VIZCore so they take effect.
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>Shape Selected 외곽선 색상</summary>
        public System.Drawing.Color ShapeSelectedStrokeColor
        {
            get { return VIZCore.SettingsManager.Shape.SelectedStrokeColor.ToColor(); }
            set
            {
                VIZCore.SettingsManager.Shape.SelectedStrokeColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>Shape Selection Size in Pixel</summary>
        public uint ShapeSelectionRadius
        {
            // The selection radius is a pixel distance, taken straight from the engine settings
            // with no conversion.
            get { return VIZCore.SettingsManager.Shape.SelectionRadius; }
            set
            {
                // As with the stroke colors, the assignment is followed by
                // SettingsApplyScope.Apply so the new radius is used.
                VIZCore.SettingsManager.Shape.SelectionRadius = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// The base class gets the core engine from the control's CoreCtrl, and that engine is what
        /// the VIZCore member refers to in this class.
        /// </summary>
        internal ShapeManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            // The control is kept so the node-based creators can reach Object3D.GetBoundBox.
            VIZCtrl = ctrl;
        }
        #endregion

        /// <summary>
        /// Set only by the constructor; used to compute node bounding boxes.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        #region Shape 객체화 과정
        /// <summary>
        /// Maps a core Shape to the wrapper subclass that matches its ShapeType, so callers can
        /// cast the result to the specific shape kind.
        /// </summary>
        private ShapeItem ToCore(Shape shape)
        {
            if (shape == null) return null;
            // Each case casts the core shape to the concrete core type for its ShapeType, so a
            // shape must be an instance of the class its Type reports.
            switch (shape.Type)
            {
                case ShapeType.Point: return new ShapeItem.PointShape(VIZCore, (PointShape)shape);
                case ShapeType.Circle: return new ShapeItem.StrokedShape.CircleShape(VIZCore, (CircleShape)shape);
                case ShapeType.LineSegment: return new ShapeItem.StrokedShape.LineSegmentShape(VIZCore, (LineSegmentShape)shape);
                case ShapeType.LineSegments: return new ShapeItem.StrokedShape.LineSegmentsShape(VIZCore, (LineSegmentsShape)shape);
                case ShapeType.Polyline: return new ShapeItem.StrokedShape.PolylineShape(VIZCore, (PolylineShape)shape);
                case ShapeType.Rectangle: return new ShapeItem.StrokedShape.RectangleShape(VIZCore, (RectangleShape)shape);
                case ShapeType.Triangle: return new ShapeItem.StrokedShape.TriangleShape(VIZCore, (TriangleShape)shape);
                case ShapeType.Mesh: return new ShapeItem.MeshShape(VIZCore, (MeshShape)shape);
                // Types without a specific case get the base ShapeItem wrapper, which still
                // exposes the common properties.
                default: return new ShapeItem(VIZCore, shape);
            }
        }

        /// <summary>생성된 Shape 에 선택적으로 Position/Rotation 을 적용합니다.</summary>
        private T Place<T>(T shape, Data.Vector3D position, Data.Quaternion rotation) where T : ShapeItem
        {
            // A null shape passes straight through, so a failed Create stays null and keeps the
            // LastOperationResult it set.
            if (shape == null) return null;
            // Null position or rotation leaves that property untouched, so a caller can set only
            // one of them.
            if (position != null) shape.Position = position;
            if (rotation != null) shape.Rotation = rotation;
            return shape;
        }
        #endregion

        #region 계열별 Create*

        #region Stroked Shape (Circle / LineSegment / LineSegments / Polyline / Rectangle / Triangle)
        /// <summary>
        /// Circle Shape을 생성합니다
        /// </summary>        
        public ShapeItem.StrokedShape.CircleShape CreateCircleShape(Data.CircleData circle, int segmentCount, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            // When VIZCore is missing the result is NotInitialized even if the circle is also
            // null; only with VIZCore present does a null argument give InvalidArgument. The other
            // Create methods use the same order.
            if ((VIZCore == null) || (circle == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // The enum is converted by its numeric value, so GalviTec.StrokePattern and the core
            // StrokePattern must keep the same numbers. Values above 255 are truncated by the byte
            // cast. The same cast is used in every stroked Create.
            var coreCircle = VIZCore.ShapeManager.CreateCircleShape(circle.ToCircle3(), segmentCount, strokeThickness, (StrokePattern)(byte)(int)strokePattern, new Color4(strokeColor));
            // Success is recorded only after the core call returns, and the wrapper keeps VIZCore
            // with the core circle.
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.StrokedShape.CircleShape(VIZCore, coreCircle);
        }

        /// <summary>
        /// LineSegment Shape을 생성합니다
        /// </summary>        
        public ShapeItem.StrokedShape.LineSegmentShape CreateLineSegmentShape(Data.Line3D line, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            // Same guard pattern: a null line is the only argument check; thickness and color go
            // to the core unchecked.
            if ((VIZCore == null) || (line == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            var coreLineSegment = VIZCore.ShapeManager.CreateLineSegmentShape(line.ToLineSegment3(), strokeThickness, (StrokePattern)(byte)(int)strokePattern, new Color4(strokeColor));
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.StrokedShape.LineSegmentShape(VIZCore, coreLineSegment);
        }
        /// <summary>
        /// LineSegments Shape을 생성합니다
        /// 여러 개의 Line3D 로 구성되며 World 좌표계를 사용합니다
        /// </summary>        
        public ShapeItem.StrokedShape.LineSegmentsShape CreateLineSegmentsShape(List<Data.Line3D> segments, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            // An empty segment list is rejected up front as InvalidArgument, unlike a null
            // VIZCore, which takes priority.
            if ((VIZCore == null) || (segments == null) || (segments.Count == 0)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Null entries are dropped rather than rejected, so a list with some nulls still
            // builds a shape from the rest.
            var coreSegments = segments.Where(s => s != null).Select(s => s.ToLineSegment3()).ToList();
            // A non-empty list of nothing but nulls reaches here with zero segments and is
            // rejected after filtering.
            if (coreSegments.Count == 0) { LastOperationResult = OperationResult.InvalidArgument; return null; }
            // All segments go into one core shape, so the whole set is selected, hidden or deleted
            // as a single item.
            var coreLineSegment = VIZCore.ShapeManager.CreateLineSegmentsShape(coreSegments, strokeThickness, (StrokePattern)(byte)(int)strokePattern, new Color4(strokeColor));
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.StrokedShape.LineSegmentsShape(VIZCore, coreLineSegment);
        }
        #endregion Stroked Shape

        #region Point Shape
        /// <summary>
        /// Point Shape을 생성합니다
        /// </summary>        
        public ShapeItem.PointShape CreatePointShape(Data.Vector3D position, float size, Color fillColor)
        {
            // The position is the only checked argument; size and fill color are passed through.
            if ((VIZCore == null) || (position == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // The point is placed by its world position at creation time, so the wrapper needs no
            // extra placement.
            var corePoint = VIZCore.ShapeManager.CreatePointShape(position.ToVector3(), size, new Color4(fillColor));
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.PointShape(VIZCore, corePoint);
        }
        #endregion Point Shape

        #region Polyline Shape
        /// <summary>
        /// Polyline Shape을 생성합니다
        /// 1개의 Polyline 으로 구성되며 World 좌표계를 사용합니다
        /// </summary>        
        public ShapeItem.StrokedShape.PolylineShape CreatePolylineShape(List<Data.Vector3D> positions, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            // At least two points are needed for a line; this first check counts entries including
            // nulls.
            if ((VIZCore == null) || (positions == null) || (positions.Count < 2)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Nulls are filtered out before conversion, so the count can drop below the one
            // checked above.
            var corePositions = positions.Where(p => p != null).Select(p => p.ToVector3()).ToList();
            // Second check after filtering: for example [p, null, q] keeps 2 points and passes,
            // but [p, null] leaves 1 and fails.
            if (corePositions.Count < 2) { LastOperationResult = OperationResult.InvalidArgument; return null; }
            var corePolyline = VIZCore.ShapeManager.CreatePolylineShape(corePositions, strokeThickness, (StrokePattern)(byte)(int)strokePattern, new Color4(strokeColor));
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.StrokedShape.PolylineShape(VIZCore, corePolyline);
        }
        #endregion Polyline Shape

        #region Rectangle/Triangle Shape

        /// <summary>
        /// Rectangle Shape을 생성합니다
        /// </summary>        
        public ShapeItem.StrokedShape.RectangleShape CreateRectangleShape(Data.Rectangle3D rectangle, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            // Same guard order as the other stroked creators; only the rectangle object is
            // null-checked.
            if ((VIZCore == null) || (rectangle == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            var coreRectangle = VIZCore.ShapeManager.CreateRectangleShape(rectangle.ToRectangle3(), strokeThickness, (StrokePattern)(byte)(int)strokePattern, new Color4(strokeColor));
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.StrokedShape.RectangleShape(VIZCore, coreRectangle);
        }
        /// <summary>
        /// Triangle Shape을 생성합니다
        /// </summary>        
        public ShapeItem.StrokedShape.TriangleShape CreateTriangleShape(Data.Triangle3D triangle, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            // The triangle overload follows the rectangle one exactly, only with a different core
            // conversion.
            if ((VIZCore == null) || (triangle == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            var coreTriangle = VIZCore.ShapeManager.CreateTriangleShape(triangle.ToTriangle3(), strokeThickness, (StrokePattern)(byte)(int)strokePattern, new Color4(strokeColor));
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.StrokedShape.TriangleShape(VIZCore, coreTriangle);
        }
        #endregion Rectangle/Triangle Shape

        #region Mesh Shape
        /// <summary>
        /// TriangleMesh 를 바탕으로 Mesh Shape을 생성합니다
        /// 사용 예시) 3D 모델의 일부 영역을 Shape 으로 생성하여 Highlight할 때 유용하게 활용 가능합니다
        /// </summary>        
        public ShapeItem.MeshShape CreateMeshShape(Data.TriangleMesh mesh)
        {
            // This overload needs an already built TriangleMesh and does no check on its contents.
            if ((VIZCore == null) || (mesh == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // The internal _mesh field hands the wrapped core mesh straight to the engine.
            var meshShape = VIZCore.ShapeManager.CreateMeshShape(mesh._mesh);
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }

        /// <summary>
        /// Vertex/Index 배열과 단일 색상으로 Mesh Shape 생성. 법선은 삼각형별 면 법선으로 계산합니다.
        /// </summary>
        public ShapeItem.MeshShape CreateMeshShape(List<Data.Vertex3D> vertices, List<int> indices, Color color)
        {
            // Null lists are rejected before any count checks are made.
            if ((VIZCore == null) || (vertices == null) || (indices == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // At least one triangle is needed and the index list must divide into whole triangles;
            // for example 7 indices fail with InvalidArgument.
            if ((vertices.Count < 3) || (indices.Count < 3) || ((indices.Count % 3) != 0)) { LastOperationResult = OperationResult.InvalidArgument; return null; }
            // Each index becomes its own output vertex, so output indices run from 0 to
            // indices.Count - 1; capping the count at 65535 keeps the largest index at 65534,
            // within ushort.
            if (indices.Count > 65535) { LastOperationResult = OperationResult.LimitExceeded; return null; }
            // Every index is range-checked before any vertex is built, so a bad index leaves
            // nothing half-built.
            foreach (var index in indices)
            {
                // Negative indices and indices at or past vertices.Count fail the whole call with
                // InvalidArgument.
                if ((index < 0) || (index >= vertices.Count)) { LastOperationResult = OperationResult.InvalidArgument; return null; }
            }
            // 삼각형별 면(flat) 법선 — 버텍스를 삼각형마다 분리해 사용.
            var coreVertices = new System.Collections.Generic.List<ColorMeshVertex>(indices.Count);
            // Capacity matches the index count because every triangle adds exactly three indices.
            var coreIndices = new System.Collections.Generic.List<ushort>(indices.Count);
            // The single color is converted once and shared by every output vertex.
            var solidColor = Color4.FromColor(color);
            // Steps one triangle at a time; the modulo check above means the loop covers every
            // index.
            for (int t = 0; (t + 2) < indices.Count; t += 3)
            {
                // Three Data.Vertex3D corners are looked up through the validated indices; a
                // vertex used by several triangles is read again each time.
                var a = vertices[indices[t]];
                var b = vertices[indices[t + 1]];
                var c = vertices[indices[t + 2]];
                // per-triangle face normal (flat)
                float ex = b.X - a.X, ey = b.Y - a.Y, ez = b.Z - a.Z;
                // e and f are the triangle edges from a to b and from a to c.
                float fx = c.X - a.X, fy = c.Y - a.Y, fz = c.Z - a.Z;
                // The cross product e × f gives the face normal. For a=(0,0,0), b=(1,0,0),
                // c=(0,1,0): e=(1,0,0), f=(0,1,0), giving (0,0,1), so counterclockwise corners
                // seen from +Z face +Z.
                float nx = ey * fz - ez * fy, ny = ez * fx - ex * fz, nz = ex * fy - ey * fx;
                // The length is used to scale the normal to unit length.
                float nlen = (float)System.Math.Sqrt(nx * nx + ny * ny + nz * nz);
                // A near-zero length means the corners are collinear or equal; the normal then
                // falls back to +Z to avoid dividing by zero.
                if (nlen < 1e-12f) { nx = 0f; ny = 0f; nz = 1f; nlen = 1f; }
                // The same unit normal goes to all three corners, which gives flat shading per
                // face.
                var fn = new Vector3(nx / nlen, ny / nlen, nz / nlen);
                // Corners are copied into new vertices for each triangle instead of shared, so
                // each can carry its own face normal.
                coreVertices.Add(new ColorMeshVertex { Position = new Vector3(a.X, a.Y, a.Z), Normal = fn, Color = solidColor });
                coreVertices.Add(new ColorMeshVertex { Position = new Vector3(b.X, b.Y, b.Z), Normal = fn, Color = solidColor });
                coreVertices.Add(new ColorMeshVertex { Position = new Vector3(c.X, c.Y, c.Z), Normal = fn, Color = solidColor });
                // After three appends the new vertices sit at Count-3, Count-2 and Count-1; for
                // the second triangle Count is 6, giving 3, 4, 5.
                coreIndices.Add((ushort)(coreVertices.Count - 3));
                coreIndices.Add((ushort)(coreVertices.Count - 2));
                coreIndices.Add((ushort)(coreVertices.Count - 1));
            }
            // The vertex and index lists go into a mesh primitive that turns them into a core
            // triangle mesh.
            var prim = new MeshPrimitiveShape(coreVertices, coreIndices);
            // GenerateTriangleMesh runs before the core call so the engine gets a finished mesh.
            var meshShape = VIZCore.ShapeManager.CreateMeshShape(prim.GenerateTriangleMesh());
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }

        #endregion Mesh Shape

        #region Heatmap

        // 청크당 Vertex 상한 (ushort 인덱스 범위 내)
        private const int HEATMAP_CHUNK_VERTEX_LIMIT = 65000;

        /// <summary>
        /// 노드 집합의 삼각형 메시를 정점별 스칼라 값에 따라 색칠해 히트맵 Shape 들로 생성합니다.
        /// 스칼라를 먼저 모두 계산해 min/max 를 확정한 뒤, 청크 단위 Shape 로 구성합니다.
        /// </summary>
        /// <param name="nodes">대상 노드 집합</param>
        /// <param name="scalar">vertex → 스칼라 값. NaN/Inf 는 0 처리.</param>
        /// <param name="category">생성 Shape 들의 Category(예: "HEATMAP")</param>
        /// <returns>Shape 들 + min/max + 정점 수 (실패 시 Shapes 비어 있음)</returns>
        public HeatmapResult CreateHeatmap(List<Data.Node> nodes, Func<Data.Vertex3D, double> scalar, string category)
        {
            // A missing VIZCore gives an empty HeatmapResult instead of null, so callers can
            // always read its Shapes.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return new HeatmapResult(); }
            // The category is required because it is how the chunks are found, hidden or deleted
            // later as one group.
            if ((nodes == null) || (scalar == null) || string.IsNullOrEmpty(category)) { LastOperationResult = OperationResult.InvalidArgument; return new HeatmapResult(); }
            // Collection goes through a shared helper with a node cap and a caller label;
            // fromRibbon is passed through into the result.
            var meshNodes = this.OBJECT3D_GEOMETRY_PROPERTY_CollectMeshNodes(nodes, OBJECT3D_GEOMETRY_PROPERTY_FEATURE_EDGE_NODE_LIMIT, "CreateHeatmap", out var fromRibbon);
            // No mesh-bearing nodes gives ItemNotFound rather than InvalidArgument.
            if (meshNodes.Count == 0) { LastOperationResult = OperationResult.ItemNotFound; return new HeatmapResult(); }

            // 1) 변환된 메시 + 정점별 스칼라 선계산 (색칠은 min/max 확정 후 — 2-pass)
            var meshes = new List<TriangleMesh<ColorMeshVertex>>();
            // Parallel to meshes: scalars[i] holds one value for each vertex of meshes[i].
            var scalars = new List<double[]>();
            // min starts at the largest double and max at the smallest, so the first sample
            // replaces both.
            double min = double.MaxValue;
            double max = double.MinValue;
            int pointCount = 0;
            // Scalars are gathered for every mesh first, because colors are normalized against the
            // global min and max across all nodes.
            foreach (var node in meshNodes)
            {
                // Each node has its own try, so one node that fails to convert or whose scalar
                // callback throws does not stop the others.
                try
                {
                    // The mesh is taken in world space, so the scalar callback sees transformed
                    // positions.
                    var mesh = node.GetTransformedColorTriangleMesh();
                    // Empty or missing meshes are skipped without an entry, which keeps meshes and
                    // scalars aligned.
                    if ((mesh == null) || mesh.IsEmpty) continue;
                    // Vertices are read through the internal _mesh so indices into arr line up
                    // with mesh vertex indices.
                    var verts = mesh._mesh.Vertices;
                    var arr = new double[verts.Count];
                    for (int vi = 0; vi < verts.Count; vi++)
                    {
                        var p = verts[vi].Position;
                        // The callback is called exactly once per vertex; each value is cached in
                        // arr and reused in the coloring pass.
                        var s = scalar(new Data.Vertex3D(p.X, p.Y, p.Z));
                        // Non-finite values become 0.0, so they both join the min/max range and
                        // get colored as 0.
                        if (double.IsNaN(s) || double.IsInfinity(s)) s = 0.0;
                        arr[vi] = s;
                        if (s < min) min = s;
                        if (s > max) max = s;
                    }
                    // Mesh and scalar array are added together at the end of a successful node so
                    // their indices match.
                    meshes.Add(mesh._mesh);
                    scalars.Add(arr);
                    pointCount += verts.Count;
                }
                catch (Exception) { /* 노드 단위 변환 실패는 건너뜀 */ }
            }
            // All nodes failed or were empty, so there is nothing to color.
            if (meshes.Count == 0) { LastOperationResult = OperationResult.ItemNotFound; return new HeatmapResult(); }
            // range is 0 when every scalar is equal; the coloring pass then uses the midpoint.
            var range = max - min;

            // 2) 청크 Shape 생성 — 메시별, 버텍스 상한마다 개별 Shape
            var shapes = new List<ShapeItem.MeshShape>();
            // Rendering stays locked while all chunks are created; the finally below always
            // releases it, even if creation throws.
            VIZCore.LockRender();
            try
            {
                // Each mesh is chunked on its own, so a chunk never mixes vertices from two nodes.
                for (int mi = 0; mi < meshes.Count; mi++)
                {
                    var verts = meshes[mi].Vertices;
                    var indices = meshes[mi].Indices;
                    var s = scalars[mi];
                    // mesh 단위 색칠된 버텍스 캐시 — 공유 버텍스 재계산 방지
                    var colored = new List<ColorMeshVertex>();
                    // Chunk-local ushort indices into the colored list.
                    var chunkIndices = new List<ushort>();
                    // remap maps a source vertex index to its chunk-local index, so shared
                    // vertices are colored and stored once per chunk.
                    var remap = new Dictionary<int, ushort>();
                    // Walks whole triangles; leftover indices beyond a multiple of three are
                    // ignored by the loop test.
                    for (int t = 0; (t + 2) < indices.Count; t += 3)
                    {
                        int i0 = indices[t], i1 = indices[t + 1], i2 = indices[t + 2];
                        // A triangle with an index at or past the vertex count is skipped instead
                        // of failing the whole heatmap.
                        if ((i0 >= verts.Count) || (i1 >= verts.Count) || (i2 >= verts.Count)) continue;
                        // The check assumes all three corners are new to the chunk, so a chunk
                        // never passes 65000 vertices and every local index fits a ushort. For
                        // example, at 64998 colored vertices, 64998 + 3 = 65001 is over the limit
                        // and the chunk is flushed even if the corners were already mapped.
                        if (colored.Count + 3 > HEATMAP_CHUNK_VERTEX_LIMIT)
                        {
                            // 현재 청크 flush 후 새 청크 시작 (청크 간 버텍스 미공유)
                            HeatmapFlushChunk(colored, chunkIndices, category, shapes);
                            // The lists and the remap table are reset together because remap
                            // values are indices into the old chunk; corners reused after a flush
                            // are colored and added again.
                            colored = new List<ColorMeshVertex>();
                            chunkIndices = new List<ushort>();
                            remap = new Dictionary<int, ushort>();
                        }
                        // The three corners are handled in triangle order so the appended indices
                        // keep the source winding.
                        foreach (var idx in new[] { i0, i1, i2 })
                        {
                            // Only the first time a source vertex appears in this chunk is it
                            // colored and appended.
                            if (!remap.TryGetValue(idx, out var nv))
                            {
                                var v = verts[idx];
                                // Normalizes against the global range: with min 10, max 30 and a
                                // scalar of 20, t = (20 - 10) / 20 = 0.5, which is green; with
                                // range 0 every vertex gets 0.5.
                                var tval = range > 0.0 ? (s[idx] - min) / range : 0.5;
                                v.Color = HeatmapColor(tval);
                                // The new local index is the list length before the append, so
                                // indices run 0, 1, 2, … per chunk.
                                nv = (ushort)colored.Count;
                                colored.Add(v);
                                remap.Add(idx, nv);
                            }
                            // Every corner adds an index, new or reused, so chunkIndices always
                            // holds whole triangles.
                            chunkIndices.Add(nv);
                        }
                    }
                    // Flushes the final partial chunk of this mesh; a chunk left with fewer than
                    // three indices makes no shape.
                    HeatmapFlushChunk(colored, chunkIndices, category, shapes);
                }
            }
            finally
            {
                // Unlock runs on both normal and exceptional exit so the view is never left
                // locked.
                VIZCore.UnlockRender();
            }
            // Success is set once a non-empty mesh was gathered, even if every triangle was
            // skipped and Shapes is empty.
            LastOperationResult = OperationResult.Success;
            // min, max and pointCount cover every gathered vertex, including vertices no kept
            // triangle uses.
            return new HeatmapResult(shapes, min, max, pointCount, fromRibbon);
        }

        /// <summary>색칠된 버텍스로 청크 Shape 1개 생성 — Category 를 지정해 목록에 추가한다.</summary>
        private void HeatmapFlushChunk(List<ColorMeshVertex> vertices, List<ushort> indices, string category, List<ShapeItem.MeshShape> shapes)
        {
            // Fewer than three indices means no complete triangle, so no shape is created.
            if (indices.Count < 3) return;
            // The caller's lists are handed over; the caller starts new lists after flushing.
            var prim = new MeshPrimitiveShape(vertices, indices);
            var meshShape = VIZCore.ShapeManager.CreateMeshShape(prim.GenerateTriangleMesh());
            var item = new ShapeItem.MeshShape(VIZCore, meshShape);
            // Category is set on each chunk so FromCategory, Show and Delete can treat the whole
            // heatmap as one group.
            item.Category = category;
            shapes.Add(item);
        }

        /// <summary>정규화 값(0=Blue ~ 1=Red). Jet 유사 — Blue → Cyan → Green → Yellow → Red</summary>
        private static Color4 HeatmapColor(double t)
        {
            // Clamps t to 0..1 so out-of-range input gives the end colors instead of channel
            // values outside 0..1.
            if (t < 0.0) t = 0.0;
            if (t > 1.0) t = 1.0;
            float r, g, b;
            // Four linear bands of width 0.25: green rises over blue, blue falls, red rises, then
            // green falls. For example t = 0.125 gives (0, 0.5, 1) and t = 0.9 gives (1, 0.4, 0).
            if (t < 0.25) { r = 0f; g = (float)(t / 0.25); b = 1f; }
            else if (t < 0.5) { r = 0f; g = 1f; b = (float)(1.0 - (t - 0.25) / 0.25); }
            else if (t < 0.75) { r = (float)((t - 0.5) / 0.25); g = 1f; b = 0f; }
            else { r = 1f; g = (float)(1.0 - (t - 0.75) / 0.25); b = 0f; }
            // Alpha is always 1, so heatmap shapes are opaque.
            return new Color4(r, g, b, 1f);
        }
        #endregion Heatmap

        #region Cube
        /// <summary>
        /// Cube Shape을 생성합니다
        /// </summary>        
        public ShapeItem.MeshShape CreateCubeShape(Data.Vector3D size, Color color, Data.AxisAnchor axisAnchor, Data.Vector3D move)
        {
            // Only the vector arguments are null-checked; size components are not checked for sign
            // or zero.
            if ((VIZCore == null) || (size == null) || (move == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // One anchor value is used on all three axes, so the box sits the same way along X, Y
            // and Z around its local origin.
            var prim = new BoxPrimitiveShape(new Vector3(size.X, size.Y, size.Z))
            {
                Color = Color4.FromColor(color),
                XAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                YAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                ZAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z))
            };
            // The primitive builds its triangle mesh with the translation applied before the
            // engine receives it.
            var meshShape = VIZCore.ShapeManager.CreateMeshShape((prim).GenerateTriangleMesh());
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }
        #endregion

        #region Cylinder
        /// <summary>
        /// Cylinder Shape을 생성합니다
        /// </summary>        
        public ShapeItem.MeshShape CreateCylinderShape(float radius, float height, Color color, Data.AxisAnchor axisAnchor, Data.Vector3D move, ushort segmentCount = 32)
        {
            // radius and height are passed to the primitive unchecked; only move is required.
            if ((VIZCore == null) || (move == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Anchor and translation are set like the cube's; SegmentCount sets how many sides
            // approximate the round surface.
            var prim = new CylinderPrimitiveShape(radius, height)
            {
                Color = Color4.FromColor(color),
                XAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                YAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                ZAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z)),
                SegmentCount = segmentCount
            };
            var meshShape = VIZCore.ShapeManager.CreateMeshShape((prim).GenerateTriangleMesh());
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }
        #endregion

        #region Sphere
        /// <summary>
        /// Sphere Shape을 생성합니다
        /// </summary>        
        public ShapeItem.MeshShape CreateSphereShape(float radius, Color color, Data.AxisAnchor axisAnchor, Data.Vector3D move, ushort segmentCount = 32)
        {
            // The sphere takes the same guard as the cylinder: VIZCore and move only.
            if ((VIZCore == null) || (move == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // One segment count drives both latitude and longitude, so the default 32 gives a 32
            // by 32 grid.
            var prim = new SpherePrimitiveShape(radius)
            {
                Color = Color4.FromColor(color),
                XAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                YAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                ZAxisAnchor = (AxisAnchor)(byte)(int)axisAnchor,
                LatitudeSegmentCount = segmentCount,
                LongitudeSegmentCount = segmentCount,
                TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z))
            };
            var meshShape = VIZCore.ShapeManager.CreateMeshShape((prim).GenerateTriangleMesh());
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }
        #endregion

        #region Plane
        /// <summary>
        /// Plane Shape을 생성합니다
        /// </summary>        
        public ShapeItem.MeshShape CreatePlaneShape(float width, float height, Color color, Data.Vector3D move)
        {
            // Width and height are not checked; a zero value gives a degenerate quad.
            if ((VIZCore == null) || (move == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            //Create the vertices of type ColorMeshVertex
            //Assign vertex positions and color in counterclockwise order (XY-plane, seen from +Z)
            var halfWidth = width / 2; var halfHeight = height / 2;
            // The converted color is shared by the four corners.
            var colorValue = Color4.FromColor(color);
            // Four corners centered on the local origin; width 10 and height 4 give corners at
            // (±5, ±2, 0).
            var vertices = new List<ColorMeshVertex>();
            // Each corner has normal +Z, matching the counterclockwise order seen from +Z.
            vertices.Add(new ColorMeshVertex { Position = new Vector3(-halfWidth, -halfHeight, 0), Color = colorValue, Normal = new Vector3(0, 0, 1) });
            vertices.Add(new ColorMeshVertex { Position = new Vector3(halfWidth, -halfHeight, 0), Color = colorValue, Normal = new Vector3(0, 0, 1) });
            vertices.Add(new ColorMeshVertex { Position = new Vector3(halfWidth, halfHeight, 0), Color = colorValue, Normal = new Vector3(0, 0, 1) });
            vertices.Add(new ColorMeshVertex { Position = new Vector3(-halfWidth, halfHeight, 0), Color = colorValue, Normal = new Vector3(0, 0, 1) });
            //Create mesh triangle order
            //The two triangles (0, 1, 2) and (0, 2, 3) form the rectangle
            var indices = new List<ushort> { 0, 1, 2, 0, 2, 3 };
            // The plane is built directly from vertex and index lists rather than a dedicated
            // primitive.
            var primitiveShape = new MeshPrimitiveShape(vertices, indices);
            //Adjust the Position of the shape
            primitiveShape.TransformMatrix = Matrix4.CreateTranslation(new Vector3(move.X, move.Y, move.Z));

            // The translation set on the primitive is applied while generating the mesh.
            var meshShape = VIZCore.ShapeManager.CreateMeshShape((primitiveShape).GenerateTriangleMesh());
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }
        #endregion
        #region Arrow
        /// <summary>
        /// Create an arrow shape from one point to another.
        /// from → to direction, cylinder (shaft) + cone (tip) shape generation.
        /// </summary>
        /// <param name="from">Start position</param>
        /// <param name="to">End position (tip)</param>
        /// <param name="radius">Shaft radius</param>
        /// <param name="color">Shape color</param>
        public ShapeItem.MeshShape CreateArrowShape(Data.Vector3D from, Data.Vector3D to, float radius, Color color)
        {
            // Same guard order as the other creators; both endpoints are required.
            if ((VIZCore == null) || (from == null) || (to == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Endpoints are converted to core Vector3 for the vector math below.
            var start = new Vector3(from.X, from.Y, from.Z);
            // dir spans from start to tip; its length is the full arrow length.
            var dir = new Vector3(to.X, to.Y, to.Z) - start;
            // The length is used both for the degenerate check and for splitting shaft and tip.
            float length = dir.Length;
            // Endpoints closer than 1e-6 give no usable direction, so the call fails with
            // InvalidArgument.
            if (length < 1e-6f) { LastOperationResult = OperationResult.InvalidArgument; return null; }
            // The unit direction orients both parts and places the tip.
            var normalized = dir.Normalized();
            // The shaft takes 80% and the tip 20%: from (0,0,0) to (0,0,100) gives an 80-long
            // shaft and a tip starting at (0,0,80) that is 20 long.
            float shaftLength = length * 0.8f;
            float tipLength = length * 0.2f;
            var colorValue = Color4.FromColor(color);
            // One rotation taking +Z to the arrow direction is shared by shaft and tip, so both
            // parts are built along local Z.
            Matrix4 rot = Matrix4.CreateRotation(Vector3.UnitZ, normalized);
            // Shaft
            var shaft = new CylinderPrimitiveShape(radius, shaftLength)
            {
                Color = colorValue,
                ZAxisAnchor = default(AxisAnchor),
                TransformMatrix = Matrix4.CreateTranslation(start) * rot,
                SegmentCount = 32,
            };
            // Tip
            var tipStart = start + normalized * shaftLength;
            // The cone is given twice the shaft radius, so the head is wider than the shaft.
            var tip = new ConePrimitiveShape(radius * 2, tipLength)
            {
                Color = colorValue,
                ZAxisAnchor = default(AxisAnchor),
                TransformMatrix = Matrix4.CreateTranslation(tipStart) * rot,
                SegmentCount = 32,
            };
            // Merge shaft + tip into a single mesh
            var meshShaft = shaft.GenerateTriangleMesh();
            // Each part is turned into a mesh with its own transform before merging.
            var meshTip = tip.GenerateTriangleMesh();
            // The tip is merged into the shaft mesh so the arrow becomes one core shape.
            meshShaft.Merge(meshTip);
            // One engine shape is made from the merged mesh, so the arrow is selected and deleted
            // as a single item.
            var meshShape = VIZCore.ShapeManager.CreateMeshShape(meshShaft);
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }
        #endregion

        #region BoundingBox
        /// <summary>
        /// 2개의 점으로부터 Box를 생성합니다
        /// </summary>        
        public ShapeItem.StrokedShape.LineSegmentsShape CreateBoundingBoxShape(Data.Vertex3D min, Data.Vertex3D max, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            //Corner coordinates
            if ((VIZCore == null) || (min == null) || (max == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Corner coordinates are read once and used as given; the box spans whatever min and
            // max are passed.
            var minX = min.X; var minY = min.Y; var minZ = min.Z;
            // These six values form all eight corners; the list below has four bottom edges, four
            // top edges and four vertical edges.
            var maxX = max.X; var maxY = max.Y; var maxZ = max.Z;
            //Make 12 border lines
            var lines = new List<Data.Line3D>
        {
            //Lower surface(Z=minZ)
            new Data.Line3D { Start3D = new Data.Vertex3D(minX, minY, minZ), End3D = new Data.Vertex3D(maxX, minY, minZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(maxX, minY, minZ), End3D = new Data.Vertex3D(maxX, maxY, minZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(maxX, maxY, minZ), End3D = new Data.Vertex3D(minX, maxY, minZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(minX, maxY, minZ), End3D = new Data.Vertex3D(minX, minY, minZ) },
            //Upper surface(Z=maxZ)
            new Data.Line3D { Start3D = new Data.Vertex3D(minX, minY, maxZ), End3D = new Data.Vertex3D(maxX, minY, maxZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(maxX, minY, maxZ), End3D = new Data.Vertex3D(maxX, maxY, maxZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(maxX, maxY, maxZ), End3D = new Data.Vertex3D(minX, maxY, maxZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(minX, maxY, maxZ), End3D = new Data.Vertex3D(minX, minY, maxZ) },
            // vertical lines(4 edges)
            new Data.Line3D { Start3D = new Data.Vertex3D(minX, minY, minZ), End3D = new Data.Vertex3D(minX, minY, maxZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(maxX, minY, minZ), End3D = new Data.Vertex3D(maxX, minY, maxZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(maxX, maxY, minZ), End3D = new Data.Vertex3D(maxX, maxY, maxZ) },
            new Data.Line3D { Start3D = new Data.Vertex3D(minX, maxY, minZ), End3D = new Data.Vertex3D(minX, maxY, maxZ) }
        };
            //Shape creation of type LineSegments visualizes as line segments.
            return CreateLineSegmentsShape(lines, strokeThickness, strokePattern, strokeColor);
        }
        #endregion

        #region Axis
        /// <summary>
        /// X(Red),Y(Green),Z(Blue) 좌표계 축을 생성합니다
        /// </summary>
        public System.Collections.Generic.List<Data.ShapeItem.MeshShape> CreateAxisShape(Data.Vector3D origin, float length, float radius = 300.0f)
        {
            //Each axis arrow shape
            if ((VIZCore == null) || (origin == null)) return new System.Collections.Generic.List<Data.ShapeItem.MeshShape>();
            // The axes run along world X, Y and Z from the origin; a negative length points them
            // the other way.
            var xEnd = new Data.Vector3D(origin.X + length, origin.Y, origin.Z);
            var yEnd = new Data.Vector3D(origin.X, origin.Y + length, origin.Z);
            var zEnd = new Data.Vector3D(origin.X, origin.Y, origin.Z + length);
            // Each arrow sets LastOperationResult in turn, so after this call it holds the Z
            // arrow's result; a failed arrow appears as a null entry.
            var shapes = new System.Collections.Generic.List<Data.ShapeItem.MeshShape>
        {
            CreateArrowShape(origin,xEnd,radius,Color.Red),
            CreateArrowShape(origin,yEnd,radius,Color.Green),
            CreateArrowShape(origin,zEnd,radius,Color.Blue)
        };
            // The list always holds three entries once the guard passes, even when some are null.
            return shapes;
        }
        #endregion

        #region Catenary (현수곡선)
        /// <summary>
        /// 두 점 사이 현수곡선의 점 열을 계산합니다 (수평 거리가 거의 0 이면 포물선 형태로 처리)
        /// </summary>
        private static List<Vector3> BuildCatenaryPointsCore(Vector3 p1, Vector3 p2, double lengthFactor, int segmentCount)
        {
            // Capacity is segmentCount + 1 because both ends are included.
            var points = new List<Vector3>(segmentCount + 1);
            // dx and dy form the horizontal offset; its length is the horizontal span of the
            // curve.
            double dx = p2.X - p1.X;
            double dy = p2.Y - p1.Y;
            double horizontal = System.Math.Sqrt(dx * dx + dy * dy);
            double dz = p2.Z - p1.Z;
            // chord is the straight distance from p1 to p2.
            double chord = System.Math.Sqrt(horizontal * horizontal + dz * dz);
            // Coincident points give an empty list; callers treat fewer than two points as
            // failure.
            if (chord < 1e-9) return points;
            // The factor is kept just above 1 so the curve is always longer than the chord and can
            // sag.
            if (lengthFactor < 1.0001) lengthFactor = 1.0001;
            double arcLength = chord * lengthFactor;

            // A near-vertical pair has no horizontal span to fit a catenary, so a parabolic bulge
            // is used instead.
            if (horizontal < 1e-6)
            {
                // sag is half the extra length beyond the vertical drop: p1=(0,0,0), p2=(0,0,10)
                // and factor 1.2 give arc 12 and sag 1.
                double sag = (arcLength - System.Math.Abs(dz)) * 0.5;
                for (int i = 0; i <= segmentCount; i++)
                {
                    // t runs from 0 to 1 in segmentCount equal steps.
                    double t = (double)i / (double)segmentCount;
                    // 4t(1-t) is 0 at both ends and 1 at t = 0.5, so the bulge, always along +X,
                    // peaks at sag halfway while Z moves linearly from p1 to p2.
                    points.Add(new Vector3(p1.X + (float)(sag * 4.0 * t * (1.0 - t)), p1.Y, p1.Z + (float)(dz * t)));
                }
                return points;
            }

            // 수평 투영 길이 = 2a·sinh(h / 2a) 를 만족하는 a 를 이분법으로 구한다
            double span = System.Math.Sqrt(arcLength * arcLength - dz * dz);
            // The bracket runs from a fraction to a large multiple of the horizontal span.
            double low = horizontal / 1400.0;
            double high = horizontal * 1e6;
            // 200 halvings shrink the bracket from about horizontal × 1e6 by a factor of 2^200.
            for (int iter = 0; iter < 200; iter++)
            {
                double mid = (low + high) * 0.5;
                // 2a·sinh(h/2a) falls toward h as a grows, so a value still above span means a is
                // too small and the low bound moves up. span exceeds h because the arc is longer
                // than the chord, so a root exists.
                if (2.0 * mid * System.Math.Sinh(horizontal / (2.0 * mid)) - span > 0.0) low = mid;
                else high = mid;
            }
            // The midpoint of the final bracket is taken as the catenary parameter.
            double a = (low + high) * 0.5;
            // Because arcLength exceeds the chord, which is at least |dz|, |ratio| is below 1 and
            // the log argument below is positive.
            double ratio = dz / arcLength;
            // x0 is the horizontal distance from p1 to the curve's lowest point, where the cosh
            // term below is smallest; it may lie outside 0..horizontal.
            double x0 = horizontal / 2.0 - a * 0.5 * System.Math.Log((1.0 + ratio) / (1.0 - ratio));
            // cosh is even, so this z0 makes the curve pass through p1.Z at x = 0.
            double z0 = p1.Z - a * System.Math.Cosh(x0 / a);
            // ux and uy form the unit horizontal direction from p1 toward p2.
            double ux = dx / horizontal;
            double uy = dy / horizontal;
            for (int i = 0; i <= segmentCount; i++)
            {
                // Samples are evenly spaced in horizontal distance, not in arc length, so the last
                // sample has p2's X and Y.
                double x = horizontal * i / segmentCount;
                // Height follows z = a·cosh((x - x0)/a) + z0 at each sample.
                double z = a * System.Math.Cosh((x - x0) / a) + z0;
                points.Add(new Vector3(p1.X + (float)(ux * x), p1.Y + (float)(uy * x), (float)z));
            }
            return points;
        }

        /// <summary>
        /// 경로(중심선)를 따라 원형 단면 링을 이어 붙인 튜브 메시를 만듭니다
        /// </summary>
        private static MeshPrimitiveShape BuildCatenaryTubeMesh(List<Vector3> path, float radius, int ringCount, Color4 color)
        {
            // Every path point gets one ring, so there are count × ringCount vertices.
            int count = path.Count;
            // Capacity matches the final vertex count.
            var vertices = new List<ColorMeshVertex>(count * ringCount);
            var indices = new List<ushort>((count - 1) * ringCount * 6);
            // The frame for each ring is rebuilt from that point's own tangent.
            for (int i = 0; i < count; i++)
            {
                // 접선 방향 (이웃 점 차분)
                var prev = path[System.Math.Max(0, i - 1)];
                // Indices are clamped to the path, so the ends use one-sided differences and inner
                // points use the neighbors on both sides.
                var next = path[System.Math.Min(count - 1, i + 1)];
                // The tangent is the difference between next and previous points, normalized
                // below.
                double tx = next.X - prev.X;
                double ty = next.Y - prev.Y;
                double tz = next.Z - prev.Z;
                // A zero-length tangent happens only when neighbors coincide.
                double tlen = System.Math.Sqrt(tx * tx + ty * ty + tz * tz);
                // With coincident neighbors the tangent falls back to +X to avoid dividing by
                // zero.
                if (tlen <= 0.0) { tx = 1.0; ty = 0.0; tz = 0.0; tlen = 1.0; }
                tx /= tlen; ty /= tlen; tz /= tlen;

                // 기준 벡터 — 접선이 Z 축에 가까우면 X 축 사용
                double rx, ry, rz;
                // A tangent almost along Z would make t × Z nearly zero, so X is used as the
                // reference there.
                if (System.Math.Abs(tz) > 0.99) { rx = 1.0; ry = 0.0; rz = 0.0; }
                else { rx = 0.0; ry = 0.0; rz = 1.0; }

                // 단면 기저 u = t × r, v = u × t
                double ux = ty * rz - tz * ry;
                // u is perpendicular to both the tangent and the reference, so it lies in the
                // cross-section plane.
                double uy = tz * rx - tx * rz;
                double uz = tx * ry - ty * rx;
                // The reference is never parallel to the tangent after the switch above, so ulen
                // stays above zero.
                double ulen = System.Math.Sqrt(ux * ux + uy * uy + uz * uz);
                // u is scaled to unit length.
                ux /= ulen; uy /= ulen; uz /= ulen;
                // v = u × t; since u and t are unit and perpendicular, v is unit and (u, v) spans
                // the ring plane.
                double vx = uy * tz - uz * ty;
                double vy = uz * tx - ux * tz;
                double vz = ux * ty - uy * tx;

                // ringCount vertices are spread evenly around the ring.
                for (int j = 0; j < ringCount; j++)
                {
                    // Angles step by 2π/ringCount, so 10 rings give 36° steps.
                    double angle = 2.0 * System.Math.PI * j / ringCount;
                    // The radial direction is cos·u + sin·v; it serves as the vertex offset and as
                    // the outward normal.
                    double nx = ux * System.Math.Cos(angle) + vx * System.Math.Sin(angle);
                    double ny = uy * System.Math.Cos(angle) + vy * System.Math.Sin(angle);
                    double nz = uz * System.Math.Cos(angle) + vz * System.Math.Sin(angle);
                    // Vertices are stored ring by ring, so ring i begins at index i × ringCount.
                    vertices.Add(new ColorMeshVertex
                    {
                        Position = new Vector3(path[i].X + (float)(nx * radius), path[i].Y + (float)(ny * radius), path[i].Z + (float)(nz * radius)),
                        Normal = new Vector3((float)nx, (float)ny, (float)nz),
                        Color = color
                    });
                }
            }
            // Each pair of neighboring rings is joined by a band of quads.
            for (int seg = 0; seg < count - 1; seg++)
            {
                for (int j = 0; j < ringCount; j++)
                {
                    // nextJ wraps to 0 after the last vertex so the band closes around the tube.
                    int nextJ = (j + 1) % ringCount;
                    // For ringCount 10, seg 0, j 9: i0=9, i1=19, i2=10, i3=0, linking the end of
                    // each ring back to its start.
                    var i0 = (ushort)(seg * ringCount + j);
                    var i1 = (ushort)((seg + 1) * ringCount + j);
                    var i2 = (ushort)((seg + 1) * ringCount + nextJ);
                    var i3 = (ushort)(seg * ringCount + nextJ);
                    // The first triangle covers i0, i1, i2.
                    indices.Add(i0);
                    indices.Add(i1);
                    indices.Add(i2);
                    // The second triangle covers i0, i2, i3, completing the quad.
                    indices.Add(i0);
                    indices.Add(i2);
                    indices.Add(i3);
                }
            }
            // The raw lists go to a mesh primitive; the caller turns it into the core mesh.
            return new MeshPrimitiveShape(vertices, indices);
        }

        /// <summary>
        /// 현수곡선(카텐나리) 점 열을 계산합니다 (도메인 계산, API 호출 없음)
        /// </summary>
        public List<Data.Vector3D> ComputeCatenaryPoints(Data.Vector3D p1, Data.Vector3D p2, double lengthFactor, int samples = 64)
        {
            // Returns an empty list when VIZCore is missing, even though the calculation itself
            // does not use it.
            if (VIZCore == null) return new List<Data.Vector3D>();
            // Missing endpoints also give an empty list; LastOperationResult is not set here.
            if ((p1 == null) || (p2 == null)) return new List<Data.Vector3D>();
            // lengthFactor is clamped to 1..10; the core then raises 1 to just above 1.
            if (lengthFactor < 1.0) lengthFactor = 1.0;
            if (lengthFactor > 10.0) lengthFactor = 10.0;
            // At least two samples are used, so a valid pair gives at least three points.
            if (samples < 2) samples = 2;
            // Gives samples + 1 points, for example 65 for the default 64, or none when p1 and p2
            // coincide.
            return BuildCatenaryPointsCore(p1.ToVector3(), p2.ToVector3(), lengthFactor, samples).Select(p => new Data.Vector3D(p.X, p.Y, p.Z)).ToList();
        }

        /// <summary>
        /// 두 점을 잇는 현수곡선(Catenary) 폴리라인을 생성합니다
        /// </summary>
        public Data.ShapeItem.StrokedShape.PolylineShape CreateCatenaryShape(Data.Vector3D p1, Data.Vector3D p2, double lengthFactor, float strokeThickness, Color strokeColor)
        {
            // Checks VIZCore and endpoints before computing points, so LastOperationResult
            // reflects them.
            if ((VIZCore == null) || (p1 == null) || (p2 == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Uses the default 64 samples, giving 65 points.
            var points = ComputeCatenaryPoints(p1, p2, lengthFactor);
            // An empty result here means the endpoints coincide.
            if (points.Count < 2) { LastOperationResult = OperationResult.InvalidArgument; return null; }
            // The stroke is always solid; CreatePolylineShape sets LastOperationResult for the
            // final outcome.
            return CreatePolylineShape(points, strokeThickness, GalviTec.StrokePattern.Solid, strokeColor);
        }

        /// <summary>
        /// 두 점을 잇는 현수곡선(Catenary) 튜브 메시를 생성합니다 (중심선 폴리라인의 Tube)
        /// radius 가 0 이하이면 두 점 거리의 1% 를 사용합니다
        /// </summary>
        public Data.ShapeItem.MeshShape CreateCatenaryTubeShape(Data.Vector3D p1, Data.Vector3D p2, double lengthFactor, float radius, Color color)
        {
            // Same guard order as the polyline variant.
            if ((VIZCore == null) || (p1 == null) || (p2 == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Default sampling gives 65 centerline points.
            var cat = ComputeCatenaryPoints(p1, p2, lengthFactor);
            // Coincident endpoints give no points and fail here.
            if (cat.Count < 2) { LastOperationResult = OperationResult.InvalidArgument; return null; }
            // 10 ring vertices per point must fit ushort indices; 65 points give 650 vertices.
            if (cat.Count * 10 > 65535) { LastOperationResult = OperationResult.LimitExceeded; return null; }
            // A non-positive radius is replaced by one derived from the endpoint distance.
            if (radius <= 0f)
            {
                double dx = p2.X - p1.X;
                double dy = p2.Y - p1.Y;
                double dz = p2.Z - p1.Z;
                // 1% of the straight distance: endpoints 500 apart give radius 5.
                radius = (float)(System.Math.Sqrt(dx * dx + dy * dy + dz * dz) * 0.01);
                // A derived radius that is still not positive is set to 1.
                if (radius <= 0f) radius = 1f;
            }
            // Centerline points are converted back to core vectors; ringCount is fixed at 10 to
            // match the limit check above.
            var tube = BuildCatenaryTubeMesh(cat.Select(p => p.ToVector3()).ToList(), radius, 10, Color4.FromColor(color));
            // The tube primitive becomes a triangle mesh and then one engine shape.
            var meshShape = VIZCore.ShapeManager.CreateMeshShape(tube.GenerateTriangleMesh());
            LastOperationResult = OperationResult.Success;
            return new ShapeItem.MeshShape(VIZCore, meshShape);
        }
        #endregion Catenary (현수곡선)

        #endregion 계열별 Create*

        #region Category
        /// <summary>
        /// Shape에 Category을 지정합니다.
        /// </summary>
        public void AddCategory(List<ShapeItem> shapes, string category)
        {
            // A null or empty category is ignored, because empty is the value DeleteCategory uses
            // to mean none.
            if ((shapes == null) || string.IsNullOrEmpty(category)) return;
            // Null entries are skipped; each shape's previous category is overwritten.
            foreach (var shape in shapes.Where(s => s != null)) shape.Category = category;
        }

        /// <summary>
        /// Shape의 Category을 제거합니다.
        /// </summary>
        public void DeleteCategory(List<ShapeItem> shapes)
        {
            // Only a null list is rejected; an empty list just loops zero times.
            if (shapes == null) return;
            // Clearing sets the empty string, which FromCategory refuses, so cleared shapes cannot
            // be fetched by category.
            foreach (var shape in shapes.Where(s => s != null)) shape.Category = string.Empty;
        }

        /// <summary>
        /// Category 의 Shape 들을 가져옵니다 (VIZCore 미접속/미등록 Category = 빈 리스트)
        /// </summary>
        public List<ShapeItem> FromCategory(string category)
        {
            // An empty category is never looked up, so uncategorized shapes are not returned.
            if ((VIZCore == null) || string.IsNullOrEmpty(category)) return new List<ShapeItem>();
            // A closed file gives an empty list instead of touching the engine's shapes.
            if (!this.IsFileOpenedSafe()) return new List<ShapeItem>();
            // 다른 매니저가 소유한 Shape 는 제외하고 사용자 Shape 만 반환.
            return this.SHAPE_UserShapes().Where(s => s.Category == category).Select(s => ToCore(s)).ToList();
        }

        /// <summary>
        /// Category의 Shape 들을 숨기거나 보여줍니다
        /// </summary>
        public void Show(bool visible, string category)
        {
            // Same guard as FromCategory, so shapes without a category are never toggled here.
            if ((VIZCore == null) || string.IsNullOrEmpty(category)) return;
            if (!this.IsFileOpenedSafe()) return;
            // Visibility changes are batched under one render lock and released in finally.
            VIZCore.LockRender();
            try
            {
                // 사용자 Shape 만 대상 — 다른 매니저가 소유한 Shape 는 SHAPE_UserShapes 가 제외한다.
                foreach (var shape in this.SHAPE_UserShapes().Where(s => s.Category == category)) shape.IsVisible = visible;
            }
            finally
            {
                // Always unlocks, even if a setter throws.
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// Category 의 Shape 들을 삭제합니다
        /// </summary>
        public void Delete(string category)
        {
            // Looks up the category first and deletes only when something matched.
            if ((VIZCore == null) || string.IsNullOrEmpty(category)) return;
            // FromCategory handles the file-open check and the ownership filter.
            var shapes = FromCategory(category);
            // Calls the list overload so deletion runs under one render lock.
            if (shapes.Count > 0) Delete(shapes);
        }

        /// <summary>
        /// ShapeItem 목록의 Shape 들을 한 번에 삭제합니다
        /// </summary>
        public void Delete(List<ShapeItem> shapes)
        {
            // Null or empty lists do nothing.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0)) return;
            // Deletion needs an open file, as the bulk methods do.
            if (!this.IsFileOpenedSafe()) return;
            // Wrappers without a core shape are dropped; ownership is not checked, so any listed
            // shape is deleted.
            var targets = shapes.Where(s => (s != null) && (s.Shape != null)).Select(s => s.Shape).ToList();
            // Skips the lock when nothing valid remains.
            if (targets.Count > 0)
            {
                // All targets go to a single DeleteShapes call inside one lock.
                VIZCore.LockRender();
                try
                {
                    // The wrappers are not changed; callers should drop them after deletion.
                    VIZCore.ShapeManager.DeleteShapes(targets);
                }
                finally
                {
                    VIZCore.UnlockRender();
                }
            }
        }
        #endregion

        #region All
        /// <summary>
        /// Shape 전체를 삭제합니다
        /// </summary>
        public void Clear()
        {
            // Does nothing when VIZCore is missing or no file is open.
            if ((VIZCore == null) || !this.IsFileOpenedSafe()) return;
            VIZCore.LockRender();
            try
            {
                // Only user shapes are deleted; shapes owned by other managers stay.
                VIZCore.ShapeManager.DeleteShapes(this.SHAPE_UserShapes().ToList());
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// 모든 Shape 객체를 숨기거나 나타냅니다
        /// </summary>
        public void Show(bool visible)
        {
            // Same guard as Clear; changes are made under one render lock.
            if ((VIZCore == null) || !this.IsFileOpenedSafe()) return;
            VIZCore.LockRender();
            try
            {
                // 사용자 Shape 만 대상 — 다른 매니저가 소유한 Shape 는 제외.
                foreach (var shape in this.SHAPE_UserShapes()) shape.IsVisible = visible;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// ShapeItem 목록의 Shape 들을 숨기거나 나타냅니다
        /// </summary>
        public void Show(bool visible, List<ShapeItem> shapes)
        {
            // Unlike the global overload, this one does not check for an open file or for
            // ownership; it acts on the listed wrappers.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0)) return;
            VIZCore.LockRender();
            try
            {
                // Null entries are skipped.
                foreach (var shape in shapes.Where(s => s != null)) shape.IsVisible = visible;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// 모든 Shape 객체의 DepthBuffer 검사를 수행 (Off 의 경우 다른 3D 객체보다 최상단에 또는 다른 Shape 끼리는 모두 가시화) 
        /// </summary>
        public void DepthTestEnable(bool enable)
        {
            // Depth testing is switched for every user shape in one locked batch.
            if ((VIZCore == null) || !this.IsFileOpenedSafe()) return;
            VIZCore.LockRender();
            try
            {
                // With depth testing off, shapes draw over the model as described above.
                foreach (var shape in this.SHAPE_UserShapes()) shape.IsDepthTestEnabled = enable;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// ShapeItem 목록의 Shape depthbuffer 를 (Off 의 경우 다른 3D 객체보다 최상단에 또는 다른 Shape 끼리는 모두 가시화) 
        /// </summary>
        public void DepthTestEnable(bool enable, List<ShapeItem> shapes)
        {
            // List overload: no file-open or ownership check, only null filtering.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0)) return;
            VIZCore.LockRender();
            try
            {
                foreach (var shape in shapes.Where(s => s != null)) shape.IsDepthTestEnabled = enable;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// 모든 Shape 객체의 선택을 허용 또는 불가를 지정합니다 
        /// </summary>
        public void Selectable(bool selectable)
        {
            // Selectability is switched for every user shape under one render lock.
            if ((VIZCore == null) || !this.IsFileOpenedSafe()) return;
            VIZCore.LockRender();
            try
            {
                foreach (var shape in this.SHAPE_UserShapes()) shape.IsSelectable = selectable;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// ShapeItem 목록의 Shape 를 선택 허용 또는 불가를 지정합니다 
        /// </summary>
        public void Selectable(bool selectable, List<ShapeItem> shapes)
        {
            // Like the other list overloads, only null entries are filtered.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0)) return;
            VIZCore.LockRender();
            try
            {
                foreach (var shape in shapes.Where(s => s != null)) shape.IsSelectable = selectable;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// 모든 Shape 객체의 하이라이트 허용 또는 불가를 지정합니다
        /// </summary>
        public void SetHighlightable(bool highlightable)
        {
            // Highlighting is switched for every user shape in one locked batch.
            if ((VIZCore == null) || !this.IsFileOpenedSafe()) return;
            VIZCore.LockRender();
            try
            {
                foreach (var shape in this.SHAPE_UserShapes()) shape.IsHighlightable = highlightable;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>
        /// ShapeItem 목록의 Shape 에 대한 하이라이트 허용 또는 불가를 지정합니다
        /// </summary>
        public void SetHighlightable(List<ShapeItem> shapes, bool highlightable)
        {
            // The parameter order here is list then flag, unlike the Show and Selectable
            // overloads.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0)) return;
            VIZCore.LockRender();
            try
            {
                foreach (var shape in shapes.Where(s => s != null)) shape.IsHighlightable = highlightable;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }
        #endregion

        #region Wrapper

        #region Helper Wrappers
        /// <summary>Cube Shape 을 지정한 위치·회전에 생성합니다 (anchor/move 는 내부 Center·0,0,0).</summary>
        public ShapeItem.MeshShape CreateCubeShape(Data.Vector3D size, Color color, Data.Vector3D position, Data.Quaternion rotation)
        {
            // Checks VIZCore and size here so NotInitialized or InvalidArgument are set before
            // delegating.
            if ((VIZCore == null) || (size == null)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // Builds the cube centered on the local origin with no offset, so Position alone
            // places it.
            var shape = CreateCubeShape(size, color, Data.AxisAnchor.Center, new Data.Vector3D(0f, 0f, 0f));
            // Place then sets position and rotation; a null for either leaves that value as
            // created.
            return Place(shape, position, rotation);
        }

        /// <summary>Cylinder Shape 을 지정한 위치·회전에 생성합니다.</summary>
        public ShapeItem.MeshShape CreateCylinderShape(float radius, float height, Color color, Data.Vector3D position, Data.Quaternion rotation, ushort segmentCount = 32)
        {
            // Only VIZCore is checked here; the inner Create handles the rest.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }
            // Centered anchor and zero offset let position and rotation act around the cylinder's
            // center.
            var shape = CreateCylinderShape(radius, height, color, Data.AxisAnchor.Center, new Data.Vector3D(0f, 0f, 0f), segmentCount);
            return Place(shape, position, rotation);
        }

        /// <summary>Sphere Shape 을 지정한 위치·회전에 생성합니다.</summary>
        public ShapeItem.MeshShape CreateSphereShape(float radius, Color color, Data.Vector3D position, Data.Quaternion rotation, ushort segmentCount = 32)
        {
            // Sphere wrapper: built centered at the origin, then moved by Place.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }
            var shape = CreateSphereShape(radius, color, Data.AxisAnchor.Center, new Data.Vector3D(0f, 0f, 0f), segmentCount);
            return Place(shape, position, rotation);
        }

        /// <summary>Plane Shape 을 지정한 위치·회전에 생성합니다.</summary>
        public ShapeItem.MeshShape CreatePlaneShape(float width, float height, Color color, Data.Vector3D position, Data.Quaternion rotation)
        {
            // Plane wrapper: no anchor is passed because the plane vertices are already centered.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }
            // A zero offset keeps the plane centered on its local origin before placement.
            var shape = CreatePlaneShape(width, height, color, new Data.Vector3D(0f, 0f, 0f));
            return Place(shape, position, rotation);
        }

        /// <summary>
        /// Circle wrapper with no guard of its own; the inner Create sets LastOperationResult and
        /// Place passes a null through.
        /// </summary>
        public ShapeItem.StrokedShape.CircleShape CreateCircleShape(Data.CircleData circle, int segmentCount, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor, Data.Vector3D position, Data.Quaternion rotation)
        {
            // The circle is built in world coordinates, then Position and Rotation are applied on
            // top.
            var shape = CreateCircleShape(circle, segmentCount, strokeThickness, strokePattern, strokeColor);
            // Place applies position and rotation after creation, or returns null if creation
            // failed.
            return Place(shape, position, rotation);
        }

        /// <summary>
        /// The same creation-then-placement sequence, applied to one line segment.
        /// </summary>
        public ShapeItem.StrokedShape.LineSegmentShape CreateLineSegmentShape(Data.Line3D line, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor, Data.Vector3D position, Data.Quaternion rotation)
        {
            var shape = CreateLineSegmentShape(line, strokeThickness, strokePattern, strokeColor);
            return Place(shape, position, rotation);
        }

        /// <summary>
        /// The segment set is placed as one shape, since all segments share a single core shape.
        /// </summary>
        public ShapeItem.StrokedShape.LineSegmentsShape CreateLineSegmentsShape(List<Data.Line3D> segments, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor, Data.Vector3D position, Data.Quaternion rotation)
        {
            var shape = CreateLineSegmentsShape(segments, strokeThickness, strokePattern, strokeColor);
            return Place(shape, position, rotation);
        }

        /// <summary>
        /// Polyline version; the two-point rule is checked in the inner Create.
        /// </summary>
        public ShapeItem.StrokedShape.PolylineShape CreatePolylineShape(List<Data.Vector3D> positions, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor, Data.Vector3D position, Data.Quaternion rotation)
        {
            var shape = CreatePolylineShape(positions, strokeThickness, strokePattern, strokeColor);
            return Place(shape, position, rotation);
        }

        /// <summary>
        /// Rectangle version of the same creation-then-placement wrapper.
        /// </summary>
        public ShapeItem.StrokedShape.RectangleShape CreateRectangleShape(Data.Rectangle3D rectangle, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor, Data.Vector3D position, Data.Quaternion rotation)
        {
            var shape = CreateRectangleShape(rectangle, strokeThickness, strokePattern, strokeColor);
            return Place(shape, position, rotation);
        }

        /// <summary>
        /// Triangle version of the same wrapper.
        /// </summary>
        public ShapeItem.StrokedShape.TriangleShape CreateTriangleShape(Data.Triangle3D triangle, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor, Data.Vector3D position, Data.Quaternion rotation)
        {
            var shape = CreateTriangleShape(triangle, strokeThickness, strokePattern, strokeColor);
            return Place(shape, position, rotation);
        }

        /// <summary>Cylinder Shape(Z축 기준) 을 position/direction 으로 생성합니다.</summary>
        public ShapeItem.MeshShape CreateCylinderShape(float radius, float height, Color color, Data.Vector3D position, Data.Vector3D direction, ushort segmentCount = 32)
        {
            // Guarded here so a missing VIZCore reports NotInitialized before the direction is
            // used.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }
            // The cylinder's axis is local +Z, so the rotation taking +Z to direction points the
            // cylinder along it.
            var rot = Data.Quaternion.FromToRotation(new Data.Vector3D(0f, 0f, 1f), direction);
            // Resolves to the quaternion overload, which builds the cylinder centered and places
            // it.
            return CreateCylinderShape(radius, height, color, position, rot, segmentCount);
        }

        /// <summary>Plane Shape 을 position/normal 로 생성합니다.</summary>
        public ShapeItem.MeshShape CreatePlaneShape(float width, float height, Color color, Data.Vector3D position, Data.Vector3D normal)
        {
            // The plane faces +Z when built, so the normal plays the same role as the cylinder
            // direction.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }
            // Rotates the plane's +Z normal onto the given normal.
            var rot = Data.Quaternion.FromToRotation(new Data.Vector3D(0f, 0f, 1f), normal);
            return CreatePlaneShape(width, height, color, position, rot);
        }
        #endregion Helper Wrappers

        #region Create Shape based Nodes
        /// <summary>Nodes 바운딩 박스를 감싸는 Cube</summary>
        public ShapeItem.MeshShape CreateCubeShape(List<Data.Node> nodes, Color color)
        {
            // Needs at least one node to measure a bounding box.
            if ((VIZCore == null) || (nodes == null) || (nodes.Count == 0)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            // One bounding box covers all the given nodes together.
            var bbox = VIZCtrl.Object3D.GetBoundBox(nodes);
            // The box extents become the cube size: X 0..10, Y 0..4, Z 0..6 give size (10, 4, 6).
            var size = new Data.Vector3D(bbox.MaxX - bbox.MinX, bbox.MaxY - bbox.MinY, bbox.MaxZ - bbox.MinZ);
            // The box center becomes the cube position, (5, 2, 3) in that example.
            var position = new Data.Vector3D(bbox.CenterX, bbox.CenterY, bbox.CenterZ);
            // Identity rotation keeps the cube aligned with the world axes like the bounding box.
            return CreateCubeShape(size, color, position, Data.Quaternion.Identity);
        }

        /// <summary>Nodes 바운딩 박스를 기준으로 한 Cylinder(Z축)</summary>
        public ShapeItem.MeshShape CreateCylinderShape(List<Data.Node> nodes, Color color, ushort segmentCount = 32)
        {
            // Same node guard as the cube version.
            if ((VIZCore == null) || (nodes == null) || (nodes.Count == 0)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            var bbox = VIZCtrl.Object3D.GetBoundBox(nodes);
            // Radius is half the larger horizontal extent: X 0..10 and Y 0..4 give radius 5.
            var radius = Math.Max(bbox.MaxX - bbox.MinX, bbox.MaxY - bbox.MinY) / 2f;
            // Height is the full Z extent, and the cylinder is centered on the box center.
            var height = bbox.MaxZ - bbox.MinZ;
            var position = new Data.Vector3D(bbox.CenterX, bbox.CenterY, bbox.CenterZ);
            return CreateCylinderShape(radius, height, color, position, Data.Quaternion.Identity, segmentCount);
        }

        /// <summary>Nodes 바운딩 박스를 감싸는 구</summary>
        public ShapeItem.MeshShape CreateSphereShape(List<Data.Node> nodes, Color color, ushort segmentCount = 32)
        {
            // Same node guard as the other node-based creators.
            if ((VIZCore == null) || (nodes == null) || (nodes.Count == 0)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            var bbox = VIZCtrl.Object3D.GetBoundBox(nodes);
            // Radius is half the largest extent of the three axes: 10, 4 and 6 give 5.
            var radius = Math.Max(Math.Max(bbox.MaxX - bbox.MinX, bbox.MaxY - bbox.MinY), bbox.MaxZ - bbox.MinZ) / 2f;
            var position = new Data.Vector3D(bbox.CenterX, bbox.CenterY, bbox.CenterZ);
            return CreateSphereShape(radius, color, position, Data.Quaternion.Identity, segmentCount);
        }

        /// <summary>Nodes 바운딩 박스를 선으로 표시</summary>
        public ShapeItem.StrokedShape.LineSegmentsShape CreateBoundingBoxShape(List<Data.Node> nodes, float strokeThickness, GalviTec.StrokePattern strokePattern, Color strokeColor)
        {
            // Needs nodes to measure; the wireframe then uses the box corners directly.
            if ((VIZCore == null) || (nodes == null) || (nodes.Count == 0)) { LastOperationResult = VIZCore == null ? OperationResult.NotInitialized : OperationResult.InvalidArgument; return null; }
            var bbox = VIZCtrl.Object3D.GetBoundBox(nodes);
            // The min and max corners go to the point-pair overload, which draws the twelve edges.
            return CreateBoundingBoxShape(new Data.Vertex3D(bbox.MinX, bbox.MinY, bbox.MinZ), new Data.Vertex3D(bbox.MaxX, bbox.MaxY, bbox.MaxZ), strokeThickness, strokePattern, strokeColor);
        }
        #endregion Create Shape based Nodes

        #region Position / Rotation Setters

        /// <summary>ShapeItem 위치를 변경합니다 (Position 프로퍼티 설정)</summary>
        public void SetPosition(ShapeItem shape, Data.Vector3D position)
        {
            // Single-shape setter without a render lock, since it makes one property change.
            if ((VIZCore == null) || (shape == null) || (position == null)) return;
            shape.Position = position;
        }

        /// <summary>ShapeItem 목록의 위치를 일괄 변경합니다</summary>
        public void SetPosition(List<ShapeItem> shapes, Data.Vector3D position)
        {
            // Every shape in the list gets the same position, so they all move to one point.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0) || (position == null)) return;
            VIZCore.LockRender();
            try
            {
                // Null entries are skipped inside the render lock.
                foreach (var shape in shapes.Where(s => s != null)) shape.Position = position;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>ShapeItem 회전을 변경합니다 (Rotation 프로퍼티 설정)</summary>
        public void SetRotation(ShapeItem shape, Data.Quaternion rotation)
        {
            // One-shape rotation with no render lock.
            if ((VIZCore == null) || (shape == null) || (rotation == null)) return;
            shape.Rotation = rotation;
        }

        /// <summary>ShapeItem 목록의 회전을 일괄 변경합니다</summary>
        public void SetRotation(List<ShapeItem> shapes, Data.Quaternion rotation)
        {
            // Every shape gets the same rotation object.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0) || (rotation == null)) return;
            VIZCore.LockRender();
            try
            {
                foreach (var shape in shapes.Where(s => s != null)) shape.Rotation = rotation;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }

        /// <summary>ShapeItem 회전을 direction 벡터 기준으로 변경합니다</summary>
        public void SetRotation(ShapeItem shape, Data.Vector3D direction)
        {
            // The direction is turned into a rotation from local +Z, as in the creation wrappers.
            if ((VIZCore == null) || (shape == null) || (direction == null)) return;
            // A shape whose axis is local +Z ends up pointing along direction.
            shape.Rotation = Data.Quaternion.FromToRotation(new Data.Vector3D(0f, 0f, 1f), direction);
        }

        /// <summary>ShapeItem 목록의 회전을 direction 벡터 기준으로 일괄 변경합니다</summary>
        public void SetRotation(List<ShapeItem> shapes, Data.Vector3D direction)
        {
            // The guard includes direction, so a null direction changes nothing.
            if ((VIZCore == null) || (shapes == null) || (shapes.Count == 0) || (direction == null)) return;
            // The quaternion is computed once and shared by all shapes.
            var quat = Data.Quaternion.FromToRotation(new Data.Vector3D(0f, 0f, 1f), direction);
            VIZCore.LockRender();
            try
            {
                foreach (var shape in shapes.Where(s => s != null)) shape.Rotation = quat;
            }
            finally
            {
                VIZCore.UnlockRender();
            }
        }
        #endregion Position / Rotation Setters

        #region ShapeSelectController

        /// <summary>
        /// 마우스로 3D Shape을 선택하는 Controller를 시작하고 선택된 Shape 목록을 반환합니다.
        /// 선택이 완료되지 않으면 빈 리스트를 반환합니다.
        /// </summary>
        public async Task<List<ShapeItem>> ShapeSelectController(params Data.ShapeType[] types)
        {
            // Without VIZCore no selection starts and an empty list is returned.
            if (VIZCore == null) return new List<ShapeItem>();
            // 선택 가능한 Shape 타입을 Core 타입으로 변환해 ShapeSelectionOptions 에 지정.
            var coreTypes = new List<ShapeType>();
            // Types with no core equivalent are dropped, so the allowed set can be smaller than
            // the arguments.
            foreach (var t in types) { if (GalviTec.NET.Interop.VIZCoreBase.SHAPE_ToCoreShapeType(t, out var ct)) coreTypes.Add(ct); }
            var typeArray = coreTypes.ToArray();
            // Only the converted types are allowed for picking.
            var options = new ShapeSelectionOptions();
            options.SetSelectableShapeTypes(typeArray);
            // The controller is disposed when the block exits, after its result and selection are
            // read.
            using (var controller = VIZCore.SelectionManager.BeginShapeSelection(options))
            {
                // Waits for the user to finish or cancel without blocking the caller's thread.
                var result = await controller.Completion;
                // Only the enum's default value counts as completed; any other result gives an
                // empty list, and the picks are mapped to ShapeItem wrappers.
                return (result == default(GalviTec.OperationResult)) ? controller.SelectedShapes.Select(s => ToCore(s)).ToList() : new List<ShapeItem>();
            }
        }
        #endregion

        #endregion
    }
}
