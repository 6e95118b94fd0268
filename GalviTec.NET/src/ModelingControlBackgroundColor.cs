namespace GalviTec.NET
{
	// Token: 0x000000BE RID: 190
	public enum ModelingControlBackgroundColor
	{
		// Token: 0x04000484 RID: 1156
		BLACK,
		// Token: 0x04000485 RID: 1157
		GRAY,
		// Token: 0x04000486 RID: 1158
		WHITE
	}
}
