/*
 * Keeps a managed Shape wrapper for each native shape and turns native file and shape
 * notifications into .NET events. OnShapeEvent adds wrappers when shapes are created, maps each
 * native pointer in a notification back to its wrapper with GetShape, and raises the matching
 * event. Deleted wrappers leave m_shapes before listeners run and are nullified afterwards. A
 * Closed file event nullifies and drops every wrapper, then raises Closed.
 */
using System;
using System.Collections.Generic;

namespace GalviTec;

public partial class ShapeManager
{
    /// <summary>
    /// Raised when the file has been closed.
    /// </summary>
    public event EventHandler<ShapeEventArgs>? Closed;

    /// <summary>
    /// Raised when a new shape has been created.
    /// </summary>
    public event EventHandler<ShapeEventArgs>? Created;

    /// <summary>
    /// Raised when an existing shape has been deleted.
    /// </summary>
    public event EventHandler<ShapeEventArgs>? Deleted;

    /// <summary>
    /// Raised when an existing shape is being shown.
    /// </summary>
    public event EventHandler<ShapeEventArgs>? Shown;

    /// <summary>
    /// Raised when an existing shape is being hidden.
    /// </summary>
    public event EventHandler<ShapeEventArgs>? Hidden;

    /// <summary>
    /// Raised when a shape has been selected.
    /// </summary>
    public event EventHandler<ShapeEventArgs>? Selected;

    /// <summary>
    /// Raised when a shape has been deselected.
    /// </summary>
    public event EventHandler<ShapeEventArgs>? Deselected;

    /// <summary>Gets the shapes.</summary>
    /// <value>The shapes.</value>
    public IReadOnlyList<Shape> Shapes
    {
        // Wraps the live list in a read-only view, so callers see the later additions and removals
        // made by the event handlers below.
        get { return m_shapes.AsReadOnly(); }
    }

    /// <summary>
    /// Linear search by native pointer that returns null when no wrapper exists, such as for a
    /// shape type the Created branch does not wrap.
    /// </summary>
    internal unsafe Shape? GetShape( viz.Shape* shape )
    {
        foreach( Shape shape1 in m_shapes )
            if(shape1.GetNative() == shape)
                return shape1;

        return null;
    }

    /// <summary>
    /// Detaches every wrapper from its native shape before clearing the list, so references that
    /// callers still hold are not left pointing at it.
    /// </summary>
    internal void Nullify()
    {
        foreach( var shape in m_shapes )
        {
            shape.Nullify();
        }

        m_shapes.Clear();
    }

    /// <summary>
    /// Only Closed is handled, and other file event types are ignored.
    /// </summary>
    private unsafe void OnFileEvent( viz.FileEventArgs* args )
    {
        // closed.
        if( args->type == (int)viz.FileEventType.Closed )
        {
            Nullify();
            // Capacity is zero because after Nullify there are no wrappers left to report, so
            // handlers get an empty Shapes list.
            ShapeEventArgs eventArguments = new( 0 );
            Closed?.Invoke( this, eventArguments );
        }
    }

    private unsafe void OnShapeEvent( viz.ShapeEventArgs* args )
    {
        if( args->type == (int)viz.ShapeEventType.Created )
        {
            // Walks the native pointer range [shapes, shapes_end) and wraps each shape according
            // to its type; a type with no case below gets no wrapper and is skipped.
            for( viz.Shape** i = args->shapes; i != args->shapes_end; ++i )
            {
                viz.Shape* shapePtr = *i;

                switch( shapePtr->type )
                {
                    case (int)viz.ShapeType.Point:
                        {
                            m_shapes.Add( new PointShape( shapePtr ) );
                            break;
                        }
                    case (int)viz.ShapeType.LineSegment:
                        {
                            m_shapes.Add( new LineSegmentShape( shapePtr ) );
                            break;
                        }
                    case (int)viz.ShapeType.LineSegments:
                        {
                            m_shapes.Add( new LineSegmentsShape( shapePtr ) );
                            break;
                        }
                    case (int)viz.ShapeType.Polyline:
                        {
                            m_shapes.Add( new PolylineShape( shapePtr ) );
                            break;
                        }
                    case (int)viz.ShapeType.Triangle:
                        {
                            m_shapes.Add( new TriangleShape( shapePtr ) );
                            break;
                        }
                    case (int)viz.ShapeType.Rectangle:
                        {
                            m_shapes.Add( new RectangleShape( shapePtr ) );
                            break;
                        }
                    case (int)viz.ShapeType.Circle:
                        {
                            m_shapes.Add( new CircleShape( shapePtr ) );
                            break;
                        }
                    case (int)viz.ShapeType.Mesh:
                        {
                            m_shapes.Add( new MeshShape( shapePtr ) );
                            break;
                        }
                }
            }
        }

        // Capacity is the native pointer count: for example, shapes_end - shapes = 3 reserves room
        // for 3, though fewer may be added.
        ShapeEventArgs eventArguments = new( (uint)( args->shapes_end - args->shapes ) );

        // For Created, these lookups find the wrappers that were just added; each lookup scans all
        // of m_shapes.
        for( viz.Shape** i = args->shapes; i != args->shapes_end;++i )
        {
            Shape? found = GetShape( *i );
            if( found != null )
                eventArguments.AddShape( found );
        }

        // They are removed before listeners run, so inside a Deleted handler ShapeManager.Shapes
        // no longer lists them while the event arguments still do.
        if( args->type == (int)viz.ShapeEventType.Deleted )
        {
            // Remove from internal list.
            foreach( var shape in eventArguments.Shapes )
            {
                _ = m_shapes.Remove( shape );
            }
        }

        // An event type with no case here raises nothing, even though its wrappers were still
        // looked up.
        switch( args->type )
        {
            case (int)viz.ShapeEventType.Created:
                {
                    Created?.Invoke( this, eventArguments );
                    break;
                }
            case (int)viz.ShapeEventType.Deleted:
                {
                    Deleted?.Invoke( this, eventArguments );
                    break;
                }
            case (int)viz.ShapeEventType.Shown:
                {
                    Shown?.Invoke( this, eventArguments );
                    break;
                }
            case (int)viz.ShapeEventType.Hidden:
                {
                    Hidden?.Invoke( this, eventArguments );
                    break;
                }
            case (int)viz.ShapeEventType.Selected:
                {
                    Selected?.Invoke( this, eventArguments );
                    break;
                }
            case (int)viz.ShapeEventType.Deselected:
                {
                    Deselected?.Invoke( this, eventArguments );
                    break;
                }
        }

        // They are nullified only after the handlers return, so handlers can still use the deleted
        // wrappers during the callback.
        if( args->type == (int)viz.ShapeEventType.Deleted )
        {
            // Invalidate handles after notify listeners.
            foreach( var shape in eventArguments.Shapes )
            {
                shape.Nullify();
            }
        }
    }

    private unsafe viz.ShapeManager* m_shapeManager;

    /// <summary>
    /// Holds one wrapper per created shape of a wrapped type, appended in notification order;
    /// entries leave on Deleted or Closed.
    /// </summary>
    private List<Shape> m_shapes;

    private FileEventDelegate m_fileEventDelegate;

    private ShapeEventDelegate m_shapeEventDelegate;
}
