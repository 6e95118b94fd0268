using System.Runtime.CompilerServices;

namespace GalviTec.NET.Data
{
	// Token: 0x0200052F RID: 1327
	public enum ModelOpenResult
	{
		// Token: 0x04001E81 RID: 7809
		NONE,
		// Token: 0x04001E82 RID: 7810
		SUCCESS,
		// Token: 0x04001E83 RID: 7811
		FILE_NOT_FOUND,
		// Token: 0x04001E84 RID: 7812
		UNSUPPORTED_FORMAT,
		// Token: 0x04001E85 RID: 7813
		DUPLICATE,
		// Token: 0x04001E86 RID: 7814
		ENCRYPTED,
		// Token: 0x04001E87 RID: 7815
		INVALID_OR_CORRUPTED,
		// Token: 0x04001E88 RID: 7816
		FAILED,
		// Token: 0x04001E89 RID: 7817
		WRONG_PASSWORD
	}
}
