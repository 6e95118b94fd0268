/*
 * Section shape: Plane is zero, Box is one.
 */
namespace GalviTec.Markup
{
	public enum SectionType
	{
		Plane,
		Box
	}
}
