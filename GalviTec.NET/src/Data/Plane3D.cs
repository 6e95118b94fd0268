/*
 * Wraps an interop Plane3 and forwards every coefficient read and write to it, building the normal
 * vector on demand from the wrapped plane. Constructors accept raw coefficients, a point with a
 * normal, or an existing Plane3. Equality and hashing look only at the wrapped plane, so two
 * separate Plane3D instances with the same plane compare equal.
 */
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 공간상에 3차원 벡터(Normal vector)를 가지고 무한히 뻗어나가는 평면
    /// </summary>
    public class Plane3D
    {
        internal Plane3 _plane;

        #region Public Properties

        /// <summary>
        /// 평면 방정식
        /// </summary>
        public float A { get { return _plane.A; } set { _plane.A = value; } }
        public float B { get { return _plane.B; } set { _plane.B = value; } }
        public float C { get { return _plane.C; } set { _plane.C = value; } }
        public float D { get { return _plane.D; } set { _plane.D = value; } }

        /// <summary>
        /// 평면 법선벡터
        /// </summary>
        public Vector3D Normal
        {
            get
            {
                var normal = _plane.Normal;
                return new Vector3D(normal.X, normal.Y, normal.Z);
            }
        }

        #endregion

        #region Ctors

        public Plane3D()
        {
            // The coefficients A=0, B=1, C=0, D=0 describe the plane y = 0 in Ax + By + Cz + D = 0
            // form.
            _plane = new Plane3(0f, 1f, 0f, 0f);
        }

        public Plane3D(float a, float b, float c, float d)
        {
            _plane = new Plane3(a, b, c, d);
        }

        public Plane3D(Vector3D point, Vector3D normal)
        {
            _plane = new Plane3(point.ToVector3(), normal.ToVector3());
        }

        public Plane3D(Vertex3D point, Vector3D normal)
        {
            _plane = new Plane3(new Vector3(point.X, point.Y, point.Z), normal.ToVector3());
        }

        internal Plane3D(Plane3 plane)
        {
            _plane = plane;
        }

        #endregion

        public static bool operator ==(Plane3D p1, Plane3D p2)
        {
            // ReferenceEquals is used because == here would call this operator again. Two nulls
            // compare equal, and exactly one null compares unequal.
            if (ReferenceEquals(p1, null) && ReferenceEquals(p2, null))
                return true;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null))
                return false;
            return p1._plane == p2._plane;
        }

        public static bool operator !=(Plane3D p1, Plane3D p2)
        {
            if (ReferenceEquals(p1, null) && ReferenceEquals(p2, null))
                return false;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null))
                return true;
            return p1._plane != p2._plane;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Plane3D;
            // The as cast gives null for objects that are not a Plane3D. The != then goes through
            // the overloaded operator, which handles null without recursing.
            return other != null && this._plane == other._plane;
        }

        public bool Equals(Plane3D other)
        {
            // This calls the overloaded operator==, which is true only when other is null, because
            // this is never null here.
            if (other == null)
                return false;
            return this._plane == other._plane;
        }

        public override int GetHashCode()
        {
            // Hashes the wrapped plane, matching Equals, which also compares only _plane.
            return _plane.GetHashCode();
        }

        public override string ToString()
        {
            return _plane.ToString();
        }

        internal Plane3 ToPlane3()
        {
            return _plane;
        }
    }
}
