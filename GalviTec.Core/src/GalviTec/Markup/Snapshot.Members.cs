namespace GalviTec.Markup
{
    public sealed partial class Snapshot
    {
        /// <summary>
        /// Restores the snapshot's camera in the view; duration is the time the engine would animate the
        /// camera move over (the camera moves at once, as Camera.Fit does).
        /// </summary>
        public void Restore(global::GalviTec.View view, global::System.TimeSpan duration)
        {
            if (duration < global::System.TimeSpan.Zero)
                throw new global::System.ArgumentOutOfRangeException(nameof(duration));
            Restore(view);
        }
    }
}
