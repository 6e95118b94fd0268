/*
 * Lists animation action kinds as bytes, from Translation at zero through ColorAlpha at five.
 */
namespace GalviTec
{
	public enum AnimationActionType : byte
	{
		Translation,
		Rotation,
		Link,
		Wire,
		Visibility,
		ColorAlpha
	}
}
