/*
 * Lets the user choose which projection items to export, a folder, a base file name and DXF or
 * SVG, then writes one file per checked item through the projection manager. The checklist is
 * filled in the same order as the item list, so a checklist index is also the item index, and the
 * export loop depends on that. Each item is exported on its own and counted as a success or a
 * failure. After the summary the dialog closes with OK, even when every item failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Dialogs
{
    using ProjectionManager = GalviTec.NET.Manager.ProjectionManager;
    /// <summary>
    /// 투영 항목 일괄 내보내기 다이얼로그 (SVG/DXF)
    /// - 체크된 항목만 대상으로 ProjectionManager.ExportSvg/ExportDxf 호출
    /// </summary>
    internal partial class ProjectionExportDialog : Form
    {
        private readonly ProjectionManager _manager;
        /// <summary>
        /// Items in checklist order; a null list from the caller becomes an empty list, which
        /// leaves the checklist empty.
        /// </summary>
        private readonly List<ProjectionItem> _items;

        internal ProjectionExportDialog(ProjectionManager manager, List<ProjectionItem> items)
        {
            InitializeComponent();
            this.Icon = Properties.Resources.VIZZARDX;

            _manager = manager;
            _items = items ?? new List<ProjectionItem>();

            for (int i = 0; i < _items.Count; i++)
            {
                // Every item starts checked, and the number i + 1 shown here is the same number
                // that ends its exported file name.
                clbItems.Items.Add($"{i + 1}. {_items[i].Kind}", true);
            }

            // DXF is the default format and "Projection" the default base name, which export also
            // falls back to when the name box is left empty.
            rbDxf.Checked = true;
            txtName.Text = "Projection";

            SetProjectionExportDialogLanguage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        internal void SetProjectionExportDialogLanguage()
        {
            // When no language data is loaded, the designer's English captions stay in place.
            if (!LanguageManager.IsLoaded())
                return;

            this.Text = LanguageManager.GetString("T01258", "투영 내보내기");
            groupItems.Text = LanguageManager.GetString("T01259", "항목");
            groupFormat.Text = LanguageManager.GetString("T01260", "포맷");
            groupFile.Text = LanguageManager.GetString("T01261", "파일");
            lblPath.Text = LanguageManager.GetString("T01262", "경로");
            lblName.Text = LanguageManager.GetString("T01263", "이름");
            ckOpenFolder.Text = LanguageManager.GetString("T01264", "내보내기 후 폴더 열기");
            btnExport.Text = LanguageManager.GetString("T01265", "내보내기");
            btnClose.Text = LanguageManager.GetString("T01266", "닫기");
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (!string.IsNullOrEmpty(txtPath.Text))
                dlg.SelectedPath = txtPath.Text;
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            txtPath.Text = dlg.SelectedPath;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text;
            // The folder must already exist; the dialog never creates it and stops here with a
            // warning instead.
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                MessageBox.Show(this, "저장할 폴더를 선택하세요.", "GalviTec.NET",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (clbItems.CheckedIndices.Count == 0)
            {
                MessageBox.Show(this, "내보낼 항목을 선택하세요.", "GalviTec.NET",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string baseName = string.IsNullOrEmpty(txtName.Text) ? "Projection" : txtName.Text;
            string ext = rbDxf.Checked ? "dxf" : "svg";

            int success = 0;
            int failed = 0;

            for (int i = 0; i < clbItems.Items.Count; i++)
            {
                // Unchecked entries are skipped, and the bound check keeps the index inside _items
                // if the checklist ever holds more entries than the list.
                if (!clbItems.GetItemChecked(i) || i >= _items.Count)
                    continue;

                ProjectionItem it = _items[i];
                // Example: with base name "Projection", DXF selected and the entry at index 2
                // checked, the file is "Projection_{Kind}_3.dxf" in the chosen folder, where Kind
                // is that item's Kind value.
                string fileName = $"{baseName}_{it.Kind}_{i + 1}.{ext}";
                string fullPath = Path.Combine(path, fileName);

                // A false result counts as a failure, and the loop goes on with the remaining
                // items.
                bool ok = rbDxf.Checked ? _manager.ExportDxf(it, fullPath)
                                        : _manager.ExportSvg(it, fullPath);
                if (ok)
                    success++;
                else
                    failed++;
            }

            MessageBox.Show(this,
                $"내보내기 완료 — 성공 {success}건, 실패 {failed}건",
                "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The folder is passed to ExplorerHelper.ShowPath only when the box is ticked and at
            // least one file was written.
            if (ckOpenFolder.Checked && success > 0)
                ExplorerHelper.ShowPath(path);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
