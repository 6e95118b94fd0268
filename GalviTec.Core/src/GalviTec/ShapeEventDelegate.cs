/*
 * Callback signature taking an unmanaged pointer to shape event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void ShapeEventDelegate(viz.ShapeEventArgs* A_0);
}
