/*
 * Aggregate selection state of a node: Deselected is zero, Selected is one, PartiallySelected is
 * two.
 */
namespace GalviTec
{
	public enum NodeSelectionRollupState : byte
	{
		Deselected,
		Selected,
		PartiallySelected
	}
}
