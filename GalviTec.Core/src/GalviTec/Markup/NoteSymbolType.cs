/*
 * Note symbol shapes: None is zero, followed by seven shapes ending with Hexagram at seven.
 */
namespace GalviTec.Markup
{
	public enum NoteSymbolType
	{
		None,
		Circle,
		Square,
		Triangle,
		InvertedTriangle,
		Rhombus,
		Trapezoid,
		Hexagram
	}
}
