namespace GalviTec.NET.Data
{
	// Token: 0x020004B7 RID: 1207
	public enum AngleFormat
	{
		// Token: 0x04001C0B RID: 7179
		RADIAN,
		// Token: 0x04001C0C RID: 7180
		DEGREE
	}
}
