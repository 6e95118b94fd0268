/*
 * Drives a dialog that exports the loaded model to VIZX, VIZ, OBJ or STL files. The constructor
 * fills the folder box from the first loaded model path, then btnExport_Click passes control to
 * ExportUnit. With the "All" unit choice, ExportUnit writes one file named from the Name box; with
 * any other unit choice, ExportSplitUnits writes one file per part or leaf assembly into the
 * chosen folder. The radio buttons are read at export time, so they choose the format, the node
 * filter and the split mode together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;
using IO = System.IO;

namespace GalviTec.NET.Dialogs
{
    using Node = GalviTec.NET.Data.Node;
    partial class ExportDialog : Form
    {
        internal ModelManager Model;

        /// <summary>
        /// Leaves Model null; any export path reads Model, so exporting needs the constructor that
        /// takes a ModelManager.
        /// </summary>
        public ExportDialog()
        {
            InitializeComponent();
        }

        internal ExportDialog(ModelManager manager)
        {
            InitializeComponent();

            Model = manager;

            // The default folder is the directory of the first entry in Model.Models.
            this.txtPath.Text = IO.Path.GetDirectoryName(Model.Models[0]);

            SetExportDialog();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so the theme is applied when the form loads rather than at
            // construction.
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        internal void SetExportDialog()
        {
            // When no language data is loaded, the designer texts are kept unchanged.
            if (!LanguageManager.IsLoaded())
                return;

            this.Text = LanguageManager.GetString("T0598", "내보내기");
            this.groupBox1.Text = LanguageManager.GetString("T0599", "파일");
            this.label1.Text = LanguageManager.GetString("T0600", "경로");
            this.label2.Text = LanguageManager.GetString("T0601", "이름");

            this.groupBox2.Text = LanguageManager.GetString("T0602", "모델");
            this.rbModelAll.Text = LanguageManager.GetString("T0603", "전체");
            this.rbModelVisible.Text = LanguageManager.GetString("T0604", "보이기 상태의 개체만");
            this.rbModelRendered.Text = LanguageManager.GetString("T02136", "화면에 그려진 개체만");
            this.rbModelSelected.Text = LanguageManager.GetString("T0605", "선택 개체만");

            this.groupBox3.Text = LanguageManager.GetString("T0606", "단위");
            this.rbUnitAll.Text = LanguageManager.GetString("T0607", "전체");
            this.rbUnitPart.Text = LanguageManager.GetString("T0608", "Part (Leaf Node)");
            this.rbUnitLeafAssembly.Text = LanguageManager.GetString("T0609", "Leaf Assembly");

            this.groupBox4.Text = LanguageManager.GetString("T0610", "포맷");
            this.rbFormatVIZX.Text = LanguageManager.GetString("T0611", "VIZX");
            this.rbFormatObj.Text = LanguageManager.GetString("T0612", "OBJ");
            this.rbFormatSTLASCII.Text = LanguageManager.GetString("T0613", "STL (ASCII)");
            this.rbFormatSTLBINARY.Text = LanguageManager.GetString("T0614", "STL (BINARY)");

            ckOpenExplorer.Text = LanguageManager.GetString("T0615", "탐색기 열기");
            btnExport.Text = LanguageManager.GetString("T0616", "내보내기");
            btnClose.Text = LanguageManager.GetString("T0617", "닫기");
        }

        private void btnPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            // Starts the folder picker at the current path when one is typed; on cancel the path
            // box is not changed.
            if (!String.IsNullOrEmpty(txtPath.Text))
                dlg.SelectedPath = txtPath.Text;

            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            this.txtPath.Text = dlg.SelectedPath;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only single-file export needs a name; split export names each file after its node,
            // so an empty Name box is accepted there.
            if (this.rbUnitAll.Checked && String.IsNullOrEmpty(txtName.Text))
            {
                MessageBox.Show(LanguageManager.GetString("M00017", "Name is null."), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool exportMaterials = false;
            // The materials question is asked only for OBJ, and the answer travels down to every
            // ExportObj call.
            if (this.rbFormatObj.Checked)
                exportMaterials = MessageBox.Show(LanguageManager.GetString("T01603", "재질(.mtl) 파일을 포함하시겠습니까?"),
                    "GalviTec.NET",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes;

            string stExportPath;
            try
            {
                // Any failure from the export, including the VIZCoreException built from
                // GetExportErrorMessage, ends here as an error box, and neither the explorer nor
                // the completion message is shown.
                stExportPath = ExportUnit(exportMaterials);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message,
                    "GalviTec.NET",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // stExportPath is the written file in single-file mode and the target folder in split
            // mode, so the explorer opens one or the other.
            if (this.ckOpenExplorer.Checked)
                ExplorerHelper.Show(stExportPath);
            else
                MessageBox.Show(LanguageManager.GetString("M00020", "The export operation is complete."), "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        internal string ExportUnit(bool exportMaterials)
        {
            // Both STL choices share the "stl" extension; ASCII or binary is chosen later by a
            // bool passed to ExportStl.
            string ext = this.rbFormatVIZX.Checked ? "vizx"
                       : this.rbFormatVIZ.Checked ? "viz"
                       : this.rbFormatObj.Checked ? "obj"
                       : "stl";

            if (!this.rbUnitAll.Checked)
                return ExportSplitUnits(ext, exportMaterials);

            // For example, folder D, name N and VIZX give the path D\N.vizx.
            string exportPath = IO.Path.Combine(this.txtPath.Text, $"{this.txtName.Text}.{ext}");

            if (this.rbFormatVIZX.Checked)
            {
                // "All" calls the overloads without a node list; every other model choice passes
                // the nodes from GetExportNodes.
                if (this.rbModelAll.Checked)
                {
                    // Only the VIZX and VIZ calls report a result here; false is turned into a
                    // VIZCoreException so the click handler shows it.
                    if (!this.Model.ExportVIZX(exportPath))
                        throw new VIZCoreException(GetExportErrorMessage());
                }
                else if (!this.Model.ExportVIZX(exportPath, GetExportNodes()))
                    throw new VIZCoreException(GetExportErrorMessage());
            }
            else if (this.rbFormatVIZ.Checked)
            {
                if (this.rbModelAll.Checked)
                {
                    if (!this.Model.ExportVIZ(exportPath))
                        throw new VIZCoreException(GetExportErrorMessage());
                }
                else if (!this.Model.ExportVIZ(exportPath, GetExportNodes()))
                    throw new VIZCoreException(GetExportErrorMessage());
            }
            else if (this.rbFormatObj.Checked)
            {
                if (this.rbModelAll.Checked)
                    this.Model.ExportObj(exportPath, exportMaterials);
                else
                    this.Model.ExportObj(exportPath, GetExportNodes(), exportMaterials);
            }
            else if (this.rbFormatSTLASCII.Checked)
            {
                if (this.rbModelAll.Checked)
                    this.Model.ExportStl(exportPath, true);
                else
                    this.Model.ExportStl(exportPath, GetExportNodes(), true);
            }
            else if (this.rbModelAll.Checked)
                this.Model.ExportStl(exportPath, false);
            else
                this.Model.ExportStl(exportPath, GetExportNodes(), false);

            return exportPath;
        }

        private string ExportSplitUnits(string ext, bool exportMaterials)
        {
            // Split export always starts from parts, even when leaf assemblies are wanted; an
            // empty part list is treated as an export failure.
            List<Node> units = GetExportParts();
            if (units.Count == 0)
                throw new VIZCoreException(GetExportErrorMessage());

            if (this.rbUnitLeafAssembly.Checked)
            {
                // Keyed by each part's EntityID and ParentIndex, so parts sharing a key cause one
                // parent lookup and one entry. For example, parts keyed (5,2), (5,2) and (7,3)
                // give two entries. Parts whose parent is null are dropped.
                Dictionary<(int entityId, int parentIndex), Node> leafAssemblies = new Dictionary<(int entityId, int parentIndex), Node>();
                foreach (Node unit in units)
                {
                    var key = (unit.EntityID, unit.ParentIndex);
                    if (!leafAssemblies.ContainsKey(key))
                    {
                        var parent = this.Model.VIZCtrl.Object3D.GetParentNode(unit);
                        if (parent != null)
                            leafAssemblies.Add(key, parent);
                    }
                }

                // If every parent lookup returns null, the list becomes empty, no file is written,
                // and the folder path is still returned.
                units = new List<Node>(leafAssemblies.Values);
            }

            // Each unit goes to its own file; the first failing export throws and the remaining
            // units are not written, while files already written stay.
            foreach (Node unit in units)
            {
                string exportPath = IO.Path.Combine(this.txtPath.Text, $"{unit.GetValidFileName("")}.{ext}");
                ExportNodes(exportPath, new List<Node>() { unit }, exportMaterials);
            }

            // Returns the folder rather than a file, since several files may have been written.
            return this.txtPath.Text;
        }

        /// <summary>
        /// Picks parts for split export; the last return covers the "All" model choice.
        /// </summary>
        private List<Node> GetExportParts()
        {
            if (this.rbModelSelected.Checked)
                return this.Model.VIZCtrl.Object3D.FromFilter(Object3dFilter.SELECTED_PART);

            if (this.rbModelRendered.Checked)
                return this.Model.VIZCtrl.Object3D.GetRenderedNodes(NodeType.Part);

            if (this.rbModelVisible.Checked)
                return this.Model.VIZCtrl.Object3D.FromFilter(Object3dFilter.VISIBLE_PART);

            return this.Model.VIZCtrl.Object3D.FromFilter(Object3dFilter.PART);
        }

        /// <summary>
        /// Same format dispatch as ExportUnit but always with an explicit node list; the STL bool
        /// is true for ASCII and false for binary.
        /// </summary>
        private void ExportNodes(string path, List<Node> nodes, bool exportMaterials)
        {
            if (this.rbFormatVIZX.Checked)
            {
                if (!this.Model.ExportVIZX(path, nodes))
                    throw new VIZCoreException(GetExportErrorMessage());
            }
            else if (this.rbFormatVIZ.Checked)
            {
                if (!this.Model.ExportVIZ(path, nodes))
                    throw new VIZCoreException(GetExportErrorMessage());
            }
            else if (this.rbFormatObj.Checked)
            {
                this.Model.ExportObj(path, nodes, exportMaterials);
            }
            else
            {
                this.Model.ExportStl(path, nodes, this.rbFormatSTLASCII.Checked);
            }
        }

        private string GetExportErrorMessage()
        {
            string message = LanguageManager.GetString("T02045", "파일을 내보낼 수 없습니다.");
            // Appends the manager's last file operation message on a new line when it is not
            // empty, so the user sees both the generic text and the detail.
            return String.IsNullOrEmpty(this.Model.LastFileOperationMessage)
                ? message
                : $"{message}{Environment.NewLine}{this.Model.LastFileOperationMessage}";
        }

        /// <summary>
        /// Picks nodes for single-file export when the model choice is not "All": selected top
        /// nodes, rendered bodies, or otherwise visible bodies, which covers the "Visible Only"
        /// choice.
        /// </summary>
        private List<Node> GetExportNodes()
        {
            if (this.rbModelSelected.Checked)
                return this.Model.VIZCtrl.Object3D.FromFilter(Object3dFilter.SELECTED_TOP);

            if (this.rbModelRendered.Checked)
                return this.Model.VIZCtrl.Object3D.GetRenderedNodes(NodeType.Body);
            
            return this.Model.VIZCtrl.Object3D.FromFilter(Object3dFilter.VISIBLE_BODY);
        }
    }
}
