namespace GalviTec.NET
{
	// Token: 0x000000BC RID: 188
	public enum ModelingControlSize
	{
		// Token: 0x04000483 RID: 1155
		SMALL,
		// Token: 0x04000482 RID: 1154
		MEDIUM,
		// Token: 0x04000484 RID: 1156
		LARGE
	}
}
