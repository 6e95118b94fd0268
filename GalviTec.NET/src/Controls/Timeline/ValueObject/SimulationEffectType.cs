
namespace GalviTec.NET.Controls.Timeline.ValueObject
{
	// Token: 0x020000EF RID: 239
	internal enum SimulationEffectType
	{
		// Token: 0x04000435 RID: 1077
		NONE,
		// Token: 0x04000436 RID: 1078
		USE
	}
}
