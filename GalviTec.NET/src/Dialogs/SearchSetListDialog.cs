/*
 * Lists the search sets saved in VIZCtrl.Object3D.Find and lets the user load, rename, delete,
 * import or export them. Loading stores the chosen set in SelectedItem and closes the dialog with
 * OK. The other actions call the Find object and then rebuild the list through RefreshSetList. Any
 * failed call reports Find.LastOperationResult through ShowOperationFailed. The constructor must
 * assign VIZCtrl before InitializeComponent and the first refresh, because the refresh reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Data;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    internal class SearchSetListDialog : Form
    {
        #region Field

        private GalviTecControl VIZCtrl;
        private ListView _lvSets;
        private ColumnHeader _colSetName;
        private ColumnHeader _colSetDescription;
        private Panel _pnlButtons;
        private Button _btnLoad;
        private Button _btnRename;
        private Button _btnRemove;
        private Button _btnImport;
        private Button _btnExport;
        private Button _btnClose;

        #endregion

        #region Constructor

        /// <summary>
        /// With a null ctrl, RefreshSetList returns at once and the list stays empty.
        /// </summary>
        internal SearchSetListDialog(GalviTecControl ctrl)
        {
            this.VIZCtrl = ctrl;

            this.InitializeComponent();
            this.RefreshSetList();
        }

        #endregion

        #region Property

        /// <summary>
        /// Assigned only in LoadSelectedSet, right before the OK result. It keeps its default of
        /// null otherwise, so callers should read it only after ShowDialog returns OK.
        /// </summary>
        internal SearchSetItem SelectedItem
        {
            get;
            private set;
        }

        #endregion

        #region Override

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        #endregion

        #region Method

        /// <summary>
        /// The five action buttons are placed left to right at x = 8, 96, 184, 272 and 360, since
        /// each step adds 80 + 8. Close is pinned right at 520 - 8 - 80 = 432. The panel is 28 + 2
        /// × 8 = 44 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            this._lvSets = new ListView();
            this._colSetName = new ColumnHeader();
            this._colSetDescription = new ColumnHeader();
            this._pnlButtons = new Panel();
            this._btnLoad = new Button();
            this._btnRename = new Button();
            this._btnRemove = new Button();
            this._btnImport = new Button();
            this._btnExport = new Button();
            this._btnClose = new Button();
            this.SuspendLayout();

            const int sideMargin = 8;
            const int buttonWidth = 80;
            const int buttonHeight = 28;

            this._colSetName.Text = LanguageManager.GetString("T0203", "이름");
            this._colSetName.Width = 160;
            this._colSetDescription.Text = LanguageManager.GetString("T0343", "설명");
            this._colSetDescription.Width = 320;

            this._lvSets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._lvSets.Columns.AddRange(new ColumnHeader[] { this._colSetName, this._colSetDescription });
            this._lvSets.FullRowSelect = true;
            this._lvSets.HideSelection = false;
            this._lvSets.MultiSelect = false;
            this._lvSets.View = System.Windows.Forms.View.Details;
            this._lvSets.Dock = DockStyle.Fill;
            this._lvSets.DoubleClick += (s, e) => this.LoadSelectedSet();

            this._pnlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._pnlButtons.Dock = DockStyle.Bottom;
            this._pnlButtons.Height = buttonHeight + sideMargin * 2;
            this._pnlButtons.Width = 520;
            this._pnlButtons.Padding = new Padding(sideMargin);

            ConfigureButton(this._btnLoad, LanguageManager.GetString("T0840", "불러오기"), buttonWidth, buttonHeight);
            ConfigureButton(this._btnRename, LanguageManager.GetString("T0841", "이름 변경"), buttonWidth, buttonHeight);
            ConfigureButton(this._btnRemove, LanguageManager.GetString("T00977", "삭제"), buttonWidth, buttonHeight);
            ConfigureButton(this._btnImport, LanguageManager.GetString("T0344-10", "가져오기"), buttonWidth, buttonHeight);
            ConfigureButton(this._btnExport, LanguageManager.GetString("T0344-11", "내보내기"), buttonWidth, buttonHeight);
            ConfigureButton(this._btnClose, LanguageManager.GetString("T0493", "닫기"), buttonWidth, buttonHeight);

            this._btnLoad.Click += (s, e) => this.LoadSelectedSet();
            this._btnRename.Click += (s, e) => this.RenameSelectedSet();
            this._btnRemove.Click += (s, e) => this.RemoveSelectedSet();
            this._btnImport.Click += (s, e) => this.ImportSets();
            this._btnExport.Click += (s, e) => this.ExportSets();
            this._btnClose.DialogResult = DialogResult.Cancel;

            int x = sideMargin;
            foreach (Button button in new Button[] { this._btnLoad, this._btnRename, this._btnRemove, this._btnImport, this._btnExport })
            {
                button.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                button.Location = new Point(x, sideMargin);
                x += buttonWidth + sideMargin;
                this._pnlButtons.Controls.Add(button);
            }

            this._btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._btnClose.Location = new Point(520 - sideMargin - buttonWidth, sideMargin);
            this._pnlButtons.Controls.Add(this._btnClose);

            this.Controls.Add(this._lvSets);
            this.Controls.Add(this._pnlButtons);

            this.AcceptButton = this._btnLoad;
            this.CancelButton = this._btnClose;
            this.ClientSize = new Size(520, 360);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Icon = Resources.VIZZARDX;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(520, 300);
            this.Name = nameof(SearchSetListDialog);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = LanguageManager.GetString("T0839", "저장된 검색");
            this.ResumeLayout(false);
        }

        private static void ConfigureButton(Button button, string text, int width, int height)
        {
            button.Size = new Size(width, height);
            button.Text = text;
        }

        /// <summary>
        /// Rebuilds every row from the names Find reports. It skips any name whose set can no
        /// longer be fetched. It reselects the row whose name ordinally equals the one selected
        /// before the clear, so after a rename the old name no longer matches and nothing stays
        /// selected. EndUpdate sits in finally, so redrawing resumes even if a Find call throws.
        /// </summary>
        private void RefreshSetList()
        {
            if (this.VIZCtrl == null)
            {
                return;
            }

            string previousSelectedName = this.GetSelectedName();
            this._lvSets.BeginUpdate();
            try
            {
                this._lvSets.Items.Clear();
                foreach (string name in this.VIZCtrl.Object3D.Find.GetSearchSetNames())
                {
                    SearchSetItem set = this.VIZCtrl.Object3D.Find.GetSearchSet(name);
                    if (set == null)
                    {
                        continue;
                    }

                    ListViewItem item = new ListViewItem(set.Name);
                    item.SubItems.Add(set.Description ?? string.Empty);
                    item.Tag = set.Name;
                    this._lvSets.Items.Add(item);

                    if (string.Equals(set.Name, previousSelectedName, StringComparison.Ordinal))
                    {
                        item.Selected = true;
                    }
                }
            }
            finally
            {
                this._lvSets.EndUpdate();
            }
        }

        /// <summary>
        /// Tag holds the set name set in RefreshSetList, not the shown text. MultiSelect is off, so
        /// at most one item can be selected. It returns null when nothing is selected.
        /// </summary>
        private string GetSelectedName()
        {
            if (this._lvSets == null || this._lvSets.SelectedItems.Count == 0)
            {
                return null;
            }

            return this._lvSets.SelectedItems[0].Tag as string;
        }

        /// <summary>
        /// Reached by double-click, by the Load button, and by Enter, because Load is the
        /// AcceptButton.
        /// </summary>
        private void LoadSelectedSet()
        {
            string selectedName = this.GetSelectedName();
            if (selectedName == null)
            {
                return;
            }

            // The set can have gone from Find since the list was built. In that case the user sees
            // the failure message instead of the dialog closing.
            SearchSetItem selectedSet = this.VIZCtrl.Object3D.Find.GetSearchSet(selectedName);
            if (selectedSet == null)
            {
                this.ShowOperationFailed();
                return;
            }

            this.SelectedItem = selectedSet;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void RenameSelectedSet()
        {
            string selectedName = this.GetSelectedName();
            if (selectedName == null)
            {
                return;
            }

            SearchSetItem selectedSet = this.VIZCtrl.Object3D.Find.GetSearchSet(selectedName);
            if (selectedSet == null)
            {
                this.ShowOperationFailed();
                return;
            }

            string name;
            string description;
            // The name dialog opens prefilled with the current values. Cancelling it leaves the
            // stored set unchanged.
            using (SearchSetNameDialog dialog = new SearchSetNameDialog(selectedSet.Name, selectedSet.Description))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                name = dialog.SetName;
                description = dialog.SetDescription;
            }

            // The change goes onto a clone and is added before anything is removed, so a failed
            // add leaves the original set in place.
            SearchSetItem renamedSet = selectedSet.Clone();
            renamedSet.Name = name;
            renamedSet.Description = description;

            if (!this.VIZCtrl.Object3D.Find.AddSearchSet(renamedSet))
            {
                this.ShowOperationFailed();
                return;
            }

            // The comparison is ordinal, so a change only in case, such as "A" to "a", counts as a
            // new name and the old entry is removed. If the name is unchanged, nothing is removed.
            if (!string.Equals(selectedName, name, StringComparison.Ordinal))
            {
                this.VIZCtrl.Object3D.Find.RemoveSearchSet(selectedName);
            }

            this.RefreshSetList();
        }

        private void RemoveSelectedSet()
        {
            string selectedName = this.GetSelectedName();
            if (selectedName == null)
            {
                return;
            }

            // Only an explicit Yes goes on to delete. No, or closing the box, aborts.
            DialogResult result = MessageBox.Show(
                LanguageManager.GetString("T0842", "선택한 검색 조건을 삭제할까요?"),
                this.Text,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            if (!this.VIZCtrl.Object3D.Find.RemoveSearchSet(selectedName))
            {
                this.ShowOperationFailed();
                return;
            }

            this.RefreshSetList();
        }

        private void ImportSets()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "JSON (*.json)|*.json";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // A negative count means failure. Zero is a success and shows "0" in the result
                // message.
                int count = this.VIZCtrl.Object3D.Find.ImportSearchSet(dialog.FileName);
                if (count < 0)
                {
                    this.ShowOperationFailed();
                    return;
                }

                this.RefreshSetList();
                MessageBox.Show(
                    string.Format(LanguageManager.GetString("T0843", "{0}개를 가져왔습니다."), count),
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void ExportSets()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "JSON (*.json)|*.json";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // No name is passed, so the export does not depend on which row is selected.
                if (!this.VIZCtrl.Object3D.Find.ExportSearchSet(dialog.FileName))
                {
                    this.ShowOperationFailed();
                    return;
                }

                MessageBox.Show(
                    LanguageManager.GetString("T0844", "검색 조건을 내보냈습니다."),
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows Find.LastOperationResult, so it must run right after the failing Find call, before
        /// any other Find operation can change that value.
        /// </summary>
        private void ShowOperationFailed()
        {
            MessageBox.Show(
                string.Format(LanguageManager.GetString("T0845", "처리하지 못했습니다. ({0})"), this.VIZCtrl.Object3D.Find.LastOperationResult),
                this.Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        #endregion
    }
}
