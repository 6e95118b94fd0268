using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// Draws an arrow decal into a bitmap. The arrow points along +X and is centred vertically;
    /// the bitmap is transparent around it. Lengths are in model world units and the bitmap is
    /// scaled so that its longer side has the requested number of pixels.
    /// </summary>
    internal static class ArrowDecalRenderer
    {
        /// <summary>
        /// Pixels of the longer bitmap side when a decal texture is rendered.
        /// </summary>
        internal const int DEFAULT_TEXTURE_PX = 1024;

        /// <summary>
        /// Renders the decal texture. width and height are the world size of the decal: the arrow
        /// length, and the larger of the head width and the line thickness.
        /// </summary>
        internal static Bitmap Render(ArrowDecalStyle style, float length, out float width, out float height)
        {
            float shaftLength;
            float headWidth;
            Bitmap bitmap = Render(style, length, DEFAULT_TEXTURE_PX, out shaftLength, out headWidth);
            width = length;
            height = GetDecalHeight(style, headWidth);
            return bitmap;
        }

        /// <summary>
        /// Renders the arrow with texturePx pixels on the longer side. shaftLength is the length of
        /// the line between the heads and headWidth the width of one head, both in world units.
        /// </summary>
        internal static Bitmap Render(ArrowDecalStyle style, float length, int texturePx, out float shaftLength, out float headWidth)
        {
            if (style == null)
                throw new ArgumentNullException("style");
            if (float.IsNaN(length) || float.IsInfinity(length) || length <= 0f)
                throw new ArgumentOutOfRangeException("length");

            texturePx = Math.Max(texturePx, 8);

            int headCount = style.IsDoubleHeaded ? 2 : 1;
            float headLength = style.HeadKind == ArrowDecalHeadKind.None
                ? 0f
                : Math.Max(0f, Math.Min(style.ArrowHeadSize, length / headCount));
            headWidth = headLength * Math.Max(0f, style.ArrowHeadWidthRatio);
            shaftLength = Math.Max(0f, length - headLength * headCount);

            float thickness = Math.Max(0f, style.LineStrokeThickness);
            float height = GetDecalHeight(style, headWidth);

            float scale = texturePx / Math.Max(length, height);
            int pixelWidth = Math.Max(1, (int)Math.Round(length * scale));
            int pixelHeight = Math.Max(1, (int)Math.Round(height * scale));

            Bitmap bitmap = new Bitmap(pixelWidth, pixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                float cy = pixelHeight / 2f;
                float h = headLength * scale;
                float w = headWidth * scale;
                float t = Math.Max(1f, thickness * scale);
                float left = style.IsDoubleHeaded ? h : 0f;
                float right = pixelWidth - h;

                // A stealth head is notched, so the shaft stops at the notch and not at the base.
                if (style.HeadKind == ArrowDecalHeadKind.Stealth)
                {
                    right += h * 0.3f;
                    if (style.IsDoubleHeaded)
                        left -= h * 0.3f;
                }

                if (right > left && thickness > 0f)
                {
                    using (Pen pen = new Pen(style.LineStrokeColor, t))
                    {
                        pen.StartCap = LineCap.Flat;
                        pen.EndCap = LineCap.Flat;
                        if (style.LineStrokePattern == StrokePattern.Dashed)
                            pen.DashStyle = DashStyle.Dash;
                        else if (style.LineStrokePattern == StrokePattern.Dotted)
                            pen.DashStyle = DashStyle.Dot;
                        g.DrawLine(pen, left, cy, right, cy);
                    }
                }

                if (h > 0f)
                {
                    DrawHead(g, style, pixelWidth, cy, h, w, t, 1f);
                    if (style.IsDoubleHeaded)
                        DrawHead(g, style, 0f, cy, h, w, t, -1f);
                }
            }

            return bitmap;
        }

        private static float GetDecalHeight(ArrowDecalStyle style, float headWidth)
        {
            float height = Math.Max(headWidth, Math.Max(0f, style.LineStrokeThickness));
            // A decal needs some area even for a hairline without head.
            return height > 0f ? height : 1f;
        }

        /// <summary>
        /// Draws one head with its tip at (tipX, cy). direction 1 points to +X, -1 to -X.
        /// </summary>
        private static void DrawHead(Graphics g, ArrowDecalStyle style, float tipX, float cy, float h, float w, float t, float direction)
        {
            Func<float, float> x = d => tipX - direction * d;
            float half = w / 2f;

            using (Brush brush = new SolidBrush(style.ArrowColor))
            using (Pen pen = new Pen(style.ArrowColor, t))
            {
                pen.LineJoin = LineJoin.Miter;
                switch (style.HeadKind)
                {
                    case ArrowDecalHeadKind.Triangle:
                        g.FillPolygon(brush, new[]
                        {
                            new PointF(tipX, cy),
                            new PointF(x(h), cy - half),
                            new PointF(x(h), cy + half)
                        });
                        break;

                    case ArrowDecalHeadKind.OpenV:
                        g.DrawLines(pen, new[]
                        {
                            new PointF(x(h), cy - half),
                            new PointF(tipX, cy),
                            new PointF(x(h), cy + half)
                        });
                        break;

                    case ArrowDecalHeadKind.Stealth:
                        g.FillPolygon(brush, new[]
                        {
                            new PointF(tipX, cy),
                            new PointF(x(h), cy - half),
                            new PointF(x(h * 0.7f), cy),
                            new PointF(x(h), cy + half)
                        });
                        break;

                    case ArrowDecalHeadKind.Diamond:
                        g.FillPolygon(brush, new[]
                        {
                            new PointF(tipX, cy),
                            new PointF(x(h / 2f), cy - half),
                            new PointF(x(h), cy),
                            new PointF(x(h / 2f), cy + half)
                        });
                        break;

                    case ArrowDecalHeadKind.Oval:
                        g.FillEllipse(brush, Math.Min(tipX, x(h)), cy - half, h, w);
                        break;

                    case ArrowDecalHeadKind.Chevron:
                    case ArrowDecalHeadKind.ChevronRepeat:
                        var chevrons = new List<float> { 0f };
                        if (style.HeadKind == ArrowDecalHeadKind.ChevronRepeat)
                            chevrons.Add(h / 2f);
                        foreach (float offset in chevrons)
                        {
                            float tip = offset + t / 2f;
                            float depth = Math.Max(0f, h / 2f - t / 2f);
                            g.DrawLines(pen, new[]
                            {
                                new PointF(x(tip + depth), cy - half),
                                new PointF(x(tip), cy),
                                new PointF(x(tip + depth), cy + half)
                            });
                        }
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
