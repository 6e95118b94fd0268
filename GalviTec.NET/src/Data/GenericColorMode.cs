namespace GalviTec.NET.Data
{
	// Token: 0x020004F9 RID: 1273
	public enum GenericColorMode
	{
		// Token: 0x04001D37 RID: 7479
		Layer,
		// Token: 0x04001D38 RID: 7480
		Thickness,
		// Token: 0x04001D39 RID: 7481
		Quality,
		// Token: 0x04001D3A RID: 7482
		Block
	}
}
