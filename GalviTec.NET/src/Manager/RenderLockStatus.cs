namespace GalviTec.NET.Data
{
    /// <summary>
    /// Snapshot of the render-lock counters of a core, for debugging. All zero means nothing holds
    /// rendering back.
    /// </summary>
    public class RenderLockStatus
    {
        /// <summary>View batches begun and not yet ended.</summary>
        public int ViewBatchDebt { get; internal set; }

        /// <summary>Update locks taken and not yet released.</summary>
        public int UpdateDebt { get; internal set; }

        /// <summary>Nesting depth of command locks.</summary>
        public int CommandLockDepth { get; internal set; }

        /// <summary>True when some counter is not zero.</summary>
        public bool IsLocked { get { return ViewBatchDebt != 0 || UpdateDebt != 0 || CommandLockDepth != 0; } }

        public override string ToString()
        {
            return string.Format("ViewBatchDebt={0}, UpdateDebt={1}, CommandLockDepth={2}", ViewBatchDebt, UpdateDebt, CommandLockDepth);
        }
    }
}
