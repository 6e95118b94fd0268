/*
 * Callback signature taking an unmanaged pointer to manipulation-mode-changed event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void ManipulationModeChangedEventDelegate(viz.ManipulationModeChangedEventArgs* args);
}
