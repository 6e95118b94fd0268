/*
 * Transform increment modes: NormalStep is zero, then FineStep and FreeStep, with Snap at three.
 */
namespace GalviTec
{
	public enum TransformStep
	{
		NormalStep,
		FineStep,
		FreeStep,
		Snap
	}
}
