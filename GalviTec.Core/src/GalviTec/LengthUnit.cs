/*
 * Length units as bytes: metric units zero to three, then customary units four to seven.
 */
namespace GalviTec
{
	public enum LengthUnit : byte
	{
		Millimeter,
		Centimeter,
		Meter,
		Kilometer,
		Inch,
		Feet,
		Yard,
		Mile
	}
}
