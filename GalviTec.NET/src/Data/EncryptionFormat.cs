namespace GalviTec.NET.Data
{
	// Token: 0x020004E6 RID: 1254
	public enum EncryptionFormat
	{
		// Token: 0x04001CBB RID: 7355
		Legacy,
		// Token: 0x04001CBC RID: 7356
		Strong
	}
}
