/*
 * Outcome of a spatial selection: Completed is zero, Cancelled is one.
 */
namespace GalviTec
{
	public enum SpatialSelectionStatus
	{
		Completed,
		Cancelled
	}
}
