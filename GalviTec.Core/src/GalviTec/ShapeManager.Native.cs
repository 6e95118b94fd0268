using System;
using System.Collections.Generic;

namespace GalviTec;

public partial class ShapeManager
{
    /// <summary>
    /// Wraps the core's native shape manager and subscribes to its shape events and to the core's file events.
    /// </summary>
    internal unsafe ShapeManager( Core core, viz.ShapeManager* shapeManager )
    {
        m_shapeManager = shapeManager;
        m_shapes = new List<Shape>();

        // The delegates are kept in fields so that they stay alive while native code holds them.
        m_shapeEventDelegate = OnShapeEvent;
        m_fileEventDelegate = OnFileEvent;
        m_shapeManager->SetShapeEventCallback( m_shapeEventDelegate );
        core.GetNative()->AddFileEventCallback( m_fileEventDelegate );
    }

    /// <summary>
    /// Creates a point shape at <paramref name="position"/>.
    /// </summary>
    /// <param name="size">Size of the point, 4 to 10.</param>
    public unsafe PointShape CreatePointShape( Vector3 position, float size, Color4 fillColor )
    {
        // The same range as PointShape.Size.
        if( size < 4.0f || size > 10.0f )
            throw new ArgumentOutOfRangeException( nameof( size ), "Size must be between 4 and 10." );

        viz.Shape* shape = NewShape( viz.ShapeType.Point, size, StrokePattern.Solid, fillColor );
        position.ToNative( &shape->geometry.point0 );
        return (PointShape)AddShape( shape );
    }

    /// <summary>
    /// Creates a shape of one line segment.
    /// </summary>
    public unsafe LineSegmentShape CreateLineSegmentShape( LineSegment3 lineSegment, float strokeThickness, StrokePattern strokePattern, Color4 strokeColor )
    {
        viz.Shape* shape = NewShape( viz.ShapeType.LineSegment, strokeThickness, strokePattern, strokeColor );
        lineSegment.Point1.ToNative( &shape->geometry.point0 );
        lineSegment.Point2.ToNative( &shape->geometry.point1 );
        return (LineSegmentShape)AddShape( shape );
    }

    /// <summary>
    /// Creates one shape made of several separate line segments.
    /// </summary>
    public unsafe LineSegmentsShape CreateLineSegmentsShape( List<LineSegment3> lineSegments, float strokeThickness, StrokePattern strokePattern, Color4 strokeColor )
    {
        if( lineSegments == null )
            throw new ArgumentNullException( nameof( lineSegments ) );

        var points = new viz.Vector3[Math.Max( 1, lineSegments.Count * 2 )];
        for( int i = 0; i < lineSegments.Count; i++ )
        {
            points[i * 2] = lineSegments[i].Point1.ToNative();
            points[i * 2 + 1] = lineSegments[i].Point2.ToNative();
        }

        viz.Shape* shape = NewShape( viz.ShapeType.LineSegments, strokeThickness, strokePattern, strokeColor );
        fixed( viz.Vector3* p = points )
        {
            shape->geometry.SetPoints( p, lineSegments.Count * 2 );
        }
        return (LineSegmentsShape)AddShape( shape );
    }

    /// <summary>
    /// Creates a polyline through <paramref name="points"/> (at least two).
    /// </summary>
    public unsafe PolylineShape CreatePolylineShape( List<Vector3> points, float strokeThickness, StrokePattern strokePattern, Color4 strokeColor )
    {
        if( points == null )
            throw new ArgumentNullException( nameof( points ) );
        if( points.Count < 2 )
            throw new ArgumentException( "A polyline needs at least two points.", nameof( points ) );

        var nativePoints = new viz.Vector3[points.Count];
        for( int i = 0; i < points.Count; i++ )
            nativePoints[i] = points[i].ToNative();

        viz.Shape* shape = NewShape( viz.ShapeType.Polyline, strokeThickness, strokePattern, strokeColor );
        fixed( viz.Vector3* p = nativePoints )
        {
            shape->geometry.SetPoints( p, points.Count );
        }
        return (PolylineShape)AddShape( shape );
    }

    /// <summary>
    /// Creates a triangle outline.
    /// </summary>
    public unsafe TriangleShape CreateTriangleShape( Triangle3 triangle, float strokeThickness, StrokePattern strokePattern, Color4 strokeColor )
    {
        viz.Shape* shape = NewShape( viz.ShapeType.Triangle, strokeThickness, strokePattern, strokeColor );
        triangle.Point1.ToNative( &shape->geometry.point0 );
        triangle.Point2.ToNative( &shape->geometry.point1 );
        triangle.Point3.ToNative( &shape->geometry.point2 );
        return (TriangleShape)AddShape( shape );
    }

    /// <summary>
    /// Creates a rectangle outline.
    /// </summary>
    public unsafe RectangleShape CreateRectangleShape( Rectangle3 rectangle, float strokeThickness, StrokePattern strokePattern, Color4 strokeColor )
    {
        viz.Shape* shape = NewShape( viz.ShapeType.Rectangle, strokeThickness, strokePattern, strokeColor );
        rectangle.ToNative( (viz.Rectangle3*)&shape->geometry );
        return (RectangleShape)AddShape( shape );
    }

    /// <summary>
    /// Creates a circle outline drawn with <paramref name="segmentCount"/> segments.
    /// </summary>
    public unsafe CircleShape CreateCircleShape( Circle3 circle, int segmentCount, float strokeThickness, StrokePattern strokePattern, Color4 strokeColor )
    {
        if( !circle.IsValid )
            throw new ArgumentException( "The circle is not valid.", nameof( circle ) );
        if( segmentCount < 3 )
            throw new ArgumentOutOfRangeException( nameof( segmentCount ), "SegmentCount must be at least 3." );

        viz.Shape* shape = NewShape( viz.ShapeType.Circle, strokeThickness, strokePattern, strokeColor );
        circle.Center.ToNative( &shape->geometry.point0 );
        circle.Normal.ToNative( &shape->geometry.point1 );
        shape->geometry.radius = circle.Radius;
        shape->segmentCount = segmentCount;
        return (CircleShape)AddShape( shape );
    }

    /// <summary>
    /// Creates a mesh shape from a copy of <paramref name="mesh"/>.
    /// </summary>
    public unsafe MeshShape CreateMeshShape( TriangleMesh<ColorMeshVertex> mesh )
    {
        if( mesh == null )
            throw new ArgumentNullException( nameof( mesh ) );

        List<ColorMeshVertex> vertices = mesh.Vertices;
        List<ushort> indices = mesh.Indices;
        viz.ColorMeshBuffer* buffer = viz.ColorMeshBuffer.Create( vertices.Count, indices.Count );
        for( int i = 0; i < vertices.Count; i++ )
            vertices[i].ToNative( buffer->vertices + i );
        for( int i = 0; i < indices.Count; i++ )
            buffer->indices[i] = indices[i];

        viz.Shape* shape = NewShape( viz.ShapeType.Mesh, 1.0f, StrokePattern.Solid, Color4.White );
        shape->mesh.m_buffer = buffer;
        return (MeshShape)AddShape( shape );
    }

    /// <summary>
    /// Deletes the shapes. Wrappers that are no longer valid are skipped; the others are raised in
    /// <see cref="Deleted"/> and then become invalid.
    /// </summary>
    public unsafe void DeleteShapes( IEnumerable<Shape> shapes )
    {
        if( shapes == null )
            throw new ArgumentNullException( nameof( shapes ) );

        var natives = new List<IntPtr>();
        foreach( Shape shape in shapes )
        {
            if( shape != null && shape.IsValid && !natives.Contains( (IntPtr)shape.GetNative() ) )
                natives.Add( (IntPtr)shape.GetNative() );
        }
        if( natives.Count == 0 )
            return;

        var array = new IntPtr[natives.Count];
        natives.CopyTo( array );
        fixed( IntPtr* p = array )
        {
            // The Deleted event comes back through OnShapeEvent, which drops and nullifies the wrappers.
            m_shapeManager->DeleteShapes( (viz.Shape**)p, array.Length );
        }
        GC.KeepAlive( this );
    }

    private unsafe viz.Shape* NewShape( viz.ShapeType type, float strokeThickness, StrokePattern strokePattern, Color4 strokeColor )
    {
        // Stroked shapes take the StrokeThickness range; a point's size is checked by its caller.
        if( type != viz.ShapeType.Point && type != viz.ShapeType.Mesh && ( strokeThickness < 1.0f || strokeThickness > 10.0f ) )
            throw new ArgumentOutOfRangeException( nameof( strokeThickness ), "StrokeThickness must be between 1 and 10." );

        viz.Shape* shape = m_shapeManager->NewShape( type );
        shape->strokeThickness = strokeThickness;
        shape->strokePattern = (int)strokePattern;
        strokeColor.ToNative( &shape->strokeColor );
        return shape;
    }

    private unsafe Shape AddShape( viz.Shape* shape )
    {
        // The Created event comes back through OnShapeEvent, which makes the wrapper.
        m_shapeManager->AddShapes( &shape, 1 );
        Shape result = GetShape( shape );
        GC.KeepAlive( this );
        return result;
    }
}
