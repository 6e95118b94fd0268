/*
 * Callback signature taking an unmanaged pointer to view context menu arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void ViewContextMenuEventDelegate(viz.ViewContextMenuEventArgs* A_0);
}
