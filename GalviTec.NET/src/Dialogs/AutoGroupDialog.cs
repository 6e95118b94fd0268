using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Options for creating node groups automatically: which nodes become groups (Mode, Level)
    /// and how the groups are organised (Structure, MaxGroupDepth).
    /// </summary>
    internal class AutoGroupDialog : ThemedDialog
    {
        private GroupBox gbMode;
        private RadioButton rbModeAll;
        private RadioButton rbModeLevel;
        private NumericUpDown numLevel;
        private GroupBox gbStructure;
        private RadioButton rbFlat;
        private RadioButton rbHierarchical;
        private Label lblMaxDepth;
        private NumericUpDown numMaxDepth;
        private Button btnOK;
        private Button btnCancel;

        public AutoGroupMode Mode
        {
            get => rbModeAll.Checked ? AutoGroupMode.All : AutoGroupMode.Level;
        }

        public AutoGroupStructure Structure
        {
            get => rbHierarchical.Checked ? AutoGroupStructure.Hierarchical : AutoGroupStructure.Flat;
        }

        /// <summary>
        /// Node level of the groups for <see cref="AutoGroupMode.Level"/> (0 = root).
        /// </summary>
        public int Level => (int)numLevel.Value;

        /// <summary>
        /// Deepest group level created by a hierarchical grouping of <see cref="AutoGroupMode.All"/>.
        /// </summary>
        public int MaxGroupDepth => (int)numMaxDepth.Value;

        public AutoGroupDialog()
        {
            InitializeComponent();
            SetLanguage();
            UpdateEnabled(this, EventArgs.Empty);
        }

        private void SetLanguage()
        {
            if (!SetButtonLanguage(btnOK, btnCancel))
                return;

            Text = LanguageManager.GetString("T0762", "자동 그룹 생성");
        }

        /// <summary>
        /// The level box applies only to the Level mode, the depth box only to a hierarchical
        /// grouping of everything.
        /// </summary>
        private void UpdateEnabled(object sender, EventArgs e)
        {
            numLevel.Enabled = rbModeLevel.Checked;
            numMaxDepth.Enabled = rbModeAll.Checked && rbHierarchical.Checked;
        }

        private void InitializeComponent()
        {
            gbMode = new GroupBox();
            rbModeAll = new RadioButton();
            rbModeLevel = new RadioButton();
            numLevel = new NumericUpDown();
            gbStructure = new GroupBox();
            rbFlat = new RadioButton();
            rbHierarchical = new RadioButton();
            lblMaxDepth = new Label();
            numMaxDepth = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numLevel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMaxDepth).BeginInit();
            gbMode.SuspendLayout();
            gbStructure.SuspendLayout();
            SuspendLayout();

            rbModeAll.AutoSize = true;
            rbModeAll.Checked = true;
            rbModeAll.Location = new Point(12, 20);
            rbModeAll.Name = "rbModeAll";
            rbModeAll.Text = "All assemblies";
            rbModeAll.CheckedChanged += UpdateEnabled;

            rbModeLevel.AutoSize = true;
            rbModeLevel.Location = new Point(12, 44);
            rbModeLevel.Name = "rbModeLevel";
            rbModeLevel.Text = "Level";
            rbModeLevel.CheckedChanged += UpdateEnabled;

            numLevel.Location = new Point(150, 42);
            numLevel.Maximum = 100;
            numLevel.Value = 1;
            numLevel.Name = "numLevel";
            numLevel.Size = new Size(60, 21);

            gbMode.Controls.Add(rbModeAll);
            gbMode.Controls.Add(rbModeLevel);
            gbMode.Controls.Add(numLevel);
            gbMode.Location = new Point(12, 12);
            gbMode.Name = "gbMode";
            gbMode.Size = new Size(272, 98);
            gbMode.Text = "Mode";

            rbFlat.AutoSize = true;
            rbFlat.Checked = true;
            rbFlat.Location = new Point(12, 20);
            rbFlat.Name = "rbFlat";
            rbFlat.Text = "Flat";
            rbFlat.CheckedChanged += UpdateEnabled;

            rbHierarchical.AutoSize = true;
            rbHierarchical.Location = new Point(12, 44);
            rbHierarchical.Name = "rbHierarchical";
            rbHierarchical.Text = "Hierarchical";
            rbHierarchical.CheckedChanged += UpdateEnabled;

            lblMaxDepth.AutoSize = true;
            lblMaxDepth.Location = new Point(30, 70);
            lblMaxDepth.Name = "lblMaxDepth";
            lblMaxDepth.Text = "Max depth";

            numMaxDepth.Location = new Point(150, 68);
            numMaxDepth.Minimum = 1;
            numMaxDepth.Maximum = 100;
            numMaxDepth.Value = 2;
            numMaxDepth.Name = "numMaxDepth";
            numMaxDepth.Size = new Size(60, 21);

            gbStructure.Controls.Add(rbFlat);
            gbStructure.Controls.Add(rbHierarchical);
            gbStructure.Controls.Add(lblMaxDepth);
            gbStructure.Controls.Add(numMaxDepth);
            gbStructure.Location = new Point(12, 116);
            gbStructure.Name = "gbStructure";
            gbStructure.Size = new Size(272, 100);
            gbStructure.Text = "Structure";

            LayOutOKCancel(btnOK, btnCancel, new Point(128, 226), 2, DialogResult.OK);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(296, 261);
            Controls.Add(gbMode);
            Controls.Add(gbStructure);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AutoGroupDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "자동 그룹 생성";
            ((System.ComponentModel.ISupportInitialize)numLevel).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMaxDepth).EndInit();
            gbMode.ResumeLayout(false);
            gbMode.PerformLayout();
            gbStructure.ResumeLayout(false);
            gbStructure.PerformLayout();
            ResumeLayout(false);
        }
    }
}
