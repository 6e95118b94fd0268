namespace GalviTec.NET.Data
{
	// Token: 0x020004BE RID: 1214
	public enum AreaUnit
	{
		// Token: 0x04001C24 RID: 7204
		SquareMillimeter,
		// Token: 0x04001C25 RID: 7205
		SquareCentimeter,
		// Token: 0x04001C26 RID: 7206
		SquareMeter,
		// Token: 0x04001C27 RID: 7207
		SquareKilometer,
		// Token: 0x04001C28 RID: 7208
		SquareInch,
		// Token: 0x04001C29 RID: 7209
		SquareFeet,
		// Token: 0x04001C2A RID: 7210
		SquareYard,
		// Token: 0x04001C2B RID: 7211
		SquareMile
	}
}
