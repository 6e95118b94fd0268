/*
 * Plain data types for projection output: a ProjectedPoint pairs a position on the projection
 * plane with its source position and a 2D LocalPosition, a ProjectedEdge joins two points, and a
 * ProjectedElement gathers edges together with a bounding box.
 */
using System;
using System.Collections.Generic;

namespace GalviTec;

//
// ProjectedPoint - Point information for projection results.
//
public struct ProjectedPoint
{
    private Vector3 m_projectedPosition;
    private Vector3 m_sourcePosition;
    private Vector2 m_localPosition;

    public Vector3 ProjectedPosition
    {
        get { return m_projectedPosition; }
        set { m_projectedPosition = value; }
    }

    public Vector3 SourcePosition
    {
        get { return m_sourcePosition; }
        set { m_sourcePosition = value; }
    }

    public Vector2 LocalPosition
    {
        get { return m_localPosition; }
        set { m_localPosition = value; }
    }
}

//
// ProjectedEdge - Edge information for projection results.
//
public struct ProjectedEdge
{
    private ProjectedPoint m_point1;
    private ProjectedPoint m_point2;

    public ProjectedPoint Point1
    {
        get { return m_point1; }
        set { m_point1 = value; }
    }

    public ProjectedPoint Point2
    {
        get { return m_point2; }
        set { m_point2 = value; }
    }

    public LineSegment3 ProjectedSegment
    {
        // Built on every read from the current endpoints, so replacing Point1 or Point2 changes
        // the next segment returned.
        get { return new LineSegment3(m_point1.ProjectedPosition, m_point2.ProjectedPosition); }
    }

    public LineSegment3 SourceSegment
    {
        get { return new LineSegment3(m_point1.SourcePosition, m_point2.SourcePosition); }
    }
}
//=====================================================================

// ProjectedElement
//=====================================================================
public sealed class ProjectedElement
{
    private List<ProjectedEdge> m_edges;
    private BoundingBox3 m_projectedBoundingBox;

    /// <summary>
    /// The capacity only presizes the list; edges are added afterwards through AddEdge.
    /// </summary>
    internal ProjectedElement(
        BoundingBox3 boundingBox,
        int edgeCapacity)
    {
        m_projectedBoundingBox = boundingBox;
        m_edges = new List<ProjectedEdge>(edgeCapacity);
    }

    public IReadOnlyList<ProjectedEdge> Edges
    {
        get
        {
            // AsReadOnly wraps the live list without copying it, so edges added later also appear
            // in a view obtained earlier.
            var edgesReadOnlyCollection = m_edges.AsReadOnly();
            GC.KeepAlive(this);

            return edgesReadOnlyCollection;
        }
    }

    public BoundingBox3 ProjectedBoundingBox
    {
        get { return m_projectedBoundingBox; }
    }

    internal void AddEdge(ProjectedEdge edge)
    {
        m_edges.Add(edge);
        GC.KeepAlive(this);
    }
}
