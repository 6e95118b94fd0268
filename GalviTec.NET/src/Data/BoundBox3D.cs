using System;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// An axis-aligned box given by its minimum and maximum corners in world coordinates. The
    /// centre and lengths are computed from the corners on every read.
    /// </summary>
    public class BoundBox3D
    {
        /// <summary>
        /// How a node's box stands to a query box.
        /// </summary>
        public enum BoxRelation
        {
            None,
            Disjoint,
            Touch,
            Overlap,
            Intersect,
            Equal,
            Contain,
            Within,
            WithinOnly,
            Inside,
            Part,
            PartOnly,
        }

        public float MinX { get; set; }
        public float MinY { get; set; }
        public float MinZ { get; set; }
        public float MaxX { get; set; }
        public float MaxY { get; set; }
        public float MaxZ { get; set; }

        public float CenterX { get { return (MinX + MaxX) * 0.5f; } }
        public float CenterY { get { return (MinY + MaxY) * 0.5f; } }
        public float CenterZ { get { return (MinZ + MaxZ) * 0.5f; } }

        public float LengthX { get { return MaxX - MinX; } }
        public float LengthY { get { return MaxY - MinY; } }
        public float LengthZ { get { return MaxZ - MinZ; } }

        /// <summary>
        /// The longest of <see cref="LengthX"/>, <see cref="LengthY"/> and <see cref="LengthZ"/>.
        /// </summary>
        public float MaxLength { get { return Math.Max(LengthX, Math.Max(LengthY, LengthZ)); } }

        #region Ctors

        /// <summary>
        /// A box with both corners at the origin (invalid for <see cref="IsValid(bool)"/> with
        /// false).
        /// </summary>
        public BoundBox3D()
        {
        }

        public BoundBox3D(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
        {
            MinX = minX; MinY = minY; MinZ = minZ;
            MaxX = maxX; MaxY = maxY; MaxZ = maxZ;
        }

        /// <summary>
        /// Corners given as text (e.g. from text boxes); text that is not a number gives 0.
        /// </summary>
        public BoundBox3D(string minX, string minY, string minZ, string maxX, string maxY, string maxZ)
            : this(Vector3D.ParseComponent(minX), Vector3D.ParseComponent(minY), Vector3D.ParseComponent(minZ),
                   Vector3D.ParseComponent(maxX), Vector3D.ParseComponent(maxY), Vector3D.ParseComponent(maxZ))
        {
        }

        public BoundBox3D(Vertex3D min, Vertex3D max)
        {
            if (min != null) { MinX = min.X; MinY = min.Y; MinZ = min.Z; }
            if (max != null) { MaxX = max.X; MaxY = max.Y; MaxZ = max.Z; }
        }

        /// <summary>
        /// A box of the given lengths about <paramref name="center"/>. Example: lengths 10, 20, 30
        /// about (0,0,0) give min (-5,-10,-15) and max (5,10,15).
        /// </summary>
        public BoundBox3D(Vertex3D center, float lengthX, float lengthY, float lengthZ)
        {
            float cx = center != null ? center.X : 0f;
            float cy = center != null ? center.Y : 0f;
            float cz = center != null ? center.Z : 0f;
            MinX = cx - lengthX * 0.5f; MaxX = cx + lengthX * 0.5f;
            MinY = cy - lengthY * 0.5f; MaxY = cy + lengthY * 0.5f;
            MinZ = cz - lengthZ * 0.5f; MaxZ = cz + lengthZ * 0.5f;
        }

        /// <summary>
        /// A copy of the core's box.
        /// </summary>
        public BoundBox3D(BoundingBox3 box)
        {
            MinX = box.Min.X; MinY = box.Min.Y; MinZ = box.Min.Z;
            MaxX = box.Max.X; MaxY = box.Max.Y; MaxZ = box.Max.Z;
        }

        #endregion

        /// <summary>
        /// Sets both corners from three-element arrays (x, y, z). A null or short array leaves
        /// that corner unchanged.
        /// </summary>
        public void Set(float[] min, float[] max)
        {
            if (min != null && min.Length >= 3) { MinX = min[0]; MinY = min[1]; MinZ = min[2]; }
            if (max != null && max.Length >= 3) { MaxX = max[0]; MaxY = max[1]; MaxZ = max[2]; }
        }

        public Vertex3D GetVertexMin()
        {
            return new Vertex3D(MinX, MinY, MinZ);
        }

        public Vertex3D GetVertexMax()
        {
            return new Vertex3D(MaxX, MaxY, MaxZ);
        }

        public Vertex3D GetCenter()
        {
            return new Vertex3D(CenterX, CenterY, CenterZ);
        }

        /// <summary>
        /// True when the minimum corner does not exceed the maximum on any axis and no value is
        /// NaN. With <paramref name="allowEmpty"/> false, a box that is flat along any axis (for
        /// example the default box at the origin) is invalid too.
        /// </summary>
        public bool IsValid(bool allowEmpty = true)
        {
            if (float.IsNaN(MinX) || float.IsNaN(MinY) || float.IsNaN(MinZ) ||
                float.IsNaN(MaxX) || float.IsNaN(MaxY) || float.IsNaN(MaxZ))
                return false;
            if (allowEmpty)
                return MinX <= MaxX && MinY <= MaxY && MinZ <= MaxZ;
            return MinX < MaxX && MinY < MaxY && MinZ < MaxZ;
        }

        /// <summary>
        /// The core's box with the same corners.
        /// </summary>
        public BoundingBox3 ToBoundingBox3()
        {
            return new BoundingBox3(new Vector3(MinX, MinY, MinZ), new Vector3(MaxX, MaxY, MaxZ));
        }
    }
}
