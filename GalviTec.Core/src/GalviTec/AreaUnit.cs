/*
 * Area units as bytes: metric units zero to three, then customary units four to seven.
 */
namespace GalviTec
{
	public enum AreaUnit : byte
	{
		SquareMillimeter,
		SquareCentimeter,
		SquareMeter,
		SquareKilometer,
		SquareInch,
		SquareFeet,
		SquareYard,
		SquareMile
	}
}
