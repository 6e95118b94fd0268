/*
 * Collects an animation's name, step interval in milliseconds and duration in seconds, either for
 * a new animation or for editing an existing one. In add mode the constructor builds a unique
 * default name from the core's animation list. In edit mode it copies the target's values, clamped
 * to the spinner ranges. The OK handler checks the trimmed name and only then writes NameText,
 * StepInterval and Duration, so callers should read those properties only after DialogResult.OK.
 * SetLanguage is the localization hook that Localizer.Apply reaches.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Controls.Timeline
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// 애니메이션 추가 dlg
    /// </summary>
    internal class AnimationAddEditDialog : Form, ILocalizable
    {
        private System.ComponentModel.IContainer? components;

        #region Properties
        /// <summary>
        /// Starts as the localized base name; CalcNameText uses this value as its pattern and then
        /// replaces it with the numbered result.
        /// </summary>
        public string NameText { get; private set; } = LanguageManager.GetString("T0069", "애니메이션");

        /// <summary>
        /// These defaults match the spinners' initial 20 ms and 10 s, and they are replaced only
        /// when OK succeeds.
        /// </summary>
        public TimeSpan StepInterval { get; private set; } = TimeSpan.FromMilliseconds(20);

        public TimeSpan Duration { get; private set; } = TimeSpan.FromSeconds(10);

        private readonly Animation? _editTarget;
        #endregion

        #region Constructor / Destructor
        public AnimationAddEditDialog(Core core, Animation? editTarget = null)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX; // 아이콘

            _editTarget = editTarget;

            if (_editTarget == null)
            {
                // This has to run before the textbox is filled, because CalcNameText overwrites
                // NameText.
                CalcNameText(core);
                txtName.Text = NameText;
            }
            else
            {
                Text = LanguageManager.GetString("T01693", "시간설정");
                txtName.Text = _editTarget.Name;

                // NumericUpDown.Value throws when given a value outside Minimum..Maximum, so the
                // values are clamped first; for example, a 5 ms interval shows as 20 and a 100000
                // s duration shows as 86400. The clamped value is what OK writes back.
                var stepInterval = (decimal)MathUtil.Clamp(_editTarget.StepInterval.TotalMilliseconds, (double)numStepInterval.Minimum, (double)numStepInterval.Maximum);
                var duration = (decimal)MathUtil.Clamp(_editTarget.Duration.TotalSeconds, (double)numDuration.Minimum, (double)numDuration.Maximum);

                numStepInterval.Value = stepInterval;
                numDuration.Value = duration;
            }

            // Selecting the whole name means typing replaces the suggested or existing name at
            // once.
            txtName.SelectAll();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }
        #endregion

        #region Event handler
        private void btnOK_Click(object? sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty, which keeps the dialog open.
            var name = txtName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(LanguageManager.GetString("T01704", "애니메이션 이름을 입력해 주세요."),
                                LanguageManager.GetString("T0801", "알림"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // Results are assigned only after validation passes; Cancel leaves the defaults
            // untouched.
            NameText = name;
            StepInterval = TimeSpan.FromMilliseconds((double)numStepInterval.Value);
            Duration = TimeSpan.FromSeconds((double)numDuration.Value);
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Functions
        /// <summary>
        /// Sets NameText to the base name followed by one more than the highest number found among
        /// matching valid animations; a bare base name counts as 0. For base B with "B" and "B 3"
        /// present, the result is "B 4". With only "B" present it is "B 1". With no match it stays
        /// "B". A null core leaves the base name.
        /// </summary>
        private void CalcNameText(Core? core)
        {
            if (core == null)
            {
                return;
            }

            var nameFormat = NameText;
            // Regex.Escape makes any special characters in the base name match literally; group 1
            // captures an optional space followed by digits.
            var regexFormat = new Regex("^" + Regex.Escape(nameFormat) + @"( \d+)?$");
            var counter = -1;

            foreach (var item in core.AnimationManager.Animations)
            {
                // Invalid animations are skipped, so their names do not raise the counter.
                if (!item.IsValid)
                {
                    continue;
                }

                var match = regexFormat.Match(item.Name);
                if (match.Success)
                {
                    var number = 0;
                    if (match.Groups[1].Success)
                    {
                        // When the digits overflow int, TryParse fails and sets number to 0.
                        int.TryParse(match.Groups[1].Value.Trim(), out number);
                    }

                    if (number > counter - 1)
                    {
                        counter = number + 1;
                    }

                    if (counter < 1)
                    {
                        counter = 1;
                    }
                }
            }

            // A counter still at or below 0 means nothing matched, so the plain base name is free
            // to use.
            NameText = counter <= 0 ? nameFormat : $"{nameFormat} {counter}";
        }
        #endregion

        /// <summary>
        /// Builds three label/input rows above a right-to-left button bar. The interval spinner
        /// runs from 20 to 1000 in steps of 10, and the duration spinner from 1 to 86400. Cancel
        /// closes through its own DialogResult, while OK has none and leaves closing to
        /// btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            tableMain = new TableLayoutPanel();
            lblName = new Label();
            txtName = new TextBox();
            lblStep = new Label();
            numStepInterval = new NumericUpDown();
            lblDuration = new Label();
            numDuration = new NumericUpDown();
            pnlButtons = new FlowLayoutPanel();
            btnCancel = new Button();
            btnOK = new Button();
            tableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numStepInterval).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numDuration).BeginInit();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tableMain
            // 
            tableMain.ColumnCount = 2;
            tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMain.Controls.Add(lblName, 0, 0);
            tableMain.Controls.Add(txtName, 1, 0);
            tableMain.Controls.Add(lblStep, 0, 1);
            tableMain.Controls.Add(numStepInterval, 1, 1);
            tableMain.Controls.Add(lblDuration, 0, 2);
            tableMain.Controls.Add(numDuration, 1, 2);
            tableMain.Dock = DockStyle.Top;
            tableMain.Location = new System.Drawing.Point(0, 0);
            tableMain.Name = "tableMain";
            tableMain.Padding = new Padding(8);
            tableMain.RowCount = 3;
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 34F));
            tableMain.Size = new System.Drawing.Size(310, 94);
            tableMain.TabIndex = 0;
            // 
            // lblName
            // 
            lblName.Dock = DockStyle.Fill;
            lblName.Location = new System.Drawing.Point(11, 8);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(114, 25);
            lblName.TabIndex = 0;
            lblName.Text = "이름";
            lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            txtName.Dock = DockStyle.Fill;
            txtName.Location = new System.Drawing.Point(131, 11);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(168, 21);
            txtName.TabIndex = 1;
            // 
            // lblStep
            // 
            lblStep.Dock = DockStyle.Fill;
            lblStep.Location = new System.Drawing.Point(11, 33);
            lblStep.Name = "lblStep";
            lblStep.Size = new System.Drawing.Size(114, 25);
            lblStep.TabIndex = 2;
            lblStep.Text = "시간 간격(ms)";
            lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numStepInterval
            // 
            numStepInterval.Dock = DockStyle.Fill;
            numStepInterval.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            numStepInterval.Location = new System.Drawing.Point(131, 36);
            numStepInterval.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numStepInterval.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            numStepInterval.Name = "numStepInterval";
            numStepInterval.Size = new System.Drawing.Size(168, 21);
            numStepInterval.TabIndex = 3;
            numStepInterval.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // lblDuration
            // 
            lblDuration.Dock = DockStyle.Fill;
            lblDuration.Location = new System.Drawing.Point(11, 58);
            lblDuration.Name = "lblDuration";
            lblDuration.Size = new System.Drawing.Size(114, 28);
            lblDuration.TabIndex = 4;
            lblDuration.Text = "총 시간(초)";
            lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDuration
            // 
            numDuration.Dock = DockStyle.Fill;
            numDuration.Location = new System.Drawing.Point(131, 61);
            numDuration.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            numDuration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numDuration.Name = "numDuration";
            numDuration.Size = new System.Drawing.Size(168, 21);
            numDuration.TabIndex = 5;
            numDuration.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Location = new System.Drawing.Point(0, 98);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Padding = new Padding(6);
            pnlButtons.Size = new System.Drawing.Size(310, 38);
            pnlButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(223, 9);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(72, 24);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "취소";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(145, 9);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(72, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;
            // 
            // AnimationAddEditDialog
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(310, 136);
            Controls.Add(tableMain);
            Controls.Add(pnlButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AnimationAddEditDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "애니메이션 추가";
            tableMain.ResumeLayout(false);
            tableMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numStepInterval).EndInit();
            ((System.ComponentModel.ISupportInitialize)numDuration).EndInit();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.NumericUpDown numStepInterval;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.NumericUpDown numDuration;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Sets localized text on the title, the labels and the buttons; the title is always set to
        /// the add caption.
        /// </summary>
        public void SetLanguage()
        {
            this.Text = LanguageManager.GetString("CON0328", "애니메이션 추가");

            lblName.Text = LanguageManager.GetString("C00041", "이름");
            lblStep.Text = LanguageManager.GetString("T01690", "시간 간격(ms)");
            lblDuration.Text = LanguageManager.GetString("T01746", "총 시간(초)");

            btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            btnOK.Text = LanguageManager.GetString("T0002", "확인");
        }
    }
}
