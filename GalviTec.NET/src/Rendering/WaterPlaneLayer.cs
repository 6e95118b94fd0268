
/*
 * Draws a flat quad at the water height over the footprint that Mat4.Footprint derives from the
 * scene bounds and ExtentFactor. The quad is textured with a tiled sea image when that loads, and
 * shaded as a translucent blue gradient otherwise. The texture load is tried once, on the first
 * draw, so it runs inside the render callback with the GL context current.
 */
namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Sea level.
    /// A textured quad over the extended scene footprint.
    /// </summary>
    internal sealed class WaterPlaneLayer : IExternalRenderingLayer
    {
        public string Key { get { return "water-plane"; } }
        public bool Enabled { get; set; }

        /// <summary>Water level Z. NaN = model minimum Z.</summary>
        public float WaterHeight = float.NaN;
        /// <summary>Extent multiplier.</summary>
        public double ExtentFactor;
        /// <summary>Count of texture repetitions across the plane.</summary>
        public int Tiles = 200;

        /// <summary>
        /// Set before the first load attempt, so a failed load is not retried and the fallback is
        /// drawn from then on.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// GL texture name from the loader; 0 means no texture.
        /// </summary>
        private uint _tex;

        public void OnDraw(ExternalRenderingContext context)
        {
            BoundingBox3 b = context.Bounds;
            double minX, minY, maxX, maxY;
            Mat4.Footprint(b, ExtentFactor, out minX, out minY, out maxX, out maxY);
            // A NaN water height falls back to the minimum Z of the bounds.
            double z = float.IsNaN(WaterHeight) ? b.Min.Z : WaterHeight;

            // Blending makes the textured quad see-through at 0.92 alpha, and the fallback colors
            // at their own alphas.
            GLNativeMethods.glEnable(GLNativeMethods.GL_BLEND);
            GLNativeMethods.glBlendFunc(770u, 771u);

            if (!_loaded) { _loaded = true; _tex = EnvTextureLoader.Load("SEA_1.png", true, false); }
            if (_tex != 0)
            {
                GLNativeMethods.glEnable(3553u); // GL_TEXTURE_2D
                GLNativeMethods.glBindTexture(3553u, _tex);
                // White color so the SEA_1 texture shows as-is.
                GLNativeMethods.glColor4f(1f, 1f, 1f, 0.92f);
                GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
                // Texture coordinates run from 0 to Tiles on each axis, so the image repeats Tiles
                // times per side: 200 with the default.
                GLNativeMethods.glTexCoord2f(0f, 0f);        GLNativeMethods.glVertex3d(minX, minY, z);
                GLNativeMethods.glTexCoord2f((float)Tiles, 0f);   GLNativeMethods.glVertex3d(maxX, minY, z);
                GLNativeMethods.glTexCoord2f((float)Tiles, (float)Tiles); GLNativeMethods.glVertex3d(maxX, maxY, z);
                GLNativeMethods.glTexCoord2f(0f, (float)Tiles); GLNativeMethods.glVertex3d(minX, maxY, z);
                GLNativeMethods.glEnd();
                GLNativeMethods.glBindTexture(3553u, 0);
                GLNativeMethods.glDisable(3553u);
            }
            else // Texture missing: translucent blue fallback.
            {
                GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
                // Color shifts from a darker, more opaque blue along the minY edge to a lighter,
                // more transparent blue along maxY.
                GLNativeMethods.glColor4f(0.03f, 0.15f, 0.26f, 0.82f);
                GLNativeMethods.glVertex3d(minX, minY, z);
                GLNativeMethods.glVertex3d(maxX, minY, z);
                GLNativeMethods.glColor4f(0.11f, 0.36f, 0.48f, 0.74f);
                GLNativeMethods.glVertex3d(maxX, maxY, z);
                GLNativeMethods.glVertex3d(minX, maxY, z);
                GLNativeMethods.glEnd();
            }
        }
    }
}
