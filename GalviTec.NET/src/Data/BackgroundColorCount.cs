/*
 * Background color counts stored as ushort; COLOR_ONE is 0, not 1.
 */
namespace GalviTec.NET.Data
{
	public enum BackgroundColorCount : ushort
	{
		COLOR_ONE,
		COLOR_TWO,
		COLOR_THREE
	}
}
