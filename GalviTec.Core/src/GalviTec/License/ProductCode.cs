/*
 * Product identifiers. After each explicit value the following members count up by one, so the
 * second member equals 70.
 */
namespace GalviTec.License
{
	public enum ProductCode
	{
		GalviTec_NET = 69,
		VIZZARDX_Manager,
		VIZZARDX_Standard = 76,
		VIZZARDX_Trial,
		GalviTec,
		GalviTec_Lite,
		VIZ_3DXtend,
		VIZ_3DXtend_Lite,
		GalviTec_EndUser,
		GalviTec_Lite_EndUser,
		VIZ_3DXtend_EndUser,
		VIZ_3DXtend_Lite_EndUser
	}
}
