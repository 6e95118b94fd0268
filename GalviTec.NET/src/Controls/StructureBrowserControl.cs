/*
 * Lets the user pick a .viz or .dav file and shows its assembly structure as a tree built from
 * StructureManager. The Open button and the SelectedFilePath setter both put the path in the
 * read-only text box and rebuild the tree. SelectedNodePath then reports the selected node's
 * position in that tree. Only the first root is shown, and body nodes are left out.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using GalviTec.Markup;
using GalviTec.NET.IxvizoCore;
using System.IO;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;
    [ToolboxItem(false)]
    public partial class StructureBrowserControl : UserControl
    {
        public string SelectedFilePath
        {
            get { return txtPath.Text; }
            set
            {
                txtPath.Text = value;

                // Each assignment rebuilds the tree, even when the value hasn't changed.
                BindTree(txtPath.Text);
            }
        }

        public string SelectedNodePath
        {
            get
            {
                if (string.IsNullOrEmpty(this.SelectedFilePath))
                {
                    return string.Empty;
                }

                if (this.tvStructure.SelectedNode == null)
                {
                    return string.Empty;
                }

                // FullPath joins node texts from the root using the tree's PathSeparator, which
                // the designer leaves at the default backslash; root "Hull" with child "Deck"
                // gives "Hull\Deck".
                return this.tvStructure.SelectedNode.FullPath;
            }
        }

        #region Constructor
        public StructureBrowserControl()
        {
            InitializeComponent();

            SetStructureBrowserControl();
        }
        #endregion

        #region Public Method
        internal void SetStructureBrowserControl()
        {
            if (!LanguageManager.IsLoaded()) return;

            groupBox1.Text = LanguageManager.GetString("C00001", "Path");
            btnOpen.Text = LanguageManager.GetString("C00002", "Open");
            groupBox2.Text = LanguageManager.GetString("C00003", "Structure");
        }
        #endregion

        #region Event Handler

        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Only .viz and .dav files, which StructureManager reads, are listed.
            ofd.Filter = "VIZ (*.viz;*.dav)|*.viz;*.dav";

            // Cancelling leaves the path and the current tree untouched.
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.txtPath.Text = ofd.FileName;
            BindTree(ofd.FileName);
        }

        #endregion

        #region Method

        /// <summary>
        /// Replaces the tree with the first root from StructureManager and its non-body
        /// descendants; any further roots are ignored, and an empty root list leaves the tree
        /// empty.
        /// </summary>
        private void BindTree(string path)
        {
            StructureManager structureManager = new StructureManager(path, false);
            List<ModelTreeNode> assemblyList = structureManager.Roots;

            tvStructure.BeginUpdate();
            tvStructure.Nodes.Clear();

            if (assemblyList.Count == 0)
            {
                // This early return must also call EndUpdate to match BeginUpdate, or the tree
                // would stay suspended from redrawing.
                tvStructure.EndUpdate();
                return;
            }

            // Image indices 0, 0 give every node, assembly or part, the first image in imgNode for
            // both the normal and the selected state.
            TreeNode rootNode = new TreeNode(assemblyList[0].NodeName, 0, 0);
            rootNode.Tag = assemblyList[0];
            BindTree(rootNode, assemblyList[0]);
            rootNode.Expand();

            tvStructure.Nodes.Add(rootNode);
            tvStructure.EndUpdate();
        }

        /// <summary>
        /// Recurses once per tree level and looks each child ID up in the parent node's
        /// ModelTreeNodeMap.
        /// </summary>
        private void BindTree(TreeNode parent, ModelTreeNode parentNode)
        {
            if (parentNode.ChildEntityId.Count == 0)
            {
                return;
            }

            List<long> childEntityIdList = parentNode.ChildEntityId;

            for (int i = 0; i < childEntityIdList.Count; i++)
            {
                long childEntityId = childEntityIdList[i];

                // An ID missing from the map, or a body node (not a structure entity), is skipped
                // along with its whole subtree.
                if (!parentNode.ModelTreeNodeMap.ContainsKey(childEntityId))
                {
                    continue;
                }

                ModelTreeNode node = parentNode.ModelTreeNodeMap[childEntityId];

                if (node.NodeType == ModelTreeNodeKind.BODY)
                {
                    continue;
                }

                TreeNode childNode = new TreeNode(node.NodeName, 0, 0);
                childNode.Tag = node;
                parent.Nodes.Add(childNode);

                BindTree(childNode, node);
            }
        }

        #endregion

        private void tvStructure_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
    }
}
