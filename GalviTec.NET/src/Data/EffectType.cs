namespace GalviTec.NET.Data
{
	// Token: 0x020004E5 RID: 1253
	public enum EffectType
	{
		// Token: 0x04001CAD RID: 7341
		Marker,
		// Token: 0x04001CAE RID: 7342
		TextLabel,
		// Token: 0x04001CAF RID: 7343
		WeldingSpark,
		// Token: 0x04001CB0 RID: 7344
		GasCloud,
		// Token: 0x04001CB1 RID: 7345
		Vapor,
		// Token: 0x04001CB2 RID: 7346
		PulseSphere,
		// Token: 0x04001CB3 RID: 7347
		PulseOutline,
		// Token: 0x04001CB4 RID: 7348
		DimensionLine,
		// Token: 0x04001CB5 RID: 7349
		PathLine,
		// Token: 0x04001CB6 RID: 7350
		ParticleEmitter,
		// Token: 0x04001CB7 RID: 7351
		Spinner,
		// Token: 0x04001CB8 RID: 7352
		GroundRing,
		// Token: 0x04001CB9 RID: 7353
		DataSet
	}
}
