/*
 * Callback signature for input-handler deactivation, receiving a single unmanaged pointer
 * argument.
 */
using std;
using System.Runtime.CompilerServices;
using System.Security;

namespace GalviTec
{
	internal unsafe delegate void InputHandlerDeactivatedEventDelegate(sx* A_0);
}
