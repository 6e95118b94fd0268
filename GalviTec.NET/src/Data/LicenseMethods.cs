namespace GalviTec.NET.Data
{
	// Token: 0x02000521 RID: 1313
	public enum LicenseMethods
	{
		// Token: 0x04001E2F RID: 7727
		NONE,
		// Token: 0x04001E30 RID: 7728
		FILE,
		// Token: 0x04001E31 RID: 7729
		SERVER,
		// Token: 0x04001E32 RID: 7730
		TOKEN
	}
}
