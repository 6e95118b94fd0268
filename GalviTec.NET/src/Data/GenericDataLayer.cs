namespace GalviTec.NET.Data
{
	// Token: 0x020004FC RID: 1276
	public enum GenericDataLayer
	{
		// Token: 0x04001D42 RID: 7490
		SolidPlate,
		// Token: 0x04001D43 RID: 7491
		SolidProfile,
		// Token: 0x04001D44 RID: 7492
		BurnOuter,
		// Token: 0x04001D45 RID: 7493
		BurnHole,
		// Token: 0x04001D46 RID: 7494
		BurnOther,
		// Token: 0x04001D47 RID: 7495
		BevelRunTs,
		// Token: 0x04001D48 RID: 7496
		BevelRunOs,
		// Token: 0x04001D49 RID: 7497
		BurnExcess,
		// Token: 0x04001D4A RID: 7498
		MarkStructure,
		// Token: 0x04001D4B RID: 7499
		MarkGsd,
		// Token: 0x04001D4C RID: 7500
		MarkForming,
		// Token: 0x04001D4D RID: 7501
		MarkBaseline,
		// Token: 0x04001D4E RID: 7502
		MarkAngle,
		// Token: 0x04001D4F RID: 7503
		MarkOther,
		// Token: 0x04001D50 RID: 7504
		SymBevel,
		// Token: 0x04001D51 RID: 7505
		SymExcess,
		// Token: 0x04001D52 RID: 7506
		SymCvba,
		// Token: 0x04001D53 RID: 7507
		TextPart,
		// Token: 0x04001D54 RID: 7508
		TextDir,
		// Token: 0x04001D55 RID: 7509
		TextPos,
		// Token: 0x04001D56 RID: 7510
		TextBevel,
		// Token: 0x04001D57 RID: 7511
		TextOther,
		// Token: 0x04001D58 RID: 7512
		TextHole,
		// Token: 0x04001D59 RID: 7513
		ProfSection,
		// Token: 0x04001D5A RID: 7514
		ProfMarking,
		// Token: 0x04001D5B RID: 7515
		ProfEnd,
		// Token: 0x04001D5C RID: 7516
		ProfCurve,
		// Token: 0x04001D5D RID: 7517
		Mounting,
		// Token: 0x04001D5E RID: 7518
		TextBevelLabel
	}
}
