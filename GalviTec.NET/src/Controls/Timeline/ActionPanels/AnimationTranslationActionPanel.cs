/*
 * Edits one translation action of a timeline lane item through controls that write straight into
 * that action. SetLaneItem binds the animation, lane item and action, snapshots the action into
 * the _bak_ fields and fills the controls under _valueChangedGuard, so the fill itself writes
 * nothing back. After that each user edit raises ValueChanged or TimeValueChanged, which marks the
 * panel changed and calls Apply to copy all control values into the action and re-render. OK
 * writes the values and Cancel restores the snapshot; both invoke their callback, release the
 * binding, reset the controls and disable them until the next SetLaneItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Controls.Timeline.ValueObject;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    using GalviTec.NET.Manager;
    internal partial class AnimationTranslationActionPanel : UserControl, IAnimationActionPanel, ILocalizable
    {
        /// <summary>
        /// Lets the Load handler run its body only once, even if Load is raised again.
        /// </summary>
        private bool _isLoaded = false;

        private Core _core;
        private Animation _animation;
        private LaneItem _laneItem;
        private AnimationTranslationAction _translationAction;
        private bool _isAdd;
        /// <summary>
        /// Starts true for an added item, so HasAnyChanged reports new items even before any edit;
        /// for an existing item only an edit outside the guard or SetHasAnyChanged sets it.
        /// </summary>
        private bool _hasAnyChanged;

        /// <summary>
        /// Optional host callbacks, each invoked with ?. so a null one is skipped; preview and
        /// apply receive the lane item, OK and cancel also receive the add flag.
        /// </summary>
        private Action<LaneItem> _onButtonPreviewClick;
        private Action<LaneItem> _onButtonApplyClick;
        private Action<bool, LaneItem> _onButtonOkClick;
        private Action<bool, LaneItem> _onButtonCancelClick;

        /// <summary>
        /// The bound action, or null before the first bind and after OK or Cancel.
        /// </summary>
        public AnimationActionBase AnimationActionBase { get => _translationAction; }
        public AnimationActionType AnimationActionType => AnimationActionType.Translation;

        public LaneItem LaneItem => _laneItem;
        public bool IsOkDone { get; private set; }

        // 백업
        private int _bak_track;
        /// <summary>
        /// Snapshot taken by BackupValues on each bind; RestoreValues writes it back on Cancel,
        /// including the lane item's track, which this panel does not edit itself.
        /// </summary>
        private TimeSpan _bak_timepoint;
        private TimeSpan _bak_duration;
        private AnimationCoordinateSystem _bak_directionCoordinateSystem;
        private Vector3 _bak_direction;
        private float _bak_distance;

        /// <summary>
        /// Groups the six preset check boxes so they can be unchecked or enabled together.
        /// </summary>
        private List<CheckBox> _dirPresetButtonList;

        /// <summary>
        /// Active while code fills the controls; the value handlers return early under it, so such
        /// fills neither mark a change nor write into the action.
        /// </summary>
        private readonly UpdateGuard _valueChangedGuard = new UpdateGuard();

        public AnimationTranslationActionPanel(
            Core core,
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

            _dirPresetButtonList = new List<CheckBox>
            {
                cbXplus, cbXminus, cbYplus, cbYminus, cbZplus, cbZminus
            };

            // Start time and duration go through TimeValueChanged, which applies the edit and sets
            // _hasAnyChanged.
            numStartTime.ValueChanged += TimeValueChanged;
            numDuration.ValueChanged += TimeValueChanged;
            // Every numeric edit applies the whole panel, so setting X to 0 while Y and Z are 0
            // leads straight to the zero-direction message and leaves the action unchanged.
            numDirX.ValueChanged += ValueChanged;
            numDirY.ValueChanged += ValueChanged;
            numDirZ.ValueChanged += ValueChanged;
            numDistance.ValueChanged += ValueChanged;

            // A switch of coordinate system changes both radio buttons, so Apply can run once per
            // button.
            rbCoordLocal.CheckedChanged += ValueChanged;
            rbCoordWorld.CheckedChanged += ValueChanged;

            Load += (sender, e) =>
            {
                if (_isLoaded)
                {
                    return;
                }

                // A panel loaded with no bound item starts disabled; SetLaneItem enables it.
                if (!IsInUse(out _))
                {
                    SetControlEnabled(false);
                }

                _isLoaded = true;
            };
        }

        /// <summary>
        /// Binding is judged only by whether a lane item is set; isAdd reports the flag from the
        /// last SetLaneItem and is not cleared by OK or Cancel.
        /// </summary>
        public bool IsInUse(out bool isAdd)
        {
            isAdd = _isAdd;

            return _laneItem != null;
        }

        /// <summary>
        /// Only reports a change while an item is bound, so a released panel returns false here.
        /// </summary>
        public bool HasAnyChanged(out bool isAdd)
        {
            isAdd = _isAdd;

            return IsInUse(out _) && _hasAnyChanged;
        }

        /// <summary>
        /// Runs the cancel handler with null arguments; it expects a bound item, since
        /// RestoreValues reads it.
        /// </summary>
        public void Cancel()
        {
            buttonCancel_Click(null, null);
        }

        /// <summary>
        /// A rejected direction leaves the item bound and IsOkDone false, so callers can check
        /// IsOkDone after this returns.
        /// </summary>
        public void Ok()
        {
            buttonOK_Click(null, null);
        }

        /// <summary>
        /// Expects laneItem.ActionBase to be an AnimationTranslationAction; an item already bound
        /// is cancelled first, so its edits are rolled back before the switch.
        /// </summary>
        public void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem)
        {
            if (IsInUse(out _))
            {
                Cancel();
            }

            _isAdd = isAdd;
            // An added item counts as changed from the start; an existing one only after an edit.
            _hasAnyChanged = isAdd ? true : false;

            _animation = animation;

            _laneItem = laneItem;
            _translationAction = _laneItem.ActionBase as AnimationTranslationAction;

            // The action stays selected while it is edited; OK and Cancel clear the flag again.
            if (!_translationAction.IsSelected)
            {
                _translationAction.IsSelected = true;
            }

            // The snapshot is taken before any control is touched, so Cancel returns exactly to
            // the values the action had when bound.
            BackupValues();

            // The minimum is set inside the guard before the fill, so a clamped duration is only
            // shown and not written into the action.
            using (_valueChangedGuard.Begin())
            {
                // Example: a step interval of 0.1 s makes 0.1 the smallest duration the box
                // accepts.
                numDuration.Minimum = (decimal)_animation.StepInterval.TotalSeconds;
            }

            SetControlEnabled(true);
            SetValuesFromActionToControl();

            // Moves the timeline's current index to the item's start index.
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);
        }

        /// <summary>
        /// Runs after OK and Cancel release the item; unchecking presets re-enters
        /// buttonDirection_CheckedChanged and may zero direction boxes, which the guard keeps from
        /// applying.
        /// </summary>
        private void SetDefaultValueToControl()
        {
            using (_valueChangedGuard.Begin())
            {
                numStartTime.Value = decimal.Zero;
                // Duration resets to its minimum, the step interval from the last SetLaneItem, not
                // to zero.
                numDuration.Value = numDuration.Minimum;
                numDirX.Value = decimal.Zero;
                numDirY.Value = decimal.Zero;
                numDirZ.Value = decimal.Zero;
                UncheckAllDirPresetButtons();
                rbCoordLocal.Checked = true;
                numDistance.Value = decimal.Zero;
            }
        }

        /// <summary>
        /// Refills every control from the bound action under the guard; does nothing when no action
        /// is bound.
        /// </summary>
        public void SetValuesFromActionToControl()
        {
            if (_translationAction == null)
            {
                return;
            }

            using (_valueChangedGuard.Begin())
            {
                // Times are shown in seconds, e.g. a Timepoint of 1.5 s appears as 1.50 in the
                // two-decimal box.
                MathUtil.SetValueSafe(numStartTime, _translationAction.Timepoint.TotalSeconds);
                MathUtil.SetValueSafe(numDuration, _translationAction.Duration.TotalSeconds);
                MathUtil.SetValueSafe(numDirX, _translationAction.Direction.X);
                MathUtil.SetValueSafe(numDirY, _translationAction.Direction.Y);
                MathUtil.SetValueSafe(numDirZ, _translationAction.Direction.Z);
                // Presets toggled here raise buttonDirection_CheckedChanged, which writes the
                // direction boxes; the guard keeps those writes from reaching the action.
                UpdateDirPresetButtonsByAction();

                if (_translationAction.DirectionCoordinateSystem == AnimationCoordinateSystem.Local)
                {
                    rbCoordLocal.Checked = true;
                }
                else
                {
                    rbCoordWorld.Checked = true;
                }

                MathUtil.SetValueSafe(numDistance, _translationAction.Distance);
            }
        }

        public void SetHasAnyChanged(bool hasAnyChanged) => _hasAnyChanged = hasAnyChanged;

        /// <summary>
        /// Copies every control into the bound action and re-renders; returns false and writes
        /// nothing when nothing is bound or the direction is all zero, and each caller stops on
        /// false.
        /// </summary>
        private bool SetValuesFromControlToAction()
        {
            if (_translationAction == null)
            {
                return false;
            }

            // The zero direction is refused before any field is written, so a failed apply leaves
            // the action fully unchanged.
            if (numDirX.Value == 0.0m && numDirY.Value == 0.0m && numDirZ.Value == 0.0m)
            {
                MessageBox.Show(
                    LanguageManager.GetString("T01673", "방향은 (0, 0, 0) 이외의 값을 입력해주세요."),
                    LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                return false;
            }

            // Decimals become seconds and floats, e.g. a start of 2.50 gives a Timepoint of 2.5 s
            // and boxes (1, 0, 0.5) give Vector3(1, 0, 0.5).
            _translationAction.Timepoint = TimeSpan.FromSeconds((double)numStartTime.Value);
            _translationAction.Duration = TimeSpan.FromSeconds((double)numDuration.Value);
            _translationAction.Direction = new Vector3((float)numDirX.Value, (float)numDirY.Value, (float)numDirZ.Value);
            _translationAction.DirectionCoordinateSystem = rbCoordLocal.Checked ? AnimationCoordinateSystem.Local : AnimationCoordinateSystem.World;
            _translationAction.Distance = (float)numDistance.Value;

            // After writing, the timeline index returns to the item's start and the view is
            // rendered with the new values.
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);

            _core.ViewManager.View.Render();

            return true;
        }

        /// <summary>
        /// Checks at most one preset button, and only when each direction component is exactly -1,
        /// 0 or 1.
        /// </summary>
        private void UpdateDirPresetButtonsByAction()
        {
            if (_translationAction == null)
            {
                return;
            }

            UncheckAllDirPresetButtons();

            // Any other component value, e.g. 0.5, leaves every preset unchecked.
            if ((_translationAction.Direction.X == 0) || (_translationAction.Direction.X == 1) || (_translationAction.Direction.X == -1)) { } else { return; }
            if ((_translationAction.Direction.Y == 0) || (_translationAction.Direction.Y == 1) || (_translationAction.Direction.Y == -1)) { } else { return; }
            if ((_translationAction.Direction.Z == 0) || (_translationAction.Direction.Z == 1) || (_translationAction.Direction.Z == -1)) { } else { return; }

            // The first nonzero component in X, Y, Z order decides: (1, 0, -1) checks only X+, (0,
            // -1, 1) only Y-, and (0, 0, 0) none.
            if (_translationAction.Direction.X == 1)
            {
                cbXplus.Checked = true;
                return;
            }
            else if (_translationAction.Direction.X == -1)
            {
                cbXminus.Checked = true;
                return;
            }
            else if (_translationAction.Direction.Y == 1)
            {
                cbYplus.Checked = true;
                return;
            }
            else if (_translationAction.Direction.Y == -1)
            {
                cbYminus.Checked = true;
                return;
            }
            else if (_translationAction.Direction.Z == 1)
            {
                cbZplus.Checked = true;
                return;
            }
            else if (_translationAction.Direction.Z == -1)
            {
                cbZminus.Checked = true;
                return;
            }
        }

        private void UncheckAllDirPresetButtons()
        {
            foreach (CheckBox button in _dirPresetButtonList)
            {
                button.Checked = false;
            }
        }

        private void SetEnabledAllDirPresetButtons(bool enabled)
        {
            foreach (CheckBox button in _dirPresetButtonList)
            {
                button.Enabled = enabled;
            }
        }

        /// <summary>
        /// Overwrites all six snapshot fields on each bind, so only the latest bind can be
        /// restored.
        /// </summary>
        private void BackupValues()
        {
            _bak_track = _laneItem.Track;
            _bak_timepoint = _translationAction.Timepoint;
            _bak_duration = _translationAction.Duration;
            _bak_directionCoordinateSystem = _translationAction.DirectionCoordinateSystem;
            _bak_direction = _translationAction.Direction;
            _bak_distance = _translationAction.Distance;
        }

        /// <summary>
        /// Re-renders after writing back so the view drops edits that Apply already wrote into the
        /// action.
        /// </summary>
        private void RestoreValues()
        {
            _laneItem.Track = _bak_track;
            _translationAction.Timepoint = _bak_timepoint;
            _translationAction.Duration = _bak_duration;
            _translationAction.DirectionCoordinateSystem = _bak_directionCoordinateSystem;
            _translationAction.Direction = _bak_direction;
            _translationAction.Distance = _bak_distance;

            _core.ViewManager.View.Render();
        }

        /// <summary>
        /// Covers every input and all three buttons; labels and group boxes keep their state.
        /// </summary>
        private void SetControlEnabled(bool enabled)
        {
            numStartTime.Enabled = enabled;
            numDuration.Enabled = enabled;
            numDirX.Enabled = enabled;
            numDirY.Enabled = enabled;
            numDirZ.Enabled = enabled;
            SetEnabledAllDirPresetButtons(enabled);
            rbCoordLocal.Enabled = enabled;
            rbCoordWorld.Enabled = enabled;
            numDistance.Enabled = enabled;
            btnPreview.Enabled = enabled;
            btnOK.Enabled = enabled;
            btnCancel.Enabled = enabled;
        }

        /// <summary>
        /// Each preset sets its axis to +1, -1 or 0 through the matching direction box, whose
        /// ValueChanged then applies the panel; plus and minus of one axis exclude each other, but
        /// different axes combine, so X+ with Y+ gives X and Y both 1.
        /// </summary>
        private void buttonDirection_CheckedChanged(object sender, EventArgs e)
        {
            if (sender as CheckBox == cbXplus)
            {
                if (!cbXplus.Checked && !cbXminus.Checked)
                {
                    numDirX.Value = 0m;
                }
                else if (cbXplus.Checked && cbXminus.Checked)
                {
                    // Checking X+ while X- is checked sets +1 and unchecks X-; that uncheck
                    // re-enters this handler for X-, where no branch matches, so X stays +1. The Y
                    // and Z branches work the same way.
                    numDirX.Value = 1m;
                    cbXminus.Checked = false;
                }
                else if (cbXplus.Checked)
                {
                    numDirX.Value = 1m;
                }
            }
            else if (sender == cbXminus)
            {
                if (!cbXplus.Checked && !cbXminus.Checked)
                {
                    numDirX.Value = 0m;
                }
                else if (cbXplus.Checked && cbXminus.Checked)
                {
                    numDirX.Value = -1m;
                    cbXplus.Checked = false;
                }
                else if (cbXminus.Checked)
                {
                    numDirX.Value = -1m;
                }
            }
            else if (sender == cbYplus)
            {
                if (!cbYplus.Checked && !cbYminus.Checked)
                {
                    numDirY.Value = 0m;
                }
                else if (cbYplus.Checked && cbYminus.Checked)
                {
                    numDirY.Value = 1m;
                    cbYminus.Checked = false;
                }
                else if (cbYplus.Checked)
                {
                    numDirY.Value = 1m;
                }
            }
            else if (sender == cbYminus)
            {
                if (!cbYplus.Checked && !cbYminus.Checked)
                {
                    numDirY.Value = 0m;
                }
                else if (cbYplus.Checked && cbYminus.Checked)
                {
                    numDirY.Value = -1m;
                    cbYplus.Checked = false;
                }
                else if (cbYminus.Checked)
                {
                    numDirY.Value = -1m;
                }
            }
            else if (sender == cbZplus)
            {
                if (!cbZplus.Checked && !cbZminus.Checked)
                {
                    numDirZ.Value = 0m;
                }
                else if (cbZplus.Checked && cbZminus.Checked)
                {
                    numDirZ.Value = 1m;
                    cbZminus.Checked = false;
                }
                else if (cbZplus.Checked)
                {
                    numDirZ.Value = 1m;
                }
            }
            else if (sender == cbZminus)
            {
                if (!cbZplus.Checked && !cbZminus.Checked)
                {
                    numDirZ.Value = 0m;
                }
                else if (cbZplus.Checked && cbZminus.Checked)
                {
                    numDirZ.Value = -1m;
                    cbZplus.Checked = false;
                }
                else if (cbZminus.Checked)
                {
                    numDirZ.Value = -1m;
                }
            }
        }

        /// <summary>
        /// Reached from the value handlers; the apply callback runs only if the write succeeded.
        /// </summary>
        private void Apply()
        {
            if (!SetValuesFromControlToAction())
            {
                return;
            }

            _onButtonApplyClick?.Invoke(_laneItem);
        }

        /// <summary>
        /// Writes like Apply but hands the item to the preview callback; the item stays bound.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            if (!SetValuesFromControlToAction())
            {
                return;
            }

            _onButtonPreviewClick?.Invoke(_laneItem);
        }

        /// <summary>
        /// The OK callback runs before the fields are cleared, so it still receives the bound item
        /// and add flag.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!SetValuesFromControlToAction())
            {
                // On a rejected direction the item stays bound and the controls keep their values.
                IsOkDone = false;
                return;
            }

            _onButtonOkClick?.Invoke(_isAdd, _laneItem);

            if (_translationAction.IsSelected)
            {
                _translationAction.IsSelected = false;
            }
            // With the fields cleared IsInUse turns false, so HasAnyChanged reports nothing until
            // the next bind.
            _animation = null;
            _laneItem = null;
            _translationAction = null;
            SetDefaultValueToControl();
            SetControlEnabled(false);

            IsOkDone = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Rolls the action back before the callback, so the callback sees the original values;
            // the release then matches OK.
            RestoreValues();

            _onButtonCancelClick?.Invoke(_isAdd, _laneItem);

            if (_translationAction.IsSelected)
            {
                _translationAction.IsSelected = false;
            }
            _animation = null;
            _laneItem = null;
            _translationAction = null;
            SetDefaultValueToControl();
            SetControlEnabled(false);
        }

        /// <summary>
        /// Outside the guard, marks the panel changed and applies all controls, so the action
        /// follows the controls after each edit.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
            {
                return;
            }

            _hasAnyChanged = true;
            Apply();
        }

        /// <summary>
        /// Behaves exactly like ValueChanged.
        /// </summary>
        private void TimeValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
            {
                return;
            }

            _hasAnyChanged = true;
            Apply();
        }

        /// <summary>
        /// Sets each visible text from LanguageManager by key with the designer text as fallback;
        /// lblDirection and lblDirection2 share one key.
        /// </summary>
        public void SetLanguage()
        {
            grpCommon.Text = LanguageManager.GetString("T01703", "애니메이션 액션");
            lblStartTime.Text = LanguageManager.GetString("T01695", "시작 시간(초)");
            lblDuration.Text = LanguageManager.GetString("T01743", "지속 시간(초)");

            grpMove.Text = LanguageManager.GetString("T0138", "이동");
            lblDirection.Text = LanguageManager.GetString("T01290", "방향");
            lblDistance.Text = LanguageManager.GetString("T01648", "거리(mm)");

            grpAdvance.Text = LanguageManager.GetString("T01649", "고급");
            lblDirection2.Text = LanguageManager.GetString("T01290", "방향");
            lblCoordSystem.Text = LanguageManager.GetString("CON0128", "좌표계");
            rbCoordLocal.Text = LanguageManager.GetString("T01744", "지역");
            rbCoordWorld.Text = LanguageManager.GetString("T01735", "전역");

            btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            btnOK.Text = LanguageManager.GetString("T0002", "확인");
            btnPreview.Text = LanguageManager.GetString("T0486", "미리보기");
        }
    }
}
