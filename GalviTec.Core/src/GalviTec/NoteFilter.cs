/*
 * Note filter: All is zero, None is one, LocatedInModelSpace is two.
 */
namespace GalviTec
{
	public enum NoteFilter
	{
		All,
		None,
		LocatedInModelSpace
	}
}
