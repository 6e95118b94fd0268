/*
 * Shape primitive kinds, from Point at zero through Mesh at seven.
 */
namespace GalviTec
{
	public enum ShapeType
	{
		Point,
		LineSegment,
		LineSegments,
		Polyline,
		Triangle,
		Rectangle,
		Circle,
		Mesh
	}
}
