/*
 * Carries the notes affected by a note event: the list is sized from the native count and filled
 * by internal code, while subscribers get only a read-only view.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
    public class NoteEventArgs : EventArgs
    {
        private List<Note> _notes;

        #region Properties
        public IReadOnlyList<Note> Notes => _notes.AsReadOnly();
        #endregion

        #region Constructors
        internal NoteEventArgs(uint noteCount)
        {
            _notes = new List<Note>((int)noteCount);
        }
        #endregion

        #region Methods
        internal void AddNote(Note note)
        {
            _notes.Add(note);
        }
        #endregion
    }
}
