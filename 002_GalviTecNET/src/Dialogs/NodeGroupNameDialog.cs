using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the name of a node group, new or renamed.
    /// </summary>
    internal class NodeGroupNameDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblText;
        private TextBox txtText;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Trimmed on read, so a name typed with surrounding spaces comes back without them.
        /// </summary>
        public string NameText
        {
            get => txtText.Text.Trim();
            set => txtText.Text = value ?? string.Empty;
        }

        public NodeGroupNameDialog()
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
            if (!LanguageManager.IsLoaded())
                return;

            btnOK.Text = LanguageManager.GetString("T0255", "확인");
            btnCancel.Text = LanguageManager.GetString("T0256", "취소");
        }

        /// <summary>
        /// OK needs some text that is not only white space; otherwise the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtText.Text))
            {
                txtText.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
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
            lblText = new Label();
            txtText = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblText.AutoSize = true;
            lblText.Location = new Point(12, 15);
            lblText.Name = "lblText";
            lblText.Text = "Name";

            txtText.Location = new Point(12, 33);
            txtText.Name = "txtText";
            txtText.Size = new Size(272, 21);
            txtText.TabIndex = 0;

            btnOK.Location = new Point(128, 66);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(209, 66);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "취소";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 101);
            Controls.Add(lblText);
            Controls.Add(txtText);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NodeGroupNameDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Group Name";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
