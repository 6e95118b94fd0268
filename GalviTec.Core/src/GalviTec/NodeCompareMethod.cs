/*
 * Basis for comparing nodes: body bounding box is zero, body geometry is one.
 */
namespace GalviTec
{
	public enum NodeCompareMethod : byte
	{
		BodyNodeBoundingBox,
		BodyNodeGeometry
	}
}
