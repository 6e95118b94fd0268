namespace GalviTec
{
    using System;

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
}
