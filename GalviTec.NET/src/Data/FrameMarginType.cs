namespace GalviTec.NET.Data
{
	// Token: 0x020004F6 RID: 1270
	public enum FrameMarginType
	{
		// Token: 0x04001D2C RID: 7468
		Fixed,
		// Token: 0x04001D2D RID: 7469
		Ratio
	}
}
