/*
 * Kind of node modification: Add is zero, Delete is one.
 */
namespace GalviTec
{
	public enum NodeModificationOperation
	{
		Add,
		Delete
	}
}
