using System;

namespace GalviTec.Settings
{
	/// <summary>
	/// Represents a collection of global style settings for the associated <see cref="Markup.NoteType"/> type in a scene.
	/// A <see cref="Markup.Model"/> has one of these per completely assigned <see cref="Markup.NoteType"/> type.
	/// </summary>
	public partial class NoteSettings
	{

		/// <summary>
		/// Unlike Note, there is no null guard or IsValid. The pointer must stay non-null and live
		/// for as long as this object is used.
		/// </summary>
		private unsafe viz.NoteSettings* m_noteSettings;

		/// <summary>
		/// Gets or sets the text size of a note.
		/// </summary>
		public unsafe int TextSize
		{
			get
			{
				int returnValue = m_noteSettings->m_textSize;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				// Writes go straight into the native settings with no range check and no scene
				// change submission.
				m_noteSettings->m_textSize = value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the text of a note.
		/// </summary>
		public unsafe HorizontalAlignment TextHorizontalAlignment
		{
			get
			{
				// Stored natively as an int and cast in both directions, so values outside the
				// enum pass through unchanged.
				HorizontalAlignment returnValue = (HorizontalAlignment)m_noteSettings->m_textHorizontalAlignment;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				m_noteSettings->m_textHorizontalAlignment = (int)value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets the stroke thickness of the line portion of a note.
		/// </summary>
		public unsafe float LineStrokeThickness
		{
			get
			{
				float returnValue = m_noteSettings->m_lineStrokeThickness;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				m_noteSettings->m_lineStrokeThickness = value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets the stroke pattern of the line portion of a note.
		/// </summary>
		public unsafe StrokePattern LineStrokePattern
		{
			get
			{
				StrokePattern returnValue = (StrokePattern)m_noteSettings->m_lineStrokePattern;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				m_noteSettings->m_lineStrokePattern = (int)value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets the size of the arrow head of a note.
		/// </summary>
		public unsafe float ArrowHeadSize
		{
			get
			{
				float returnValue = m_noteSettings->m_arrowHeadSize;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				m_noteSettings->m_arrowHeadSize = value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets the size of the symbol text of a note.
		/// </summary>
		public unsafe int SymbolTextSize
		{
			get
			{
				int returnValue = m_noteSettings->m_symbolTextSize;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				m_noteSettings->m_symbolTextSize = value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Gets or sets the symbol size of a note.
		/// </summary>
		public unsafe float SymbolSize
		{
			get
			{
				float returnValue = m_noteSettings->m_symbolSize;

				GC.KeepAlive(this);
				return returnValue;
			}
			set
			{
				m_noteSettings->m_symbolSize = value;
				GC.KeepAlive(this);
			}
		}

		internal unsafe NoteSettings(viz.NoteSettings* noteSettings)
		{
			m_noteSettings = noteSettings;
		}
	}
}
