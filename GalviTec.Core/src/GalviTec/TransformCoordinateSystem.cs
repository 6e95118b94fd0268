/*
 * Reference frame for transforms: Local is zero, World is one.
 */
namespace GalviTec
{
	public enum TransformCoordinateSystem
	{
		Local,
		World
	}
}
