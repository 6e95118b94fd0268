/*
 * Shows the user-defined attributes of the selected 3D node in a grouped two-column list and lets
 * the user copy, add, edit and delete them. Initialize hooks the scene selection, UDA
 * add/update/delete and model-close events. A selection runs through
 * GalviTec_OnObjectSelectedEvent, which picks the first directly selected node, or its first Body
 * child when Show Body applies, and passes it to ShowUDA. ShowUDA gets attributes from
 * GetAttributes, which may climb to parent nodes, fills the list view and udaData, and records the
 * owning node's entity ID and index. The toolbar edits use those stored IDs, and the UDA change
 * events re-run the selection path through UpdateData.
 */
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// Hidden from the designer toolbox; the only constructor needs a GalviTecControl.
    /// </summary>
    [ToolboxItem(false)]
    public class UDAControl : UserControl
    {
        private GalviTecControl MainCtrl { get; set; }
        /// <summary>
        /// Attribute name to value for the rows now shown; only the first value per name is kept,
        /// and it feeds CopyToClipboard and the name lists passed to the add/edit dialogs.
        /// </summary>
        internal Dictionary<string, string> udaData;
        /// <summary>
        /// Entity ID and node index of the node whose attributes are shown (possibly an ancestor
        /// found by GetAttributes), or of the selected node when none had attributes; null when
        /// nothing is selected.
        /// </summary>
        internal uint? CurrentEntityID { get; set; }
        internal uint? CurrentNodeIndex { get; set; }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lvUDA;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox cbBodyNodeList;
        private System.Windows.Forms.CheckBox ckShowBody;
        private System.Windows.Forms.ContextMenuStrip udaContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copy;
        private System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton toolbarCopy;
        private System.Windows.Forms.ToolStripButton toolbarNavigateUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDelete;

        /// <summary>
        /// Reads and writes the check box's Enabled state, not its Checked state.
        /// </summary>
        internal bool IsShowBody
        {
            get { return ckShowBody.Enabled; }
            set { ckShowBody.Enabled = value; }
        }

        public UDAControl(GalviTecControl mainCtrl)
        {
            InitializeComponent();

            ListViewContextMenuBehavior.Attach(lvUDA, this.udaContextMenu);

            this.MainCtrl = mainCtrl;
            udaData = new Dictionary<string, string>();

            ckShowBody.Enabled = true;
            cbBodyNodeList.Enabled = false;

            // ComboBox DisplayMember 설정 (UI용 문자열)
            cbBodyNodeList.DisplayMember = "DisplayName";
        }

        /// <summary>
        /// Call once after construction, before selections can update the panel; it dereferences
        /// MainCtrl.CoreCtrl and MainCtrl.Object3D.
        /// </summary>
        public void Initialize()
        {
            this.MainCtrl.CoreCtrl.VIZCore.Scene.SelectionChanged += (sender, e) =>
            {
                GalviTec_OnObjectSelectedEvent(e.Nodes);
            };

            // All three UDA change events just rebuild the view from the stored IDs, so the
            // toolbar actions below never touch the list themselves.
            this.MainCtrl.Object3D.UDA.OnUDAAddedEvent += UDA_OnAddedEvent;
            this.MainCtrl.Object3D.UDA.OnUDAUpdatedEvent += UDA_OnUpdatedEvent;
            this.MainCtrl.Object3D.UDA.OnUDADeletedEvent += UDA_OnDeletedEvent;
            this.MainCtrl.CoreCtrl.Model.OnIModelClosedEvent += (sender, e) =>
            {
                IClear();
            };
        }

        void UDA_OnAddedEvent(object sender, EventArgs e)
        {
            UpdateData();
        }

        void UDA_OnUpdatedEvent(object sender, EventArgs e)
        {
            UpdateData();
        }

        void UDA_OnDeletedEvent(object sender, EventArgs e)
        {
            UpdateData();
        }

        internal void SetUDAControl()
        {
            if (!LanguageManager.IsLoaded()) return;

            //set language
            columnHeader1.Text = LanguageManager.GetString("CON0395", "이름");
            columnHeader2.Text = LanguageManager.GetString("CON0396", "값");
            toolbarCopy.Text = LanguageManager.GetString("T0159", "Copy To Clipboard");
            toolbarNavigateUp.Text = LanguageManager.GetString("T0160", "Automatic discovery of parent nodes");
            btnAdd.Text = LanguageManager.GetString("T0161", "Add");
            btnEdit.Text = LanguageManager.GetString("T0162", "Edit");
            btnDelete.Text = LanguageManager.GetString("T0163", "Delete");
            ckShowBody.Text = LanguageManager.GetString("T01322", "Show Body (Part Only)");
        }

        /// <summary>
        /// Empties the list, the groups, udaData and the body combo; it leaves CurrentEntityID and
        /// CurrentNodeIndex alone, so callers reset them when needed.
        /// </summary>
        internal void IClear()
        {
            lvUDA.BeginUpdate();
            lvUDA.Groups.Clear();
            lvUDA.Items.Clear();
            lvUDA.EndUpdate();

            if (udaData != null)
            {
                udaData.Clear();
            }

            cbBodyNodeList.Items.Clear();
            cbBodyNodeList.Enabled = false;
        }

        /// <summary>
        /// With several rows selected, only the first is returned.
        /// </summary>
        internal ListViewItem GetSelectedItem()
        {
            if (lvUDA.SelectedItems.Count == 0)
            {
                return null;
            }
            else
            {
                return lvUDA.SelectedItems[0];
            }
        }


        /// <summary>
        /// Rebuilds the view for the first node whose state is DirectSelected; other nodes are
        /// ignored, and with none the view stays empty and both IDs stay null.
        /// </summary>
        private void GalviTec_OnObjectSelectedEvent(ICollection<Node> nodes)
        {
            IClear();
            CurrentEntityID = null;
            CurrentNodeIndex = null;

            foreach (var masterNode in nodes)
            {
                if (masterNode.SelectionState == NodeSelectionState.DirectSelected)
                {
                    CurrentEntityID = masterNode.EntityID;
                    CurrentNodeIndex = masterNode.Index;

                    Node displayNode = masterNode;

                    // ShowBody 체크 상태이고, 선택된 노드가 Part일 때만 동작
                    if (ckShowBody.Checked && !MainCtrl.Model.EnableBody && masterNode.NodeType == NodeType.Part)
                    {
                        // The body list is built only when the Part has at least one Body child;
                        // otherwise the Part itself is shown.
                        var bodies = masterNode.GetChildren().Where(c => c.NodeType == NodeType.Body).ToList();

                        if (bodies.Count > 0)
                        {
                            // The handler is detached while the items are replaced and index 0 is
                            // set, so ShowUDA does not run once from the handler and again below,
                            // which would add every row twice.
                            cbBodyNodeList.SelectedIndexChanged -= cbBodyNodeList_SelectedIndexChanged;
                            cbBodyNodeList.Items.Clear();

                            foreach (var node in bodies)
                            {
                                cbBodyNodeList.Items.Add(new ComboBoxItem(node.Name, node));
                            }

                            cbBodyNodeList.SelectedIndex = 0;
                            cbBodyNodeList.Enabled = true;
                            cbBodyNodeList.SelectedIndexChanged += cbBodyNodeList_SelectedIndexChanged;
                            displayNode = bodies[0];
                        }
                    }

                    ShowUDA(displayNode);
                    break;
                }
            }
        }

        /// <summary>
        /// Walks from node towards the root and returns the attributes of the first node that has
        /// any, setting entityID and nodeIndex to that node. With NavigateToParentNode off, only
        /// the given node is checked. A null node, or reaching past the root, gives an empty list
        /// with both outs null. Example: a Body without attributes under a Part with three yields
        /// the Part's three attributes and the Part's IDs.
        /// </summary>
        internal List<NodeAttribute> GetAttributes(Node node, out uint? entityID, out uint? nodeIndex)
        {
            bool isNavigatesToParent = MainCtrl.Object3D.UDA.NavigateToParentNode;

            entityID = null;
            nodeIndex = null;

            Queue<Node> nodeQueue = new Queue<Node>();
            nodeQueue.Enqueue(node);

            while (nodeQueue.Count > 0)
            {
                var currentNode = nodeQueue.Dequeue();

                if (currentNode == null)
                {
                    return new List<NodeAttribute>();
                }

                var attrs = currentNode.GetAttributes();

                if (attrs.Count > 0)
                {
                    entityID = currentNode.EntityID;
                    nodeIndex = currentNode.Index;
                    return attrs;
                }

                if (isNavigatesToParent)
                {
                    nodeQueue.Enqueue(currentNode.Parent);
                }
            }

            return new List<NodeAttribute>();
        }

        /// <summary>
        /// UDA 데이터 갱신
        /// </summary>
        internal void UpdateData()
        {
            if (!CurrentEntityID.HasValue || !CurrentNodeIndex.HasValue)
            {
                return;
            }

            Data.Node node = MainCtrl.Object3D.FromEntry((int)CurrentEntityID.Value, (int)CurrentNodeIndex.Value);
            if (node == null)
            {
                return;
            }

            List<Node> nodeList = new List<Node> { node._Node };
            GalviTec_OnObjectSelectedEvent(nodeList);
        }

        /// <summary>
        /// Clipboard로 복사
        /// </summary>
        public void CopyToClipboard()
        {
            if (lvUDA.Items.Count == 0)
            {
                return;
            }

            if (udaData.Count == 0)
            {
                return;
            }

            var strBuilder = new StringBuilder();

            for (var i = 0; i < udaData.Count; i++)
            {
                var key = udaData.Keys.ToList()[i];
                var value = udaData[key];

                if (i != udaData.Count - 1)
                {
                    strBuilder.AppendLine(string.Format(@"{0} : {1}", key, value));
                }
                else
                {
                    strBuilder.Append(string.Format(@"{0} : {1}", key, value));
                }
            }

            Clipboard.SetText(strBuilder.ToString());
        }

        private void lvUDA_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Default drawing is kept; odd rows (index 1, 3, ...) only get a light lavender
            // background, giving striped rows.
            e.DrawDefault = true;
            if (e.ItemIndex % 2 == 1)
            {
                e.Item.BackColor = System.Drawing.Color.FromArgb(230, 230, 255);
                e.Item.UseItemStyleForSubItems = true;
            }
        }

        private void lvUDA_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Only clears the view; it is filled again on the next selection or UDA change.
        /// </summary>
        private void ckShowBody_CheckedChanged(object sender, EventArgs e)
        {
            IClear();
        }

        private void cbBodyNodeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null after the combo box has been cleared, so this check skips
            // redrawing in that case.
            var item = cbBodyNodeList.SelectedItem as ComboBoxItem;
            if (item != null)
            {
                // Rows, groups and udaData are cleared here, without IClear, so the body combo box
                // keeps its items and stays enabled.
                lvUDA.Items.Clear();
                lvUDA.Groups.Clear();
                udaData.Clear();

                ShowUDA(item.Node);
            }
        }

        /// <summary>
        /// Stops early when nothing was found, leaving the IDs as the caller set them. Otherwise it
        /// stores the owning node's IDs and builds one list group per distinct category, then one
        /// row per attribute under its category group.
        /// </summary>
        private void ShowUDA(Node node)
        {
            uint? entityID, nodeIndex;
            var attrs = GetAttributes(node, out entityID, out nodeIndex);

            if (attrs == null || attrs.Count <= 0 || !entityID.HasValue || !nodeIndex.HasValue)
            {
                return;
            }

            CurrentEntityID = entityID;
            CurrentNodeIndex = nodeIndex;

            HashSet<string> categories = new HashSet<string>();
            foreach (var i in attrs)
                categories.Add(i.Category);

            Dictionary<string, ListViewGroup> dicCategories = new Dictionary<string, ListViewGroup>();

            foreach (string i in categories)
            {
                var group = new ListViewGroup(i);
                lvUDA.Groups.Add(group);
                dicCategories.Add(i, group);
            }

            foreach (var i in attrs)
            {
                var item = new ListViewItem(i.Name);
                item.Group = dicCategories[i.Category];
                item.SubItems.Add(i.Value);
                lvUDA.Items.Add(item);

                // A name already present from another category stays visible in the list but keeps
                // its first value in udaData.
                if (!udaData.ContainsKey(i.Name))
                {
                    udaData.Add(i.Name, i.Value);
                }
            }
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedItems();
        }

        private void lvUDA_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps the shortcut keys from reaching the list view's own key
            // handling.
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopySelectedItems();
                e.SuppressKeyPress = true;
            }

            if (e.Control && e.KeyCode == Keys.A)
            {
                foreach (ListViewItem item in lvUDA.Items)
                    item.Selected = true;

                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Each selected row becomes its sub-item texts joined by tabs, one row per line; a row "W"
        /// with value "5" gives "W", a tab, "5". TrimEnd drops the final line break, and nothing is
        /// copied if only whitespace is left.
        /// </summary>
        private void CopySelectedItems()
        {
            if (lvUDA.SelectedItems.Count == 0)
                return;

            StringBuilder sb = new StringBuilder();

            foreach (ListViewItem item in lvUDA.SelectedItems)
            {
                var columnTexts = item.SubItems.Cast<ListViewItem.ListViewSubItem>()
                                              .Select(s => s.Text);
                sb.AppendLine(string.Join("\t", columnTexts));
            }

            string copyText = sb.ToString().TrimEnd();
            if (!string.IsNullOrEmpty(copyText))
            {
                Clipboard.SetText(copyText);
            }
        }

        private void toolbarCopy_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        /// <summary>
        /// Flips the button and passes the new state to the UDA setting that GetAttributes reads;
        /// the current view is not rebuilt here.
        /// </summary>
        private void toolbarNavigateUp_Click(object sender, EventArgs e)
        {
            toolbarNavigateUp.Checked = !toolbarNavigateUp.Checked;
            MainCtrl.Object3D.UDA.NavigateToParentNode = toolbarNavigateUp.Checked;
        }

        /// <summary>
        /// New attributes always go into the "General" category of the node named by the stored
        /// IDs, which may be an ancestor of the selected node.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!CurrentEntityID.HasValue || !CurrentNodeIndex.HasValue)
            {
                return;
            }

            // The current names go to the dialog, presumably so it can reject duplicates; the
            // second argument marks add mode.
            List<string> existingNames = udaData.Keys.ToList();

            var form = new UDAItemDialog(existingNames, true);

            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string key = form.INPUT_KEY;
            string value = form.INPUT_VALUE;

            InstanceID instance = new InstanceID((int)CurrentEntityID.Value, (int)CurrentNodeIndex.Value);

            MainCtrl.Object3D.UDA.Add(instance, "General", key, value);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!CurrentEntityID.HasValue || !CurrentNodeIndex.HasValue)
            {
                return;
            }

            ListViewItem selectedItem = GetSelectedItem();
            if (selectedItem == null)
            {
                return;
            }

            // The row's group header is the attribute category, since ShowUDA names each group
            // after its category.
            string group = selectedItem.Group.Header;
            string key = selectedItem.SubItems[0].Text;
            string value = selectedItem.SubItems[1].Text;

            List<string> existingNames = udaData.Keys.ToList();

            // Edit mode: the dialog opens with the old name and value, and the category is kept
            // from the selected row.
            var form = new UDAItemDialog(existingNames, false, key, value);

            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string d_key = form.INPUT_KEY;
            string d_value = form.INPUT_VALUE;

            MainCtrl.Object3D.UDA.Update((int)CurrentEntityID.Value, (int)CurrentNodeIndex.Value, group, d_key, d_value);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!CurrentEntityID.HasValue || !CurrentNodeIndex.HasValue)
            {
                return;
            }

            ListViewItem selectedItem = GetSelectedItem();
            if (selectedItem == null)
            {
                return;
            }

            string group = selectedItem.Group.Header;
            string key = selectedItem.SubItems[0].Text;

            // Deletion needs a Yes in the confirmation box; any other answer leaves the attribute
            // in place.
            if (MessageBox.Show(string.Format(LanguageManager.GetString("M00003", "Delete Item") + " : {0}", key), "GalviTec.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                != DialogResult.Yes)
            {
                return;
            }

            MainCtrl.Object3D.UDA.Delete((int)CurrentEntityID.Value, (int)CurrentNodeIndex.Value, group, key);
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a toolbar above a horizontal split, with the Show Body check box and
        /// body combo in the fixed top panel and the owner-drawn list in the bottom. OwnerDraw is
        /// why the DrawItem and DrawColumnHeader handlers are required, and the parent-navigation
        /// button starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvUDA = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.udaContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copy = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ckShowBody = new System.Windows.Forms.CheckBox();
            this.cbBodyNodeList = new System.Windows.Forms.ComboBox();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.toolbarCopy = new System.Windows.Forms.ToolStripButton();
            this.toolbarNavigateUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.udaContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvUDA
            // 
            this.lvUDA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvUDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvUDA.FullRowSelect = true;
            this.lvUDA.GridLines = true;
            this.lvUDA.HideSelection = false;
            this.lvUDA.Location = new System.Drawing.Point(0, 0);
            this.lvUDA.Name = "lvUDA";
            this.lvUDA.OwnerDraw = true;
            this.lvUDA.Size = new System.Drawing.Size(350, 334);
            this.lvUDA.TabIndex = 4;
            this.lvUDA.UseCompatibleStateImageBehavior = false;
            this.lvUDA.View = System.Windows.Forms.View.Details;
            this.lvUDA.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvUDA_DrawColumnHeader);
            this.lvUDA.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvUDA_DrawItem);
            this.lvUDA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvUDA_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 174;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 139;
            // 
            // udaContextMenu
            // 
            this.udaContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copy});
            this.udaContextMenu.Name = "contextMenuStrip1";
            this.udaContextMenu.Size = new System.Drawing.Size(99, 26);
            // 
            // copy
            // 
            this.copy.Image = global::GalviTec.NET.Properties.Resources.Paste_16x16;
            this.copy.Name = "copy";
            this.copy.Size = new System.Drawing.Size(98, 22);
            this.copy.Text = "복사";
            this.copy.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ckShowBody);
            this.splitContainer1.Panel1.Controls.Add(this.cbBodyNodeList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvUDA);
            this.splitContainer1.Size = new System.Drawing.Size(350, 363);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 5;
            // 
            // ckShowBody
            // 
            this.ckShowBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckShowBody.AutoSize = true;
            this.ckShowBody.Location = new System.Drawing.Point(3, 5);
            this.ckShowBody.Name = "ckShowBody";
            this.ckShowBody.Size = new System.Drawing.Size(155, 16);
            this.ckShowBody.TabIndex = 1;
            this.ckShowBody.Text = "Show Body (Part Only)";
            this.ckShowBody.UseVisualStyleBackColor = true;
            this.ckShowBody.CheckedChanged += new System.EventHandler(this.ckShowBody_CheckedChanged);
            // 
            // cbBodyNodeList
            // 
            this.cbBodyNodeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBodyNodeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBodyNodeList.FormattingEnabled = true;
            this.cbBodyNodeList.Location = new System.Drawing.Point(171, 3);
            this.cbBodyNodeList.Name = "cbBodyNodeList";
            this.cbBodyNodeList.Size = new System.Drawing.Size(176, 20);
            this.cbBodyNodeList.TabIndex = 0;
            this.cbBodyNodeList.SelectedIndexChanged += new System.EventHandler(this.cbBodyNodeList_SelectedIndexChanged);
            // 
            // toolbar
            // 
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarCopy,
            this.toolbarNavigateUp,
            this.toolStripSeparator1,
            this.btnAdd,
            this.btnEdit,
            this.btnDelete});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(350, 25);
            this.toolbar.TabIndex = 6;
            this.toolbar.Text = "Toolbar";
            // 
            // toolbarCopy
            // 
            this.toolbarCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarCopy.Image = global::GalviTec.NET.Properties.Resources.Copy_16x16;
            this.toolbarCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarCopy.Name = "toolbarCopy";
            this.toolbarCopy.Size = new System.Drawing.Size(23, 22);
            this.toolbarCopy.Text = "Copy To Clipboard";
            this.toolbarCopy.Click += new System.EventHandler(this.toolbarCopy_Click);
            // 
            // toolbarNavigateUp
            // 
            this.toolbarNavigateUp.Checked = true;
            this.toolbarNavigateUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolbarNavigateUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarNavigateUp.Image = global::GalviTec.NET.Properties.Resources.Up_16x16;
            this.toolbarNavigateUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarNavigateUp.Name = "toolbarNavigateUp";
            this.toolbarNavigateUp.Size = new System.Drawing.Size(23, 22);
            this.toolbarNavigateUp.Text = "Automatic discovery of parent nodes";
            this.toolbarNavigateUp.Click += new System.EventHandler(this.toolbarNavigateUp_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = global::GalviTec.NET.Properties.Resources.Command_Add_16x16;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEdit.Image = global::GalviTec.NET.Properties.Resources.Command_Rename_16x16;
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 22);
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // UDAControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolbar);
            this.Name = "UDAControl";
            this.Size = new System.Drawing.Size(350, 388);
            this.udaContextMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pairs a body node with the name the combo box displays, so the selection handler can get
        /// the node back.
        /// </summary>
        private class ComboBoxItem
        {
            public string DisplayName { get; }
            public Node Node { get; }

            public ComboBoxItem(string displayName, Node node)
            {
                DisplayName = displayName;
                Node = node;
            }
        }
        
    }
}
