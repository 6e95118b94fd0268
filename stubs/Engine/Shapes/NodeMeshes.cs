// Stand-in for the native 3D engine: the triangle meshes a body node holds (in the node's own coordinates),
// as built from its primitives when the node is created. Meshes of loaded model files are not read.
using System;
using System.Collections.Generic;

namespace viz
{
    /// <summary>Managed state behind a node block: its mesh buffers.</summary>
    internal sealed class NodeMeshData
    {
        public readonly List<IntPtr> Buffers = new List<IntPtr>();
    }

    public unsafe partial struct Node
    {
        /// <summary>Adds a mesh to the node; the node owns and frees the buffer.</summary>
        public void AddMeshBuffer(ColorMeshBuffer* buffer)
        {
            if (buffer != null) EngineState<NodeMeshData>.Of(Self).Buffers.Add((IntPtr)buffer);
        }

        public int GetMeshBufferCount() => EngineState<NodeMeshData>.Of(Self).Buffers.Count;

        public ColorMeshBuffer* GetMeshBuffer(int i) => (ColorMeshBuffer*)EngineState<NodeMeshData>.Of(Self).Buffers[i];

        /// <summary>Frees the node's mesh buffers.</summary>
        public void ClearMeshBuffers()
        {
            var data = EngineState<NodeMeshData>.Of(Self);
            foreach (var p in data.Buffers) ColorMeshBuffer.Destroy((ColorMeshBuffer*)p);
            EngineState<NodeMeshData>.Remove(Self);
        }
    }
}
