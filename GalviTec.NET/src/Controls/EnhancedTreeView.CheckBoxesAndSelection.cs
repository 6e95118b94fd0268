/*
 * Extends the tree with checkboxes that can be hidden per node, toggling by click and
 * double-click, clearing the selection on empty clicks, and selection colors that stay the same
 * without focus. WndProc sits in front of the base control: it answers item-change notifications
 * while they are suppressed, takes double-clicks on a checkbox, and rewrites the custom-draw
 * result after the base has handled it. Hidden checkboxes are tracked in _hiddenCheckBoxNodes and
 * written into the native item state image, which is read and written through TVM_GETITEM and
 * TVM_SETITEM.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GalviTec.NET.Controls
{
    // Checkbox handling, mouse handling and selection drawing.
    partial class EnhancedTreeView
    {
        protected override void WndProc(ref Message m)
        {
            // While suppressed, reflected TVN_ITEMCHANGING/TVN_ITEMCHANGED notifications
            // are answered here and never reach the base TreeView.
            if (SuppressItemChangeNotifications && m.Msg == (WM_REFLECT | WM_NOTIFY))
            {
                // The notification code follows hwndFrom and idFrom in NMHDR, which are two
                // pointer-sized fields.
                int code = Marshal.ReadInt32(m.LParam, IntPtr.Size * 2);
                // Covers every code from -419 to -416 inclusive, which is the range between the
                // two named constants.
                if (code <= TVN_ITEMCHANGINGA && code >= TVN_ITEMCHANGEDW)
                {
                    m.Result = IntPtr.Zero;
                    return;
                }
            }

            // The base control never sees a double-click that lands on a visible checkbox. It only
            // sees double-clicks elsewhere.
            if (m.Msg == WM_LBUTTONDBLCLK && IsOnCheckBox(m.LParam))
            {
                ToggleCheckBox(m.LParam);
                return;
            }

            base.WndProc(ref m);

            // This runs after the base has handled the message, so the custom-draw result set here
            // replaces the one the base wrote.
            if (m.Msg == (WM_REFLECT | WM_NOTIFY))
                ApplyCustomDrawSelectionColor(ref m);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button != MouseButtons.Left)
                return;

            TreeViewHitTestInfo hitTestInfo = HitTest(e.X, e.Y);

            if (IsOnCheckBox(hitTestInfo))
            {
                // The toggle is done here only when CheckBoxes is off. With CheckBoxes on, the
                // click is left to the base control.
                if (!CheckBoxes)
                    hitTestInfo.Node.Checked = !hitTestInfo.Node.Checked;
            }
            else if (hitTestInfo.Node == null)
            {
                // A left click that hits no node clears the selection and raises SelectionCleared.
                ClearSelectedNode();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A new handle starts without the cleared state images, so hidden checkboxes are
            // written again.
            ReapplyHiddenCheckBoxes();
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            // While Project rebuilds the nodes, _projecting is set, and AfterCheck events are not
            // raised.
            if (_projecting) return;
            base.OnAfterCheck(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            InvalidateSelectedNode();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            InvalidateSelectedNode();
        }

        // Keeps the highlight on the selected node accurate when focus moves elsewhere.
        private void InvalidateSelectedNode()
        {
            // The node may no longer belong to a tree. In that case nothing is invalidated.
            SelectedNode?.TreeView?.Invalidate(SelectedNode.Bounds);
        }

        private void ClearSelectedNode()
        {
            TreeNode selectedNode = SelectedNode;

            if (selectedNode == null)
                return;

            // The old bounds are invalidated before the selection is dropped, so its highlight is
            // repainted away.
            Invalidate(selectedNode.Bounds);

            SelectedNode = null;
            SelectionCleared?.Invoke(this, EventArgs.Empty);
        }

        // Custom draw: selected items are painted in the highlight colors whether or not
        // the tree has focus.
        private static void ApplyCustomDrawSelectionColor(ref Message m)
        {
            NMHDR nmhdr = (NMHDR)Marshal.PtrToStructure(m.LParam, typeof(NMHDR));
            // Only NM_CUSTOMDRAW notifications go on to be read as the larger NMTVCUSTOMDRAW
            // structure.
            if (nmhdr.code != NM_CUSTOMDRAW)
                return;

            NMTVCUSTOMDRAW customDraw = (NMTVCUSTOMDRAW)
                Marshal.PtrToStructure(m.LParam, typeof(NMTVCUSTOMDRAW));

            if (customDraw.nmcd.dwDrawStage == CDDS_PREPAINT)
            {
                // Asks the control to send a CDDS_ITEMPREPAINT notification for each item.
                m.Result = new IntPtr(CDRF_NOTIFYITEMDRAW);
                return;
            }

            if (customDraw.nmcd.dwDrawStage != CDDS_ITEMPREPAINT)
                return;

            // Items that are not selected keep the colors the base chose.
            if ((customDraw.nmcd.uItemState & CDIS_SELECTED) == 0)
                return;

            // COLORREF values are BGR, so the colors are converted with ToWin32.
            customDraw.clrText   = ColorTranslator.ToWin32(SystemColors.HighlightText);
            customDraw.clrTextBk = ColorTranslator.ToWin32(SystemColors.Highlight);
            // The structure is written back into the notification's memory so the control draws
            // with these colors. CDRF_NEWFONT tells it the colors changed.
            Marshal.StructureToPtr(customDraw, m.LParam, false);
            m.Result = new IntPtr(CDRF_NEWFONT);
        }

        private void ToggleCheckBox(IntPtr lParam)
        {
            TreeViewHitTestInfo hitTestInfo = HitTestFromMessage(lParam);

            if (!IsOnCheckBox(hitTestInfo))
                return;

            hitTestInfo.Node.Checked = !hitTestInfo.Node.Checked;
        }

        private bool IsOnCheckBox(IntPtr lParam)
        {
            return IsOnCheckBox(HitTestFromMessage(lParam));
        }

        private TreeViewHitTestInfo HitTestFromMessage(IntPtr lParam)
        {
            long lParamValue = lParam.ToInt64();
            // The low word is x and the high word is y. Both are cast to short so that positions
            // left of or above the client area come out negative. For example, 0x0014000A gives
            // x=10 and y=20.
            int x = unchecked((short)(lParamValue & 0xFFFF));
            int y = unchecked((short)((lParamValue >> 16) & 0xFFFF));

            return HitTest(x, y);
        }

        private bool IsOnCheckBox(TreeViewHitTestInfo hitTestInfo)
        {
            return hitTestInfo.Node != null &&
                   !IsCheckBoxHidden(hitTestInfo.Node) &&
                   hitTestInfo.Location == TreeViewHitTestLocations.StateImage;
        }

        private bool IsCheckBoxHidden(TreeNode node)
        {
            // Without CheckBoxes, a node's checkbox is hidden when it has no per-node state image
            // index.
            if (!CheckBoxes)
                return node.StateImageIndex < 0;

            // Before the handle exists there is no native state to read, so the tracked set
            // decides.
            if (!IsHandleCreated)
                return _hiddenCheckBoxNodes.Contains(node);

            // A native state image of 0 means the item shows no checkbox.
            return GetNativeStateImage(node) == 0;
        }

        private int GetNativeStateImage(TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.mask      = TVIF_STATE;
            tvi.hItem     = node.Handle;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            SendMessage(Handle, TVM_GETITEM, IntPtr.Zero, ref tvi);
            // The state image index sits in bits 12 to 15. For example, a state of 0x2000 gives 2.
            return (tvi.state & TVIS_STATEIMAGEMASK) >> 12;
        }

        private void SetNativeStateImage(TreeNode node, int stateImage)
        {
            TVITEM tvi = new TVITEM();
            tvi.mask      = TVIF_STATE;
            tvi.hItem     = node.Handle;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            // The index is shifted into bits 12 to 15. A value of 0 removes the checkbox image.
            tvi.state     = stateImage << 12;
            SendMessage(Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }

        /// <summary>
        /// The images are added in this order: index 0 is unchecked, 1 is checked and 2 is mixed.
        /// </summary>
        private static ImageList CreateCheckBoxStateImageList()
        {
            return new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16),
                Images =
                {
                    CreateCheckBoxImage(CheckBoxState.UncheckedNormal),
                    CreateCheckBoxImage(CheckBoxState.CheckedNormal),
                    CreateCheckBoxImage(CheckBoxState.MixedNormal)
                }
            };
        }

        private static Bitmap CreateCheckBoxImage(CheckBoxState state)
        {
            Bitmap image = new Bitmap(16, 16);

            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.Transparent);
                Size glyphSize = CheckBoxRenderer.GetGlyphSize(graphics, state);
                // Centers the glyph in the 16x16 image. For example, a 13x13 glyph is drawn at
                // (1,1).
                Point position = new Point((image.Width - glyphSize.Width) / 2, (image.Height - glyphSize.Height) / 2);
                CheckBoxRenderer.DrawCheckBox(graphics, position, state);
            }

            return image;
        }
    }
}
