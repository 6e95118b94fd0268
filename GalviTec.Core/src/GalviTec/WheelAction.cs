/*
 * Wheel actions numbered four and seven, matching the MouseActionType values of ZoomWheel and
 * Tilt.
 */
namespace GalviTec
{
	public enum WheelAction : byte
	{
		ZoomWheel = 4,
		Tilt = 7
	}
}
