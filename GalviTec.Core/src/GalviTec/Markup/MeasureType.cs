/*
 * Byte-sized measure kinds, from Unknown at zero through Circumference at fourteen, in declaration
 * order.
 */
namespace GalviTec.Markup
{
	public enum MeasureType : byte
	{
		Unknown,
		Position,
		CrossPosition,
		Distance,
		XAxisDistance,
		YAxisDistance,
		ZAxisDistance,
		XYZAxisDistance,
		MinDistance,
		MaxDistance,
		Radius,
		Diameter,
		Angle,
		Area,
		Circumference
	}
}
