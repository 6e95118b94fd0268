namespace GalviTec.Markup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class NoteManager
    {
        /// <summary>
        /// Writes the notes to a markup JSON file; false when the file cannot be written.
        /// </summary>
        public unsafe bool Export(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            var result = viz.ModelFile.ExportMarkup(m_noteManager->m_core, path, viz.ModelFile.MarkupKinds.Notes);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Adds the notes of a markup JSON file written by Export; each is reported through
        /// Imported. False when the file cannot be read or is not a markup file.
        /// </summary>
        public unsafe bool Import(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return false;
            var result = viz.ModelFile.ImportMarkup(m_noteManager->m_core, path, viz.ModelFile.MarkupKinds.Notes);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Creates a note whose text box stands at a position in model space. The engine reports
        /// the note through OnNoteEvent, which adds the wrapper returned here.
        /// </summary>
        public unsafe Note CreatePositionNote(string text, Vector3 position)
        {
            var nativePosition = position.ToNative();
            var note = GetNote(m_noteManager->CreateNote(NoteType.Position, nativePosition, text ?? string.Empty, null));
            GC.KeepAlive(this);
            return note;
        }

        /// <summary>
        /// Creates a note whose leader points at a surface point; the text box stands at position.
        /// </summary>
        public unsafe Note CreateSurfaceNote(string text, Vector3 position, NoteTargetPoint targetPoint)
        {
            var nativePosition = position.ToNative();
            var nativeTarget = (targetPoint != null ? targetPoint.Position : position).ToNative();
            var note = GetNote(m_noteManager->CreateNote(NoteType.Surface, nativePosition, text ?? string.Empty, &nativeTarget));
            GC.KeepAlive(this);
            return note;
        }

        /// <summary>
        /// Creates a note fixed on the screen; x and y are the left and top of the note in pixels.
        /// </summary>
        public unsafe Note CreateScreenNote(string text, float x, float y)
        {
            var nativePosition = new viz.Vector3 { X = x, Y = y, Z = 0.0f };
            var note = GetNote(m_noteManager->CreateNote(NoteType.Screen, nativePosition, text ?? string.Empty, null));
            GC.KeepAlive(this);
            return note;
        }

        /// <summary>
        /// Shows or hides the valid notes among the given ones; each change raises VisibilityChanged.
        /// </summary>
        public unsafe void SetNotesVisible(IEnumerable<Note> notes, bool isVisible)
        {
            // A copy, because the handlers may change the list the caller is enumerating.
            foreach (var note in notes.Where(n => n != null && n.IsValid).ToList())
            {
                m_noteManager->SetNoteVisible(note.GetNative(), isVisible);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Deletes the valid notes among the given ones; each raises Deleted and is then invalid.
        /// </summary>
        public unsafe void DeleteNotes(IEnumerable<Note> notes)
        {
            foreach (var note in notes.Where(n => n != null && n.IsValid).ToList())
            {
                m_noteManager->DeleteNote(note.GetNative());
            }
            GC.KeepAlive(this);
        }
    }
}
