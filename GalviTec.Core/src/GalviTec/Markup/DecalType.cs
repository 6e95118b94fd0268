/*
 * Decal content kind: Text is zero, Image is one.
 */
namespace GalviTec.Markup
{
	public enum DecalType
	{
		Text,
		Image
	}
}
