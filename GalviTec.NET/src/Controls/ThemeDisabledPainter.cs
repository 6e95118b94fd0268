/*
 * Redraws disabled WinForms controls in the current theme palette so no raw system colours remain
 * on a dark background. Hook registers each control once, then routes it by type: text boxes and
 * combo boxes get a ThemePaintOverlay callback that runs after the native WM_PAINT, and every
 * other control gets a Paint handler that dispatches in Paint. Each painter first fills its area
 * with a palette or parent background colour, then draws text with TextRenderer in P.TextDisabled,
 * so the OS-drawn content underneath is covered. Non-button check boxes and radio buttons are the
 * exception: their glyphs are repainted in both states, while their text is redrawn only when
 * disabled.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
    /// <summary>disabled系コントロールの自己描画(テーマ追随)。
    /// 暗背景に生のシステム色(黒文字など)が残らないよう、テーマのパレット色で描き直す。
    /// チェックボックス/ラジオのグリフ以外は enabled 時は触らない。</summary>
    internal static class ThemeDisabledPainter
    {
        /// <summary>
        /// Controls already hooked; a control leaves the set on Disposed, and a second Hook or
        /// HookSwatch call on the same live control returns before adding handlers twice.
        /// </summary>
        private static readonly HashSet<Control> Hooked = new HashSet<Control>();
        /// <summary>
        /// Read on every paint, so a change of ThemeApplier.Current is picked up at the next
        /// repaint without hooking again.
        /// </summary>
        private static ThemePalette P { get { return ThemeApplier.Current; } }

        internal static void Hook(Control c)
        {
            if (!Hooked.Add(c)) return; // 多重 Hook 防止
            c.Disposed += (s, e) => Hooked.Remove(c);

            // PaintTextBox tests Enabled itself, so this overlay runs on every paint and returns
            // early while the box is enabled.
            if (c is TextBoxBase tb)
            {
                // 子 EDIT が背景を自前で描くため Paint イベントでは上書きできない
                // →WndProc でオーバーレイ描画する。
                ThemePaintOverlay.Attach(tb, g => PaintTextBox(tb, g));
            }
            else if (c is ComboBox combo)
            {
                // The Enabled test sits inside the callback, so an enabled combo keeps its native
                // look while the overlay stays attached and reacts as soon as the control is
                // disabled and repaints.
                ThemePaintOverlay.Attach(combo, g =>
                {
                    if (!combo.Enabled) PaintCombo(combo, g);
                });
            }
            else
            {
                // All remaining controls go through the Paint dispatcher, which decides by type
                // and Enabled state on each paint.
                c.Paint += (s, e) => Paint(c, e.Graphics);
            }
        }

        /// <summary>見本色ボタン専用。BackColor は触らず Paint 後に半透明で
        /// 淡色化オーバーレイする(見本色というデータを塗り替えない方針)。</summary>
        internal static void HookSwatch(Button btn)
        {
            if (!Hooked.Add(btn)) return;
            btn.Disposed += (s, e) => Hooked.Remove(btn);
            btn.Paint += (s, e) =>
            {
                if (btn.Enabled) return;
                // Alpha 150 of 255 blends the swatch toward BackDisabled while its own colour
                // still shows through; nothing is drawn while enabled.
                using (var veil = new SolidBrush(Color.FromArgb(150, P.BackDisabled)))
                    e.Graphics.FillRectangle(veil, btn.ClientRectangle);
            };
        }

        private static void Paint(Control c, Graphics g)
        {
            // CheckBox and RadioButton derive from ButtonBase, so they must be tested before the
            // ButtonBase branch; with Appearance.Button they skip these lines and, when disabled,
            // are painted as buttons.
            if (c is CheckBox chk && chk.Appearance != Appearance.Button) { PaintCheckBox(chk, g); return; }
            if (c is RadioButton rb && rb.Appearance != Appearance.Button) { PaintRadio(rb, g); return; }
            if (c.Enabled) return; // enabled 時は OS に任せる
            if (c is ButtonBase btn) { PaintButton(btn, g); return; }
            if (c is Label lb) { PaintLabel(lb, g); return; }
            if (c is GroupBox gb) { PaintGroupTitle(gb, g); return; }
            // その他は OS 描画のまま
        }

        /// <summary>背景色。透明なコントロールは親の背景色を使う。</summary>
        private static Color BackOf(Control c)
        {
            // Only a fully opaque BackColor is used as is; any alpha below 255 falls back to the
            // parent's BackColor, or to the palette background when there is no parent.
            if (c.BackColor.A == 255)
                return c.BackColor;
            return c.Parent == null ? P.Background : c.Parent.BackColor;
        }

        private static void Fill(Graphics g, Rectangle r, Color color)
        {
            using (var b = new SolidBrush(color)) g.FillRectangle(b, r);
        }

        /// <summary>
        /// Left and Top are the zero defaults, so TopLeft adds nothing; MiddleRight, for example,
        /// gives NoPadding | Right | VerticalCenter. A value outside the nine cases yields
        /// NoPadding alone, i.e. top-left.
        /// </summary>
        private static TextFormatFlags AlignFlags(ContentAlignment align)
        {
            var flags = TextFormatFlags.NoPadding;
            switch (align)
            {
                case ContentAlignment.TopLeft: flags |= TextFormatFlags.Default; break;
                case ContentAlignment.TopCenter: flags |= TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: flags |= TextFormatFlags.Right; break;
                case ContentAlignment.MiddleLeft: flags |= TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.MiddleCenter: flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.MiddleRight: flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.BottomLeft: flags |= TextFormatFlags.Bottom; break;
                case ContentAlignment.BottomCenter: flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.BottomRight: flags |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
            }
            return flags;
        }

        private static TextFormatFlags PrefixFlags(bool useMnemonic)
        {
            // With UseMnemonic an ampersand is taken as a prefix but its underline is hidden;
            // without it the ampersand is drawn literally.
            return useMnemonic ? TextFormatFlags.HidePrefix : TextFormatFlags.NoPrefix;
        }

        private static void PaintButton(ButtonBase btn, Graphics g)
        {
            var rect = btn.ClientRectangle;
            // The whole client area is refilled to cover the native face, then the border is drawn
            // at Width-1/Height-1 because DrawRectangle covers one pixel more than the size it is
            // given.
            Fill(g, rect, P.BackDisabled);
            using (var pen = new Pen(P.BorderDisabled))
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

            // Image and text are laid out 2px inside each edge; a 75x23 button gives a 71x19 area
            // at (2,2).
            var inner = Rectangle.Inflate(rect, -2, -2);

            // Image はグレースケール化して描く
            if (btn.Image != null)
            {
                var imgSize = btn.Image.Size;
                var imgAlign = btn.ImageAlign;
                var imgBounds = Align(imgSize, inner, imgAlign);
                ControlPaint.DrawImageDisabled(g, btn.Image, imgBounds.X, imgBounds.Y, Color.Transparent);
            }

            // WordBreak lets a caption wider than the inner rectangle wrap onto further lines.
            var flags = AlignFlags(btn.TextAlign) | PrefixFlags(btn.UseMnemonic) | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(g, btn.Text, btn.Font, inner, P.TextDisabled, flags);
        }

        /// <summary>
        /// Left and top are the starting values and each flag group moves x or y. Example: a 16x16
        /// image centred in a 100x30 area at (2,2) gives x = 2 + 42 = 44 and y = 2 + 7 = 9. A size
        /// larger than bounds gives a negative offset and spills past both edges.
        /// </summary>
        private static Rectangle Align(Size size, Rectangle bounds, ContentAlignment align)
        {
            int x = bounds.X, y = bounds.Y;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                x = bounds.X + (bounds.Width - size.Width) / 2;
            if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                x = bounds.Right - size.Width;
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                y = bounds.Y + (bounds.Height - size.Height) / 2;
            if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                y = bounds.Bottom - size.Height;
            return new Rectangle(x, y, size.Width, size.Height);
        }

        private static void PaintLabel(Label label, Graphics g)
        {
            // Image 付きの Label は OS 描画でよい
            if (label.Image != null) return;

            var rect = label.ClientRectangle;
            Fill(g, rect, BackOf(label)); // 透明なら親背景で塗る

            // The text area is the client rectangle reduced by Padding on every side.
            var inner = rect;
            inner.X += label.Padding.Left;
            inner.Y += label.Padding.Top;
            inner.Width -= label.Padding.Horizontal;
            inner.Height -= label.Padding.Vertical;

            var flags = AlignFlags(label.TextAlign) | PrefixFlags(label.UseMnemonic);
            // A fixed-size label wraps at word boundaries, an AutoSize label does not;
            // AutoEllipsis adds a trailing ellipsis when the text is cut.
            if (!label.AutoSize) flags |= TextFormatFlags.WordBreak;
            if (label.AutoEllipsis) flags |= TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(g, label.Text, label.Font, inner, P.TextDisabled, flags);
        }

        private static void PaintGroupTitle(GroupBox group, Graphics g)
        {
            // Without a title there is nothing to cover, so the OS frame is left untouched.
            if (string.IsNullOrEmpty(group.Text)) return;
            var size = TextRenderer.MeasureText(g, group.Text, group.Font, Size.Empty,
                TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
            // The strip starts 8 logical px from the left and is 4 logical px wider than the
            // measured text, so the fill covers the OS title; at 144 DPI x is 12 and the extra
            // width 6, split about evenly by the centred text.
            int x = LogicalToDeviceUnits(group, 8);
            var rect = new Rectangle(x, 0, size.Width + LogicalToDeviceUnits(group, 4), size.Height);
            Fill(g, rect, BackOf(group));
            TextRenderer.DrawText(g, group.Text, group.Font, rect, P.TextDisabled,
                TextFormatFlags.HidePrefix | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
        }

        /// <summary>Control.LogicalToDeviceUnits, which Mono lacks: the value scaled by the control's DPI / 96.</summary>
        private static int LogicalToDeviceUnits(Control c, int value)
        {
            // A Graphics is created per call only to read DpiX; 8 at 120 DPI gives 8 × 1.25 = 10.
            // Math.Round rounds halves to even, so 13 at 144 DPI (19.5) gives 20.
            using (Graphics g = c.CreateGraphics())
                return (int)System.Math.Round(value * g.DpiX / 96.0);
        }

        private static int GlyphSize(Control c)
        {
            // 96dpi で 13px、DPI に比例
            return LogicalToDeviceUnits(c, 13);
        }

        private static Rectangle GlyphRect(Control c)
        {
            // グリフは左端・上下中央(CheckAlign=MiddleLeft 既定)前提
            int s = GlyphSize(c);
            // With ClientSize.Height 23 and s 13, y = 5 and the square is (0,5,13,13); a control
            // shorter than the glyph gets a negative y.
            return new Rectangle(0, (c.ClientSize.Height - s) / 2, s, s);
        }

        private static Rectangle TextRect(Control c, Rectangle glyph)
        {
            // Text starts 3 logical px right of the glyph and takes the rest of the width, clamped
            // at zero; a 13px glyph in a 100px control at 96 DPI gives x 16 and width 84.
            int gap = LogicalToDeviceUnits(c, 3);
            return new Rectangle(glyph.Right + gap, 0, System.Math.Max(0, c.ClientSize.Width - glyph.Right - gap), c.ClientSize.Height);
        }

        private static void PaintCheckBox(CheckBox check, Graphics g)
        {
            bool enabled = check.Enabled;
            var glyph = GlyphRect(check);
            // The box is filled in both states so the native glyph beneath is covered before the
            // themed one is drawn.
            Fill(g, glyph, enabled ? P.InputBack : P.BackDisabled);
            // 境界線: enabled はチェック時 Accent、未チェック時 BorderLine。
            // disabled は BorderDisabled。
            Color borderColor = !enabled ? P.BorderDisabled
                : (check.CheckState != CheckState.Unchecked ? P.Accent : P.BorderLine);
            using (var pen = new Pen(borderColor))
                g.DrawRectangle(pen, glyph.X, glyph.Y, glyph.Width - 1, glyph.Height - 1);

            Color mark = enabled ? P.Accent : P.TextDisabled;
            if (check.CheckState == CheckState.Checked)
            {
                // Line width follows the glyph but stays at least 2px (a 13px glyph gives about
                // 2.17); the three points are fractions of the width, so the tick scales with DPI.
                using (var pen = new Pen(mark, System.Math.Max(2f, glyph.Width / 6f)))
                {
                    // The paint Graphics is shared with later drawing, so its smoothing mode is
                    // saved here and restored afterwards.
                    var mode = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    float s = glyph.Width;
                    g.DrawLines(pen, new[]
                    {
                        new PointF(glyph.X + s * 0.22f, glyph.Y + s * 0.52f),
                        new PointF(glyph.X + s * 0.42f, glyph.Y + s * 0.72f),
                        new PointF(glyph.X + s * 0.78f, glyph.Y + s * 0.30f),
                    });
                    g.SmoothingMode = mode;
                }
            }
            else if (check.CheckState == CheckState.Indeterminate)
            {
                // A centred square inset by a quarter on each side: a 13px glyph gives an inset of
                // 3, leaving a 7x7 block.
                var inner = Rectangle.Inflate(glyph, -glyph.Width / 4, -glyph.Height / 4);
                Fill(g, inner, mark);
            }

            PaintGlyphText(check, g, glyph, check.TextAlign, check.UseMnemonic);
        }

        private static void PaintRadio(RadioButton radio, Graphics g)
        {
            bool enabled = radio.Enabled;
            var glyph = GlyphRect(radio);
            // The square behind the circle gets the background colour so the native glyph's
            // corners vanish outside the ring.
            Fill(g, glyph, BackOf(radio));

            var mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // One pixel smaller so the ellipse outline stays inside the glyph square.
            var ring = new Rectangle(glyph.X, glyph.Y, glyph.Width - 1, glyph.Height - 1);
            using (var brush = new SolidBrush(enabled ? P.InputBack : P.BackDisabled))
                g.FillEllipse(brush, ring);
            // 境界線: enabled は選択時 Accent、非選択時 BorderLine。
            // disabled は BorderDisabled。
            Color radioRing = !enabled ? P.BorderDisabled
                : (radio.Checked ? P.Accent : P.BorderLine);
            using (var pen = new Pen(radioRing))
                g.DrawEllipse(pen, ring);
            if (radio.Checked)
            {
                // Inset by 30% of the glyph size on each side; a 13px glyph gives 3, so a 12x12
                // ring holds a 6x6 dot.
                var dot = Rectangle.Inflate(ring, -glyph.Width * 3 / 10, -glyph.Height * 3 / 10);
                using (var brush = new SolidBrush(enabled ? P.Accent : P.TextDisabled))
                    g.FillEllipse(brush, dot);
            }
            g.SmoothingMode = mode;

            PaintGlyphText(radio, g, glyph, radio.TextAlign, radio.UseMnemonic);
        }

        private static void PaintGlyphText(ButtonBase c, Graphics g, Rectangle glyph, ContentAlignment align, bool useMnemonic)
        {
            // Only the text area is covered here, so the glyph drawn just before stays visible.
            if (c.Enabled) return; // enabled 時は OS に任せる
            var text = TextRect(c, glyph);
            Fill(g, text, BackOf(c)); // OS の文字を塗りつぶしてから描く
            TextRenderer.DrawText(g, c.Text, c.Font, text, P.TextDisabled, AlignFlags(align) | PrefixFlags(useMnemonic));
        }

        private static void PaintCombo(ComboBox combo, Graphics g)
        {
            var rect = combo.ClientRectangle;
            Fill(g, rect, P.BackDisabled);
            using (var pen = new Pen(P.BorderDisabled))
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

            // 文字列は自前描画
            int arrowWidth = SystemInformation.HorizontalScrollBarArrowWidth;
            // Text begins 3 logical px in and stops before the arrow area, whose width is the
            // system scroll-bar arrow width, plus 4 more logical px; the width is clamped at zero.
            var textRect = new Rectangle(rect.X + LogicalToDeviceUnits(combo, 3), rect.Y,
                System.Math.Max(0, rect.Width - arrowWidth - LogicalToDeviceUnits(combo, 4)), rect.Height);
            TextRenderer.DrawText(g, combo.Text, combo.Font, textRect, P.TextDisabled,
                TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);

            // 下矢印
            int tri = LogicalToDeviceUnits(combo, 3);
            // The arrow is centred in the arrow area; at 96 DPI tri is 3 and tri/2 is 1, so the
            // points are (cx-3,cy-1), (cx+3,cy-1) and (cx,cy+2).
            int cx = rect.Right - arrowWidth / 2 - 1, cy = rect.Y + rect.Height / 2;
            using (var brush = new SolidBrush(P.TextDisabled))
                g.FillPolygon(brush, new[]
                {
                    new Point(cx - tri, cy - tri / 2),
                    new Point(cx + tri, cy - tri / 2),
                    new Point(cx, cy + tri / 2 + 1),
                });
        }

        private static void PaintTextBox(TextBoxBase tb, Graphics g)
        {
            // Called by the overlay after every native paint, so it returns while enabled and once
            // the box is disposed.
            if (tb.Enabled || tb.IsDisposed) return;
            var rect = tb.ClientRectangle;
            Fill(g, rect, P.BackDisabled);

            string text = tb.Text;
            // A password box draws one mask character per character of Text, ● for the system
            // mask, so the disabled view does not reveal the content.
            if (tb is TextBox one && (one.UseSystemPasswordChar || one.PasswordChar != '\0'))
                text = new string(one.UseSystemPasswordChar ? '●' : one.PasswordChar, text.Length);

            var flags = TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl | TextFormatFlags.NoPadding;
            var textRect = Rectangle.Inflate(rect, -LogicalToDeviceUnits(tb, 1), 0); // 横に 1px(DPI 換算)内側

            // Multiline text starts at the top, and WordBreak follows WordWrap.
            if (tb.Multiline)
            {
                flags |= TextFormatFlags.Default;
                if (tb.WordWrap) flags |= TextFormatFlags.WordBreak;
                textRect.Y += LogicalToDeviceUnits(tb, 1); // EDIT の上マージン相当
            }
            else
            {
                flags |= TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
                // Only TextBox has TextAlign; other TextBoxBase types, such as RichTextBox, are
                // drawn left aligned.
                var align = tb is TextBox one2 ? one2.TextAlign : HorizontalAlignment.Left;
                flags |= align == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                       : align == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Default;
            }
            TextRenderer.DrawText(g, text, tb.Font, textRect, P.TextDisabled, flags);
        }
    }
}
