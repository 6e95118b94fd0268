/*
 * Callback signature taking an unmanaged pointer to viz animation event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void AnimationEventDelegate(viz.AnimationEventArgs* A_0);
}
