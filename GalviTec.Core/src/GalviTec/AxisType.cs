/*
 * Names the three coordinate axes: X is zero, Y is one, Z is two.
 */
namespace GalviTec
{
	public enum AxisType
	{
		X,
		Y,
		Z
	}
}
