using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// A TreeView subclass that adds several features absent from a WinForms tree:
    ///
    /// 1. HideCheckBox(node)         — removes the checkbox from a single node without
    ///                                 rearranging the tree. Nodes of this tree get their native
    ///                                 state image cleared, so checkbox placement and node
    ///                                 indentation are unchanged. Other nodes fall back to the
    ///                                 per-node state image.
    /// 2. SuppressItemChangeNotifications — while true, TVN_ITEMCHANGING/TVN_ITEMCHANGED
    ///                                 notifications are swallowed.
    /// 3. A double-click on a checkbox toggles it; without CheckBoxes, a click on the state
    ///    image toggles the node's Checked value.
    /// 4. Clicking an empty area below the nodes clears the current selection.
    /// 5. The selection keeps the highlight color while the tree has no focus.
    /// </summary>
    [ToolboxItem(false)]
    internal partial class EnhancedTreeView : TreeView
    {
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_REFLECT = 0x2000;
        private const int WM_NOTIFY = 0x004E;
        private const int NM_CUSTOMDRAW = -12;
        private const int CDDS_PREPAINT = 1;
        /// <summary>
        /// CDDS_ITEM (0x10000) combined with the prepaint bit gives 0x10001. This per-item stage
        /// only arrives after CDRF_NOTIFYITEMDRAW is returned at prepaint.
        /// </summary>
        private const int CDDS_ITEMPREPAINT = CDDS_PREPAINT | 0x00010000;
        private const int CDIS_SELECTED = 0x0001;
        private const int CDRF_NEWFONT = 0x0002;
        private const int CDRF_NOTIFYITEMDRAW = 0x0020;

        // Messages for modifying native tree items
        private const int TV_FIRST = 0x1100;
        private const int TVM_GETITEM = TV_FIRST + 62;
        private const int TVM_SETITEM = TV_FIRST + 63;

        // TVITEM mask/stateMask flags
        private const int TVIF_STATE = 0x0008;
        /// <summary>
        /// Bits 12 to 15 of an item's state hold a one-based state image index, and 0 means no
        /// state image is drawn.
        /// </summary>
        private const int TVIS_STATEIMAGEMASK = 0xF000;

        // Native TVN_ITEMCHANGING/TVN_ITEMCHANGED notification codes
        private const int TVN_ITEMCHANGINGA = -416;
        /// <summary>
        /// Together with TVN_ITEMCHANGINGA these span -416 to -419, which covers the ANSI and
        /// Unicode codes of both notifications. WndProc tests the whole range.
        /// </summary>
        private const int TVN_ITEMCHANGEDW = -419;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct TVITEM
        {
            public int    mask;
            public IntPtr hItem;
            public int    state;
            public int    stateMask;
            public IntPtr pszText;
            public int    cchTextMax;
            public int    iImage;
            public int    iSelectedImage;
            public int    cChildren;
            public IntPtr lParam;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(
            IntPtr hWnd, int msg, IntPtr wParam, ref TVITEM lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int    code;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left, top, right, bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NMCUSTOMDRAW
        {
            public NMHDR  hdr;
            public int    dwDrawStage;
            public IntPtr hdc;
            public RECT   rc;
            public IntPtr dwItemSpec;
            public int    uItemState;
            public IntPtr lItemlParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NMTVCUSTOMDRAW
        {
            public NMCUSTOMDRAW nmcd;
            public int          clrText;   // COLORREF = BGR
            public int          clrTextBk; // COLORREF = BGR
            public int          iLevel;
        }

        /// <summary>
        /// Raised after a left click on an empty area clears the current selection.
        /// </summary>
        public event EventHandler SelectionCleared;

        /// <summary>
        /// Raised when the sort order projection changes — i.e. exactly when
        /// <see cref="SortOrder"/> changes. Filters and searches don't raise it.
        /// </summary>
        public event EventHandler SortOrderChanged;

        // Nodes whose checkbox is hidden. Kept as a set so hidden state can be re-applied
        // when the native handle is recreated or the outline is rebuilt.
        private readonly HashSet<TreeNode> _hiddenCheckBoxNodes = new HashSet<TreeNode>();
        public EnhancedTreeView()
        {
            // Keeps the selection drawn while the tree has no focus. Custom draw then paints it in
            // the focused highlight colors.
            HideSelection = false;
            // The tree owns this list, and Dispose detaches and disposes it.
            StateImageList = CreateCheckBoxStateImageList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The list is detached before it is disposed, so the tree never refers to a
                // disposed list.
                ImageList stateImageList = StateImageList;
                StateImageList = null;
                stateImageList?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the checkbox on <paramref name="node"/>. Nodes of this tree have their native
        /// state image cleared directly, so the node keeps the same placement and
        /// indentation as when its checkbox was visible. Other nodes, or any node while
        /// <see cref="TreeView.CheckBoxes"/> is off, fall back to the per-node state image.
        /// </summary>
        public void HideCheckBox(TreeNode node)
        {
            if (node == null) return;

            // With native checkboxes the glyph is the item's state image, so clearing it removes
            // the glyph and leaves indentation unchanged. A node of another tree has no native
            // item here.
            if (CheckBoxes && node.TreeView == this)
            {
                // Recorded even without a handle. OnHandleCreated and every projection apply the
                // set again.
                _hiddenCheckBoxNodes.Add(node);
                if (IsHandleCreated)
                    SetNativeStateImage(node, 0);
                return;
            }

            SetCheckBoxState(node, EnhancedTreeNodeCheckState.Hidden);
        }

        /// <summary>
        /// Sets the state image of <paramref name="node"/> to the image for <paramref name="state"/>.
        /// </summary>
        public void SetCheckBoxState(TreeNode node, EnhancedTreeNodeCheckState state)
        {
            // A null node throws here, because unlike HideCheckBox this method has no null check.
            node.StateImageIndex = (int)state;
        }

        /// <summary>
        /// While <c>true</c>, the tree swallows TVN_ITEMCHANGING and TVN_ITEMCHANGED
        /// notifications, so item changes made in code are not reported through them.
        /// </summary>
        public bool SuppressItemChangeNotifications { get; set; }
    }
}
