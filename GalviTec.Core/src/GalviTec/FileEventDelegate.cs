/*
 * Callback signature taking an unmanaged pointer to file event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	internal unsafe delegate void FileEventDelegate(viz.FileEventArgs* A_0);
}
