namespace GalviTec.NET.Controls {
   partial class ProjectionControl {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;


      /// <summary> 
      /// 사용 중인 모든 리소스를 정리합니다.
      /// </summary>
      /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region 구성 요소 디자이너에서 생성한 코드
      /// <summary>
      /// 디자이너 지원에 필요한 메서드입니다.
      /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
      /// </summary>
      private void InitializeComponent() {
         this.toolStrip = new System.Windows.Forms.ToolStrip();
         this.tsbOutline = new System.Windows.Forms.ToolStripButton();
         this.tsbCross = new System.Windows.Forms.ToolStripButton();
         this.tsbOrtho = new System.Windows.Forms.ToolStripButton();
         this.tsbStandardViews = new System.Windows.Forms.ToolStripButton();
         this.tsbSep1 = new System.Windows.Forms.ToolStripSeparator();
         this.tsbDelete = new System.Windows.Forms.ToolStripButton();
         this.tsbDeleteAll = new System.Windows.Forms.ToolStripButton();
         this.toolStrip2 = new System.Windows.Forms.ToolStrip();
         this.tsbShowAll = new System.Windows.Forms.ToolStripButton();
         this.tsbHideAll = new System.Windows.Forms.ToolStripButton();
         this.tsbSep3 = new System.Windows.Forms.ToolStripSeparator();
         this.tsbView = new System.Windows.Forms.ToolStripButton();
         this.grpOptions = new System.Windows.Forms.GroupBox();
         this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
         this.lblTarget = new System.Windows.Forms.Label();
         this.cmbTarget = new System.Windows.Forms.ComboBox();
         this.lblDirection = new System.Windows.Forms.Label();
         this.cmbDirection = new System.Windows.Forms.ComboBox();
         this.lblColor = new System.Windows.Forms.Label();
         this.btnColor = new System.Windows.Forms.Button();
         this.lblThickness = new System.Windows.Forms.Label();
         this.numThickness = new System.Windows.Forms.NumericUpDown();
         this.chkPlaneVisible = new System.Windows.Forms.CheckBox();
         this.chkLargestOnly = new System.Windows.Forms.CheckBox();
         this.chkHiddenLine = new System.Windows.Forms.CheckBox();
         this.lblOffset = new System.Windows.Forms.Label();
         this.numOffset = new System.Windows.Forms.NumericUpDown();
         this.lvProjections = new System.Windows.Forms.ListView();
         this.colKind = new System.Windows.Forms.ColumnHeader();
         this.colHandle = new System.Windows.Forms.ColumnHeader();
         this.colElements = new System.Windows.Forms.ColumnHeader();
         this.colGroup = new System.Windows.Forms.ColumnHeader();
         this.toolStrip.SuspendLayout();
         this.toolStrip2.SuspendLayout();
         this.grpOptions.SuspendLayout();
         this.tlpOptions.SuspendLayout();
         this.numThickness.BeginInit();
         this.numOffset.BeginInit();
         this.SuspendLayout();
         //
         // toolStrip
         //
         this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbOutline, this.tsbCross, this.tsbOrtho, this.tsbStandardViews, this.tsbSep1, this.tsbDelete, this.tsbDeleteAll });
         this.toolStrip.Location = new System.Drawing.Point(0, 0);
         this.toolStrip.Name = "toolStrip";
         this.toolStrip.Size = new System.Drawing.Size(306, 25);
         this.toolStrip.TabIndex = 0;
         //
         // tsbOutline
         //
         this.tsbOutline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbOutline.Name = "tsbOutline";
         this.tsbOutline.Size = new System.Drawing.Size(47, 22);
         this.tsbOutline.Text = "외곽선";
         //
         // tsbCross
         //
         this.tsbCross.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbCross.Name = "tsbCross";
         this.tsbCross.Size = new System.Drawing.Size(35, 22);
         this.tsbCross.Text = "단면";
         //
         // tsbOrtho
         //
         this.tsbOrtho.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbOrtho.Name = "tsbOrtho";
         this.tsbOrtho.Size = new System.Drawing.Size(47, 22);
         this.tsbOrtho.Text = "정사영";
         //
         // tsbStandardViews
         //
         this.tsbStandardViews.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbStandardViews.Name = "tsbStandardViews";
         this.tsbStandardViews.Size = new System.Drawing.Size(47, 22);
         this.tsbStandardViews.Text = "3면도";
         //
         // tsbSep1
         //
         this.tsbSep1.Name = "tsbSep1";
         this.tsbSep1.Size = new System.Drawing.Size(6, 25);
         //
         // tsbDelete
         //
         this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbDelete.Name = "tsbDelete";
         this.tsbDelete.Size = new System.Drawing.Size(35, 22);
         this.tsbDelete.Text = "삭제";
         //
         // tsbDeleteAll
         //
         this.tsbDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbDeleteAll.Name = "tsbDeleteAll";
         this.tsbDeleteAll.Size = new System.Drawing.Size(63, 22);
         this.tsbDeleteAll.Text = "모두 삭제";
         //
         // toolStrip2
         //
         this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbShowAll, this.tsbHideAll, this.tsbSep3, this.tsbView });
         this.toolStrip2.Location = new System.Drawing.Point(0, 25);
         this.toolStrip2.Name = "toolStrip2";
         this.toolStrip2.Size = new System.Drawing.Size(306, 25);
         this.toolStrip2.TabIndex = 1;
         //
         // tsbShowAll
         //
         this.tsbShowAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbShowAll.Name = "tsbShowAll";
         this.tsbShowAll.Size = new System.Drawing.Size(75, 22);
         this.tsbShowAll.Text = "모두 보이기";
         //
         // tsbHideAll
         //
         this.tsbHideAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbHideAll.Name = "tsbHideAll";
         this.tsbHideAll.Size = new System.Drawing.Size(75, 22);
         this.tsbHideAll.Text = "모두 숨기기";
         //
         // tsbSep3
         //
         this.tsbSep3.Name = "tsbSep3";
         this.tsbSep3.Size = new System.Drawing.Size(6, 25);
         //
         // tsbView
         //
         this.tsbView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.tsbView.Name = "tsbView";
         this.tsbView.Size = new System.Drawing.Size(35, 22);
         this.tsbView.Text = "조회";
         //
         // grpOptions
         //
         this.grpOptions.AutoSize = true;
         this.grpOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.grpOptions.Controls.Add(this.tlpOptions);
         this.grpOptions.Dock = System.Windows.Forms.DockStyle.Top;
         this.grpOptions.Location = new System.Drawing.Point(0, 50);
         this.grpOptions.Name = "grpOptions";
         this.grpOptions.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
         this.grpOptions.Size = new System.Drawing.Size(306, 190);
         this.grpOptions.TabIndex = 1;
         this.grpOptions.TabStop = false;
         this.grpOptions.Text = "옵션";
         //
         // tlpOptions
         //
         this.tlpOptions.AutoSize = true;
         this.tlpOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlpOptions.ColumnCount = 2;
         this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpOptions.Controls.Add(this.lblTarget, 0, 0);
         this.tlpOptions.Controls.Add(this.cmbTarget, 1, 0);
         this.tlpOptions.Controls.Add(this.lblDirection, 0, 1);
         this.tlpOptions.Controls.Add(this.cmbDirection, 1, 1);
         this.tlpOptions.Controls.Add(this.lblColor, 0, 2);
         this.tlpOptions.Controls.Add(this.btnColor, 1, 2);
         this.tlpOptions.Controls.Add(this.lblThickness, 0, 3);
         this.tlpOptions.Controls.Add(this.numThickness, 1, 3);
         this.tlpOptions.Controls.Add(this.lblOffset, 0, 4);
         this.tlpOptions.Controls.Add(this.numOffset, 1, 4);
         this.tlpOptions.Controls.Add(this.chkPlaneVisible, 0, 5);
         this.tlpOptions.Controls.Add(this.chkLargestOnly, 0, 6);
         this.tlpOptions.Controls.Add(this.chkHiddenLine, 0, 7);
         this.tlpOptions.SetColumnSpan(this.chkPlaneVisible, 2);
         this.tlpOptions.SetColumnSpan(this.chkLargestOnly, 2);
         this.tlpOptions.SetColumnSpan(this.chkHiddenLine, 2);
         this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Top;
         this.tlpOptions.Location = new System.Drawing.Point(6, 16);
         this.tlpOptions.Name = "tlpOptions";
         this.tlpOptions.RowCount = 8;
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpOptions.TabIndex = 0;
         //
         // lblTarget
         //
         this.lblTarget.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.lblTarget.AutoSize = true;
         this.lblTarget.Name = "lblTarget";
         this.lblTarget.TabIndex = 0;
         this.lblTarget.Text = "대상";
         //
         // cmbTarget
         //
         this.cmbTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.cmbTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbTarget.Name = "cmbTarget";
         this.cmbTarget.Size = new System.Drawing.Size(150, 20);
         this.cmbTarget.TabIndex = 1;
         //
         // lblDirection
         //
         this.lblDirection.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.lblDirection.AutoSize = true;
         this.lblDirection.Name = "lblDirection";
         this.lblDirection.TabIndex = 2;
         this.lblDirection.Text = "방향";
         //
         // cmbDirection
         //
         this.cmbDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.cmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbDirection.Name = "cmbDirection";
         this.cmbDirection.Size = new System.Drawing.Size(150, 20);
         this.cmbDirection.TabIndex = 3;
         //
         // lblColor
         //
         this.lblColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.lblColor.AutoSize = true;
         this.lblColor.Name = "lblColor";
         this.lblColor.TabIndex = 4;
         this.lblColor.Text = "색상";
         //
         // btnColor
         //
         this.btnColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.btnColor.BackColor = System.Drawing.Color.Black;
         this.btnColor.Name = "btnColor";
         this.btnColor.Size = new System.Drawing.Size(80, 22);
         this.btnColor.TabIndex = 5;
         this.btnColor.UseVisualStyleBackColor = false;
         //
         // lblThickness
         //
         this.lblThickness.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.lblThickness.AutoSize = true;
         this.lblThickness.Name = "lblThickness";
         this.lblThickness.TabIndex = 6;
         this.lblThickness.Text = "두께";
         //
         // numThickness
         //
         this.numThickness.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.numThickness.DecimalPlaces = 1;
         this.numThickness.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
         this.numThickness.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
         this.numThickness.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
         this.numThickness.Name = "numThickness";
         this.numThickness.Size = new System.Drawing.Size(55, 21);
         this.numThickness.TabIndex = 7;
         this.numThickness.Value = new decimal(new int[] { 10, 0, 0, 65536 });
         //
         // chkPlaneVisible
         //
         this.chkPlaneVisible.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.chkPlaneVisible.AutoSize = true;
         this.chkPlaneVisible.Name = "chkPlaneVisible";
         this.chkPlaneVisible.TabIndex = 8;
         this.chkPlaneVisible.Text = "평면 표시";
         this.chkPlaneVisible.UseVisualStyleBackColor = true;
         //
         // chkLargestOnly
         //
         this.chkLargestOnly.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.chkLargestOnly.AutoSize = true;
         this.chkLargestOnly.Name = "chkLargestOnly";
         this.chkLargestOnly.TabIndex = 9;
         this.chkLargestOnly.Text = "큰 외곽선만 (외곽선)";
         this.chkLargestOnly.UseVisualStyleBackColor = true;
         //
         // chkHiddenLine
         //
         this.chkHiddenLine.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.chkHiddenLine.AutoSize = true;
         this.chkHiddenLine.Name = "chkHiddenLine";
         this.chkHiddenLine.TabIndex = 10;
         this.chkHiddenLine.Text = "은선 제거 (정사영)";
         this.chkHiddenLine.UseVisualStyleBackColor = true;
         //
         // lblOffset
         //
         this.lblOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.lblOffset.AutoSize = true;
         this.lblOffset.Name = "lblOffset";
         this.lblOffset.TabIndex = 11;
         this.lblOffset.Text = "오프셋 (법선)";
         //
         // numOffset
         //
         this.numOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.numOffset.DecimalPlaces = 1;
         this.numOffset.Name = "numOffset";
         this.numOffset.Size = new System.Drawing.Size(80, 21);
         this.numOffset.TabIndex = 12;
         this.numOffset.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
         this.numOffset.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
         //
         // lvProjections
         //
         this.lvProjections.CheckBoxes = true;
         this.lvProjections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colKind, this.colHandle, this.colElements, this.colGroup });
         this.lvProjections.Dock = System.Windows.Forms.DockStyle.Fill;
         this.lvProjections.FullRowSelect = true;
         this.lvProjections.HideSelection = false;
         this.lvProjections.Location = new System.Drawing.Point(0, 240);
         this.lvProjections.Name = "lvProjections";
         this.lvProjections.Size = new System.Drawing.Size(306, 260);
         this.lvProjections.TabIndex = 2;
         this.lvProjections.UseCompatibleStateImageBehavior = false;
         this.lvProjections.View = System.Windows.Forms.View.Details;
         //
         // colKind
         //
         this.colKind.Text = "종류";
         this.colKind.Width = 90;
         //
         // colHandle
         //
         this.colHandle.Text = "핸들";
         this.colHandle.Width = 50;
         //
         // colElements
         //
         this.colElements.Text = "요소 수";
         //
         // colGroup
         //
         this.colGroup.Text = "그룹";
         this.colGroup.Width = 100;
         //
         // ProjectionControl
         //
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Controls.Add(this.lvProjections);
         this.Controls.Add(this.grpOptions);
         this.Controls.Add(this.toolStrip2);
         this.Controls.Add(this.toolStrip);
         this.Name = "ProjectionControl";
         this.Size = new System.Drawing.Size(306, 500);
         this.toolStrip.ResumeLayout(false);
         this.toolStrip.PerformLayout();
         this.toolStrip2.ResumeLayout(false);
         this.toolStrip2.PerformLayout();
         this.tlpOptions.ResumeLayout(false);
         this.tlpOptions.PerformLayout();
         this.grpOptions.ResumeLayout(false);
         this.grpOptions.PerformLayout();
         this.numThickness.EndInit();
         this.numOffset.EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion

      private System.Windows.Forms.ToolStrip toolStrip;
      private System.Windows.Forms.ToolStrip toolStrip2;
      private System.Windows.Forms.ToolStripButton tsbOutline;
      private System.Windows.Forms.ToolStripButton tsbCross;
      private System.Windows.Forms.ToolStripButton tsbOrtho;
      private System.Windows.Forms.ToolStripButton tsbStandardViews;
      private System.Windows.Forms.ToolStripSeparator tsbSep1;
      private System.Windows.Forms.ToolStripButton tsbDelete;
      private System.Windows.Forms.ToolStripButton tsbDeleteAll;
      private System.Windows.Forms.ToolStripButton tsbShowAll;
      private System.Windows.Forms.ToolStripButton tsbHideAll;
      private System.Windows.Forms.ToolStripSeparator tsbSep3;
      private System.Windows.Forms.ToolStripButton tsbView;
      private System.Windows.Forms.GroupBox grpOptions;
      private System.Windows.Forms.TableLayoutPanel tlpOptions;
      private System.Windows.Forms.Label lblTarget;
      private System.Windows.Forms.ComboBox cmbTarget;
      private System.Windows.Forms.Label lblDirection;
      private System.Windows.Forms.ComboBox cmbDirection;
      private System.Windows.Forms.Label lblColor;
      private System.Windows.Forms.Button btnColor;
      private System.Windows.Forms.Label lblThickness;
      private System.Windows.Forms.NumericUpDown numThickness;
      private System.Windows.Forms.CheckBox chkPlaneVisible;
      private System.Windows.Forms.CheckBox chkLargestOnly;
      private System.Windows.Forms.CheckBox chkHiddenLine;
      private System.Windows.Forms.Label lblOffset;
      private System.Windows.Forms.NumericUpDown numOffset;
      private System.Windows.Forms.ListView lvProjections;
      private System.Windows.Forms.ColumnHeader colKind;
      private System.Windows.Forms.ColumnHeader colHandle;
      private System.Windows.Forms.ColumnHeader colElements;
      private System.Windows.Forms.ColumnHeader colGroup;
   }
}
