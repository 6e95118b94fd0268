/*
 * Callback signature taking an unmanaged pointer to note event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec.Markup
{
	internal unsafe delegate void NoteEventDelegate(viz.NoteEventArgs* A_0);
}
