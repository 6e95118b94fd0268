/*
 * Entity filter: All is zero, AllMesh is one.
 */
namespace GalviTec
{
	public enum EntityFilter
	{
		All,
		AllMesh
	}
}
