using System;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Rotates the selected objects by angles typed or stepped per axis. Every change is reported at once through OnRotateObjectEvent; Rotation is the total angle since the dialog opened.
    /// </summary>
    internal class RotateObjectDialog : AxisStepDialog
    {
        /// <summary>
        /// Raised each time one of the values changes; the sender is the dialog.
        /// </summary>
        public event Action<object> OnRotateObjectEvent;

        /// <summary>
        /// Total angle per axis, in degrees.
        /// </summary>
        public Vector3 Rotation => Values;

        /// <param name="rotation">Angles in degrees shown when the dialog opens.</param>
        /// <param name="angle">Step of the arrows, in degrees.</param>
        public RotateObjectDialog(Vector3 rotation, int angle) : base("Rotate", "Step (°)", 360m)
        {
            SetValues(360m, angle, rotation);
        }

        protected override void OnValueChanged()
        {
            OnRotateObjectEvent?.Invoke(this);
        }
    }
}
