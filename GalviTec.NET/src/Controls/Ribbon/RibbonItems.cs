using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Controls.Ribbon
{
    /// <summary>
    /// A command of the ribbon. Items built from a toolbar keep that toolbar item as
    /// <see cref="SourceItem"/>: a click runs the source item's click, and its Enabled state is
    /// the item's.
    /// </summary>
    public abstract class RibbonItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        /// <summary>Bitmap used when no <see cref="Icon"/> is set.</summary>
        public Image Image { get; set; }
        public Color ImageTransparentColor { get; set; }
        /// <summary>Vector icon, drawn in the theme's icon colour.</summary>
        public RibbonIconDraw Icon { get; set; }
        public RibbonItemSize Size { get; set; } = RibbonItemSize.Small;
        public bool Visible { get; set; } = true;
        public ToolStripItem SourceItem { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// Follows the source toolbar item, so the ribbon greys out what the toolbar disables.
        /// </summary>
        public bool Enabled
        {
            get { return SourceItem == null || SourceItem.Enabled; }
        }

        /// <summary>Whether the source is a checked toolbar button.</summary>
        public bool Checked
        {
            get { return SourceItem is ToolStripButton b && b.Checked; }
        }

        public event EventHandler Click;

        /// <summary>
        /// Runs the command: the item's own Click handlers, then the source toolbar item's.
        /// </summary>
        internal virtual void PerformClick(Control owner, Rectangle bounds)
        {
            if (!Enabled) return;
            Click?.Invoke(this, EventArgs.Empty);
            SourceItem?.PerformClick();
        }
    }

    public class RibbonButton : RibbonItem
    {
    }

    /// <summary>
    /// Opens the source toolbar item's drop-down under the ribbon item. DropDownOpening runs
    /// first, so the menu can be filled lazily.
    /// </summary>
    public class RibbonDropDownButton : RibbonItem
    {
        public event EventHandler DropDownOpening;

        internal override void PerformClick(Control owner, Rectangle bounds)
        {
            if (!Enabled) return;
            DropDownOpening?.Invoke(this, EventArgs.Empty);
            if (SourceItem is ToolStripDropDownItem dd && dd.HasDropDownItems && owner != null)
            {
                dd.DropDown.Show(owner, new Point(bounds.Left, bounds.Bottom));
                return;
            }
            base.PerformClick(owner, bounds);
        }
    }

    /// <summary>A divider between the items of a group; it has no command.</summary>
    public class RibbonSeparator : RibbonItem
    {
        internal override void PerformClick(Control owner, Rectangle bounds)
        {
        }
    }

    /// <summary>A captioned block of items inside a tab.</summary>
    public class RibbonGroup
    {
        public RibbonGroup(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();
    }

    /// <summary>A page of the ribbon.</summary>
    public class RibbonTab
    {
        public RibbonTab(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }
}
