/*
 * Chooses world or local axes; WORLD is 0, so the default value.
 */
namespace GalviTec.NET.Data
{
	public enum BaseAxis
	{
		WORLD,
		LOCAL
	}
}
