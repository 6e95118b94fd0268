namespace GalviTec.NET
{
	// Token: 0x02000097 RID: 151
	public enum BackgroundImage
	{
		// Token: 0x04000457 RID: 1111
		CUSTOM = -1,
		// Token: 0x04000458 RID: 1112
		DEFAULT,
		// Token: 0x04000459 RID: 1113
		JALRIVO = 30,
		// Token: 0x0400045A RID: 1114
		DORVANO
	}
}
