namespace GalviTec.NET.Data
{
	// Token: 0x02000522 RID: 1314
	public enum MarkerIcon
	{
		// Token: 0x04001E34 RID: 7732
		Warning,
		// Token: 0x04001E35 RID: 7733
		Prohibition,
		// Token: 0x04001E36 RID: 7734
		Information,
		// Token: 0x04001E37 RID: 7735
		Fire,
		// Token: 0x04001E38 RID: 7736
		Gas,
		// Token: 0x04001E39 RID: 7737
		Check
	}
}
