/*
 * Holds two picked nodes and the last compare result, and keeps the Compare and Export buttons in
 * step with them through UpdateButtons. Each pick button takes the first selected top node.
 * Compare runs the chosen NodeCompareType through the control's compare manager, colours the scene
 * with the three fixed colours and keeps the result for Export. A null result means the compare
 * failed, and the manager's LastOperationResult is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Data;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Modeless comparison of two nodes. Each node is taken from the current selection; Compare
    /// colours the children found only under the first node, only under the second, and in both;
    /// the result can be exported as CSV. Reset removes the colouring.
    /// </summary>
    internal class NodeCompareDialog : ThemedDialog
    {
        private Label lblNode1;
        private TextBox txtNode1;
        private Button btnNode1;
        private Label lblNode2;
        private TextBox txtNode2;
        private Button btnNode2;
        private Label lblType;
        private ComboBox cbType;
        private Label lblResult;
        private Button btnCompare;
        private Button btnExport;
        private Button btnReset;
        private Button btnClose;

        private static readonly Color Node1ExclusiveColor = Color.Red;
        private static readonly Color Node2ExclusiveColor = Color.Blue;
        private static readonly Color IdenticalColor = Color.LightGray;

        private readonly GalviTecControl _ctrl;
        private readonly Core _core;
        /// <summary>
        /// Both nodes must be set before Compare is enabled.
        /// </summary>
        private Data.Node _node1;
        private Data.Node _node2;
        /// <summary>
        /// The last successful result; while it is null, Export is disabled.
        /// </summary>
        private Data.CompareResult _result;

        public NodeCompareDialog(GalviTecControl ctrl, Core core)
        {
            InitializeComponent();
            _ctrl = ctrl;
            _core = core;
            SetButtonLanguage(btnClose);

            foreach (NodeCompareType type in Enum.GetValues(typeof(NodeCompareType)))
                cbType.Items.Add(type);
            cbType.SelectedIndex = 0;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            btnCompare.Enabled = _node1 != null && _node2 != null;
            btnExport.Enabled = _result != null;
        }

        /// <summary>
        /// The first selected top node, or null with a message when nothing is selected.
        /// </summary>
        private Data.Node TakeSelectedNode()
        {
            // Only the first of the selected top nodes is used; any others are ignored.
            List<Data.Node> selected = _ctrl.Object3D.FromFilter(Object3dFilter.SELECTED_TOP);
            if (selected == null || selected.Count == 0)
            {
                MessageBox.Show(this, "Select a node first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            return selected[0];
        }

        private void btnNode1_Click(object sender, EventArgs e)
        {
            Data.Node node = TakeSelectedNode();
            if (node == null)
                return;
            // Picking a node again leaves the earlier result in place, so Export stays enabled for
            // that result until the next Compare or Reset.
            _node1 = node;
            txtNode1.Text = node.NodeName;
            UpdateButtons();
        }

        private void btnNode2_Click(object sender, EventArgs e)
        {
            Data.Node node = TakeSelectedNode();
            if (node == null)
                return;
            _node2 = node;
            txtNode2.Text = node.NodeName;
            UpdateButtons();
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            if (_node1 == null || _node2 == null)
                return;

            // The finally block restores the cursor even if the compare throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                // cbType holds the enum values themselves, so SelectedItem casts directly to
                // NodeCompareType.
                _result = _ctrl.Compare.Compare((NodeCompareType)cbType.SelectedItem, _node1, _node2);
                if (_result == null)
                {
                    // A null result also turns Export off through UpdateButtons below.
                    lblResult.Text = _ctrl.Compare.LastOperationResult.ToString();
                }
                else
                {
                    _ctrl.Compare.ShowResult(Node1ExclusiveColor, Node2ExclusiveColor, IdenticalColor);
                    // For example, three children found only under node 1 and none only under node
                    // 2 read "Only in 1: 3, only in 2: 0", unless IsIdentical is true.
                    lblResult.Text = _result.IsIdentical
                        ? "Identical"
                        : string.Format("Only in 1: {0}, only in 2: {1}", _result.Node1ExclusiveChildren.Count, _result.Node2ExclusiveChildren.Count);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            UpdateButtons();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (_result == null)
                return;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "CSV (*.csv)|*.csv";
                dlg.DefaultExt = "csv";
                // Cancelling the file dialog exports nothing.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // A false return means the export failed; the manager's LastOperationResult
                // explains why.
                if (!_ctrl.Compare.ExportResult(_result, dlg.FileName))
                    MessageBox.Show(this, _ctrl.Compare.LastOperationResult.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            _ctrl.Compare.Reset();
            _result = null;
            lblResult.Text = string.Empty;
            UpdateButtons();
        }

        /// <summary>
        /// The result label has no text until the first Compare.
        /// </summary>
        private void InitializeComponent()
        {
            lblNode1 = new Label { AutoSize = true, Location = new Point(12, 15), Name = "lblNode1", Text = "Node 1" };
            txtNode1 = new TextBox { Location = new Point(80, 12), Name = "txtNode1", ReadOnly = true, Size = new Size(200, 21) };
            btnNode1 = new Button { Location = new Point(286, 11), Name = "btnNode1", Size = new Size(90, 23), Text = "From selection", TabIndex = 0 };
            lblNode2 = new Label { AutoSize = true, Location = new Point(12, 42), Name = "lblNode2", Text = "Node 2" };
            txtNode2 = new TextBox { Location = new Point(80, 39), Name = "txtNode2", ReadOnly = true, Size = new Size(200, 21) };
            btnNode2 = new Button { Location = new Point(286, 38), Name = "btnNode2", Size = new Size(90, 23), Text = "From selection", TabIndex = 1 };
            lblType = new Label { AutoSize = true, Location = new Point(12, 69), Name = "lblType", Text = "Method" };
            cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 66), Name = "cbType", Size = new Size(200, 20), TabIndex = 2 };
            lblResult = new Label { AutoSize = true, Location = new Point(12, 98), Name = "lblResult" };
            btnCompare = new Button { Location = new Point(12, 124), Name = "btnCompare", Size = new Size(75, 23), Text = "Compare", TabIndex = 3 };
            btnExport = new Button { Location = new Point(93, 124), Name = "btnExport", Size = new Size(75, 23), Text = "Export", TabIndex = 4 };
            btnReset = new Button { Location = new Point(174, 124), Name = "btnReset", Size = new Size(75, 23), Text = "Reset", TabIndex = 5 };
            btnClose = new Button { Location = new Point(301, 124), Name = "btnClose", Size = new Size(75, 23), Text = "확인", TabIndex = 6 };
            SuspendLayout();

            btnNode1.Click += btnNode1_Click;
            btnNode2.Click += btnNode2_Click;
            btnCompare.Click += btnCompare_Click;
            btnExport.Click += btnExport_Click;
            btnReset.Click += btnReset_Click;
            btnClose.Click += (s, e) => Close();

            CancelButton = btnClose;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(388, 159);
            Controls.AddRange(new Control[] { lblNode1, txtNode1, btnNode1, lblNode2, txtNode2, btnNode2, lblType, cbType, lblResult, btnCompare, btnExport, btnReset, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NodeCompareDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Compare";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
