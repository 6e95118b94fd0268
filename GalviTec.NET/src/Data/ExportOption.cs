namespace GalviTec.NET.Data
{
	// Token: 0x020004ED RID: 1261
	public enum ExportOption
	{
		// Token: 0x04001CD6 RID: 7382
		ALL,
		// Token: 0x04001CD7 RID: 7383
		VISIBLE,
		// Token: 0x04001CD8 RID: 7384
		RENDERED,
		// Token: 0x04001CD9 RID: 7385
		SELECTED
	}
}
