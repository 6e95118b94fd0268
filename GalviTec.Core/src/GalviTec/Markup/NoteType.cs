/*
 * Note anchoring kinds: Unknown is zero, then Surface, Position, and Screen at three.
 */
namespace GalviTec.Markup
{
	public enum NoteType
	{
		Unknown,
		Surface,
		Position,
		Screen
	}
}
