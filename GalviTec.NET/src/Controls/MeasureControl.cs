/*
 * Lists the measurements held by the core's measure manager in a three-column list (type, text,
 * visibility) and sends selection, visibility, deletion and camera changes back to the manager.
 * Initialize must be called once the main control's core exists; it subscribes to the manager's
 * events so that loading, closing, creating, deleting, importing, visibility and selection changes
 * each rebuild the list through UpdateMeasureList. List selection changes are debounced by a 30 ms
 * timer and then copied onto the measures. Two guards stop the two directions from echoing each
 * other. Each row keeps its measure ID in Tag, and FindMeasure turns it back into a measure.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Linq;
using System.Text;

using GalviTec;
using GalviTec.Markup;


#endregion

namespace GalviTec.NET.Controls
{
    using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
    using GalviTec.NET.Manager;
    /// <summary>
    /// ToolboxItem(false) keeps the control out of the designer toolbox, so it is only created in
    /// code with a main control passed in.
    /// </summary>
    [ToolboxItem(false)]
    public class MeasureControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Assigned once in the constructor; IsMeasureUnavailable checks it for null before
        /// anything reads the core through it.
        /// </summary>
        private GalviTecControl MainCtrl { get; set; }

        /// <summary>
        /// One-shot debounce timer: each selection event restarts it, and the Tick handler stops it
        /// before syncing, so a burst of events leads to a single sync.
        /// </summary>
        private readonly System.Windows.Forms.Timer _selectionSyncTimer;
        /// <summary>
        /// Held open while UpdateMeasureList rebuilds the rows, so that row selection set from
        /// measure state is not sent back to the core as a user selection.
        /// </summary>
        private readonly UpdateGuard _updateGuard = new UpdateGuard();
        /// <summary>
        /// Held open while selection is written to the core, so the manager's SelectionChanged
        /// handler does not rebuild the list halfway through that loop.
        /// </summary>
        private readonly UpdateGuard _syncSelectionGuard = new UpdateGuard();

        /// <summary>
        /// True when there is no main control, the core is disposed, there is no measure manager,
        /// or IsFileOpenedSafe reports false. Every path that reads measures checks it first.
        /// </summary>
        private bool IsMeasureUnavailable
        {
            get
            {
                if (MainCtrl == null || MainCtrl.IsCoreDisposed)
                {
                    return true;
                }
                var measureManager = MainCtrl.CoreCtrl?.Measure;
                return measureManager == null || !measureManager.IsFileOpenedSafe();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run before SetMeasureControl, because the columns and menu
        /// items it relabels are created there. Event subscriptions to the manager are not made
        /// here; Initialize does that separately.
        /// </summary>
        public MeasureControl(GalviTecControl mainCtrl)
        {
            InitializeComponent();

            SetMeasureControl();

            MainCtrl = mainCtrl;

            _selectionSyncTimer = new System.Windows.Forms.Timer();
            // With 30 ms, selection events arriving less than 30 ms apart keep restarting the
            // timer, and only the last one leads to a sync.
            _selectionSyncTimer.Interval = 30;
            _selectionSyncTimer.Tick += (sender, e) =>
            {
                _selectionSyncTimer.Stop();
                SyncMeasureSelectionFromListView();
            };

            // The callback enables the fly-to item only for exactly one selected row; for example,
            // two selected rows disable it.
            ListViewContextMenuBehavior.Attach(listViewMeasures, contextMenuStripMeasure, () =>
            {
                bool singleSelection = listViewMeasures.SelectedItems.Count == 1;
                toolStripMenuItemMeasureFlyTo.Enabled = singleSelection;
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Indices 0 to 2 follow the order in which InitializeComponent adds the type, text and
        /// visibility columns.
        /// </summary>
        internal void SetMeasureControl()
        {
            listViewMeasures.Columns[0].Text = LanguageManager.GetString("CON0376", "타입");
            listViewMeasures.Columns[1].Text = LanguageManager.GetString("CON0377", "텍스트");
            listViewMeasures.Columns[2].Text = LanguageManager.GetString("CON0378", "가시화");

            toolStripMenuItemMeasureFlyTo.Text = LanguageManager.GetString("T02170", "저장 시점 이동");
            toolStripMenuItemMeasureShow.Text = LanguageManager.GetString("T01521", "보이기");
            toolStripMenuItemMeasureHide.Text = LanguageManager.GetString("T01522", "숨기기");
            toolStripMenuItemMeasureDelete.Text = LanguageManager.GetString("T00977", "삭제");
        }

        /// <summary>
        /// Each handler rebuilds the whole list rather than patching single rows. Calling this
        /// twice would add a second set of handlers. It reads MainCtrl.CoreCtrl.VIZCore directly,
        /// so those must be set.
        /// </summary>
        internal void Initialize()
        {
            MainCtrl.CoreCtrl.VIZCore.MeasureManager.Loaded += (sender, e) => { UpdateMeasureList(); };
            MainCtrl.CoreCtrl.VIZCore.MeasureManager.Closed += (sender, e) => { UpdateMeasureList(); };
            MainCtrl.CoreCtrl.VIZCore.MeasureManager.Created += (sender, e) => { UpdateMeasureList(); };
            MainCtrl.CoreCtrl.VIZCore.MeasureManager.Deleted += (sender, e) => { UpdateMeasureList(); };

            // Syncing changes IsSelected one measure at a time. Without this check, each change
            // would clear and refill the list while the sync is still reading SelectedItems.
            MainCtrl.CoreCtrl.VIZCore.MeasureManager.SelectionChanged += (sender, e) =>
            {
                if (_syncSelectionGuard.IsActive)
                {
                    return;
                }
                UpdateMeasureList();
            };
            MainCtrl.CoreCtrl.VIZCore.MeasureManager.VisibilityChanged += (sender, e) => { UpdateMeasureList(); };
            MainCtrl.CoreCtrl.VIZCore.MeasureManager.Imported += (sender, e) => { UpdateMeasureList(); };
        }

        /// <summary>
        /// Returns null for a null row, for a Tag that is not a uint, when measures are
        /// unavailable, or when no measure has that ID, for example one deleted since the list was
        /// built. The search is a linear scan by ID.
        /// </summary>
        private Measure FindMeasure(ListViewItem item)
        {
            if(item == null)
            {
                return null;
            }
            if(item.Tag is uint == false)
            {
                return null;
            }
            if (IsMeasureUnavailable)
            {
                return null;
            }

            uint id = (uint)item.Tag;
            return MainCtrl.CoreCtrl.VIZCore.MeasureManager.Measures.FirstOrDefault(s => s.ID == id);
        }

        /// <summary>
        /// Always clears first, so an unavailable core leaves an empty list rather than stale rows.
        /// Invalid measures are skipped, and the order of rows follows the manager's order.
        /// </summary>
        internal void UpdateMeasureList()
        {
            using (_updateGuard.Begin())
            {
                listViewMeasures.Items.Clear();
                if (IsMeasureUnavailable)
                {
                    return;
                }

                foreach (var item in MainCtrl.View.VIZCore.MeasureManager.Measures)
                {
                    if(item.IsValid == false)
                    {
                        continue;
                    }

                    ListViewItem lvItem = new ListViewItem();
                    // Mirrors the core's selection onto the row. Any selection events this causes
                    // are ignored while _updateGuard is open.
                    lvItem.Selected = item.IsSelected;
                    lvItem.Tag = item.ID;
                    // Image indices follow the image list: 0 coordinate, 1 distance, 2 angle.
                    // XYZAxisDistance reuses the distance icon. A type not listed here keeps its
                    // default image and an empty type text.
                    switch (item.Type)
                    {
                        case MeasureType.Position:
                            lvItem.ImageIndex = 0;
                            lvItem.Text = LanguageManager.GetString("CON0379", "좌표");
                            break;
                        case MeasureType.Distance:
                            lvItem.ImageIndex = 1;
                            lvItem.Text = LanguageManager.GetString("CON0380", "거리");
                            break;
                        case MeasureType.XYZAxisDistance:
                            lvItem.ImageIndex = 1;
                            lvItem.Text = LanguageManager.GetString("CON0400", "거리XYZ");
                            break;
                        case MeasureType.Angle:
                            lvItem.ImageIndex = 2;
                            lvItem.Text = LanguageManager.GetString("CON0381", "각도");
                            break;
                    }

                    // Sub-items must be added in column order: text, then "O" for visible or "X"
                    // for hidden.
                    lvItem.SubItems.Add(item.Text);
                    if(item.IsVisible)
                    {
                        lvItem.SubItems.Add("O");
                    }
                    else
                    {
                        lvItem.SubItems.Add("X");
                    }

                    listViewMeasures.Items.Add(lvItem);
                }
            }
        }

        /// <summary>
        /// Ignores changes made by a rebuild or by a sync; only user-driven changes restart the
        /// debounce timer.
        /// </summary>
        private void listViewMeasures_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_updateGuard.IsActive || _syncSelectionGuard.IsActive)
            {
                return;
            }

            // 다중 선택 중 이벤트가 연속 발생하므로 타이머로 디바운스하여 최종 결과만 코어에 전달.
            _selectionSyncTimer.Stop();
            _selectionSyncTimer.Start();
        }

        /// <summary>
        /// Clears the selection on every valid measure, then selects the measures behind the
        /// selected rows. For example, if rows A and B are selected while the core has C selected,
        /// C is cleared and A and B are set. Properties are written only when the value changes.
        /// </summary>
        private void SyncMeasureSelectionFromListView()
        {
            if (_updateGuard.IsActive)
            {
                return;
            }

            if (IsMeasureUnavailable)
            {
                return;
            }

            // Keeps the manager's SelectionChanged handler from clearing the list while
            // SelectedItems is still being read below.
            using (_syncSelectionGuard.Begin())
            {
                foreach (var measure in MainCtrl.View.VIZCore.MeasureManager.Measures)
                {
                    if (measure.IsValid == false)
                        continue;

                    if (measure.IsSelected)
                        measure.IsSelected = false;
                }

                foreach(ListViewItem item in listViewMeasures.SelectedItems)
                {
                    Measure measure = FindMeasure(item);
                    if (measure == null) continue;

                    if (measure.IsSelected == false)
                        measure.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Moves the active camera to the camera state saved with the first selected row; the
        /// lookup fails quietly when the measure is gone.
        /// </summary>
        private void listViewMeasures_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listViewMeasures.SelectedItems.Count == 0) return;

            Measure measure = FindMeasure(listViewMeasures.SelectedItems[0]);
            if (measure == null) return;

            MainCtrl.View.VIZCore.ViewManager.ActiveView.Camera.State = measure.CameraState;
        }

        private void listViewMeasures_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects each row in turn; the resulting burst of selection events collapses
            // into one sync through the timer.
            if(e.Control && e.KeyCode == Keys.A)
            {
                foreach(ListViewItem item in listViewMeasures.Items)
                {
                    item.Selected = true;
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if(e.KeyCode == Keys.Delete && listViewMeasures.SelectedItems.Count != 0)
            {
                // Cancelling still marks the key as handled, so the list does no default Delete
                // handling.
                if (MessageBox.Show(LanguageManager.GetString("T0576", "선택된 측정을 삭제하시겠습니까?"), "GalviTec.NET", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }

                // Rows whose measure can no longer be found are dropped; if none are left, nothing
                // is deleted.
                List<Measure> measures = new List<Measure>();
                foreach (ListViewItem item in listViewMeasures.SelectedItems)
                {
                    Measure measure = FindMeasure(item);
                    if (measure != null)
                    {
                        measures.Add(measure);
                    }
                }
                if (measures.Count == 0)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }

                MainCtrl.CoreCtrl.VIZCore.MeasureManager.DeleteMeasures(measures);

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// 리스트뷰에서 현재 선택된 측정항목을 모두 VIZCore 측정 목록에서 찾아 반환합니다.
        /// </summary>
        private List<Measure> GetSelectedMeasures()
        {
            // Keeps the order of the selected rows and skips rows that do not resolve. The result
            // is empty when measures are unavailable.
            List<Measure> measures = new List<Measure>();
            foreach(ListViewItem item in listViewMeasures.SelectedItems)
            {
                Measure measure = FindMeasure(item);
                if (measure != null)
                {
                    measures.Add(measure);
                }
            }
            return measures;
        }

        /// <summary>
        /// 컨텍스트 메뉴에서 발생되는 모든 이벤트를 처리합니다.
        /// </summary>
        private void toolStripMenuItemMeasure_Click(object sender, EventArgs e)
        {
            // Returning early here keeps the menu from acting before a main control is set.
            if (MainCtrl == null)
            {
                return;
            }

            List<Measure> selectedMeasures = GetSelectedMeasures();

            if (selectedMeasures.Count == 0)
            {
                return;
            }

            // The four menu items share this handler, so the sender decides the action. Fly-to
            // uses only the first selected measure.
            if (sender == toolStripMenuItemMeasureFlyTo)
            {
                //저장 시점 이동 (첫 번째 선택 항목)
                MainCtrl.View.VIZCore.ViewManager.ActiveView.Camera.State = selectedMeasures[0].CameraState;
            }
            else if (sender == toolStripMenuItemMeasureShow)
            {
                //보이기
                MainCtrl.CoreCtrl.VIZCore.MeasureManager.SetMeasuresVisible(selectedMeasures, true);
            }
            else if (sender == toolStripMenuItemMeasureHide)
            {
                //숨기기
                MainCtrl.CoreCtrl.VIZCore.MeasureManager.SetMeasuresVisible(selectedMeasures, false);
            }
            else if (sender == toolStripMenuItemMeasureDelete)
            {
                //삭제
                if (MessageBox.Show(LanguageManager.GetString("T0576", "선택된 측정을 삭제하시겠습니까?"), "GalviTec.NET", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    // Cancelling the confirmation leaves the measures unchanged.
                    return;
                }
                MainCtrl.CoreCtrl.VIZCore.MeasureManager.DeleteMeasures(selectedMeasures);
            }
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private ListView listViewMeasures;
        private ImageList imageListMeasureType;
        private ColumnHeader columnType;
        private ColumnHeader columnText;
        private ColumnHeader columnShown;
        private ContextMenuStrip contextMenuStripMeasure;
        private ToolStripMenuItem toolStripMenuItemMeasureFlyTo;
        private ToolStripSeparator toolStripSeparatorMeasure1;
        private ToolStripMenuItem toolStripMenuItemMeasureShow;
        private ToolStripMenuItem toolStripMenuItemMeasureHide;
        private ToolStripSeparator toolStripSeparatorMeasure3;
        private ToolStripMenuItem toolStripMenuItemMeasureDelete;

        /// <summary>
        /// The components container owns the image list and the context menu, because both were
        /// created with it in InitializeComponent.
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
        /// Builds the list filling the control, the three columns, the icon image list and the
        /// context menu, and connects the row and menu events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MeasureControl));
            this.listViewMeasures = new ListView();
            this.imageListMeasureType = new ImageList(this.components);
            this.columnType = new ColumnHeader();
            this.columnText = new ColumnHeader();
            this.columnShown = new ColumnHeader();
            this.contextMenuStripMeasure = new ContextMenuStrip(this.components);
            this.toolStripMenuItemMeasureFlyTo = new ToolStripMenuItem();
            this.toolStripSeparatorMeasure1 = new ToolStripSeparator();
            this.toolStripMenuItemMeasureShow = new ToolStripMenuItem();
            this.toolStripMenuItemMeasureHide = new ToolStripMenuItem();
            this.toolStripSeparatorMeasure3 = new ToolStripSeparator();
            this.toolStripMenuItemMeasureDelete = new ToolStripMenuItem();
            this.contextMenuStripMeasure.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewMeasures
            // 
            this.listViewMeasures.Columns.AddRange(new ColumnHeader[] {
            this.columnType,
            this.columnText,
            this.columnShown});
            this.listViewMeasures.Dock = DockStyle.Fill;
            this.listViewMeasures.FullRowSelect = true;
            this.listViewMeasures.HideSelection = false;
            this.listViewMeasures.Location = new Point(0, 0);
            this.listViewMeasures.Name = "listViewMeasures";
            this.listViewMeasures.Size = new Size(339, 604);
            this.listViewMeasures.SmallImageList = this.imageListMeasureType;
            this.listViewMeasures.TabIndex = 0;
            this.listViewMeasures.UseCompatibleStateImageBehavior = false;
            this.listViewMeasures.View = System.Windows.Forms.View.Details;
            this.listViewMeasures.SelectedIndexChanged += new EventHandler(this.listViewMeasures_SelectedIndexChanged);
            this.listViewMeasures.MouseDoubleClick += new MouseEventHandler(this.listViewMeasures_MouseDoubleClick);
            this.listViewMeasures.KeyDown += new KeyEventHandler(this.listViewMeasures_KeyDown);
            // 
            // imageListMeasureType
            // 
            this.imageListMeasureType.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListMeasureType.ImageStream")));
            this.imageListMeasureType.TransparentColor = Color.Transparent;
            this.imageListMeasureType.Images.SetKeyName(0, "Measure_Coordinate_16.png");
            this.imageListMeasureType.Images.SetKeyName(1, "Measure_Distance_16.png");
            this.imageListMeasureType.Images.SetKeyName(2, "Measure_Angle_16.png");
            // 
            // columnType
            // 
            this.columnType.Text = "타입";
            // 
            // columnText
            // 
            this.columnText.Text = "텍스트";
            this.columnText.Width = 160;
            // 
            // columnShown
            // 
            this.columnShown.Text = "가시화";
            this.columnShown.TextAlign = HorizontalAlignment.Center;
            this.columnShown.Width = 50;
            // 
            // contextMenuStripMeasure
            // 
            this.contextMenuStripMeasure.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemMeasureFlyTo,
            this.toolStripSeparatorMeasure1,
            this.toolStripMenuItemMeasureShow,
            this.toolStripMenuItemMeasureHide,
            this.toolStripSeparatorMeasure3,
            this.toolStripMenuItemMeasureDelete});
            this.contextMenuStripMeasure.Name = "contextMenuStripMeasure";
            this.contextMenuStripMeasure.Size = new Size(181, 154);
            // 
            // toolStripMenuItemMeasureFlyTo
            // 
            this.toolStripMenuItemMeasureFlyTo.Name = "toolStripMenuItemMeasureFlyTo";
            this.toolStripMenuItemMeasureFlyTo.Size = new Size(180, 22);
            this.toolStripMenuItemMeasureFlyTo.Text = "저장 시점 이동";
            this.toolStripMenuItemMeasureFlyTo.Click += new EventHandler(this.toolStripMenuItemMeasure_Click);
            // 
            // toolStripSeparatorMeasure1
            // 
            this.toolStripSeparatorMeasure1.Name = "toolStripSeparatorMeasure1";
            this.toolStripSeparatorMeasure1.Size = new Size(177, 6);
            // 
            // toolStripMenuItemMeasureShow
            // 
            this.toolStripMenuItemMeasureShow.Name = "toolStripMenuItemMeasureShow";
            this.toolStripMenuItemMeasureShow.Size = new Size(180, 22);
            this.toolStripMenuItemMeasureShow.Text = "보이기";
            this.toolStripMenuItemMeasureShow.Click += new EventHandler(this.toolStripMenuItemMeasure_Click);
            // 
            // toolStripMenuItemMeasureHide
            // 
            this.toolStripMenuItemMeasureHide.Name = "toolStripMenuItemMeasureHide";
            this.toolStripMenuItemMeasureHide.Size = new Size(180, 22);
            this.toolStripMenuItemMeasureHide.Text = "숨기기";
            this.toolStripMenuItemMeasureHide.Click += new EventHandler(this.toolStripMenuItemMeasure_Click);
            // 
            // toolStripSeparatorMeasure3
            // 
            this.toolStripSeparatorMeasure3.Name = "toolStripSeparatorMeasure3";
            this.toolStripSeparatorMeasure3.Size = new Size(177, 6);
            // 
            // toolStripMenuItemMeasureDelete
            // 
            this.toolStripMenuItemMeasureDelete.Name = "toolStripMenuItemMeasureDelete";
            this.toolStripMenuItemMeasureDelete.Size = new Size(180, 22);
            this.toolStripMenuItemMeasureDelete.Text = "삭제";
            this.toolStripMenuItemMeasureDelete.Click += new EventHandler(this.toolStripMenuItemMeasure_Click);
            // 
            // MeasureControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listViewMeasures);
            this.Name = "MeasureControl";
            this.Size = new Size(339, 604);
            this.contextMenuStripMeasure.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
