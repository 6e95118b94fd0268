namespace GalviTec.NET.Data
{
	// Token: 0x020004F8 RID: 1272
	public enum GenericBevelSide
	{
		// Token: 0x04001D32 RID: 7474
		None,
		// Token: 0x04001D33 RID: 7475
		Ts,
		// Token: 0x04001D34 RID: 7476
		Os,
		// Token: 0x04001D35 RID: 7477
		Both
	}
}
