/*
 * Adds pan and rotation control flags to the view settings, read and written at fixed offsets
 * under the explicit layout declared in the main part.
 */
using System.Runtime.InteropServices;

namespace viz
{
    public partial struct ViewSettings
    {
        [FieldOffset(173)] private bool panControlEnabled;
        [FieldOffset(196)] private bool rotationControlEnabled;

        public bool PanControlEnabled
        {
            get { return panControlEnabled; }
            set { panControlEnabled = value; }
        }

        public bool RotationControlEnabled
        {
            get { return rotationControlEnabled; }
            set { rotationControlEnabled = value; }
        }
    }
}
