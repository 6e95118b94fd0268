namespace GalviTec.NET.Data
{
    /// <summary>
    /// Capacity snapshot of the effect manager (EffectManager.Capacity). Nothing in the control
    /// library reads a member of it yet; it is kept as the object hosts receive.
    /// </summary>
    public class EffectCapacity
    {
    }
}
