/*
 * Callback signature taking an unmanaged pointer to measure-creation event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec.Markup
{
	internal unsafe delegate void MeasureCreationEventDelegate(viz.MeasureCreationEventArgs* A_0);
}
