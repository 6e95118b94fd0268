namespace GalviTec.NET.Data
{
    /// <summary>
    /// Surface area, volume and centre of volume of one or more objects, summed over their
    /// meshes. Default values (zero, empty centre) when nothing was measured.
    /// </summary>
    public struct GeometryResult
    {
        private readonly Vector3D _CenterOfVolume;

        public GeometryResult(double area, double volume, Vector3D centerOfVolume)
        {
            Area = area;
            Volume = volume;
            _CenterOfVolume = centerOfVolume;
        }

        /// <summary>Surface area.</summary>
        public double Area { get; }

        /// <summary>Enclosed volume.</summary>
        public double Volume { get; }

        /// <summary>Centre of volume; a zero vector when nothing was measured.</summary>
        public Vector3D CenterOfVolume { get { return _CenterOfVolume ?? new Vector3D(); } }

        public override string ToString()
        {
            return string.Format("Area={0}, Volume={1}, CenterOfVolume={2}", Area, Volume, CenterOfVolume);
        }
    }
}
