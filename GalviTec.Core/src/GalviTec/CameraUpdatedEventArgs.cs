/*
 * Carries a view and its view and projection matrices to handlers of a camera-update notification.
 * The constructor is internal, so only code in this assembly can create instances, and the three
 * fields are set there once and exposed through getters only, with no setters.
 */
using System;

namespace GalviTec
{
    /// <summary>
    /// Represents the arguments available for the CameraUpdated event.
    /// </summary>
    public sealed class CameraUpdatedEventArgs : EventArgs
    {
        //
        // MEMBER VARIABLES
        //

        // Member variables.
        private View _view;

        private Matrix4 _viewMatrix;

        private Matrix4 _projectionMatrix;

        //
        // PROPERTIES
        //

        public View View
        {
            get
            {
                return _view;
            }
        }

        public Matrix4 ViewMatrix
        {
            get
            {
                return _viewMatrix;
            }
        }

        public Matrix4 ProjectionMatrix
        {
            get
            {
                return _projectionMatrix;
            }
        }

        //
        // CONSTRUCTORS & DESTRUCTOR
        //

        internal CameraUpdatedEventArgs(View view, Matrix4 viewMatrix, Matrix4 projectionMatrix)
            : base()
        {
            // No null check here: a null view is stored and returned as given.
            _view = view;
            _viewMatrix = viewMatrix;
            _projectionMatrix = projectionMatrix;
        }
    }
}
