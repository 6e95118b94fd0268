namespace GalviTec.Markup
{
	/// <summary>
	/// Represents the custom style of a <see cref="Note"/>.
	/// 
	/// NOTE: When setting a "custom" note style, in many cases there's also the default note settings to take into account.
	/// These values are defined by a <see cref="Settings.NoteSettings"/> object, which allows for configuring a global style for a specific <see cref="NoteType"/>.<br />
	/// These concepts are exposed in the following fashion:<br />
	/// - When loading a VIZ scene, a <see cref="Settings.NoteSettings"/> object exists which contains the "default" settings. These can be configured before having loaded a scene to get a specific style when creating <see cref="Note"/>s;<br />
	/// - Via viz.Created new <see cref="Note"/>s will always be assigned custom style settings based on their type. The initial state of these settings is the same as the default "built-in" settings. However, they can be modified via a <see cref="NoteCustomStyle"/> object.
	/// </summary>
	public class NoteCustomStyle
	{
		/// <summary>
		/// Each field uses null for "not set". HasValue is true as soon as any one of them is set.
		/// </summary>
		private int? arg_TextSize;
		private Color4? arg_TextColor;
		private HorizontalAlignment? arg_TextHorizontalAlignment;
		private Color4? arg_BoxStrokeColor;
		private Color4? arg_BoxFillColor;
		private float? arg_LineStrokeThickness;
		private StrokePattern? arg_LineStrokePattern;
		private Color4? arg_LineStrokeColor;
		private Color4? arg_ArrowColor;
		private float? arg_ArrowHeadSize;
		private int? arg_SymbolTextSize;
		private Color4? arg_SymbolTextColor;
		private Color4? arg_SymbolStrokeColor;
		private Color4? arg_SymbolFillColor;
		private float? arg_SymbolSize;

		/// <summary>
		/// Gets or sets the text size of a note.
		/// </summary>
		public int? TextSize
		{
			get => arg_TextSize;
			set => arg_TextSize = value;
		}

		/// <summary>
		/// Gets or sets the text color of a note.
		/// </summary>
		public Color4? TextColor
		{
			get => arg_TextColor;
			set => arg_TextColor = value;
		}

		/// <summary>
		/// Gets or sets the text horizontal alignment of a note.
		/// </summary>
		public HorizontalAlignment? TextHorizontalAlignment
		{
			get => arg_TextHorizontalAlignment;
			set => arg_TextHorizontalAlignment = value;
		}

		/// <summary>
		/// Gets or sets the box stroke color of a note.
		/// </summary>
		public Color4? BoxStrokeColor
		{
			get => arg_BoxStrokeColor;
			set => arg_BoxStrokeColor = value;
		}

		/// <summary>
		/// Gets or sets the box fill color of a note.
		/// </summary>
		public Color4? BoxFillColor
		{
			get => arg_BoxFillColor;
			set => arg_BoxFillColor = value;
		}

		/// <summary>
		/// Gets or sets the line stroke thickness of a note.
		/// </summary>
		public float? LineStrokeThickness
		{
			get => arg_LineStrokeThickness;
			set => arg_LineStrokeThickness = value;
		}

		/// <summary>
		/// Gets or sets the line stroke pattern of a note.
		/// </summary>
		public StrokePattern? LineStrokePattern
		{
			get => arg_LineStrokePattern;
			set => arg_LineStrokePattern = value;
		}

		/// <summary>
		/// Gets or sets the line stroke color of a note.
		/// </summary>
		public Color4? LineStrokeColor
		{
			get => arg_LineStrokeColor;
			set => arg_LineStrokeColor = value;
		}

		/// <summary>
		/// Gets or sets the arrow color of a note.
		/// </summary>
		public Color4? ArrowColor
		{
			get => arg_ArrowColor;
			set => arg_ArrowColor = value;
		}

		/// <summary>
		/// Gets or sets the arrow head size of a note.
		/// </summary>
		public float? ArrowHeadSize
		{
			get => arg_ArrowHeadSize;
			set => arg_ArrowHeadSize = value;
		}

		/// <summary>
		/// Gets or sets the symbol text size of a note.
		/// </summary>
		public int? SymbolTextSize
		{
			get => arg_SymbolTextSize;
			set => arg_SymbolTextSize = value;
		}

		/// <summary>
		/// Gets or sets the symbol text color of a note.
		/// </summary>
		public Color4? SymbolTextColor
		{
			get => arg_SymbolTextColor;
			set => arg_SymbolTextColor = value;
		}

		/// <summary>
		/// Gets or sets the symbol stroke color of a note.
		/// </summary>
		public Color4? SymbolStrokeColor
		{
			get => arg_SymbolStrokeColor;
			set => arg_SymbolStrokeColor = value;
		}

		/// <summary>
		/// Gets or sets the symbol fill color of a note.
		/// </summary>
		public Color4? SymbolFillColor
		{
			get => arg_SymbolFillColor;
			set => arg_SymbolFillColor = value;
		}

		/// <summary>
		/// Gets or sets the symbol size of a note.
		/// </summary>
		public float? SymbolSize
		{
			get => arg_SymbolSize;
			set => arg_SymbolSize = value;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="NoteCustomStyle"/> object has any values.
		/// </summary>
		public bool HasValue => arg_TextSize.HasValue ||
			arg_TextColor.HasValue ||
			arg_TextHorizontalAlignment.HasValue ||
			arg_BoxStrokeColor.HasValue ||
			arg_BoxFillColor.HasValue ||
			arg_LineStrokeThickness.HasValue ||
			arg_LineStrokePattern.HasValue ||
			arg_LineStrokeColor.HasValue ||
			arg_ArrowColor.HasValue ||
			arg_ArrowHeadSize.HasValue ||
			arg_SymbolTextSize.HasValue ||
			arg_SymbolTextColor.HasValue ||
			arg_SymbolStrokeColor.HasValue ||
			arg_SymbolFillColor.HasValue ||
			arg_SymbolSize.HasValue;

		/// <summary>
		/// Writes every part into the engine's style block; a null part clears the native optional.
		/// </summary>
		internal unsafe void ToNative(viz.NoteCustomStyle* p)
		{
			p->m_textSize = CustomStyleMarshal.Opt(TextSize);
			p->m_textColor = CustomStyleMarshal.Opt(TextColor);
			p->m_textHorizontalAlignment = CustomStyleMarshal.OptInt((int?)TextHorizontalAlignment);
			p->m_boxStrokeColor = CustomStyleMarshal.Opt(BoxStrokeColor);
			p->m_boxFillColor = CustomStyleMarshal.Opt(BoxFillColor);
			p->m_lineStrokeThickness = CustomStyleMarshal.Opt(LineStrokeThickness);
			p->m_lineStrokePattern = CustomStyleMarshal.OptInt((int?)LineStrokePattern);
			p->m_lineStrokeColor = CustomStyleMarshal.Opt(LineStrokeColor);
			p->m_arrowColor = CustomStyleMarshal.Opt(ArrowColor);
			p->m_arrowHeadSize = CustomStyleMarshal.Opt(ArrowHeadSize);
			p->m_symbolTextSize = CustomStyleMarshal.Opt(SymbolTextSize);
			p->m_symbolTextColor = CustomStyleMarshal.Opt(SymbolTextColor);
			p->m_symbolStrokeColor = CustomStyleMarshal.Opt(SymbolStrokeColor);
			p->m_symbolFillColor = CustomStyleMarshal.Opt(SymbolFillColor);
			p->m_symbolSize = CustomStyleMarshal.Opt(SymbolSize);
		}

		/// <summary>
		/// All fields are filled once, here. This class keeps no native pointer, so its setters
		/// change only this object and never the note.
		/// </summary>
		internal unsafe NoteCustomStyle(viz.NoteCustomStyle* noteCustomStyle)
		{
			// has_value() returns nonzero when the optional holds a value. Otherwise the managed
			// field stays null.
			arg_TextSize = noteCustomStyle->m_textSize.has_value() != 0 ?
				(int?)noteCustomStyle->m_textSize.value() :
				null;

			// The optional's own address is reinterpreted as a viz.rc pointer. This relies on the
			// stored color sitting at the start of the optional.
			arg_TextColor = noteCustomStyle->m_textColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_textColor) :
				null;

			// The native integer is cast without a range check. An unknown value becomes an
			// undefined enum member rather than null.
			arg_TextHorizontalAlignment = noteCustomStyle->m_textHorizontalAlignment.has_value() != 0 ?
				(HorizontalAlignment?)(HorizontalAlignment)noteCustomStyle->m_textHorizontalAlignment.value() :
				null;

			arg_BoxStrokeColor = noteCustomStyle->m_boxStrokeColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_boxStrokeColor) :
				null;

			arg_BoxFillColor = noteCustomStyle->m_boxFillColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_boxFillColor) :
				null;

			arg_LineStrokeThickness = noteCustomStyle->m_lineStrokeThickness.has_value() != 0 ?
				(float?)noteCustomStyle->m_lineStrokeThickness.value() :
				null;

			arg_LineStrokePattern = noteCustomStyle->m_lineStrokePattern.has_value() != 0 ?
				(StrokePattern?)(StrokePattern)noteCustomStyle->m_lineStrokePattern.value() :
				null;

			arg_LineStrokeColor = noteCustomStyle->m_lineStrokeColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_lineStrokeColor) :
				null;

			arg_ArrowColor = noteCustomStyle->m_arrowColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_arrowColor) :
				null;

			arg_ArrowHeadSize = noteCustomStyle->m_arrowHeadSize.has_value() != 0 ?
				(float?)noteCustomStyle->m_arrowHeadSize.value() :
				null;

			arg_SymbolTextSize = noteCustomStyle->m_symbolTextSize.has_value() != 0 ?
				(int?)noteCustomStyle->m_symbolTextSize.value() :
				null;

			arg_SymbolTextColor = noteCustomStyle->m_symbolTextColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_symbolTextColor) :
				null;

			arg_SymbolStrokeColor = noteCustomStyle->m_symbolStrokeColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_symbolStrokeColor) :
				null;

			arg_SymbolFillColor = noteCustomStyle->m_symbolFillColor.has_value() != 0 ?
				(Color4?)new Color4((viz.rc*)&noteCustomStyle->m_symbolFillColor) :
				null;

			arg_SymbolSize = noteCustomStyle->m_symbolSize.has_value() != 0 ?
				(float?)noteCustomStyle->m_symbolSize.value() :
				null;
		}

		/// <summary>
		/// Creates an empty style in which every value is null and HasValue is false.
		/// </summary>
		public NoteCustomStyle()
		{
		}
	}
}
