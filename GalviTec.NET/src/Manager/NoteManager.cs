namespace GalviTec.NET.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using GalviTec.Markup;
    using GalviTec.NET.Data;
    using GalviTec.NET.Dialogs;
    using GalviTec.NET.Event;
    using GalviTec.NET.Interop;
    using GalviTec.NET.Utility;
    using HorizontalAlignment = Data.HorizontalAlignment;
    using NoteType = GalviTec.Markup.NoteType;
    using NoteSymbolType = GalviTec.Markup.NoteSymbolType;
    using NoteCustomStyle = Data.NoteCustomStyle;

    /// <summary>
    /// Provides helper methods for the Note.
    /// </summary>
    public class NoteManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Occurs when a note is created.
        /// </summary>
        public event EventManager.NoteEventHandler OnNoteCreated;

        internal void FireOnNoteCreated(Note note)
        {
            // Skips building a wrapper when no handler is attached. The other Fire methods follow
            // the same pattern.
            if (OnNoteCreated == null)
                return;

            // Each raise wraps the core note in a new NoteItem linked back to this manager, so
            // handlers receive a NoteItem rather than the core Note.
            NoteItem item = new NoteItem(this.VIZCore, note);
            item._NoteManager = this;
            OnNoteCreated(this, new EventManager.NoteEventArgs(item));
        }

        /// <summary>
        /// Occurs when a note is deleted.
        /// </summary>
        public event EventManager.NoteEventHandler OnNoteDeleted;

        internal void FireOnNoteDeleted(Note note)
        {
            if (OnNoteDeleted == null)
                return;

            NoteItem item = new NoteItem(this.VIZCore, note);
            item._NoteManager = this;
            OnNoteDeleted(this, new EventManager.NoteEventArgs(item));
        }

        /// <summary>
        /// Occurs when the note visibility changes.
        /// </summary>
        public event EventManager.NoteVisibilityChangedEventHandler OnNoteVisibilityChanged;

        internal void FireOnNoteVisibilityChanged(UInt32 noteID, NoteType type, Boolean IsShow)
        {
            if (OnNoteVisibilityChanged == null)
                return;

            OnNoteVisibilityChanged(this, new EventManager.NoteVisibilityChangedEventArgs(noteID, type, IsShow));
        }

        /// <summary>
        /// Occurs when the note selection changes.
        /// </summary>
        public event EventManager.NoteEventHandler OnNoteSelectionChanged;

        internal void FireOnNoteSelectionChanged(Note note)
        {
            if (OnNoteSelectionChanged == null)
                return;

            NoteItem item = new NoteItem(this.VIZCore, note);
            item._NoteManager = this;
            OnNoteSelectionChanged(this, new EventManager.NoteEventArgs(item));
        }

        /// <summary>
        /// Occurs when the note moved.
        /// </summary>
        public event EventManager.NoteEventHandler OnNoteMoved;

        internal void FireOnNoteMoved(Note note)
        {
            if (OnNoteMoved == null)
                return;

            NoteItem item = new NoteItem(this.VIZCore, note);
            item._NoteManager = this;
            OnNoteMoved(this, new EventManager.NoteEventArgs(item));
        }

        /// <summary>
        /// Occurs when the note text changes.
        /// </summary>
        public event EventManager.NoteEventHandler OnNoteTextChanged;

        internal void FireOnNoteTextChanged(Note note)
        {
            if (OnNoteTextChanged == null)
                return;

            NoteItem item = new NoteItem(this.VIZCore, note);
            item._NoteManager = this;
            OnNoteTextChanged(this, new EventManager.NoteEventArgs(item));
        }

        /// <summary>
        /// Gets and sets  max text length.
        /// </summary>
        internal int MaxTextLength { get; set; }

        /// <summary>
        /// Gets the result of the last operation performed.
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>
        /// Gets detailed status of the last operation performed.
        /// </summary>
        public OperationStatus LastOperationStatus
        {
            // The status is built anew on every read from LastOperationResult and tagged with the
            // "Note" category.
            get { return OperationStatus.From("Note", this.LastOperationResult); }
        }

        /// <summary>
        /// Gets all notes.
        /// </summary>
        public List<NoteItem> Notes
        {
            get
            {
                // Each read builds a new list of new NoteItem wrappers in core order. Changing the
                // returned list does not add or remove notes, and two reads never return the same
                // wrapper objects.
                List<NoteItem> ret = new List<NoteItem>();

                foreach (Note msup in this.VIZCore.NoteManager.Notes)
                {
                    NoteItem item = new NoteItem(this.VIZCore, msup, null);
                    item._NoteManager = this;
                    ret.Add(item);
                }

                return ret;
            }
        }

        /// <summary>
        /// Sets visibility of the notes.
        /// </summary>
        public Boolean Visible
        {
            set
            {
                // Without a core there is nothing to change, so the assignment is ignored.
                if (this.VIZCore == null)
                    return;

                // This property is write-only, and the value is applied to every note currently in
                // the core collection.
                this.VIZCore.NoteManager.SetNotesVisible(this.VIZCore.NoteManager.Notes, (Boolean)value);
            }
        }

        internal SurfaceNoteDefaultData SurfaceNoteDefaultValue { get; set; }

        internal NoteManager(GalviTecControl ctrl)
            : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            // This is the upper limit on note text and symbol text checked by the AddNote
            // overloads. The property is internal, so only this assembly can change it.
            this.MaxTextLength = 2000;
            // This value lives as long as the manager, so the surface note dialog reopens with the
            // values last entered.
            SurfaceNoteDefaultValue = new SurfaceNoteDefaultData();
        }

        /// <summary>
        /// Adds a 2D note (screen note) interactively with the input dialog. (for entry)
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        public void AddNote2D(string text)
        {
            this.VIZCore.NoteManager.CreateScreenNoteInteractively(text);
        }

        /// <summary>
        /// Adds a 2D note (screen note).
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="x">A left position of the note.</param>
        /// <param name="y">A top position of the note.</param>
        /// <param name="image">False if adding a note with a text, true if opening the open dialog and adding a note with the picked image</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote2D(string text, Single x, Single y, Boolean image = false)
        {
            // Text longer than MaxTextLength (2000 by default) is rejected with
            // ArgumentOutOfRangeException before any note is created.
            if (text.Length > this.MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", this.MaxTextLength));

            Note note = this.VIZCore.NoteManager.CreateScreenNote(text, x, y);

            // With image set, the raw bytes of the chosen PNG or JPG file become the note's
            // CustomData. The file contents are not inspected.
            if (image)
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.Filter = "Image Files|*.png;*.jpg";

                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return 0;

                Byte[] buff = File.ReadAllBytes(ofd.FileName);
                note.CustomData = buff;                
            }
            return note.ID;
        }

        /// <summary>
        /// Adds a 2D note (screen note).
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="position">Position of the note.</param>
        /// <param name="image">False if adding a note with a text, true if opening the open dialog and adding a note with the picked image</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote2D(String text, PointF position, Boolean image = false)
        {
            return this.AddNote2D(text, position.X, position.Y, image);
        }

        /// <summary>
        /// Adds a 2D note (screen note) with the specified style.
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="x">A left position of the note.</param>
        /// <param name="y">A top position of the note.</param>
        /// <param name="style">Note style</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote2D(string text, Single x, Single y, NoteCustomStyle style)
        {
            // The style is checked before the note is created, so a null style returns 0 without
            // adding a note.
            if (style == null)
                return 0;

            if (text.Length > MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", MaxTextLength));

            Note note = this.VIZCore.NoteManager.CreateScreenNote(text, x, y);

            if (note == null)
                return 0;

            NoteItem item = new NoteItem(this.VIZCore, note);
            item.SetStyle(style);

            return note.ID;
        }

        /// <summary>
        /// Adds a 2D note (screen note) with the specified style.
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="position">Position of the note.</param>
        /// <param name="style">Note style</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote2D(string text, PointF position, NoteCustomStyle style)
        {
            return this.AddNote2D(text, position.X, position.Y, style);
        }

        /// <summary>
        /// Adds a 2D note (screen note) interactively with the input dialog. (for entry)
        /// </summary>
        public void AddNote2DDialog()
        {
            EditNoteDialog dlg = new EditNoteDialog();

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            this.VIZCore.NoteManager.CreateScreenNoteInteractively(dlg.NoteText);
        }

        /// <summary>
        /// Adds a 3D note (position note) interactively with the input dialog. (for entry)
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        public void AddNote3D(string text)
        {
            this.VIZCore.NoteManager.CreatePositionNoteInteractively(text);
        }

        /// <summary>
        /// Adds a 3D note (position note).
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="x">A x-position in the model space of the note.</param>
        /// <param name="y">A y-position in the model space of the note.</param>
        /// <param name="z">A z-position in the model space of the note.</param>
        /// <param name="image">False if adding a note with a text, true if opening the open dialog and adding a note with the picked image</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote3D(string text, Single x, Single y, Single z, Boolean image = false)
        {
            if (text.Length > this.MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", this.MaxTextLength));

            Vector3 position = new Vector3(x, y, z);
            Note note = this.VIZCore.NoteManager.CreatePositionNote(text, position);

            if (image)
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.Filter = "Image Files|*.png;*.jpg";             

                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return 0;

                Byte[] buff = File.ReadAllBytes(ofd.FileName);
                note.CustomData = buff;
            }

            return note.ID;
        }

        /// <summary>
        /// Adds a 3D note (position note).
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="position">Position in the model space of the note.</param>
        /// <param name="image">False if adding a note with a text, true if opening the open dialog and adding a note with the picked image</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote3D(string text, Vector3D position, Boolean image = false)
        {
            if (text.Length > this.MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", this.MaxTextLength));

            Vector3 dPosition = new Vector3(position.X, position.Y, position.Z);
            Note note = this.VIZCore.NoteManager.CreatePositionNote(text, dPosition);
            if (image)
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.Filter = "Image Files|*.png;*.jpg";

                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return 0;

                Byte[] buff = File.ReadAllBytes(ofd.FileName);
                note.CustomData = buff;
            }

            return note.ID;
        }

        /// <summary>
        /// Adds a 3D note (position note).
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="position">Position in the model space of the note.</param>
        /// <param name="image">False if adding a note with a text, true if opening the open dialog and adding a note with the picked image</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote3D(string text, Vertex3D position, Boolean image = false)
        {
            return this.AddNote3D(text, position.X, position.Y, position.Z, image);
        }

        /// <summary>
        /// Adds a 3D note (position note).
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="x">A x-position in the model space of the note.</param>        
        /// <param name="y">A y-position in the model space of the note.</param>
        /// <param name="z">A z-position in the model space of the note.</param>
        /// <param name="style">Note style</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote3D(string text, Single x, Single y, Single z, NoteCustomStyle style)
        {
            if (style == null)
                return 0;

            if (text.Length > MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", MaxTextLength));

            Vector3 position = new Vector3(x, y, z);
            Note note = this.VIZCore.NoteManager.CreatePositionNote(text, position);

            if (note == null)
                return 0;

            NoteItem item = new NoteItem(this.VIZCore, note);
            item.SetStyle(style);

            return note.ID;
        }

        /// <summary>
        /// Adds a 3D note (position note).
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="position">Position in the model space of the note.</param>
        /// <param name="style">Note style</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNote3D(string text, Vertex3D position, NoteCustomStyle style)
        {
            return this.AddNote3D(text, position.X, position.Y, position.Z, style);
        }

        /// <summary>
        /// Adds a 3D note (position note) interactively with the input dialog. (for entry)
        /// </summary>            
        public void AddNote3DDialog()
        {
            EditNoteDialog dlg = new EditNoteDialog();

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            this.VIZCore.NoteManager.CreatePositionNoteInteractively(dlg.NoteText);
        }

        /// <summary>
        /// Adds a surface note interactively. (for default or entry)
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        public void AddNoteSurface(string text)
        {
            // This creates a plain text note with no symbol, so the symbol text is empty.
            this.VIZCore.NoteManager.CreateSurfaceNoteInteractively(text, GalviTec.Markup.NoteSymbolType.None, string.Empty);
        }

        /// <summary>
        /// Adds a surface note interactively. (for model name or symbol)
        /// </summary>
        /// <param name="targetNodeType">The type of target node NodeType.Part, NodeType.Assembly</param>
        /// <param name="symbolType">The displayed symbol type.</param>
        /// <param name="symbolText">
        /// If symbolType is NoteSymbolType.Text, this value is the text of the symbol.
        /// If symbolType is NoteSymbolType.Image, this value is the path of the image file.</param>
        public void AddNoteSurface(NodeType targetNodeType, NoteSymbolType symbolType, string symbolText)
        {
            if (this.VIZCore == null)
                return;

            if (symbolText.Length > this.MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", this.MaxTextLength));

            // Enum casts convert by underlying value. NodeType must keep the same numeric
            // values as NodeType, and Data.NoteSymbolType the same values as the markup
            // NoteSymbolType.
            this.VIZCore.NoteManager.CreateSurfaceNoteInteractively((NodeType)targetNodeType, (GalviTec.Markup.NoteSymbolType)symbolType, symbolText);
        }

        /// <summary>
        /// Adds a surface note interactively. (for symbol)
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="symbolType">The displayed symbol type.</param>
        /// <param name="symbolText">
        /// If symbolType is NoteSymbolType.Text, this value is the text of the symbol, otherwise this value is the path of the image file.</param>
        public void AddNoteSurface(string text, NoteSymbolType symbolType, string symbolText)
        {
            if (this.VIZCore == null)
                return;

            // Body text and symbol text share the same limit; either one being too long rejects
            // the call.
            if (text.Length > this.MaxTextLength || symbolText.Length > this.MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", this.MaxTextLength));

            this.VIZCore.NoteManager.CreateSurfaceNoteInteractively(text, (GalviTec.Markup.NoteSymbolType)symbolType, symbolText);
        }

        /// <summary>
        /// Adds a surface note.
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="x">A x-position in the model space of the note.</param>   
        /// <param name="y">A y-position in the model space of the note.</param>   
        /// <param name="z">A z-position in the model space of the note.</param> 
        /// <param name="surfaceX">A x-position on the targeted plane or surface of the line that indicates the note.</param>      
        /// <param name="surfaceY">A y-position on the targeted plane or surface of the line that indicates the note.</param>
        /// <param name="surfaceZ">A z-position on the targeted plane or surface of the line that indicates the note.</param>
        /// <param name="image">False if adding a note with a text, true if opening the open dialog and adding a note with the picked image</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNoteSurface(string text, Single x, Single y, Single z, Single surfaceX, Single surfaceY, Single surfaceZ, Boolean image = false)
        {
            if (this.VIZCore == null)
                return 0;

            if (text.Length > this.MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", this.MaxTextLength));

            Vector3 position = new Vector3(x, y, z);
            NoteTargetPoint targetPoint = new NoteTargetPoint() { Position = new Vector3(surfaceX, surfaceY, surfaceZ) };
            Note note = this.VIZCore.NoteManager.CreateSurfaceNote(text, position, targetPoint);

            if (image)
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.Filter = "Image Files|*.png;*.jpg";

                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return 0;

                Byte[] buff = File.ReadAllBytes(ofd.FileName);               
                note.CustomData = buff;
            }

            return note.ID;
        }

        /// <summary>
        /// Adds a surface note.
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="position">Position in the model space of the note.</param>        
        /// <param name="surface">A position on the targeted plane or surface of the line that indicates the note.</param>
        /// <param name="image">False if adding a note with a text, true if opening the open dialog and adding a note with the picked image</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNoteSurface(string text, Vertex3D position, Vertex3D surface, Boolean image = false)
        {
            return this.AddNoteSurface(text, position.X, position.Y, position.Z, surface.X, surface.Y, surface.Z, image);
        }

        /// <summary>
        /// Adds a surface note with the specified style.
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="x">A x-position in the model space of the note.</param>      
        /// <param name="y">A y-position in the model space of the note.</param>  
        /// <param name="z">A z-position in the model space of the note.</param>  
        /// <param name="surfaceX">A x-position on the targeted plane or surface of the line that indicates the note.</param>   
        /// <param name="surfaceY">A y-position on the targeted plane or surface of the line that indicates the note.</param>
        /// <param name="surfaceZ">A z-position on the targeted plane or surface of the line that indicates the note.</param>
        /// <param name="style">Note style</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNoteSurface(string text, Single x, Single y, Single z, Single surfaceX, Single surfaceY, Single surfaceZ, NoteCustomStyle style)
        {
            if (this.VIZCore == null)
                return 0;

            if (text.Length > MaxTextLength)
                throw new ArgumentOutOfRangeException(string.Format("The maximum length of the text is {0}.", MaxTextLength));

            Vector3 position = new Vector3(x, y, z);
            NoteTargetPoint targetPoint = new NoteTargetPoint() { Position = new Vector3(surfaceX, surfaceY, surfaceZ) };

            Note note = this.VIZCore.NoteManager.CreateSurfaceNote(text, position, targetPoint);

            if (note == null)
                return 0;

            if (style == null)
                return 0;

            NoteItem item = new NoteItem(this.VIZCore, note);
            item.SetStyle(style);

            return note.ID;
        }

        /// <summary>
        /// Adds a surface note with the specified style.
        /// </summary>
        /// <param name="text">Text to be shown on the note body.</param>
        /// <param name="position">Position in the model space of the note.</param>        
        /// <param name="surface">A position on the targeted plane or surface of the line that indicates the note.</param>
        /// <param name="style">Note style</param>
        /// <returns>Returns note id if the operation is successful, 0 otherwise.</returns>
        public UInt32 AddNoteSurface(string text, Vertex3D position, Vertex3D surface, NoteCustomStyle style)
        {
            return this.AddNoteSurface(text, position.X, position.Y, position.Z, surface.X, surface.Y, surface.Z, style);
        }

        /// <summary>
        /// Adds a surface note interactively with the input dialog. (for entry)
        /// </summary>            
        public void AddNoteSurfaceDialog()
        {
            SurfaceNoteDialog dlg = new SurfaceNoteDialog(SurfaceNoteDefaultValue);
            // Only Cancel stops here. OK, Retry and any other result fall through and store the
            // dialog's values.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;

            // The defaults are stored before branching, so the values entered in the dialog
            // persist for the next call even when neither OK nor Retry creates a note.
            SurfaceNoteDefaultValue = dlg.SurfaceNoteDefaultValue;
            if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // OK creates a text note with the body text and symbol from the dialog.
                this.VIZCore.NoteManager.CreateSurfaceNoteInteractively(dlg.NoteText, (GalviTec.Markup.NoteSymbolType)dlg.SymbolType, dlg.SymbolText);
            }
            else if (dlg.DialogResult == System.Windows.Forms.DialogResult.Retry)
            {
                // Retry creates a model-name note. ModelNameLevel 0 selects Part, 1 selects
                // Assembly, and any other value falls back to Part.
                NodeType level = NodeType.Part;
                switch (dlg.ModelNameLevel)
                {
                    case 0:
                        level = NodeType.Part;
                        break;
                    case 1:
                        level = NodeType.Assembly;
                        break;
                    default:
                        level = NodeType.Part;
                        break;
                }

                this.VIZCore.NoteManager.CreateSurfaceNoteInteractively(level, (GalviTec.Markup.NoteSymbolType)dlg.SymbolType, dlg.SymbolText);
            }
        }

        /// <summary>
        /// Sets the target position of a surface note.
        /// </summary>
        /// <param name="id">The target note id.</param>
        /// <param name="position">A position on the targeted plane or surface of the line that indicates the note.</param>
        /// <returns>true if the target position is successfully modified, otherwise false.</returns>
        public bool SetTargetPosition(uint id, Vertex3D position)
        {
            // Checks run in this order, and each failure sets its own LastOperationResult.
            // NotInitialized comes first, then InvalidArgument for a null position, then
            // ItemNotFound for an unknown id, then InvalidArgument again for a note that is not a
            // surface note.
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (position == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            NoteItem item = this.GetItem(id);
            if (item == null)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }
            // Only surface notes have a target point, so other types are rejected.
            if (item.Type != NoteType.Surface)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // The Vertex3D is converted because TargetPosition is a Vector3D.
            item.TargetPosition = new Vector3D(position.X, position.Y, position.Z);
            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Deletes all notes.
        /// </summary>
        public void Clear()
        {
            // When no model is open, nothing is deleted.
            if (!MODEL_IsOpen())
                return;

            // Every note in the core collection is passed, whatever its type or visibility.
            this.VIZCore.NoteManager.DeleteNotes(this.VIZCore.NoteManager.Notes);
        }

        /// <summary>
        /// Deletes notes by type.
        /// </summary>
        /// <param name="type">A type of the note to be deleted.</param>
        public void Delete(NoteType type)
        {
            if (!MODEL_IsOpen())
                return;            

            // this.Notes builds a new list, so deleting from the core collection inside the loop
            // does not change the list being iterated. Each match runs its own query against the
            // live collection.
            foreach (NoteItem item in this.Notes)
            {
                if (item.Type == type)
                {
                    // The query is deferred and is evaluated against the live collection when
                    // DeleteNotes enumerates it. It matches by ID because NoteItem wrappers are
                    // rebuilt on every read of Notes.
                    this.VIZCore.NoteManager.DeleteNotes(from s in this.VIZCore.NoteManager.Notes where s.ID == item.ID select s);
                }
            }
        }

        /// <summary>
        /// Deletes note.
        /// </summary>
        /// <param name="id">An id of the note to be deleted.</param>
        public void Delete(UInt32 id)
        {
            if (!MODEL_IsOpen())
                return;

            this.VIZCore.NoteManager.DeleteNotes(from s in this.VIZCore.NoteManager.Notes where s.ID == id select s);
        }

        /// <summary>
        /// Deletes notes.
        /// </summary>
        /// <param name="ids">An id of the notes to be deleted.</param>
        public void Delete(List<UInt32> ids)
        {
            if (!MODEL_IsOpen())
                return;

            if (ids == null)
                return;

            if (ids.Count == 0)
                return;

            foreach (UInt32 id in ids)
            {
                // Each id gets its own query. An id that matches no note yields an empty sequence.
                // A repeated id is looked up again against the collection as it stands after the
                // earlier pass.
                this.VIZCore.NoteManager.DeleteNotes(from s in this.VIZCore.NoteManager.Notes where s.ID == id select s);
            }
        }

        /// <summary>
        /// Deletes notes.
        /// </summary>
        /// <param name="items">The notes to be deleted.</param>
        public void Delete(List<NoteItem> items)
        {
            if (!MODEL_IsOpen())
                return;            

            foreach (NoteItem item in items)
            {
                // Notes are matched by ID rather than by reference, since each read of Notes
                // yields new NoteItem objects for the same notes.
                this.VIZCore.NoteManager.DeleteNotes(from s in this.VIZCore.NoteManager.Notes where s.ID == item.ID select s);
            }
        }

        /// <summary>
        /// Deletes all selected items.
        /// </summary>
        public void Delete()
        {
            if (!MODEL_IsOpen())
                return;

            // Only notes whose IsSelected flag is set are deleted; with none selected, nothing
            // matches.
            this.VIZCore.NoteManager.DeleteNotes(from r in this.VIZCore.NoteManager.Notes where r.IsSelected == true select r);
        }

        /// <summary>
        /// Selects a note.
        /// </summary>
        /// <param name="id">A target note id.</param>
        public void Select(UInt32 id, Boolean selection = true)
        {
            Select(id, selection, false);
        }

        internal void Select(UInt32 id, Boolean selection = true, Boolean addSelection = false)
        {
            // Rendering is turned off while the selection flag changes and turned back on at each
            // exit, so the view is not redrawn mid-change. Every new return path must re-enable
            // it.
            EnableRender(false);

            GalviTec.Markup.Note msup = (from s in this.VIZCore.NoteManager.Notes where s.ID == id select s).FirstOrDefault();
            // An unknown id leaves every selection unchanged.
            if (msup == null)
            {
                EnableRender(true);
                return;
            }

            // Only this note's flag is set; other notes keep their selection state.
            msup.IsSelected = selection;

            EnableRender(true);
        }

        /// <summary>
        /// Shows or hides notes.
        /// </summary>
        /// <param name="ids">An id collection of the notes to be showed or hided.</param>
        /// <param name="visible">True if shows the notes, false if hides the notes.</param>
        public void Show(List<UInt32> ids, Boolean visible)
        {
            if (!MODEL_IsOpen())
                return;

            if (ids == null || ids.Count == 0)
                return;

            foreach (uint id in ids)
            {
                this.VIZCore.NoteManager.SetNotesVisible(from s in this.VIZCore.NoteManager.Notes where s.ID == id select s, visible);
            }
        }

        /// <summary>
        /// Shows or hides notes.
        /// </summary>
        /// <param name="items">An note item collection of the notes to be showed or hided.</param>
        /// <param name="visible">True if shows the notes, false if hides the notes.</param>
        public void Show(List<NoteItem> items, Boolean visible)
        {
            if (!MODEL_IsOpen())
                return;

            foreach (NoteItem item in items)
            {
                this.VIZCore.NoteManager.SetNotesVisible(from s in this.VIZCore.NoteManager.Notes where s.ID == item.ID select s, visible);
            }
        }

        /// <summary>
        /// Shows or hides a note.
        /// </summary>
        /// <param name="id">An id of the note to be showed or hided.</param>
        /// <param name="visible">True if shows the note, false if hides the note.</param>
        public void Show(UInt32 id, Boolean visible)
        {
            if (!MODEL_IsOpen())
                return;

            this.VIZCore.NoteManager.SetNotesVisible(from s in this.VIZCore.NoteManager.Notes where s.ID == id select s, visible);
        }

        /// <summary>
        /// Shows or hides notes by type.
        /// </summary>
        /// <param name="surfaceNote">True if shows the surface note, false if hides the surface note.</param>
        /// <param name="threeDNote">True if shows the 3D note, false if hides the 3D note.</param>
        /// <param name="twoDNote">True if shows the 2D note, false if hides the 2D note.</param>
        /// <param name="visible">A visibility of the notes to be set.</param>
        public void ShowByType(Boolean surfaceNote, Boolean threeDNote, Boolean twoDNote, Boolean visible)
        {
            // The three flags pick which note types are affected, and visible is applied to each
            // picked type. For example, (true, false, true, false) hides surface and screen notes
            // and leaves position notes as they are.
            if (surfaceNote)
                this.VIZCore.NoteManager.SetNotesVisible(from n in this.VIZCore.NoteManager.Notes where n.Type == GalviTec.Markup.NoteType.Surface select n, visible);
            if (threeDNote)
                this.VIZCore.NoteManager.SetNotesVisible(from n in this.VIZCore.NoteManager.Notes where n.Type == GalviTec.Markup.NoteType.Position select n, visible);
            if (twoDNote)
                this.VIZCore.NoteManager.SetNotesVisible(from n in this.VIZCore.NoteManager.Notes where n.Type == GalviTec.Markup.NoteType.Screen select n, visible);
        }

        /// <summary>
        /// Shows or hides all notes.
        /// </summary>
        /// <param name="visible">True if shows all notes, false if hides all notes.</param>
        public void Show(Boolean visible)
        {
            this.VIZCore.NoteManager.SetNotesVisible(this.VIZCore.NoteManager.Notes, visible);
        }

        /// <summary>
        /// Make the highlight available or not available.
        /// </summary>
        /// <param name="items">A note item collection to be highlighted.</param>
        /// <param name="highlightable">True if the highlight available, false if not available.</param>
        public void SetHighlightable(List<NoteItem> items, Boolean highlightable)
        {
            if (!MODEL_IsOpen())
                return;

            if (items == null || items.Count == 0)
                return;

            // Rendering is paused for the whole batch, so the view redraws once rather than once
            // per note.
            EnableRender(false);

            foreach (NoteItem item in items)
            {
                // Null entries in the list are skipped.
                if (item != null)
                    item.IsHighlightable = highlightable;
            }

            EnableRender(true);
        }

        /// <summary>
        /// Make the highlight available or not available.
        /// </summary>
        /// <param name="highlightable">True if the highlight available, false if not available.</param>
        public void SetHighlightable(Boolean highlightable)
        {
            if (!MODEL_IsOpen())
                return;

            EnableRender(false);

            foreach (Note msup in this.VIZCore.NoteManager.Notes)
            {
                msup.IsHighlightable = highlightable;
            }

            EnableRender(true);
        }

        /// <summary>
        /// Shows or hides notes.
        /// </summary>
        /// <param name="notes">A target note list.</param>
        /// <param name="visible">A visibility of the notes to be set.</param>
        public void SetNotesVisible(IEnumerable<NoteItem> notes, bool visible)
        {
            if (notes == null)
                return;

            // Null items and items without an underlying note are dropped. ToList evaluates the
            // filter once, before the core call.
            IEnumerable<Note> enumerOrg = notes.Where(n => n != null && n.Note != null).Select(n => n.Note).ToList();
            this.VIZCore.NoteManager.SetNotesVisible(enumerOrg, visible);
        }

        /// <summary>
        /// Gets the number of notes.
        /// </summary>
        /// <returns>notes count</returns>
        public Int32 GetCount()
        {
            // When no model is open, this returns 0, the same value as an open model with no
            // notes.
            if (!MODEL_IsOpen())
                return 0;

            return this.VIZCore.NoteManager.Notes.Count();
        }

        /// <summary>
        /// Gets the number of the selected notes.
        /// </summary>
        /// <returns>selected notes count</returns>
        public Int32 GetSelectedCount()
        {
            if (!MODEL_IsOpen())
                return 0;

            return this.VIZCore.NoteManager.Notes.Count(s => s.IsSelected == true);
        }

        /// <summary>
        /// Gets the style of the note.
        /// </summary>
        /// <returns>Returns the style.</returns>
        public NoteStyle GetStyle()
        {
            return new NoteStyle(this.VIZCore);
        }

        /// <summary>
        /// Gets the custom style of the note.
        /// </summary>
        /// <returns>Returns the custom style if a note is available, NoteCustomStyle() otherwise.</returns>
        public NoteCustomStyle GetStyle(UInt32 id)
        {
            // This default style is the result when no note carries the id, so the method never
            // returns null.
            NoteCustomStyle style = new NoteCustomStyle(this.VIZCore, VIZCtrl);

            foreach (NoteItem item in Notes)
            {
                // The loop does not stop at the first match, so if several notes share the id, the
                // last one's style is returned.
                if (item.ID == id)
                    style = item.CustomStyle;
            }

            return style;
        }

        /// <summary>
        /// Creates the custom style of the note.
        /// </summary>
        /// <returns>Returns the custom style.</returns>
        public NoteCustomStyle CreateCustomStyle()
        {
            NoteCustomStyle style = new NoteCustomStyle(this.VIZCore, VIZCtrl);

            // Every field is copied from the current note settings. The enum casts convert by
            // underlying value, so the settings enums and the style enums must keep matching
            // values.
            style.BoxFillColor = this.VIZCore.SettingsManager.Note.BoxFillColor.ToColor();
            style.BoxStrokeColor = this.VIZCore.SettingsManager.Note.BoxStrokeColor.ToColor();
            style.TextColor = this.VIZCore.SettingsManager.Note.TextColor.ToColor();
            style.TextHorizontalAlignment = (HorizontalAlignment)this.VIZCore.SettingsManager.Note.TextHorizontalAlignment;
            style.TextSize = (TextSizeType)this.VIZCore.SettingsManager.Note.TextSize;

            style.LineStrokeColor = this.VIZCore.SettingsManager.Note.LineStrokeColor.ToColor();
            style.LineStrokePattern = (StrokePattern)this.VIZCore.SettingsManager.Note.LineStrokePattern;
            style.LineStrokeThickness = this.VIZCore.SettingsManager.Note.LineStrokeThickness;

            style.SymbolFillColor = this.VIZCore.SettingsManager.Note.SymbolFillColor.ToColor();
            style.SymbolStrokeColor = this.VIZCore.SettingsManager.Note.SymbolStrokeColor.ToColor();
            style.SymbolSize = this.VIZCore.SettingsManager.Note.SymbolSize;
            style.SymbolTextColor = this.VIZCore.SettingsManager.Note.SymbolTextColor.ToColor();
            style.SymbolTextSize = (TextSizeType)this.VIZCore.SettingsManager.Note.SymbolTextSize;

            style.ArrowColor = this.VIZCore.SettingsManager.Note.ArrowColor.ToColor();
            style.ArrowHeadSize = this.VIZCore.SettingsManager.Note.ArrowHeadSize;

            return style;
        }

        /// <summary>
        /// Sets the style.
        /// </summary>
        /// <param name="style">note style</param>
        public void SetStyle(NoteStyle style)
        {
            // The core is assigned first, so a style object built or held elsewhere applies to
            // this viewer.
            style.VIZCore = this.VIZCore;
            style.SetStyle();
        }

        internal void SetMarkupCustomStyle(List<NoteItem> notes, Markup.NoteCustomStyle markupStyle)
        {
            EnableRender(false);
            foreach (NoteItem item in notes)
            {
                // The markup style is assigned straight to the underlying note, bypassing
                // NoteItem.SetStyle.
                item.Note.CustomStyle = markupStyle;
            }
            EnableRender(true);
        }

        /// <summary>
        /// Sets the custom style.
        /// </summary>
        /// <param name="note">note item list</param>
        /// <param name="style">note style</param>
        public void SetStyle(List<NoteItem> note, NoteCustomStyle style)
        {
            EnableRender(false);
            foreach (NoteItem item in note)
            {
                item.SetStyle(style);
            }
            EnableRender(true);
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <returns> notes id</returns>
        public List<UInt32> GetID()
        {
            List<UInt32> items = new List<uint>();

            // IDs are listed in the order of the core collection.
            foreach (Note msup in this.VIZCore.NoteManager.Notes)
            {
                items.Add(msup.ID);
            }

            return items;
        }

        /// <summary>
        /// Gets the item interface corresponding to id.
        /// </summary>
        /// <param name="id">An id of the item interface to be found.</param>
        /// <returns>Returns the item interface corresponding to id.</returns>
        public NoteItem GetItem(UInt32 id)
        {
            // The full wrapper list is rebuilt on each call, so looking up many ids this way
            // rebuilds it every time. Returns null when no note has the id.
            List<NoteItem> items = this.Notes;

            NoteItem retItem = null;
            foreach (NoteItem item in items)
            {
                if (item.ID == id)
                {
                    retItem = item;
                    break;
                }
            }

            return retItem;
        }

        /// <summary>
        /// Gets all the selected items.
        /// </summary>
        /// <returns> item</returns>
        public List<NoteItem> GetSelectedItems()
        {
            List<NoteItem> items = this.Notes;
            List<NoteItem> selectedItems = new List<NoteItem>();

            foreach (NoteItem item in items)
            {
                // Filtering uses the wrapper's Selected flag, taken from a fresh snapshot.
                if (item.Selected)
                    selectedItems.Add(item);
            }

            return selectedItems;
        }

        /// <summary>
        /// Gets all visible items.
        /// </summary>
        /// <returns> item</returns>
        public List<NoteItem> GetVisibleItems()
        {
            List<NoteItem> items = this.Notes;
            List<NoteItem> visibleItems = new List<NoteItem>();

            foreach (NoteItem item in items)
            {
                if (item.Visible)
                    visibleItems.Add(item);
            }

            return visibleItems;
        }

        internal bool ICopySelectedItemTitle(out string text)
        {
            // As an out parameter, text is always assigned. It stays empty when nothing is
            // selected and false is returned.
            text = string.Empty;

            List<NoteItem> items = GetSelectedItems();
            if (items.Count == 0)
                return false;

            if (items.Count == 1)
            {
                text = items[0].Title;
            }
            else
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                for (int i = 0; i < items.Count; ++i)
                {
                    NoteItem item = items[i];
                    // A newline goes between titles but not after the last one. For example,
                    // titles A, B and C give "A", newline, "B", newline, "C". AppendLine uses
                    // Environment.NewLine.
                    if (i != items.Count - 1)
                    {
                        sb.AppendLine(item.Title);
                    }
                    else
                    {
                        sb.Append(item.Title);
                    }
                }

                text = sb.ToString();
            }

            return true;
        }

        /// <summary>
        /// Copy the currently selected items' title.
        /// </summary>        
        public bool CopySelectedItemTitle()
        {
            string text = string.Empty;
            bool ret = ICopySelectedItemTitle(out text);
            // The clipboard is only touched when at least one note is selected, so an empty
            // selection leaves the previous clipboard content in place. Clipboard access needs an
            // STA thread, as usual for Windows Forms.
            if (ret)
            {
                System.Windows.Forms.Clipboard.SetText(text);
            }
            return ret;
        }

        /// <summary>
        /// Edit the note text with the input dialog.
        /// </summary>
        /// <param name="item">note item interface corresponding to id.</param>
        public bool EditNoteTextDialog(NoteItem item)
        {
            EditNoteDialog dlg = new EditNoteDialog(item.Title);

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            // Items built elsewhere may not carry the manager link, so it is set before the text
            // update.
            item._NoteManager = this;
            item.UpdateText(dlg.NoteText);
            return true;
        }

        /// <summary>
        /// Edit the note text with the input dialog.
        /// </summary>
        /// <param name="noteId">An id of the note to be modified.</param>
        public bool EditNoteText(uint noteId, string text)
        {
            // The text argument only seeds the dialog; the note receives whatever the user
            // confirms. Cancel leaves the note untouched and returns false.
            EditNoteDialog dlg = new EditNoteDialog(text);
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            Note note = (from s in this.VIZCore.NoteManager.Notes where s.ID == noteId select s).FirstOrDefault();
            if (note == null)
                return false;

            // Unchanged text returns true without firing OnNoteTextChanged, so the event reports
            // only real edits.
            if (note.Text == dlg.NoteText)
                return true;

            note.Text = dlg.NoteText;
            FireOnNoteTextChanged(note);

            return true;
        }

        /// <summary>
        /// Exports to a json file.
        /// </summary>               
        /// <param name="path">A target path.</param>
        /// <returns>Returns true if the operation is successful, false otherwise.</returns>        
        public bool ExportJson(string path)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // GetExtension combined with ToUpper makes the check case-insensitive. "notes.Json"
            // passes, while "notes.json.bak" and a path without an extension fail.
            if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON"))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // Success or SaveError comes only from the return value of the core export.
            bool ret = this.VIZCore.NoteManager.Export(path);
            LastOperationResult = ret ? OperationResult.Success : OperationResult.SaveError;

            return ret;
        }

        /// <summary>
        /// Imports a json file.
        /// </summary>
        /// <param name="path">A file path.</param>
        /// <returns>Returns true if the operation is successful, false otherwise.</returns>        
        public bool ImportJson(string path)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // Existence is checked before the extension, so a missing file reports FileNotFound
            // even when its extension is wrong.
            if (!System.IO.File.Exists(path))
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }

            if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON"))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            bool ret = this.VIZCore.NoteManager.Import(path);
            LastOperationResult = ret ? OperationResult.Success : OperationResult.OpenError;

            return ret;
        }

        public string ToJson()
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            OperationResult result;
            // ExportJson is passed as a delegate. The result reported by JsonRoundTrip replaces
            // whatever ExportJson stored in LastOperationResult.
            string json = JsonRoundTrip.ExportToString(ExportJson, out result);
            LastOperationResult = result;
            return json;
        }

        /// <summary>
        /// Exports note information to a CSV file.
        /// </summary>
        /// <param name="path">A target CSV file path.</param>
        /// <returns>True if the operation is successful.</returns>
        public bool ExportCsv(string path)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // Unlike ExportJson, this method does not check the extension of the path.
            try
            {
                var sb = new System.Text.StringBuilder();
                sb.AppendLine("ID,Type,Title,Category,Description,TextX,TextY,TextZ,Visible");

                // Notes returns a fresh list of new wrappers, so the loop reads a snapshot. Null
                // items are skipped, and a note with no text position writes 0.000 for each
                // coordinate.
                foreach (var item in this.Notes)
                {
                    if (item == null) continue;
                    var textPos = item.TextPosition;
                    // The format string must keep the same column order as the header above.
                    // InvariantCulture fixes the decimal separator as '.', and F3 rounds to three
                    // places, so 12.34567 becomes "12.346". Type and Visible are written in their
                    // ToString form, such as "Surface" and "True".
                    sb.AppendLine(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0},{1},{2},{3},{4},{5:F3},{6:F3},{7:F3},{8}",
                        item.ID,
                        item.Type,
                        Util.EscapeCsv(item.Title),
                        Util.EscapeCsv(item.Category),
                        Util.EscapeCsv(item.Description),
                        textPos != null ? textPos.X : 0,
                        textPos != null ? textPos.Y : 0,
                        textPos != null ? textPos.Z : 0,
                        item.Visible));
                }

                // UTF8Encoding(true) writes a byte order mark at the start of the file, so readers
                // can tell the text is UTF-8. WriteAllText replaces an existing file at the path.
                System.IO.File.WriteAllText(path, sb.ToString(), new System.Text.UTF8Encoding(true));
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch
            {
                // Any exception from building rows or writing the file is reported as
                // FileWriteError. The exception itself is not passed on.
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }
        }

        public bool FromJson(string json)
        {
            if (this.VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            OperationResult result;
            // This follows the same pattern as ToJson, with ImportJson as the delegate. The
            // helper's result, not ImportJson's, becomes LastOperationResult.
            bool ret = JsonRoundTrip.ImportFromString(json, ImportJson, out result);
            LastOperationResult = result;
            return ret;
        }

        // ─── Note Style Dialog & Presets ─────────────────────────

        /// <summary>
        /// Shows the Note Style Dialog for batch editing selected notes.
        /// </summary>
        /// <returns>True if OK was clicked.</returns>
        public bool ShowNoteStyleDialog()
        {
            // Passes the current selection, which may be empty.
            return ShowNoteStyleDialog(GetSelectedItems());
        }

        /// <summary>
        /// Shows the Note Style Dialog for specified notes.
        /// </summary>
        /// <param name="items">Notes to edit.</param>
        /// <returns>True if OK was clicked.</returns>
        public bool ShowNoteStyleDialog(List<NoteItem> items)
        {
            if (this.VIZCore == null) return false;
            // The using block disposes the dialog once it closes. When nothing is selected, an
            // empty list is passed.
            using (var dlg = new Dialogs.NoteStyleDialog(VIZCtrl, this.VIZCore, items, this))
            {
                return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Gets the list of available note style presets.
        /// </summary>
        public List<NoteStylePreset> StylePresets
        {
            get
            {
                // Without a core, an empty list is returned rather than null.
                if (this.VIZCore == null) return new List<NoteStylePreset>();
                return StylePresetStore.GetNotePresets();
            }
        }

        /// <summary>
        /// Adds a note style preset to the collection.
        /// </summary>
        /// <param name="preset">The preset to add.</param>
        /// <returns>True if added, false if a preset with same name already exists.</returns>
        public bool AddStylePreset(NoteStylePreset preset)
        {
            if (this.VIZCore == null) return false;
            // Presets are kept by StylePresetStore, not by this manager; the core check only gates
            // access.
            return StylePresetStore.AddNote(preset);
        }

        /// <summary>
        /// Removes a note style preset by name.
        /// </summary>
        /// <param name="name">The name of the preset to remove.</param>
        /// <returns>True if removed.</returns>
        public bool RemoveStylePreset(string name)
        {
            if (this.VIZCore == null) return false;
            return StylePresetStore.RemoveNote(name);
        }

        /// <summary>
        /// Imports note style presets from vtksett file at the specified path.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>Returns the number of imported preset, -1 if failed.</returns>
        public int ImportStylePreset(string filePath)
        {
            if (this.VIZCore == null) return -1;
            return StylePresetStore.ImportNote(filePath);
        }

        /// <summary>
        /// Exports note style presets to vtksett file to the specified path.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>True if the operation is successful.</returns>
        public bool ExportStylePreset(string filePath)
        {
            if (this.VIZCore == null) return false;
            return StylePresetStore.ExportNote(filePath);
        }

        /// <summary>
        /// Applies a style preset to the currently selected notes.
        /// </summary>
        /// <param name="name">Preset name.</param>
        /// <returns>Number of notes updated.</returns>
        public int ApplyStylePreset(string name)
        {
            if (this.VIZCore == null) return 0;
            // With nothing selected, the overload below returns 0.
            return ApplyStylePreset(name, GetSelectedItems());
        }

        /// <summary>
        /// Applies a style preset to the specified notes.
        /// </summary>
        /// <param name="name">Preset name.</param>
        /// <param name="items">Target notes.</param>
        /// <returns>Number of notes updated.</returns>
        public int ApplyStylePreset(string name, List<NoteItem> items)
        {
            if (this.VIZCore == null) return 0;
            if (items == null || items.Count == 0) return 0;
            var preset = StylePresetStore.FindNote(name);
            if (preset == null) return 0;
            // The preset is converted once, and the same markup style is assigned to every item.
            // An unknown name returns 0 and leaves the notes as they are.
            SetMarkupCustomStyle(items, StylePresetConverter.ToMarkup(preset));
            // The count is the number of items passed in, since each one receives the style.
            return items.Count;
        }
    }
}
