/*
 * Color of selected nodes under override mode: SelectionColor is zero, OriginalColor is one.
 */
namespace GalviTec
{
	public enum OverrideColorModeSelectionColor
	{
		SelectionColor,
		OriginalColor
	}
}
