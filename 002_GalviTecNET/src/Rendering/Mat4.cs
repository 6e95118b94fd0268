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
            float[] r = new float[16];
            for (int col = 0; col < 4; col++)
            {
                for (int row = 0; row < 4; row++)
                {
                    float s = 0f;
                    for (int k = 0; k < 4; k++)
                        s += a[row + 4 * k] * b[k + 4 * col];
                    r[row + 4 * col] = s;
                }
            }
            return r;
        }

        /// <summary>
        /// General inverse by cofactors. A singular matrix (determinant 0) has no inverse, so the
        /// identity is returned and the caller draws with an untransformed direction.
        /// </summary>
        public static float[] Invert(float[] m)
        {
            double[] inv = new double[16];
            inv[0] = m[5] * m[10] * m[15] - m[5] * m[11] * m[14] - m[9] * m[6] * m[15] + m[9] * m[7] * m[14] + m[13] * m[6] * m[11] - m[13] * m[7] * m[10];
            inv[4] = -m[4] * m[10] * m[15] + m[4] * m[11] * m[14] + m[8] * m[6] * m[15] - m[8] * m[7] * m[14] - m[12] * m[6] * m[11] + m[12] * m[7] * m[10];
            inv[8] = m[4] * m[9] * m[15] - m[4] * m[11] * m[13] - m[8] * m[5] * m[15] + m[8] * m[7] * m[13] + m[12] * m[5] * m[11] - m[12] * m[7] * m[9];
            inv[12] = -m[4] * m[9] * m[14] + m[4] * m[10] * m[13] + m[8] * m[5] * m[14] - m[8] * m[6] * m[13] - m[12] * m[5] * m[10] + m[12] * m[6] * m[9];
            inv[1] = -m[1] * m[10] * m[15] + m[1] * m[11] * m[14] + m[9] * m[2] * m[15] - m[9] * m[3] * m[14] - m[13] * m[2] * m[11] + m[13] * m[3] * m[10];
            inv[5] = m[0] * m[10] * m[15] - m[0] * m[11] * m[14] - m[8] * m[2] * m[15] + m[8] * m[3] * m[14] + m[12] * m[2] * m[11] - m[12] * m[3] * m[10];
            inv[9] = -m[0] * m[9] * m[15] + m[0] * m[11] * m[13] + m[8] * m[1] * m[15] - m[8] * m[3] * m[13] - m[12] * m[1] * m[11] + m[12] * m[3] * m[9];
            inv[13] = m[0] * m[9] * m[14] - m[0] * m[10] * m[13] - m[8] * m[1] * m[14] + m[8] * m[2] * m[13] + m[12] * m[1] * m[10] - m[12] * m[2] * m[9];
            inv[2] = m[1] * m[6] * m[15] - m[1] * m[7] * m[14] - m[5] * m[2] * m[15] + m[5] * m[3] * m[14] + m[13] * m[2] * m[7] - m[13] * m[3] * m[6];
            inv[6] = -m[0] * m[6] * m[15] + m[0] * m[7] * m[14] + m[4] * m[2] * m[15] - m[4] * m[3] * m[14] - m[12] * m[2] * m[7] + m[12] * m[3] * m[6];
            inv[10] = m[0] * m[5] * m[15] - m[0] * m[7] * m[13] - m[4] * m[1] * m[15] + m[4] * m[3] * m[13] + m[12] * m[1] * m[7] - m[12] * m[3] * m[5];
            inv[14] = -m[0] * m[5] * m[14] + m[0] * m[6] * m[13] + m[4] * m[1] * m[14] - m[4] * m[2] * m[13] - m[12] * m[1] * m[6] + m[12] * m[2] * m[5];
            inv[3] = -m[1] * m[6] * m[11] + m[1] * m[7] * m[10] + m[5] * m[2] * m[11] - m[5] * m[3] * m[10] - m[9] * m[2] * m[7] + m[9] * m[3] * m[6];
            inv[7] = m[0] * m[6] * m[11] - m[0] * m[7] * m[10] - m[4] * m[2] * m[11] + m[4] * m[3] * m[10] + m[8] * m[2] * m[7] - m[8] * m[3] * m[6];
            inv[11] = -m[0] * m[5] * m[11] + m[0] * m[7] * m[9] + m[4] * m[1] * m[11] - m[4] * m[3] * m[9] - m[8] * m[1] * m[7] + m[8] * m[3] * m[5];
            inv[15] = m[0] * m[5] * m[10] - m[0] * m[6] * m[9] - m[4] * m[1] * m[10] + m[4] * m[2] * m[9] + m[8] * m[1] * m[6] - m[8] * m[2] * m[5];

            double det = m[0] * inv[0] + m[1] * inv[4] + m[2] * inv[8] + m[3] * inv[12];
            float[] r = new float[16];
            if (det == 0.0 || double.IsNaN(det))
            {
                r[0] = r[5] = r[10] = r[15] = 1f;
                return r;
            }
            double invDet = 1.0 / det;
            for (int i = 0; i < 16; i++) r[i] = (float)(inv[i] * invDet);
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
