namespace GalviTec.NET.Data
{
    /// <summary>
    /// Explode parameters handed between the explode manager, its dialog and the explode
    /// animations. ExplodeManager.SetExplodeSetting checks the ranges.
    /// </summary>
    public class ExplodeSetting
    {
        /// <summary>Radial or directional explosion.</summary>
        public ExplodeMode Mode { get; set; } = ExplodeMode.Radial;

        /// <summary>Direction of a directional explosion.</summary>
        public Vector3D Direction { get; set; } = new Vector3D(0, 0, 1);

        /// <summary>Distance ratio, 0 to 4.</summary>
        public float DistanceRatio { get; set; } = 0.5f;

        /// <summary>Decay of the distance per tree level, 0 to 1.</summary>
        public float LevelDistanceDecay { get; set; } = 0.5f;
    }
}
