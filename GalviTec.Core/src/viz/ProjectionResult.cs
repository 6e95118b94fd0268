/*
 * Wraps a projection result laid out at fixed byte offsets, with lists given as First, Last and
 * End pointers. Counts come from the byte distance between First and Last, and IsEmpty compares
 * those two pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace viz
{
    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct ProjectionResult
    {
        [FieldOffset(0)] private ProjectionCoordinateSystem coordinateSystem;
        [FieldOffset(52)] private ProjectedElementList projectedElements;

        public ProjectionCoordinateSystem CoordinateSystem
        {
            get { return coordinateSystem; }
        }

        public ProjectedElementList ProjectedElements
        {
            get { return projectedElements; }
        }

        public bool IsEmpty
        {
            // Two equal pointers mean no elements, so a result whose First and Last are both null
            // also counts as empty.
            get { return projectedElements.First == projectedElements.Last; }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct ProjectedElementList
    {
        public ProjectedElement* First;
        public ProjectedElement* Last;
        public ProjectedElement* End;

        public UInt32 Count
        {
            // The byte distance is divided by 36, the element stride, so Last sitting 72 bytes
            // past First gives a count of 2.
            get { return (UInt32)(((byte*)Last - (byte*)First) / 36); }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct ProjectedEdgeList
    {
        public ProjectedEdge* First;
        public ProjectedEdge* Last;
        public ProjectedEdge* End;

        public UInt32 Count
        {
            // Same pointer arithmetic as the element list, but with a 48-byte stride, so 96 bytes
            // between First and Last gives 2 edges.
            get { return (UInt32)(((byte*)Last - (byte*)First) / 48); }
        }
    }
}
