/*
 * Bounding-box search modes as ushort; FullyContained is 0, the default value.
 */
namespace GalviTec.NET.Data
{
	public enum BoundBoxSearchOption : ushort
	{
		FullyContained,
		IncludingPart,
		IncludingPartOnly
	}
}
