/*
 * Callback signature taking an unmanaged pointer to view event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void ViewEventDelegate(viz.ViewEventArgs* A_0);
}
