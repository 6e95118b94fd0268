using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x02000519 RID: 1305
	public enum InputPreset
	{
		// Token: 0x04001DE7 RID: 7655
		Default,
		// Token: 0x04001DE8 RID: 7656
		Catia,
		// Token: 0x04001DE9 RID: 7657
		NX,
		// Token: 0x04001DEA RID: 7658
		SolidWorks,
		// Token: 0x04001DEB RID: 7659
		Inventor,
		// Token: 0x04001DEC RID: 7660
		Navisworks,
		// Token: 0x04001DED RID: 7661
		Aveva,
		// Token: 0x04001DEE RID: 7662
		Custom
	}
}
