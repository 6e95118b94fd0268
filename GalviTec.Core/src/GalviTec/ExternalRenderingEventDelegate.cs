/*
 * Callback signature taking an unmanaged pointer to external-rendering event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void ExternalRenderingEventDelegate(viz.ExternalRenderingEventArgs* A_0);
}
