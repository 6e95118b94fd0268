/*
 * Forwards toolbar queries and settings for each ToolbarKind to the owning GalviTecControl, which
 * holds the actual state. Each method checks the owner for null and then delegates. The fallback
 * values are false for visibility, -1 for row and order, Top for dock and null for items. The
 * constructor passes ctrl.CoreCtrl.VIZCore to ManagerBase, so ctrl must be non-null when this is
 * built.
 */
using System.Windows.Forms;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// Toolbar 관리자 클래스
    /// </summary>
    public class ToolbarManager : ManagerBase
    {
        /// <summary>
        /// The owner that every toolbar call is forwarded to.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        internal ToolbarManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }

        /// <summary>
        /// Sets toolbar visibility.
        /// </summary>
        public void SetVisible(ToolbarKind toolbar, bool visible)
        {
            if (VIZCtrl == null)
            {
                return;
            }

            VIZCtrl.SetToolbarVisible(toolbar, visible);
        }

        /// <summary>
        /// Gets toolbar visibility.
        /// </summary>
        public bool GetVisible(ToolbarKind toolbar)
        {
            if (VIZCtrl == null)
            {
                return false;
            }

            return VIZCtrl.GetToolbarVisible(toolbar);
        }

        /// <summary>
        /// Sets toolbar layout options.
        /// </summary>
        public void SetLayout(ToolbarKind toolbar, ToolbarDockPosition dock, int row, int order)
        {
            if (VIZCtrl == null)
            {
                return;
            }

            // Dock, row and order are passed as given, with no range checks here.
            VIZCtrl.SetToolbarLayout(toolbar, dock, row, order);
        }

        /// <summary>
        /// Gets toolbar row.
        /// </summary>
        public int GetRow(ToolbarKind toolbar)
        {
            if (VIZCtrl == null)
            {
                // -1 stands for "no owner", distinct from any row the owner returns.
                return -1;
            }

            return VIZCtrl.GetToolbarRow(toolbar);
        }

        /// <summary>
        /// Gets toolbar order.
        /// </summary>
        public int GetOrder(ToolbarKind toolbar)
        {
            if (VIZCtrl == null)
            {
                return -1;
            }

            return VIZCtrl.GetToolbarOrder(toolbar);
        }

        /// <summary>
        /// Gets toolbar dock position.
        /// </summary>
        public ToolbarDockPosition GetDock(ToolbarKind toolbar)
        {
            if (VIZCtrl == null)
            {
                // Top is only a fallback, so it cannot be told apart from a toolbar actually
                // docked at Top.
                return ToolbarDockPosition.Top;
            }

            return VIZCtrl.GetToolbarDock(toolbar);
        }

        /// <summary>
        /// Gets toolbar items.
        /// </summary>
        public ToolStripItemCollection GetItems(ToolbarKind toolbar)
        {
            if (VIZCtrl == null)
            {
                return null;
            }

            // Returns the owner's collection as is; null means either no owner or whatever the
            // owner returns.
            return VIZCtrl.GetToolbarItems(toolbar);
        }
    }
}
