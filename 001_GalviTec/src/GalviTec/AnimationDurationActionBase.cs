using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	/// <summary>
	/// Unsafe because it holds a raw native pointer, which the garbage collector does not track.
	/// </summary>
	public unsafe class AnimationDurationActionBase : AnimationActionBase
	{
		private unsafe viz.AnimationDurationActionBase* m_durationAction;
	}
}
