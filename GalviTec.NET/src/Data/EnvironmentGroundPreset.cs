namespace GalviTec.NET.Data
{
	// Token: 0x020004E8 RID: 1256
	public enum EnvironmentGroundPreset
	{
		// Token: 0x04001CBF RID: 7359
		Sand,
		// Token: 0x04001CC0 RID: 7360
		Grass,
		// Token: 0x04001CC1 RID: 7361
		Rock,
		// Token: 0x04001CC2 RID: 7362
		Concrete,
		// Token: 0x04001CC3 RID: 7363
		Asphalt,
		// Token: 0x04001CC4 RID: 7364
		Gravel,
		// Token: 0x04001CC5 RID: 7365
		Dirt,
		// Token: 0x04001CC6 RID: 7366
		Brick,
		// Token: 0x04001CC7 RID: 7367
		Snow
	}
}
