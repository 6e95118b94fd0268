namespace GalviTec.NET
{
	// Token: 0x000000BF RID: 191
	public enum ModelingControlBackground
	{
		// Token: 0x04000487 RID: 1159
		TRANSPARENT,
		// Token: 0x04000488 RID: 1160
		SEMI_TRANSPARENT,
		// Token: 0x04000489 RID: 1161
		COLORED
	}
}
