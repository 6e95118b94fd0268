/*
 * Callback signature taking an unmanaged pointer to node event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void NodeEventDelegate(viz.NodeEventArgs* A_0);
}
