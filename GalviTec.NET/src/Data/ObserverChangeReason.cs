namespace GalviTec.NET.Data
{
    /// <summary>
    /// What changed on an observer when its Changed event fires.
    /// </summary>
    public enum ObserverChangeReason
    {
        Name,
        Position,
        Direction,
        Size,
        SightOptions,
    }
}
