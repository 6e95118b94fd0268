/*
 * Wraps an unmanaged duration-based animation action and exposes its duration, which is stored
 * natively in seconds, as a TimeSpan.
 */
using System.Runtime.CompilerServices;
using System.Security;
using viz;

namespace GalviTec
{
	public unsafe class AnimationDurationActionBase : AnimationActionBase
	{
		private unsafe viz.AnimationDurationActionBase* m_durationAction;

		/// <summary>
		/// How long the action runs from its time point.
		/// </summary>
		public unsafe System.TimeSpan Duration
		{
			get
			{
				// While the action is invalid, reads give TimeSpan.Zero and writes are ignored;
				// for example, a native value of 2.5 reads as 2.5 seconds.
				if (!IsValid) return System.TimeSpan.Zero;
				var _return = System.TimeSpan.FromSeconds(m_durationAction->duration);
				// Keeps this wrapper reachable until the unmanaged read completes.
				System.GC.KeepAlive(this);
				return _return;
			}
			set
			{
				if (IsValid)
				{
					m_durationAction->SetDuration(value.TotalSeconds);
					System.GC.KeepAlive(this);
				}
			}
		}

		internal unsafe AnimationDurationActionBase(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
		{
			m_durationAction = (viz.AnimationDurationActionBase*)action;
		}
	}
}
