namespace GalviTec.NET.Data
{
	// Token: 0x020004DF RID: 1247
	public enum Directions
	{
		// Token: 0x04001CA0 RID: 7328
		PLUS,
		// Token: 0x04001CA1 RID: 7329
		MINUS
	}
}
