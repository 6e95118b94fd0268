using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class View
    {
        /// <summary>
        /// The visible nodes of a type that the view currently shows (at least part of their geometry is
        /// inside the camera's view). Empty for an uninitialised view.
        /// </summary>
        public List<Node> GetRenderedNodes(NodeType nodeType)
        {
            var result = new List<Node>();
            unsafe
            {
                if (m_view == null || m_view->Camera == null)
                    return result;
                foreach (IntPtr node in viz.Camera.GetRenderedNodes(m_view->Camera, (viz.NodeType)nodeType))
                    result.Add(new Node((viz.Node*)node));
                GC.KeepAlive(this);
            }
            return result;
        }

        /// <summary>
        /// The nearest visible node with geometry under a point of the view (pixels from the top-left);
        /// null when there is none or the view is not initialised.
        /// </summary>
        public Node GetNode(System.Drawing.Point point)
        {
            unsafe
            {
                if (m_view == null || m_view->Camera == null)
                    return null;
                var hits = viz.Camera.PickNodes(m_view->Camera, point.X + 0.5f, point.Y + 0.5f);
                GC.KeepAlive(this);
                return hits.Count == 0 ? null : new Node((viz.Node*)hits[0]);
            }
        }

        /// <summary>
        /// The visible nodes with geometry covered by a rectangle of the view (pixels from the top-left):
        /// those wholly inside it with fullContainsOnly, otherwise those touching it.
        /// </summary>
        public List<Node> GetNodes(System.Drawing.Rectangle rectangle, bool fullContainsOnly)
        {
            var result = new List<Node>();
            unsafe
            {
                if (m_view == null || m_view->Camera == null)
                    return result;
                foreach (IntPtr node in viz.Camera.GetNodesInRectangle(m_view->Camera, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom, fullContainsOnly))
                    result.Add(new Node((viz.Node*)node));
                GC.KeepAlive(this);
            }
            return result;
        }
    }

    public partial class Camera
    {
        /// <summary>
        /// World point of a window position: X and Y in pixels from the top-left corner of the view, Z the
        /// distance in front of the camera (the inverse of ToScreenPosition).
        /// </summary>
        public unsafe Vector3 ToWorldPosition(Vector3 position)
        {
            Vector3 result = new Vector3(viz.Camera.ScreenToWorld(m_camera, position.ToNative()));
            GC.KeepAlive(this);
            return result;
        }
    }
}
