namespace GalviTec.NET.Data
{
	// Token: 0x020004C9 RID: 1225
	public enum CameraDirection
	{
		// Token: 0x04001C61 RID: 7265
		ISO_PLUS,
		// Token: 0x04001C62 RID: 7266
		ISO_MINUS,
		// Token: 0x04001C63 RID: 7267
		X_PLUS,
		// Token: 0x04001C64 RID: 7268
		X_MINUS,
		// Token: 0x04001C65 RID: 7269
		Y_PLUS,
		// Token: 0x04001C66 RID: 7270
		Y_MINUS,
		// Token: 0x04001C67 RID: 7271
		Z_PLUS,
		// Token: 0x04001C68 RID: 7272
		Z_MINUS
	}
}
