namespace GalviTec.NET.Data
{
	// Token: 0x020004E9 RID: 1257
	public enum EnvironmentSkyPreset
	{
		// Token: 0x04001CC9 RID: 7369
		Clear,
		// Token: 0x04001CCA RID: 7370
		PartlyCloudy,
		// Token: 0x04001CCB RID: 7371
		Overcast,
		// Token: 0x04001CCC RID: 7372
		Sunset
	}
}
