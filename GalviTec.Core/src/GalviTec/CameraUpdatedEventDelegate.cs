/*
 * Callback signature taking an unmanaged pointer to camera-updated event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void CameraUpdatedEventDelegate(viz.CameraUpdatedEventArgs* A_0);
}
