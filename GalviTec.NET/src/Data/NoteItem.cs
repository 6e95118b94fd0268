using System;
using System.Collections.Generic;
using System.Drawing;
using GalviTec.Markup;
using GalviTec.NET.Interop;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Represents a single annotation (note) entry returned by the VIZ Core3DX NOTE engine.
    /// Wraps the underlying Core markup data and provides convenient access to text, position,
    /// type, custom styles, and runtime-resolved screen position.
    /// </summary>
    public class NoteItem : VIZCoreBase
    {
        /// <summary>
        /// The wrapped engine note. Every public property reads through to it on each access, so
        /// the values reflect the engine at the time of the read, not when this item was built.
        /// </summary>
        internal Note Note;
        internal GalviTecControl VIZCtrl;
        internal Manager.NoteManager _NoteManager;
        /// <summary>
        /// Holds the display size as text. ScreenDisplaySize parses it on each read and yields an
        /// empty size unless it splits into exactly two parts.
        /// </summary>
        internal string _ScreenDisplaySize = string.Empty;

        /// <summary>
        /// Cache written by each read of ScreenPosition and read by MakeTextBoxRectangle.
        /// ScreenPosition therefore has to be read first for the rectangle to follow the current
        /// view.
        /// </summary>
        internal PointF _ScreenPosition;

        /// <summary>
        /// Gets the camera state associated with this annotation.
        /// </summary>
        public CameraData CameraState { get { return new CameraData(VIZCore, Note.CameraState); } }

        /// <summary>
        /// Gets the user-defined category label assigned to this annotation.
        /// </summary>
        public string Category { get { return Note.Category; } }

        /// <summary>
        /// Gets the per-note custom style override.
        /// </summary>
        public NoteCustomStyle CustomStyle { get { return new NoteCustomStyle(VIZCore, VIZCtrl, Note); } }

        /// <summary>
        /// Gets the long-form description text.
        /// </summary>
        public string Description { get { return Note.Description; } }

        /// <summary>
        /// Gets the internal numeric identifier.
        /// </summary>
        public uint ID { get { return Note.ID; } }

        /// <summary>
        /// Gets the title (short text) of this annotation.
        /// </summary>
        public string Title { get { return Note.Text; } }

        /// <summary>
        /// Gets the annotation type.
        /// </summary>
        public NoteType Type { get { return (NoteType)Note.Type; } }

        /// <summary>
        /// Gets a value indicating whether this annotation has been deleted.
        /// </summary>
        public bool IsDeleted { get { return Note.IsDeleted; } }

        /// <summary>
        /// Gets a value indicating whether this annotation can be moved.
        /// </summary>
        public bool IsMovable { get { return Note.IsMovable; } }

        /// <summary>
        /// Gets a value indicating whether this annotation can be selected.
        /// </summary>
        public bool IsSelectable { get { return Note.IsSelectable; } }

        /// <summary>
        /// Gets a value indicating whether this annotation is currently selected.
        /// </summary>
        public bool Selected { get { return Note.IsSelected; } }

        /// <summary>
        /// Gets or sets a value indicating whether this annotation is currently highlighted.
        /// </summary>
        public bool IsHighlighted { get { return Note.IsHighlighted; } set { Note.IsHighlighted = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether this annotation can be highlighted.
        /// </summary>
        public bool IsHighlightable { get { return Note.IsHighlightable; } set { Note.IsHighlightable = value; } }

        /// <summary>
        /// Gets a value indicating whether this annotation is visible.
        /// </summary>
        public bool Visible { get { return Note.IsVisible; } }

        /// <summary>
        /// Gets a value indicating whether this annotation object is valid.
        /// </summary>
        public bool IsValid { get { return Note.IsValid; } }

        /// <summary>
        /// Gets the 3D text position associated with this annotation.
        /// </summary>
        public Vector3D TextPosition { get { return new Vector3D(Note.TextPosition.X, Note.TextPosition.Y, Note.TextPosition.Z); } }

        /// <summary>
        /// Gets or sets the 3D target position. Only meaningful for NoteType.Surface; ignored otherwise.
        /// </summary>
        public Vector3D TargetPosition
        {
            // Non-surface notes report no target at all, so callers must handle null here.
            get { return this.Type == NoteType.Surface ? new Vector3D(Note.TargetPosition.X, Note.TargetPosition.Y, Note.TargetPosition.Z) : null; }
            set
            {
                // A null value or a non-surface note leaves the target unchanged and raises no
                // error.
                if (value == null || this.Type != NoteType.Surface)
                    return;
                Note.TargetPosition = new Vector3(value.X, value.Y, value.Z);
            }
        }

        /// <summary>
        /// Gets or sets an arbitrary user-defined object associated with this annotation.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Gets the text box rectangle computed from the screen position and display size.
        /// </summary>
        internal RectangleF TextBoxRectangle { get; set; }

        /// <summary>
        /// Gets the screen position in control client coordinate.
        /// By default, the bottom-left corner of the control becomes the origin (0, 0),
        /// with x representing the horizontal axis and y representing the vertical axis.
        /// The y coordinate increases upward.
        /// </summary>
        public PointF ScreenPosition
        {
            get
            {
                Vector3D wpos = this.TextPosition;
                if (wpos == null)
                {
                    this._ScreenPosition = PointF.Empty;
                    return this._ScreenPosition;
                }

                // The projection is recomputed on every read, so the result follows the current
                // camera.
                Vertex3D vpos = this.VIEW_GetWorld2Screen(wpos.X, wpos.Y, wpos.Z);
                this._ScreenPosition = new PointF(vpos.X, vpos.Y);
                return this._ScreenPosition;
            }
        }

        /// <summary>
        /// Gets the display size in screen pixels.
        /// </summary>
        public SizeF ScreenDisplaySize
        {
            get
            {
                if (string.IsNullOrEmpty(this._ScreenDisplaySize))
                    return SizeF.Empty;

                string[] spos = GetColumnData(this._ScreenDisplaySize);
                if (spos == null || spos.Length != 2)
                    return SizeF.Empty;

                // Convert.ToSingle parses with the current culture and throws FormatException if
                // either part is not a number.
                float width = Convert.ToSingle(spos[0]);
                float height = Convert.ToSingle(spos[1]);
                return new SizeF(width, height);
            }
        }

        /// <summary>
        /// Gets or sets the IDs of annotations that overlap with this one.
        /// </summary>
        public List<uint> OverlappingItems { get; set; }

        /// <summary>
        /// Neither constructor sets VIZCtrl or _NoteManager. Until they are assigned, CustomStyle
        /// receives a null control and UpdateText raises no event.
        /// </summary>
        internal NoteItem(Core vhcore, Note note)
            : base(vhcore)
        {
            this.Note = note;
        }

        internal NoteItem(Core vhcore, Note note, object tag)
            : base(vhcore)
        {
            this.Note = note;
            this.Tag = tag;
        }

        /// <summary>
        /// Updates the title text of this annotation and notifies the owning manager.
        /// </summary>
        /// <param name="title">New title text.</param>
        public void UpdateText(string title)
        {
            // An unchanged title neither writes to the note nor raises the text-changed event.
            if (this.Note.Text == title)
                return;

            this.Note.Text = title;
            // The event fires after the assignment, so handlers already see the new text.
            this._NoteManager?.FireOnNoteTextChanged(this.Note);
        }

        internal void MakeTextBoxRectangle()
        {
            // PointF.IsEmpty is true whenever both coordinates are zero, so a note projected
            // exactly onto the origin also gets no rectangle.
            if (this._ScreenPosition.IsEmpty)
            {
                this.TextBoxRectangle = RectangleF.Empty;
                return;
            }

            if (this.ScreenDisplaySize.IsEmpty)
            {
                this.TextBoxRectangle = RectangleF.Empty;
                return;
            }

            // Centres the box on the projected point, shifted one pixel left. For a position of
            // (200, 100) and a size of 80 x 20, the box starts at (159, 90).
            this.TextBoxRectangle = new RectangleF(new PointF(_ScreenPosition.X - ScreenDisplaySize.Width / 2f - 1, _ScreenPosition.Y - ScreenDisplaySize.Height / 2f), this.ScreenDisplaySize);
        }

        /// <summary>
        /// Applies the supplied custom style to this annotation.
        /// </summary>
        /// <param name="customStyle">Custom style to apply.</param>
        public void SetStyle(NoteCustomStyle customStyle)
        {
            // Rebinds the passed style to this note before applying it, so one style object reused
            // across notes ends up attached to the last one. A null argument throws
            // NullReferenceException.
            customStyle.VIZCore = this.VIZCore;
            customStyle.Note = this.Note;
            customStyle.SetStyle();
        }
    }
}
