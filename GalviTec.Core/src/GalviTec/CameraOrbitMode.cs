/*
 * Camera orbit behaviours, numbered from Free at zero through Arcball at three.
 */
namespace GalviTec
{
	public enum CameraOrbitMode
	{
		Free,
		FixedUp,
		Trackball,
		Arcball
	}
}
