using System;
using System.Runtime.InteropServices;
using std;

namespace GalviTec.Markup
{
	/// <summary>
	/// A markup note in a VIZ scene.
	/// This is a read-only representation of <see cref="viz.Note"/>.
	/// </summary>
	public sealed unsafe partial class Note
	{
		/// <summary>
		/// Raw pointer into the native scene. This class never frees it, and once Nullify clears
		/// it, every getter falls back to a default value.
		/// </summary>
		private viz.Note* m_note;

		/// <summary>
		/// Gets a value indicating whether this <see cref="Note"/> is valid or not.
		/// </summary>
		public bool IsValid => m_note != null;

		/// <summary>
		/// Gets the identifier of this <see cref="Note"/>.
		/// If this <see cref="Note"/> has multiple <see cref="Markup.View"/>s, all entries will have the same ID.
		/// </summary>
		public uint ID
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				uint returnValue = m_note->m_id;

				// Keeps this wrapper reachable until the native field has been read. Anything tied
				// to its collection therefore cannot run mid-read.
				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets the type of this <see cref="Note"/>.
		/// This is the immutable type this <see cref="Note"/> was created with.
		/// </summary>
		public NoteType Type
		{
			get
			{
				if (m_note == null)
				{
					return NoteType.Unknown;
				}

				NoteType returnValue = m_note->m_type;

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets the text position of this <see cref="Note"/> in world space.
		/// This is the position of the text box. For a leader note, this is where the line ends.
		/// </summary>
		public Vector3 TextPosition
		{
			get
			{
				if (m_note == null)
				{
					GC.KeepAlive(this);
					return Vector3.Zero;
				}

				Vector3 returnValue = new Vector3(&m_note->m_leaderStartPos);

				GC.KeepAlive(this);
				return returnValue;
			}
			set { SetTextPosition(value); }
		}

		/// <summary>
		/// Gets or sets the target position of this <see cref="Note"/> in world space.
		/// This is only available for surface notes where the position is set by raycast hit.
		/// </summary>
		/// <exception cref="InvalidOperationException"></exception>
		public Vector3 TargetPosition
		{
			get
			{
				if (m_note == null)
				{
					GC.KeepAlive(this);
					return Vector3.Zero;
				}

				// The target is the first leader line point. A surface note with an empty point
				// list (first == finish) has no target either.
				if (m_note->m_type == NoteType.Surface &&
					m_note->m_leaderLinePoints.m_finish - m_note->m_leaderLinePoints.m_first != 0)
				{
					Vector3 returnValue = new Vector3(m_note->m_leaderLinePoints.m_first);

					GC.KeepAlive(this);
					return returnValue;
				}

				// Also reached for a surface note with no leader points. A nullified note returns
				// Vector3.Zero instead of throwing.
				throw new InvalidOperationException("Note is not a surface note.");
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				// Only a surface note has a target: its first leader line point, which is added
				// when the list is still empty.
				if (m_note->m_type != NoteType.Surface)
				{
					throw new InvalidOperationException("Note is not a surface note.");
				}

				if (m_note->m_leaderLinePoints.m_finish - m_note->m_leaderLinePoints.m_first != 0)
				{
					value.ToNative(m_note->m_leaderLinePoints.m_first);
				}
				else
				{
					m_note->m_leaderLinePoints.Add(value.ToNative());
				}

				if (m_note->m_manager != null)
				{
					m_note->m_manager->Raise(viz.NoteEventArgs.Type.moved, m_note);
				}
				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets the text of this <see cref="Note"/>.
		/// </summary>
		public string Text
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				string returnValue = m_note->GetText();

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				m_note->SetText(value ?? string.Empty);
				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Note"/> is visible in the scene.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				bool returnValue = m_note->m_isVisible;

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Note"/> is selected.
		/// </summary>
		public bool IsSelected
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				bool returnValue = m_note->m_isSelected;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				// An unchanged value returns before any scene change is submitted.
				if (m_note->m_isSelected == value)
				{
					GC.KeepAlive(this);
					return;
				}

				// A note that is not selectable keeps its current flag here.
				if (m_note->m_isSelectable == true)
				{
					m_note->m_isSelected = value;
				}

				// The change is reported against the current stage of the note's own scene.
				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Note"/> is highlighted.
		/// </summary>
		public bool IsHighlighted
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				bool returnValue = m_note->m_isHighlighted;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				if (m_note->m_isHighlighted == value)
				{
					GC.KeepAlive(this);
					return;
				}

				viz_interop.SetNoteHighlight(m_note, value);

				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Note"/> is deleted in the scene.
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				if (m_note == null)
				{
					// A nullified wrapper reports itself as deleted, while the other flags read
					// false.
					return true;
				}

				bool returnValue = m_note->m_isDeleted;

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Note"/> is selectable.
		/// </summary>
		public bool IsSelectable
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				bool returnValue = m_note->m_isSelectable;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				// This setter has no early return for an unchanged value, so every assignment
				// submits a scene change.
				viz_interop.SetNoteSelectable(m_note, value);

				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Note"/> is highlightable.
		/// </summary>
		public bool IsHighlightable
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				bool returnValue = m_note->m_isHighlightable;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				viz_interop.SetNoteHighlightable(m_note, value);

				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Note"/> is movable.
		/// </summary>
		public bool IsMovable
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				bool returnValue = m_note->m_isMovable;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				// Written directly into the native note, unlike the other setters, which go
				// through viz_interop.
				m_note->m_isMovable = value;
				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets the camera state of thie <see cref="Note"/> if any.
		/// </summary>
		public CameraState CameraState
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				// Built from the address of the camera state embedded in the note.
				CameraState returnValue = new CameraState(&m_note->m_cameraState);

				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets or sets the custom style of this <see cref="Note"/> if any.
		/// </summary>
		public NoteCustomStyle CustomStyle
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				viz.NoteCustomStyle* nativeCustomStyle = m_note->m_customStyle;
				if (nativeCustomStyle == null)
				{
					GC.KeepAlive(this);
					// Null means the note has no custom style, so callers must handle null.
					return null;
				}

				return new NoteCustomStyle(nativeCustomStyle);
			}
			set
			{
				if (m_note == null)
				{
					return;
				}

				// Null removes the custom style; otherwise the style is copied into the note's own
				// style block, which is created on first use.
				if (value == null)
				{
					if (m_note->m_customStyle != null)
					{
						viz.EngineHeap.Free(m_note->m_customStyle);
					}
					m_note->m_customStyle = null;
				}
				else
				{
					if (m_note->m_customStyle == null)
					{
						m_note->m_customStyle = viz.EngineHeap.New<viz.NoteCustomStyle>();
					}
					value.ToNative(m_note->m_customStyle);
				}

				if (m_note->m_manager != null)
				{
					m_note->m_manager->Raise(viz.NoteEventArgs.Type.custom_style_changed, m_note);
				}
				viz_interop.SubmitSceneChange(viz_interop.GetNativeScene(m_note)->GetCurrentStage()->m_id);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets the category text of this <see cref="Note"/>; empty when it has none.
		/// </summary>
		public string Category
		{
			get { return m_note == null ? string.Empty : CustomStyleMarshal.Texts(m_note).Category; }
		}

		/// <summary>
		/// Gets the description text of this <see cref="Note"/>; empty when it has none.
		/// </summary>
		public string Description
		{
			get { return m_note == null ? string.Empty : CustomStyleMarshal.Texts(m_note).Description; }
		}

		/// <summary>
		/// Gets the custom data of this <see cref="Note"/> if any.
		/// </summary>
		public byte[] CustomData
		{
			get
			{
				if (m_note == null)
				{
					return default;
				}

				vd* nativeCustomData = &m_note->m_customData;
				// An empty buffer yields null, not a zero-length array.
				if (nativeCustomData->m_first == nativeCustomData->m_finish)
				{
					GC.KeepAlive(this);
					return null;
				}

				// The length is finish minus first in bytes. For example, a buffer whose end lies
				// 16 bytes past its start gives a 16-byte array.
				byte[] returnValue = new byte[nativeCustomData->m_finish - nativeCustomData->m_first];

				Marshal.Copy((IntPtr)nativeCustomData->m_first, returnValue, 0, (int)(nativeCustomData->m_finish - nativeCustomData->m_first));

				GC.KeepAlive(this);
				return returnValue;
			}
			set { SetCustomData(value); }
		}

		/// <summary>
		/// The pointer is not checked. Passing null yields a wrapper that is invalid from the
		/// start.
		/// </summary>
		internal Note(viz.Note* note)
		{
			m_note = note;
		}

		internal viz.Note* GetNative()
		{
			return m_note;
		}

		/// <summary>
		/// Detaches the wrapper. Afterwards IsValid is false and IsDeleted is true.
		/// </summary>
		internal void Nullify()
		{
			m_note = null;
		}
	}
}
