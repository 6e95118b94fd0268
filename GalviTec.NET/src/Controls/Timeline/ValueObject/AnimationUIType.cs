namespace GalviTec.NET.Controls.Timeline.ValueObject
{
	// Token: 0x02000110 RID: 272
	internal enum AnimationUIType
	{
		// Token: 0x040004F7 RID: 1271
		Basic,
		// Token: 0x040004F8 RID: 1272
		NewSimulation,
		// Token: 0x040004F9 RID: 1273
		BasicEffectAnimation,
		// Token: 0x040004FA RID: 1274
		NewAnimation,
		// Token: 0x040004FB RID: 1275
		PlayAnimation
	}
}
