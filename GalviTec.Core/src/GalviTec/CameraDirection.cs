/*
 * Preset camera view directions: six axis views first, then ISO, ShipISO and FrontUp.
 */
namespace GalviTec
{
	public enum CameraDirection
	{
		Front,
		Back,
		Left,
		Right,
		Top,
		Bottom,
		ISO,
		ShipISO,
		FrontUp
	}
}
