/*
 * Cursor actions reusing the MouseActionType numbers twelve to seventeen, skipping sixteen.
 */
namespace GalviTec
{
	public enum DiscreteAction : byte
	{
		CenterViewAtCursor = 12,
		SetPivotAtCursor,
		FitAtCursor,
		PickAtCursor,
		ShowContextMenu = 17
	}
}
