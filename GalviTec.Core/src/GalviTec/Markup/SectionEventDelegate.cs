/*
 * Callback signature taking an unmanaged pointer to section event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec.Markup
{
	internal unsafe delegate void SectionEventDelegate(viz.SectionEventArgs* A_0);
}
