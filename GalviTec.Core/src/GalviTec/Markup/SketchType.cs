/*
 * Sketch element kinds, from Unknown at zero through Pen at eleven.
 */
namespace GalviTec.Markup
{
	public enum SketchType
	{
		Unknown,
		Text,
		Line,
		Polyline,
		FreehandCurve,
		Arrow,
		Circle,
		Ellipse,
		Rectangle,
		Cloud,
		FixedCloud,
		Pen
	}
}
