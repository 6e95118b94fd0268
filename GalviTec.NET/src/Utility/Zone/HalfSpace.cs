using System;

namespace GalviTec.NET.Utility.Zone
{
    /// <summary>
    /// 반공간 N·p ≤ D. N 은 바깥쪽 법선, D 는 원점에서의 오프셋(N 단위 길이일 때 거리).
    /// </summary>
    internal struct HalfSpace
    {
        public V3 N;
        public double D;

        public HalfSpace(V3 n, double d) { N = n; D = d; }

        /// <summary>점의 부호 거리 N·p − D: 안쪽은 음수, 평면 위는 0, 바깥은 양수.</summary>
        public double SignedDistance(V3 p) { return N.Dot(p) - D; }

        public bool Contains(V3 p, double tolerance = 0) { return SignedDistance(p) <= tolerance; }
    }
}
