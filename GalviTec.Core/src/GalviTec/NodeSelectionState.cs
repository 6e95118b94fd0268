/*
 * Per-node selection state from zero to three; QueryNodeSelectionState gives each state one bit.
 */
namespace GalviTec
{
	public enum NodeSelectionState : byte
	{
		Deselected,
		DirectSelected,
		IndirectSelected,
		LockedDeselected
	}
}
