/*
 * Turns marker visuals into raw RGBA byte arrays, reporting the pixel size through out parameters.
 * PickBakeSize chooses the square size that callers pass to Bake or BakeText. Those two methods
 * draw onto a 32-bit ARGB bitmap with System.Drawing, using DrawIcon, DrawCustom and DrawTextBox
 * on one shared Graphics, with RoundedRect and Flame building the curved shapes. ToRgbaFlipped
 * then reorders the channels and reverses the rows. Any exception during baking is logged with the
 * layer key and turns into a null result with width and height of zero.
 */
namespace GalviTec.NET.Rendering
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using GalviTec.NET.Data;

    /// <summary>
    /// Bakes marker images (built-in icons, custom images, labels and text boxes) into RGBA bytes
    /// for MarkerLayer. Rows are stored bottom row first, so texture t = 0 is the image's bottom
    /// edge, which MarkerLayer puts on the anchor.
    /// </summary>
    internal static class MarkerIconBaker
    {
        /// <summary>Bake sizes on offer, smallest first.</summary>
        private static readonly int[] BakeSizes = { 32, 64, 128, 256 };

        /// <summary>Labels and text are never baked wider than this many bake sizes.</summary>
        private const int MaxWidthFactor = 4;

        /// <summary>
        /// Smallest bake size that is at least the on-screen size in pixels, so the texture is never
        /// magnified. Example: 48 px gives 64, 96 px gives 128; anything above 256 gets 256.
        /// </summary>
        public static int PickBakeSize(float sizePx)
        {
            // The sizes are in ascending order, so the first one that is at least sizePx is the
            // smallest that fits. Zero or a negative size gives 32.
            for (int i = 0; i < BakeSizes.Length; i++)
            {
                if (sizePx <= BakeSizes[i]) return BakeSizes[i];
            }
            // Reached when sizePx exceeds 256, and also for NaN, because every comparison with NaN
            // is false.
            return BakeSizes[BakeSizes.Length - 1];
        }

        /// <summary>
        /// Bakes an icon (or customImage when given) into a bakeSize x bakeSize square. A non-empty
        /// label is added as a strip above the square, widening the image when the text needs it.
        /// Returns null when nothing can be baked.
        /// </summary>
        public static byte[] Bake(string layerKey, MarkerIcon icon, string label, Image customImage, int bakeSize, out int width, out int height)
        {
            // Both out values are set before any work, so each early or failing return leaves them
            // defined.
            width = 0;
            height = 0;
            // A size of zero or less falls back to 128.
            if (bakeSize <= 0) bakeSize = 128;
            try
            {
                bool hasLabel = !string.IsNullOrEmpty(label);
                // The strip is 3/8 of the bake size in integer maths, with a floor of 8. A bake
                // size of 64 gives a 24 px strip and a font of 24 × 0.62 = 14.88 px; a bake size
                // of 16 gives 6, which is raised to 8.
                int stripH = hasLabel ? Math.Max(8, bakeSize * 3 / 8) : 0;
                Font font = null;
                try
                {
                    int w = bakeSize;
                    if (hasLabel)
                    {
                        font = new Font(FontFamily.GenericSansSerif, stripH * 0.62f, FontStyle.Bold, GraphicsUnit.Pixel);
                        // Adds half a strip height of padding to the measured text. DrawTextBox
                        // centres the text, so this splits into a margin on each side.
                        int textW = MeasureWidth(label, font) + stripH / 2;
                        // Clamps the width between one and four bake sizes. With bake size 64,
                        // strip 24 and text measuring 300 px, textW is 312 and is capped at 256;
                        // text that does not fit is trimmed with an ellipsis in DrawTextBox.
                        w = Math.Min(bakeSize * MaxWidthFactor, Math.Max(bakeSize, textW));
                    }
                    // The strip sits above the icon square, so the bitmap is taller than bakeSize
                    // by exactly stripH.
                    int h = bakeSize + stripH;
                    using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            // Clearing to transparent gives alpha 0 wherever nothing is drawn,
                            // such as the sides of a widened label image.
                            g.Clear(Color.Transparent);
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

                            // The icon square sits at the bottom, centred horizontally.
                            RectangleF box = new RectangleF((w - bakeSize) * 0.5f, stripH, bakeSize, bakeSize);
                            // A custom image takes precedence, and icon is then ignored.
                            if (customImage != null)
                                DrawCustom(g, customImage, box);
                            else
                                DrawIcon(g, icon, box);

                            // The strip occupies bitmap rows 0 to stripH, the top. After the row
                            // flip it stays at the top of the texture, away from the anchor edge.
                            if (hasLabel)
                            {
                                RectangleF strip = new RectangleF(0, 0, w, stripH);
                                // The back colour is nonzero in alpha, so DrawTextBox fills a
                                // rounded box and skips the outline pass.
                                DrawTextBox(g, label, font, Color.White, Color.FromArgb(220, 32, 32, 32), strip);
                            }
                        }
                        // The sizes are assigned before the conversion, which can still throw;
                        // that is why the catch block resets them.
                        width = w;
                        height = h;
                        // The conversion runs inside the using block, while the bitmap is still
                        // alive.
                        return ToRgbaFlipped(bmp);
                    }
                }
                finally
                {
                    // The font exists only when there is a label, hence the null check.
                    if (font != null) font.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Returns null with zero sizes so that callers can treat the bake as failed.
                Debug.WriteLine("[" + layerKey + "] marker bake failed: " + ex.Message);
                width = 0;
                height = 0;
                return null;
            }
        }

        /// <summary>
        /// Bakes text on a rounded box of backColor. The image is bakeSize / 2 high (text about 60%
        /// of that) and as wide as the text, at most MaxWidthFactor bake sizes. Returns null for
        /// empty text.
        /// </summary>
        public static byte[] BakeText(string layerKey, string text, Color textColor, Color backColor, int bakeSize, out int width, out int height)
        {
            width = 0;
            height = 0;
            // Empty text returns null without logging, unlike a failure inside the try block.
            if (string.IsNullOrEmpty(text)) return null;
            if (bakeSize <= 0) bakeSize = 128;
            try
            {
                // Uses integer division with a floor of 8: bake size 128 gives a 64 px high image
                // and a 38.4 px font.
                int h = Math.Max(8, bakeSize / 2);
                using (Font font = new Font(FontFamily.GenericSansSerif, h * 0.6f, FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    // The width is at least h, so short text yields at least a square, plus h/2 of
                    // padding, capped at four bake sizes. With bake size 128 and text measuring
                    // 100 px the width is 132; the cap is 512.
                    int w = Math.Min(bakeSize * MaxWidthFactor, Math.Max(h, MeasureWidth(text, font) + h / 2));
                    using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.Transparent);
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                            // The box fills the whole bitmap.
                            DrawTextBox(g, text, font, textColor, backColor, new RectangleF(0, 0, w, h));
                        }
                        width = w;
                        height = h;
                        return ToRgbaFlipped(bmp);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("[" + layerKey + "] text bake failed: " + ex.Message);
                width = 0;
                height = 0;
                return null;
            }
        }

        /// <summary>
        /// Measures on a 1 x 1 scratch bitmap because no target Graphics exists yet when the width
        /// is chosen.
        /// </summary>
        private static int MeasureWidth(string text, Font font)
        {
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(probe))
            {
                // Rounds up to whole pixels, so the measured width is never rounded down.
                return (int)Math.Ceiling(g.MeasureString(text, font).Width);
            }
        }

        /// <summary>
        /// Rounded box with centred text. A fully transparent back colour draws the text with a dark
        /// outline instead, so it stays readable over the model.
        /// </summary>
        private static void DrawTextBox(Graphics g, string text, Font font, Color textColor, Color backColor, RectangleF r)
        {
            // The radius is 30% of the box height; RoundedRect further caps the corner diameter at
            // the box's smaller side.
            float radius = r.Height * 0.3f;
            if (backColor.A > 0)
            {
                // Insets the box by one pixel on each side so its antialiased edge is not clipped
                // at the bitmap border.
                using (GraphicsPath path = RoundedRect(new RectangleF(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2), radius))
                using (Brush back = new SolidBrush(backColor))
                {
                    g.FillPath(back, path);
                }
            }
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // Keeps the text on one line and ends overflowing text with an ellipsis instead of
                // wrapping it.
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                // The outline is drawn only for a fully transparent back colour; any alpha above
                // zero gets the filled box instead.
                if (backColor.A == 0)
                {
                    using (Brush outline = new SolidBrush(Color.FromArgb(200, 0, 0, 0)))
                    {
                        // Draws the text in the eight one-pixel offsets around its position,
                        // skipping the centre, to build a dark rim.
                        for (int dx = -1; dx <= 1; dx++)
                            for (int dy = -1; dy <= 1; dy++)
                                if (dx != 0 || dy != 0)
                                    g.DrawString(text, font, outline, new RectangleF(r.X + dx, r.Y + dy, r.Width, r.Height), sf);
                    }
                }
                using (Brush fore = new SolidBrush(textColor))
                {
                    // The text itself is drawn last so that it lies over the box or the outline.
                    g.DrawString(text, font, fore, r, sf);
                }
            }
        }

        /// <summary>Fits the image into the box, keeping its aspect ratio, centred.</summary>
        private static void DrawCustom(Graphics g, Image image, RectangleF box)
        {
            // A zero-sized image returns early, before the division below.
            if (image.Width <= 0 || image.Height <= 0) return;
            // The smaller of the two scale factors fits the whole image in the box. For a 64 x 64
            // box and a 200 x 100 image, s = min(0.32, 0.64) = 0.32, so the image is drawn 64 x 32
            // and shifted down by 16.
            float s = Math.Min(box.Width / image.Width, box.Height / image.Height);
            float w = image.Width * s;
            float h = image.Height * s;
            g.DrawImage(image, new RectangleF(box.X + (box.Width - w) * 0.5f, box.Y + (box.Height - h) * 0.5f, w, h));
        }

        /// <summary>
        /// Every shape is drawn within the inset square r, and any icon value not listed is drawn
        /// as Check.
        /// </summary>
        private static void DrawIcon(Graphics g, MarkerIcon icon, RectangleF box)
        {
            // 6% margin so the outline is not cut at the edge.
            float m = box.Width * 0.06f;
            RectangleF r = new RectangleF(box.X + m, box.Y + m, box.Width - 2 * m, box.Height - 2 * m);
            // The stroke is 7% of the box width with a minimum of 1 px, so a 32 px box gets 2.24.
            float line = Math.Max(1f, box.Width * 0.07f);
            float cx = r.X + r.Width * 0.5f;
            float cy = r.Y + r.Height * 0.5f;

            switch (icon)
            {
                case MarkerIcon.Warning:
                    {
                        // Yellow triangle, black rim, black exclamation mark.
                        PointF[] tri = { new PointF(cx, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
                        using (Brush fill = new SolidBrush(Color.FromArgb(255, 255, 204, 0)))
                        using (Pen rim = new Pen(Color.Black, line) { LineJoin = LineJoin.Round })
                        {
                            g.FillPolygon(fill, tri);
                            g.DrawPolygon(rim, tri);
                        }
                        using (Brush ink = new SolidBrush(Color.Black))
                        {
                            float bw = r.Width * 0.1f;
                            // The bar runs from 35% to 68% of the height, and the dot starts at
                            // 76%, below the bar.
                            g.FillRectangle(ink, cx - bw * 0.5f, r.Top + r.Height * 0.35f, bw, r.Height * 0.33f);
                            g.FillEllipse(ink, cx - bw * 0.6f, r.Top + r.Height * 0.76f, bw * 1.2f, bw * 1.2f);
                        }
                        break;
                    }
                case MarkerIcon.Prohibition:
                    {
                        // White disc, red ring and red diagonal bar.
                        using (Brush fill = new SolidBrush(Color.White))
                        using (Pen red = new Pen(Color.FromArgb(255, 210, 20, 20), line * 1.6f))
                        {
                            g.FillEllipse(fill, r);
                            // The pen is 1.6 lines wide and centred on its path. Insetting by half
                            // of that, 0.8 lines, puts the ring's outer edge on the disc edge.
                            RectangleF ring = Inflate(r, -line * 0.8f);
                            g.DrawEllipse(red, ring);
                            // k is the ring radius times √0.5, so the bar ends on the ring at 45°.
                            float k = (float)(Math.Sqrt(0.5) * ring.Width * 0.5);
                            g.DrawLine(red, cx - k, cy - k, cx + k, cy + k);
                        }
                        break;
                    }
                case MarkerIcon.Information:
                    {
                        // Blue disc with a white "i".
                        using (Brush fill = new SolidBrush(Color.FromArgb(255, 20, 90, 200)))
                        using (Pen rim = new Pen(Color.White, line * 0.6f))
                        {
                            g.FillEllipse(fill, r);
                            // The rim is inset by half its own 0.6-line pen width so it stays
                            // inside the disc.
                            g.DrawEllipse(rim, Inflate(r, -line * 0.3f));
                        }
                        using (Brush ink = new SolidBrush(Color.White))
                        {
                            float bw = r.Width * 0.12f;
                            g.FillEllipse(ink, cx - bw * 0.6f, r.Top + r.Height * 0.2f, bw * 1.2f, bw * 1.2f);
                            g.FillRectangle(ink, cx - bw * 0.5f, r.Top + r.Height * 0.42f, bw, r.Height * 0.38f);
                        }
                        break;
                    }
                case MarkerIcon.Fire:
                    {
                        // Red disc with a flame: an orange outer flame and a yellow core.
                        using (Brush fill = new SolidBrush(Color.FromArgb(255, 200, 30, 20)))
                        {
                            g.FillEllipse(fill, r);
                        }
                        // The outer flame spans 14% to 86% of the height and the yellow core 42%
                        // to 84%, so both share nearly the same base.
                        using (GraphicsPath outer = Flame(cx, r.Top + r.Height * 0.14f, r.Width * 0.56f, r.Height * 0.72f))
                        using (GraphicsPath inner = Flame(cx, r.Top + r.Height * 0.42f, r.Width * 0.3f, r.Height * 0.42f))
                        using (Brush orange = new SolidBrush(Color.FromArgb(255, 255, 150, 20)))
                        using (Brush yellow = new SolidBrush(Color.FromArgb(255, 255, 236, 120)))
                        {
                            g.FillPath(orange, outer);
                            g.FillPath(yellow, inner);
                        }
                        break;
                    }
                case MarkerIcon.Gas:
                    {
                        // Yellow-green diamond with a gas cylinder silhouette.
                        PointF[] dia = { new PointF(cx, r.Top), new PointF(r.Right, cy), new PointF(cx, r.Bottom), new PointF(r.Left, cy) };
                        using (Brush fill = new SolidBrush(Color.FromArgb(255, 170, 210, 40)))
                        using (Pen rim = new Pen(Color.Black, line) { LineJoin = LineJoin.Round })
                        {
                            g.FillPolygon(fill, dia);
                            g.DrawPolygon(rim, dia);
                        }
                        using (Brush ink = new SolidBrush(Color.Black))
                        {
                            float bw = r.Width * 0.2f;
                            float bh = r.Height * 0.4f;
                            // The rounded cylinder body is centred slightly below the middle, with
                            // the valve block drawn on top of it just after.
                            using (GraphicsPath body = RoundedRect(new RectangleF(cx - bw * 0.5f, cy - bh * 0.4f, bw, bh), bw * 0.45f))
                            {
                                g.FillPath(ink, body);
                            }
                            g.FillRectangle(ink, cx - bw * 0.2f, cy - bh * 0.62f, bw * 0.4f, bh * 0.24f);
                        }
                        break;
                    }
                // Check shares the drawing with any unrecognised icon value.
                case MarkerIcon.Check:
                default:
                    {
                        // Green disc with a white tick.
                        using (Brush fill = new SolidBrush(Color.FromArgb(255, 30, 160, 70)))
                        {
                            g.FillEllipse(fill, r);
                        }
                        using (Pen tick = new Pen(Color.White, line * 1.5f) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round })
                        {
                            g.DrawLines(tick, new[]
                            {
                                new PointF(r.Left + r.Width * 0.27f, r.Top + r.Height * 0.52f),
                                new PointF(r.Left + r.Width * 0.44f, r.Top + r.Height * 0.69f),
                                new PointF(r.Left + r.Width * 0.74f, r.Top + r.Height * 0.34f)
                            });
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// A negative d shrinks the rectangle equally on every side.
        /// </summary>
        private static RectangleF Inflate(RectangleF r, float d)
        {
            return new RectangleF(r.X - d, r.Y - d, r.Width + 2 * d, r.Height + 2 * d);
        }

        /// <summary>Teardrop-shaped flame with its tip at (cx, top), w wide and h high.</summary>
        private static GraphicsPath Flame(float cx, float top, float w, float h)
        {
            // Made of three pieces: a right curve from the tip, a half-circle base of diameter w
            // whose lowest point is at top + h, and a mirrored left curve back to the tip.
            // GraphicsPath joins pieces whose ends differ with straight segments.
            var p = new GraphicsPath();
            float bottom = top + h;
            p.AddBezier(cx, top, cx + w * 0.1f, top + h * 0.3f, cx + w * 0.62f, top + h * 0.45f, cx + w * 0.5f, top + h * 0.75f);
            // In GDI+, with y pointing down, a sweep from 0° to 180° runs from the right point
            // through the bottom to the left point.
            p.AddArc(cx - w * 0.5f, bottom - w, w, w, 0f, 180f);
            p.AddBezier(cx - w * 0.5f, top + h * 0.75f, cx - w * 0.62f, top + h * 0.45f, cx - w * 0.1f, top + h * 0.3f, cx, top);
            p.CloseFigure();
            return p;
        }

        private static GraphicsPath RoundedRect(RectangleF r, float radius)
        {
            var p = new GraphicsPath();
            // The diameter is capped at the smaller side so opposite corner arcs never overlap; a
            // zero diameter gives a plain rectangle.
            float d = Math.Min(radius * 2f, Math.Min(r.Width, r.Height));
            if (d <= 0f)
            {
                p.AddRectangle(r);
                return p;
            }
            // The corners are added clockwise, starting at the top-left, each sweeping a quarter
            // turn.
            p.AddArc(r.X, r.Y, d, d, 180f, 90f);
            p.AddArc(r.Right - d, r.Y, d, d, 270f, 90f);
            p.AddArc(r.Right - d, r.Bottom - d, d, d, 0f, 90f);
            p.AddArc(r.X, r.Bottom - d, d, d, 90f, 90f);
            p.CloseFigure();
            return p;
        }

        /// <summary>
        /// BGRA rows, top row first, become RGBA rows, bottom row first (the texture's first row is
        /// its bottom).
        /// </summary>
        private static byte[] ToRgbaFlipped(Bitmap bmp)
        {
            int w = bmp.Width;
            int h = bmp.Height;
            byte[] rgba = new byte[w * h * 4];
            // Locking as 32bpp ARGB gives, in memory, the bytes blue, green, red and alpha for
            // each pixel.
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                // Stride can be negative for bottom-up bitmaps. Its absolute value sizes the row
                // buffer, while the signed stride steps the address.
                int stride = Math.Abs(data.Stride);
                byte[] row = new byte[stride];
                for (int y = 0; y < h; y++)
                {
                    // Copies one full source row, padding included, into the buffer.
                    Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), row, 0, stride);
                    // Source row y lands at destination row h − 1 − y. With h = 4, row 0 is
                    // written at offset 3 × w × 4.
                    int dst = (h - 1 - y) * w * 4;
                    for (int x = 0; x < w; x++)
                    {
                        int s = x * 4;
                        int d = dst + x * 4;
                        // Swaps blue and red to produce R, G, B, A order, keeping green and alpha
                        // in place.
                        rgba[d] = row[s + 2];
                        rgba[d + 1] = row[s + 1];
                        rgba[d + 2] = row[s];
                        rgba[d + 3] = row[s + 3];
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases the bitmap even if a copy throws.
                bmp.UnlockBits(data);
            }
            return rgba;
        }
    }
}
