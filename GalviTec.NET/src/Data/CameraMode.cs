namespace GalviTec.NET.Data
{
	// Token: 0x020004CA RID: 1226
	public enum CameraMode
	{
		// Token: 0x04001C6A RID: 7274
		FreeOrbit,
		// Token: 0x04001C6B RID: 7275
		FixedUpOrbit,
		// Token: 0x04001C6C RID: 7276
		TrackballOrbit,
		// Token: 0x04001C6D RID: 7277
		ArcballOrbit,
		// Token: 0x04001C6E RID: 7278
		Flight,
		// Token: 0x04001C6F RID: 7279
		Walk
	}
}
