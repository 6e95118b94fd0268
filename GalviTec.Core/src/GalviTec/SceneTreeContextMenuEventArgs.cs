/*
 * Wraps a native scene tree context menu event, giving handlers a managed Node wrapper, or null
 * when the native event carries no node.
 */
using System;

using viz;

namespace GalviTec
{
    public class SceneTreeContextMenuEventArgs : EventArgs
    {
        private Node _node;

        public Node Node => _node;

        internal unsafe SceneTreeContextMenuEventArgs(viz.SceneTreeContextMenuEventArgs* eventArgs)
        {
            _node = null;
            if (eventArgs->node != null)
                _node = new Node(eventArgs->node);
        }
    }
}
