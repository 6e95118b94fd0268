/*
 * Edits the start time and an optional color and transparency of one color-alpha animation action
 * on a timeline lane item, writing each user edit into the action at once and re-rendering the
 * view. A caller opens an edit with SetLaneItem, which cancels any edit still open, snapshots the
 * item and fills the controls from the action. Control events pass through ValueChanged or
 * TimeValueChanged into Apply, which copies control values back into the action and reports the
 * item through the apply callback; the UpdateGuard blocks this while the code itself fills
 * controls. OK keeps the live values and Cancel restores the snapshot; both invoke their callback,
 * clear the selection and held references, and reset and disable the controls. In the stored
 * Color4, -1 marks an unused part: R, G and B all -1 for no color, A -1 for no transparency, and
 * null when neither is used.
 */
using Color4 = GalviTec.Color4;
using System;
using System.Windows.Forms;
using GalviTec.NET.Controls.Timeline;
using GalviTec.NET.Controls.Timeline.ValueObject;
using GalviTec.NET.Dialogs;

namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// The panel counts as in use exactly while _laneItem is non-null; every public query below
    /// reads that.
    /// </summary>
    internal class AnimationColorAlphaActionPanel : UserControl, IAnimationActionPanel, ILocalizable
    {
        /// <summary>
        /// Lets the Load handler run its disable step only on the first Load.
        /// </summary>
        private bool _isLoaded;

        private Core _core;
        private Animation _animation;
        private LaneItem _laneItem;
        /// <summary>
        /// The lane item's ActionBase as this action type; set with _laneItem in SetLaneItem and
        /// cleared with it on OK and Cancel.
        /// </summary>
        private AnimationColorAlphaAction _colorAlphaAction;

        /// <summary>
        /// _isAdd is passed back through IsInUse, HasAnyChanged and the OK and Cancel callbacks.
        /// </summary>
        private bool   _isAdd;
        /// <summary>
        /// Starts true for an added item, so it counts as changed before any edit is made.
        /// </summary>
        private bool   _hasAnyChanged;
        private Action<LaneItem>          _onButtonApplyClick;
        private Action<bool, LaneItem>    _onButtonOkClick;
        private Action<bool, LaneItem>    _onButtonCancelClick;

        #region Backup Value
        /// <summary>
        /// Snapshot taken by BackupValues when an edit opens and written back by RestoreValues on
        /// Cancel; the track is restored even though no control here edits it.
        /// </summary>
        private int _bak_track;
        private TimeSpan _bak_timepoint;

        private Color4? _bak_colorAlpha;
        #endregion


        public AnimationActionBase AnimationActionBase => _colorAlphaAction;
        public AnimationActionType AnimationActionType => AnimationActionType.ColorAlpha;
        public LaneItem            LaneItem            => _laneItem;

        /// <summary>
        /// True after an OK whose write succeeded; a failed OK sets it false, and Cancel leaves it
        /// as it was.
        /// </summary>
        public bool IsOkDone { get; private set; }


        /// <summary>
        /// While a Begin scope is open, ValueChanged and TimeValueChanged return early, so code
        /// that fills controls does not write them back into the action.
        /// </summary>
        private readonly UpdateGuard _valueChangedGuard = new UpdateGuard();

        public AnimationColorAlphaActionPanel(Core                            core, 
                                              Action<LaneItem>       onButtonApplyClick  = null, 
                                              Action<bool, LaneItem> onButtonOkClick     = null, 
                                              Action<bool, LaneItem> onButtonCancelClick = null)
        {
            _core               = core;

            _onButtonApplyClick  = onButtonApplyClick;
            _onButtonOkClick     = onButtonOkClick;
            _onButtonCancelClick = onButtonCancelClick;

            InitializeComponent();

            // btnColor's Click is wired inside InitializeComponent; these four are wired here
            // after the controls exist.
            numStartTime.ValueChanged      += TimeValueChanged;
            chkUseColor.CheckedChanged     += chkUseColor_CheckedChanged;
            chkUseTransparency.CheckedChanged += chkUseTransparency_CheckedChanged;
            trackTransparency.ValueChanged += trackTransparency_ValueChanged;

            Load += (sender, e) =>
            {
                if (_isLoaded) return;

                // A panel shown before any SetLaneItem starts with its inputs and buttons
                // disabled.
                if (!IsInUse(out _))
                    SetControlEnabled(false);

                _isLoaded = true;
            };
        }

        public bool IsInUse(out bool isAdd)
        {
            isAdd = _isAdd;
            return _laneItem != null;
        }

        public bool HasAnyChanged(out bool isAdd)
        {
            isAdd = _isAdd;
            // Changes only count while an item is loaded.
            return IsInUse(out _) && _hasAnyChanged;
        }

        public void Cancel()
        {
            // Runs the same path as the Cancel button, with null sender and arguments.
            buttonCancel_Click(null, null);
        }

        public void Ok()
        {
            // Runs the same path as the OK button, so it can fail validation and leave IsOkDone
            // false.
            buttonOK_Click(null, null);
        }

        public void SetLaneItem(bool isAdd, Animation animation, LaneItem laneItem)
        {
            // An edit already open is cancelled first, restoring its snapshot and firing the
            // cancel callback, so switching items never carries unconfirmed live edits over.
            if (IsInUse(out _))
                Cancel();

            _isAdd        = isAdd;
            _hasAnyChanged = isAdd ? true : false;

            _animation         = animation;
            _laneItem          = laneItem;
            _colorAlphaAction = _laneItem.ActionBase as AnimationColorAlphaAction;

            // The action stays selected while it is edited; OK and Cancel clear the flag.
            if (!_colorAlphaAction.IsSelected)
                _colorAlphaAction.IsSelected = true;

            // The snapshot is taken before any control is filled, so it holds the values as they
            // were when the edit opened.
            BackupValues();

            // Enabling everything first lets SetValuesFromActionToControl then disable the color
            // button or slider whose checkbox is off; the reverse order would re-enable them.
            SetControlEnabled(true);
            SetValuesFromActionToControl();

            // Moves the timeline's current index to the item's start.
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);
        }

        private void SetDefaultValueToControl()
        {
            // Under the guard, so resetting the controls does not trigger Apply.
            using (_valueChangedGuard.Begin())
            {
                numStartTime.Value = decimal.Zero;

                chkUseColor.Checked = false;
                btnColor.BackColor  = System.Drawing.SystemColors.Control;

                chkUseTransparency.Checked = false;
                trackTransparency.Value    = 0;
                lblTransparencyValue.Text  = "-%";
            }
        }

        /// <summary>
        /// Does nothing when no action is loaded; otherwise fills every control under the guard.
        /// </summary>
        public void SetValuesFromActionToControl()
        {
            if (_colorAlphaAction == null)
                return;

            using (_valueChangedGuard.Begin())
            {
                MathUtil.SetValueSafe(numStartTime, _colorAlphaAction.Timepoint.TotalSeconds);

                if (_colorAlphaAction.ColorAlpha.HasValue)
                {
                    float R = _colorAlphaAction.ColorAlpha.Value.R;
                    float G = _colorAlphaAction.ColorAlpha.Value.G;
                    float B = _colorAlphaAction.ColorAlpha.Value.B;
                    float A = _colorAlphaAction.ColorAlpha.Value.A;

                    // Color counts as unused only when R, G and B are all -1, the marker
                    // SetValuesFromControlToAction writes when the color box is unchecked.
                    if (R == -1 && G == -1 && B == -1)
                    {
                        chkUseColor.Checked = false;
                        btnColor.Enabled    = false;
                        btnColor.BackColor  = System.Drawing.SystemColors.Control;
                    }
                    else
                    {
                        chkUseColor.Checked = true;
                        var color = _colorAlphaAction.ColorAlpha.Value.ToColor();
                        // The button always shows the color opaque; transparency is shown only on
                        // the slider.
                        var setColor = System.Drawing.Color.FromArgb(255, color.R, color.G, color.B);

                        btnColor.Enabled   = true;
                        btnColor.BackColor = setColor;
                    }

                    if (A == -1)
                    {
                        chkUseTransparency.Checked = false;
                        trackTransparency.Enabled  = false;
                        trackTransparency.Value    = 0;
                        lblTransparencyValue.Text  = "-%";
                    }
                    else
                    {
                        // The slider shows transparency in percent, the inverse of alpha: A = 0.25
                        // gives 100 - 25 = 75. The int cast truncates, so A = 0.333 gives 66.
                        A = MathUtil.Clamp(A, 0.0f, 1.0f);

                        chkUseTransparency.Checked = true;
                        trackTransparency.Enabled  = true;
                        trackTransparency.Value    = (int)(100.0f - A * 100.0f);
                        lblTransparencyValue.Text  = $"{trackTransparency.Value}%";
                    }
                }
                else
                {
                    chkUseColor.Checked = false;
                    btnColor.Enabled    = false;
                    btnColor.BackColor  = System.Drawing.SystemColors.Control;

                    chkUseTransparency.Checked = false;
                    trackTransparency.Enabled  = false;
                    trackTransparency.Value    = 0;
                    lblTransparencyValue.Text  = "-%";
                }
            }
        }

        public void SetHasAnyChanged(bool hasAnyChanged)
        {
            _hasAnyChanged = hasAnyChanged;
        }

        /// <summary>
        /// Returns false only when no action is loaded or the color check fails; the timepoint is
        /// written before that check, so a failed check still leaves the new start time in the
        /// action.
        /// </summary>
        private bool SetValuesFromControlToAction()
        {
            if (_colorAlphaAction == null)
                return false;

            _colorAlphaAction.Timepoint = TimeSpan.FromSeconds((double)numStartTime.Value);

            // -1 is the unused marker read back by SetValuesFromActionToControl.
            float R = -1, G = -1, B = -1, A = -1;
            bool anyUsed = false;

            if (chkUseColor.Checked)
            {
                // A back color equal to SystemColors.Control counts as no color chosen; the
                // message is shown and false stops both Apply and OK.
                if (btnColor.BackColor == System.Drawing.SystemColors.Control)
                {
                    MessageBox.Show(LanguageManager.GetString("T01684", "색상을 지정해 주세요."),
                        LanguageManager.GetString("T0801","알림"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return false;
                }

                // Byte channels 0 to 255 become floats 0 to 1, e.g. 128 gives about 0.502.
                R = MathUtil.Clamp(btnColor.BackColor.R / 255.0f, 0.0f, 1.0f);
                G = MathUtil.Clamp(btnColor.BackColor.G / 255.0f, 0.0f, 1.0f);
                B = MathUtil.Clamp(btnColor.BackColor.B / 255.0f, 0.0f, 1.0f);
                anyUsed = true;
            }

            if (chkUseTransparency.Checked)
            {
                // Inverse of the slider mapping: slider 75 gives A = 1 - 0.75 = 0.25.
                A = MathUtil.Clamp(1.0f - (trackTransparency.Value / 100.0f), 0.0f, 1.0f);
                anyUsed = true;
            }

            // A Color4 is stored when either part is used, with -1 left in the unused part; null
            // when neither is used.
            if (anyUsed)
                _colorAlphaAction.ColorAlpha = new Color4(R, G, B, A);
            else
                _colorAlphaAction.ColorAlpha = null;

            // Re-renders and re-syncs the timeline index so each live edit shows at once.
            _core.ViewManager.View.Render();
            TimelineControl.Active.render.SetCurrentIndex(_laneItem.StartIndex, false, false);

            return true;
        }

        private void BackupValues()
        {
            _bak_track     = _laneItem.Track;
            _bak_timepoint = _colorAlphaAction.Timepoint;

            _bak_colorAlpha = _colorAlphaAction.ColorAlpha;
        }

        private void RestoreValues()
        {
            _laneItem.Track = _bak_track;
            _colorAlphaAction.Timepoint = _bak_timepoint;
            
            _colorAlphaAction.ColorAlpha = _bak_colorAlpha;

            // Re-renders so the restored values show.
            _core.ViewManager.View.Render();
        }

        private void SetControlEnabled(bool enabled)
        {
            numStartTime.Enabled        = enabled;
            chkUseColor.Enabled          = enabled;
            btnColor.Enabled             = enabled;
            chkUseTransparency.Enabled   = enabled;
            trackTransparency.Enabled    = enabled;
            btnOK.Enabled               = enabled;
            btnCancel.Enabled           = enabled;
        }

        private void Apply()
        {
            // The apply callback fires only after a successful write.
            if (!SetValuesFromControlToAction())
                return;

            _onButtonApplyClick?.Invoke(_laneItem);
        }

        #region Value Changed
        private void btnColor_Click(object sender, EventArgs e)
        {
            using (var dlg = new ColorAlphaDialog())
            {
                // A chosen color opens the dialog with that color and, when transparency is on,
                // the matching alpha: slider 40 gives 255 * 0.6 = 153.
                if (btnColor.BackColor != System.Drawing.SystemColors.Control)
                {
                    int alpha = chkUseTransparency.Checked
                              ? (int)MathUtil.Clamp(255 * (1.0f - (float)trackTransparency.Value / 100), 0, 255)
                              : 255;

                    dlg.Color = System.Drawing.Color.FromArgb(alpha,
                                                               btnColor.BackColor.R,
                                                               btnColor.BackColor.G,
                                                               btnColor.BackColor.B);
                }

                // A cancelled dialog leaves everything unchanged and skips ValueChanged.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                using (_valueChangedGuard.Begin())
                {
                    // The button keeps the picked color with alpha forced to 255.
                    btnColor.BackColor = System.Drawing.Color.FromArgb(255, dlg.Color.R, dlg.Color.G, dlg.Color.B);

                    // Dialog alpha below 255 turns transparency on and sets the slider: A = 153
                    // gives 100 - 60 = 40. At 255 the transparency controls keep their current
                    // state.
                    if (dlg.Color.A < 255)
                    {
                        chkUseTransparency.Checked = true;
                        trackTransparency.Enabled  = true;
                        trackTransparency.Value    = (int)MathUtil.Clamp(100.0f - ((float)dlg.Color.A / 255) * 100, 0.0f, 100.0f);
                        lblTransparencyValue.Text  = $"{trackTransparency.Value}%";
                    }
                }
            }

            // Called after the guard scope ends, so the new color is applied and marked changed.
            ValueChanged(btnColor, EventArgs.Empty);
        }

        private void chkUseColor_CheckedChanged(object sender, EventArgs e)
        {
            // This runs even under the guard, so programmatic check changes also set the button's
            // enabled state.
            btnColor.Enabled = chkUseColor.Checked;

            ValueChanged(sender, e);
        }

        private void chkUseTransparency_CheckedChanged(object sender, EventArgs e)
        {
            trackTransparency.Enabled   = chkUseTransparency.Checked;
            lblTransparencyValue.Text   = chkUseTransparency.Checked ? $"{trackTransparency.Value}%" : "-%";

            ValueChanged(sender, e);
        }

        private void trackTransparency_ValueChanged(object sender, EventArgs e)
        {
            lblTransparencyValue.Text = $"{trackTransparency.Value}%";

            ValueChanged(sender, e);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // On a failed write the item stays loaded and the panel stays open.
            if (!SetValuesFromControlToAction())
            {
                IsOkDone = false;
                return;
            }

            // The callback runs before the references are cleared, so it receives the item.
            _onButtonOkClick?.Invoke(_isAdd, _laneItem);

            if (_colorAlphaAction.IsSelected)
                _colorAlphaAction.IsSelected = false;

            _animation        = null;
            _laneItem         = null;
            _colorAlphaAction = null;

            SetDefaultValueToControl();
            SetControlEnabled(false);

            IsOkDone = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Restoring before the callback lets the callback see the original values.
            RestoreValues();

            _onButtonCancelClick?.Invoke(_isAdd, _laneItem);

            if (_colorAlphaAction.IsSelected)
                _colorAlphaAction.IsSelected = false;

            _animation        = null;
            _laneItem         = null;
            _colorAlphaAction = null;

            SetDefaultValueToControl();
            SetControlEnabled(false);
        }

        /// <summary>
        /// Any user edit of a checkbox, the slider or the color marks the item changed and applies
        /// it live.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
                return;

            _hasAnyChanged = true;

            Apply();
        }

        /// <summary>
        /// Editing the start time applies it live and marks the item changed.
        /// </summary>
        private void TimeValueChanged(object sender, EventArgs e)
        {
            if (_valueChangedGuard.IsActive)
                return;
            
            _hasAnyChanged = true;

            Apply();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private System.Windows.Forms.GroupBox        grpCommon;
        private System.Windows.Forms.TableLayoutPanel tableCommon;
        private System.Windows.Forms.Label            lblStartTime;
        private System.Windows.Forms.NumericUpDown   numStartTime;

        private System.Windows.Forms.CheckBox       chkUseColor;
        private System.Windows.Forms.Button         btnColor;
        private System.Windows.Forms.CheckBox       chkUseTransparency;
        private System.Windows.Forms.TrackBar       trackTransparency;
        private System.Windows.Forms.Label          lblTransparencyValue;

        private System.Windows.Forms.FlowLayoutPanel    pnlButtons;
        private System.Windows.Forms.Button             btnCancel;
        private System.Windows.Forms.Button             btnOK;

        /// <summary>
        /// The default texts set here are replaced by SetLanguage when it is called.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCommon               = new System.Windows.Forms.GroupBox();
            this.tableCommon             = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartTime            = new System.Windows.Forms.Label();
            this.numStartTime            = new System.Windows.Forms.NumericUpDown();
            this.chkUseColor             = new System.Windows.Forms.CheckBox();
            this.btnColor                = new System.Windows.Forms.Button();
            this.chkUseTransparency      = new System.Windows.Forms.CheckBox();
            this.trackTransparency       = new System.Windows.Forms.TrackBar();
            this.lblTransparencyValue    = new System.Windows.Forms.Label();
            this.pnlButtons              = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel               = new System.Windows.Forms.Button();
            this.btnOK                   = new System.Windows.Forms.Button();
            this.grpCommon.SuspendLayout();
            this.tableCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTransparency)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // grpCommon
            this.grpCommon.Controls.Add(this.tableCommon);
            this.grpCommon.Dock     = System.Windows.Forms.DockStyle.Top;
            this.grpCommon.Location = new System.Drawing.Point(6, 6);
            this.grpCommon.Name     = "grpCommon";
            this.grpCommon.Padding  = new System.Windows.Forms.Padding(6);
            this.grpCommon.Size     = new System.Drawing.Size(288, 156);
            this.grpCommon.TabIndex = 0;
            this.grpCommon.TabStop  = false;
            this.grpCommon.Text     = "애니메이션 액션";
            // tableCommon — 2 cols, 4 rows: start time, color, transparency, slider
            this.tableCommon.ColumnCount = 2;
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,  100F));
            this.tableCommon.Controls.Add(this.lblStartTime,         0, 0);
            this.tableCommon.Controls.Add(this.numStartTime,         1, 0);
            this.tableCommon.Controls.Add(this.chkUseColor,          0, 1);
            this.tableCommon.Controls.Add(this.btnColor,             1, 1);
            this.tableCommon.Controls.Add(this.chkUseTransparency,   0, 2);
            this.tableCommon.Controls.Add(this.trackTransparency,    1, 2);
            this.tableCommon.Controls.Add(this.lblTransparencyValue, 1, 3);
            this.tableCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableCommon.Location = new System.Drawing.Point(6, 20);
            this.tableCommon.Name = "tableCommon";
            this.tableCommon.RowCount = 4;
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableCommon.Size = new System.Drawing.Size(276, 130);
            this.tableCommon.TabIndex = 0;
            // lblStartTime
            this.lblStartTime.Dock      = System.Windows.Forms.DockStyle.Fill;
            this.lblStartTime.Name      = "lblStartTime";
            this.lblStartTime.Text      = "시작 시간(초)";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // numStartTime
            this.numStartTime.DecimalPlaces = 2;
            this.numStartTime.Dock           = System.Windows.Forms.DockStyle.Fill;
            this.numStartTime.Increment      = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numStartTime.Maximum        = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numStartTime.Name           = "numStartTime";
            // chkUseColor
            this.chkUseColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUseColor.Name = "chkUseColor";
            this.chkUseColor.Text = "색상";
            // btnColor
            this.btnColor.Dock             = System.Windows.Forms.DockStyle.Fill;
            this.btnColor.Name             = "btnColor";
            this.btnColor.Text             = "";
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.Click           += new System.EventHandler(this.btnColor_Click);
            // chkUseTransparency
            this.chkUseTransparency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUseTransparency.Name = "chkUseTransparency";
            this.chkUseTransparency.Text = "투명도";
            // trackTransparency
            this.trackTransparency.Dock        = System.Windows.Forms.DockStyle.Fill;
            this.trackTransparency.Maximum     = 100;
            this.trackTransparency.Name        = "trackTransparency";
            this.trackTransparency.TickFrequency = 10;
            // lblTransparencyValue
            this.lblTransparencyValue.Dock      = System.Windows.Forms.DockStyle.Fill;
            this.lblTransparencyValue.Name      = "lblTransparencyValue";
            this.lblTransparencyValue.Text      = "-%";
            this.lblTransparencyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // pnlButtons
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock          = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Location      = new System.Drawing.Point(6, 162);
            this.pnlButtons.Name          = "pnlButtons";
            this.pnlButtons.Padding       = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Size          = new System.Drawing.Size(288, 40);
            this.pnlButtons.TabIndex      = 1;
            // btnCancel
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.Text = "취소";
            this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // btnOK
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.Text = "확인";
            this.btnOK.Click += new System.EventHandler(this.buttonOK_Click);
            // AnimationColorAlphaActionPanel
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.grpCommon);
            this.Name = "AnimationColorAlphaActionPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(300, 212);
            this.grpCommon.ResumeLayout(false);
            this.tableCommon.ResumeLayout(false);
            this.tableCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTransparency)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each lookup falls back to the designer text; lblTransparencyValue is left out because
        /// its text is a computed percent.
        /// </summary>
        public void SetLanguage()
        {
            grpCommon.Text = LanguageManager.GetString("T01703", "애니메이션 액션");
            lblStartTime.Text = LanguageManager.GetString("T01695", "시작 시간(초)");
            chkUseColor.Text = LanguageManager.GetString("T0108", "색상");
            chkUseTransparency.Text = LanguageManager.GetString("T0124", "투명도");
            btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            btnOK.Text = LanguageManager.GetString("T0002", "확인");
        }
        #endregion
    }
}
