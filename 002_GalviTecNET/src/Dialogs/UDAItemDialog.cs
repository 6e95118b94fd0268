using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the name and the value of a user-defined attribute, new or edited. A name already
    /// used by another attribute of the node is refused.
    /// </summary>
    internal class UDAItemDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblKey;
        private TextBox txtKey;
        private Label lblValue;
        private TextBox txtValue;
        private Button btnOK;
        private Button btnCancel;

        private readonly List<string> _existingNames;
        private readonly string _originalKey;

        /// <summary>
        /// The attribute name, trimmed.
        /// </summary>
        public string INPUT_KEY => txtKey.Text.Trim();

        public string INPUT_VALUE => txtValue.Text;

        /// <param name="existingNames">Names of the attributes the node has already.</param>
        /// <param name="isNew">True to add an attribute, false to edit the one given by key and value.</param>
        public UDAItemDialog(List<string> existingNames, bool isNew, string key = null, string value = null)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            _existingNames = existingNames ?? new List<string>();
            // When editing, the attribute keeps its own name without counting as a duplicate.
            _originalKey = isNew ? null : key;
            txtKey.Text = key ?? string.Empty;
            txtValue.Text = value ?? string.Empty;
            Text = isNew ? "Add Attribute" : "Edit Attribute";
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            string key = INPUT_KEY;
            if (key.Length == 0)
            {
                txtKey.Focus();
                return;
            }

            if (key != _originalKey && _existingNames.Contains(key))
            {
                MessageBox.Show(this, "An attribute with this name exists already.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtKey.Focus();
                txtKey.SelectAll();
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
            lblKey = new Label();
            txtKey = new TextBox();
            lblValue = new Label();
            txtValue = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblKey.AutoSize = true;
            lblKey.Location = new Point(12, 15);
            lblKey.Name = "lblKey";
            lblKey.Text = "Name";

            txtKey.Location = new Point(78, 12);
            txtKey.Name = "txtKey";
            txtKey.Size = new Size(206, 21);
            txtKey.TabIndex = 0;

            lblValue.AutoSize = true;
            lblValue.Location = new Point(12, 42);
            lblValue.Name = "lblValue";
            lblValue.Text = "Value";

            txtValue.Location = new Point(78, 39);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(206, 21);
            txtValue.TabIndex = 1;

            btnOK.Location = new Point(128, 72);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(209, 72);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "취소";

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 107);
            Controls.Add(lblKey);
            Controls.Add(txtKey);
            Controls.Add(lblValue);
            Controls.Add(txtValue);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UDAItemDialog";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
