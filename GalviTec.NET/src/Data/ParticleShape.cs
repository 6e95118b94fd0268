namespace GalviTec.NET.Data
{
    /// <summary>
    /// How a particle is drawn: a dot, or a short streak along its velocity.
    /// </summary>
    public enum ParticleShape
    {
        Point,
        Streak,
    }
}
