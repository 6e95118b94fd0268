using System;

namespace GalviTec.NET.Data
{
	// Token: 0x02000518 RID: 1304
	[Flags]
	public enum InputMouseButtons
	{
		// Token: 0x04001DE2 RID: 7650
		None = 0,
		// Token: 0x04001DE3 RID: 7651
		Left = 1,
		// Token: 0x04001DE4 RID: 7652
		Middle = 2,
		// Token: 0x04001DE5 RID: 7653
		Right = 4
	}
}
