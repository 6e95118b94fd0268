using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// Arguments of a pre-selection change: the node under the pointer (null when it left every
    /// node) and the point on it.
    /// </summary>
    public class PreSelectionEventArgs : EventArgs
    {
        internal PreSelectionEventArgs(Node node, Vector3 position)
        {
            Node = node;
            Position = position;
        }

        public Node Node { get; }

        public Vector3 Position { get; }
    }

    /// <summary>
    /// Arguments of a finished spatial position selection: the status and the picked point.
    /// </summary>
    public class SpatialPositionSelectionEventArgs : EventArgs
    {
        internal SpatialPositionSelectionEventArgs(SpatialSelectionStatus status, Vector3 position)
        {
            Status = status;
            Position = position;
        }

        public SpatialSelectionStatus Status { get; }

        public Vector3 Position { get; }
    }

    /// <summary>
    /// Arguments of a finished spatial space selection: the status and the picked box.
    /// </summary>
    public class SpatialSpaceSelectionEventArgs : EventArgs
    {
        internal SpatialSpaceSelectionEventArgs(SpatialSelectionStatus status, BoundingBox3 space)
        {
            Status = status;
            Space = space;
        }

        public SpatialSelectionStatus Status { get; }

        public BoundingBox3 Space { get; }
    }

    /// <summary>
    /// Selection of nodes, pre-selection (the node under the pointer) and the interactive
    /// selections of the views: a position, a box-shaped space, shapes and snapped geometry.
    /// </summary>
    public class SelectionManager
    {
        private enum SpatialMode
        {
            None,
            Position,
            Space
        }

        private Core m_core;
        private unsafe viz.Core* m_nativeCore;
        private Node m_preSelectedNode;
        private Vector3 m_preSelectedPosition;
        private SpatialMode m_spatialMode;
        private BoundingBox3 m_space;
        private bool m_isNodeGroupSelectionEnabled;
        private bool m_isFaceSelectionEnabled;
        private PreSelectionEventDelegate m_preSelectionEventDelegate;
        private SpatialSelectionEventDelegate m_spatialSelectionEventDelegate;

        /// <summary>
        /// Occurs when the pointer moves onto a node.
        /// </summary>
        public event EventHandler<PreSelectionEventArgs> PreSelected;

        /// <summary>
        /// Occurs when the pointer leaves the pre-selected node.
        /// </summary>
        public event EventHandler<PreSelectionEventArgs> PreDeselected;

        /// <summary>
        /// Occurs when a spatial position selection completes or is cancelled.
        /// </summary>
        public event EventHandler<SpatialPositionSelectionEventArgs> SpatialPositionSelectionFinished;

        /// <summary>
        /// Occurs when a spatial space selection completes or is cancelled.
        /// </summary>
        public event EventHandler<SpatialSpaceSelectionEventArgs> SpatialSpaceSelectionFinished;

        internal unsafe SelectionManager(Core core, viz.Core* nativeCore)
        {
            m_core = core;
            m_nativeCore = nativeCore;
            m_space = BoundingBox3.Empty;
            m_preSelectionEventDelegate = OnPreSelectionEvent;
            nativeCore->SetOnPreSelectionEventCallback(m_preSelectionEventDelegate);
            m_spatialSelectionEventDelegate = OnSpatialSelectionEvent;
            nativeCore->SetOnSpatialSelectionEventCallback(m_spatialSelectionEventDelegate);
        }

        #region Properties
        /// <summary>
        /// When enabled, picking a node selects the whole node group that contains it.
        /// </summary>
        public bool IsNodeGroupSelectionEnabled
        {
            get { return m_isNodeGroupSelectionEnabled; }
            set { m_isNodeGroupSelectionEnabled = value; }
        }

        /// <summary>
        /// When enabled, picking selects faces instead of whole bodies.
        /// </summary>
        public bool IsFaceSelectionEnabled
        {
            get { return m_isFaceSelectionEnabled; }
            set { m_isFaceSelectionEnabled = value; }
        }

        /// <summary>
        /// The node under the pointer, or null.
        /// </summary>
        public Node PreSelectedNode => m_preSelectedNode != null && m_preSelectedNode.IsValid ? m_preSelectedNode : null;

        /// <summary>
        /// True while a spatial position or space selection waits for the user.
        /// </summary>
        public bool IsSpatialSelectionActive => m_spatialMode != SpatialMode.None;
        #endregion

        #region Node selection
        /// <summary>
        /// Selects or deselects every node.
        /// </summary>
        public void SelectAllNodes(bool isSelected)
        {
            var roots = m_core.Scene.Query(NodeFilter.Root);
            roots.SelectNodes(isSelected);
        }

        /// <summary>
        /// Deselects the directly selected nodes (and with them their subtrees) and selects the
        /// leaves that were not selected.
        /// </summary>
        public void InvertSelectionAllNodes()
        {
            var selected = m_core.Scene.Query(NodeFilter.DirectSelected);
            var deselected = m_core.Scene.Query(NodeFilter.DeselectedLeaf);
            selected.SelectNodes(false);
            deselected.SelectNodes(true);
        }

        /// <summary>
        /// Makes a node the pre-selected node; null clears the pre-selection.
        /// </summary>
        public void SetPreSelectedNode(Node node)
        {
            ChangePreSelection(node != null && node.IsValid ? node : null, Vector3.Zero);
        }

        /// <summary>
        /// Clears the pre-selection.
        /// </summary>
        public void ClearPreSelection()
        {
            ChangePreSelection(null, Vector3.Zero);
        }

        private void ChangePreSelection(Node node, Vector3 position)
        {
            var previous = PreSelectedNode;
            if (previous == node && (node == null || position == m_preSelectedPosition))
                return;
            m_preSelectedNode = node;
            m_preSelectedPosition = position;
            if (previous != null)
                PreDeselected?.Invoke(this, new PreSelectionEventArgs(previous, Vector3.Zero));
            if (node != null)
                PreSelected?.Invoke(this, new PreSelectionEventArgs(node, position));
        }
        #endregion

        #region Interactive selections
        /// <summary>
        /// Starts picking a position in the view; SpatialPositionSelectionFinished reports it.
        /// The flags say what the picked point may snap to (nodes, markup, grid, space).
        /// </summary>
        public void BeginSpatialPositionSelection(bool snapToNodes = true, bool snapToMarkup = true, bool snapToGrid = true, bool snapToSpace = true)
        {
            CancelSpatialSelection();
            m_spatialMode = SpatialMode.Position;
        }

        /// <summary>
        /// Starts picking a box-shaped space, starting from the given box;
        /// SpatialSpaceSelectionFinished reports it.
        /// </summary>
        public void BeginSpatialSpaceSelection(BoundingBox3 initialSpace)
        {
            CancelSpatialSelection();
            m_space = initialSpace;
            m_spatialMode = SpatialMode.Space;
        }

        /// <summary>
        /// Cancels a running spatial selection; its Finished event reports Cancelled.
        /// </summary>
        public void CancelSpatialSelection()
        {
            var mode = m_spatialMode;
            m_spatialMode = SpatialMode.None;
            if (mode == SpatialMode.Position)
                SpatialPositionSelectionFinished?.Invoke(this, new SpatialPositionSelectionEventArgs(SpatialSelectionStatus.Cancelled, Vector3.Zero));
            else if (mode == SpatialMode.Space)
                SpatialSpaceSelectionFinished?.Invoke(this, new SpatialSpaceSelectionEventArgs(SpatialSelectionStatus.Cancelled, m_space));
        }

        /// <summary>
        /// Completes a running position selection with a picked point.
        /// </summary>
        internal void CompleteSpatialPositionSelection(Vector3 position)
        {
            if (m_spatialMode != SpatialMode.Position)
                return;
            m_spatialMode = SpatialMode.None;
            SpatialPositionSelectionFinished?.Invoke(this, new SpatialPositionSelectionEventArgs(SpatialSelectionStatus.Completed, position));
        }

        /// <summary>
        /// Completes a running space selection with a picked box.
        /// </summary>
        internal void CompleteSpatialSpaceSelection(BoundingBox3 space)
        {
            if (m_spatialMode != SpatialMode.Space)
                return;
            m_spatialMode = SpatialMode.None;
            m_space = space;
            SpatialSpaceSelectionFinished?.Invoke(this, new SpatialSpaceSelectionEventArgs(SpatialSelectionStatus.Completed, space));
        }

        /// <summary>
        /// Starts picking shapes in the view.
        /// </summary>
        public unsafe ShapeSelectionController BeginShapeSelection(ShapeSelectionOptions options)
        {
            return new ShapeSelectionController(m_nativeCore, m_core.ShapeManager, options);
        }

        /// <summary>
        /// Starts picking geometry (vertices, edges, faces) with snapping in the view.
        /// </summary>
        public unsafe GeometrySnapPickingController BeginGeometrySnapPicking(GeometrySnapPickingOptions options)
        {
            return new GeometrySnapPickingController(m_nativeCore, options);
        }
        #endregion

        #region Native events
        private unsafe void OnPreSelectionEvent(viz.PreSelectionEventArgs* args)
        {
            Node node = args->Node != null && !args->Node->IsObsolete() ? new Node(args->Node) : null;
            ChangePreSelection(node, new Vector3(&args->Position));
        }

        /// <summary>
        /// The view reports the end of an interactive selection: status 0 completed (with the
        /// current pre-selection point or space), anything else cancelled.
        /// </summary>
        private unsafe void OnSpatialSelectionEvent(viz.SpatialSelectionEventArgs* args)
        {
            if (args->Status != 0)
            {
                CancelSpatialSelection();
                return;
            }
            if (m_spatialMode == SpatialMode.Position)
                CompleteSpatialPositionSelection(m_preSelectedPosition);
            else if (m_spatialMode == SpatialMode.Space)
                CompleteSpatialSpaceSelection(m_space);
        }
        #endregion
    }
}
