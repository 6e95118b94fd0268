namespace GalviTec.NET.Data
{
	// Token: 0x0200052D RID: 1325
	public enum MeasureType
	{
		// Token: 0x04001E6D RID: 7789
		Unknown,
		// Token: 0x04001E6E RID: 7790
		Position,
		// Token: 0x04001E6F RID: 7791
		CrossPosition,
		// Token: 0x04001E70 RID: 7792
		Distance,
		// Token: 0x04001E71 RID: 7793
		XAxisDistance,
		// Token: 0x04001E72 RID: 7794
		YAxisDistance,
		// Token: 0x04001E73 RID: 7795
		ZAxisDistance,
		// Token: 0x04001E74 RID: 7796
		DistanceXYZ,
		// Token: 0x04001E75 RID: 7797
		MinDistance,
		// Token: 0x04001E76 RID: 7798
		MaxDistance,
		// Token: 0x04001E77 RID: 7799
		Radius,
		// Token: 0x04001E78 RID: 7800
		Diameter,
		// Token: 0x04001E79 RID: 7801
		Angle,
		// Token: 0x04001E7A RID: 7802
		Area,
		// Token: 0x04001E7B RID: 7803
		Circumference
	}
}
