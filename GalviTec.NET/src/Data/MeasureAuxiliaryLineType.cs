namespace GalviTec.NET.Data
{
	// Token: 0x0200052C RID: 1324
	public enum MeasureAuxiliaryLineType
	{
		// Token: 0x04001E68 RID: 7784
		None,
		// Token: 0x04001E69 RID: 7785
		DottedLine,
		// Token: 0x04001E6A RID: 7786
		DashedLine,
		// Token: 0x04001E6B RID: 7787
		SolidLine
	}
}
