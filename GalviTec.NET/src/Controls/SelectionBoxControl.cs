/*
 * Shows the document's selection boxes (spaces held by Core.SpaceManager) in a list grouped by
 * category, and lets the user select, rename, recolor, regroup, show, hide, delete and zoom to
 * them. Changes flow in both directions: clicks in the list push selection into the SpaceManager,
 * and SpaceManager events rebuild the list through UpdateSelectionBoxList. Two UpdateGuard
 * instances stop these two paths from re-entering each other. Focus mode hides every space but one
 * and clips the scene to that space with a hidden box section whose ID is kept in _focusSectionID.
 * The control needs the internal constructor and a call to Initialize before it reacts to
 * SpaceManager events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalviTec.Markup;
using GalviTec.NET.Dialogs;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Manager;
    /// <summary>
    /// Keeps the control out of the designer toolbox; it is built in code with a GalviTecControl.
    /// </summary>
    [ToolboxItem(false)]
    public class SelectionBoxControl : UserControl
    {
        /// <summary>
        /// Backing flag for IsFocusModeEnabled; the SpaceManager Closed handler also resets it
        /// directly, which skips the setter's show-all and section cleanup.
        /// </summary>
        private bool _isFocusModeEnabled;
        /// <summary>
        /// ID of the hidden InBox section made by SetFocusSpace, or null when no focus section
        /// exists; DeleteFocusSection looks it up again rather than keeping a Section reference.
        /// </summary>
        private uint? _focusSectionID;

        private IContainer components;
        private ListView listViewSelectionBoxes;
        private ColumnHeader columnHeaderName;
        private ContextMenuStrip contextMenuStripSelectionBox;
        private ToolStripMenuItem toolStripMenuItemSearchNodes;
        private ToolStripSeparator toolStripSeparator0;
        private ToolStripMenuItem toolStripMenuItemChangeName;
        private ToolStripMenuItem toolStripMenuItemChangeCategory;
        private ToolStripMenuItem toolStripMenuItemChangeColor;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemDepthTest;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemShow;
        private ToolStripMenuItem toolStripMenuItemHide;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItemDelete;

        /// <summary>
        /// While its IsActive is true, the list is being rebuilt, and selection changes raised by
        /// that rebuild are ignored.
        /// </summary>
        private readonly UpdateGuard _updateGuard = new UpdateGuard();
        /// <summary>
        /// While its IsActive is true, the list's own selection is being pushed into the
        /// SpaceManager, and the rebuild requests this triggers are skipped.
        /// </summary>
        private readonly UpdateGuard _selectGuard = new UpdateGuard();

        public SelectionBoxControl()
        {
            // The public parameterless constructor leaves MainCtrl null, and most handlers return
            // early in that case.
            InitializeComponent();
        }

        internal SelectionBoxControl(GalviTecControl mainCtrl)
        : this()
        {
            MainCtrl = mainCtrl;
            SetLanguage();

            // Before the menu opens, the callback refreshes item states from the current
            // selection. Search and rename need exactly one selected row, and the depth-test check
            // shows only when at least one valid space is selected and every one has depth testing
            // on.
            ListViewContextMenuBehavior.Attach(listViewSelectionBoxes, contextMenuStripSelectionBox, () =>
            {
                var selectedSpaces = GetSelectedSpaces();
                toolStripMenuItemSearchNodes.Enabled = listViewSelectionBoxes.SelectedItems.Count == 1;
                toolStripMenuItemChangeName.Enabled = listViewSelectionBoxes.SelectedItems.Count == 1;
                toolStripMenuItemDepthTest.Checked = selectedSpaces.Any() && selectedSpaces.All(space => space.IsDepthTestEnabled);
            });
        }

        #region properties

        private GalviTecControl MainCtrl { get; set; }
        /// <summary>
        /// Shortcut to the engine core; reading it with a null MainCtrl throws, which is why
        /// callers test MainCtrl first.
        /// </summary>
        private Core Core { get { return this.MainCtrl.CoreCtrl.VIZCore; } }

        /// <summary>
        /// Turning the mode on focuses the first selected space, if there is one. Turning it off
        /// makes every space visible again and removes the focus section.
        /// </summary>
        internal bool IsFocusModeEnabled
        {
            get
            {
                return _isFocusModeEnabled;
            }
            set
            {
                _isFocusModeEnabled = value;

                if (_isFocusModeEnabled)
                {
                    var focusSpace = Core.SpaceManager.Spaces.FirstOrDefault(space => space.IsSelected);
                    if (focusSpace != null)
                        SetFocusSpace(focusSpace);
                }
                else
                {
                    // Render views stay locked while visibility and sections change together; the
                    // finally block unlocks them even if a step throws.
                    Core.ViewManager.LockRenderViews();
                    try
                    {
                        this.Core.SpaceManager.SetSpacesVisible(this.Core.SpaceManager.Spaces, true);
                        DeleteFocusSection();
                    }
                    finally
                    {
                        Core.ViewManager.UnlockRenderViews();
                    }
                }
            }
        }

        /// <summary>
        /// Hides all spaces, shows only the given one, and replaces any earlier focus section with
        /// an invisible InBox section built from the space's bounding box.
        /// </summary>
        private void SetFocusSpace(Space space)
        {
            Core.ViewManager.LockRenderViews();
            try
            {
                this.Core.SpaceManager.SetSpacesVisible(this.Core.SpaceManager.Spaces, false);
                space.IsVisible = true;

                // The previous section must be removed first, or each focus change would leave
                // another clipping section behind.
                DeleteFocusSection();

                var section = this.Core.SectionManager.CreateBoxSection(SectionDirection.InBox, space.BoundingBox);
                if (section != null)
                {
                    // The section only clips; it is hidden so its box is not drawn over the
                    // focused space.
                    section.IsVisible = false;
                    _focusSectionID = section.ID;
                }
            }
            finally
            {
                Core.ViewManager.UnlockRenderViews();
            }
        }

        /// <summary>
        /// Deletes the section recorded in _focusSectionID if it still exists, then clears the ID
        /// either way, so a repeated call does nothing.
        /// </summary>
        private void DeleteFocusSection()
        {
            if (_focusSectionID.HasValue == false)
                return;

            var focusSection = this.Core.SectionManager.Sections.FirstOrDefault(s => s.ID == _focusSectionID.Value);
            if (focusSection != null)
                this.Core.SectionManager.DeleteSections(new List<Section>() { focusSection });

            _focusSectionID = null;
        }
        #endregion properties

        internal void SetLanguage()
        {
            // When no language data is loaded, the designer's fallback texts stay in place.
            if (LanguageManager.IsLoaded() == false)
                return;

            columnHeaderName.Text = LanguageManager.GetString("T0203", "이름");
            toolStripMenuItemSearchNodes.Text = LanguageManager.GetString("T01592", "이 박스로 노드 검색");
            toolStripMenuItemChangeName.Text = LanguageManager.GetString("T0807", "이름 변경");
            toolStripMenuItemChangeCategory.Text = LanguageManager.GetString("T01589", "카테고리 변경");
            toolStripMenuItemChangeColor.Text = LanguageManager.GetString("T01590", "색상 변경");
            toolStripMenuItemDepthTest.Text = LanguageManager.GetString("T01591", "깊이 테스트");
            toolStripMenuItemShow.Text = LanguageManager.GetString("T01521", "보이기");
            toolStripMenuItemHide.Text = LanguageManager.GetString("T01522", "숨기기");
            toolStripMenuItemDelete.Text = LanguageManager.GetString("T00977", "삭제");
        }

        internal void Initialize()
        {
            // Closing the space set drops the focus state without deleting a section, then
            // rebuilds the list.
            this.Core.SpaceManager.Closed += (sender, e) =>
            {
                _focusSectionID = null;
                _isFocusModeEnabled = false;
                UpdateSelectionBoxList();
            };

            this.Core.SpaceManager.Created += (sender, e) =>
            {
                UpdateSelectionBoxList();
            };

            this.Core.SpaceManager.Deleted += (sender, e) =>
            {
                UpdateSelectionBoxList();
            };

            this.Core.SpaceManager.Selected += (sender, e) =>
            {
                UpdateSelectionBoxList();
            };

            this.Core.SpaceManager.Deselected += (sender, e) =>
            {
                UpdateSelectionBoxList();
            };
        }

        /// <summary>
        /// Rebuilds every row from SpaceManager.Spaces, carrying each space's selection state into
        /// the row. Calls from other threads are re-posted to the UI thread.
        /// </summary>
        internal void UpdateSelectionBoxList()
        {
            if (MainCtrl == null || this.IsDisposed) return;

            if (this.InvokeRequired) { this.BeginInvoke(new MethodInvoker(UpdateSelectionBoxList)); return; }
            // Skipped while the selection handler is writing selection into spaces; otherwise its
            // Selected and Deselected events would rebuild the list in the middle of that handler.
            if (_selectGuard.IsActive) return;

            // Clearing and re-adding rows with Selected set raises SelectedIndexChanged, which
            // _updateGuard makes the handler ignore, so the rebuild does not feed selection back
            // into the spaces.
            using (_updateGuard.Begin())
            {
                this.listViewSelectionBoxes.BeginUpdate();
                try
                {
                    this.listViewSelectionBoxes.Items.Clear();
                    this.listViewSelectionBoxes.Groups.Clear();

                    // First pass makes one group per distinct non-empty category, in order of
                    // first appearance. For example, categories "A", "", "B", "A" give groups A
                    // and B.
                    var groups = new Dictionary<string, ListViewGroup>();
                    foreach (var space in this.Core.SpaceManager.Spaces)
                    {
                        if (string.IsNullOrEmpty(space.Category))
                            continue;

                        if (groups.ContainsKey(space.Category) == false)
                        {
                            var group = new ListViewGroup(space.Category);
                            this.listViewSelectionBoxes.Groups.Add(group);
                            groups.Add(space.Category, group);
                        }
                    }

                    // Second pass adds a row for each space; groups[...] cannot miss because the
                    // first pass covered every non-empty category in the same collection. Spaces
                    // with an empty category get no group.
                    foreach (var space in this.Core.SpaceManager.Spaces)
                    {
                        var item = new ListViewItem()
                        {
                            Tag = space,
                            Selected = space.IsSelected,
                            Text = space.Name
                        };

                        if (string.IsNullOrEmpty(space.Category) == false)
                            item.Group = groups[space.Category];

                        this.listViewSelectionBoxes.Items.Add(item);
                    }
                }
                finally
                {
                    this.listViewSelectionBoxes.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Clears only the rows and groups; the spaces themselves are untouched.
        /// </summary>
        internal void IClear()
        {
            listViewSelectionBoxes.Items.Clear();
            listViewSelectionBoxes.Groups.Clear();
        }
        #region selection boxes

        /// <summary>
        /// 선택상자 생성 (UI 진입점)
        /// </summary>
        internal void CreateSelectionBoxInteractive()
        {
            // Does nothing without a main control or an open file, or when the name prompt is
            // cancelled.
            if (MainCtrl == null)
                return;
            if (this.Core.IsFileOpened == false)
                return;
            if (TryGetText(LanguageManager.GetString("T01597", "선택상자 생성"),
                    LanguageManager.GetString("T0203", "이름"),
                    string.Empty, out var name) == false)
                return;

            BoundingBox3 bbox;
            // The box comes from the selected root nodes if any, otherwise from the whole scene's
            // bounding box.
            var query = this.Core.Scene.Query(NodeFilter.SelectedRoot);
            if (query.NodeCount != 0)
                bbox = query.GetNodesBoundingBox();
            else
                bbox = this.Core.Scene.GetBoundingBox();

            // Expand(+1) is applied before the box is registered with MainCtrl.SelectionBox under
            // the entered name.
            bbox.Expand(+1);

            MainCtrl.SelectionBox.Add(new BoundBox3D(bbox), name);
        }

        /// <summary>
        /// Maps selected rows back to spaces, dropping rows whose space has since left
        /// SpaceManager.Spaces, for example after a delete the list has not yet shown.
        /// </summary>
        private List<Space> GetSelectedSpaces()
        {
            return listViewSelectionBoxes.SelectedItems.Cast<ListViewItem>()
                                         .Select(item => item.Tag as Space)
                                         .Where(space => space != null && this.Core.SpaceManager.Spaces.Contains(space))
                                         .ToList();
        }

        /// <summary>
        /// In focus mode only the first selected row counts and becomes the focused space.
        /// Otherwise all spaces are deselected, then each selected row's space is selected, so the
        /// SpaceManager selection matches the list exactly.
        /// </summary>
        private void listViewSelectionBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MainCtrl == null)
                return;
            if (_updateGuard.IsActive)
                return;

            using (_selectGuard.Begin())
            {
                if (IsFocusModeEnabled)
                {
                    Space space = listViewSelectionBoxes.SelectedItems.Count > 0 ? listViewSelectionBoxes.SelectedItems[0].Tag as Space : null;
                    if (space != null)
                        SetFocusSpace(space);
                }
                else
                {
                    Core.ViewManager.LockRenderViews();
                    try
                    {
                        this.Core.SpaceManager.SelectSpaces(this.Core.SpaceManager.Spaces, false);

                        foreach (ListViewItem item in this.listViewSelectionBoxes.SelectedItems)
                        {
                            var space = item.Tag as Space;
                            if (space != null)
                                space.IsSelected = true;
                        }
                    }
                    finally
                    {
                        Core.ViewManager.UnlockRenderViews();
                    }
                }
            }
        }

        private void listViewSelectionBoxes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (MainCtrl == null)
                return;
            // Only a double-click on a row whose space still exists moves the active camera; Fit
            // is given the space's bounds and a half-second duration.
            var item = this.listViewSelectionBoxes.GetItemAt(e.X, e.Y);
            if (item == null)
                return;
            var space = item.Tag as Space;
            if (space == null || this.Core.SpaceManager.Spaces.Contains(space) == false)
                return;
            Core.ViewManager.ActiveView.Camera.Fit(space.BoundingBox, TimeSpan.FromSeconds(.5));
        }

        private void listViewSelectionBoxes_KeyDown(object sender, KeyEventArgs e)
        {
            if (MainCtrl == null)
                return;
            if (e.KeyCode != Keys.Delete)
                return;
            // Marked handled so the list does not also process the Delete key.
            e.Handled = true;
            DeleteSelectedSpaces();
        }

        /// <summary>
        /// Shared Click handler for every menu item; it acts on the still-valid selected spaces and
        /// does nothing when none remain.
        /// </summary>
        private void toolStripMenuItemSelectionBox_Click(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;

            var selectedSpaces = GetSelectedSpaces();
            if (selectedSpaces.Count == 0)
                return;

            if (sender == this.toolStripMenuItemSearchNodes)
            {
                var space = selectedSpaces[0];
                MainCtrl.Object3D.Find.ShowQuickSearchDialog(this.FindForm(), space.BoundingBox);
                return;
            }
            if (sender == this.toolStripMenuItemChangeName)
            {
                var space = selectedSpaces[0];
                if (TryGetText(LanguageManager.GetString("T0807", "이름 변경"),
                        LanguageManager.GetString("T0203", "이름"),
                        space.Name, out string newName) == false)
                    return;

                // A space registered with MainCtrl.SelectionBox is renamed through its ID with
                // SetLabel.
                var ids = MainCtrl.SelectionBox.ReturnSelectionBoxIDs(new List<Space> { space });
                if (ids.Count > 0)
                    MainCtrl.SelectionBox.SetLabel(ids[0], newName);
                else
                    space.Name = newName; // 등록되지 않은 임시 Space는 로컬 변경만

                UpdateSelectionBoxList();
                return;
            }
            if (sender == this.toolStripMenuItemChangeCategory)
            {
                var defaultCategory = string.Empty;
                // The dialog is prefilled only when one space is selected; with several, it starts
                // empty. An empty result removes the spaces from every group on the next rebuild.
                if (selectedSpaces.Count == 1)
                    defaultCategory = selectedSpaces[0].Category;

                if (TryGetText(LanguageManager.GetString("T01589", "카테고리 변경"),
                        LanguageManager.GetString("T01503", "카테고리"),
                        defaultCategory, out string newCategory) == false)
                    return;

                foreach (var space in selectedSpaces)
                    space.Category = newCategory;

                UpdateSelectionBoxList();
                return;
            }
            if (sender == this.toolStripMenuItemChangeColor)
            {
                // With several spaces selected, the dialog starts at white instead of any one
                // space's color.
                var defaultColor = System.Drawing.Color.White;
                if (selectedSpaces.Count == 1)
                    defaultColor = selectedSpaces[0].FaceFillColor.ToColor();

                using (var dlg = new ColorAlphaDialog())
                {
                    dlg.Color = defaultColor;
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;

                    var fillColor = new Color4(dlg.Color);
                    // The outline keeps the chosen RGB but always uses alpha 0.8; the fill keeps
                    // the alpha chosen in the dialog.
                    var lineColor = new Color4(fillColor.R, fillColor.G, fillColor.B, 0.8f);
                    Core.SpaceManager.SetSpacesColor(selectedSpaces, lineColor, fillColor);
                }
            }
            else if (sender == this.toolStripMenuItemDepthTest)
            {
                // Sets all selected spaces to one value: if every one has depth testing on, all
                // are turned off; otherwise all are turned on. For example, one on and one off
                // gives All false, so both are set to true.
                bool newValue = !selectedSpaces.All(space => space.IsDepthTestEnabled);

                Core.ViewManager.LockRenderViews();
                try
                {
                    foreach (var space in selectedSpaces)
                        space.IsDepthTestEnabled = newValue;
                }
                finally
                {
                    Core.ViewManager.UnlockRenderViews();
                }
            }
            else if (sender == this.toolStripMenuItemShow)
            {
                Core.SpaceManager.SetSpacesVisible(selectedSpaces, true);
                UpdateSelectionBoxList();
            }
            else if (sender == this.toolStripMenuItemHide)
            {
                Core.SpaceManager.SetSpacesVisible(selectedSpaces, false);
                UpdateSelectionBoxList();
            }
            else if (sender == this.toolStripMenuItemDelete)
            {
                DeleteSelectedSpaces();
            }
        }

        /// <summary>
        /// Shared by the Delete key and the Delete menu item; the list is rebuilt right after the
        /// spaces are removed.
        /// </summary>
        private void DeleteSelectedSpaces()
        {
            var selectedSpaces = GetSelectedSpaces();
            if (selectedSpaces.Count == 0)
                return;

            Core.SpaceManager.DeleteSpaces(selectedSpaces);
            UpdateSelectionBoxList();
        }

        /// <summary>
        /// Shows a small modal text prompt. It returns false and a null result on cancel or Esc,
        /// and true when OK or Enter is used.
        /// </summary>
        private bool TryGetText(string title, string label, string initial, out string result)
        {
            result = null;
            using (var form = new Form())
            {
                var lbl = new Label();
                var textBox = new TextBox();
                var btnOk = new Button();
                var btnCancel = new Button();

                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new System.Drawing.Size(320, 100);

                lbl.Text = label;
                lbl.AutoSize = true;
                lbl.Location = new System.Drawing.Point(12, 12);

                textBox.Text = initial ?? string.Empty;
                textBox.Location = new System.Drawing.Point(12, 32);
                textBox.Width = 296;

                btnOk.Text = LanguageManager.GetString("T0002", "확인");
                btnOk.DialogResult = DialogResult.OK;
                btnOk.Location = new System.Drawing.Point(152, 66);

                btnCancel.Text = LanguageManager.GetString("T0004", "취소");
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Location = new System.Drawing.Point(233, 66);

                form.Controls.Add(lbl);
                form.Controls.Add(textBox);
                form.Controls.Add(btnOk);
                form.Controls.Add(btnCancel);
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;

                // The starting text is fully selected so typing replaces it.
                textBox.SelectAll();
                if (form.ShowDialog(this) != DialogResult.OK)
                    return false;

                // Untouched text is returned as it was, spaces included; edited text is trimmed.
                // For example, initial " A " left alone returns " A ", and a typed " B " returns
                // "B".
                result = textBox.Text == (initial ?? string.Empty)
                    ? textBox.Text
                    : textBox.Text.Trim();
                return true;
            }
        }
        #endregion selection boxes

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it frees the menu along with the
            // control.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a single-column details list that fills the control and keeps its selection
        /// visible without focus. It attaches the context menu items in display order, and every
        /// item uses the one shared Click handler that branches on sender. The texts set here are
        /// fallbacks that SetLanguage replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.listViewSelectionBoxes = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.contextMenuStripSelectionBox = new ContextMenuStrip(this.components);
            this.toolStripMenuItemSearchNodes = new ToolStripMenuItem();
            this.toolStripSeparator0 = new ToolStripSeparator();
            this.toolStripMenuItemChangeName = new ToolStripMenuItem();
            this.toolStripMenuItemChangeCategory = new ToolStripMenuItem();
            this.toolStripMenuItemChangeColor = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripMenuItemDepthTest = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripMenuItemShow = new ToolStripMenuItem();
            this.toolStripMenuItemHide = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripMenuItemDelete = new ToolStripMenuItem();
            this.contextMenuStripSelectionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewSelectionBoxes
            // 
            this.listViewSelectionBoxes.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName });
            this.listViewSelectionBoxes.Dock = DockStyle.Fill;
            this.listViewSelectionBoxes.FullRowSelect = true;
            this.listViewSelectionBoxes.HideSelection = false;
            this.listViewSelectionBoxes.Location = new System.Drawing.Point(0, 0);
            this.listViewSelectionBoxes.Name = "listViewSelectionBoxes";
            this.listViewSelectionBoxes.Size = new System.Drawing.Size(370, 505);
            this.listViewSelectionBoxes.TabIndex = 0;
            this.listViewSelectionBoxes.UseCompatibleStateImageBehavior = false;
            this.listViewSelectionBoxes.View = System.Windows.Forms.View.Details;
            this.listViewSelectionBoxes.SelectedIndexChanged += new EventHandler(this.listViewSelectionBoxes_SelectedIndexChanged);
            this.listViewSelectionBoxes.KeyDown += new KeyEventHandler(this.listViewSelectionBoxes_KeyDown);
            this.listViewSelectionBoxes.MouseDoubleClick += new MouseEventHandler(this.listViewSelectionBoxes_MouseDoubleClick);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "이름";
            this.columnHeaderName.Width = 280;
            // 
            // contextMenuStripSelectionBox
            // 
            this.contextMenuStripSelectionBox.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemSearchNodes,
                this.toolStripSeparator0,
                this.toolStripMenuItemChangeName,
                this.toolStripMenuItemChangeCategory,
                this.toolStripMenuItemChangeColor,
                this.toolStripSeparator1,
                this.toolStripMenuItemDepthTest,
                this.toolStripSeparator2,
                this.toolStripMenuItemShow,
                this.toolStripMenuItemHide,
                this.toolStripSeparator3,
                this.toolStripMenuItemDelete});
            this.contextMenuStripSelectionBox.Name = "contextMenuStripSelectionBox";
            this.contextMenuStripSelectionBox.Size = new System.Drawing.Size(181, 176);
            // 
            // toolStripMenuItemSearchNodes
            // 
            this.toolStripMenuItemSearchNodes.Name = "toolStripMenuItemSearchNodes";
            this.toolStripMenuItemSearchNodes.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSearchNodes.Text = "이 박스로 노드 검색";
            this.toolStripMenuItemSearchNodes.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // toolStripSeparator0
            // 
            this.toolStripSeparator0.Name = "toolStripSeparator0";
            this.toolStripSeparator0.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemChangeName
            // 
            this.toolStripMenuItemChangeName.Name = "toolStripMenuItemChangeName";
            this.toolStripMenuItemChangeName.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemChangeName.Text = "이름 변경";
            this.toolStripMenuItemChangeName.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // toolStripMenuItemChangeCategory
            // 
            this.toolStripMenuItemChangeCategory.Name = "toolStripMenuItemChangeCategory";
            this.toolStripMenuItemChangeCategory.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemChangeCategory.Text = "카테고리 변경";
            this.toolStripMenuItemChangeCategory.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // toolStripMenuItemChangeColor
            // 
            this.toolStripMenuItemChangeColor.Name = "toolStripMenuItemChangeColor";
            this.toolStripMenuItemChangeColor.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemChangeColor.Text = "색상 변경";
            this.toolStripMenuItemChangeColor.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // toolStripMenuItemDepthTest
            // 
            this.toolStripMenuItemDepthTest.Name = "toolStripMenuItemDepthTest";
            this.toolStripMenuItemDepthTest.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDepthTest.Text = "깊이 테스트";
            this.toolStripMenuItemDepthTest.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemShow
            // 
            this.toolStripMenuItemShow.Name = "toolStripMenuItemShow";
            this.toolStripMenuItemShow.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemShow.Text = "보이기";
            this.toolStripMenuItemShow.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // toolStripMenuItemHide
            // 
            this.toolStripMenuItemHide.Name = "toolStripMenuItemHide";
            this.toolStripMenuItemHide.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemHide.Text = "숨기기";
            this.toolStripMenuItemHide.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDelete.Text = "삭제";
            this.toolStripMenuItemDelete.Click += new EventHandler(this.toolStripMenuItemSelectionBox_Click);
            // 
            // SelectionBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listViewSelectionBoxes);
            this.Name = "SelectionBoxControl";
            this.Size = new System.Drawing.Size(370, 505);
            this.contextMenuStripSelectionBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
