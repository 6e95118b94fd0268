/*
 * Callback signature taking an unmanaged pointer to scene tree event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void SceneTreeEventDelegate(viz.SceneTreeEventArgs* A_0);
}
