/*
 * Keyboard navigation actions as bytes: None is zero, walk actions are one to six, fly actions are
 * seven to twelve, and the two turns come last.
 */
namespace GalviTec
{
	public enum KeyActionType : byte
	{
		None,
		WalkForward,
		WalkBackward,
		WalkStrafeLeft,
		WalkStrafeRight,
		WalkElevateUp,
		WalkElevateDown,
		FlyForward,
		FlyBackward,
		FlyStrafeLeft,
		FlyStrafeRight,
		FlyElevateUp,
		FlyElevateDown,
		TurnLeft,
		TurnRight
	}
}
