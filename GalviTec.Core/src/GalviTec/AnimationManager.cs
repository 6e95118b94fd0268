/*
 * Keeps a managed list of Animation wrappers in step with a native animation manager and turns its
 * callbacks into .NET events. The constructor registers two callbacks. OnAnimationEvent adds
 * wrappers for created animations, removes and nullifies wrappers for deleted ones, and raises
 * Created, Deleted, Activated or Deactivated by event kind. OnFileEvent drops every wrapper when a
 * file closes and raises Closed. CreateAnimation and DeleteAnimation call into the native side and
 * leave changes to m_animations to those callbacks. GetAnimation maps a native pointer back to its
 * wrapper by pointer equality.
 */
using System;
using System.Collections.Generic;

namespace GalviTec
{
    public class AnimationManager
    {
        public event EventHandler<AnimationEventArgs> Loaded;
        /// <summary>
        /// The delegate is copied to a local first, so an unsubscribe on another thread between the
        /// null check and the call cannot leave a null to invoke; every raise_ method here follows
        /// the same pattern.
        /// </summary>
        protected void raise_Loaded(object sender, AnimationEventArgs e)
        {
            var h = Loaded;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<AnimationEventArgs> Closed;
        protected void raise_Closed(object sender, AnimationEventArgs e)
        {
            var h = Closed;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<AnimationEventArgs> Created;
        protected void raise_Created(object sender, AnimationEventArgs e)
        {
            var h = Created;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<AnimationEventArgs> Deleted;
        protected void raise_Deleted(object sender, AnimationEventArgs e)
        {
            var h = Deleted;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<AnimationEventArgs> Activated;
        protected void raise_Activated(object sender, AnimationEventArgs e)
        {
            var h = Activated;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<AnimationEventArgs> Deactivated;
        protected void raise_Deactivated(object sender, AnimationEventArgs e)
        {
            var h = Deactivated;
            if (h != null)
            {
                h(sender, e);
            }
        }
        /// <summary>
        /// The native manager that calls are forwarded to; it is assigned only in the constructor.
        /// </summary>
        private unsafe viz.AnimationManager* m_animationManager;
        /// <summary>
        /// Wrappers in the order their creation events arrived; entries are added only by
        /// OnAnimationEvent kind 0 and removed only by kind 1 or by Nullify.
        /// </summary>
        private List<Animation> m_animations;
        /// <summary>
        /// Returns a read-only view over the live list, so later creates and deletes show through a
        /// view a caller already holds.
        /// </summary>
        public IReadOnlyList<Animation> Animations { get { var animations = m_animations.AsReadOnly(); GC.KeepAlive(this); return animations; } }
        /// <summary>
        /// The first wrapper in list order whose IsActive is true, found by a linear scan on each
        /// read; null when none is active or the list is empty.
        /// </summary>
        public Animation ActiveAnimation
        {
            get
            {
                foreach (var animation in m_animations)
                {
                    if (animation.IsActive)
                    {
                        GC.KeepAlive(this);
                        return animation;
                    }
                }
                return null;
            }
        }
        private FileEventDelegate m_fileEventDelegate;
        private AnimationEventDelegate m_animationEventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe AnimationManager(Core core, viz.AnimationManager* native)
        {
            m_animationManager = native;
            m_animations = new List<Animation>();
            m_fileEventDelegate = OnFileEvent;
            // The file callback is registered on the core's native object, not on native, so file
            // events reach this manager through the core.
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
            m_animationEventDelegate = OnAnimationEvent;
            native->SetOnAnimationEventCallback(m_animationEventDelegate);
        }

        /// <summary>
        /// Only file event kind 4 (closed) is handled: every wrapper is dropped before Closed fires
        /// with a count of zero.
        /// </summary>
        private unsafe void OnFileEvent(viz.FileEventArgs* args)
        {
            if (*(int*)args == 4)
            {
                // Nullify runs before Closed so handlers already see an empty Animations list; the
                // count passed is zero.
                Nullify();
                Closed?.Invoke(this, new AnimationEventArgs(0U));
            }
        }
        /// <summary>
        /// The engine reports the new animation through OnAnimationEvent (kind 0), which adds its
        /// wrapper; that wrapper is returned.
        /// </summary>
        public unsafe Animation CreateAnimation(string name)
        {
            // A null name is passed as string.Empty.
            var nativeAnimation = m_animationManager->CreateAnimation(name ?? string.Empty);
            // GetAnimation finds the wrapper only if the callback added it during the native call
            // above; otherwise this returns null.
            var animation = GetAnimation(nativeAnimation);
            GC.KeepAlive(this);
            return animation;
        }
        public unsafe void DeleteAnimation(Animation animation)
        {
            var manager = m_animationManager;
            // A null animation throws NullReferenceException here, before any native call.
            var nativeAnimation = animation.GetNative();
            // m_animations is not changed here; the wrapper leaves the list only when
            // OnAnimationEvent reports kind 1, or through Nullify.
            Module1.AnimationManager_DeleteAnimation(manager, nativeAnimation);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Linear search by pointer equality; null when no wrapper holds that native pointer or the
        /// list is empty.
        /// </summary>
        internal unsafe Animation GetAnimation(viz.Animation* animation)
        {
            foreach (var item in m_animations)
            {
                if ((nint)item.GetNative() == (nint)animation)
                {
                    GC.KeepAlive(this);
                    return item;
                }
            }
            return null;
        }
        internal void Nullify()
        {
            // Every wrapper is nullified before the list is cleared, since clearing first would
            // leave nothing to iterate.
            foreach (var animation in m_animations)
            {
                animation.Nullify();
            }
            m_animations.Clear();
            GC.KeepAlive(this);
        }
        private unsafe void OnAnimationEvent(viz.AnimationEventArgs* args)
        {
            // The native args start with an int event kind, followed by two pointers at offsets 8
            // and 16 that bound an array of 8-byte animation pointers; the count is their byte
            // difference shifted right by 3. For example, bounds 24 bytes apart give 3.
            var eventArgs = new GalviTec.AnimationEventArgs((uint)(((nint)(*(viz.Animation***)((nint)args + 8 + 8)) - (nint)(*(viz.Animation***)((nint)args + 8))) >> 3));
            // For kind 0 the wrappers are added before the lookup loop below, so GetAnimation can
            // find the new animations.
            if (*(int*)args == 0)
            {
                var current = *(viz.Animation***)((nint)args + 8);
                var end = *(viz.Animation***)((nint)args + 8 + 8);
                if ((nint)current != (nint)end)
                {
                    do
                    {
                        var nativeAnimation = *current;
                        m_animations.Add(new Animation(nativeAnimation));
                        // Advances one 8-byte pointer; the inequality check above keeps an empty
                        // range from entering the do/while.
                        current = (viz.Animation**)((nint)current + 8);
                    }
                    while ((nint)current != (nint)end);
                }
            }
            // For every kind, each pointer is mapped to its wrapper in array order; a pointer with
            // no wrapper is passed to AddAnimation as null.
            var position = *(viz.Animation***)((nint)args + 8);
            var last = *(viz.Animation***)((nint)args + 8 + 8);
            if ((nint)position != (nint)last)
            {
                do
                {
                    var nativeAnimation = *position;
                    eventArgs.AddAnimation(this.GetAnimation(nativeAnimation));
                    position = (viz.Animation**)((nint)position + 8);
                }
                while ((nint)position != (nint)last);
            }
            // For kind 1 the wrappers leave m_animations before Deleted fires, so handlers see the
            // list without them.
            if (*(int*)args == 1)
            {
                using (var enumerator = eventArgs.Animations.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var animation = enumerator.Current;
                        m_animations.Remove(animation);
                    }
                }
            }
            // Kinds 0 to 3 raise Created, Deleted, Activated and Deactivated; any other kind
            // raises no event.
            switch (*(int*)args)
            {
                case 0:
                {
                    var h = Created;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 1:
                {
                    var h = Deleted;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 2:
                {
                    var h = Activated;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
                case 3:
                {
                    var h = Deactivated;
                    if (h != null)
                    {
                        h(this, eventArgs);
                    }
                    break;
                }
            }
            // Deleted wrappers are nullified only after the Deleted handlers return, so handlers
            // receive them first.
            if (*(int*)args == 1)
            {
                using (var enumerator = eventArgs.Animations.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        enumerator.Current.Nullify();
                    }
                }
            }
            GC.KeepAlive(this);
        }
    }
}
