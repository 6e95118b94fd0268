namespace GalviTec.NET.Data
{
	// Token: 0x020004F7 RID: 1271
	public enum FrameSpaceMode
	{
		// Token: 0x04001D2F RID: 7471
		Dynamic,
		// Token: 0x04001D30 RID: 7472
		Fixed
	}
}
