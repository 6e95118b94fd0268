/*
 * Edge rendering choice: Selectable is zero, Visible is one.
 */
namespace GalviTec
{
	public enum EdgeRenderingMode
	{
		Selectable,
		Visible
	}
}
