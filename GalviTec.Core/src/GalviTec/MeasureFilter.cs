/*
 * Measure filter: All is zero, None is one, LocatedInModelSpace is two.
 */
namespace GalviTec
{
	public enum MeasureFilter
	{
		All,
		None,
		LocatedInModelSpace
	}
}
