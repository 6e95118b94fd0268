/*
 * Byte-sized interference outcomes, from NoInterference at zero through Identity at five.
 */
namespace GalviTec
{
	public enum InterferenceStatus : byte
	{
		NoInterference,
		Clearance,
		Proximity,
		Contact,
		Clash,
		Identity
	}
}
