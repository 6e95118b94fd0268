using System;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// 4x4 matrix helpers for the external rendering layers.
    /// Matrices are float[16] in OpenGL column-major order: element (row i, column j) is at m[i + 4 * j].
    /// </summary>
    internal static class Mat4
    {
        /// <summary>Returns a * b as a new array (b is applied first).</summary>
        public static float[] Multiply(float[] a, float[] b)
        {
            return ToArray(FromArray(a) * FromArray(b));
        }

        /// <summary>
        /// General inverse (the core's <see cref="Matrix4.Inversed"/>). A singular matrix has no
        /// inverse, so the identity is returned and the caller draws with an untransformed direction.
        /// </summary>
        public static float[] Invert(float[] m)
        {
            return ToArray(FromArray(m).Inversed());
        }

        /// <summary>The core's matrix has the same column-major storage order.</summary>
        private static Matrix4 FromArray(float[] m)
        {
            return new Matrix4(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
        }

        private static float[] ToArray(Matrix4 m)
        {
            float[] r = new float[16];
            for (int i = 0; i < 16; i++) r[i] = m[i];
            return r;
        }

        /// <summary>
        /// Camera position in world space from a rigid view matrix: eye = -transpose(R) * t.
        /// Returns {x, y, z}.
        /// </summary>
        public static float[] CameraPos(float[] view)
        {
            return new float[]
            {
                -((view[0] * view[12]) + (view[1] * view[13]) + (view[2] * view[14])),
                -((view[4] * view[12]) + (view[5] * view[13]) + (view[6] * view[14])),
                -((view[8] * view[12]) + (view[9] * view[13]) + (view[10] * view[14]))
            };
        }

        /// <summary>
        /// XY rectangle a floor-type layer covers. With extentFactor 0 or less it is the bounds'
        /// own footprint. With a positive factor it is a square centred on the bounds, whose side is
        /// the larger of LengthX/LengthY times the factor: LengthX 10, LengthY 4, factor 60 gives a
        /// 600 x 600 square.
        /// </summary>
        public static void Footprint(BoundingBox3 b, double extentFactor, out double minX, out double minY, out double maxX, out double maxY)
        {
            if (extentFactor <= 0)
            {
                minX = b.Min.X; minY = b.Min.Y;
                maxX = b.Max.X; maxY = b.Max.Y;
                return;
            }
            double cx = b.Min.X + b.LengthX * 0.5;
            double cy = b.Min.Y + b.LengthY * 0.5;
            double half = 0.5 * Math.Max(b.LengthX, b.LengthY) * extentFactor;
            minX = cx - half; minY = cy - half;
            maxX = cx + half; maxY = cy + half;
        }
    }
}
