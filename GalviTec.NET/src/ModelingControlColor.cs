namespace GalviTec.NET
{
	// Token: 0x000000C1 RID: 193
	public enum ModelingControlColor
	{
		// Token: 0x04000490 RID: 1168
		BLACK,
		// Token: 0x04000491 RID: 1169
		GRAY,
		// Token: 0x04000492 RID: 1170
		WHITE
	}
}
