/*
 * What a transform moves: Model is zero, Manipulator is one.
 */
namespace GalviTec
{
	public enum TransformTarget
	{
		Model,
		Manipulator
	}
}
