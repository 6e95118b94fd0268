/*
 * Callback signature taking an unmanaged pointer to transform manipulator event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void TransformManipulatorEventDelegate(viz.TransformManipulatorEventArgs* A_0);
}
