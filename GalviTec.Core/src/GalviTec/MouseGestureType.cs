/*
 * Byte-sized mouse gestures, from Press at zero through WheelScroll at five.
 */
namespace GalviTec
{
	public enum MouseGestureType : byte
	{
		Press,
		Drag,
		Click,
		DoubleClick,
		LongPress,
		WheelScroll
	}
}
