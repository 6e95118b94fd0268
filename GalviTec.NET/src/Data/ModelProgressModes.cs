namespace GalviTec.NET.Data
{
	// Token: 0x02000530 RID: 1328
	public enum ModelProgressModes : ushort
	{
		// Token: 0x04001E8B RID: 7819
		READ,
		// Token: 0x04001E8C RID: 7820
		WRITE,
		// Token: 0x04001E8D RID: 7821
		MERGE
	}
}
