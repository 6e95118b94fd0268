// Stand-in for the native 3D engine: a node of the scene graph (viz.Node).
// Nodes are zeroed unmanaged blocks linked into a tree (parent, first child, next sibling); a node's
// name and attributes live in a managed table keyed by the block's address.
using System;
using System.Collections.Generic;

namespace viz
{
    /// <summary>Base property of a node: the id of the entity it belongs to.</summary>
    public unsafe partial struct NodeBaseProperty
    {
        public uint m_entityID;
    }

    /// <summary>Range of mesh indices a node owns (empty when m_current == m_end).</summary>
    public unsafe partial struct NodeMeshIndexRange
    {
        public uint* m_current;
        public uint* m_end;
    }

    /// <summary>One attribute of a node: category, name and value.</summary>
    public sealed class NodeAttributeEntry
    {
        public string Category;
        public string Name;
        public string Value;
    }

    /// <summary>Managed state behind a node block.</summary>
    public sealed class NodeData
    {
        public string Name = string.Empty;
        /// <summary>Attributes in insertion order; one entry per (category, name).</summary>
        public readonly List<NodeAttributeEntry> Attributes = new List<NodeAttributeEntry>();

        public void SetAttribute(string category, string name, string value)
        {
            category = category ?? string.Empty;
            name = name ?? string.Empty;
            foreach (var a in Attributes)
                if (a.Category == category && a.Name == name) { a.Value = value; return; }
            Attributes.Add(new NodeAttributeEntry { Category = category, Name = name, Value = value });
        }

        public bool RemoveAttribute(string category, string name)
        {
            category = category ?? string.Empty;
            name = name ?? string.Empty;
            return Attributes.RemoveAll(a => a.Category == category && a.Name == name) > 0;
        }
    }

    public unsafe partial struct Node
    {
        public uint m_index;
        /// <summary>Index of the parent node in the entity, uint.MaxValue for the root.</summary>
        public uint m_parentIndex;
        public NodeType m_nodeType;
        public uint m_level;
        public aar m_customColor;
        public byte m_hasCustomColor;
        /// <summary>-1 when the node has no custom alpha.</summary>
        public float m_customAlpha;
        public byte m_isOverrideColorIgnored;
        public NodeMeshIndexRange m_meshIndices;
        public NodeBaseProperty m_baseProperty;
        public aar m_defaultColor;
        public byte m_isHidden;
        public byte m_isObsolete;
        public NodeSelectionState m_selectionState;
        /// <summary>Transform relative to the parent node.</summary>
        public Matrix4 m_localMatrix;
        /// <summary>Transform relative to the parent node as loaded; ResetTransform goes back to it.</summary>
        public Matrix4 m_defaultMatrix;
        /// <summary>World transform, refreshed by GetTransformMatrix.</summary>
        public Matrix4 m_worldMatrix;
        /// <summary>Bounds of the node's own geometry in its own coordinates.</summary>
        public Bounds3 m_localBounds;
        public float m_surfaceArea;
        public float m_volume;
        public uint m_triangleCount;
        public Node* m_parent;
        public Node* m_firstChild;
        public Node* m_lastChild;
        public Node* m_next;
        public uint m_childCount;
        public Entity* m_entity;

        /// <summary>Allocates a node with no custom colour or alpha and identity transform.</summary>
        public static Node* Create(Entity* entity, Node* parent, uint index, NodeType type, string name)
        {
            var n = EngineHeap.New<Node>();
            n->m_index = index;
            n->m_nodeType = type;
            n->m_customAlpha = -1f;
            n->m_defaultColor = new aar { R = 0.7f, G = 0.7f, B = 0.7f };
            n->m_localMatrix = Matrix4.Identity;
            n->m_defaultMatrix = Matrix4.Identity;
            n->m_worldMatrix = Matrix4.Identity;
            n->m_localBounds = Bounds3.Empty;
            n->m_entity = entity;
            n->m_baseProperty.m_entityID = entity != null ? entity->m_id : 0u;
            n->m_parentIndex = uint.MaxValue;
            if (parent != null)
            {
                n->m_parent = parent;
                n->m_parentIndex = parent->m_index;
                n->m_level = parent->m_level + 1;
                if (parent->m_lastChild == null) parent->m_firstChild = n; else parent->m_lastChild->m_next = n;
                parent->m_lastChild = n;
                parent->m_childCount++;
            }
            EngineState<NodeData>.Of(n).Name = name ?? string.Empty;
            return n;
        }

        public static void Destroy(Node* n)
        {
            n->SetMeshCount(0);
            n->ClearMeshBuffers();
            EngineState<NodeData>.Remove(n);
            EngineHeap.Free(n);
        }

        private Node* Self
        {
            get { fixed (Node* p = &this) return p; }
        }

        public NodeData Data => EngineState<NodeData>.Of(Self);

        public NodeBaseProperty* GetBaseProperty()
        {
            fixed (NodeBaseProperty* p = &m_baseProperty) return p;
        }

        public Node* GetParent() => m_parent;
        public Node* GetFirstChild() => m_firstChild;
        public Node* GetNext() => m_next;
        public uint GetChildCount() => m_childCount;
        public bool IsLeaf() => m_firstChild == null;
        public bool IsObsolete() => m_isObsolete != 0;
        public bool IsDeleted() => m_isObsolete != 0;

        public string GetName() => Data.Name;
        public void SetName(string name) { Data.Name = name ?? string.Empty; }

        public bool IsVisible() => m_isHidden == 0;
        public void SetVisible(bool visible) { m_isHidden = (byte)(visible ? 0 : 1); }

        /// <summary>Visible itself and through all its ancestors.</summary>
        public bool IsActuallyVisible()
        {
            for (var n = Self; n != null; n = n->m_parent)
                if (n->m_isHidden != 0) return false;
            return true;
        }

        public bool IsSelected() => m_selectionState == NodeSelectionState.DirectSelected || m_selectionState == NodeSelectionState.IndirectSelected;

        public NodeSelectionState GetSelectionState() => m_selectionState;

        /// <summary>Selects (or deselects) this node directly and its descendants indirectly.</summary>
        public void SetSelectionState(NodeSelectionState state)
        {
            m_selectionState = state;
            var inner = state == NodeSelectionState.DirectSelected || state == NodeSelectionState.IndirectSelected ? NodeSelectionState.IndirectSelected : state;
            for (var c = m_firstChild; c != null; c = c->m_next) c->SetSelectionState(inner);
        }

        /// <summary>Selected when this node is selected; partially when some descendant is.</summary>
        public NodeSelectionRollupState GetSelectionRollupState()
        {
            if (IsSelected()) return NodeSelectionRollupState.Selected;
            for (var c = m_firstChild; c != null; c = c->m_next)
                if (c->GetSelectionRollupState() != NodeSelectionRollupState.Deselected) return NodeSelectionRollupState.PartiallySelected;
            return NodeSelectionRollupState.Deselected;
        }

        /// <summary>Gives the node mesh ids 0..count-1 (its own geometry); count 0 removes them.</summary>
        public void SetMeshCount(uint count)
        {
            if (m_meshIndices.m_current != null) EngineHeap.Free(m_meshIndices.m_current);
            m_meshIndices.m_current = m_meshIndices.m_end = null;
            if (count == 0) return;
            var ids = (uint*)System.Runtime.InteropServices.Marshal.AllocHGlobal((int)(count * sizeof(uint)));
            for (uint i = 0; i < count; i++) ids[i] = i;
            m_meshIndices.m_current = ids;
            m_meshIndices.m_end = ids + count;
        }

        public bool HasCustomColor() => m_hasCustomColor != 0;

        public void SetCustomColor(aar color) { m_customColor = color; m_hasCustomColor = 1; }

        public void ClearCustomColor() { m_hasCustomColor = 0; m_customColor = default; }

        public void SetOverrideColorIgnored(bool ignored) { m_isOverrideColorIgnored = (byte)(ignored ? 1 : 0); }

        /// <summary>World transform: the entity's transform, then each ancestor's local transform down to this node.</summary>
        public Matrix4* GetTransformMatrix()
        {
            var self = Self;
            var m = self->m_localMatrix;
            for (var p = m_parent; p != null; p = p->m_parent)
                m = Matrix4.Multiply(&m, &p->m_localMatrix);
            if (m_entity != null && m_entity->transformNode.m_nodeProperty.m_matrix != null)
                m = Matrix4.Multiply(&m, m_entity->transformNode.m_nodeProperty.m_matrix);
            self->m_worldMatrix = m;
            return &self->m_worldMatrix;
        }

        /// <summary>Resets the local transform to the one loaded with the node.</summary>
        public void ResetTransform() { m_localMatrix = m_defaultMatrix; }

        /// <summary>Marks this node and its descendants obsolete and unlinks the node from its parent; collects the removed nodes.</summary>
        public void Delete(List<IntPtr> removed)
        {
            var self = Self;
            MarkObsolete(self, removed);
            var parent = m_parent;
            if (parent == null) return;
            Node* prev = null;
            for (var c = parent->m_firstChild; c != null; prev = c, c = c->m_next)
            {
                if (c != self) continue;
                if (prev == null) parent->m_firstChild = c->m_next; else prev->m_next = c->m_next;
                if (parent->m_lastChild == c) parent->m_lastChild = prev;
                parent->m_childCount--;
                break;
            }
            m_next = null;
        }

        private static void MarkObsolete(Node* n, List<IntPtr> removed)
        {
            n->m_isObsolete = 1;
            removed?.Add((IntPtr)n);
            for (var c = n->m_firstChild; c != null; c = c->m_next) MarkObsolete(c, removed);
        }

        /// <summary>Bounds of this node and its descendants in world coordinates.</summary>
        public Bounds3 GetWorldBoundingBox()
        {
            var r = Bounds3.Empty;
            var own = m_localBounds;
            if (!own.IsEmpty) r.Add(own.Transformed(GetTransformMatrix()));
            for (var c = m_firstChild; c != null; c = c->m_next) r.Add(c->GetWorldBoundingBox());
            return r;
        }

        /// <summary>Bounds of this node and its descendants in this node's own coordinates (without its transform).</summary>
        public Bounds3 GetRawBoundingBox()
        {
            var r = Bounds3.Empty;
            r.Add(m_localBounds);
            for (var c = m_firstChild; c != null; c = c->m_next)
            {
                var childBounds = c->GetRawBoundingBox();
                r.Add(childBounds.Transformed(&c->m_localMatrix));
            }
            return r;
        }

        public float GetSurfaceArea() => m_surfaceArea;
        public float GetVolume() => m_volume;
        public uint GetTriangleCount() => m_triangleCount;

        public float GetAllChildrenSurfaceArea()
        {
            float s = m_surfaceArea;
            for (var c = m_firstChild; c != null; c = c->m_next) s += c->GetAllChildrenSurfaceArea();
            return s;
        }

        public float GetAllChildrenVolume()
        {
            float s = m_volume;
            for (var c = m_firstChild; c != null; c = c->m_next) s += c->GetAllChildrenVolume();
            return s;
        }

        public uint GetAllChildrenTriangleCount()
        {
            uint s = m_triangleCount;
            for (var c = m_firstChild; c != null; c = c->m_next) s += c->GetAllChildrenTriangleCount();
            return s;
        }
    }
}
