/*
 * Callback signature taking an unmanaged pointer to animation playback event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void AnimationPlaybackEventDelegate(viz.AnimationPlaybackEventArgs* A_0);
}
