using System;
using System.Collections.Generic;

namespace GalviTec.NET.Rendering
{
    /// <summary>
    /// Wrapper for the view's external rendering (View.EnableExternalRendering).
    /// Holds the layers and named effect regions, and draws the enabled layers from the callback.
    /// </summary>
    internal sealed class ExternalRenderingHost
    {
        private readonly Core _core;
        private readonly object _layerLock = new object();
        /// <summary>
        /// The order of addition is the draw order. Keys are unique, and the first layer added with
        /// a key wins.
        /// </summary>
        private readonly List<IExternalRenderingLayer> _layers = new List<IExternalRenderingLayer>();
        // Multiple effects can be active at once. The view takes only one callback,
        // so store each active region and enable the combined box. Disable only when the last region is removed.
        private readonly Dictionary<string, BoundingBox3> _regions = new Dictionary<string, BoundingBox3>();
        // Keys needing continuous tick, such as animation particles.
        private readonly HashSet<string> _animatingKeys = new HashSet<string>();
        /// <summary>
        /// Holds the union of all regions last passed to the view. It becomes the context Bounds
        /// when no content bounds are set.
        /// </summary>
        private BoundingBox3 _bounds;
        private BoundingBox3 _contentBounds;
        private bool _hasContentBounds;
        /// <summary>
        /// Cached so the same delegate instance is passed on every EnableExternalRendering call.
        /// </summary>
        private Action<ExternalRenderingEventArgs> _handler;
        /// <summary>
        /// Created on first need, then only enabled or disabled, never recreated.
        /// </summary>
        private System.Windows.Forms.Timer _animTimer;

        // Cached render scale for the layers' line width conversion (ActiveView.RenderScale).
        private float _renderScale = 1f;

        public ExternalRenderingHost(Core core)
        {
            _core = core;
        }

        /// <summary>True when external rendering is enabled on the view.</summary>
        public bool IsEnabled
        {
            get
            {
                try { return _core != null && _core.ViewManager.View.IsExternalRenderingEnabled; }
                catch { return false; }
            }
        }

        public void AddLayer(IExternalRenderingLayer layer)
        {
            if (layer == null) return;
            lock (_layerLock)
            {
                // When the key already exists, the new layer is ignored and the existing one
                // stays.
                for (int i = 0; i < _layers.Count; i++)
                    if (_layers[i].Key == layer.Key) return;
                _layers.Add(layer);
            }
        }

        public IExternalRenderingLayer FindLayer(string key)
        {
            lock (_layerLock)
            {
                for (int i = 0; i < _layers.Count; i++)
                    if (_layers[i].Key == key) return _layers[i];
            }
            // Returns null when no layer has the key; keys are compared ordinally.
            return null;
        }

        /// <summary>
        /// Register or update a named effect region and refresh the combined active box.
        /// e.g. SetRegion("water-plane", BoundingBox);
        /// </summary>
        public void SetRegion(string key, BoundingBox3 bounds)
        {
            // A null core or an empty key is ignored; an existing key's box is replaced.
            if (_core == null || string.IsNullOrEmpty(key)) return;
            _regions[key] = bounds;
            ApplyRegions();
        }

        /// <summary>Remove this effect's region. Disable external rendering when the last one disappears.</summary>
        public void RemoveRegion(string key)
        {
            if (string.IsNullOrEmpty(key)) return;
            // Unknown keys return early, so the view is not re-enabled for nothing.
            if (!_regions.Remove(key)) return;
            ApplyRegions();
        }

        /// <summary>Remove all regions and animation keys and switch back to normal rendering.</summary>
        public void DisableAll()
        {
            _regions.Clear();
            _animatingKeys.Clear();
            UpdateAnimTimer();
            DisableEngine();
        }

        /// <summary>
        /// Mark whether a key needs an animation tick (e.g. rain particles).
        /// While such a key and a region exist, Invalidate() is called at about 30Hz.
        /// </summary>
        public void SetAnimating(string key, bool animating)
        {
            if (string.IsNullOrEmpty(key)) return;
            bool changed = animating ? _animatingKeys.Add(key) : _animatingKeys.Remove(key);
            if (!changed) return;
            UpdateAnimTimer();
        }

        /// <summary>Calculate one combined region from all active regions and re-enable the engine.</summary>
        private void ApplyRegions()
        {
            // With no regions left, the animation timer stops first, then rendering is handed back
            // to the view.
            if (_regions.Count == 0)
            {
                UpdateAnimTimer();
                DisableEngine();
                return;
            }
            bool first = true;
            float minX = 0, minY = 0, minZ = 0, maxX = 0, maxY = 0, maxZ = 0;
            // Takes the union of the boxes: regions spanning 0..10 and 5..20 on X give 0..20.
            foreach (BoundingBox3 b in _regions.Values)
            {
                if (first)
                {
                    minX = b.Min.X; minY = b.Min.Y; minZ = b.Min.Z;
                    maxX = b.Max.X; maxY = b.Max.Y; maxZ = b.Max.Z;
                    first = false;
                }
                else
                {
                    if (b.Min.X < minX) minX = b.Min.X;
                    if (b.Min.Y < minY) minY = b.Min.Y;
                    if (b.Min.Z < minZ) minZ = b.Min.Z;
                    if (b.Max.X > maxX) maxX = b.Max.X;
                    if (b.Max.Y > maxY) maxY = b.Max.Y;
                    if (b.Max.Z > maxZ) maxZ = b.Max.Z;
                }
            }
            // Re-enables with the new union on every region change, even when the box is
            // unchanged.
            EnableEngine(new BoundingBox3(minX, minY, minZ, maxX, maxY, maxZ));
            UpdateAnimTimer();
        }

        /// <summary>Start/stop the animation timer while effects exist and an animation region is present.</summary>
        private void UpdateAnimTimer()
        {
            // Ticks only while something animates and a region is active, since without a region
            // the callback is off.
            if (_animatingKeys.Count > 0 && _regions.Count > 0)
            {
                if (_animTimer == null)
                {
                    _animTimer = new System.Windows.Forms.Timer();
                    // 33 ms gives about 30 redraws per second. A Forms timer raises Tick on the
                    // thread running the message loop.
                    _animTimer.Interval = 33; // Around 30Hz.
                    _animTimer.Tick += delegate { Invalidate(); };
                }
                _animTimer.Enabled = true;
            }
            else if (_animTimer != null)
            {
                _animTimer.Enabled = false;
            }
        }

        private void EnableEngine(BoundingBox3 bounds)
        {
            if (_core == null) return;
            try
            {
                // Stored before the view call, so the context fallback holds the new union even if
                // that call throws.
                _bounds = bounds;
                if (_handler == null) _handler = OnExternalRendering;
                _core.ViewManager.View.EnableExternalRendering(_handler);
            }
            catch (Exception) { }
        }

        // Keep the scene bounds without world effects. ExternalRenderingContext.Bounds uses these when set.
        public void SetContentBounds(BoundingBox3 bounds)
        {
            // Once set, the content bounds replace the region union for every later callback;
            // nothing in this class clears the flag.
            _contentBounds = bounds;
            _hasContentBounds = true;
        }

        private void DisableEngine()
        {
            if (_core == null) return;
            try { _core.ViewManager.View.DisableExternalRendering(); }
            catch (Exception) { }
        }

        /// <summary>Request a redraw so external callbacks run.</summary>
        public void Invalidate()
        {
            if (_core == null) return;
            // The scale is refreshed before the redraw, so the next callback draws with the
            // current value.
            RefreshRenderScale();
            try
            {
                View v = _core.ViewManager.View;
                v.Shininess = v.Shininess; // Invalidate redraw.
            }
            catch (Exception) { }
        }

        /// <summary>Refresh the render scale used for layer line widths.</summary>
        public void RefreshRenderScale()
        {
            if (_core == null) { _renderScale = 1f; return; }
            try
            {
                float s = _core.ViewManager.ActiveView.RenderScale;
                // A zero, negative or failed read falls back to 1.
                _renderScale = s > 0f ? s : 1f;
            }
            catch { _renderScale = 1f; }
        }

        private void OnExternalRendering(ExternalRenderingEventArgs e)
        {
            IExternalRenderingLayer[] layers;
            lock (_layerLock)
            {
                if (_layers.Count == 0) return;
                // The layers are copied so drawing runs outside the lock, and AddLayer cannot
                // change the list being iterated.
                layers = _layers.ToArray();
            }

            // View/projection from the callback.
            ExternalRenderingContext ctx = new ExternalRenderingContext
            {
                FramebufferID = e.FramebufferID,
                Width = e.Width,
                Height = e.Height,
                RenderScale = _renderScale,
                ViewMatrix = ToGLMatrix(e.ViewMatrix),
                ProjectionMatrix = ToGLMatrix(e.ProjectionMatrix),
                Bounds = _hasContentBounds ? _contentBounds : _bounds
            };

            for (int i = 0; i < layers.Length; i++)
            {
                IExternalRenderingLayer layer = layers[i];
                if (layer == null || !layer.Enabled) continue;

                // Separate each layer's GL state and matrix side effects.
                GLNativeMethods.glPushAttrib(GLNativeMethods.GL_ALL_ATTRIB_BITS);
                // glPushAttrib does not save the matrix stacks, so both are pushed here. Each
                // layer starts from the callback's view and projection even if an earlier layer
                // replaced them.
                GLNativeMethods.glMatrixMode(GLNativeMethods.GL_PROJECTION);
                GLNativeMethods.glPushMatrix();
                GLNativeMethods.glLoadMatrixf(ctx.ProjectionMatrix);
                GLNativeMethods.glMatrixMode(GLNativeMethods.GL_MODELVIEW);
                GLNativeMethods.glPushMatrix();
                GLNativeMethods.glLoadMatrixf(ctx.ViewMatrix);
                try
                {
                    layer.OnDraw(ctx);
                }
                catch (Exception) { /* One bad layer must not stop following layers. */ }
                finally
                {
                    // Runs even when OnDraw throws, so every push is matched by a pop and the
                    // stacks do not grow per frame.
                    GLNativeMethods.glMatrixMode(GLNativeMethods.GL_PROJECTION);
                    GLNativeMethods.glPopMatrix();
                    GLNativeMethods.glMatrixMode(GLNativeMethods.GL_MODELVIEW);
                    GLNativeMethods.glPopMatrix();
                    GLNativeMethods.glPopAttrib();
                }
            }
        }

        /// <summary>Copy the 16 entries of a Matrix4 into a float array.</summary>
        public static float[] ToGLMatrix(Matrix4 matrix)
        {
            // A new array per call means a layer changing it cannot alter the source.
            // glLoadMatrixf reads the values column-major, and they are passed through in index
            // order.
            float[] m = new float[16];
            for (int i = 0; i < 16; i++) m[i] = matrix[i];
            return m;
        }
    }
}
