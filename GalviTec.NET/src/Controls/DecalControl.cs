/*
 * Shows the decals of the core control's decal manager in a checkable details list and lets the
 * user toggle their visibility. The constructor wires seven manager events to RefreshList, which
 * moves to the UI thread and rebuilds every row. Each row keeps its DecalItem in Tag. The
 * _updating flag is raised while rows are rebuilt, so check changes made by the rebuild are not
 * sent back to the manager as SetVisible calls.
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
    /// Decal list panel: one row per decal (type, size) with a check box for its visibility.
    /// The list follows the decal manager's events.
    /// </summary>
    [ToolboxItem(false)]
    public class DecalControl : UserControl
    {
        /// <summary>
        /// Owning control; the decal manager is looked up through it on every use.
        /// </summary>
        private readonly GalviTecControl VIZCtrl;
        private readonly ListView _list = new ListView();
        private readonly ColumnHeader _colType = new ColumnHeader();
        private readonly ColumnHeader _colSize = new ColumnHeader();
        /// <summary>
        /// True only while RefreshList fills the list; List_ItemChecked ignores events while it is
        /// set.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// Null when the owner, its core control or the manager is missing.
        /// </summary>
        private DecalManager Decal
        {
            get { return VIZCtrl?.CoreCtrl?.Decal; }
        }

        internal DecalControl(GalviTecControl ctrl)
        {
            VIZCtrl = ctrl;
            _list.Dock = DockStyle.Fill;
            _list.View = System.Windows.Forms.View.Details;
            _list.CheckBoxes = true;
            _list.FullRowSelect = true;
            _list.Columns.AddRange(new[] { _colType, _colSize });
            _colType.Width = 100;
            _colSize.Width = 120;
            _list.ItemChecked += List_ItemChecked;
            Controls.Add(_list);
            // Captions are set before the first fill so the columns never show empty headers.
            SetDecalControl();

            // Events are wired only if a manager exists now; without one the list changes only
            // through explicit RefreshList calls.
            DecalManager decal = Decal;
            if (decal != null)
            {
                decal.OnDecalCreated += (s, e) => RefreshList();
                decal.OnDecalDeleted += (s, e) => RefreshList();
                decal.OnDecalShown += (s, e) => RefreshList();
                decal.OnDecalHidden += (s, e) => RefreshList();
                decal.OnDecalImported += (s, e) => RefreshList();
                decal.OnDecalLoaded += (s, e) => RefreshList();
                decal.OnDecalClosed += (s, e) => RefreshList();
            }
            // Fills the list once, so the list reflects decals that already existed before the
            // events were wired.
            RefreshList();
        }

        /// <summary>
        /// Sets the column captions in the current UI language.
        /// </summary>
        internal void SetDecalControl()
        {
            _colType.Text = LanguageManager.GetString("T01298", "종류");
            _colSize.Text = LanguageManager.GetString("CTL_DECAL_SIZE", "크기 (W x H)");
        }

        /// <summary>
        /// Rebuilds the rows from the decal manager (on the UI thread).
        /// </summary>
        internal void RefreshList()
        {
            // Returning early on a disposed control avoids queuing work on a control that no
            // longer exists.
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                // Manager events may arrive on another thread; the rebuild is queued to the UI
                // thread and this call returns at once.
                BeginInvoke(new Action(RefreshList));
                return;
            }
            List<DecalItem> decals = Decal != null ? Decal.Decals : null;
            _updating = true;
            _list.BeginUpdate();
            try
            {
                _list.Items.Clear();
                // The return still passes through finally, so EndUpdate runs and _updating is
                // cleared, leaving an empty list.
                if (decals == null) return;
                foreach (DecalItem item in decals)
                {
                    // Null and invalid decals get no row.
                    if (item == null || !item.IsValid) continue;
                    var row = new ListViewItem(item.Type.ToString()) { Tag = item, Checked = item.IsVisible, Selected = item.IsSelected };
                    // "0.##" keeps at most two decimals: width 12.5 and height 3 show as "12.5 x
                    // 3", and 1.2345 shows as 1.23.
                    row.SubItems.Add(string.Format("{0:0.##} x {1:0.##}", item.Width, item.Height));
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
            // The Tag pattern also binds the decal, so rows without a DecalItem are ignored.
            if (_updating || Decal == null || !(e.Item.Tag is DecalItem item)) return;
            // The single decal is passed as a one-element array.
            Decal.SetVisible(new[] { item }, e.Item.Checked);
        }
    }
}
