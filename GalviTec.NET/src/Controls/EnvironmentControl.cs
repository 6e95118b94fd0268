/*
 * Windows Forms panel that mirrors an EnvironmentManager's rendering settings (master switch,
 * floor grid, ground, water, sky, shadow) into checkboxes, preset combos, color buttons and height
 * spinners, and writes user edits back to it. Data flows two ways: SyncFromManager pulls the whole
 * manager state into the controls when the manager raises StateChanged, while each control handler
 * pushes one property back. One shared UpdateGuard is held whenever code, not the user, sets
 * control values, so the handlers ignore those changes instead of echoing them to the manager.
 * Subscriptions are made in Initialize and the StateChanged one is removed when the control is
 * disposed; callbacks that can arrive off the UI thread are re-posted with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Data;
    using GalviTec.NET.Manager;
    /// <summary>
    /// GalviTecControl의 EnvironmentManager를 다룰 수 있게 하는 부속 컨트롤.
    ///
    /// 노출 항목 (매니저 속성과 1:1):
    /// - Enabled           : 마스터 토글
    /// - FloorGridEnabled / GridLineColor / GridFaceColor / FloorHeight
    /// - GroundEnabled / GroundPreset / GroundTexture(파일) / GroundExtend
    /// - WaterEnabled / ShaderWaterEnabled / WaterHeight
    /// - SkyEnabled / ShadowEnabled / SkyPreset / SkyPanoramaFile
    /// </summary>
    [ToolboxItem(false)]
    public class EnvironmentControl : UserControl
    {
        /// <summary>
        /// Host control; stays null when the parameterless constructor is used, in which case Env
        /// is null and every handler returns early.
        /// </summary>
        internal GalviTecControl VIZCtrl { get; private set; }

        /// <summary>
        /// Re-resolved on every access through a null-conditional chain, so callers copy it to a
        /// local and check for null once.
        /// </summary>
        private EnvironmentManager Env
        {
            get { return VIZCtrl?.CoreCtrl?.View?.Environment; }
        }
        private GalviTec.Core CurrentCore
        {
            get
            {
                if (VIZCtrl == null || VIZCtrl.CoreCtrl == null) return null;
                return VIZCtrl.CoreCtrl.VIZCore;
            }
        }
        /// <summary>
        /// True when there is no host or the host reports its core disposed; RefreshHeightSpins,
        /// SyncFromManager and Teardown check it before touching the core or manager.
        /// </summary>
        private bool IsCoreReleased
        {
            get { return VIZCtrl == null || VIZCtrl.IsCoreDisposed; }
        }

        // 프리셋 인덱스: 지면 9 / 하늘 4 = 사용자 정의(파일 기반)
        private const int CustomGroundIndex = 9;
        /// <summary>
        /// These are the last items of the combo lists built in SetLanguage (ground presets at 0–8,
        /// sky presets at 0–3). Lower indices are cast straight to the preset enums, so item order
        /// must match enum order.
        /// </summary>
        private const int CustomSkyIndex = 4;

        // 프로그램적 UI 동기화 중 이벤트 되먹임 차단
        private readonly UpdateGuard _syncGuard = new UpdateGuard();

        public EnvironmentControl() { InitializeComponent(); }

        /// <summary>
        /// InitializeComponent must run first so SetLanguage has controls and combos to fill;
        /// UpdateControlsEnabled then disables the groups because ckMaster starts unchecked.
        /// </summary>
        internal EnvironmentControl(GalviTecControl ctrl)
        {
            InitializeComponent();
            VIZCtrl = ctrl;
            SetLanguage();
            UpdateControlsEnabled();
            // 컨트롤 dispose 시 매니저 이벤트 구독 해지.
            this.Disposed += (s, e) => Teardown();
        }

        /// <summary>
        /// Dereferences VIZCtrl.CoreCtrl.Model directly, so it needs a host with a live core; until
        /// it runs, manager changes are not reflected in the UI.
        /// </summary>
        internal void Initialize()
        {
            // Each model open resets the height spinners' range and value to the new model's Z
            // extent.
            VIZCtrl.CoreCtrl.Model.OnModelOpenedEvent += (s, e) => RefreshHeightSpins();
            var env = Env;
            if (env != null) env.StateChanged += SyncFromManager;
        }

        /// <summary>
        /// Runs from the Disposed event; skips the unsubscribe once the core is released, since Env
        /// may no longer be reachable.
        /// </summary>
        private void Teardown()
        {
            if (IsCoreReleased) return;   // Core가 이미 해제됐으면 unsubscribe 시도 금지
            var env = Env;
            if (env != null) env.StateChanged -= SyncFromManager;
        }

        /// <summary>모델 로드 후 호출 — 지면 Z 범위를 스피너에 반영.</summary>
        private void RefreshHeightSpins()
        {
            if (this.IsDisposed || IsCoreReleased) return;
            // Events can arrive from a non-UI thread; the method re-posts itself to the UI thread
            // and returns, so the checks above run again there.
            if (this.InvokeRequired) { this.BeginInvoke((MethodInvoker)RefreshHeightSpins); return; }
            var core = CurrentCore;
            if (core == null || !core.IsFileOpened) return;

            BoundingBox3 bb = core.Scene.GetBoundingBox();
            // An invalid box (for example an empty scene) leaves both spinners unchanged.
            if (!bb.IsValid) return;

            // Both spinners start at the model's lowest Z; the Z length only sets the step size.
            SetupHeightSpin(numFloorHeight, bb.Min.Z, bb.LengthZ);
            SetupHeightSpin(numWaterHeight, bb.Min.Z, bb.LengthZ);
        }

        /// <summary>매니저 상태 변경(StateChanged) 시 UI를 동기화한다.</summary>
        private void SyncFromManager()
        {
            if (this.IsDisposed || IsCoreReleased) return;
            if (this.InvokeRequired) { this.BeginInvoke((MethodInvoker)SyncFromManager); return; }
            var env = Env;
            if (env == null) return;

            // 이벤트 되먹임 차단을 위해 using 블록이 값 할당 전체를 덮는다.
            using (_syncGuard.Begin())
            {

                ckMaster.Checked = env.Enabled;
                ckSky.Checked = env.SkyEnabled;
                ckGround.Checked = env.GroundEnabled;
                ckWater.Checked = env.WaterEnabled;
                ckShaderWater.Checked = env.ShaderWaterEnabled;
                ckFloorGrid.Checked = env.FloorGridEnabled;
                ckShadow.Checked = env.ShadowEnabled;

                // A custom texture file takes precedence over the enum: with a file set, index 9
                // is shown whatever GroundPreset holds.
                cboGroundPreset.SelectedIndex =
                    env.GroundTextureFile != null ? CustomGroundIndex : (int)env.GroundPreset;
                cboSkyPreset.SelectedIndex =
                    env.SkyPanoramaFile != null ? CustomSkyIndex : (int)env.SkyPreset;
                ckGroundExtend.Checked = env.GroundExtendEnabled;

                SetSpinValue(numFloorHeight, env.FloorHeight);
                SetSpinValue(numWaterHeight, env.WaterHeight);
                btnGridColor.BackColor = env.GridLineColor;
                btnFaceColor.BackColor = env.GridFaceColor;
            }
            // Outside the guard because it only reads ckMaster.Checked, which was just set from
            // env.Enabled.
            UpdateControlsEnabled();
        }

        /// <summary>마스터 토글(Enabled)에 따라 그룹 활성화 상태 갱신.</summary>
        private void UpdateControlsEnabled()
        {
            // Only the three groups follow the master switch; ckMaster itself stays usable so the
            // user can turn it back on.
            bool on = ckMaster.Checked;
            grpGround.Enabled = on;
            grpWater.Enabled = on;
            grpSky.Enabled = on;
        }

        internal void SetLanguage()
        {
            ckMaster.Text = LanguageManager.GetString("T01605", "환경 렌더링 사용");
            grpGround.Text = LanguageManager.GetString("T01606", "지면");
            grpWater.Text = LanguageManager.GetString("T01607", "물");
            grpSky.Text = LanguageManager.GetString("T01608", "하늘 / 그림자");
            ckFloorGrid.Text = LanguageManager.GetString("T01609", "바닥 격자");
            labGridColor.Text = LanguageManager.GetString("T01610", "선");
            labFaceColor.Text = LanguageManager.GetString("T01611", "면");
            labFloorHeight.Text = LanguageManager.GetString("T01612", "바닥 높이(Z)");
            ckWater.Text = LanguageManager.GetString("T01613", "해수면");
            labWaterHeight.Text = LanguageManager.GetString("T01614", "해수면 높이(Z)");
            ckSky.Text = LanguageManager.GetString("T01615", "하늘");
            ckShadow.Text = LanguageManager.GetString("T01616", "접지 그림자");
            ckGround.Text = LanguageManager.GetString("T01617", "지형 텍스처");
            ckGroundExtend.Text = LanguageManager.GetString("T01618", "확장");
            labGroundPreset.Text = LanguageManager.GetString("T01619", "프리셋");
            labSkyPreset.Text = LanguageManager.GetString("T01619", "프리셋");
            ckShaderWater.Text = LanguageManager.GetString("T01633", "쉐이더 수면 (고품질)");
            btnGroundTexture.Text = LanguageManager.GetString("T0778", "이미지 파일 열기");
            btnSkyPanorama.Text = LanguageManager.GetString("T0778", "이미지 파일 열기");

            // Items.Clear resets SelectedIndex to -1 and re-adding fires SelectedIndexChanged; the
            // guard keeps those from reaching the manager. The saved index is restored, and -1
            // (the first call from the constructor) becomes 0.
            using (_syncGuard.Begin())
            {
                int idx = cboGroundPreset.SelectedIndex;
                cboGroundPreset.Items.Clear();
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01620", "사막"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01621", "초원"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01622", "암반"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01623", "콘크리트"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01624", "아스팔트"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01625", "자갈"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01626", "흙"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01627", "벽돌 포장"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01628", "눈"));
                cboGroundPreset.Items.Add(LanguageManager.GetString("T01931", "사용자 정의"));
                cboGroundPreset.SelectedIndex = idx < 0 ? 0 : idx;

                int idx2 = cboSkyPreset.SelectedIndex;
                cboSkyPreset.Items.Clear();
                cboSkyPreset.Items.Add(LanguageManager.GetString("T01629", "맑음"));
                cboSkyPreset.Items.Add(LanguageManager.GetString("T01630", "약간 흐림"));
                cboSkyPreset.Items.Add(LanguageManager.GetString("T01631", "흐림"));
                cboSkyPreset.Items.Add(LanguageManager.GetString("T01632", "석양"));
                cboSkyPreset.Items.Add(LanguageManager.GetString("T01931", "사용자 정의"));
                cboSkyPreset.SelectedIndex = idx2 < 0 ? 0 : idx2;
            }
        }

        // ===== 이벤트 핸들러 =====

        /// <summary>마스터 토글(Enabled)을 매니저에 적용한다.</summary>
        private void ckMaster_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.Enabled = ckMaster.Checked;
            // The manager can hold a different value than requested; the checkbox is then reset to
            // the manager's value under the guard so this handler does not run again.
            if (env.Enabled != ckMaster.Checked) using (_syncGuard.Begin()) { ckMaster.Checked = env.Enabled; }
            UpdateControlsEnabled();
        }

        private void ckFloorGrid_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.FloorGridEnabled = ckFloorGrid.Checked;
        }

        private void btnGridColor_Click(object sender, EventArgs e)
        {
            // Only a confirmed dialog continues; on cancel the button color and manager stay as
            // they were.
            if (!PickColor(btnGridColor)) return;
            var env = Env;
            if (env == null) return;

            env.GridLineColor = btnGridColor.BackColor;
        }

        private void btnFaceColor_Click(object sender, EventArgs e)
        {
            if (!PickColor(btnFaceColor)) return;
            var env = Env;
            if (env == null) return;

            env.GridFaceColor = btnFaceColor.BackColor;
        }

        /// <summary>ColorDialog를 열어 버튼 색상을 변경한다. 변경됐으면 true.</summary>
        private bool PickColor(Button button)
        {
            // The dialog opens on the current button color, so OK without a change still returns
            // true and re-applies the same color.
            using (var dlg = new ColorDialog())
            {
                dlg.Color = button.BackColor;
                dlg.FullOpen = true;
                if (dlg.ShowDialog(this) != DialogResult.OK) return false;
                button.BackColor = dlg.Color;
                return true;
            }
        }

        /// <summary>해수면 표시 토글(WaterEnabled)을 매니저에 적용한다.</summary>
        private void ckWater_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.WaterEnabled = ckWater.Checked;
        }

        /// <summary>하늘 표시 토글(SkyEnabled)을 매니저에 적용한다.</summary>
        private void ckSky_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.SkyEnabled = ckSky.Checked;
        }

        private void ckShadow_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.ShadowEnabled = ckShadow.Checked;
        }

        private void ckGround_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.GroundEnabled = ckGround.Checked;
        }

        private void ckGroundExtend_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.GroundExtendEnabled = ckGroundExtend.Checked;
        }

        private void cboGroundPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            int idx = cboGroundPreset.SelectedIndex;
            if (idx < 0) return;

            // Choosing "custom" opens a file dialog. If it is cancelled or SetGroundTexture
            // returns false, the combo is set back under the guard to what the manager holds:
            // index 9 if a texture file is still set, otherwise the current preset.
            if (idx == CustomGroundIndex)
            {
                // 사용자 정의: 이미지 파일을 골라 지면 텍스처로 적용
                if (!PickCustomImage(path => env.SetGroundTexture(path)))
                {
                    // 선택 취소/실패 시 이전 상태로 되돌림
                    using (_syncGuard.Begin())
                        cboGroundPreset.SelectedIndex =
                            env.GroundTextureFile != null ? CustomGroundIndex : (int)env.GroundPreset;
                }
                // Returning here keeps index 9 from being cast to a ground preset.
                return;
            }

            // Works only because items 0–8 are in enum order.
            env.GroundPreset = (EnvironmentGroundPreset)idx;
        }

        private void cboSkyPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            int idx = cboSkyPreset.SelectedIndex;
            if (idx < 0) return;

            if (idx == CustomSkyIndex)
            {
                // Same flow as the ground combo: on cancel or failure the combo returns to index 4
                // if a panorama file is still set, else the current sky preset.
                if (!PickCustomImage(path => env.SetSkyPanorama(path)))
                {
                    using (_syncGuard.Begin())
                        cboSkyPreset.SelectedIndex =
                            env.SkyPanoramaFile != null ? CustomSkyIndex : (int)env.SkyPreset;
                }
                return;
            }

            env.SkyPreset = (EnvironmentSkyPreset)idx;
        }

        private void btnGroundTexture_Click(object sender, EventArgs e)
        {
            var env = Env;
            if (env == null) return;
            // The apply result is ignored and this handler does not change the combo's selection.
            PickCustomImage(path => env.SetGroundTexture(path));
        }

        private void btnSkyPanorama_Click(object sender, EventArgs e)
        {
            var env = Env;
            if (env == null) return;
            PickCustomImage(path => env.SetSkyPanorama(path));
        }

        /// <summary>이미지 파일을 선택하고 apply(path)로 적용한다. 적용 결과를 반환(취소 시 false).</summary>
        private bool PickCustomImage(Func<string, bool> apply)
        {
            // Returns false on cancel; otherwise returns whatever apply reports for the chosen
            // path.
            using (var dlg = new OpenFileDialog())
            {
                dlg.Title = LanguageManager.GetString("T0778", "이미지 파일 열기");
                // WinForms filter format is "label|patterns", with patterns separated by
                // semicolons.
                dlg.Filter = LanguageManager.GetString("T0781", "이미지 파일") + " (*.bmp;*.jpg;*.jpeg;*.png)|*.bmp;*.jpg;*.jpeg;*.png";
                if (dlg.ShowDialog(this) != DialogResult.OK) return false;
                return apply(dlg.FileName);
            }
        }

        private void ckShaderWater_CheckedChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.ShaderWaterEnabled = ckShaderWater.Checked;
        }

        private void numFloorHeight_ValueChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            // If the conversion throws, the manager's current height is written back unchanged.
            env.FloorHeight = ToSingle(numFloorHeight, env.FloorHeight);
        }

        private void numWaterHeight_ValueChanged(object sender, EventArgs e)
        {
            if (_syncGuard.IsActive) return;
            var env = Env;
            if (env == null) return;

            env.WaterHeight = ToSingle(numWaterHeight, env.WaterHeight);
        }

        /// <summary>모델 Z 범위 기준으로 높이 스피너의 범위/증분/값을 설정한다.</summary>
        private void SetupHeightSpin(NumericUpDown spin, float zMin, float zLen)
        {
            // Setting Value below raises ValueChanged; the guard stops that from overwriting the
            // manager's FloorHeight or WaterHeight with the model's minimum Z.
            using (_syncGuard.Begin())
            {
                try
                {
                    spin.DecimalPlaces = 2;
                    // decimal 대입 OverflowException 방지 — 명시적 안전 범위.
                    spin.Minimum = new decimal(-1000000000);                 // -1e9
                    spin.Maximum = new decimal(1000000000);                  // +1e9

                    // 증분은 로컬 변수로 계산해 안전 범위를 확인한 뒤 1회 대입한다.
                    double incD = Math.Max(Math.Abs((double)zLen) / 20.0, 1.0);
                    if (double.IsNaN(incD) || double.IsInfinity(incD) || incD > 1e9) incD = 1.0;
                    spin.Increment = (decimal)incD;

                    // Value: - 1e9 ~ 1e9 클램프
                    double v = zMin;
                    if (double.IsNaN(v) || double.IsInfinity(v)) v = 0.0;
                    if (v < -1e9) v = -1e9;
                    if (v > 1e9) v = 1e9;
                    spin.Value = (decimal)v;
                }
                catch { /* 컨트롤 비정상 상태 — 무시 */ }
            }
        }

        /// <summary>
        /// Used when copying manager heights into the spinners. It clamps to the spinner's current
        /// range instead of letting an out-of-range assignment throw.
        /// </summary>
        private static void SetSpinValue(NumericUpDown spin, float value)
        {
            if (spin == null) return;
            // NaN/Infinity는 decimal로 변환할 수 없으므로 무시
            if (float.IsNaN(value) || float.IsInfinity(value)) return;
            try
            {
                // A float beyond decimal's range (about 7.9e28) throws here; the catch keeps the
                // spinner's previous value.
                decimal d = (decimal)value;
                // 스피너 범위로 클램프해 대입
                if (d < spin.Minimum) d = spin.Minimum;
                if (d > spin.Maximum) d = spin.Maximum;
                spin.Value = d;
            }
            catch { /* Decimal 오버/언더플로 — 무시(스피너는 이전 값 유지) */ }
        }

        /// <summary>
        /// Converts the spinner's decimal back to float for the manager, falling back to the
        /// caller's value if the conversion throws.
        /// </summary>
        private static float ToSingle(NumericUpDown spin, float fallback)
        {
            try { return (float)spin.Value; }
            catch { return fallback; }
        }

        // ===== 디자이너 코드 =====
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only the base disposal runs; the
            // child controls are disposed through the Controls collection.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private CheckBox ckMaster;
        private GroupBox grpGround;
        private CheckBox ckFloorGrid;
        private Label labGridColor;
        private Button btnGridColor;
        private Label labFaceColor;
        private Button btnFaceColor;
        private Label labFloorHeight;
        private NumericUpDown numFloorHeight;
        private CheckBox ckGround;
        private CheckBox ckGroundExtend;
        private Label labGroundPreset;
        private ComboBox cboGroundPreset;
        private Button btnGroundTexture;
        private GroupBox grpWater;
        private CheckBox ckWater;
        private CheckBox ckShaderWater;
        private Label labWaterHeight;
        private NumericUpDown numWaterHeight;
        private GroupBox grpSky;
        private CheckBox ckSky;
        private Label labSkyPreset;
        private ComboBox cboSkyPreset;
        private Button btnSkyPanorama;
        private CheckBox ckShadow;

        /// <summary>
        /// Designer layout. The Korean Text values here are replaced by SetLanguage in the internal
        /// constructor, and the spinner Minimum/Maximum arrays encode ±1,000,000,000 (int.MinValue
        /// sets the decimal's sign bit), matching SetupHeightSpin.
        /// </summary>
        private void InitializeComponent()
        {
            ckMaster = new CheckBox();
            grpGround = new GroupBox();
            ckFloorGrid = new CheckBox();
            labGridColor = new Label();
            btnGridColor = new Button();
            labFaceColor = new Label();
            btnFaceColor = new Button();
            labFloorHeight = new Label();
            numFloorHeight = new NumericUpDown();
            ckGround = new CheckBox();
            ckGroundExtend = new CheckBox();
            labGroundPreset = new Label();
            cboGroundPreset = new ComboBox();
            btnGroundTexture = new Button();
            grpWater = new GroupBox();
            ckWater = new CheckBox();
            ckShaderWater = new CheckBox();
            labWaterHeight = new Label();
            numWaterHeight = new NumericUpDown();
            grpSky = new GroupBox();
            ckSky = new CheckBox();
            labSkyPreset = new Label();
            cboSkyPreset = new ComboBox();
            btnSkyPanorama = new Button();
            ckShadow = new CheckBox();
            grpGround.SuspendLayout();
            grpWater.SuspendLayout();
            grpSky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numFloorHeight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numWaterHeight).BeginInit();
            SuspendLayout();
            // 
            // ckMaster
            // 
            ckMaster.AutoSize = true;
            ckMaster.Location = new Point(12, 12);
            ckMaster.Name = "ckMaster";
            ckMaster.Size = new Size(120, 16);
            ckMaster.TabIndex = 0;
            ckMaster.Text = "환경 렌더링 사용";
            ckMaster.UseVisualStyleBackColor = true;
            ckMaster.CheckedChanged += ckMaster_CheckedChanged;
            // 
            // grpGround
            // 
            grpGround.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            grpGround.Controls.Add(ckFloorGrid);
            grpGround.Controls.Add(labGridColor);
            grpGround.Controls.Add(btnGridColor);
            grpGround.Controls.Add(labFaceColor);
            grpGround.Controls.Add(btnFaceColor);
            grpGround.Controls.Add(labFloorHeight);
            grpGround.Controls.Add(numFloorHeight);
            grpGround.Controls.Add(ckGround);
            grpGround.Controls.Add(ckGroundExtend);
            grpGround.Controls.Add(labGroundPreset);
            grpGround.Controls.Add(cboGroundPreset);
            grpGround.Controls.Add(btnGroundTexture);
            grpGround.Location = new Point(8, 38);
            grpGround.Name = "grpGround";
            grpGround.Size = new Size(278, 186);
            grpGround.TabIndex = 1;
            grpGround.TabStop = false;
            grpGround.Text = "지면";
            // 
            // ckFloorGrid
            // 
            ckFloorGrid.AutoSize = true;
            ckFloorGrid.Location = new Point(10, 21);
            ckFloorGrid.Name = "ckFloorGrid";
            ckFloorGrid.Size = new Size(83, 16);
            ckFloorGrid.TabIndex = 0;
            ckFloorGrid.Text = "바닥 격자";
            ckFloorGrid.UseVisualStyleBackColor = true;
            ckFloorGrid.CheckedChanged += ckFloorGrid_CheckedChanged;
            // 
            // labGridColor
            // 
            labGridColor.AutoSize = true;
            labGridColor.Location = new Point(28, 50);
            labGridColor.Name = "labGridColor";
            labGridColor.Size = new Size(17, 12);
            labGridColor.TabIndex = 1;
            labGridColor.Text = "선";
            // 
            // btnGridColor
            // 
            btnGridColor.BackColor = Color.FromArgb(158, 168, 184);
            btnGridColor.Location = new Point(76, 45);
            btnGridColor.Name = "btnGridColor";
            btnGridColor.Size = new Size(38, 22);
            btnGridColor.TabIndex = 2;
            btnGridColor.UseVisualStyleBackColor = false;
            btnGridColor.Click += btnGridColor_Click;
            // 
            // labFaceColor
            // 
            labFaceColor.AutoSize = true;
            labFaceColor.Location = new Point(136, 50);
            labFaceColor.Name = "labFaceColor";
            labFaceColor.Size = new Size(17, 12);
            labFaceColor.TabIndex = 3;
            labFaceColor.Text = "면";
            // 
            // btnFaceColor
            // 
            btnFaceColor.BackColor = Color.FromArgb(240, 242, 247);
            btnFaceColor.Location = new Point(184, 45);
            btnFaceColor.Name = "btnFaceColor";
            btnFaceColor.Size = new Size(38, 22);
            btnFaceColor.TabIndex = 4;
            btnFaceColor.UseVisualStyleBackColor = false;
            btnFaceColor.Click += btnFaceColor_Click;
            // 
            // labFloorHeight
            // 
            labFloorHeight.AutoSize = true;
            labFloorHeight.Location = new Point(10, 79);
            labFloorHeight.Name = "labFloorHeight";
            labFloorHeight.Size = new Size(77, 12);
            labFloorHeight.TabIndex = 5;
            labFloorHeight.Text = "바닥 높이(Z)";
            // 
            // numFloorHeight
            // 
            numFloorHeight.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            numFloorHeight.DecimalPlaces = 2;
            numFloorHeight.Location = new Point(108, 75);
            numFloorHeight.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            numFloorHeight.Minimum = new decimal(new int[] { 1000000000, 0, 0, int.MinValue });
            numFloorHeight.Name = "numFloorHeight";
            numFloorHeight.Size = new Size(158, 21);
            numFloorHeight.TabIndex = 6;
            numFloorHeight.ValueChanged += numFloorHeight_ValueChanged;
            // 
            // ckGround
            // 
            ckGround.AutoSize = true;
            ckGround.Location = new Point(10, 104);
            ckGround.Name = "ckGround";
            ckGround.Size = new Size(95, 16);
            ckGround.TabIndex = 7;
            ckGround.Text = "지형 텍스처";
            ckGround.UseVisualStyleBackColor = true;
            ckGround.CheckedChanged += ckGround_CheckedChanged;
            // 
            // ckGroundExtend
            // 
            ckGroundExtend.AutoSize = true;
            ckGroundExtend.Location = new Point(168, 104);
            ckGroundExtend.Name = "ckGroundExtend";
            ckGroundExtend.Size = new Size(53, 16);
            ckGroundExtend.TabIndex = 8;
            ckGroundExtend.Text = "확장";
            ckGroundExtend.UseVisualStyleBackColor = true;
            ckGroundExtend.CheckedChanged += ckGroundExtend_CheckedChanged;
            // 
            // labGroundPreset
            // 
            labGroundPreset.AutoSize = true;
            labGroundPreset.Location = new Point(28, 132);
            labGroundPreset.Name = "labGroundPreset";
            labGroundPreset.Size = new Size(47, 12);
            labGroundPreset.TabIndex = 9;
            labGroundPreset.Text = "프리셋";
            // 
            // cboGroundPreset
            // 
            cboGroundPreset.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            cboGroundPreset.DropDownStyle = ComboBoxStyle.DropDownList;
            cboGroundPreset.FormattingEnabled = true;
            cboGroundPreset.Location = new Point(108, 128);
            cboGroundPreset.Name = "cboGroundPreset";
            cboGroundPreset.Size = new Size(158, 20);
            cboGroundPreset.TabIndex = 10;
            cboGroundPreset.SelectedIndexChanged += cboGroundPreset_SelectedIndexChanged;
            // 
            // btnGroundTexture
            // 
            btnGroundTexture.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            btnGroundTexture.Location = new Point(108, 152);
            btnGroundTexture.Name = "btnGroundTexture";
            btnGroundTexture.Size = new Size(158, 23);
            btnGroundTexture.TabIndex = 11;
            btnGroundTexture.Text = "이미지 파일 열기";
            btnGroundTexture.UseVisualStyleBackColor = true;
            btnGroundTexture.Click += btnGroundTexture_Click;
            // 
            // grpWater
            // 
            grpWater.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            grpWater.Controls.Add(ckWater);
            grpWater.Controls.Add(ckShaderWater);
            grpWater.Controls.Add(labWaterHeight);
            grpWater.Controls.Add(numWaterHeight);
            grpWater.Location = new Point(8, 232);
            grpWater.Name = "grpWater";
            grpWater.Size = new Size(278, 104);
            grpWater.TabIndex = 2;
            grpWater.TabStop = false;
            grpWater.Text = "물";
            // 
            // ckWater
            // 
            ckWater.AutoSize = true;
            ckWater.Location = new Point(10, 21);
            ckWater.Name = "ckWater";
            ckWater.Size = new Size(65, 16);
            ckWater.TabIndex = 0;
            ckWater.Text = "해수면";
            ckWater.UseVisualStyleBackColor = true;
            ckWater.CheckedChanged += ckWater_CheckedChanged;
            // 
            // ckShaderWater
            // 
            ckShaderWater.AutoSize = true;
            ckShaderWater.Location = new Point(10, 45);
            ckShaderWater.Name = "ckShaderWater";
            ckShaderWater.Size = new Size(139, 16);
            ckShaderWater.TabIndex = 1;
            ckShaderWater.Text = "쉐이더 수면 (고품질)";
            ckShaderWater.UseVisualStyleBackColor = true;
            ckShaderWater.CheckedChanged += ckShaderWater_CheckedChanged;
            // 
            // labWaterHeight
            // 
            labWaterHeight.AutoSize = true;
            labWaterHeight.Location = new Point(10, 74);
            labWaterHeight.Name = "labWaterHeight";
            labWaterHeight.Size = new Size(90, 12);
            labWaterHeight.TabIndex = 2;
            labWaterHeight.Text = "해수면 높이(Z)";
            // 
            // numWaterHeight
            // 
            numWaterHeight.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            numWaterHeight.DecimalPlaces = 2;
            numWaterHeight.Location = new Point(108, 70);
            numWaterHeight.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            numWaterHeight.Minimum = new decimal(new int[] { 1000000000, 0, 0, int.MinValue });
            numWaterHeight.Name = "numWaterHeight";
            numWaterHeight.Size = new Size(158, 21);
            numWaterHeight.TabIndex = 3;
            numWaterHeight.ValueChanged += numWaterHeight_ValueChanged;
            // 
            // grpSky
            // 
            grpSky.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            grpSky.Controls.Add(ckSky);
            grpSky.Controls.Add(labSkyPreset);
            grpSky.Controls.Add(cboSkyPreset);
            grpSky.Controls.Add(btnSkyPanorama);
            grpSky.Controls.Add(ckShadow);
            grpSky.Location = new Point(8, 344);
            grpSky.Name = "grpSky";
            grpSky.Size = new Size(278, 132);
            grpSky.TabIndex = 3;
            grpSky.TabStop = false;
            grpSky.Text = "하늘 / 그림자";
            // 
            // ckSky
            // 
            ckSky.AutoSize = true;
            ckSky.Location = new Point(10, 21);
            ckSky.Name = "ckSky";
            ckSky.Size = new Size(53, 16);
            ckSky.TabIndex = 0;
            ckSky.Text = "하늘";
            ckSky.UseVisualStyleBackColor = true;
            ckSky.CheckedChanged += ckSky_CheckedChanged;
            // 
            // labSkyPreset
            // 
            labSkyPreset.AutoSize = true;
            labSkyPreset.Location = new Point(28, 49);
            labSkyPreset.Name = "labSkyPreset";
            labSkyPreset.Size = new Size(47, 12);
            labSkyPreset.TabIndex = 1;
            labSkyPreset.Text = "프리셋";
            // 
            // cboSkyPreset
            // 
            cboSkyPreset.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            cboSkyPreset.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSkyPreset.FormattingEnabled = true;
            cboSkyPreset.Location = new Point(108, 45);
            cboSkyPreset.Name = "cboSkyPreset";
            cboSkyPreset.Size = new Size(158, 20);
            cboSkyPreset.TabIndex = 2;
            cboSkyPreset.SelectedIndexChanged += cboSkyPreset_SelectedIndexChanged;
            // 
            // btnSkyPanorama
            // 
            btnSkyPanorama.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            btnSkyPanorama.Location = new Point(108, 69);
            btnSkyPanorama.Name = "btnSkyPanorama";
            btnSkyPanorama.Size = new Size(158, 23);
            btnSkyPanorama.TabIndex = 3;
            btnSkyPanorama.Text = "이미지 파일 열기";
            btnSkyPanorama.UseVisualStyleBackColor = true;
            btnSkyPanorama.Click += btnSkyPanorama_Click;
            // 
            // ckShadow
            // 
            ckShadow.AutoSize = true;
            ckShadow.Location = new Point(10, 100);
            ckShadow.Name = "ckShadow";
            ckShadow.Size = new Size(89, 16);
            ckShadow.TabIndex = 3;
            ckShadow.Text = "접지 그림자";
            ckShadow.UseVisualStyleBackColor = true;
            ckShadow.CheckedChanged += ckShadow_CheckedChanged;
            // 
            // EnvironmentControl
            // 
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Controls.Add(ckMaster);
            Controls.Add(grpGround);
            Controls.Add(grpWater);
            Controls.Add(grpSky);
            Name = "EnvironmentControl";
            Size = new Size(294, 486);
            grpGround.ResumeLayout(false);
            grpGround.PerformLayout();
            grpWater.ResumeLayout(false);
            grpWater.PerformLayout();
            grpSky.ResumeLayout(false);
            grpSky.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numFloorHeight).EndInit();
            ((System.ComponentModel.ISupportInitialize)numWaterHeight).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
