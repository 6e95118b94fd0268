namespace GalviTec
{
    public partial class Node
    {
        /// <summary>
        /// Puts a transform handle at the centre of the node's bounds in the active view; dragging
        /// it moves the node, Complete (or Enter) applies the transform in world coordinates
        /// (undoable), Cancel (or Esc) drops it. Null when the node is not valid.
        /// </summary>
        public unsafe TransformManipulator TransformInteractively()
        {
            if (!IsValid)
                return null;
            viz.Core* core = m_node->m_entity != null && m_node->m_entity->m_scene != null ? m_node->m_entity->m_scene->m_core : null;
            var bounds = m_node->GetWorldBoundingBox();
            var center = bounds.IsEmpty ? Vector3.Zero : (new BoundingBox3(bounds).Min + new BoundingBox3(bounds).Max) * 0.5f;
            var node = (System.IntPtr)m_node;
            return TransformManipulator.BeginInteractive(core, center, m => QueryResult.FromNodes(core, new[] { node }).TransformNodes(new Matrix4(&m)));
        }
    }
}
