/*
 * Hands a view, a framebuffer ID, the target size and the view and projection matrices to handlers
 * that render into that framebuffer. The internal constructor sets all six fields once, and the
 * properties only read them back, so no handler can change what later handlers see through these
 * properties.
 */
using System;

namespace GalviTec
{
    /// <summary>
    /// Represents the arguments available for the ExternalRendering event.
    /// </summary>
    public sealed class ExternalRenderingEventArgs : EventArgs
    {
        //
        // MEMBER VARIABLES
        //

        // Member variables.
        private View _view;

        private uint _framebufferID;

        private int _width;

        private int _height;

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

        public uint FramebufferID
        {
            get
            {
                return _framebufferID;
            }
        }

        public int Width
        {
            get
            {
                return _width;
            }
        }

        public int Height
        {
            get
            {
                return _height;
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

        internal ExternalRenderingEventArgs(View view, uint framebufferID, int width, int height, Matrix4 viewMatrix, Matrix4 projectionMatrix)
        {
            _view = view;
            // The ID, width and height are stored without checks; a zero or negative size reaches
            // handlers unchanged.
            _framebufferID = framebufferID;
            _width = width;
            _height = height;
            _viewMatrix = viewMatrix;
            _projectionMatrix = projectionMatrix;
        }
    }
}
