namespace GalviTec.NET.Data
{
	// Token: 0x02000505 RID: 1285
	public enum ImageMode
	{
		// Token: 0x04001D93 RID: 7571
		NORMAL,
		// Token: 0x04001D94 RID: 7572
		CENTER,
		// Token: 0x04001D95 RID: 7573
		AUTO_SIZE
	}
}
