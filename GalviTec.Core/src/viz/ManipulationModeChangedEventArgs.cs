namespace viz
{
    /// <summary>
    /// Adds no data, so handlers get only what ViewEventArgs carries.
    /// </summary>
    public unsafe partial struct ManipulationModeChangedEventArgs
    {
    }
}
