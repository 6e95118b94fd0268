namespace GalviTec.NET.Data
{
    /// <summary>
    /// Specifies the type of color to use for screen transparency.
    /// </summary>
    public enum TransparentColorTypes
    {
        /// <summary>
        /// Values are implicit, so SELECTION_COLOR is 0 and is also default(TransparentColorTypes).
        /// </summary>
        SELECTION_COLOR,
        OBJECT_COLOR
    }

    /// <summary>
    /// Specifies the type of color to use for XRay mode rendering.
    /// </summary>
    public enum XRayColorTypes
    {
        SELECTION_COLOR,
        OBJECT_COLOR
    }

    /// <summary>
    /// Specifies the kind of context menu opened from <see cref="T:GalviTec.NET.Controls.ctlView"/>.
    /// </summary>
    public enum ViewContextMenuKind
    {
        /// <summary>
        /// BACKGROUND is 0 and the default. Each later kind takes the next value, so reordering
        /// changes any number that is stored or cast.
        /// </summary>
        BACKGROUND,
        NODE_SINGLE,
        NOTE_SINGLE,
        MEASURE_SINGLE,
        SECTION_SINGLE,
        SELECTIONBOX_SINGLE,
        DRAW_SINGLE,
        DECAL_SINGLE,
        SHAPE_SINGLE,
        ZONE_SINGLE,
        PMI_SINGLE,
    }

    /// <summary>
    /// Reason a <see cref="E:GalviTec.NET.Controls.ctlView.ViewInitializationFailed"/> was raised.
    /// </summary>
    public enum ViewInitializationFailReason
    {
        /// <summary>
        /// The underlying rendering engine (SCS) failed to initialize.
        /// </summary>
        RenderingEngineInitializeFailed,

        /// <summary>
        /// The <see cref="T:GalviTec.NET.Controls.ctlView"/> was disposed before the engine finished initializing.
        /// </summary>
        ControlDisposed,
    }
}
