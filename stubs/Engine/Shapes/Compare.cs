// Stand-in for the native 3D engine: node comparison (which bodies two nodes have in common).
// The comparison works on the scene nodes of stubs/Engine/Core.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    /// <summary>How two nodes are compared; the same values as GalviTec.NodeCompareMethod.</summary>
    public enum NodeCompareMethod : byte
    {
        BodyNodeBoundingBox,
        BodyNodeGeometry,
    }

    /// <summary>Result of a comparison: the bodies found under only one of the two nodes.</summary>
    public unsafe partial struct CompareResult
    {
        public NodePtrRange node1ExclusiveChildren;
        public NodePtrRange node2ExclusiveChildren;
        public NodePtrRange identicalChildren;

        internal static CompareResult* Create(List<IntPtr> node1Exclusive, List<IntPtr> node2Exclusive, List<IntPtr> identical)
        {
            var r = EngineHeap.New<CompareResult>();
            r->node1ExclusiveChildren = ToRange(node1Exclusive);
            r->node2ExclusiveChildren = ToRange(node2Exclusive);
            r->identicalChildren = ToRange(identical);
            return r;
        }

        public static void Destroy(CompareResult* r)
        {
            if (r == null) return;
            Marshal.FreeHGlobal((IntPtr)r->node1ExclusiveChildren.begin);
            Marshal.FreeHGlobal((IntPtr)r->node2ExclusiveChildren.begin);
            Marshal.FreeHGlobal((IntPtr)r->identicalChildren.begin);
            EngineHeap.Free(r);
        }

        private static NodePtrRange ToRange(List<IntPtr> nodes)
        {
            var a = (Node**)Marshal.AllocHGlobal(Math.Max(1, nodes.Count) * sizeof(Node*));
            for (int i = 0; i < nodes.Count; i++) a[i] = (Node*)nodes[i];
            return new NodePtrRange { begin = a, end = a + nodes.Count };
        }
    }

    /// <summary>Managed state behind a compare manager block: the last result and the nodes it coloured.</summary>
    internal sealed class CompareManagerData
    {
        public readonly List<IntPtr> Node1Exclusive = new List<IntPtr>();
        public readonly List<IntPtr> Node2Exclusive = new List<IntPtr>();
        public readonly List<IntPtr> Identical = new List<IntPtr>();
        /// <summary>Nodes coloured by ShowResult, with the custom colour they had before.</summary>
        public readonly List<KeyValuePair<IntPtr, aar?>> Colorized = new List<KeyValuePair<IntPtr, aar?>>();
        public readonly object Lock = new object();
    }

    /// <summary>The engine's node comparison.</summary>
    public unsafe partial struct CompareManager
    {
        public Core* m_core;

        private CompareManager* Self
        {
            get { fixed (CompareManager* p = &this) return p; }
        }

        internal CompareManagerData Data => EngineState<CompareManagerData>.Of(Self);

        /// <summary>
        /// Compares the body nodes under node1 with those under node2. A body of one side matches a
        /// body of the other when their world bounding boxes agree (and, by geometry, also their
        /// triangle counts, surface areas and volumes). progress (0..100) is reported per body of node1;
        /// isCancelled is polled between bodies and stops the comparison with a null result.
        /// </summary>
        public CompareResult* Compare(NodeCompareMethod method, Node* node1, Node* node2, Action<int> progress, Func<bool> isCancelled)
        {
            if (node1 == null || node2 == null) return null;

            var bodies1 = new List<IntPtr>();
            var bodies2 = new List<IntPtr>();
            CollectBodies(node1, bodies1);
            CollectBodies(node2, bodies2);

            var matched2 = new bool[bodies2.Count];
            var node1Exclusive = new List<IntPtr>();
            var identical = new List<IntPtr>();

            for (int i = 0; i < bodies1.Count; i++)
            {
                if (isCancelled != null && isCancelled()) return null;

                var b1 = (Node*)bodies1[i];
                int match = -1;
                for (int j = 0; j < bodies2.Count; j++)
                {
                    if (!matched2[j] && Matches(method, b1, (Node*)bodies2[j])) { match = j; break; }
                }

                if (match >= 0)
                {
                    matched2[match] = true;
                    identical.Add(bodies1[i]);
                    identical.Add(bodies2[match]);
                }
                else
                {
                    node1Exclusive.Add(bodies1[i]);
                }

                progress?.Invoke((int)((i + 1) * 100L / Math.Max(1, bodies1.Count)));
            }

            var node2Exclusive = new List<IntPtr>();
            for (int j = 0; j < bodies2.Count; j++)
                if (!matched2[j]) node2Exclusive.Add(bodies2[j]);

            if (bodies1.Count == 0) progress?.Invoke(100);

            var data = Data;
            lock (data.Lock)
            {
                data.Node1Exclusive.Clear(); data.Node1Exclusive.AddRange(node1Exclusive);
                data.Node2Exclusive.Clear(); data.Node2Exclusive.AddRange(node2Exclusive);
                data.Identical.Clear(); data.Identical.AddRange(identical);
            }

            return CompareResult.Create(node1Exclusive, node2Exclusive, identical);
        }

        /// <summary>Colours the nodes of the last comparison: node1-only, node2-only and identical bodies.</summary>
        public void Colorize(Color4* node1Exclusive, Color4* node2Exclusive, Color4* identical)
        {
            UncolorizeAll();
            var data = Data;
            lock (data.Lock)
            {
                Apply(data, data.Node1Exclusive, node1Exclusive);
                Apply(data, data.Node2Exclusive, node2Exclusive);
                Apply(data, data.Identical, identical);
            }
        }

        /// <summary>Gives every node coloured by the comparison its former custom colour back.</summary>
        public void UncolorizeAll()
        {
            var data = Data;
            lock (data.Lock)
            {
                foreach (var entry in data.Colorized)
                {
                    var node = (Node*)entry.Key;
                    if (entry.Value.HasValue) node->SetCustomColor(entry.Value.Value);
                    else node->ClearCustomColor();
                }
                data.Colorized.Clear();
            }
        }

        private static void Apply(CompareManagerData data, List<IntPtr> nodes, Color4* color)
        {
            // A colour of -1 (Color4.Empty) leaves that group as it is.
            if (color == null || color->R < 0 || color->G < 0 || color->B < 0) return;
            foreach (var p in nodes)
            {
                var node = (Node*)p;
                data.Colorized.Add(new KeyValuePair<IntPtr, aar?>(p, node->HasCustomColor() ? node->m_customColor : (aar?)null));
                node->SetCustomColor(new aar { R = color->R, G = color->G, B = color->B });
            }
        }

        private static void CollectBodies(Node* node, List<IntPtr> bodies)
        {
            if (node->IsObsolete()) return;
            if (node->m_nodeType == NodeType.Body)
            {
                bodies.Add((IntPtr)node);
                return;
            }
            for (Node* child = node->GetFirstChild(); child != null; child = child->GetNext())
                CollectBodies(child, bodies);
        }

        private static bool Matches(NodeCompareMethod method, Node* a, Node* b)
        {
            if (!SameBox(a->GetWorldBoundingBox(), b->GetWorldBoundingBox())) return false;
            if (method == NodeCompareMethod.BodyNodeBoundingBox) return true;
            return a->GetTriangleCount() == b->GetTriangleCount()
                && Close(a->GetSurfaceArea(), b->GetSurfaceArea())
                && Close(a->GetVolume(), b->GetVolume());
        }

        private static bool SameBox(Bounds3 a, Bounds3 b)
        {
            if (a.IsEmpty || b.IsEmpty) return a.IsEmpty && b.IsEmpty;
            return Close(a.minX, b.minX) && Close(a.minY, b.minY) && Close(a.minZ, b.minZ)
                && Close(a.maxX, b.maxX) && Close(a.maxY, b.maxY) && Close(a.maxZ, b.maxZ);
        }

        /// <summary>Equal within 1e-4 relative to the larger magnitude (at least 1).</summary>
        private static bool Close(float x, float y)
        {
            return Math.Abs(x - y) <= 1e-4f * Math.Max(1f, Math.Max(Math.Abs(x), Math.Abs(y)));
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, CompareManager* manager)
        {
            manager->m_core = core;
        }
    }
}
