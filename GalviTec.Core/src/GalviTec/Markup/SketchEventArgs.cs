/*
 * Event data that is filled with Sketch wrappers through AddSketch after it is constructed, and
 * shown to handlers only as a read-only view of that list.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.Markup;

public class SketchEventArgs : EventArgs
{
    /// <summary>Gets the sketches.</summary>
    /// <value>The sketches.</value>
    public IReadOnlyList<Sketch> Sketches
    {
        get
        {
            return _sketches.AsReadOnly();
        }
    }

    internal SketchEventArgs( uint sketchCount )
    {
        _sketches = new( (int)sketchCount );
    }

    internal void AddSketch( Sketch sketch ) => _sketches.Add( sketch );

    private List<Sketch> _sketches;
}
