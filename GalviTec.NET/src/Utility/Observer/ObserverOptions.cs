namespace GalviTec.NET.Data
{
    /// <summary>
    /// Conditions of one sight analysis: the observer's eye position, an optional cone (direction
    /// and half angle; no direction or angle 0 means the whole sphere), the ray reach and the
    /// angular step between rays.
    /// </summary>
    public class ObserverOptions
    {
        public Vector3D Position { get; set; }
        public Vector3D ConeDirection { get; set; }
        public double ConeAngleDeg { get; set; } = 30.0;
        public double MaxDistanceMm { get; set; } = 10000.0;
        public double AngularStepDeg { get; set; } = 1.0;
        /// <summary>Reuse the obstacle triangles gathered by the previous analysis.</summary>
        public bool UseObstacleCache { get; set; }

        /// <summary>A copy whose vectors are copies too, so the caller can change it during an analysis.</summary>
        public ObserverOptions Clone()
        {
            ObserverOptions o = (ObserverOptions)MemberwiseClone();
            if (Position != null) o.Position = new Vector3D(Position.X, Position.Y, Position.Z);
            if (ConeDirection != null) o.ConeDirection = new Vector3D(ConeDirection.X, ConeDirection.Y, ConeDirection.Z);
            return o;
        }
    }
}
