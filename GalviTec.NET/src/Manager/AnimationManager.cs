/*
 * Keeps a managed list of Animation wrappers that mirror the core engine's animations, matching
 * each wrapper to its core object by reference. Create, delete and import change the core first,
 * then the list, and then raise events through VIZCtrl.SHInvoke. SyncAnimationListByCore
 * reconciles the list with core animations that were added or removed elsewhere. Public operations
 * report their outcome through LastOperationResult instead of throwing. ExportFrameSequenceAsync
 * steps an animation's playback time, renders and captures the view, and saves each capture as a
 * PNG; its cancelable progress form calls StopFrameSequenceExport, and a flag prevents a second
 * export from starting while one is running.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using GalviTec.NET.Data;
using static GalviTec.NET.Event.EventManager;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using AnimationEventArgs = GalviTec.NET.Event.EventManager.AnimationEventArgs;
    using Animation = GalviTec.NET.Data.Animation;
    using OperationResult = GalviTec.NET.Data.OperationResult;
    /// <summary>
    /// Manager for handling animation operations in a 3D view.
    /// </summary>
    public class AnimationManager : ManagerBase
    {
        /// <summary>
        /// Used to build Animation wrappers, to raise events through SHInvoke, and to drive the
        /// progress form and view capture during frame export.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Holds wrappers in registration order; Animations is a read-only view over this same
        /// list, so callers see every change made here.
        /// </summary>
        private readonly List<Animation> _animationList;

        /// <summary>
        /// Returns the wrapper whose AnimationInCore is the core's active animation, found by
        /// linear search. It returns null when the core is uninitialized, when nothing is active,
        /// or when the active core animation has no wrapper yet, for example before
        /// SyncAnimationListByCore registers it.
        /// </summary>
        public Animation ActiveAnimation
        {
            get
            {
                if (VIZCore == null)
                {
                    return null;
                }
                var activeInCore = VIZCore.AnimationManager.ActiveAnimation;
                if (activeInCore == null)
                {
                    return null;
                }
                foreach (var animation in _animationList)
                {
                    if (animation.AnimationInCore == activeInCore)
                    {
                        return animation;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Assigned once in the constructor; callers cannot add or remove items through it.
        /// </summary>
        public IReadOnlyList<Animation> Animations { get; }

        public event EventHandler<AnimationEventArgs> OnAnimationActivatedEvent;
        public event EventHandler<AnimationEventArgs> OnModelFileClosedEvent;
        public event EventHandler<AnimationEventArgs> OnAnimationCreatedEvent;
        public event EventHandler<AnimationEventArgs> OnAnimationDeactivatedEvent;
        public event EventHandler<AnimationEventArgs> OnAnimationDeletedEvent;
        public event EventHandler<AnimationEventArgs> OnModelFileLoadedEvent;

        /// <summary>
        /// Every Fire method passes the whole current Animations list, not the affected animation,
        /// so handlers must work out what changed themselves.
        /// </summary>
        internal void FireAnimationActivatedEvent()
        {
            OnAnimationActivatedEvent?.Invoke(this, new AnimationEventArgs(Animations));
        }
        internal void FireModelFileClosedEvent()
        {
            OnModelFileClosedEvent?.Invoke(this, new AnimationEventArgs(Animations));
        }
        internal void FireAnimationCreatedEvent()
        {
            OnAnimationCreatedEvent?.Invoke(this, new AnimationEventArgs(Animations));
        }
        internal void FireAnimationDeactivatedEvent()
        {
            OnAnimationDeactivatedEvent?.Invoke(this, new AnimationEventArgs(Animations));
        }
        internal void FireAnimationDeletedEvent()
        {
            OnAnimationDeletedEvent?.Invoke(this, new AnimationEventArgs(Animations));
        }
        internal void FireModelFileLoadedEvent()
        {
            OnModelFileLoadedEvent?.Invoke(this, new AnimationEventArgs(Animations));
        }

        /// <summary>
        /// Clear the animation list.
        /// </summary>
        internal void IClear()
        {
            // Empties only the managed list; core animations are untouched and no event is raised.
            _animationList.Clear();
        }

        public OperationResult LastOperationResult { get; private set; }
        /// <summary>
        /// Recomputed on every get from LastOperationResult, under the "Animation" category.
        /// </summary>
        public OperationStatus LastOperationStatus
        {
            get { return OperationStatus.From("Animation", LastOperationResult); }
        }

        /// <summary>
        /// Internal constructor: called from the GalviTecControl.
        /// </summary>
        /// <param name="ctrl">View control.</param>
        internal AnimationManager(GalviTecControl ctrl) : base (ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
            _animationList = new List<Animation>();
            // Must follow the list's creation, because AsReadOnly wraps that exact instance.
            Animations = _animationList.AsReadOnly();
        }

        /// <summary>
        /// Create a new, empty animation.
        /// </summary>
        /// <param name="name">Animation name.</param>
        public Animation CreateAnimation(string name)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            // A null or empty name is rejected before the core is touched; duplicate names are not
            // checked here.
            if (string.IsNullOrEmpty(name))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return null;
            }
            var animationInCore = VIZCore.AnimationManager.CreateAnimation(name);
            var animation = new Animation(VIZCtrl, animationInCore);
            // The wrapper is added immediately so that ActiveAnimation and SyncAnimationListByCore
            // can match it to its core object.
            _animationList.Add(animation);
            LastOperationResult = OperationResult.Success;

            // The event is raised after the list and the result are updated, so handlers already
            // see the new animation in Animations.
            VIZCtrl.SHInvoke(() =>
            {
                FireAnimationCreatedEvent();
            });

            return animation;
        }

        /// <summary>
        /// Delete an animation.
        /// </summary>
        /// <param name="animation">Animation object.</param>
        public void DeleteAnimation(Animation animation)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return;
            }
            if (animation == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return;
            }

            // The core deletion comes first. List.Remove simply returns false for a wrapper that
            // is not in the list, and the result is still Success.
            VIZCore.AnimationManager.DeleteAnimation(animation.AnimationInCore);
            _animationList.Remove(animation);
            LastOperationResult = OperationResult.Success;

            VIZCtrl.SHInvoke(() =>
            {
                FireAnimationDeletedEvent();
            });
        }

        /// <summary>
        /// Synchronize with the core animations.
        /// Removes any animations in the animation list that no longer exist in the core manager.
        /// </summary>
        internal void SyncAnimationListByCore()
        {
            // Register newly created (outside of C# code, such as module-file registered core animations)
            foreach (var animationInCore in VIZCore.AnimationManager.Animations)
            {
                // This pass adds wrappers for core animations that have none. For example, if the
                // core holds A, B, C and the list holds A and D, the list becomes A, D, B, C.
                var found = false;
                foreach (var animation in _animationList)
                {
                    if (animation.AnimationInCore == animationInCore)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    var animation = new Animation(VIZCtrl, animationInCore);
                    _animationList.Add(animation);
                }
            }

            // Extract the registered animations and remove the deleted ones.
            List<Animation> capturedList = new List<Animation>();
            foreach (var animation in _animationList)
            {
                var found = false;
                foreach (var animationInCore in VIZCore.AnimationManager.Animations)
                {
                    if (animation.AnimationInCore == animationInCore)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    capturedList.Add(animation);
                }
            }
            foreach (var animation in capturedList)
            {
                _animationList.Remove(animation);
            }
        }

        /// <summary>
        /// Export animations to a JSON file.
        /// </summary>
        /// <param name="filePath">Export file path.</param>
        public bool ExportAnimations(string filePath)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (string.IsNullOrEmpty(filePath))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // Wrappers without a core object are skipped; an empty list is still handed to
            // ANIMATION_ExportJson.
            var animations = new List<GalviTec.Animation>();
            foreach (var animation in _animationList)
            {
                if (animation.AnimationInCore != null)
                {
                    animations.Add(animation.AnimationInCore);
                }
            }

            try
            {
                ANIMATION_ExportJson(animations, filePath);
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch (Exception)
            {
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }
        }

        /// <summary>
        /// Import animations from a JSON file.
        /// </summary>
        /// <param name="filePath">Import file path.</param>
        /// <returns>Number of animations imported</returns>
        public int ImportAnimations(string filePath)
        {
            int skippedNodeCount;
            // The skipped-node count is discarded.
            return ImportAnimations(filePath, out skippedNodeCount);
        }

        /// <summary>
        /// Import animations from a JSON file.
        /// </summary>
        /// <param name="filePath">Import file path.</param>
        /// <param name="skippedNodeCount">Number of nodes skipped during import.</param>
        /// <returns>Number of animations imported</returns>
        public int ImportAnimations(string filePath, out int skippedNodeCount)
        {
            // An out parameter must be assigned on every path, including the early failure returns
            // below.
            skippedNodeCount = 0;

            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return 0;
            }
            if (string.IsNullOrEmpty(filePath))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return 0;
            }

            // Core animations that were created during this call and must be
            // registered into _animationList once the native import has finished.
            var createdInCore = new List<GalviTec.Animation>();

            try
            {
                // The importer calls this lambda for each animation it creates. Each call makes a
                // core animation and records it, then returns it for the importer to fill.
                int count = ANIMATION_ImportJson(
                    filePath,
                    name =>
                    {
                        var animationInCore = VIZCore.AnimationManager.CreateAnimation(name);
                        // A null core animation is still returned to the importer, but it is not
                        // recorded, so it gets no wrapper.
                        if (animationInCore != null)
                        {
                            createdInCore.Add(animationInCore);
                        }
                        return animationInCore;
                    },
                    out skippedNodeCount);
                LastOperationResult = OperationResult.Success;
                return count;
            }
            catch (Exception)
            {
                // The method returns 0 on failure even if some core animations were already
                // created; the finally block still registers those.
                LastOperationResult = OperationResult.FileReadError;
                return 0;
            }
            finally
            {
                // Register core-only animations + invoke the event
                foreach (var animationInCore in createdInCore)
                {
                    _animationList.Add(new Animation(VIZCtrl, animationInCore));
                    VIZCtrl.SHInvoke(() =>
                    {
                        FireAnimationCreatedEvent();
                    });
                }
            }
        }

        // ---- Frame Sequence Export ----

        /// <summary>
        /// Whether a frame-sequence export is currently in progress.
        /// </summary>
        private bool _IsExportingFrameSequence = false;

        /// <summary>
        /// Set to true when the cancel button is pressed during an export.
        /// </summary>
        private bool _CancelFrameSequenceExport = false;

        /// <summary>
        /// Export an animation as a sequence of PNG frames by stepping
        /// <see cref="Animation.PlaybackTime"/> at the given FPS and
        /// capturing the current 3D view after each step.
        /// </summary>
        /// <param name="animation">Animation to export.</param>
        /// <param name="folder">Destination folder (created if missing).</param>
        /// <param name="fps">Frames per second (1-120).</param>
        /// <param name="filePrefix">Filename prefix; frame index is appended as 5-digit number.</param>
        public async Task<int> ExportFrameSequenceAsync(Animation animation, string folder, int fps = 30, string filePrefix = "frame")
        {
            // Each validation failure returns 0 with a result set, before any flag, folder or
            // progress form is touched.
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return 0;
            }
            // A zero or negative Duration would yield no meaningful frames, so it is rejected as
            // an invalid argument.
            if (animation == null || animation.Duration <= TimeSpan.Zero)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return 0;
            }
            if (string.IsNullOrEmpty(folder))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return 0;
            }
            if (fps < 1 || fps > 120)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return 0;
            }
            // Only one export runs per manager; a call made while another export is awaiting gets
            // EngineRejected.
            if (_IsExportingFrameSequence)
            {
                LastOperationResult = OperationResult.EngineRejected;
                return 0;
            }
            try
            {
                // A failure to create the folder is reported as FileWriteError before the progress
                // form appears.
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
            }
            catch (System.Exception)
            {
                LastOperationResult = OperationResult.FileWriteError;
                return 0;
            }
            if (string.IsNullOrEmpty(filePrefix))
                filePrefix = "frame";

            _IsExportingFrameSequence = true;
            // Clearing the flag here stops a StopFrameSequenceExport call made while idle from
            // aborting this export.
            _CancelFrameSequenceExport = false;

            int savedCount = 0;
            bool isCancelled = false;
            bool isFailed = false;

            // The form's cancel action is StopFrameSequenceExport, which sets the flag checked at
            // the top of each frame.
            VIZCtrl.InnerShowCancelableProgressForm(null, null, StopFrameSequenceExport);

            try
            {
                // Pausing means frames are driven only by the PlaybackTime set in the loop.
                animation.Pause();

                double totalSeconds = animation.Duration.TotalSeconds;
                // For example, 2.5 s at 30 fps gives 75 frames; 0.01 s at 30 fps rounds to 0, and
                // Max raises it to 1.
                int totalFrames = Math.Max(1, (int)Math.Round(totalSeconds * fps));

                for (int i = 0; i < totalFrames; i++)
                {
                    if (_CancelFrameSequenceExport)
                    {
                        isCancelled = true;
                        break;
                    }

                    // Frame i is taken at i/fps seconds, starting at 0; at 30 fps, frame 45 is
                    // taken at 1.5 s.
                    double t = Math.Min(totalSeconds, (double)i / (double)fps);
                    animation.PlaybackTime = TimeSpan.FromSeconds(t);

                    // An explicit render makes the new playback time visible before the capture.
                    VIZCore.ViewManager.ActiveView.Render();

                    // Wait for the rendering to stabilize
                    await Task.Delay(1);

                    // With prefix "frame" and i = 7 this gives frame_00007.png; indices above
                    // 99999 simply get more digits.
                    string path = Path.Combine(
                        folder,
                        $"{filePrefix}_{i:00000}.png");
                    try
                    {
                        using (var img = VIZCtrl.View.CaptureImage())
                        {
                            // A null capture counts as a write failure; files already saved are
                            // kept.
                            if (img == null) { isFailed = true; break; }
                            img.Save(path, ImageFormat.Png);
                        }
                    }
                    catch (System.Exception)
                    {
                        isFailed = true;
                        break;
                    }
                    savedCount++;
                    // Progress is an integer percentage: with 75 frames, 30 saved gives 3000 / 75
                    // = 40.
                    VIZCtrl.InnerUpdateProgressFormValue((savedCount * 100) / totalFrames);
                }
            }
            finally
            {
                // This cleanup also runs when Pause, Render or CaptureImage throws; such an
                // exception then propagates and skips the result assignment below.
                _IsExportingFrameSequence = false;
                _CancelFrameSequenceExport = false;
                VIZCtrl.InnerCloseProgressForm();
            }

            // Cancellation takes precedence over failure, and in every case the return value is
            // the number of files actually written.
            if (isCancelled)
            {
                LastOperationResult = OperationResult.OperationCancelled;
            }
            else if (isFailed)
            {
                LastOperationResult = OperationResult.FileWriteError;
            }
            else
            {
                LastOperationResult = OperationResult.Success;
            }
            return savedCount;
        }

        /// <summary>
        /// Cancel an in-progress frame-sequence export.
        /// No-op when no export is running.
        /// </summary>
        public void StopFrameSequenceExport()
        {
            // Without a core the flag is left alone. When no export is running, a flag set here is
            // cleared at the start of the next export.
            if (VIZCore == null)
            {
                return;
            }
            _CancelFrameSequenceExport = true;
        }
    }
}
