using System;

namespace GalviTec
{
	public partial class InputManager
	{
		/// <summary>
		/// Longest press that still counts as a click. Negative values are taken as zero.
		/// </summary>
		public unsafe TimeSpan ClickDuration
		{
			get
			{
				TimeSpan result = TimeSpan.FromMilliseconds(m_inputManager->m_clickDurationMs);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				m_inputManager->m_clickDurationMs = Math.Max(0.0, value.TotalMilliseconds);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Shortest press that counts as a long press. Negative values are taken as zero.
		/// </summary>
		public unsafe TimeSpan LongPressDuration
		{
			get
			{
				TimeSpan result = TimeSpan.FromMilliseconds(m_inputManager->m_longPressDurationMs);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				m_inputManager->m_longPressDurationMs = Math.Max(0.0, value.TotalMilliseconds);
				GC.KeepAlive(this);
			}
		}
	}
}
