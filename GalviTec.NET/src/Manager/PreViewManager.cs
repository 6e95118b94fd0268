using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// 선택 하이라이트 매니저
    /// </summary>
    public class PreSelectManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl;
        private bool _isLocked;
        private Node _lockedNode;
        private GroupItem _lastPreSelectGroup;

        #region Events

        /// <summary>
        /// Node Pre Selected Event
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public event EventManager.PreSelectEventHandler OnPreSelected;

        /// <summary>
        /// Node Pre Deselected Event
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public event EventManager.PreSelectEventHandler OnPreDeselected;

        /// <summary>
        /// 선택하이라이트 상의 Node가 변경될 때 발생되는 이벤트
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public event EventManager.PreSelectGroupChangedEventHandler OnPreSelectedGroupChanged;

        #endregion Events

        #region Private Method
        private void Core_PreSelected(object sender, PreSelectionEventArgs e)
        {
            // While locked, core pre-select events are dropped entirely, so no OnPreSelected or
            // group-change event fires until Unlock.
            if (_isLocked)
                return;

            var node = e.Node != null ? new Node(VIZCore, e.Node) : null;
            OnPreSelected?.Invoke(this, new EventManager.PreSelectEventArgs(node));

            // The group lookup runs only when a group-change handler is attached, so
            // _lastPreSelectGroup stays unchanged while nobody listens.
            if (OnPreSelectedGroupChanged != null)
            {
                var group = node != null ? VIZCtrl.Object3D.Group.FindContainingGroup(node) : null;
                // Moving onto empty space with no previous group counts as the same (null, null),
                // so no event fires.
                if (!IsSameGroup(_lastPreSelectGroup, group))
                {
                    // Raised before _lastPreSelectGroup is updated so the handler receives both
                    // the old and the new group; if a handler throws, the old group is kept.
                    OnPreSelectedGroupChanged(this, new EventManager.PreSelectGroupChangedEventArgs(_lastPreSelectGroup, group));
                    _lastPreSelectGroup = group;
                }
            }
        }

        private void Core_PreDeselected(object sender, PreSelectionEventArgs e)
        {
            if (_isLocked)
                return;

            var node = e.Node != null ? new Node(VIZCore, e.Node) : null;
            OnPreDeselected?.Invoke(this, new EventManager.PreSelectEventArgs(node));
        }

        /// <summary>
        /// Compares the wrapped _NodeGroup by reference rather than the GroupItem instances, so two
        /// wrappers of one group count as the same.
        /// </summary>
        private static bool IsSameGroup(GroupItem a, GroupItem b)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            return ReferenceEquals(a._NodeGroup, b._NodeGroup);
        }
        #endregion

        /// <summary>
        /// 선택하이라이트 활성화 여부
        /// </summary>
        public bool Enable
        {
            get => VIZCore != null && VIZCore.SettingsManager.UI.IsPreSelectionOutlineEnabled;
            set
            {
                if (VIZCore == null) return;
                // Writes both the active view and the shared settings, but the getter reads only
                // the settings.
                VIZCore.ViewManager.ActiveView.IsPreSelectionOutlineEnabled = value;
                VIZCore.SettingsManager.UI.IsPreSelectionOutlineEnabled = value;
                SettingsApplyScope.Apply(VIZCore);
                VIZCtrl?.SetPreSelectionModeChecked(value);
            }
        }

        /// <summary>
        /// 선택색상
        /// </summary>
        public System.Drawing.Color OutlineColor
        {
            // Without a core this returns a fixed fallback colour and the setter is ignored.
            get => VIZCore == null ? new Color4(1f, 1.0f, 0f, 1.0f).ToColor() : VIZCore.SettingsManager.UI.PreSelectionOutlineColor.ToColor();
            set
            {
                if (VIZCore == null) return;
                VIZCore.SettingsManager.UI.PreSelectionOutlineColor = new Color4(value);
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 딜레이
        /// minimum value is 0.1
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0.1, float.MaxValue, ErrorMessage = "Value for {0} must be {1} or greater.")]
        public float Delay
        {
            get => VIZCore == null ? 0.1f : (float)VIZCore.SettingsManager.UI.PreSelectionDelay.TotalSeconds;
            set
            {
                // Values below 0.1 seconds are raised to 0.1. For example 0 or 0.05 becomes 0.1,
                // and 0.5 stays 0.5.
                var delay = TimeSpan.FromSeconds(Math.Max(0.1f, value));
                VIZCore.SettingsManager.UI.PreSelectionDelay = delay;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 선택하이라이트 제한 Node 갯수
        /// </summary>
        public uint PreSelectionLimit
        {
            // 200 is only the value reported when there is no core.
            get => VIZCore == null ? 200u : VIZCore.SettingsManager.UI.PreSelectionLimit;
            set
            {
                VIZCore.SettingsManager.UI.PreSelectionLimit = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 모델트리 자동스크롤 여부
        /// </summary>
        public bool ModelTreeAutoScrollEnabled
        {
            get => VIZCore != null && VIZCore.SettingsManager.UI.IsPreSelectionAutoScrollEnabled;
            set
            {
                VIZCore.SettingsManager.UI.IsPreSelectionAutoScrollEnabled = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }
        /// <summary>
        /// Node Name Visible
        /// </summary>
        public bool NodeNameVisible
        {
            get => VIZCore != null && VIZCore.SettingsManager.UI.IsPreSelectionNodeNameVisible;
            set
            {
                VIZCore.SettingsManager.UI.IsPreSelectionNodeNameVisible = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Node Name Target
        /// </summary>
        public GalviTec.PreSelectionNodeNameTarget NodeNameTarget
        {
            get => VIZCore == null ? GalviTec.PreSelectionNodeNameTarget.PartParent : (GalviTec.PreSelectionNodeNameTarget)VIZCore.SettingsManager.UI.PreSelectionNodeNameTarget;
            set
            {
                // The two enums are cast by underlying value, so their members must keep matching
                // numbers.
                VIZCore.SettingsManager.UI.PreSelectionNodeNameTarget = (PreSelectionNodeNameTarget)value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// 선택하이라이트 상인 Node
        /// </summary>
        public Node PreSelectedNode
        {
            get
            {
                // While locked this returns the node captured by Lock, even if that was null,
                // whatever the core currently highlights.
                if (_isLocked) return _lockedNode;
                if (VIZCore == null) return null;
                var coreNode = VIZCore.SelectionManager.PreSelectedNode;
                if (coreNode == null) return null;
                // A new wrapper is built on every read, so callers must compare nodes by EntityID
                // and Index, never by reference.
                return new Node(VIZCore, coreNode);
            }
        }

        /// <summary>
        /// 선택하이라이트 잠금 여부
        /// </summary>
        public bool IsLocked => _isLocked;

        #region Constructor
        internal PreSelectManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            // Handlers stay attached for the lifetime of the core selection manager; nothing here
            // detaches them.
            VIZCore.SelectionManager.PreSelected += Core_PreSelected;
            VIZCore.SelectionManager.PreDeselected += Core_PreDeselected;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 선택하이라이트 Node 설정
        /// </summary>
        /// <param name="node"></param>
        public void SetPreSelectedNode(Node node)
        {
            if (VIZCore == null) return;
            // A null node is ignored here; it does not clear the highlight, ClearPreSelection does
            // that.
            if (node == null) return;
            VIZCore.SelectionManager.SetPreSelectedNode(node._Node);
        }

        /// <summary>
        /// 선택하이라이트를 상을 제거
        /// </summary>
        public void ClearPreSelection()
        {
            if (VIZCore == null) return;
            VIZCore.SelectionManager.ClearPreSelection();
        }

        /// <summary>
        /// 해당 Node에 대해 선택 하이라이트 여부 판단
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool IsPreSelected(Node node)
        {
            if (node == null) return false;
            var current = PreSelectedNode;
            if (current == null) return false;
            // Identity is the pair EntityID and Index, matching how QueryID addresses a node.
            return (current.EntityID == node.EntityID && current.Index == node.Index);
        }

        /// <summary>
        /// 선택하이라이트 중인 Node의 BoundingBox
        /// </summary>
        /// <returns></returns>
        public BoundBox3D GetPreSelectedBoundingBox()
        {
            var node = PreSelectedNode;
            // With nothing highlighted this returns a default-constructed box instead of null.
            if (node == null)
                return new BoundBox3D();

            return node.GetBoundBox();
        }

        /// <summary>
        /// 선택하이라이트 중인 Node를 포함하는 Group
        /// </summary>
        /// <returns></returns>
        public GroupItem GetPreSelectedGroup()
        {
            var node = PreSelectedNode;
            if (node == null)
                return null;

            return VIZCtrl.Object3D.Group.FindContainingGroup(node);
        }

        /// <summary>
        /// 선택하이라이트 중인 Node를 선택 상태로 만듦
        /// </summary>
        public void SelectPreSelected()
        {
            // While locked this selects the locked node, not the one the core currently
            // highlights.
            var node = PreSelectedNode;
            if (node == null) return;
            var queryIdentifier = new List<QueryID>()
            {
                new QueryID((uint)node.EntityID, (uint)node.Index)
            };
            VIZCore.Scene.Query(queryIdentifier).SetNodesSelectionState(NodeSelectionState.DirectSelected);
        }

        /// <summary>
        /// 선택하이라이트 잠금
        /// </summary>
        public void Lock()
        {
            // Captures the current node before setting the flag, because PreSelectedNode returns
            // _lockedNode once _isLocked is true.
            _lockedNode = PreSelectedNode;
            _isLocked = true;
        }

        /// <summary>
        /// 선택하이라이트 잠금 해제
        /// </summary>
        public void Unlock()
        {
            // Unlocking raises no event and leaves _lastPreSelectGroup as it was before the lock.
            _isLocked = false;
            _lockedNode = null;
        }
        #endregion
    }

    /// <summary>
    /// Preview Manager
    /// Preview Dialog & List로 카메라 방향에 대한 Preview를 제공
    /// </summary>
    public class PreviewManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl;

        internal PreviewDialog PreviewDlg { get; set; }


        #region Constructor
        internal PreviewManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 전체 Nodes에 대하여 이미지를 생성하여 Preview Dialog를 띄움. ImageHeight, ImageWidth가 설정되지 않은 경우 FPreViewDlgImageHeight, FPreViewDlgImageWidth 에 지정된 값을 사용, FPreViewDlgImageHeight, ImageWidth 가 설정된 경우 해당 값을 사용
        /// </summary>
        /// <param name="cameraDirection">카메라 방향</param>
        /// <param name="topMost">Preview창TopMost여부</param>
        /// <returns>생성된 PreviewDialog</returns>
        public PreviewDialog ShowDialog(CameraDirection cameraDirection, bool topMost = true)
        {
            if (VIZCore == null) return null;
            // Each call replaces PreviewDlg with a new modeless dialog; the previous dialog is not
            // closed here.
            PreviewDlg = new PreviewDialog(VIZCtrl, cameraDirection, topMost);
            PreviewDlg.Show();
            return PreviewDlg;
        }

        /// <summary>
        /// 지정한 Nodes에 대하여 이미지를 생성하여 Preview Dialog를 띄움. ImageHeight, ImageWidth가 설정되지 않은 경우 FPreViewDlgImageHeight, FPreViewDlgImageWidth 에 지정된 값을 사용, FPreViewDlgImageHeight, ImageWidth 가 설정된 경우 해당 값을 사용
        /// </summary>
        /// <param name="nodes">nodes</param>
        /// <param name="cameraDirection">카메라 방향</param>
        /// <param name="topMost">Preview창TopMost여부</param>
        /// <returns>생성된 PreviewDialog</returns>
        public PreviewDialog ShowDialog(List<Node> nodes, CameraDirection cameraDirection, bool topMost = true)
        {
            if (VIZCore == null) return null;
            var queryIdentifier = new List<QueryID>();
            // A null list throws here. Each node is addressed by its EntityID and Index cast to
            // uint.
            foreach (var node in nodes)
            {
                uint entityID = (uint)node.EntityID;
                uint index = (uint)node.Index;
                queryIdentifier.Add(new QueryID(entityID, index));
            }
            // PLINQ without AsOrdered does not keep entity order, so the preview node order may
            // differ from the input order.
            var coreNodes = VIZCore.Scene.Query(queryIdentifier).Entities.AsParallel().SelectMany(entity => entity.Nodes).ToList();
            PreviewDlg = new PreviewDialog(VIZCtrl, coreNodes, cameraDirection, topMost);
            PreviewDlg.Show();
            return PreviewDlg;
        }

        /// <summary>
        /// 지정한 너비, 높이로 이미지를 생성하여 Preview Dialog를 띄움.  FPreViewDlgImageHeight, FPreViewDlgImageWidth 에 지정된 값은 영향을 주지 않음
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="cameraDirection"></param>
        /// <param name="topMost"></param>
        /// <returns></returns>
        public PreviewDialog ShowDialog(int width, int height, CameraDirection cameraDirection, bool topMost = true)
        {
            if (VIZCore == null) return null;
            // Width and height go straight to the dialog, so the default image size settings do
            // not apply.
            PreviewDlg = new PreviewDialog(VIZCtrl, width, height, cameraDirection, topMost);
            PreviewDlg.Show();
            return PreviewDlg;
        }

        /// <summary>
        /// 지정한 Node에 대한 이미지를 지정한 너비, 높이로 생성하여 Preview Dialog를 띄움.  FPreViewDlgImageHeight, FPreViewDlgImageWidth 에 지정된 값은 영향을 주지 않음
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="cameraDirection"></param>
        /// <param name="topMost"></param>
        /// <returns></returns>
        public PreviewDialog ShowDialog(List<Node> nodes, int width, int height, CameraDirection cameraDirection, bool topMost = true)
        {
            if (VIZCore == null) return null;
            var queryIdentifier = new List<QueryID>();
            foreach (var node in nodes)
            {
                uint entityID = (uint)node.EntityID;
                uint index = (uint)node.Index;
                queryIdentifier.Add(new QueryID(entityID, index));
            }
            // Same unordered flattening as the other node overload; only the image size differs.
            var coreNodes = VIZCore.Scene.Query(queryIdentifier).Entities.AsParallel().SelectMany(entity => entity.Nodes).ToList();
            PreviewDlg = new PreviewDialog(VIZCtrl, coreNodes, width, height, cameraDirection, topMost);
            PreviewDlg.Show();
            return PreviewDlg;
        }
        #endregion
    }
}
