namespace GalviTec.NET.Data
{
	// Token: 0x020004DC RID: 1244
	public enum DecalType
	{
		// Token: 0x04001C9A RID: 7322
		Text,
		// Token: 0x04001C9B RID: 7323
		Image
	}
}
