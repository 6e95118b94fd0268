using System.Runtime.CompilerServices;

namespace GalviTec.Markup;

/// <summary>Encapsulates sketch object.</summary>
public sealed class Sketch
{
    /// <summary>Gets whether this represents a valid sketch.</summary>
    /// <value>Whether this represents a valid sketch.</value>
    public unsafe bool IsValid
    {
        // The pointer is null only after Nullify, and every member below checks it before touching
        // native memory.
        get { return m_sketch != null; }
    }

    /// <summary>Gets the sketch type.</summary>
    /// <value>The sketch type.</value>
    public unsafe SketchType Type
    {
        get
        {
            // A nullified sketch reports Unknown and never reads native memory.
            return m_sketch != null ? (SketchType)m_sketch->type : SketchType.Unknown;
        }
    }

    /// <summary>Gets or sets the selection highlight rendering state through this sketch's lifetime.</summary>
    /// <value>
    /// <c>true</c> indicates selection; otherwise, <c>false</c>.
    /// </value>
    public unsafe bool IsSelected
    {
        get { return m_sketch != null && m_sketch->selected != 0; }
        set
        {
            if( m_sketch == null )
                return;

            // An unchanged value returns early, which skips a model update.
            if( m_sketch->selected == (sbyte)( value ? 1 : 0 ) )
                return;

            // The flag is written directly, while highlighting goes through SetHighlighted. Each
            // change is followed by a model update so rendering picks it up.
            m_sketch->selected = (sbyte)( value ? 1 : 0 );
            viz.Model.Update( viz.Sketch.GetModel( m_sketch )->state );
        }
    }

    /// <summary>Gets or sets the highlight rendering state through this sketch's lifetime.</summary>
    /// <value>
    /// <c>true</c> Will be rendered with the highlight color; otherwise, <c>false</c>.
    /// </value>
    public unsafe bool IsHighlighted
    {
        get { return m_sketch != null && m_sketch->highlighted != 0; }
        set
        {
            if( m_sketch == null )
                return;

            if( m_sketch->highlighted == (sbyte)( value ? 1 : 0 ) )
                return;

            viz.Sketch.SetHighlighted( m_sketch, value );
            viz.Model.Update( viz.Sketch.GetModel( m_sketch )->state );
        }
    }

    /// <summary>Gets whether this sketch has been deleted.</summary>
    /// <value>
    /// <c>true</c> if this sketch has been deleted, <c>false</c> otherwise.
    /// </value>
    public unsafe bool IsDeleted
    {
        // A nullified sketch also counts as deleted, so this is true once the native handle is
        // gone.
        get { return m_sketch == null || m_sketch->deleted != 0; }
    }

    /// <summary>Gets or sets whether this sketch can be selected.</summary>
    /// <value>Whether this sketch can be selected.</value>
    public unsafe bool IsSelectable
    {
        get { return m_sketch != null && m_sketch->selectable != 0; }
        set
        {
            if( m_sketch == null )
                return;

            // There is no unchanged-value check here, so every set triggers a model update.
            viz.Sketch.SetSelectable( m_sketch, value );
            viz.Model.Update( viz.Sketch.GetModel( m_sketch )->state );
        }
    }

    /// <summary>Gets or sets whether this sketch can be highlighted.</summary>
    /// <value>Whether this instance can be highlighted.</value>
    public unsafe bool IsHighlightable
    {
        get { return m_sketch != null && m_sketch->highlightable != 0; }
        set
        {
            if( m_sketch == null )
                return;

            viz.Sketch.SetHighlightable( m_sketch, value );
            viz.Model.Update( viz.Sketch.GetModel( m_sketch )->state );
        }
    }

    /// <summary>Gets or sets whether this sketch can be moved.</summary>
    /// <value>Whether this sketch can be moved.</value>
    public unsafe bool IsMovable
    {
        get { return m_sketch != null && m_sketch->movable != 0; }
        set
        {
            if( m_sketch == null )
                return;

            // There is no unchanged-value check here, so every set triggers a model update.
            m_sketch->movable = (sbyte)( value ? 1 : 0 );
            viz.Model.Update( viz.Sketch.GetModel( m_sketch )->state );
        }
    }

    internal unsafe Sketch( viz.Sketch* sketch )
    {
        m_sketch = sketch;
    }

    internal unsafe viz.Sketch* GetNative()
    {
        return m_sketch;
    }

    internal unsafe void Nullify()
    {
        m_sketch = null;
    }

    private unsafe viz.Sketch* m_sketch;
}
