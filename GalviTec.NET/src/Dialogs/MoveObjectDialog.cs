using System;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Moves the selected objects by an offset typed or stepped per axis. Every change is reported at once through OnMoveObjectEvent, so the objects follow while the dialog is open; Translation is the total offset since it opened.
    /// </summary>
    internal class MoveObjectDialog : AxisStepDialog
    {
        /// <summary>
        /// Raised each time one of the values changes; the sender is the dialog.
        /// </summary>
        public event Action<object> OnMoveObjectEvent;

        /// <summary>
        /// Total offset per axis, in model units.
        /// </summary>
        public Vector3 Translation => Values;

        /// <param name="interval">Step of the arrows, in model units.</param>
        /// <param name="translation">Offset shown when the dialog opens.</param>
        /// <param name="boundingBox">Box of the model; each value may reach ten times its largest side.</param>
        public MoveObjectDialog(int interval, Vector3 translation, BoundingBox3 boundingBox) : base("Move", "Step", 1000000m)
        {
            Vector3 size = boundingBox.Max - boundingBox.Min;
            float extent = Math.Max(Math.Abs(size.X), Math.Max(Math.Abs(size.Y), Math.Abs(size.Z)));
            decimal limit = float.IsNaN(extent) || float.IsInfinity(extent) ? 0m : (decimal)extent * 10m;
            SetValues(Math.Max(1000000m, Math.Min(limit, 1000000000000m)), interval, translation);
        }

        protected override void OnValueChanged()
        {
            OnMoveObjectEvent?.Invoke(this);
        }
    }
}
