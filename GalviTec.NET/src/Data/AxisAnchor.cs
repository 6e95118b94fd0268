/*
 * Picks the minimum, center or maximum of an axis range as anchor.
 */
namespace GalviTec.NET.Data
{
	public enum AxisAnchor
	{
		Min,
		Center,
		Max
	}
}
