namespace GalviTec.NET.Data
{
	// Token: 0x02000538 RID: 1336
	public enum ModelTreeContextMenuKind
	{
		// Token: 0x04001EDC RID: 7900
		BACKGROUND,
		// Token: 0x04001EDD RID: 7901
		SINGLENODE,
		// Token: 0x04001EDE RID: 7902
		MULTINODE
	}
}
