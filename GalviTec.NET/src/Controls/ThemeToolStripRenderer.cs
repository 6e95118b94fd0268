/*
 * Paints tool strips and their drop-downs in the current ThemePalette by combining two mechanisms.
 * A nested color table answers the professional renderer's color queries from the palette, so the
 * stock drawing uses theme colors. The renderer also overrides background, border, image margin,
 * text, arrow and separator drawing to paint directly from the same palette. The renderer and its
 * table each keep a palette reference, and the Palette setter updates both. The setter does not
 * repaint anything itself.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalviTec.NET.Controls.Ribbon;

namespace GalviTec.NET.Controls;

/// <summary>리본 3 테마에 맞춰 그리는 <see cref="ToolStrip"/>(상단 독 툴바) 렌더러.</summary>
internal sealed class ThemeToolStripRenderer : ToolStripProfessionalRenderer
{
        /// <summary>
        /// Maps palette roles onto ProfessionalColorTable properties. Each Begin, Middle and End of
        /// a gradient returns the same color, so every gradient the base renderer draws becomes a
        /// flat fill.
        /// </summary>
        private sealed class ThemeColorTable : ProfessionalColorTable
        {
            /// <summary>
            /// Not readonly, so the Palette setter can replace it after construction.
            /// </summary>
            private ThemePalette _p;

            public ThemeColorTable(ThemePalette p)
            {
                _p = p;
                // Stops the base table from using SystemColors, so colors not overridden here do
                // not follow the Windows color scheme.
                UseSystemColors = false;
            }

            /// <summary>
            /// Write-only, because only the outer renderer's Palette setter needs to push in a new
            /// palette.
            /// </summary>
            public ThemePalette Palette { set => _p = value; }

            public override Color ToolStripGradientBegin => _p.HeaderBand;
            public override Color ToolStripGradientMiddle => _p.HeaderBand;
            public override Color ToolStripGradientEnd => _p.HeaderBand;
            /// <summary>
            /// The border has the same color as the strip fill, so no border line is visible. In
            /// any case, OnRenderToolStripBorder skips top strips.
            /// </summary>
            public override Color ToolStripBorder => _p.HeaderBand;
            public override Color ToolStripPanelGradientBegin => _p.HeaderBand;
            public override Color ToolStripPanelGradientEnd => _p.HeaderBand;
            public override Color ToolStripContentPanelGradientBegin => _p.Background;
            public override Color ToolStripContentPanelGradientEnd => _p.Background;
            public override Color StatusStripGradientBegin => _p.HeaderBand;
            public override Color StatusStripGradientEnd => _p.HeaderBand;
            public override Color GripDark => _p.GroupLabel;
            public override Color GripLight => _p.HeaderBand;

            /// <summary>
            /// Professional renderer "Selected" means the mouse-over state, so it maps to Hover and
            /// HoverBorder.
            /// </summary>
            public override Color ButtonSelectedHighlight => _p.Hover;
            public override Color ButtonSelectedHighlightBorder => _p.HoverBorder;
            public override Color ButtonSelectedGradientBegin => _p.Hover;
            public override Color ButtonSelectedGradientMiddle => _p.Hover;
            public override Color ButtonSelectedGradientEnd => _p.Hover;
            public override Color ButtonSelectedBorder => _p.HoverBorder;

            public override Color ButtonPressedHighlight => _p.Pressed;
            public override Color ButtonPressedHighlightBorder => _p.HoverBorder;
            public override Color ButtonPressedGradientBegin => _p.Pressed;
            public override Color ButtonPressedGradientMiddle => _p.Pressed;
            public override Color ButtonPressedGradientEnd => _p.Pressed;
            public override Color ButtonPressedBorder => _p.HoverBorder;

            /// <summary>
            /// ButtonCheckedBorder is not overridden, so checked buttons keep the base table's
            /// border color.
            /// </summary>
            public override Color ButtonCheckedHighlight => _p.Checked;
            public override Color ButtonCheckedHighlightBorder => _p.HoverBorder;
            public override Color ButtonCheckedGradientBegin => _p.Checked;
            public override Color ButtonCheckedGradientMiddle => _p.Checked;
            public override Color ButtonCheckedGradientEnd => _p.Checked;

            public override Color OverflowButtonGradientBegin => _p.HeaderBand;
            public override Color OverflowButtonGradientMiddle => _p.HeaderBand;
            public override Color OverflowButtonGradientEnd => _p.HeaderBand;

            /// <summary>
            /// Matches the Background fill that OnRenderToolStripBackground applies to drop-downs.
            /// </summary>
            public override Color ToolStripDropDownBackground => _p.Background;
            public override Color MenuBorder => _p.BorderLine;
            public override Color MenuItemBorder => _p.HoverBorder;
            public override Color MenuItemSelected => _p.Hover;
            public override Color MenuItemSelectedGradientBegin => _p.Hover;
            public override Color MenuItemSelectedGradientEnd => _p.Hover;
            public override Color MenuItemPressedGradientBegin => _p.Pressed;
            public override Color MenuItemPressedGradientMiddle => _p.Pressed;
            public override Color MenuItemPressedGradientEnd => _p.Pressed;
            public override Color MenuStripGradientBegin => _p.HeaderBand;
            public override Color MenuStripGradientEnd => _p.HeaderBand;

            /// <summary>
            /// OnRenderImageMargin also paints this margin directly with Background, so these
            /// values act only as a fallback for other base drawing.
            /// </summary>
            public override Color ImageMarginGradientBegin => _p.Background;
            public override Color ImageMarginGradientMiddle => _p.Background;
            public override Color ImageMarginGradientEnd => _p.Background;
            public override Color SeparatorDark => _p.GroupSep;
            public override Color SeparatorLight => _p.GroupSep;
            public override Color CheckBackground => _p.Checked;
            public override Color CheckSelectedBackground => _p.Pressed;
            public override Color CheckPressedBackground => _p.Pressed;
        }

        /// <summary>
        /// The renderer's own palette reference, used by the painting overrides below. It must stay
        /// identical to the table's reference, which is why the Palette setter sets both.
        /// </summary>
        private ThemePalette _p;

        /// <summary>
        /// The palette must not be null, because every color property and override dereferences it.
        /// RoundedEdges = false gives square strip corners.
        /// </summary>
        public ThemeToolStripRenderer(ThemePalette palette) : base(new ThemeColorTable(palette))
        {
            _p = palette;
            RoundedEdges = false;
        }

        public ThemePalette Palette
        {
            get => _p;
            set
            {
                // The cast is valid because the constructor always hands the base a
                // ThemeColorTable.
                _p = value;
                ((ThemeColorTable)ColorTable).Palette = value;
            }
        }

        /// <summary>상단 <see cref="ToolStrip"/> 은 HeaderBand 로. <see cref="ToolStripDropDown"/> 은 Background 로 칠해 상단 버튼 강조가 드롭다운까지 번지지 않게.</summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Drop-downs are also ToolStrips, so a type test separates them. A drop-down opened
            // from a top button gets Background rather than HeaderBand.
            var color = e.ToolStrip is ToolStripDropDown ? _p.Background : _p.HeaderBand;
            using var brush = new SolidBrush(color);
            e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }

        /// <summary>드롭다운 테두리만 그림.</summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Top strips get no border at all. Drop-downs use the base drawing, which takes the
            // MenuBorder color (BorderLine).
            if (e.ToolStrip is ToolStripDropDown)
                base.OnRenderToolStripBorder(e);
        }

        /// <summary>아이콘 여백(왼쪽 회색 띠)을 Background 로 칠함.</summary>
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            // Fills the whole margin with one solid color instead of the base gradient. The margin
            // therefore blends with the Background of the drop-down.
            using var brush = new SolidBrush(_p.Background);
            e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }

        /// <summary>글자색을 팔레트로 강제(비활성/기본 프로페셔널 색 회피).</summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Overrides any color set on the item. Enabled items always get Text, and disabled
            // items always get TextDisabled.
            e.TextColor = e.Item.Enabled ? _p.Text : _p.TextDisabled;
            base.OnRenderItemText(e);
        }

        /// <summary>메뉴/버튼 우측 화살표 색.</summary>
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Drop-down and submenu arrows use Icon while enabled and TextDisabled while disabled.
            e.ArrowColor = e.Item.Enabled ? _p.Icon : _p.TextDisabled;
            base.OnRenderArrow(e);
        }

        /// <summary>툴바 구분선(기본 회색)을 테마 <c>GroupSep</c> 로.</summary>
        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            // Draws a single one-pixel line in GroupSep instead of the base renderer's two-tone
            // separator.
            using var pen = new Pen(_p.GroupSep);
            if (e.Vertical)
            {
                // For a vertical separator 6 wide and 25 high, cx is 3 and the line runs from y 3
                // to y 21.
                int cx = e.Item.Width / 2;
                e.Graphics.DrawLine(pen, cx, 3, cx, e.Item.Height - 4);
            }
            else
            {
                // For a horizontal menu separator 100 wide and 6 high, cy is 3 and the line runs
                // from x 8 to x 92, leaving 8 pixels at each end.
                int cy = e.Item.Height / 2;
                e.Graphics.DrawLine(pen, 8, cy, e.Item.Width - 8, cy);
            }
        }
}
