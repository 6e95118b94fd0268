using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Asks for the name and the value of a user-defined attribute, new or edited. A name already
    /// used by another attribute of the node is refused.
    /// </summary>
    internal class UDAItemDialog : ThemedDialog
    {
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
            _existingNames = existingNames ?? new List<string>();
            // When editing, the attribute keeps its own name without counting as a duplicate.
            _originalKey = isNew ? null : key;
            txtKey.Text = key ?? string.Empty;
            txtValue.Text = value ?? string.Empty;
            Text = isNew ? "Add Attribute" : "Edit Attribute";
            SetButtonLanguage(btnOK, btnCancel);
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

            LayOutOKCancel(btnOK, btnCancel, new Point(128, 72), 2, DialogResult.None);
            btnOK.Click += btnOK_Click;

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
