/*
 * Callback signature taking an unmanaged pointer to measure event arguments.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec.Markup
{
	internal unsafe delegate void MeasureEventDelegate(viz.MeasureEventArgs* A_0);
}
