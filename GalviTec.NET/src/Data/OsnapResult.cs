using System;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// OsnapController.GetResultAsync 의 결과 타입
    /// osnap 한 노드 : Node
    /// osnap 결과타입 : Type
    /// osnap 결과위치 : Position
    /// </summary>
    public class OsnapResult
    {
        /// <summary>
        /// Osnap으로 캡쳐된 노드에서 지오메트리를 가져옴
        /// </summary>
        public Vector3D Position { get; private set; }
        public GeometryType Type { get; private set; }
        public Node Node { get; private set; }

        /// <summary>
        /// GetResultAsync fills only the one of these that matches Type. The rest remain null.
        /// </summary>
        public CircleData Circle { get; set; }
        public Line3D Line { get; set; }
        public Facet Facet { get; set; }
        public Vector3D Point { get; set; }

        /// <summary>
        /// Position, Type and Node are fixed here; only the detail properties can change
        /// afterwards.
        /// </summary>
        public OsnapResult(Vector3D position, GeometryType type, Node node)
        {
            Position = position;
            Type = type;
            this.Node = node;
        }
    }
}
