using System;

namespace GalviTec.Markup
{
	public sealed unsafe partial class Note
	{
		/// <summary>
		/// Moves the text box to a world position and reports the move.
		/// </summary>
		private void SetTextPosition(Vector3 position)
		{
			if (m_note == null)
			{
				return;
			}

			position.ToNative(&m_note->m_leaderStartPos);
			if (m_note->m_manager != null)
			{
				m_note->m_manager->Raise(viz.NoteEventArgs.Type.moved, m_note);
			}
			viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Stores a copy of the data with the note; null or empty clears it.
		/// </summary>
		private void SetCustomData(byte[] data)
		{
			if (m_note == null)
			{
				return;
			}

			m_note->m_customData.Assign(data);
			viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
			GC.KeepAlive(this);
		}
	}
}
