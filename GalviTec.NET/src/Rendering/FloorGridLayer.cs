using System;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Floor grid under the model.
    /// The grid covers the scene footprint scaled by ExtentFactor.
    /// </summary>
    internal sealed class FloorGridLayer : IExternalRenderingLayer
    {
        public string Key { get { return "floor-grid"; } }
        public bool Enabled { get; set; }

        /// <summary>Grid cells per side before extent scaling. Default 20 grid cells.</summary>
        public int CellCount = 20;
        /// <summary>
        /// Extent multiplier.
        /// When positive, the cell count grows with the extent and distance fog is applied.
        /// </summary>
        public double ExtentFactor;
        /// <summary>Grid floor Z. NaN = model minimum Z (put grid exactly under the model's lowest point).</summary>
        public float FloorHeight = float.NaN;
        public float LineR = 0.62f, LineG = 0.66f, LineB = 0.72f;
        public float BaseR = 0.94f, BaseG = 0.95f, BaseB = 0.97f;

        public void OnDraw(ExternalRenderingContext context)
        {
            BoundingBox3 b = context.Bounds;
            float scale = context.RenderScale > 0f ? context.RenderScale : 1f;
            double minX, minY, maxX, maxY;
            Mat4.Footprint(b, ExtentFactor, out minX, out minY, out maxX, out maxY);
            // NaN puts the grid at the model's lowest Z.
            double z = float.IsNaN(FloorHeight) ? b.Min.Z : FloorHeight;
            double refSize = Math.Max(b.LengthX, b.LengthY);
            double spanX = maxX - minX, spanY = maxY - minY;
            double span = Math.Max(spanX, spanY);
            const int MaxCells = 300;
            // CellCount is expected to be at least 1, since the spans are divided by the cell
            // count.
            int cells = CellCount;
            if (ExtentFactor > 0 && refSize > 0)
            {
                // Keep the cell size near the model's scale on the extended floor,
                // capped at MaxCells so line counts stay reasonable.
                cells = (int)Math.Min(MaxCells, Math.Max(CellCount, Math.Round(CellCount * span / refSize)));
            }
            // With CellCount 20, refSize 10 and span 30, cells = round(60) = 60. A span of 200
            // would give 400, capped at 300. Cells never drop below CellCount. Steps are per axis,
            // so a non-square footprint gets rectangular cells.
            double stepX = spanX / cells;
            double stepY = spanY / cells;

            if (ExtentFactor > 0 && refSize > 0)
            {
                // Linear distance fog fades the far floor.
                float[] fogCol = new float[] { 0.94f, 0.95f, 0.97f, 1f };
                // The fog color matches the default base color, so the far floor fades into the
                // fill. Fog runs from 1.5x to 12x refSize from the eye: refSize 10 fades from 15
                // to 120. It is enabled before the base quad so fill and lines both fade.
                GLNativeMethods.glEnable(GLNativeMethods.GL_FOG);
                GLNativeMethods.glFogi(GLNativeMethods.GL_FOG_MODE, (int)GLNativeMethods.GL_LINEAR);
                GLNativeMethods.glFogfv(GLNativeMethods.GL_FOG_COLOR, fogCol);
                GLNativeMethods.glFogf(GLNativeMethods.GL_FOG_START, (float)(refSize * 1.5));
                GLNativeMethods.glFogf(GLNativeMethods.GL_FOG_END, (float)(refSize * 12.0));
            }

            // Fill grid base first, then draw the lines above it.
            GLNativeMethods.glColor4f(BaseR, BaseG, BaseB, 1f);
            GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
            GLNativeMethods.glVertex3d(minX, minY, z);
            GLNativeMethods.glVertex3d(maxX, minY, z);
            GLNativeMethods.glVertex3d(maxX, maxY, z);
            GLNativeMethods.glVertex3d(minX, maxY, z);
            GLNativeMethods.glEnd();

            GLNativeMethods.glEnable(GLNativeMethods.GL_BLEND);
            GLNativeMethods.glBlendFunc(770u, 771u);
            GLNativeMethods.glEnable(GLNativeMethods.GL_LINE_SMOOTH);
            GLNativeMethods.glHint(GLNativeMethods.GL_LINE_SMOOTH_HINT, GLNativeMethods.GL_NICEST);
            // Regular 1px grid.
            GLNativeMethods.glLineWidth(1f * scale);
            GLNativeMethods.glColor4f(LineR, LineG, LineB, 1f);
            GLNativeMethods.glBegin(GLNativeMethods.GL_LINES);
            // The inclusive bound draws cells+1 lines per axis, so both outer edges get a line: 20
            // cells give 21 lines.
            for (int i = 0; i <= cells; i++)
            {
                double x = minX + i * stepX;
                GLNativeMethods.glVertex3d(x, minY, z); GLNativeMethods.glVertex3d(x, maxY, z);
                double y = minY + i * stepY;
                GLNativeMethods.glVertex3d(minX, y, z); GLNativeMethods.glVertex3d(maxX, y, z);
            }
            GLNativeMethods.glEnd();
            // Strong border so any exposed edge stands out.
            GLNativeMethods.glLineWidth(1.6f * scale);
            // The border is 1.6x wider and darkened to 68% of the line color.
            GLNativeMethods.glColor4f(LineR * 0.68f, LineG * 0.68f, LineB * 0.68f, 1f);
            GLNativeMethods.glBegin(GLNativeMethods.GL_LINES);
            GLNativeMethods.glVertex3d(minX, minY, z); GLNativeMethods.glVertex3d(maxX, minY, z);
            GLNativeMethods.glVertex3d(maxX, minY, z); GLNativeMethods.glVertex3d(maxX, maxY, z);
            GLNativeMethods.glVertex3d(maxX, maxY, z); GLNativeMethods.glVertex3d(minX, maxY, z);
            GLNativeMethods.glVertex3d(minX, maxY, z); GLNativeMethods.glVertex3d(minX, minY, z);
            GLNativeMethods.glEnd();
            GLNativeMethods.glLineWidth(1f);
        }
    }
}
