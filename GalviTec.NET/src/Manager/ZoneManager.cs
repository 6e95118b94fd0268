/*
 * Keeps the registry of zones and the state around it: zone properties, plane and face editing,
 * view hover, click picking and face dragging, node queries, camera fitting, batched change events
 * and snapshot-based undo. Two nesting counters drive it. _UpdateDepth, raised by BeginUpdate,
 * makes the Fire methods collect IDs in the _Pending lists until the outermost EndUpdate sends
 * them. _EditDepth, raised by ZONE_BeginEdit, lets only the outermost edit push a snapshot, which
 * ZONE_EndEdit drops when nothing changed. Parametric zones rebuild their mesh from SourcePlanes
 * through ZONE_RebuildEntry, while mesh-only zones change through CSG on their triangles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility.Zone;
using static GalviTec.NET.Event.EventManager;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    public partial class ZoneManager : ManagerBase
    {
        /// <summary>
        /// Owning control. Its view, model, shape, selection and snap services serve every
        /// operation that touches the scene.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Starts as true, so a pending state with no seed or no preview is never reported as
        /// having the seed outside.
        /// </summary>
        private bool _IsPendingSeedInside = true;
        private bool _IsPendingPreviewBounded;
        /// <summary>
        /// In these zone IDs and face indexes, -1 means none.
        /// </summary>
        private int _HoverZoneID = -1;
        private int _SelectedFaceZoneID = -1;
        private int _SelectedFaceIndex = -1;
        private object _HoverShape;
        private object _SelectedFaceShape;

        /// <summary>
        /// Face-drag state. IFaceDragBegin sets it, each IFaceDragMove reads it through
        /// ZONE_TryApplyDrag, and ZONE_ResetDragState clears it. A plane index of 0 or more marks a
        /// parametric drag; otherwise the base mesh, face triangles and base volume drive a mesh
        /// drag.
        /// </summary>
        private bool _IsDragging;
        private bool _IsDragLimitNotified;
        private int _DragZoneID = -1;
        private int _DragPlaneIndex = -1;
        private double _DragBasePlaneD;
        private double _DragBaseVolume;
        private V3 _DragNormal;
        private Mesh _DragBaseMesh;
        private List<int> _DragFaceTriangles;
        private double _DragFacePlaneD;
        private Point _DragStart;
        /// <summary>
        /// Screen direction of the face normal as a unit vector in pixels, with Y growing downward.
        /// </summary>
        private double _DragScreenX;
        private double _DragScreenY;
        /// <summary>
        /// World distance per pixel of mouse travel along that direction, captured when the drag
        /// starts.
        /// </summary>
        private double _DragWorldPerPixel;
        /// <summary>
        /// The offset last applied with success. Moves that hit the limit leave it unchanged, and
        /// IFaceDragEnd commits it.
        /// </summary>
        private double _DragApplied;

        /// <summary>
        /// _UpdateDepth counts nested public BeginUpdate calls and controls event batching.
        /// _EditDepth counts nested ZONE_BeginEdit calls and controls undo snapshots. The two
        /// counters are independent.
        /// </summary>
        private int _UpdateDepth;
        private bool _IsAnalyzing;
        private bool _IsAnalyzeCanceled;
        private int _EditDepth;
        /// <summary>
        /// Set while a snapshot is applied, so the edits the restore makes neither push nor pop
        /// undo entries.
        /// </summary>
        private bool _IsRestoring;
        private ZonePickMode _PickMode;
        /// <summary>
        /// The pending seed and its marker. The shape objects are scene handles and must be deleted
        /// through ZONE_DeleteShapeObjects when they are replaced.
        /// </summary>
        private V3? _PendingSeed;
        private object _PendingSeedShape;
        private object _PendingPreviewShape;
        private int _PendingPlaneSeq;
        private bool _IsFaceDragEnabled;

        private ZoneStyle _Style = new ZoneStyle();
        private ZoneAnalysisOptions _AnalysisOptions = new ZoneAnalysisOptions();
        private bool _IsFaceVisible = true;

        /// <summary>
        /// IDs collected per event type while _UpdateDepth is above zero, each stored once.
        /// ZONE_FlushPending sends and clears them.
        /// </summary>
        private readonly List<int> _PendingCreated = new List<int>();
        private readonly List<int> _PendingDeleted = new List<int>();
        private readonly List<int> _PendingName = new List<int>();
        private readonly List<int> _PendingVisible = new List<int>();
        private readonly List<int> _PendingSelected = new List<int>();
        private readonly List<int> _PendingColor = new List<int>();
        /// <summary>
        /// A geometry change keeps the first reason recorded for each ID during a batch.
        /// </summary>
        private readonly Dictionary<int, ZoneGeometryChangeReason> _PendingGeometry =
            new Dictionary<int, ZoneGeometryChangeReason>();

        /// <summary>
        /// Each entry is a full snapshot of the registry taken before an edit. The redo stack is
        /// cleared whenever a new edit pushes an undo entry.
        /// </summary>
        private readonly Stack<ZoneSnapshot> _UndoStack = new Stack<ZoneSnapshot>();
        private readonly Stack<ZoneSnapshot> _RedoStack = new Stack<ZoneSnapshot>();
        /// <summary>
        /// The most undo snapshots kept; 0 turns undo off.
        /// </summary>
        private int _UndoLimit = 40;

        /// <summary>
        /// Planes picked for a zone not yet created, with the index of the current one, or -1.
        /// </summary>
        private readonly List<ZonePlaneEntry> _PendingPlanes = new List<ZonePlaneEntry>();
        private int _PendingPlaneIndex = -1;

        /// <summary>
        /// Name formats fill {0} with a number. Face names and pending-plane names go through
        /// LanguageManager with these as fallbacks, while the other names use the formats directly.
        /// </summary>
        private const string ZONE_NAME_FORMAT = "공간 {0}";
        private const string ZONE_FACE_NAME_FORMAT = "면 {0}";
        private const string ZONE_FACE_NAME_KEY = "T01860";
        private const string ZONE_PLANE_NAME_FORMAT = "평면 {0}";
        private const string ZONE_UNION_NAME_FORMAT = "합집합 {0}";
        private const string ZONE_SUBTRACT_NAME_FORMAT = "차집합 {0}";
        private const string ZONE_INTERSECT_NAME_FORMAT = "교집합 {0}";
        private const string ZONE_SPLIT_NAME_FORMAT = "{0} {1}";

        public event ZoneCreatedEventHandler OnZoneCreatedEvent;
        public event ZoneDeletedEventHandler OnZoneDeletedEvent;
        public event ZoneClearedEventHandler OnZoneClearedEvent;
        public event ZoneNameChangedEventHandler OnZoneNameChangedEvent;
        public event ZoneVisibleChangedEventHandler OnZoneVisibleChangedEvent;
        public event ZoneSelectedEventHandler OnZoneSelectedEvent;
        public event ZoneColorChangedEventHandler OnZoneColorChangedEvent;
        public event ZoneGeometryChangedEventHandler OnZoneGeometryChangedEvent;
        public event ZoneAnalysisCompletedEventHandler OnZoneAnalysisCompletedEvent;
        public event ZoneFaceSelectedEventHandler OnZoneFaceSelectedEvent;

        /// <summary>
        /// Each Fire method for an ID list ignores empty input. Inside a BeginUpdate batch it only
        /// records the IDs for the flush in EndUpdate; outside a batch it raises the event at once.
        /// </summary>
        internal void FireZoneCreatedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (ZONE_Accumulate(_PendingCreated, ids)) return;
            OnZoneCreatedEvent?.Invoke(this, new ZoneEventArgs(ids));
        }

        internal void FireZoneDeletedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (ZONE_Accumulate(_PendingDeleted, ids)) return;
            OnZoneDeletedEvent?.Invoke(this, new ZoneEventArgs(ids));
        }

        /// <summary>
        /// The cleared event is never batched and carries no IDs.
        /// </summary>
        internal void FireZoneClearedEvent()
        {
            OnZoneClearedEvent?.Invoke(this, EventArgs.Empty);
        }

        internal void FireZoneNameChangedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (ZONE_Accumulate(_PendingName, ids)) return;
            OnZoneNameChangedEvent?.Invoke(this, new ZoneEventArgs(ids));
        }

        internal void FireZoneVisibleChangedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (ZONE_Accumulate(_PendingVisible, ids)) return;
            OnZoneVisibleChangedEvent?.Invoke(this, new ZoneEventArgs(ids));
        }

        internal void FireZoneSelectedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (ZONE_Accumulate(_PendingSelected, ids)) return;
            OnZoneSelectedEvent?.Invoke(this, new ZoneEventArgs(ids));
        }

        internal void FireZoneColorChangedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (ZONE_Accumulate(_PendingColor, ids)) return;
            OnZoneColorChangedEvent?.Invoke(this, new ZoneEventArgs(ids));
        }

        /// <summary>
        /// Analysis results are never batched, so the event follows each analysis at once.
        /// </summary>
        internal void FireZoneAnalysisCompletedEvent(ZoneAnalysisResult result)
        {
            if (result == null) return;
            OnZoneAnalysisCompletedEvent?.Invoke(this,
                new ZoneAnalysisCompletedEventArgs(result));
        }

        /// <summary>
        /// Geometry changes are batched per ID. A second change to the same ID in one batch keeps
        /// the first reason: FaceMoved followed by Rebuilt reports only FaceMoved.
        /// </summary>
        internal void FireZoneGeometryChangedEvent(int id, ZoneGeometryChangeReason reason)
        {
            if (_UpdateDepth > 0)
            {
                if (!_PendingGeometry.ContainsKey(id)) _PendingGeometry.Add(id, reason);
                return;
            }
            OnZoneGeometryChangedEvent?.Invoke(this,
                new ZoneGeometryChangedEventArgs(id, reason));
        }

        /// <summary>
        /// Face selection is never batched and also reports whether the change came from the view.
        /// </summary>
        internal void FireZoneFaceSelectedEvent(int id, int faceIndex, bool fromView)
        {
            OnZoneFaceSelectedEvent?.Invoke(this,
                new ZoneFaceSelectedEventArgs(id, faceIndex, fromView));
        }

        /// <summary>
        /// Internal notices for the zone UI: the pending-plane list changed, or a short status text
        /// should be shown.
        /// </summary>
        internal event Action PendingPlanesChanged;
        internal event Action<string> StatusMessageChanged;

        internal bool IsPendingPreviewBounded
        {
            get { return _IsPendingPreviewBounded; }
        }

        internal bool IsPendingSeedInside
        {
            get { return _IsPendingSeedInside; }
        }

        public ZoneOperationResult LastOperationResult { get; private set; }

        /// <summary>
        /// Wraps LastOperationResult in the shared status type under the Zone category.
        /// </summary>
        public OperationStatus LastOperationStatus
        {
            get { return OperationStatus.From("Zone", LastOperationResult); }
        }

        public ZonePickMode PickMode
        {
            get { return _PickMode; }
        }

        /// <summary>
        /// Turning face dragging off first cancels a running drag, which puts the face back at its
        /// start, and then clears the face selection.
        /// </summary>
        public bool IsFaceDragEnabled
        {
            get { return _IsFaceDragEnabled; }
            set
            {
                if (_IsFaceDragEnabled == value) return;
                if (!value)
                {
                    IFaceDragCancel();
                    ClearFaceSelection();
                }
                _IsFaceDragEnabled = value;
            }
        }

        /// <summary>
        /// Turning view picking off clears the hover highlight and any pending click.
        /// </summary>
        public bool IsViewPickingEnabled
        {
            get { return _IsViewPickingEnabled; }
            set
            {
                if (_IsViewPickingEnabled == value) return;
                if (!value) ZONE_ResetViewPick();
                _IsViewPickingEnabled = value;
            }
        }

        public int SelectedFaceZoneID
        {
            get { return _SelectedFaceZoneID; }
        }

        public int SelectedFaceIndex
        {
            get { return _SelectedFaceIndex; }
        }

        public int PendingPlaneCount
        {
            get { return _PendingPlanes.Count; }
        }

        public bool IsAnalyzing
        {
            get { return _IsAnalyzing; }
        }

        /// <summary>
        /// Builds a new list of ZoneItem wrappers on each read. Each wrapper is made with the core
        /// and holds only its ID and this manager.
        /// </summary>
        public List<ZoneItem> Items
        {
            get
            {
                var items = new List<ZoneItem>();
                if (VIZCore == null) return items;
                foreach (int id in ZONE_GetIDs())
                    items.Add(ZONE_MakeItem(id));
                return items;
            }
        }

        public int Count
        {
            get { return VIZCore == null ? 0 : _DicZone.Count; }
        }

        /// <summary>
        /// Returns a copy, so changes to it have no effect; SetStyle applies a new style.
        /// </summary>
        public ZoneStyle Style
        {
            get { return _Style.Clone(); }
        }

        /// <summary>
        /// Both get and set copy the options, so a reference the caller keeps cannot change the
        /// stored options.
        /// </summary>
        public ZoneAnalysisOptions AnalysisOptions
        {
            get { return _AnalysisOptions.Clone(); }
            set
            {
                if (value != null) _AnalysisOptions = value.Clone();
            }
        }

        /// <summary>
        /// Changing it redraws every zone with or without its faces.
        /// </summary>
        public bool IsFaceVisible
        {
            get { return _IsFaceVisible; }
            set
            {
                if (_IsFaceVisible == value) return;
                _IsFaceVisible = value;
                ZONE_RefreshAll();
            }
        }

        internal ZoneManager(GalviTecControl ctrl)
            : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }

        private ZoneFaceDragHandler _FaceDragHandler;
        private IDisposable _FaceDragScope;

        private ZoneViewPickHandler _ViewPickHandler;
        private IDisposable _ViewPickScope;
        private bool _IsViewPickingEnabled;
        private bool _ViewPickPending;
        private Point _ViewPickDownPoint;

        /// <summary>
        /// Pushes the view-pick handler, then the face-drag handler, onto the view's input
        /// handlers. _FaceDragScope acts as the attached flag, so a second call while attached adds
        /// nothing. IDetachViewInput disposes both scopes.
        /// </summary>
        internal void IAttachViewInput()
        {
            if (VIZCtrl == null || VIZCtrl.ViewCtrl == null) return;

            if (_FaceDragScope != null) return;

            _ViewPickHandler = new ZoneViewPickHandler(this);
            _ViewPickScope = VIZCtrl.ViewCtrl.PushInputHandler(_ViewPickHandler);

            _FaceDragHandler = new ZoneFaceDragHandler(this);
            _FaceDragScope = VIZCtrl.ViewCtrl.PushInputHandler(_FaceDragHandler);
        }

        private static string ZONE_FaceNameFormat()
        {
            return LanguageManager.GetString(ZONE_FACE_NAME_KEY, ZONE_FACE_NAME_FORMAT);
        }

        /// <summary>
        /// Redraws all zone and pending shapes. Shape handles in the entries and the hover and
        /// face-selection overlays are forgotten without deleting them one by one.
        /// ZONE_DeleteCategoryShapes runs next, then zones and pending shapes are drawn again.
        /// </summary>
        internal void IRestoreShapes()
        {
            if (VIZCore == null) return;
            if (!IsFileOpenedSafe()) return;

            foreach (var entry in ZONE_All())
                entry.Shapes.Clear();

            _SelectedFaceZoneID = -1;
            _SelectedFaceIndex = -1;
            _SelectedFaceShape = null;
            _HoverZoneID = -1;
            _HoverShape = null;

            ZONE_DeleteCategoryShapes();
            ZONE_RefreshAll();
            ZONE_RefreshPendingShapes();
        }

        /// <summary>
        /// Recreates the pending seed marker, plane patches and preview from stored data, at the
        /// same sizes used when they were first made.
        /// </summary>
        private void ZONE_RefreshPendingShapes()
        {
            if (VIZCore == null) return;

            foreach (var plane in _PendingPlanes)
                plane.Shape = null;
            _PendingSeedShape = null;
            _PendingPreviewShape = null;

            if (_PendingSeed.HasValue)
            {
                _PendingSeedShape = ZONE_CreatePointMarker(_PendingSeed.Value,
                    _Style.SeedMarkerColor, 8f);
            }

            double diag = ZONE_SceneDiagonal();
            foreach (var plane in _PendingPlanes)
            {
                plane.Shape = ZONE_CreatePlanePatch(plane.Point, plane.Normal,
                    diag * 0.06, _Style.PreviewColor, 45);
            }

            ZONE_RefreshPendingPreview();
        }

        /// <summary>
        /// Applies the current localized face name format to the faces of every zone.
        /// </summary>
        internal void IRelabelFaces()
        {
            if (VIZCore == null) return;

            string format = ZONE_FaceNameFormat();
            foreach (var entry in ZONE_All())
                ZONE_RelabelFaces(entry, format);
        }

        internal void IRelabelPendingPlanes()
        {
            if (VIZCore == null) return;

            foreach (var plane in _PendingPlanes)
                plane.Name = ZONE_PendingPlaneName(plane.Number);
        }

        private static string ZONE_PendingPlaneName(int number)
        {
            return string.Format(LanguageManager.GetString("T01824", ZONE_PLANE_NAME_FORMAT), number);
        }

        /// <summary>
        /// Disposes each scope returned by PushInputHandler and forgets its handler. It does
        /// nothing when nothing is attached.
        /// </summary>
        internal void IDetachViewInput()
        {
            if (_ViewPickScope != null)
            {
                _ViewPickScope.Dispose();
                _ViewPickScope = null;
                _ViewPickHandler = null;
            }

            if (_FaceDragScope == null) return;
            _FaceDragScope.Dispose();
            _FaceDragScope = null;
            _FaceDragHandler = null;
        }

        /// <summary>
        /// Resets all zone state. It cancels drag, hover and picks, deletes the pending shapes and
        /// the face highlight, clears the obstacle cache and both undo stacks, and empties the
        /// registry. When the registry is already empty, _ZoneID is set to 1 directly.
        /// </summary>
        internal void IClear()
        {
            if (VIZCore == null) return;

            IFaceDragCancel();
            ZONE_ResetViewPick();
            ZONE_ClearPending(false);
            _SelectedFaceZoneID = -1;
            _SelectedFaceIndex = -1;
            if (_SelectedFaceShape != null)
            {
                ZONE_DeleteShapeObjects(new List<object> { _SelectedFaceShape });
                _SelectedFaceShape = null;
            }
            ZONE_InvalidateObstacles();
            _UndoStack.Clear();
            _RedoStack.Clear();
            _EditDepth = 0;

            if (_DicZone.Count == 0)
            {
                _ZoneID = 1;
                return;
            }

            base.BeginUpdate();
            try
            {
                ZONE_ClearRegistry();
            }
            finally
            {
                base.EndUpdate();
            }
        }

        /// <summary>
        /// Opens an undoable edit. Only the outermost call pushes a snapshot of the state before
        /// the change, trims the stack to _UndoLimit and clears redo; nested calls only raise the
        /// count. Nothing is pushed while a restore runs or when undo is off.
        /// </summary>
        private void ZONE_BeginEdit()
        {
            if (_EditDepth == 0 && !_IsRestoring && _UndoLimit > 0)
            {
                _UndoStack.Push(ZONE_CaptureSnapshot());
                while (_UndoStack.Count > _UndoLimit && _UndoLimit > 0) ZONE_TrimUndo();
                _RedoStack.Clear();
            }
            _EditDepth++;
        }

        /// <summary>
        /// Closes an edit. When the outermost edit changed nothing, the snapshot pushed by
        /// ZONE_BeginEdit is popped, so edits with no effect leave no undo step. Each
        /// ZONE_BeginEdit needs exactly one ZONE_EndEdit, normally in a finally block.
        /// </summary>
        private void ZONE_EndEdit(bool changed)
        {
            if (_EditDepth > 0) _EditDepth--;
            if (_EditDepth == 0 && !changed && !_IsRestoring && _UndoStack.Count > 0)
                _UndoStack.Pop();
        }

        /// <summary>
        /// Removes the oldest snapshot. Enumerating a Stack yields the top first, so the oldest is
        /// the last list item; pushing the rest back from the end keeps the order. With A oldest,
        /// then B and C, the list reads C, B, A; A is removed, and B then C are pushed back.
        /// </summary>
        private void ZONE_TrimUndo()
        {
            var entries = new List<ZoneSnapshot>(_UndoStack);
            entries.RemoveAt(entries.Count - 1);
            _UndoStack.Clear();
            for (int i = entries.Count - 1; i >= 0; i--) _UndoStack.Push(entries[i]);
        }

        /// <summary>
        /// Replaces the registry with a snapshot and redraws every zone, hidden ones included.
        /// Events come from comparing the ID sets before and after. Missing IDs are reported as
        /// deleted, new ones as created and every survivor as Rebuilt, all in one batch when
        /// EndUpdate flushes. The face selection is cleared first because its index may not exist
        /// afterwards.
        /// </summary>
        private void ZONE_ApplySnapshot(ZoneSnapshot snapshot)
        {
            if (snapshot == null) return;

            List<int> before = ZONE_GetIDs();
            ClearFaceSelection();
            _IsRestoring = true;
            BeginUpdate();
            try
            {
                ZONE_RestoreSnapshot(snapshot, ZONE_FaceNameFormat());

                // 화면 표시 상태와 무관하게 항상 화면에 표시한다.
                foreach (var entry in ZONE_All())
                    ZONE_CreateShapes(ZONE_PrepareRender(entry, _Style, _IsFaceVisible));
            }
            finally
            {
                // The event work runs in finally, so events and EndUpdate still happen when the
                // restore throws.
                List<int> after = ZONE_GetIDs();
                var deleted = new List<int>();
                foreach (int id in before)
                    if (!after.Contains(id)) deleted.Add(id);
                var created = new List<int>();
                foreach (int id in after)
                    if (!before.Contains(id)) created.Add(id);
                FireZoneDeletedEvent(deleted);
                FireZoneCreatedEvent(created);
                foreach (int id in after)
                    if (!created.Contains(id))
                        FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.Rebuilt);
                EndUpdate();
                // _IsRestoring is cleared only after EndUpdate, so any zone edits made by handlers
                // of the flushed events also skip undo recording.
                _IsRestoring = false;
            }
        }

        private ZoneItem ZONE_MakeItem(int id)
        {
            return new ZoneItem(VIZCore) { _ID = id, _ZoneManager = this };
        }

        /// <summary>
        /// Returns true when the IDs were queued because a batch is open; an ID is stored only
        /// once.
        /// </summary>
        private bool ZONE_Accumulate(List<int> pending, List<int> ids)
        {
            if (_UpdateDepth <= 0) return false;
            foreach (int id in ids)
                if (!pending.Contains(id)) pending.Add(id);
            return true;
        }

        /// <summary>
        /// These helpers record LastOperationResult and return the value that callers pass straight
        /// back: false or -1 for failure, true or the ID for success.
        /// </summary>
        private bool ZONE_Fail(ZoneOperationResult reason)
        {
            LastOperationResult = reason;
            return false;
        }

        private bool ZONE_Ok()
        {
            LastOperationResult = ZoneOperationResult.Succeeded;
            return true;
        }

        private int ZONE_FailId(ZoneOperationResult reason)
        {
            LastOperationResult = reason;
            return -1;
        }

        private int ZONE_OkId(int id)
        {
            LastOperationResult = ZoneOperationResult.Succeeded;
            return id;
        }

        // 이미 일괄 갱신 중이면 중첩하지 않는다(호출부가 직접 닫는다).
        private bool ZONE_LockRender()
        {
            // Only the base render lock is taken, not _UpdateDepth, so events from the guarded
            // change still fire at once. The return value tells ZONE_UnlockRender whether to
            // release the lock.
            if (_UpdateDepth > 0) return false;
            base.BeginUpdate();
            return true;
        }

        private void ZONE_UnlockRender(bool locked)
        {
            if (locked) base.EndUpdate();
        }

        /// <summary>
        /// Redraws one zone by removing its shapes before creating new ones, the opposite order to
        /// ZONE_RefreshAll.
        /// </summary>
        private void ZONE_Refresh(ZoneEntry entry)
        {
            if (entry == null) return;
            ZONE_RemoveShapes(entry);
            ZONE_CreateShapes(ZONE_PrepareRender(entry, _Style, _IsFaceVisible));
        }

        // 전체 다시 그린다.
        //
        // 새 객체를 모두 만든 뒤에 이전 객체를 모아 한 번에 삭제한다.
        // (이전 객체를 먼저 삭제해 두면 그 순간 둘 다 화면에 안 보이게 된다)
        private void ZONE_RefreshAll()
        {
            if (VIZCore == null) return;

            List<ZoneEntry> all = ZONE_All();
            if (all.Count == 0) return;

            base.BeginUpdate();
            try
            {
                var prepared = new List<ZoneRenderData>(all.Count);
                var previous = new List<object>();
                foreach (var entry in all)
                {
                    prepared.Add(ZONE_PrepareRender(entry, _Style, _IsFaceVisible));
                    previous.AddRange(entry.Shapes);
                    entry.Shapes.Clear();
                }

                foreach (var data in prepared) ZONE_CreateShapes(data);
                ZONE_DeleteShapeObjects(previous);
            }
            finally
            {
                base.EndUpdate();
            }
        }

        /// <summary>
        /// Replaces a zone's half-spaces and mesh when the new set still bounds a non-empty solid,
        /// then rebuilds faces and shapes. Fewer than 4 half-spaces or an empty result leave the
        /// entry as it was and return false. PlaneOffsets are not touched; each caller updates them
        /// after success. The step is one undo edit, dropped when nothing changed.
        /// </summary>
        private bool ZONE_RebuildEntry(ZoneEntry entry, List<HalfSpace> spaces)
        {
            if (entry == null || spaces == null || spaces.Count < 4) return false;

            ZONE_BeginEdit();
            bool locked = ZONE_LockRender();
            bool changed = false;
            try
            {
                Mesh mesh = ZONE_BuildConvex(spaces);
                if (mesh == null || mesh.IsEmpty) return false;
                entry.SourcePlanes = spaces;
                entry.Mesh = mesh;
                ZONE_RebuildFaces(entry, ZONE_FaceNameFormat());
                ZONE_Refresh(entry);
                changed = true;
                return true;
            }
            finally
            {
                ZONE_UnlockRender(locked);
                ZONE_EndEdit(changed);
            }
        }

        /// <summary>
        /// A null or empty name becomes the default format filled with _ZoneID.
        /// </summary>
        private string ZONE_DefaultName(string name)
        {
            if (!string.IsNullOrEmpty(name)) return name;
            return string.Format(ZONE_NAME_FORMAT, _ZoneID);
        }

        /// <summary>
        /// Registers a prepared entry. It sets the current default colours, replacing any already
        /// on the entry, builds the face groups, registers and draws the entry, and raises the
        /// created event. Returns the new ID or -1; the undo snapshot is kept only on success.
        /// </summary>
        private int ZONE_Add(ZoneEntry entry)
        {
            ZONE_BeginEdit();
            bool changed = false;
            try
            {
                entry.FaceColor = _Style.FaceColor;
                entry.LineColor = _Style.LineColor;

                ZONE_RebuildFaces(entry, ZONE_FaceNameFormat());
                int id = ZONE_Register(entry);
                if (id < 0) return -1;
                ZONE_Refresh(entry);
                changed = true;
                FireZoneCreatedEvent(new List<int> { id });
                return id;
            }
            finally
            {
                ZONE_EndEdit(changed);
            }
        }

        /// <summary>
        /// Compares an entry with its scene shapes: how many handles it holds, how many still exist
        /// and how many are visible.
        /// </summary>
        private ZoneShapeDiagnostic ZONE_Diagnose(ZoneEntry entry)
        {
            var item = new ZoneShapeDiagnostic();
            if (entry == null) return item;

            ZONE_CountShapes(entry, out int alive, out int visible);
            item.ID = entry.ID;
            item.EntryVisible = entry.Visible;
            item.HasMesh = entry.Mesh != null && !entry.Mesh.IsEmpty;
            item.ShapeCount = entry.Shapes == null ? 0 : entry.Shapes.Count;
            item.AliveShapeCount = alive;
            item.VisibleShapeCount = visible;
            item.IsMismatched = ZONE_IsShapeMismatched(item);
            return item;
        }

        /// <summary>
        /// A zone without a mesh must have no shapes. A zone with a mesh needs at least one shape,
        /// all of them alive, with all visible when the entry is visible and none visible when it
        /// is hidden. A visible zone with 3 live shapes, 2 of them visible, is a mismatch.
        /// </summary>
        private bool ZONE_IsShapeMismatched(ZoneShapeDiagnostic item)
        {
            if (!item.HasMesh) return item.ShapeCount != 0;

            if (item.ShapeCount == 0) return true;
            if (item.AliveShapeCount < item.ShapeCount) return true;
            if (item.EntryVisible)
                return item.VisibleShapeCount != item.AliveShapeCount;
            return item.VisibleShapeCount != 0;
        }

        /// <summary>
        /// Opens an event batch and a render lock. Calls nest, and the outermost EndUpdate sends
        /// the collected events, so each call needs an EndUpdate in a finally block.
        /// </summary>
        public void BeginUpdate()
        {
            _UpdateDepth++;
            base.BeginUpdate();
        }

        /// <summary>
        /// The base lock is released before the flush, so event handlers run outside the render
        /// lock.
        /// </summary>
        public void EndUpdate()
        {
            if (_UpdateDepth > 0) _UpdateDepth--;
            base.EndUpdate();
            if (_UpdateDepth > 0) return;
            ZONE_FlushPending();
        }

        /// <summary>
        /// Sends collected events in a fixed order: created, deleted, name, visible, selected,
        /// colour, then one geometry event per ID. Each queue is copied and cleared before its
        /// event is raised, so a handler that fires new events finds it empty.
        /// </summary>
        private void ZONE_FlushPending()
        {
            if (_PendingCreated.Count > 0)
            {
                var ids = new List<int>(_PendingCreated);
                _PendingCreated.Clear();
                OnZoneCreatedEvent?.Invoke(this, new ZoneEventArgs(ids));
            }
            if (_PendingDeleted.Count > 0)
            {
                var ids = new List<int>(_PendingDeleted);
                _PendingDeleted.Clear();
                OnZoneDeletedEvent?.Invoke(this, new ZoneEventArgs(ids));
            }
            if (_PendingName.Count > 0)
            {
                var ids = new List<int>(_PendingName);
                _PendingName.Clear();
                OnZoneNameChangedEvent?.Invoke(this, new ZoneEventArgs(ids));
            }
            if (_PendingVisible.Count > 0)
            {
                var ids = new List<int>(_PendingVisible);
                _PendingVisible.Clear();
                OnZoneVisibleChangedEvent?.Invoke(this, new ZoneEventArgs(ids));
            }
            if (_PendingSelected.Count > 0)
            {
                var ids = new List<int>(_PendingSelected);
                _PendingSelected.Clear();
                OnZoneSelectedEvent?.Invoke(this, new ZoneEventArgs(ids));
            }
            if (_PendingColor.Count > 0)
            {
                var ids = new List<int>(_PendingColor);
                _PendingColor.Clear();
                OnZoneColorChangedEvent?.Invoke(this, new ZoneEventArgs(ids));
            }
            if (_PendingGeometry.Count > 0)
            {
                var changed = new Dictionary<int, ZoneGeometryChangeReason>(_PendingGeometry);
                _PendingGeometry.Clear();
                foreach (var kv in changed)
                    OnZoneGeometryChangedEvent?.Invoke(this,
                        new ZoneGeometryChangedEventArgs(kv.Key, kv.Value));
            }
        }

        /// <summary>
        /// Creates a parametric box zone from the box's half-spaces with the given margin. The box
        /// faces become the zone's planes and the centroid becomes its seed. Fewer than six
        /// half-spaces or an empty solid return -1.
        /// </summary>
        public int CreateZoneFromBoundBox(BoundBox3D box, string name, float margin = 0f)
        {
            if (VIZCore == null || box == null) return -1;

            var spaces = ZONE_BoxToHalfSpaces(box, margin);
            if (spaces.Count < 6) return -1;

            Mesh mesh = ZONE_BuildConvex(spaces);
            if (mesh == null || mesh.IsEmpty) return -1;

            var entry = new ZoneEntry
            {
                Name = ZONE_DefaultName(name),
                Mesh = mesh,
                SourcePlanes = spaces,
                PlaneOffsets = new List<double>(new double[spaces.Count]),
                SourceSeed = mesh.Centroid()
            };
            return ZONE_Add(entry);
        }

        /// <summary>
        /// Creates a mesh-only zone from an indexed triangle list. It needs at least 4 vertices and
        /// 12 indices, enough for a tetrahedron. Triangles with an index out of range are skipped,
        /// and a trailing incomplete triangle is ignored. Returns -1 when nothing usable is left
        /// after Clean.
        /// </summary>
        public int CreateZoneFromMesh(List<Vertex3D> vertices, List<int> indices, string name)
        {
            if (VIZCore == null) return -1;
            if (vertices == null || indices == null) return -1;
            if (vertices.Count < 4 || indices.Count < 12) return -1;

            var mesh = new Mesh();
            for (int i = 0; i + 2 < indices.Count; i += 3)
            {
                int ia = indices[i];
                int ib = indices[i + 1];
                int ic = indices[i + 2];
                if (ia < 0 || ib < 0 || ic < 0) continue;
                if (ia >= vertices.Count || ib >= vertices.Count || ic >= vertices.Count) continue;
                mesh.AddTriangle(ZONE_ToV3(vertices[ia]),
                    ZONE_ToV3(vertices[ib]), ZONE_ToV3(vertices[ic]));
            }
            if (mesh.IsEmpty) return -1;
            mesh.Clean();
            if (mesh.IsEmpty) return -1;

            var entry = new ZoneEntry
            {
                Name = ZONE_DefaultName(name),
                Mesh = mesh
            };
            return ZONE_Add(entry);
        }

        public int CreateZoneFromMesh(TriangleMesh mesh, string name)
        {
            if (VIZCore == null || mesh == null || mesh.IsEmpty) return -1;
            // Converts each vertex position and index into the list form before calling the
            // overload above.
            return CreateZoneFromMesh(mesh.Vertices.ConvertAll(v => new Vertex3D(v.Position)), mesh.Indices.ConvertAll(i => (int)i), name);
        }

        /// <summary>
        /// Recreates a zone from a definition. Four or more planes are tried first with PlanesOnly
        /// closing and oriented by the definition's seed. If that fails and mesh data exists, the
        /// mesh path is tried. The description and hidden state are applied afterwards.
        /// </summary>
        public int Add(ZoneDefinition definition)
        {
            if (VIZCore == null || definition == null) return -1;

            int created = -1;
            if (definition.Planes != null && definition.Planes.Count >= 4)
            {
                created = CreateZoneFromPlanes(definition.Planes, definition.Seed,
                    definition.Name, ZoneClosing.PlanesOnly);
            }
            if (created < 0 && definition.Vertices != null && definition.Indices != null)
            {
                created = CreateZoneFromMesh(definition.Vertices, definition.Indices, definition.Name);
            }
            if (created < 0) return -1;

            if (!string.IsNullOrEmpty(definition.Description)) SetDescription(created, definition.Description);
            if (!definition.Visible) SetVisible(created, false);
            return ZONE_OkId(created);
        }

        /// <summary>
        /// Adds every definition in one undo step and one event batch. Failed definitions are
        /// skipped, and only positive IDs are returned.
        /// </summary>
        public List<int> Add(List<ZoneDefinition> definitions)
        {
            var createdIds = new List<int>();
            if (VIZCore == null || definitions == null) return createdIds;

            ZONE_BeginEdit();
            BeginUpdate();
            try
            {
                foreach (var definition in definitions)
                {
                    int id = Add(definition);
                    if (id > 0) createdIds.Add(id);
                }
            }
            finally
            {
                EndUpdate();
                ZONE_EndEdit(createdIds.Count > 0);
            }
            return createdIds;
        }

        /// <summary>
        /// Each box becomes a zone named prefix 1, prefix 2 and so on by its list position, so a
        /// skipped box leaves a gap in the numbering. Without a prefix, default names are used.
        /// </summary>
        public List<int> CreateZonesFromBoundBoxes(List<BoundBox3D> boxes, string namePrefix, float margin = 0f)
        {
            var ids = new List<int>();
            if (VIZCore == null || boxes == null) return ids;

            ZONE_BeginEdit();
            BeginUpdate();
            try
            {
                for (int i = 0; i < boxes.Count; i++)
                {
                    string name = string.IsNullOrEmpty(namePrefix)
                        ? null : string.Format(ZONE_SPLIT_NAME_FORMAT, namePrefix, i + 1);
                    int id = CreateZoneFromBoundBox(boxes[i], name, margin);
                    if (id > 0) ids.Add(id);
                }
            }
            finally
            {
                EndUpdate();
                ZONE_EndEdit(ids.Count > 0);
            }
            return ids;
        }

        public ZoneItem GetItem(int id)
        {
            if (VIZCore == null) return null;
            if (!ZONE_Contains(id)) return null;
            return ZONE_MakeItem(id);
        }

        public List<ZoneItem> GetItems(List<int> ids)
        {
            var items = new List<ZoneItem>();
            if (VIZCore == null || ids == null) return items;

            foreach (int id in ids)
                if (ZONE_Contains(id)) items.Add(ZONE_MakeItem(id));
            return items;
        }

        public bool Contains(int id)
        {
            if (VIZCore == null) return false;
            return ZONE_Contains(id);
        }

        public List<int> GetIDs()
        {
            if (VIZCore == null) return new List<int>();
            return ZONE_GetIDs();
        }

        /// <summary>
        /// Deletes one zone. Face selection and hover on it are cleared first, so no overlay
        /// outlives the zone. The deletion event is sent after the render lock is released, and is
        /// batched when a BeginUpdate is open.
        /// </summary>
        public bool Delete(int id)
        {
            if (VIZCore == null) return false;
            if (!ZONE_Contains(id)) return false;

            if (_SelectedFaceZoneID == id) ClearFaceSelection();
            if (_HoverZoneID == id) ZONE_SetHover(-1);

            ZONE_BeginEdit();
            base.BeginUpdate();
            try
            {
                ZONE_Unregister(id);
            }
            finally
            {
                base.EndUpdate();
                ZONE_EndEdit(true);
            }

            // 화면 표시 여부와 관계없이 객체를 지웠다. 이벤트도 표시 여부와 무관하게 보낸다.
            FireZoneDeletedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        /// <summary>
        /// Deletes several zones in one undo step. Unknown IDs are skipped, and only the IDs
        /// actually removed are reported.
        /// </summary>
        public void Delete(List<int> ids)
        {
            if (VIZCore == null || ids == null || ids.Count == 0) return;

            var deleted = new List<int>();
            if (ids.Contains(_SelectedFaceZoneID)) ClearFaceSelection();

            ZONE_BeginEdit();
            base.BeginUpdate();
            try
            {
                foreach (int id in ids)
                {
                    if (!ZONE_Unregister(id)) continue;
                    deleted.Add(id);
                }
            }
            finally
            {
                base.EndUpdate();
                ZONE_EndEdit(deleted.Count > 0);
            }
            // 화면 표시 여부와 관계없이 객체를 지웠다. 이벤트도 표시 여부와 무관하게 보낸다.
            FireZoneDeletedEvent(deleted);
        }

        /// <summary>
        /// Removes every zone in one undo step, then raises the cleared event once without
        /// batching.
        /// </summary>
        public void Clear()
        {
            if (VIZCore == null) return;
            if (_DicZone.Count == 0) return;

            ClearFaceSelection();
            ZONE_SetHover(-1);
            ZONE_BeginEdit();
            base.BeginUpdate();
            try
            {
                ZONE_ClearRegistry();
            }
            finally
            {
                base.EndUpdate();
                ZONE_EndEdit(true);
            }
            // 화면 표시 여부와 관계없이 초기화한다. 이벤트도 표시 여부와 무관하게 보낸다.
            FireZoneClearedEvent();
        }

        /// <summary>
        /// A null name is refused, and renaming to the current name returns false with no event.
        /// </summary>
        public bool SetName(int id, string name)
        {
            if (VIZCore == null || name == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (entry.Name == name) return false;

            entry.Name = name;
            FireZoneNameChangedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        /// <summary>
        /// Pairs IDs and names by position up to the shorter list, so all rename events come out in
        /// one batch.
        /// </summary>
        public void SetNames(List<int> ids, List<string> names)
        {
            if (VIZCore == null || ids == null || names == null) return;
            int count = Math.Min(ids.Count, names.Count);
            if (count == 0) return;

            BeginUpdate();
            try
            {
                for (int i = 0; i < count; i++)
                    SetName(ids[i], names[i]);
            }
            finally
            {
                EndUpdate();
            }
        }

        public string GetName(int id)
        {
            if (VIZCore == null) return string.Empty;
            return ZONE_Get(id)?.Name ?? string.Empty;
        }

        /// <summary>
        /// Descriptions change without any event.
        /// </summary>
        public bool SetDescription(int id, string description)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (entry.Description == description) return false;
            entry.Description = description;
            return ZONE_Ok();
        }

        public string GetDescription(int id)
        {
            if (VIZCore == null) return string.Empty;
            return ZONE_Get(id)?.Description ?? string.Empty;
        }

        /// <summary>
        /// The tag is stored as given, without any event.
        /// </summary>
        public bool SetTag(int id, object tag)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            entry.Tag = tag;
            return ZONE_Ok();
        }

        public object GetTag(int id)
        {
            if (VIZCore == null) return null;
            return ZONE_Get(id)?.Tag;
        }

        /// <summary>
        /// Shows or hides a zone by switching its shapes' visibility without redrawing. Hiding
        /// first drops face selection and hover on that zone, since hidden zones take neither.
        /// </summary>
        public bool SetVisible(int id, bool visible)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (entry.Visible == visible) return false;
            if (!visible && _SelectedFaceZoneID == id) ClearFaceSelection();
            if (!visible && _HoverZoneID == id) ZONE_SetHover(-1);

            bool locked = ZONE_LockRender();
            try
            {
                entry.Visible = visible;
                // 다시 그리지 않고 보이기 상태만 바꾼다(조각별 가시성)
                ZONE_SetShapesVisible(entry, visible);
            }
            finally
            {
                ZONE_UnlockRender(locked);
            }
            FireZoneVisibleChangedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        public void SetVisible(List<int> ids, bool visible)
        {
            if (VIZCore == null || ids == null) return;
            BeginUpdate();
            try
            {
                foreach (int id in ids)
                    SetVisible(id, visible);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void SetVisible(bool visible)
        {
            SetVisible(GetIDs(), visible);
        }

        public bool GetVisible(int id)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            return entry != null && entry.Visible;
        }

        /// <summary>
        /// Selection redraws the zone through ZONE_Refresh, unlike visibility, which only switches
        /// shapes on or off.
        /// </summary>
        public bool SetSelected(int id, bool selected)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (entry.Selected == selected) return false;

            bool locked = ZONE_LockRender();
            try
            {
                entry.Selected = selected;
                ZONE_Refresh(entry);
            }
            finally
            {
                ZONE_UnlockRender(locked);
            }
            FireZoneSelectedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        public void SetSelected(List<int> ids, bool selected)
        {
            if (VIZCore == null || ids == null) return;
            BeginUpdate();
            try
            {
                foreach (int id in ids)
                    SetSelected(id, selected);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void SetSelected(bool selected)
        {
            SetSelected(GetIDs(), selected);
        }

        /// <summary>
        /// Makes the given IDs the only selected ones and deselects every other zone. IDs not in
        /// the registry are ignored, and one batched event carries every zone that changed.
        /// </summary>
        public void SetSelectedOnly(List<int> ids)
        {
            if (VIZCore == null) return;

            var selection = ids ?? new List<int>();
            BeginUpdate();
            try
            {
                foreach (int id in GetIDs())
                    SetSelected(id, selection.Contains(id));
            }
            finally
            {
                EndUpdate();
            }
        }

        public bool GetSelected(int id)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            return entry != null && entry.Selected;
        }

        public List<int> GetSelectedItems()
        {
            var ids = new List<int>();
            if (VIZCore == null) return ids;

            foreach (int id in ZONE_GetIDs())
                if (ZONE_Get(id).Selected) ids.Add(id);
            return ids;
        }

        /// <summary>
        /// Governs only view hover and click picking. A zone that is no longer pickable loses its
        /// hover at once. Face dragging ignores this flag.
        /// </summary>
        public bool SetViewPickable(int id, bool pickable)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (entry.ViewPickable == pickable) return false;

            entry.ViewPickable = pickable;
            if (!pickable && _HoverZoneID == id) ZONE_SetHover(-1);
            return ZONE_Ok();
        }

        public bool GetViewPickable(int id)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            return entry != null && entry.ViewPickable;
        }

        public bool SetFaceColor(int id, Color color)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            // Colours are compared by ARGB value, so a named colour and an equal ARGB value count
            // as the same and cause no redraw.
            if (entry.FaceColor.ToArgb() == color.ToArgb()) return false;

            bool locked = ZONE_LockRender();
            try
            {
                entry.FaceColor = color;
                ZONE_Refresh(entry);
            }
            finally
            {
                ZONE_UnlockRender(locked);
            }
            FireZoneColorChangedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        public bool SetLineColor(int id, Color color)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (entry.LineColor.ToArgb() == color.ToArgb()) return false;

            bool locked = ZONE_LockRender();
            try
            {
                entry.LineColor = color;
                ZONE_Refresh(entry);
            }
            finally
            {
                ZONE_UnlockRender(locked);
            }
            FireZoneColorChangedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        public bool SetColor(int id, Color face, Color line)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (entry.FaceColor.ToArgb() == face.ToArgb() &&
                entry.LineColor.ToArgb() == line.ToArgb()) return false;

            bool locked = ZONE_LockRender();
            try
            {
                entry.FaceColor = face;
                entry.LineColor = line;
                ZONE_Refresh(entry);
            }
            finally
            {
                ZONE_UnlockRender(locked);
            }
            FireZoneColorChangedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        public void SetColor(List<int> ids, Color face, Color line)
        {
            if (VIZCore == null || ids == null) return;
            BeginUpdate();
            try
            {
                foreach (int id in ids)
                    SetColor(id, face, line);
            }
            finally
            {
                EndUpdate();
            }
        }

        public Color GetFaceColor(int id)
        {
            if (VIZCore == null) return Color.Empty;
            var entry = ZONE_Get(id);
            return entry == null ? Color.Empty : entry.FaceColor;
        }

        public Color GetLineColor(int id)
        {
            if (VIZCore == null) return Color.Empty;
            var entry = ZONE_Get(id);
            return entry == null ? Color.Empty : entry.LineColor;
        }

        /// <summary>
        /// Values below zero become -1 and values above 100 become 100: -5 gives -1, 150 gives 100,
        /// and 40 stays 40. Opacity changes raise the colour event.
        /// </summary>
        public bool SetFaceOpacity(int id, int opacity)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);

            int value = opacity < 0 ? -1 : Math.Min(100, opacity);
            if (entry.FaceOpacity == value) return false;

            bool locked = ZONE_LockRender();
            try
            {
                entry.FaceOpacity = value;
                ZONE_Refresh(entry);
            }
            finally
            {
                ZONE_UnlockRender(locked);
            }
            FireZoneColorChangedEvent(new List<int> { id });
            return ZONE_Ok();
        }

        public int GetFaceOpacity(int id)
        {
            if (VIZCore == null) return -1;
            var entry = ZONE_Get(id);
            return entry == null ? -1 : entry.FaceOpacity;
        }

        // 기본 스타일을 바꾸고 기본 색을 쓰는 공간에만 반영한다. 지정한 공간의 색은 유지한다
        public void SetStyle(ZoneStyle style)
        {
            if (VIZCore == null || style == null) return;

            Color oldFace = _Style.FaceColor;
            Color oldLine = _Style.LineColor;
            _Style = style.Clone();

            // For example, if the default face colour changes from blue to green, zones still blue
            // turn green while a zone set to red stays red. A zone is reported when either of its
            // colours followed the new default.
            var changed = new List<int>();
            foreach (var entry in ZONE_All())
            {
                bool applied = false;
                if (entry.FaceColor.ToArgb() == oldFace.ToArgb() &&
                    oldFace.ToArgb() != _Style.FaceColor.ToArgb())
                {
                    entry.FaceColor = _Style.FaceColor;
                    applied = true;
                }
                if (entry.LineColor.ToArgb() == oldLine.ToArgb() &&
                    oldLine.ToArgb() != _Style.LineColor.ToArgb())
                {
                    entry.LineColor = _Style.LineColor;
                    applied = true;
                }
                if (applied) changed.Add(entry.ID);
            }
            // Every zone is redrawn, including those that kept their colours, since other style
            // values may have changed.
            ZONE_RefreshAll();
            FireZoneColorChangedEvent(changed);
        }

        /// <summary>
        /// A missing core or an unknown zone reports Mesh.
        /// </summary>
        public ZoneKind GetKind(int id)
        {
            if (VIZCore == null) return ZoneKind.Mesh;
            var entry = ZONE_Get(id);
            if (entry == null) return ZoneKind.Mesh;
            return entry.IsParametric ? ZoneKind.Parametric : ZoneKind.Mesh;
        }

        public double GetVolume(int id)
        {
            if (VIZCore == null) return 0;
            var entry = ZONE_Get(id);
            return entry == null ? 0 : entry.Volume;
        }

        public List<double> GetVolume(List<int> ids)
        {
            var values = new List<double>();
            if (VIZCore == null || ids == null) return values;
            foreach (int id in ids) values.Add(GetVolume(id));
            return values;
        }

        public double GetSurfaceArea(int id)
        {
            if (VIZCore == null) return 0;
            var entry = ZONE_Get(id);
            return entry == null ? 0 : entry.SurfaceArea;
        }

        public List<double> GetSurfaceArea(List<int> ids)
        {
            var values = new List<double>();
            if (VIZCore == null || ids == null) return values;
            foreach (int id in ids) values.Add(GetSurfaceArea(id));
            return values;
        }

        public BoundBox3D GetBoundBox(int id)
        {
            if (VIZCore == null) return new BoundBox3D();
            return ZONE_BoundBox(ZONE_Get(id));
        }

        /// <summary>
        /// Merges the mesh bounds of the listed zones into one float box. Unknown or empty zones
        /// are skipped, and a default box is returned when none are left.
        /// </summary>
        public BoundBox3D GetTotalBoundBox(List<int> ids)
        {
            if (VIZCore == null || ids == null || ids.Count == 0) return new BoundBox3D();

            bool first = false;
            float minX = 0, minY = 0, minZ = 0, maxX = 0, maxY = 0, maxZ = 0;
            foreach (int id in ids)
            {
                var entry = ZONE_Get(id);
                if (entry == null || entry.Mesh == null || entry.Mesh.IsEmpty) continue;
                entry.Mesh.GetBounds(out V3 lo, out V3 hi);
                if (!first)
                {
                    minX = (float)lo.X; minY = (float)lo.Y; minZ = (float)lo.Z;
                    maxX = (float)hi.X; maxY = (float)hi.Y; maxZ = (float)hi.Z;
                    first = true;
                    continue;
                }
                minX = Math.Min(minX, (float)lo.X);
                minY = Math.Min(minY, (float)lo.Y);
                minZ = Math.Min(minZ, (float)lo.Z);
                maxX = Math.Max(maxX, (float)hi.X);
                maxY = Math.Max(maxY, (float)hi.Y);
                maxZ = Math.Max(maxZ, (float)hi.Z);
            }

            if (!first) return new BoundBox3D();
            return new BoundBox3D(minX, minY, minZ, maxX, maxY, maxZ);
        }

        /// <summary>
        /// Returns the centre of the mesh's axis-aligned bounds, which for uneven shapes differs
        /// from the centroid.
        /// </summary>
        public Vector3D GetCenter(int id)
        {
            if (VIZCore == null) return new Vector3D();
            var entry = ZONE_Get(id);
            if (entry == null || entry.Mesh == null || entry.Mesh.IsEmpty) return new Vector3D();

            entry.Mesh.GetBounds(out V3 lo, out V3 hi);
            return ZONE_ToVector3D((lo + hi) * 0.5);
        }

        /// <summary>
        /// Returns false both for a point outside and for an unknown ID; only the unknown ID
        /// records ZoneNotFound.
        /// </summary>
        public bool ContainsPoint(int id, Vector3D point)
        {
            if (VIZCore == null || point == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            return ZONE_PointInZone(entry, ZONE_ToV3(point));
        }

        public TriangleMesh GetTriangleMesh(int id)
        {
            if (VIZCore == null) return null;
            var entry = ZONE_Get(id);
            if (entry == null) return null;
            return ZONE_GetTriangleMesh(entry, entry.FaceColor);
        }

        public bool GetMesh(int id, out List<Vertex3D> vertices, out List<int> indices)
        {
            vertices = new List<Vertex3D>();
            indices = new List<int>();
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            ZONE_GetMeshData(entry, out vertices, out indices);
            return indices.Count > 0;
        }

        /// <summary>
        /// Lists a parametric zone's half-spaces in order. Offsets past the end of PlaneOffsets
        /// read as 0. Names use the plane format directly, without localization.
        /// </summary>
        public List<ZonePlaneItem> GetPlanes(int id)
        {
            var items = new List<ZonePlaneItem>();
            if (VIZCore == null) return items;

            var entry = ZONE_Get(id);
            if (entry == null || !entry.IsParametric) return items;

            for (int i = 0; i < entry.SourcePlanes.Count; i++)
            {
                items.Add(new ZonePlaneItem
                {
                    Index = i,
                    Name = string.Format(ZONE_PLANE_NAME_FORMAT, i + 1),
                    Plane = ZONE_ToPlane3D(entry.SourcePlanes[i]),
                    Normal = ZONE_ToVector3D(entry.SourcePlanes[i].N),
                    Offset = entry.PlaneOffsets != null && i < entry.PlaneOffsets.Count
                        ? (float)entry.PlaneOffsets[i] : 0f
                });
            }
            return items;
        }

        public int GetPlaneCount(int id)
        {
            if (VIZCore == null) return 0;
            var entry = ZONE_Get(id);
            return entry == null || entry.SourcePlanes == null ? 0 : entry.SourcePlanes.Count;
        }

        /// <summary>
        /// Appends a half-space as given, with no orientation step, and a zero offset. At 32 planes
        /// it returns false without recording a reason. The offset list is replaced only after the
        /// rebuild succeeds, so a failed rebuild leaves both lists unchanged.
        /// </summary>
        public bool AddPlane(int id, Plane3D plane)
        {
            if (VIZCore == null || plane == null) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);
            if (entry.SourcePlanes.Count >= 32) return false;

            var spaces = new List<HalfSpace>(entry.SourcePlanes);
            spaces.Add(ZONE_ToHalfSpace(plane));

            var offsets = new List<double>(entry.PlaneOffsets ?? new List<double>());
            offsets.Add(0);

            if (!ZONE_RebuildEntry(entry, spaces)) return ZONE_Fail(ZoneOperationResult.NotClosedSolid);

            entry.PlaneOffsets = offsets;
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.PlaneChanged);
            return ZONE_Ok();
        }

        // 평면을 바꾼다(파라메트릭 공간 전용).
        // 이전의 오프셋은 이전 형상에 대한 값이라 초기화한다
        public bool SetPlane(int id, int planeIndex, Plane3D plane)
        {
            if (VIZCore == null || plane == null) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);
            if (planeIndex < 0 || planeIndex >= entry.SourcePlanes.Count)
                return ZONE_Fail(ZoneOperationResult.InvalidArgument);

            var spaces = new List<HalfSpace>(entry.SourcePlanes);
            spaces[planeIndex] = ZONE_ToHalfSpace(plane);

            if (!ZONE_RebuildEntry(entry, spaces)) return ZONE_Fail(ZoneOperationResult.NotClosedSolid);

            if (entry.PlaneOffsets != null && planeIndex < entry.PlaneOffsets.Count)
                entry.PlaneOffsets[planeIndex] = 0;
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.PlaneChanged);
            return ZONE_Ok();
        }

        public bool DeletePlane(int id, int planeIndex)
        {
            if (VIZCore == null) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);
            if (planeIndex < 0 || planeIndex >= entry.SourcePlanes.Count)
                return ZONE_Fail(ZoneOperationResult.InvalidArgument);
            // Four planes are the fewest that can bound a solid, so going below that returns false
            // without recording a reason.
            if (entry.SourcePlanes.Count <= 4) return false;   // 최소 4면

            var spaces = new List<HalfSpace>(entry.SourcePlanes);
            spaces.RemoveAt(planeIndex);

            var offsets = new List<double>(entry.PlaneOffsets ?? new List<double>());
            if (planeIndex < offsets.Count) offsets.RemoveAt(planeIndex);

            if (!ZONE_RebuildEntry(entry, spaces)) return ZONE_Fail(ZoneOperationResult.NotClosedSolid);

            entry.PlaneOffsets = offsets;
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.PlaneChanged);
            return ZONE_Ok();
        }

        /// <summary>
        /// The flipped plane's stored offset is negated along with its D.
        /// </summary>
        public bool FlipPlane(int id, int planeIndex)
        {
            if (VIZCore == null) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);
            if (planeIndex < 0 || planeIndex >= entry.SourcePlanes.Count)
                return ZONE_Fail(ZoneOperationResult.InvalidArgument);

            var spaces = new List<HalfSpace>(entry.SourcePlanes);
            HalfSpace hs = spaces[planeIndex];
            // (N, D) 의 부호를 뒤집으면 반공간이 바뀐다
            spaces[planeIndex] = new HalfSpace(
                new V3(-hs.N.X, -hs.N.Y, -hs.N.Z), -hs.D);

            if (!ZONE_RebuildEntry(entry, spaces)) return ZONE_Fail(ZoneOperationResult.NotClosedSolid);
            if (entry.PlaneOffsets != null && planeIndex < entry.PlaneOffsets.Count)
                entry.PlaneOffsets[planeIndex] = -entry.PlaneOffsets[planeIndex];
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.PlaneChanged);
            return ZONE_Ok();
        }

        /// <summary>
        /// Sets one plane's offset as an absolute value. The half-space D already includes the
        /// current offset, so the old offset is taken out and the new one added: D 10 with offset 2
        /// set to 5 becomes 10 - 2 + 5 = 13. A change under 1e-9 returns false.
        /// </summary>
        public bool SetPlaneOffset(int id, int planeIndex, float offset)
        {
            if (VIZCore == null) return false;
            if (float.IsNaN(offset) || float.IsInfinity(offset)) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);
            if (planeIndex < 0 || planeIndex >= entry.SourcePlanes.Count)
                return ZONE_Fail(ZoneOperationResult.InvalidArgument);

            // A missing or short offset list is first padded with zeros to match the plane count.
            if (entry.PlaneOffsets == null)
                entry.PlaneOffsets = new List<double>(new double[entry.SourcePlanes.Count]);

            while (entry.PlaneOffsets.Count < entry.SourcePlanes.Count)
                entry.PlaneOffsets.Add(0);

            double previous = entry.PlaneOffsets[planeIndex];
            if (Math.Abs(previous - offset) < 1e-9) return false;

            var spaces = new List<HalfSpace>(entry.SourcePlanes);
            HalfSpace hs = spaces[planeIndex];
            spaces[planeIndex] = new HalfSpace(hs.N, hs.D - previous + offset);

            if (!ZONE_RebuildEntry(entry, spaces)) return ZONE_Fail(ZoneOperationResult.NotClosedSolid);

            entry.PlaneOffsets[planeIndex] = offset;
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.PlaneOffset);
            return ZONE_Ok();
        }

        public float GetPlaneOffset(int id, int planeIndex)
        {
            if (VIZCore == null) return 0f;
            var entry = ZONE_Get(id);
            if (entry == null || entry.PlaneOffsets == null) return 0f;
            if (planeIndex < 0 || planeIndex >= entry.PlaneOffsets.Count) return 0f;
            return (float)entry.PlaneOffsets[planeIndex];
        }

        /// <summary>
        /// Shifts every plane of a parametric zone by the same distance and adds it to every stored
        /// offset. A distance that leaves no solid fails with NotClosedSolid and leaves the zone
        /// unchanged.
        /// </summary>
        public bool Offset(int id, float distance)
        {
            if (VIZCore == null) return false;
            if (float.IsNaN(distance) || float.IsInfinity(distance)) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);

            var spaces = new List<HalfSpace>(entry.SourcePlanes.Count);
            foreach (HalfSpace hs in entry.SourcePlanes)
                spaces.Add(new HalfSpace(hs.N, hs.D + distance));

            if (!ZONE_RebuildEntry(entry, spaces)) return ZONE_Fail(ZoneOperationResult.NotClosedSolid);

            if (entry.PlaneOffsets != null)
            {
                for (int i = 0; i < entry.PlaneOffsets.Count; i++)
                    entry.PlaneOffsets[i] += distance;
            }
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.PlaneOffset);
            return ZONE_Ok();
        }

        /// <summary>
        /// Rebuilds the mesh from the current half-spaces. A failure returns false without
        /// recording a reason.
        /// </summary>
        public bool Rebuild(int id)
        {
            if (VIZCore == null) return false;
            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);

            if (!ZONE_RebuildEntry(entry, new List<HalfSpace>(entry.SourcePlanes)))
                return false;
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.Rebuilt);
            return ZONE_Ok();
        }

        public void Rebuild(List<int> ids)
        {
            if (VIZCore == null || ids == null) return;
            BeginUpdate();
            try
            {
                foreach (int id in ids)
                    Rebuild(id);
            }
            finally
            {
                EndUpdate();
            }
        }

        public List<ZoneShapeDiagnostic> GetShapeDiagnostics()
        {
            var items = new List<ZoneShapeDiagnostic>();
            if (VIZCore == null) return items;
            if (!IsFileOpenedSafe()) return items;

            foreach (var entry in ZONE_All())
                items.Add(ZONE_Diagnose(entry));
            return items;
        }

        /// <summary>
        /// Redraws each zone whose diagnostics report a mismatch, hidden ones included, and returns
        /// how many were redrawn.
        /// </summary>
        public int RepairShapes()
        {
            if (VIZCore == null) return 0;
            if (!IsFileOpenedSafe())
            {
                ZONE_Fail(ZoneOperationResult.ModelNotOpened);
                return 0;
            }

            // 보이기 상태와 무관하게 모든 공간을 검사한다
            List<ZoneEntry> entries = ZONE_All();
            int repaired = 0;
            ZONE_SetHover(-1);
            BeginUpdate();
            try
            {
                foreach (var entry in entries)
                {
                    if (!ZONE_Diagnose(entry).IsMismatched) continue;
                    ZONE_Refresh(entry);
                    repaired++;
                }
            }
            finally
            {
                EndUpdate();
            }
            ZONE_Ok();
            return repaired;
        }

        public List<ZoneFaceItem> GetFaces(int id)
        {
            var items = new List<ZoneFaceItem>();
            if (VIZCore == null) return items;

            var entry = ZONE_Get(id);
            if (entry == null) return items;

            for (int i = 0; i < entry.Faces.Count; i++)
            {
                ZoneFaceGroup g = entry.Faces[i];
                items.Add(new ZoneFaceItem
                {
                    Index = i,
                    Name = g.Name,
                    Normal = ZONE_ToVector3D(g.Normal),
                    PlaneDistance = (float)g.PlaneD,
                    Center = ZONE_ToVector3D(g.Center),
                    Area = g.Area,
                    TriangleCount = g.TriStarts.Count,
                    PlaneIndex = g.PlaneIndex
                });
            }
            return items;
        }

        public int GetFaceCount(int id)
        {
            if (VIZCore == null) return 0;
            var entry = ZONE_Get(id);
            return entry == null ? 0 : entry.Faces.Count;
        }

        /// <summary>
        /// Moves one face along its normal. On a parametric zone the face's source plane moves
        /// through SetPlaneOffset, so every face cut from that plane moves with it. Otherwise the
        /// mesh is cut back or extended by CSG. A result that is empty, changes the sign of its
        /// volume or keeps less than 1 percent of it fails as LimitReached.
        /// </summary>
        public bool MoveFace(int id, int faceIndex, float distance)
        {
            if (VIZCore == null) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (faceIndex < 0 || faceIndex >= entry.Faces.Count)
                return ZONE_Fail(ZoneOperationResult.InvalidArgument);
            if (Math.Abs(distance) < 1e-9) return false;

            ZoneFaceGroup face = entry.Faces[faceIndex];

            if (entry.IsParametric && face.PlaneIndex >= 0 && face.PlaneIndex < entry.SourcePlanes.Count)
            {
                // 평면 단위라 그 평면에서 갈라진 겉면이 함께 따라온다
                float current = GetPlaneOffset(id, face.PlaneIndex);
                if (!SetPlaneOffset(id, face.PlaneIndex, current + distance))
                    return ZONE_Fail(ZoneOperationResult.LimitReached);
                return ZONE_Ok();
            }

            // For example, with a base volume of 100, a move that leaves 0.8 fails the 1 percent
            // test, while one that leaves 5 passes.
            double baseVolume = entry.Mesh.SignedVolume();
            Mesh moved = ZONE_BuildMovedFaceMesh(entry.Mesh, new List<int>(face.TriStarts),
                face.Normal, face.PlaneD, distance);
            if (moved == null || moved.IsEmpty) return ZONE_Fail(ZoneOperationResult.LimitReached);

            double movedVolume = moved.SignedVolume();
            if (movedVolume * baseVolume <= 0 ||
                Math.Abs(movedVolume) < Math.Abs(baseVolume) * 0.01)
                return ZONE_Fail(ZoneOperationResult.LimitReached);

            ZONE_BeginEdit();
            bool locked = ZONE_LockRender();
            try
            {
                entry.Mesh = moved;
                ZONE_RebuildFaces(entry, ZONE_FaceNameFormat());
                ZONE_Refresh(entry);
            }
            finally
            {
                ZONE_UnlockRender(locked);
                ZONE_EndEdit(true);
            }
            ZONE_InvalidateObstacles();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.FaceMoved);
            return ZONE_Ok();
        }

        /// <summary>
        /// Highlights a face of a visible zone and marks the change as not coming from the view.
        /// Bad input or a hidden zone returns false.
        /// </summary>
        public bool SelectFace(int id, int faceIndex)
        {
            if (VIZCore == null) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return false;
            // 공간 정보는 있지만 표시되지 않은 상태에서는 선택을 표시하지 않는다
            if (!entry.Visible) return false;
            if (faceIndex < 0 || faceIndex >= entry.Faces.Count) return false;

            return ZONE_ApplyFaceSelection(entry, faceIndex, false);
        }

        /// <summary>
        /// Returns false when nothing is selected. Otherwise it clears the highlight and raises the
        /// face-selected event with -1 and -1.
        /// </summary>
        public bool ClearFaceSelection()
        {
            if (VIZCore == null) return false;
            if (_SelectedFaceZoneID < 0 && _SelectedFaceShape == null) return false;
            return ZONE_ApplyFaceSelection(null, -1, false);
        }

        /// <summary>
        /// Replaces the highlight under a base render lock, then reports the new selection unless
        /// fire is false; after a clear the selection is -1, -1.
        /// </summary>
        private bool ZONE_ApplyFaceSelection(ZoneEntry entry, int faceIndex,
            bool fromView, bool fire = true)
        {
            base.BeginUpdate();
            try
            {
                ZONE_ReplaceFaceOverlay(entry, faceIndex);
            }
            finally
            {
                base.EndUpdate();
            }

            if (fire) FireZoneFaceSelectedEvent(_SelectedFaceZoneID, _SelectedFaceIndex, fromView);
            return true;
        }

        /// <summary>
        /// The selection is reset first, so an invalid face leaves nothing selected. The old
        /// overlay is deleted only after the new one exists.
        /// </summary>
        private void ZONE_ReplaceFaceOverlay(ZoneEntry entry, int faceIndex)
        {
            var previous = new List<object>();
            if (_SelectedFaceShape != null)
            {
                previous.Add(_SelectedFaceShape);
                _SelectedFaceShape = null;
            }
            _SelectedFaceZoneID = -1;
            _SelectedFaceIndex = -1;

            if (entry != null && faceIndex >= 0 && faceIndex < entry.Faces.Count)
            {
                _SelectedFaceZoneID = entry.ID;
                _SelectedFaceIndex = faceIndex;
                _SelectedFaceShape = ZONE_CreateFaceOverlay(entry, entry.Faces[faceIndex],
                    _Style.FaceHighlightColor, _Style.DepthTestEnabled);
            }
            ZONE_DeleteShapeObjects(previous);
        }

        /// <summary>
        /// Starts a face drag on a left press over a zone face. Returning true consumes the event:
        /// a press during a drag is swallowed, and a right press cancels the drag. No drag starts
        /// while a pick mode runs, when no model is open or when no zone exists.
        /// </summary>
        internal bool IFaceDragBegin(Control view, MouseEventArgs e)
        {
            if (VIZCore == null || view == null || e == null) return false;
            if (!_IsFaceDragEnabled) return false;

            if (_IsDragging)
            {
                if (e.Button == MouseButtons.Right) IFaceDragCancel();
                return true;
            }

            if (e.Button != MouseButtons.Left) return false;
            if (!IsFileOpenedSafe()) return false;
            if (_DicZone.Count == 0) return false;
            if (_PickMode != ZonePickMode.None) return false;

            if (!ZONE_TryGetPickRay(view, e.X, e.Y,
                out V3 origin, out V3 dir, out V3 right, out V3 up, out double worldPerPixel, out bool persp))
                return false;

            if (!ZONE_RaycastFace(origin, dir, out int zoneID, out int faceIndex, out double dist,
                false)) return false;

            var entry = ZONE_Get(zoneID);
            if (entry == null || faceIndex < 0 || faceIndex >= entry.Faces.Count) return false;

            ZoneFaceGroup face = entry.Faces[faceIndex];

            // 면의 바깥쪽 법선을 화면에 투영
            double projX = face.Normal.Dot(right);
            // Screen Y grows downward while up points up, hence the minus sign. A normal within
            // about 8.6 degrees of the line of sight projects shorter than 0.15 and falls back to
            // straight up.
            double projY = -face.Normal.Dot(up);
            double mag = Math.Sqrt(projX * projX + projY * projY);
            if (mag < 0.15)
            {
                // 시선 방향을 향한 면은 화면상 방향이 거의 없다. 위쪽을 기본으로 한다
                projX = 0;
                projY = -1;
            }
            else
            {
                projX /= mag;
                projY /= mag;
            }

            _DragZoneID = zoneID;
            _DragNormal = face.Normal;
            _DragStart = new Point(e.X, e.Y);
            _DragScreenX = projX;
            _DragScreenY = projY;
            // 원근은 깊이에 따라 화면당 거리가 달라진다. 정점 깊이로 보정한다
            _DragWorldPerPixel = worldPerPixel > 0
                ? worldPerPixel * (persp ? dist : 1.0) : 1.0;
            // For example, a 60 degree field of view on an 800 pixel high view with the hit 100
            // units away gives 2 × 0.577 / 800 × 100 ≈ 0.144 world units per pixel.
            _DragApplied = 0;
            _DragPlaneIndex = -1;
            _DragBaseMesh = null;
            _DragFaceTriangles = null;
            _DragFacePlaneD = face.PlaneD;

            // Parametric faces drag by moving their source plane from its starting D. Mesh faces
            // keep a clone of the start mesh, so each move is built from the start and not from
            // the last step.
            if (entry.IsParametric && face.PlaneIndex >= 0
                && face.PlaneIndex < entry.SourcePlanes.Count)
            {
                _DragPlaneIndex = face.PlaneIndex;
                _DragBasePlaneD = entry.SourcePlanes[_DragPlaneIndex].D;
            }
            else
            {
                _DragBaseMesh = entry.Mesh.Clone();
                _DragFaceTriangles = new List<int>(face.TriStarts);
                _DragBaseVolume = entry.Mesh.SignedVolume();
            }

            _IsDragging = true;
            ZONE_BeginEdit();   // 끌어놓기가 끝날 때 한 번의 변경으로 기록한다
            ZONE_ApplyFaceSelection(entry, faceIndex, true);
            return true;
        }

        /// <summary>
        /// Turns mouse travel into a world offset along the face normal and applies it from the
        /// drag's starting geometry. A move with no button held ends the drag as a release would. A
        /// move that hits the limit keeps the last good offset, and the limit message is shown once
        /// until a move succeeds again.
        /// </summary>
        internal bool IFaceDragMove(MouseEventArgs e)
        {
            if (!_IsDragging || e == null) return false;

            if (e.Button == MouseButtons.None)
            {
                IFaceDragEnd();
                return false;
            }

            // For example, with a screen direction of (0, -1), moving the mouse 20 pixels up gives
            // 20 pixels of travel, and at 0.01 world units per pixel the face moves out by 0.2.
            double pixels = (e.X - _DragStart.X) * _DragScreenX
                + (e.Y - _DragStart.Y) * _DragScreenY;
            double offset = pixels * _DragWorldPerPixel;
            if (Math.Abs(offset - _DragApplied) < 1e-9) return true;

            if (!ZONE_TryApplyDrag(offset))
            {
                // 한계 도달은 예외가 아니다. 공간을 유지하는 최대치에서 멈춘다
                if (!_IsDragLimitNotified)
                {
                    _IsDragLimitNotified = true;
                    StatusMessageChanged?.Invoke(LanguageManager.GetString("T01865",
                        "면 이동 한계입니다. 공간이 유지되는 범위까지만 이동합니다."));
                }
                return true;
            }

            _IsDragLimitNotified = false;
            _DragApplied = offset;
            return true;
        }

        /// <summary>
        /// Ends a drag. For a parametric face the applied offset is added to the plane's stored
        /// offset, because ZONE_TryApplyDrag changed only D. The undo edit is kept, the obstacle
        /// cache cleared and the geometry event raised only when the face moved.
        /// </summary>
        internal bool IFaceDragEnd()
        {
            if (!_IsDragging) return false;

            int zoneID = _DragZoneID;
            double applied = _DragApplied;

            // 적용된 이동량을 평면의 오프셋에 더한다
            var entry = ZONE_Get(zoneID);
            if (entry != null && _DragPlaneIndex >= 0 && entry.PlaneOffsets != null
                && _DragPlaneIndex < entry.PlaneOffsets.Count)
                entry.PlaneOffsets[_DragPlaneIndex] += applied;

            ZONE_ResetDragState();
            ZONE_EndEdit(Math.Abs(applied) > 0);

            if (entry != null && Math.Abs(applied) > 0)
            {
                ZONE_InvalidateObstacles();
                FireZoneGeometryChangedEvent(zoneID, ZoneGeometryChangeReason.FaceMoved);
            }
            return true;
        }

        /// <summary>
        /// Restores the starting geometry by applying a zero offset, then drops the edit's snapshot
        /// since the net change is none.
        /// </summary>
        internal void IFaceDragCancel()
        {
            if (!_IsDragging) return;

            ZONE_TryApplyDrag(0);
            ZONE_ResetDragState();
            ZONE_EndEdit(false);
        }

        private void ZONE_ResetDragState()
        {
            _IsDragging = false;
            _IsDragLimitNotified = false;
            _DragZoneID = -1;
            _DragPlaneIndex = -1;
            _DragBaseMesh = null;
            _DragFaceTriangles = null;
        }

        /// <summary>
        /// Applies an offset measured from the drag start inside a view batch. A parametric drag
        /// sets D to the base D plus the offset times N·dragNormal, which is 1 when the face normal
        /// matches the plane normal. A mesh drag rebuilds from the start mesh and rejects a flipped
        /// sign or less than 1 percent of the base volume. On success the faces are rebuilt and the
        /// highlight moves to the face nearest the new plane.
        /// </summary>
        private bool ZONE_TryApplyDrag(double offset)
        {
            ZoneEntry entry = ZONE_Get(_DragZoneID);
            if (entry == null || entry.Mesh == null) return false;

            ZONE_BeginViewBatch();
            try
            {
                if (_DragPlaneIndex >= 0)
                {
                    // 파라메트릭: 평면을 이동하고 형상을 다시 만든다
                    if (entry.SourcePlanes == null || _DragPlaneIndex >= entry.SourcePlanes.Count)
                        return false;

                    var spaces = new List<HalfSpace>(entry.SourcePlanes);
                    HalfSpace hs = spaces[_DragPlaneIndex];
                    spaces[_DragPlaneIndex] = new HalfSpace(hs.N,
                        _DragBasePlaneD + offset * hs.N.Dot(_DragNormal));

                    Mesh rebuilt = ZONE_BuildConvex(spaces);
                    if (rebuilt == null || rebuilt.IsEmpty) return false;

                    entry.SourcePlanes = spaces;
                    entry.Mesh = rebuilt;
                }
                else
                {
                    Mesh moved = ZONE_BuildDraggedMesh(offset);
                    if (moved == null || moved.IsEmpty) return false;

                    double volume = moved.SignedVolume();
                    if (volume * _DragBaseVolume <= 0 ||
                        Math.Abs(volume) < Math.Abs(_DragBaseVolume) * 0.01)
                        return false;
                    entry.Mesh = moved;
                }

                ZONE_RebuildFaces(entry, ZONE_FaceNameFormat());
                ZONE_Refresh(entry);
                ZONE_ReplaceFaceOverlay(entry, ZONE_FindFace(entry, _DragNormal,
                    _DragFacePlaneD + offset));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                ZONE_EndViewBatch();
            }
        }

        private Mesh ZONE_BuildDraggedMesh(double offset)
        {
            return ZONE_BuildMovedFaceMesh(_DragBaseMesh, _DragFaceTriangles, _DragNormal,
                _DragFacePlaneD, offset);
        }

        /// <summary>
        /// Moves a face by CSG. A negative offset intersects the mesh with a clip solid bounded at
        /// planeD + offset, cutting the mesh back. A positive offset unions the mesh with a prism
        /// swept from the face triangles along normal * offset. An offset near zero returns a
        /// clone, and any empty step returns null.
        /// </summary>
        private static Mesh ZONE_BuildMovedFaceMesh(Mesh mesh, List<int> faceTriangles,
            V3 normal, double planeD, double offset)
        {
            if (mesh == null || mesh.IsEmpty) return null;
            if (Math.Abs(offset) < 1e-9) return mesh.Clone();

            Mesh result;
            if (offset < 0)
            {
                Mesh clip = ZONE_BuildClipSolid(mesh, normal, planeD + offset);
                if (clip == null || clip.IsEmpty) return null;
                result = Csg.Intersect(mesh, clip, Csg.ScaleEps(mesh, clip));
            }
            else
            {
                Mesh prism = ZONE_BuildFacePrism(mesh, faceTriangles, normal * offset);
                if (prism == null || prism.IsEmpty) return null;
                result = Csg.Union(mesh, prism, Csg.ScaleEps(mesh, prism));
            }
            if (result == null || result.IsEmpty) return null;
            result.Clean();
            return result;
        }

        /// <summary>
        /// Builds a world ray through a pixel from the active camera. Pixels map to -1..1 with Y
        /// flipped, so pixel (0, 0) gives (-1, 1). Perspective rays start at the eye and spread by
        /// tan(fov/2), scaled by aspect across the width. Orthographic rays run parallel to the
        /// view direction from points offset by zoom. worldPerPixel is per unit of depth in
        /// perspective and absolute in orthographic.
        /// </summary>
        private bool ZONE_TryGetPickRay(Control view, int x, int y,
            out V3 origin, out V3 direction, out V3 right, out V3 up,
            out double worldPerPixel, out bool perspective)
        {
            perspective = false;
            origin = new V3(0, 0, 0);
            direction = new V3(0, 0, 1);
            right = new V3(1, 0, 0);
            up = new V3(0, 1, 0);
            worldPerPixel = 0;

            if (VIZCore == null || view == null) return false;

            int width = view.ClientSize.Width;
            int height = view.ClientSize.Height;
            if (width < 2 || height < 2) return false;

            try
            {
                CameraState state = VIZCore.ViewManager.ActiveView.Camera.State;
                V3 forward = new V3(state.CameraDirection.X,
                    state.CameraDirection.Y, state.CameraDirection.Z).Normalized();
                V3 worldUp = new V3(state.UpDirection.X, state.UpDirection.Y, state.UpDirection.Z);
                V3 eye = new V3(state.EyePosition.X, state.EyePosition.Y, state.EyePosition.Z);

                right = forward.Cross(worldUp).Normalized();
                up = right.Cross(forward).Normalized();

                double mouse_x = 2.0 * x / width - 1.0;
                double mouse_y = 1.0 - 2.0 * y / height;
                double aspect = (double)width / height;

                if (state.ProjectionType == 0)
                {
                    double fov_factor = Math.Tan(state.Fov * Math.PI / 360.0);
                    perspective = true;
                    origin = eye;
                    direction = (forward + right * (mouse_x * fov_factor * aspect)
                        + up * (mouse_y * fov_factor)).Normalized();
                    worldPerPixel = 2.0 * fov_factor / height;
                }
                else
                {
                    double zoom = state.Zoom;
                    origin = eye + right * (mouse_x * zoom * aspect) + up * (mouse_y * zoom);
                    direction = forward;
                    worldPerPixel = 2.0 * zoom / height;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the nearest face hit among visible, non-empty zones by testing every triangle;
        /// with viewPickOnly, zones that are not view-pickable are skipped too. A triangle that
        /// belongs to no face group is ignored.
        /// </summary>
        private bool ZONE_RaycastFace(V3 origin, V3 direction, out int zoneID, out int faceIndex,
            out double distance, bool viewPickOnly = false)
        {
            zoneID = -1;
            faceIndex = -1;
            distance = double.MaxValue;

            foreach (var entry in ZONE_All())
            {
                // 보이지 않는 공간은 면 선택도 받지 않는다
                if (!entry.Visible) continue;
                if (entry.Mesh == null || entry.Mesh.IsEmpty) continue;

                // 화면 선택은 화면 선택이 꺼진 공간을 받지 않는다
                if (viewPickOnly && !entry.ViewPickable) continue;

                List<V3> verts = entry.Mesh.Vertices;
                List<int> idx = entry.Mesh.Indices;
                for (int i = 0; i + 2 < idx.Count; i += 3)
                {
                    if (!ZONE_RayTriangle(origin, direction, verts[idx[i]],
                        verts[idx[i + 1]], verts[idx[i + 2]], out double d)) continue;
                    if (d >= distance) continue;

                    int fi = ZONE_FindFaceByTriangle(entry, i);
                    if (fi < 0) continue;

                    distance = d;
                    zoneID = entry.ID;
                    faceIndex = fi;
                }
            }
            return zoneID >= 0;
        }

        private static int ZONE_FindFaceByTriangle(ZoneEntry entry, int triangleStart)
        {
            for (int f = 0; f < entry.Faces.Count; f++)
                if (entry.Faces[f].TriStarts.Contains(triangleStart)) return f;
            return -1;
        }

        /// <summary>
        /// Picks the face whose normal lies within about 25.8 degrees of the given one and whose
        /// plane distance is closest to planeD. Returns -1 when no face qualifies.
        /// </summary>
        private static int ZONE_FindFace(ZoneEntry entry, V3 normal, double planeD)
        {
            int result = -1;
            double best = double.MaxValue;
            for (int f = 0; f < entry.Faces.Count; f++)
            {
                ZoneFaceGroup g = entry.Faces[f];
                if (g.Normal.Dot(normal) <= 0.9) continue;

                double d = Math.Abs(g.PlaneD - planeD);
                if (d >= best) continue;
                best = d;
                result = f;
            }
            return result;
        }

        /// <summary>
        /// Möller–Trumbore ray-triangle test. A near-zero det means the ray runs parallel to the
        /// triangle. The barycentric u and v are checked with a small tolerance so hits on shared
        /// edges are not lost between neighbouring triangles. distance is measured in units of
        /// direction's length.
        /// </summary>
        private static bool ZONE_RayTriangle(V3 origin, V3 direction, V3 a, V3 b, V3 c, out double distance)
        {
            distance = 0;

            V3 ab = b - a;
            V3 ac = c - a;
            V3 pvec = direction.Cross(ac);

            double det = ab.Dot(pvec);
            if (Math.Abs(det) < 1e-12) return false;   // 광선과 평행하다

            double invDet = 1.0 / det;
            V3 tvec = origin - a;
            double u = tvec.Dot(pvec) * invDet;
            if (u < -1e-9 || u > 1.0 + 1e-9) return false;

            V3 qvec = tvec.Cross(ab);
            double v = direction.Dot(qvec) * invDet;
            if (v < -1e-9 || u + v > 1.0 + 1e-9) return false;

            distance = ac.Dot(qvec) * invDet;
            // 광선의 시작점 앞쪽에 있는 면만 받는다
            return distance > 1e-9;
        }

        /// <summary>
        /// Marks a left press as a possible click when view picking is ready. It always returns
        /// false and never consumes the press.
        /// </summary>
        internal bool IViewPickMouseDown(Control view, MouseEventArgs e)
        {
            _ViewPickPending = false;
            if (VIZCore == null || view == null || e == null) return false;
            if (e.Button != MouseButtons.Left) return false;
            if (!ZONE_IsViewPickReady()) return false;

            _ViewPickPending = true;
            _ViewPickDownPoint = new Point(e.X, e.Y);
            return false;
        }

        /// <summary>
        /// Drops a pending click once the pointer leaves the system drag rectangle, and updates the
        /// hover highlight only while no button is held.
        /// </summary>
        internal bool IViewPickMouseMove(Control view, MouseEventArgs e)
        {
            if (VIZCore == null || view == null || e == null) return false;

            if (_ViewPickPending && !ZONE_IsClickDistance(e))
                _ViewPickPending = false;

            if (e.Button != MouseButtons.None)
                return false;

            if (!ZONE_IsViewPickReady())
            {
                ZONE_SetHover(-1);
                return false;
            }

            ZONE_UpdateHover(view, e.X, e.Y);
            return false;
        }

        /// <summary>
        /// Completes a click. A release within the drag rectangle of its press raises the selection
        /// event, marked as coming from the view, with the hit zone, or with an empty list when
        /// empty space was clicked. The selection flags of the zones are not changed here.
        /// </summary>
        internal bool IViewPickMouseUp(Control view, MouseEventArgs e)
        {
            if (!_ViewPickPending) return false;
            _ViewPickPending = false;

            if (VIZCore == null || view == null || e == null) return false;
            if (e.Button != MouseButtons.Left) return false;
            if (!ZONE_IsClickDistance(e)) return false;
            if (!ZONE_IsViewPickReady()) return false;

            var ids = new List<int>();
            if (ZONE_TryGetPickRay(view, e.X, e.Y, out V3 origin, out V3 direction,
                out _, out _, out _, out _) &&
                ZONE_RaycastFace(origin, direction, out int zoneID, out _, out _, true))
            {
                ids.Add(zoneID);
            }

            OnZoneSelectedEvent?.Invoke(this, new ZoneEventArgs(ids, true));
            return false;
        }

        /// <summary>
        /// View picking needs the feature on, an open model, no pick mode, no drag, and shapes
        /// allowed by the view's point-picking filter.
        /// </summary>
        private bool ZONE_IsViewPickReady()
        {
            if (!_IsViewPickingEnabled) return false;
            if (!IsFileOpenedSafe()) return false;
            if (_PickMode != ZonePickMode.None) return false;
            if (_IsDragging) return false;
            if (VIZCtrl == null) return false;
            return (VIZCtrl.View.PointPickingFilter & PickableObjectFilter.Shape)
                == PickableObjectFilter.Shape;
        }

        private bool ZONE_IsClickDistance(MouseEventArgs e)
        {
            Size drag = SystemInformation.DragSize;
            return Math.Abs(e.X - _ViewPickDownPoint.X) <= drag.Width
                && Math.Abs(e.Y - _ViewPickDownPoint.Y) <= drag.Height;
        }

        private void ZONE_UpdateHover(Control view, int x, int y)
        {
            int zoneID = -1;
            if (_DicZone.Count > 0 && ZONE_TryGetPickRay(view, x, y, out V3 origin, out V3 direction,
                out _, out _, out _, out _))
            {
                ZONE_RaycastFace(origin, direction, out zoneID, out _, out _, true);
            }

            ZONE_SetHover(zoneID);
        }

        /// <summary>
        /// Moves the hover highlight to a zone, or clears it with -1. Hidden or empty zones count
        /// as none. Nothing is redrawn when the hovered ID and the presence of its overlay already
        /// agree.
        /// </summary>
        private void ZONE_SetHover(int zoneID)
        {
            ZoneEntry hover = zoneID >= 0 ? ZONE_Get(zoneID) : null;
            if (hover != null && (!hover.Visible || hover.Mesh == null || hover.Mesh.IsEmpty))
                hover = null;

            if (((hover == null) ? -1 : hover.ID) == _HoverZoneID &&
                ((_HoverShape != null) == (hover != null))) return;

            ZONE_BeginViewBatch();
            try
            {
                if (_HoverShape != null)
                {
                    ZONE_DeleteShapeObjects(new List<object> { _HoverShape });
                    _HoverShape = null;
                }

                _HoverZoneID = -1;
                if (hover != null)
                {
                    _HoverZoneID = hover.ID;
                    _HoverShape = ZONE_CreateMeshOverlay(hover.Mesh, _Style.FaceHighlightColor,
                        ZONE_SelectedFaceOpacity(_Style), _Style.DepthTestEnabled);
                }
            }
            finally
            {
                ZONE_EndViewBatch();
            }
        }

        private void ZONE_ResetViewPick()
        {
            _ViewPickPending = false;
            ZONE_SetHover(-1);
        }

        /// <summary>
        /// Moves the seed of a parametric zone and flips every half-space whose positive side holds
        /// it, so the seed ends up on the kept side of each plane. The new shape is applied only if
        /// it still bounds a solid. PlaneOffsets are left as they are.
        /// </summary>
        public bool SetSeed(int id, Vector3D seed)
        {
            if (VIZCore == null || seed == null) return false;

            var entry = ZONE_Get(id);
            if (entry == null) return ZONE_Fail(ZoneOperationResult.ZoneNotFound);
            if (!entry.IsParametric) return ZONE_Fail(ZoneOperationResult.NotParametric);

            V3 point = ZONE_ToV3(seed);
            var spaces = new List<HalfSpace>(entry.SourcePlanes.Count);
            foreach (HalfSpace hs in entry.SourcePlanes)
            {
                if (hs.SignedDistance(point) > 0)
                    spaces.Add(new HalfSpace(new V3(-hs.N.X, -hs.N.Y, -hs.N.Z), -hs.D));
                else
                    spaces.Add(hs);
            }

            if (!ZONE_RebuildEntry(entry, spaces)) return ZONE_Fail(ZoneOperationResult.NotClosedSolid);

            entry.SourceSeed = point;
            Render();
            FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.SeedChanged);
            return ZONE_Ok();
        }

        public Vector3D GetSeed(int id)
        {
            if (VIZCore == null) return new Vector3D();
            var entry = ZONE_Get(id);
            if (entry == null) return new Vector3D();
            return entry.SourceSeed.HasValue ? ZONE_ToVector3D(entry.SourceSeed.Value) : GetCenter(id);
        }

        public List<Node> GetNodesInZone(int id, BoundBoxSearchOption option,
            bool visibleOnly = true, bool partType = false)
        {
            if (VIZCore == null) return new List<Node>();
            var entry = ZONE_Get(id);
            return ZONE_GetNodes(entry, option, visibleOnly, partType);
        }

        /// <summary>
        /// Merges the nodes of several zones without repeats. The key packs EntityID into the high
        /// 32 bits and Index into the low 32. The cast through uint keeps a negative index out of
        /// the high half, so EntityID 3 with Index 7 gives (3 &lt;&lt; 32) | 7.
        /// </summary>
        public List<Node> GetNodesInZone(List<int> ids, BoundBoxSearchOption option,
            bool visibleOnly = true, bool partType = false)
        {
            var result = new List<Node>();
            if (VIZCore == null || ids == null) return result;

            var seen = new HashSet<long>();
            foreach (int id in ids)
            {
                foreach (Node node in GetNodesInZone(id, option, visibleOnly, partType))
                {
                    long key = ((long)node.EntityID << 32) | (uint)node.Index;
                    if (!seen.Add(key)) continue;
                    result.Add(node);
                }
            }
            return result;
        }

        /// <summary>
        /// Tests each zone through ContainsPoint and returns those that hold the point.
        /// </summary>
        public List<int> FromPoint(Vector3D point)
        {
            var result = new List<int>();
            if (VIZCore == null || point == null) return result;

            foreach (int id in ZONE_GetIDs())
                if (ContainsPoint(id, point)) result.Add(id);
            return result;
        }

        public List<int> FromNode(Node node, BoundBoxSearchOption option)
        {
            if (VIZCore == null || node == null) return new List<int>();
            return FromNode(new List<Node> { node }, option);
        }

        /// <summary>
        /// Returns each zone that passes the containment test for at least one node box. A node
        /// without a loaded native object is looked up by entity and index, and nodes still missing
        /// are skipped.
        /// </summary>
        public List<int> FromNode(List<Node> nodes, BoundBoxSearchOption option)
        {
            var result = new List<int>();
            if (VIZCore == null || nodes == null || nodes.Count == 0) return result;

            var targets = new List<BoundingBox3>(nodes.Count);
            foreach (var item in nodes)
            {
                if (item == null) continue;

                var raw = item._Node;
                if (raw == null && item.EntityID >= 0 && item.Index >= 0)
                {
                    var fetched = OBJECT3D_GetObjectByEntry(item.EntityID, item.Index);
                    if (fetched != null) raw = fetched._Node;
                }
                if (raw == null) continue;
                targets.Add(raw.BoundingBox);
            }

            if (targets.Count == 0) return result;

            foreach (int id in ZONE_GetIDs())
            {
                ZoneEntry entry = ZONE_Get(id);
                if (entry == null || entry.Mesh == null || entry.Mesh.IsEmpty) continue;

                entry.Mesh.GetBounds(out V3 zmin, out V3 zmax);
                foreach (var box in targets)
                {
                    if (!ZONE_ContainsBox(entry, box, option, zmin, zmax)) continue;
                    result.Add(id);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces the model selection with the nodes found. When none are found, the selection
        /// stays as it was.
        /// </summary>
        public int SelectNodesInZone(int id, BoundBoxSearchOption option,
            bool visibleOnly = true, bool partType = false)
        {
            if (VIZCore == null) return 0;
            List<Node> nodes = GetNodesInZone(id, option, visibleOnly, partType);
            if (nodes.Count == 0) return 0;

            VIZCtrl.Object3D.Select(Object3dSelectionModes.DESELECT_ALL);
            VIZCtrl.Object3D.Select(nodes, true);
            return nodes.Count;
        }

        public int SelectNodesInZone(List<int> ids, BoundBoxSearchOption option,
            bool visibleOnly = true, bool partType = false)
        {
            if (VIZCore == null) return 0;
            List<Node> nodes = GetNodesInZone(ids, option, visibleOnly, partType);
            if (nodes.Count == 0) return 0;

            VIZCtrl.Object3D.Select(Object3dSelectionModes.DESELECT_ALL);
            VIZCtrl.Object3D.Select(nodes, true);
            return nodes.Count;
        }

        public int IsolateNodesInZone(int id, BoundBoxSearchOption option,
            bool visibleOnly = true, bool partType = false)
        {
            if (VIZCore == null) return 0;

            List<Node> nodes = GetNodesInZone(id, option, visibleOnly, partType);
            return ZONE_IsolateNodes(nodes);
        }

        public int IsolateNodesInZone(List<int> ids, BoundBoxSearchOption option,
            bool visibleOnly = true, bool partType = false)
        {
            if (VIZCore == null) return 0;

            List<Node> nodes = GetNodesInZone(ids, option, visibleOnly, partType);
            return ZONE_IsolateNodes(nodes);
        }

        /// <summary>
        /// Hides every model object, then shows only the given nodes, all under one render lock.
        /// </summary>
        private int ZONE_IsolateNodes(List<Node> nodes)
        {
            if (nodes == null || nodes.Count == 0) return 0;

            base.BeginUpdate();
            try
            {
                VIZCtrl.Object3D.Show(Object3DKind.ALL, false);
                VIZCtrl.Object3D.Show(nodes, true);
            }
            finally
            {
                base.EndUpdate();
            }

            return nodes.Count;
        }

        /// <summary>
        /// Flies the camera to a zone's bounds. An invalid box, as for an unknown or empty zone,
        /// returns false.
        /// </summary>
        public bool FitToZone(int id, float zoomRatio = 1f, TimeSpan timeSpan = default(TimeSpan))
        {
            if (VIZCore == null) return false;

            BoundBox3D box = GetBoundBox(id);
            if (!box.IsValid(false)) return false;

            VIZCtrl.View.FlyToBoundingBox(box.GetVertexMin(), box.GetVertexMax(), zoomRatio, timeSpan);
            return true;
        }

        public bool FitToZone(List<int> ids, float zoomRatio = 1f, TimeSpan timeSpan = default(TimeSpan))
        {
            if (VIZCore == null || ids == null || ids.Count == 0) return false;

            BoundBox3D box = GetTotalBoundBox(ids);
            if (!box.IsValid(false)) return false;

            VIZCtrl.View.FlyToBoundingBox(box.GetVertexMin(), box.GetVertexMax(), zoomRatio, timeSpan);
            return true;
        }

        /// <summary>
        /// Leaves pick mode, which makes a waiting pick loop stop after its await, and cancels the
        /// snap in progress.
        /// </summary>
        public void CancelPicking()
        {
            if (VIZCore == null) return;

            _PickMode = ZonePickMode.None;
            if (VIZCtrl != null) VIZCtrl.GeometryUtility.CancelOsnap();
        }

        public void ClearPendingPlanes()
        {
            ZONE_ClearPending(true);
        }

        /// <summary>
        /// Empties the pending state. It cancels picking, deletes all pending shapes in one call,
        /// resets the plane numbering, the seed and the flags, then renders. The pending-change
        /// event is raised only when notify is true; IClear passes false.
        /// </summary>
        private void ZONE_ClearPending(bool notify)
        {
            if (VIZCore == null) return;

            CancelPicking();
            var removed = new List<object>();
            foreach (var plane in _PendingPlanes)
            {
                if (plane.Shape != null) removed.Add(plane.Shape);
                plane.Shape = null;
            }
            if (_PendingPreviewShape != null)
            {
                removed.Add(_PendingPreviewShape);
                _PendingPreviewShape = null;
            }
            if (_PendingSeedShape != null)
            {
                removed.Add(_PendingSeedShape);
                _PendingSeedShape = null;
            }

            _PendingPlanes.Clear();
            _PendingPlaneIndex = -1;
            _PendingPlaneSeq = 0;
            _PendingSeed = null;
            _IsPendingPreviewBounded = false;
            _IsPendingSeedInside = true;

            ZONE_DeleteShapeObjects(removed);
            Render();
            if (notify) PendingPlanesChanged?.Invoke();
        }

        /// <summary>
        /// Reports the pending planes oriented against the current pending origin, so moving the
        /// seed can flip them.
        /// </summary>
        public List<ZonePlaneItem> GetPendingPlanes()
        {
            var items = new List<ZonePlaneItem>();
            if (VIZCore == null) return items;

            V3 origin = ZONE_PendingOrigin();
            for (int i = 0; i < _PendingPlanes.Count; i++)
            {
                ZonePlaneEntry plane = _PendingPlanes[i];
                items.Add(new ZonePlaneItem
                {
                    Index = i,
                    Name = plane.Name,
                    Plane = ZONE_ToPlane3D(plane.ToHalfSpace(origin)),
                    Normal = ZONE_ToVector3D(plane.Normal),
                    IsFlipped = plane.Flip
                });
            }
            return items;
        }

        public int SelectedPendingPlaneIndex
        {
            get { return _PendingPlaneIndex; }
            set { _PendingPlaneIndex = value >= 0 && value < _PendingPlanes.Count ? value : -1; }
        }

        /// <summary>
        /// Turns the pending planes into a zone closed by the model box. On success the pending
        /// state is cleared; on failure it is kept for another attempt.
        /// </summary>
        public int CreateZoneFromPendingPlanes(string name)
        {
            if (VIZCore == null) return -1;

            V3 origin = ZONE_PendingOrigin();
            var spaces = new List<HalfSpace>(_PendingPlanes.Count);
            foreach (var plane in _PendingPlanes)
                spaces.Add(plane.ToHalfSpace(origin));

            int id = ZONE_CreateFromHalfSpaces(spaces, origin, name, ZoneClosing.ModelBounds, 0f);
            if (id > 0) ClearPendingPlanes();
            return id;
        }

        /// <summary>
        /// Uses the seed first, then the model box centre, then the world origin when no control or
        /// model box is available.
        /// </summary>
        private V3 ZONE_PendingOrigin()
        {
            if (_PendingSeed.HasValue) return _PendingSeed.Value;
            if (VIZCtrl == null) return new V3(0, 0, 0);

            BoundBox3D box = VIZCtrl.Model.BoundBox;
            if (box == null) return new V3(0, 0, 0);

            return new V3((box.MinX + box.MaxX) * 0.5, (box.MinY + box.MaxY) * 0.5,
                (box.MinZ + box.MaxZ) * 0.5);
        }

        public bool CanUndo
        {
            get { return _UndoStack.Count > 0; }
        }

        public bool CanRedo
        {
            get { return _RedoStack.Count > 0; }
        }

        /// <summary>
        /// Negative limits become 0, which clears both stacks. A smaller positive limit removes the
        /// oldest snapshots until the stack fits.
        /// </summary>
        public int UndoLimit
        {
            get { return _UndoLimit; }
            set
            {
                _UndoLimit = value < 0 ? 0 : value;
                if (_UndoLimit == 0)
                {
                    _UndoStack.Clear();
                    _RedoStack.Clear();
                    return;
                }
                while (_UndoStack.Count > _UndoLimit) ZONE_TrimUndo();
            }
        }

        /// <summary>
        /// Saves the current state for redo, then restores the latest undo snapshot.
        /// </summary>
        public bool Undo()
        {
            if (VIZCore == null || _UndoStack.Count == 0) return false;

            _RedoStack.Push(ZONE_CaptureSnapshot());
            ZONE_ApplySnapshot(_UndoStack.Pop());
            return true;
        }

        public bool Redo()
        {
            if (VIZCore == null || _RedoStack.Count == 0) return false;

            _UndoStack.Push(ZONE_CaptureSnapshot());
            ZONE_ApplySnapshot(_RedoStack.Pop());
            return true;
        }

        /// <summary>
        /// Drops all undo and redo history without changing any zone.
        /// </summary>
        public void ClearUndo()
        {
            _UndoStack.Clear();
            _RedoStack.Clear();
        }
    }
}
