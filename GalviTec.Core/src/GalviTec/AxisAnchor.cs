/*
 * Byte-sized anchor along an axis: Min is zero, Center is one, Max is two.
 */
namespace GalviTec
{
	public enum AxisAnchor : byte
	{
		Min,
		Center,
		Max
	}
}
