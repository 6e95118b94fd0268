/*
 * Mouse navigation actions numbered zero to seventeen; DragAction, DiscreteAction and WheelAction
 * reuse these numbers.
 */
namespace GalviTec
{
	public enum MouseActionType : byte
	{
		None,
		Orbit,
		Pan,
		ZoomDrag,
		ZoomWheel,
		Roll,
		LookAround,
		Tilt,
		WalkRate,
		FlyRate,
		WalkElevateRate,
		FlyElevateRate,
		CenterViewAtCursor,
		SetPivotAtCursor,
		FitAtCursor,
		PickAtCursor,
		PickInRegion,
		ShowContextMenu
	}
}
