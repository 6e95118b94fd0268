namespace GalviTec.NET.Controls
{
	// Token: 0x0200015E RID: 350
	internal enum EnhancedTreeNodeCheckState
	{
		// Token: 0x04000699 RID: 1689
		Hidden = -1,
		// Token: 0x0400069A RID: 1690
		Unchecked,
		// Token: 0x0400069B RID: 1691
		Checked,
		// Token: 0x0400069C RID: 1692
		Partial
	}
}
