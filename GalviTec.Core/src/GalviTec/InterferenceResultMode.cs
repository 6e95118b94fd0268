/*
 * Byte-sized choice of interference result, from MinDistance at zero through Group2Base at three.
 */
namespace GalviTec
{
	public enum InterferenceResultMode : byte
	{
		MinDistance,
		MaxDistance,
		Group1Base,
		Group2Base
	}
}
