/*
 * Grid margin interpretation: Fixed is zero, Ratio is one.
 */
namespace GalviTec
{
	public enum GridMarginType
	{
		Fixed,
		Ratio
	}
}
