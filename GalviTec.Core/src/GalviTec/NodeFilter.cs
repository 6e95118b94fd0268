/*
 * Filters for node sets, from Root at zero through DeselectedRoot at nine.
 */
namespace GalviTec
{
	public enum NodeFilter
	{
		Root,
		All,
		LockedDeselected,
		DirectSelected,
		Selected,
		Deselected,
		SelectedLeaf,
		DeselectedLeaf,
		SelectedRoot,
		DeselectedRoot
	}
}
