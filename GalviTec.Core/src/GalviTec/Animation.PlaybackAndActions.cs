/*
 * Managed wrappers over native animation objects. Animation holds a native pointer, keeps
 * AnimationGroup wrappers for its top-level groups, and turns native playback callbacks into the
 * Played, Paused and Stopped events. AnimationActionBase.Create wraps each native action in the
 * subclass that matches its native type, and each subclass keeps a typed copy of the same pointer.
 * Most members test their pointer first and call GC.KeepAlive(this) after touching native memory.
 * Nullify runs from the animation down to its groups, after which the wrappers return defaults.
 * The event-argument classes carry an animation list or a playback time.
 */
namespace GalviTec
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Managed mirror of a native animation: its name, timing and playback state, and the tree of
    /// animation groups under it. Once the pointer is cleared by Nullify, members return false,
    /// null or zero instead of reaching native memory.
    /// </summary>
    public class Animation
    {
        public event EventHandler<AnimationPlaybackEventArgs> Played;
        public event EventHandler<AnimationPlaybackEventArgs> Paused;
        public event EventHandler<AnimationPlaybackEventArgs> Stopped;

        /// <summary>
        /// Native object behind this wrapper; Nullify sets it to null, and every unsafe member
        /// tests it before dereferencing.
        /// </summary>
        private unsafe viz.Animation* m_animation;
        /// <summary>
        /// Wrappers for top-level groups only: the native groups in native order at construction,
        /// then those appended by CreateGroup. Nested groups are held by their parent groups.
        /// </summary>
        private List<AnimationGroup> m_groups;
        /// <summary>
        /// Stored in a field so the delegate stays reachable while native code holds the callback;
        /// a delegate referenced only from native code may be collected by the garbage collector
        /// before the next playback event.
        /// </summary>
        private AnimationPlaybackEventDelegate m_animationPlaybackEventDelegate;

        public unsafe bool IsValid => m_animation != null;
        public unsafe bool IsActive
        {
            get
            {
                if (m_animation == null) return false;
                // The native flag is numeric, and any nonzero value counts as active.
                var _return = m_animation->isActive != 0;
                // Keeps this wrapper reachable until the native read has finished; the same
                // pattern follows every native access below.
                GC.KeepAlive(this);
                return _return;
            }
        }
        public unsafe bool IsPlaybackCompleted
        {
            get
            {
                if (m_animation == null) return false;
                var _return = m_animation->IsPlaybackCompleted();
                GC.KeepAlive(this);
                return _return;
            }
        }
        public unsafe string Name
        {
            get
            {
                if (m_animation == null) return null;
                var _return = m_animation->GetName();
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (m_animation != null)
                {
                    // A null name is stored as the empty string.
                    m_animation->SetName(value ?? string.Empty);
                    GC.KeepAlive(this);
                }
            }
        }
        /// <summary>
        /// Interval of a single step; the default of the groups' step interval.
        /// </summary>
        public unsafe TimeSpan StepInterval
        {
            get
            {
                if (m_animation == null) return TimeSpan.Zero;
                // The native value is in seconds, so 0.04 becomes a TimeSpan of 40 ms.
                var _return = TimeSpan.FromSeconds(m_animation->stepInterval);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (m_animation != null)
                {
                    // Fractional seconds are passed through, so 1.5 s is sent as 1.5.
                    m_animation->SetStepInterval(value.TotalSeconds);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe TimeSpan PlaybackTime
        {
            get
            {
                if (m_animation == null) return TimeSpan.Zero;
                var _return = TimeSpan.FromSeconds(m_animation->playbackTime);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (m_animation != null)
                {
                    m_animation->SetPlaybackTime(value.TotalSeconds);
                    GC.KeepAlive(this);
                }
            }
        }
        public unsafe TimeSpan Duration
        {
            get
            {
                if (m_animation == null) return TimeSpan.Zero;
                var _return = TimeSpan.FromSeconds(m_animation->duration);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (m_animation != null)
                {
                    m_animation->SetDuration(value.TotalSeconds);
                    GC.KeepAlive(this);
                }
            }
        }
        public IReadOnlyList<AnimationGroup> Groups
        {
            get
            {
                // A read-only view over the live list, so later CreateGroup and DeleteGroup calls
                // show through it. The list is never null after construction, and after Nullify
                // the view is empty.
                var _return = m_groups.AsReadOnly();
                GC.KeepAlive(this);
                return _return;
            }
        }

        /// <summary>
        /// Creates an empty top-level group; null when this animation is invalid.
        /// </summary>
        public unsafe AnimationGroup CreateGroup(string name)
        {
            if (m_animation == null) return null;
            // The native group is created first, then wrapped with this animation as owner and
            // appended, so the list order follows creation order.
            var group = new AnimationGroup(this, m_animation->CreateGroup(name ?? string.Empty));
            m_groups.Add(group);
            GC.KeepAlive(this);
            return group;
        }
        /// <summary>
        /// Deletes a top-level group; a group of another animation or a nested group returns false.
        /// </summary>
        public unsafe bool DeleteGroup(AnimationGroup group)
        {
            // The Contains test limits deletion to the top-level groups held in m_groups.
            if (m_animation == null || group == null || !m_groups.Contains(group)) return false;
            // Order matters: the wrapper leaves the list, the native group is deleted, and then
            // the wrapper is nullified so its pointer no longer refers to the deleted group.
            m_groups.Remove(group);
            m_animation->DeleteGroup(group.GetNative());
            group.Nullify();
            GC.KeepAlive(this);
            return true;
        }
        public unsafe void Activate()
        {
            if (m_animation != null)
            {
                m_animation->Activate();
                GC.KeepAlive(this);
            }
        }
        public unsafe void Deactivate()
        {
            if (m_animation != null)
            {
                m_animation->Deactivate();
                GC.KeepAlive(this);
            }
        }
        public unsafe void Play()
        {
            if (m_animation != null)
            {
                m_animation->Play();
                GC.KeepAlive(this);
            }
        }
        public unsafe void Pause()
        {
            if (m_animation != null)
            {
                m_animation->Pause();
                GC.KeepAlive(this);
            }
        }
        public unsafe void Stop()
        {
            if (m_animation != null)
            {
                m_animation->Stop();
                GC.KeepAlive(this);
            }
        }

        internal unsafe Animation(viz.Animation* animation)
        {
            m_animation = animation;
            m_groups = new List<AnimationGroup>();
            // The pointer is dereferenced at once without a null test, so callers must pass a
            // non-null animation.
            var count = animation->GetGroupCount();
            for (var i = 0; i < count; i++)
            {
                m_groups.Add(new AnimationGroup(this, animation->GetGroup(i)));
            }
            m_animationPlaybackEventDelegate = OnAnimationPlaybackEvent;
            animation->SetOnPlaybackEventCallback(m_animationPlaybackEventDelegate);
        }
        internal unsafe viz.Animation* GetNative() { return m_animation; }
        /// <summary>
        /// Clears the pointer, then every group (and so every action) below it.
        /// </summary>
        internal unsafe void Nullify()
        {
            // Cleared first, so members reached during the group cleanup already see an invalid
            // animation.
            m_animation = null;
            foreach (var item in m_groups)
            {
                item.Nullify();
            }
            // The wrappers are dropped as well, so Groups is empty afterwards and searches find
            // nothing.
            m_groups.Clear();
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Depth-first search by group ID; null when no group of this animation has it.
        /// </summary>
        internal unsafe AnimationGroup GetAnimationGroup(uint id)
        {
            if (m_animation == null) return null;
            // The native lookup returns a pointer, null when no group has the ID. The pointer
            // overload turns it into the existing wrapper and returns null for null.
            var group = GetAnimationGroup(m_animation->FindGroup(id));
            GC.KeepAlive(this);
            return group;
        }
        internal unsafe AnimationGroup GetAnimationGroup(viz.AnimationGroup* animationGroup)
        {
            if (m_animation == null || animationGroup == null) return null;
            // Each top-level group searches itself for the pointer, and the first non-null result
            // wins. The lookup therefore returns the wrapper already created rather than a new
            // one.
            foreach (var item in m_groups)
            {
                var group = item.GetAnimationGroup(animationGroup);
                if (group != null)
                {
                    GC.KeepAlive(this);
                    return group;
                }
            }
            GC.KeepAlive(this);
            return null;
        }
        /// <summary>
        /// Kinds 0 to 2 raise Played, Paused and Stopped.
        /// </summary>
        private unsafe void OnAnimationPlaybackEvent(viz.AnimationPlaybackEventArgs* args)
        {
            // Built before the switch; a native playbackTime of 2.5 gives a PlaybackTime of 2.5
            // seconds.
            var eventArgs = new AnimationPlaybackEventArgs(TimeSpan.FromSeconds(args->playbackTime));
            // Any other event type matches no case and raises nothing.
            switch (args->type)
            {
                case viz.AnimationPlaybackEventType.Played:
                    Played?.Invoke(this, eventArgs);
                    break;
                case viz.AnimationPlaybackEventType.Paused:
                    Paused?.Invoke(this, eventArgs);
                    break;
                case viz.AnimationPlaybackEventType.Stopped:
                    Stopped?.Invoke(this, eventArgs);
                    break;
            }
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Base of every animation action: the owning group and the time point. Once Nullify has
    /// cleared the pointer, IsValid is false and the members return defaults.
    /// </summary>
    public partial class AnimationActionBase
    {
        /// <summary>
        /// Owning group; AnimationLinkAction goes through it to reach the Animation when resolving
        /// a linked group.
        /// </summary>
        private AnimationGroup m_animationGroup;
        private unsafe viz.AnimationActionBase* m_action;

        public unsafe bool IsValid => m_action != null;
        public unsafe AnimationActionType Type
        {
            get
            {
                // An invalid action reports Translation, the same as a real translation action, so
                // callers need IsValid to tell the two apart.
                if (!IsValid) return AnimationActionType.Translation;
                var _return = (AnimationActionType)m_action->type;
                GC.KeepAlive(this);
                return _return;
            }
        }
        /// <summary>
        /// Where the action occurs in the animation.
        /// </summary>
        public unsafe TimeSpan Timepoint
        {
            get
            {
                if (!IsValid) return TimeSpan.Zero;
                var _return = TimeSpan.FromSeconds(m_action->timepoint);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    m_action->SetTimepoint(value.TotalSeconds);
                    GC.KeepAlive(this);
                }
            }
        }

        internal unsafe AnimationActionBase(AnimationGroup animationGroup, viz.AnimationActionBase* action)
        {
            m_animationGroup = animationGroup;
            m_action = action;
        }
        internal AnimationGroup GetAnimationGroup() { return m_animationGroup; }
        internal unsafe viz.AnimationActionBase* GetNative() { return m_action; }
        /// <summary>
        /// Virtual so that subclasses clear their typed pointers and then call this to clear the
        /// base pointer, which makes IsValid false.
        /// </summary>
        internal virtual unsafe void Nullify() { m_action = null; }

        /// <summary>
        /// Wraps a native action in the managed class of its type.
        /// </summary>
        internal static unsafe AnimationActionBase Create(AnimationGroup animationGroup, viz.AnimationActionBase* action)
        {
            // The native type field decides the wrapper class, so action must be non-null.
            switch ((AnimationActionType)action->type)
            {
                case AnimationActionType.Translation: return new AnimationTranslationAction(animationGroup, action);
                case AnimationActionType.Rotation: return new AnimationRotationAction(animationGroup, action);
                case AnimationActionType.Link: return new AnimationLinkAction(animationGroup, action);
                case AnimationActionType.Wire: return new AnimationWireAction(animationGroup, action);
                case AnimationActionType.Visibility: return new AnimationVisibilityAction(animationGroup, action);
                case AnimationActionType.ColorAlpha: return new AnimationColorAlphaAction(animationGroup, action);
                // Type values outside the cases get the plain base wrapper, which exposes only the
                // base members such as Type and Timepoint.
                default: return new AnimationActionBase(animationGroup, action);
            }
        }
    }

    /// <summary>
    /// Moves its group along with another group for its duration.
    /// </summary>
    public class AnimationLinkAction : AnimationDurationActionBase
    {
        /// <summary>
        /// The same address as the base pointer, cast to the link layout so link fields can be
        /// read.
        /// </summary>
        private unsafe viz.AnimationLinkAction* m_linkAction;

        /// <summary>
        /// Resolved through the owning group's Animation, so the linked group can lie anywhere in
        /// the tree.
        /// </summary>
        public unsafe AnimationGroup LinkedGroup
        {
            get
            {
                if (!IsValid || m_linkAction->linkedGroup == null) return null;
                // The linked group may sit in any branch of the tree, so the search starts at the
                // animation root rather than at this action's own group.
                var _return = GetAnimationGroup().GetAnimation().GetAnimationGroup(m_linkAction->linkedGroup);
                GC.KeepAlive(this);
                return _return;
            }
        }

        /// <summary>
        /// False for an invalid action, a null group or the action's own group.
        /// </summary>
        public unsafe bool SetLinkedGroup(AnimationGroup linkedGroup)
        {
            if (!IsValid || linkedGroup == null || !linkedGroup.IsValid) return false;
            // The native call's result is returned as it is.
            var _return = m_linkAction->SetLinkedGroup(linkedGroup.GetNative());
            GC.KeepAlive(this);
            return _return;
        }

        internal unsafe AnimationLinkAction(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
        {
            m_linkAction = (viz.AnimationLinkAction*)action;
        }
        internal override unsafe void Nullify()
        {
            // The typed pointer is cleared before the base pointer, so neither pointer outlives
            // the native action.
            m_linkAction = null;
            base.Nullify();
        }
    }

    /// <summary>
    /// Sets the colour and alpha of its group at its time point; null means the group's own colour.
    /// </summary>
    public class AnimationColorAlphaAction : AnimationInstantActionBase
    {
        private unsafe viz.AnimationColorAlphaAction* m_colorAlphaAction;

        public unsafe Color4? ColorAlpha
        {
            get
            {
                // A zero hasColor flag is reported as null.
                if (!IsValid || m_colorAlphaAction->hasColor == 0) return null;
                var _return = new Color4(&m_colorAlphaAction->color);
                GC.KeepAlive(this);
                return _return;
            }
            set
            {
                if (IsValid)
                {
                    if (value.HasValue)
                    {
                        // The native colour is a local struct that ToNative fills and whose
                        // address is passed to SetColor.
                        viz.rc color;
                        value.Value.ToNative(&color);
                        m_colorAlphaAction->SetColor(&color);
                    }
                    else
                    {
                        // A null pointer is passed when no colour is given.
                        m_colorAlphaAction->SetColor(null);
                    }
                    GC.KeepAlive(this);
                }
            }
        }

        internal unsafe AnimationColorAlphaAction(AnimationGroup animationGroup, viz.AnimationActionBase* action) : base(animationGroup, action)
        {
            m_colorAlphaAction = (viz.AnimationColorAlphaAction*)action;
        }
        internal override unsafe void Nullify()
        {
            m_colorAlphaAction = null;
            base.Nullify();
        }
    }

    public class AnimationEventArgs : EventArgs
    {
        private List<Animation> _animations;

        public IReadOnlyList<Animation> Animations
        {
            // A fresh read-only view over the list, so animations added later by AddAnimation show
            // through it.
            get { return _animations.AsReadOnly(); }
        }

        internal AnimationEventArgs(uint animationCount)
        {
            // Only sets the capacity; the list starts empty and AddAnimation fills it.
            _animations = new List<Animation>((int)animationCount);
        }

        internal void AddAnimation(Animation animation)
        {
            _animations.Add(animation);
            GC.KeepAlive(this);
        }
    }

    public class AnimationPlaybackEventArgs : EventArgs
    {
        /// <summary>
        /// Playback time of the animation when the event was raised.
        /// </summary>
        public TimeSpan PlaybackTime { get; }

        internal AnimationPlaybackEventArgs(TimeSpan playbackTime)
        {
            // Set once here; the property has no setter.
            PlaybackTime = playbackTime;
        }
    }
}
