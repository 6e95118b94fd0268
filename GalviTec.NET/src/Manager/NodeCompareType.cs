namespace GalviTec.NET.Data
{
    /// <summary>
    /// How two nodes are compared. Cast by numeric value to the core's NodeCompareMethod, so the
    /// members keep its numbers.
    /// </summary>
    public enum NodeCompareType
    {
        /// <summary>Body nodes are matched by their bounding boxes.</summary>
        BodyNodeBoundingBox = 0,
        /// <summary>Body nodes are matched by their geometry.</summary>
        BodyNodeGeometry = 1
    }
}
