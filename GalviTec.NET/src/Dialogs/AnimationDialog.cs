/*
 * Hosts the animation editor: an animation control above a timeline in a vertical split, an
 * actions panel on the right, and a bottom bar with a close button. The constructor builds this
 * layout in code after the designer creates the bottom bar, then initializes the animation control
 * before handing it the actions panel. Closing by the user saves the window bounds and hides the
 * form instead of destroying it. The saved bounds are read back on the next construction. Language
 * changes re-apply localization until the form is disposed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Controls.Timeline;
using GalviTec.NET.Controls.Timeline.ActionPanels;
using GalviTec.NET.Event;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Dialogs
{
    internal class AnimationDialog : Form, ILocalizable
    {
        /// <summary>
        /// Child controls are created in the constructor, and only _animationCtrl is told about the
        /// actions panel, through InitializeActionsPanel.
        /// </summary>
        private AnimationControl _animationCtrl;
        private TimelineControl _timelineCtrl;
        private AnimationActionsPanelControl _actionsPanel;

        // INI 파일 섹션 이름
        private const string INI_SECTION = "AnimationDialog";
        // INI 파일 경로
        private readonly string _iniFilePath;

        private System.ComponentModel.IContainer components = null;
        private Panel pnlBottom;
        private Button buttonClose;

        internal GalviTecControl VIZCtrl { get; private set; }

        /// <summary>
        /// The layout is assembled here rather than in InitializeComponent. Only pnlBottom and
        /// buttonClose exist when InitializeComponent returns.
        /// </summary>
        internal AnimationDialog(GalviTecControl ctrl)
        {
            InitializeComponent();

            this.VIZCtrl = ctrl;

            // INI 경로 설정
            string userFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "JALRIREL\\GalviTec.NET");
            // The folder must exist before IniFile can create the INI file inside it.
            if (!Directory.Exists(userFolder))
            {
                Directory.CreateDirectory(userFolder);
            }
            _iniFilePath = Path.Combine(userFolder, "UserSetting.ini");

            // ── AnimationControl (상단) ──
            _animationCtrl = new AnimationControl();
            _animationCtrl.Dock = DockStyle.Fill;

            // ── TimelineControl (하단) ──
            _timelineCtrl = new TimelineControl();
            // The timeline gets the viewer control right after creation, before it is placed in
            // the split container.
            _timelineCtrl.Initialize(ctrl);
            _timelineCtrl.Dock = DockStyle.Fill;

            // ── SplitContainer 로 상하 배치 ──
            SplitContainer splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(_animationCtrl);
            splitContainer.Panel2.Controls.Add(_timelineCtrl);

            // ── 우측 Actions Panel ──
            _actionsPanel = new AnimationActionsPanelControl();
            _actionsPanel.Dock = DockStyle.Right;
            _actionsPanel.Width = 310;

            // splitContainer를 먼저 추가하고 BringToFront로 Fill 레이아웃 순서를 보장
            this.Controls.Add(splitContainer);
            // WinForms docks children from the back of the z-order to the front, so the Fill
            // control must be frontmost. That way it gets the space left after the right-docked
            // panel and the bottom panel have taken theirs.
            this.Controls.Add(_actionsPanel);
            splitContainer.BringToFront();

            // 하단 패널(버튼 포함)은 맨 아래에
            this.Controls.SetChildIndex(pnlBottom, this.Controls.Count - 1);

            // ── SplitContainer 구성 완료 후 거리 설정 ──
            // 상단 패널은 고정 크기 (분할선이 움직여도 고정)
            splitContainer.FixedPanel = FixedPanel.Panel1;
            // SplitterDistance 170 sits between Panel1MinSize 120 and the form height minus
            // Panel2MinSize. With Panel1 fixed, resizing the form changes only the timeline's
            // height.
            splitContainer.Panel1MinSize = 120;
            splitContainer.Panel2MinSize = 280;
            splitContainer.SplitterDistance = 170;

            // ── Initialize 순서 ──
            // 1) AnimationControl
            _animationCtrl.Initialize(ctrl);
            // 2) Actions Panel
            _animationCtrl.InitializeActionsPanel(_actionsPanel);

            Localizer.Apply(this);
            VIZCtrl.Language.LanguageCodeChanged += Language_LanguageCodeChanged;
            // The form is normally hidden rather than disposed, so this handler stays subscribed
            // for the form's whole life.
            this.Disposed += (s, e) => { VIZCtrl.Language.LanguageCodeChanged -= Language_LanguageCodeChanged; };

            // Shown 에서 다시 일괄 적용한다.
            Shown += (s, e) => { Localizer.Apply(this); };

            // ── 창 위치/크기 INI 복원 ──
            RestoreWindowBounds();
            // Bounds are saved on every close attempt, including the hidden ones. A user close is
            // cancelled and the form hidden, so the same instance can be shown again. Other close
            // reasons, such as application shutdown, are not cancelled.
            FormClosing += (s, e) =>
            {
                SaveWindowBounds();

                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            };

            // Dispose 시 구독 해제
            this.Disposed += (s, e) =>
            {
                // Lets the animation control detach its own subscriptions when the form is finally
                // disposed.
                _animationCtrl.UnsubscribeEvents();
            };
        }

        #region ■ 이벤트 핸들러
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Language_LanguageCodeChanged(object sender, EventArgs e)
        {
            Localizer.Apply(this);
        }
        #endregion

        #region ■ 창 위치 INI 저장/복원 (최소화 상태는 RestoreBounds 사용)

        /// <summary>
        /// Normal 상태면 자신의 Bounds, 그 외(최소화/최대화)일 때는 RestoreBounds 를 저장한다.
        /// </summary>
        private void SaveWindowBounds()
        {
            // RestoreBounds gives the normal-state rectangle when maximized or minimized, so
            // restoring never reopens at a maximized size.
            Rectangle rect = (this.WindowState == FormWindowState.Normal)
                ? this.Bounds
                : this.RestoreBounds;

            IniFile ini = new IniFile();
            ini[INI_SECTION]["Left"] = rect.Left;
            ini[INI_SECTION]["Top"] = rect.Top;
            ini[INI_SECTION]["Width"] = rect.Width;
            ini[INI_SECTION]["Height"] = rect.Height;
            ini.SaveSection(INI_SECTION, _iniFilePath);
        }

        /// <summary>
        /// INI 파일에서 창 위치/크기를 읽어 복원한다. 저장된 값이 없거나 유효하지 않으면 그대로 둔다.
        /// </summary>
        private void RestoreWindowBounds()
        {
            // int.MinValue marks a missing position because zero and negative coordinates are
            // valid on multi-monitor setups. A missing size reads as 0, which always fails the
            // MinimumSize check below.
            int left = ReadIniInt("Left", int.MinValue);
            int top = ReadIniInt("Top", int.MinValue);
            int width = ReadIniInt("Width", 0);
            int height = ReadIniInt("Height", 0);

            if (left == int.MinValue || top == int.MinValue)
                return;

            // With MinimumSize 940x620, a saved width of 800 leaves the designer size and
            // CenterParent start position in place.
            if (width < this.MinimumSize.Width || height < this.MinimumSize.Height)
                return;

            Rectangle saved = new Rectangle(left, top, width, height);

            // 어떤 모니터의 작업 영역과도 전혀 겹치지 않으면(모니터 구성 변경 등) 복원하지 않음
            bool visible = false;
            // Restores the window if any part of it overlaps some screen's working area. For
            // example, a window at left 3000 after a second monitor is removed matches no screen
            // and is skipped.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(saved))
                {
                    visible = true;
                    break;
                }
            }

            if (!visible)
                return;

            // Without Manual, the CenterParent start position would move the form when it is
            // shown, overriding the restored bounds.
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = saved;
        }

        /// <summary>
        /// Loads the INI file again on every call, so RestoreWindowBounds reads it four times.
        /// </summary>
        private int ReadIniInt(string key, int defaultValue)
        {
            // A missing key yields an empty value, which fails TryParse and returns defaultValue.
            IniFile ini = new IniFile();
            ini.Load(_iniFilePath, false);
            int value;
            if (int.TryParse(ini[INI_SECTION][key].ToString(), out value))
                return value;
            return defaultValue;
        }
        #endregion

        #region ■ ILocalizable 구현
        /// <summary>
        /// SetLanguage() — Language 구독 또는 ILocalizable 일괄 적용에서 호출된다.
        /// </summary>
        public void SetLanguage()
        {
            // Each string falls back to the given Korean text when the key is not found.
            this.Text = LanguageManager.GetString("T0069", "애니메이션");
            buttonClose.Text = LanguageManager.GetString("T0493", "닫기");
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

        /// <summary>
        /// buttonClose is the CancelButton, so Esc also runs buttonClose_Click, which closes the
        /// form and, for a user close, only hides it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationDialog));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.buttonClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 664);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1100, 36);
            this.pnlBottom.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(1013, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "닫기";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // AnimationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(940, 620);
            this.Name = "AnimationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "애니메이션";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
