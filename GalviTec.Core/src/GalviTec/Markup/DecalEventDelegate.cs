/*
 * Callback signature taking an unmanaged pointer to decal event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec.Markup
{
	internal unsafe delegate void DecalEventDelegate(viz.DecalEventArgs* A_0);
}
