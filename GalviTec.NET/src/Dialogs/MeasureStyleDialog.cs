using System.Collections.Generic;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Edits the style of measures in a property grid: the custom style of the given measures, or the default style when none are given. OK applies it through the measure manager.
    /// </summary>
    internal class MeasureStyleDialog : PropertyGridDialog
    {
        private readonly MeasureManager _manager;
        private readonly List<MeasureItem> _items;
        private readonly MeasureCustomStyle _customStyle;
        private readonly MeasureStyle _style;

        /// <param name="ctrl">The control the measures belong to.</param>
        /// <param name="core">The control's core.</param>
        /// <param name="items">Measures to restyle; with none, the default style of new measures is edited.</param>
        /// <param name="manager">The measure manager that applies the style.</param>
        public MeasureStyleDialog(GalviTecControl ctrl, Core core, List<MeasureItem> items, MeasureManager manager) : base("Measure Style")
        {
            _manager = manager;
            _items = items ?? new List<MeasureItem>();
            // With items, the first item's style is the starting point for all of them.
            if (_items.Count > 0)
                _customStyle = _manager.GetStyle(_items[0]);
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
