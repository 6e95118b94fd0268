/*
 * Section cap coloring: CustomColor is zero, ModelColor is one.
 */
namespace GalviTec.Markup
{
	public enum SectionCapColorMode
	{
		CustomColor,
		ModelColor
	}
}
