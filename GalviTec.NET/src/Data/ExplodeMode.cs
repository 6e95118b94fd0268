/*
 * Explode modes, radial or directional; Radial is 0, the default value.
 */
namespace GalviTec.NET.Data
{
	public enum ExplodeMode
	{
		Radial,
		Directional
	}
}
