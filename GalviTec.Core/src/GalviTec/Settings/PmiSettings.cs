namespace GalviTec.Settings;

/// <summary>
/// Encapsulates the settings used for user interaction with PMIs, including
/// options related to selection and highlighting of PMIs.
/// </summary>
public partial class PmiSettings
{
    /// <summary>
    /// Gets selection color.
    /// </summary>
    public unsafe Color4 SelectionColor
    {
        get
        {
            Color4 color = new( &m_pmiSettings->selection_color );
            return color;
        }
        set { SetSelectionColor(value); }
    }

    /// <summary>
    /// Gets highlighted color.
    /// </summary>
    public unsafe Color4 HighlightColor
    {
        get
        {
            Color4 color = new( &m_pmiSettings->highlight_color );
            return color;
        }
        set { SetHighlightColor(value); }
    }

    /// <summary>
    /// Gets or sets the selection neighborhood where the PMI is going to be selected.
    /// If the value is greater than 0, and the probe is not directly on the shape or text,
    /// it will be considered it is hitting the PMI within this radius.</summary>
    /// <remarks>
    /// A radius of 1 will act like the same behavior for on screen.
    /// A radius of 5 will allow mouse probe being 5 pixels away from the PMI,
    /// and still consider it is selected.
    /// This will help you smooth selection up for small PMIs.
    /// </remarks>
    public unsafe uint SelectionRadius
    {
        get
        {
            int value = m_pmiSettings->selection_radius;
            // The native value is an int. A negative value reads back as a large uint, and values
            // above int.MaxValue become negative when written in an unchecked context.
            return (uint)value;
        }
        // The value is written straight into native settings, with no range check.
        set { m_pmiSettings->selection_radius = (int)value; }
    }

    /// <summary>
    /// No null check is made. The pointer must stay valid for as long as this object is used.
    /// </summary>
    internal unsafe PmiSettings( viz.PmiSettings* pmiSettings )
    {
        m_pmiSettings = pmiSettings;
    }

    private unsafe viz.PmiSettings* m_pmiSettings;
}
