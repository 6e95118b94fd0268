namespace GalviTec.NET.Data
{
	// Token: 0x02000503 RID: 1283
	public enum HorizontalAlignment
	{
		// Token: 0x04001D8A RID: 7562
		Left,
		// Token: 0x04001D8B RID: 7563
		Center,
		// Token: 0x04001D8C RID: 7564
		Right
	}
}
