namespace GalviTec
{
    using System;
    using System.Collections.Generic;

    public partial class AnimationGroup
    {
        /// <summary>
        /// Name of the group; empty for an invalid group, where setting it does nothing.
        /// </summary>
        public unsafe string Name
        {
            get
            {
                if (m_animationGroup == null) return string.Empty;
                var _return = m_animationGroup->GetName();
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (m_animationGroup == null) return;
                m_animationGroup->SetName(value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Creates an empty child group at the end of this group's groups; null when this group is invalid.
        /// </summary>
        public unsafe AnimationGroup CreateGroup(string name)
        {
            if (m_animationGroup == null) return null;
            var group = new AnimationGroup(m_animation, m_animationGroup->CreateGroup(name ?? string.Empty));
            m_groups.Add(group);
            GC.KeepAlive(this);
            return group;
        }

        /// <summary>
        /// Moves the group's nodes by distance along direction from timepoint for duration.
        /// </summary>
        public unsafe AnimationTranslationAction CreateTranslationAction(TimeSpan timepoint, TimeSpan duration, Vector3 direction, float distance)
        {
            var native = CreateNativeAction(AnimationActionType.Translation, timepoint, duration);
            if (native == null) return null;
            var action = (viz.AnimationTranslationAction*)native;
            direction.ToNative(&action->direction);
            action->SetDistance(distance);
            return (AnimationTranslationAction)AddAction(native);
        }

        /// <summary>
        /// Rotates the group's nodes by angle (radians) about the axis through center from timepoint for
        /// duration.
        /// </summary>
        public unsafe AnimationRotationAction CreateRotationAction(TimeSpan timepoint, TimeSpan duration, Vector3 center, Vector3 axis, float angle)
        {
            var native = CreateNativeAction(AnimationActionType.Rotation, timepoint, duration);
            if (native == null) return null;
            var action = (viz.AnimationRotationAction*)native;
            center.ToNative(&action->center);
            axis.ToNative(&action->axis);
            action->SetAngle(angle);
            return (AnimationRotationAction)AddAction(native);
        }

        /// <summary>
        /// Shows or hides the group's nodes at timepoint.
        /// </summary>
        public unsafe AnimationVisibilityAction CreateVisibilityAction(TimeSpan timepoint, bool isVisible)
        {
            var native = CreateNativeAction(AnimationActionType.Visibility, timepoint, TimeSpan.Zero);
            if (native == null) return null;
            ((viz.AnimationVisibilityAction*)native)->SetIsVisible(isVisible);
            return (AnimationVisibilityAction)AddAction(native);
        }

        /// <summary>
        /// Sets the colour and alpha of the group's nodes at timepoint; null means their own colour.
        /// </summary>
        public unsafe AnimationColorAlphaAction CreateColorAlphaAction(TimeSpan timepoint, Color4? colorAlpha)
        {
            var native = CreateNativeAction(AnimationActionType.ColorAlpha, timepoint, TimeSpan.Zero);
            if (native == null) return null;
            if (colorAlpha.HasValue)
            {
                viz.rc color;
                colorAlpha.Value.ToNative(&color);
                ((viz.AnimationColorAlphaAction*)native)->SetColor(&color);
            }
            return (AnimationColorAlphaAction)AddAction(native);
        }

        /// <summary>
        /// Moves this group along with linkedGroup from timepoint for duration. A null group (or this group
        /// itself) leaves the link unset, to be set later with SetLinkedGroup.
        /// </summary>
        public unsafe AnimationLinkAction CreateLinkAction(TimeSpan timepoint, TimeSpan duration, AnimationGroup linkedGroup)
        {
            var native = CreateNativeAction(AnimationActionType.Link, timepoint, duration);
            if (native == null) return null;
            if (linkedGroup != null && linkedGroup.IsValid)
                ((viz.AnimationLinkAction*)native)->SetLinkedGroup(linkedGroup.GetNative());
            return (AnimationLinkAction)AddAction(native);
        }

        /// <summary>
        /// Draws wires between this group and wiredGroup from timepoint for duration; wires are added with
        /// AddWire. A null group leaves it unset.
        /// </summary>
        public unsafe AnimationWireAction CreateWireAction(TimeSpan timepoint, TimeSpan duration, AnimationGroup wiredGroup)
        {
            var native = CreateNativeAction(AnimationActionType.Wire, timepoint, duration);
            if (native == null) return null;
            if (wiredGroup != null && wiredGroup.IsValid)
                ((viz.AnimationWireAction*)native)->SetWiredGroup(wiredGroup.GetNative());
            return (AnimationWireAction)AddAction(native);
        }

        /// <summary>
        /// Adds nodes to the group. Nothing is added and false is returned when one of the nodes, one of
        /// its descendants or one of its ancestors already belongs to another group of the animation (a
        /// node moves with one group only). Nodes already in this group, null or invalid nodes are skipped.
        /// </summary>
        public unsafe bool AddNodes(IEnumerable<Node> nodes)
        {
            if (m_animationGroup == null || nodes == null) return false;
            var others = new HashSet<IntPtr>();
            foreach (var group in m_animation.Groups)
                CollectOtherGroupNodes(group, others);
            var toAdd = new List<IntPtr>();
            foreach (var node in nodes)
            {
                if (node == null || !node.IsValid) continue;
                viz.Node* native = node.GetNative();
                for (var a = native; a != null; a = a->m_parent)
                    if (others.Contains((IntPtr)a)) { GC.KeepAlive(this); return false; }
                var subtree = new List<IntPtr>();
                native->CollectSubtree(subtree);
                foreach (var p in subtree)
                    if (others.Contains(p)) { GC.KeepAlive(this); return false; }
                if (!m_animationGroup->nodes.Contains(native) && !toAdd.Contains((IntPtr)native))
                    toAdd.Add((IntPtr)native);
            }
            foreach (var p in toAdd)
                m_animationGroup->AddNode((viz.Node*)p);
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Removes nodes from the group; nodes that are not in it are ignored.
        /// </summary>
        public unsafe void RemoveNodes(IEnumerable<Node> nodes)
        {
            if (m_animationGroup == null || nodes == null) return;
            foreach (var node in nodes)
                if (node != null && node.IsValid)
                    m_animationGroup->RemoveNode(node.GetNative());
            GC.KeepAlive(this);
        }

        /// <summary>
        /// World bounding box of the group's nodes; empty when it has none.
        /// </summary>
        public BoundingBox3 BoundingBox
        {
            get
            {
                var box = BoundingBox3.Empty;
                var nodes = Nodes;
                if (nodes != null)
                    foreach (var node in nodes)
                        box.Merge(node.BoundingBox);
                GC.KeepAlive(this);
                return box;
            }
        }

        /// <summary>
        /// A world position in the group's local coordinates: those of its first node's world transform
        /// (world coordinates when the group has no node).
        /// </summary>
        public Vector3 ToLocalPosition(Vector3 position)
        {
            var nodes = Nodes;
            if (nodes == null || nodes.Count == 0)
                return position;
            var result = Matrix4.MultiplyPoint(nodes[0].TransformMatrix.Inversed(), position);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe void CollectOtherGroupNodes(AnimationGroup group, HashSet<IntPtr> nodes)
        {
            if (group == null || !group.IsValid) return;
            if (group != this)
            {
                var native = group.m_animationGroup;
                var first = (viz.Node**)native->nodes._Myfirst;
                var last = (viz.Node**)native->nodes._Mylast;
                for (var item = first; item != last; ++item)
                    nodes.Add((IntPtr)(*item));
            }
            foreach (var child in group.m_groups)
                CollectOtherGroupNodes(child, nodes);
        }

        private unsafe viz.AnimationActionBase* CreateNativeAction(AnimationActionType type, TimeSpan timepoint, TimeSpan duration)
        {
            if (m_animationGroup == null) return null;
            var native = m_animationGroup->CreateAction(type, Math.Max(0.0, timepoint.TotalSeconds));
            if (type != AnimationActionType.Visibility && type != AnimationActionType.ColorAlpha)
                ((viz.AnimationDurationActionBase*)native)->SetDuration(duration.TotalSeconds);
            return native;
        }

        private unsafe AnimationActionBase AddAction(viz.AnimationActionBase* native)
        {
            var action = AnimationActionBase.Create(this, native);
            m_actions.Add(action);
            GC.KeepAlive(this);
            return action;
        }
    }

    public partial class AnimationActionBase
    {
        /// <summary>
        /// Whether the action is selected (in a timeline); false for an invalid action, where setting it
        /// does nothing.
        /// </summary>
        public unsafe bool IsSelected
        {
            get
            {
                if (!IsValid) return false;
                var _return = m_action->isSelected != 0;
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (!IsValid) return;
                m_action->isSelected = (byte)(value ? 1 : 0);
                GC.KeepAlive(this);
            }
        }
    }
}
