namespace GalviTec.NET.Data
{
    /// <summary>
    /// World position of a frame notation (e.g. "FR12+150") along one axis. IsSuccess is false when
    /// the notation could not be resolved; Message then says why (empty when nothing is known).
    /// </summary>
    public class FramePosition
    {
        internal Core VIZCore;

        public bool IsSuccess { get; private set; }
        public Axis Axis { get; private set; }
        /// <summary>World coordinate along Axis.</summary>
        public float Position { get; private set; }
        public string Message { get; private set; }

        public FramePosition()
        {
            Message = string.Empty;
        }

        internal FramePosition(Core vizcore, string message)
        {
            VIZCore = vizcore;
            Message = message ?? string.Empty;
        }

        internal FramePosition(Core vizcore, bool success, Axis axis, float position)
        {
            VIZCore = vizcore;
            IsSuccess = success;
            Axis = axis;
            Position = position;
            Message = string.Empty;
        }

        public override string ToString()
        {
            return IsSuccess ? string.Format("{0}={1}", Axis, Position) : Message;
        }
    }
}
