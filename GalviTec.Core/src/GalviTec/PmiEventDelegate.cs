/*
 * Callback signature taking an unmanaged pointer to Pmi event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void PmiEventDelegate(viz.PmiEventArgs* A_0);
}
