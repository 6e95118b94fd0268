
namespace GalviTec.NET.Data
{
	// Token: 0x020004BD RID: 1213
	public enum AnimationCoordinateSystem
	{
		// Token: 0x04001C21 RID: 7201
		Local,
		// Token: 0x04001C22 RID: 7202
		World
	}
}
