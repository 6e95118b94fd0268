using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// Description of a node to be created: its name and child fragments. The subclass gives the
    /// node type.
    /// </summary>
    public abstract class NodeFragment
    {
        private readonly List<NodeFragment> m_children = new List<NodeFragment>();

        /// <summary>
        /// Name of the node.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Child fragments, created under this node in the order added.
        /// </summary>
        public IReadOnlyList<NodeFragment> Children => m_children.AsReadOnly();

        internal abstract NodeType NodeType { get; }

        /// <summary>
        /// Adds a child fragment.
        /// </summary>
        public void AddChild(NodeFragment child)
        {
            if (child == null)
                throw new ArgumentNullException(nameof(child));
            if (ReferenceEquals(child, this))
                throw new ArgumentException("A fragment cannot be its own child.", nameof(child));
            m_children.Add(child);
        }
    }

    /// <summary>
    /// Fragment of an assembly node.
    /// </summary>
    public class NodeAssemblyFragment : NodeFragment
    {
        internal override NodeType NodeType => NodeType.Assembly;
    }

    /// <summary>
    /// Fragment of a part node.
    /// </summary>
    public class NodePartFragment : NodeFragment
    {
        internal override NodeType NodeType => NodeType.Part;
    }

    /// <summary>
    /// Fragment of a body set node.
    /// </summary>
    public class NodeBodySetFragment : NodeFragment
    {
        internal override NodeType NodeType => NodeType.BodySet;
    }

    /// <summary>
    /// Fragment of a body node; its geometry is made of primitive shapes.
    /// </summary>
    public class NodeBodyFragment : NodeFragment
    {
        private readonly List<PrimitiveShapeBase> m_primitiveShapes = new List<PrimitiveShapeBase>();

        internal override NodeType NodeType => NodeType.Body;

        /// <summary>
        /// Primitive shapes that make up the body.
        /// </summary>
        public IReadOnlyList<PrimitiveShapeBase> PrimitiveShapes => m_primitiveShapes.AsReadOnly();

        /// <summary>
        /// Adds a primitive shape to the body's geometry.
        /// </summary>
        public void AddPrimitiveShape(PrimitiveShapeBase shape)
        {
            if (shape == null)
                throw new ArgumentNullException(nameof(shape));
            m_primitiveShapes.Add(shape);
        }
    }

    /// <summary>
    /// One change of an entity's node tree: add a fragment under TargetNode (null: as a root
    /// node), or delete TargetNode with its descendants.
    /// </summary>
    public class NodeModification
    {
        public NodeModificationOperation Operation { get; set; }

        public Node TargetNode { get; set; }

        public NodeFragment NodeFragment { get; set; }
    }

    /// <summary>
    /// The node modifications of one entity, applied in order.
    /// </summary>
    public class EntityModification
    {
        public Entity TargetEntity { get; set; }

        public List<NodeModification> NodeModifications { get; } = new List<NodeModification>();
    }

    /// <summary>
    /// A set of entity modifications applied together by Scene.ApplySceneModification.
    /// </summary>
    public class SceneModification
    {
        public List<EntityModification> EntityModifications { get; } = new List<EntityModification>();
    }

    /// <summary>
    /// What an applied entity modification produced: the nodes it created (top fragment nodes
    /// first, then their descendants).
    /// </summary>
    public class EntityModificationResult
    {
        internal EntityModificationResult(Entity entity, List<Node> nodes)
        {
            Entity = entity;
            Nodes = nodes.AsReadOnly();
        }

        public Entity Entity { get; }

        public IReadOnlyList<Node> Nodes { get; }
    }

    /// <summary>
    /// Outcome of Scene.ApplySceneModification.
    /// </summary>
    public class SceneModificationResult
    {
        internal SceneModificationResult(SceneModificationStatus status, List<EntityModificationResult> entityResults)
        {
            Status = status;
            EntityResults = entityResults.AsReadOnly();
        }

        public SceneModificationStatus Status { get; }

        public IReadOnlyList<EntityModificationResult> EntityResults { get; }
    }

    public partial class Scene
    {
        /// <summary>
        /// Applies node additions and deletions. Nothing is applied when a target is invalid
        /// (Rejected) or the core is in exclusive mode. Created nodes are reported through
        /// Created, deleted ones through Deleted; deletions invalidate existing wrappers.
        /// </summary>
        public unsafe SceneModificationResult ApplySceneModification(SceneModification modification)
        {
            var results = new List<EntityModificationResult>();
            if (modification == null)
                return new SceneModificationResult(SceneModificationStatus.Rejected, results);
            viz.Core* core = m_scene->m_core;
            if (core->GetExclusiveMode())
                return new SceneModificationResult(SceneModificationStatus.ExclusiveModeActive, results);

            // Everything is checked before anything changes.
            foreach (var entityModification in modification.EntityModifications)
            {
                var entity = entityModification?.TargetEntity;
                if (entity == null || !entity.IsValid || entity.GetNative()->isDeleted || entity.GetNative()->m_scene != m_scene)
                    return new SceneModificationResult(SceneModificationStatus.Rejected, results);
                foreach (var nodeModification in entityModification.NodeModifications)
                {
                    if (nodeModification == null)
                        return new SceneModificationResult(SceneModificationStatus.Rejected, results);
                    var target = nodeModification.TargetNode;
                    bool targetOk = target == null
                        ? nodeModification.Operation == NodeModificationOperation.Add
                        : target.IsValid && target.GetNative()->m_entity == entity.GetNative() && !target.GetNative()->IsObsolete();
                    if (!targetOk)
                        return new SceneModificationResult(SceneModificationStatus.Rejected, results);
                    if (nodeModification.Operation == NodeModificationOperation.Add && nodeModification.NodeFragment == null)
                        return new SceneModificationResult(SceneModificationStatus.Rejected, results);
                }
            }

            var created = new List<IntPtr>();
            var deleted = new List<IntPtr>();
            foreach (var entityModification in modification.EntityModifications)
            {
                viz.Entity* entity = entityModification.TargetEntity.GetNative();
                var createdHere = new List<IntPtr>();
                foreach (var nodeModification in entityModification.NodeModifications)
                {
                    if (nodeModification.Operation == NodeModificationOperation.Add)
                    {
                        viz.Node* parent = nodeModification.TargetNode != null ? nodeModification.TargetNode.GetNative() : null;
                        CreateNodes(entity, parent, nodeModification.NodeFragment, createdHere);
                    }
                    else
                    {
                        viz.Node* node = nodeModification.TargetNode.GetNative();
                        if (!node->IsObsolete())
                            node->Delete(deleted);
                    }
                }
                created.AddRange(createdHere);
                var nodes = new List<Node>();
                foreach (var p in createdHere)
                    if (!((viz.Node*)p)->IsObsolete())
                        nodes.Add(new Node((viz.Node*)p));
                results.Add(new EntityModificationResult(entityModification.TargetEntity, nodes));
            }

            core->m_RTreeManager->MarkAsDirty();
            viz.Core.set_IsModified(core->m_document);
            core->m_commandManager->ClearHistory();
            created.RemoveAll(p => ((viz.Node*)p)->IsObsolete());
            m_scene->RaiseNodeEvent(viz.NodeEventType.Created, created);
            if (deleted.Count > 0)
            {
                foreach (var p in deleted)
                    core->m_nodeGroupManager->RemoveNodeEverywhere((viz.Node*)p);
                m_scene->RaiseNodeEvent(viz.NodeEventType.Deleted, deleted);
                core->RaiseSceneReferencesNullified();
                // The created nodes' wrappers must outlive the nullification.
                foreach (var result in results)
                    foreach (var node in result.Nodes)
                        node.Bind(core->m_coreID);
            }
            return new SceneModificationResult(SceneModificationStatus.Applied, results);
        }

        private static unsafe void CreateNodes(viz.Entity* entity, viz.Node* parent, NodeFragment fragment, List<IntPtr> created)
        {
            viz.Node* node = entity->AddNode(parent, (viz.NodeType)fragment.NodeType, fragment.Name);
            created.Add((IntPtr)node);
            if (fragment is NodeBodyFragment body)
                AddGeometry(node, body.PrimitiveShapes);
            foreach (var child in fragment.Children)
                CreateNodes(entity, node, child, created);
        }

        /// <summary>
        /// Tessellates the primitives and keeps the body's bounds, surface area, volume and
        /// triangle count; the first primitive's colour becomes the body's colour.
        /// </summary>
        private static unsafe void AddGeometry(viz.Node* node, IReadOnlyList<PrimitiveShapeBase> shapes)
        {
            if (shapes.Count == 0)
                return;
            var bounds = viz.Bounds3.Empty;
            double area = 0, volume = 0;
            uint triangles = 0;
            foreach (var shape in shapes)
            {
                using (var mesh = shape.GenerateTriangleMesh())
                {
                    node->AddMeshBuffer(Node.CopyToNative(mesh));
                    var vertices = mesh.Vertices;
                    var indices = mesh.Indices;
                    foreach (var v in vertices)
                        bounds.Add(v.Position.X, v.Position.Y, v.Position.Z);
                    for (int i = 0; i + 2 < indices.Count; i += 3)
                    {
                        Vector3 a = vertices[indices[i]].Position, b = vertices[indices[i + 1]].Position, c = vertices[indices[i + 2]].Position;
                        area += (b - a).Cross(c - a).Length * 0.5;
                        volume += a.Dot(b.Cross(c)) / 6.0;
                        triangles++;
                    }
                }
            }
            node->m_localBounds = bounds;
            node->m_surfaceArea = (float)area;
            node->m_volume = (float)Math.Abs(volume);
            node->m_triangleCount = triangles;
            node->SetMeshCount((uint)shapes.Count);
            var color = shapes[0].Color;
            node->m_defaultColor = new viz.aar { R = color.R, G = color.G, B = color.B };
        }
    }
}
