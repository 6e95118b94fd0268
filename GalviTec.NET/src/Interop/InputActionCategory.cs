using System;
using System.Windows.Forms;

namespace GalviTec.NET.Interop
{
    /// <summary>
    /// Defines the Input Action category.
    /// </summary>
    internal enum InputActionCategory
    {
        /// <summary>
        /// Drag specification, categories like 'Rotation', 'Pan', and 'Zoom'.
        /// </summary>
        Drag,

        /// <summary>
        /// Discrete specification, categories like 'Panning', 'Selection', and 'Snapshot'.
        /// </summary>
        Discrete,

        /// <summary>
        /// Wheel Description, category 'Zoom'.
        /// </summary>
        Wheel,

        /// <summary>
        /// Key Description.
        /// </summary>
        Key,
    }
}
