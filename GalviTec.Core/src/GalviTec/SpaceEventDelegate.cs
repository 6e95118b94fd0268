/*
 * Callback signature taking an unmanaged pointer to space event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void SpaceEventDelegate(viz.SpaceEventArgs* A_0);
}
