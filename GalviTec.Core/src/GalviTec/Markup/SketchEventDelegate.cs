/*
 * Callback signature taking an unmanaged pointer to sketch event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec.Markup
{
	internal unsafe delegate void SketchEventDelegate(viz.SketchEventArgs* A_0);
}
