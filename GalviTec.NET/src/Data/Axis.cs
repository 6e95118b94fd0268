namespace GalviTec.NET.Data
{
	// Token: 0x020004C2 RID: 1218
	public enum Axis
	{
		// Token: 0x04001C46 RID: 7238
		X,
		// Token: 0x04001C47 RID: 7239
		Y,
		// Token: 0x04001C48 RID: 7240
		Z
	}
}
