/*
 * Edits one link action on the timeline, in which a chosen animation group moves along with the
 * lane item's own group. SetLaneItem binds an Animation, a LaneItem and its AnimationLinkAction,
 * backs up their values and fills the start time, duration and group tree. Each later edit is
 * written straight into the action through Apply, which re-renders the view and calls the apply
 * callback. OK keeps what was written and Cancel restores the backup; both then clear the bound
 * fields, reset the controls and disable them. Two guards mark programmatic updates of the numbers
 * and the tree so that their change handlers return early instead of applying.
 */
using System;
using System.Windows.Forms;
using GalviTec.NET.Controls.Timeline.ValueObject;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    using GalviTec.NET.Manager;
    internal partial class AnimationLinkActionPanel : UserControl, IAnimationActionPanel, ILocalizable
    {
        #region Variables
        /// <summary>
        /// Lets the Load handler run its body once, even if Load is raised again.
        /// </summary>
        private bool _isLoaded = false;

        private Core _core;

        private Animation _animation;
        /// <summary>
        /// Null whenever no item is being edited; IsInUse tests this field alone, and OK and Cancel
        /// set it back to null.
        /// </summary>
        private LaneItem _laneItem;
        private AnimationLinkAction _linkAction;

        /// <summary>
        /// Reported through IsInUse and HasAnyChanged and passed to the OK and Cancel callbacks.
        /// </summary>
        private bool _isAdd = false;
        private bool _hasAnyChanged = false;

        private Action<LaneItem> _onButtonPreviewClick;
        private Action<LaneItem> _onButtonApplyClick;
        private Action<bool, LaneItem> _onButtonOkClick;
        private Action<bool, LaneItem> _onButtonCancelClick;

        /// <summary>
        /// Snapshot taken by BackupValues in SetLaneItem and written back by RestoreValues on
        /// cancel. Track is saved too, though this panel's controls never set it.
        /// </summary>
        private int _bak_track;
        private TimeSpan _bak_timepoint;
        private TimeSpan _bak_duration;
        private AnimationGroup _bak_linkedGroup;
        #endregion


        #region Properties
        public AnimationActionBase AnimationActionBase => _linkAction;

        public AnimationActionType AnimationActionType => AnimationActionType.Link;

        public LaneItem LaneItem => _laneItem;

        /// <summary>
        /// OK 버튼으로 성공적으로 확정된 경우에만 true
        /// </summary>
        public bool IsOkDone { get; private set; } = false;
        #endregion

        /// <summary>
        /// Handlers check IsActive and return early, so values set by code inside a Begin scope are
        /// not applied back to the action.
        /// </summary>
        private readonly UpdateGuard _valueChangedGuard = new UpdateGuard();
        private readonly UpdateGuard _selectionChangedGuard = new UpdateGuard();

        #region Constructor
        public AnimationLinkActionPanel(Core core,
            Action<LaneItem> onButtonPreviewClick = null,
            Action<LaneItem> onButtonApplyClick = null,
            Action<bool, LaneItem> onButtonOkClick = null,
            Action<bool, LaneItem> onButtonCancelClick = null)
        {
            _core = core;

            _onButtonPreviewClick = onButtonPreviewClick;
            _onButtonApplyClick = onButtonApplyClick;
            _onButtonOkClick = onButtonOkClick;
            _onButtonCancelClick = onButtonCancelClick;

            InitializeComponent();

            numStartTime.ValueChanged += TimeValueChanged;
            numDuration.ValueChanged += TimeValueChanged;

            // If no item has been bound before the control first loads, the inputs and buttons
            // start out disabled.
            this.Load += (sender, e) =>
            {
                if (_isLoaded)
                    return;

                if (!IsInUse(out _))
                    SetControlEnabled(false);

                _isLoaded = true;
            };
        }
        #endregion

        #region IAnimationActionPanel : Property Methods
        public bool IsInUse(out bool isAdd)
        {
            isAdd = _isAdd;
            return _laneItem != null;
        }

        /// <summary>
        /// A newly added item counts as changed from the start, because SetLaneItem sets the flag
        /// to true when isAdd is true.
        /// </summary>
        public bool HasAnyChanged(out bool isAdd)
        {
            isAdd = _isAdd;
            return IsInUse(out _) && _hasAnyChanged;
        }
        #endregion

        #region IAnimationActionPanel : Event Methods
        public void Cancel()
        {
            buttonCancel_Click(null, null);
        }

        public void Ok()
        {
            buttonOK_Click(null, null);
        }
        #endregion

        #region IAnimationActionPanel : Method
        /// <summary>
        /// laneItem.ActionBase must be an AnimationLinkAction, since the cast result is used
        /// without a null check. An item already in use is cancelled first, so its backup is
        /// restored before the new one is taken.
        /// </summary>
        public void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem)
        {
            // 작업 그룹 변경 시, 이전에 열려있던 작업창을 취소하고 변경하도록 함
            if (IsInUse(out _))
                Cancel();

            _isAdd = isAdd;
            _hasAnyChanged = isAdd ? true : false;

            _animation = animation;
            _laneItem = laneItem;

            _linkAction = _laneItem.ActionBase as AnimationLinkAction;

            if (!_linkAction.IsSelected)
                _linkAction.IsSelected = true;

            BackupValues();

            // Set inside the guard before the values are loaded, so a duration below one step is
            // only shown clamped and not written to the action.
            using (_valueChangedGuard.Begin())
            {
                // The minimum is one animation step. For example, a StepInterval of 0.05 s lets
                // the duration go no lower than 0.05.
                numDuration.Minimum = (decimal)_animation.StepInterval.TotalSeconds;
            }

            SetControlEnabled(true);

            SetValuesFromActionToControl();

            SetExplainText();

            // Moves the timeline position to the item's start index.
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);
        }

        public void SetExplainText()
        {
            if (_laneItem == null)
            {
                this.lblExplain.Text = LanguageManager.GetString("T01728", "이 그룹에 선택한 그룹이 붙어 있는 것처럼 함께 움직이게 됩니다.\r\n예: 크레인 후크에 자재를 걸때");
            }
            else
            {
                // The localized template's {0} is filled with the name of the group the lane item
                // belongs to.
                this.lblExplain.Text = string.Format(
                    LanguageManager.GetString("T01640", "{0} 그룹에 선택한 그룹이 붙어 있는 것처럼 함께 움직이게 됩니다.\r\n예: 크레인 후크에 자재를 걸때"),
                    _laneItem.AnimationGroupItem.Name);
            }
        }

        /// <summary>
        /// Passing true leaves the tree empty, and the duration goes to its current minimum.
        /// </summary>
        private void SetDefaultValueToControl()
        {
            using (_valueChangedGuard.Begin())
            {
                numStartTime.Value = 0;
                numDuration.Value = numDuration.Minimum;

                UpdateGroupList(true);

                SetExplainText();
            }
        }

        public void SetValuesFromActionToControl()
        {
            if (_linkAction == null)
                return;

            using (_valueChangedGuard.Begin())
            {
                // Runs inside the guard, so TimeValueChanged does not call Apply while the stored
                // values are being loaded.
                MathUtil.SetValueSafe(numStartTime, _linkAction.Timepoint.TotalSeconds);
                MathUtil.SetValueSafe(numDuration, _linkAction.Duration.TotalSeconds);

                UpdateGroupList();
            }
        }

        public void SetHasAnyChanged(bool hasAnyChanged)
        {
            _hasAnyChanged = hasAnyChanged;
        }

        /// <summary>
        /// Returns false, and writes nothing, when no item is bound or no tree node is selected;
        /// the second case also shows a message box. Because time changes also go through Apply,
        /// editing a number with no group selected shows that message too.
        /// </summary>
        private bool SetValuesFromControlToAction()
        {
            if (_linkAction == null)
                return false;

            if (GetSelectedAnimationGroup() == null)
            {
                MessageBox.Show(LanguageManager.GetString("T01719", "연결할 그룹을 선택해 주세요."),
                    LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The decimal control value becomes seconds; for example, 1.25 becomes a timepoint of
            // 1.25 s.
            _linkAction.Timepoint = TimeSpan.FromSeconds((double)numStartTime.Value);
            _linkAction.Duration = TimeSpan.FromSeconds((double)numDuration.Value);
            _linkAction.SetLinkedGroup(GetSelectedAnimationGroup());

            _core.ViewManager.View.Render();
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);

            return true;
        }

        private void BackupValues()
        {
            _bak_track = _laneItem.Track;
            _bak_timepoint = _linkAction.Timepoint;
            _bak_duration = _linkAction.Duration;
            _bak_linkedGroup = _linkAction.LinkedGroup;
        }

        /// <summary>
        /// Needs a bound item. A null backed-up group leaves the current link as it is, because
        /// SetLinkedGroup is called only for a non-null group.
        /// </summary>
        private void RestoreValues()
        {
            _laneItem.Track = _bak_track;
            _linkAction.Timepoint = _bak_timepoint;
            _linkAction.Duration = _bak_duration;
            if (_bak_linkedGroup != null)
                _linkAction.SetLinkedGroup(_bak_linkedGroup);

            _core.ViewManager.View.Render();
        }

        private void SetControlEnabled(bool enabled)
        {
            this.numStartTime.Enabled = enabled;
            this.numDuration.Enabled = enabled;
            this.tvGroup.Enabled = enabled;
            this.btnPreview.Enabled = enabled;
            this.btnOK.Enabled = enabled;
            this.btnCancel.Enabled = enabled;
        }

        private AnimationGroup GetSelectedAnimationGroup()
        {
            if (this.tvGroup.SelectedNode == null)
                return null;

            return this.tvGroup.SelectedNode.Tag as AnimationGroup;
        }

        /// <summary>
        /// The selection guard stops AfterSelect from applying while nodes are rebuilt and the
        /// stored linked group is reselected.
        /// </summary>
        private void UpdateGroupList(bool isOnlyClear = false)
        {
            using (_selectionChangedGuard.Begin())
            {
                this.tvGroup.BeginUpdate();
                try
                {
                    this.tvGroup.Nodes.Clear();

                    // Returning here still runs the finally block, so EndUpdate always pairs with
                    // BeginUpdate.
                    if (isOnlyClear)
                        return;

                    foreach (AnimationGroup group in _animation.Groups)
                    {
                        // Only top-level groups are tested with ContainsGroup against the item's
                        // own group; UpdateSubgroupList adds every subgroup.
                        if (group.ContainsGroup(_laneItem.AnimationGroupItem.AnimationGroup))
                            continue;

                        TreeNode groupNode = this.tvGroup.Nodes.Add(group.Name);
                        groupNode.Tag = group;

                        // The node is selected before its children exist; ExpandAll and
                        // EnsureVisible then scroll it into view.
                        if (group == _linkAction.LinkedGroup)
                            this.tvGroup.SelectedNode = groupNode;

                        UpdateSubgroupList(groupNode, group);
                    }

                    this.tvGroup.ExpandAll();

                    if (this.tvGroup.SelectedNode != null)
                        this.tvGroup.SelectedNode.EnsureVisible();
                }
                finally
                {
                    this.tvGroup.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Recurses through the whole group hierarchy, tagging each node with its group so
        /// GetSelectedAnimationGroup can read it back.
        /// </summary>
        private void UpdateSubgroupList(TreeNode parentTreeNode, AnimationGroup group)
        {
            foreach (AnimationGroup subgroup in group.Groups)
            {
                TreeNode subgroupNode = parentTreeNode.Nodes.Add(subgroup.Name);
                subgroupNode.Tag = subgroup;

                if (subgroup == _linkAction.LinkedGroup)
                    this.tvGroup.SelectedNode = subgroupNode;

                UpdateSubgroupList(subgroupNode, subgroup);
            }
        }
        #endregion

        #region Event Methods
        /// <summary>
        /// A user pick applies at once, so the action always follows the tree selection.
        /// </summary>
        private void tvGroup_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_selectionChangedGuard.IsActive)
                return;

            _hasAnyChanged = true;

            Apply();
        }

        #region ButtonsAction
        /// <summary>
        /// The apply callback is reached only after the values have been written successfully.
        /// </summary>
        private void Apply()
        {
            if (SetValuesFromControlToAction() == false)
                return;

            _onButtonApplyClick?.Invoke(_laneItem);
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            if (SetValuesFromControlToAction() == false)
                return;

            _onButtonPreviewClick?.Invoke(_laneItem);
        }

        /// <summary>
        /// The callback is invoked while the item fields are still set, so it receives the lane
        /// item. They are then cleared, and the panel is emptied and disabled.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (SetValuesFromControlToAction() == false)
            {
                // 검증 실패 시 완료 플래그를 유지하지 않음
                this.IsOkDone = false;
                return;
            }

            _onButtonOkClick?.Invoke(_isAdd, _laneItem);

            if (_linkAction.IsSelected)
                _linkAction.IsSelected = false;

            _animation = null;
            _laneItem = null;
            _linkAction = null;

            SetDefaultValueToControl();
            SetControlEnabled(false);

            // 패널의 확정 완료 플래그
            this.IsOkDone = true;
        }

        /// <summary>
        /// Dereferences the bound fields, so an item must be in use. The callback runs after the
        /// restore and before the fields are cleared, and IsOkDone is left unchanged.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            RestoreValues();

            _onButtonCancelClick?.Invoke(_isAdd, _laneItem);

            if (_linkAction.IsSelected)
                _linkAction.IsSelected = false;

            _animation = null;
            _laneItem = null;
            _linkAction = null;

            SetDefaultValueToControl();
            SetControlEnabled(false);
        }
        #endregion

        #region UserInputChanged
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
                return;

            _hasAnyChanged = true;

            Apply();
        }

        /// <summary>
        /// Wired to both number controls. Each change is written to the action immediately, not
        /// only when OK is pressed.
        /// </summary>
        private void TimeValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
                return;

            _hasAnyChanged = true;

            Apply();
        }
        #endregion
        #endregion
    }
}
