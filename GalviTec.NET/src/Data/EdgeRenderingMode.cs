namespace GalviTec.NET.Data
{
	// Token: 0x020004E3 RID: 1251
	public enum EdgeRenderingMode : ushort
	{
		// Token: 0x04001CA5 RID: 7333
		Selectable,
		// Token: 0x04001CA6 RID: 7334
		Visible
	}
}
