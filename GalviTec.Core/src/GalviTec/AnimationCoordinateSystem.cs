/*
 * Byte-sized choice of frame for animation actions: Local is zero, World is one.
 */
namespace GalviTec
{
	public enum AnimationCoordinateSystem : byte
	{
		Local,
		World
	}
}
