namespace GalviTec.NET.Data
{
    /// <summary>
    /// Ready-made particle settings (see ParticleOptions).
    /// </summary>
    public enum ParticlePreset
    {
        Smoke,
        Steam,
        Sparks,
        Drip,
    }
}
