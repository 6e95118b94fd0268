using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    using Node = GalviTec.NET.Data.Node;
    using EventManager = GalviTec.NET.Event.EventManager;

    /// <summary>
    /// 3D objects (model nodes): lookup, selection, visibility, deletion, and the node-level
    /// managers (colour, explode, find, group, lock, primitives, transform, attributes).
    /// </summary>
    public class Object3DManager : ManagerBase
    {
        /// <summary>
        /// Kind of change carried by a node event.
        /// </summary>
        public enum NodeEventKind
        {
            CREATE_NODE,
            DELETED_NODE,
            SHOW_CHANGED_NODE,
            SELECTION_CHANGED_NODE,
            SELECTION_UNSELECTED_NODE,
            COLOR_CHANGED_NODE,
            ALPHA_CHANGED_NODE,
            TRANSFORMED_NODE
        }

        /// <summary>
        /// Owning control.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        public ColorManager Color { get; private set; }
        public ExplodeManager Explode { get; private set; }
        public FindManager Find { get; private set; }
        public GroupManager Group { get; private set; }
        public NodeLockManager NodeLock { get; private set; }
        public Object3DPrimitiveManager Primitive { get; private set; }
        public TransformManager Transform { get; private set; }
        public UDAManager UDA { get; private set; }

        /// <summary>Raised for node creation, deletion, visibility, selection, colour, alpha and transform changes.</summary>
        public event EventManager.NodeChangedEventHandler OnObject3DChanged;
        /// <summary>Raised when nodes are shown or hidden.</summary>
        public event EventManager.Object3DVisibleChangedEventHandler OnObject3DVisibleChanged;
        /// <summary>Raised before and after nodes are removed.</summary>
        public event EventManager.Object3DRemovedNodeEventHandler OnObject3DRemovedNode;
        public event EventManager.NodeMouseEventHandler OnNodeClick;
        public event EventManager.NodeMouseEventHandler OnNodeDoubleClick;
        public event EventManager.NodeMouseEventHandler OnNodeMouseDown;
        public event EventManager.NodeMouseEventHandler OnNodeMouseUp;

        internal Object3DManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
            Color = new ColorManager(ctrl);
            Explode = new ExplodeManager(ctrl);
            Find = new FindManager(ctrl);
            Group = new GroupManager(ctrl);
            NodeLock = new NodeLockManager(ctrl);
            Primitive = new Object3DPrimitiveManager(ctrl);
            Transform = new TransformManager(ctrl);
            UDA = new UDAManager(ctrl);
        }

        #region Events
        internal void FireObject3DChangedEvent(GalviTec.NodeEventArgs e, NodeEventKind kind)
        {
            // The core arguments are wrapped lazily: nodes convert only when a handler reads them.
            OnObject3DChanged?.Invoke(this, new EventManager.NodeEventArgs(kind, e, VIZCore));
        }

        internal void FireObject3DVisibleChangedEvent(List<Node> nodes, bool visible)
        {
            OnObject3DVisibleChanged?.Invoke(this, new EventManager.Object3DVisibleChangedEventArgs(nodes, visible));
        }

        internal void FireOnRemovedNodeEvent(List<Node> nodes)
        {
            // The nodes are already gone in the engine, so the host cannot veto this notice.
            OnObject3DRemovedNode?.Invoke(this, new EventManager.Object3DRemovedEventArgs(nodes, true));
        }

        internal void FireNodeClick(EventManager.NodeMouseEventArgs e) { OnNodeClick?.Invoke(this, e); }
        internal void FireNodeDoubleClick(EventManager.NodeMouseEventArgs e) { OnNodeDoubleClick?.Invoke(this, e); }
        internal void FireNodeMouseDown(EventManager.NodeMouseEventArgs e) { OnNodeMouseDown?.Invoke(this, e); }
        internal void FireNodeMouseUp(EventManager.NodeMouseEventArgs e) { OnNodeMouseUp?.Invoke(this, e); }
        #endregion

        #region Lookup
        /// <summary>
        /// Node of an entity by its index in that entity, or null when there is none.
        /// </summary>
        public Node FromEntry(int entityID, int index)
        {
            if (VIZCore == null) return null;
            return OBJECT3D_GetObjectByEntry(entityID, index);
        }

        /// <summary>
        /// Nodes that match a filter (all, selected, visible parts ...).
        /// </summary>
        public List<Node> FromFilter(Object3dFilter filter)
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return new List<Node>();
            return OBJECT3D_GetObjectByFilter(filter);
        }

        /// <summary>
        /// Nodes inside, or touching, a box in model coordinates.
        /// </summary>
        public List<Node> FromZone(BoundBox3D box, BoundBoxSearchOption option, bool visibleOnly, bool partType)
        {
            if (VIZCore == null || box == null || !IsFileOpenedSafe()) return new List<Node>();
            return OBJECT3D_GetZoneInnerObjects(box.MinX, box.MinY, box.MinZ, box.MaxX, box.MaxY, box.MaxZ, option, visibleOnly, partType);
        }

        /// <summary>
        /// Box that holds every given node.
        /// </summary>
        public BoundBox3D GetBoundBox(List<Node> nodes)
        {
            if (VIZCore == null || nodes == null || nodes.Count == 0) return new BoundBox3D();
            return OBJECT3D_GEOMETRY_PROPERTY_GetBoundBox(nodes);
        }

        public Node GetParentNode(Node node)
        {
            if (VIZCore == null || node == null) return null;
            return OBJECT3D_GetParentNode(node);
        }

        /// <summary>
        /// Nodes of one kind that the active view draws.
        /// </summary>
        public List<Node> GetRenderedNodes(NodeType kind)
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return new List<Node>();
            return OBJECT3D_GetRenderedNodes(kind);
        }

        /// <summary>
        /// Every node that the active view draws.
        /// </summary>
        public List<Node> GetRenderedNodes()
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return new List<Node>();
            return OBJECT3D_GetRenderedAllNodes();
        }
        #endregion

        #region Selection and visibility
        public void Select(Object3dSelectionModes mode)
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            OBJECT3D_SELECTION_Select(mode);
        }

        /// <summary>
        /// Selects or deselects the given nodes.
        /// </summary>
        public void Select(List<Node> nodes, bool selection, bool deselectOthers = false)
        {
            if (VIZCore == null || nodes == null) return;
            var nodeList = nodes.Select(n => n._Node).Where(n => n != null).ToList();
            VIZCore.Scene.SelectNodes(nodeList, selection, deselectOthers);
        }

        /// <summary>
        /// Starts a rubber-band selection in the view: SINGLE replaces the selection, MULTI adds to it.
        /// </summary>
        public void SelectByBox(Object3DSelectionBoxModes mode)
        {
            if (VIZCore == null || VIZCtrl == null) return;
            _BoxSelectionMode = mode;
            VIZCtrl.View.ManipulationMode = mode == Object3DSelectionBoxModes.MULTI ? BoxSelectionMultiModeId : BoxSelectionModeId;
        }

        internal const string BoxSelectionModeId = "BoxSelection";
        internal const string BoxSelectionMultiModeId = "BoxSelectionMulti";
        internal Object3DSelectionBoxModes _BoxSelectionMode = Object3DSelectionBoxModes.SINGLE;

        /// <summary>
        /// Shows or hides all, selected or unselected nodes.
        /// </summary>
        public void Show(Object3DKind kind, bool visible)
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            GalviTec.NodeFilter filter;
            switch (kind)
            {
                case Object3DKind.SELECTED: filter = GalviTec.NodeFilter.Selected; break;
                case Object3DKind.UNSELECTED: filter = GalviTec.NodeFilter.DeselectedRoot; break;
                default: filter = GalviTec.NodeFilter.All; break;
            }
            VIZCore.Scene.Query(filter).SetNodesVisible(visible);
        }

        /// <summary>
        /// Shows or hides the given nodes.
        /// </summary>
        public void Show(List<Node> nodes, bool visible)
        {
            if (VIZCore == null || nodes == null || nodes.Count == 0) return;
            OBJECT3D_Query(nodes).SetNodesVisible(visible);
        }

        /// <summary>
        /// Locks (hides and keeps hidden) or unlocks the given nodes.
        /// </summary>
        public void SetNodeLockState(List<Node> nodes, bool locked)
        {
            if (NodeLock == null || nodes == null) return;
            if (locked) NodeLock.Lock(nodes);
            else NodeLock.Unlock(nodes);
        }
        #endregion

        #region Editing
        /// <summary>
        /// Whether nodes may be deleted from the control (shortcut, search results). Default true.
        /// </summary>
        public bool AllowDeleteObjects { get; set; } = true;

        /// <summary>
        /// Deletes the selected nodes. With askHost, the host is told first and may cancel by
        /// clearing AllowDeleteObjects.
        /// </summary>
        public bool DeleteSelectedObject3D(bool askHost)
        {
            if (VIZCore == null || !IsFileOpenedSafe() || !AllowDeleteObjects) return false;
            List<Node> selected = OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP);
            if (selected == null || selected.Count == 0) return false;
            if (askHost && OnObject3DRemovedNode != null)
            {
                var args = new EventManager.Object3DRemovedEventArgs(selected, AllowDeleteObjects);
                OnObject3DRemovedNode(this, args);
                if (!args.AllowDeleteObjects) return false;
            }
            OBJECT3D_Query(selected).DeleteNodes();
            return true;
        }

        /// <summary>
        /// Copies the names of the selected top nodes, one a line, to the clipboard.
        /// </summary>
        public void CopyNodeNameToClipboard()
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            List<Node> selected = OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP);
            if (selected == null || selected.Count == 0) return;
            var sb = new StringBuilder();
            foreach (var node in selected)
            {
                if (sb.Length > 0) sb.AppendLine();
                sb.Append(node.NodeName);
            }
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Asks for a name and adds an empty part of that name under the first selected node, or
        /// under a new root when nothing is selected.
        /// </summary>
        public Node ShowAddStructureNodeDialog()
        {
            if (VIZCore == null || Primitive == null) return null;
            string title = LanguageManager.GetString("T01668", "노드추가");
            string name = Microsoft.VisualBasic.Interaction.InputBox(title, title, "NODE");
            if (string.IsNullOrWhiteSpace(name)) return null;
            List<Node> selected = IsFileOpenedSafe() ? OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP) : new List<Node>();
            if (selected.Count == 0) return Primitive.AddRootNode(name);
            return Primitive.AddNode(selected[0], name, false);
        }

        /// <summary>
        /// Opens the search-by-space dialog over the model's box.
        /// </summary>
        public void ShowSearchForSpaceDialog(Form owner)
        {
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            var dlg = new SearchSpaceDialog(VIZCore, VIZCtrl, MODEL_GetBoundBox());
            if (owner != null) dlg.Show(owner);
            else dlg.Show();
        }
        #endregion
    }
}
