using System;

namespace GalviTec.NET
{
	// Token: 0x0200000A RID: 10
	[Flags]
	public enum MouseControls : short
	{
		// Token: 0x0400003A RID: 58
		NONE = 0,
		// Token: 0x0400003B RID: 59
		Wheel = 1,
		// Token: 0x0400003C RID: 60
		Down_Left = 2,
		// Token: 0x0400003D RID: 61
		Down_Right = 4,
		// Token: 0x0400003E RID: 62
		Down_Middle = 8,
		// Token: 0x0400003F RID: 63
		Up_Left = 16,
		// Token: 0x04000040 RID: 64
		Up_Right = 32,
		// Token: 0x04000041 RID: 65
		Up_Middle = 64,
		// Token: 0x04000042 RID: 66
		DoubleClick_Left = 128,
		// Token: 0x04000043 RID: 67
		DoubleClick_Right = 256,
		// Token: 0x04000044 RID: 68
		DoubleClick_Middle = 512,
		// Token: 0x04000045 RID: 69
		Move = 1024
	}
}
