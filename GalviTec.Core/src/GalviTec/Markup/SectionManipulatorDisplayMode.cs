/*
 * Which section manipulators show: Selected is zero, Enabled is one, All is two.
 */
namespace GalviTec.Markup
{
	public enum SectionManipulatorDisplayMode
	{
		Selected,
		Enabled,
		All
	}
}
