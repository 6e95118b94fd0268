using System.Collections.Generic;

namespace GalviTec
{
    public partial class QueryResult
    {
        /// <summary>
        /// Puts a transform handle at the centre of the nodes' bounds in the active view; dragging
        /// it moves the nodes' transform, Complete (or Enter) applies it to the nodes (undoable, as
        /// TransformNodes), Cancel (or Esc) drops it. Null when the result has no valid node.
        /// </summary>
        public unsafe TransformManipulator TransformNodesInteractively()
        {
            if (ValidNodes().Count == 0)
                return null;
            var box = GetNodesBoundingBox();
            var center = (box.Min + box.Max) * 0.5f;
            return TransformManipulator.BeginInteractive(m_core, center, m => TransformNodes(new Matrix4(&m)));
        }
    }
}
