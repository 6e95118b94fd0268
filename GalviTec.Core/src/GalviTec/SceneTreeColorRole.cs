/*
 * Color roles for scene tree elements such as rows, text, selection highlights, expanders,
 * visibility boxes and scroll bars. Values run from 0 to 25 in declaration order, so reordering
 * the members renumbers them.
 */
namespace GalviTec
{
	public enum SceneTreeColorRole : byte
	{
		Background,
		AlternatingRowBackground,
		Text,
		DisabledText,
		FilterMatchText,
		DirectSelectionBorder,
		DirectSelectionBackground,
		IndirectSelectionBorder,
		IndirectSelectionBackground,
		FullySelectedDescendantsBorder,
		FullySelectedDescendantsBackground,
		PartiallySelectedDescendantsBorder,
		PartiallySelectedDescendantsBackground,
		FocusOutline,
		ExpanderBackground,
		ExpanderBorder,
		ExpanderGlyph,
		VisibilityBoxBackground,
		VisibilityBoxBorder,
		VisibilityCheckMark,
		VisibilityPartialCheckMark,
		ScrollBarBackground,
		ScrollBarBorder,
		ScrollBarThumbBackground,
		ScrollBarThumbBorder,
		ScrollBarButtonGlyph
	}
}
