using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x020004DB RID: 1243
	internal enum DecalArrowHeadSizeType
	{
		// Token: 0x04001C98 RID: 7320
		Ratio,
		// Token: 0x04001C99 RID: 7321
		Fixed
	}
}
