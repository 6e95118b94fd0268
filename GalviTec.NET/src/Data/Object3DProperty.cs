using System.ComponentModel;
using GalviTec;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Holds geometry-level property values (bounding box, center point, surface area, volume)
    /// for a single 3D object.
    /// </summary>
    public class Object3DProperty : VIZCoreBase
    {
        /// <summary>
        /// Measurements are stored as text already rounded to two decimals in the current culture's
        /// number format. Consumers must parse them back, and only the raw fields keep more
        /// precision.
        /// </summary>
        internal string _PartName;
        internal string _AssemblyPath;
        internal SizeToAxis _SizeAxis;
        internal Vertex3D _CenterPoint;
        internal Vertex3D _MaxPoint;
        internal Vertex3D _MinPoint;
        internal string _SurfaceArea;
        internal string _SurfaceAreaRawData;
        internal string _Volume;
        internal Vector3D _VolumeCenterPoint;
        internal string _VolumeRawData;
        internal ulong _TriangleCount;

        /// <summary>
        /// Gets the node name of the 3D object.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public string PartName
        {
            get { return _PartName; }
        }

        /// <summary>
        /// Gets the full name tree path in the assembly hierarchy.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public string AssemblyPath
        {
            get { return _AssemblyPath; }
        }

        /// <summary>
        /// Gets the measured size of the 3D object along the X, Y, and Z axes.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public SizeToAxis SizeAxis
        {
            get { return _SizeAxis; }
        }

        /// <summary>
        /// Gets the geometric center point of the 3D object.
        /// </summary>
        [Description(""), ReadOnly(true), TypeConverter(typeof(ExpandableObjectConverter))]
        public Vertex3D CenterPoint
        {
            get { return _CenterPoint; }
        }

        /// <summary>
        /// Gets the maximum bounding box point of the 3D object.
        /// </summary>
        [Description(""), ReadOnly(true), TypeConverter(typeof(ExpandableObjectConverter))]
        public Vertex3D MaxPoint
        {
            get { return _MaxPoint; }
        }

        /// <summary>
        /// Gets the minimum bounding box point of the 3D object.
        /// </summary>
        [Description(""), ReadOnly(true), TypeConverter(typeof(ExpandableObjectConverter))]
        public Vertex3D MinPoint
        {
            get { return _MinPoint; }
        }

        /// <summary>
        /// Gets the total surface area of the 3D object.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public string SurfaceArea
        {
            get { return _SurfaceArea; }
        }

        /// <summary>
        /// Gets the total surface area as a raw string.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public string SurfaceAreaRawData
        {
            get { return _SurfaceAreaRawData; }
        }

        /// <summary>
        /// Gets the total volume of the 3D object.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public string Volume
        {
            get { return _Volume; }
        }

        /// <summary>
        /// Gets the center point of the volume.
        /// </summary>
        [Description(""), ReadOnly(true), TypeConverter(typeof(ExpandableObjectConverter))]
        public Vector3D VolumeCenterPoint
        {
            get { return _VolumeCenterPoint; }
        }

        /// <summary>
        /// Gets the total volume as a raw string.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public string VolumeRawData
        {
            get { return _VolumeRawData; }
        }

        /// <summary>
        /// Gets the total number of polygon triangles in the 3D object.
        /// </summary>
        [Description(""), ReadOnly(true)]
        public ulong TriangleCount
        {
            get { return _TriangleCount; }
        }

        /// <summary>
        /// Initializes an empty <see cref="Object3DProperty"/> instance.
        /// </summary>
        public Object3DProperty()
            : base(null)
        {
            // The parameterless instance has no core and leaves the two raw-data fields null.
            _PartName = "";
            _AssemblyPath = "";
            _CenterPoint = new Vertex3D("0.00", "0.00", "0.00");
            _MinPoint = new Vertex3D("0.00", "0.00", "0.00");
            _MaxPoint = new Vertex3D("0.00", "0.00", "0.00");
            _SizeAxis = new SizeToAxis("0.00", "0.00", "0.00");
            _SurfaceArea = "0.00";
            _Volume = "0.00";
            _VolumeCenterPoint = new Vector3D("0.00", "0.00", "0.00");
            _TriangleCount = 0;
        }

        internal Object3DProperty(Core vizcore, string name, string nodePath, BoundingBox3 boundbox, NodeGeometryProperty property)
            : base(vizcore)
        {
            _PartName = name;
            _AssemblyPath = nodePath;
            // The size on each axis is max minus min; a box from X = -10 to X = 30 gives "40.00".
            _SizeAxis = new SizeToAxis(
                (boundbox.Max.X - boundbox.Min.X).ToString("0.00"),
                (boundbox.Max.Y - boundbox.Min.Y).ToString("0.00"),
                (boundbox.Max.Z - boundbox.Min.Z).ToString("0.00"));
            _CenterPoint = new Vertex3D(boundbox.Center.X.ToString("0.00"), boundbox.Center.Y.ToString("0.00"), boundbox.Center.Z.ToString("0.00"));
            _MinPoint = new Vertex3D(boundbox.Min.X.ToString("0.00"), boundbox.Min.Y.ToString("0.00"), boundbox.Min.Z.ToString("0.00"));
            _MaxPoint = new Vertex3D(boundbox.Max.X.ToString("0.00"), boundbox.Max.Y.ToString("0.00"), boundbox.Max.Z.ToString("0.00"));
            // Surface area is scaled down by 1,000,000 before rounding, so 2,500,000 becomes
            // "2.50". The raw field keeps the unscaled value with six decimals, "2500000.000000".
            float surfacearea = property.SurfaceArea / 1000000.0f;
            this._SurfaceArea = surfacearea.ToString("0.00");
            this._SurfaceAreaRawData = property.SurfaceArea.ToString("0.000000");
            // Volume is scaled down by 1,000,000,000, so 3,000,000,000 becomes "3.00". The raw
            // field again keeps the unscaled value.
            float volume = property.Volume / 1000000000.0f;
            this._Volume = volume.ToString("0.00");
            this._VolumeRawData = property.Volume.ToString("0.000000");
            this._VolumeCenterPoint = new Vector3D(property.CenterOfVolume.X.ToString("0.00"), property.CenterOfVolume.Y.ToString("0.00"), property.CenterOfVolume.Z.ToString("0.00"));
            this._TriangleCount = property.TriangleCount;
        }

        /// <summary>
        /// Returns the bounding box of this object as a <see cref="BoundBox3D"/>.
        /// </summary>
        public BoundBox3D GetBoundBox()
        {
            // Built from the stored min and max points, which were rounded to two decimals when
            // this object was created.
            return new BoundBox3D() { MinX = MinPoint.X, MinY = MinPoint.Y, MinZ = MinPoint.Z, MaxX = MaxPoint.X, MaxY = MaxPoint.Y, MaxZ = MaxPoint.Z };
        }
    }
}
