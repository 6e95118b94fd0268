using System.Runtime.CompilerServices;

namespace GalviTec.NET.Controls.Timeline
{
	// Token: 0x0200011C RID: 284
	internal interface ILocalizable
	{
		// Token: 0x06000F6F RID: 3951
		void SetLanguage();
	}
}
