using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec
{
    public unsafe partial class SceneTree
    {
        private Core m_core;
        private Bitmap[] m_treeIcons = new Bitmap[6];

        internal SceneTree(Core core, viz.SceneTree* sceneTree)
        {
            m_core = core;
            m_sceneTree = sceneTree;
            m_palette = new SceneTreePalette(sceneTree);
            m_sceneTreeEventDelegate = OnEvent;
            sceneTree->SetOnEventCallback(new global::GalviTec.SceneTreeEventDelegate(m_sceneTreeEventDelegate));
            m_sceneTreeContextMenuEventDelegate = OnContextMenuEvent;
            sceneTree->SetOnContextMenuEventCallback(new global::GalviTec.SceneTreeContextMenuEventDelegate(m_sceneTreeContextMenuEventDelegate));
        }

        internal viz.SceneTree* GetNative()
        {
            return m_sceneTree;
        }

        /// <summary>
        /// The text the tree filters node names by; empty when no filter is set.
        /// </summary>
        public string NameFilter
        {
            get { var result = m_sceneTree->Data.NameFilter; GC.KeepAlive(this); return result; }
        }

        /// <summary>
        /// Shows only the nodes whose name contains the text, with their ancestors. An empty text
        /// clears the filter.
        /// </summary>
        public void SetNameFilter(string nameFilter, bool isCaseSensitive)
        {
            m_sceneTree->IsNameFilterCaseSensitive = isCaseSensitive;
            m_sceneTree->SetNameFilter(nameFilter, viz.SceneTreeNameFilterType.Contains);
            m_sceneTree->Render();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Icons of the tree's rows: the root, then assembly, part, body, body set and face nodes.
        /// A null icon keeps the one set before.
        /// </summary>
        public void SetTreeIcon(Bitmap root, Bitmap assembly, Bitmap part, Bitmap body, Bitmap bodySet, Bitmap face)
        {
            var icons = new[] { root, assembly, part, body, bodySet, face };
            for (int i = 0; i < icons.Length; i++)
            {
                if (icons[i] != null)
                    m_treeIcons[i] = icons[i];
            }
            m_sceneTree->Render();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The node of the row at a point of the tree window, or null.
        /// </summary>
        public Node GetNode(Point point)
        {
            viz.Node* node = m_sceneTree->GetNodeAt(point.X, point.Y);
            GC.KeepAlive(this);
            return node == null ? null : new Node(node);
        }

        /// <summary>
        /// Left button: selects the node of the row (Ctrl adds it to the selection). Right
        /// button: opens the context menu for the row's node, or for empty space.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            viz.Node* node = m_sceneTree->GetNodeAt(e.X, e.Y);
            if (e.Button == MouseButtons.Left && node != null)
            {
                m_sceneTree->SelectNode(node, (Control.ModifierKeys & Keys.Control) == Keys.Control);
                m_sceneTree->Render();
            }
            else if (e.Button == MouseButtons.Right)
            {
                m_sceneTree->RaiseContextMenu(node);
            }
            GC.KeepAlive(this);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Tracks the row under the pointer.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            int row = m_sceneTree->m_rowHeight > 0 && e.Y >= 0 ? m_sceneTree->m_firstVisibleRow + e.Y / m_sceneTree->m_rowHeight : -1;
            if (row != m_sceneTree->m_hotRow)
            {
                m_sceneTree->m_hotRow = row;
                m_sceneTree->Render();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Scrolls three rows per wheel notch.
        /// </summary>
        public void OnMouseWheel(MouseEventArgs e)
        {
            m_sceneTree->Scroll(-(e.Delta / 120) * 3);
            m_sceneTree->Render();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Expands a collapsed row's node, collapses an expanded one.
        /// </summary>
        public void OnMouseDoubleClick(MouseEventArgs e)
        {
            viz.Node* node = m_sceneTree->GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                if (m_sceneTree->IsExpanded(node))
                    m_sceneTree->Collapse(node);
                else
                    m_sceneTree->Expand(node);
                m_sceneTree->Render();
            }
            GC.KeepAlive(this);
        }
    }
}
