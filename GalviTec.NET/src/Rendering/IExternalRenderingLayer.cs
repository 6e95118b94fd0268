namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// External rendering layer.
    /// Layers are drawn in the order they were added to the host.
    /// OnDraw is called only while Enabled is set.
    /// </summary>
    internal interface IExternalRenderingLayer
    {
        /// <summary>Key for lookup and enable/disable (e.g. "sky-gradient", "contact-shadow", "dimension-line").</summary>
        string Key { get; }
        /// <summary>
        /// The host reads Enabled on every callback, so a change shows up on the next redraw.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>Called only while Enabled; draws the layer.</summary>
        void OnDraw(ExternalRenderingContext context);
    }
}
