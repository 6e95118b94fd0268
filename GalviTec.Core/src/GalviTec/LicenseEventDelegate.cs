/*
 * Callback signature taking an unmanaged pointer to license event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void LicenseEventDelegate(viz.LicenseEventArgs* A_0);
}
