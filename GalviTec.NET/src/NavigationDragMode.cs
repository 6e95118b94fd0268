namespace GalviTec.NET
{
	// Token: 0x020000ED RID: 237
	public enum NavigationDragMode
	{
		// Token: 0x0400059A RID: 1434
		NONE,
		// Token: 0x0400059B RID: 1435
		ROTATE,
		// Token: 0x0400059C RID: 1436
		PAN,
		// Token: 0x0400059D RID: 1437
		ZOOM
	}
}
