/*
 * Callback signature taking an unmanaged pointer to node group event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void NodeGroupEventDelegate(viz.NodeGroupEventArgs* A_0);
}
