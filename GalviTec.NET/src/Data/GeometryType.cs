namespace GalviTec.NET.Data
{
	// Token: 0x02000500 RID: 1280
	public enum GeometryType
	{
		// Token: 0x04001D7B RID: 7547
		None,
		// Token: 0x04001D7C RID: 7548
		Point,
		// Token: 0x04001D7D RID: 7549
		Line,
		// Token: 0x04001D7E RID: 7550
		Circle,
		// Token: 0x04001D7F RID: 7551
		Facet
	}
}
