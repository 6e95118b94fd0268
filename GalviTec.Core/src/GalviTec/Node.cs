using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using viz;
using std;

namespace GalviTec
{
    /// <summary>
    /// Represents a node in a model database.
    /// </summary>
    public partial class Node : NullifiableBase, IEquatable<Node>
    {
        /// <summary>
        /// Native node this wrapper reads through. Every member checks IsValid before dereferencing
        /// it.
        /// </summary>
        unsafe private viz.Node* m_node;

        #region Node Hierarchy Properties

        /// <summary>
        /// Index value used in database.
        /// </summary>
        unsafe public UInt32 Index
        {
            get
            {
                // Each getter returns a fixed default instead of throwing when the wrapper is no
                // longer valid. The defaults are 0, false, null, Unknown, Deselected or identity.
                if (!IsValid)
                    return 0;

                var result = (UInt32)m_node->m_index;
                // Keeps this wrapper reachable until the native read above has finished, so it
                // cannot be collected while m_node is in use. The other getters repeat this after
                // each read.
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Index value used in database of its parent.
        /// </summary>
        unsafe public UInt32 ParentIndex
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = (UInt32)m_node->m_parentIndex;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Parent of node.
        /// </summary>
        unsafe public Node Parent
        {
            get
            {
                if (!IsValid)
                    return null;

                // Each call wraps the parent in a new Node, so compare parents with == rather than
                // by reference.
                var parentNode = m_node->GetParent();
                if (parentNode == null)
                {
                    GC.KeepAlive(this);
                    return null;
                }

                return new Node(parentNode);
            }
        }

        /// <summary>
        /// The associated ID of Entity's property
        /// </summary>
        unsafe public UInt32 EntityID
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = (UInt32)m_node->GetBaseProperty()->m_entityID;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The NodeType of this node
        /// </summary>
        unsafe public NodeType NodeType
        {
            get
            {
                if (!IsValid)
                    return NodeType.Unknown;

                var result = (NodeType)m_node->m_nodeType; 
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Determines if node has a mesh.
        /// </summary>
        unsafe public bool HasMesh
        {
            // Marshalled as a one-byte bool to match the native side.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (!IsValid)
                    return false;

                // The mesh index range is empty when its current and end pointers match, so a node
                // with no mesh indices reports false.
                var result = m_node->m_meshIndices.m_current != m_node->m_meshIndices.m_end;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The level of this node. The hierarchy of the database is 
        /// such that each node has a specified level. If a node is on level n, all of  
        /// its children are on level n+1.
        /// </summary>
        unsafe public UInt32 Level
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = (UInt32)m_node->m_level;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Determines if node is last in its branch of the node hierarchy tree.
        /// </summary>
        unsafe public bool IsLeaf
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (!IsValid)
                    return false;

                var result = m_node->IsLeaf();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Determines if this node is actually visible
        /// </summary>
        unsafe public bool IsVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (!IsValid)
                    return false;

                var result = m_node->IsActuallyVisible();
                GC.KeepAlive(this);
                return result;
            }
        }
        #endregion

        #region Selection Properties

        /// <summary>
        /// Determines if this node is selected
        /// </summary>
        unsafe public bool IsSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (!IsValid)
                    return false;

                var result = m_node->IsSelected();
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Gets the state of the node (selected or deselected) with respect to
        /// its own selection
        /// </summary>
        unsafe public NodeSelectionState SelectionState
        {
            get
            {
                if (!IsValid)
                    return NodeSelectionState.Deselected;

                var result = (NodeSelectionState)m_node->GetSelectionState();
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Gets the state of the node (selected or deselected) taking into account its
        /// own selection, that of its parents, and that of its children
        /// </summary>
        unsafe public NodeSelectionRollupState SelectionRollupState
        {
            get
            {
                if (!IsValid)
                    return NodeSelectionRollupState.Deselected;

                var result = (NodeSelectionRollupState)m_node->GetSelectionRollupState();
                GC.KeepAlive(this);
                return result;
            }
        }

        #endregion

        #region Color/Alpha Properties

        /// <summary>
        /// Determines if this node has been assigned a custom color
        /// </summary>
        unsafe public bool IsCustomColored
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (!IsValid)
                    return false;

                var result = m_node->HasCustomColor();
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Returns the custom color this node has been assigned. Will always
        /// return null if IsCustomColored returns false.
        /// </summary>
        unsafe public Color3? CustomColor
        {
            get
            {
                if (!IsValid)
                    return null;

                // m_customColor is only read once HasCustomColor is true; otherwise null is
                // returned.
                if (m_node->HasCustomColor())
                {
                    var result = new Color3(&m_node->m_customColor);
                    GC.KeepAlive(this);
                    return result;
                }

                GC.KeepAlive(this);
                return null;
            }
        }

        /// <summary>
        /// Determines if this node has custom alpha enabled.
        /// </summary>
        /// <returns>True if the node has custom alpha enabled, false otherwise.</returns>
        unsafe public bool IsCustomAlphaEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (!IsValid)
                    return false;

                // -1.0f marks "no custom alpha". Any other value, including 0, counts as enabled.
                var result = m_node->m_customAlpha != -1.0f;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Returns the custom alpha of this node. Will always
        /// return null if IsCustomAlphaEnabled returns false.
        /// </summary>
        unsafe public float? CustomAlpha
        {
            get
            {
                if (!IsValid)
                    return null;

                // Uses the same -1.0f sentinel as IsCustomAlphaEnabled, so the two always agree.
                if (m_node->m_customAlpha != -1.0f)
                {
                    var result = m_node->m_customAlpha;
                    GC.KeepAlive(this);
                    return result;
                }

                GC.KeepAlive(this);
                return null;
            }
        }

        /// <summary>
        /// Determines if the override color is ignored for this node.
        /// </summary>
        unsafe public bool IsOverrideColorIgnored
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (!IsValid)
                    return false;

                // The native flag is a byte; any nonzero value is true.
                var result = m_node->m_isOverrideColorIgnored != 0;
                GC.KeepAlive(this);
                return result;
            } 
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Setting on an invalid node is ignored without error.
                if (!IsValid)
                    return;

                m_node->SetOverrideColorIgnored(value);
                GC.KeepAlive(this);
            }
        }

        #endregion

        #region Transformation Properties

        /// <summary>
        /// The current transformation matrix for the node as an
        /// aggregation of all transformations in the tree. Assigning moves the node (with its
        /// children) so that this becomes its world transform.
        /// </summary>
        unsafe public Matrix4 TransformMatrix
        {
            get
            {
                if (!IsValid)
                    return Matrix4.Identity;

                var result = new Matrix4(m_node->GetTransformMatrix());
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                SetTransformMatrix(value);
            }
        }
        #endregion

        #region Geometry Properties

        /// <summary>
        /// Returns the number of children of the object
        /// </summary>
        unsafe public UInt32 ChildCount
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = (UInt32)m_node->GetChildCount();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The surface area of the node including only its mesh geometry.
        /// </summary>
        unsafe public Double SurfaceArea
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = m_node->GetSurfaceArea();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The surface area of the node including its mesh geometry and 
        /// that of all its children.
        /// </summary>
        unsafe public Double AllChildrenSurfaceArea
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = m_node->GetAllChildrenSurfaceArea();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The volume of the node including only its mesh geometry.
        /// </summary>
        unsafe public Double Volume
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = m_node->GetVolume();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The volume of the node including its mesh geometry and 
        /// that of all its children.
        /// </summary>
        unsafe public Double AllChildrenVolume
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = m_node->GetAllChildrenVolume();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The triangle count for the node including only its mesh geometry.
        /// </summary>
        unsafe public UInt64 TriangleCount
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = m_node->GetTriangleCount();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The triangle count for the node including its mesh geometry and 
        /// that of all its children.
        /// </summary>
        unsafe public UInt64 AllChildrenTriangleCount
        {
            get
            {
                if (!IsValid)
                    return 0;

                var result = m_node->GetAllChildrenTriangleCount();
                GC.KeepAlive(this);
                return result;
            }
        }
        #endregion

        #region Public Overloaded Operators

        /// <summary>
        /// Node equality override. When comparing a node to itself it will
        /// return true. Otherwise, it will return true if both nodes are valid
        /// and their entity ID and index are the same.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(Node n1, Node n2)
        {
            // This must allow for either node to be null.
            if (ReferenceEquals(n1, n2))
                return true;

            // The reference check above covers both arguments being null and a node compared with
            // itself, even an invalid one. Past it, a single null side is never equal.
            if (ReferenceEquals(n1, null))
                return false;

            if (ReferenceEquals(n2, null))
                return false;

            // Two distinct wrappers are equal only when both are valid and share entity ID and
            // index. An invalid node never equals another wrapper.
            if (!n1.IsValid || !n2.IsValid)
                return false;

            var n1NodeType = n1.IsValid ? (UInt32)n1.m_node->GetBaseProperty()->m_entityID : 0u;
            GC.KeepAlive(n1);

            var n2NodeType = n2.IsValid ? (UInt32)n2.m_node->GetBaseProperty()->m_entityID : 0u;
            GC.KeepAlive(n2);

            // Entity IDs are compared first; the indices matter only when these match.
            if (n1NodeType != n2NodeType)
                return false;

            var n1Index = n1.IsValid ? (UInt32)n1.m_node->m_index : 0u;
            GC.KeepAlive(n1);

            var n2Index = n2.IsValid ? (UInt32)n2.m_node->m_index : 0u;
            GC.KeepAlive(n2);

            return n1Index == n2Index;
        }

        /// <summary>
        /// Node inequality override. When comparing a node to itself it will
        /// return false. 
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Node n1, Node n2)
        {
            return !(n1 == n2);
        }

        /// <summary>
        /// Object equality override. Returns true when the passed object is a node
        /// and is the same node.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Requires an exact type match, so an instance of a derived type never equals a plain
            // Node here, even when == would say so.
            return (obj is null) ? 
                false : 
                ((GetType() == obj.GetType()) ? Equals((Node)(obj)) : false);
        }

        /// <summary>
        /// Equality override. When comparing a node to itself it will
        /// return true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool Equals(Node node)
        {
            // Delegates to operator ==, so the null and validity rules are the same.
            return this == node;
        }

        /// <summary>
        /// GetHashCode override. Used as a check to determine whether or not 
        /// two nodes are the same during hashing.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = EntityID.GetHashCode();
            // Shift binds tighter than XOR: Index 5 and EntityID 3 give (5 << 2) ^ 3 = 23. Nodes
            // that are equal share both values and so hash the same. An invalid node hashes to 0.
            var result = Index.GetHashCode() << 2 ^ hashCode;
            GC.KeepAlive(this);
            return result;
        }

        #endregion

        #region Get Children

        /// <summary>
        /// Returns all of the children of the node as a List would.
        /// </summary>
        unsafe public System.Collections.Generic.List<Node> GetChildren()
        {
            // Returns null for an invalid node, but an empty list for a valid node with no
            // children.
            if (!IsValid)
                return null;

            var nodes = new System.Collections.Generic.List<Node>(0);
            var childnode = m_node->GetFirstChild();
            if (childnode != null)
            {
                // Walks the sibling chain from the first child through GetNext until it ends.
                // Every child gets a new wrapper.
                while (childnode != null)
                {
                    nodes.Add(new Node(childnode));
                    childnode = childnode->GetNext();
                }
            }

            GC.KeepAlive(this);
            return nodes;
        }

        #endregion

        #region Internal Functions

        /// <summary>
        /// Raw pointer for interop. The caller must keep this Node alive while using it.
        /// </summary>
        unsafe internal viz.Node* GetNative()
        {
            return m_node;
        }

        #endregion
    }
}
