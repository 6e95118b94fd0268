/*
 * Byte-sized scene tree ordering: Original is zero, followed by name ascending and name
 * descending.
 */
namespace GalviTec
{
	public enum SceneTreeSortOrder : byte
	{
		Original,
		NameAscending,
		NameDescending
	}
}
