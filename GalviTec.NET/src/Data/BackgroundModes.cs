/*
 * Background fill styles as ushort: one color, linear or radial gradient.
 */
namespace GalviTec.NET.Data
{
	public enum BackgroundModes : ushort
	{
		COLOR_ONE,
		LINEAR_GRADIENT,
		RADIAL_GRADIENT
	}
}
