namespace GalviTec.License
{
	/// <summary>
	/// Later members take implicit values: Manager is 70 and Trial is 77. Reordering changes them.
	/// </summary>
	public enum ProductCode
	{
		GalviTec_NET = 69,
		VIZZARDX_Manager,
		VIZZARDX_Standard = 76,
		VIZZARDX_Trial
	}
}
