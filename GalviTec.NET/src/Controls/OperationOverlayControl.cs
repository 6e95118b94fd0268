/*
 * Shows the progress of a running operation as a centered card: a bold caption, a secondary
 * description, then either a percent progress bar or an hourglass glyph, and optionally a cancel
 * button. Callers call ShowOperation, then UpdateCaption, UpdateDescription or UpdateValue, then
 * HideOperation. Text changes re-measure the card height and re-center it; value changes only
 * repaint. ResizeToContent and OnPaint compute the same vertical layout from the same constants,
 * so change them together. OnPaint records the button rectangle that the mouse handlers hit-test,
 * and a left press and release inside it raises CancelRequested once per ShowOperation.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GalviTec.NET.Controls.Ribbon;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;
    internal sealed class OperationOverlayControl : Control
    {
        #region Constants

        /// <summary>
        /// The width is fixed. Only the height grows with the wrapped text.
        /// </summary>
        private const int CardWidth = 460;
        /// <summary>
        /// Lower bound for the card height when the content is short.
        /// </summary>
        private const int MinCardHeight = 104;
        private const int AccentStripeHeight = 3;
        private const int PaddingHorizontal = 28;
        private const int PaddingVertical = 26;
        private const int CaptionSpacing = 8;
        private const int BarSpacing = 18;
        private const int BarHeight = 6;
        private const int PercentSpacing = 8;
        private const int GlyphSize = 36;
        private const int GlyphTextSpacing = 20;
        private const int ButtonSpacing = 18;
        private const int ButtonWidth = 96;
        private const int ButtonHeight = 28;
        /// <summary>
        /// Measuring in ResizeToContent and drawing in OnPaint use these same flags, so the
        /// measured heights match the drawn text.
        /// </summary>
        private const TextFormatFlags TextFlags = TextFormatFlags.WordBreak | TextFormatFlags.NoPadding;

        #endregion

        #region Events

        /// <summary>
        /// Raised synchronously from OnMouseUp after a left press and release inside the cancel
        /// button. MarkCancelRequested runs first, so handlers already see the button disabled.
        /// </summary>
        internal event EventHandler CancelRequested;

        #endregion

        #region Private Members

        private string caption = string.Empty;
        private string description = string.Empty;
        private bool showProgress;
        private int progressValue;
        private bool cancelable;
        /// <summary>
        /// Once set, the button is drawn disabled and presses are ignored until the next
        /// ShowOperation resets it.
        /// </summary>
        private bool cancelRequested;
        private bool cancelHover;
        private bool cancelPressed;
        /// <summary>
        /// Written during painting and read by the mouse handlers. It is Rectangle.Empty when the
        /// card is not cancelable, so hit tests fail.
        /// </summary>
        private Rectangle cancelButtonRect;

        private Color textColor;
        private Color secondaryTextColor;
        private Color borderColor;
        private Color accentColor;
        private Color trackColor;
        private Color hoverColor;
        private Color pressedColor;
        private Color disabledTextColor;

        /// <summary>
        /// Kept so the Resize handler can be removed from the old parent when the control is moved
        /// to a new one.
        /// </summary>
        private Control attachedParent;

        #endregion

        internal OperationOverlayControl()
        {
            // All drawing happens in OnPaint, double-buffered. ResizeRedraw repaints the card
            // whenever its height changes.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);

            // A wait cursor is the default. ShowOperation switches to the default cursor when a
            // cancel button is shown.
            Cursor = Cursors.WaitCursor;
            Size = new Size(CardWidth, MinCardHeight);
            TabStop = false;
            // The card stays hidden until ShowOperation.
            Visible = false;
            AccessibleName = "작업 진행 상태";
            AccessibleRole = AccessibleRole.StatusBar;

            // Starts with the light palette. Call ApplyTheme again to switch themes.
            ApplyTheme(RibbonTheme.Light);
        }

        #region Theming & Public API

        /// <summary>
        /// Copies the palette colors into fields read by the paint code. Invalidate queues a
        /// repaint instead of painting immediately.
        /// </summary>
        internal void ApplyTheme(RibbonTheme theme)
        {
            ThemePalette palette = ThemePalette.For(theme);
            BackColor = palette.OverlayBackground;
            textColor = palette.Text;
            secondaryTextColor = palette.OverlaySecondaryText;
            borderColor = palette.OverlayBorder;
            accentColor = palette.Accent;
            trackColor = palette.OverlayTrack;
            hoverColor = palette.Hover;
            pressedColor = palette.Pressed;
            disabledTextColor = palette.TextDisabled;

            Invalidate();
        }

        /// <summary>
        /// Resets all cancel state so a request from a previous operation does not carry over. It
        /// must resize before centering, because centering uses the new Width and Height. Refresh
        /// paints immediately instead of waiting for the message queue.
        /// </summary>
        internal void ShowOperation(string caption, string description, bool showProgress, int value, bool cancelable = false)
        {
            this.caption = caption ?? string.Empty;
            this.description = description ?? string.Empty;
            this.showProgress = showProgress;
            this.progressValue = ClampValue(value);
            this.cancelable = cancelable;
            cancelRequested = false;
            cancelHover = false;
            cancelPressed = false;

            // 취소 버튼이 있을 때는 누를 수 있도록 기본 커서를 쓴다.
            Cursor = cancelable ? Cursors.Default : Cursors.WaitCursor;

            ResizeToContent();
            CenterWithinParent();
            Visible = true;
            BringToFront();
            Refresh();
        }

        /// <summary>
        /// A caption that wraps differently can change the card height, so the card is resized and
        /// re-centered.
        /// </summary>
        internal void UpdateCaption(string caption)
        {
            this.caption = caption ?? string.Empty;
            ResizeToContent();
            CenterWithinParent();
            Refresh();
        }

        internal void UpdateDescription(string description)
        {
            this.description = description ?? string.Empty;
            ResizeToContent();
            CenterWithinParent();
            Refresh();
        }

        /// <summary>
        /// The height does not depend on the value, so only a repaint is needed.
        /// </summary>
        internal void UpdateValue(int value)
        {
            progressValue = ClampValue(value);
            Refresh();
        }

        /// <summary>
        /// Only hides the card. Its text and state stay until the next ShowOperation.
        /// </summary>
        internal void HideOperation()
        {
            Visible = false;
        }

        /// <summary>
        /// Disables the button without raising CancelRequested. OnMouseUp calls it before raising
        /// the event.
        /// </summary>
        internal void MarkCancelRequested()
        {
            cancelRequested = true;
            Refresh();
        }

        #endregion

        #region Layout

        /// <summary>
        /// Keeps the value a percentage, for example -5 becomes 0, 130 becomes 100, and 42 stays
        /// 42.
        /// </summary>
        private static int ClampValue(int value)
        {
            if (value < 0)
            {
                return 0;
            }

            if (value > 100)
            {
                return 100;
            }

            return value;
        }

        /// <summary>
        /// Two points larger and bold. A new Font is returned on every call, so callers dispose it
        /// with using.
        /// </summary>
        private Font CreateCaptionFont()
        {
            return new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold);
        }

        /// <summary>
        /// With a progress bar, text starts at the 28px padding. Without one, it leaves room for
        /// the glyph: 36 + 20 + 28 = 84.
        /// </summary>
        private int TextLeft
        {
            get { return showProgress ? PaddingHorizontal : (GlyphSize + GlyphTextSpacing + PaddingHorizontal); }
        }

        /// <summary>
        /// The wrap width is 460 - 28 - 28 = 404 with a progress bar, and 460 - 84 - 28 = 348
        /// without.
        /// </summary>
        private int TextWidth
        {
            get { return CardWidth - TextLeft - PaddingHorizontal; }
        }

        /// <summary>
        /// The measuring height is int.MaxValue, so MeasureText returns the full wrapped height.
        /// Example with progress, a caption of 22px, a description of 15px and a Font.Height of 15:
        /// 22 + 8 + 15 = 45, then 45 + 18 + 6 + 8 + 15 = 92, so the card is 3 + 26 + 92 + 26 = 147.
        /// Without progress: max(45, 36) = 45, giving 100, which is raised to 104.
        /// </summary>
        private void ResizeToContent()
        {
            Size textAvailable = new Size(TextWidth, int.MaxValue);

            int captionHeight;
            using (Font captionFont = CreateCaptionFont())
            {
                captionHeight = TextRenderer.MeasureText(caption, captionFont, textAvailable, TextFlags).Height;
            }

            captionHeight += CaptionSpacing;
            captionHeight += TextRenderer.MeasureText(description, Font, textAvailable, TextFlags).Height;

            int contentBelowText;
            if (showProgress)
            {
                contentBelowText = captionHeight + BarSpacing + BarHeight + PercentSpacing + Font.Height;
            }
            else
            {
                contentBelowText = Math.Max(captionHeight, GlyphSize);
            }

            // The cancel button adds 18 + 28 = 46px below the content.
            if (cancelable)
            {
                contentBelowText += ButtonSpacing + ButtonHeight;
            }

            int contentHeight = AccentStripeHeight + PaddingVertical + contentBelowText + PaddingVertical;
            Size = new Size(CardWidth, Math.Max(contentHeight, MinCardHeight));
        }

        #endregion

        #region Painting

        /// <summary>
        /// Repeats the vertical layout of ResizeToContent, measuring the text again with this
        /// Graphics to place each part below the previous one.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            // 카드: 상단 악센트 띠 + 본문 색으로만 채운 뒤 1px 테두리. 그림자/글로우 없음.
            using (SolidBrush accentBrush = new SolidBrush(accentColor))
            {
                // A 3px accent stripe across the full width at the top of the card.
                g.FillRectangle(accentBrush, 0, 0, Width, AccentStripeHeight);
            }

            ControlPaint.DrawBorder(g, ClientRectangle, borderColor, ButtonBorderStyle.Solid);

            int textLeft = TextLeft;
            int contentWidth = TextWidth;
            int captionTop = PaddingVertical + AccentStripeHeight;

            int captionHeight;
            using (Font captionFont = CreateCaptionFont())
            {
                // The rectangle height is only an upper bound. The text is top-aligned, so the
                // actual height comes from the measurement below.
                Rectangle captionRect = new Rectangle(textLeft, captionTop, contentWidth, Height);
                TextRenderer.DrawText(g, caption, captionFont, captionRect, textColor, TextFlags);

                captionHeight = TextRenderer.MeasureText(g, caption, captionFont, new Size(contentWidth, Height), TextFlags).Height;
            }

            Rectangle descRect = new Rectangle(textLeft, captionTop + captionHeight + CaptionSpacing, contentWidth, Height);
            TextRenderer.DrawText(g, description, Font, descRect, secondaryTextColor, TextFlags);

            // Same sum as captionHeight in ResizeToContent: caption, spacing, description.
            int textHeight = captionHeight + CaptionSpacing + TextRenderer.MeasureText(g, description, Font, new Size(contentWidth, Height), TextFlags).Height;

            if (showProgress)
            {
                PaintProgressBar(g, captionTop + textHeight + BarSpacing);
            }
            else
            {
                // 진행률을 알 수 없는 작업: 진행 막대 대신 모래시계.
                PaintHourglass(g, captionTop, textHeight);
            }

            // 진행 막대 또는 모래시계가 마무리된 다음의 컨텐츠 하단 기준점.
            int contentBottomTop = showProgress
                ? captionTop + textHeight + BarSpacing + BarHeight + PercentSpacing + Font.Height
                : captionTop + Math.Max(textHeight, GlyphSize);

            // contentBottomTop matches contentBelowText in ResizeToContent, so the button lands
            // inside the height reserved for it.
            if (cancelable)
            {
                PaintCancelButton(g, contentBottomTop + ButtonSpacing);
            }
            else
            {
                // Cleared so hover and press cannot hit a button that is no longer drawn.
                cancelButtonRect = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Right-aligned at x = 460 - 28 - 96 = 336. The stored rectangle is what the mouse
        /// handlers test, so hit testing only works after a paint.
        /// </summary>
        private void PaintCancelButton(Graphics g, int top)
        {
            cancelButtonRect = new Rectangle(Width - PaddingHorizontal - ButtonWidth, top, ButtonWidth, ButtonHeight);
            bool enabled = !cancelRequested;

            // Press takes precedence over hover. A disabled button gets no fill, only its border
            // and grey text.
            if (enabled)
            {
                if (cancelPressed)
                {
                    using (SolidBrush pressedBrush = new SolidBrush(pressedColor))
                    {
                        g.FillRectangle(pressedBrush, cancelButtonRect);
                    }
                }
                else if (cancelHover)
                {
                    using (SolidBrush hoverBrush = new SolidBrush(hoverColor))
                    {
                        g.FillRectangle(hoverBrush, cancelButtonRect);
                    }
                }
            }

            ControlPaint.DrawBorder(g, cancelButtonRect, borderColor, ButtonBorderStyle.Solid);

            // The label text is obtained from LanguageManager.
            string buttonText = LanguageManager.GetString("T0004", "Cancel");
            TextRenderer.DrawText(
                g,
                buttonText,
                Font,
                cancelButtonRect,
                enabled ? textColor : disabledTextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Hover is only tracked while cancelable. Only the button area is invalidated, and
            // only when the hover state changes.
            bool newHover = cancelable && cancelButtonRect.Contains(e.Location);
            if (newHover != cancelHover)
            {
                cancelHover = newHover;
                Invalidate(cancelButtonRect);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving the control also drops a press in progress, so a later release outside has
            // no effect.
            if (cancelHover || cancelPressed)
            {
                cancelHover = false;
                cancelPressed = false;
                Invalidate(cancelButtonRect);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Presses are ignored once a cancel is already requested.
            if (!cancelable || cancelRequested)
            {
                return;
            }

            if (!cancelButtonRect.Contains(e.Location))
            {
                return;
            }

            cancelPressed = true;
            Invalidate(cancelButtonRect);
        }

        /// <summary>
        /// A release anywhere clears the press. The event fires only if the release is also inside
        /// the button and no cancel was requested in between.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (!cancelPressed)
            {
                return;
            }

            cancelPressed = false;
            Invalidate(cancelButtonRect);

            if (cancelRequested)
            {
                return;
            }

            if (!cancelButtonRect.Contains(e.Location))
            {
                return;
            }

            MarkCancelRequested();
            if (CancelRequested != null)
            {
                CancelRequested(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The 36px glyph box sits at the left padding, vertically centered against the text block.
        /// For example, a textHeight of 60 gives an offset of (60 - 36) / 2 = 12. The 24×30
        /// hourglass is inset 6px horizontally and 3px vertically within the box.
        /// </summary>
        private void PaintHourglass(Graphics g, int textTop, int textHeight)
        {
            int centerY = textTop + (Math.Max(textHeight, GlyphSize) - GlyphSize) / 2;
            int hourglassWidth = 24;
            int hourglassHeight = 30;
            int hourglassLeft = PaddingHorizontal + (GlyphSize - hourglassWidth) / 2;
            int hourglassTop = centerY + (GlyphSize - hourglassHeight) / 2;
            int hourglassBottom = hourglassTop + hourglassHeight;
            int midX = hourglassLeft + hourglassWidth / 2;
            int midY = hourglassTop + hourglassHeight / 2;

            SmoothingMode prevMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The sand is a triangle from just below the waist to the bottom, drawn before the
            // outline so the frame stays on top.
            Point[] sand = new Point[]
            {
                new Point(midX, midY + 4),
                new Point(hourglassLeft + 5, hourglassBottom - 2),
                new Point(hourglassLeft + hourglassWidth - 5, hourglassBottom - 2)
            };
            using (SolidBrush fillBrush = new SolidBrush(accentColor))
            {
                g.FillPolygon(fillBrush, sand);
            }

            using (Pen glassPen = new Pen(accentColor, 2f))
            {
                glassPen.StartCap = LineCap.Round;
                glassPen.EndCap = LineCap.Round;
                glassPen.LineJoin = LineJoin.Round;

                // Top and bottom bars, then two diagonals that cross at the waist.
                g.DrawLine(glassPen, hourglassLeft, hourglassTop, hourglassLeft + hourglassWidth, hourglassTop);
                g.DrawLine(glassPen, hourglassLeft, hourglassBottom, hourglassLeft + hourglassWidth, hourglassBottom);
                g.DrawLine(glassPen, hourglassLeft + 2, hourglassTop, hourglassLeft + hourglassWidth - 2, hourglassBottom);
                g.DrawLine(glassPen, hourglassLeft + hourglassWidth - 2, hourglassTop, hourglassLeft + 2, hourglassBottom);
            }

            // Restores the caller's smoothing mode so later text drawing is unaffected.
            g.SmoothingMode = prevMode;
        }

        /// <summary>
        /// The track spans 460 - 2 × 28 = 404px. At 37%, the fill is (int)(404 × 0.37) = 149px.
        /// </summary>
        private void PaintProgressBar(Graphics g, int barTop)
        {
            int barLeft = PaddingHorizontal;
            int barWidth = Width - PaddingHorizontal * 2;

            SmoothingMode prevMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (GraphicsPath trackPath = CreateRoundedPath(new Rectangle(barLeft, barTop, barWidth, BarHeight), BarHeight / 2))
            using (SolidBrush trackBrush = new SolidBrush(trackColor))
            {
                g.FillPath(trackBrush, trackPath);
            }

            int fillWidth = (int)(barWidth * (progressValue / 100.0));
            // 0% draws no fill. 1% gives 4px, which is raised to BarHeight (6).
            if (fillWidth > 0)
            {
                if (fillWidth < BarHeight)
                {
                    // 채움이 아주 짧아도 양 끝이 둥글게 보이도록 최소 폭을 둔다.
                    fillWidth = BarHeight;
                }

                using (GraphicsPath fillPath = CreateRoundedPath(new Rectangle(barLeft, barTop, fillWidth, BarHeight), BarHeight / 2))
                using (SolidBrush fillBrush = new SolidBrush(accentColor))
                {
                    g.FillPath(fillBrush, fillPath);
                }
            }

            g.SmoothingMode = prevMode;

            // The percent label is right-aligned under the bar, one font line high.
            Rectangle percentRect = new Rectangle(barLeft, barTop + BarHeight + PercentSpacing, barWidth, Font.Height);
            TextRenderer.DrawText(
                g,
                progressValue.ToString() + "%",
                Font,
                percentRect,
                secondaryTextColor,
                TextFormatFlags.Right | TextFormatFlags.NoPadding);
        }

        /// <summary>
        /// A radius of 3 gives a diameter of 6. Widths of 6 or less, or a radius of 0, produce a
        /// plain rectangle. Otherwise a left half-circle (90° start, 180° sweep) and a right
        /// half-circle (270° start) are drawn, and CloseFigure joins them with straight edges. The
        /// caller disposes the returned path.
        /// </summary>
        private static GraphicsPath CreateRoundedPath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();

            int diameter = radius * 2;
            if (diameter <= 0 || rect.Width <= diameter)
            {
                // 너무 좁으면 직사각형으로 안전하게 그린다.
                path.AddRectangle(rect);
                return path;
            }

            // 수평 캡슐.
            path.AddArc(rect.X, rect.Y, diameter, diameter, 90, 180);
            path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, 270, 180);
            path.CloseFigure();

            return path;
        }

        #endregion

        #region Parent docking

        /// <summary>
        /// Unsubscribes from the previous parent before subscribing to the new one, so a former
        /// parent no longer drives centering.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (attachedParent != null)
            {
                attachedParent.Resize -= OnAttachedParentResize;
            }

            attachedParent = Parent;
            if (attachedParent != null)
            {
                attachedParent.Resize += OnAttachedParentResize;
            }
        }

        private void OnAttachedParentResize(object sender, EventArgs e)
        {
            // Only recenters while visible. ShowOperation recenters anyway when the card appears.
            if (Visible)
            {
                CenterWithinParent();
            }
        }

        /// <summary>
        /// Negative offsets are clamped to 0, so a card larger than its parent stays at the
        /// top-left. For example, an 800×600 parent and a 460×147 card give a position of (170,
        /// 226).
        /// </summary>
        private void CenterWithinParent()
        {
            if (Parent == null)
            {
                return;
            }

            int left = (Parent.ClientSize.Width - Width) / 2;
            int top = (Parent.ClientSize.Height - Height) / 2;
            Location = new Point(left < 0 ? 0 : left, top < 0 ? 0 : top);
        }

        #endregion
    }
}
