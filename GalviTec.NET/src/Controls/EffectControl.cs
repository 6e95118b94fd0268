/*
 * Lists the effects held by the core view's effect manager in a details list view and lets the
 * user delete selected effects or all of them. A dictionary keyed by effect type and ID lets the
 * add and remove event handlers update single rows without a full rebuild. The internal
 * constructor wires the toolbar, and Initialize must run afterwards to subscribe to the manager
 * and model events and fill the list. Methods that touch the list re-post themselves to the UI
 * thread with BeginInvoke when called from another thread. Deleting goes through the manager's
 * remove methods, and rows leave the list only in the removed-event handler or on a clear or
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Event;
    using GalviTec.NET.Manager;
    /// <summary>
    /// 특수효과(Effect) 관리 UI. 등록된 효과 목록을 확인하고 개별/전체 삭제한다.
    /// 효과 추가는 코드(EffectManager)에서만 수행하며, UI는 조회·삭제 전용이다.
    /// </summary>
    [ToolboxItem(false)]
    public class EffectControl : UserControl
    {
        /// <summary>
        /// Stays null when the designer constructor is used, so Effect is null and most methods
        /// return early.
        /// </summary>
        private GalviTecControl VIZCtrl { get; set; }

        private EffectManager Effect
        {
            // Walks the chain on every access and yields null if any link is missing, so callers
            // must check it each time.
            get { return VIZCtrl != null && VIZCtrl.CoreCtrl != null && VIZCtrl.CoreCtrl.View != null ? VIZCtrl.CoreCtrl.View.Effect : null; }
        }

        /// <summary>
        /// Maps RowKey values to their rows, e.g. a Marker with ID 7 is stored under "Marker:7".
        /// AddRow uses it to skip duplicates and the removed handler uses it to find rows.
        /// </summary>
        private readonly Dictionary<string, ListViewItem> _Rows = new Dictionary<string, ListViewItem>();

        /// <summary>
        /// Used only by the designer; no handlers are wired and no manager is reachable.
        /// </summary>
        public EffectControl() { InitializeComponent(); }

        internal EffectControl(GalviTecControl ctrl)
        {
            InitializeComponent();

            VIZCtrl = ctrl;

            SetLanguage();

            // Refresh discards every row and reloads the manager's current list.
            toolStripButtonRefresh.Click += (sender, e) => { RebuildList(); };
            toolStripButtonDeleteSelected.Click += (sender, e) => { IDeleteSelected(); };
            toolStripButtonDeleteAll.Click += ToolStripButtonDeleteAll_Click;
        }

        internal void Initialize()
        {
            // Returns without subscribing if the manager does not exist yet, so this must be
            // called once the core view is built.
            if (VIZCtrl == null || Effect == null) return;

            Effect.OnEffectAddedEvent += Effect_OnEffectAddedEvent;
            Effect.OnEffectRemovedEvent += Effect_OnEffectRemovedEvent;

            // A closed model only empties the list; the manager is not asked for effects.
            VIZCtrl.CoreCtrl.Model.OnIModelClosedEvent += (sender, e) => { IClear(); };

            RebuildList();
        }

        internal void SetLanguage()
        {
            // Without loaded language data, the designer's Korean captions stay and no rebuild
            // happens.
            if (LanguageManager.IsLoaded() == false) return;

            toolStripButtonRefresh.Text = LanguageManager.GetString("T00675", "새로고침");
            toolStripButtonDeleteSelected.Text = LanguageManager.GetString("T01468", "선택 삭제");
            toolStripButtonDeleteAll.Text = LanguageManager.GetString("T01469", "전체 삭제");

            columnHeaderType.Text = LanguageManager.GetString("T01298", "종류");
            columnHeaderID.Text = LanguageManager.GetString("T02141", "ID");
            columnHeaderGroup.Text = LanguageManager.GetString("T01301", "그룹");
            columnHeaderSummary.Text = LanguageManager.GetString("T02140", "요약");
            columnHeaderPosition.Text = LanguageManager.GetString("T01250", "위치");

            // Rebuilt because the type column text is fixed when a row is created.
            RebuildList();
        }

        internal void IClear()
        {
            if (IsDisposed == true) return;

            // Re-posted asynchronously, so on a worker thread the list is still full when this
            // call returns.
            if (InvokeRequired == true)
            {
                BeginInvoke(new MethodInvoker(IClear));

                return;
            }

            _Rows.Clear();
            listViewEffects.Items.Clear();
        }

        internal void RebuildList()
        {
            if (IsDisposed == true || Effect == null) return;

            if (InvokeRequired == true)
            {
                BeginInvoke(new MethodInvoker(RebuildList));

                return;
            }

            // EndUpdate sits in finally so the list repaints even if GetEffects throws.
            listViewEffects.BeginUpdate();

            try
            {
                // The dictionary and the list are cleared together so every key keeps pointing at
                // a row that is still shown.
                _Rows.Clear();
                listViewEffects.Items.Clear();

                List<EffectItem> items = Effect.GetEffects();
                for (int i = 0; i < items.Count; i++)
                {
                    AddRow(items[i]);
                }
            }
            finally
            {
                listViewEffects.EndUpdate();
            }
        }

        internal void IDeleteSelected()
        {
            if (IsDisposed == true || Effect == null) return;

            if (listViewEffects.SelectedItems.Count == 0) return;

            // Targets are copied first so the selection is not enumerated while rows are being
            // removed; rows whose Tag is not an EffectItem are skipped.
            List<EffectItem> targets = new List<EffectItem>();
            foreach (ListViewItem row in listViewEffects.SelectedItems)
            {
                EffectItem item = row.Tag as EffectItem;
                if (item != null) targets.Add(item);
            }

            // EndUpdate is in finally, so it runs even when a removal throws partway through.
            VIZCtrl.BeginUpdate();

            try
            {
                for (int i = 0; i < targets.Count; i++)
                {
                    Remove(targets[i]);
                }
            }
            finally
            {
                VIZCtrl.EndUpdate();
            }
        }

        private void ToolStripButtonDeleteAll_Click(object sender, EventArgs e)
        {
            if (Effect == null) return;

            // Any answer other than Yes cancels. The list is not touched here; the manager is
            // asked to clear everything.
            if (MessageBox.Show(LanguageManager.GetString("T02145", "모든 특수 효과를 삭제하시겠습니까?"), LanguageManager.GetString("CON0474", "특수 효과"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            Effect.IClearAll();
        }

        private void Effect_OnEffectAddedEvent(object sender, EventManager.EffectAddedEventArgs e)
        {
            if (IsDisposed == true || e == null || e.Items == null) return;

            if (InvokeRequired == true)
            {
                // The same sender and args are captured and handled again on the UI thread.
                BeginInvoke(new MethodInvoker(() => { Effect_OnEffectAddedEvent(sender, e); }));

                return;
            }

            listViewEffects.BeginUpdate();

            try
            {
                for (int i = 0; i < e.Items.Count; i++)
                {
                    // AddRow skips items already present, so an item that a rebuild has just
                    // listed is not shown twice.
                    AddRow(e.Items[i]);
                }
            }
            finally
            {
                listViewEffects.EndUpdate();
            }
        }

        private void Effect_OnEffectRemovedEvent(object sender, EventManager.EffectRemovedEventArgs e)
        {
            if (IsDisposed == true || e == null || e.Items == null) return;

            if (InvokeRequired == true)
            {
                BeginInvoke(new MethodInvoker(() => { Effect_OnEffectRemovedEvent(sender, e); }));

                return;
            }

            listViewEffects.BeginUpdate();

            try
            {
                for (int i = 0; i < e.Items.Count; i++)
                {
                    // Keys not in the dictionary, such as effects removed before the list was
                    // built, are ignored.
                    string key = RowKey(e.Items[i].Type, e.Items[i].ID);

                    ListViewItem row;
                    if (_Rows.TryGetValue(key, out row) == true)
                    {
                        _Rows.Remove(key);
                        listViewEffects.Items.Remove(row);
                    }
                }
            }
            finally
            {
                listViewEffects.EndUpdate();
            }
        }

        /// <summary>
        /// Cells follow the header order: type, ID, group, summary, position. Null group or summary
        /// become empty cells, and Tag keeps the item for deletion.
        /// </summary>
        private void AddRow(EffectItem item)
        {
            if (item == null) return;

            string key = RowKey(item.Type, item.ID);
            if (_Rows.ContainsKey(key) == true) return;

            ListViewItem row = new ListViewItem(TypeName(item.Type));

            row.SubItems.Add(item.ID.ToString());
            row.SubItems.Add(item.Group ?? string.Empty);
            row.SubItems.Add(item.Summary ?? string.Empty);
            row.SubItems.Add(PositionText(item.Position));
            row.Tag = item;

            listViewEffects.Items.Add(row);
            _Rows.Add(key, row);
        }

        private void Remove(EffectItem item)
        {
            // Dispatches to the manager's remove method for the type; a type with no case here is
            // left untouched.
            switch (item.Type)
            {
                case EffectType.Marker: Effect.RemoveMarker(item.ID); break;
                case EffectType.TextLabel: Effect.RemoveTextLabel(item.ID); break;
                case EffectType.WeldingSpark: Effect.RemoveWeldingSpark(item.ID); break;
                case EffectType.GasCloud: Effect.RemoveGasCloud(item.ID); break;
                case EffectType.Vapor: Effect.RemoveVapor(item.ID); break;
                case EffectType.PulseSphere: Effect.RemovePulseSphere(item.ID); break;
                case EffectType.PulseOutline: Effect.RemovePulseOutline(item.ID); break;
                case EffectType.DimensionLine: Effect.RemoveDimensionLine(item.ID); break;
                case EffectType.PathLine: Effect.RemovePathLine(item.ID); break;
                case EffectType.ParticleEmitter: Effect.RemoveParticleEmitter(item.ID); break;
                case EffectType.Spinner: Effect.RemoveSpinner(item.ID); break;
                case EffectType.GroundRing: Effect.RemoveGroundRing(item.ID); break;
                case EffectType.DataSet: Effect.RemoveDataSet(item.ID); break;
            }
        }

        private static string RowKey(EffectType type, uint id)
        {
            // Uses the enum's name, so effects of different types with the same ID get different
            // keys.
            return string.Format("{0}:{1}", type, id);
        }

        private static string PositionText(Vector3D position)
        {
            if (position == null) return string.Empty;

            // F0 rounds each coordinate to a whole number, e.g. (12.4, -3.6, 100) shows as "12,
            // -4, 100".
            return string.Format("{0:F0}, {1:F0}, {2:F0}", position.X, position.Y, position.Z);
        }

        private static string TypeName(EffectType type)
        {
            return EffectManager.EFFECT_TypeName(type);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code
        
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStrip toolStripEffect;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator0;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteSelected;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteAll;
        private System.Windows.Forms.ListView listViewEffects;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderID;
        private System.Windows.Forms.ColumnHeader columnHeaderGroup;
        private System.Windows.Forms.ColumnHeader columnHeaderSummary;
        private System.Windows.Forms.ColumnHeader columnHeaderPosition;

        /// <summary>
        /// The list is added before the toolbar, so the toolbar, which a ToolStrip docks to the top
        /// by default, takes the top edge and the fill-docked list gets the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.toolStripEffect = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDeleteSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.listViewEffects = new System.Windows.Forms.ListView();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGroup = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSummary = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPosition = new System.Windows.Forms.ColumnHeader();

            this.toolStripEffect.SuspendLayout();

            this.SuspendLayout();

            // toolStripEffect
            this.toolStripEffect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRefresh,
            this.toolStripSeparator0,
            this.toolStripButtonDeleteSelected,
            this.toolStripButtonDeleteAll});
            this.toolStripEffect.Location = new System.Drawing.Point(0, 0);
            this.toolStripEffect.Name = "toolStripEffect";
            this.toolStripEffect.Size = new System.Drawing.Size(370, 25);
            this.toolStripEffect.TabIndex = 0;

            // toolStripButtonRefresh
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Size = new System.Drawing.Size(70, 22);
            this.toolStripButtonRefresh.Text = "새로고침";

            // toolStripSeparator0
            this.toolStripSeparator0.Name = "toolStripSeparator0";
            this.toolStripSeparator0.Size = new System.Drawing.Size(6, 25);

            // toolStripButtonDeleteSelected
            this.toolStripButtonDeleteSelected.Name = "toolStripButtonDeleteSelected";
            this.toolStripButtonDeleteSelected.Size = new System.Drawing.Size(70, 22);
            this.toolStripButtonDeleteSelected.Text = "선택 삭제";

            // toolStripButtonDeleteAll
            this.toolStripButtonDeleteAll.Name = "toolStripButtonDeleteAll";
            this.toolStripButtonDeleteAll.Size = new System.Drawing.Size(70, 22);
            this.toolStripButtonDeleteAll.Text = "전체 삭제";

            // listViewEffects
            this.listViewEffects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderType,
            this.columnHeaderID,
            this.columnHeaderGroup,
            this.columnHeaderSummary,
            this.columnHeaderPosition});
            this.listViewEffects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewEffects.FullRowSelect = true;
            this.listViewEffects.HideSelection = false;
            this.listViewEffects.Location = new System.Drawing.Point(0, 25);
            this.listViewEffects.Name = "listViewEffects";
            this.listViewEffects.Size = new System.Drawing.Size(370, 480);
            this.listViewEffects.TabIndex = 1;
            this.listViewEffects.UseCompatibleStateImageBehavior = false;
            this.listViewEffects.View = System.Windows.Forms.View.Details;

            // columnHeaderType
            this.columnHeaderType.Text = "종류";
            this.columnHeaderType.Width = 90;

            // columnHeaderID
            this.columnHeaderID.Text = "ID";
            this.columnHeaderID.Width = 50;

            // columnHeaderGroup
            this.columnHeaderGroup.Text = "그룹";
            this.columnHeaderGroup.Width = 80;

            // columnHeaderSummary
            this.columnHeaderSummary.Text = "요약";
            this.columnHeaderSummary.Width = 140;

            // columnHeaderPosition
            this.columnHeaderPosition.Text = "위치";
            this.columnHeaderPosition.Width = 160;

            // EffectControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewEffects);
            this.Controls.Add(this.toolStripEffect);
            this.Name = "EffectControl";
            this.Size = new System.Drawing.Size(370, 505);

            this.toolStripEffect.ResumeLayout(false);

            this.ResumeLayout(false);
        }

        #endregion
    }
}
