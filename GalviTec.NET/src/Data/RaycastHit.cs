namespace GalviTec.NET.Data
{
    /// <summary>
    /// Where a ray hit the model: the node, the point and surface normal in world coordinates, and
    /// the distance from the ray's origin. The values are copied from the core's result when the
    /// hit is created.
    /// </summary>
    public class RaycastHit
    {
        public Node Node { get; }
        public Vertex3D Point { get; }
        public Vector3D Normal { get; }
        public float Distance { get; }

        internal RaycastHit(Core vizcore, RaycastResult result)
        {
            Node = result.Node != null ? new Node(vizcore, result.Node) : null;
            Point = new Vertex3D(result.Point);
            Normal = new Vector3D(result.Normal);
            Distance = result.Distance;
        }
    }
}
