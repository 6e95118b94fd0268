/*
 * A floating dialog searches the scene for nodes that fall inside an editable 3D box and lists the
 * hits. The six text boxes start from the model's bounding box. A search uses one of three
 * containment options and can invert the hits against all parts. Items is the shared state: the
 * search fills it, and the virtual list and the selection handlers read it by index. Selecting
 * rows, or pressing Select All, sends the result nodes through ApplySelection, which selects them
 * in the scene, can X-ray them and fits the camera.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    public class SearchSpaceDialog : Form
    {
        /// <summary>
        /// Used by ApplySelection for scene selection and camera fitting; only the three-argument
        /// constructor sets it, so search and selection need that constructor.
        /// </summary>
        private Core _core;
        internal GalviTecControl VIZCtrl;
        private IContainer components;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox txtMinX;
        private TextBox txtMaxX;
        private TextBox txtMinY;
        private TextBox txtMaxY;
        private TextBox txtMinZ;
        private TextBox txtMaxZ;
        private Button btnReset;
        private Button btnSearch;
        private GroupBox groupBox2;
        private CheckBox ckTopMost;
        private CheckBox ckVisibleOnly;
        private GroupBox gbResult;
        private ListView lvResult;
        private ColumnHeader ckName;
        private CheckBox ckReverseresults;
        private RadioButton rbPartialOnly;
        private RadioButton rbPartial;
        private RadioButton rbFull;
        private CheckBox ckFlyToPart;
        private CheckBox ckXray;
        private Button btnSelectAll;

        /// <summary>
        /// Source of the default values written into the six text boxes by ResetBoundBox.
        /// </summary>
        internal BoundBox3D ModelBoundBox { get; set; }

        /// <summary>
        /// Current result list; the virtual list view reads it by row index, so its count must
        /// match lvResult.VirtualListSize.
        /// </summary>
        internal List<GalviTec.NET.Data.Node> Items { get; set; }

        /// <summary>
        /// Builds the controls only; no bound box, core or viewer control is assigned and no texts
        /// are localized.
        /// </summary>
        internal SearchSpaceDialog()
        {
            InitializeComponent();
        }

        internal SearchSpaceDialog(Core core, GalviTecControl ctrl, BoundBox3D modelBoundBox)
        {
            // Must run first, because ResetBoundBox and SeSearchSpaceDialog write into the
            // controls it creates.
            InitializeComponent();

            _core = core;
            VIZCtrl = ctrl;
            ModelBoundBox = modelBoundBox;

            ResetBoundBox();
            SeSearchSpaceDialog();
        }

        /// <summary>
        /// Theme is applied at load time, after the constructor has set localized texts.
        /// </summary>
        protected override void OnLoad(EventArgs e) { base.OnLoad(e); ThemeApplier.Apply(this, ThemeApplier.Current); }

        /// <summary>
        /// Overwrites the designer's English texts with localized strings; if language data is not
        /// loaded, the designer texts remain.
        /// </summary>
        internal void SeSearchSpaceDialog()
        {
            if (!LanguageManager.IsLoaded())
                return;

            this.Text = LanguageManager.GetString("T0164", "공간 검색");
            this.groupBox1.Text = LanguageManager.GetString("T0165", "Model BoundBox");
            this.label4.Text = LanguageManager.GetString("T0166", "최소");
            this.label5.Text = LanguageManager.GetString("T0167", "최대");
            this.label1.Text = LanguageManager.GetString("T0168", "X");
            this.label2.Text = LanguageManager.GetString("T0169", "Y");
            this.label3.Text = LanguageManager.GetString("T0170", "Z");
            this.groupBox2.Text = LanguageManager.GetString("T0171", "옵션");
            this.rbFull.Text = LanguageManager.GetString("T0172", "전체");
            this.rbPartial.Text = LanguageManager.GetString("T0173", "부분");
            this.rbPartialOnly.Text = LanguageManager.GetString("T0174", "부분만");
            this.ckVisibleOnly.Text = LanguageManager.GetString("T0175", "보이는 항목만");
            this.ckReverseresults.Text = LanguageManager.GetString("T0176", "결과 반전");
            this.ckTopMost.Text = LanguageManager.GetString("T0177", "최상단");
            this.btnReset.Text = LanguageManager.GetString("T0178", "BoundBox 초기화");
            this.btnSearch.Text = LanguageManager.GetString("T0179", "검색");
            this.gbResult.Text = LanguageManager.GetString("T0180", "결과");
            this.ckName.Text = LanguageManager.GetString("T0181", "이름");
            this.ckXray.Text = LanguageManager.GetString("T0182", "Xray");
            this.ckFlyToPart.Text = LanguageManager.GetString("T0183", "확대");
            this.btnSelectAll.Text = LanguageManager.GetString("T0184", "결과 없음");
        }

        /// <summary>
        /// The "R" format with invariant culture writes a text that parses back to the same value
        /// and always uses '.' as the decimal separator.
        /// </summary>
        private void ResetBoundBox()
        {
            this.txtMinX.Text = this.ModelBoundBox.MinX.ToString("R", CultureInfo.InvariantCulture);
            this.txtMinY.Text = this.ModelBoundBox.MinY.ToString("R", CultureInfo.InvariantCulture);
            this.txtMinZ.Text = this.ModelBoundBox.MinZ.ToString("R", CultureInfo.InvariantCulture);
            this.txtMaxX.Text = this.ModelBoundBox.MaxX.ToString("R", CultureInfo.InvariantCulture);
            this.txtMaxY.Text = this.ModelBoundBox.MaxY.ToString("R", CultureInfo.InvariantCulture);
            this.txtMaxZ.Text = this.ModelBoundBox.MaxZ.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The form starts TopMost, which matches the checkbox's designer default of checked.
        /// </summary>
        private void ckTopMost_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = this.ckTopMost.Checked;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetBoundBox();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Every bound must be non-empty and parse as a float; any failure returns silently,
            // leaving Items and the list from the previous search in place.
            if (string.IsNullOrEmpty(this.txtMinX.Text)) { return; }
            if (string.IsNullOrEmpty(this.txtMinY.Text)) { return; }
            if (string.IsNullOrEmpty(this.txtMinZ.Text)) { return; }

            if (string.IsNullOrEmpty(this.txtMaxX.Text)) { return; }
            if (string.IsNullOrEmpty(this.txtMaxY.Text)) { return; }
            if (string.IsNullOrEmpty(this.txtMaxZ.Text)) { return; }

            float val = 0.0f;
            // The parsed value is discarded; these calls only validate, and BoundBox3D receives
            // the original strings.
            if (!float.TryParse(txtMinX.Text, out val)) { return; }
            if (!float.TryParse(txtMinY.Text, out val)) { return; }
            if (!float.TryParse(txtMinZ.Text, out val)) { return; }

            if (!float.TryParse(txtMaxX.Text, out val)) { return; }
            if (!float.TryParse(txtMaxY.Text, out val)) { return; }
            if (!float.TryParse(txtMaxZ.Text, out val)) { return; }

            var boundBox = new BoundBox3D(this.txtMinX.Text, this.txtMinY.Text, this.txtMinZ.Text,
                                          this.txtMaxX.Text, this.txtMaxY.Text, this.txtMaxZ.Text);

            // FullyContained stays the fallback if no radio button is checked.
            var option = BoundBoxSearchOption.FullyContained;
            if (this.rbFull.Checked) { option = BoundBoxSearchOption.FullyContained; }
            else if (this.rbPartial.Checked) { option = BoundBoxSearchOption.IncludingPart; }
            else if (this.rbPartialOnly.Checked) { option = BoundBoxSearchOption.IncludingPartOnly; }

            Items = this.VIZCtrl.Object3D.FromZone(boundBox, option, this.ckVisibleOnly.Checked, false);

            // Emptying the list first means no stale rows are drawn while the scene is being
            // reset.
            this.lvResult.VirtualListSize = 0;
            this.gbResult.Text = LanguageManager.GetString("T0185", "Result");

            // Rendering is paused so that deselecting and clearing X-ray show up in a single
            // redraw.
            this.VIZCtrl.View.EnableRender(false);
            this.VIZCtrl.Object3D.Select(Object3dSelectionModes.DESELECT_ALL);
            this.VIZCtrl.View.XRay.Clear();
            this.VIZCtrl.View.EnableRender(true);

            // With no hits and "Reverse Results" unchecked, the dialog returns here.
            if (Items.Count == 0 && !ckReverseresults.Checked)
            {
                System.Windows.Forms.MessageBox.Show(LanguageManager.GetString("MG0001", "Result is empty."),
                                                     "GalviTec.NET",
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // Reverse mode replaces the hits with all parts minus the hits, matched by Index. For
            // example, parts 1–5 with hits {2,4} give {1,3,5}. With zero hits it yields every
            // part, which is why the empty case above does not return when this box is checked.
            // Hits that are not in the part list are ignored, and a repeated Index in partList
            // makes Add throw.
            if (ckReverseresults.Checked)
            {
                List<GalviTec.NET.Data.Node> partList = VIZCtrl.Object3D.FromFilter(Object3dFilter.PART);
                Dictionary<int, GalviTec.NET.Data.Node> dicPart = new Dictionary<int, GalviTec.NET.Data.Node>();

                foreach (var node in partList)
                    dicPart.Add(node.Index, node);

                foreach (var item in Items)
                {
                    if (dicPart.ContainsKey(item.Index))
                        dicPart.Remove(item.Index);
                }

                Items = dicPart.Values.ToList();
            }

            // "#,0" groups thousands in the current culture, so 12345 hits in an en-US culture
            // read "Result - 12,345 EA"; this replaces the localized title set just above.
            this.gbResult.Text = string.Format("Result - {0:#,0} EA", Items.Count);
            // The size is set only after Items is final, so every index the list requests is
            // within range.
            this.lvResult.VirtualListSize = Items.Count;
            this.lvResult.Refresh();
        }

        /// <summary>
        /// The list view calls this for each row it needs to draw; Tag keeps the node for that row.
        /// </summary>
        private void lvResult_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            var node = Items[e.ItemIndex];

            e.Item = new ListViewItem(new string[] { node.NodeName });
            e.Item.Tag = node;
        }

        private void lvResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleSelectionChanged();
        }

        private void lvResult_VirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
        {
            HandleSelectionChanged();
        }

        /// <summary>
        /// Single-row changes and range changes both arrive here; entries whose _Node is null are
        /// skipped.
        /// </summary>
        private void HandleSelectionChanged()
        {
            var selectedNodes = new List<Node>();

            foreach (var index in this.lvResult.SelectedIndices)
            {
                var itemdata = Items[(int)index];
                var node = itemdata._Node;

                if (node != null)
                    selectedNodes.Add(node);
            }

            ApplySelection(selectedNodes);
        }

        /// <summary>
        /// First clears IsOverrideColorIgnored on every result node, so flags from an earlier
        /// selection do not remain.
        /// </summary>
        private void ApplySelection(List<Node> nodes)
        {
            foreach (var item in Items)
            {
                if (item._Node != null)
                    item._Node.IsOverrideColorIgnored = false;
            }

            // With an empty selection the X-ray state is left as it was, so clearing the rows does
            // not turn X-ray off.
            if (nodes.Count > 0)
                this.VIZCtrl.View.XRay.Enable = this.ckXray.Checked;

            this.VIZCtrl.BeginUpdate();

            // While X-ray is on, selected nodes ignore the override colour and stay highlighted.
            if (this.VIZCtrl.View.XRay.Enable)
            {
                foreach (var node in nodes)
                    node.IsOverrideColorIgnored = true;

                this.VIZCtrl.View.SetSelectionObject3DType();
            }

            _core.Scene.SelectNodes(nodes, true, false);
            this.VIZCtrl.EndUpdate();

            // Zoom on flies the camera to the selected nodes over 500 ms; zoom off fits the whole
            // view instead.
            if (nodes.Count > 0)
            {
                if (this.ckFlyToPart.Checked)
                    _core.ViewManager.ActiveView.Camera.Fit(nodes, new System.TimeSpan(0, 0, 0, 0, 500));
                else
                    this.VIZCtrl.CoreCtrl.View.FitToView();
            }
        }

        /// <summary>
        /// Selects every result node in the scene; the list's own selected rows are not changed
        /// here.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (Items == null || Items.Count == 0)
                return;

            // Handlers are detached so list updates during the bulk selection do not re-enter
            // HandleSelectionChanged; the finally block reattaches them even if ApplySelection
            // throws.
            this.lvResult.SelectedIndexChanged -= new EventHandler(this.lvResult_SelectedIndexChanged);
            this.lvResult.VirtualItemsSelectionRangeChanged -= new ListViewVirtualItemsSelectionRangeChangedEventHandler(this.lvResult_VirtualItemsSelectionRangeChanged);
            this.lvResult.BeginUpdate();

            try
            {
                List<Node> nodes = Items.Select(n => n._Node).Where(n => n != null).ToList();
                ApplySelection(nodes);
            }
            finally
            {
                this.lvResult.EndUpdate();
                this.lvResult.SelectedIndexChanged += new EventHandler(this.lvResult_SelectedIndexChanged);
                this.lvResult.VirtualItemsSelectionRangeChanged += new ListViewVirtualItemsSelectionRangeChangedEventHandler(this.lvResult_VirtualItemsSelectionRangeChanged);
                this.lvResult.Focus();
            }
        }

        /// <summary>
        /// KeyPreview is on, so Escape with no modifier keys closes the dialog from any child
        /// control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults: Full, Top Most and Xray are checked. The list runs in virtual Details
        /// mode, so RetrieveVirtualItem supplies every row.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchSpaceDialog));
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtMinX = new TextBox();
            this.txtMaxX = new TextBox();
            this.txtMinY = new TextBox();
            this.txtMaxY = new TextBox();
            this.txtMinZ = new TextBox();
            this.txtMaxZ = new TextBox();
            this.btnReset = new Button();
            this.btnSearch = new Button();
            this.groupBox2 = new GroupBox();
            this.ckReverseresults = new CheckBox();
            this.rbPartialOnly = new RadioButton();
            this.rbPartial = new RadioButton();
            this.rbFull = new RadioButton();
            this.ckTopMost = new CheckBox();
            this.ckVisibleOnly = new CheckBox();
            this.gbResult = new GroupBox();
            this.btnSelectAll = new Button();
            this.ckFlyToPart = new CheckBox();
            this.ckXray = new CheckBox();
            this.lvResult = new ListView();
            this.ckName = new ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbResult.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(345, 156);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Model BoundBox";
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMinX, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMaxX, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMinY, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMaxY, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMinZ, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtMaxZ, 2, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
            this.tableLayoutPanel1.Size = new Size(339, 136);
            this.tableLayoutPanel1.TabIndex = 0;
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 34);
            this.label1.Name = "label1";
            this.label1.Size = new Size(27, 34);
            this.label1.TabIndex = 0;
            this.label1.Text = "X";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 68);
            this.label2.Name = "label2";
            this.label2.Size = new Size(27, 34);
            this.label2.TabIndex = 1;
            this.label2.Text = "Y";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(3, 102);
            this.label3.Name = "label3";
            this.label3.Size = new Size(27, 34);
            this.label3.TabIndex = 2;
            this.label3.Text = "Z";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(36, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(146, 34);
            this.label4.TabIndex = 3;
            this.label4.Text = "Min.";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(188, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(148, 34);
            this.label5.TabIndex = 4;
            this.label5.Text = "Max.";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            this.txtMinX.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMinX.Location = new Point(36, 37);
            this.txtMinX.Name = "txtMinX";
            this.txtMinX.Size = new Size(146, 21);
            this.txtMinX.TabIndex = 5;
            this.txtMaxX.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMaxX.Location = new Point(188, 37);
            this.txtMaxX.Name = "txtMaxX";
            this.txtMaxX.Size = new Size(148, 21);
            this.txtMaxX.TabIndex = 6;
            this.txtMinY.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMinY.Location = new Point(36, 71);
            this.txtMinY.Name = "txtMinY";
            this.txtMinY.Size = new Size(146, 21);
            this.txtMinY.TabIndex = 7;
            this.txtMaxY.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMaxY.Location = new Point(188, 71);
            this.txtMaxY.Name = "txtMaxY";
            this.txtMaxY.Size = new Size(148, 21);
            this.txtMaxY.TabIndex = 8;
            this.txtMinZ.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMinZ.Location = new Point(36, 105);
            this.txtMinZ.Name = "txtMinZ";
            this.txtMinZ.Size = new Size(146, 21);
            this.txtMinZ.TabIndex = 9;
            this.txtMaxZ.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMaxZ.Location = new Point(188, 105);
            this.txtMaxZ.Name = "txtMaxZ";
            this.txtMaxZ.Size = new Size(148, 21);
            this.txtMaxZ.TabIndex = 10;
            this.btnReset.Location = new Point(12, 268);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(120, 23);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "Reset BoundBox";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            this.btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSearch.Location = new Point(282, 268);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.ckReverseresults);
            this.groupBox2.Controls.Add(this.rbPartialOnly);
            this.groupBox2.Controls.Add(this.rbPartial);
            this.groupBox2.Controls.Add(this.rbFull);
            this.groupBox2.Controls.Add(this.ckTopMost);
            this.groupBox2.Controls.Add(this.ckVisibleOnly);
            this.groupBox2.Location = new Point(12, 171);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(345, 91);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Option";
            this.ckReverseresults.AutoSize = true;
            this.ckReverseresults.Location = new Point(136, 44);
            this.ckReverseresults.Name = "ckReverseresults";
            this.ckReverseresults.Size = new Size(116, 16);
            this.ckReverseresults.TabIndex = 5;
            this.ckReverseresults.Text = "Reverse Results";
            this.ckReverseresults.UseVisualStyleBackColor = true;
            this.rbPartialOnly.AutoSize = true;
            this.rbPartialOnly.Location = new Point(237, 20);
            this.rbPartialOnly.Name = "rbPartialOnly";
            this.rbPartialOnly.Size = new Size(88, 16);
            this.rbPartialOnly.TabIndex = 4;
            this.rbPartialOnly.Text = "Partial Only";
            this.rbPartialOnly.UseVisualStyleBackColor = true;
            this.rbPartial.AutoSize = true;
            this.rbPartial.Location = new Point(136, 20);
            this.rbPartial.Name = "rbPartial";
            this.rbPartial.Size = new Size(58, 16);
            this.rbPartial.TabIndex = 3;
            this.rbPartial.Text = "Partial";
            this.rbPartial.UseVisualStyleBackColor = true;
            this.rbFull.AutoSize = true;
            this.rbFull.Checked = true;
            this.rbFull.Location = new Point(28, 20);
            this.rbFull.Name = "rbFull";
            this.rbFull.Size = new Size(43, 16);
            this.rbFull.TabIndex = 2;
            this.rbFull.TabStop = true;
            this.rbFull.Text = "Full";
            this.rbFull.UseVisualStyleBackColor = true;
            this.ckTopMost.AutoSize = true;
            this.ckTopMost.Checked = true;
            this.ckTopMost.CheckState = CheckState.Checked;
            this.ckTopMost.Location = new Point(28, 66);
            this.ckTopMost.Name = "ckTopMost";
            this.ckTopMost.Size = new Size(78, 16);
            this.ckTopMost.TabIndex = 1;
            this.ckTopMost.Text = "Top Most";
            this.ckTopMost.UseVisualStyleBackColor = true;
            this.ckTopMost.CheckedChanged += new EventHandler(this.ckTopMost_CheckedChanged);
            this.ckVisibleOnly.AutoSize = true;
            this.ckVisibleOnly.Location = new Point(28, 44);
            this.ckVisibleOnly.Name = "ckVisibleOnly";
            this.ckVisibleOnly.Size = new Size(92, 16);
            this.ckVisibleOnly.TabIndex = 0;
            this.ckVisibleOnly.Text = "Visible Only";
            this.ckVisibleOnly.UseVisualStyleBackColor = true;
            this.gbResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbResult.Controls.Add(this.btnSelectAll);
            this.gbResult.Controls.Add(this.ckFlyToPart);
            this.gbResult.Controls.Add(this.ckXray);
            this.gbResult.Controls.Add(this.lvResult);
            this.gbResult.Location = new Point(12, 297);
            this.gbResult.Name = "gbResult";
            this.gbResult.Size = new Size(345, 317);
            this.gbResult.TabIndex = 4;
            this.gbResult.TabStop = false;
            this.gbResult.Text = "Result";
            this.btnSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSelectAll.Location = new Point(264, 283);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new Size(75, 23);
            this.btnSelectAll.TabIndex = 3;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
            this.ckFlyToPart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ckFlyToPart.AutoSize = true;
            this.ckFlyToPart.Location = new Point(80, 287);
            this.ckFlyToPart.Name = "ckFlyToPart";
            this.ckFlyToPart.Size = new Size(57, 16);
            this.ckFlyToPart.TabIndex = 2;
            this.ckFlyToPart.Text = "Zoom";
            this.ckFlyToPart.UseVisualStyleBackColor = true;
            this.ckXray.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ckXray.AutoSize = true;
            this.ckXray.Checked = true;
            this.ckXray.CheckState = CheckState.Checked;
            this.ckXray.Location = new Point(8, 287);
            this.ckXray.Name = "ckXray";
            this.ckXray.Size = new Size(50, 16);
            this.ckXray.TabIndex = 1;
            this.ckXray.Text = "Xray";
            this.ckXray.UseVisualStyleBackColor = true;
            this.lvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvResult.Columns.AddRange(new ColumnHeader[]
            {
                this.ckName
            });
            this.lvResult.FullRowSelect = true;
            this.lvResult.GridLines = true;
            this.lvResult.HideSelection = false;
            this.lvResult.Location = new Point(8, 20);
            this.lvResult.Name = "lvResult";
            this.lvResult.Size = new Size(331, 254);
            this.lvResult.TabIndex = 0;
            this.lvResult.UseCompatibleStateImageBehavior = false;
            this.lvResult.VirtualMode = true;
            this.lvResult.View = System.Windows.Forms.View.Details;
            this.lvResult.SelectedIndexChanged += new EventHandler(this.lvResult_SelectedIndexChanged);
            this.lvResult.VirtualItemsSelectionRangeChanged += new ListViewVirtualItemsSelectionRangeChangedEventHandler(this.lvResult_VirtualItemsSelectionRangeChanged);
            this.lvResult.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.lvResult_RetrieveVirtualItem);
            this.ckName.Text = "Name";
            this.ckName.Width = 300;
            this.AutoScaleDimensions = new SizeF(7f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(369, 626);
            base.Controls.Add(this.gbResult);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.btnSearch);
            base.Controls.Add(this.btnReset);
            base.Controls.Add(this.groupBox1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            base.Name = "SearchSpaceDialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search for Space";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbResult.ResumeLayout(false);
            this.gbResult.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
