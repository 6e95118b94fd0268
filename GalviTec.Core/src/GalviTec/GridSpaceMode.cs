/*
 * Grid spacing choice: Dynamic is zero, Fixed is one.
 */
namespace GalviTec
{
	public enum GridSpaceMode
	{
		Dynamic,
		Fixed
	}
}
