/*
 * Carries an object and a 3D position to handlers of a context-menu request. Both properties have
 * internal setters, so code in this assembly can fill in one instance while handlers can only read
 * it.
 */
using System;

namespace GalviTec
{
    /// <summary>
    /// Represents the arguments available for the ViewContextMenu event.
    /// </summary>
    public class ViewContextMenuEventArgs : EventArgs
    {
        //
        // MEMBER VARIABLES
        //

        // Member variables.
        private object _selectedObject;

        private Vector3 _position;

        //
        // PROPERTIES
        //

        public object SelectedObject
        {
            get
            {
                return _selectedObject;
            }
            internal set
            {
                _selectedObject = value;
            }
        }

        public Vector3 Position
        {
            get
            {
                return _position;
            }
            internal set
            {
                _position = value;
            }
        }

        //
        // CONSTRUCTORS & DESTRUCTOR
        //

        internal ViewContextMenuEventArgs()
            : base()
        {
            // Position is left at the default Vector3 until code in this assembly sets it.
            _selectedObject = null;
        }
    }
}
