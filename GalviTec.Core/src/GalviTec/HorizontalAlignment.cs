/*
 * Horizontal alignment: Left is zero, Center is one, Right is two.
 */
namespace GalviTec
{
	public enum HorizontalAlignment
	{
		Left,
		Center,
		Right
	}
}
