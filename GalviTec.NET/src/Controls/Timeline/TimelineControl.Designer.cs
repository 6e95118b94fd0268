using System.Windows.Forms;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Controls.Timeline
{
    partial class TimelineControl
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseTimer();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.tsGroup = new System.Windows.Forms.ToolStrip();
            this.tsbAddGroup = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteGroup = new System.Windows.Forms.ToolStripButton();
            this.pnlGroupHeader = new System.Windows.Forms.Panel();
            this.groupList = new GroupListView();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbActionTranslation = new System.Windows.Forms.ToolStripButton();
            this.tsbActionRotation = new System.Windows.Forms.ToolStripButton();
            this.tsbActionLink = new System.Windows.Forms.ToolStripButton();
            this.tsbActionWire = new System.Windows.Forms.ToolStripButton();
            this.tsbActionVisibility = new System.Windows.Forms.ToolStripButton();
            this.tsbActionColor = new System.Windows.Forms.ToolStripButton();
            this.tsSepMain1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRewind = new System.Windows.Forms.ToolStripButton();
            this.tsbBeforeOneSecond = new System.Windows.Forms.ToolStripButton();
            this.tsbBeforeFrame = new System.Windows.Forms.ToolStripButton();
            this.tsbPlay = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tsbAfterFrame = new System.Windows.Forms.ToolStripButton();
            this.tsbAfterOneSecond = new System.Windows.Forms.ToolStripButton();
            this.tsbForward = new System.Windows.Forms.ToolStripButton();
            this.tsSepMain2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRepeat = new System.Windows.Forms.ToolStripButton();
            this.tsSepMain3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbMouseMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.miMouseSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.miMousePan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSepMain4 = new System.Windows.Forms.ToolStripSeparator();
            this.txtTimeCode = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSetTime = new System.Windows.Forms.ToolStripButton();
            this.timeScalerCanvas = new TimeScalerCanvasControl();
            this.timelineCanvas = new TimelineCanvasControl();
            this.cmsTimelineCanvas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSelectAllAction = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteAction = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteSelectTime = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteAllGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miRenameGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsGroupSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.miAddSelectedNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteAllNode = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.tsGroup.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.cmsTimelineCanvas.SuspendLayout();
            this.cmsGroup.SuspendLayout();

            this.SuspendLayout();

            splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitMain.Location = new System.Drawing.Point(0, 0);
            splitMain.Name = "splitMain";
            splitMain.Panel1.Controls.Add(this.groupList);
            splitMain.Panel1.Controls.Add(this.pnlGroupHeader);
            splitMain.Panel1.Controls.Add(this.tsGroup);
            splitMain.Panel1MinSize = 160;
            splitMain.Panel2.Controls.Add(this.timelineCanvas);
            splitMain.Panel2.Controls.Add(this.timeScalerCanvas);
            splitMain.Panel2.Controls.Add(this.tsMain);
            splitMain.Panel2MinSize = 400;
            splitMain.Size = new System.Drawing.Size(900, 360);
            splitMain.SplitterDistance = 260;
            splitMain.TabIndex = 0;

            #region tsGroup
            this.tsGroup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.tsbAddGroup,
                this.tsbDeleteGroup
            });
            this.tsGroup.Location = new System.Drawing.Point(0, 0);
            this.tsGroup.Name = "tsGroup";
            this.tsGroup.Size = new System.Drawing.Size(260, 25);
            this.tsGroup.TabIndex = 0;

            this.tsbAddGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbAddGroup.Image = global::GalviTec.NET.Properties.Resources.Command_Add_16x16;
            this.tsbAddGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddGroup.Name = "tsbAddGroup";
            this.tsbAddGroup.Size = new System.Drawing.Size(75, 22);
            this.tsbAddGroup.Text = "그룹추가";

            this.tsbDeleteGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbDeleteGroup.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            this.tsbDeleteGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteGroup.Name = "tsbDeleteGroup";
            this.tsbDeleteGroup.Size = new System.Drawing.Size(75, 22);
            this.tsbDeleteGroup.Text = "그룹삭제";
            #endregion

            #region pnlGroupHeader
            this.pnlGroupHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGroupHeader.Location = new System.Drawing.Point(0, 25);
            this.pnlGroupHeader.MaximumSize = new System.Drawing.Size(0, 20);
            this.pnlGroupHeader.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlGroupHeader.Name = "pnlGroupHeader";
            this.pnlGroupHeader.Size = new System.Drawing.Size(260, 20);
            this.pnlGroupHeader.TabIndex = 1;
            this.pnlGroupHeader.Text = "그룹";
            #endregion

            #region groupList
            this.groupList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupList.Location = new System.Drawing.Point(0, 45);
            this.groupList.Name = "groupList";
            this.groupList.Size = new System.Drawing.Size(260, 315);
            this.groupList.TabIndex = 2;
            #endregion

            #region tsMain
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.tsbActionTranslation,
                this.tsbActionRotation,
                this.tsbActionLink,
                this.tsbActionWire,
                this.tsbActionVisibility,
                this.tsbActionColor,
                this.tsSepMain1,
                this.tsbRewind,
                this.tsbBeforeOneSecond,
                this.tsbBeforeFrame,
                this.tsbPlay,
                this.tsbStop,
                this.tsbAfterFrame,
                this.tsbAfterOneSecond,
                this.tsbForward,
                this.tsSepMain2,
                this.tsbRepeat,
                this.tsSepMain3,
                this.tsbMouseMode,
                this.tsSepMain4,
                this.txtTimeCode,
                this.tsbSetTime
            });
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(636, 25);
            this.tsMain.TabIndex = 0;

            this.tsbActionTranslation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbActionTranslation.Image = global::GalviTec.NET.Properties.Resources.Transform_Translate_16x16;
            this.tsbActionTranslation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActionTranslation.Name = "tsbActionTranslation";
            this.tsbActionTranslation.Size = new System.Drawing.Size(59, 22);
            this.tsbActionTranslation.Text = "이동";
            this.tsbActionTranslation.ToolTipText = "이동 액션 추가";

            this.tsbActionRotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbActionRotation.Image = global::GalviTec.NET.Properties.Resources.Transform_Rotate_16x16;
            this.tsbActionRotation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActionRotation.Name = "tsbActionRotation";
            this.tsbActionRotation.Size = new System.Drawing.Size(59, 22);
            this.tsbActionRotation.Text = "회전";
            this.tsbActionRotation.ToolTipText = "회전 액션 추가";

            this.tsbActionLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbActionLink.Image = global::GalviTec.NET.Properties.Resources.Animation_LinkAction_16x16;
            this.tsbActionLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActionLink.Name = "tsbActionLink";
            this.tsbActionLink.Size = new System.Drawing.Size(59, 22);
            this.tsbActionLink.Text = "연결";
            this.tsbActionLink.ToolTipText = "연결 액션 추가";

            this.tsbActionWire.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbActionWire.Image = global::GalviTec.NET.Properties.Resources.Animation_WireAction_16x16;
            this.tsbActionWire.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActionWire.Name = "tsbActionWire";
            this.tsbActionWire.Size = new System.Drawing.Size(73, 22);
            this.tsbActionWire.Text = "와이어";
            this.tsbActionWire.ToolTipText = "와이어 액션 추가";

            this.tsbActionVisibility.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbActionVisibility.Image = global::GalviTec.NET.Properties.Resources.Command_Show_16x16;
            this.tsbActionVisibility.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActionVisibility.Name = "tsbActionVisibility";
            this.tsbActionVisibility.Size = new System.Drawing.Size(73, 22);
            this.tsbActionVisibility.Text = "가시성";
            this.tsbActionVisibility.ToolTipText = "가시성 액션 추가";

            this.tsbActionColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.tsbActionColor.Image = global::GalviTec.NET.Properties.Resources.Appearance_SetColor_16x16;
            this.tsbActionColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActionColor.Name = "tsbActionColor";
            this.tsbActionColor.Size = new System.Drawing.Size(59, 22);
            this.tsbActionColor.Text = "색상";
            this.tsbActionColor.ToolTipText = "색상 액션 추가";

            this.tsbRewind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRewind.Image = global::GalviTec.NET.Properties.Resources.First_16x16;
            this.tsbRewind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRewind.Name = "tsbRewind";
            this.tsbRewind.Size = new System.Drawing.Size(23, 22);
            this.tsbRewind.Text = "되감기";
            this.tsbRewind.ToolTipText = "되감기";

            this.tsbBeforeOneSecond.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBeforeOneSecond.Image = global::GalviTec.NET.Properties.Resources.Animation_StepBackwardSecond_16x16;
            this.tsbBeforeOneSecond.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBeforeOneSecond.Name = "tsbBeforeOneSecond";
            this.tsbBeforeOneSecond.Size = new System.Drawing.Size(23, 22);
            this.tsbBeforeOneSecond.Text = "1초 전";
            this.tsbBeforeOneSecond.ToolTipText = "1초 전";

            this.tsbBeforeFrame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBeforeFrame.Image = global::GalviTec.NET.Properties.Resources.Animation_StepBackward_16x16;
            this.tsbBeforeFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBeforeFrame.Name = "tsbBeforeFrame";
            this.tsbBeforeFrame.Size = new System.Drawing.Size(23, 22);
            this.tsbBeforeFrame.Text = "이전 프레임";
            this.tsbBeforeFrame.ToolTipText = "이전 프레임";

            this.tsbPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPlay.Image = global::GalviTec.NET.Properties.Resources.Command_Start_16x16;
            this.tsbPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPlay.Name = "tsbPlay";
            this.tsbPlay.Size = new System.Drawing.Size(23, 22);
            this.tsbPlay.Text = "시작";
            this.tsbPlay.ToolTipText = "시작";

            this.tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStop.Image = global::GalviTec.NET.Properties.Resources.Command_Stop_16x16;
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(23, 22);
            this.tsbStop.Text = "정지";
            this.tsbStop.ToolTipText = "정지";

            this.tsbAfterFrame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAfterFrame.Image = global::GalviTec.NET.Properties.Resources.Animation_StepForward_16x16;
            this.tsbAfterFrame.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAfterFrame.Name = "tsbAfterFrame";
            this.tsbAfterFrame.Size = new System.Drawing.Size(23, 22);
            this.tsbAfterFrame.Text = "다음 프레임";
            this.tsbAfterFrame.ToolTipText = "다음 프레임";

            this.tsbAfterOneSecond.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAfterOneSecond.Image = global::GalviTec.NET.Properties.Resources.Animation_StepForwardSecond_16x16;
            this.tsbAfterOneSecond.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAfterOneSecond.Name = "tsbAfterOneSecond";
            this.tsbAfterOneSecond.Size = new System.Drawing.Size(23, 22);
            this.tsbAfterOneSecond.Text = "1초 후";
            this.tsbAfterOneSecond.ToolTipText = "1초 후";

            this.tsbForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbForward.Image = global::GalviTec.NET.Properties.Resources.Last_16x16;
            this.tsbForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbForward.Name = "tsbForward";
            this.tsbForward.Size = new System.Drawing.Size(23, 22);
            this.tsbForward.Text = "빨리감기";
            this.tsbForward.ToolTipText = "빨리감기";

            this.tsbRepeat.CheckOnClick = true;
            this.tsbRepeat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRepeat.Name = "tsbRepeat";
            this.tsbRepeat.Size = new System.Drawing.Size(63, 22);
            this.tsbRepeat.Text = "반복재생";
            this.tsbRepeat.ToolTipText = "반복재생";

            this.tsbMouseMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.miMouseSelect,
                this.miMousePan
            });
            this.tsbMouseMode.Name = "tsbMouseMode";
            this.tsbMouseMode.Size = new System.Drawing.Size(60, 22);
            this.tsbMouseMode.Text = "선택";

            this.miMouseSelect.Name = "miMouseSelect";
            this.miMouseSelect.Size = new System.Drawing.Size(98, 22);
            this.miMouseSelect.Text = "선택";
            this.miMousePan.Image = global::GalviTec.NET.Properties.Resources.Transform_ShowManipulator_16x16;
            this.miMousePan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miMousePan.Name = "miMousePan";
            this.miMousePan.Size = new System.Drawing.Size(98, 22);
            this.miMousePan.Text = "팬";

            this.txtTimeCode.AutoSize = false;
            this.txtTimeCode.Name = "txtTimeCode";
            this.txtTimeCode.Size = new System.Drawing.Size(90, 25);
            this.txtTimeCode.ToolTipText = "타임코드 (예: 10.20.30 → 10분 20초 30프레임)";

            this.tsbSetTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSetTime.Name = "tsbSetTime";
            this.tsbSetTime.Size = new System.Drawing.Size(63, 22);
            this.tsbSetTime.Text = "시간 설정";
            this.tsbSetTime.ToolTipText = "표시 구간/총 시간 설정";
            #endregion

            #region timeScalerCanvas
            this.timeScalerCanvas.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeScalerCanvas.Location = new System.Drawing.Point(0, 25);
            this.timeScalerCanvas.MaximumSize = new System.Drawing.Size(0, 20);
            this.timeScalerCanvas.MinimumSize = new System.Drawing.Size(0, 20);
            this.timeScalerCanvas.Name = "timeScalerCanvas";
            this.timeScalerCanvas.Size = new System.Drawing.Size(636, 20);
            this.timeScalerCanvas.TabIndex = 1;
            #endregion

            #region timelineCanvas
            this.timelineCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timelineCanvas.Location = new System.Drawing.Point(0, 45);
            this.timelineCanvas.Name = "timelineCanvas";
            this.timelineCanvas.Size = new System.Drawing.Size(636, 315);
            this.timelineCanvas.TabIndex = 2;
            #endregion

            #region cmsTimelineCanvas
            this.cmsTimelineCanvas.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.miSelectAllAction,
                this.miDeleteAction,
                this.miDeleteSelectTime
            });
            this.cmsTimelineCanvas.Name = "cmsTimelineCanvas";
            this.cmsTimelineCanvas.Size = new System.Drawing.Size(181, 70);

            this.miSelectAllAction.Name = "miSelectAllAction";
            this.miSelectAllAction.Size = new System.Drawing.Size(180, 22);
            this.miSelectAllAction.Text = "전체 액션 선택하기";

            this.miDeleteAction.Name = "miDeleteAction";
            this.miDeleteAction.Size = new System.Drawing.Size(180, 22);
            this.miDeleteAction.Text = "액션 삭제하기";

            this.miDeleteSelectTime.Name = "miDeleteSelectTime";
            this.miDeleteSelectTime.Size = new System.Drawing.Size(180, 22);
            this.miDeleteSelectTime.Text = "선택 시간 삭제";
            this.miDeleteSelectTime.Visible = false;

            #endregion

            #region cmsGroup
            this.cmsGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.miAddGroup,
                this.miDeleteGroup,
                this.miDeleteAllGroup,
                this.miRenameGroup,
                this.cmsGroupSep1,
                this.miAddSelectedNodes,
                this.miDeleteAllNode
            });
            this.cmsGroup.Name = "cmsGroup";
            this.cmsGroup.Size = new System.Drawing.Size(161, 142);

            this.miAddGroup.Name = "miAddGroup";
            this.miAddGroup.Size = new System.Drawing.Size(160, 22);
            this.miAddGroup.Text = "그룹추가";

            this.miDeleteGroup.Name = "miDeleteGroup";
            this.miDeleteGroup.Size = new System.Drawing.Size(160, 22);
            this.miDeleteGroup.Text = "그룹삭제";

            this.miDeleteAllGroup.Name = "miDeleteAllGroup";
            this.miDeleteAllGroup.Size = new System.Drawing.Size(160, 22);
            this.miDeleteAllGroup.Text = "그룹 전체 삭제";

            this.miRenameGroup.Name = "miRenameGroup";
            this.miRenameGroup.Size = new System.Drawing.Size(160, 22);
            this.miRenameGroup.Text = "그룹 이름 변경";

            this.miAddSelectedNodes.Name = "miAddSelectedNodes";
            this.miAddSelectedNodes.Size = new System.Drawing.Size(160, 22);
            this.miAddSelectedNodes.Text = "선택노드 추가";

            this.miDeleteAllNode.Name = "miDeleteAllNode";
            this.miDeleteAllNode.Size = new System.Drawing.Size(160, 22);
            this.miDeleteAllNode.Text = "노드 전체 삭제";
            #endregion

            #region TimelineControl
            this.Controls.Add(this.splitMain);
            this.Name = "TimelineControl";
            this.Size = new System.Drawing.Size(900, 360);
            #endregion

            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.tsGroup.ResumeLayout(false);
            this.tsGroup.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.cmsTimelineCanvas.ResumeLayout(false);
            this.cmsGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void SetLanguage()
        {
            //스플리트 패널
            this.pnlGroupHeader.Text = LanguageManager.GetString("T01301", "그룹");
            this.pnlGroupHeader.Invalidate();

            //그룹 ToolStrip
            this.tsbAddGroup.Text = LanguageManager.GetString("T01657", "그룹추가");
            this.tsbDeleteGroup.Text = LanguageManager.GetString("T01655", "그룹삭제");

            //액션 ToolStrip
            this.tsbActionTranslation.Text = LanguageManager.GetString("T0138", "이동");
            this.tsbActionTranslation.ToolTipText = LanguageManager.GetString("T01732", "이동 액션 추가");
            this.tsbActionRotation.Text = LanguageManager.GetString("T0128", "회전");
            this.tsbActionRotation.ToolTipText = LanguageManager.GetString("T01754", "회전 액션 추가");
            this.tsbActionLink.Text = LanguageManager.GetString("C00048", "연결");
            this.tsbActionLink.ToolTipText = LanguageManager.GetString("T01717", "연결 액션 추가");
            this.tsbActionWire.Text = LanguageManager.GetString("T01720", "와이어");
            this.tsbActionWire.ToolTipText = LanguageManager.GetString("T01722", "와이어 액션 추가");
            this.tsbActionVisibility.Text = LanguageManager.GetString("T01642", "가시성");
            this.tsbActionVisibility.ToolTipText = LanguageManager.GetString("T01644", "가시성 액션 추가");
            this.tsbActionColor.Text = LanguageManager.GetString("T0108", "색상");
            this.tsbActionColor.ToolTipText = LanguageManager.GetString("T01682", "색상 액션 추가");

            //제어 ToolStrip
            this.tsbRewind.Text = LanguageManager.GetString("T01670", "되감기");
            this.tsbRewind.ToolTipText = LanguageManager.GetString("T01670", "되감기");
            this.tsbBeforeOneSecond.Text = LanguageManager.GetString("T01636", "1초 전");
            this.tsbBeforeOneSecond.ToolTipText = LanguageManager.GetString("T01636", "1초 전");
            this.tsbBeforeFrame.Text = LanguageManager.GetString("T01733", "이전 프레임");
            this.tsbBeforeFrame.ToolTipText = LanguageManager.GetString("T01733", "이전 프레임");
            this.tsbPlay.Text = LanguageManager.GetString("T01694", "시작");
            this.tsbPlay.ToolTipText = LanguageManager.GetString("T01694", "시작");
            this.tsbStop.Text = LanguageManager.GetString("T01739", "정지");
            this.tsbStop.ToolTipText = LanguageManager.GetString("T01739", "정지");
            this.tsbAfterFrame.Text = LanguageManager.GetString("T01669", "다음 프레임");
            this.tsbAfterFrame.ToolTipText = LanguageManager.GetString("T01669", "다음 프레임");
            this.tsbAfterOneSecond.Text = LanguageManager.GetString("T01637", "1초 후");
            this.tsbAfterOneSecond.ToolTipText = LanguageManager.GetString("T01637", "1초 후");
            this.tsbForward.Text = LanguageManager.GetString("T01677", "빨리감기");
            this.tsbForward.ToolTipText = LanguageManager.GetString("T01677", "빨리감기");
            this.tsbRepeat.Text = LanguageManager.GetString("T01672", "반복재생");
            this.tsbRepeat.ToolTipText = LanguageManager.GetString("T01672", "반복재생");
            this.tsbMouseMode.Text = LanguageManager.GetString("T0025", "선택");
            this.miMouseSelect.Text = LanguageManager.GetString("T0025", "선택");
            this.miMousePan.Text = LanguageManager.GetString("T01750", "팬");
            this.txtTimeCode.ToolTipText = LanguageManager.GetString("T01749", "타임코드 (예: 10.20.30 → 10분 20초 30프레임)");
            this.tsbSetTime.Text = LanguageManager.GetString("T01691", "시간 설정");
            this.tsbSetTime.ToolTipText = LanguageManager.GetString("T01751", "표시 구간/총 시간 설정");

            //캔버스 ContextMenu
            this.miSelectAllAction.Text = LanguageManager.GetString("T01738", "전체 액션 선택하기");
            this.miDeleteAction.Text = LanguageManager.GetString("T01711", "액션 삭제하기");
            this.miDeleteSelectTime.Text = LanguageManager.GetString("T01685", "선택 시간 삭제");

            //그룹 ContextMenu
            this.miAddGroup.Text = LanguageManager.GetString("T01657", "그룹추가");
            this.miDeleteGroup.Text = LanguageManager.GetString("T01655", "그룹삭제");
            this.miDeleteAllGroup.Text = LanguageManager.GetString("T01653", "그룹 전체 삭제");
            this.miRenameGroup.Text = LanguageManager.GetString("T0808", "그룹 이름 변경");
            this.miAddSelectedNodes.Text = LanguageManager.GetString("T01686", "선택노드 추가");
            this.miDeleteAllNode.Text = LanguageManager.GetString("T01662", "노드 전체 삭제");
        }
        #endregion

        SplitContainer splitMain;

        ToolStrip tsGroup;
        ToolStripButton tsbAddGroup;
        ToolStripButton tsbDeleteGroup;
        System.Windows.Forms.Panel pnlGroupHeader;
        GroupListView groupList;

        ToolStrip tsMain;
        ToolStripButton tsbActionTranslation;
        ToolStripButton tsbActionRotation;
        ToolStripButton tsbActionLink;
        ToolStripButton tsbActionWire;
        ToolStripButton tsbActionVisibility;
        ToolStripButton tsbActionColor;

        ToolStripSeparator tsSepMain1;
        ToolStripButton tsbRewind;
        ToolStripButton tsbBeforeOneSecond;
        ToolStripButton tsbBeforeFrame;
        ToolStripButton tsbPlay;
        ToolStripButton tsbStop;
        ToolStripButton tsbAfterFrame;
        ToolStripButton tsbAfterOneSecond;
        ToolStripButton tsbForward;

        ToolStripSeparator tsSepMain2;
        ToolStripButton tsbRepeat;

        ToolStripSeparator tsSepMain3;
        ToolStripDropDownButton tsbMouseMode;
        ToolStripMenuItem miMouseSelect;
        ToolStripMenuItem miMousePan;

        ToolStripSeparator tsSepMain4;
        ToolStripTextBox txtTimeCode;
        ToolStripButton tsbSetTime;

        private TimeScalerCanvasControl timeScalerCanvas;
        private TimelineCanvasControl timelineCanvas;

        private System.Windows.Forms.ContextMenuStrip cmsTimelineCanvas;
        private System.Windows.Forms.ToolStripMenuItem miSelectAllAction;
        private System.Windows.Forms.ToolStripMenuItem miDeleteAction;
        private System.Windows.Forms.ToolStripMenuItem miDeleteSelectTime;

        private System.Windows.Forms.ContextMenuStrip cmsGroup;
        private System.Windows.Forms.ToolStripMenuItem miAddGroup;
        private System.Windows.Forms.ToolStripMenuItem miDeleteGroup;
        private System.Windows.Forms.ToolStripMenuItem miDeleteAllGroup;
        private System.Windows.Forms.ToolStripMenuItem miRenameGroup;
        private System.Windows.Forms.ToolStripSeparator cmsGroupSep1;
        private System.Windows.Forms.ToolStripMenuItem miAddSelectedNodes;
        private System.Windows.Forms.ToolStripMenuItem miDeleteAllNode;
    }
}
