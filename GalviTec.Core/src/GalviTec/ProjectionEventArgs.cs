/*
 * Event data carrying the Projection wrappers involved in an event, filled internally through
 * AddProjection and exposed to handlers as a read-only list.
 */
namespace GalviTec
{
    using System;
    using System.Collections.Generic;

    public class ProjectionEventArgs : EventArgs
    {
        private List<Projection> _projections;

        public IReadOnlyList<Projection> Projections => _projections.AsReadOnly();

        internal ProjectionEventArgs(uint projectionCount)
        {
            _projections = new List<Projection>((int)projectionCount);
        }

        internal void AddProjection(Projection projection)
        {
            _projections.Add(projection);
        }
    }
}
