/*
 * Shows the snapshots held by the core's SnapshotManager as a one-column list with an image
 * preview below it, and lets the user restore, rename, clone or delete them. Each list item stores
 * only the snapshot ID in its Tag, and every action turns that back into a live Snapshot through
 * FindSnapshot, so an item whose snapshot has gone resolves to null and is skipped. The
 * constructor stores the main control and sets up the preview timer. Initialize must then be
 * called once the core exists, to hook the manager events that rebuild or clear the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.Markup;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;
    [ToolboxItem(false)]
    public partial class SnapshotControl : UserControl
    {
        /// <summary>
        /// Delays preview updates: each selection change restarts it, and its tick stops it before
        /// reading the selection, so a burst of changes gives one update.
        /// </summary>
        private readonly Timer _selectionPreviewTimer;

        private GalviTecControl MainCtrl { get; set; }

        /// <summary>
        /// True when the snapshot backend can't service UI work (control missing, core disposed,
        /// or snapshot file not opened).
        /// </summary>
        private bool IsSnapshotUnavailable
        {
            // MainCtrl is tested for null before its members are read, and CoreCtrl is read with
            // ?., so a missing core counts as unavailable instead of throwing.
            get
            {
                if (MainCtrl == null || MainCtrl.IsCoreDisposed) return true;
                var snapshot = MainCtrl.CoreCtrl?.Snapshot;
                return snapshot == null || !snapshot.IsFileOpenedSafe();
            }
        }

        /// <summary>
        /// Matches the ID in the item's Tag against the manager's current list. Returns null for a
        /// null item, a Tag that isn't a boxed uint, an unavailable backend, or an ID that is no
        /// longer present.
        /// </summary>
        private Snapshot FindSnapshot(ListViewItem item)
        {
            if (item == null) return null;
            if (!(item.Tag is uint)) return null;
            if (IsSnapshotUnavailable) return null;

            uint id = (uint)item.Tag;
            return MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Snapshots.FirstOrDefault(s => s.ID == id);
        }

        public SnapshotControl(GalviTecControl mainCtrl)
        {
            InitializeComponent();

            SetSnapShotControl();

            MainCtrl = mainCtrl;

            _selectionPreviewTimer = new Timer();
            _selectionPreviewTimer.Interval = 30;
            // For example, two selection events 10 ms apart: the second restarts the 30 ms
            // countdown, so one preview update runs about 30 ms later and reads the final
            // selection.
            _selectionPreviewTimer.Tick += (sender, e) =>
            {
                _selectionPreviewTimer.Stop();
                UpdateSnapshotPreviewFromSelection();
            };

            ListViewContextMenuBehavior.Attach(listViewSnapshot, contextMenuStripSnapshot, null);
        }

        internal void SetSnapShotControl()
        {
            // If no language data is loaded, the designer's Korean captions stay; each lookup
            // passes that same caption as its second argument.
            if (!LanguageManager.IsLoaded())
            {
                return;
            }

            listViewSnapshot.Columns[0].Text = LanguageManager.GetString("CON0394", "텍스트");

            // Context menu
            toolStripMenuItemSnapshotRestore.Text = LanguageManager.GetString("T01814", "복원");
            toolStripMenuItemSnapshotRename.Text = LanguageManager.GetString("T0807", "이름 변경");
            toolStripMenuItemSnapshotClone.Text = LanguageManager.GetString("T01871", "복제");
            toolStripMenuItemSnapshotDelete.Text = LanguageManager.GetString("T00977", "삭제");
        }

        /// <summary>
        /// Needs MainCtrl.CoreCtrl.VIZCore to be set. Every hooked event except Closed rebuilds the
        /// whole list; Closed only empties the list and the preview. The handlers are anonymous
        /// delegates, so they can't be unsubscribed later.
        /// </summary>
        internal void Initialize()
        {
            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Loaded += delegate { UpdateSnapshot(); };
            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Closed += delegate { ClearSnapshot(); };
            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Created += delegate { UpdateSnapshot(); };
            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Deleted += delegate { UpdateSnapshot(); };
            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Imported += delegate { UpdateSnapshot(); };
            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Restored += delegate { UpdateSnapshot(); };
            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Updated += delegate { UpdateSnapshot(); };
        }

        internal void UpdateSnapshot()
        {
            // Clearing first means an unavailable backend leaves an empty list and a blank preview
            // instead of stale items.
            ClearSnapshot();

            if (IsSnapshotUnavailable)
            {
                return;
            }

            foreach (Snapshot snapshot in MainCtrl.CoreCtrl.VIZCore.SnapshotManager.Snapshots)
            {
                AddSnapshot(snapshot);
            }
        }

        internal void AddSnapshot(Snapshot snapshot)
        {
            ListViewItem tmp = new ListViewItem();
            tmp.Text = snapshot.Text;
            tmp.Tag = snapshot.ID;

            listViewSnapshot.Items.Add(tmp);
        }

        /// <summary>
        /// A null snapshot is ignored. Only the first item whose Tag equals the snapshot's ID is
        /// removed, and the loop ends right after the collection changes.
        /// </summary>
        internal void RemoveSnapshot(Snapshot snapshot)
        {
            if (snapshot == null) return;

            foreach (ListViewItem item in listViewSnapshot.Items)
            {
                if (item.Tag is uint && (uint)item.Tag == snapshot.ID)
                {
                    listViewSnapshot.Items.Remove(item);
                    break;
                }
            }
        }

        internal void ClearSnapshot()
        {
            listViewSnapshot.Items.Clear();
            panelSnapshotImage.BackgroundImage = null;
        }

        /// <summary>
        /// Gathers every selected item that still resolves and passes them to the manager in one
        /// call; when none resolve, nothing is called. The list itself isn't changed here.
        /// </summary>
        internal void DeleteSelectedSnapshots()
        {
            var deletedSnapshots = new System.Collections.Generic.List<Snapshot>();
            foreach (ListViewItem item in listViewSnapshot.SelectedItems)
            {
                var snapshot = FindSnapshot(item);
                if (snapshot != null)
                {
                    deletedSnapshots.Add(snapshot);
                }
            }

            if (deletedSnapshots.Count == 0) return;

            MainCtrl.CoreCtrl.VIZCore.SnapshotManager.DeleteSnapshots(deletedSnapshots);
        }

        /// <summary>
        /// MultiSelect is off in the designer, so index 0 is the whole selection.
        /// </summary>
        private void listViewSnapshot_DoubleClick(object sender, EventArgs e)
        {
            if (listViewSnapshot.SelectedItems.Count == 0) return;

            var snapshot = FindSnapshot(listViewSnapshot.SelectedItems[0]);
            if (snapshot == null) return;

            snapshot.Restore(MainCtrl.View.VIZCore.ViewManager.ActiveView);
        }

        private void listViewSnapshot_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selectionPreviewTimer.Stop();
            _selectionPreviewTimer.Start();
        }

        private void UpdateSnapshotPreviewFromSelection()
        {
            if (listViewSnapshot.SelectedItems.Count == 0)
            {
                panelSnapshotImage.BackgroundImage = null;
                return;
            }

            var snapshot = FindSnapshot(listViewSnapshot.SelectedItems[0]);
            // An item that no longer resolves also clears the preview, through the
            // null-conditional.
            panelSnapshotImage.BackgroundImage = snapshot?.Image;
        }

        private void listViewSnapshot_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || listViewSnapshot.SelectedItems.Count == 0)
            {
                return;
            }

            DialogResult confirmResult = MessageBox.Show(
                LanguageManager.GetString("T0574", "선택된 스냅샷을 삭제하시겠습니까?"),
                "GalviTec.NET",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);

            // The key is marked handled whether the user confirms or cancels, so the Delete press
            // goes no further either way.
            if (confirmResult != DialogResult.OK)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }

            DeleteSelectedSnapshots();
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        private System.Collections.Generic.List<Snapshot> GetSelectedSnapshots()
        {
            var selected = new System.Collections.Generic.List<Snapshot>();
            foreach (ListViewItem item in listViewSnapshot.SelectedItems)
            {
                var snapshot = FindSnapshot(item);
                if (snapshot != null)
                {
                    selected.Add(snapshot);
                }
            }

            return selected;
        }

        /// <summary>
        /// One handler serves all four menu items and tells them apart by comparing sender with
        /// each item. Restore, rename and clone act only on the first selected snapshot; delete
        /// acts on every selected one.
        /// </summary>
        private void toolStripMenuItemSnapshot_Click(object sender, EventArgs e)
        {
            if (MainCtrl == null) return;

            var selected = GetSelectedSnapshots();
            if (selected.Count == 0) return;

            var first = selected[0];

            if (sender == toolStripMenuItemSnapshotRestore)
            {
                first.Restore(MainCtrl.View.VIZCore.ViewManager.ActiveView);
            }
            else if (sender == toolStripMenuItemSnapshotRename)
            {
                string prompt = LanguageManager.GetString("T0807", "이름 변경");
                if (!TryGetText(prompt, prompt, first.Text, out string newText)) return;

                MainCtrl.Snapshot.EditSnapshotText(first.ID, newText);
            }
            else if (sender == toolStripMenuItemSnapshotClone)
            {
                string prompt = LanguageManager.GetString("T01871", "복제");
                if (!TryGetText(prompt, prompt, first.Text, out string cloneText)) return;

                MainCtrl.CoreCtrl.VIZCore.SnapshotManager.CloneSnapshot(first, cloneText);
                // Clone rebuilds the list itself right after the manager call.
                UpdateSnapshot();
            }
            else if (sender == toolStripMenuItemSnapshotDelete)
            {
                DialogResult confirmResult = MessageBox.Show(
                    LanguageManager.GetString("T0574", "선택된 스냅샷을 삭제하시겠습니까?"),
                    "GalviTec.NET",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question);

                if (confirmResult != DialogResult.OK) return;

                DeleteSelectedSnapshots();
            }
        }

        /// <summary>
        /// Builds a small modal text-entry dialog in code and disposes all its controls on return.
        /// Returns false, with result null, on cancel or close; otherwise returns true, even for
        /// empty text.
        /// </summary>
        private bool TryGetText(string title, string label, string initial, out string result)
        {
            result = null;
            using (Form form = new Form())
            using (Label lbl = new Label())
            using (TextBox txt = new TextBox())
            using (Button okBtn = new Button())
            using (Button cancelBtn = new Button())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(320, 100);

                lbl.Text = label;
                lbl.AutoSize = true;
                lbl.Location = new Point(12, 12);

                txt.Text = initial ?? string.Empty;
                txt.Location = new Point(12, 32);
                txt.Width = 296;

                okBtn.Text = LanguageManager.GetString("T0002", "확인");
                // A button with DialogResult set closes the form with that result, and
                // AcceptButton and CancelButton map Enter and Esc to these buttons.
                okBtn.DialogResult = DialogResult.OK;
                okBtn.Location = new Point(152, 66);

                cancelBtn.Text = LanguageManager.GetString("T0004", "취소");
                cancelBtn.DialogResult = DialogResult.Cancel;
                cancelBtn.Location = new Point(233, 66);

                form.Controls.Add(lbl);
                form.Controls.Add(txt);
                form.Controls.Add(okBtn);
                form.Controls.Add(cancelBtn);
                form.AcceptButton = okBtn;
                form.CancelButton = cancelBtn;

                txt.SelectAll();

                if (form.ShowDialog(this) != DialogResult.OK) return false;

                // Unchanged text is returned as is; edited text is trimmed. For example, with
                // initial " A ", pressing OK at once returns " A ", but typing "  B  " returns
                // "B".
                result = txt.Text == (initial ?? string.Empty) ? txt.Text : txt.Text.Trim();
                return true;
            }
        }
    }
}
