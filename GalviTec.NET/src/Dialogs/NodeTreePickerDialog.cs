/*
 * Lets the user pick an assembly node from a tree. The tree starts with the root node of each root
 * entity in the scene. A node's children are read only when it is first expanded, and only its
 * assembly children are added. OK, or a double-click on a loaded node, stores the picked node in
 * SelectedNode and closes with OK. Cancelling keeps the node passed in.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Picks an assembly node from the model tree, e.g. the parent of a new primitive. Only
    /// assemblies are listed; children are read when their parent is first expanded.
    /// </summary>
    internal class NodeTreePickerDialog : ThemedDialog
    {
        private TreeView treeNodes;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// May be null; LoadRoots then leaves the tree empty.
        /// </summary>
        private readonly Core _core;

        /// <summary>
        /// The node picked, or the one given to the constructor when nothing else was picked.
        /// </summary>
        public Node SelectedNode { get; private set; }

        public NodeTreePickerDialog(Core core, Node selectedNode)
        {
            InitializeComponent();
            _core = core;
            SelectedNode = selectedNode;
            SetButtonLanguage(btnOK, btnCancel);
            LoadRoots();
        }

        private void LoadRoots()
        {
            treeNodes.BeginUpdate();
            try
            {
                treeNodes.Nodes.Clear();
                // This check sits inside the try, so the finally still ends the update on this
                // early return.
                if (_core == null || _core.Scene == null)
                    return;

                foreach (Entity entity in _core.Scene.Query(NodeFilter.Root).Entities)
                {
                    Node root = entity.RootNode;
                    if (root != null)
                        treeNodes.Nodes.Add(CreateTreeNode(root));
                }
            }
            finally
            {
                treeNodes.EndUpdate();
            }
        }

        private static TreeNode CreateTreeNode(Node node)
        {
            // Tag holds the model node; the handlers treat a null Tag as the unloaded placeholder.
            TreeNode item = new TreeNode(node.Name) { Tag = node };
            // A placeholder child makes the node expandable until its children are read.
            if (node.ChildCount > 0)
                item.Nodes.Add(new TreeNode());
            return item;
        }

        private void treeNodes_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Exactly one child with no Tag means the placeholder is still there. After the first
            // load the real children carry Node tags, or there are none, so later expansions
            // return here without reloading.
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;

            Node node = (Node)e.Node.Tag;
            treeNodes.BeginUpdate();
            try
            {
                e.Node.Nodes.Clear();
                foreach (Node child in node.GetChildren().Where(c => c.NodeType == NodeType.Assembly))
                    e.Node.Nodes.Add(CreateTreeNode(child));
            }
            finally
            {
                treeNodes.EndUpdate();
            }
        }

        private void treeNodes_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag is Node)
                btnOK_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, or with the placeholder selected, the dialog stays open. The
            // button is laid out with DialogResult.None, so only the next two lines close it with
            // OK.
            if (!(treeNodes.SelectedNode?.Tag is Node node))
                return;

            SelectedNode = node;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            treeNodes = new TreeView();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            treeNodes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeNodes.HideSelection = false;
            treeNodes.Location = new Point(12, 12);
            treeNodes.Name = "treeNodes";
            treeNodes.Size = new Size(300, 360);
            treeNodes.TabIndex = 0;
            treeNodes.BeforeExpand += treeNodes_BeforeExpand;
            treeNodes.NodeMouseDoubleClick += treeNodes_NodeMouseDoubleClick;

            LayOutOKCancel(btnOK, btnCancel, new Point(156, 382), 1, DialogResult.None, AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.Click += btnOK_Click;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(324, 417);
            Controls.Add(treeNodes);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "NodeTreePickerDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Node";
            ResumeLayout(false);
        }
    }
}
