/*
 * Byte-sized node kinds from zero to four, with Unknown set apart at 255.
 */
namespace GalviTec
{
	public enum NodeType : byte
	{
		Assembly,
		Part,
		Body,
		BodySet,
		Face,
		Unknown = 255
	}
}
