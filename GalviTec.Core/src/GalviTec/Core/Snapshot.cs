/*
 * Data for one captured image: name, tag, capture options and raw screenshot bytes.
 */
using VIZ;
using GalviTec.CoreEngine.ECS;

namespace GalviTec.Core
{
	public class Snapshot
	{
		public string Name { get; set; }
		public string Tag { get; set; }
		public vzScreenShotOptions Option { get; set; }
		public byte[] Bitmap { get; set; }
	}
}
