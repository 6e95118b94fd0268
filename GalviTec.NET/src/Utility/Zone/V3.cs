using System;

namespace GalviTec.NET.Utility.Zone
{
    /// <summary>
    /// 3차원 벡터 (double). Zone 메시/절단면 계산용. 벡터 연산은 <see cref="ZoneAnalyzer.Vec3"/> 의 것을 쓴다.
    /// </summary>
    internal struct V3
    {
        public double X, Y, Z;
        public V3(double x, double y, double z) { X = x; Y = y; Z = z; }

        /// <summary>
        /// Both conversions copy the three fields, so V3 can hand every vector operation to Vec3
        /// and take the result back implicitly.
        /// </summary>
        public static implicit operator ZoneAnalyzer.Vec3(V3 v) { return new ZoneAnalyzer.Vec3(v.X, v.Y, v.Z); }
        public static implicit operator V3(ZoneAnalyzer.Vec3 v) { return new V3(v.X, v.Y, v.Z); }

        public static V3 operator +(V3 a, V3 b) { return new V3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static V3 operator -(V3 a, V3 b) { return new V3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        /// <summary>
        /// Unary minus and division exist only on V3, since Vec3 defines neither.
        /// </summary>
        public static V3 operator -(V3 a) { return new V3(-a.X, -a.Y, -a.Z); }
        public static V3 operator *(V3 a, double s) { return new V3(a.X * s, a.Y * s, a.Z * s); }
        public static V3 operator *(double s, V3 a) { return a * s; }
        public static V3 operator /(V3 a, double s) { return new V3(a.X / s, a.Y / s, a.Z / s); }

        public double Dot(V3 b) { return ((ZoneAnalyzer.Vec3)this).Dot(b); }
        public V3 Cross(V3 b) { return ((ZoneAnalyzer.Vec3)this).Cross(b); }
        public double Length { get { return ((ZoneAnalyzer.Vec3)this).Length; } }
        /// <summary>길이 1e-12 미만은 영벡터가 된다.</summary>
        public V3 Normalized() { return ((ZoneAnalyzer.Vec3)this).Normalized(); }
        public static double Distance(V3 a, V3 b) { return ZoneAnalyzer.Vec3.Distance(a, b); }

        /// <summary>
        /// The numbers are formatted with the current culture, so the decimal separator can vary.
        /// </summary>
        public override string ToString() { return string.Format("({0}, {1}, {2})", X, Y, Z); }
    }
}
