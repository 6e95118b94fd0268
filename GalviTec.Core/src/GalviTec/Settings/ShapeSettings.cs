namespace GalviTec.Settings;

/// <summary>
/// Reads and writes go through the native settings pointer. Changes take effect on the native side
/// with no separate apply step.
/// </summary>
public class ShapeSettings
{
    /// <summary>
    /// Gets highlighted shape stroke color.
    /// </summary>
    public unsafe Color4 HighlightedStrokeColor
    {
        get
        {
            Color4 color = new( &m_shapeSettings->highlighted_stroke_color );
            return color;
        }
        set { value.ToNative(&m_shapeSettings->highlighted_stroke_color); }
    }

    /// <summary>
    /// Gets selected shape stroke color.
    /// </summary>
    public unsafe Color4 SelectedStrokeColor
    {
        get
        {
            Color4 color = new( &m_shapeSettings->selected_stroke_color );
            return color;
        }
        set { value.ToNative(&m_shapeSettings->selected_stroke_color); }
    }

    /// <summary>
    /// Gets or sets the selection neighborhood where the shape is going to be selected.
    /// </summary>
    /// <remarks>
    /// If the value is greater than 0, and the probe is not directly on the shape, 
    /// it will be considered it is hitting the shape within this radius.
    /// A radius of 1 will act like the same behavior for on screen.
    /// A radius of 5 will allow mouse probe being 5 pixels away from the shape,
    /// and still consider it is selected.
    /// This will help you smooth selection up for small shapes.
    /// </remarks>
    public unsafe uint SelectionRadius
    {
        get
        {
            int value = m_shapeSettings->selection_radius;
            // The native value is an int. A negative value reads back as a large uint, and values
            // above int.MaxValue become negative when written in an unchecked context.
            return (uint)value;
        }
        set { m_shapeSettings->selection_radius = (int)value; }
    }

    /// <summary>
    /// No null check is made. The pointer must stay valid for as long as this object is used.
    /// </summary>
    internal unsafe ShapeSettings( viz.ShapeSettings* shapeSettings )
    {
        m_shapeSettings = shapeSettings;
    }

    private unsafe viz.ShapeSettings* m_shapeSettings;
}
