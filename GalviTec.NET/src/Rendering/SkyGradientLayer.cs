using System;


namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Blue sky background.
    /// Draws a screen-space quad in NDC: light cloud white at the bottom,
    /// strong blue at the top, with depth test and depth writes off.
    /// </summary>
    internal sealed class SkyGradientLayer : IExternalRenderingLayer
    {
        public string Key { get { return "sky-gradient"; } }
        public bool Enabled { get; set; }

        public void OnDraw(ExternalRenderingContext context)
        {
            // Cancel ModelView/Projection matrices: draw in screen-space NDC.
            GLNativeMethods.glMatrixMode(GLNativeMethods.GL_PROJECTION);
            // The host pops both matrix stacks after OnDraw, so these identity loads never reach
            // later layers.
            GLNativeMethods.glLoadIdentity();
            GLNativeMethods.glMatrixMode(GLNativeMethods.GL_MODELVIEW);
            GLNativeMethods.glLoadIdentity();
            GLNativeMethods.glDisable(GLNativeMethods.GL_DEPTH_TEST);
            // With depth test and writes off, the backdrop always passes and leaves the depth
            // buffer unchanged for later drawing.
            GLNativeMethods.glDepthMask(0);

            GLNativeMethods.glBegin(GLNativeMethods.GL_QUADS);
            // Bottom: light cloud white.
            GLNativeMethods.glColor4f(0.90f, 0.94f, 0.98f, 1f);
            // Two quads split the screen at NDC y = 0, so the horizon color sits at mid-height.
            GLNativeMethods.glVertex3f(-1f, -1f, 0f);
            GLNativeMethods.glVertex3f(1f, -1f, 0f);
            // Near horizon: brightened blue.
            GLNativeMethods.glColor4f(0.52f, 0.71f, 0.92f, 1f);
            GLNativeMethods.glVertex3f(1f, 0f, 0f);
            GLNativeMethods.glVertex3f(-1f, 0f, 0f);
            // Upper sky: from horizon blue to saturated blue at the top.
            GLNativeMethods.glColor4f(0.52f, 0.71f, 0.92f, 1f);
            GLNativeMethods.glVertex3f(-1f, 0f, 0f);
            GLNativeMethods.glVertex3f(1f, 0f, 0f);
            GLNativeMethods.glColor4f(0.20f, 0.44f, 0.80f, 1f);
            GLNativeMethods.glVertex3f(1f, 1f, 0f);
            GLNativeMethods.glVertex3f(-1f, 1f, 0f);
            GLNativeMethods.glEnd();


            // Soft sun spot: warm light in upper right.
            GLNativeMethods.glEnable(GLNativeMethods.GL_BLEND);
            GLNativeMethods.glBlendFunc(770u, 771u); // SRC_ALPHA, ONE_MINUS_SRC_ALPHA
            // Center (0.45, 0.55) and radius 0.55 are in NDC units, where the screen spans -1..1
            // on each axis.
            double cx = 0.45, cy = 0.55, rx = 0.55;
            GLNativeMethods.glBegin(GLNativeMethods.GL_TRIANGLE_FAN);
            GLNativeMethods.glColor4f(1.0f, 0.98f, 0.90f, 0.55f);
            GLNativeMethods.glVertex3f((float)cx, (float)cy, 0f);
            GLNativeMethods.glColor4f(1.0f, 0.98f, 0.90f, 0f);
            const int segs = 40;
            // i runs up to segs inclusive, so the last rim vertex repeats the first and closes the
            // fan. Alpha fades from 0.55 at the center to 0 at the rim.
            for (int i = 0; i <= segs; i++)
            {
                double a = 2.0 * Math.PI * i / segs;
                GLNativeMethods.glVertex3f((float)(cx + rx * Math.Cos(a)), (float)(cy + rx * Math.Sin(a)), 0f);
            }
            GLNativeMethods.glEnd();
        }
    }
}
