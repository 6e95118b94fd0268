namespace GalviTec.NET.Controls.Ribbon
{
	// Token: 0x020001B6 RID: 438
	internal enum RibbonGroupState
	{
		// Token: 0x04000737 RID: 1847
		Normal,
		// Token: 0x04000738 RID: 1848
		Compact,
		// Token: 0x04000739 RID: 1849
		Collapsed,
		// Token: 0x0400073A RID: 1850
		SmallOnly
	}
}
