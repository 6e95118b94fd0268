using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x020004C1 RID: 1217
	public enum ArrowDecalHeadKind
	{
		// Token: 0x04001C3D RID: 7229
		Triangle,
		// Token: 0x04001C3E RID: 7230
		OpenV,
		// Token: 0x04001C3F RID: 7231
		None,
		// Token: 0x04001C40 RID: 7232
		Stealth,
		// Token: 0x04001C41 RID: 7233
		Diamond,
		// Token: 0x04001C42 RID: 7234
		Oval,
		// Token: 0x04001C43 RID: 7235
		Chevron,
		// Token: 0x04001C44 RID: 7236
		ChevronRepeat
	}
}
