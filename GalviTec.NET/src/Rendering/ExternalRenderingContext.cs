using System;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Per-callback input bundle.
    /// Framebuffer, viewport, render scale, matrices and bounds read by each layer.
    /// View/projection matrices are copied from ExternalRenderingEventArgs as new arrays per callback.
    /// </summary>
    internal sealed class ExternalRenderingContext
    {
        /// <summary>FBO id of the current render.</summary>
        public UInt32 FramebufferID;
        /// <summary>Viewport width in pixels.</summary>
        public int Width;
        /// <summary>Viewport height in pixels.</summary>
        public int Height;
        /// <summary>Render scale factor used to scale line widths.</summary>
        public float RenderScale = 1f;
        /// <summary>Current render View matrix.</summary>
        public float[] ViewMatrix;
        /// <summary>Current render Projection matrix.</summary>
        public float[] ProjectionMatrix;
        /// <summary>Scene bounds: the content bounds when set, otherwise the combined effect region.</summary>
        public BoundingBox3 Bounds;
    }
}
