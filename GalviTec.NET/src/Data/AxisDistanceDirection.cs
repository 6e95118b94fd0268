namespace GalviTec.NET.Data
{
	// Token: 0x020004C5 RID: 1221
	public enum AxisDistanceDirection
	{
		// Token: 0x04001C50 RID: 7248
		X,
		// Token: 0x04001C51 RID: 7249
		Y,
		// Token: 0x04001C52 RID: 7250
		Z,
		// Token: 0x04001C53 RID: 7251
		XYZ
	}
}
