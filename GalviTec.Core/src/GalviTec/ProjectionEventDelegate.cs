/*
 * Callback signature taking an unmanaged pointer to projection event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void ProjectionEventDelegate(viz.ProjectionEventArgs* A_0);
}
