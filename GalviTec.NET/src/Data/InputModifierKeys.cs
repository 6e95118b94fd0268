using System;

namespace GalviTec.NET.Data
{
	// Token: 0x02000517 RID: 1303
	[Flags]
	public enum InputModifierKeys
	{
		// Token: 0x04001DDD RID: 7645
		None = 0,
		// Token: 0x04001DDE RID: 7646
		Control = 1,
		// Token: 0x04001DDF RID: 7647
		Shift = 2,
		// Token: 0x04001DE0 RID: 7648
		Alt = 4
	}
}
