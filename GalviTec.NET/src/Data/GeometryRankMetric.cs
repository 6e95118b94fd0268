using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x020004FF RID: 1279
	public enum GeometryRankMetric
	{
		// Token: 0x04001D6A RID: 7530
		MinX,
		// Token: 0x04001D6B RID: 7531
		MinY,
		// Token: 0x04001D6C RID: 7532
		MinZ,
		// Token: 0x04001D6D RID: 7533
		MaxX,
		// Token: 0x04001D6E RID: 7534
		MaxY,
		// Token: 0x04001D6F RID: 7535
		MaxZ,
		// Token: 0x04001D70 RID: 7536
		CenterX,
		// Token: 0x04001D71 RID: 7537
		CenterY,
		// Token: 0x04001D72 RID: 7538
		CenterZ,
		// Token: 0x04001D73 RID: 7539
		SizeX,
		// Token: 0x04001D74 RID: 7540
		SizeY,
		// Token: 0x04001D75 RID: 7541
		SizeZ,
		// Token: 0x04001D76 RID: 7542
		BoundBoxVolume,
		// Token: 0x04001D77 RID: 7543
		Volume,
		// Token: 0x04001D78 RID: 7544
		SurfaceArea,
		// Token: 0x04001D79 RID: 7545
		TriangleCount
	}
}
