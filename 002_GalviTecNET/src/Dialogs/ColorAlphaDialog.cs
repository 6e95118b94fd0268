using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Picks a colour together with its alpha. The colour comes from the system colour dialog;
    /// the alpha is set on the track bar (0 = transparent, 255 = opaque).
    /// </summary>
    internal class ColorAlphaDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblColor;
        private Button btnColor;
        private Label lblAlpha;
        private TrackBar trackAlpha;
        private NumericUpDown numAlpha;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The chosen colour with its alpha.
        /// </summary>
        public Color Color
        {
            get => Color.FromArgb((int)numAlpha.Value, btnColor.BackColor);
            set
            {
                btnColor.BackColor = Color.FromArgb(255, value);
                numAlpha.Value = value.A;
            }
        }

        public ColorAlphaDialog()
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            SetLanguage();
            Color = Color.White;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        private void SetLanguage()
        {
            if (!LanguageManager.IsLoaded())
                return;

            btnOK.Text = LanguageManager.GetString("T0255", "확인");
            btnCancel.Text = LanguageManager.GetString("T0256", "취소");
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = btnColor.BackColor;
                dlg.FullOpen = true;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                btnColor.BackColor = Color.FromArgb(255, dlg.Color);
            }
        }

        private void trackAlpha_Scroll(object sender, EventArgs e)
        {
            numAlpha.Value = trackAlpha.Value;
        }

        private void numAlpha_ValueChanged(object sender, EventArgs e)
        {
            trackAlpha.Value = (int)numAlpha.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblColor = new Label();
            btnColor = new Button();
            lblAlpha = new Label();
            trackAlpha = new TrackBar();
            numAlpha = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)trackAlpha).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numAlpha).BeginInit();
            SuspendLayout();

            lblColor.AutoSize = true;
            lblColor.Location = new Point(12, 17);
            lblColor.Name = "lblColor";
            lblColor.Text = "Color";

            btnColor.FlatStyle = FlatStyle.Flat;
            btnColor.Location = new Point(78, 12);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size(75, 23);
            btnColor.TabIndex = 0;
            btnColor.Click += btnColor_Click;

            lblAlpha.AutoSize = true;
            lblAlpha.Location = new Point(12, 50);
            lblAlpha.Name = "lblAlpha";
            lblAlpha.Text = "Alpha";

            trackAlpha.Location = new Point(72, 45);
            trackAlpha.Maximum = 255;
            trackAlpha.Name = "trackAlpha";
            trackAlpha.Size = new Size(150, 45);
            trackAlpha.TickFrequency = 32;
            trackAlpha.TabIndex = 1;
            trackAlpha.Scroll += trackAlpha_Scroll;

            numAlpha.Location = new Point(228, 47);
            numAlpha.Maximum = 255;
            numAlpha.Name = "numAlpha";
            numAlpha.Size = new Size(56, 21);
            numAlpha.TabIndex = 2;
            numAlpha.ValueChanged += numAlpha_ValueChanged;

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(128, 92);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "확인";

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(209, 92);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "취소";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 127);
            Controls.Add(lblColor);
            Controls.Add(btnColor);
            Controls.Add(lblAlpha);
            Controls.Add(trackAlpha);
            Controls.Add(numAlpha);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ColorAlphaDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Color";
            ((System.ComponentModel.ISupportInitialize)trackAlpha).EndInit();
            ((System.ComponentModel.ISupportInitialize)numAlpha).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
