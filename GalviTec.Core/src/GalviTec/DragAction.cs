/*
 * Drag actions whose explicit numbers equal the values of the same-named MouseActionType members.
 */
namespace GalviTec
{
	public enum DragAction : byte
	{
		Orbit = 1,
		Pan,
		ZoomDrag,
		Roll = 5,
		LookAround,
		WalkRate = 8,
		FlyRate,
		WalkElevateRate,
		FlyElevateRate,
		PickInRegion = 16
	}
}
