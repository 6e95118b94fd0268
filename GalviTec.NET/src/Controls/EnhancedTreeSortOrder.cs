namespace GalviTec.NET.Controls
{
	// Token: 0x0200015E RID: 350
	internal enum EnhancedTreeSortOrder
	{
		// Token: 0x0400068D RID: 1677
		None = 0,
		// Token: 0x0400068E RID: 1678
		Ascending = 1,
		// Token: 0x0400068F RID: 1679
		Descending = 2
	}
}
