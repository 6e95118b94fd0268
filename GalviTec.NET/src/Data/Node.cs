using System;
using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A model node as the control library hands it to hosts. It wraps the core's
    /// <see cref="GalviTec.Node"/> together with the <see cref="Core"/> that owns it. A wrapper
    /// built without a core node (the one-argument constructor) reports index -1, entity -1, an
    /// empty name and <see cref="NodeType.Unknown"/>.
    /// </summary>
    public class Node
    {
        /// <summary>
        /// The core this node belongs to.
        /// </summary>
        internal Core VIZCore;

        /// <summary>
        /// The wrapped core node; null for an empty wrapper.
        /// </summary>
        internal GalviTec.Node _Node;

        #region Ctors

        /// <summary>
        /// An empty wrapper (no core node), e.g. when no model is open.
        /// </summary>
        public Node(Core vizcore)
        {
            VIZCore = vizcore;
        }

        public Node(Core vizcore, GalviTec.Node node)
        {
            VIZCore = vizcore;
            _Node = node;
        }

        #endregion

        #region Identity

        /// <summary>
        /// Index of the node inside its entity; -1 for an empty wrapper.
        /// </summary>
        public int Index
        {
            get { return _Node != null ? (int)_Node.Index : -1; }
        }

        /// <summary>
        /// ID of the entity (loaded model) the node belongs to; -1 for an empty wrapper.
        /// </summary>
        public int EntityID
        {
            get { return _Node != null ? (int)_Node.EntityID : -1; }
        }

        /// <summary>
        /// Index of the parent node inside the same entity; -1 for an empty wrapper.
        /// </summary>
        public int ParentIndex
        {
            get { return _Node != null ? (int)_Node.ParentIndex : -1; }
        }

        /// <summary>
        /// Node name as stored in the model; empty when the node has none.
        /// </summary>
        public string NodeName
        {
            get { return _Node != null ? (_Node.Name ?? string.Empty) : string.Empty; }
        }

        /// <summary>
        /// Same as <see cref="NodeName"/>.
        /// </summary>
        public string Name
        {
            get { return NodeName; }
        }

        /// <summary>
        /// Kind of the node (assembly, part, body, …); <see cref="NodeType.Unknown"/> for an empty
        /// wrapper.
        /// </summary>
        public NodeType Kind
        {
            get { return _Node != null ? _Node.NodeType : NodeType.Unknown; }
        }

        /// <summary>
        /// Same as <see cref="Kind"/>.
        /// </summary>
        public NodeType NodeType
        {
            get { return Kind; }
        }

        /// <summary>
        /// Depth in the tree: 0 for the root. 0 for an empty wrapper too.
        /// </summary>
        public int Depth
        {
            get { return _Node != null ? (int)_Node.Level : 0; }
        }

        /// <summary>
        /// Key of the node for queries.
        /// </summary>
        public QueryID GetQueryID()
        {
            return new QueryID((uint)EntityID, (uint)Index);
        }

        #endregion

        #region Tree

        /// <summary>
        /// Number of direct children; 0 for an empty wrapper.
        /// </summary>
        public int ChildCount
        {
            get { return _Node != null ? (int)_Node.ChildCount : 0; }
        }

        /// <summary>
        /// True when the node carries geometry of its own.
        /// </summary>
        public bool HasMesh
        {
            get { return _Node != null && _Node.HasMesh; }
        }

        /// <summary>
        /// The parent node, or null for the root and for an empty wrapper.
        /// </summary>
        public Node Parent
        {
            get { return GetParent(); }
        }

        public Node GetParent()
        {
            if (_Node == null) return null;
            GalviTec.Node parent = _Node.Parent;
            return parent != null ? new Node(VIZCore, parent) : null;
        }

        /// <summary>
        /// Name of the parent node; empty for the root.
        /// </summary>
        public string GetParentName()
        {
            Node parent = GetParent();
            return parent != null ? parent.NodeName : string.Empty;
        }

        /// <summary>
        /// Direct children in the core's order.
        /// </summary>
        public List<Node> GetChildren()
        {
            var ret = new List<Node>();
            if (_Node == null) return ret;
            foreach (GalviTec.Node child in _Node.GetChildren())
                ret.Add(new Node(VIZCore, child));
            return ret;
        }

        /// <summary>
        /// Names from the root down to this node, each preceded by a backslash
        /// (e.g. "\Model\Assembly1\Part3").
        /// </summary>
        public string NodePath
        {
            get
            {
                string path = string.Empty;
                for (GalviTec.Node n = _Node; n != null; n = n.Parent)
                    path = "\\" + (n.Name ?? string.Empty) + path;
                return path;
            }
        }

        /// <summary>
        /// <see cref="NodeName"/> with every character that a file name may not hold replaced by
        /// '_'. An empty name gives <paramref name="fallback"/>.
        /// </summary>
        public string GetValidFileName(string fallback)
        {
            string name = NodeName;
            if (string.IsNullOrWhiteSpace(name)) return fallback ?? string.Empty;
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }

        #endregion

        #region State

        /// <summary>
        /// Whether the node is shown.
        /// </summary>
        public bool Visible
        {
            get { return _Node != null && _Node.IsVisible; }
        }

        public NodeSelectionState SelectionState
        {
            get { return _Node != null ? _Node.SelectionState : default(NodeSelectionState); }
        }

        /// <summary>
        /// Whether the override colour mode leaves this node in its own colour.
        /// </summary>
        public bool IsOverrideColorIgnored
        {
            get { return _Node != null && _Node.IsOverrideColorIgnored; }
            set { if (_Node != null) _Node.IsOverrideColorIgnored = value; }
        }

        /// <summary>
        /// Bounding box of the node (with its children) in world coordinates; the default box
        /// at the origin when there is no core or no node.
        /// </summary>
        public BoundBox3D GetBoundBox()
        {
            if (VIZCore == null || _Node == null) return new BoundBox3D();
            QueryResult result = VIZCore.Scene.Query(new List<QueryID> { GetQueryID() });
            if (result == null || result.NodeCount == 0) return new BoundBox3D();
            return new BoundBox3D(result.GetNodesBoundingBox());
        }

        #endregion

        #region Transform

        /// <summary>
        /// The node's current transformation matrix (all transformations in the tree combined);
        /// identity for an empty wrapper.
        /// </summary>
        public Matrix3D Matrix
        {
            get { return new Matrix3D(_Node != null ? _Node.TransformMatrix : Matrix4.Identity); }
        }

        /// <summary>
        /// Moves the node by <paramref name="distance"/>. With <paramref name="zeroBase"/> the
        /// node's own transformation is reset first, so the move starts from its original place.
        /// </summary>
        public void Move(Vector3D distance, bool zeroBase)
        {
            QueryResult q = QueryThis();
            if (q == null || distance == null) return;
            if (zeroBase) q.ResetNodesTransformMatrix();
            q.TranslateNodes(distance.ToVector3());
        }

        /// <summary>
        /// Rotates the node about the centre of its bounding box by the given angles in degrees
        /// about X, Y and Z. With <paramref name="zeroBase"/> the node's own transformation is reset
        /// first.
        /// </summary>
        public void Rotate(float degreeX, float degreeY, float degreeZ, bool zeroBase)
        {
            QueryResult q = QueryThis();
            if (q == null) return;
            if (zeroBase) q.ResetNodesTransformMatrix();
            q.RotateNodes(q.GetNodesBoundingBox().Center, Converter.ToRadians(new Vector3(degreeX, degreeY, degreeZ)));
        }

        /// <summary>
        /// Applies <paramref name="matrix"/> on top of the node's transformation; with
        /// <paramref name="zeroBase"/> the node's own transformation is reset first.
        /// </summary>
        public void Transform(Matrix3D matrix, bool zeroBase)
        {
            QueryResult q = QueryThis();
            if (q == null || matrix == null) return;
            if (zeroBase) q.ResetNodesTransformMatrix();
            q.TransformNodes(ToMatrix4(matrix));
        }

        /// <summary>
        /// Puts the node back to its original place, then applies <paramref name="matrix"/> (a
        /// matrix previously read from <see cref="Matrix"/> restores that state).
        /// </summary>
        public void TrasformByRawMatrix(Matrix3D matrix)
        {
            Transform(matrix, true);
        }

        /// <summary>
        /// Removes the node's own transformation.
        /// </summary>
        public void ResetTransform()
        {
            QueryResult q = QueryThis();
            if (q == null) return;
            q.ResetNodesTransformMatrix();
        }

        /// <summary>
        /// The node's triangles with its transformation applied and its colours; an empty mesh
        /// wrapper when there is no node.
        /// </summary>
        public TriangleMesh GetTransformedColorTriangleMesh()
        {
            return new TriangleMesh(_Node != null ? _Node.GetTransformedColorTriangleMesh() : null);
        }

        /// <summary>
        /// Direct children (<see cref="Object3DChildOption.CHILD_ONLY"/>) or all descendants in
        /// depth-first order (<see cref="Object3DChildOption.ALL_CHILDREN"/>).
        /// </summary>
        public List<Node> GetChildObject3d(Object3DChildOption option)
        {
            var ret = new List<Node>();
            if (_Node == null) return ret;
            AddChildren(_Node, option == Object3DChildOption.ALL_CHILDREN, ret);
            return ret;
        }

        private void AddChildren(GalviTec.Node node, bool recursive, List<Node> ret)
        {
            foreach (GalviTec.Node child in node.GetChildren())
            {
                ret.Add(new Node(VIZCore, child));
                if (recursive) AddChildren(child, true, ret);
            }
        }

        /// <summary>
        /// A query result holding just this node; null without a core or node.
        /// </summary>
        private QueryResult QueryThis()
        {
            if (VIZCore == null || _Node == null) return null;
            return VIZCore.Scene.Query(new List<QueryID> { GetQueryID() });
        }

        private static Matrix4 ToMatrix4(Matrix3D m)
        {
            float[] a = m.Matrix;
            return new Matrix4(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7],
                a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15]);
        }

        #endregion

        public override string ToString()
        {
            return NodeName;
        }
    }
}
