/*
 * Dialog that lets the user edit the timeline's visible start and end time and the total animation
 * length, all shown in seconds. The constructor builds the controls and then fills the text boxes
 * from the TimelineRender it receives. OK parses the texts back into ticks, writes them to the
 * render's time scaler and animation, and closes the form. Cancel only closes it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GalviTec.NET.Controls.Timeline
{
    using GalviTec.NET.Manager;
    internal class AnimationTimeDialog : Form, ILocalizable
    {
        /// <summary>
        /// InitControl reads from this render and btnOK_Click writes back to it, so the constructor
        /// assigns it before calling InitControl.
        /// </summary>
        public TimelineRender render;

        /// <summary>
        /// Set by btnOK_Click from the parsed text, in DateTime ticks of 100 ns, so 2.5 s becomes
        /// 25,000,000.
        /// </summary>
        public long StartTimeTick;
        public long EndTimeTick;
        public long AnimationTimeTick;
        public AnimationTimeDialog(TimelineRender ctrl)
        {
            // Must run before InitControl, which writes into the text boxes created here.
            InitializeComponent();
            this.Icon = Properties.Resources.VIZZARDX;
            render = ctrl;

            InitControl();
        }

        protected override void OnLoad(EventArgs e) { base.OnLoad(e); ThemeApplier.Apply(this, ThemeApplier.Current); }

        public void InitControl()
        {
            // Ticks are divided by 10,000,000 ticks per second and shown with one decimal, e.g.
            // 15,000,000 ticks shows as "1.5".
            txtStartTime.Text = ((float)render.timeScaler.ViewStartTime.Ticks / 10000000).ToString("0.0");
            txtEndTime.Text = ((float)render.timeScaler.ViewEndTime.Ticks / 10000000).ToString("0.0");

            long minTick = -1;
            long maxTick = -1;
            render.GetMinMaxTickFromAllLaneItem(out minTick, out maxTick);
            // The length box is filled only when the returned minimum is not negative, and it
            // shows the maximum tick in seconds, not maximum minus minimum.
            if (minTick >= 0)
            {
                txtAnimationWidth.Text = ((float)maxTick / 10000000).ToString("0.0");
            }
        }



        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Start and end share one try block, so if either text fails to parse, SetViewTime
                // is not reached and the view range stays as it was; the length block below still
                // runs on its own.
                StartTimeTick = Convert.ToInt64(float.Parse(txtStartTime.Text) * 10000000);
                EndTimeTick = Convert.ToInt64(float.Parse(txtEndTime.Text) * 10000000);
                render.timeScaler.SetViewTime(new DateTime(StartTimeTick), new DateTime(EndTimeTick));
            }
            catch (Exception)
            {

            }
            try
            {
                // Seconds times 10,000,000 gives ticks, e.g. "3.0" gives 30,000,000, which is
                // handed to ReSetAnimation.
                AnimationTimeTick = Convert.ToInt64(float.Parse(txtAnimationWidth.Text) * 10000000);
                render.ReSetAnimation(AnimationTimeTick);
            }
            catch (Exception)
            {
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableMain;
        private Label lblStart;
        private TextBox txtStartTime;
        private Label lblEnd;
        private TextBox txtEndTime;
        private Label lblLength;
        private TextBox txtAnimationWidth;
        private FlowLayoutPanel pnlButtons;
        private Button btnCancel;
        private Button btnOK;

        private void InitializeComponent()
        {
            tableMain = new TableLayoutPanel();
            lblStart = new Label();
            txtStartTime = new TextBox();
            lblEnd = new Label();
            txtEndTime = new TextBox();
            lblLength = new Label();
            txtAnimationWidth = new TextBox();
            pnlButtons = new FlowLayoutPanel();
            btnCancel = new Button();
            btnOK = new Button();
            tableMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            
            tableMain.ColumnCount = 2;
            tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMain.Controls.Add(lblStart, 0, 0);
            tableMain.Controls.Add(txtStartTime, 1, 0);
            tableMain.Controls.Add(lblEnd, 0, 1);
            tableMain.Controls.Add(txtEndTime, 1, 1);
            tableMain.Controls.Add(lblLength, 0, 2);
            tableMain.Controls.Add(txtAnimationWidth, 1, 2);
            tableMain.Dock = DockStyle.Top;
            tableMain.Location = new Point(0, 0);
            tableMain.Name = "tableMain";
            tableMain.Padding = new Padding(8);
            tableMain.RowCount = 3;
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 33F));
            tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 34F));
            tableMain.Size = new Size(280, 90);
            tableMain.TabIndex = 0;
            
            lblStart.Dock = DockStyle.Fill;
            lblStart.Location = new Point(11, 8);
            lblStart.Name = "lblStart";
            lblStart.Size = new Size(104, 24);
            lblStart.TabIndex = 0;
            lblStart.Text = "시작 시간(초)";
            lblStart.TextAlign = ContentAlignment.MiddleLeft;
            
            txtStartTime.Dock = DockStyle.Fill;
            txtStartTime.Location = new Point(121, 11);
            txtStartTime.Name = "txtStartTime";
            txtStartTime.Size = new Size(148, 21);
            txtStartTime.TabIndex = 1;
            
            lblEnd.Dock = DockStyle.Fill;
            lblEnd.Location = new Point(11, 32);
            lblEnd.Name = "lblEnd";
            lblEnd.Size = new Size(104, 24);
            lblEnd.TabIndex = 2;
            lblEnd.Text = "종료 시간(초)";
            lblEnd.TextAlign = ContentAlignment.MiddleLeft;
            
            txtEndTime.Dock = DockStyle.Fill;
            txtEndTime.Location = new Point(121, 35);
            txtEndTime.Name = "txtEndTime";
            txtEndTime.Size = new Size(148, 21);
            txtEndTime.TabIndex = 3;
            
            lblLength.Dock = DockStyle.Fill;
            lblLength.Location = new Point(11, 56);
            lblLength.Name = "lblLength";
            lblLength.Size = new Size(104, 26);
            lblLength.TabIndex = 4;
            lblLength.Text = "총 시간(초)";
            lblLength.TextAlign = ContentAlignment.MiddleLeft;
            
            txtAnimationWidth.Dock = DockStyle.Fill;
            txtAnimationWidth.Location = new Point(121, 59);
            txtAnimationWidth.Name = "txtAnimationWidth";
            txtAnimationWidth.Size = new Size(148, 21);
            txtAnimationWidth.TabIndex = 5;
            
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Location = new Point(0, 94);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Padding = new Padding(6);
            pnlButtons.Size = new Size(280, 38);
            pnlButtons.TabIndex = 1;
            
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(193, 9);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(72, 24);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "취소";
            btnCancel.Click += btnCancel_Click;
            
            btnOK.Location = new Point(115, 9);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(72, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "확인";
            btnOK.Click += btnOK_Click;
            
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(280, 132);
            Controls.Add(tableMain);
            Controls.Add(pnlButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AnimationTimeDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "시간 설정";
            tableMain.ResumeLayout(false);
            tableMain.PerformLayout();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        public void SetLanguage()
        {
            this.Text = LanguageManager.GetString("T01691", "시간 설정");

            this.lblStart.Text = LanguageManager.GetString("T01695", "시작 시간(초)");
            this.lblEnd.Text = LanguageManager.GetString("T01740", "종료 시간(초)");
            this.lblLength.Text = LanguageManager.GetString("T01746", "총 시간(초)");


            this.btnCancel.Text = LanguageManager.GetString("T0004", "취소");
            this.btnOK.Text = LanguageManager.GetString("T0002", "확인");
        }
        #endregion
    }
}
