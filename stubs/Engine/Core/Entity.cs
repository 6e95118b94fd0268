// Stand-in for the native 3D engine: an entity (one loaded model) of the scene (viz.Entity).
// It owns a node tree; its node table (index -> node) lives in a managed table keyed by the block's address.
using System;
using System.Collections.Generic;

namespace viz
{
    public unsafe partial struct EntityNodeProperty
    {
        public Matrix4* m_matrix;
    }

    public unsafe partial struct EntityTransformNode
    {
        public EntityNodeProperty m_nodeProperty;
    }

    /// <summary>Managed state behind an entity block: its nodes by index.</summary>
    public sealed unsafe class EntityData
    {
        public readonly List<IntPtr> Nodes = new List<IntPtr>();
        public string Name = string.Empty;
        public string FilePath = string.Empty;
    }

    public unsafe partial struct Entity
    {
        public uint m_id;
        public bool isDeleted;
        public EntityTransformNode transformNode;
        /// <summary>Storage of the entity transform that transformNode.m_nodeProperty.m_matrix points at.</summary>
        public Matrix4 m_matrixStorage;
        public NodeDefaultPropertyType m_loadedProperties;
        public Scene* m_scene;

        public static Entity* Create(Scene* scene, uint id, string name)
        {
            var e = EngineHeap.New<Entity>();
            e->m_id = id;
            e->m_scene = scene;
            e->m_matrixStorage = Matrix4.Identity;
            e->transformNode.m_nodeProperty.m_matrix = &e->m_matrixStorage;
            EngineState<EntityData>.Of(e).Name = name ?? string.Empty;
            return e;
        }

        /// <summary>Frees the entity and its nodes.</summary>
        public static void Destroy(Entity* e)
        {
            var data = EngineState<EntityData>.Of(e);
            foreach (var n in data.Nodes) Node.Destroy((Node*)n);
            EngineState<EntityData>.Remove(e);
            EngineHeap.Free(e);
        }

        private Entity* Self
        {
            get { fixed (Entity* p = &this) return p; }
        }

        public EntityData Data => EngineState<EntityData>.Of(Self);

        public uint GetNumNodes() => (uint)Data.Nodes.Count;

        public Node* GetNode(uint index)
        {
            var nodes = Data.Nodes;
            return index < (uint)nodes.Count ? (Node*)nodes[(int)index] : null;
        }

        public Node* GetRootNode() => GetNode(0);

        /// <summary>Adds a node under parent (null for the root); its index is the next free one.</summary>
        public Node* AddNode(Node* parent, NodeType type, string name)
        {
            var data = Data;
            var n = Node.Create(Self, parent, (uint)data.Nodes.Count, type, name);
            data.Nodes.Add((IntPtr)n);
            return n;
        }

        public void ResetTransformNode() { m_matrixStorage = Matrix4.Identity; }

        public void LoadNodeDefaultProperties(NodeDefaultPropertyType types) { m_loadedProperties |= types; }

        public bool IsNodeDefaultPropertiesLoaded(NodeDefaultPropertyType types) => types != NodeDefaultPropertyType.None && (m_loadedProperties & types) == types;

        public void UnloadNodeDefaultProperties(NodeDefaultPropertyType types) { m_loadedProperties &= ~types; }
    }
}
