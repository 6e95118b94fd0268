/*
 * Section sides: six signed axis directions from zero to five, then InBox and OutBox.
 */
namespace GalviTec.Markup
{
	public enum SectionDirection
	{
		XPlus,
		XMinus,
		YPlus,
		YMinus,
		ZPlus,
		ZMinus,
		InBox,
		OutBox
	}
}
