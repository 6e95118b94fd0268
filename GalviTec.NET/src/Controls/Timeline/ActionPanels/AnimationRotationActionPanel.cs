using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls.Timeline.ValueObject;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// Edits the rotation action of one lane item at a time. While an item is held, every control
    /// change is written straight into the action and re-rendered. Cancel puts back the values
    /// backed up when the item was taken.
    /// </summary>
    internal class AnimationRotationActionPanel : UserControl, IAnimationActionPanel, ILocalizable
    {
        #region [Member Variable]
        private bool _isLoaded = false;
        private Core _core;
        private Animation _animation;
        private LaneItem _laneItem;
        private AnimationRotationAction _rotationAction;
        private bool _isAdd;
        private bool _hasAnyChanged;

        private Action<LaneItem> _onButtonPreviewClick;
        private Action<LaneItem> _onButtonApplyClick;
        private Action<bool, LaneItem> _onButtonOkClick;
        private Action<bool, LaneItem> _onButtonCancelClick;
        
        private int _bak_track;
        private TimeSpan _bak_timepoint;
        private TimeSpan _bak_duration;
        private AnimationCoordinateSystem _bak_centerCoordinateSystem;
        private Vector3 _bak_center;
        private AnimationCoordinateSystem _bak_axisCoordinateSystem;
        private Vector3 _bak_axis;
        private float _bak_angle;

        /// <summary>
        /// While active, both value-changed handlers return at once. Programmatic control updates
        /// use it so they do not write back into the action.
        /// </summary>
        private readonly UpdateGuard _valueChangedGuard = new UpdateGuard();

        private List<CheckBox> _dirPresetButtonList;
        #endregion
        #region [Public Property]
        /// <summary>
        /// Null while no item is held.
        /// </summary>
        public AnimationActionBase AnimationActionBase => _rotationAction;
        public AnimationActionType AnimationActionType => AnimationActionType.Rotation;
        public LaneItem LaneItem => _laneItem;
        /// <summary>
        /// Only buttonOK_Click writes this, so it keeps the last OK outcome across Cancel and
        /// SetLaneItem.
        /// </summary>
        public bool IsOkDone { get; private set; } = false;
        #endregion
        #region [Public Method]
        public AnimationRotationActionPanel(Core core,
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

            _dirPresetButtonList = new List<CheckBox>() { cbXplus, cbXminus, cbYplus, cbYminus, cbZplus, cbZminus };

            // Time fields use their own handler, which applies without marking the panel changed.
            numStartTime.ValueChanged += TimeValueChanged;
            numDuration.ValueChanged += TimeValueChanged;

            numCenterX.ValueChanged += ValueChanged;
            numCenterY.ValueChanged += ValueChanged;
            numCenterZ.ValueChanged += ValueChanged;

            numDegree.ValueChanged += ValueChanged;

            numAxisX.ValueChanged += ValueChanged;
            numAxisY.ValueChanged += ValueChanged;
            numAxisZ.ValueChanged += ValueChanged;

            // Both radio buttons of each pair are hooked, because either one can raise the event.
            rbCenterCoordLocal.CheckedChanged += ValueChanged;
            rbCenterCoordWorld.CheckedChanged += ValueChanged;

            rbAxisCoordLocal.CheckedChanged += ValueChanged;
            rbAxisCoordWorld.CheckedChanged += ValueChanged;

            this.Load += (_, __) =>
            {
                // Controls are disabled only on the first Load. After that, SetLaneItem and
                // OK/Cancel decide the enabled state.
                if (_isLoaded)
                    return;

                // Enable Off
                if (!IsInUse(out bool _))
                    SetControlEnabled(false);

                _isLoaded = true;
            };
        }

        /// <summary>
        /// The panel is in use exactly while a lane item is held. isAdd reports how that item was
        /// set.
        /// </summary>
        public bool IsInUse(out bool isAdd)
        {
            isAdd = _isAdd;
            return _laneItem != null;
        }

        public bool HasAnyChanged(out bool isAdd)
        {
            isAdd = _isAdd;
            // With no item held this is always false, whatever _hasAnyChanged holds.
            return IsInUse(out _) ? _hasAnyChanged : false;
        }

        public void Cancel()
        {
            buttonCancel_Click(null, null);
        }

        public void Ok()
        {
            buttonOK_Click(null, null);
        }

        /// <summary>
        /// Any held item is cancelled first, so its backed-up values are restored before the new
        /// item is taken.
        /// </summary>
        public void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem)
        {
            // Reset Old Items
            if (IsInUse(out _))
                Cancel();

            // Make New Items
            _isAdd = isAdd;
            // A newly added item counts as changed from the start, so it reports a change even if
            // no field is touched.
            _hasAnyChanged = isAdd ? true : false; // 새로 만든건 처음부터 수정한 것으로 판단

            _animation = animation;
            _laneItem = laneItem;

            // Precondition: the lane item's ActionBase must be an AnimationRotationAction.
            // Otherwise the cast yields null and the next line throws.
            _rotationAction = _laneItem.ActionBase as AnimationRotationAction;
            if (_rotationAction.IsSelected == false)
                _rotationAction.IsSelected = true;

            // The backup is taken before any control writes into the action, so it holds the state
            // from before editing. Preview and Apply do not refresh it.
            BackupValues();

            // StepInterval에 따라 numDuration.Minimum이 변경됨. Set inside the guard before the
            // fill, so a clamped duration is only shown and not written into the action.
            using (_valueChangedGuard.Begin())
            {
                numDuration.Minimum = (decimal)_animation.StepInterval.TotalSeconds;
            }

            // Controls are enabled before they are filled.
            SetControlEnabled(true);
            SetValuesFromActionToControl();

            // Set Index
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);
        }

        void SetDefaultValueToControl()
        {
            // The guard stops these resets from calling Apply or marking the panel changed.
            // UncheckAllDirPresetButtons also rewrites the axis numbers through
            // buttonDirection_CheckedChanged.
            using (_valueChangedGuard.Begin())
            {
                numStartTime.Value = 0;
                // Duration resets to the Minimum set by the last SetLaneItem, which is that
                // animation's StepInterval.
                numDuration.Value = numDuration.Minimum;
                numCenterX.Value = 0;
                numCenterY.Value = 0;
                numCenterZ.Value = 0;
                UncheckAllDirPresetButtons();
                numDegree.Value = 0;
                numAxisX.Value = 0;
                numAxisY.Value = 0;
                numAxisZ.Value = 0;
                rbCenterCoordLocal.Checked = true;
                rbAxisCoordLocal.Checked = true;
            }
        }

        public void SetValuesFromActionToControl()
        {
            if (_rotationAction == null)
                return;

            // The guard keeps loading from marking the panel changed and from writing half-loaded
            // values back into the action.
            using (_valueChangedGuard.Begin())
            {
                MathUtil.SetValueSafe(numStartTime, _rotationAction.Timepoint.TotalSeconds);
                MathUtil.SetValueSafe(numDuration, _rotationAction.Duration.TotalSeconds);
                MathUtil.SetValueSafe(numCenterX, _rotationAction.Center.X);
                MathUtil.SetValueSafe(numCenterY, _rotationAction.Center.Y);
                MathUtil.SetValueSafe(numCenterZ, _rotationAction.Center.Z);
                // Presets must be set before the axis numbers. Unchecking or checking a preset
                // runs buttonDirection_CheckedChanged, which sets numAxisX/Y/Z to 0 or ±1. The
                // lines below then overwrite those values with the real axis.
                UpdateDirPresetButtonsByAction();
                // The action stores the angle in radians, and the panel shows it in degrees.
                MathUtil.SetValueSafe(numDegree, MathUtil.ToDegrees(_rotationAction.Angle));
                MathUtil.SetValueSafe(numAxisX, _rotationAction.Axis.X);
                MathUtil.SetValueSafe(numAxisY, _rotationAction.Axis.Y);
                MathUtil.SetValueSafe(numAxisZ, _rotationAction.Axis.Z);
                // Any coordinate system other than Local is shown as World.
                if (_rotationAction.CenterCoordinateSystem == AnimationCoordinateSystem.Local)
                    rbCenterCoordLocal.Checked = true;
                else
                    rbCenterCoordWorld.Checked = true;
                if (_rotationAction.AxisCoordinateSystem == AnimationCoordinateSystem.Local)
                    rbAxisCoordLocal.Checked = true;
                else
                    rbAxisCoordWorld.Checked = true;
            }
        }

        public void SetHasAnyChanged(bool hasAnyChanged)
        {
            _hasAnyChanged = hasAnyChanged;
        }
        #endregion
        #region [Private Method] Update
        /// <summary>
        /// Control Value 값 → action
        /// </summary>
        private bool SetValuesFromControlToAction()
        {
            if (_rotationAction == null)
                return false;

            // Pre-Check
            if (numAxisX.Value == 0.0M && numAxisY.Value == 0.0M && numAxisZ.Value == 0.0M)
            {
                MessageBox.Show(LanguageManager.GetString("T01758", "회전축 방향은 (0, 0, 0) 이외의 값을 입력해주세요."), LanguageManager.GetString("T0801", "알림"),
                                                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Common
            _rotationAction.Timepoint = TimeSpan.FromSeconds((double)numStartTime.Value);
            _rotationAction.Duration = TimeSpan.FromSeconds((double)numDuration.Value);
            
            // Center
            _rotationAction.Center = new Vector3((float)numCenterX.Value,
                                                 (float)numCenterY.Value,
                                                 (float)numCenterZ.Value);

            // Angle
            _rotationAction.Angle = MathUtil.ToRadians((float)numDegree.Value);

            // Axis
            _rotationAction.Axis = new Vector3((float)numAxisX.Value,
                                               (float)numAxisY.Value,
                                               (float)numAxisZ.Value);

            // World is stored whenever Local is not checked.
            _rotationAction.CenterCoordinateSystem = rbCenterCoordLocal.Checked ? AnimationCoordinateSystem.Local : AnimationCoordinateSystem.World;
            _rotationAction.AxisCoordinateSystem = rbAxisCoordLocal.Checked ? AnimationCoordinateSystem.Local : AnimationCoordinateSystem.World;

            // Set Index
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);

            // VIZ Core 갱신
            this._core.ViewManager.View.Render();
            return true;
        }

        private void UpdateDirPresetButtonsByAction()
        {
            if (_rotationAction == null)
                return;

            UncheckAllDirPresetButtons();
            // Buttons reflect the axis only when every component is exactly 0, 1 or -1. For
            // example, (0, 0.5, 0) leaves all six unchecked.
            if (!((_rotationAction.Axis.X == (float)0.0 || _rotationAction.Axis.X == 1.0f || _rotationAction.Axis.X == -1.0f)
                && (_rotationAction.Axis.Y == (float)0.0 || _rotationAction.Axis.Y == 1.0f || _rotationAction.Axis.Y == -1.0f)
                && (_rotationAction.Axis.Z == (float)0.0 || _rotationAction.Axis.Z == 1.0f || _rotationAction.Axis.Z == -1.0f)))
            {
                return;
            }

            // Only the first match in X, Y, Z order is checked, so (1, 0, -1) lights X+ alone even
            // though the buttons allow several axes.
            if (_rotationAction.Axis.X == 1.0f)
                cbXplus.Checked = true;
            else if (_rotationAction.Axis.X == -1.0f)
                cbXminus.Checked = true;
            else if (_rotationAction.Axis.Y == 1.0f)
                cbYplus.Checked = true;
            else if (_rotationAction.Axis.Y == -1.0f)
                cbYminus.Checked = true;
            else if (_rotationAction.Axis.Z == 1.0f)
                cbZplus.Checked = true;
            else if (_rotationAction.Axis.Z == -1.0f)
                cbZminus.Checked = true;
        }
        private void UncheckAllDirPresetButtons()
        {
            foreach (var button in _dirPresetButtonList)
            {
                button.Checked = false;
            }
        }
        private void SetEnabledAllDirPresetButtons(bool enabled)
        {
            foreach (var button in _dirPresetButtonList)
            {
                button.Enabled = enabled;
            }
        }

        /// <summary>
        /// Track is backed up with the action fields so that Cancel also restores the lane the item
        /// sits in.
        /// </summary>
        private void BackupValues()
        {
            _bak_track = _laneItem.Track;
            _bak_timepoint = _rotationAction.Timepoint;
            _bak_duration = _rotationAction.Duration;
            _bak_centerCoordinateSystem = _rotationAction.CenterCoordinateSystem;
            _bak_center = _rotationAction.Center;
            _bak_axisCoordinateSystem = _rotationAction.AxisCoordinateSystem;
            _bak_axis = _rotationAction.Axis;
            _bak_angle = _rotationAction.Angle;
        }

        /// <summary>
        /// IsSelected is not part of the backup. OK and Cancel clear it separately.
        /// </summary>
        private void RestoreValues()
        {
            _laneItem.Track = _bak_track;

            _rotationAction.Timepoint = _bak_timepoint;
            _rotationAction.Duration = _bak_duration;
            _rotationAction.CenterCoordinateSystem = _bak_centerCoordinateSystem;
            _rotationAction.Center = _bak_center;
            _rotationAction.AxisCoordinateSystem = _bak_axisCoordinateSystem;
            _rotationAction.Axis = _bak_axis;
            _rotationAction.Angle = _bak_angle;

            // VIZ Core 갱신
            this._core.ViewManager.View.Render();
        }

        private void SetControlEnabled(bool enabled)
        {
            numStartTime.Enabled = enabled;
            numDuration.Enabled = enabled;
            numCenterX.Enabled = enabled;
            numCenterY.Enabled = enabled;
            numCenterZ.Enabled = enabled;
            btnCenterSelect.Enabled = enabled;
            SetEnabledAllDirPresetButtons(enabled);
            numDegree.Enabled = enabled;
            numAxisX.Enabled = enabled;
            numAxisY.Enabled = enabled;
            numAxisZ.Enabled = enabled;
            rbCenterCoordLocal.Enabled = enabled;
            rbCenterCoordWorld.Enabled = enabled;
            rbAxisCoordLocal.Enabled = enabled;
            rbAxisCoordWorld.Enabled = enabled;
            btnPreview.Enabled = enabled;
            btnOK.Enabled = enabled;
            btnCancel.Enabled = enabled;
        }
        #endregion
        #region [Event Handler] Control
        /// <summary>
        /// The two buttons of one axis act as a pair, while different axes combine. X+ together
        /// with Y+ gives (1, 1, 0). Checking one button of a pair sets the component and unchecks
        /// its partner. That uncheck re-enters this handler for the partner, which finds its own
        /// button off and the other on, and falls through without change. Each numAxis assignment
        /// raises ValueChanged and applies at once.
        /// </summary>
        private void buttonDirection_CheckedChanged(object sender, EventArgs e)
        {
            if (sender as CheckBox == cbXplus)
            {
                if (cbXplus.Checked == false && cbXminus.Checked == false)
                {
                    numAxisX.Value = 0;
                    return;
                }

                if (cbXplus.Checked == true && cbXminus.Checked == true)
                {
                    numAxisX.Value = 1;
                    cbXminus.Checked = false;
                    return;
                }
                else if (cbXplus.Checked == true)
                {
                    numAxisX.Value = 1;
                    return;
                }
            }
            else if (sender == cbXminus)
            {
                if (cbXplus.Checked == false && cbXminus.Checked == false)
                {
                    numAxisX.Value = 0;
                    return;
                }

                if (cbXplus.Checked == true && cbXminus.Checked == true)
                {
                    numAxisX.Value = -1;
                    cbXplus.Checked = false;
                    return;
                }
                else if (cbXminus.Checked == true)
                {
                    numAxisX.Value = -1;
                    return;
                }
            }
            else if (sender == cbYplus)
            {
                if (cbYplus.Checked == false && cbYminus.Checked == false)
                {
                    numAxisY.Value = 0;
                    return;
                }

                if (cbYplus.Checked == true && cbYminus.Checked == true)
                {
                    numAxisY.Value = 1;
                    cbYminus.Checked = false;
                    return;
                }
                else if (cbYplus.Checked == true)
                {
                    numAxisY.Value = 1;
                    return;
                }
            }
            else if (sender == cbYminus)
            {
                if (cbYplus.Checked == false && cbYminus.Checked == false)
                {
                    numAxisY.Value = 0;
                    return;
                }

                if (cbYplus.Checked == true && cbYminus.Checked == true)
                {
                    numAxisY.Value = -1;
                    cbYplus.Checked = false;
                    return;
                }
                else if (cbYminus.Checked == true)
                {
                    numAxisY.Value = -1;
                    return;
                }
            }
            else if (sender == cbZplus)
            {
                if (cbZplus.Checked == false && cbZminus.Checked == false)
                {
                    numAxisZ.Value = 0;
                    return;
                }

                if (cbZplus.Checked == true && cbZminus.Checked == true)
                {
                    numAxisZ.Value = 1;
                    cbZminus.Checked = false;
                    return;
                }
                else if (cbZplus.Checked == true)
                {
                    numAxisZ.Value = 1;
                    return;
                }
            }
            else if (sender == cbZminus)
            {
                if (cbZplus.Checked == false && cbZminus.Checked == false)
                {
                    numAxisZ.Value = 0;
                    return;
                }

                if (cbZplus.Checked == true && cbZminus.Checked == true)
                {
                    numAxisZ.Value = -1;
                    cbZplus.Checked = false;
                    return;
                }
                else if (cbZminus.Checked == true)
                {
                    numAxisZ.Value = -1;
                    return;
                }
            }
        }

        /// <summary>
        /// Position picking is one-shot: the handler removes itself as soon as selection finishes.
        /// A pick that finishes after OK or Cancel released the item is ignored.
        /// </summary>
        private void buttonCenterSelection_Click(object sender, EventArgs e)
        {
            EventHandler<SpatialPositionSelectionEventArgs> finished = null;
            finished += (sender2, e2) =>
            {
                this._core.SelectionManager.SpatialPositionSelectionFinished -= finished;

                if (e2.Status == SpatialSelectionStatus.Completed && _laneItem != null)
                {
                    // The three components are written under the guard, so they reach the action
                    // in a single Apply rather than one per component. The guard also keeps
                    // ValueChanged from setting _hasAnyChanged for a picked point.
                    using (_valueChangedGuard.Begin())
                    {
                        if (rbCenterCoordLocal.Checked)
                        {
                            // The frame is decided by the Local radio state when the pick
                            // finishes, not when it started.
                            Vector3 localPos = this._laneItem.AnimationGroupItem.AnimationGroup.ToLocalPosition(e2.Position);
                            MathUtil.SetValueSafe(numCenterX, localPos.X);
                            MathUtil.SetValueSafe(numCenterY, localPos.Y);
                            MathUtil.SetValueSafe(numCenterZ, localPos.Z);
                        }
                        else
                        {
                            MathUtil.SetValueSafe(numCenterX, e2.Position.X);
                            MathUtil.SetValueSafe(numCenterY, e2.Position.Y);
                            MathUtil.SetValueSafe(numCenterZ, e2.Position.Z);
                        }
                    }
                    Apply();
                }
                else
                    this._core.SelectionManager.SpatialPositionSelectionFinished -= finished;
            };
            this._core.SelectionManager.SpatialPositionSelectionFinished += finished;
            this._core.SelectionManager.BeginSpatialPositionSelection(true, true, true, true);
        }

        /// <summary>
        /// Writes controls to the action, then notifies. Nothing is notified when the input is
        /// refused.
        /// </summary>
        private void Apply()
        {
            if (!SetValuesFromControlToAction())
                return;

            _onButtonApplyClick?.Invoke(_laneItem);
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            if (!SetValuesFromControlToAction())
                return;

            _onButtonPreviewClick?.Invoke(_laneItem);
        }

        /// <summary>
        /// On refused input the panel keeps the item and stays in use, with IsOkDone false.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Pre-Process
            if (!SetValuesFromControlToAction())
            {
                this.IsOkDone = false;
                return;
            }

            // Notify Event
            _onButtonOkClick?.Invoke(_isAdd, _laneItem);

            if (_rotationAction.IsSelected == true)
                _rotationAction.IsSelected = false;

            // Clearing _laneItem ends the in-use state that IsInUse reports.
            _animation = null;
            _laneItem = null;
            _rotationAction = null;

            SetDefaultValueToControl();
            SetControlEnabled(false);

            // Post-Process
            this.IsOkDone = true;
        }

        /// <summary>
        /// Precondition: an item must be held, because _rotationAction is dereferenced. SetLaneItem
        /// calls Cancel only after checking IsInUse.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Values are restored before the callback, so the callback sees the pre-edit action.
            RestoreValues();

            // Notify Event
            _onButtonCancelClick?.Invoke(_isAdd, _laneItem);
            
            if (_rotationAction.IsSelected == true)
                _rotationAction.IsSelected = false;

            _animation = null;
            _laneItem = null;
            _rotationAction = null;

            SetDefaultValueToControl();
            SetControlEnabled(false);
        }

        /// <summary>
        /// Radio buttons raise CheckedChanged on both the one turned off and the one turned on, so
        /// switching a coordinate system applies twice.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
                return;

            _hasAnyChanged = true;

            Apply();
        }

        /// <summary>
        /// Start time and duration apply live and set _hasAnyChanged, so a time-only edit is
        /// reported by HasAnyChanged.
        /// </summary>
        private void TimeValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
                return;

            _hasAnyChanged = true;

            Apply();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCommon = new GroupBox();
            this.tableCommon = new TableLayoutPanel();
            this.lblStartTime = new Label();
            this.numStartTime = new NumericUpDown();
            this.lblDuration = new Label();
            this.numDuration = new NumericUpDown();

            this.grpCenter = new GroupBox();
            this.tableCenter = new TableLayoutPanel();
            this.lblCenter = new Label();
            this.flowCenter = new FlowLayoutPanel();
            this.numCenterX = new NumericUpDown();
            this.numCenterY = new NumericUpDown();
            this.numCenterZ = new NumericUpDown();
            this.btnCenterSelect = new Button();

            this.grpAxis = new GroupBox();
            this.tableAxis = new TableLayoutPanel();
            this.lblDirection = new Label();
            this.flowPreset = new FlowLayoutPanel();
            this.cbXplus = new CheckBox();
            this.cbXminus = new CheckBox();
            this.cbYplus = new CheckBox();
            this.cbYminus = new CheckBox();
            this.cbZplus = new CheckBox();
            this.cbZminus = new CheckBox();
            this.lblDegree = new Label();
            this.numDegree = new NumericUpDown();

            this.grpAdvance = new GroupBox();
            this.tableAdvance = new TableLayoutPanel();
            this.lblAxisDirection = new Label();
            this.flowAxis = new FlowLayoutPanel();
            this.numAxisX = new NumericUpDown();
            this.numAxisY = new NumericUpDown();
            this.numAxisZ = new NumericUpDown();
            this.lblCenterCoordSystem = new Label();
            this.flowCenterCoord = new FlowLayoutPanel();
            this.rbCenterCoordLocal = new RadioButton();
            this.rbCenterCoordWorld = new RadioButton();
            this.lblAxisCoordSystem = new Label();
            this.flowAxisCoord = new FlowLayoutPanel();
            this.rbAxisCoordLocal = new RadioButton();
            this.rbAxisCoordWorld = new RadioButton();

            this.pnlButtons = new FlowLayoutPanel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnPreview = new Button();

            this.grpCommon.SuspendLayout();
            this.tableCommon.SuspendLayout();
            ((ISupportInitialize)(this.numStartTime)).BeginInit();
            ((ISupportInitialize)(this.numDuration)).BeginInit();
            this.grpCenter.SuspendLayout();
            this.tableCenter.SuspendLayout();
            this.flowCenter.SuspendLayout();
            ((ISupportInitialize)(this.numCenterX)).BeginInit();
            ((ISupportInitialize)(this.numCenterY)).BeginInit();
            ((ISupportInitialize)(this.numCenterZ)).BeginInit();
            this.grpAxis.SuspendLayout();
            this.tableAxis.SuspendLayout();
            this.flowPreset.SuspendLayout();
            ((ISupportInitialize)(this.numDegree)).BeginInit();
            this.grpAdvance.SuspendLayout();
            this.tableAdvance.SuspendLayout();
            this.flowAxis.SuspendLayout();
            ((ISupportInitialize)(this.numAxisX)).BeginInit();
            ((ISupportInitialize)(this.numAxisY)).BeginInit();
            ((ISupportInitialize)(this.numAxisZ)).BeginInit();
            this.flowCenterCoord.SuspendLayout();
            this.flowAxisCoord.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCommon
            // 
            this.grpCommon.Controls.Add(this.tableCommon);
            this.grpCommon.Dock = DockStyle.Top;
            this.grpCommon.Location = new Point(6, 6);
            this.grpCommon.Name = "grpCommon";
            this.grpCommon.Padding = new Padding(6);
            this.grpCommon.Size = new Size(288, 88);
            this.grpCommon.TabIndex = 0;
            this.grpCommon.TabStop = false;
            this.grpCommon.Text = "애니메이션 액션";
            // 
            // tableCommon
            // 
            this.tableCommon.ColumnCount = 2;
            this.tableCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableCommon.Controls.Add(this.lblStartTime, 0, 0);
            this.tableCommon.Controls.Add(this.numStartTime, 1, 0);
            this.tableCommon.Controls.Add(this.lblDuration, 0, 1);
            this.tableCommon.Controls.Add(this.numDuration, 1, 1);
            this.tableCommon.Dock = DockStyle.Fill;
            this.tableCommon.Location = new Point(6, 20);
            this.tableCommon.Name = "tableCommon";
            this.tableCommon.RowCount = 2;
            this.tableCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableCommon.Size = new Size(276, 62);
            this.tableCommon.TabIndex = 0;
            // 
            // lblStartTime
            // 
            this.lblStartTime.Dock = DockStyle.Fill;
            this.lblStartTime.Location = new Point(3, 0);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new Size(104, 28);
            this.lblStartTime.TabIndex = 0;
            this.lblStartTime.Text = "시작 시간(초)";
            this.lblStartTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numStartTime
            // 
            this.numStartTime.DecimalPlaces = 2;
            this.numStartTime.Dock = DockStyle.Fill;
            this.numStartTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numStartTime.Location = new Point(113, 3);
            this.numStartTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numStartTime.Name = "numStartTime";
            this.numStartTime.Size = new Size(160, 21);
            this.numStartTime.TabIndex = 1;
            // 
            // lblDuration
            // 
            this.lblDuration.Dock = DockStyle.Fill;
            this.lblDuration.Location = new Point(3, 28);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new Size(104, 34);
            this.lblDuration.TabIndex = 2;
            this.lblDuration.Text = "지속 시간(초)";
            this.lblDuration.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numDuration
            // 
            this.numDuration.DecimalPlaces = 2;
            this.numDuration.Dock = DockStyle.Fill;
            this.numDuration.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numDuration.Location = new Point(113, 31);
            this.numDuration.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numDuration.Name = "numDuration";
            this.numDuration.Size = new Size(160, 21);
            this.numDuration.TabIndex = 3;
            // 
            // grpCenter
            // 
            this.grpCenter.Controls.Add(this.tableCenter);
            this.grpCenter.Dock = DockStyle.Top;
            this.grpCenter.Location = new Point(6, 94);
            this.grpCenter.Name = "grpCenter";
            this.grpCenter.Padding = new Padding(6);
            this.grpCenter.Size = new Size(288, 92);
            this.grpCenter.TabIndex = 1;
            this.grpCenter.TabStop = false;
            this.grpCenter.Text = "중심";
            // 
            // tableCenter
            // 
            this.tableCenter.ColumnCount = 2;
            this.tableCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableCenter.Controls.Add(this.lblCenter, 0, 0);
            this.tableCenter.Controls.Add(this.flowCenter, 1, 0);
            this.tableCenter.Controls.Add(this.btnCenterSelect, 1, 1);
            this.tableCenter.Dock = DockStyle.Fill;
            this.tableCenter.Location = new Point(6, 20);
            this.tableCenter.Name = "tableCenter";
            this.tableCenter.RowCount = 2;
            this.tableCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableCenter.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableCenter.Size = new Size(276, 66);
            this.tableCenter.TabIndex = 0;
            // 
            // lblCenter
            // 
            this.lblCenter.Dock = DockStyle.Fill;
            this.lblCenter.Location = new Point(3, 0);
            this.lblCenter.Name = "lblCenter";
            this.lblCenter.Size = new Size(104, 32);
            this.lblCenter.TabIndex = 0;
            this.lblCenter.Text = "위치(mm)";
            this.lblCenter.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowCenter
            // 
            this.flowCenter.Controls.Add(this.numCenterX);
            this.flowCenter.Controls.Add(this.numCenterY);
            this.flowCenter.Controls.Add(this.numCenterZ);
            this.flowCenter.Dock = DockStyle.Fill;
            this.flowCenter.Location = new Point(113, 3);
            this.flowCenter.Name = "flowCenter";
            this.flowCenter.Size = new Size(160, 26);
            this.flowCenter.TabIndex = 1;
            // 
            // numCenterX
            // 
            this.numCenterX.DecimalPlaces = 1;
            this.numCenterX.Location = new Point(3, 3);
            this.numCenterX.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.numCenterX.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
            this.numCenterX.Name = "numCenterX";
            this.numCenterX.Size = new Size(50, 21);
            this.numCenterX.TabIndex = 0;
            // 
            // numCenterY
            // 
            this.numCenterY.DecimalPlaces = 1;
            this.numCenterY.Location = new Point(59, 3);
            this.numCenterY.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.numCenterY.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
            this.numCenterY.Name = "numCenterY";
            this.numCenterY.Size = new Size(50, 21);
            this.numCenterY.TabIndex = 1;
            // 
            // numCenterZ
            // 
            this.numCenterZ.DecimalPlaces = 1;
            this.numCenterZ.Location = new Point(3, 30);
            this.numCenterZ.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.numCenterZ.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
            this.numCenterZ.Name = "numCenterZ";
            this.numCenterZ.Size = new Size(50, 21);
            this.numCenterZ.TabIndex = 2;
            // 
            // btnCenterSelect
            // 
            this.btnCenterSelect.Location = new Point(113, 35);
            this.btnCenterSelect.Name = "btnCenterSelect";
            this.btnCenterSelect.Size = new Size(75, 24);
            this.btnCenterSelect.TabIndex = 2;
            this.btnCenterSelect.Text = "선택";
            this.btnCenterSelect.Click += buttonCenterSelection_Click;
            // 
            // grpAxis
            // 
            this.grpAxis.Controls.Add(this.tableAxis);
            this.grpAxis.Dock = DockStyle.Top;
            this.grpAxis.Location = new Point(6, 186);
            this.grpAxis.Name = "grpAxis";
            this.grpAxis.Padding = new Padding(6);
            this.grpAxis.Size = new Size(288, 128);
            this.grpAxis.TabIndex = 2;
            this.grpAxis.TabStop = false;
            this.grpAxis.Text = "회전축 / 회전각";
            // 
            // tableAxis
            // 
            this.tableAxis.ColumnCount = 2;
            this.tableAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableAxis.Controls.Add(this.lblDirection, 0, 0);
            this.tableAxis.Controls.Add(this.flowPreset, 1, 0);
            this.tableAxis.Controls.Add(this.lblDegree, 0, 1);
            this.tableAxis.Controls.Add(this.numDegree, 1, 1);
            this.tableAxis.Dock = DockStyle.Fill;
            this.tableAxis.Location = new Point(6, 20);
            this.tableAxis.Name = "tableAxis";
            this.tableAxis.RowCount = 2;
            this.tableAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            this.tableAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableAxis.Size = new Size(276, 102);
            this.tableAxis.TabIndex = 0;
            // 
            // lblDirection
            // 
            this.lblDirection.Dock = DockStyle.Fill;
            this.lblDirection.Location = new Point(3, 0);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new Size(104, 70);
            this.lblDirection.TabIndex = 0;
            this.lblDirection.Text = "방향";
            this.lblDirection.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowPreset
            // 
            this.flowPreset.Controls.Add(this.cbXplus);
            this.flowPreset.Controls.Add(this.cbYplus);
            this.flowPreset.Controls.Add(this.cbZplus);
            this.flowPreset.Controls.Add(this.cbXminus);
            this.flowPreset.Controls.Add(this.cbYminus);
            this.flowPreset.Controls.Add(this.cbZminus);
            this.flowPreset.Dock = DockStyle.Fill;
            this.flowPreset.Location = new Point(113, 3);
            this.flowPreset.Name = "flowPreset";
            this.flowPreset.Size = new Size(160, 64);
            this.flowPreset.TabIndex = 1;
            // 
            // cbXplus
            // 
            this.cbXplus.Appearance = Appearance.Button;
            this.cbXplus.Location = new Point(3, 3);
            this.cbXplus.Name = "cbXplus";
            this.cbXplus.Size = new Size(48, 28);
            this.cbXplus.TabIndex = 0;
            this.cbXplus.Text = "X+";
            this.cbXplus.TextAlign = ContentAlignment.MiddleCenter;
            this.cbXplus.CheckedChanged += buttonDirection_CheckedChanged;
            // 
            // cbXminus
            // 
            this.cbXminus.Appearance = Appearance.Button;
            this.cbXminus.Location = new Point(57, 3);
            this.cbXminus.Name = "cbXminus";
            this.cbXminus.Size = new Size(48, 28);
            this.cbXminus.TabIndex = 1;
            this.cbXminus.Text = "X-";
            this.cbXminus.TextAlign = ContentAlignment.MiddleCenter;
            this.cbXminus.CheckedChanged += buttonDirection_CheckedChanged;
            // 
            // cbYplus
            // 
            this.cbYplus.Appearance = Appearance.Button;
            this.cbYplus.Location = new Point(3, 37);
            this.cbYplus.Name = "cbYplus";
            this.cbYplus.Size = new Size(48, 28);
            this.cbYplus.TabIndex = 2;
            this.cbYplus.Text = "Y+";
            this.cbYplus.TextAlign = ContentAlignment.MiddleCenter;
            this.cbYplus.CheckedChanged += buttonDirection_CheckedChanged;
            // 
            // cbYminus
            // 
            this.cbYminus.Appearance = Appearance.Button;
            this.cbYminus.Location = new Point(57, 37);
            this.cbYminus.Name = "cbYminus";
            this.cbYminus.Size = new Size(48, 28);
            this.cbYminus.TabIndex = 3;
            this.cbYminus.Text = "Y-";
            this.cbYminus.TextAlign = ContentAlignment.MiddleCenter;
            this.cbYminus.CheckedChanged += buttonDirection_CheckedChanged;
            // 
            // cbZplus
            // 
            this.cbZplus.Appearance = Appearance.Button;
            this.cbZplus.Location = new Point(3, 71);
            this.cbZplus.Name = "cbZplus";
            this.cbZplus.Size = new Size(48, 28);
            this.cbZplus.TabIndex = 4;
            this.cbZplus.Text = "Z+";
            this.cbZplus.TextAlign = ContentAlignment.MiddleCenter;
            this.cbZplus.CheckedChanged += buttonDirection_CheckedChanged;
            // 
            // cbZminus
            // 
            this.cbZminus.Appearance = Appearance.Button;
            this.cbZminus.Location = new Point(57, 71);
            this.cbZminus.Name = "cbZminus";
            this.cbZminus.Size = new Size(48, 28);
            this.cbZminus.TabIndex = 5;
            this.cbZminus.Text = "Z-";
            this.cbZminus.TextAlign = ContentAlignment.MiddleCenter;
            this.cbZminus.CheckedChanged += buttonDirection_CheckedChanged;
            // 
            // lblDegree
            // 
            this.lblDegree.Dock = DockStyle.Fill;
            this.lblDegree.Location = new Point(3, 70);
            this.lblDegree.Name = "lblDegree";
            this.lblDegree.Size = new Size(104, 32);
            this.lblDegree.TabIndex = 2;
            this.lblDegree.Text = "각도(°)";
            this.lblDegree.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numDegree
            // 
            this.numDegree.DecimalPlaces = 1;
            this.numDegree.Dock = DockStyle.Fill;
            this.numDegree.Location = new Point(113, 73);
            this.numDegree.Maximum = new decimal(new int[] { 36000, 0, 0, 0 });
            this.numDegree.Minimum = new decimal(new int[] { 36000, 0, 0, -2147483648 });
            this.numDegree.Name = "numDegree";
            this.numDegree.Size = new Size(160, 21);
            this.numDegree.TabIndex = 3;
            // 
            // grpAdvance
            // 
            this.grpAdvance.Controls.Add(this.tableAdvance);
            this.grpAdvance.Dock = DockStyle.Top;
            this.grpAdvance.Location = new Point(6, 314);
            this.grpAdvance.Name = "grpAdvance";
            this.grpAdvance.Padding = new Padding(6);
            this.grpAdvance.Size = new Size(288, 122);
            this.grpAdvance.TabIndex = 3;
            this.grpAdvance.TabStop = false;
            this.grpAdvance.Text = "고급";
            // 
            // tableAdvance
            // 
            this.tableAdvance.ColumnCount = 2;
            this.tableAdvance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableAdvance.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableAdvance.Controls.Add(this.lblAxisDirection, 0, 0);
            this.tableAdvance.Controls.Add(this.flowAxis, 1, 0);
            this.tableAdvance.Controls.Add(this.lblCenterCoordSystem, 0, 1);
            this.tableAdvance.Controls.Add(this.flowCenterCoord, 1, 1);
            this.tableAdvance.Controls.Add(this.lblAxisCoordSystem, 0, 2);
            this.tableAdvance.Controls.Add(this.flowAxisCoord, 1, 2);
            this.tableAdvance.Dock = DockStyle.Fill;
            this.tableAdvance.Location = new Point(6, 20);
            this.tableAdvance.Name = "tableAdvance";
            this.tableAdvance.RowCount = 3;
            this.tableAdvance.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableAdvance.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableAdvance.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableAdvance.Size = new Size(276, 96);
            this.tableAdvance.TabIndex = 0;
            // 
            // lblAxisDirection
            // 
            this.lblAxisDirection.Dock = DockStyle.Fill;
            this.lblAxisDirection.Location = new Point(3, 0);
            this.lblAxisDirection.Name = "lblAxisDirection";
            this.lblAxisDirection.Size = new Size(104, 32);
            this.lblAxisDirection.TabIndex = 0;
            this.lblAxisDirection.Text = "회전축 방향";
            this.lblAxisDirection.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowAxis
            // 
            this.flowAxis.Controls.Add(this.numAxisX);
            this.flowAxis.Controls.Add(this.numAxisY);
            this.flowAxis.Controls.Add(this.numAxisZ);
            this.flowAxis.Dock = DockStyle.Fill;
            this.flowAxis.Location = new Point(113, 3);
            this.flowAxis.Name = "flowAxis";
            this.flowAxis.Size = new Size(160, 26);
            this.flowAxis.TabIndex = 1;
            // 
            // numAxisX
            // 
            this.numAxisX.DecimalPlaces = 3;
            this.numAxisX.Location = new Point(3, 3);
            this.numAxisX.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numAxisX.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numAxisX.Name = "numAxisX";
            this.numAxisX.Size = new Size(50, 21);
            this.numAxisX.TabIndex = 0;
            // 
            // numAxisY
            // 
            this.numAxisY.DecimalPlaces = 3;
            this.numAxisY.Location = new Point(59, 3);
            this.numAxisY.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numAxisY.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numAxisY.Name = "numAxisY";
            this.numAxisY.Size = new Size(50, 21);
            this.numAxisY.TabIndex = 1;
            // 
            // numAxisZ
            // 
            this.numAxisZ.DecimalPlaces = 3;
            this.numAxisZ.Location = new Point(3, 30);
            this.numAxisZ.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numAxisZ.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numAxisZ.Name = "numAxisZ";
            this.numAxisZ.Size = new Size(50, 21);
            this.numAxisZ.TabIndex = 2;
            // 
            // lblCenterCoordSystem
            // 
            this.lblCenterCoordSystem.Dock = DockStyle.Fill;
            this.lblCenterCoordSystem.Location = new Point(3, 32);
            this.lblCenterCoordSystem.Name = "lblCenterCoordSystem";
            this.lblCenterCoordSystem.Size = new Size(104, 30);
            this.lblCenterCoordSystem.TabIndex = 2;
            this.lblCenterCoordSystem.Text = "중심 좌표계";
            this.lblCenterCoordSystem.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowCenterCoord
            // 
            this.flowCenterCoord.Controls.Add(this.rbCenterCoordLocal);
            this.flowCenterCoord.Controls.Add(this.rbCenterCoordWorld);
            this.flowCenterCoord.Dock = DockStyle.Fill;
            this.flowCenterCoord.Location = new Point(113, 35);
            this.flowCenterCoord.Name = "flowCenterCoord";
            this.flowCenterCoord.Size = new Size(160, 24);
            this.flowCenterCoord.TabIndex = 3;
            // 
            // rbCenterCoordLocal
            // 
            this.rbCenterCoordLocal.Checked = true;
            this.rbCenterCoordLocal.Location = new Point(3, 3);
            this.rbCenterCoordLocal.Name = "rbCenterCoordLocal";
            this.rbCenterCoordLocal.Size = new Size(56, 21);
            this.rbCenterCoordLocal.TabIndex = 0;
            this.rbCenterCoordLocal.TabStop = true;
            this.rbCenterCoordLocal.Text = "지역";
            // 
            // rbCenterCoordWorld
            // 
            this.rbCenterCoordWorld.Location = new Point(65, 3);
            this.rbCenterCoordWorld.Name = "rbCenterCoordWorld";
            this.rbCenterCoordWorld.Size = new Size(56, 21);
            this.rbCenterCoordWorld.TabIndex = 1;
            this.rbCenterCoordWorld.Text = "전역";
            // 
            // lblAxisCoordSystem
            // 
            this.lblAxisCoordSystem.Dock = DockStyle.Fill;
            this.lblAxisCoordSystem.Location = new Point(3, 62);
            this.lblAxisCoordSystem.Name = "lblAxisCoordSystem";
            this.lblAxisCoordSystem.Size = new Size(104, 34);
            this.lblAxisCoordSystem.TabIndex = 4;
            this.lblAxisCoordSystem.Text = "회전축 좌표계";
            this.lblAxisCoordSystem.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowAxisCoord
            // 
            this.flowAxisCoord.Controls.Add(this.rbAxisCoordLocal);
            this.flowAxisCoord.Controls.Add(this.rbAxisCoordWorld);
            this.flowAxisCoord.Dock = DockStyle.Fill;
            this.flowAxisCoord.Location = new Point(113, 65);
            this.flowAxisCoord.Name = "flowAxisCoord";
            this.flowAxisCoord.Size = new Size(160, 28);
            this.flowAxisCoord.TabIndex = 5;
            // 
            // rbAxisCoordLocal
            // 
            this.rbAxisCoordLocal.Checked = true;
            this.rbAxisCoordLocal.Location = new Point(3, 3);
            this.rbAxisCoordLocal.Name = "rbAxisCoordLocal";
            this.rbAxisCoordLocal.Size = new Size(56, 21);
            this.rbAxisCoordLocal.TabIndex = 0;
            this.rbAxisCoordLocal.TabStop = true;
            this.rbAxisCoordLocal.Text = "지역";
            // 
            // rbAxisCoordWorld
            // 
            this.rbAxisCoordWorld.Location = new Point(65, 3);
            this.rbAxisCoordWorld.Name = "rbAxisCoordWorld";
            this.rbAxisCoordWorld.Size = new Size(56, 21);
            this.rbAxisCoordWorld.TabIndex = 1;
            this.rbAxisCoordWorld.Text = "전역";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnPreview);
            this.pnlButtons.Dock = DockStyle.Top;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Location = new Point(6, 436);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding(4);
            this.pnlButtons.Size = new Size(288, 40);
            this.pnlButtons.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(211, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(66, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "취소";
            this.btnCancel.Click += buttonCancel_Click;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(139, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(66, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "확인";
            this.btnOK.Click += buttonOK_Click;
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new Point(57, 7);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(76, 24);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "미리보기";
            this.btnPreview.Click += buttonPreview_Click;
            // 
            // AnimationRotationActionPanel
            // 
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.grpAdvance);
            this.Controls.Add(this.grpAxis);
            this.Controls.Add(this.grpCenter);
            this.Controls.Add(this.grpCommon);
            this.Name = "AnimationRotationActionPanel";
            this.Padding = new Padding(6);
            this.Size = new Size(300, 486);
            this.grpCommon.ResumeLayout(false);
            this.tableCommon.ResumeLayout(false);
            ((ISupportInitialize)(this.numStartTime)).EndInit();
            ((ISupportInitialize)(this.numDuration)).EndInit();
            this.grpCenter.ResumeLayout(false);
            this.tableCenter.ResumeLayout(false);
            this.flowCenter.ResumeLayout(false);
            ((ISupportInitialize)(this.numCenterX)).EndInit();
            ((ISupportInitialize)(this.numCenterY)).EndInit();
            ((ISupportInitialize)(this.numCenterZ)).EndInit();
            this.grpAxis.ResumeLayout(false);
            this.tableAxis.ResumeLayout(false);
            this.flowPreset.ResumeLayout(false);
            ((ISupportInitialize)(this.numDegree)).EndInit();
            this.grpAdvance.ResumeLayout(false);
            this.tableAdvance.ResumeLayout(false);
            this.flowAxis.ResumeLayout(false);
            ((ISupportInitialize)(this.numAxisX)).EndInit();
            ((ISupportInitialize)(this.numAxisY)).EndInit();
            ((ISupportInitialize)(this.numAxisZ)).EndInit();
            this.flowCenterCoord.ResumeLayout(false);
            this.flowAxisCoord.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        private GroupBox grpCommon;
        private TableLayoutPanel tableCommon;
        private Label lblStartTime;
        private NumericUpDown numStartTime;
        private Label lblDuration;
        private NumericUpDown numDuration;

        private GroupBox grpCenter;
        private TableLayoutPanel tableCenter;
        private Label lblCenter;
        private FlowLayoutPanel flowCenter;
        private NumericUpDown numCenterX;
        private NumericUpDown numCenterY;
        private NumericUpDown numCenterZ;
        private Button btnCenterSelect;
        
        private GroupBox grpAxis;
        private TableLayoutPanel tableAxis;
        private Label lblDirection;
        private FlowLayoutPanel flowPreset;
        private CheckBox cbXplus;
        private CheckBox cbXminus;
        private CheckBox cbYplus;
        private CheckBox cbYminus;
        private CheckBox cbZplus;
        private CheckBox cbZminus;
        private Label lblDegree;
        private NumericUpDown numDegree;

        private GroupBox grpAdvance;
        private TableLayoutPanel tableAdvance;
        private Label lblAxisDirection;
        private FlowLayoutPanel flowAxis;
        private NumericUpDown numAxisX;
        private NumericUpDown numAxisY;
        private NumericUpDown numAxisZ;
        private Label lblCenterCoordSystem;
        private FlowLayoutPanel flowCenterCoord;
        private RadioButton rbCenterCoordLocal;
        private RadioButton rbCenterCoordWorld;
        private Label lblAxisCoordSystem;
        private FlowLayoutPanel flowAxisCoord;
        private RadioButton rbAxisCoordLocal;
        private RadioButton rbAxisCoordWorld;
        
        private FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnPreview;

        /// <summary>
        /// Replaces the designer texts with localized ones, passing each designer text as the
        /// second argument. The same keys serve the Local and World labels of both coordinate
        /// groups.
        /// </summary>
        public void SetLanguage()
        {
            this.grpCommon.Text = LanguageManager.GetString("T01703", "애니메이션 액션");
            this.lblStartTime.Text = LanguageManager.GetString("T01695", "시작 시간(초)");
            this.lblDuration.Text = LanguageManager.GetString("T01743", "지속 시간(초)");
            this.grpCenter.Text = LanguageManager.GetString("T01741", "중심");
            this.lblCenter.Text = LanguageManager.GetString("T01727", "위치(mm)");
            this.btnCenterSelect.Text = LanguageManager.GetString("T0025", "선택");
            this.grpAxis.Text = LanguageManager.GetString("T01756", "회전축 / 회전각");
            this.lblDirection.Text = LanguageManager.GetString("T01290", "방향");
            this.lblDegree.Text = LanguageManager.GetString("T01647", "각도(°)");
            this.grpAdvance.Text = LanguageManager.GetString("T01649", "고급");
            this.lblAxisDirection.Text = LanguageManager.GetString("T01757", "회전축 방향");
            this.lblCenterCoordSystem.Text = LanguageManager.GetString("T01742", "중심 좌표계");
            this.rbCenterCoordLocal.Text = LanguageManager.GetString("T01744", "지역");
            this.rbCenterCoordWorld.Text = LanguageManager.GetString("T01735", "전역");
            this.lblAxisCoordSystem.Text = LanguageManager.GetString("T01759", "회전축 좌표계");
            this.rbAxisCoordLocal.Text = LanguageManager.GetString("T01744", "지역");
            this.rbAxisCoordWorld.Text = LanguageManager.GetString("T01735", "전역");
            this.btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            this.btnOK.Text = LanguageManager.GetString("T0002", "확인");
            this.btnPreview.Text = LanguageManager.GetString("T0486", "미리보기");
        }

    }
}
