using System;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Contact shadow.
    /// Draws a radial gradient dark ellipse on the floor under the model.
    /// </summary>
    internal sealed class ContactShadowLayer : IExternalRenderingLayer
    {
        public string Key { get { return "contact-shadow"; } }
        public bool Enabled { get; set; }

        /// <summary>Floor Z for shadow plane. NaN = min Z of model(Bounds.Min.Z).</summary>
        public float FloorHeight = float.NaN;
        /// <summary>Semi-axis ratio relative to half the X/Y extents.</summary>
        public float RadiusRatio = 0.85f;
        private const int Segments = 56;

        public void OnDraw(ExternalRenderingContext context)
        {
            // Centered on the bounds and lifted slightly above the floor.
            BoundingBox3 b = context.Bounds;
            double cx = b.Min.X + b.LengthX * 0.5;
            double cy = b.Min.Y + b.LengthY * 0.5;
            // Semi-axes are the half-extents times RadiusRatio: LengthX 10 with 0.85 gives rx
            // 4.25.
            double rx = b.LengthX * 0.5 * RadiusRatio;
            double ry = b.LengthY * 0.5 * RadiusRatio;
            // The lift is 0.08% of the height, at least 0.02; LengthZ 100 gives 0.08. It keeps the
            // ellipse off the exact depth of a floor at the same Z.
            double z = (float.IsNaN(FloorHeight) ? b.Min.Z : FloorHeight) + Math.Max(Math.Abs(b.LengthZ) * 0.0008, 0.02);

            GLNativeMethods.glEnable(GLNativeMethods.GL_BLEND);
            GLNativeMethods.glBlendFunc(770u, 771u); // SRC_ALPHA, ONE_MINUS_SRC_ALPHA
            // No depth writes, so the translucent shadow does not hide geometry drawn after it.
            GLNativeMethods.glDepthMask(0);
            GLNativeMethods.glBegin(GLNativeMethods.GL_TRIANGLE_FAN);
            GLNativeMethods.glColor4f(0f, 0f, 0f, 0.40f);        // Darkest at model center.
            GLNativeMethods.glVertex3d(cx, cy, z);
            GLNativeMethods.glColor4f(0f, 0f, 0f, 0f);           // Transparent edge.
            // The inclusive bound repeats the first rim vertex and closes the fan.
            for (int i = 0; i <= Segments; i++)
            {
                double a = 2.0 * Math.PI * i / Segments;
                GLNativeMethods.glVertex3d(cx + rx * Math.Cos(a), cy + ry * Math.Sin(a), z);
            }
            GLNativeMethods.glEnd();
        }
    }
}
