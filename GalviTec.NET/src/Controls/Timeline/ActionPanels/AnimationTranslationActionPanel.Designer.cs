namespace GalviTec.NET.Controls.Timeline.ActionPanels
{
    internal partial class AnimationTranslationActionPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            this.grpCommon = new System.Windows.Forms.GroupBox();
            this.tableCommon = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.numStartTime = new System.Windows.Forms.NumericUpDown();
            this.lblDuration = new System.Windows.Forms.Label();
            this.numDuration = new System.Windows.Forms.NumericUpDown();
            this.grpMove = new System.Windows.Forms.GroupBox();
            this.tableMove = new System.Windows.Forms.TableLayoutPanel();
            this.lblDirection = new System.Windows.Forms.Label();
            this.flowPreset = new System.Windows.Forms.FlowLayoutPanel();
            this.cbXplus = new System.Windows.Forms.CheckBox();
            this.cbYplus = new System.Windows.Forms.CheckBox();
            this.cbZplus = new System.Windows.Forms.CheckBox();
            this.cbXminus = new System.Windows.Forms.CheckBox();
            this.cbYminus = new System.Windows.Forms.CheckBox();
            this.cbZminus = new System.Windows.Forms.CheckBox();
            this.lblDistance = new System.Windows.Forms.Label();
            this.numDistance = new System.Windows.Forms.NumericUpDown();
            this.grpAdvance = new System.Windows.Forms.GroupBox();
            this.tableAdvance = new System.Windows.Forms.TableLayoutPanel();
            this.lblDirection2 = new System.Windows.Forms.Label();
            this.flowDir = new System.Windows.Forms.FlowLayoutPanel();
            this.numDirX = new System.Windows.Forms.NumericUpDown();
            this.numDirY = new System.Windows.Forms.NumericUpDown();
            this.numDirZ = new System.Windows.Forms.NumericUpDown();
            this.lblCoordSystem = new System.Windows.Forms.Label();
            this.flowCoord = new System.Windows.Forms.FlowLayoutPanel();
            this.rbCoordLocal = new System.Windows.Forms.RadioButton();
            this.rbCoordWorld = new System.Windows.Forms.RadioButton();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.grpCommon.SuspendLayout();
            this.tableCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).BeginInit();
            this.grpMove.SuspendLayout();
            this.tableMove.SuspendLayout();
            this.flowPreset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).BeginInit();
            this.grpAdvance.SuspendLayout();
            this.tableAdvance.SuspendLayout();
            this.flowDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDirX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDirY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDirZ)).BeginInit();
            this.flowCoord.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCommon
            // 
            this.grpCommon.Controls.Add(this.tableCommon);
            this.grpCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpCommon.Location = new System.Drawing.Point(6, 6);
            this.grpCommon.Name = "grpCommon";
            this.grpCommon.Padding = new System.Windows.Forms.Padding(6);
            this.grpCommon.Size = new System.Drawing.Size(288, 88);
            this.grpCommon.TabIndex = 0;
            this.grpCommon.TabStop = false;
            this.grpCommon.Text = "애니메이션 액션";
            // 
            // tableCommon
            // 
            this.tableCommon.ColumnCount = 2;
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableCommon.Controls.Add(this.lblStartTime, 0, 0);
            this.tableCommon.Controls.Add(this.numStartTime, 1, 0);
            this.tableCommon.Controls.Add(this.lblDuration, 0, 1);
            this.tableCommon.Controls.Add(this.numDuration, 1, 1);
            this.tableCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableCommon.Location = new System.Drawing.Point(6, 20);
            this.tableCommon.Name = "tableCommon";
            this.tableCommon.RowCount = 2;
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableCommon.Size = new System.Drawing.Size(276, 62);
            this.tableCommon.TabIndex = 0;
            // 
            // lblStartTime
            // 
            this.lblStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartTime.Location = new System.Drawing.Point(3, 0);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(104, 28);
            this.lblStartTime.TabIndex = 0;
            this.lblStartTime.Text = "시작 시간(초)";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numStartTime
            // 
            this.numStartTime.DecimalPlaces = 2;
            this.numStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numStartTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numStartTime.Location = new System.Drawing.Point(113, 3);
            this.numStartTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numStartTime.Name = "numStartTime";
            this.numStartTime.Size = new System.Drawing.Size(160, 21);
            this.numStartTime.TabIndex = 1;
            // 
            // lblDuration
            // 
            this.lblDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDuration.Location = new System.Drawing.Point(3, 28);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(104, 34);
            this.lblDuration.TabIndex = 2;
            this.lblDuration.Text = "지속 시간(초)";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDuration
            // 
            this.numDuration.DecimalPlaces = 2;
            this.numDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numDuration.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numDuration.Location = new System.Drawing.Point(113, 31);
            this.numDuration.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numDuration.Name = "numDuration";
            this.numDuration.Size = new System.Drawing.Size(160, 21);
            this.numDuration.TabIndex = 3;
            // 
            // grpMove
            // 
            this.grpMove.Controls.Add(this.tableMove);
            this.grpMove.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpMove.Location = new System.Drawing.Point(6, 94);
            this.grpMove.Name = "grpMove";
            this.grpMove.Padding = new System.Windows.Forms.Padding(6);
            this.grpMove.Size = new System.Drawing.Size(288, 128);
            this.grpMove.TabIndex = 1;
            this.grpMove.TabStop = false;
            this.grpMove.Text = "이동";
            // 
            // tableMove
            // 
            this.tableMove.ColumnCount = 2;
            this.tableMove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableMove.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMove.Controls.Add(this.lblDirection, 0, 0);
            this.tableMove.Controls.Add(this.flowPreset, 1, 0);
            this.tableMove.Controls.Add(this.lblDistance, 0, 1);
            this.tableMove.Controls.Add(this.numDistance, 1, 1);
            this.tableMove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMove.Location = new System.Drawing.Point(6, 20);
            this.tableMove.Name = "tableMove";
            this.tableMove.RowCount = 2;
            this.tableMove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableMove.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableMove.Size = new System.Drawing.Size(276, 102);
            this.tableMove.TabIndex = 0;
            // 
            // lblDirection
            // 
            this.lblDirection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirection.Location = new System.Drawing.Point(3, 0);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(104, 70);
            this.lblDirection.TabIndex = 0;
            this.lblDirection.Text = "방향";
            this.lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowPreset
            // 
            this.flowPreset.Controls.Add(this.cbXplus);
            this.flowPreset.Controls.Add(this.cbYplus);
            this.flowPreset.Controls.Add(this.cbZplus);
            this.flowPreset.Controls.Add(this.cbXminus);
            this.flowPreset.Controls.Add(this.cbYminus);
            this.flowPreset.Controls.Add(this.cbZminus);
            this.flowPreset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPreset.Location = new System.Drawing.Point(113, 3);
            this.flowPreset.Name = "flowPreset";
            this.flowPreset.Size = new System.Drawing.Size(160, 64);
            this.flowPreset.TabIndex = 1;
            // 
            // cbXplus
            // 
            this.cbXplus.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbXplus.Location = new System.Drawing.Point(3, 3);
            this.cbXplus.Name = "cbXplus";
            this.cbXplus.Size = new System.Drawing.Size(48, 28);
            this.cbXplus.TabIndex = 0;
            this.cbXplus.Text = "X+";
            this.cbXplus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbXplus.CheckedChanged += new System.EventHandler(this.buttonDirection_CheckedChanged);
            // 
            // cbYplus
            // 
            this.cbYplus.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbYplus.Location = new System.Drawing.Point(57, 3);
            this.cbYplus.Name = "cbYplus";
            this.cbYplus.Size = new System.Drawing.Size(48, 28);
            this.cbYplus.TabIndex = 2;
            this.cbYplus.Text = "Y+";
            this.cbYplus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbYplus.CheckedChanged += new System.EventHandler(this.buttonDirection_CheckedChanged);
            // 
            // cbZplus
            // 
            this.cbZplus.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbZplus.Location = new System.Drawing.Point(3, 37);
            this.cbZplus.Name = "cbZplus";
            this.cbZplus.Size = new System.Drawing.Size(48, 28);
            this.cbZplus.TabIndex = 4;
            this.cbZplus.Text = "Z+";
            this.cbZplus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbZplus.CheckedChanged += new System.EventHandler(this.buttonDirection_CheckedChanged);
            // 
            // cbXminus
            // 
            this.cbXminus.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbXminus.Location = new System.Drawing.Point(57, 37);
            this.cbXminus.Name = "cbXminus";
            this.cbXminus.Size = new System.Drawing.Size(48, 28);
            this.cbXminus.TabIndex = 1;
            this.cbXminus.Text = "X-";
            this.cbXminus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbXminus.CheckedChanged += new System.EventHandler(this.buttonDirection_CheckedChanged);
            // 
            // cbYminus
            // 
            this.cbYminus.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbYminus.Location = new System.Drawing.Point(3, 71);
            this.cbYminus.Name = "cbYminus";
            this.cbYminus.Size = new System.Drawing.Size(48, 28);
            this.cbYminus.TabIndex = 3;
            this.cbYminus.Text = "Y-";
            this.cbYminus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbYminus.CheckedChanged += new System.EventHandler(this.buttonDirection_CheckedChanged);
            // 
            // cbZminus
            // 
            this.cbZminus.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbZminus.Location = new System.Drawing.Point(57, 71);
            this.cbZminus.Name = "cbZminus";
            this.cbZminus.Size = new System.Drawing.Size(48, 28);
            this.cbZminus.TabIndex = 5;
            this.cbZminus.Text = "Z-";
            this.cbZminus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbZminus.CheckedChanged += new System.EventHandler(this.buttonDirection_CheckedChanged);
            // 
            // lblDistance
            // 
            this.lblDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDistance.Location = new System.Drawing.Point(3, 70);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(104, 32);
            this.lblDistance.TabIndex = 2;
            this.lblDistance.Text = "거리(mm)";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDistance
            // 
            this.numDistance.DecimalPlaces = 1;
            this.numDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numDistance.Location = new System.Drawing.Point(113, 73);
            this.numDistance.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.numDistance.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
            this.numDistance.Name = "numDistance";
            this.numDistance.Size = new System.Drawing.Size(160, 21);
            this.numDistance.TabIndex = 3;
            // 
            // grpAdvance
            // 
            this.grpAdvance.Controls.Add(this.tableAdvance);
            this.grpAdvance.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpAdvance.Location = new System.Drawing.Point(6, 222);
            this.grpAdvance.Name = "grpAdvance";
            this.grpAdvance.Padding = new System.Windows.Forms.Padding(6);
            this.grpAdvance.Size = new System.Drawing.Size(288, 92);
            this.grpAdvance.TabIndex = 2;
            this.grpAdvance.TabStop = false;
            this.grpAdvance.Text = "고급";
            // 
            // tableAdvance
            // 
            this.tableAdvance.ColumnCount = 2;
            this.tableAdvance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableAdvance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableAdvance.Controls.Add(this.lblDirection2, 0, 0);
            this.tableAdvance.Controls.Add(this.flowDir, 1, 0);
            this.tableAdvance.Controls.Add(this.lblCoordSystem, 0, 1);
            this.tableAdvance.Controls.Add(this.flowCoord, 1, 1);
            this.tableAdvance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableAdvance.Location = new System.Drawing.Point(6, 20);
            this.tableAdvance.Name = "tableAdvance";
            this.tableAdvance.RowCount = 2;
            this.tableAdvance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableAdvance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableAdvance.Size = new System.Drawing.Size(276, 66);
            this.tableAdvance.TabIndex = 0;
            // 
            // lblDirection2
            // 
            this.lblDirection2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirection2.Location = new System.Drawing.Point(3, 0);
            this.lblDirection2.Name = "lblDirection2";
            this.lblDirection2.Size = new System.Drawing.Size(104, 32);
            this.lblDirection2.TabIndex = 0;
            this.lblDirection2.Text = "방향";
            this.lblDirection2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowDir
            // 
            this.flowDir.Controls.Add(this.numDirX);
            this.flowDir.Controls.Add(this.numDirY);
            this.flowDir.Controls.Add(this.numDirZ);
            this.flowDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowDir.Location = new System.Drawing.Point(113, 3);
            this.flowDir.Name = "flowDir";
            this.flowDir.Size = new System.Drawing.Size(160, 26);
            this.flowDir.TabIndex = 1;
            // 
            // numDirX
            // 
            this.numDirX.DecimalPlaces = 3;
            this.numDirX.Location = new System.Drawing.Point(3, 3);
            this.numDirX.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numDirX.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numDirX.Name = "numDirX";
            this.numDirX.Size = new System.Drawing.Size(50, 21);
            this.numDirX.TabIndex = 0;
            // 
            // numDirY
            // 
            this.numDirY.DecimalPlaces = 3;
            this.numDirY.Location = new System.Drawing.Point(59, 3);
            this.numDirY.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numDirY.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numDirY.Name = "numDirY";
            this.numDirY.Size = new System.Drawing.Size(50, 21);
            this.numDirY.TabIndex = 1;
            // 
            // numDirZ
            // 
            this.numDirZ.DecimalPlaces = 3;
            this.numDirZ.Location = new System.Drawing.Point(3, 30);
            this.numDirZ.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numDirZ.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.numDirZ.Name = "numDirZ";
            this.numDirZ.Size = new System.Drawing.Size(50, 21);
            this.numDirZ.TabIndex = 2;
            // 
            // lblCoordSystem
            // 
            this.lblCoordSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCoordSystem.Location = new System.Drawing.Point(3, 32);
            this.lblCoordSystem.Name = "lblCoordSystem";
            this.lblCoordSystem.Size = new System.Drawing.Size(104, 34);
            this.lblCoordSystem.TabIndex = 2;
            this.lblCoordSystem.Text = "좌표계";
            this.lblCoordSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowCoord
            // 
            this.flowCoord.Controls.Add(this.rbCoordLocal);
            this.flowCoord.Controls.Add(this.rbCoordWorld);
            this.flowCoord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowCoord.Location = new System.Drawing.Point(113, 35);
            this.flowCoord.Name = "flowCoord";
            this.flowCoord.Size = new System.Drawing.Size(160, 28);
            this.flowCoord.TabIndex = 3;
            // 
            // rbCoordLocal
            // 
            this.rbCoordLocal.Checked = true;
            this.rbCoordLocal.Location = new System.Drawing.Point(3, 3);
            this.rbCoordLocal.Name = "rbCoordLocal";
            this.rbCoordLocal.Size = new System.Drawing.Size(56, 21);
            this.rbCoordLocal.TabIndex = 0;
            this.rbCoordLocal.TabStop = true;
            this.rbCoordLocal.Text = "지역";
            // 
            // rbCoordWorld
            // 
            this.rbCoordWorld.Location = new System.Drawing.Point(65, 3);
            this.rbCoordWorld.Name = "rbCoordWorld";
            this.rbCoordWorld.Size = new System.Drawing.Size(56, 21);
            this.rbCoordWorld.TabIndex = 1;
            this.rbCoordWorld.Text = "전역";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnPreview);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Location = new System.Drawing.Point(6, 314);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(4);
            this.pnlButtons.Size = new System.Drawing.Size(288, 40);
            this.pnlButtons.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(211, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "취소";
            this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(139, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "확인";
            this.btnOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(57, 7);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(76, 24);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "미리보기";
            this.btnPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // AnimationTranslationActionPanel
            // 
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.grpAdvance);
            this.Controls.Add(this.grpMove);
            this.Controls.Add(this.grpCommon);
            this.Name = "AnimationTranslationActionPanel";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Size = new System.Drawing.Size(300, 364);
            this.grpCommon.ResumeLayout(false);
            this.tableCommon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).EndInit();
            this.grpMove.ResumeLayout(false);
            this.tableMove.ResumeLayout(false);
            this.flowPreset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).EndInit();
            this.grpAdvance.ResumeLayout(false);
            this.tableAdvance.ResumeLayout(false);
            this.flowDir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numDirX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDirY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDirZ)).EndInit();
            this.flowCoord.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpCommon;
        private System.Windows.Forms.TableLayoutPanel tableCommon;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.NumericUpDown numStartTime;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.NumericUpDown numDuration;
        private System.Windows.Forms.GroupBox grpMove;
        private System.Windows.Forms.TableLayoutPanel tableMove;
        private System.Windows.Forms.Label lblDirection;
        private System.Windows.Forms.FlowLayoutPanel flowPreset;
        private System.Windows.Forms.CheckBox cbXplus;
        private System.Windows.Forms.CheckBox cbXminus;
        private System.Windows.Forms.CheckBox cbYplus;
        private System.Windows.Forms.CheckBox cbYminus;
        private System.Windows.Forms.CheckBox cbZplus;
        private System.Windows.Forms.CheckBox cbZminus;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.NumericUpDown numDistance;
        private System.Windows.Forms.GroupBox grpAdvance;
        private System.Windows.Forms.TableLayoutPanel tableAdvance;
        private System.Windows.Forms.Label lblDirection2;
        private System.Windows.Forms.FlowLayoutPanel flowDir;
        private System.Windows.Forms.NumericUpDown numDirX;
        private System.Windows.Forms.NumericUpDown numDirY;
        private System.Windows.Forms.NumericUpDown numDirZ;
        private System.Windows.Forms.Label lblCoordSystem;
        private System.Windows.Forms.FlowLayoutPanel flowCoord;
        private System.Windows.Forms.RadioButton rbCoordLocal;
        private System.Windows.Forms.RadioButton rbCoordWorld;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnPreview;
    }
}
