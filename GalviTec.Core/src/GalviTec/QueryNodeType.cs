/*
 * Flag form of NodeType: Group aliases BodySet at 8, and Any is 0x1F.
 */
using System;

namespace GalviTec
{
	[Flags]
	public enum QueryNodeType : byte
	{
		Assembly = 1,
		Part = 2,
		Body = 4,
		BodySet = 8,
		Face = 0x10,
		Group = BodySet,
		Any = Assembly | Part | Body | BodySet | Face
	}
}
