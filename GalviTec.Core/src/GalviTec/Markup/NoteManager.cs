/*
 * Wraps a native note manager so managed code can track notes as Note objects and subscribe to
 * note events. Two native callbacks are registered: on file close all wrappers are dropped, and
 * each note event adds wrappers for created or imported notes, maps native pointers to wrappers,
 * raises the matching event, then removes and nullifies deleted ones. The m_notes list is the
 * state shared between these steps.
 */
namespace GalviTec.Markup
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class NoteManager
    {
        private unsafe viz.NoteManager* m_noteManager;
        /// <summary>
        /// Known note wrappers, searched by native pointer; entries are added only for created or
        /// imported notes.
        /// </summary>
        private List<Note> m_notes;
        private FileEventDelegate m_fileEventDelegate;
        private NoteEventDelegate m_noteEventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe NoteManager(Core core, viz.NoteManager* native)
        {
            m_noteManager = native;
            m_notes = new List<Note>();
            m_fileEventDelegate = OnFileEvent;
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
            m_noteEventDelegate = OnNoteEvent;
            native->SetOnNoteEventCallback(m_noteEventDelegate);
        }

        /// <summary>
        /// Only file event kind 4 (closed) is handled: every wrapper is dropped before Closed fires
        /// with a count of zero.
        /// </summary>
        private unsafe void OnFileEvent(viz.FileEventArgs* args)
        {
            if (*(int*)args == 4)
            {
                Nullify();
                Closed?.Invoke(this, new NoteEventArgs(0U));
            }
        }

        public event EventHandler<NoteEventArgs> Loaded;
        public event EventHandler<NoteEventArgs> Closed;
        public event EventHandler<NoteEventArgs> Created;
        public event EventHandler<NoteEventArgs> Deleted;
        public event EventHandler<NoteEventArgs> VisibilityChanged;
        public event EventHandler<NoteEventArgs> SelectionChanged;
        public event EventHandler<NoteEventArgs> Moved;
        public event EventHandler<NoteEventArgs> CustomStyleChanged;
        public event EventHandler<NoteEventArgs> Imported;

        /// <summary>
        /// A read-only view over the live list, so callers see later changes but cannot edit it.
        /// </summary>
        public unsafe IReadOnlyList<Note> Notes => m_notes.AsReadOnly();

        /// <summary>
        /// Linear search by native pointer identity; returns null when no wrapper matches, such as
        /// a note never reported as created or imported.
        /// </summary>
        internal unsafe Note GetNote(viz.Note* note)
        {
            foreach (Note mark in m_notes)
            {
                if (mark.GetNative() == note)
                {
                    return mark;
                }
            }
            return null;
        }

        /// <summary>
        /// Each wrapper is nullified before the list is cleared, so Note objects still held
        /// elsewhere are nullified too, not only dropped from the list.
        /// </summary>
        internal void Nullify()
        {
            foreach (Note n in m_notes)
            {
                n.Nullify();
            }
            m_notes.Clear();
        }

        unsafe void OnNoteEvent(viz.NoteEventArgs* args)
        {
            // Pointer subtraction gives the note count; end three slots past first yields 3, used
            // as list capacity.
            var note_args = new NoteEventArgs((uint)(args->Notes.end - args->Notes.first));
            // Wrappers are created first so the lookup below finds the new notes in this same
            // event.
            if (args->type == viz.NoteEventArgs.Type.created ||
                args->type == viz.NoteEventArgs.Type.imported)
            {
                for (viz.Note** pp = args->Notes.first; pp != args->Notes.end; ++pp)
                {
                    var nu = (viz.Note*)*pp;
                    m_notes.Add(new Note(nu));
                }
            }
            {
                // Runs for every event type; for deletions it happens before removal, so the args
                // still carry the wrappers.
                for (viz.Note** pp = args->Notes.first; pp != args->Notes.end; ++pp)
                {
                    var nu = (viz.Note*)*pp;
                    note_args.AddNote(GetNote(nu));
                }
            }
            if (args->type == viz.NoteEventArgs.Type.deleted)
            {
                foreach (Note note in note_args.Notes)
                {
                    m_notes.Remove(note);
                }
            }
            if (args->type == viz.NoteEventArgs.Type.created)
            {
                Created?.Invoke(this, note_args);
            }
            else if (args->type == viz.NoteEventArgs.Type.deleted)
            {
                Deleted?.Invoke(this, note_args);
            }
            else if (args->type == viz.NoteEventArgs.Type.visibility_changed)
            {
                VisibilityChanged?.Invoke(this, note_args);
            }
            else if (args->type == viz.NoteEventArgs.Type.selection_changed)
            {
                SelectionChanged?.Invoke(this, note_args);
            }
            else if (args->type == viz.NoteEventArgs.Type.moved)
            {
                Moved?.Invoke(this, note_args);
            }
            else if (args->type == viz.NoteEventArgs.Type.custom_style_changed)
            {
                CustomStyleChanged?.Invoke(this, note_args);
            }
            else if (args->type == viz.NoteEventArgs.Type.imported)
            {
                Imported?.Invoke(this, note_args);
            }
            // Nullified only after Deleted handlers return, so handlers can still read them; the
            // null check covers pointers without a wrapper.
            if (args->type == viz.NoteEventArgs.Type.deleted)
            {
                foreach (Note note in note_args.Notes)
                {
                    note?.Nullify();
                }
            }
        }
    }
}
