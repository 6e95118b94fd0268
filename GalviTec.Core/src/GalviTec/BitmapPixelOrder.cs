/*
 * Channel order of bitmap pixels: RGBA is zero, BGRA is one.
 */
namespace GalviTec
{
	public enum BitmapPixelOrder
	{
		RGBA,
		BGRA
	}
}
