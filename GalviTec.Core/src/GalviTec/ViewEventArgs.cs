using System;

namespace GalviTec
{
    /// <summary>
    /// Represents the arguments of the view events of ViewManager (created, deleted, active view
    /// changed, rendered).
    /// </summary>
    public class ViewEventArgs : EventArgs
    {
        private View _view;

        /// <summary>
        /// The view the event is about; null when the native view has no wrapper.
        /// </summary>
        public View View
        {
            get
            {
                return _view;
            }
            internal set
            {
                _view = value;
            }
        }

        internal ViewEventArgs()
            : base()
        {
            _view = null;
        }
    }
}
