namespace GalviTec.NET.Data
{
	// Token: 0x020004FD RID: 1277
	public enum GenericFileKind
	{
		// Token: 0x04001D60 RID: 7520
		Unknown,
		// Token: 0x04001D61 RID: 7521
		Plate,
		// Token: 0x04001D62 RID: 7522
		ListedProfile,
		// Token: 0x04001D63 RID: 7523
		MountingProfile
	}
}
