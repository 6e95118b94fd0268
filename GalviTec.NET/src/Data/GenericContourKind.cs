namespace GalviTec.NET.Data
{
	// Token: 0x020004FA RID: 1274
	public enum GenericContourKind
	{
		// Token: 0x04001D3C RID: 7484
		Contour,
		// Token: 0x04001D3D RID: 7485
		FlangeContour,
		// Token: 0x04001D3E RID: 7486
		MoldContour,
		// Token: 0x04001D3F RID: 7487
		NeutralContour,
		// Token: 0x04001D40 RID: 7488
		Contour3D
	}
}
