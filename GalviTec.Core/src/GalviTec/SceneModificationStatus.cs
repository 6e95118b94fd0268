/*
 * Outcome of a scene change: Applied is zero, followed by three other statuses.
 */
namespace GalviTec
{
	public enum SceneModificationStatus
	{
		Applied,
		ExclusiveModeActive,
		Rejected,
		ShapeStorageFailure
	}
}
