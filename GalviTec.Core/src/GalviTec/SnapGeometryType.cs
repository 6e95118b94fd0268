/*
 * Byte-sized snap targets: None is zero, then Point, Edge and Circle, with Plane at four.
 */
namespace GalviTec
{
	public enum SnapGeometryType : byte
	{
		None,
		Point,
		Edge,
		Circle,
		Plane
	}
}
