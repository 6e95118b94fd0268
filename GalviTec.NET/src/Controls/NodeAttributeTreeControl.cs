/*
 * Shows, as a tree, the attributes of the nodes of the directly selected entities. RefreshTree
 * moves to the UI thread, clears the tree, then adds one top-level item per node. Under each node
 * item, one child holds each attribute category, with a "name = value" leaf per attribute. A fixed
 * caption label sits above the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;

    /// <summary>
    /// Attribute tree of the directly selected nodes: node → category → "name = value".
    /// GalviTecControl calls <see cref="RefreshTree"/> when the selection changes.
    /// </summary>
    [ToolboxItem(false)]
    public class NodeAttributeTreeControl : UserControl
    {
        private readonly GalviTecControl VIZCtrl;
        private readonly TreeView _tree = new TreeView();
        private readonly Label _empty = new Label();

        internal NodeAttributeTreeControl(GalviTecControl ctrl)
        {
            VIZCtrl = ctrl;
            _tree.Dock = DockStyle.Fill;
            _tree.HideSelection = false;
            _empty.Dock = DockStyle.Top;
            _empty.AutoSize = false;
            _empty.Height = 20;
            Controls.Add(_tree);
            // The label is added after the tree, so it claims the top strip and the tree fills the
            // rest.
            Controls.Add(_empty);
            SetLanguage();
        }

        /// <summary>
        /// Re-applies the UI language to the panel's fixed texts.
        /// </summary>
        internal void SetLanguage()
        {
            _empty.Text = LanguageManager.GetString("T0619", "속성");
        }

        /// <summary>
        /// Rebuilds the tree from the nodes selected now (on the UI thread).
        /// </summary>
        internal void RefreshTree()
        {
            // A disposed control is not refreshed and nothing is queued for it.
            if (IsDisposed) return;
            // Selection changes may be reported off the UI thread; the rebuild is queued there and
            // this call returns.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(RefreshTree));
                return;
            }
            Core core = VIZCtrl?.CoreCtrl?.VIZCore;
            _tree.BeginUpdate();
            try
            {
                _tree.Nodes.Clear();
                // Returning inside try still runs EndUpdate, leaving the tree empty when there is
                // no core or scene.
                if (core == null || core.Scene == null) return;
                // Every node of every directly selected entity gets its own top-level item.
                foreach (Node node in core.Scene.Query(NodeFilter.DirectSelected).Entities.SelectMany(entity => entity.Nodes))
                {
                    TreeNode nodeItem = _tree.Nodes.Add(node.Name ?? string.Empty);
                    // Attributes without a category group under an empty-named item; groups keep
                    // the order in which their first attribute appears.
                    foreach (IGrouping<string, NodeAttribute> category in node.GetAttributes().GroupBy(a => a.Category ?? string.Empty))
                    {
                        TreeNode categoryItem = nodeItem.Nodes.Add(category.Key);
                        foreach (NodeAttribute attribute in category)
                        {
                            // Leaves read, for example, "Length = 12".
                            categoryItem.Nodes.Add(attribute.Name + " = " + attribute.Value);
                        }
                    }
                    // Each node is shown fully expanded.
                    nodeItem.ExpandAll();
                }
            }
            finally
            {
                _tree.EndUpdate();
            }
        }
    }
}
