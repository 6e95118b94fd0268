using System;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A rotation as a unit quaternion (X, Y, Z vector part, W scalar part) that the control
    /// library hands to hosts in place of the core's <see cref="GalviTec.Quaternion"/>.
    /// </summary>
    public class Quaternion
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public float W { get; set; }

        /// <summary>
        /// The identity rotation (0, 0, 0, 1).
        /// </summary>
        public Quaternion()
        {
            W = 1f;
        }

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        internal Quaternion(GalviTec.Quaternion q)
        {
            X = q.X;
            Y = q.Y;
            Z = q.Z;
            W = q.W;
        }

        /// <summary>
        /// A new identity rotation on every read.
        /// </summary>
        public static Quaternion Identity
        {
            get { return new Quaternion(); }
        }

        /// <summary>
        /// The core's value with the same components.
        /// </summary>
        public GalviTec.Quaternion ToQuaternion()
        {
            return new GalviTec.Quaternion(X, Y, Z, W);
        }

        /// <summary>
        /// The shortest rotation that turns direction <paramref name="from"/> into direction
        /// <paramref name="to"/>. A null or zero direction gives the identity; opposite directions
        /// give a half turn about an axis perpendicular to <paramref name="from"/>.
        /// </summary>
        public static Quaternion FromToRotation(Vector3D from, Vector3D to)
        {
            if (from == null || to == null || from.IsZero() || to.IsZero())
                return new Quaternion();

            Vector3D a = from.GetNormalized();
            Vector3D b = to.GetNormalized();
            double dot = (double)a.X * b.X + (double)a.Y * b.Y + (double)a.Z * b.Z;

            if (dot >= 1.0 - 1e-6)
                return new Quaternion();

            if (dot <= -1.0 + 1e-6)
            {
                // Half turn: any axis perpendicular to a. Cross with X, or with Y when a is
                // (nearly) along X.
                double ax = 0.0, ay = -a.Z, az = a.Y;          // a × (1,0,0)
                if (ay * ay + az * az < 1e-12) { ax = a.Z; ay = 0.0; az = -a.X; } // a × (0,1,0)
                double len = Math.Sqrt(ax * ax + ay * ay + az * az);
                return new Quaternion((float)(ax / len), (float)(ay / len), (float)(az / len), 0f);
            }

            // q = (a × b, 1 + a·b), normalised.
            double cx = (double)a.Y * b.Z - (double)a.Z * b.Y;
            double cy = (double)a.Z * b.X - (double)a.X * b.Z;
            double cz = (double)a.X * b.Y - (double)a.Y * b.X;
            double w = 1.0 + dot;
            double n = Math.Sqrt(cx * cx + cy * cy + cz * cz + w * w);
            return new Quaternion((float)(cx / n), (float)(cy / n), (float)(cz / n), (float)(w / n));
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", X, Y, Z, W);
        }
    }
}
