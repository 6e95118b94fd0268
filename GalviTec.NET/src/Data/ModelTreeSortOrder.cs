namespace GalviTec.NET.Data
{
	// Token: 0x02000536 RID: 1334
	public enum ModelTreeSortOrder
	{
		// Token: 0x04001EBD RID: 7869
		Original,
		// Token: 0x04001EBE RID: 7870
		NameAscending,
		// Token: 0x04001EBF RID: 7871
		NameDescending
	}
}
