using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class QueryResult
    {
        /// <summary>
        /// Moves the nodes by <paramref name="translation"/> in world coordinates.
        /// </summary>
        public void TranslateNodes(Vector3 translation)
        {
            TransformNodes(Matrix4.CreateTranslation(translation));
        }

        /// <summary>
        /// Rotates the nodes about <paramref name="center"/> by <paramref name="radians"/>: first about the
        /// world X axis by radians.X, then about Y by radians.Y, then about Z by radians.Z.
        /// </summary>
        public void RotateNodes(Vector3 center, Vector3 radians)
        {
            Matrix4 rotation =
                Matrix4.CreateRotation(Vector3.UnitZ, radians.Z) *
                Matrix4.CreateRotation(Vector3.UnitY, radians.Y) *
                Matrix4.CreateRotation(Vector3.UnitX, radians.X);
            TransformNodes(Matrix4.CreateTranslation(center) * rotation * Matrix4.CreateTranslation(-center));
        }

        /// <summary>
        /// Applies <paramref name="transformMatrix"/> to the nodes in world coordinates, after their current
        /// transform. A node whose ancestor is also in the result moves with that ancestor only. Undoable.
        /// </summary>
        public unsafe void TransformNodes(Matrix4 transformMatrix)
        {
            var nodes = TopmostNodes(ValidNodes());
            if (nodes.Count == 0)
                return;

            var before = new List<viz.Matrix4>(nodes.Count);
            var after = new List<viz.Matrix4>(nodes.Count);
            foreach (var p in nodes)
            {
                var node = (viz.Node*)p;
                before.Add(node->m_localMatrix);

                // With W the world matrix of the parent (or of the entity for a root node) and L the
                // node's own matrix, the node's world matrix is W * L. The new one is M * W * L, so the
                // new own matrix is W^-1 * M * W * L.
                Matrix4 parentWorld = ParentWorldMatrix(node);
                Matrix4 local = new Matrix4(&node->m_localMatrix);
                Matrix4 newLocal = parentWorld.Inversed() * transformMatrix * parentWorld * local;
                viz.Matrix4 nativeLocal = default;
                newLocal.ToNative(&nativeLocal);
                after.Add(nativeLocal);
            }

            viz.Core* core = m_core;
            Action apply = () => WriteLocalMatrices(core, nodes, after);
            Action restore = () => WriteLocalMatrices(core, nodes, before);
            apply();
            core->m_commandManager->Push("TransformNodes", restore, apply);
            viz.Core.set_IsModified(core->m_document);
            GC.KeepAlive(this);
        }

        private static unsafe Matrix4 ParentWorldMatrix(viz.Node* node)
        {
            if (node->m_parent != null)
                return new Matrix4(node->m_parent->GetTransformMatrix());
            if (node->m_entity != null && node->m_entity->transformNode.m_nodeProperty.m_matrix != null)
                return new Matrix4(node->m_entity->transformNode.m_nodeProperty.m_matrix);
            return Matrix4.Identity;
        }

        private static unsafe void WriteLocalMatrices(viz.Core* core, List<IntPtr> nodes, List<viz.Matrix4> matrices)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                ((viz.Node*)nodes[i])->m_localMatrix = matrices[i];
                core->m_scene->MarkChanged(viz.NodeEventType.TransformChanged, (viz.Node*)nodes[i]);
            }
            core->m_RTreeManager->MarkAsDirty();
            core->m_scene->FlushNodeEvents();
        }

        /// <summary>
        /// The nodes none of whose ancestors is in the list, in list order.
        /// </summary>
        private static unsafe List<IntPtr> TopmostNodes(List<IntPtr> nodes)
        {
            var set = new HashSet<IntPtr>(nodes);
            var result = new List<IntPtr>();
            foreach (var p in nodes)
            {
                bool covered = false;
                for (var a = ((viz.Node*)p)->m_parent; a != null && !covered; a = a->m_parent)
                    covered = set.Contains((IntPtr)a);
                if (!covered)
                    result.Add(p);
            }
            return result;
        }
    }
}
