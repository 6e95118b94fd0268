namespace GalviTec.NET.Data
{
	// Token: 0x020004FE RID: 1278
	public enum GenericWeightSource
	{
		// Token: 0x04001D65 RID: 7525
		Unknown,
		// Token: 0x04001D66 RID: 7526
		AreaAndThickness,
		// Token: 0x04001D67 RID: 7527
		ApproximateWeight,
		// Token: 0x04001D68 RID: 7528
		SectionAreaAndLength
	}
}
