/*
 * Draws a tab control entirely from a ThemePalette. OnPaint fills the background, paints a header
 * band behind the union of all tab rectangles stretched to the control edge, draws each tab with
 * DrawTab, then draws one border around the page area. The mouse handlers track the hovered tab in
 * _hoverIndex, and selection, hover, enabled and palette changes each trigger a full repaint. The
 * tab scroller theme is set through Win32Theme whenever the palette changes and after every layout
 * pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GalviTec.NET.Controls.Ribbon;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// 테마 팔레트로 직접 그리는 탭 컨트롤.
    ///
    /// 선택 탭은 리본 본문과 같은 배경색으로 그려 경계를 없애고, 비활성 탭은 리본
    /// 헤더 띠(HeaderBand)와 같은 면에 놓아 바 전체가 하나의 캡션처럼 읽히게 한다.
    /// 선택 표시는 탭 가장자리의 악센트 띠(두께 2px) 하나로만 한다.
    /// </summary>
    internal class ThemedTabControl : TabControl
    {
        /// <summary>
        /// Until a palette is assigned, the light palette is used.
        /// </summary>
        private ThemePalette _palette = ThemePalette.Light;
        /// <summary>
        /// -1 means no tab is under the mouse.
        /// </summary>
        private int _hoverIndex = -1;

        public ThemedTabControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        internal ThemePalette Palette
        {
            get { return _palette; }
            set
            {
                // Null and the same instance are ignored. The comparison is by reference, so a
                // different instance with identical colors still repaints.
                if (value == null || ReferenceEquals(_palette, value))
                {
                    return;
                }

                _palette = value;
                ApplyScrollerTheme();
                Invalidate();
            }
        }

        private void ApplyScrollerTheme()
        {
            // Passes true only when the palette's theme is Dark.
            Win32Theme.SetTabScrollerTheme(this, _palette.Theme == RibbonTheme.Dark);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Runs after every base layout pass, not only when the palette changes.
            ApplyScrollerTheme();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // WM_ERASEBKGND 단계의 밝은 지움으로 캡션이 깜빡이는 것을 막기 위해 비워둔다.
            // 실제 배경/탭 그리기는 전부 OnPaint에서 처리한다.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ThemePalette p = _palette;

            using (SolidBrush bg = new SolidBrush(p.Background))
            {
                g.FillRectangle(bg, ClientRectangle);
            }

            if (TabCount > 0)
            {
                // The union of all tab rectangles covers every row when tabs wrap.
                Rectangle strip = GetTabRect(0);
                for (int i = 1; i < TabCount; i++)
                {
                    strip = Rectangle.Union(strip, GetTabRect(i));
                }
                strip = StretchToEdge(strip);

                using (SolidBrush band = new SolidBrush(p.HeaderBand))
                {
                    g.FillRectangle(band, strip);
                }

                for (int i = 0; i < TabCount; i++)
                {
                    DrawTab(g, i, p);
                }
            }

            // 본문과의 경계선을 한 번만 그린다(DisplayRectangle 바깥쪽).
            Rectangle body = DisplayRectangle;
            // Inflating by 1 puts the border just outside the page area. The -1 on width and
            // height keeps DrawRectangle, which draws one pixel past its size, inside that
            // rectangle.
            body.Inflate(1, 1);
            if (body.Width > 0 && body.Height > 0)
            {
                using (Pen borderPen = new Pen(p.BorderLine))
                {
                    g.DrawRectangle(borderPen, body.X, body.Y, body.Width - 1, body.Height - 1);
                }
            }
        }

        /// <summary>탭 스트립을 컨트롤 가장자리까지 늘려 마무리 사각형이 남지 않게 한다.</summary>
        private Rectangle StretchToEdge(Rectangle strip)
        {
            // For example, with Top alignment the band runs from (0, 0) to (Width, strip.Bottom).
            // The default case covers Right alignment.
            switch (Alignment)
            {
                case TabAlignment.Top:
                    return Rectangle.FromLTRB(0, 0, Width, strip.Bottom);
                case TabAlignment.Bottom:
                    return Rectangle.FromLTRB(0, strip.Top, Width, Height);
                case TabAlignment.Left:
                    return Rectangle.FromLTRB(0, 0, strip.Right, Height);
                default:
                    return Rectangle.FromLTRB(strip.Left, 0, Width, Height);
            }
        }

        /// <summary>
        /// The selected tab gets the body background plus a 2px accent on its outer edge, depending
        /// on Alignment. A hovered, unselected tab gets a hover fill inset by 2px, only while
        /// enabled. Other tabs leave the header band showing.
        /// </summary>
        private void DrawTab(Graphics g, int index, ThemePalette p)
        {
            Rectangle bounds = GetTabRect(index);
            TabPage page = TabPages[index];
            bool selected = (index == SelectedIndex);

            if (selected)
            {
                // 리본 본문과 같은 면: 헤더 띠에서 위로 솟은 "활성" 탭.
                // (밑줄을 긋는 대신 면 자체를 본문과 일치시켜 경계를 없앤다.)
                using (SolidBrush fill = new SolidBrush(p.Background))
                {
                    g.FillRectangle(fill, bounds);
                }

                // 유일한 강조: 탭 가장자리의 악센트 띠.
                Rectangle band;
                switch (Alignment)
                {
                    case TabAlignment.Top:    band = new Rectangle(bounds.X, bounds.Y, bounds.Width, 2); break;
                    case TabAlignment.Bottom: band = new Rectangle(bounds.X, bounds.Bottom - 2, bounds.Width, 2); break;
                    case TabAlignment.Left:   band = new Rectangle(bounds.X, bounds.Y, 2, bounds.Height); break;
                    default:                  band = new Rectangle(bounds.Right - 2, bounds.Y, 2, bounds.Height); break;
                }
                using (SolidBrush accent = new SolidBrush(p.Accent))
                {
                    g.FillRectangle(accent, band);
                }
            }
            else if (index == _hoverIndex && Enabled)
            {
                Rectangle hoverRect = bounds;
                hoverRect.Inflate(-2, -2);
                using (SolidBrush hover = new SolidBrush(p.Hover))
                {
                    g.FillRectangle(hover, hoverRect);
                }
            }

            Image image = GetTabImage(page);
            Rectangle textRect = bounds;
            if (image != null)
            {
                // The image sits 4px from the tab's left edge, vertically centered. The text area
                // then starts 2px after the image and is centered in the remaining width.
                int imageX = bounds.X + 4;
                int imageY = bounds.Y + (bounds.Height - image.Height) / 2;
                if (Enabled)
                {
                    g.DrawImage(image, imageX, imageY, image.Width, image.Height);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(g, image, imageX, imageY, Color.Transparent);
                }

                textRect = Rectangle.FromLTRB(imageX + image.Width + 2, bounds.Y, bounds.Right, bounds.Bottom);
            }

            // Disabled takes priority over selected when choosing the text color.
            Color textColor = !Enabled ? p.TextDisabled : (selected ? p.TabSelectedText : p.Text);
            TextRenderer.DrawText(g, page.Text, Font, textRect, textColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter |
                TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// A valid ImageIndex takes precedence. An index that is negative or out of range falls
        /// through to ImageKey, and otherwise null is returned.
        /// </summary>
        private Image GetTabImage(TabPage page)
        {
            if (ImageList == null)
            {
                return null;
            }

            if (page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count)
            {
                return ImageList.Images[page.ImageIndex];
            }

            if (!string.IsNullOrEmpty(page.ImageKey) && ImageList.Images.ContainsKey(page.ImageKey))
            {
                return ImageList.Images[page.ImageKey];
            }

            return null;
        }

        /// <summary>
        /// Returns the first tab whose rectangle contains the point, or -1 when none does.
        /// </summary>
        private int HitTab(Point pt)
        {
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(pt))
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hit = HitTab(e.Location);
            // The whole control is repainted, but only when the hovered tab actually changes.
            if (hit != _hoverIndex)
            {
                _hoverIndex = hit;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hoverIndex != -1)
            {
                _hoverIndex = -1;
                Invalidate();
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
