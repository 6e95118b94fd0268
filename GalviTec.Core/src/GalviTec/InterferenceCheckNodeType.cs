/*
 * Byte-sized node levels for interference checks, from Root at zero through Body at three.
 */
namespace GalviTec
{
	public enum InterferenceCheckNodeType : byte
	{
		Root,
		Assembly,
		Part,
		Body
	}
}
