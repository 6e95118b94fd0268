/*
 * Shows the sections held by the core's section manager as rows of a details list view (name, axis
 * direction, enabled, visible), and lets the user select, toggle, show, hide, delete and search by
 * them. Each time the manager reports a change, UpdateSectionList rebuilds every row from the
 * manager's section collection. Each row's Tag holds a section ID, which FindSection uses to map
 * the row back to the live Section. Changes to the list selection are debounced by a 30 ms timer
 * and then written into the sections' IsSelected flags. Two guards stop the list and the manager
 * from triggering each other in a loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalviTec.Markup;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Event;
    using GalviTec.NET.Manager;
    /// <summary>
    /// ToolboxItem(false) keeps this control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class SectionControl : UserControl
    {
        /// <summary>
        /// The host control. Every path into the core goes through it. The parameterless
        /// constructor leaves it null, and IsSectionUnavailable then reports the sections as
        /// unavailable.
        /// </summary>
        private GalviTecControl MainCtrl { get; set; }
        internal Core galvitec;
        /// <summary>
        /// Set only by the internal constructor. ReleaseEvent removes the handlers that this
        /// constructor attached to it.
        /// </summary>
        internal SectionManager _SectionManager;
        /// <summary>
        /// Active while UpdateSectionList clears and refills the list. The list can raise
        /// SelectedIndexChanged during that work, and the handler ignores it so a rebuild is not
        /// written back into the sections' selection.
        /// </summary>
        readonly UpdateGuard _updateGuard = new UpdateGuard();
        /// <summary>
        /// Active while SyncSectionSelectionFromListView writes IsSelected. The manager's
        /// SelectionChanged handlers skip the rebuild while it is active, because a rebuild would
        /// clear listViewSections.SelectedItems while that loop is still enumerating it.
        /// </summary>
        readonly UpdateGuard _syncSelectionGuard = new UpdateGuard();
        /// <summary>
        /// Debounces selection changes. Each SelectedIndexChanged restarts it, so Ctrl+A on five
        /// rows raises five events but produces only one sync.
        /// </summary>
        readonly Timer _selectionSyncTimer;

        /// <summary>
        /// True when there is no host, the core is disposed, CoreCtrl has no Section, or that
        /// Section reports no opened file.
        /// </summary>
        bool IsSectionUnavailable
        {
            get
            {
                if (MainCtrl == null || MainCtrl.IsCoreDisposed) return true;

                var sm = MainCtrl.CoreCtrl?.Section;
                return sm == null || !sm.IsFileOpenedSafe();
            }
        }

        /// <summary>
        /// Returns null for a null row, a Tag that is not a boxed uint, unavailable sections, or an
        /// ID that no longer matches any section (for example, after a deletion the list has not
        /// yet shown). Otherwise it does a linear search by ID.
        /// </summary>
        Section FindSection(ListViewItem item)
        {
            if (item == null) return null;
            if (!(item.Tag is uint)) return null;
            if (IsSectionUnavailable) return null;

            var id = (uint)item.Tag;
            return MainCtrl.CoreCtrl.VIZCore.SectionManager.Sections
                .FirstOrDefault(s => s.ID == id);
        }

        /// <summary>
        /// MainCtrl stays null and no context-menu behavior is attached, so UpdateSectionList only
        /// clears the list.
        /// </summary>
        public SectionControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to the column headers and menu
            // items created there.
            SetSectionControl();

            _selectionSyncTimer = new Timer();
            _selectionSyncTimer.Interval = 30;
            _selectionSyncTimer.Tick += (sender, e) =>
            {
                // The timer is stopped first so that each burst of selection changes produces
                // exactly one tick.
                _selectionSyncTimer.Stop();
                SyncSectionSelectionFromListView();
            };
        }

        /// <summary>
        /// The callback passed to Attach recomputes the menu state from the current selection.
        /// Search is enabled only when exactly one row is selected and it maps to a Box section.
        /// Enable is checked only when at least one section is selected and all of them are
        /// enabled. The Count check is needed because All returns true on an empty list.
        /// </summary>
        public SectionControl(GalviTecControl mainCtrl)
        {
            InitializeComponent();
            SetSectionControl();

            MainCtrl = mainCtrl;

            _selectionSyncTimer = new Timer();
            _selectionSyncTimer.Interval = 30;
            _selectionSyncTimer.Tick += (sender, e) =>
            {
                _selectionSyncTimer.Stop();
                SyncSectionSelectionFromListView();
            };

            ListViewContextMenuBehavior.Attach(listViewSections, contextMenuStripSection, () =>
            {
                var selection = GetSelectedSections();
                var selectedSection = listViewSections.SelectedItems.Count == 1
                    ? FindSection(listViewSections.SelectedItems[0])
                    : null;

                toolStripMenuItemSearchNodes.Enabled = selectedSection != null
                    && selectedSection.Type == SectionType.Box;
                toolStripMenuItemEnable.Checked = selection.Count > 0
                    && selection.All(s => s.IsEnabled);
            });
        }

        /// <summary>
        /// The host is taken from manager.VIZCtrl. The two handlers subscribed here stay attached
        /// until ReleaseEvent is called.
        /// </summary>
        internal SectionControl(Core vizcore, SectionManager manager)
        {
            InitializeComponent();
            SetSectionControl();

            this.galvitec = vizcore;
            this._SectionManager = manager;
            MainCtrl = manager.VIZCtrl;

            _selectionSyncTimer = new Timer();
            _selectionSyncTimer.Interval = 30;
            _selectionSyncTimer.Tick += (sender, e) =>
            {
                _selectionSyncTimer.Stop();
                SyncSectionSelectionFromListView();
            };

            // 단면 이벤트 핸들러
            _SectionManager.OnSectionEvent += SectionManager_OnSectionEvent;
            _SectionManager.OnSectionAfterAddEvent += SectionManager_OnSectionAfterAddEvent;
        }

        /// <summary>
        /// SectionControl 컨트롤 언어팩 설정
        /// </summary>
        internal void SetSectionControl()
        {
            // If no language pack is loaded, the texts set in InitializeComponent are kept.
            if (LanguageManager.IsLoaded() == false)
            {
                return;
            }

            // Column indexes 0 to 3 follow the order in which InitializeComponent adds the
            // columns: name, axis, enabled, visible.
            this.listViewSections.Columns[0].Text = LanguageManager.GetString("CON0388", "단면 이름");
            this.listViewSections.Columns[1].Text = LanguageManager.GetString("CON0389", "축 방향");
            this.listViewSections.Columns[2].Text = LanguageManager.GetString("CON0390", "활성화");
            this.listViewSections.Columns[3].Text = LanguageManager.GetString("CON0391", "가시화");
            this.toolStripMenuItemSearchNodes.Text = LanguageManager.GetString("T01592", "이 박스로 노드 검색");
            this.toolStripMenuItemEnable.Text = LanguageManager.GetString("CM0115", "활성화");
            this.toolStripMenuItemShow.Text = LanguageManager.GetString("T01521", "보이기");
            this.toolStripMenuItemHide.Text = LanguageManager.GetString("T01522", "숨기기");
            this.toolStripMenuItemDelete.Text = LanguageManager.GetString("T00977", "삭제");
        }

        /// <summary>
        /// Subscribes a list rebuild to every manager notification. MainCtrl.CoreCtrl is
        /// dereferenced directly, so the host must be set. Each call adds another set of anonymous
        /// handlers that cannot be removed, so a second call makes every event rebuild the list
        /// twice.
        /// </summary>
        internal void Initialize()
        {
            MainCtrl.CoreCtrl.VIZCore.SectionManager.Loaded += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.Closed += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.Created += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.Deleted += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.EnabledChanged += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.VisibilityChanged += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.SelectionChanged += (sender, e) =>
            {
                // Skipped while this control is writing the selection itself, because that write
                // is what raised the event.
                if (!_syncSelectionGuard.IsActive)
                {
                    UpdateSectionList();
                }
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.Flipped += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.DirectionChanged += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.Restored += (sender, e) =>
            {
                UpdateSectionList();
            };
            MainCtrl.CoreCtrl.VIZCore.SectionManager.Imported += (sender, e) =>
            {
                UpdateSectionList();
            };

        }

        /// <summary>
        /// Clears the list and rebuilds every row from the manager's sections, all inside
        /// _updateGuard. When the sections are unavailable, the list is left empty.
        /// </summary>
        internal void UpdateSectionList()
        {
            using (_updateGuard.Begin())
            {
                listViewSections.Items.Clear();
                if (IsSectionUnavailable) return;

                int iCnt = 0;

                foreach (var item in MainCtrl.CoreCtrl.VIZCore.SectionManager.Sections)
                {
                    // The row copies the section's IsSelected, so the list mirrors the manager's
                    // selection after each rebuild.
                    ListViewItem li = new ListViewItem { Selected = item.IsSelected };
                    // The name is the type plus a running counter shared by all types. For
                    // sections [Plane, Box, Plane] this gives "Plane0", "Box1", "Plane2". The
                    // number reflects the position in the list, not the ID, so names shift after a
                    // deletion.
                    li.Text = item.Type + (iCnt++).ToString();
                    // FindSection accepts the row only if this Tag is a boxed uint.
                    li.Tag = item.ID;

                    // Image 0 is the plane icon and image 1 the box icon, matching the key names
                    // set in InitializeComponent. Every type other than Plane uses image 1.
                    if (item.Type == SectionType.Plane)
                    {
                        li.ImageIndex = 0;
                    }
                    else
                    {
                        li.ImageIndex = 1;
                    }

                    // The axis text becomes subitem 1. The enabled and visible marks that follow
                    // are subitems 2 and 3, which the double-click and sync code write to by
                    // index.
                    switch (item.Direction)
                    {
                        case SectionDirection.XPlus:
                            li.SubItems.Add("X+");
                            break;
                        case SectionDirection.XMinus:
                            li.SubItems.Add("X-");
                            break;
                        case SectionDirection.YPlus:
                            li.SubItems.Add("Y+");
                            break;
                        case SectionDirection.YMinus:
                            li.SubItems.Add("Y-");
                            break;
                        case SectionDirection.ZPlus:
                            li.SubItems.Add("Z+");
                            break;
                        case SectionDirection.ZMinus:
                            li.SubItems.Add("Z-");
                            break;
                        case SectionDirection.InBox:
                            li.SubItems.Add("InBox");
                            break;
                        case SectionDirection.OutBox:
                            li.SubItems.Add("OutBox");
                            break;
                    }

                    if (item.IsEnabled == true)
                    {
                        li.SubItems.Add("O");
                    }
                    else
                    {
                        li.SubItems.Add("X");
                    }

                    if (item.IsVisible == true)
                    {
                        li.SubItems.Add("O");
                    }
                    else
                    {
                        li.SubItems.Add("X");
                    }

                    listViewSections.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Removes only the two handlers added by the internal constructor. The handlers added by
        /// Initialize stay attached.
        /// </summary>
        internal void ReleaseEvent()
        {
            _SectionManager.OnSectionEvent -= SectionManager_OnSectionEvent;
            _SectionManager.OnSectionAfterAddEvent -= SectionManager_OnSectionAfterAddEvent;
        }

        /// <summary>
        /// Passes the added Section on to New.
        /// </summary>
        void SectionManager_OnSectionAfterAddEvent(object sender, Event.EventManager.SectionAfterAddEventArgs e)
        {
            //새로운 아이템 추가
            New(e.Item);
        }

        void SectionManager_OnSectionEvent(object sender, Event.EventManager.SectionEventArgs e)
        {
            // Six change types rebuild the list. SelectionChanged rebuilds it only when this
            // control did not cause the change. Moved and any other type leave the list as it is,
            // since the rows show no position.
            switch (e.EventType)
            {
                case SectionManager.EventType.Created:
                case SectionManager.EventType.Deleted:
                case SectionManager.EventType.EnabledChanged:
                case SectionManager.EventType.ShowChanged:
                case SectionManager.EventType.Flipped:
                case SectionManager.EventType.DirectionChanged:
                    UpdateSectionList();
                    break;
                case SectionManager.EventType.SelectionChanged:
                    if (!_syncSelectionGuard.IsActive)
                    {
                        UpdateSectionList();
                    }
                    break;
                case SectionManager.EventType.Moved:
                    break;
            }
           
        }

        internal void New(Section item)
        {
            GetTitle(item);

            ListView listView = new ListView();
            listView.Tag = item;
        }

        internal void Delete(SectionItem item)
        {
           
        }

        internal void Clear()
        {
            // Removes only the rows. The sections are untouched, and this runs outside
            // _updateGuard.
            listViewSections.Items.Clear();
        }

        /// <summary>
        /// 아이템의 이름을 가져옴
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        internal string GetTitle(Section item)
        {
            // Returns the localized label for Plane or Box, and an empty string for any other
            // type.
            string strRes = string.Empty;

            //타입 별 분류
            switch (item.Type)
            {
                case SectionType.Plane:
                    strRes = LanguageManager.GetString("CON0392", "단면");
                    break;
                case SectionType.Box:
                    strRes = LanguageManager.GetString("CON0393", "단면상자");
                    break;
                default:
                    break;
            }

            return strRes;
        }

        private void listViewSections_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes caused by a rebuild or by a sync are ignored. Any other change
            // restarts the debounce timer.
            if (_updateGuard.IsActive || _syncSelectionGuard.IsActive) return;

            _selectionSyncTimer.Stop();
            _selectionSyncTimer.Start();
        }

        /// <summary>
        /// Runs when the timer ticks. It copies the list selection into the sections and then
        /// redraws the views.
        /// </summary>
        private void SyncSectionSelectionFromListView()
        {
            // A rebuild may start between the selection event and the tick, so the guard is
            // checked again here.
            if (_updateGuard.IsActive) return;
            if (IsSectionUnavailable) return;

            using (_syncSelectionGuard.Begin())
            {
                //전체 선택 해제
                foreach (var section in MainCtrl.CoreCtrl.VIZCore.SectionManager.Sections)
                {
                    if (section.IsSelected)
                        section.IsSelected = false;
                }

                //ListView에서 선택된 항목만 선택 설정
                foreach (ListViewItem lvItem in listViewSections.SelectedItems)
                {
                    var sec = FindSection(lvItem);

                    if (sec != null)
                    {
                        // IsSelected is written only when it actually changes, which avoids extra
                        // assignments while the guard is held.
                        if (!sec.IsSelected)
                            sec.IsSelected = true;
                    
                        // Refreshes the visible column (subitem 3) from the section, since
                        // visibility can change without a rebuild reaching this row.
                        lvItem.SubItems[3].Text = sec.IsVisible ? "O" : "X";
                    }
                }
            }

            // Rendering happens after the guard is released, so the views show the final
            // selection.
            MainCtrl.CoreCtrl.VIZCore.ViewManager.RenderViews();
        }

        /// <summary>
        /// Flips IsEnabled for every selected row, then writes the value read back into subitem 2.
        /// For example, an enabled section becomes disabled and its cell shows "X".
        /// </summary>
        private void listViewSections_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            foreach (ListViewItem li in listViewSections.SelectedItems)
            {
                Section sec = FindSection(li);
                if (sec != null)
                {
                    if (sec.IsEnabled == false)
                    {
                        sec.IsEnabled = true;
                    }
                    else
                    {
                        sec.IsEnabled = false;
                    }

                    if (sec.IsEnabled == true)
                    {
                        li.SubItems[2].Text = "O";
                    }
                    else
                    {
                        li.SubItems[2].Text = "X";
                    }
                }
                
            }
        }

        private void listViewSections_KeyDown(object sender, KeyEventArgs e)
        {
            // Selecting each row raises SelectedIndexChanged. The debounce timer collapses these
            // events into one sync.
            if (e.Control && e.KeyCode == Keys.A)
            {
                // Ctrl+A : 전체 선택
                foreach (ListViewItem item in listViewSections.Items)
                {
                    item.Selected = true;
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Delete && listViewSections.SelectedItems.Count > 0)
            {
                // Delete : 선택 항목 삭제 (확인 후 삭제)
                var result = MessageBox.Show(LanguageManager.GetString("T0577", "선택된 단면을 삭제하시겠습니까?"),
                        "GalviTec.NET",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question);

                if (result == DialogResult.OK)
                {
                    var toDelete = GetSelectedSections();

                    // The rows can all map to sections that no longer exist. In that case nothing
                    // is deleted, but the key is still consumed.
                    if (toDelete.Count == 0)
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        return;
                    }

                    // The list is not edited here. It is rebuilt when the manager reports the
                    // deletion through the subscribed handlers.
                    MainCtrl.CoreCtrl.VIZCore.SectionManager.DeleteSections(toDelete);
                }

                // Whether or not the deletion is confirmed, Delete is marked handled so the key
                // goes no further.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Returns the live sections for the selected rows in row order, skipping rows that no
        /// longer resolve. The result is empty when the sections are unavailable.
        /// </summary>
        List<Section> GetSelectedSections()
        {
            var result = new List<Section>();
            foreach (ListViewItem lvItem in listViewSections.SelectedItems)
            {
                var sec = FindSection(lvItem);
                if (sec != null) result.Add(sec);
            }
            return result;
        }

        /// <summary>
        /// One handler serves every menu item and branches on the sender. It does nothing without a
        /// host or without at least one live selected section.
        /// </summary>
        private void toolStripMenuItemSection_Click(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;

            var selectedSections = GetSelectedSections();
            if (selectedSections.Count == 0) return;

            if (sender == toolStripMenuItemSearchNodes)
            {
                // Only the first selected section is used, and only when it is a Box.
                var section = selectedSections[0];
                if (section.Type != SectionType.Box) return;

                // The box extents are read through a SectionItem and copied corner by corner into
                // a BoundingBox3 (minimum and maximum).
                var bbox = new SectionItem(MainCtrl.CoreCtrl.VIZCore, section).BoundBox;
                if (bbox == null) return;

                var bounding = new GalviTec.BoundingBox3(
                    new GalviTec.Vector3(bbox.MinX, bbox.MinY, bbox.MinZ),
                    new GalviTec.Vector3(bbox.MaxX, bbox.MaxY, bbox.MaxZ)
                );

                // The search dialog opens with the form that contains this control as its owner.
                MainCtrl.Object3D.Find.ShowQuickSearchDialog(FindForm(), bounding);
            }
            else if (sender == toolStripMenuItemEnable)
            {
                // 선택 항목 전체의 현재 상태를 보고 결과를 결정
                // (전부 활성화 상태면 -> 전부 비활성화, 아니면 -> 전부 활성화)
                var allEnabled = selectedSections.All(s => s.IsEnabled);
                // For example, with two enabled sections and one disabled, allEnabled is false, so
                // all three sections become enabled.
                var newState = !allEnabled;
                foreach (var s in selectedSections) s.IsEnabled = newState;
            }
            else if (sender == toolStripMenuItemShow)
            {
                // Only the flag is set here. The list refreshes when the manager raises
                // VisibilityChanged.
                foreach (var s in selectedSections) s.IsVisible = true;
            }
            else if (sender == toolStripMenuItemHide)
            {
                foreach (var s in selectedSections) s.IsVisible = false;
            }
            else if (sender == toolStripMenuItemDelete)
            {
                var result = MessageBox.Show(LanguageManager.GetString("T0577", "선택된 단면을 삭제하시겠습니까?"),
                        "GalviTec.NET",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question);

                // Cancelling returns without changes. On OK, the list is rebuilt through the
                // manager's Deleted notification.
                if (result != DialogResult.OK) return;
                MainCtrl.CoreCtrl.VIZCore.SectionManager.DeleteSections(selectedSections);
            }
        }

        /// <summary>
        /// Owns the image list and the context menu, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listViewSections;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnAxis;
        private System.Windows.Forms.ColumnHeader columnIsEnabled;
        private System.Windows.Forms.ColumnHeader columnIsShown;
        private System.Windows.Forms.ImageList imageListSectionType;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSection;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSearchNodes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSection1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEnable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSection2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShow;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHide;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSection3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;

        /// <summary>
        /// Disposes the designer components when called with disposing true, then lets the base
        /// control release its own resources.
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
        /// Builds the layout. The column order fixes the subitem indexes used elsewhere in this
        /// control. The icons are loaded from the resource stream, and all menu items share
        /// toolStripMenuItemSection_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectionControl));
            this.listViewSections = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnAxis = new System.Windows.Forms.ColumnHeader();
            this.columnIsEnabled = new System.Windows.Forms.ColumnHeader();
            this.columnIsShown = new System.Windows.Forms.ColumnHeader();
            this.imageListSectionType = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripSection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSearchNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSection1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSection2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSection3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripSection.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewSections
            // 
            this.listViewSections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnAxis,
            this.columnIsEnabled,
            this.columnIsShown});
            this.listViewSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSections.FullRowSelect = true;
            this.listViewSections.HideSelection = false;
            this.listViewSections.Location = new System.Drawing.Point(0, 0);
            this.listViewSections.Name = "listViewSections";
            this.listViewSections.Size = new System.Drawing.Size(370, 505);
            this.listViewSections.SmallImageList = this.imageListSectionType;
            this.listViewSections.TabIndex = 0;
            this.listViewSections.UseCompatibleStateImageBehavior = false;
            this.listViewSections.View = System.Windows.Forms.View.Details;
            this.listViewSections.SelectedIndexChanged += new System.EventHandler(this.listViewSections_SelectedIndexChanged);
            this.listViewSections.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSections_MouseDoubleClick);
            this.listViewSections.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewSections_KeyDown);
            // 
            // columnName
            // 
            this.columnName.Text = "단면 이름";
            // 
            // columnAxis
            // 
            this.columnAxis.Text = "축 방향";
            this.columnAxis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnIsEnabled
            // 
            this.columnIsEnabled.Text = "활성화";
            this.columnIsEnabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnIsShown
            // 
            this.columnIsShown.Text = "가시화";
            this.columnIsShown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // imageListSectionType
            // 
            this.imageListSectionType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSectionType.ImageStream")));
            this.imageListSectionType.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSectionType.Images.SetKeyName(0, "Section_16x16.png");
            this.imageListSectionType.Images.SetKeyName(1, "Section_Box_16x16.png");
            // 
            // contextMenuStripSection
            // 
            this.contextMenuStripSection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSearchNodes,
            this.toolStripSeparatorSection1,
            this.toolStripMenuItemEnable,
            this.toolStripSeparatorSection2,
            this.toolStripMenuItemShow,
            this.toolStripMenuItemHide,
            this.toolStripSeparatorSection3,
            this.toolStripMenuItemDelete});
            this.contextMenuStripSection.Name = "contextMenuStripSection";
            this.contextMenuStripSection.Size = new System.Drawing.Size(181, 154);
            // 
            // toolStripMenuItemSearchNodes
            // 
            this.toolStripMenuItemSearchNodes.Name = "toolStripMenuItemSearchNodes";
            this.toolStripMenuItemSearchNodes.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemSearchNodes.Text = "이 박스로 노드 검색";
            this.toolStripMenuItemSearchNodes.Click += new System.EventHandler(this.toolStripMenuItemSection_Click);
            // 
            // toolStripSeparatorSection1
            // 
            this.toolStripSeparatorSection1.Name = "toolStripSeparatorSection1";
            this.toolStripSeparatorSection1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemEnable
            // 
            this.toolStripMenuItemEnable.Name = "toolStripMenuItemEnable";
            this.toolStripMenuItemEnable.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemEnable.Text = "활성화";
            this.toolStripMenuItemEnable.Click += new System.EventHandler(this.toolStripMenuItemSection_Click);
            // 
            // toolStripSeparatorSection2
            // 
            this.toolStripSeparatorSection2.Name = "toolStripSeparatorSection2";
            this.toolStripSeparatorSection2.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemShow
            // 
            this.toolStripMenuItemShow.Name = "toolStripMenuItemShow";
            this.toolStripMenuItemShow.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemShow.Text = "보이기";
            this.toolStripMenuItemShow.Click += new System.EventHandler(this.toolStripMenuItemSection_Click);
            // 
            // toolStripMenuItemHide
            // 
            this.toolStripMenuItemHide.Name = "toolStripMenuItemHide";
            this.toolStripMenuItemHide.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemHide.Text = "숨기기";
            this.toolStripMenuItemHide.Click += new System.EventHandler(this.toolStripMenuItemSection_Click);
            // 
            // toolStripSeparatorSection3
            // 
            this.toolStripSeparatorSection3.Name = "toolStripSeparatorSection3";
            this.toolStripSeparatorSection3.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDelete.Text = "삭제";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemSection_Click);
            // 
            // SectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewSections);
            this.Name = "SectionControl";
            this.Size = new System.Drawing.Size(370, 505);
            this.contextMenuStripSection.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
