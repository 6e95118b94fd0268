namespace GalviTec.NET.Data
{
    /// <summary>
    /// A planar face found by snapping: its plane's normal and the plane itself.
    /// </summary>
    public class Facet
    {
        /// <summary>Unit normal of the face's plane; null when no plane was found.</summary>
        public Vector3D Normal { get; set; }
        /// <summary>Distance term D of the plane equation Ax + By + Cz + D = 0.</summary>
        public float D { get; set; }

        public Facet()
        {
        }

        /// <summary>
        /// An invalid plane (e.g. default) gives a null normal.
        /// </summary>
        internal Facet(Plane3 plane)
        {
            if (!plane.IsValid) return;
            Normal = new Vector3D(plane.Normal);
            D = plane.D;
        }
    }
}
