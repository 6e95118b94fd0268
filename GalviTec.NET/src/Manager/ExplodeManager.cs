/*
 * Wraps the core explode manager. Mode, direction, distance ratio, level decay and progress are
 * exposed as properties that return neutral defaults and ignore writes when VIZCore is null, and
 * that replace out-of-range writes with fixed fallbacks. Animations run a loop that sets
 * ExplodeProgress and calls Update about every 16 ms until a stopwatch duration passes, then snaps
 * to the end value. The _isAnimating flag makes any animation started while another runs return at
 * once. Each animation sets the mode and optional settings, activates if needed, runs the loop and
 * optionally deactivates with restore. FocusExplode also puts the focus nodes into XRay and can
 * restore the previous XRay settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using Node = GalviTec.NET.Data.Node;
    using ExplodeMode = GalviTec.NET.Data.ExplodeMode;
    public class ExplodeManager : ManagerBase
    {
        // ------------------------------------------------------------------
        // Fields
        // ------------------------------------------------------------------
        internal GalviTecControl VIZCtrl;
        /// <summary>
        /// Set for the length of the progress loop and cleared in finally. The public animations
        /// check it first, so overlapping calls become no-ops.
        /// </summary>
        private bool _isAnimating;

        // ==================================================================
        // Properties
        // ==================================================================
        public bool IsAnimating { get { return _isAnimating; } }

        // ------------------------------------------------------------------
        // Events
        // ------------------------------------------------------------------
        internal event EventHandler OnExplodeActivatedEvent;
        internal event EventHandler OnExplodeDeactivatedEvent;
        internal event EventHandler OnExplodeRestoredEvent;
        internal event EventHandler OnExplodeUpdatedEvent;

        // ------------------------------------------------------------------
        internal void FireExplodeActivatedEvent()
        {
            if (OnExplodeActivatedEvent != null)
                OnExplodeActivatedEvent((object)this, EventArgs.Empty);
        }

        internal void FireExplodeDeactivatedEvent()
        {
            if (OnExplodeDeactivatedEvent != null)
                OnExplodeDeactivatedEvent((object)this, EventArgs.Empty);
        }

        internal void FireExplodeRestoredEvent()
        {
            if (OnExplodeRestoredEvent != null)
                OnExplodeRestoredEvent((object)this, EventArgs.Empty);
        }

        internal void FireExplodeUpdatedEvent()
        {
            if (OnExplodeUpdatedEvent != null)
                OnExplodeUpdatedEvent((object)this, EventArgs.Empty);
        }

        // ==================================================================
        // CORE properties
        // ==================================================================
        public bool IsActive
        {
            get { return VIZCore == null ? false : VIZCore.ExplodeManager.IsActive; }
        }

        internal ExplodeMode Mode
        {
            // The two ExplodeMode enums are converted by numeric value in both directions. Radial
            // is the fallback when there is no core.
            get { return VIZCore == null ? ExplodeMode.Radial : (ExplodeMode)VIZCore.ExplodeManager.Mode; }
            set
            {
                if (VIZCore == null) return;
                VIZCore.ExplodeManager.Mode = (GalviTec.ExplodeMode)value;
            }
        }

        internal Vector3D Direction
        {
            // A default Vector3D is returned when there is no core.
            get { return VIZCore == null ? new Vector3D() : new Vector3D(VIZCore.ExplodeManager.Direction); }
            set
            {
                if (VIZCore == null) return;
                VIZCore.ExplodeManager.Direction = value.ToVector3();
            }
        }

        [Range(0f, 4f, ErrorMessage = "Value for {0} must be between {1} and {2}.")]
        internal float DistanceRatio
        {
            get { return VIZCore == null ? 0f : VIZCore.ExplodeManager.DistanceRatio; }
            set
            {
                if (VIZCore == null) return;
                // Out-of-range values are replaced, not clamped. For example, 5 becomes 0.5 while
                // 4 stays 4. The Range attribute only reports a problem when a validator runs; it
                // does not stop the write.
                var v = (value < 0f || value > 4f) ? 0.5f : value;
                VIZCore.ExplodeManager.DistanceRatio = v;
            }
        }

        [Range(0f, 1f, ErrorMessage = "Value for {0} must be between {1} and {2}.")]
        public float ExplodeProgress
        {
            get { return VIZCore == null ? 0f : VIZCore.ExplodeManager.ExplodeRatio; }
            set
            {
                if (VIZCore == null) return;
                // Anything outside 0–1 becomes 0, not the nearest bound. For example, 1.2
                // collapses the explosion instead of fully exploding it.
                var v = (value < 0f || value > 1f) ? 0f : value;
                VIZCore.ExplodeManager.ExplodeRatio = v;
            }
        }

        [Range(0f, 1f, ErrorMessage = "Value for {0} must be between {1} and {2}.")]
        internal float LevelDistanceDecay
        {
            get { return VIZCore == null ? 0f : VIZCore.ExplodeManager.LevelDistanceDecay; }
            set
            {
                if (VIZCore == null) return;
                // Out-of-range decay values fall back to 0.5.
                var v = (value < 0f || value > 1f) ? 0.5f : value;
                VIZCore.ExplodeManager.LevelDistanceDecay = v;
            }
        }

        // ==================================================================
        // Construction / Lifecycle
        // ==================================================================
        internal ExplodeManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }

        // ==================================================================
        // Public apis
        // ==================================================================
        public void SetExplodeSetting(ExplodeSetting setting)
        {
            // Mode is written first. Every value goes through its property setter, so the same
            // fallbacks apply. Progress is not part of the setting.
            if (VIZCore == null || setting == null) return;
            Mode = setting.Mode;
            Direction = setting.Direction;
            DistanceRatio = setting.DistanceRatio;
            LevelDistanceDecay = setting.LevelDistanceDecay;
        }

        public ExplodeSetting GetExplodeSetting()
        {
            // Without a core, a default-constructed setting is returned rather than null.
            if (VIZCore == null) return new ExplodeSetting();
            return new ExplodeSetting
            {
                Mode = Mode,
                Direction = Direction,
                DistanceRatio = DistanceRatio,
                LevelDistanceDecay = LevelDistanceDecay
            };
        }

        public bool Activate()
        {
            if (VIZCore == null) return false;
            // Passes through the core's result. The animation methods ignore it.
            return VIZCore.ExplodeManager.Activate();
        }

        public void Deactivate(bool shouldRestore = false)
        {
            if (VIZCore == null) return;
            VIZCore.ExplodeManager.Deactivate(shouldRestore);
        }

        public bool Update()
        {
            if (VIZCore == null) return false;
            return VIZCore.ExplodeManager.Update();
        }

        public void Restore()
        {
            if (VIZCore == null) return;
            VIZCore.ExplodeManager.Restore();
        }

        // ==================================================================
        // Explode animation：radial / directional / sequential
        // ==================================================================

        /// <summary>
        /// Animate a radial explosion from progress 'from' to progress 'to'.
        /// </summary>
        public async System.Threading.Tasks.Task AnimateExplodeRadial(float from, float to, float durationSeconds, ExplodeSetting setting = null, bool shouldRestore = false)
        {
            // The mode is written before the busy flag is set inside AnimateExplodeCore.
            if (VIZCore == null || _isAnimating) return;

            Mode = ExplodeMode.Radial;
            if (setting != null)
            {
                DistanceRatio = setting.DistanceRatio;
                LevelDistanceDecay = setting.LevelDistanceDecay;
            }
            // Activates only when inactive, so an explosion already in progress is continued. If
            // its progress differs from 'from', the first frame jumps.
            if (!IsActive) Activate();
            await AnimateExplodeCore(from, to, durationSeconds);
            // Runs only after the loop completes normally. An exception from the loop skips
            // deactivation.
            if (shouldRestore) Deactivate(true);
        }

        /// <summary>
        /// Animate explosion along a specific direction.
        /// </summary>
        public async System.Threading.Tasks.Task AnimateExplodeDirectional(
            float from, float to, float durationSeconds, Vector3D direction, ExplodeSetting setting = null, bool shouldRestore = false)
        {
            if (VIZCore == null || _isAnimating) return;

            Mode = ExplodeMode.Directional;
            // The direction is written before activation, so Activate sees it.
            Direction = direction;
            if (setting != null)
            {
                DistanceRatio = setting.DistanceRatio;
                LevelDistanceDecay = setting.LevelDistanceDecay;
            }
            if (!IsActive) Activate();
            await AnimateExplodeCore(from, to, durationSeconds);
            if (shouldRestore) Deactivate(true);
        }

        /// <summary>
        /// 逐層展開：依群組樹的最大深度將展開進度分段，每段依序執行。
        /// </summary>
        public async System.Threading.Tasks.Task AnimateExplodeSequential(
            float durationPerSegment, float holdSeconds = 0.5f, ExplodeSetting setting = null, bool shouldRestore = false)
        {
            if (VIZCore == null || _isAnimating) return;

            // Segments come from the deepest group. For a maximum depth of 2 there are 3 segments:
            // 0–1/3, 1/3–2/3 and 2/3–1.
            var allGroups = VIZCtrl.Object3D.Group.AllGroups;
            if (allGroups == null || allGroups.Count == 0) return;

            // Tree max depth
            uint maxDepth = 0;
            foreach (var g in allGroups)
            {
                if (g.Depth > maxDepth) maxDepth = g.Depth;
            }
            var segmentCount = (int)maxDepth + 1;

            Mode = ExplodeMode.Radial;
            if (setting != null)
            {
                DistanceRatio = setting.DistanceRatio;
                LevelDistanceDecay = setting.LevelDistanceDecay;
            }

            // Set here directly because the loop is called through AnimateProgressCore, which does
            // not touch the flag.
            _isAnimating = true;
            try
            {
                if (!IsActive) Activate();

                for (int i = 0; i < segmentCount; i++)
                {
                    float from = (float)i / segmentCount;
                    float to   = (float)(i + 1) / segmentCount;

                    // Per-segment core animation, without shouldRestore/Deactivate
                    await AnimateProgressCore(from, to, durationPerSegment);

                    // Waits only between segments, never after the last. The wait is truncated to
                    // whole milliseconds, so 0.5 gives 500.
                    if (holdSeconds > 0 && i < segmentCount - 1)
                    {
                        await System.Threading.Tasks.Task.Delay((int)(holdSeconds * 1000));
                    }
                }

                // Inside the try block, so an exception during a segment skips deactivation while
                // the finally block still clears the flag.
                if (shouldRestore) Deactivate(true);
            }
            finally
            {
                _isAnimating = false;
            }
        }

        /// <summary>
        /// Focus on specific nodes while others are exploded outward.
        /// Selects the focus nodes in XRay, then animates the explosion.
        /// </summary>
        public async System.Threading.Tasks.Task FocusExplode(
            List<Node> focusNodes, float durationSeconds, ExplodeSetting setting = null, bool shouldRestore = false)
        {
            if (VIZCore == null || _isAnimating) return;
            if (focusNodes == null || focusNodes.Count == 0) return;

            // Snapshot user's current XRay so we can restore it later
            var xray = VIZCtrl.View.XRay;
            bool prevEnable         = xray.Enable;
            AlphaLevel prevAlpha    = xray.AlphaLevel;
            XRayColorTypes prevColor = xray.ColorType;
            SelectionObject3DTypes prevSelType = xray.SelectionObject3DType;

            Mode = ExplodeMode.Radial;
            if (setting != null)
            {
                DistanceRatio = setting.DistanceRatio;
                LevelDistanceDecay = setting.LevelDistanceDecay;
            }

            // Enable XRay with the user's current settings and select only the focus nodes
            xray.Enable = true;
            xray.Clear();
            xray.Select(focusNodes, true, false);

            _isAnimating = true;
            try
            {
                if (!IsActive) Activate();
                await AnimateProgressCore(0f, 1f, durationSeconds);
            }
            finally
            {
                // The finally block means the flag is cleared, and any requested restore happens,
                // even if the animation throws.
                _isAnimating = false;
                // Only tear down what we added on top of the user's prior state
                if (shouldRestore)
                {
                    Deactivate(true);
                    // XRay is disabled first, its settings restored, then re-enabled only if it
                    // was on before. Without shouldRestore, XRay stays on with the focus
                    // selection.
                    xray.Enable = false;
                    xray.AlphaLevel = prevAlpha;
                    xray.ColorType = prevColor;
                    xray.SelectionObject3DType = prevSelType;
                    if (prevEnable) xray.Enable = true;
                }
            }
        }

        // Per-segment core animate (no _isAnimating / Activate / Deactivate wrappers)
        private async System.Threading.Tasks.Task AnimateProgressCore(float from, float to, float durationSeconds)
        {
            // A zero or negative duration becomes 1 ms, which keeps the division below from being
            // by zero.
            int durationMs = Math.Max(1, (int)(durationSeconds * 1000));
            var sw = System.Diagnostics.Stopwatch.StartNew();

            while (sw.ElapsedMilliseconds < durationMs)
            {
                // Linear interpolation. From 0.2 to 0.8 over 1000 ms, at 250 ms t is 0.25 and
                // progress is 0.35. Values outside 0–1 passed as from or to are turned into 0 by
                // the setter.
                float t = (float)sw.ElapsedMilliseconds / durationMs;
                ExplodeProgress = from + (to - from) * t;
                Update();
                // About 60 steps per second. Continuations resume on the captured context, so core
                // calls started on the UI thread stay there.
                await System.Threading.Tasks.Task.Delay(16);
            }
            // Snaps to exactly 'to', whatever t the last frame reached.
            ExplodeProgress = to;
            Update();
        }

        // ==================================================================
        // Explode animation (core, existing API)
        // ==================================================================
        private async System.Threading.Tasks.Task AnimateExplodeCore(float from, float to, float durationSeconds)
        {
            // Flag wrapper for the radial and directional animations. The sequential and focus
            // animations manage the flag themselves.
            _isAnimating = true;
            try
            {
                await AnimateProgressCore(from, to, durationSeconds);
            }
            finally
            {
                _isAnimating = false;
            }
        }
    }
}
