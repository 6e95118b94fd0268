using System;
using System.Collections.Generic;

using static GalviTec.NET.Event.EventManager;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Represents an animation in GalviTec.NET.
    /// </summary>
    public class Animation : GalviTec.NET.Interop.VIZCoreBase
    {
        #region Private Variables

        internal GalviTecControl VIZCtrl;
        private readonly List<AnimationGroup> _animationGroupList;

        #endregion

        #region Properties

        /// <summary>
        /// This is the core animation the wrapper forwards to. The properties below keep no state
        /// of their own, so every read reflects the core's current value.
        /// </summary>
        internal GalviTec.Animation AnimationInCore { get; }

        /// <summary>
        /// Gets or sets interval of a single step. This is the default value of <see cref="AnimationGroup.StepInterval"/>.
        /// </summary>
        public TimeSpan StepInterval
        {
            get => this.AnimationInCore.StepInterval;
            set => this.AnimationInCore.StepInterval = value;
        }

        /// <summary>
        /// Gets a list of animation groups associated to this animation.
        /// </summary>
        public IReadOnlyList<AnimationGroup> Groups { get; }

        /// <summary>
        /// Gets a value indicating whether this animation is enabled to play.
        /// </summary>
        public bool IsActive => this.AnimationInCore.IsActive;

        /// <summary>
        /// Gets a value indicating whether the animation reached at its end.
        /// </summary>
        public bool IsPlaybackCompleted => this.AnimationInCore.IsPlaybackCompleted;

        /// <summary>
        /// Gets whether this animation is ready to play.
        /// </summary>
        public bool IsValid => this.AnimationInCore.IsValid;

        /// <summary>
        /// Gets or sets the name of this animation.
        /// </summary>
        public string Name
        {
            get => this.AnimationInCore.Name;
            set => this.AnimationInCore.Name = value;
        }

        /// <summary>
        /// Gets the current playback time of this animation.
        /// </summary>
        public TimeSpan PlaybackTime
        {
            get => this.AnimationInCore.PlaybackTime;
            set => this.AnimationInCore.PlaybackTime = value;
        }

        /// <summary>
        /// Gets or sets duration time of this animation.
        /// </summary>
        public TimeSpan Duration
        {
            get => this.AnimationInCore.Duration;
            set => this.AnimationInCore.Duration = value;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the animation playback is paused.
        /// </summary>
        public event EventHandler<GalviTec.NET.Event.EventManager.AnimationPlaybackEventArgs> OnAnimationPausedEvent;

        /// <summary>
        /// Occurs when the animation playback begins.
        /// </summary>
        public event EventHandler<GalviTec.NET.Event.EventManager.AnimationPlaybackEventArgs> OnAnimationPlayedEvent;

        /// <summary>
        /// Occurs when the animation playback is stopped.
        /// </summary>
        public event EventHandler<GalviTec.NET.Event.EventManager.AnimationPlaybackEventArgs> OnAnimationStoppedEvent;

        internal void FireAnimationPausedEvent()
        {
            // Raising is skipped when nobody subscribes. Each raise passes a new args object
            // wrapping this animation.
            if (this.OnAnimationPausedEvent == null)
                return;

            this.OnAnimationPausedEvent(this, new GalviTec.NET.Event.EventManager.AnimationPlaybackEventArgs(this));
        }

        internal void FireAnimationPlayedEvent()
        {
            if (this.OnAnimationPlayedEvent == null)
                return;

            this.OnAnimationPlayedEvent(this, new GalviTec.NET.Event.EventManager.AnimationPlaybackEventArgs(this));
        }

        internal void FireAnimationStoppedEvent()
        {
            if (this.OnAnimationStoppedEvent == null)
                return;

            this.OnAnimationStoppedEvent(this, new GalviTec.NET.Event.EventManager.AnimationPlaybackEventArgs(this));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The base receives the control's core, so ctrl and its CoreCtrl must be non-null.
        /// </summary>
        internal Animation(GalviTecControl ctrl, GalviTec.Animation animationInCore) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
            this.AnimationInCore = animationInCore;

            _animationGroupList = new List<AnimationGroup>();
            // AsReadOnly wraps the live list rather than copying it, so groups added or removed
            // later show through Groups.
            this.Groups = _animationGroupList.AsReadOnly();

            // Wrappers are built once, in the core's group order. Later changes must go through
            // CreateGroup and DeleteGroup to keep both lists matching.
            foreach (var groupInCore in animationInCore.Groups)
            {
                var group = new AnimationGroup(this.VIZCtrl, this, groupInCore, null);
                _animationGroupList.Add(group);
            }

            // Core playback events are relayed to this wrapper's own events through the handlers
            // below.
            animationInCore.Paused += this.AnimationInCore_Paused;
            animationInCore.Played += this.AnimationInCore_Played;
            animationInCore.Stopped += this.AnimationInCore_Stopped;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Enables this animation to play.
        /// </summary>
        public void Activate()
        {
            this.AnimationInCore.Activate();
        }

        /// <summary>
        /// Creates a new group of this animation.
        /// </summary>
        public AnimationGroup CreateGroup(string name)
        {
            // The core group is created first so the wrapper can hold it. Appending keeps Groups
            // in creation order.
            var newGroupInCore = this.AnimationInCore.CreateGroup(name);

            var newGroup = new AnimationGroup(this.VIZCtrl, this, newGroupInCore, null);
            _animationGroupList.Add(newGroup);

            return newGroup;
        }

        /// <summary>
        /// Disables this animation to play.
        /// </summary>
        public void Deactivate()
        {
            this.AnimationInCore.Deactivate();
        }

        /// <summary>
        /// Deletes a group in this animation.
        /// </summary>
        public bool DeleteGroup(AnimationGroup group)
        {
            // The wrapper leaves Groups even when the core reports failure. A null group throws
            // here before either list changes.
            var result = this.AnimationInCore.DeleteGroup(group.AnimationGroupInCore);
            _animationGroupList.Remove(group);

            return result;
        }

        /// <summary>
        /// Pauses the animation playback. This has no effect unless the playback was playing forward or backward.
        /// </summary>
        public void Pause()
        {
            this.AnimationInCore.Pause();
        }

        /// <summary>
        /// Begins or resumes the animation playback.
        /// </summary>
        public void Play()
        {
            this.AnimationInCore.Play();
        }

        /// <summary>
        /// Stops the animation playback.
        /// </summary>
        public void Stop()
        {
            this.AnimationInCore.Stop();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// This is a linear search by core reference. It returns null for a core group with no
        /// wrapper in this animation, such as one already removed through DeleteGroup.
        /// </summary>
        internal AnimationGroup GetGroupByInCore(GalviTec.AnimationGroup groupInCore)
        {
            foreach (var group in _animationGroupList)
            {
                if (group.AnimationGroupInCore == groupInCore)
                    return group;
            }

            return null;
        }

        #endregion

        #region Private Methods

        private void AnimationInCore_Paused(object sender, GalviTec.AnimationPlaybackEventArgs e)
        {
            // Core playback events are not raised directly. Each one passes through
            // VIZCtrl.SHInvoke before the public event fires.
            this.VIZCtrl.SHInvoke(() =>
            {
                this.FireAnimationPausedEvent();
            });
        }

        private void AnimationInCore_Played(object sender, GalviTec.AnimationPlaybackEventArgs e)
        {
            this.VIZCtrl.SHInvoke(() =>
            {
                this.FireAnimationPlayedEvent();
            });
        }

        private void AnimationInCore_Stopped(object sender, GalviTec.AnimationPlaybackEventArgs e)
        {
            this.VIZCtrl.SHInvoke(() =>
            {
                this.FireAnimationStoppedEvent();
            });
        }

        #endregion
    }
}
