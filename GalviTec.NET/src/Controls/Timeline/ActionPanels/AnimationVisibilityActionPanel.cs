/*
 * Edits one visibility action on a timeline lane. SetLaneItem binds a lane item, saves its track,
 * timepoint and visibility, enables the controls and copies the action's values into them. Each
 * user edit to the start time or the visible check box is written straight back to the action,
 * re-renders the view and calls the apply callback, so changes show live. OK keeps the written
 * values and Cancel restores the saved ones; both then call their callback, clear the selection,
 * unbind the item and disable the controls. A shared guard keeps the panel's own updates to the
 * controls from counting as user edits.
 */
namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using GalviTec;
    using GalviTec.NET;
    using GalviTec.NET.Controls.Timeline.ValueObject;
    using GalviTec.NET.Manager;

    internal class AnimationVisibilityActionPanel : UserControl, IAnimationActionPanel, ILocalizable
    {
        /// <summary>
        /// Makes the Load handler's body run only on the first Load.
        /// </summary>
        private bool _isLoaded = false;
        private Core _core = null;
        private Animation _animation = null;
        private LaneItem _laneItem = null;
        private AnimationVisibilityAction _visibilityAction = null;

        private bool _isAdd = false;
        /// <summary>
        /// Set to true when an item is bound with isAdd, so a new item counts as changed before any
        /// edit; otherwise it becomes true only through user edits or SetHasAnyChanged.
        /// </summary>
        private bool _hasAnyChanged = false;

        private Action<LaneItem> _onButtonApplyClick = null;
        private Action<bool, LaneItem> _onButtonOkClick = null;
        private Action<bool, LaneItem> _onButtonCancelClick = null;

        /// <summary>
        /// Values saved by BackupValues when an item is bound and written back by RestoreValues on
        /// Cancel.
        /// </summary>
        private int _bak_track;
        private TimeSpan _bak_timepoint;
        private bool _bak_isVisible;
        /// <summary>
        /// Active while the panel sets control values itself; the change handlers return early
        /// during that time.
        /// </summary>
        private readonly UpdateGuard _valueChangedGuard = new UpdateGuard();

        public AnimationActionBase AnimationActionBase => this._visibilityAction;
        public AnimationActionType AnimationActionType => AnimationActionType.Visibility;
        public LaneItem LaneItem => this._laneItem;
        /// <summary>
        /// Set only by the OK path: false when no action was bound at that moment, true after a
        /// successful commit. Cancel leaves it unchanged.
        /// </summary>
        public bool IsOkDone { get; private set; }

        public AnimationVisibilityActionPanel(
            Core core,
            Action<LaneItem> onButtonApplyClick = null,
            Action<bool, LaneItem> onButtonOkClick = null,
            Action<bool, LaneItem> onButtonCancelClick = null)
        {
            this._core = core;
            this._onButtonApplyClick = onButtonApplyClick;
            this._onButtonOkClick = onButtonOkClick;
            this._onButtonCancelClick = onButtonCancelClick;

            this.InitializeComponent();

            // Start-time and visibility check box changes both apply and mark the panel changed.
            this.numStartTime.ValueChanged += this.TimeValueChanged;
            this.chkIsVisible.CheckedChanged += this.ValueChanged;

            // If no item has been bound by the first Load, the controls start disabled.
            this.Load += (sender, e) =>
            {
                if (this._isLoaded)
                {
                    return;
                }

                if (!this.IsInUse(out _))
                {
                    this.SetControlEnabled(false);
                }
                this._isLoaded = true;
            };
        }

        public bool IsInUse(out bool isAdd)
        {
            isAdd = this._isAdd;
            // In use means a lane item is bound. isAdd reports the flag from the most recent
            // binding, because unbinding does not reset it.
            return this._laneItem != null;
        }

        public bool HasAnyChanged(out bool isAdd)
        {
            isAdd = this._isAdd;
            return this.IsInUse(out _) && this._hasAnyChanged;
        }

        public void Cancel()
        {
            // Runs the same handler as the button, with no sender or event arguments.
            this.buttonCancel_Click(null, null);
        }

        public void Ok()
        {
            this.buttonOK_Click(null, null);
        }

        public void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem)
        {
            // Binding a new item while another is bound cancels the old one first, so its unsaved
            // edits are rolled back rather than kept.
            if (this.IsInUse(out _))
            {
                this.Cancel();
            }

            this._isAdd = isAdd;
            this._hasAnyChanged = isAdd ? true : false;

            this._animation = animation;
            this._laneItem = laneItem;
            // The bound item's action is treated as a visibility action from here on.
            this._visibilityAction = this._laneItem.ActionBase as AnimationVisibilityAction;

            if (!this._visibilityAction.IsSelected)
            {
                this._visibilityAction.IsSelected = true;
            }

            // The values are saved before the controls are filled. Filling runs under the guard,
            // so it does not write back to the action.
            this.BackupValues();

            this.SetControlEnabled(true);
            this.SetValuesFromActionToControl();
            // Moves the timeline's current position to the item's start index.
            TimelineControl.Active.render.SetCurrentIndex(this._laneItem.StartIndex, false, false);
        }

        private void SetDefaultValueToControl()
        {
            // Resetting under the guard keeps the cleared values from firing Apply.
            using (this._valueChangedGuard.Begin())
            {
                this.numStartTime.Value = 0M;
                this.chkIsVisible.Checked = false;
            }
        }

        public void SetValuesFromActionToControl()
        {
            if (this._visibilityAction is null)
            {
                return;
            }

            using (this._valueChangedGuard.Begin())
            {
                MathUtil.SetValueSafe(
                    this.numStartTime, this._visibilityAction.Timepoint.TotalSeconds);
                this.chkIsVisible.Checked = this._visibilityAction.IsVisible;
            }
        }

        public void SetHasAnyChanged(bool hasAnyChanged)
        {
            this._hasAnyChanged = hasAnyChanged;
        }

        /// <summary>
        /// Returns false when nothing is bound, so Apply and OK skip their callbacks. For example,
        /// 2.50 in the box becomes a Timepoint of 2.5 seconds, then the view re-renders and the
        /// timeline moves to the item's start.
        /// </summary>
        private bool SetValuesFromControlToAction()
        {
            if (this._visibilityAction is null)
            {
                return false;
            }

            this._visibilityAction.Timepoint = TimeSpan.FromSeconds((double)this.numStartTime.Value);
            this._visibilityAction.IsVisible = this.chkIsVisible.Checked;
            this._core.ViewManager.View.Render();
            TimelineControl.Active.render.SetCurrentIndex(this._laneItem.StartIndex, false, false);

            return true;
        }

        private void BackupValues()
        {
            // The track is saved and restored even though this panel has no control for it.
            this._bak_track = this._laneItem.Track;
            this._bak_timepoint = this._visibilityAction.Timepoint;
            this._bak_isVisible = this._visibilityAction.IsVisible;
        }

        /// <summary>
        /// Puts the saved values back and re-renders the view so the rollback shows at once.
        /// </summary>
        private void RestoreValues()
        {
            this._laneItem.Track = this._bak_track;
            this._visibilityAction.Timepoint = this._bak_timepoint;
            this._visibilityAction.IsVisible = this._bak_isVisible;
            this._core.ViewManager.View.Render();
        }

        /// <summary>
        /// Enables or disables the editors and both buttons together; no controls other than these
        /// four are touched.
        /// </summary>
        private void SetControlEnabled(bool enabled)
        {
            this.numStartTime.Enabled = enabled;
            this.chkIsVisible.Enabled = enabled;

            this.btnOK.Enabled = enabled;
            this.btnCancel.Enabled = enabled;
        }

        private void Apply()
        {
            if (!this.SetValuesFromControlToAction())
            {
                return;
            }
            this._onButtonApplyClick?.Invoke(this._laneItem);
        }

        /// <summary>
        /// Values in the controls are written once more before the commit, so the action matches
        /// the controls when the callback sees it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!this.SetValuesFromControlToAction())
            {
                this.IsOkDone = false;
                return;
            }

            // The callback runs before the references are cleared, so it receives the still-bound
            // lane item.
            this._onButtonOkClick?.Invoke(this._isAdd, this._laneItem);

            if (this._visibilityAction.IsSelected)
            {
                this._visibilityAction.IsSelected = false;
            }

            this._animation = null;
            this._laneItem = null;
            this._visibilityAction = null;
            this.SetDefaultValueToControl();
            this.SetControlEnabled(false);
            this.IsOkDone = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The saved values are restored before the callback, so the callback sees the item as
            // it was when bound.
            this.RestoreValues();
            this._onButtonCancelClick?.Invoke(this._isAdd, this._laneItem);

            if (this._visibilityAction.IsSelected)
            {
                this._visibilityAction.IsSelected = false;
            }

            this._animation = null;
            this._laneItem = null;
            this._visibilityAction = null;
            this.SetDefaultValueToControl();
            this.SetControlEnabled(false);
        }

        /// <summary>
        /// Handles check box changes: outside the guard it marks the panel changed and applies at
        /// once.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (this._valueChangedGuard.IsActive)
            {
                return;
            }

            this._hasAnyChanged = true;
            this.Apply();
        }

        /// <summary>
        /// Handles start-time changes in the same way as check box changes.
        /// </summary>
        private void TimeValueChanged(object sender, EventArgs e)
        {
            if (this._valueChangedGuard.IsActive)
            {
                return;
            }

            this._hasAnyChanged = true;
            this.Apply();
        }

        #region Windows Form Designer generated code
        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpCommon;
        private System.Windows.Forms.TableLayoutPanel tableCommon;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.NumericUpDown numStartTime;
        private System.Windows.Forms.CheckBox chkIsVisible;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Disposes the designer container only when disposing from code, then defers to the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a two-row table holds the start time and the check box, and a
        /// right-to-left button row sits below it. The start-time box accepts values from 0 to
        /// 86400 with two decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCommon = new System.Windows.Forms.GroupBox();
            this.tableCommon = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.numStartTime = new System.Windows.Forms.NumericUpDown();
            this.chkIsVisible = new System.Windows.Forms.CheckBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpCommon.SuspendLayout();
            this.tableCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numStartTime).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCommon
            // 
            this.grpCommon.Controls.Add(this.tableCommon);
            this.grpCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpCommon.Location = new System.Drawing.Point(6, 6);
            this.grpCommon.Name = "grpCommon";
            this.grpCommon.Padding = new System.Windows.Forms.Padding(6);
            this.grpCommon.Size = new System.Drawing.Size(288, 88);
            this.grpCommon.TabIndex = 0;
            this.grpCommon.TabStop = false;
            this.grpCommon.Text = "애니메이션 액션";
            // 
            // tableCommon
            // 
            this.tableCommon.ColumnCount = 2;
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCommon.Controls.Add(this.lblStartTime, 0, 0);
            this.tableCommon.Controls.Add(this.numStartTime, 1, 0);
            this.tableCommon.Controls.Add(this.chkIsVisible, 0, 1);
            this.tableCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableCommon.Location = new System.Drawing.Point(6, 20);
            this.tableCommon.Name = "tableCommon";
            this.tableCommon.RowCount = 2;
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableCommon.Size = new System.Drawing.Size(276, 62);
            this.tableCommon.TabIndex = 0;
            // 
            // lblStartTime
            // 
            this.lblStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Text = "시작 시간(초)";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numStartTime
            // 
            this.numStartTime.DecimalPlaces = 2;
            this.numStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numStartTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numStartTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numStartTime.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numStartTime.Name = "numStartTime";
            // 
            // chkIsVisible
            // 
            this.chkIsVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkIsVisible.Name = "chkIsVisible";
            this.chkIsVisible.Text = "보이기";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Location = new System.Drawing.Point(6, 94);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Size = new System.Drawing.Size(288, 40);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.Text = "취소";
            this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.Text = "확인";
            this.btnOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // AnimationVisibilityActionPanel
            // 
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.grpCommon);
            this.Name = "AnimationVisibilityActionPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(300, 144);
            this.grpCommon.ResumeLayout(false);
            this.tableCommon.ResumeLayout(false);
            this.tableCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.numStartTime).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Replaces the designer's captions with strings from LanguageManager, passing each key
        /// with the designer's text as the second argument.
        /// </summary>
        public void SetLanguage()
        {
            this.grpCommon.Text = LanguageManager.GetString("T01703", "애니메이션 액션");

            this.lblStartTime.Text = LanguageManager.GetString("T01695", "시작 시간(초)");
            this.chkIsVisible.Text = LanguageManager.GetString("T0045", "보이기");

            this.btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            this.btnOK.Text = LanguageManager.GetString("T0002", "확인");
        }
    }
}
