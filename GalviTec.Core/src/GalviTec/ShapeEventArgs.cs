/*
 * Event data for one native shape notification: ShapeManager sizes it from the native pointer
 * count, then adds each wrapper it can match.
 */
using System;
using System.Collections.Generic;

namespace GalviTec;

/// <summary>Represents shape event information.</summary>
public class ShapeEventArgs : EventArgs
{
    private List<Shape> _shapes;

    /// <summary>Gets the shapes.</summary>
    public IReadOnlyList<Shape> Shapes
    {
        get { return _shapes; }
    }

    internal ShapeEventArgs( uint shapeCount )
    {
        _shapes = new( (int)shapeCount );
    }

    internal void AddShape( Shape shape )
    {
        _shapes.Add( shape );
    }

}
