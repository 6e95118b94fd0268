/*
 * Line stroke pattern: Solid is zero, Dashed is one, Dotted is two.
 */
namespace GalviTec
{
	public enum StrokePattern
	{
		Solid,
		Dashed,
		Dotted
	}
}
