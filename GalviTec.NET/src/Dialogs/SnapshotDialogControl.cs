using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// List of the user views (snapshots) with their thumbnails, for a host window or the
    /// snapshot dialog. Double-click restores a view; Add stores the current view under a name;
    /// Rename and Delete act on the selection. The list follows the snapshot manager's events
    /// until <see cref="ReleaseEvent"/> or until the control is disposed.
    /// </summary>
    public class SnapshotDialogControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ListView lvSnapshots;
        private ImageList imageSnapshots;
        private Button btnAdd;
        private Button btnRename;
        private Button btnDelete;

        private readonly Core _core;
        private readonly SnapshotManager _manager;
        /// <summary>
        /// Guards ReleaseEvent so the handlers are removed only once, since Dispose calls it too.
        /// </summary>
        private bool _eventsAttached;

        internal SnapshotDialogControl(Core core, SnapshotManager manager)
        {
            InitializeComponent();
            _core = core;
            _manager = manager;

            _manager.OnSnapshotCreated += Manager_SnapshotChanged;
            _manager.OnSnapshotDeleted += Manager_SnapshotChanged;
            _manager.OnSnapshotNameChanged += Manager_SnapshotChanged;
            _eventsAttached = true;
            // The events only report later changes, so the list is filled here first.
            IRefresh();
        }

        /// <summary>
        /// Stops following the snapshot manager. Calling it again does nothing.
        /// </summary>
        internal void ReleaseEvent()
        {
            if (!_eventsAttached)
                return;

            _manager.OnSnapshotCreated -= Manager_SnapshotChanged;
            _manager.OnSnapshotDeleted -= Manager_SnapshotChanged;
            _manager.OnSnapshotNameChanged -= Manager_SnapshotChanged;
            _eventsAttached = false;
        }

        /// <summary>
        /// Reads the snapshot list again.
        /// </summary>
        internal void IRefresh()
        {
            // A refresh queued by BeginInvoke can run after disposal, and it must not touch
            // disposed controls.
            if (IsDisposed || _core == null)
                return;

            lvSnapshots.BeginUpdate();
            try
            {
                // Both lists are rebuilt together so that each row's ImageIndex matches its
                // thumbnail's position.
                lvSnapshots.Items.Clear();
                imageSnapshots.Images.Clear();

                foreach (SnapshotItem item in _manager.Snapshots.Where(s => s.IsValid && !s.IsDeleted))
                {
                    // The Tag holds the snapshot ID as a uint, and SelectedIDs casts it back.
                    ListViewItem row = new ListViewItem(item.Text) { Tag = item.ID };
                    Image image = item.Image;
                    // A row without an image keeps ImageIndex -1 and shows no thumbnail.
                    if (image != null)
                    {
                        // Adds a copy scaled to the list size of 128 by 96, not item.Image itself.
                        imageSnapshots.Images.Add(new Bitmap(image, imageSnapshots.ImageSize));
                        row.ImageIndex = imageSnapshots.Images.Count - 1;
                    }
                    lvSnapshots.Items.Add(row);
                }
            }
            finally
            {
                lvSnapshots.EndUpdate();
            }
            // Clear removed the selection, so the buttons are reset to match it.
            UpdateButtons(this, EventArgs.Empty);
        }

        private void Manager_SnapshotChanged(object sender, EventManager.SnapshotEventArgs e)
        {
            if (IsDisposed)
                return;
            // Manager events may be raised off the UI thread. BeginInvoke queues the refresh
            // without waiting for it.
            if (InvokeRequired)
                BeginInvoke((Action)IRefresh);
            else
                IRefresh();
        }

        private List<uint> SelectedIDs()
        {
            return lvSnapshots.SelectedItems.Cast<ListViewItem>().Select(i => (uint)i.Tag).ToList();
        }

        private void UpdateButtons(object sender, EventArgs e)
        {
            // Rename needs exactly one row. Delete works on any number of rows.
            btnRename.Enabled = lvSnapshots.SelectedItems.Count == 1;
            btnDelete.Enabled = lvSnapshots.SelectedItems.Count > 0;
        }

        private void lvSnapshots_ItemActivate(object sender, EventArgs e)
        {
            List<uint> ids = SelectedIDs();
            if (ids.Count == 1)
                _manager.Select(ids[0]);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (EditNoteDialog dlg = new EditNoteDialog())
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                _manager.Add(dlg.NoteText);
            }
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            List<uint> ids = SelectedIDs();
            if (ids.Count != 1)
                return;

            using (EditNoteDialog dlg = new EditNoteDialog(lvSnapshots.SelectedItems[0].Text))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                _manager.EditSnapshotText(ids[0], dlg.NoteText);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<uint> ids = SelectedIDs();
            if (ids.Count == 0)
                return;

            // Passes the manager's own items for the selected IDs. An ID that is no longer in its
            // list is dropped.
            _manager.Delete(_manager.Snapshots.Where(s => ids.Contains(s.ID)).ToList());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes so that the manager no longer holds a reference to this control.
                ReleaseEvent();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lvSnapshots = new ListView();
            imageSnapshots = new ImageList(components);
            btnAdd = new Button();
            btnRename = new Button();
            btnDelete = new Button();
            SuspendLayout();

            imageSnapshots.ColorDepth = ColorDepth.Depth32Bit;
            imageSnapshots.ImageSize = new Size(128, 96);

            lvSnapshots.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvSnapshots.HideSelection = false;
            lvSnapshots.LargeImageList = imageSnapshots;
            lvSnapshots.Location = new Point(0, 0);
            lvSnapshots.Name = "lvSnapshots";
            lvSnapshots.Size = new Size(440, 360);
            lvSnapshots.TabIndex = 0;
            lvSnapshots.View = System.Windows.Forms.View.LargeIcon;
            lvSnapshots.ItemActivate += lvSnapshots_ItemActivate;
            lvSnapshots.SelectedIndexChanged += UpdateButtons;

            btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAdd.Location = new Point(0, 370);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Add";
            btnAdd.Click += btnAdd_Click;

            btnRename.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRename.Location = new Point(81, 370);
            btnRename.Name = "btnRename";
            btnRename.Size = new Size(75, 23);
            btnRename.TabIndex = 2;
            btnRename.Text = "Rename";
            btnRename.Click += btnRename_Click;

            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDelete.Location = new Point(162, 370);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 3;
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;

            Controls.Add(lvSnapshots);
            Controls.Add(btnAdd);
            Controls.Add(btnRename);
            Controls.Add(btnDelete);
            Name = "SnapshotDialogControl";
            Size = new Size(440, 393);
            ResumeLayout(false);
        }
    }
}
