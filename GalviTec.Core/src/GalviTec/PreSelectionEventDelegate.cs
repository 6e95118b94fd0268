/*
 * Callback signature taking an unmanaged pointer to pre-selection event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void PreSelectionEventDelegate(viz.PreSelectionEventArgs* A_0);
}
