using System;
using GalviTec.NET.Data;

namespace GalviTec.NET.Event
{
    /// <summary>
    /// Handle the toolbar item click event
    /// </summary>
    public class ToolbarItemClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Toolbar item info.
        /// </summary>
        internal ToolbarItems _Item;
        /// <summary>
        /// Get a toolbar item that be clicked
        /// </summary>
        public ToolbarItems Item
        {
            // No setter here; only code in this assembly can change the item, through the internal
            // field.
            get { return _Item; }
        }

        /// <summary>
        /// Get or set whether to cancel the event
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item">Toolbar item clicked.</param>
        internal ToolbarItemClickedEventArgs(ToolbarItems item)
        {
            _Item = item;
            // Starts uncancelled, so the default response runs unless a handler sets Cancel to
            // true.
            Cancel = false;
        }
    }
}
