/*
 * Drives six rendering layers (sky, textured ground, plane water, shader water, floor grid and
 * contact shadow) that are attached to the viewer's external rendering host. Settings live in
 * private fields and reach the layers only through Apply. The layers are added to the host once,
 * on the first successful enable. After that, turning the environment on or off only sets or
 * removes one named region, whose bounds are the model bounds grown to contain the sky. Each
 * public setter stores its value and re-applies or toggles the matching layer only while enabled
 * and while the core is alive. It then raises StateChanged in every case. A model open resets
 * heights and re-applies, turning the environment off if that fails. A model close removes the
 * region.
 */
using System;
using System.Drawing;
using System.IO;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Rendering;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// 3D actor 环境氛围管理器（简易拍摄台）：天空 + 柔和地面 + （默认关闭的）静态水面。
    /// 未启用时不注册任何图层。
    /// </summary>
    public class EnvironmentManager : ManagerBase
    {
        // ------------------------------------------------------------------
        // Fields
        // ------------------------------------------------------------------
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Master switch. The per-layer flags below are remembered while it is off and pushed to
        /// the layers by Apply when it turns on. All of them start false, so enabling alone shows
        /// no layer until at least one flag is set.
        /// </summary>
        private bool _Enabled;
        private bool _SkyEnabled;
        private bool _GroundEnabled;
        private bool _WaterEnabled;
        private bool _ShaderWaterEnabled;
        private bool _FloorGridEnabled;
        private bool _ShadowEnabled;
        /// <summary>
        /// These presets are used only while the matching custom image path below is null.
        /// </summary>
        private EnvironmentGroundPreset _GroundPreset = EnvironmentGroundPreset.Sand;
        private EnvironmentSkyPreset _SkyPreset = EnvironmentSkyPreset.Clear;
        /// <summary>
        /// NaN is passed through to the layers unchanged. Both heights are reset to NaN on every
        /// model open, so a manual height does not carry over to the next model.
        /// </summary>
        private float _FloorHeight = float.NaN;
        private float _WaterHeight = float.NaN;

        /// <summary>
        /// When false, Apply gives the ground and grid an extent factor of 0. When true, it gives
        /// them GroundExtent.
        /// </summary>
        private bool _GroundExtendEnabled = false;
        /// <summary>
        /// Kept as Color and converted in Apply to 0–1 floats, e.g. R 158 becomes 158/255 ≈ 0.62.
        /// The getters return these same literals when VIZCore is null.
        /// </summary>
        private Color _GridLineColor = Color.FromArgb(158, 168, 184);
        private Color _GridFaceColor = Color.FromArgb(240, 242, 247);
        /// <summary>
        /// Null means the preset is used. A path is stored only after SetGroundTexture or
        /// SetSkyPanorama has decoded the file, and it then takes priority in Apply.
        /// </summary>
        private string _CustomGroundTexture = null;
        private string _CustomSkyPanorama = null;

        /// <summary>
        /// Single region and animation key owned by this manager. Enable, disable, model open and
        /// model close all address it.
        /// </summary>
        private const string RegionKey = "environment";
        /// <summary>
        /// Water always gets 80. Ground and grid get 60 only when ground extension is on.
        /// </summary>
        private const double GroundExtent = 60.0;
        private const double WaterExtent = 80.0;

        // ------------------------------------------------------------------
        // Layers
        // ------------------------------------------------------------------
        private readonly EquirectangularSkyLayer _Sky = new EquirectangularSkyLayer();
        /// <summary>
        /// The layer objects live as long as the manager. Their Enabled flags are rewritten both by
        /// Apply and by the per-layer setters.
        /// </summary>
        private readonly TexturedGroundLayer _Ground = new TexturedGroundLayer();
        private readonly WaterPlaneLayer _Water = new WaterPlaneLayer();
        private readonly ShaderWaterLayer _ShaderWater = new ShaderWaterLayer();
        private readonly FloorGridLayer _FloorGrid = new FloorGridLayer();
        private readonly ContactShadowLayer _Shadow = new ContactShadowLayer();
        /// <summary>
        /// Set once EnsureLayers has a host. It is never cleared here, so layers are added at most
        /// once.
        /// </summary>
        private bool _LayersRegistered;

        /// <summary>
        /// Raised after any public setting change or model open, on the thread that made the
        /// change. It carries no arguments, so subscribers read the properties back.
        /// </summary>
        internal event Action StateChanged;

        private void FireStateChanged()
        {
            if (StateChanged != null) StateChanged();
        }

        // ==================================================================
        // Construction / Lifecycle
        // ==================================================================

        internal EnvironmentManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            // Stored before subscribing, because both handlers read VIZCtrl.
            VIZCtrl = ctrl;

            // Model events may arrive off the UI thread, so each handler re-posts itself to the
            // control's thread.
            ctrl.CoreCtrl.Model.OnModelOpenedEvent += (s, e) => OnModelOpened();
            ctrl.CoreCtrl.Model.OnIModelClosedEvent += (s, e) => OnModelClosed();
        }

        private ExternalRenderingHost Host
        {
            // Yields null if any link in the chain is null. Every host call therefore goes through
            // ?. or an early return.
            get { return VIZCtrl?.CoreCtrl?.View?.GetExternalHost(); }
        }

        /// <summary>Core C++ 已釋放或 VIZCtrl 已斷開（Dispose 後）時為 true。</summary>
        private bool IsCoreReleased
        {
            get { return VIZCtrl == null || VIZCtrl.IsCoreDisposed; }
        }

        private void OnModelOpened()
        {
            // After the core is released nothing is touched, not even the marshaling call.
            if (IsCoreReleased) return;
            if (VIZCtrl.InvokeRequired)
            {
                // Queues the same method on the UI thread and returns. The real work runs in that
                // second call, where InvokeRequired is false.
                VIZCtrl.BeginInvoke(new System.Windows.Forms.MethodInvoker(OnModelOpened));
                return;
            }

            _FloorHeight = float.NaN;
            _WaterHeight = float.NaN;
            if (_Enabled)
            {
                // If the new model cannot be applied (no file open, no host, invalid bounds), the
                // environment switches itself off and drops its region so sky bounds from the old
                // model do not linger. UpdateAnimating then sees _Enabled false and stops
                // animation.
                if (!Apply())
                {
                    _Enabled = false;
                    Host?.RemoveRegion(RegionKey);
                }
                UpdateAnimating();
                Host?.Invalidate();
            }
            // Fires even when disabled, so listeners can pick up the heights that were reset to
            // NaN.
            FireStateChanged();
        }

        private void OnModelClosed()
        {
            if (IsCoreReleased) return;
            if (VIZCtrl.InvokeRequired)
            {
                VIZCtrl.BeginInvoke(new System.Windows.Forms.MethodInvoker(OnModelClosed));
                return;
            }

            // Leaves _Enabled and the layer registration untouched, so the next model open
            // re-applies the environment automatically.
            Host?.RemoveRegion(RegionKey);
            Host?.SetAnimating(RegionKey, false);
        }

        private void EnsureLayers()
        {
            // Idempotent. If no host is available yet, nothing is recorded and the next enable
            // tries again.
            if (_LayersRegistered) return;
            ExternalRenderingHost host = Host;
            if (host == null) return;

            host.AddLayer(_Sky);
            host.AddLayer(_Ground);
            host.AddLayer(_Water);
            host.AddLayer(_ShaderWater);
            host.AddLayer(_FloorGrid);
            host.AddLayer(_Shadow);
            _LayersRegistered = true;
        }

        /// <summary>依当前模型与设置重算高度、贴图与范围。无模型/Bounds 无效时回报 false。</summary>
        private bool Apply()
        {
            // Each guard returns false before any layer is modified, so a failed Apply leaves the
            // layers as they were.
            if (VIZCore == null) return false;
            if (!IsFileOpenedSafe()) return false;
            ExternalRenderingHost host = Host;
            if (host == null) return false;
            BoundingBox3 aabb = VIZCore.Scene.GetBoundingBox();
            if (!aabb.IsValid) return false;

            // 高度（NaN = 依 Bounds 底部自動計算）
            _FloorGrid.FloorHeight = _FloorHeight;
            _Shadow.FloorHeight = _FloorHeight;
            _Ground.FloorHeight = _FloorHeight;
            _Water.WaterHeight = _WaterHeight;
            _ShaderWater.WaterHeight = _WaterHeight;

            // 地面線/面顔色
            _FloorGrid.LineR = _GridLineColor.R / 255f;
            _FloorGrid.LineG = _GridLineColor.G / 255f;
            _FloorGrid.LineB = _GridLineColor.B / 255f;
            _FloorGrid.BaseR = _GridFaceColor.R / 255f;
            _FloorGrid.BaseG = _GridFaceColor.G / 255f;
            _FloorGrid.BaseB = _GridFaceColor.B / 255f;

            // 贴图：自訂圖 > 預設貼圖
            if (_CustomGroundTexture != null)
                _Ground.SetCustomTexture(_CustomGroundTexture);
            else
                _Ground.SetPreset((int)_GroundPreset);

            // 全景天空：自訂圖 > 預設
            if (_CustomSkyPanorama != null)
                _Sky.SetPanoramaFile(_CustomSkyPanorama);
            else
                _Sky.SetPanorama(SkyFile(_SkyPreset));

            // Either 60 or 0, stored as double. The 0f literal is widened.
            double groundExtent = _GroundExtendEnabled ? GroundExtent : 0f;

            _Ground.ExtentFactor = groundExtent;
            _FloorGrid.ExtentFactor = groundExtent;
            _Water.ExtentFactor = WaterExtent;
            _ShaderWater.ExtentFactor = WaterExtent;

            // The host gets the raw model bounds. Only the region below uses the enlarged sky
            // bounds.
            host.SetContentBounds(aabb);

            // sky 是唯一超出 contentBounds 的圖層 → 必须只放大 sky singleton 的 aabb。
            double size = Math.Max(aabb.LengthX, Math.Max(aabb.LengthY, aabb.LengthZ));
            BoundingBox3 skyBounds = aabb;
            skyBounds.Expand((float)(size > 0 ? size * 85.0 : 10000));

            // Enable flags are pushed after textures, extents and bounds are set.
            _Sky.Enabled = _SkyEnabled;
            _Ground.Enabled = _GroundEnabled;
            _Water.Enabled = _WaterEnabled;
            _ShaderWater.Enabled = _ShaderWaterEnabled;
            _FloorGrid.Enabled = _FloorGridEnabled;
            _Shadow.Enabled = _ShadowEnabled;
            // The region is set on every successful Apply, so re-applying after a setting change
            // also refreshes the sky bounds.
            host.SetRegion(RegionKey, skyBounds);
            return true;
        }

        private void UpdateAnimating()
        {
            // True only when both the master switch and shader water are on. Every layer setter
            // calls this, but only ShaderWaterEnabled can change its result.
            Host?.SetAnimating(RegionKey, _Enabled && _ShaderWaterEnabled);
        }

        private static string SkyFile(EnvironmentSkyPreset preset)
        {
            // Clear and any preset not listed fall through to the default file.
            switch (preset)
            {
                case EnvironmentSkyPreset.PartlyCloudy:
                    return "SKY_PANORAMA.png";
                case EnvironmentSkyPreset.Overcast:
                    return "SKY_OVERCAST.png";
                case EnvironmentSkyPreset.Sunset:
                    return "SKY_SUNSET.png";
                default:
                    return "SKY_CLEAR.png";
            }
        }

        // ==================================================================
        // Public API
        // ==================================================================

        public bool Enabled
        {
            get { return VIZCore != null && _Enabled; }
            set
            {
                if (VIZCore == null) return;
                // Each guard returns silently, leaving _Enabled false and firing no event. Layers
                // are registered before Apply so that the flags it sets land on layers already
                // attached to the host.
                if (value)
                {
                    if (_Enabled) return;
                    if (IsCoreReleased) return;
                    if (!VIZCore.IsFileOpened) return;
                    EnsureLayers();
                    if (!Apply()) return;
                    _Enabled = true;
                    UpdateAnimating();
                    Host?.Invalidate();
                    FireStateChanged();
                }
                else
                {
                    // The flag is cleared even after the core is released. Host calls are skipped
                    // in that case, but StateChanged still fires.
                    if (!_Enabled) return;
                    _Enabled = false;
                    if (!IsCoreReleased)
                    { Host?.RemoveRegion(RegionKey); Host?.SetAnimating(RegionKey, false); Host?.Invalidate(); }
                    FireStateChanged();
                }
            }
        }

        /// <summary>
        /// The six per-layer setters share one pattern: store the value, then, only while enabled,
        /// flip that one layer's flag and invalidate. No full Apply is done.
        /// </summary>
        public bool SkyEnabled
        {
            get { return VIZCore != null && _SkyEnabled; }
            set
            {
                if (VIZCore == null) return;
                if (_SkyEnabled == value) return;
                _SkyEnabled = value;
                if (_Enabled && !IsCoreReleased) { _Sky.Enabled = value; UpdateAnimating(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public bool GroundEnabled
        {
            get { return VIZCore != null && _GroundEnabled; }
            set
            {
                if (VIZCore == null) return;
                if (_GroundEnabled == value) return;
                _GroundEnabled = value;
                if (_Enabled && !IsCoreReleased) { _Ground.Enabled = value; UpdateAnimating(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public bool WaterEnabled
        {
            get { return VIZCore != null && _WaterEnabled; }
            set
            {
                if (VIZCore == null) return;
                if (_WaterEnabled == value) return;
                _WaterEnabled = value;
                if (_Enabled && !IsCoreReleased) { _Water.Enabled = value; UpdateAnimating(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public bool ShaderWaterEnabled
        {
            get { return VIZCore != null && _ShaderWaterEnabled; }
            set
            {
                if (VIZCore == null) return;
                if (_ShaderWaterEnabled == value) return;
                _ShaderWaterEnabled = value;
                if (_Enabled && !IsCoreReleased) { _ShaderWater.Enabled = value; UpdateAnimating(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public bool FloorGridEnabled
        {
            get { return VIZCore != null && _FloorGridEnabled; }
            set
            {
                if (VIZCore == null) return;
                if (_FloorGridEnabled == value) return;
                _FloorGridEnabled = value;
                if (_Enabled && !IsCoreReleased) { _FloorGrid.Enabled = value; UpdateAnimating(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public bool ShadowEnabled
        {
            get { return VIZCore != null && _ShadowEnabled; }
            set
            {
                if (VIZCore == null) return;
                if (_ShadowEnabled == value) return;
                _ShadowEnabled = value;
                if (_Enabled && !IsCoreReleased) { _Shadow.Enabled = value; UpdateAnimating(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        /// <summary>
        /// 地板高度。NaN = 自動（Bounds 模型類最低點）。設為數值可手動定位。
        /// </summary>
        public float FloorHeight
        {
            get { return VIZCore == null ? float.NaN : _FloorHeight; }
            set
            {
                if (VIZCore == null) return;
                // Equals is used instead of == so that setting NaN while it is already NaN counts
                // as no change. With ==, NaN never equals NaN and every such write would re-apply.
                if (value.Equals(_FloorHeight)) return;
                _FloorHeight = value;
                // The result of Apply is not checked. If Apply fails, the field holds the new
                // value while the layers keep their previous one.
                if (_Enabled && !IsCoreReleased) { Apply(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public float WaterHeight
        {
            get { return VIZCore == null ? float.NaN : _WaterHeight; }
            set
            {
                if (VIZCore == null) return;
                if (value.Equals(_WaterHeight)) return;
                _WaterHeight = value;
                if (_Enabled && !IsCoreReleased) { Apply(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public EnvironmentGroundPreset GroundPreset
        {
            get { return VIZCore == null ? EnvironmentGroundPreset.Sand : _GroundPreset; }
            set
            {
                if (VIZCore == null) return;
                // Picking the same preset still proceeds while a custom texture is set, so it
                // serves to drop the custom texture and return to the preset.
                if (_GroundPreset == value && _CustomGroundTexture == null) return;
                _GroundPreset = value;
                _CustomGroundTexture = null; // 切換預設 → 取消自訂貼圖
                if (_Enabled && !IsCoreReleased) { Apply(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public EnvironmentSkyPreset SkyPreset
        {
            get { return VIZCore == null ? EnvironmentSkyPreset.Clear : _SkyPreset; }
            set
            {
                if (VIZCore == null) return;
                if (_SkyPreset == value && _CustomSkyPanorama == null) return;
                _SkyPreset = value;
                _CustomSkyPanorama = null; // 切換預設 → 取消自訂全景
                if (_Enabled && !IsCoreReleased) { Apply(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public Color GridLineColor
        {
            get { return VIZCore == null ? Color.FromArgb(158, 168, 184) : _GridLineColor; }
            set
            {
                if (VIZCore == null) return;
                // System.Drawing.Color equality also compares named-color state, so a named color
                // and the same ARGB value are treated as different and trigger a re-apply.
                if (_GridLineColor == value) return;
                _GridLineColor = value;
                if (_Enabled && !IsCoreReleased) { Apply(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public Color GridFaceColor
        {
            get { return VIZCore == null ? Color.FromArgb(240, 242, 247) : _GridFaceColor; }
            set
            {
                if (VIZCore == null) return;
                if (_GridFaceColor == value) return;
                _GridFaceColor = value;
                if (_Enabled && !IsCoreReleased) { Apply(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        /// <summary>
        /// Extents are set only inside Apply, so this toggle needs a full Apply rather than a layer
        /// flag.
        /// </summary>
        public bool GroundExtendEnabled
        {
            get { return VIZCore != null && _GroundExtendEnabled; }
            set
            {
                if (VIZCore == null) return;
                if (_GroundExtendEnabled == value) return;
                _GroundExtendEnabled = value;
                if (_Enabled && !IsCoreReleased) { Apply(); Host?.Invalidate(); }
                FireStateChanged();
            }
        }

        public string GroundTextureFile
        {
            // Null while a preset is in use. It is cleared again by setting GroundPreset.
            get { return VIZCore == null ? null : _CustomGroundTexture; }
        }

        public string SkyPanoramaFile
        {
            get { return VIZCore == null ? null : _CustomSkyPanorama; }
        }

        /// <summary>
        /// 自訂地面貼圖：指定本機圖檔路徑；要回到預設貼圖請設定 GroundPreset。
        /// 路徑為空、檔案不存在或無法解碼回報 false。
        /// </summary>
        public bool SetGroundTexture(string filePath)
        {
            if (VIZCore == null) return false;
            // The image is decoded once and disposed at once, purely as a check. Only the path is
            // stored, and the layer loads it in Apply. Any exception returns false and leaves the
            // field unchanged.
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath)) return false;
            try { using (Bitmap test = new Bitmap(filePath)) { } }
            catch { return false; }

            // Stored even while disabled, so it takes effect on the next enable.
            _CustomGroundTexture = filePath;
            if (_Enabled && !IsCoreReleased)
            {
                Apply();
                Host?.Invalidate();
            }
            FireStateChanged();
            return true;
        }

        /// <summary>
        /// 自訂全景天空貼圖：指定本機圖檔路徑；要回到預設全景請設定 SkyPreset。
        /// 路徑為空、檔案不存在或無法解碼回報 false。
        /// </summary>
        public bool SetSkyPanorama(string filePath)
        {
            if (VIZCore == null) return false;
            // Same check as for the ground texture: an empty path, a missing file or a decode
            // failure returns false with nothing stored.
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(filePath)) return false;
            try { using (Bitmap test = new Bitmap(filePath)) { } }
            catch { return false; }

            // A stored path replaces the sky preset until SkyPreset is set again.
            _CustomSkyPanorama = filePath;
            if (_Enabled && !IsCoreReleased)
            {
                Apply();
                Host?.Invalidate();
            }
            FireStateChanged();
            return true;
        }
    }
}
