/*
 * Wraps an unmanaged instant animation action and keeps a second pointer to it, typed as an
 * instant action.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	public unsafe class AnimationInstantActionBase : AnimationActionBase
	{
		private unsafe viz.AnimationInstantActionBase* m_instantAction;

		internal unsafe AnimationInstantActionBase(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
		{
			// Assumes the action pointer really refers to an instant action.
			m_instantAction = (viz.AnimationInstantActionBase*)action;
		}
	}
}
