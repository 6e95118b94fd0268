using System;
using System.Collections.Generic;
using System.Linq;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 3D 좌표변환 행렬 (Transformation Matrix)
    /// </summary>
    public class Matrix3D
    {
        /// <summary>
        /// 3D Matrix 값
        /// </summary>
        public float[] Matrix { get; set; }

        /// <summary>
        /// <see cref="Matrix3D"/>의 모든 요소가 단위(Identity) 행렬로 초기화됩니다.
        /// </summary>
        public Matrix3D()
        {
            // Every constructor starts from identity, so partial input leaves identity values in
            // the remaining elements.
            this.Matrix = new float[16];
            this.Identity();
        }
         
        /// <summary>
        /// 3D 행렬을 초기화합니다.
        /// </summary>
        /// <param name="matrix"></param>
        public Matrix3D(string matrix) : this()
        {
            // Null or empty input keeps the identity. Each comma-separated piece fills the next
            // element in order. Fewer than 16 pieces leave the rest as identity: "2,3" sets
            // elements 0 and 1 to 2 and 3, while elements 5, 10 and 15 stay 1. More than 16 pieces
            // throw IndexOutOfRangeException. An empty or non-numeric piece throws
            // FormatException.
            if (string.IsNullOrEmpty(matrix)) return;

            var str = new string[] { "," };
            var strArr = matrix.Split(str, StringSplitOptions.None);
            for (var i = 0; i < strArr.Length; i++)
            {
                // Convert.ToSingle reads the current culture, the same culture ToString writes
                // with.
                this.Matrix[i] = Convert.ToSingle(strArr[i]);
            }
        }

        /// <summary>
        /// 주어진 배열로 새 Matrix3D을 초기화합니다.
        /// </summary>
        /// <param name="matrix"></param>
        public Matrix3D(float[] matrix) : this()
        {
            // Same partial-fill rule as the string constructor: a shorter array leaves identity
            // entries, and a longer one throws.
            if (matrix == null || matrix.Length == 0) return;
            for (var i = 0; i < matrix.Length; i++)
            {
                this.Matrix[i] = matrix[i];
            }
        }

        /// <summary>
        /// 주어진 List로 새 Matrix3D을 초기화합니다.
        /// </summary>
        /// <param name="matrix"></param>
        public Matrix3D(List<float> matrix) : this()
        {
            // Same partial-fill rule as the array constructor.
            if (matrix == null || matrix.Count == 0) return;
            for (var i = 0; i < matrix.Count; i++)
            {
                this.Matrix[i] = matrix[i];
            }
        }

        /// <summary>
        /// Arguments are given in row order: mRC lands at index (R−1)*4 + (C−1), so m41, m42 and
        /// m43 are the translation.
        /// </summary>
        public Matrix3D(float m11, float m12, float m13, float m14,
                        float m21, float m22, float m23, float m24,
                        float m31, float m32, float m33, float m34,
                        float m41, float m42, float m43, float m44) : this()
        { 
            this.Matrix[0] = m11; 
            this.Matrix[1] = m12; 
            this.Matrix[2] = m13; 
            this.Matrix[3] = m14;
            this.Matrix[4] = m21;
            this.Matrix[5] = m22;
            this.Matrix[6] = m23;
            this.Matrix[7] = m24;
            this.Matrix[8] = m31;
            this.Matrix[9] = m32;
            this.Matrix[10] = m33;
            this.Matrix[11] = m34;
            this.Matrix[12] = m41;
            this.Matrix[13] = m42;
            this.Matrix[14] = m43;
            this.Matrix[15] = m44;
        }

        /// <summary>
        /// 행렬 객체로 새 Matrix3D을 초기화합니다.
        /// </summary>
        /// <param name="matrix"></param>
        public Matrix3D(Matrix4 matrix) : this()
        {
            // Copied index for index with no reordering.
            this.Matrix[0] = matrix[0];
            this.Matrix[1] = matrix[1];
            this.Matrix[2] = matrix[2];
            this.Matrix[3] = matrix[3];
            this.Matrix[4] = matrix[4];
            this.Matrix[5] = matrix[5];
            this.Matrix[6] = matrix[6];
            this.Matrix[7] = matrix[7];
            this.Matrix[8] = matrix[8];
            this.Matrix[9] = matrix[9];
            this.Matrix[10] = matrix[10];
            this.Matrix[11] = matrix[11];
            this.Matrix[12] = matrix[12];
            this.Matrix[13] = matrix[13];
            this.Matrix[14] = matrix[14];
            this.Matrix[15] = matrix[15];
        }

        #region Public Operations

        /// <summary>
        /// Layout rule for the whole type: a point multiplies as a row on the left, so X' = X*M[0]
        /// + Y*M[4] + Z*M[8] + M[12]. Elements 0–2, 4–6 and 8–10 are the images of the unit X, Y
        /// and Z axes, and elements 12–14 hold the translation.
        /// </summary>
        public static Vector3D operator *(Matrix3D matrix, Vector3D vector)
        {
            var v = new Vector3D();
            v.X = vector.X * matrix.Matrix[0] + vector.Y * matrix.Matrix[4] + vector.Z * matrix.Matrix[8] + matrix.Matrix[12];
            v.Y = vector.X * matrix.Matrix[1] + vector.Y * matrix.Matrix[5] + vector.Z * matrix.Matrix[9] + matrix.Matrix[13];
            v.Z = vector.X * matrix.Matrix[2] + vector.Y * matrix.Matrix[6] + vector.Z * matrix.Matrix[10] + matrix.Matrix[14];
            var scale = vector.X * matrix.Matrix[3] + vector.Y * matrix.Matrix[7] + vector.Z * matrix.Matrix[11] + matrix.Matrix[15];

            // This is the homogeneous divide by the fourth component. For affine matrices
            // (elements 3, 7, 11 = 0 and 15 = 1) the divisor is 1 and changes nothing. When it is
            // within 1e-7 of zero, the undivided result is returned instead.
            if (Math.Abs(scale) > 1e-07f)
            {
                v /= scale;
            }

            return v;
        }

        public static Matrix3D operator *(Matrix3D matrix1, Matrix3D matrix2)
        {
            var matrix = new Matrix3D();
            for (var i = 0; i < 4; i++)
            {
                for (var n = 0; n < 4; n++)
                {
                    var sum = 0.0f;
                    for (var j = 0; j < 4; j++)
                    {
                        // The product is stored so that matrix1 * matrix2, applied to a point,
                        // runs matrix2 first and then matrix1. Example: with T =
                        // SetTranslate(5,0,0) and R = SetRotateZ(90°), (T * R) * (1,0,0) first
                        // turns the point to (0,1,0) and then moves it to (5,1,0).
                        sum = sum + matrix1.Matrix[j * 4 + n] * matrix2.Matrix[i * 4 + j];
                    }
                    matrix.Matrix[i * 4 + n] = sum;
                }
            }
            return matrix;
        }

        /// <summary>
        /// == 연산자 오버로드 - 두 Matrix3D가 같은지 비교
        /// </summary>
        public static bool operator ==(Matrix3D matrix1, Matrix3D matrix2)
        {
            // Exact element comparison with no tolerance. Two nulls compare equal; one null
            // against a matrix does not.
            return Matrix3D.Equal(matrix1, matrix2);
        }

        /// <summary>
        /// != 연산자 오버로드 - 두 Matrix3D가 다른지 비교
        /// </summary>
        public static bool operator !=(Matrix3D matrix1, Matrix3D matrix2)
        {
            return !Matrix3D.Equal(matrix1, matrix2);
        }

        /// <summary>
        /// 단위 행렬로 초기화합니다. 대칭축을 따라 요소가 1이고 나머지 요소가 0인 정사각 행렬입니다.
        /// </summary>
        public void Identity()
        {
            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    // Convert.ToInt32(bool) gives 1 on the diagonal and 0 elsewhere. The pattern
                    // is symmetric, so i + j*4 and i*4 + j fill the same elements.
                    this.Matrix[i + j * 4] = Convert.ToInt32(i == j);
                }
            }
        }

        /// <summary>
        /// 회전 변환 행렬을 설정합니다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="format"></param>
        public void SetRotate(double x, double y, double z, AngleFormat format)
        {
            // Each axis gets its own identity matrix because SetRotateY and SetRotateZ both write
            // element 0, and SetRotateX and SetRotateY both write element 10. Setting all three on
            // one matrix would let the later calls overwrite the earlier ones.
            var matrixX = new Matrix3D();
            var matrixY = new Matrix3D();
            var matrixZ = new Matrix3D();
            matrixX.SetRotateX(x, format);
            matrixY.SetRotateY(y, format);
            matrixZ.SetRotateZ(z, format);

            // Applies the X turn first, then Y, then Z. GetRotation_V2 reads angles back in this
            // order, so (10°, 20°, 30°) comes back as about (10, 20, 30).
            var rotation = matrixZ * (matrixY * matrixX);

            // All 16 elements are replaced, so any translation held by this matrix is cleared.
            for (var i = 0; i < 16; ++i)
            {
                this.Matrix[i] = rotation.Matrix[i];
            }
        }

        /// <summary>
        /// 회전 변환 행렬을 설정합니다.
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="format"></param>
        public void SetRotate(List<float> angle, AngleFormat format)
        {
            this.SetRotate(angle.ToArray(), format);
        }

        /// <summary>
        /// 회전 변환 행렬을 설정합니다.
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="format"></param>
        public void SetRotate(float[] angle, AngleFormat format)
        {
            var matrixX = new Matrix3D();
            var matrixY = new Matrix3D();
            var matrixZ = new Matrix3D();
            matrixX.SetRotateX(angle[0], format);
            matrixY.SetRotateY(angle[1], format);
            matrixZ.SetRotateZ(angle[2], format);

            // Read left to right, this applies Z first, then Y, then X. That is the reverse of the
            // double overload, so the same three angles give a different matrix here unless at
            // most one of them is nonzero. angle needs at least three entries, and any further
            // entries are ignored.
            var rotation = matrixX * matrixY * matrixZ;

            for (var i = 0; i < 16; ++i)
            {
                this.Matrix[i] = rotation.Matrix[i];
            }
        }

        /// <summary>
        /// X 축에 대한 3차원 회전 행렬을 설정합니다.
        /// </summary>
        /// <param name="angle">radian or degree</param>
        /// <param name="reset">true로 설정된 경우, 회전 Matrix3D를 단위 Matrix3D로 재설정합니다.</param>
        /// <param name="format">angle 파라미터에 사용된 단위를 지정합니다 (Radian 또는 Degree)</param>
        public void SetRotateX(double angle, AngleFormat format, bool reset = false)
        {
            if (format == AngleFormat.DEGREE)
            {
                // The angle passes through float before conversion, so degree input keeps only
                // float precision.
                angle = Converter.ToRadians((float)angle);
            }

            if (reset)
            {
                this.Identity();
            }

            // Only the four Y/Z entries are written. Without reset, every other element keeps its
            // value, including translation and entries left by an earlier SetRotateY or
            // SetRotateZ.
            this.Matrix[5] = (float)Math.Cos(angle);
            this.Matrix[9] = (float)-Math.Sin(angle);
            this.Matrix[6] = (float)Math.Sin(angle);
            this.Matrix[10] = (float)Math.Cos(angle);
        }

        /// <summary>
        /// X축에 대한 3차원 회전 행렬을 설정합니다.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="angle">radian or degree</param>
        /// <param name="reset">true로 설정된 경우, 회전 Matrix3D를 단위 Matrix3D로 재설정합니다.</param>
        /// <param name="format">angle 파라미터에 사용된 단위를 지정합니다 (Radian 또는 Degree)</param>
        /// <returns></returns>
        /// <remarks>
        /// v1' = v1
        /// v2' = v2 * cosX - v3 * sinX
        /// v3' = v2 * sinX + v3 * cosX
        /// </remarks>
        public Vertex3D SetRotateX(Vertex3D v, double angle, AngleFormat format, bool reset = false)
        {
            // Sets this matrix as the overload above does, then turns v using only the written
            // entries. X passes through unchanged, and no translation is added.
            this.SetRotateX(angle, format, reset);

            var x = v.X;
            var y = this.Matrix[5] * v.Y + this.Matrix[9] * v.Z;
            var z = this.Matrix[6] * v.Y + this.Matrix[10] * v.Z;
            return new Vertex3D(x, y, z);
        }

        /// <summary>
        /// Y축에 대한 3차원 회전 행렬을 설정합니다.
        /// </summary>
        /// <param name="angle">radian or degree</param>
        /// <param name="reset">true로 설정된 경우, 회전 Matrix3D를 단위 Matrix3D로 재설정합니다.</param>
        /// <param name="format">angle 파라미터에 사용된 단위를 지정합니다 (Radian 또는 Degree)</param> 
        public void SetRotateY(double angle, AngleFormat format, bool reset = false)
        {
            if (format == AngleFormat.DEGREE)
            {
                angle = Converter.ToRadians((float)angle);
            }

            if (reset)
            {
                this.Identity();
            }

            // Only elements 0, 2, 8 and 10 are written; the rest keeps its value unless reset is
            // set.
            this.Matrix[0] = (float)Math.Cos(angle);
            this.Matrix[8] = (float)Math.Sin(angle);
            this.Matrix[2] = (float)-Math.Sin(angle);
            this.Matrix[10] = (float)Math.Cos(angle);
        }

        /// <summary>
        /// Y축에 대한 3차원 회전 행렬을 설정합니다.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="angle">radian or degree</param>
        /// <param name="format">angle 파라미터에 사용된 단위를 지정합니다 (Radian 또는 Degree)</param> 
        /// <param name="reset">true로 설정된 경우, 회전 Matrix3D를 단위 Matrix3D로 재설정합니다.</param>
        /// <returns></returns>
        /// <remarks>
        /// v1' = v1 * cosY + v3 * sinY
        /// v2' = v2
        /// v3' = -v1 * sinY + v3 * cosY
        /// </remarks>
        public Vertex3D SetRotateY(Vertex3D v, double angle, AngleFormat format, bool reset = false)
        {
            // Sets this matrix as the overload above does, then turns v using only the written
            // entries. Y passes through unchanged, and no translation is added.
            this.SetRotateY(angle, format, reset);

            var x = this.Matrix[0] * v.X + this.Matrix[8] * v.Z;
            var y = v.Y;
            var z = this.Matrix[2] * v.X + this.Matrix[10] * v.Z;
            return new Vertex3D(x, y, z);
        }

        /// <summary>
        /// Z축에 대한 3차원 회전 행렬을 설정합니다.
        /// </summary>
        /// <param name="angle">radian or degree</param>
        /// <param name="format">angle 파라미터에 사용된 단위를 지정합니다 (Radian 또는 Degree)</param> 
        /// <param name="reset">true로 설정된 경우, 회전 Matrix3D를 단위 Matrix3D로 재설정합니다.</param>
        public void SetRotateZ(double angle, AngleFormat format, bool reset = false)
        {
            if (format == AngleFormat.DEGREE)
            {
                angle = Converter.ToRadians((float)angle);
            }

            if (reset)
            {
                this.Identity();
            }

            // Only elements 0, 1, 4 and 5 are written; the rest keeps its value unless reset is
            // set.
            this.Matrix[0] = (float)Math.Cos(angle);
            this.Matrix[4] = (float)-Math.Sin(angle);
            this.Matrix[1] = (float)Math.Sin(angle);
            this.Matrix[5] = (float)Math.Cos(angle);
        }

        /// <summary>
        /// Z축에 대한 3차원 회전 행렬을 설정합니다.
        /// </summary>
        /// <param name="v"></param>
        /// <param name="angle">radian or degree</param>
        /// <param name="format">angle 파라미터에 사용된 단위를 지정합니다 (Radian 또는 Degree)</param> 
        /// <param name="reset">true로 설정된 경우, 회전 Matrix3D를 단위 Matrix3D로 재설정합니다.</param>
        /// <returns></returns>
        /// <remarks>
        /// v1' = v1 * cosZ - v2 * sinZ
        /// v2' = v1 * sinZ + v2 * cosZ
        /// v3' = v3
        /// </remarks>
        public Vertex3D SetRotateZ(Vertex3D v, double angle, AngleFormat format, bool reset = false)
        {
            // Sets this matrix as the overload above does, then turns v using only the written
            // entries. Z passes through unchanged, and no translation is added.
            this.SetRotateZ(angle, format, reset);

            var x = this.Matrix[0] * v.X + this.Matrix[4] * v.Y;
            var y = this.Matrix[1] * v.X + this.Matrix[5] * v.Y;
            var z = v.Z;
            return new Vertex3D(x, y, z);
        }

        /// <summary>
        /// 임의의 축에 대한 회전 행렬을 설정합니다.
        /// </summary>
        /// <param name="vAxis"></param>
        /// <param name="angle"></param>
        public void SetMatrixRotateAxis(Vertex3D vAxis, double angle)
        {
            vAxis.Normalize();

            // Only the 3x3 block is written, so translation and elements 3, 7, 11 and 15 keep
            // their values. The angle is in radians. With axis (0,0,1), element 1 is +sin and
            // element 4 is −sin, as SetRotateZ and SetRotationFromAxis write for the same angle.
            this.Matrix[0] = (1 - (float)Math.Cos(angle)) * vAxis.X * vAxis.X + (float)Math.Cos(angle);
            this.Matrix[1] = (1 - (float)Math.Cos(angle)) * vAxis.X * vAxis.Y + (float)Math.Sin(angle) * vAxis.Z;
            this.Matrix[2] = (1 - (float)Math.Cos(angle)) * vAxis.X * vAxis.Z - (float)Math.Sin(angle) * vAxis.Y;
            this.Matrix[4] = (1 - (float)Math.Cos(angle)) * vAxis.Y * vAxis.X - (float)Math.Sin(angle) * vAxis.Z;
            this.Matrix[5] = (1 - (float)Math.Cos(angle)) * vAxis.Y * vAxis.Y + (float)Math.Cos(angle);
            this.Matrix[6] = (1 - (float)Math.Cos(angle)) * vAxis.Y * vAxis.Z + (float)Math.Sin(angle) * vAxis.X;
            this.Matrix[8] = (1 - (float)Math.Cos(angle)) * vAxis.Z * vAxis.X + (float)Math.Sin(angle) * vAxis.Y;
            this.Matrix[9] = (1 - (float)Math.Cos(angle)) * vAxis.Z * vAxis.Y - (float)Math.Sin(angle) * vAxis.X;
            this.Matrix[10] = (1 - (float)Math.Cos(angle)) * vAxis.Z * vAxis.Z + (float)Math.Cos(angle);
        }

        public void SetMatrixRotateAxis(Vector3D vAxis, double angle, AngleFormat format = AngleFormat.RADIAN)
        {
            // Degrees are converted only when format asks for it; the default is radians.
            if (format == AngleFormat.DEGREE)
            {
                angle = Utility.AngleFormatHelper.DegreesToRadians(angle);
            }
            vAxis.Normalize();

            // Same entries and sign layout as the Vertex3D overload.
            this.Matrix[0] = (1 - (float)Math.Cos(angle)) * vAxis.X * vAxis.X + (float)Math.Cos(angle);
            this.Matrix[1] = (1 - (float)Math.Cos(angle)) * vAxis.X * vAxis.Y + (float)Math.Sin(angle) * vAxis.Z;
            this.Matrix[2] = (1 - (float)Math.Cos(angle)) * vAxis.X * vAxis.Z - (float)Math.Sin(angle) * vAxis.Y;
            this.Matrix[4] = (1 - (float)Math.Cos(angle)) * vAxis.Y * vAxis.X - (float)Math.Sin(angle) * vAxis.Z;
            this.Matrix[5] = (1 - (float)Math.Cos(angle)) * vAxis.Y * vAxis.Y + (float)Math.Cos(angle);
            this.Matrix[6] = (1 - (float)Math.Cos(angle)) * vAxis.Y * vAxis.Z + (float)Math.Sin(angle) * vAxis.X;
            this.Matrix[8] = (1 - (float)Math.Cos(angle)) * vAxis.Z * vAxis.X + (float)Math.Sin(angle) * vAxis.Y;
            this.Matrix[9] = (1 - (float)Math.Cos(angle)) * vAxis.Z * vAxis.Y - (float)Math.Sin(angle) * vAxis.X;
            this.Matrix[10] = (1 - (float)Math.Cos(angle)) * vAxis.Z * vAxis.Z + (float)Math.Cos(angle);
        }

        /// <summary>
        /// 객체의 X축, Y축, Z축을 새로 지정된 축으로 회전시키는 행렬을 설정합니다.
        /// </summary>
        public void SetAxisTransform(Vertex3D vXAxis, Vertex3D vYAxis, Vertex3D vZAxis, bool reset = false)
        {
            if (reset)
            {
                Identity();
            }

            // The axes go in as rows, so operator* maps (1,0,0) to vXAxis. Every element is
            // written, which clears any translation. The axes are neither normalized nor checked
            // for orthogonality, so non-unit lengths become a scale that GetScale reports.
            this.Matrix[0] = vXAxis.X;
            this.Matrix[1] = vXAxis.Y;
            this.Matrix[2] = vXAxis.Z;
            this.Matrix[3] = 0.0f;
            this.Matrix[4] = vYAxis.X;
            this.Matrix[5] = vYAxis.Y;
            this.Matrix[6] = vYAxis.Z;
            this.Matrix[7] = 0.0f;
            this.Matrix[8] = vZAxis.X;
            this.Matrix[9] = vZAxis.Y;
            this.Matrix[10] = vZAxis.Z;
            this.Matrix[11] = 0.0f;
            this.Matrix[12] = 0.0f;
            this.Matrix[13] = 0.0f;
            this.Matrix[14] = 0.0f;
            this.Matrix[15] = 1.0f;
        }

        /// <summary>
        /// 객체의 X축, Y축, Z축을 새로 지정된 축으로 회전시키는 행렬을 설정합니다.
        /// </summary>
        public void SetAxisTransform(Vector3D vXAxis, Vector3D vYAxis, Vector3D vZAxis, bool reset = false)
        {
            if (reset)
            {
                Identity();
            }

            // Same layout as the Vertex3D overload.
            this.Matrix[0] = vXAxis.X;
            this.Matrix[1] = vXAxis.Y;
            this.Matrix[2] = vXAxis.Z;
            this.Matrix[3] = 0.0f;
            this.Matrix[4] = vYAxis.X;
            this.Matrix[5] = vYAxis.Y;
            this.Matrix[6] = vYAxis.Z;
            this.Matrix[7] = 0.0f;
            this.Matrix[8] = vZAxis.X;
            this.Matrix[9] = vZAxis.Y;
            this.Matrix[10] = vZAxis.Z;
            this.Matrix[11] = 0.0f;
            this.Matrix[12] = 0.0f;
            this.Matrix[13] = 0.0f;
            this.Matrix[14] = 0.0f;
            this.Matrix[15] = 1.0f;
        }

        /// <summary>
        /// 평행 이동 변환 행렬을 주어진 x, y, z을 추가로 설정합니다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public void AddTranslate(float x, float y, float z)
        {
            // The offset is added after the linear part, so it moves along world axes rather than
            // the rotated ones. A rotated matrix moved by (1,0,0) shifts every point by exactly
            // (1,0,0).
            this.Matrix[12] += x;
            this.Matrix[13] += y;
            this.Matrix[14] += z;
        }

        /// <summary>
        /// 평행 이동 변환 행렬을 주어진 x, y, z로 설정합니다.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="reset">true로 설정된 경우, 대상 행렬을 단위 행렬로 재설정합니다.</param>
        public void SetTranslate(float x, float y, float z, bool reset = false)
        {
            if (reset)
            {
                this.Identity();
            }

            // Only elements 12–14 are replaced; rotation and scale stay unless reset is set.
            this.Matrix[12] = x;
            this.Matrix[13] = y;
            this.Matrix[14] = z;
        }

        /// <summary>
        /// 평행 이동 변환 행렬을 주어진 translation로 설정합니다.
        /// </summary>
        /// <param name="translation"></param>
        /// <param name="reset">true로 설정된 경우, 대상 행렬을 단위 행렬로 재설정합니다.</param>
        public void SetTranslate(List<float> translation, bool reset = false)
        {
            this.SetTranslate(translation.ToArray(), reset);
        }

        /// <summary>
        /// 평행 이동 변환 행렬을 주어진 translation로 설정합니다.
        /// </summary>
        /// <param name="vector"></param>
        /// <param name="reset">true로 설정된 경우, 대상 행렬을 단위 행렬로 재설정합니다.</param>
        public void SetTranslate(Vector3D vector, bool reset = false)
        {
            this.SetTranslate(vector.X, vector.Y, vector.Z, reset);
        }
        /// <summary>
        /// 평행 이동 변환 행렬을 주어진 translation로 설정합니다.
        /// </summary>
        /// <param name="translation"></param>
        /// <param name="reset">true로 설정된 경우, 대상 행렬을 단위 행렬로 재설정합니다.</param>
        public void SetTranslate(float[] translation, bool reset = false)
        {
            // Needs at least three entries; any further entries are ignored.
            this.SetTranslate(translation[0], translation[1], translation[2], reset);
        }

        /// <summary>
        /// 객체의 X축, Y축, Z축을 새로 지정된 축으로 회전시키는 행렬을 반환합니다.
        /// </summary>
        public static float[] GetAxisTransform(Vertex3D vXAxis, Vertex3D vYAxis, Vertex3D vZAxis)
        {
            return GetAxisTransform(Vector3D.FromVertex3D(vXAxis), Vector3D.FromVertex3D(vYAxis), Vector3D.FromVertex3D(vZAxis));
        }

        /// <summary>
        /// 객체의 X축, Y축, Z축을 새로 지정된 축으로 회전시키는 행렬을 반환합니다.
        /// </summary>
        public static float[] GetAxisTransform(Vector3D vXAxis, Vector3D vYAxis, Vector3D vZAxis)
        {
            // Same row layout as SetAxisTransform, returned as a new array.
            return new float[]
                {
                            vXAxis.X, vXAxis.Y, vXAxis.Z, 0.0f,
                            vYAxis.X, vYAxis.Y, vYAxis.Z, 0.0f,
                            vZAxis.X, vZAxis.Y, vZAxis.Z, 0.0f,
                            0.0f, 0.0f, 0.0f, 1.0f
                };
        }

        /// <summary>
        /// 주어진 두 벡터를 기반으로 회전 변환 행렬을 반환합니다.
        /// </summary>
        /// <param name="v1">A vector</param>
        /// <param name="v2">B vector</param>
        /// <returns></returns>
        public static Matrix3D GetRotateMatrix(Vertex3D v1, Vertex3D v2)
        {
            return GetRotateMatrix(Vector3D.FromVertex3D(v1), Vector3D.FromVertex3D(v2));
        }

        /// <summary>
        /// 주어진 두 벡터를 기반으로 회전 변환 행렬을 반환합니다.
        /// </summary>
        /// <param name="v1">A vector</param>
        /// <param name="v2">B vector</param>
        /// <returns></returns>
        public static Matrix3D GetRotateMatrix(Vector3D v1, Vector3D v2)
        {
            // Both vectors are normalized, so only their directions reach CreateRotation.
            v1.Normalize();
            v2.Normalize();

            var a = new Vector3(v1.X, v1.Y, v1.Z);
            var b = new Vector3(v2.X, v2.Y, v2.Z);

            return new Matrix3D(Matrix4.CreateRotation(a, b));
        }

        /// <summary>
        /// 회전축(axis)과 각도 θ로 회전합니다. (θ는 라디안(radian) 값)
        /// </summary>
        public static Matrix3D GetRotationMatrix(Vector3D axis, float angle)
        {
            axis.Normalize();
            var a = new Vector3(axis.X, axis.Y, axis.Z);
            return new Matrix3D(Matrix4.CreateRotation(a, angle));
        }

        /// <summary>
        /// v1과 v2를 연결하는 축을 기준으로 회전 Matrix3D을 설정합니다.
        /// </summary>
        /// <param name="v1">A vertex</param>
        /// <param name="v2">B vertex</param>
        /// <param name="angleRad">회전 각도</param>
        public void SetRotationFromAxis(Vertex3D v1, Vertex3D v2, float angleRad)
        {
            var direction = v2 - v1;
            // angleRad goes through ToRadians, so it is taken in degrees: 90 gives π/2.
            var theta = Converter.ToRadians(angleRad);

            // Only exactly equal points are rejected. This check has to come before Normalize,
            // because a zero-length direction has no axis.
            if (direction.Length() == 0)
            {
                throw new ArgumentException("p1 and p2 cannot be the same point");
            }

            // 회전축 방향 벡터를 정규화한다.
            direction.Normalize();

            float x = direction.X;
            float y = direction.Y;
            float z = direction.Z;

            // θ의 코사인값, 사인값
            float cosTheta = (float)Math.Cos(theta);
            float sinTheta = (float)Math.Sin(theta);

            float singularTheta = 1 - cosTheta;

            // 벡터 u(v1, v2, v3)에 대한 회전 행렬
            Matrix3D rM_A = new Matrix3D();
            // Axis-angle entries in this type's row convention. With axis (0,0,1) and 90°, (1,0,0)
            // maps to (0,1,0).
            rM_A.Matrix[0] = singularTheta * x * x + cosTheta;
            rM_A.Matrix[1] = singularTheta * x * y + sinTheta * z;
            rM_A.Matrix[2] = singularTheta * x * z - sinTheta * y;
            rM_A.Matrix[3] = 0.0f;
            rM_A.Matrix[4] = singularTheta * x * y - sinTheta * z;
            rM_A.Matrix[5] = singularTheta * y * y + cosTheta;
            rM_A.Matrix[6] = singularTheta * y * z + sinTheta * x;
            rM_A.Matrix[7] = 0.0f;
            rM_A.Matrix[8] = singularTheta * x * z + sinTheta * y;
            rM_A.Matrix[9] = singularTheta * y * z - sinTheta * x;
            rM_A.Matrix[10] = singularTheta * z * z + cosTheta;
            rM_A.Matrix[11] = 0.0f;
            rM_A.Matrix[12] = 0.0f;
            rM_A.Matrix[13] = 0.0f;
            rM_A.Matrix[14] = 0.0f;
            rM_A.Matrix[15] = 1.0f;

            // v1을 원점으로 옮기는 평행이동 행렬
            Matrix3D tM_A = new Matrix3D();
            tM_A.Identity();
            tM_A.Matrix[12] = -v1.X;
            tM_A.Matrix[13] = -v1.Y;
            tM_A.Matrix[14] = -v1.Z;

            // 원점에서 v1 위치로 되돌리는 평행이동 행렬
            Matrix3D tM_B = new Matrix3D();
            tM_B.Identity();
            tM_B.Matrix[12] = v1.X;
            tM_B.Matrix[13] = v1.Y;
            tM_B.Matrix[14] = v1.Z;

            // 최종 행렬 = tM_B * rM_A * tM_A
            Matrix3D m = tM_B * rM_A * tM_A;

            // This replaces the array reference rather than copying into it. An array obtained
            // earlier from ToArray therefore no longer reflects this matrix. All 16 elements
            // change.
            this.Matrix = m.Matrix;
        }
        #endregion

        /// <summary>
        /// 3D Matrix 값을 string으로 변환합니다.
        /// </summary>
        public override string ToString()
        {
            // Writes all 16 values comma-separated in index order using the current culture.
            // FromString reads this form back when the culture's decimal separator is not a comma.
            return string.Join(",", this.Matrix);
        }

        /// <summary>
        /// 3D Matrix 값을 string으로 변환합니다.
        /// </summary>
        /// <param name="splitterChar">구분자</param>
        public string ToStirng(string splitterChar)
        {
            return string.Join(splitterChar, this.Matrix);
        }

        /// <summary>
        /// 3D Matrix 값을 배열로 변환합니다.
        /// </summary>
        public float[] ToArray()
        {
            // Returns the live array, not a copy, so writing to it changes this matrix.
            return this.Matrix;
        }

        /// <summary>
        /// 3D Matrix 값을 List로 변환합니다.
        /// </summary>
        public List<float> ToList()
        {
            // ToList copies the values, so changes to the list do not reach the matrix.
            return this.Matrix.ToList();
        }

        /// <summary>
        /// Matrix3D 객체 복제
        /// </summary>
        public Matrix3D Clone()
        {
            // A fresh array is filled, so later changes to either matrix do not affect the other.
            var matrix = new Matrix3D();
            for (var i = 0; i < 16; i++)
            {
                matrix.Matrix[i] = this.Matrix[i];
            }
            return matrix;
        }

        /// <summary>
        /// 현재 행렬과 주어진 행렬을 비교합니다.
        /// </summary>
        /// <param name="matrix"></param>
        /// <returns></returns>
        public bool Equal(Matrix3D matrix)
        {
            return Matrix3D.Equal(this, matrix);
        }

        /// <summary>
        /// 두 행렬을 비교합니다.
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="matrix2"></param>
        /// <returns></returns>
        public static bool Equal(Matrix3D matrix1, Matrix3D matrix2)
        {
            // The same reference is equal before any element is read. Compared element by element,
            // NaN never matches, so a matrix holding NaN equals only itself by reference.
            if (ReferenceEquals(matrix1, matrix2))
                return true;

            if (matrix1 is null || matrix2 is null)
                return false;

            var length = 16;
            for (int i = 0; i < length; i++)
            {
                // Exact float comparison, so tiny rounding differences make matrices unequal; the
                // tolerance overload absorbs those.
                if (matrix1.Matrix[i] != matrix2.Matrix[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 현재 행렬과 주어진 행렬을 지정된 허용 오차로 비교합니다.
        /// </summary>
        /// <param name="matrix"></param>
        /// <param name="tolerance">요소별 비교 시 사용할 허용 오차</param>
        /// <returns></returns>
        public bool Equal(Matrix3D matrix, float tolerance)
        {
            return Matrix3D.Equal(this, matrix, tolerance);
        }

        /// <summary>
        /// 두 행렬을 지정된 허용 오차로 비교합니다.
        /// </summary>
        /// <param name="matrix1"></param>
        /// <param name="matrix2"></param>
        /// <param name="tolerance">요소별 비교 시 사용할 허용 오차</param>
        /// <returns></returns>
        public static bool Equal(Matrix3D matrix1, Matrix3D matrix2, float tolerance)
        {
            if (ReferenceEquals(matrix1, matrix2))
                return true;

            if (matrix1 is null || matrix2 is null)
                return false;

            var length = 16;
            for (int i = 0; i < length; i++)
            {
                // A difference exactly equal to tolerance still counts as equal.
                if (Math.Abs(matrix1.Matrix[i] - matrix2.Matrix[i]) > tolerance)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 지정된 개체가 현재 개체와 같음을 나타내는 값을 반환합니다.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Matrix3D.Equal(this, obj as Matrix3D);
        }

        /// <summary>
        /// 고유 해시 코드(unique hash code) 값을 반환합니다.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash follows the current contents, so a matrix used as a dictionary or set key
            // must not change while it is stored. Matrices that are equal only within a tolerance
            // usually hash differently.
            unchecked // 오버플로우 허용
            {
                int hash = 17;
                for (int i = 0; i < 16; i++)
                {
                    hash = hash * 31 + this.Matrix[i].GetHashCode();
                }
                return hash;
            }
        }

        /// <summary>
        /// 행렬을 전치(transpose)합니다.
        /// </summary>
        /// <seealso cref="Inverse"/>
        public void Flip()
        {
            // Reads from a copy because an in-place swap would read entries that were already
            // overwritten. For a pure rotation with no translation, the transpose equals the
            // inverse. With translation it does not, because elements 12–14 move to 3, 7 and 11.
            var clone = this.Clone();
            this.Matrix[0] = clone.Matrix[0];
            this.Matrix[1] = clone.Matrix[4];
            this.Matrix[2] = clone.Matrix[8];
            this.Matrix[3] = clone.Matrix[12];
            this.Matrix[4] = clone.Matrix[1];
            this.Matrix[5] = clone.Matrix[5];
            this.Matrix[6] = clone.Matrix[9];
            this.Matrix[7] = clone.Matrix[13];
            this.Matrix[8] = clone.Matrix[2];
            this.Matrix[9] = clone.Matrix[6];
            this.Matrix[10] = clone.Matrix[10];
            this.Matrix[11] = clone.Matrix[14];
            this.Matrix[12] = clone.Matrix[3];
            this.Matrix[13] = clone.Matrix[7];
            this.Matrix[14] = clone.Matrix[11];
            this.Matrix[15] = clone.Matrix[15];
        }

        public static Matrix3D FromString(string matrix, string separator = ",")
        {
            // Unlike the string constructor, this does not throw for bad text. Null or empty
            // input, a piece count other than 16 (a trailing separator makes 17), or any
            // unparsable piece all give null.
            if (string.IsNullOrEmpty(matrix))
            {
                return null;
            }

            var str = matrix.Split(new string[] { separator }, StringSplitOptions.None);
            if (str.Length != 16)
            {
                return null;
            }

            var result = new Matrix3D();

            bool canParse = true;
            for (var i = 0; i < 16; i++)
            {
                try
                {
                    result.Matrix[i] = Convert.ToSingle(str[i]);
                }
                catch (Exception)
                {
                    canParse = false;
                    break;
                }
            }

            if (!canParse)
            {
                return null;
            }

            return result;
        }

        public Vector3D GetTranslate()
        {
            return new Vector3D(Matrix[12], Matrix[13], Matrix[14]);
        }

        /// <summary>
        /// 3D Matrix에서 해당 물체의 Pan, Tilt, Roll(X, Y, Z 회전) 값을 반환합니다.
        /// </summary>
        public Vector3D GetRotation()
        {
            // Element 2 is read here as +sin(Y), the opposite sign from GetRotation_V2. Candidate
            // signs for X and Z are then tested against elements 1 and 6. If no candidate matches
            // within 0.001, the result is returned exactly as it was constructed. Output is in
            // degrees.
            var result = new Vector3D();

            float threshold = 0.001f;

            float x, y, z, Z1;
            float cosY1, cosY2;
            float cosZ1, cosZ2, cosZ3, cosZ4;
            float sinZ1 = -1, sinZ2 = -1, sinZ3 = -1, sinZ4 = -1;

            z = (float)Math.Asin(Matrix[2]);
            // π − z has the same sine as z, so it is the second Y angle that fits element 2.
            Z1 = (float)Math.PI - z;

            // 해당 물체의 Y축 회전을 cos값으로 구하여, 음수 양수(0~180 두개 범위)를 구해준다.
            cosY1 = (float)Math.Cos(z);
            cosY2 = (float)Math.Cos(Z1);

            if (Math.Abs(cosY1) > threshold)
            {
                cosZ1 = (float)Math.Acos(Math.Min(Math.Max(Matrix[0] / cosY1, -1), 1));
                cosZ2 = -cosZ1;
                cosZ3 = (float)Math.Acos(Math.Min(Math.Max(Matrix[10] / cosY1, -1), 1));
                cosZ4 = -cosZ3;

                sinZ1 = -cosY1 * (float)Math.Sin(cosZ1);
                sinZ2 = -cosY1 * (float)Math.Sin(cosZ2);
                sinZ3 = Matrix[1];
                sinZ4 = -cosY1 * (float)Math.Sin(cosZ3);
                var sinZ5 = -cosY1 * (float)Math.Sin(cosZ4);
                var sinZ6 = Matrix[6];

                if (Math.Abs(sinZ1 - sinZ3) < threshold)
                {
                    if (Math.Abs(sinZ4 - sinZ6) < threshold)
                    {
                        result.X = cosZ3;
                        result.Y = z;
                        result.Z = cosZ1;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                    else if (Math.Abs(sinZ5 - sinZ6) < threshold)
                    {
                        result.X = cosZ4;
                        result.Y = z;
                        result.Z = cosZ1;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                }
                if (Math.Abs(sinZ2 - sinZ3) < threshold)
                {
                    if (Math.Abs(sinZ4 - sinZ6) < threshold)
                    {
                        result.X = cosZ3;
                        result.Y = z;
                        result.Z = cosZ2;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                    else if (Math.Abs(sinZ5 - sinZ6) < threshold)
                    {
                        result.X = cosZ4;
                        result.Y = z;
                        result.Z = cosZ2;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                }

                cosZ1 = (float)Math.Cos(Matrix[0] / cosY2);
                cosZ2 = -cosZ1;
                cosZ3 = (float)Math.Cos(Matrix[10] / cosY2);
                cosZ4 = -cosZ3;

                sinZ1 = -cosY2 * (float)Math.Sin(cosZ1);
                sinZ2 = -cosY2 * (float)Math.Sin(cosZ2);
                sinZ3 = Matrix[1];
                sinZ4 = -cosY2 * (float)Math.Sin(cosZ3);
                var sinZ_5 = -cosY2 * (float)Math.Sin(cosZ4);
                var sinZ_6 = Matrix[6];

                if (Math.Abs(sinZ1 - sinZ3) < threshold)
                {
                    if (Math.Abs(sinZ4 - sinZ6) < threshold)
                    {
                        result.X = cosZ3;
                        result.Y = Z1;
                        result.Z = cosZ1;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                    else if (Math.Abs(sinZ_5 - sinZ_6) < threshold)
                    {
                        result.X = cosZ4;
                        result.Y = Z1;
                        result.Z = cosZ1;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                }
                if (Math.Abs(sinZ2 - sinZ3) < threshold)
                {
                    if (Math.Abs(sinZ4 - sinZ6) < threshold)
                    {
                        result.X = cosZ3;
                        result.Y = Z1;
                        result.Z = cosZ2;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                    else if (Math.Abs(sinZ_5 - sinZ_6) < threshold)
                    {
                        result.X = cosZ4;
                        result.Y = Z1;
                        result.Z = cosZ2;

                        result.X *= 57.295826f;
                        result.Y *= 57.295826f;
                        result.Z *= 57.295826f;

                        return result;
                    }
                }
            }
            else
            {
                //Y축 값이 90도 일때
                if (Math.Abs(Matrix[2] - 1f) < threshold)
                {
                    // Near Y = ±90°, X and Z cannot be separated. Z is set to 0 and X is taken
                    // from element 4 here, or from element 9 below. The clamp keeps Asin away from
                    // NaN.
                    x = (float)Math.Asin(Math.Min(Math.Max(Matrix[4], -1), 1));
                    y = z;

                    result.X = x;
                    result.Y = y;
                    result.Z = 0.0f;

                    result.X *= 57.295826f;
                    result.Y *= 57.295826f;
                    result.Z *= 57.295826f;

                    return result;
                }
                //Y축 값이 -90도 일때
                else if (Math.Abs(Matrix[2] + 1f) < threshold)
                {
                    x = (float)Math.Asin(Math.Min(Math.Max(Matrix[9], -1), 1));
                    y = z;

                    result.X = x;
                    result.Y = y;
                    result.Z = 0.0f;

                    result.X *= 57.295826f;
                    result.Y *= 57.295826f;
                    result.Z *= 57.295826f;

                    return result;
                }
            }

            return result;
        }

        public Vector3D GetRotation_V2()
        {
            // Decodes the matrix that SetRotate(x, y, z) builds from doubles. Element 2 is
            // −sin(Y), elements 6 and 10 give X, and elements 1 and 0 give Z. The clamp keeps
            // float rounding just past ±1 from turning Asin into NaN. A scale in the matrix
            // changes Y but cancels in the Atan2 ratios for X and Z. Results are in degrees, with
            // Y within ±90.
            Vector3D result = new Vector3D();

            float cosZ1, sinY, cosX1;

            // 1. Y축 회전(Pitch) 계산
            // Matrix[2] (m13) 값은 -sin(Y)와 같습니다.
            sinY = (float)Math.Asin(Math.Max(-1f, Math.Min(1f, -Matrix[2])));

            // 2. X축, Z축 회전 계산 (특이점 처리)
            if (Math.Abs(Math.Cos(sinY)) > 0.0001) // cos(Y)가 0이 아닐 때 (Gimbal Lock이 아닐 때)
            {
                // 정상적인 경우:
                cosX1 = (float)Math.Atan2(Matrix[6], Matrix[10]); // Roll (X)
                cosZ1 = (float)Math.Atan2(Matrix[1], Matrix[0]);  // Yaw (Z)
            }
            else
            {
                // Gimbal Lock 발생 (Y축 회전이 +/- 90도): X축 회전을 임의로 0으로 설정
                cosX1 = 0.0f;                                    // Roll (X)
                // At Y = ±90° only one combined turn survives. Z receives Z − X at +90° and Z + X
                // at −90°, so the original split between X and Z cannot be recovered.
                cosZ1 = (float)Math.Atan2(-Matrix[4], Matrix[5]); // Yaw (Z) - 남은 회전 반영
            }

            // 3. 라디안 -> Degree 변환
            const float RAD_TO_DEG = 57.295776f;

            cosX1 *= RAD_TO_DEG; // X (Pitch)
            sinY *= RAD_TO_DEG;  // Y (Yaw)
            cosZ1 *= RAD_TO_DEG; // Z (Roll)

            // 4. 결과 할당
            result.X = cosX1; // Pitch (X)
            result.Y = sinY;  // Yaw (Y)
            result.Z = cosZ1; // Roll (Z)

            return result;
        }

        /// <summary>
        /// m2 * m1Inverse applies the inverse of m1 first and then m2, giving the turn that carries
        /// m1's orientation to m2's. The result is in degrees from GetRotation_V2. Throws
        /// InvalidOperationException when m1 has no inverse.
        /// </summary>
        public Vector3D GetRelativeRotation(Matrix3D m1, Matrix3D m2)
        {
            var m1Inverse = new Matrix3D(m1.GetInverse());
            var m = m2 * m1Inverse;
            return m.GetRotation_V2();
        }

        /// <summary>
        /// 3D Matrix에서 해당 물체의 X, Y, Z 축 배율(Scale) 값을 반환합니다.
        /// </summary>
        public Vector3D GetScale()
        {
            var scale = new Vector3D();

            // Each value is the length of one axis row (elements 0–2, 4–6 or 8–10) and is never
            // negative, so a mirrored axis still reports a positive scale. Example: an X row of
            // (0,2,0) gives scale.X = 2.
            scale.X = (float)Math.Sqrt(this.Matrix[0] * this.Matrix[0] +
                                       this.Matrix[1] * this.Matrix[1] +
                                       this.Matrix[2] * this.Matrix[2]);

            scale.Y = (float)Math.Sqrt(this.Matrix[4] * this.Matrix[4] +
                                       this.Matrix[5] * this.Matrix[5] +
                                       this.Matrix[6] * this.Matrix[6]);

            scale.Z = (float)Math.Sqrt(this.Matrix[8] * this.Matrix[8] +
                                       this.Matrix[9] * this.Matrix[9] +
                                       this.Matrix[10] * this.Matrix[10]);

            return scale;
        }

        /// <summary>
        /// 각도를 Radian 단위로 변환합니다.
        /// </summary>
        /// <param name="degree"></param>
        /// <returns></returns>
        public static float DegreesToRadians(float degree)
        {
            return Utility.AngleFormatHelper.DegreesToRadians(degree);
        }

        /// <summary>
        /// 각도를 Radian 단위로 변환합니다.
        /// </summary>
        /// <param name="degree"></param>
        /// <returns></returns>
        public static float DegreesToRadians(double degree)
        {
            return Utility.AngleFormatHelper.DegreesToRadians(degree);
        }

        /// <summary>
        /// Radian을 각도 단위로 변환합니다.
        /// </summary>
        /// <param name="degree"></param>
        /// <returns></returns>
        public static float RadiansToDegrees(float degree)
        {
            // Multiplies by 180/π: 3.14159 gives about 180.
            return Convert.ToSingle(degree * (180.0 / Math.PI));
        }

        /// <summary>
        /// Radian을 각도 단위로 변환합니다.
        /// </summary>
        /// <param name="degree"></param>
        /// <returns></returns>
        public static float RadiansToDegrees(double degree)
        {
            return Convert.ToSingle(degree * (180.0 / Math.PI));
        }
         
        private float Det2x2(float a, float b, float c, float d)
        {
            return (a * d) - (b * c);
        }

        /// <summary>
        /// Determinant of the given matrix.
        /// </summary>
        private float Det3x3(float a1, float a2, float a3, float b1, float b2, float b3, float c1, float c2, float c3)
        {
            // Expands down a1, b1 and c1, the first entries of the rows (a1,a2,a3), (b1,b2,b3) and
            // (c1,c2,c3).
            return a1 * Det2x2(b2, b3, c2, c3) - b1 * Det2x2(a2, a3, c2, c3) +
                c1 * Det2x2(a2, a3, b2, b3);
        }


        /// <summary>
        /// Determinant of a 4x4 matrix.
        /// </summary>
        private float Determinant()
        {
            // Cofactor expansion along elements 0–3 with alternating signs.
            return this.Matrix[0] * Det3x3(this.Matrix[5], this.Matrix[6], this.Matrix[7],
                                      this.Matrix[9], this.Matrix[10], this.Matrix[11],
                                      this.Matrix[13], this.Matrix[14], this.Matrix[15]) -
              this.Matrix[1] * Det3x3(this.Matrix[4], this.Matrix[6], this.Matrix[7],
                                      this.Matrix[8], this.Matrix[10], this.Matrix[11],
                                      this.Matrix[12], this.Matrix[14], this.Matrix[15]) +
              this.Matrix[2] * Det3x3(this.Matrix[4], this.Matrix[5], this.Matrix[7],
                                      this.Matrix[8], this.Matrix[9], this.Matrix[11],
                                      this.Matrix[12], this.Matrix[13], this.Matrix[15]) -
              this.Matrix[3] * Det3x3(this.Matrix[4], this.Matrix[5], this.Matrix[6],
                                      this.Matrix[8], this.Matrix[9], this.Matrix[10],
                                      this.Matrix[12], this.Matrix[13], this.Matrix[14]);
        }

        /// <summary>
        /// 현재 행렬의 역행렬(Inverse)을 반환합니다.
        /// 만약 행렬의 역행렬이 존재하지 않을 경우 예외를 발생시킵니다.
        /// </summary>
        /// <returns>역행렬이 계산된 결과 행렬</returns>
        /// <exception cref="InvalidOperationException">역행렬이 존재하지 않을 경우 발생</exception>
        /// <seealso cref="Flip"/>
        public float[] GetInverse()
        {
            float[] mOut = new float[16];

            var det = Determinant();

            // The test is absolute, not relative to the matrix's size. A uniform scale of 0.001
            // gives a determinant of 1e-9 and throws, even though that matrix has an inverse.
            if (Math.Abs(det) < 1e-8)
            {
                throw new InvalidOperationException("행렬은 역행렬을 가질 수 없습니다. (행렬식이 0에 가깝습니다)");
            }

            // Each entry is a cofactor placed in transposed position (the adjugate) and divided by
            // the determinant. For example, mOut[1] uses the minor that drops row 1 and column 0.
            mOut[0] = Det3x3(this.Matrix[5], this.Matrix[6], this.Matrix[7],
                         this.Matrix[9], this.Matrix[10], this.Matrix[11],
                         this.Matrix[13], this.Matrix[14], this.Matrix[15]) / det;
            mOut[1] = -Det3x3(this.Matrix[1], this.Matrix[2], this.Matrix[3],
                          this.Matrix[9], this.Matrix[10], this.Matrix[11],
                          this.Matrix[13], this.Matrix[14], this.Matrix[15]) / det;
            mOut[2] = Det3x3(this.Matrix[1], this.Matrix[2], this.Matrix[3],
                         this.Matrix[5], this.Matrix[6], this.Matrix[7],
                         this.Matrix[13], this.Matrix[14], this.Matrix[15]) / det;
            mOut[3] = -Det3x3(this.Matrix[1], this.Matrix[2], this.Matrix[3],
                          this.Matrix[5], this.Matrix[6], this.Matrix[7],
                          this.Matrix[9], this.Matrix[10], this.Matrix[11]) / det;

            mOut[4] = -Det3x3(this.Matrix[4], this.Matrix[6], this.Matrix[7],
                          this.Matrix[8], this.Matrix[10], this.Matrix[11],
                          this.Matrix[12], this.Matrix[14], this.Matrix[15]) / det;
            mOut[5] = Det3x3(this.Matrix[0], this.Matrix[2], this.Matrix[3],
                         this.Matrix[8], this.Matrix[10], this.Matrix[11],
                         this.Matrix[12], this.Matrix[14], this.Matrix[15]) / det;
            mOut[6] = -Det3x3(this.Matrix[0], this.Matrix[2], this.Matrix[3],
                          this.Matrix[4], this.Matrix[6], this.Matrix[7],
                          this.Matrix[12], this.Matrix[14], this.Matrix[15]) / det;
            mOut[7] = Det3x3(this.Matrix[0], this.Matrix[2], this.Matrix[3],
                         this.Matrix[4], this.Matrix[6], this.Matrix[7],
                         this.Matrix[8], this.Matrix[10], this.Matrix[11]) / det;

            mOut[8] = Det3x3(this.Matrix[4], this.Matrix[5], this.Matrix[7],
                         this.Matrix[8], this.Matrix[9], this.Matrix[11],
                         this.Matrix[12], this.Matrix[13], this.Matrix[15]) / det;
            mOut[9] = -Det3x3(this.Matrix[0], this.Matrix[1], this.Matrix[3],
                          this.Matrix[8], this.Matrix[9], this.Matrix[11],
                          this.Matrix[12], this.Matrix[13], this.Matrix[15]) / det;
            mOut[10] = Det3x3(this.Matrix[0], this.Matrix[1], this.Matrix[3],
                          this.Matrix[4], this.Matrix[5], this.Matrix[7],
                          this.Matrix[12], this.Matrix[13], this.Matrix[15]) / det;
            mOut[11] = -Det3x3(this.Matrix[0], this.Matrix[1], this.Matrix[3],
                           this.Matrix[4], this.Matrix[5], this.Matrix[7],
                           this.Matrix[8], this.Matrix[9], this.Matrix[11]) / det;

            mOut[12] = -Det3x3(this.Matrix[4], this.Matrix[5], this.Matrix[6],
                           this.Matrix[8], this.Matrix[9], this.Matrix[10],
                           this.Matrix[12], this.Matrix[13], this.Matrix[14]) / det;
            mOut[13] = Det3x3(this.Matrix[0], this.Matrix[1], this.Matrix[2],
                          this.Matrix[8], this.Matrix[9], this.Matrix[10],
                          this.Matrix[12], this.Matrix[13], this.Matrix[14]) / det;
            mOut[14] = -Det3x3(this.Matrix[0], this.Matrix[1], this.Matrix[2],
                           this.Matrix[4], this.Matrix[5], this.Matrix[6],
                           this.Matrix[12], this.Matrix[13], this.Matrix[14]) / det;
            mOut[15] = Det3x3(this.Matrix[0], this.Matrix[1], this.Matrix[2],
                          this.Matrix[4], this.Matrix[5], this.Matrix[6],
                          this.Matrix[8], this.Matrix[9], this.Matrix[10]) / det;

            return mOut;
        }

        /// <summary>
        /// 현재 행렬의 역행렬(Inverse)을 반환합니다.
        /// 만약 행렬의 역행렬이 존재하지 않을 경우 예외를 발생시킵니다.
        /// </summary>
        /// <returns>역행렬이 계산된 결과 행렬</returns>
        /// <exception cref="InvalidOperationException">역행렬이 존재하지 않을 경우 발생</exception>
        /// <seealso cref="Flip"/>
        public Matrix3D Inverse()
        {
            // Returns a new matrix and leaves this one unchanged. Throws InvalidOperationException
            // under the same condition as GetInverse.
            return new Matrix3D(this.GetInverse());
        }
    }
}
