/*
 * Shows the notes of the core control's note manager in a checkable details list. Checking a row
 * shows or hides its note, and a selection change pushes the selected state of every row to the
 * manager. The constructor wires four manager events to RefreshList, which moves to the UI thread
 * and rebuilds every row. Rows keep the note ID, not the note, in Tag. The _updating flag is set
 * during the rebuild, so the Checked and Selected values it writes do not flow back through the
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Manager;

    /// <summary>
    /// Note list panel: one row per note (title, type, category) with a check box for its
    /// visibility. Checking shows or hides the note, selecting a row selects the note. The list
    /// follows the note manager's create/delete/text/visibility events.
    /// </summary>
    [ToolboxItem(false)]
    public class NoteControl : UserControl
    {
        private readonly GalviTecControl VIZCtrl;
        private readonly ListView _list = new ListView();
        private readonly ColumnHeader _colTitle = new ColumnHeader();
        private readonly ColumnHeader _colType = new ColumnHeader();
        private readonly ColumnHeader _colCategory = new ColumnHeader();
        /// <summary>
        /// True only while RefreshList fills the list; both list handlers ignore events while it is
        /// set.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// Null when the owner, its core control or the manager is missing.
        /// </summary>
        private NoteManager Note
        {
            get { return VIZCtrl?.CoreCtrl?.Note; }
        }

        internal NoteControl(GalviTecControl ctrl)
        {
            VIZCtrl = ctrl;
            _list.Dock = DockStyle.Fill;
            _list.View = System.Windows.Forms.View.Details;
            _list.CheckBoxes = true;
            _list.FullRowSelect = true;
            // Keeps the selected rows highlighted when the list loses focus.
            _list.HideSelection = false;
            _list.Columns.AddRange(new[] { _colTitle, _colType, _colCategory });
            _colTitle.Width = 160;
            _colType.Width = 70;
            _colCategory.Width = 90;
            _list.ItemChecked += List_ItemChecked;
            _list.SelectedIndexChanged += List_SelectedIndexChanged;
            Controls.Add(_list);
            SetNoteControl();

            // Events are wired only if a manager exists now; otherwise the list changes only
            // through explicit RefreshList calls.
            NoteManager note = Note;
            if (note != null)
            {
                note.OnNoteCreated += (s, e) => RefreshList();
                note.OnNoteDeleted += (s, e) => RefreshList();
                note.OnNoteTextChanged += (s, e) => RefreshList();
                note.OnNoteVisibilityChanged += (s, e) => RefreshList();
            }
            RefreshList();
        }

        /// <summary>
        /// Sets the column captions in the current UI language.
        /// </summary>
        internal void SetNoteControl()
        {
            _colTitle.Text = LanguageManager.GetString("CTL_NOTE_TEXT", "내용");
            _colType.Text = LanguageManager.GetString("T01298", "종류");
            _colCategory.Text = LanguageManager.GetString("CTL_NOTE_CATEGORY", "분류");
        }

        /// <summary>
        /// Rebuilds the rows from the note manager (on the UI thread).
        /// </summary>
        internal void RefreshList()
        {
            // A disposed control is not refreshed and nothing is queued for it.
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                // Manager events may come from another thread; the rebuild is queued to the UI
                // thread.
                BeginInvoke(new Action(RefreshList));
                return;
            }
            NoteManager note = Note;
            List<NoteItem> notes = note != null ? note.Notes : null;
            _updating = true;
            _list.BeginUpdate();
            try
            {
                _list.Items.Clear();
                // The return still passes through finally, so EndUpdate runs and _updating is
                // cleared, leaving an empty list.
                if (notes == null) return;
                foreach (NoteItem item in notes)
                {
                    // Null, invalid and deleted notes get no row.
                    if (item == null || !item.IsValid || item.IsDeleted) continue;
                    // The handlers read Tag back with "is uint", so they act only on rows whose
                    // Tag is a uint.
                    var row = new ListViewItem(item.Title ?? string.Empty) { Tag = item.ID, Checked = item.Visible, Selected = item.Selected };
                    row.SubItems.Add(item.Type.ToString());
                    row.SubItems.Add(item.Category ?? string.Empty);
                    _list.Items.Add(row);
                }
            }
            finally
            {
                _list.EndUpdate();
                _updating = false;
            }
        }

        private void List_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Rows without a uint ID in Tag are ignored.
            if (_updating || Note == null || !(e.Item.Tag is uint id)) return;
            Note.Show(id, e.Item.Checked);
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_updating || Note == null) return;
            // Every row's state is sent, not just the changed one. With A selected and a click on
            // B, the manager gets Select(A, false), Select(B, true) and Select(C, false).
            foreach (ListViewItem row in _list.Items)
            {
                if (row.Tag is uint id) Note.Select(id, row.Selected);
            }
        }
    }
}
