/*
 * Callback signature taking an unmanaged pointer to grid event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void GridEventDelegate(viz.GridEventArgs* A_0);
}
