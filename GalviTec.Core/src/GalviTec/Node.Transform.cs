using System;

namespace GalviTec
{
    public partial class Node
    {
        /// <summary>
        /// Moves the node so that its world transform becomes <paramref name="worldMatrix"/> (the value
        /// <see cref="TransformMatrix"/> then reads back); its children move with it.
        /// </summary>
        internal unsafe void SetTransformMatrix(Matrix4 worldMatrix)
        {
            if (!IsValid)
                return;

            // The world matrix is P * L with P the parent's world matrix (or the entity's for a
            // root node), so the node's own matrix becomes P^-1 * worldMatrix.
            Matrix4 parentWorld = Matrix4.Identity;
            if (m_node->m_parent != null)
                parentWorld = new Matrix4(m_node->m_parent->GetTransformMatrix());
            else if (m_node->m_entity != null && m_node->m_entity->transformNode.m_nodeProperty.m_matrix != null)
                parentWorld = new Matrix4(m_node->m_entity->transformNode.m_nodeProperty.m_matrix);

            Matrix4 local = parentWorld.Inversed() * worldMatrix;
            local.ToNative(&m_node->m_localMatrix);
            NotifyTransformChanged();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives the node back the transform it was loaded or created with.
        /// </summary>
        public unsafe void ResetTransformMatrix()
        {
            if (!IsValid)
                return;

            m_node->ResetTransform();
            NotifyTransformChanged();
            GC.KeepAlive(this);
        }

        private unsafe void NotifyTransformChanged()
        {
            viz.Core* core = m_node->m_entity != null && m_node->m_entity->m_scene != null ? m_node->m_entity->m_scene->m_core : null;
            if (core == null)
                return;
            core->m_scene->MarkChanged(viz.NodeEventType.TransformChanged, m_node);
            core->m_RTreeManager->MarkAsDirty();
            core->m_scene->FlushNodeEvents();
            viz.Core.set_IsModified(core->m_document);
        }
    }
}
