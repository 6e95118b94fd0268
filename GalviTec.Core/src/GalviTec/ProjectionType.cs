/*
 * Camera projection: Perspective is zero, Orthographic is one.
 */
namespace GalviTec
{
	public enum ProjectionType
	{
		Perspective,
		Orthographic
	}
}
