/*
 * Source of grid line labels: None is zero, grid or world coordinates follow, and Custom is three.
 */
namespace GalviTec
{
	public enum GridLineLabelType
	{
		None,
		GridCoordinate,
		WorldCoordinate,
		Custom
	}
}
