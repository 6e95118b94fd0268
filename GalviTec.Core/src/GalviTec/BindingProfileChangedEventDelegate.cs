/*
 * Parameterless callback signature for binding-profile change notifications; the callback receives
 * no data.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace GalviTec
{
	internal delegate void BindingProfileChangedEventDelegate();
}
