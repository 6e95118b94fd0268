// Stand-in for the native 3D engine: the scene (viz.Scene) — the entities (loaded models) and their
// node trees, kept in memory; node events are reported to the callback the public Scene registers.
using System;
using System.Collections.Generic;

public unsafe partial struct HWND__ { private int unused; }

public unsafe partial struct HINSTANCE__ { private int unused; }

namespace viz
{
    public unsafe partial struct NodePtrRange
    {
        public Node** begin;
        public Node** end;
    }

    public unsafe partial struct NodeEventArgs
    {
        public NodeEventType eventType;
        public NodePtrRange nodes;
    }

    /// <summary>Managed state behind a scene block.</summary>
    internal sealed unsafe class SceneData
    {
        /// <summary>Entities by id, in creation order.</summary>
        public readonly List<IntPtr> Entities = new List<IntPtr>();
        public GalviTec.NodeEventDelegate NodeEventCallback;
        /// <summary>Nodes changed since the last flush, per event type, in order of first change.</summary>
        public readonly Dictionary<NodeEventType, List<IntPtr>> Pending = new Dictionary<NodeEventType, List<IntPtr>>();
        public string KeyAttributeName = string.Empty;
    }

    public unsafe partial struct Scene
    {
        public Core* m_core;
        public uint m_nextEntityID;
        public NodeDefaultPropertyType m_loadedProperties;
        /// <summary>Nesting depth of Begin/EndStateChange.</summary>
        public int m_stateChangeDepth;

        private Scene* Self
        {
            get { fixed (Scene* p = &this) return p; }
        }

        internal SceneData Data => EngineState<SceneData>.Of(Self);

        public static Scene* Create(Core* core)
        {
            var s = EngineHeap.New<Scene>();
            s->m_core = core;
            s->m_nextEntityID = 1;
            return s;
        }

        public static void Destroy(Scene* s)
        {
            s->Clear();
            EngineState<SceneData>.Remove(s);
            EngineHeap.Free(s);
        }

        public uint GetNumEntities() => (uint)Data.Entities.Count;

        public Entity* GetEntityAt(int i) => (Entity*)Data.Entities[i];

        public Entity* GetEntity(uint id)
        {
            foreach (var p in Data.Entities)
            {
                var e = (Entity*)p;
                if (e->m_id == id) return e;
            }
            return null;
        }

        /// <summary>Creates an empty entity with the next free id; the entity gets the scene's loaded default properties.</summary>
        public Entity* CreateEntity(string name)
        {
            var e = Entity.Create(Self, m_nextEntityID++, name);
            e->m_loadedProperties = m_loadedProperties;
            Data.Entities.Add((IntPtr)e);
            return e;
        }

        /// <summary>Removes every entity and frees its nodes.</summary>
        public void Clear()
        {
            var data = Data;
            foreach (var p in data.Entities) Entity.Destroy((Entity*)p);
            data.Entities.Clear();
            data.Pending.Clear();
        }

        /// <summary>Calls action for every live node of every entity (depth first, parents first).</summary>
        public void ForEachNode(Action<IntPtr> action)
        {
            foreach (var p in Data.Entities)
            {
                var e = (Entity*)p;
                if (e->isDeleted) continue;
                uint count = e->GetNumNodes();
                for (uint i = 0; i < count; i++)
                {
                    var n = e->GetNode(i);
                    if (n != null && !n->IsObsolete()) action((IntPtr)n);
                }
            }
        }

        public void LoadNodeDefaultProperties(NodeDefaultPropertyType types)
        {
            m_loadedProperties |= types;
            foreach (var p in Data.Entities) ((Entity*)p)->LoadNodeDefaultProperties(types);
        }

        public bool IsNodeDefaultPropertiesLoaded(NodeDefaultPropertyType types) => types != NodeDefaultPropertyType.None && (m_loadedProperties & types) == types;

        public void UnloadNodeDefaultProperties(NodeDefaultPropertyType types)
        {
            m_loadedProperties &= ~types;
            foreach (var p in Data.Entities) ((Entity*)p)->UnloadNodeDefaultProperties(types);
        }

        internal void SetOnNodeEventCallback(GalviTec.NodeEventDelegate callback) { Data.NodeEventCallback = callback; }

        /// <summary>Reports a node event for the given nodes to the registered callback.</summary>
        public void RaiseNodeEvent(NodeEventType type, IList<IntPtr> nodes)
        {
            var callback = Data.NodeEventCallback;
            if (callback == null || nodes.Count == 0) return;
            var array = new IntPtr[nodes.Count];
            nodes.CopyTo(array, 0);
            fixed (IntPtr* begin = array)
            {
                var args = new NodeEventArgs { eventType = type };
                args.nodes.begin = (Node**)begin;
                args.nodes.end = (Node**)begin + array.Length;
                callback(&args);
            }
        }

        /// <summary>Records that a node changed; the change is reported at the next FlushNodeEvents.</summary>
        public void MarkChanged(NodeEventType type, Node* node)
        {
            var pending = Data.Pending;
            if (!pending.TryGetValue(type, out var list)) pending[type] = list = new List<IntPtr>();
            if (!list.Contains((IntPtr)node)) list.Add((IntPtr)node);
        }

        /// <summary>Reports the recorded changes, one event per type (in NodeEventType order); nothing while a state change is open.</summary>
        public void FlushNodeEvents()
        {
            if (m_stateChangeDepth > 0) return;
            var pending = Data.Pending;
            if (pending.Count == 0) return;
            var types = new List<NodeEventType>(pending.Keys);
            types.Sort();
            foreach (var type in types)
            {
                var nodes = pending[type];
                pending.Remove(type);
                RaiseNodeEvent(type, nodes);
            }
        }

        public void BeginStateChange() { m_stateChangeDepth++; }

        public void EndStateChange()
        {
            if (m_stateChangeDepth > 0) m_stateChangeDepth--;
            FlushNodeEvents();
        }
    }
}
