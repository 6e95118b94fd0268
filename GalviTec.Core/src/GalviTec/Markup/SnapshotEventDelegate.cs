/*
 * Callback signature taking an unmanaged pointer to snapshot event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec.Markup
{
	internal unsafe delegate void SnapshotEventDelegate(viz.SnapshotEventArgs* A_0);
}
