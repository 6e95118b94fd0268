/*
 * Auxiliary line style for measures: None is zero, followed by dotted, dashed and solid.
 */
namespace GalviTec.Markup
{
	public enum MeasureAuxiliaryLineType
	{
		None,
		DottedLine,
		DashedLine,
		SolidLine
	}
}
