/*
 * Callback signature taking an unmanaged pointer to spatial selection event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void SpatialSelectionEventDelegate(viz.SpatialSelectionEventArgs* A_0);
}
