using System.Collections.Generic;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Edits the style of notes in a property grid: the custom style of the given notes, or the default style when none are given. OK applies it through the note manager.
    /// </summary>
    internal class NoteStyleDialog : PropertyGridDialog
    {
        private readonly NoteManager _manager;
        private readonly List<NoteItem> _items;
        private readonly NoteCustomStyle _customStyle;
        private readonly NoteStyle _style;

        /// <param name="ctrl">The control the notes belong to.</param>
        /// <param name="core">The control's core.</param>
        /// <param name="items">Notes to restyle; with none, the default style of new notes is edited.</param>
        /// <param name="manager">The note manager that applies the style.</param>
        public NoteStyleDialog(GalviTecControl ctrl, Core core, List<NoteItem> items, NoteManager manager) : base("Note Style")
        {
            _manager = manager;
            _items = items ?? new List<NoteItem>();
            // With items, the first item's style is the starting point for all of them.
            if (_items.Count > 0)
                _customStyle = _items[0].CustomStyle;
            else
                _style = _manager.GetStyle();
            SelectedObject = (object)_customStyle ?? _style;
        }

        protected override void ApplyChanges()
        {
            if (_customStyle != null)
                _manager.SetStyle(_items, _customStyle);
            else if (_style != null)
                _manager.SetStyle(_style);
        }
    }
}
