/*
 * Creates outline, cross-section and orthographic 2D projections from node lists through the
 * projection manager reached via VIZCore, and also deletes, hides, shows, exports and analyses
 * them. Public calls unwrap Data.Node wrappers to core nodes, then configure and execute an engine
 * projection. Engine objects are wrapped back into ProjectionItem instances on the way out.
 * Creation, export and region methods record their outcome in LastOperationResult instead of
 * throwing, so callers read it after a null, false or empty return. Delete and Clear finish with
 * Update, and ShowAll brackets its changes with BeginUpdate/EndUpdate from the base class. Both
 * exports and empty-region detection read the same result elements and the LocalPosition points of
 * their edges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GalviTec.NET.Dialogs;
using static GalviTec.NET.Event.EventManager;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    using Node = GalviTec.Node;
    /// <summary>
    /// 2D 투영 생성·수정·삭제를 관리한다.
    /// </summary>
    public class ProjectionManager : ManagerBase
    {
        #region Enum
        /// <summary>투영 종류</summary>
        public enum ProjectionKind
        {
            /// <summary>윤곽선 투영</summary>
            Outline,

            /// <summary>단면 투영</summary>
            CrossSection,

            /// <summary>정사영 투영</summary>
            Orthographic,
        }

        /// <summary>이벤트 유형</summary>
        public enum EventType
        {
            /// <summary>생성</summary>
            Created,

            /// <summary>삭제</summary>
            Deleted,

            /// <summary>가시성 변경</summary>
            VisibilityChanged,

            /// <summary>계산 실행</summary>
            Executed,

            /// <summary>스타일 변경</summary>
            StyleChanged,
        }
        #endregion

        #region Event
        /// <summary>투영 관련 이벤트</summary>
        public event ProjectionEventHandler OnProjectionEvent;

        /// <summary>등록된 이벤트 핸들러로 통지한다.</summary>
        internal void FireProjectionEvent(ProjectionEventArgs e, EventType type)
        {
            // Returning before any wrappers are built skips creating ProjectionItem objects when
            // nobody subscribes. A null e or a null Projections list still raises the event, with
            // an empty item list.
            if (OnProjectionEvent == null) return;

            // Engine projection objects are wrapped one to one, in their original order, so
            // handlers see the same ProjectionItem type the rest of this API returns.
            List<ProjectionItem> items = new List<ProjectionItem>();

            if (e != null && e.Projections != null)
                foreach (var info in e.Projections)
                    items.Add(new ProjectionItem(VIZCore, info));

            OnProjectionEvent(this, new Event.EventManager.ProjectionEventArgs(items, type));
        }
        #endregion

        #region Property
        /// <summary>현재 문서에 등록된 투영 목록</summary>
        public List<ProjectionItem> Projections
        {
            get
            {
                // Each read builds fresh ProjectionItem wrappers, so two reads give different
                // lists and item instances. Store the result once instead of reading the property
                // inside a loop.
                List<ProjectionItem> multiInfo = new List<ProjectionItem>();

                // Without a core an empty list is returned rather than null, so callers can
                // enumerate without a check.
                if (VIZCore == null) return multiInfo;

                foreach (var info in VIZCore.ProjectionManager.Projections)
                    multiInfo.Add(new ProjectionItem(VIZCore, info));

                return multiInfo;
            }
        }

        /// <summary>마지막 투영 연산 결과</summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>마지막 투영 연산에 대한 상세 정보</summary>
        public OperationStatus LastOperationStatus
        {
            // Computed on every read from LastOperationResult with the fixed category
            // "Projection"; it holds no state of its own.
            get { return OperationStatus.From("Projection", LastOperationResult); }
        }
        #endregion

        #region Initialize
        /// <summary>뷰 컨트롤을 참조하는 생성자</summary>
        internal ProjectionManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            // The control is kept beside the core passed to the base. Create methods null-check it
            // before switching its view, and result dialogs receive it as given.
            VIZCtrl = ctrl;
        }

        internal GalviTecControl VIZCtrl;

        internal void IClear()
        {
            // Delegates to the public Clear, so the same no-core and IsFileOpenedSafe guards
            // apply.
            Clear();
        }
        #endregion

        private List<Node> ToNodeList(List<Data.Node> nodes)
        {
            // Null entries and wrappers with a null _Node are skipped, so the result may be
            // shorter than the input. A null input list gives an empty list, never null.
            List<Node> dst = new List<Node>();
            if (nodes == null) return dst;
            foreach (var n in nodes)
            {
                if (n == null) continue;
                Node core = n._Node;
                if (core != null) dst.Add(core);
            }
            return dst;
        }

        #region Create
        /// <summary>노드 집합으로 윤곽선 투영을 생성한다.</summary>
        public ProjectionItem CreateOutline(List<Data.Node> nodes, Data.Vector3D planeNormal, Data.Vector3D planePosition, Color edgeColor, float edgeThickness, bool isLargestOutlineOnly = false, bool isPlaneVisible = false)
        {
            if (VIZCore == null)
            {
                // Each early exit in the create methods stores its own code: NotInitialized here,
                // InvalidArgument when no usable node remains, EngineRejected when the engine
                // returns no projection.
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }

            // Validation runs after unwrapping, so a list holding only nulls counts as empty and
            // yields InvalidArgument, the same as a null list.
            List<Node> targets = ToNodeList(nodes);
            if (targets.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            OutlineProjection projection = VIZCore.ProjectionManager.CreateOutlineProjection();
            if (projection == null)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return null;
            }

            // Plane and stroke settings are applied before Execute runs on the targets, and only
            // then is the projection made visible; all three create methods use this order.
            projection.PlaneNormal = planeNormal.ToVector3();
            projection.PlanePosition = planePosition.ToVector3();
            projection.EdgeStrokeColor = new Color4(edgeColor);
            projection.EdgeStrokeThickness = edgeThickness;
            // The largest-outline option exists only for outline projections among the three
            // create methods.
            projection.IsLargestOutlineOnly = isLargestOutlineOnly;
            projection.IsPlaneVisible = isPlaneVisible;

            projection.Execute(targets);
            projection.IsVisible = true;

            // Every successful create switches the attached control's view to orthographic. Delete
            // and Clear do not switch it back.
            if (VIZCtrl != null)
                VIZCtrl.View.Projection = ProjectionType.Orthographic;

            LastOperationResult = OperationResult.Success;

            return new ProjectionItem(VIZCore, projection);
        }

        /// <summary>노드 집합으로 단면 투영을 생성한다.</summary>
        public ProjectionItem CreateCrossSection(List<Data.Node> nodes, Data.Vector3D planeNormal, Data.Vector3D planePosition, Color edgeColor, float edgeThickness, bool isPlaneVisible = false)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }

            List<Node> targets = ToNodeList(nodes);
            if (targets.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            // Same validation and failure codes as CreateOutline; only the largest-outline option
            // is absent.
            CrossSectionProjection projection = VIZCore.ProjectionManager.CreateCrossSectionProjection();
            if (projection == null)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return null;
            }

            projection.PlaneNormal = planeNormal.ToVector3();
            projection.PlanePosition = planePosition.ToVector3();
            projection.EdgeStrokeColor = new Color4(edgeColor);
            projection.EdgeStrokeThickness = edgeThickness;
            projection.IsPlaneVisible = isPlaneVisible;

            projection.Execute(targets);
            projection.IsVisible = true;

            if (VIZCtrl != null)
                VIZCtrl.View.Projection = ProjectionType.Orthographic;

            LastOperationResult = OperationResult.Success;

            return new ProjectionItem(VIZCore, projection);
        }

        /// <summary>노드 집합으로 정사영 투영을 생성한다.</summary>
        public ProjectionItem CreateOrthographic(List<Data.Node> nodes, Data.Vector3D planeNormal, Data.Vector3D planePosition, Color edgeColor, float edgeThickness, bool isHiddenLineRemoval = false, bool isPlaneVisible = false)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }

            List<Node> targets = ToNodeList(nodes);
            if (targets.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }

            OrthographicProjection projection = VIZCore.ProjectionManager.CreateOrthographicProjection();
            if (projection == null)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return null;
            }

            projection.PlaneNormal = planeNormal.ToVector3();
            projection.PlanePosition = planePosition.ToVector3();
            projection.EdgeStrokeColor = new Color4(edgeColor);
            projection.EdgeStrokeThickness = edgeThickness;
            // Hidden-line removal is the one setting unique to orthographic projections among the
            // three create methods.
            projection.IsHiddenLineRemovalEnabled = isHiddenLineRemoval;
            projection.IsPlaneVisible = isPlaneVisible;

            projection.Execute(targets);
            projection.IsVisible = true;

            if (VIZCtrl != null)
                VIZCtrl.View.Projection = ProjectionType.Orthographic;

            LastOperationResult = OperationResult.Success;

            return new ProjectionItem(VIZCore, projection);
        }
        #endregion

        #region Update
        /// <summary>단일 투영 아이템을 삭제한다.</summary>
        public void Delete(ProjectionItem item)
        {
            // Delete, Clear and ShowAll never set LastOperationResult, so after them it still
            // reports the previous create, export or region call.
            if (VIZCore == null) return;

            // A wrapper whose _Projection is null is ignored silently, and Update is not called.
            if (item == null || item._Projection == null) return;

            // The single projection goes into a one-element list because the engine call takes a
            // list; Update then runs once.
            VIZCore.ProjectionManager.DeleteProjections(new List<Projection> { item._Projection });

            Update();
        }

        /// <summary>여러 투영 아이템을 일괄 삭제한다.</summary>
        public void Delete(List<ProjectionItem> items)
        {
            if (VIZCore == null) return;

            if (items == null || items.Count == 0) return;

            // Null items and items without an engine projection are filtered out, while duplicate
            // entries pass through unchanged.
            List<Projection> list = items.Where(i => i != null && i._Projection != null)
                                         .Select(i => i._Projection)
                                         .ToList();
            // If filtering removed everything, the engine is not called and Update is skipped.
            if (list.Count == 0) return;

            VIZCore.ProjectionManager.DeleteProjections(list);

            Update();
        }

        /// <summary>모든 투영을 삭제한다.</summary>
        public void Clear()
        {
            if (VIZCore == null) return;

            // Returns without deleting anything when IsFileOpenedSafe reports false.
            if (!IsFileOpenedSafe()) return;

            // ToList copies the engine's collection first, so the list handed to DeleteProjections
            // is not the collection being altered.
            List<Projection> targets = VIZCore.ProjectionManager.Projections.ToList();
            if (targets.Count == 0) return;

            VIZCore.ProjectionManager.DeleteProjections(targets);

            Update();
        }

        /// <summary>전체 투영의 표시 상태를 일괄 변경한다.</summary>
        public void ShowAll(bool visible)
        {
            if (VIZCore == null) return;

            // EndUpdate sits in finally, so it runs even if setting IsVisible throws partway. Some
            // projections may then be changed, but the update bracket is still closed.
            BeginUpdate();
            try
            {
                // Acts on engine projections directly, without building ProjectionItem wrappers.
                foreach (var projection in VIZCore.ProjectionManager.Projections)
                    projection.IsVisible = visible;
            }
            finally
            {
                EndUpdate();
            }
        }
        #endregion

        #region Result
        /// <summary>전체 투영 결과를 다이얼로그로 표시한다.</summary>
        public void ShowResultDialog()
        {
            if (VIZCore == null) return;

            // Only projections whose HasResult is true are passed on; if none qualify, no dialog
            // opens.
            var items = Projections.Where(p => p.HasResult()).ToList();
            if (items.Count == 0) return;

            ShowResultDialog(items);
        }

        /// <summary>단일 투영 결과를 다이얼로그로 표시한다.</summary>
        public void ShowResultDialog(ProjectionItem item)
        {
            if (VIZCore == null) return;

            if (item == null || !item.HasResult()) return;

            // Funnels into the list overload, so all three overloads build the dialog the same
            // way.
            ShowResultDialog(new List<ProjectionItem> { item });
        }

        /// <summary>여러 투영 결과를 다이얼로그로 표시한다.</summary>
        public void ShowResultDialog(List<ProjectionItem> items)
        {
            if (VIZCore == null) return;

            if (items == null || items.Count == 0) return;

            // Each call creates a new dialog; earlier dialogs are neither reused nor closed here.
            ProjectionResultDialog dlg = new ProjectionResultDialog(items, VIZCtrl, false);
            dlg.Show();
        }
        #endregion

        #region Export
        /// <summary>
        /// Flattens every element's edges into two-point arrays of LocalPosition coordinates, in
        /// element order and then edge order. Null elements and null edge lists are skipped, and a
        /// null result yields an empty list. Both exports index each array as exactly two points.
        /// </summary>
        private List<Vector2[]> CollectSegments(ProjectionResult result)
        {
            List<Vector2[]> dst = new List<Vector2[]>();
            if (result == null || result.Elements == null) return dst;

            foreach (var elem in result.Elements)
            {
                if (elem == null || elem.Edges == null) continue;
                foreach (var edge in elem.Edges)
                {
                    dst.Add(new Vector2[] { edge.Point1.LocalPosition, edge.Point2.LocalPosition });
                }
            }
            return dst;
        }

        /// <summary>투영 결과를 DXF 형식으로 내보낸다.</summary>
        public bool ExportDxf(ProjectionItem item, string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            // A missing result is reported as InvalidArgument, while a result that turns out null
            // or empty once fetched is ItemNotFound.
            if (item == null || !item.HasResult())
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            ProjectionResult result = item.GetResult();
            if (result == null || result.IsEmpty)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            List<Vector2[]> segments = CollectSegments(result);
            // Elements can exist without edges, so a non-empty result may still give zero
            // segments; that case also counts as ItemNotFound.
            if (segments.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            // InvariantCulture keeps '.' as the decimal separator, so a comma locale cannot write
            // 1,5 where DXF readers expect 1.5.
            CultureInfo inv = CultureInfo.InvariantCulture;
            StringBuilder sb = new StringBuilder();

            // Only an ENTITIES section is written, with no HEADER or TABLES sections. Each value
            // sits on the line after its group code.
            sb.AppendLine("0");
            sb.AppendLine("SECTION");
            sb.AppendLine("2");
            sb.AppendLine("ENTITIES");

            foreach (var seg in segments)
            {
                // Each segment becomes a LINE on layer 0. Codes 10/20/30 give the start X, Y, Z
                // and 11/21/31 the end, with Z fixed at 0.0. Example: a segment from (1.5, 2) to
                // (3, 4) writes 10, 1.5, 20, 2, 30, 0.0, 11, 3, 21, 4, 31, 0.0.
                sb.AppendLine("0");
                sb.AppendLine("LINE");
                sb.AppendLine("8");
                sb.AppendLine("0");
                sb.AppendLine("10");
                sb.AppendLine(seg[0].X.ToString(inv));
                sb.AppendLine("20");
                sb.AppendLine(seg[0].Y.ToString(inv));
                sb.AppendLine("30");
                sb.AppendLine("0.0");
                sb.AppendLine("11");
                sb.AppendLine(seg[1].X.ToString(inv));
                sb.AppendLine("21");
                sb.AppendLine(seg[1].Y.ToString(inv));
                sb.AppendLine("31");
                sb.AppendLine("0.0");
            }

            // ENDSEC closes the ENTITIES section and EOF ends the file, each preceded by a 0 group
            // code.
            sb.AppendLine("0");
            sb.AppendLine("ENDSEC");
            sb.AppendLine("0");
            sb.AppendLine("EOF");

            try
            {
                // WriteAllText creates or overwrites the file at path. Any exception, such as a
                // missing directory or denied access, becomes FileWriteError and a false return.
                File.WriteAllText(path, sb.ToString());
            }
            catch
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>투영 결과를 SVG 형식으로 내보낸다.</summary>
        public bool ExportSvg(ProjectionItem item, string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (item == null || !item.HasResult())
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            ProjectionResult result = item.GetResult();
            if (result == null || result.IsEmpty)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            List<Vector2[]> segments = CollectSegments(result);
            if (segments.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            // The bounds start inverted, so the first point sets all four; segments is non-empty
            // at this point.
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            float maxX = float.MinValue;
            float maxY = float.MinValue;

            foreach (var seg in segments)
            {
                foreach (var pt in seg)
                {
                    if (pt.X < minX) minX = pt.X;
                    if (pt.Y < minY) minY = pt.Y;
                    if (pt.X > maxX) maxX = pt.X;
                    if (pt.Y > maxY) maxY = pt.Y;
                }
            }

            // A zero extent becomes 1 so the SVG never gets a zero-sized viewBox. Example: if
            // every point lies on x = 5, width comes out 0 and is then set to 1.
            float width = maxX - minX;
            float height = maxY - minY;
            if (width <= 0) width = 1;
            if (height <= 0) height = 1;

            Color col = item.EdgeStrokeColor;
            // Only R, G and B are written, as two uppercase hex digits each, and alpha is dropped.
            // Example: R=255, G=128, B=0 gives #FF8000.
            string strokeHex = string.Format("#{0:X2}{1:X2}{2:X2}", col.R, col.G, col.B);

            float thickness = item.EdgeStrokeThickness;
            // A non-positive thickness falls back to 1 so the lines still have a stroke width.
            if (thickness <= 0) thickness = 1f;

            CultureInfo inv = CultureInfo.InvariantCulture;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            // Width and height equal the viewBox size, so one SVG unit maps to one drawing unit,
            // and the viewBox origin is the data's minimum corner.
            sb.AppendLine(string.Format(inv, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\" viewBox=\"{2} {3} {0} {1}\">", width, height, minX, minY));
            sb.AppendLine(string.Format(inv, "<g stroke=\"{0}\" stroke-width=\"{1}\" fill=\"none\">", strokeHex, thickness));

            foreach (var seg in segments)
            {
                // SVG Y grows downward, so each Y is mirrored inside the box as y' = maxY + minY -
                // y. With minY 0 and maxY 10, y = 2 becomes 8, and the values still span 0 to 10,
                // matching the viewBox.
                float y1 = maxY + minY - seg[0].Y;
                float y2 = maxY + minY - seg[1].Y;
                sb.AppendLine(string.Format(inv, "<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\" />", seg[0].X, y1, seg[1].X, y2));
            }

            sb.AppendLine("</g>");
            sb.AppendLine("</svg>");

            // Same write handling as ExportDxf: any exception becomes FileWriteError and false.
            try
            {
                File.WriteAllText(path, sb.ToString());
            }
            catch
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }

            LastOperationResult = OperationResult.Success;
            return true;
        }
        #endregion

        #region EmptyRegion
        /// <summary>투영 결과에서 빈 영역(내부 홀)을 검출한다.</summary>
        public List<ProjectionEmptyRegion> FindEmptyRegions(ProjectionItem item)
        {
            // Every exit returns this list, so failure gives an empty list rather than null.
            // Callers must read LastOperationResult to tell a failure from finding no regions.
            List<ProjectionEmptyRegion> dst = new List<ProjectionEmptyRegion>();

            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return dst;
            }

            // The check order differs from the exports: an invalid item is InvalidArgument, while
            // a valid item without a result is ItemNotFound.
            if (item == null || !item.IsValid)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return dst;
            }

            if (!item.HasResult())
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return dst;
            }

            ProjectionResult result = item.GetResult();
            if (result == null || result.IsEmpty)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return dst;
            }

            // Each usable element becomes one vertex chain with its own bounding box. The overall
            // box is the union of the kept elements' boxes only.
            List<ProjectionEmptyRegionFinder.ElementInput> elementInputs = new List<ProjectionEmptyRegionFinder.ElementInput>();
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            float maxX = float.MinValue;
            float maxY = float.MinValue;

            if (result.Elements != null)
            {
                foreach (var elem in result.Elements)
                {
                    if (elem == null || elem.Edges == null || elem.Edges.Count == 0) continue;

                    // The capacity of Edges.Count + 1 matches the number of vertices the chaining
                    // below produces.
                    List<PointF> verts = new List<PointF>(elem.Edges.Count + 1);
                    float eMinX = float.MaxValue;
                    float eMinY = float.MaxValue;
                    float eMaxX = float.MinValue;
                    float eMaxY = float.MinValue;
                    bool ok = true;

                    foreach (var edge in elem.Edges)
                    {
                        // One broken edge drops the whole element rather than only that edge,
                        // because a gap would make the vertex chain wrong. CollectSegments instead
                        // skips just the bad edge.
                        // Only Point1 of each edge is taken, and Point2 of the last edge is
                        // appended after the loop. This assumes the edges are chained end to
                        // start, so n edges give n+1 vertices. Example: edges A-B, B-C give A, B,
                        // C.
                        float x = edge.Point1.LocalPosition.X;
                        float y = edge.Point1.LocalPosition.Y;
                        verts.Add(new PointF(x, y));
                        if (x < eMinX) eMinX = x;
                        if (x > eMaxX) eMaxX = x;
                        if (y < eMinY) eMinY = y;
                        if (y > eMaxY) eMaxY = y;
                    }

                    if (!ok) continue;

                    // Ends the chain with the last edge's end point, so a closed loop repeats its
                    // first vertex. Example: edges A-B, B-C, C-A give A, B, C, A.
                    Vector2 last = elem.Edges[elem.Edges.Count - 1].Point2.LocalPosition;
                    verts.Add(new PointF(last.X, last.Y));
                    if (last.X < eMinX) eMinX = last.X;
                    if (last.X > eMaxX) eMaxX = last.X;
                    if (last.Y < eMinY) eMinY = last.Y;
                    if (last.Y > eMaxY) eMaxY = last.Y;

                    // One edge gives only two vertices and cannot enclose an area, so that element
                    // is left out. Two edges already give three vertices and are kept.
                    if (verts.Count < 3) continue;

                    elementInputs.Add(new ProjectionEmptyRegionFinder.ElementInput
                    {
                        WorldVertices = verts,
                        WorldBBox = new RectangleF(eMinX, eMinY, eMaxX - eMinX, eMaxY - eMinY),
                    });

                    if (eMinX < minX) minX = eMinX;
                    if (eMinY < minY) minY = eMinY;
                    if (eMaxX > maxX) maxX = eMaxX;
                    if (eMaxY > maxY) maxY = eMaxY;
                }
            }

            // If every element was skipped, there is nothing to analyse, and ItemNotFound is
            // reported.
            if (elementInputs.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return dst;
            }

            // The layout box is the union of the kept elements' boxes and goes to the finder
            // together with the element list.
            RectangleF layoutBBox = new RectangleF(minX, minY, maxX - minX, maxY - minY);
            var findResult = ProjectionEmptyRegionFinder.Find(layoutBBox, elementInputs);

            // A null finder result or region list is not a failure here: the method still reports
            // Success with an empty list.
            if (findResult != null && findResult.AllRegions != null)
            {
                foreach (var region in findResult.AllRegions)
                {
                    // Each region found is copied field by field into a public
                    // ProjectionEmptyRegion, in the order the finder returned them.
                    dst.Add(new ProjectionEmptyRegion
                    {
                        Bounds = region.WorldBounds,
                        Area = region.Area,
                        OutlineStart = region.OutlineSegmentsP1,
                        OutlineEnd = region.OutlineSegmentsP2
                    });
                }
            }

            LastOperationResult = OperationResult.Success;
            return dst;
        }
        #endregion
    }
}
