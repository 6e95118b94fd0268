/*
 * Shows a modal prompt for a preset name. The caller may prefill NameText, shows the dialog, and
 * on an OK result reads NameText back trimmed. The constructor builds the controls and localizes
 * captions, while theming waits for OnLoad. OK refuses a blank or whitespace-only name with a
 * warning box and keeps the dialog open, and Enter and Escape map onto the same two button
 * handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    internal class StylePresetNameDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The getter trims, so "  a  " comes back as "a", but the setter stores the value as
        /// given, so a prefilled name shows any surrounding spaces.
        /// </summary>
        public string NameText
        {
            get => txtName.Text.Trim();
            set => txtName.Text = value;
        }

        public StylePresetNameDialog()
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            SetLanguage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        private void SetLanguage()
        {
            // With no language loaded, the captions keep the defaults set in InitializeComponent.
            if (!LanguageManager.IsLoaded())
                return;

            Text = LanguageManager.GetString("T02026", "프리셋 이름");
            lblName.Text = LanguageManager.GetString("T02027", "이름:");
            btnOK.Text = LanguageManager.GetString("T0255", "확인");
            btnCancel.Text = LanguageManager.GetString("T0256", "취소");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, matching the trim in NameText, so an OK set
            // here never comes with an empty NameText.
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBox.Show(
                    LanguageManager.GetString("T02028", "프리셋 이름을 입력하세요."),
                    LanguageManager.GetString("T0801", "알림"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // This form sets no AcceptButton or CancelButton, so Enter and Escape reach the
            // buttons only through this handler.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                btnOK_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                btnCancel_Click(sender, e);
            }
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
            lblName = new Label();
            txtName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblName.AutoSize = true;
            lblName.Location = new Point(12, 15);
            lblName.Name = "lblName";
            lblName.Text = "이름:";

            txtName.Location = new Point(78, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(206, 21);
            txtName.TabIndex = 0;
            txtName.KeyDown += txtName_KeyDown;

            btnOK.Location = new Point(128, 45);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;

            btnCancel.Location = new Point(209, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "취소";
            btnCancel.Click += btnCancel_Click;

            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 80);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StylePresetNameDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "프리셋 이름";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
