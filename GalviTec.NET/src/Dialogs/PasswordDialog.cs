/*
 * Shows a modal password prompt. The caller may pass an error message, shows the dialog, and on an
 * OK result reads Password. The constructor builds the controls, sets the icon, then localizes
 * captions and shows or hides the error label, while the theme is applied only in OnLoad. OK,
 * Cancel, Enter and Escape end the dialog by setting DialogResult, except that OK with an empty
 * box keeps it open and refocuses the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    internal class PasswordDialog : Form
    {
        private readonly string _errorMessage;
        private System.ComponentModel.IContainer components;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;
        private Label lblError;

        /// <summary>
        /// Returns the raw text-box contents, untrimmed, so leading or trailing spaces count as
        /// part of the password.
        /// </summary>
        public string Password
        {
            get => txtPassword.Text;
        }

        public PasswordDialog(string errorMessage = null)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            _errorMessage = errorMessage;
            SetLanguage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        private void SetLanguage()
        {
            if (LanguageManager.IsLoaded())
            {
                Text = LanguageManager.GetString("T01760", "암호 보호");
                lblPassword.Text = LanguageManager.GetString("T01761", "비밀번호:");
                btnOK.Text = LanguageManager.GetString("T01762", "확인");
                btnCancel.Text = LanguageManager.GetString("T01763", "취소");
            }

            // This runs whether or not a language is loaded, so a null or empty message hides the
            // error label even without translations.
            if (string.IsNullOrEmpty(_errorMessage))
            {
                lblError.Visible = false;
                return;
            }

            lblError.Visible = true;
            lblError.Text = _errorMessage;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty password is refused without a message, and DialogResult stays None so the
            // modal dialog remains open.
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                txtPassword.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Escape are marked Handled so the text box does not also process them, then
            // routed to the button handlers.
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
            lblPassword = new Label();
            txtPassword = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            lblError = new Label();
            SuspendLayout();

            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(12, 15);
            lblPassword.Name = "lblPassword";
            lblPassword.Text = "비밀번호:";

            txtPassword.Location = new Point(78, 12);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(206, 21);
            txtPassword.TabIndex = 0;
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.KeyDown += txtPassword_KeyDown;

            lblError.AutoSize = true;
            lblError.ForeColor = Color.Firebrick;
            lblError.Location = new Point(76, 36);
            lblError.Name = "lblError";
            lblError.Text = "";
            lblError.Visible = false;

            btnOK.Location = new Point(128, 58);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;

            btnCancel.Location = new Point(209, 58);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "취소";
            btnCancel.Click += btnCancel_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 93);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(lblError);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PasswordDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "암호 보호";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
