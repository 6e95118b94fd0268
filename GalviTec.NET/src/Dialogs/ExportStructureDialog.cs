/*
 * Collects four options and a file path, then passes them all to ModelManager.ExportStructure in
 * one call. The bodies box is tied to the parts box through its CheckedChanged handler, which the
 * constructor also calls once to set the starting state. Pressing OK without a path first opens
 * the save dialog. If the export throws one of four file and argument exceptions, the message is
 * shown as a warning and the dialog stays open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Exports the model structure as CSV: asks which nodes to list (assemblies only, with parts,
    /// or with parts and bodies), whether to write one column per tree level, and where to save.
    /// </summary>
    internal class ExportStructureDialog : ThemedDialog
    {
        private CheckBox ckStructure;
        private CheckBox ckPart;
        private CheckBox ckBody;
        private CheckBox ckOpenExplorer;
        private Label lblPath;
        private TextBox txtPath;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        private readonly ModelManager _model;

        public ExportStructureDialog(ModelManager model)
        {
            InitializeComponent();
            _model = model;
            SetButtonLanguage(btnOK, btnCancel);
            // Parts start checked, so this leaves bodies enabled but unchecked.
            ckPart_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Bodies are listed only together with their parts.
        /// </summary>
        private void ckPart_CheckedChanged(object sender, EventArgs e)
        {
            ckBody.Enabled = ckPart.Checked;
            // Unchecking parts also clears bodies, so a disabled box never passes true to the
            // export.
            if (!ckPart.Checked)
                ckBody.Checked = false;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "CSV (*.csv)|*.csv";
                dlg.DefaultExt = "csv";
                dlg.OverwritePrompt = true;
                // Opens the save dialog at the path already typed.
                if (txtPath.Text.Length > 0)
                    dlg.FileName = txtPath.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtPath.Text = dlg.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtPath.Text))
            {
                // An empty path opens the browse dialog instead. If that is cancelled, OK does
                // nothing further.
                btnBrowse_Click(sender, e);
                if (string.IsNullOrWhiteSpace(txtPath.Text))
                    return;
            }

            try
            {
                _model.ExportStructure(txtPath.Text, ckStructure.Checked, ckPart.Checked, ckBody.Checked, ckOpenExplorer.Checked);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning without a DialogResult keeps the dialog open so the path can be
                // changed.
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            ckStructure = new CheckBox { AutoSize = true, Checked = true, Location = new Point(12, 12), Name = "ckStructure", Text = "Column per tree level", TabIndex = 0 };
            ckPart = new CheckBox { AutoSize = true, Checked = true, Location = new Point(12, 36), Name = "ckPart", Text = "Include parts", TabIndex = 1 };
            ckBody = new CheckBox { AutoSize = true, Location = new Point(12, 60), Name = "ckBody", Text = "Include bodies", TabIndex = 2 };
            ckOpenExplorer = new CheckBox { AutoSize = true, Location = new Point(12, 84), Name = "ckOpenExplorer", Text = "Show the file when done", TabIndex = 3 };
            lblPath = new Label { AutoSize = true, Location = new Point(12, 115), Name = "lblPath", Text = "File" };
            txtPath = new TextBox { Location = new Point(50, 112), Name = "txtPath", Size = new Size(250, 21), TabIndex = 4 };
            btnBrowse = new Button { Location = new Point(306, 111), Name = "btnBrowse", Size = new Size(30, 23), Text = "...", TabIndex = 5 };
            btnOK = new Button { Location = new Point(180, 148), Name = "btnOK", Size = new Size(75, 23), Text = "확인", TabIndex = 6 };
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(261, 148), Name = "btnCancel", Size = new Size(75, 23), Text = "취소", TabIndex = 7 };
            SuspendLayout();

            ckPart.CheckedChanged += ckPart_CheckedChanged;
            btnBrowse.Click += btnBrowse_Click;
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(348, 183);
            Controls.AddRange(new Control[] { ckStructure, ckPart, ckBody, ckOpenExplorer, lblPath, txtPath, btnBrowse, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExportStructureDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Export Structure";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
