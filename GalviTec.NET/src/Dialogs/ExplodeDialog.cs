/*
 * Lets the user tune and drive the explode view of the 3D model through the manager exposed as
 * VIZCtrl.Object3D.Explode. On construction, the manager's current setting and progress are copied
 * into the controls under a suppression flag. This keeps the change handlers from writing those
 * values straight back. Afterwards, any setting edit builds a fresh ExplodeSetting from the
 * controls and pushes it to the manager, re-activating it to preview live if it is active. The
 * trackbar sets progress and activates the manager on first use. Restore and model-close both
 * reset the UI to zero progress, and closing by the user only hides the form.
 */
using System;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Dialogs
{
    using ExplodeManager = GalviTec.NET.Manager.ExplodeManager;
    using ExplodeMode = GalviTec.NET.Data.ExplodeMode;
    /// <summary>
    /// 분해(Explode) 기능을 사용하는 다이얼로그.
    /// Setting 컨트롤로 모드(Radial/Directional), 방향축, 분해 거리 비율, 계층 감쇠를 조정하고
    /// ExplodeProgress 슬라이더로 진행도를 제어한다.
    /// </summary>
    internal class ExplodeDialog : Form
    {
        /// <summary>
        /// While true, Setting_Changed and trackProgress_Scroll return immediately. It is set
        /// around programmatic control updates, because ComboBox and NumericUpDown raise their
        /// change events for code-driven changes too.
        /// </summary>
        private bool _suppressSettingChanged = false;

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbSetting;
        private Label lblMode;
        private ComboBox cbMode;
        private Label lblDirection;
        private ComboBox cbDirection;
        private Label lblDistance;
        private NumericUpDown numDistance;
        private Label lblDecay;
        private NumericUpDown numDecay;
        private GroupBox gbProgress;
        private TrackBar trackProgress;
        private Label lblProgressValue;
        private Button btnRestore;
        private Button btnClose;

        internal GalviTecControl VIZCtrl { get; private set; }

        internal ExplodeDialog(GalviTecControl ctrl)
        {
            InitializeComponent();

            this.VIZCtrl = ctrl;

            // 이벤트
            cbMode.SelectedIndexChanged += Setting_Changed;
            cbDirection.SelectedIndexChanged += Setting_Changed;
            numDistance.ValueChanged += Setting_Changed;
            numDecay.ValueChanged += Setting_Changed;
            trackProgress.Scroll += trackProgress_Scroll;
            btnRestore.Click += btnRestore_Click;
            btnClose.Click += (s, e) => this.Close();
            // Hiding instead of closing keeps this instance, and its model-closed subscription,
            // alive for the next time it is shown.
            this.FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            };
            this.VIZCtrl.Model.OnIModelClosedEvent += Model_OnIModelClosedEvent;

            // 현재 ExplodeManager 설정을 UI에 동기화
            LoadSettingToUI();

            SetDialogLanguage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }


        #region ■ 언어 설정
        /// <summary>
        /// 다이얼로그의 다국어(언어팩) 문자열을 적용한다.
        /// </summary>
        internal void SetDialogLanguage()
        {
            // When no language pack is loaded, the designer's Korean text stays in place.
            if (!LanguageManager.IsLoaded())
                return;

            this.Text = LanguageManager.GetString("T01816", "분해");
            gbSetting.Text = LanguageManager.GetString("T01807", "분해 설정");
            lblMode.Text = LanguageManager.GetString("T01808", "모드");
            // Mode 콤보박스: index 0 = 반경, index 1 = 방향
            cbMode.Items[0] = LanguageManager.GetString("T01809", "반경");
            cbMode.Items[1] = LanguageManager.GetString("T01810", "방향");
            lblDirection.Text = LanguageManager.GetString("T01810", "방향");
            lblDistance.Text = LanguageManager.GetString("T01811", "분해 거리 비율");
            lblDecay.Text = LanguageManager.GetString("T01812", "계층 감쇠");
            gbProgress.Text = LanguageManager.GetString("T01813", "진행도");
            btnRestore.Text = LanguageManager.GetString("T01814", "복원");
            btnClose.Text = LanguageManager.GetString("T01815", "닫기");
        }
        #endregion


        #region ■ Setting ↔ UI 변환

        /// <summary>
        /// ExplodeManager의 현재 ExplodeSetting을 UI 컨트롤에 반영한다.
        /// Dialog 시작 시 호출.
        /// </summary>
        private void LoadSettingToUI()
        {
            // Set before any control is touched, and cleared in finally, so an exception while
            // reading the setting cannot leave the handlers muted.
            _suppressSettingChanged = true;
            try
            {
                ExplodeSetting setting = this.VIZCtrl.Object3D.Explode.GetExplodeSetting();

                // 모드
                cbMode.SelectedIndex = (setting.Mode == ExplodeMode.Directional) ? 1 : 0;

                // 방향 (X/Y/Z 중 하나로 표시)
                cbDirection.SelectedIndex = DirectionToIndex(setting.Direction);

                // numeric 수치는 Min/Max clamp
                numDistance.Value = ClampToRange(numDistance, setting.DistanceRatio);
                numDecay.Value = ClampToRange(numDecay, setting.LevelDistanceDecay);

                // 진행도 (0~100)
                int trackValue = (int)System.Math.Round(this.VIZCtrl.Object3D.Explode.ExplodeProgress * 100.0f);
                trackProgress.Value = System.Math.Max(trackProgress.Minimum, System.Math.Min(trackProgress.Maximum, trackValue));
                UpdateProgressLabel();

                // 방향은 Directional 모드에서만 활성화
                UpdateDirectionEnabled();
            }
            finally
            {
                _suppressSettingChanged = false;
            }
        }

        /// <summary>
        /// float 값을 NumericUpDown의 Minimum/Maximum 범위에 clamp하여 decimal로 반환한다.
        /// 범위 밖이거나 NaN/Infinity인 경우 Minimum/Maximum/Value로 안전하게 대체.
        /// </summary>
        private static decimal ClampToRange(NumericUpDown num, float value)
        {
            // NaN and Infinity keep the control's current value, which after InitializeComponent
            // is the designer default.
            if (float.IsNaN(value) || float.IsInfinity(value))
                return num.Value;

            decimal result;
            try
            {
                // Convert.ToDecimal throws OverflowException for floats beyond decimal's range,
                // and those also keep the current value.
                result = Convert.ToDecimal(value);
            }
            catch (OverflowException)
            {
                return num.Value;
            }

            // For example, a LevelDistanceDecay of 1.5 against numDecay's Maximum of 1 returns 1.
            if (result < num.Minimum) return num.Minimum;
            if (result > num.Maximum) return num.Maximum;
            return result;
        }

        /// <summary>
        /// UI 컨트롤의 현재 값을 모아 새 ExplodeSetting 인스턴스를 생성한다.
        /// </summary>
        private ExplodeSetting BuildSettingFromUI()
        {
            // Each call returns a new instance from the current control values. Any SelectedIndex
            // other than 1, including -1, maps to Radial.
            return new ExplodeSetting
            {
                Mode = (cbMode.SelectedIndex == 1) ? ExplodeMode.Directional : ExplodeMode.Radial,
                Direction = IndexToDirection(cbDirection.SelectedIndex),
                DistanceRatio = Convert.ToSingle(numDistance.Value),
                LevelDistanceDecay = Convert.ToSingle(numDecay.Value),
            };
        }

        /// <summary>
        /// Vector3D 방향을 콤보박스 인덱스로 변환한다.
        /// (0=X, 1=Y, 2=Z, Vector3D가 null 이거나 0 벡터성분이면 Z)
        /// </summary>
        private static int DirectionToIndex(Vector3D direction)
        {
            if (direction == null)
                return 2;

            // X is tested first and sign is dropped. For example, (0.2, -0.9, 0) gives 1 (Y),
            // (0.7, 0.7, 0) gives 0 (X), and (-1, 0, 0) also gives 0, so IndexToDirection turns it
            // back into +X.
            if (System.Math.Abs(direction.X) > 0.5f) return 0;
            if (System.Math.Abs(direction.Y) > 0.5f) return 1;
            return 2;
        }

        /// <summary>
        /// 콤보박스 인덱스를 Vector3D 방향으로 변환한다.
        /// </summary>
        private static Vector3D IndexToDirection(int index)
        {
            // Returns only unit vectors along the positive axes. Any index other than 0 or 1,
            // including -1, yields +Z.
            switch (index)
            {
                case 0: return new Vector3D(1.0f, 0.0f, 0.0f);  // X
                case 1: return new Vector3D(0.0f, 1.0f, 0.0f);  // Y
                default: return new Vector3D(0.0f, 0.0f, 1.0f); // Z
            }
        }

        /// <summary>
        /// 방향 콤보박스 활성화 상태를 모드에 맞춰 조정한다.
        /// </summary>
        private void UpdateDirectionEnabled()
        {
            cbDirection.Enabled = (cbMode.SelectedIndex == 1);
        }

        /// <summary>
        /// 진행도 라벨을 현재 트랙바 값으로 갱신한다.
        /// </summary>
        private void UpdateProgressLabel()
        {
            lblProgressValue.Text = string.Format("{0} %", trackProgress.Value);
        }
        #endregion


        #region ■ Utilities

        /// <summary>
        /// UI 컨트롤을 기본 상태(트랙바 0)로 되돌린다.
        /// </summary>
        internal void IClear()
        {
            // Only the trackbar and its label are reset here. Neither the manager's state nor the
            // setting controls change.
            _suppressSettingChanged = true;
            try
            {
                trackProgress.Value = 0;
                UpdateProgressLabel();
            }
            finally
            {
                _suppressSettingChanged = false;
            }
        }
        #endregion


        #region ■ Events

        /// <summary>
        /// 설정 컨트롤(모드/방향/거리/감쇠) 값이 변경되면 ExplodeManager에 반영한다.
        /// 분해가 활성 상태일 때 값 변경을 즉시 미리보기 반영하기 위해
        /// 비활성화→재설정→재활성화 사이클을 수행한다.
        /// </summary>
        private void Setting_Changed(object sender, EventArgs e)
        {
            if (_suppressSettingChanged)
                return;

            UpdateDirectionEnabled();

            ExplodeManager explode = this.VIZCtrl.Object3D.Explode;

            // When inactive, only the setting is stored, and it takes effect the next time the
            // trackbar activates the manager.
            if (!explode.IsActive)
            {
                explode.SetExplodeSetting(BuildSettingFromUI());
                return;
            }

            // 활성 상태에서의 미리보기 갱신:
            // 현재 진행도를 보존한 채 Deactivate→Setting 변경→Activate(재적용) 후
            // 보존한 진행도로 되돌린다.
            float savedProgress = explode.ExplodeProgress;
            explode.Deactivate(shouldRestore: false);
            explode.SetExplodeSetting(BuildSettingFromUI());
            explode.Activate();
            explode.ExplodeProgress = savedProgress;
            explode.Update();
        }

        /// <summary>
        /// 진행도 트랙바 이동 시 ExplodeManager.ExplodeProgress를 갱신하고 Update()를 호출한다.
        /// </summary>
        private void trackProgress_Scroll(object sender, EventArgs e)
        {
            if (_suppressSettingChanged)
                return;

            ExplodeManager explode = this.VIZCtrl.Object3D.Explode;

            // 분해가 비활성 상태이면 현재 설정으로 자동 활성화
            if (!explode.IsActive)
            {
                explode.SetExplodeSetting(BuildSettingFromUI());
                if (!explode.Activate())
                    return;
            }

            // Trackbar 0–100 maps to a 0–1 fraction. For example, 37 becomes 0.37, followed by
            // Update() to redraw.
            explode.ExplodeProgress = trackProgress.Value / 100.0f;
            explode.Update();
            UpdateProgressLabel();
        }

        /// <summary>
        /// 분해를 원상복원하고 UI를 기본 상태로 되돌린다.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            ExplodeManager explode = this.VIZCtrl.Object3D.Explode;
            if (explode.IsActive)
            {
                // Restore() runs first, so Deactivate is passed shouldRestore: false instead of
                // restoring a second time.
                explode.Restore();
                explode.Deactivate(shouldRestore: false);
            }

            IClear();
        }

        /// <summary>
        /// 모델이 닫히면 UI 상태를 초기화한다.
        /// </summary>
        private void Model_OnIModelClosedEvent(object sender, EventArgs e)
        {
            // The event may arrive after disposal or off the UI thread. Disposed forms are
            // ignored, and other threads are re-posted to the UI thread with BeginInvoke before
            // IClear touches the controls.
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => this.Model_OnIModelClosedEvent(sender, e)));
                return;
            }
            IClear();
        }
        #endregion


        #region ■ Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbSetting = new System.Windows.Forms.GroupBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.lblDirection = new System.Windows.Forms.Label();
            this.cbDirection = new System.Windows.Forms.ComboBox();
            this.lblDistance = new System.Windows.Forms.Label();
            this.numDistance = new System.Windows.Forms.NumericUpDown();
            this.lblDecay = new System.Windows.Forms.Label();
            this.numDecay = new System.Windows.Forms.NumericUpDown();
            this.gbProgress = new System.Windows.Forms.GroupBox();
            this.trackProgress = new System.Windows.Forms.TrackBar();
            this.lblProgressValue = new System.Windows.Forms.Label();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecay)).BeginInit();
            this.gbProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSetting
            // 
            this.gbSetting.Controls.Add(this.lblMode);
            this.gbSetting.Controls.Add(this.cbMode);
            this.gbSetting.Controls.Add(this.lblDirection);
            this.gbSetting.Controls.Add(this.cbDirection);
            this.gbSetting.Controls.Add(this.lblDistance);
            this.gbSetting.Controls.Add(this.numDistance);
            this.gbSetting.Controls.Add(this.lblDecay);
            this.gbSetting.Controls.Add(this.numDecay);
            this.gbSetting.Location = new System.Drawing.Point(12, 12);
            this.gbSetting.Name = "gbSetting";
            this.gbSetting.Size = new System.Drawing.Size(306, 150);
            this.gbSetting.TabIndex = 0;
            this.gbSetting.TabStop = false;
            this.gbSetting.Text = "분해 설정";
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(16, 28);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(33, 12);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "모드";
            // 
            // cbMode
            // 
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.FormattingEnabled = true;
            this.cbMode.Items.AddRange(new object[] {
            "반경",
            "방향"});
            this.cbMode.Location = new System.Drawing.Point(140, 25);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(150, 20);
            this.cbMode.TabIndex = 1;
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(16, 58);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(33, 12);
            this.lblDirection.TabIndex = 2;
            this.lblDirection.Text = "방향";
            // 
            // cbDirection
            // 
            this.cbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirection.FormattingEnabled = true;
            this.cbDirection.Items.AddRange(new object[] {
            "X",
            "Y",
            "Z"});
            this.cbDirection.Location = new System.Drawing.Point(140, 55);
            this.cbDirection.Name = "cbDirection";
            this.cbDirection.Size = new System.Drawing.Size(150, 20);
            this.cbDirection.TabIndex = 3;
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Location = new System.Drawing.Point(16, 88);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(89, 12);
            this.lblDistance.TabIndex = 4;
            this.lblDistance.Text = "분해 거리 비율";
            // 
            // numDistance
            // 
            this.numDistance.DecimalPlaces = 2;
            this.numDistance.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numDistance.Location = new System.Drawing.Point(140, 85);
            this.numDistance.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numDistance.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numDistance.Name = "numDistance";
            this.numDistance.Size = new System.Drawing.Size(150, 21);
            this.numDistance.TabIndex = 5;
            this.numDistance.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            // 
            // lblDecay
            // 
            this.lblDecay.AutoSize = true;
            this.lblDecay.Location = new System.Drawing.Point(16, 118);
            this.lblDecay.Name = "lblDecay";
            this.lblDecay.Size = new System.Drawing.Size(61, 12);
            this.lblDecay.TabIndex = 6;
            this.lblDecay.Text = "계층 감쇠";
            // 
            // numDecay
            // 
            this.numDecay.DecimalPlaces = 2;
            this.numDecay.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numDecay.Location = new System.Drawing.Point(140, 115);
            this.numDecay.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDecay.Name = "numDecay";
            this.numDecay.Size = new System.Drawing.Size(150, 21);
            this.numDecay.TabIndex = 7;
            this.numDecay.Value = new decimal(new int[] { 5, 0, 0, 65536 });
            // 
            // gbProgress
            // 
            this.gbProgress.Controls.Add(this.trackProgress);
            this.gbProgress.Controls.Add(this.lblProgressValue);
            this.gbProgress.Location = new System.Drawing.Point(12, 168);
            this.gbProgress.Name = "gbProgress";
            this.gbProgress.Size = new System.Drawing.Size(306, 72);
            this.gbProgress.TabIndex = 1;
            this.gbProgress.TabStop = false;
            this.gbProgress.Text = "진행도";
            // 
            // trackProgress
            // 
            this.trackProgress.Location = new System.Drawing.Point(10, 22);
            this.trackProgress.Maximum = 100;
            this.trackProgress.Name = "trackProgress";
            this.trackProgress.Size = new System.Drawing.Size(240, 45);
            this.trackProgress.TabIndex = 0;
            this.trackProgress.TickFrequency = 10;
            // 
            // lblProgressValue
            // 
            this.lblProgressValue.AutoSize = true;
            this.lblProgressValue.Location = new System.Drawing.Point(256, 32);
            this.lblProgressValue.Name = "lblProgressValue";
            this.lblProgressValue.Size = new System.Drawing.Size(29, 12);
            this.lblProgressValue.TabIndex = 1;
            this.lblProgressValue.Text = "0 %";
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(12, 252);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(100, 28);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "복원";
            this.btnRestore.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(218, 252);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "닫기";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // ExplodeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 292);
            this.Controls.Add(this.gbSetting);
            this.Controls.Add(this.gbProgress);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExplodeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "분해";
            this.gbSetting.ResumeLayout(false);
            this.gbSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecay)).EndInit();
            this.gbProgress.ResumeLayout(false);
            this.gbProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackProgress)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
