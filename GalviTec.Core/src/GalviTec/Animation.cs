/*
 * Wraps a native animation hierarchy in managed objects. Each AnimationGroup holds a pointer to
 * its native group, and its constructor eagerly builds wrapper lists of child groups and actions
 * in the native order. Action wrappers cast the shared native action pointer to their concrete
 * type and read or write its fields, either through native Set methods or in place via ToNative.
 * Deleting a group or action removes it from the managed list, deletes it natively, then nulls the
 * wrapper and everything beneath it, so members fall back to defaults once IsValid is false.
 * Lookups from a native pointer back to its wrapper walk the tree depth-first.
 */
namespace GalviTec
{
    using System;
    using System.Collections.Generic;

    public partial class AnimationGroup
    {
        /// <summary>
        /// Owning animation, used to turn native group references (parent, wired group) back into
        /// existing wrappers.
        /// </summary>
        private Animation m_animation;
        /// <summary>
        /// Native group; Nullify sets it to null, after which every member returns its default or
        /// does nothing.
        /// </summary>
        private unsafe viz.AnimationGroup* m_animationGroup;
        /// <summary>
        /// Child group wrappers in the native order at construction; DeleteGroup keeps this in step
        /// and Nullify clears it.
        /// </summary>
        private List<AnimationGroup> m_groups;
        private List<AnimationActionBase> m_actions; // List of pointers to unmanaged memory

        public unsafe bool IsValid => m_animationGroup != null;
        public unsafe bool IsSelected
        {
            get
            {
                if (m_animationGroup == null) return false;
                var _return = m_animationGroup->isSelected != 0;
                // Keeps this wrapper reachable until the native read above has finished.
                GC.KeepAlive(this);
                return _return;
            }
        }
        public unsafe AnimationGroup? Parent
        {
            get
            {
                if (m_animationGroup == null) return null;
                // parentID is handed to the animation's lookup, which maps it to the existing
                // wrapper or returns null.
                var _return = m_animation.GetAnimationGroup(m_animationGroup->parentID);
                GC.KeepAlive(this);
                return _return;
            }
        }
        public IReadOnlyList<AnimationGroup> Groups
        {
            get
            {
                // Read-only view over the live list, so later deletions show through it; after
                // Nullify it is empty rather than null.
                var _return = m_groups.AsReadOnly();
                GC.KeepAlive(this);
                return _return;
            }
        }
        public unsafe IReadOnlyList<Node>? Nodes
        {
            get
            {
                if (m_animationGroup == null) return null;
                // The native vector holds 8-byte node pointers, so the byte span between its end
                // and begin divided by 8 gives the count; for example, a 24-byte span yields 3.
                var size = (uint)(((byte*)m_animationGroup->nodes._Mylast - (byte*)m_animationGroup->nodes._Myfirst) >> 3);
                var _return = new List<Node>((int)size);
                unsafe
                {
                    var first = (viz.Node**)m_animationGroup->nodes._Myfirst;
                    var last = (viz.Node**)((byte*)first + (size * 8));
                    // Walks from the first to the last pointer and skips deleted nodes, so the
                    // result can be shorter than size.
                    for (var item = first; item != last; ++item)
                    {
                        var element = *item;
                        if (!element->IsDeleted())
                        {
                            // A new Node wrapper is made on every call, so two reads give distinct
                            // objects for the same native node.
                            _return.Add(new Node(element));
                        }
                    }
                }
                var _return2 = _return.AsReadOnly();
                GC.KeepAlive(this);
                return _return2;
            }
        }
        public IReadOnlyList<AnimationActionBase> Actions
        {
            get
            {
                var _return = m_actions.AsReadOnly();
                GC.KeepAlive(this);
                return _return;
            }
        }

        public unsafe bool DeleteGroup(AnimationGroup group)
        {
            if (m_animationGroup == null) return false;
            // Only direct children can be deleted; a grandchild or a foreign group returns false
            // and nothing changes.
            if (!m_groups.Contains(group))
            {
                GC.KeepAlive(this);
                return false;
            }
            // Managed removal comes first, then the native delete, then Nullify on the removed
            // wrapper, so it and its descendants stop using the native pointer.
            m_groups.Remove(group);
            m_animationGroup->DeleteGroup(group.m_animationGroup);
            group.Nullify();
            GC.KeepAlive(this);
            return true;
        }
        public unsafe bool ContainsGroup(AnimationGroup group)
        {
            if (m_animationGroup == null) return false;
            var result = false;
            // Reference equality, so a group counts as containing itself.
            if (this == group) result = true;
            if (!result)
            {
                // Depth-first over the children; stops at the first subtree that reports a match.
                foreach (var item in m_groups)
                {
                    if (item.ContainsGroup(group))
                    {
                        result = true;
                        break;
                    }
                }
            }
            GC.KeepAlive(this);
            return result;
        }
        public unsafe bool AddNode(Node node)
        {
            if (m_animationGroup == null) return false;
            // Null or invalid nodes short-circuit before the native call; otherwise the result is
            // whatever the native AddNode reports.
            if (node != null && node.IsValid && m_animationGroup->AddNode(node.GetNative()))
            {
                GC.KeepAlive(this);
                return true;
            }
            GC.KeepAlive(this);
            return false;
        }
        /// <summary>
        /// Gives no result; a null or invalid node, or an invalid group, is ignored silently.
        /// </summary>
        public unsafe void RemoveNode(Node node)
        {
            if (m_animationGroup != null)
            {
                if (node != null && node.IsValid)
                {
                    m_animationGroup->RemoveNode(node.GetNative());
                }
                GC.KeepAlive(this);
            }
        }
        public unsafe bool DeleteAction(AnimationActionBase action)
        {
            if (m_animationGroup == null) return false;
            // As with groups, only actions held directly by this group can be deleted.
            if (!m_actions.Contains(action))
            {
                GC.KeepAlive(this);
                return false;
            }
            m_actions.Remove(action);
            m_animationGroup->DeleteAction(action.GetNative());
            // Nulling the wrapper makes its members fall back to defaults instead of reading
            // through the pointer just passed to DeleteAction.
            action.Nullify();
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Wraps the native group and, recursively, its child groups and its actions.
        /// </summary>
        internal unsafe AnimationGroup(Animation animation, viz.AnimationGroup* animationGroup)
        {
            m_animation = animation;
            m_animationGroup = animationGroup;
            m_groups = new List<AnimationGroup>();
            m_actions = new List<AnimationActionBase>();
            // The pointer is dereferenced without a check and so must be non-null; children and
            // actions are wrapped recursively, so the whole subtree exists once the constructor
            // returns.
            var groupCount = animationGroup->GetGroupCount();
            for (var i = 0; i < groupCount; i++)
            {
                m_groups.Add(new AnimationGroup(animation, animationGroup->GetGroup(i)));
            }
            var actionCount = animationGroup->GetActionCount();
            for (var i = 0; i < actionCount; i++)
            {
                // Create receives this group as the owner, which WiredGroup later uses to reach
                // the animation.
                m_actions.Add(AnimationActionBase.Create(this, animationGroup->GetAction(i)));
            }
        }
        internal Animation GetAnimation() { return m_animation; }
        internal unsafe viz.AnimationGroup* GetNative() { return m_animationGroup; }
        /// <summary>
        /// Recursively invalidates this subtree; lists are cleared only after their members are
        /// nulled, so Groups and Actions become empty.
        /// </summary>
        internal unsafe void Nullify()
        {
            m_animationGroup = null;
            foreach (var item in m_groups)
            {
                item.Nullify();
            }
            m_groups.Clear();
            foreach (var item in m_actions)
            {
                item.Nullify();
            }
            m_actions.Clear();
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns this if the pointer matches, otherwise the first match found depth-first among
        /// the children, otherwise null; an invalid group never matches.
        /// </summary>
        internal unsafe AnimationGroup? GetAnimationGroup(viz.AnimationGroup* animationGroup)
        {
            if (m_animationGroup == null) return null;
            if (animationGroup == m_animationGroup) return this;
            AnimationGroup? group;
            foreach (var item in m_groups)
            {
                group = item.GetAnimationGroup(animationGroup);
                if (group != null)
                {
                    GC.KeepAlive(this);
                    return group;
                }
            }
            GC.KeepAlive(this);
            return null;
        }
    }
    public class AnimationRotationAction : AnimationDurationActionBase
    {
        private unsafe viz.AnimationRotationAction* m_rotationAction;

        internal unsafe AnimationRotationAction(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
        {
            // Same address as the base action pointer, cast to the rotation layout.
            m_rotationAction = (viz.AnimationRotationAction*)action;
        }

        public unsafe AnimationCoordinateSystem CenterCoordinateSystem
        {
            get
            {
                // When invalid, getters return Local, zero or 0 and setters do nothing.
                if (!IsValid) return AnimationCoordinateSystem.Local;
                var _return = (AnimationCoordinateSystem)m_rotationAction->centerCoordinateSystem;
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    // The enum is cast by numeric value between the managed and native types, so
                    // both must keep matching member values.
                    m_rotationAction->SetCenterCoordinateSystem((viz.AnimationCoordinateSystem)value);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe Vector3 Center
        {
            get
            {
                if (!IsValid) return Vector3.Zero;
                var _return = new Vector3(&m_rotationAction->center);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    // Center and Axis are written straight into the native fields by ToNative,
                    // whereas the coordinate systems and angle go through native setters.
                    value.ToNative(&m_rotationAction->center);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe AnimationCoordinateSystem AxisCoordinateSystem
        {
            get
            {
                if (!IsValid) return AnimationCoordinateSystem.Local;
                var _return = (AnimationCoordinateSystem)m_rotationAction->axisCoordinateSystem;
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    m_rotationAction->SetAxisCoordniateSystem((viz.AnimationCoordinateSystem)value);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe Vector3 Axis
        {
            get
            {
                if (!IsValid) return Vector3.Zero;
                var _return = new Vector3(&m_rotationAction->axis);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    value.ToNative(&m_rotationAction->axis);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe float Angle
        {
            get
            {
                if (!IsValid) return 0.0f;
                var _return = (float)m_rotationAction->angle;
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    m_rotationAction->SetAngle(value);
                    GC.KeepAlive(this);
                }
            }
        }
    }
    public class AnimationVisibilityAction : AnimationInstantActionBase
    {
        private unsafe viz.AnimationVisibilityAction* m_visibilityAction;

        internal unsafe AnimationVisibilityAction(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
        {
            m_visibilityAction = (viz.AnimationVisibilityAction*)action;
        }

        public unsafe bool IsVisible
        {
            get
            {
                // An invalid action reads as not visible.
                if (!IsValid) return false;
                var _return = m_visibilityAction->isVisible != 0;
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    m_visibilityAction->SetIsVisible(value);
                    GC.KeepAlive(this);
                }
            }
        }
    }
    public class AnimationTranslationAction : AnimationDurationActionBase
    {
        private unsafe viz.AnimationTranslationAction* m_translationAction;

        internal unsafe AnimationTranslationAction(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
        {
            m_translationAction = (viz.AnimationTranslationAction*)action;
        }

        public unsafe AnimationCoordinateSystem DirectionCoordinateSystem
        {
            get
            {
                if (!IsValid) return AnimationCoordinateSystem.Local;
                // Same numeric cast as the other coordinate-system properties; an invalid action
                // reads as Local.
                var _return = (AnimationCoordinateSystem)m_translationAction->directionCoordinateSystem;
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    m_translationAction->SetDirectionCoordinateSystem((viz.AnimationCoordinateSystem)value);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe Vector3 Direction
        {
            get
            {
                if (!IsValid) return Vector3.Zero;
                var _return = new Vector3(&m_translationAction->direction);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    value.ToNative(&m_translationAction->direction);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe float Distance
        {
            get
            {
                if (!IsValid) return 0.0f;
                var _return = (float)m_translationAction->distance;
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    m_translationAction->SetDistance(value);
                    GC.KeepAlive(this);
                }
            }
        }
    }
    public class AnimationWireAction : AnimationDurationActionBase
    {
        private unsafe viz.AnimationWireAction* m_wireAction;
        /// <summary>
        /// Managed copy of the wires, index-aligned with the native list; each tuple holds (start,
        /// end).
        /// </summary>
        private List<Tuple<Vector3, Vector3>>? m_wires;

        /// <summary>
        /// Copies the native wires into the managed list in the same order.
        /// </summary>
        internal unsafe AnimationWireAction(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
        {
            m_wireAction = (viz.AnimationWireAction*)action;
            m_wires = new List<Tuple<Vector3, Vector3>>();
            var count = m_wireAction->GetWireCount();
            for (uint i = 0; i < count; i++)
            {
                m_wires.Add(Tuple.Create(new Vector3(m_wireAction->GetWireStart(i)), new Vector3(m_wireAction->GetWireEnd(i))));
            }
        }

        public AnimationGroup? WiredGroup
        {
            get
            {
                if (!IsValid) return null;
                unsafe
                {
                    // A native action with no wired group reads as null without a lookup.
                    if (m_wireAction->wiredGroup == null)
                    {
                        GC.KeepAlive(this);
                        return null;
                    }
                    // Goes from the owning group to its animation, which maps the native pointer
                    // back to the existing wrapper.
                    var _return = GetAnimationGroup().GetAnimation().GetAnimationGroup(m_wireAction->wiredGroup);
                    GC.KeepAlive(this);
                    return _return;
                }
            }
        }
        public IReadOnlyList<Tuple<Vector3, Vector3>>? Wires
        {
            get
            {
                // Unlike the other members, this does not check IsValid.
                var _return = m_wires.AsReadOnly();
                GC.KeepAlive(this);
                return _return;
            }
        }

        public unsafe void SetWiredGroup(AnimationGroup wiredGroup)
        {
            // A null group is ignored, so this method cannot clear the wired group.
            if (IsValid && wiredGroup != null)
            {
                m_wireAction->SetWiredGroup(wiredGroup.GetNative());
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Appends a wire to the native and the managed list, keeping the indices aligned.
        /// </summary>
        public unsafe void AddWire(Vector3 start, Vector3 end)
        {
            if (IsValid)
            {
                // The native copies live on the stack only for this call; their addresses are
                // passed to AddWire.
                viz.Vector3 nativeStart, nativeEnd;
                start.ToNative(&nativeStart);
                end.ToNative(&nativeEnd);
                m_wireAction->AddWire(&nativeStart, &nativeEnd);
                m_wires.Add(Tuple.Create(start, end));
                GC.KeepAlive(this);
            }
        }
        public unsafe bool RemoveWire(uint index)
        {
            if (!IsValid) return false;
            // Bounds are checked against the managed count; with 2 wires, index 2 returns false
            // and neither list changes.
            if (index >= (uint)m_wires.Count)
            {
                GC.KeepAlive(this);
                return false;
            }
            m_wires.RemoveAt((int)index);
            // Returns what the native RemoveWire reports.
            var _return = m_wireAction->RemoveWire(index);
            GC.KeepAlive(this);
            return _return;
        }
        public unsafe void ClearWires()
        {
            if (IsValid)
            {
                // Both lists are cleared together to keep them aligned.
                m_wireAction->ClearWires();
                m_wires.Clear();
                GC.KeepAlive(this);
            }
        }
    }
}
