/*
 * Lays out and draws a ribbon and turns mouse input on it into item clicks. RefreshLayout measures
 * text and fills three lists of pixel bounds: quick access and group items together, tab headers,
 * and groups. OnPaint and every mouse handler read only these lists, so any change to Tabs,
 * QuickAccessItems, visibility or the font needs a RefreshLayout call before it shows;
 * BeginUpdate/EndUpdate batch such calls. A left press records the item under the pointer, and
 * releasing over that same item runs its PerformClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GalviTec.NET.Controls.Ribbon
{
    /// <summary>
    /// The command ribbon of GalviTecControl: a quick access row, a row of tab headers and the
    /// selected tab's groups. Items are laid out as Large (icon over text) or Small (icon and
    /// text, three per column). All drawing takes its colours from the <see cref="Theme"/>'s
    /// <see cref="ThemePalette"/>.
    /// </summary>
    [ToolboxItem(false)]
    public class RibbonControl : Control
    {
        /// <summary>
        /// The body height follows from these: 22*3 + 18 + 3*2 = 90, so the full ribbon is 24 + 26
        /// + 90 = 140 pixels tall and a minimized one 50.
        /// </summary>
        private const int QuickAccessHeight = 24;
        private const int TabHeaderHeight = 26;
        private const int SmallRowHeight = 22;
        private const int GroupCaptionHeight = 18;
        private const int BodyPadding = 3;
        private const int LargeIcon = 32;
        private const int SmallIcon = 16;

        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Holds both quick access buttons and group items; OnPaint tells them apart by their Y,
        /// since only quick access rectangles start above QuickAccessHeight.
        /// </summary>
        private readonly List<KeyValuePair<Rectangle, RibbonItem>> _itemBounds = new List<KeyValuePair<Rectangle, RibbonItem>>();
        private readonly List<KeyValuePair<Rectangle, RibbonTab>> _tabBounds = new List<KeyValuePair<Rectangle, RibbonTab>>();
        private readonly List<KeyValuePair<Rectangle, RibbonGroup>> _groupBounds = new List<KeyValuePair<Rectangle, RibbonGroup>>();
        /// <summary>
        /// RefreshLayout may replace this with the first visible tab.
        /// </summary>
        private RibbonTab _selectedTab;
        private RibbonTheme _theme = RibbonTheme.Light;
        private RibbonItem _hotItem;
        /// <summary>
        /// The item the left button went down on, cleared on release or when the pointer leaves.
        /// </summary>
        private RibbonItem _pressedItem;
        /// <summary>
        /// Nesting depth of BeginUpdate; layout is skipped while it is above zero.
        /// </summary>
        private int _updateCount;
        private bool _minimized;

        public RibbonControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Dock = DockStyle.Top;
            // Starts at full height before any layout has run.
            Height = QuickAccessHeight + TabHeaderHeight + BodyHeight;
        }

        /// <summary>Tabs in display order.</summary>
        [Browsable(false)]
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        /// <summary>Item names shown in the quick access row, in order.</summary>
        [Browsable(false)]
        public List<string> QuickAccessItems { get; } = new List<string>();

        /// <summary>
        /// Assigning the current tab does nothing. Any other value triggers a layout, which swaps a
        /// hidden tab, one not in Tabs, or null, for the first visible tab.
        /// </summary>
        [Browsable(false)]
        public RibbonTab SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (ReferenceEquals(_selectedTab, value)) return;
                _selectedTab = value;
                RefreshLayout();
            }
        }

        public RibbonTheme Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                // Dialogs and panels theme themselves from ThemeApplier.Current, which follows the
                // ribbon.
                ThemeApplier.Current = ThemePalette.For(value);
                // Repaints even when the same theme is assigned again.
                Invalidate();
            }
        }

        /// <summary>
        /// When true only the quick access row and the tab headers show; a double click on a tab
        /// header toggles it.
        /// </summary>
        public bool Minimized
        {
            get { return _minimized; }
            // Only an actual change relayouts, which also resizes the control.
            set
            {
                if (_minimized == value) return;
                _minimized = value;
                RefreshLayout();
            }
        }

        /// <summary>
        /// Looked up from the theme on every use, so a new Theme takes effect at the next paint.
        /// </summary>
        private ThemePalette Palette
        {
            get { return ThemePalette.For(_theme); }
        }

        private static int BodyHeight
        {
            get { return SmallRowHeight * 3 + GroupCaptionHeight + BodyPadding * 2; }
        }

        /// <summary>
        /// First tab with exactly this Name, hidden tabs included; null when none matches.
        /// </summary>
        public RibbonTab FindTab(string name)
        {
            return Tabs.FirstOrDefault(t => t.Name == name);
        }

        /// <summary>
        /// Searches every tab, visible or not, in tab then group order.
        /// </summary>
        public RibbonGroup FindGroup(string name)
        {
            return Tabs.SelectMany(t => t.Groups).FirstOrDefault(g => g.Name == name);
        }

        /// <summary>
        /// Searches every tab and group, visible or not, and returns the first item with this Name.
        /// </summary>
        public RibbonItem FindItem(string name)
        {
            return Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).FirstOrDefault(i => i.Name == name);
        }

        /// <summary>
        /// True when the item can be shown in the quick access row: it is a visible command whose
        /// group and tab are visible.
        /// </summary>
        public bool IsQuickAccessVisible(RibbonItem item)
        {
            // Null items, hidden items and separators are never shown in the quick access row.
            if (item == null || !item.Visible || item is RibbonSeparator) return false;
            foreach (RibbonTab tab in Tabs)
            {
                foreach (RibbonGroup group in tab.Groups)
                {
                    // The first group that contains the item decides; an item in no group gives
                    // false.
                    if (group.Items.Contains(item)) return tab.Visible && group.Visible;
                }
            }
            return false;
        }

        /// <summary>A 16-pixel bitmap of a vector icon in the theme's icon colour (for menus).</summary>
        public Image GetMenuIcon(RibbonIconDraw icon)
        {
            // Drawn at the 16-pixel small icon size.
            return VectorIcons.Render(icon, Palette.Icon, SmallIcon);
        }

        /// <summary>Holds layout until the matching <see cref="EndUpdate"/>.</summary>
        public void BeginUpdate()
        {
            // Calls nest: after two BeginUpdate calls only the second EndUpdate lays out.
            _updateCount++;
        }

        public void EndUpdate()
        {
            // An unmatched EndUpdate leaves the count at zero and still lays out.
            if (_updateCount > 0) _updateCount--;
            if (_updateCount == 0) RefreshLayout();
        }

        /// <summary>
        /// Recomputes the bounds of tabs, groups and items after tabs, groups or items changed,
        /// and repaints.
        /// </summary>
        public void RefreshLayout()
        {
            if (_updateCount > 0) return;
            // A selection that is hidden or no longer in Tabs is dropped, and the first visible
            // tab takes its place.
            if (_selectedTab != null && (!_selectedTab.Visible || !Tabs.Contains(_selectedTab)))
                _selectedTab = null;
            if (_selectedTab == null)
                _selectedTab = Tabs.FirstOrDefault(t => t.Visible);

            _itemBounds.Clear();
            _tabBounds.Clear();
            _groupBounds.Clear();
            // The Graphics is used only for TextRenderer text measurements.
            using (Graphics g = CreateGraphics())
            {
                // Quick access row.
                int x = 4;
                // Names with no matching item, or whose item fails IsQuickAccessVisible, are
                // skipped without leaving a gap: the buttons are 22x22 squares at x = 4, 28, 52
                // and onward.
                foreach (string name in QuickAccessItems)
                {
                    RibbonItem item = FindItem(name);
                    if (!IsQuickAccessVisible(item)) continue;
                    _itemBounds.Add(new KeyValuePair<Rectangle, RibbonItem>(new Rectangle(x, 1, QuickAccessHeight - 2, QuickAccessHeight - 2), item));
                    x += QuickAccessHeight;
                }

                // Tab headers.
                x = 4;
                foreach (RibbonTab tab in Tabs)
                {
                    if (!tab.Visible) continue;
                    // Each header is its text width plus 20 pixels; headers are laid out even when
                    // minimized, so they stay clickable.
                    int w = TextRenderer.MeasureText(g, tab.Text ?? string.Empty, Font).Width + 20;
                    _tabBounds.Add(new KeyValuePair<Rectangle, RibbonTab>(new Rectangle(x, QuickAccessHeight, w, TabHeaderHeight), tab));
                    x += w;
                }

                // Groups of the selected tab.
                if (_selectedTab != null && !_minimized)
                {
                    int top = QuickAccessHeight + TabHeaderHeight + BodyPadding;
                    x = 4;
                    foreach (RibbonGroup group in _selectedTab.Groups)
                    {
                        if (!group.Visible) continue;
                        // Items start 4 pixels inside the group. col is the next row in the
                        // current three-row column of small items, and colWidth is that column's
                        // widest item.
                        int start = x + 4, col = 0, colWidth = 0;
                        int cx = start;
                        foreach (RibbonItem item in group.Items)
                        {
                            if (!item.Visible) continue;
                            if (item is RibbonSeparator)
                            {
                                // A separator closes an open small column first. It takes a
                                // 6-pixel strip the full three rows high and advances 8.
                                if (col > 0) { cx += colWidth + 2; col = 0; colWidth = 0; }
                                _itemBounds.Add(new KeyValuePair<Rectangle, RibbonItem>(new Rectangle(cx, top, 6, SmallRowHeight * 3), item));
                                cx += 8;
                                continue;
                            }
                            string text = item.Text ?? string.Empty;
                            if (item.Size == RibbonItemSize.Large)
                            {
                                if (col > 0) { cx += colWidth + 2; col = 0; colWidth = 0; }
                                // Width is half the text width plus 16, since DrawItem lets large
                                // captions wrap, clamped to 44..90. Text 100 px wide gives 66, 20
                                // gives 44, and 200 gives 90.
                                int w = Math.Max(LargeIcon + 12, Math.Min(90, TextRenderer.MeasureText(g, text, Font).Width / 2 + 16));
                                _itemBounds.Add(new KeyValuePair<Rectangle, RibbonItem>(new Rectangle(cx, top, w, SmallRowHeight * 3), item));
                                cx += w + 2;
                            }
                            else
                            {
                                // Small items are the 16-pixel icon, 10 pixels of spacing and the
                                // text width.
                                int w = SmallIcon + 10 + TextRenderer.MeasureText(g, text, Font).Width;
                                _itemBounds.Add(new KeyValuePair<Rectangle, RibbonItem>(new Rectangle(cx, top + col * SmallRowHeight, w, SmallRowHeight), item));
                                colWidth = Math.Max(colWidth, w);
                                // The third small item fills the column and moves on. Five small
                                // items make one full column and a second of two rows, closed
                                // after the loop.
                                if (++col == 3) { cx += colWidth + 2; col = 0; colWidth = 0; }
                            }
                        }
                        // Closes a column left partly filled when the group's items run out.
                        if (col > 0) cx += colWidth + 2;
                        int captionWidth = TextRenderer.MeasureText(g, group.Text ?? string.Empty, Font).Width + 12;
                        // A group is never narrower than its caption plus 12 pixels.
                        int width = Math.Max(cx - x, captionWidth);
                        // Each group spans the whole body height, its caption taking the bottom 18
                        // pixels.
                        _groupBounds.Add(new KeyValuePair<Rectangle, RibbonGroup>(new Rectangle(x, top - BodyPadding, width, BodyHeight), group));
                        // Groups are 1 pixel apart; the separator line is drawn at each group's
                        // right edge.
                        x += width + 1;
                    }
                }
            }
            // Changing Height resizes the control when the ribbon is minimized or restored.
            Height = QuickAccessHeight + TabHeaderHeight + (_minimized ? 0 : BodyHeight);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Every measured width depends on the font, so a font change relayouts.
            RefreshLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ThemePalette p = Palette;
            Graphics g = e.Graphics;
            int bodyTop = QuickAccessHeight + TabHeaderHeight;

            using (var header = new SolidBrush(p.HeaderBand))
            using (var body = new SolidBrush(p.Background))
            using (var line = new Pen(p.BorderLine))
            {
                // The header band covers the quick access row and the tab headers; the body colour
                // fills the rest.
                g.FillRectangle(header, 0, 0, Width, bodyTop);
                g.FillRectangle(body, 0, bodyTop, Width, Height - bodyTop);
                g.DrawLine(line, 0, bodyTop, Width, bodyTop);
                g.DrawLine(line, 0, Height - 1, Width, Height - 1);
            }

            foreach (var pair in _tabBounds)
            {
                bool selected = ReferenceEquals(pair.Value, _selectedTab);
                Rectangle r = pair.Key;
                // The selected tab takes the body colour so it joins the body, with a 2-pixel
                // accent bar just above its bottom.
                if (selected)
                {
                    using (var back = new SolidBrush(p.Background))
                    using (var accent = new SolidBrush(p.Accent))
                    {
                        g.FillRectangle(back, r.X, r.Y + 2, r.Width, r.Height - 1);
                        g.FillRectangle(accent, r.X + 4, r.Bottom - 3, r.Width - 8, 2);
                    }
                }
                TextRenderer.DrawText(g, pair.Value.Text ?? string.Empty, Font, r, selected ? p.TabSelectedText : p.Text,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }

            foreach (var pair in _groupBounds)
            {
                Rectangle r = pair.Key;
                // Group captions sit in the bottom 18 pixels of the group's bounds.
                Rectangle caption = new Rectangle(r.X, r.Bottom - GroupCaptionHeight, r.Width, GroupCaptionHeight);
                TextRenderer.DrawText(g, pair.Value.Text ?? string.Empty, Font, caption, p.GroupLabel,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                using (var sep = new Pen(p.GroupSep))
                    g.DrawLine(sep, r.Right, r.Top + 4, r.Right, r.Bottom - 4);
            }

            foreach (var pair in _itemBounds)
            {
                // Quick access rectangles start at y = 1 and group items start below the tab row,
                // so the Y test tells the two apart.
                DrawItem(g, p, pair.Key, pair.Value, pair.Key.Y < QuickAccessHeight);
            }
        }

        private void DrawItem(Graphics g, ThemePalette p, Rectangle r, RibbonItem item, bool quickAccess)
        {
            if (item is RibbonSeparator)
            {
                using (var sep = new Pen(p.GroupSep))
                    g.DrawLine(sep, r.X + r.Width / 2, r.Top + 2, r.X + r.Width / 2, r.Bottom - 2);
                return;
            }

            bool enabled = item.Enabled;
            // A pressed item is filled even when disabled. A hovered one is filled only when
            // enabled, and a checked item with neither state gets the checked colour. Otherwise
            // the item gets no fill and no border.
            Color fill = ReferenceEquals(item, _pressedItem) ? p.Pressed
                : ReferenceEquals(item, _hotItem) && enabled ? p.Hover
                : item.Checked ? p.Checked : Color.Empty;
            if (!fill.IsEmpty)
            {
                using (var b = new SolidBrush(fill))
                using (var border = new Pen(p.HoverBorder))
                {
                    g.FillRectangle(b, r);
                    g.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }

            Color textColor = enabled ? p.Text : p.TextDisabled;
            // Quick access buttons always use the small icon layout, whatever the item's Size.
            bool large = !quickAccess && item.Size == RibbonItemSize.Large;
            int iconSize = large ? LargeIcon : SmallIcon;
            // A large icon is centred horizontally 4 pixels below the top; a small icon sits 3
            // pixels from the left, centred vertically.
            Rectangle icon = large
                ? new Rectangle(r.X + (r.Width - iconSize) / 2, r.Y + 4, iconSize, iconSize)
                : new Rectangle(r.X + 3, r.Y + (r.Height - iconSize) / 2, iconSize, iconSize);
            // A vector icon is drawn in preference to a bitmap image; an item with neither draws
            // only its text.
            if (item.Icon != null)
            {
                item.Icon(g, icon, enabled ? p.Icon : p.TextDisabled, enabled);
            }
            else if (item.Image != null)
            {
                if (enabled) g.DrawImage(item.Image, icon);
                else ControlPaint.DrawImageDisabled(g, item.Image, icon.X, icon.Y, p.Background);
            }

            // Quick access buttons show only their icon.
            if (quickAccess) return;
            string text = item.Text ?? string.Empty;
            if (large)
            {
                // Large items put their text below the icon, wrapped and ellipsized to the
                // remaining height.
                var textRect = new Rectangle(r.X + 1, icon.Bottom + 2, r.Width - 2, r.Bottom - icon.Bottom - 2);
                TextRenderer.DrawText(g, text, Font, textRect, textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            }
            else
            {
                var textRect = new Rectangle(icon.Right + 4, r.Y, r.Right - icon.Right - 4, r.Height);
                TextRenderer.DrawText(g, text, Font, textRect, textColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            if (item is RibbonDropDownButton)
            {
                // The drop-down arrow is a 6-pixel-wide triangle 7 pixels from the right edge:
                // near the bottom for large items, mid-height for small ones.
                int ax = r.Right - 7, ay = large ? r.Bottom - 6 : r.Y + r.Height / 2;
                using (var arrow = new SolidBrush(textColor))
                    g.FillPolygon(arrow, new[] { new Point(ax - 3, ay - 1), new Point(ax + 3, ay - 1), new Point(ax, ay + 2) });
            }
        }

        private RibbonItem ItemAt(Point p, out Rectangle bounds)
        {
            foreach (var pair in _itemBounds)
            {
                // Separators are never hit, so they can be neither hot nor pressed.
                if (pair.Key.Contains(p) && !(pair.Value is RibbonSeparator))
                {
                    bounds = pair.Key;
                    return pair.Value;
                }
            }
            bounds = Rectangle.Empty;
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            RibbonItem hot = ItemAt(e.Location, out _);
            // Nothing changes while the pointer stays over the same item, so the control is not
            // repainted on every move.
            if (ReferenceEquals(hot, _hotItem)) return;
            _hotItem = hot;
            // The tooltip falls back to the item's Text when it has no ToolTipText.
            _toolTip.SetToolTip(this, hot == null ? string.Empty : (string.IsNullOrEmpty(hot.ToolTipText) ? hot.Text : hot.ToolTipText));
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hotItem = null;
            // Clearing the pressed item here means a press that leaves the control cannot run a
            // command on release.
            _pressedItem = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            // Tab headers are tested before items, so a press on a header only selects that tab.
            foreach (var pair in _tabBounds)
            {
                if (pair.Key.Contains(e.Location))
                {
                    SelectedTab = pair.Value;
                    return;
                }
            }
            // A press on empty space stores null, and the following release runs nothing.
            _pressedItem = ItemAt(e.Location, out _);
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A double click on any visible tab header toggles Minimized; its first click has
            // already selected that tab.
            if (e.Button == MouseButtons.Left && _tabBounds.Any(pair => pair.Key.Contains(e.Location)))
                Minimized = !Minimized;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            RibbonItem pressed = _pressedItem;
            // The pressed state is cleared before the checks, so the press highlight goes away
            // even when no command runs.
            _pressedItem = null;
            Invalidate();
            if (pressed == null || e.Button != MouseButtons.Left) return;
            RibbonItem item = ItemAt(e.Location, out Rectangle bounds);
            // The command runs only when the button is released over the item it went down on.
            if (ReferenceEquals(item, pressed)) item.PerformClick(this, bounds);
        }

        protected override void Dispose(bool disposing)
        {
            // The tooltip component is owned here and disposed with the control.
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
