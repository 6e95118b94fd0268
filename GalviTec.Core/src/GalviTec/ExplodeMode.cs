/*
 * Explode layout choice: Radial is zero, Directional is one.
 */
namespace GalviTec
{
	public enum ExplodeMode
	{
		Radial,
		Directional
	}
}
