using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using viz;

namespace GalviTec
{
    public class NodeEventArgs : EventArgs
    {
        private List<Node> _nodes;

        public ReadOnlyCollection<Node> Nodes => _nodes.AsReadOnly();

        internal unsafe NodeEventArgs(viz.NodeEventArgs* args)
        {
            _nodes = null;
            // The count comes from the pointer range, so an empty range gives an empty list.
            uint numNodes = (uint)(args->nodes.end - args->nodes.begin);
            _nodes = new List<Node>((int)numNodes);
            // Every event creates a fresh Node wrapper for each native node.
            for (viz.Node** node = args->nodes.begin; node != args->nodes.end; node++)
                _nodes.Add(new Node(*node));
        }

        internal void AddNode(Node node)
        {
            _nodes.Add(node);
        }
    }

    public class QueryEventArgs : EventArgs
    {
        private float _progress;
        private QueryResult _result;

        /// <summary>
        /// For in-progress reports this is the worker's ProgressPercentage, so it runs 0 to 100 and
        /// not 0 to 1.
        /// </summary>
        public float Progress
        {
            get { return _progress; }
            internal set { _progress = value; }
        }

        public QueryResult Result
        {
            get { return _result; }
            internal set { _result = value; }
        }

        internal QueryEventArgs() : base() { }
    }

    /// <summary>
    /// Represents the scene of the GalviTec API.
    /// </summary>
    public partial class Scene
    {
        private unsafe viz.Scene* m_scene;
        private NodeEventDelegate m_nodeEventDelegate;
        private BackgroundWorker m_queryAsyncWorker;


        /// <summary>
        /// This event occurs whenever nodes have been created.
        /// </summary>
        public event EventHandler<NodeEventArgs> Created;
        /// <summary>
        /// This event occurs whenever nodes have been deleted.
        /// </summary>
        public event EventHandler<NodeEventArgs> Deleted;
        /// <summary>
        /// This event occurs whenever node names have been changed.
        /// </summary>
        public event EventHandler<NodeEventArgs> NameChanged;
        /// <summary>
        /// This event occurs whenever node visibilities have been changed.
        /// </summary>
        public event EventHandler<NodeEventArgs> VisibilityChanged;
        /// <summary>
        /// This event occurs whenever node selections have been changed.
        /// </summary>
        public event EventHandler<NodeEventArgs> SelectionChanged;
        /// <summary>
        /// This event occurs whenever node colors have been changed.
        /// </summary>
        public event EventHandler<NodeEventArgs> ColorChanged;
        /// <summary>
        /// This event occurs whenever node alphas have been changed.
        /// </summary>
        public event EventHandler<NodeEventArgs> AlphaChanged;
        /// <summary>
        /// This event occurs whenever node transforms have been changed.
        /// </summary>
        public event EventHandler<NodeEventArgs> Transformed;
        /// <summary>
        /// This event occurs whenever the progress of an asynchronous node query has been changed.
        /// </summary>
        public event EventHandler<QueryEventArgs> QueryProgressChanged;
        /// <summary>
        /// This event occurs whenever an asynchronous node query completes (i.e. upon 100% completion).
        /// </summary>
        public event EventHandler<QueryEventArgs> QueryCompleted;

        /// <summary>
        /// Returns null when the scene has no entity with this ID.
        /// </summary>
        public unsafe Entity GetEntity(uint entityID)
        {
            viz.Entity* entity_ptr = this.m_scene->GetEntity(entityID);
            if (entity_ptr == null)
                return null;
            return new Entity(entity_ptr);
        }

        /// <summary>
        /// Synchronously executes a query to retrieve the node of a scene identified by the specified ID's.
        /// </summary>
        /// <param name="entityID">The ID of the node's entity.</param>
        /// <param name="nodeIndex">The ID of the node.</param>
        /// <returns>A <see cref="Node" /> object representing the result of the query, or a
        /// <c>null</c> reference if the query is invalid.</returns>
        public unsafe Node Query(uint entityID, uint nodeIndex)
        {
            viz.Entity* entity_ptr = this.m_scene->GetEntity(entityID);
            if (entity_ptr == null)
                return null;
            // Valid indexes are 0 to GetNumNodes() - 1. The bound is checked before GetNode is
            // called.
            if (nodeIndex >= entity_ptr->GetNumNodes())
                return null;
            viz.Node* node_ptr = entity_ptr->GetNode(nodeIndex);
            if (node_ptr == null)
                return null;
            // Obsolete nodes are reported as absent, the same as a missing node.
            if ((bool)node_ptr->IsObsolete())
                return null;
            return new Node(node_ptr);
        }

        /// <summary>
        /// Synchronously executes a query using a <see cref="QueryID" /> to retrieve a node of a scene.
        /// </summary>
        /// <param name="queryID">The ID of the query to execute.</param>
        /// <returns>A <see cref="Node" /> object representing the result of the query, or a <c>null</c>
        /// reference if the query is invalid.</returns>
        public Node Query(QueryID queryID)
        {
            // Any invalid part of the ID gives null, not an exception.
            return this.Query(queryID.EntityID, queryID.NodeIndex);
        }

        /// <summary>
        /// Loads the scene's default node properties into memory.
        /// </summary>
        /// <param name="propertyTypes">The scene properties to load.</param>
        /// <remarks>
        /// Additional memory will be preallocated for the specified scene properties,
        /// so that subsequent property synchronizations may not require any further
        /// memory allocations. Clients may use <see cref="UnloadNodeDefaultProperties" />
        /// to explicitly deallocate the loaded properties when they are no longer required.
        /// That will reduce the rendering engine's memory footprint, but it may also cause
        /// further memory allocations to be required during property synchronizations,
        /// should clients reload properties again at a later stage.
        /// </remarks>
        public unsafe void LoadNodeDefaultProperties(NodeDefaultPropertyType propertyTypes)
        {
            // The cast passes the numeric value through unchanged, so the managed and interop
            // NodeDefaultPropertyType enums must keep identical values.
            this.m_scene->LoadNodeDefaultProperties((viz.NodeDefaultPropertyType)propertyTypes);
        }

        /// <summary>
        /// Gets whether the scene's node default properties are currently loaded into memory.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNodeDefaultPropertiesLoaded(NodeDefaultPropertyType propertyTypes)
        {
            return (bool)this.m_scene->IsNodeDefaultPropertiesLoaded((viz.NodeDefaultPropertyType)propertyTypes);
        }

        /// <summary>
        /// Unloads the scene's default node properties from memory.
        /// </summary>
        /// <param name="propertyTypes">The scene properties to unload.</param>
        /// <remarks>
        /// Memory that is allocated to hold the specified properties will be freed,
        /// thereby reducing the rendering engine's memory footprint. Clients should
        /// beware that they may incur performance penalties for subsequent property
        /// synchronizations, as the engine will need to potentially reallocate memory
        /// for the default properties.
        /// </remarks>
        public unsafe void UnloadNodeDefaultProperties(NodeDefaultPropertyType propertyTypes)
        {
            this.m_scene->UnloadNodeDefaultProperties((viz.NodeDefaultPropertyType)propertyTypes);
        }

        private unsafe void OnNodeEvent(viz.NodeEventArgs* args)
        {
            // The args, and a wrapper for every node, are built before the switch. This happens
            // even when no handler is subscribed or the event type is not listed. Unlisted event
            // types are dropped without notice.
            NodeEventArgs e = new NodeEventArgs(args);
            switch (args->eventType)
            {
                case viz.NodeEventType.Created:
                    Created?.Invoke(this, e);
                    break;
                case viz.NodeEventType.Deleted:
                    Deleted?.Invoke(this, e);
                    break;
                case viz.NodeEventType.NameChanged:
                    NameChanged?.Invoke(this, e);
                    break;
                case viz.NodeEventType.VisibilityChanged:
                    VisibilityChanged?.Invoke(this, e);
                    break;
                case viz.NodeEventType.SelectionChanged:
                    SelectionChanged?.Invoke(this, e);
                    break;
                case viz.NodeEventType.ColorChanged:
                    ColorChanged?.Invoke(this, e);
                    break;
                case viz.NodeEventType.AlphaChanged:
                    AlphaChanged?.Invoke(this, e);
                    break;
                case viz.NodeEventType.TransformChanged:
                    Transformed?.Invoke(this, e);
                    break;
            }
        }


        private void QueryAsyncProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            QueryEventArgs args = new QueryEventArgs();
            // BackgroundWorker raises ProgressChanged on the thread that started the worker when
            // that thread has a synchronization context, such as a Windows Forms UI thread.
            args.Progress = e.ProgressPercentage;
            QueryProgressChanged?.Invoke(this, args);
        }

        private void QueryAsyncRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            QueryEventArgs args = new QueryEventArgs();
            // Completion always reports 100, whatever the last progress value was.
            args.Progress = 100.0f;
            // Reading e.Result throws if the worker failed or was cancelled. In that case
            // the result is left null.
            if (e.Error == null && !e.Cancelled)
                args.Result = (QueryResult)e.Result;
            QueryCompleted?.Invoke(this, args);
            // The worker reference is cleared only after subscribers have been notified.
            this.m_queryAsyncWorker = null;
        }
    }
}
