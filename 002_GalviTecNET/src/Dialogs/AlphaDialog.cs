using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for an alpha in percent: 0 is fully transparent, 100 is opaque.
    /// </summary>
    internal class AlphaDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblAlpha;
        private TrackBar trackAlpha;
        private NumericUpDown numAlpha;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Alpha in percent (0..100). Values outside the range are clamped when set.
        /// </summary>
        public int Alpha
        {
            get => (int)numAlpha.Value;
            set => numAlpha.Value = Math.Max(0, Math.Min(100, value));
        }

        public AlphaDialog()
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            SetLanguage();
            Alpha = 100;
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
            lblAlpha = new Label();
            trackAlpha = new TrackBar();
            numAlpha = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)trackAlpha).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numAlpha).BeginInit();
            SuspendLayout();

            lblAlpha.AutoSize = true;
            lblAlpha.Location = new Point(12, 17);
            lblAlpha.Name = "lblAlpha";
            lblAlpha.Text = "Alpha (%)";

            trackAlpha.Location = new Point(72, 12);
            trackAlpha.Maximum = 100;
            trackAlpha.Name = "trackAlpha";
            trackAlpha.Size = new Size(150, 45);
            trackAlpha.TickFrequency = 10;
            trackAlpha.TabIndex = 0;
            trackAlpha.Scroll += trackAlpha_Scroll;

            numAlpha.Location = new Point(228, 14);
            numAlpha.Name = "numAlpha";
            numAlpha.Size = new Size(56, 21);
            numAlpha.TabIndex = 1;
            numAlpha.ValueChanged += numAlpha_ValueChanged;

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(128, 60);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "확인";

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(209, 60);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "취소";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 95);
            Controls.Add(lblAlpha);
            Controls.Add(trackAlpha);
            Controls.Add(numAlpha);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AlphaDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Transparency";
            ((System.ComponentModel.ISupportInitialize)trackAlpha).EndInit();
            ((System.ComponentModel.ISupportInitialize)numAlpha).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
