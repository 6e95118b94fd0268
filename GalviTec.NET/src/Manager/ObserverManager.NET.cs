/*
 * Keeps a registry of observers and mirrors each one in the 3D view as a mesh figure. Each
 * observer has a position, a unit viewing direction, sight options, a figure size, a name,
 * selection and visibility flags and a tag. Public methods and the internal getters and setters
 * first check that VIZCore exists and look the entry up by ID. They then change the entry, redraw
 * its figure when its look depends on the change, and raise one of the observer events. Batch
 * changes wrap their redraws in BeginUpdate and EndUpdate and raise a single event that lists only
 * the IDs that really changed. Observers can also be written to and read from JSON, and loaded
 * entries are registered anew under the IDs the registry hands out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility.Observer;
using ObserverItem = GalviTec.NET.Data.ObserverItem;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    public partial class ObserverManager : ManagerBase
    {
        #region Private Fields ------------------------------------------------

        /// <summary>
        /// Control used for camera access, the progress form, node coloring and point-cloud
        /// effects; shape creation goes through VIZCore from the base class.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Upper bound on rays in one analysis; when a finer angular step would need more, the
        /// count is cut to this value and the result is marked Truncated.
        /// </summary>
        private const int MAX_RAYS = 1000000;
        /// <summary>
        /// Default name for an observer added without one, filled with its ID, e.g. ID 7 gives
        /// "Observer 7".
        /// </summary>
        private const string OBSERVER_NAME_FORMAT = "Observer {0}";

        /// <summary>
        /// Shared drawing style: figure colors and size, whether figures are shown, the colors used
        /// by Show, and the hit-point cap and options.
        /// </summary>
        private ObserverStyle _Style = new ObserverStyle();

        /// <summary>
        /// True from the moment an analysis passes validation until its finally block runs; a
        /// second AnalyzeAsync started in this window is rejected with EngineRejected.
        /// </summary>
        private bool _IsAnalyzing = false;
        /// <summary>
        /// Set either by CancelAnalyzeAsync or when an OperationCanceledException is caught; copied
        /// into the result and reset in the finally block.
        /// </summary>
        private bool _IsAnalyzeCanceled = false;
        /// <summary>
        /// Linked to the caller's token for the running analysis only, so both the caller and
        /// CancelAnalyzeAsync can stop it; null while idle.
        /// </summary>
        private CancellationTokenSource _Cts = null;

        /// <summary>
        /// Nodes recolored by Show, kept so Hide can restore their colors; null when nothing is
        /// shown.
        /// </summary>
        private List<Node> _ShownNodes = null;
        /// <summary>
        /// Data set handle returned by AddPointCloud for the shown hit points; 0 means none is
        /// shown.
        /// </summary>
        private uint _ShownPointCloud = 0;
        /// <summary>
        /// ID of the observer whose figure is kept hidden regardless of its Visible flag; -1 means
        /// none.
        /// </summary>
        private int _SuppressedFigureID = -1;

        #endregion

        #region Properties ----------------------------------------------------

        public bool IsAnalyzing { get { return _IsAnalyzing; } }
        public OperationResult LastOperationResult { get; private set; }
        /// <summary>
        /// Built from LastOperationResult on every read, so it follows the latest operation.
        /// </summary>
        public OperationStatus LastOperationStatus
        {
            get { return OperationStatus.From("Observer", LastOperationResult); }
        }
        public ObserverStyle Style { get { return _Style; } }

        #endregion

        /// <summary>
        /// Hands the control's core to the base class and keeps the control itself for view and
        /// color work.
        /// </summary>
        internal ObserverManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl as GalviTecControl;
        }
        /// <summary>
        /// Resets the manager: stops any running analysis, drops obstacle data and the record of
        /// shown results, and empties the registry.
        /// </summary>
        internal void IClear()
        {
            if (VIZCore == null) return;

            CancelAnalyzeAsync();

            OBSERVER_InvalidateObstacles();
            _ShownNodes = null;
            _ShownPointCloud = 0;

            // Counted before the registry is emptied, because afterwards the count is always zero;
            // the Cleared event fires only if observers existed.
            bool hadObserver = (_DicObserver.Count > 0);
            OBSERVER_ClearRegistry();
            if (hadObserver) FireObserverClearedEvent();
        }

        /// <summary>
        /// Items carry only the ID and this manager, so a new handle is made each time one is asked
        /// for.
        /// </summary>
        private ObserverItem OBSERVER_MakeItem(int id)
        {
            return new ObserverItem(VIZCore) { _ID = id, _ObserverManager = this };
        }

        /// <summary>Observer 속성에 대한 이벤트 기능.
        /// 속성 변경, 다중 추가/삭제, 파일 적재 시 발생합니다.</summary>
        public event GalviTec.NET.Event.EventManager.ObserverCreatedEventHandler OnObserverCreatedEvent;
        public event GalviTec.NET.Event.EventManager.ObserverDeletedEventHandler OnObserverDeletedEvent;
        public event GalviTec.NET.Event.EventManager.ObserverClearedEventHandler OnObserverClearedEvent;
        public event GalviTec.NET.Event.EventManager.ObserverChangedEventHandler OnObserverChangedEvent;
        public event GalviTec.NET.Event.EventManager.ObserverSelectedChangedEventHandler OnObserverSelectedChangedEvent;
        public event GalviTec.NET.Event.EventManager.ObserverVisibleChangedEventHandler OnObserverVisibleChangedEvent;

        /// <summary>
        /// The list-based Fire methods do nothing for a null or empty list, so batch setters can
        /// pass their change list even when nothing changed; the cleared and changed events have no
        /// such check.
        /// </summary>
        internal void FireObserverCreatedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (OnObserverCreatedEvent != null)
            {
                var e = new GalviTec.NET.Event.EventManager.ObserverEventArgs(ids);
                OnObserverCreatedEvent(this, e);
            }
        }
        internal void FireObserverDeletedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (OnObserverDeletedEvent != null)
            {
                var e = new GalviTec.NET.Event.EventManager.ObserverEventArgs(ids);
                OnObserverDeletedEvent(this, e);
            }
        }
        internal void FireObserverClearedEvent()
        {
            if (OnObserverClearedEvent != null)
            {
                var e = EventArgs.Empty;
                OnObserverClearedEvent(this, e);
            }
        }
        internal void FireObserverChangedEvent(int id, ObserverChangeReason reason)
        {
            if (OnObserverChangedEvent != null)
            {
                var e = new GalviTec.NET.Event.EventManager.ObserverChangedEventArgs(id, reason);
                OnObserverChangedEvent(this, e);
            }
        }
        internal void FireObserverSelectedChangedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (OnObserverSelectedChangedEvent != null)
            {
                var e = new GalviTec.NET.Event.EventManager.ObserverEventArgs(ids);
                OnObserverSelectedChangedEvent(this, e);
            }
        }
        internal void FireObserverVisibleChangedEvent(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return;
            if (OnObserverVisibleChangedEvent != null)
            {
                var e = new GalviTec.NET.Event.EventManager.ObserverEventArgs(ids);
                OnObserverVisibleChangedEvent(this, e);
            }
        }

        #region Observer ------------------------------------------------------

        /// <summary>모든 Observer 항목.</summary>
        public List<ObserverItem> Items
        {
            // Builds a new list of fresh ObserverItem handles on every read; it is a snapshot of
            // the IDs at that moment.
            get
            {
                var out_values = new List<ObserverItem>();
                if (VIZCore == null) return out_values;
                var ids = OBSERVER_GetIDs();
                foreach (var id in ids) out_values.Add(OBSERVER_MakeItem(id));
                return out_values;
            }
        }

        /// <summary>등록된 Observer 수.</summary>
        public int Count { get { return VIZCore == null ? 0 : _DicObserver.Count; } }

        /// <summary>위치와 방향으로 Observer 를 추가합니다.
        /// 추가에 실패하면 -1 을 반환하며, 방향이 0 벡터면 실패합니다.</summary>
        public int Add(Vector3D position, Vector3D direction, string name = null, double sizeMm = 0.0)
        {
            if (VIZCore == null) return -1;
            if (position == null || direction == null) return -1;

            // Works on a copy so the caller's vector is not normalized in place; a zero vector has
            // no direction and is rejected.
            var unit = new Vector3D(direction);
            if (unit.IsZero()) return -1;
            unit.Normalize();

            // Sight options start from the ObserverOptions defaults; of the display settings, only
            // the size can be set here.
            var defaults = new ObserverOptions();
            var entry = new GalviTec.NET.Utility.ObserverEntry();
            entry.Position = new Vector3D(position);
            entry.Direction = unit;
            entry.MaxDistanceMm = defaults.MaxDistanceMm;
            entry.AngularStepDeg = defaults.AngularStepDeg;
            entry.ConeAngleDeg = defaults.ConeAngleDeg;
            // A positive sizeMm wins; otherwise the style size is used but never below 1 mm, e.g.
            // a style size of 0.5 gives 1.0.
            entry.SizeMm = (sizeMm > 0.0) ? sizeMm : Math.Max(1.0, _Style.FigureSizeMm);

            // A negative ID means the registry refused the entry; nothing is drawn or announced
            // then.
            int id = OBSERVER_Register(entry);
            if (id < 0) return -1;

            // The default name needs the ID, so it is set after registering.
            entry.Name = string.IsNullOrEmpty(name) ? string.Format(OBSERVER_NAME_FORMAT, id) : name;

            // The figure is drawn before the Created event, so handlers already find it in the
            // view.
            OBSERVER_DrawFigure(id);
            FireObserverCreatedEvent(new List<int> { id });
            return id;
        }

        /// <summary>현재 카메라의 시점·시선으로 Observer 를 추가합니다.
        /// 카메라를 얻을 수 없으면 -1 을 반환합니다.</summary>
        public int AddFromCamera(string name = null, double sizeMm = 0.0)
        {
            if (VIZCore == null) return -1;

            // The eye position and view direction of the current camera become the observer's
            // position and direction; Add then normalizes the direction and rejects a zero one.
            var cam = VIZCtrl.View.GetCameraData();
            if (cam == null) return -1;
            if (cam.EyePosition == null || cam.CameraDirection == null) return -1;

            var position = new Vector3D(cam.EyePosition);
            var direction = new Vector3D(cam.CameraDirection);
            return Add(position, direction, name, sizeMm);
        }

        /// <summary>Observer ID 로 항목을 구합니다. 없으면 null 입니다.</summary>
        public ObserverItem GetItem(int id)
        {
            if (VIZCore == null) return null;
            if (!OBSERVER_Contains(id)) return null;
            return OBSERVER_MakeItem(id);
        }

        /// <summary>지정 ID 의 Observer 가 등록되어 있는지 반환합니다.</summary>
        public bool Contains(int id)
        {
            if (VIZCore == null) return false;
            return OBSERVER_Contains(id);
        }

        /// <summary>모든 Observer ID 목록.</summary>
        public List<int> GetIDs()
        {
            if (VIZCore == null) return new List<int>();
            return OBSERVER_GetIDs();
        }

        /// <summary>Observer 를 삭제합니다. 성공하면 true 입니다.</summary>
        public bool Delete(int id)
        {
            if (VIZCore == null) return false;

            // Figure removal runs before the registry check, so an unknown ID still goes through
            // shape deletion and then returns false without an event.
            OBSERVER_RemoveFigure(id);
            if (!OBSERVER_Unregister(id)) return false;
            FireObserverDeletedEvent(new List<int> { id });
            return true;
        }

        /// <summary>모든 Observer 를 삭제합니다.</summary>
        public void Clear()
        {
            if (VIZCore == null) return;
            // With no observers there is no work and no Cleared event.
            if (_DicObserver.Count == 0) return;

            // Figures are removed while the IDs can still be listed, so this must come before
            // clearing the registry.
            OBSERVER_RemoveAllFigures();
            OBSERVER_ClearRegistry();
            FireObserverClearedEvent();
        }

        /// <summary>Observer 의 분석 조건을 ObserverOptions 로 구합니다.
        /// 그대로 AnalyzeAsync 의 입력에 사용할 수 있습니다.</summary>
        public ObserverOptions GetOptions(int id)
        {
            if (VIZCore == null) return null;
            var item = GetItem(id);
            if (item == null) return null;
            // Null for an unknown ID, which the AnalyzeAsync overload below answers with
            // InvalidArgument.
            return item.CreateOptions();
        }

        /// <summary>등록된 Observer 를 그 위치와 조건으로 분석합니다.
        /// 등록값 위에 덮어쓰려면 GetOptions 로 받은 조건을 직접 수정해 AnalyzeAsync 에 넘기고
        /// 결과를 Union 과 Show 에 사용합니다.</summary>
        public Task<SightMapResult> AnalyzeAsync(int id, IProgress<int> progress = null, CancellationToken cancellationToken = default)
        {
            return AnalyzeAsync(GetOptions(id), progress, cancellationToken);
        }

        #endregion
        #region Observer Properties --------------------------------------------

        internal string GetName(int id)
        {
            if (VIZCore == null) return string.Empty;
            var entry = OBSERVER_Get(id);
            // An unknown ID gives an empty string rather than null.
            return (entry == null ? string.Empty : entry.Name);
        }
        internal bool SetName(int id, string name)
        {
            if (VIZCore == null) return false;
            // A null name is refused; setting the same name again returns false and raises no
            // event.
            if (name == null) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            if (entry.Name == name) return false;
            entry.Name = name;
            FireObserverChangedEvent(id, ObserverChangeReason.Name);
            return true;
        }

        internal Vector3D GetPosition(int id)
        {
            if (VIZCore == null) return null;
            var entry = OBSERVER_Get(id);
            if (entry == null || entry.Position == null) return null;
            // Returns a new vector, so changes made by the caller do not reach the stored
            // position.
            return new Vector3D(entry.Position.X, entry.Position.Y, entry.Position.Z);
        }
        internal bool SetPosition(int id, Vector3D position)
        {
            if (VIZCore == null) return false;
            if (position == null) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            if (entry.Position == position) return false;
            // Stores its own copy of the input and redraws, since the figure is placed at this
            // position.
            entry.Position = new Vector3D(position.X, position.Y, position.Z);
            OBSERVER_DrawFigure(id);
            FireObserverChangedEvent(id, ObserverChangeReason.Position);
            return true;
        }

        internal Vector3D GetDirection(int id)
        {
            if (VIZCore == null) return null;
            var entry = OBSERVER_Get(id);
            if (entry == null || entry.Direction == null) return null;
            return new Vector3D(entry.Direction.X, entry.Direction.Y, entry.Direction.Z);
        }
        /// <summary>Observer 의 바라보는 방향을 설정합니다.
        /// 입력은 단위화되어 저장됩니다. 성공하면 true 입니다.</summary>
        internal bool SetDirection(int id, Vector3D direction)
        {
            if (VIZCore == null) return false;
            if (direction == null) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;

            // Copied before normalizing so the caller's vector stays as given.
            var unit = new Vector3D(direction.X, direction.Y, direction.Z);
            if (unit.IsZero()) return false;
            unit.Normalize();
            if (entry.Direction == unit) return false;

            // The figure mesh is built from the direction, so it is redrawn.
            entry.Direction = unit;
            OBSERVER_DrawFigure(id);
            FireObserverChangedEvent(id, ObserverChangeReason.Direction);
            return true;
        }

        internal double GetMaxDistance(int id)
        {
            if (VIZCore == null) return 0;
            var entry = OBSERVER_Get(id);
            return (entry == null ? 0.0 : entry.MaxDistanceMm);
        }
        internal bool SetMaxDistance(int id, double value)
        {
            if (VIZCore == null) return false;
            // Non-finite and non-positive distances are rejected instead of clamped. Sight-option
            // changes raise SightOptions but cause no redraw, because the figure is built without
            // them.
            if (double.IsNaN(value) || double.IsInfinity(value)) return false;
            if (value <= 0.0) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            if (entry.MaxDistanceMm == value) return false;
            entry.MaxDistanceMm = value;
            FireObserverChangedEvent(id, ObserverChangeReason.SightOptions);
            return true;
        }
        internal double GetAngularStep(int id)
        {
            if (VIZCore == null) return 0;
            var entry = OBSERVER_Get(id);
            return (entry == null ? 0.0 : entry.AngularStepDeg);
        }
        internal bool SetAngularStep(int id, double value)
        {
            if (VIZCore == null) return false;
            if (double.IsNaN(value) || double.IsInfinity(value)) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            // Clamped to 0.1–30 degrees, the same range AnalyzeAsync enforces, e.g. 45 is stored
            // as 30 and 0.01 as 0.1. The check against the stored value uses the clamped number,
            // so setting 45 while 30 is stored returns false.
            if (value < 0.1) value = 0.1;
            if (value > 30.0) value = 30.0;
            if (entry.AngularStepDeg == value) return false;
            entry.AngularStepDeg = value;
            FireObserverChangedEvent(id, ObserverChangeReason.SightOptions);
            return true;
        }
         
        internal double GetConeAngle(int id)
        {
            if (VIZCore == null) return 0;
            var entry = OBSERVER_Get(id);
            return (entry == null ? 0.0 : entry.ConeAngleDeg);
        }
        internal bool SetConeAngle(int id, double value)
        {
            if (VIZCore == null) return false;
            if (double.IsNaN(value) || double.IsInfinity(value)) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            // Any angle outside the open range 0–180 is stored as 0, e.g. 200 becomes 0.
            if (value <= 0.0 || value >= 180.0) value = 0.0;
            if (entry.ConeAngleDeg == value) return false;
            entry.ConeAngleDeg = value;
            FireObserverChangedEvent(id, ObserverChangeReason.SightOptions);
            return true;
        }

        internal double GetSize(int id)
        {
            if (VIZCore == null) return 0;
            var entry = OBSERVER_Get(id);
            return (entry == null ? 0.0 : entry.SizeMm);
        }
        /// <summary>Observer 표시 도형의 크기(mm)를 변경하며, 도형도 다시 그립니다.
        /// 성공하면 true 입니다.</summary>
        internal bool SetSize(int id, double sizeMm)
        {
            if (VIZCore == null) return false;
            if (double.IsNaN(sizeMm) || double.IsInfinity(sizeMm)) return false;
            // Rejects non-finite and non-positive sizes before the entry is looked up.
            if (sizeMm <= 0.0) return false;

            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            if (entry.SizeMm == sizeMm) return false;
            entry.SizeMm = sizeMm;
            OBSERVER_DrawFigure(id);
            FireObserverChangedEvent(id, ObserverChangeReason.Size);
            return true;
        }

        internal object GetTag(int id)
        {
            if (VIZCore == null) return null;
            var entry = OBSERVER_Get(id);
            if (entry == null) return null;
            return entry.Tag;
        }
        /// <summary>
        /// Tag changes raise no event and need no redraw; the comparison on object is by reference.
        /// </summary>
        internal bool SetTag(int id, object tag)
        {
            if (VIZCore == null) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            if (entry.Tag == tag) return false;
            entry.Tag = tag;
            return true;
        }

        /// <summary>Observer 하나의 선택 상태를 변경합니다.
        /// 성공하면 true 입니다.</summary>
        public bool SetSelected(int id, bool selected)
        {
            if (VIZCore == null) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            // An unchanged state returns false without a redraw or an event.
            if (entry.Selected == selected) return false;

            entry.Selected = selected;
            // Redrawn because selected figures use the selection colors and get an extra outline.
            OBSERVER_DrawFigure(id);
            FireObserverSelectedChangedEvent(new List<int> { id });
            return true;
        }
        /// <summary>여러 Observer 의 선택 상태를 변경합니다. 존재하지 않는 ID 는 무시됩니다.</summary>
        public void SetSelected(List<int> ids, bool selected)
        {
            if (VIZCore == null) return;
            if (ids == null || ids.Count == 0) return;

            var changed = new List<int>();
            // One update bracket surrounds all redraws; DrawFigureCore is used inside because
            // DrawFigure would open its own bracket for each ID.
            BeginUpdate();
            try
            {
                foreach (var id in ids)
                {
                    var entry = OBSERVER_Get(id);
                    if (entry == null) continue;
                    if (entry.Selected == selected) continue;

                    entry.Selected = selected;
                    OBSERVER_DrawFigureCore(id);
                    changed.Add(id);
                }
            }
            finally { EndUpdate(); }
            // Raised after EndUpdate with only the IDs that changed; an empty list raises nothing.
            FireObserverSelectedChangedEvent(changed);
        }
        /// <summary>지정한 Observer 만 선택하고 나머지는 선택 해제합니다.
        /// 존재하지 않는 ID 를 주면 false 입니다.</summary>
        public bool SetSelectedOnly(int id)
        {
            if (VIZCore == null) return false;
            // Every registered observer is visited: the target becomes selected and all others
            // deselected, and only those whose state flips are redrawn. If the target was already
            // the only selected one, the method returns true but no event fires.
            if (!OBSERVER_Contains(id)) return false;

            var changed = new List<int>();
            BeginUpdate();
            try
            {
                var ids = OBSERVER_GetIDs();
                foreach (var other in ids)
                {
                    var entry = OBSERVER_Get(other);
                    if (entry == null) continue;
                    bool target = (other == id);
                    if (entry.Selected == target) continue;

                    entry.Selected = target;
                    OBSERVER_DrawFigureCore(other);
                    changed.Add(other);
                }
            }
            finally { EndUpdate(); }
            FireObserverSelectedChangedEvent(changed);
            return true;
        }

        /// <summary>현재 선택된 Observer ID 목록을 구합니다.</summary>
        public List<int> GetSelected()
        {
            var out_values = new List<int>();
            if (VIZCore == null) return out_values;
            var ids = OBSERVER_GetIDs();
            foreach (var id in ids)
            {
                var entry = OBSERVER_Get(id);
                if (entry == null) continue;
                if (entry.Selected) out_values.Add(id);
            }
            return out_values;
        }
        #endregion
        #region Observer Appearance ---------------------------------------------

        /// <summary>Observer 하나의 표시 상태를 변경합니다.
        /// 성공하면 true 입니다.</summary>
        public bool SetVisible(int id, bool visible)
        {
            if (VIZCore == null) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null) return false;
            if (entry.Visible == visible) return false;

            entry.Visible = visible;
            // Only shows or hides the existing shapes instead of rebuilding them.
            OBSERVER_ShowFigureShapes(id, visible);
            FireObserverVisibleChangedEvent(new List<int> { id });
            return true;
        }
        /// <summary>여러 Observer 의 표시 상태를 변경합니다. 존재하지 않는 ID 는 무시됩니다.</summary>
        public void SetVisible(List<int> ids, bool visible)
        {
            if (VIZCore == null) return;
            if (ids == null || ids.Count == 0) return;

            var changed = new List<int>();
            BeginUpdate();
            try
            {
                foreach (var id in ids)
                {
                    var entry = OBSERVER_Get(id);
                    if (entry == null) continue;
                    if (entry.Visible == visible) continue;

                    entry.Visible = visible;
                    OBSERVER_ShowFigureShapes(id, visible);
                    changed.Add(id);
                }
            }
            finally { EndUpdate(); }
            FireObserverVisibleChangedEvent(changed);
        }

        /// <summary>카메라를 Observer 의 위치와 시선 방향으로 옮깁니다.
        /// 성공하면 true 입니다.</summary>
        public bool MoveCameraTo(int id)
        {
            if (VIZCore == null) return false;
            var entry = OBSERVER_Get(id);
            if (entry == null || entry.Position == null) return false;

            var eye = new Vector3D(entry.Position);
            // A missing or zero direction falls back to looking down -Z.
            var sight = (entry.Direction == null || entry.Direction.IsZero()) ? new Vector3D(0.0, 0.0, -1.0) : entry.Direction.GetNormalized();
            var up = new Vector3D(0.0, 0.0, 1.0);
            // Z is the preferred up vector. When the sight is within about 8 degrees of the Z axis
            // (|dot| > 0.99), Y is used instead so that up is not parallel to the view.
            if (Math.Abs(sight.X * up.X + sight.Y * up.Y + sight.Z * up.Z) > 0.99) up = new Vector3D(0.0, 1.0, 0.0);

            // The current camera data is fetched and edited, so its other settings carry over into
            // SetCameraData.
            var cam = VIZCtrl.View.GetCameraData();
            if (cam == null) return false;

            cam.EyePosition = eye.ToVertex3D();
            cam.CameraDirection = sight.ToVertex3D();
            cam.UpDirection = up.ToVertex3D();
            VIZCtrl.View.SetCameraData(cam);
            return true;
        }

        /// <summary>모든 Observer 표시 도형을 현재 스타일과 상태로 다시 그립니다.</summary>
        public void RefreshFigures()
        {
            if (VIZCore == null) return;
            BeginUpdate();
            try
            {
                var ids = OBSERVER_GetIDs();
                // Redraws every figure from the current style, e.g. after the style's colors or
                // ShowFigure have changed.
                foreach (var id in ids) OBSERVER_DrawFigureCore(id);
            }
            finally { EndUpdate(); }
        }

        internal bool IsSelected(int id)
        {
            if (VIZCore == null) return false;
            GalviTec.NET.Utility.ObserverEntry entry = OBSERVER_Get(id);
            return (entry != null && entry.Selected);
        }
        /// <summary>
        /// The ID is stored even when VIZCore is missing, so later redraws honor it. The previously
        /// suppressed figure gets back its own Visible state, then the new one is hidden; pass -1
        /// to lift suppression.
        /// </summary>
        internal void SuppressFigure(int id)
        {
            if (_SuppressedFigureID == id) return;
            int pre = _SuppressedFigureID;
            _SuppressedFigureID = id;

            if (VIZCore == null) return;

            var preEntry = (pre < 0 ? null : OBSERVER_Get(pre));
            if (preEntry != null) OBSERVER_ShowFigureShapes(pre, preEntry.Visible);
            if (id >= 0 && OBSERVER_Get(id) != null) OBSERVER_ShowFigureShapes(id, false);
        }
        internal bool IsVisible(int id)
        {
            if (VIZCore == null) return false;
            GalviTec.NET.Utility.ObserverEntry entry = OBSERVER_Get(id);
            return (entry != null && entry.Visible);
        }
        /// <summary>
        /// Single-figure redraw with its own update bracket; batch callers call DrawFigureCore
        /// directly inside theirs.
        /// </summary>
        private void OBSERVER_DrawFigure(int id)
        {
            if (VIZCore == null) return;
            BeginUpdate();
            try { OBSERVER_DrawFigureCore(id); }
            finally { EndUpdate(); }
        }
        private void OBSERVER_DrawFigureCore(int id)
        {
            OBSERVER_BeginShapeEdit();
            try
            {
                // Old shapes are always removed first, so each call replaces the figure. Any early
                // return below leaves the observer with no figure at all, e.g. when ShowFigure is
                // off or no file is open.
                OBSERVER_RemoveFigure(id);

                var entry = OBSERVER_Get(id);
                if (!IsFileOpenedSafe()) return;
                if (!_Style.ShowFigure) return;
                if (entry == null || entry.Position == null || entry.Direction == null) return;

                // Selected observers use the selection variants of the body and ring colors; the
                // nose color is used as is.
                var body = entry.Selected ? OBSERVER_SelectedColor(_Style.FigureColor) : _Style.FigureColor;
                var line = entry.Selected ? OBSERVER_SelectedColor(_Style.RingColor) : _Style.RingColor;
                var colored = OBSERVER_BuildFigureMesh(entry.Direction, entry.SizeMm, body, line, _Style.NoseColor);
                var meshShape = VIZCore.ShapeManager.CreateMeshShape(colored);
                if (meshShape == null) return;

                var item = new ShapeItem.MeshShape(VIZCore, meshShape);
                item.Position = new Vector3D(entry.Position);
                item.Category = OBSERVER_FigureCategory(id);
                item.IsSelectable = false;
                item.IsHighlightable = false;
                // Hidden when the observer is invisible or currently suppressed.
                item.IsVisible = entry.Visible && id != _SuppressedFigureID;
                if (!entry.Selected) return;

                // Selected observers also get a white outline of width 2 drawn without depth
                // testing, so it shows through model geometry; it follows the mesh's visibility.
                var outline = OBSERVER_BuildFigureOutline(entry.SizeMm);
                var outlineShape = VIZCore.ShapeManager.CreateLineSegmentsShape(outline, 2.0f, StrokePattern.Solid, Color4.FromColor(Color.White));
                if (outlineShape == null) return;

                outlineShape.Position = entry.Position.ToVector3();
                outlineShape.Category = OBSERVER_FigureCategory(id);
                outlineShape.IsSelectable = false;
                outlineShape.IsHighlightable = false;
                outlineShape.IsDepthTestEnabled = false;
                outlineShape.IsVisible = item.IsVisible;
            }
            finally { OBSERVER_EndShapeEdit(); }
        }
        private void OBSERVER_RemoveFigure(int id)
        {
            if (VIZCore == null) return;
            OBSERVER_DeleteFigureShapes(id);
        }
        private void OBSERVER_RemoveAllFigures()
        {
            if (VIZCore == null) return;
            // One shape edit surrounds all removals.
            OBSERVER_BeginShapeEdit();
            try
            {
                var ids = OBSERVER_GetIDs();
                foreach (var id in ids) OBSERVER_RemoveFigure(id);
            }
            finally { OBSERVER_EndShapeEdit(); }
        }
        #endregion

        #region Export / Import -----------------------------------------------

        /// <summary>모든 Observer 와 분석 조건을 JSON 파일로 저장합니다.
        /// 성공하면 true 입니다.</summary>
        public bool Export(string path)
        {
            return Export(path, GetIDs());
        }
        /// <summary>지정한 Observer 만 JSON 파일로 저장합니다.</summary>
        public bool Export(string path, List<int> ids)
        {
            if (VIZCore == null || string.IsNullOrEmpty(path)) return false;
            try
            {
                // Written as UTF-8 without a byte order mark; any I/O or serialization error is
                // caught and reported only as false.
                File.WriteAllText(path, ToJson(ids), new UTF8Encoding(false));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>JSON 파일에서 Observer 를 불러옵니다.
        /// 새 ID 목록을 반환하고 파일이 없거나 읽을 수 없으면 빈 목록입니다.</summary>
        public List<int> Import(string path, ObserverImportMode mode = ObserverImportMode.Append)
        {
            if (VIZCore == null || string.IsNullOrEmpty(path)) return new List<int>();
            try
            {
                // A missing file and any read or parse error both give an empty list, so callers
                // cannot tell them apart from a file with no observers.
                if (!File.Exists(path)) return new List<int>();
                return FromJson(File.ReadAllText(path), mode);
            }
            catch (Exception)
            {
                return new List<int>();
            }
        }

        /// <summary>지정한 Observer 를 JSON 문자열로 만듭니다.</summary>
        public string ToJson(List<int> ids)
        {
            if (VIZCore == null) return string.Empty;

            var entries = new List<GalviTec.NET.Utility.ObserverEntry>();
            // A null list exports nothing; unknown IDs are skipped without notice.
            foreach (var id in (ids ?? new List<int>()))
            {
                var entry = OBSERVER_Get(id);
                if (entry != null) entries.Add(entry);
            }
            return GalviTec.NET.Utility.ObserverJsonStore.ToJson(entries);
        }
        /// <summary>JSON 문자열에서 Observer 를 불러옵니다. 불러온 항목은 새 ID 를 발급합니다.</summary>
        public List<int> FromJson(string json, ObserverImportMode mode = ObserverImportMode.Append)
        {
            var out_values = new List<int>();
            if (VIZCore == null || string.IsNullOrEmpty(json)) return out_values;

            var loaded = GalviTec.NET.Utility.ObserverJsonStore.FromJson(json);
            // When nothing parses, nothing changes: in Replace mode the existing observers are
            // cleared only once at least one entry has been read.
            if (loaded == null || loaded.Count == 0) return out_values;

            // Replace clears first, which raises the Cleared event before the Created event for
            // the loaded observers.
            if (mode == ObserverImportMode.Replace) Clear();

            BeginUpdate();
            try
            {
                foreach (var entry in loaded)
                {
                    int id = OBSERVER_Register(entry);
                    // Entries the registry refuses are skipped and get no ID in the result.
                    if (id < 0) continue;

                    // A missing name or a non-positive size is filled in the same way Add does.
                    if (string.IsNullOrEmpty(entry.Name)) entry.Name = string.Format(OBSERVER_NAME_FORMAT, id);
                    if (entry.SizeMm <= 0.0) entry.SizeMm = Math.Max(1.0, _Style.FigureSizeMm);

                    OBSERVER_DrawFigureCore(id);
                    out_values.Add(id);
                }
            }
            finally { EndUpdate(); }

            // One Created event for all new IDs, raised after the update bracket closes.
            FireObserverCreatedEvent(out_values);
            return out_values;
        }
        #endregion

    }
}
