using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x020004E4 RID: 1252
	public enum EffectRemovalReason
	{
		// Token: 0x04001CA8 RID: 7336
		Api,
		// Token: 0x04001CA9 RID: 7337
		Cleared,
		// Token: 0x04001CAA RID: 7338
		Expired,
		// Token: 0x04001CAB RID: 7339
		ModelClosed
	}
}
