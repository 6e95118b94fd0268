using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    internal partial class SettingsDialog : Form
    {
        #region Component

        /// <summary>
        /// Sets up toolbar, ribbon and selection-box controls; hidden, disabled animation and
        /// simulation boxes overlap the zone and effect boxes.
        /// </summary>
        private void InitializeComponentPart2()
        {
            rbToolbarSelectionBoxTop.Name = "rbToolbarSelectionBoxTop";
            rbToolbarSelectionBoxTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarSelectionBoxTop.TabIndex = 7;
            rbToolbarSelectionBoxTop.TabStop = true;
            rbToolbarSelectionBoxTop.Text = "상단";
            rbToolbarSelectionBoxTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarSelectionBox
            // 
            ckToolbarSelectionBox.AutoSize = true;
            ckToolbarSelectionBox.Checked = true;
            ckToolbarSelectionBox.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarSelectionBox.Location = new System.Drawing.Point(34, 31);
            ckToolbarSelectionBox.Name = "ckToolbarSelectionBox";
            ckToolbarSelectionBox.Size = new System.Drawing.Size(60, 16);
            ckToolbarSelectionBox.TabIndex = 6;
            ckToolbarSelectionBox.Text = "보이기";
            ckToolbarSelectionBox.UseVisualStyleBackColor = true;
            // 
            // gbToolbarZone
            // 
            gbToolbarZone.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gbToolbarZone.AutoSize = true;
            gbToolbarZone.Controls.Add(lblToolbarZoneRow);
            gbToolbarZone.Controls.Add(numToolbarZoneRow);
            gbToolbarZone.Controls.Add(lblToolbarZoneOrder);
            gbToolbarZone.Controls.Add(numToolbarZoneOrder);
            gbToolbarZone.Controls.Add(rbToolbarZoneRight);
            gbToolbarZone.Controls.Add(rbToolbarZoneLeft);
            gbToolbarZone.Controls.Add(rbToolbarZoneTop);
            gbToolbarZone.Controls.Add(ckToolbarZone);
            gbToolbarZone.Location = new System.Drawing.Point(6, 683);
            gbToolbarZone.MinimumSize = new System.Drawing.Size(590, 0);
            gbToolbarZone.Name = "gbToolbarZone";
            gbToolbarZone.Size = new System.Drawing.Size(590, 69);
            gbToolbarZone.TabIndex = 13;
            gbToolbarZone.TabStop = false;
            gbToolbarZone.Text = "다면체 공간";
            // 
            // lblToolbarZoneRow
            // 
            lblToolbarZoneRow.AutoSize = true;
            lblToolbarZoneRow.Location = new System.Drawing.Point(400, 32);
            lblToolbarZoneRow.Name = "lblToolbarZoneRow";
            lblToolbarZoneRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarZoneRow.TabIndex = 0;
            lblToolbarZoneRow.Text = "줄";
            // 
            // numToolbarZoneRow
            // 
            numToolbarZoneRow.Location = new System.Drawing.Point(420, 28);
            numToolbarZoneRow.Name = "numToolbarZoneRow";
            numToolbarZoneRow.Size = new System.Drawing.Size(46, 21);
            numToolbarZoneRow.TabIndex = 4;
            // 
            // lblToolbarZoneOrder
            // 
            lblToolbarZoneOrder.AutoSize = true;
            lblToolbarZoneOrder.Location = new System.Drawing.Point(475, 32);
            lblToolbarZoneOrder.Name = "lblToolbarZoneOrder";
            lblToolbarZoneOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarZoneOrder.TabIndex = 5;
            lblToolbarZoneOrder.Text = "순서";
            // 
            // numToolbarZoneOrder
            // 
            numToolbarZoneOrder.Location = new System.Drawing.Point(510, 28);
            numToolbarZoneOrder.Name = "numToolbarZoneOrder";
            numToolbarZoneOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarZoneOrder.TabIndex = 5;
            // 
            // rbToolbarZoneRight
            // 
            rbToolbarZoneRight.AutoSize = true;
            rbToolbarZoneRight.Location = new System.Drawing.Point(296, 30);
            rbToolbarZoneRight.Name = "rbToolbarZoneRight";
            rbToolbarZoneRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarZoneRight.TabIndex = 9;
            rbToolbarZoneRight.Text = "오른쪽";
            rbToolbarZoneRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarZoneLeft
            // 
            rbToolbarZoneLeft.AutoSize = true;
            rbToolbarZoneLeft.Location = new System.Drawing.Point(221, 30);
            rbToolbarZoneLeft.Name = "rbToolbarZoneLeft";
            rbToolbarZoneLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarZoneLeft.TabIndex = 8;
            rbToolbarZoneLeft.Text = "왼쪽";
            rbToolbarZoneLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarZoneTop
            // 
            rbToolbarZoneTop.AutoSize = true;
            rbToolbarZoneTop.Checked = true;
            rbToolbarZoneTop.Location = new System.Drawing.Point(145, 30);
            rbToolbarZoneTop.Name = "rbToolbarZoneTop";
            rbToolbarZoneTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarZoneTop.TabIndex = 7;
            rbToolbarZoneTop.TabStop = true;
            rbToolbarZoneTop.Text = "상단";
            rbToolbarZoneTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarZone
            // 
            ckToolbarZone.AutoSize = true;
            ckToolbarZone.Location = new System.Drawing.Point(34, 31);
            ckToolbarZone.Name = "ckToolbarZone";
            ckToolbarZone.Size = new System.Drawing.Size(60, 16);
            ckToolbarZone.TabIndex = 6;
            ckToolbarZone.Text = "보이기";
            ckToolbarZone.UseVisualStyleBackColor = true;
            // 
            // gbToolbarEffect
            // 
            gbToolbarEffect.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gbToolbarEffect.AutoSize = true;
            gbToolbarEffect.Controls.Add(lblToolbarEffectRow);
            gbToolbarEffect.Controls.Add(numToolbarEffectRow);
            gbToolbarEffect.Controls.Add(lblToolbarEffectOrder);
            gbToolbarEffect.Controls.Add(numToolbarEffectOrder);
            gbToolbarEffect.Controls.Add(rbToolbarEffectRight);
            gbToolbarEffect.Controls.Add(rbToolbarEffectLeft);
            gbToolbarEffect.Controls.Add(rbToolbarEffectTop);
            gbToolbarEffect.Controls.Add(ckToolbarEffect);
            gbToolbarEffect.Location = new System.Drawing.Point(6, 758);
            gbToolbarEffect.MinimumSize = new System.Drawing.Size(590, 0);
            gbToolbarEffect.Name = "gbToolbarEffect";
            gbToolbarEffect.Size = new System.Drawing.Size(590, 69);
            gbToolbarEffect.TabIndex = 14;
            gbToolbarEffect.TabStop = false;
            gbToolbarEffect.Text = "특수 효과";
            // 
            // lblToolbarEffectRow
            // 
            lblToolbarEffectRow.AutoSize = true;
            lblToolbarEffectRow.Location = new System.Drawing.Point(400, 32);
            lblToolbarEffectRow.Name = "lblToolbarEffectRow";
            lblToolbarEffectRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarEffectRow.TabIndex = 0;
            lblToolbarEffectRow.Text = "줄";
            // 
            // numToolbarEffectRow
            // 
            numToolbarEffectRow.Location = new System.Drawing.Point(420, 28);
            numToolbarEffectRow.Name = "numToolbarEffectRow";
            numToolbarEffectRow.Size = new System.Drawing.Size(46, 21);
            numToolbarEffectRow.TabIndex = 4;
            // 
            // lblToolbarEffectOrder
            // 
            lblToolbarEffectOrder.AutoSize = true;
            lblToolbarEffectOrder.Location = new System.Drawing.Point(475, 32);
            lblToolbarEffectOrder.Name = "lblToolbarEffectOrder";
            lblToolbarEffectOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarEffectOrder.TabIndex = 5;
            lblToolbarEffectOrder.Text = "순서";
            // 
            // numToolbarEffectOrder
            // 
            numToolbarEffectOrder.Location = new System.Drawing.Point(510, 28);
            numToolbarEffectOrder.Name = "numToolbarEffectOrder";
            numToolbarEffectOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarEffectOrder.TabIndex = 5;
            // 
            // rbToolbarEffectRight
            // 
            rbToolbarEffectRight.AutoSize = true;
            rbToolbarEffectRight.Location = new System.Drawing.Point(296, 30);
            rbToolbarEffectRight.Name = "rbToolbarEffectRight";
            rbToolbarEffectRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarEffectRight.TabIndex = 9;
            rbToolbarEffectRight.Text = "오른쪽";
            rbToolbarEffectRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarEffectLeft
            // 
            rbToolbarEffectLeft.AutoSize = true;
            rbToolbarEffectLeft.Location = new System.Drawing.Point(221, 30);
            rbToolbarEffectLeft.Name = "rbToolbarEffectLeft";
            rbToolbarEffectLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarEffectLeft.TabIndex = 8;
            rbToolbarEffectLeft.Text = "왼쪽";
            rbToolbarEffectLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarEffectTop
            // 
            rbToolbarEffectTop.AutoSize = true;
            rbToolbarEffectTop.Checked = true;
            rbToolbarEffectTop.Location = new System.Drawing.Point(145, 30);
            rbToolbarEffectTop.Name = "rbToolbarEffectTop";
            rbToolbarEffectTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarEffectTop.TabIndex = 7;
            rbToolbarEffectTop.TabStop = true;
            rbToolbarEffectTop.Text = "상단";
            rbToolbarEffectTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarEffect
            // 
            ckToolbarEffect.AutoSize = true;
            ckToolbarEffect.Location = new System.Drawing.Point(34, 31);
            ckToolbarEffect.Name = "ckToolbarEffect";
            ckToolbarEffect.Size = new System.Drawing.Size(60, 16);
            ckToolbarEffect.TabIndex = 6;
            ckToolbarEffect.Text = "보이기";
            ckToolbarEffect.UseVisualStyleBackColor = true;
            // 
            // gbToolbarObserver
            // 
            gbToolbarObserver.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gbToolbarObserver.AutoSize = true;
            gbToolbarObserver.Controls.Add(lblToolbarObserverRow);
            gbToolbarObserver.Controls.Add(numToolbarObserverRow);
            gbToolbarObserver.Controls.Add(lblToolbarObserverOrder);
            gbToolbarObserver.Controls.Add(numToolbarObserverOrder);
            gbToolbarObserver.Controls.Add(rbToolbarObserverRight);
            gbToolbarObserver.Controls.Add(rbToolbarObserverLeft);
            gbToolbarObserver.Controls.Add(rbToolbarObserverTop);
            gbToolbarObserver.Controls.Add(ckToolbarObserver);
            gbToolbarObserver.Location = new System.Drawing.Point(6, 833);
            gbToolbarObserver.MinimumSize = new System.Drawing.Size(590, 0);
            gbToolbarObserver.Name = "gbToolbarObserver";
            gbToolbarObserver.Size = new System.Drawing.Size(590, 69);
            gbToolbarObserver.TabIndex = 15;
            gbToolbarObserver.TabStop = false;
            gbToolbarObserver.Text = "옵저버";
            // 
            // lblToolbarObserverRow
            // 
            lblToolbarObserverRow.AutoSize = true;
            lblToolbarObserverRow.Location = new System.Drawing.Point(400, 32);
            lblToolbarObserverRow.Name = "lblToolbarObserverRow";
            lblToolbarObserverRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarObserverRow.TabIndex = 0;
            lblToolbarObserverRow.Text = "줄";
            // 
            // numToolbarObserverRow
            // 
            numToolbarObserverRow.Location = new System.Drawing.Point(420, 28);
            numToolbarObserverRow.Name = "numToolbarObserverRow";
            numToolbarObserverRow.Size = new System.Drawing.Size(46, 21);
            numToolbarObserverRow.TabIndex = 4;
            // 
            // lblToolbarObserverOrder
            // 
            lblToolbarObserverOrder.AutoSize = true;
            lblToolbarObserverOrder.Location = new System.Drawing.Point(475, 32);
            lblToolbarObserverOrder.Name = "lblToolbarObserverOrder";
            lblToolbarObserverOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarObserverOrder.TabIndex = 5;
            lblToolbarObserverOrder.Text = "순서";
            // 
            // numToolbarObserverOrder
            // 
            numToolbarObserverOrder.Location = new System.Drawing.Point(510, 28);
            numToolbarObserverOrder.Name = "numToolbarObserverOrder";
            numToolbarObserverOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarObserverOrder.TabIndex = 5;
            // 
            // rbToolbarObserverRight
            // 
            rbToolbarObserverRight.AutoSize = true;
            rbToolbarObserverRight.Location = new System.Drawing.Point(296, 30);
            rbToolbarObserverRight.Name = "rbToolbarObserverRight";
            rbToolbarObserverRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarObserverRight.TabIndex = 9;
            rbToolbarObserverRight.Text = "오른쪽";
            rbToolbarObserverRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarObserverLeft
            // 
            rbToolbarObserverLeft.AutoSize = true;
            rbToolbarObserverLeft.Location = new System.Drawing.Point(221, 30);
            rbToolbarObserverLeft.Name = "rbToolbarObserverLeft";
            rbToolbarObserverLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarObserverLeft.TabIndex = 8;
            rbToolbarObserverLeft.Text = "왼쪽";
            rbToolbarObserverLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarObserverTop
            // 
            rbToolbarObserverTop.AutoSize = true;
            rbToolbarObserverTop.Checked = true;
            rbToolbarObserverTop.Location = new System.Drawing.Point(145, 30);
            rbToolbarObserverTop.Name = "rbToolbarObserverTop";
            rbToolbarObserverTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarObserverTop.TabIndex = 7;
            rbToolbarObserverTop.TabStop = true;
            rbToolbarObserverTop.Text = "상단";
            rbToolbarObserverTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarObserver
            // 
            ckToolbarObserver.AutoSize = true;
            ckToolbarObserver.Location = new System.Drawing.Point(34, 31);
            ckToolbarObserver.Name = "ckToolbarObserver";
            ckToolbarObserver.Size = new System.Drawing.Size(60, 16);
            ckToolbarObserver.TabIndex = 6;
            ckToolbarObserver.Text = "보이기";
            ckToolbarObserver.UseVisualStyleBackColor = true;
            // 
            // gbRibbon
            // 
            gbRibbon.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gbRibbon.Controls.Add(cbRibbonTheme);
            gbRibbon.Controls.Add(lblRibbonTheme);
            gbRibbon.Controls.Add(ckRibbonMode);
            gbRibbon.Location = new System.Drawing.Point(6, 6);
            gbRibbon.MinimumSize = new System.Drawing.Size(590, 0);
            gbRibbon.Name = "gbRibbon";
            gbRibbon.Size = new System.Drawing.Size(590, 69);
            gbRibbon.TabIndex = 3;
            gbRibbon.TabStop = false;
            gbRibbon.Text = "리본";
            // 
            // cbRibbonTheme
            // 
            cbRibbonTheme.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRibbonTheme.FormattingEnabled = true;
            cbRibbonTheme.Items.AddRange(new object[] { "밝게", "회색", "어둡게" });
            cbRibbonTheme.Location = new System.Drawing.Point(203, 30);
            cbRibbonTheme.Name = "cbRibbonTheme";
            cbRibbonTheme.Size = new System.Drawing.Size(92, 20);
            cbRibbonTheme.TabIndex = 2;
            // 
            // lblRibbonTheme
            // 
            lblRibbonTheme.AutoSize = true;
            lblRibbonTheme.Location = new System.Drawing.Point(168, 34);
            lblRibbonTheme.Name = "lblRibbonTheme";
            lblRibbonTheme.Size = new System.Drawing.Size(29, 12);
            lblRibbonTheme.TabIndex = 1;
            lblRibbonTheme.Text = "테마";
            // 
            // ckRibbonMode
            // 
            ckRibbonMode.AutoSize = true;
            ckRibbonMode.Location = new System.Drawing.Point(34, 32);
            ckRibbonMode.Name = "ckRibbonMode";
            ckRibbonMode.Size = new System.Drawing.Size(91, 16);
            ckRibbonMode.TabIndex = 0;
            ckRibbonMode.Text = "리본 UI 사용";
            ckRibbonMode.UseVisualStyleBackColor = true;
            // 
            // groupBox29
            // 
            groupBox29.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox29.Controls.Add(lblToolbarDecalRow);
            groupBox29.Controls.Add(numToolbarDecalRow);
            groupBox29.Controls.Add(lblToolbarDecalOrder);
            groupBox29.Controls.Add(numToolbarDecalOrder);
            groupBox29.Controls.Add(rbToolbarDecalRight);
            groupBox29.Controls.Add(rbToolbarDecalLeft);
            groupBox29.Controls.Add(rbToolbarDecalTop);
            groupBox29.Controls.Add(ckToolbarDecal);
            groupBox29.Location = new System.Drawing.Point(6, 456);
            groupBox29.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox29.Name = "groupBox29";
            groupBox29.Size = new System.Drawing.Size(590, 69);
            groupBox29.TabIndex = 6;
            groupBox29.TabStop = false;
            groupBox29.Text = "데칼";
            // 
            // lblToolbarDecalRow
            // 
            lblToolbarDecalRow.AutoSize = true;
            lblToolbarDecalRow.Location = new System.Drawing.Point(400, 34);
            lblToolbarDecalRow.Name = "lblToolbarDecalRow";
            lblToolbarDecalRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarDecalRow.TabIndex = 0;
            lblToolbarDecalRow.Text = "줄";
            // 
            // numToolbarDecalRow
            // 
            numToolbarDecalRow.Location = new System.Drawing.Point(420, 30);
            numToolbarDecalRow.Name = "numToolbarDecalRow";
            numToolbarDecalRow.Size = new System.Drawing.Size(46, 21);
            numToolbarDecalRow.TabIndex = 4;
            // 
            // lblToolbarDecalOrder
            // 
            lblToolbarDecalOrder.AutoSize = true;
            lblToolbarDecalOrder.Location = new System.Drawing.Point(475, 34);
            lblToolbarDecalOrder.Name = "lblToolbarDecalOrder";
            lblToolbarDecalOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarDecalOrder.TabIndex = 5;
            lblToolbarDecalOrder.Text = "순서";
            // 
            // numToolbarDecalOrder
            // 
            numToolbarDecalOrder.Location = new System.Drawing.Point(510, 30);
            numToolbarDecalOrder.Name = "numToolbarDecalOrder";
            numToolbarDecalOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarDecalOrder.TabIndex = 5;
            // 
            // rbToolbarDecalRight
            // 
            rbToolbarDecalRight.AutoSize = true;
            rbToolbarDecalRight.Location = new System.Drawing.Point(296, 32);
            rbToolbarDecalRight.Name = "rbToolbarDecalRight";
            rbToolbarDecalRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarDecalRight.TabIndex = 3;
            rbToolbarDecalRight.Text = "오른쪽";
            rbToolbarDecalRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarDecalLeft
            // 
            rbToolbarDecalLeft.AutoSize = true;
            rbToolbarDecalLeft.Location = new System.Drawing.Point(221, 32);
            rbToolbarDecalLeft.Name = "rbToolbarDecalLeft";
            rbToolbarDecalLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarDecalLeft.TabIndex = 2;
            rbToolbarDecalLeft.Text = "왼쪽";
            rbToolbarDecalLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarDecalTop
            // 
            rbToolbarDecalTop.AutoSize = true;
            rbToolbarDecalTop.Checked = true;
            rbToolbarDecalTop.Location = new System.Drawing.Point(145, 32);
            rbToolbarDecalTop.Name = "rbToolbarDecalTop";
            rbToolbarDecalTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarDecalTop.TabIndex = 1;
            rbToolbarDecalTop.TabStop = true;
            rbToolbarDecalTop.Text = "상단";
            rbToolbarDecalTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarDecal
            // 
            ckToolbarDecal.AutoSize = true;
            ckToolbarDecal.Checked = true;
            ckToolbarDecal.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarDecal.Location = new System.Drawing.Point(34, 32);
            ckToolbarDecal.Name = "ckToolbarDecal";
            ckToolbarDecal.Size = new System.Drawing.Size(60, 16);
            ckToolbarDecal.TabIndex = 0;
            ckToolbarDecal.Text = "보이기";
            ckToolbarDecal.UseVisualStyleBackColor = true;
            // 
            // groupBox40
            // 
            groupBox40.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox40.Controls.Add(lblToolbarSnapshotRow);
            groupBox40.Controls.Add(numToolbarSnapshotRow);
            groupBox40.Controls.Add(lblToolbarSnapshotOrder);
            groupBox40.Controls.Add(numToolbarSnapshotOrder);
            groupBox40.Controls.Add(rbToolbarSnapshotRight);
            groupBox40.Controls.Add(rbToolbarSnapshotLeft);
            groupBox40.Controls.Add(rbToolbarSnapshotTop);
            groupBox40.Controls.Add(ckToolbarSnapshot);
            groupBox40.Location = new System.Drawing.Point(6, 381);
            groupBox40.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox40.Name = "groupBox40";
            groupBox40.Size = new System.Drawing.Size(590, 69);
            groupBox40.TabIndex = 5;
            groupBox40.TabStop = false;
            groupBox40.Text = "스냅샷";
            // 
            // lblToolbarSnapshotRow
            // 
            lblToolbarSnapshotRow.AutoSize = true;
            lblToolbarSnapshotRow.Location = new System.Drawing.Point(400, 34);
            lblToolbarSnapshotRow.Name = "lblToolbarSnapshotRow";
            lblToolbarSnapshotRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarSnapshotRow.TabIndex = 0;
            lblToolbarSnapshotRow.Text = "줄";
            // 
            // numToolbarSnapshotRow
            // 
            numToolbarSnapshotRow.Location = new System.Drawing.Point(420, 30);
            numToolbarSnapshotRow.Name = "numToolbarSnapshotRow";
            numToolbarSnapshotRow.Size = new System.Drawing.Size(46, 21);
            numToolbarSnapshotRow.TabIndex = 4;
            // 
            // lblToolbarSnapshotOrder
            // 
            lblToolbarSnapshotOrder.AutoSize = true;
            lblToolbarSnapshotOrder.Location = new System.Drawing.Point(475, 34);
            lblToolbarSnapshotOrder.Name = "lblToolbarSnapshotOrder";
            lblToolbarSnapshotOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarSnapshotOrder.TabIndex = 5;
            lblToolbarSnapshotOrder.Text = "순서";
            // 
            // numToolbarSnapshotOrder
            // 
            numToolbarSnapshotOrder.Location = new System.Drawing.Point(510, 30);
            numToolbarSnapshotOrder.Name = "numToolbarSnapshotOrder";
            numToolbarSnapshotOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarSnapshotOrder.TabIndex = 5;
            // 
            // rbToolbarSnapshotRight
            // 
            rbToolbarSnapshotRight.AutoSize = true;
            rbToolbarSnapshotRight.Location = new System.Drawing.Point(296, 32);
            rbToolbarSnapshotRight.Name = "rbToolbarSnapshotRight";
            rbToolbarSnapshotRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarSnapshotRight.TabIndex = 3;
            rbToolbarSnapshotRight.Text = "오른쪽";
            rbToolbarSnapshotRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarSnapshotLeft
            // 
            rbToolbarSnapshotLeft.AutoSize = true;
            rbToolbarSnapshotLeft.Location = new System.Drawing.Point(221, 32);
            rbToolbarSnapshotLeft.Name = "rbToolbarSnapshotLeft";
            rbToolbarSnapshotLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarSnapshotLeft.TabIndex = 2;
            rbToolbarSnapshotLeft.Text = "왼쪽";
            rbToolbarSnapshotLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarSnapshotTop
            // 
            rbToolbarSnapshotTop.AutoSize = true;
            rbToolbarSnapshotTop.Checked = true;
            rbToolbarSnapshotTop.Location = new System.Drawing.Point(145, 32);
            rbToolbarSnapshotTop.Name = "rbToolbarSnapshotTop";
            rbToolbarSnapshotTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarSnapshotTop.TabIndex = 1;
            rbToolbarSnapshotTop.TabStop = true;
            rbToolbarSnapshotTop.Text = "상단";
            rbToolbarSnapshotTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarSnapshot
            // 
            ckToolbarSnapshot.AutoSize = true;
            ckToolbarSnapshot.Checked = true;
            ckToolbarSnapshot.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarSnapshot.Location = new System.Drawing.Point(34, 32);
            ckToolbarSnapshot.Name = "ckToolbarSnapshot";
            ckToolbarSnapshot.Size = new System.Drawing.Size(60, 16);
            ckToolbarSnapshot.TabIndex = 0;
            ckToolbarSnapshot.Text = "보이기";
            ckToolbarSnapshot.UseVisualStyleBackColor = true;
            // 
            // groupBox42
            // 
            groupBox42.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox42.AutoSize = true;
            groupBox42.Controls.Add(rbToolbarSimulationRight);
            groupBox42.Controls.Add(rbToolbarSimulationLeft);
            groupBox42.Controls.Add(rbToolbarSimulationTop);
            groupBox42.Controls.Add(ckToolbarSimulation);
            groupBox42.Enabled = false;
            groupBox42.Location = new System.Drawing.Point(6, 758);
            groupBox42.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox42.Name = "groupBox42";
            groupBox42.Size = new System.Drawing.Size(590, 69);
            groupBox42.TabIndex = 10;
            groupBox42.TabStop = false;
            groupBox42.Text = "시뮬레이션";
            groupBox42.Visible = false;
            // 
            // rbToolbarSimulationRight
            // 
            rbToolbarSimulationRight.AutoSize = true;
            rbToolbarSimulationRight.Location = new System.Drawing.Point(296, 30);
            rbToolbarSimulationRight.Name = "rbToolbarSimulationRight";
            rbToolbarSimulationRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarSimulationRight.TabIndex = 9;
            rbToolbarSimulationRight.Text = "오른쪽";
            rbToolbarSimulationRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarSimulationLeft
            // 
            rbToolbarSimulationLeft.AutoSize = true;
            rbToolbarSimulationLeft.Location = new System.Drawing.Point(221, 30);
            rbToolbarSimulationLeft.Name = "rbToolbarSimulationLeft";
            rbToolbarSimulationLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarSimulationLeft.TabIndex = 8;
            rbToolbarSimulationLeft.Text = "왼쪽";
            rbToolbarSimulationLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarSimulationTop
            // 
            rbToolbarSimulationTop.AutoSize = true;
            rbToolbarSimulationTop.Checked = true;
            rbToolbarSimulationTop.Location = new System.Drawing.Point(145, 30);
            rbToolbarSimulationTop.Name = "rbToolbarSimulationTop";
            rbToolbarSimulationTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarSimulationTop.TabIndex = 7;
            rbToolbarSimulationTop.TabStop = true;
            rbToolbarSimulationTop.Text = "상단";
            rbToolbarSimulationTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarSimulation
            // 
            ckToolbarSimulation.AutoSize = true;
            ckToolbarSimulation.Location = new System.Drawing.Point(34, 31);
            ckToolbarSimulation.Name = "ckToolbarSimulation";
            ckToolbarSimulation.Size = new System.Drawing.Size(60, 16);
            ckToolbarSimulation.TabIndex = 6;
            ckToolbarSimulation.Text = "보이기";
            ckToolbarSimulation.UseVisualStyleBackColor = true;
            // 
            // groupBox41
            // 
            groupBox41.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox41.AutoSize = true;
            groupBox41.Controls.Add(rbToolbarAnimationRight);
            groupBox41.Controls.Add(rbToolbarAnimationLeft);
            groupBox41.Controls.Add(rbToolbarAnimationTop);
            groupBox41.Controls.Add(ckToolbarAnimation);
            groupBox41.Enabled = false;
            groupBox41.Location = new System.Drawing.Point(6, 683);
            groupBox41.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox41.Name = "groupBox41";
            groupBox41.Size = new System.Drawing.Size(590, 69);
            groupBox41.TabIndex = 5;
            groupBox41.TabStop = false;
            groupBox41.Text = "애니메이션";
            groupBox41.Visible = false;
            // 
            // rbToolbarAnimationRight
            // 
            rbToolbarAnimationRight.AutoSize = true;
            rbToolbarAnimationRight.Location = new System.Drawing.Point(296, 31);
            rbToolbarAnimationRight.Name = "rbToolbarAnimationRight";
            rbToolbarAnimationRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarAnimationRight.TabIndex = 9;
            rbToolbarAnimationRight.Text = "오른쪽";
            rbToolbarAnimationRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarAnimationLeft
            // 
            rbToolbarAnimationLeft.AutoSize = true;
            rbToolbarAnimationLeft.Location = new System.Drawing.Point(221, 31);
            rbToolbarAnimationLeft.Name = "rbToolbarAnimationLeft";
            rbToolbarAnimationLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarAnimationLeft.TabIndex = 8;
            rbToolbarAnimationLeft.Text = "왼쪽";
            rbToolbarAnimationLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarAnimationTop
            // 
            rbToolbarAnimationTop.AutoSize = true;
            rbToolbarAnimationTop.Checked = true;
            rbToolbarAnimationTop.Location = new System.Drawing.Point(145, 31);
            rbToolbarAnimationTop.Name = "rbToolbarAnimationTop";
            rbToolbarAnimationTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarAnimationTop.TabIndex = 7;
            rbToolbarAnimationTop.TabStop = true;
            rbToolbarAnimationTop.Text = "상단";
            rbToolbarAnimationTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarAnimation
            // 
            ckToolbarAnimation.AutoSize = true;
            ckToolbarAnimation.Location = new System.Drawing.Point(34, 32);
            ckToolbarAnimation.Name = "ckToolbarAnimation";
            ckToolbarAnimation.Size = new System.Drawing.Size(60, 16);
            ckToolbarAnimation.TabIndex = 4;
            ckToolbarAnimation.Text = "보이기";
            ckToolbarAnimation.UseVisualStyleBackColor = true;
            // 
            // groupBox43
            // 
            groupBox43.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox43.AutoSize = true;
            groupBox43.Controls.Add(lblToolbarPrimitiveRow);
            groupBox43.Controls.Add(numToolbarPrimitiveRow);
            groupBox43.Controls.Add(lblToolbarPrimitiveOrder);
            groupBox43.Controls.Add(numToolbarPrimitiveOrder);
            groupBox43.Controls.Add(rbToolbarPrimitiveRight);
            groupBox43.Controls.Add(rbToolbarPrimitiveLeft);
            groupBox43.Controls.Add(rbToolbarPrimitiveTop);
            groupBox43.Controls.Add(ckToolbarPrimitive);
            groupBox43.Location = new System.Drawing.Point(6, 531);
            groupBox43.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox43.Name = "groupBox43";
            groupBox43.Size = new System.Drawing.Size(590, 69);
            groupBox43.TabIndex = 7;
            groupBox43.TabStop = false;
            groupBox43.Text = "형상 생성";
            // 
            // lblToolbarPrimitiveRow
            // 
            lblToolbarPrimitiveRow.AutoSize = true;
            lblToolbarPrimitiveRow.Location = new System.Drawing.Point(400, 32);
            lblToolbarPrimitiveRow.Name = "lblToolbarPrimitiveRow";
            lblToolbarPrimitiveRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarPrimitiveRow.TabIndex = 0;
            lblToolbarPrimitiveRow.Text = "줄";
            // 
            // numToolbarPrimitiveRow
            // 
            numToolbarPrimitiveRow.Location = new System.Drawing.Point(420, 28);
            numToolbarPrimitiveRow.Name = "numToolbarPrimitiveRow";
            numToolbarPrimitiveRow.Size = new System.Drawing.Size(46, 21);
            numToolbarPrimitiveRow.TabIndex = 4;
            // 
            // lblToolbarPrimitiveOrder
            // 
            lblToolbarPrimitiveOrder.AutoSize = true;
            lblToolbarPrimitiveOrder.Location = new System.Drawing.Point(475, 32);
            lblToolbarPrimitiveOrder.Name = "lblToolbarPrimitiveOrder";
            lblToolbarPrimitiveOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarPrimitiveOrder.TabIndex = 5;
            lblToolbarPrimitiveOrder.Text = "순서";
            // 
            // numToolbarPrimitiveOrder
            // 
            numToolbarPrimitiveOrder.Location = new System.Drawing.Point(510, 28);
            numToolbarPrimitiveOrder.Name = "numToolbarPrimitiveOrder";
            numToolbarPrimitiveOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarPrimitiveOrder.TabIndex = 5;
            // 
            // rbToolbarPrimitiveRight
            // 
            rbToolbarPrimitiveRight.AutoSize = true;
            rbToolbarPrimitiveRight.Location = new System.Drawing.Point(296, 30);
            rbToolbarPrimitiveRight.Name = "rbToolbarPrimitiveRight";
            rbToolbarPrimitiveRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarPrimitiveRight.TabIndex = 9;
            rbToolbarPrimitiveRight.Text = "오른쪽";
            rbToolbarPrimitiveRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarPrimitiveLeft
            // 
            rbToolbarPrimitiveLeft.AutoSize = true;
            rbToolbarPrimitiveLeft.Location = new System.Drawing.Point(221, 30);
            rbToolbarPrimitiveLeft.Name = "rbToolbarPrimitiveLeft";
            rbToolbarPrimitiveLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarPrimitiveLeft.TabIndex = 8;
            rbToolbarPrimitiveLeft.Text = "왼쪽";
            rbToolbarPrimitiveLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarPrimitiveTop
            // 
            rbToolbarPrimitiveTop.AutoSize = true;
            rbToolbarPrimitiveTop.Checked = true;
            rbToolbarPrimitiveTop.Location = new System.Drawing.Point(145, 30);
            rbToolbarPrimitiveTop.Name = "rbToolbarPrimitiveTop";
            rbToolbarPrimitiveTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarPrimitiveTop.TabIndex = 7;
            rbToolbarPrimitiveTop.TabStop = true;
            rbToolbarPrimitiveTop.Text = "상단";
            rbToolbarPrimitiveTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarPrimitive
            // 
            ckToolbarPrimitive.AutoSize = true;
            ckToolbarPrimitive.Checked = true;
            ckToolbarPrimitive.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarPrimitive.Location = new System.Drawing.Point(34, 31);
            ckToolbarPrimitive.Name = "ckToolbarPrimitive";
            ckToolbarPrimitive.Size = new System.Drawing.Size(60, 16);
            ckToolbarPrimitive.TabIndex = 6;
            ckToolbarPrimitive.Text = "보이기";
            ckToolbarPrimitive.UseVisualStyleBackColor = true;
            // 
            // groupBox19
            // 
            groupBox19.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox19.Controls.Add(lblToolbarHomeRow);
            groupBox19.Controls.Add(numToolbarHomeRow);
            groupBox19.Controls.Add(lblToolbarHomeOrder);
            groupBox19.Controls.Add(numToolbarHomeOrder);
            groupBox19.Controls.Add(rbToolbarHomeRight);
            groupBox19.Controls.Add(rbToolbarHomeLeft);
            groupBox19.Controls.Add(rbToolbarHomeTop);
            groupBox19.Controls.Add(ckToolbarHome);
            groupBox19.Location = new System.Drawing.Point(6, 81);
            groupBox19.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox19.Name = "groupBox19";
            groupBox19.Size = new System.Drawing.Size(590, 69);
            groupBox19.TabIndex = 4;
            groupBox19.TabStop = false;
            groupBox19.Text = "홈";
            // 
            // lblToolbarHomeRow
            // 
            lblToolbarHomeRow.AutoSize = true;
            lblToolbarHomeRow.Location = new System.Drawing.Point(400, 34);
            lblToolbarHomeRow.Name = "lblToolbarHomeRow";
            lblToolbarHomeRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarHomeRow.TabIndex = 0;
            lblToolbarHomeRow.Text = "줄";
            // 
            // numToolbarHomeRow
            // 
            numToolbarHomeRow.Location = new System.Drawing.Point(420, 30);
            numToolbarHomeRow.Name = "numToolbarHomeRow";
            numToolbarHomeRow.Size = new System.Drawing.Size(46, 21);
            numToolbarHomeRow.TabIndex = 4;
            // 
            // lblToolbarHomeOrder
            // 
            lblToolbarHomeOrder.AutoSize = true;
            lblToolbarHomeOrder.Location = new System.Drawing.Point(475, 34);
            lblToolbarHomeOrder.Name = "lblToolbarHomeOrder";
            lblToolbarHomeOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarHomeOrder.TabIndex = 5;
            lblToolbarHomeOrder.Text = "순서";
            // 
            // numToolbarHomeOrder
            // 
            numToolbarHomeOrder.Location = new System.Drawing.Point(510, 30);
            numToolbarHomeOrder.Name = "numToolbarHomeOrder";
            numToolbarHomeOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarHomeOrder.TabIndex = 5;
            // 
            // rbToolbarHomeRight
            // 
            rbToolbarHomeRight.AutoSize = true;
            rbToolbarHomeRight.Location = new System.Drawing.Point(296, 32);
            rbToolbarHomeRight.Name = "rbToolbarHomeRight";
            rbToolbarHomeRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarHomeRight.TabIndex = 3;
            rbToolbarHomeRight.Text = "오른쪽";
            rbToolbarHomeRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarHomeLeft
            // 
            rbToolbarHomeLeft.AutoSize = true;
            rbToolbarHomeLeft.Location = new System.Drawing.Point(221, 32);
            rbToolbarHomeLeft.Name = "rbToolbarHomeLeft";
            rbToolbarHomeLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarHomeLeft.TabIndex = 2;
            rbToolbarHomeLeft.Text = "왼쪽";
            rbToolbarHomeLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarHomeTop
            // 
            rbToolbarHomeTop.AutoSize = true;
            rbToolbarHomeTop.Checked = true;
            rbToolbarHomeTop.Location = new System.Drawing.Point(145, 32);
            rbToolbarHomeTop.Name = "rbToolbarHomeTop";
            rbToolbarHomeTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarHomeTop.TabIndex = 1;
            rbToolbarHomeTop.TabStop = true;
            rbToolbarHomeTop.Text = "상단";
            rbToolbarHomeTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarHome
            // 
            ckToolbarHome.AutoSize = true;
            ckToolbarHome.Checked = true;
            ckToolbarHome.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarHome.Location = new System.Drawing.Point(34, 32);
            ckToolbarHome.Name = "ckToolbarHome";
            ckToolbarHome.Size = new System.Drawing.Size(60, 16);
            ckToolbarHome.TabIndex = 0;
            ckToolbarHome.Text = "보이기";
            ckToolbarHome.UseVisualStyleBackColor = true;
            // 
            // groupBox39
            // 
            groupBox39.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox39.Controls.Add(lblToolbarSectionRow);
            groupBox39.Controls.Add(numToolbarSectionRow);
            groupBox39.Controls.Add(lblToolbarSectionOrder);
            groupBox39.Controls.Add(numToolbarSectionOrder);
            groupBox39.Controls.Add(rbToolbarSectionRight);
            groupBox39.Controls.Add(rbToolbarSectionLeft);
            groupBox39.Controls.Add(rbToolbarSectionTop);
            groupBox39.Controls.Add(ckToolbarSection);
            groupBox39.Location = new System.Drawing.Point(6, 306);
            groupBox39.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox39.Name = "groupBox39";
            groupBox39.Size = new System.Drawing.Size(590, 69);
            groupBox39.TabIndex = 3;
            groupBox39.TabStop = false;
            groupBox39.Text = "단면";
            // 
            // lblToolbarSectionRow
            // 
            lblToolbarSectionRow.AutoSize = true;
            lblToolbarSectionRow.Location = new System.Drawing.Point(400, 34);
            lblToolbarSectionRow.Name = "lblToolbarSectionRow";
            lblToolbarSectionRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarSectionRow.TabIndex = 0;
            lblToolbarSectionRow.Text = "줄";
            // 
            // numToolbarSectionRow
            // 
            numToolbarSectionRow.Location = new System.Drawing.Point(420, 30);
            numToolbarSectionRow.Name = "numToolbarSectionRow";
            numToolbarSectionRow.Size = new System.Drawing.Size(46, 21);
            numToolbarSectionRow.TabIndex = 4;
            // 
            // lblToolbarSectionOrder
            // 
            lblToolbarSectionOrder.AutoSize = true;
            lblToolbarSectionOrder.Location = new System.Drawing.Point(475, 34);
            lblToolbarSectionOrder.Name = "lblToolbarSectionOrder";
            lblToolbarSectionOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarSectionOrder.TabIndex = 5;
            lblToolbarSectionOrder.Text = "순서";
            // 
            // numToolbarSectionOrder
            // 
            numToolbarSectionOrder.Location = new System.Drawing.Point(510, 30);
            numToolbarSectionOrder.Name = "numToolbarSectionOrder";
            numToolbarSectionOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarSectionOrder.TabIndex = 5;
            // 
            // rbToolbarSectionRight
            // 
            rbToolbarSectionRight.AutoSize = true;
            rbToolbarSectionRight.Location = new System.Drawing.Point(296, 29);
            rbToolbarSectionRight.Name = "rbToolbarSectionRight";
            rbToolbarSectionRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarSectionRight.TabIndex = 9;
            rbToolbarSectionRight.Text = "오른쪽";
            rbToolbarSectionRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarSectionLeft
            // 
            rbToolbarSectionLeft.AutoSize = true;
            rbToolbarSectionLeft.Location = new System.Drawing.Point(221, 29);
            rbToolbarSectionLeft.Name = "rbToolbarSectionLeft";
            rbToolbarSectionLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarSectionLeft.TabIndex = 8;
            rbToolbarSectionLeft.Text = "왼쪽";
            rbToolbarSectionLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarSectionTop
            // 
            rbToolbarSectionTop.AutoSize = true;
            rbToolbarSectionTop.Checked = true;
            rbToolbarSectionTop.Location = new System.Drawing.Point(145, 29);
            rbToolbarSectionTop.Name = "rbToolbarSectionTop";
            rbToolbarSectionTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarSectionTop.TabIndex = 7;
            rbToolbarSectionTop.TabStop = true;
            rbToolbarSectionTop.Text = "상단";
            rbToolbarSectionTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarSection
            // 
            ckToolbarSection.AutoSize = true;
            ckToolbarSection.Checked = true;
            ckToolbarSection.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarSection.Location = new System.Drawing.Point(34, 30);
            ckToolbarSection.Name = "ckToolbarSection";
            ckToolbarSection.Size = new System.Drawing.Size(60, 16);
            ckToolbarSection.TabIndex = 2;
            ckToolbarSection.Text = "보이기";
            ckToolbarSection.UseVisualStyleBackColor = true;
            // 
            // groupBox38
            // 
            groupBox38.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox38.Controls.Add(lblToolbarMeasureRow);
            groupBox38.Controls.Add(numToolbarMeasureRow);
            groupBox38.Controls.Add(lblToolbarMeasureOrder);
            groupBox38.Controls.Add(numToolbarMeasureOrder);
            groupBox38.Controls.Add(rbToolbarMeasureRight);
            groupBox38.Controls.Add(rbToolbarMeasureLeft);
            groupBox38.Controls.Add(rbToolbarMeasureTop);
            groupBox38.Controls.Add(ckToolbarMeasure);
            groupBox38.Location = new System.Drawing.Point(6, 231);
            groupBox38.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox38.Name = "groupBox38";
            groupBox38.Size = new System.Drawing.Size(590, 69);
            groupBox38.TabIndex = 2;
            groupBox38.TabStop = false;
            groupBox38.Text = "측정";
            // 
            // lblToolbarMeasureRow
            // 
            lblToolbarMeasureRow.AutoSize = true;
            lblToolbarMeasureRow.Location = new System.Drawing.Point(400, 34);
            lblToolbarMeasureRow.Name = "lblToolbarMeasureRow";
            lblToolbarMeasureRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarMeasureRow.TabIndex = 0;
            lblToolbarMeasureRow.Text = "줄";
            // 
            // numToolbarMeasureRow
            // 
            numToolbarMeasureRow.Location = new System.Drawing.Point(420, 30);
            numToolbarMeasureRow.Name = "numToolbarMeasureRow";
            numToolbarMeasureRow.Size = new System.Drawing.Size(46, 21);
            numToolbarMeasureRow.TabIndex = 4;
            // 
            // lblToolbarMeasureOrder
            // 
            lblToolbarMeasureOrder.AutoSize = true;
            lblToolbarMeasureOrder.Location = new System.Drawing.Point(475, 34);
            lblToolbarMeasureOrder.Name = "lblToolbarMeasureOrder";
            lblToolbarMeasureOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarMeasureOrder.TabIndex = 5;
            lblToolbarMeasureOrder.Text = "순서";
            // 
            // numToolbarMeasureOrder
            // 
            numToolbarMeasureOrder.Location = new System.Drawing.Point(510, 30);
            numToolbarMeasureOrder.Name = "numToolbarMeasureOrder";
            numToolbarMeasureOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarMeasureOrder.TabIndex = 5;
            // 
            // rbToolbarMeasureRight
            // 
            rbToolbarMeasureRight.AutoSize = true;
            rbToolbarMeasureRight.Location = new System.Drawing.Point(296, 28);
            rbToolbarMeasureRight.Name = "rbToolbarMeasureRight";
            rbToolbarMeasureRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarMeasureRight.TabIndex = 6;
            rbToolbarMeasureRight.Text = "오른쪽";
            rbToolbarMeasureRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarMeasureLeft
            // 
            rbToolbarMeasureLeft.AutoSize = true;
            rbToolbarMeasureLeft.Location = new System.Drawing.Point(221, 28);
            rbToolbarMeasureLeft.Name = "rbToolbarMeasureLeft";
            rbToolbarMeasureLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarMeasureLeft.TabIndex = 5;
            rbToolbarMeasureLeft.Text = "왼쪽";
            rbToolbarMeasureLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarMeasureTop
            // 
            rbToolbarMeasureTop.AutoSize = true;
            rbToolbarMeasureTop.Checked = true;
            rbToolbarMeasureTop.Location = new System.Drawing.Point(145, 28);
            rbToolbarMeasureTop.Name = "rbToolbarMeasureTop";
            rbToolbarMeasureTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarMeasureTop.TabIndex = 4;
            rbToolbarMeasureTop.TabStop = true;
            rbToolbarMeasureTop.Text = "상단";
            rbToolbarMeasureTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarMeasure
            // 
            ckToolbarMeasure.AutoSize = true;
            ckToolbarMeasure.Checked = true;
            ckToolbarMeasure.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarMeasure.Location = new System.Drawing.Point(34, 29);
            ckToolbarMeasure.Name = "ckToolbarMeasure";
            ckToolbarMeasure.Size = new System.Drawing.Size(60, 16);
            ckToolbarMeasure.TabIndex = 1;
            ckToolbarMeasure.Text = "보이기";
            ckToolbarMeasure.UseVisualStyleBackColor = true;
            // 
            // groupBox37
            // 
            groupBox37.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox37.Controls.Add(lblToolbarNoteRow);
            groupBox37.Controls.Add(numToolbarNoteRow);
            groupBox37.Controls.Add(lblToolbarNoteOrder);
            groupBox37.Controls.Add(numToolbarNoteOrder);
            groupBox37.Controls.Add(rbToolbarNoteRight);
            groupBox37.Controls.Add(rbToolbarNoteLeft);
            groupBox37.Controls.Add(rbToolbarNoteTop);
            groupBox37.Controls.Add(ckToolbarNote);
            groupBox37.Location = new System.Drawing.Point(6, 156);
            groupBox37.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox37.Name = "groupBox37";
            groupBox37.Size = new System.Drawing.Size(590, 69);
            groupBox37.TabIndex = 1;
            groupBox37.TabStop = false;
            groupBox37.Text = "노트";
            // 
            // lblToolbarNoteRow
            // 
            lblToolbarNoteRow.AutoSize = true;
            lblToolbarNoteRow.Location = new System.Drawing.Point(400, 34);
            lblToolbarNoteRow.Name = "lblToolbarNoteRow";
            lblToolbarNoteRow.Size = new System.Drawing.Size(17, 12);
            lblToolbarNoteRow.TabIndex = 0;
            lblToolbarNoteRow.Text = "줄";
            // 
            // numToolbarNoteRow
            // 
            numToolbarNoteRow.Location = new System.Drawing.Point(420, 30);
            numToolbarNoteRow.Name = "numToolbarNoteRow";
            numToolbarNoteRow.Size = new System.Drawing.Size(46, 21);
            numToolbarNoteRow.TabIndex = 4;
            // 
            // lblToolbarNoteOrder
            // 
            lblToolbarNoteOrder.AutoSize = true;
            lblToolbarNoteOrder.Location = new System.Drawing.Point(475, 34);
            lblToolbarNoteOrder.Name = "lblToolbarNoteOrder";
            lblToolbarNoteOrder.Size = new System.Drawing.Size(29, 12);
            lblToolbarNoteOrder.TabIndex = 5;
            lblToolbarNoteOrder.Text = "순서";
            // 
            // numToolbarNoteOrder
            // 
            numToolbarNoteOrder.Location = new System.Drawing.Point(510, 30);
            numToolbarNoteOrder.Name = "numToolbarNoteOrder";
            numToolbarNoteOrder.Size = new System.Drawing.Size(46, 21);
            numToolbarNoteOrder.TabIndex = 5;
            // 
            // rbToolbarNoteRight
            // 
            rbToolbarNoteRight.AutoSize = true;
            rbToolbarNoteRight.Location = new System.Drawing.Point(296, 32);
            rbToolbarNoteRight.Name = "rbToolbarNoteRight";
            rbToolbarNoteRight.Size = new System.Drawing.Size(59, 16);
            rbToolbarNoteRight.TabIndex = 3;
            rbToolbarNoteRight.Text = "오른쪽";
            rbToolbarNoteRight.UseVisualStyleBackColor = true;
            // 
            // rbToolbarNoteLeft
            // 
            rbToolbarNoteLeft.AutoSize = true;
            rbToolbarNoteLeft.Location = new System.Drawing.Point(221, 32);
            rbToolbarNoteLeft.Name = "rbToolbarNoteLeft";
            rbToolbarNoteLeft.Size = new System.Drawing.Size(47, 16);
            rbToolbarNoteLeft.TabIndex = 2;
            rbToolbarNoteLeft.Text = "왼쪽";
            rbToolbarNoteLeft.UseVisualStyleBackColor = true;
            // 
            // rbToolbarNoteTop
            // 
            rbToolbarNoteTop.AutoSize = true;
            rbToolbarNoteTop.Checked = true;
            rbToolbarNoteTop.Location = new System.Drawing.Point(145, 32);
            rbToolbarNoteTop.Name = "rbToolbarNoteTop";
            rbToolbarNoteTop.Size = new System.Drawing.Size(47, 16);
            rbToolbarNoteTop.TabIndex = 1;
            rbToolbarNoteTop.TabStop = true;
            rbToolbarNoteTop.Text = "상단";
            rbToolbarNoteTop.UseVisualStyleBackColor = true;
            // 
            // ckToolbarNote
            // 
            ckToolbarNote.AutoSize = true;
            ckToolbarNote.Checked = true;
            ckToolbarNote.CheckState = System.Windows.Forms.CheckState.Checked;
            ckToolbarNote.Location = new System.Drawing.Point(34, 32);
            ckToolbarNote.Name = "ckToolbarNote";
            ckToolbarNote.Size = new System.Drawing.Size(60, 16);
            ckToolbarNote.TabIndex = 0;
            ckToolbarNote.Text = "보이기";
            ckToolbarNote.UseVisualStyleBackColor = true;
            // 
            // tcSetting
            // 
            tcSetting.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            tcSetting.Controls.Add(tphome);
            tcSetting.Controls.Add(tpView);
            tcSetting.Controls.Add(tpInput);
            tcSetting.Controls.Add(tpNote);
            tcSetting.Controls.Add(tpMeasure);
            tcSetting.Controls.Add(tpSection);
            tcSetting.Controls.Add(tpDecal);
            tcSetting.Controls.Add(tpFrame);
            tcSetting.Controls.Add(tpObserver);
            tcSetting.Controls.Add(tpPreSelect);
            tcSetting.Controls.Add(tpToolbar);
            tcSetting.Controls.Add(tpWindow);
            tcSetting.Controls.Add(tpShortcut);
            tcSetting.Controls.Add(tpInputBinding);
            tcSetting.Controls.Add(tpDevTools);
            tcSetting.Controls.Add(tpManipulator);
            tcSetting.Controls.Add(tpInterference);
            tcSetting.Location = new System.Drawing.Point(12, 12);
            tcSetting.Multiline = true;
            tcSetting.Name = "tcSetting";
            tcSetting.SelectedIndex = 0;
            tcSetting.Size = new System.Drawing.Size(627, 703);
            tcSetting.TabIndex = 0;
            // 
            // tphome
            // 
            tphome.AutoScroll = true;
            tphome.Controls.Add(gbZone);
            tphome.Controls.Add(groupBox27);
            tphome.Controls.Add(groupBox22);
            tphome.Controls.Add(groupBox15);
            tphome.Controls.Add(groupBox13);
            tphome.Controls.Add(groupBox14);
            tphome.Controls.Add(groupBox10);
            tphome.Controls.Add(groupBox8);
            tphome.Location = new System.Drawing.Point(4, 40);
            tphome.Name = "tphome";
            tphome.Padding = new System.Windows.Forms.Padding(3);
            tphome.Size = new System.Drawing.Size(619, 659);
            tphome.TabIndex = 10;
            tphome.Text = " 기본";
            tphome.UseVisualStyleBackColor = true;
            // 
            // gbZone
            // 
            gbZone.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gbZone.Controls.Add(numZoneFaceOpacity);
            gbZone.Controls.Add(lblZoneFaceOpacity);
            gbZone.Controls.Add(btnZoneLineColor);
            gbZone.Controls.Add(lblZoneLineColor);
            gbZone.Controls.Add(btnZoneFaceColor);
            gbZone.Controls.Add(lblZoneFaceColor);
            gbZone.Location = new System.Drawing.Point(6, 1048);
            gbZone.MinimumSize = new System.Drawing.Size(590, 0);
            gbZone.Name = "gbZone";
            gbZone.Size = new System.Drawing.Size(590, 76);
            gbZone.TabIndex = 37;
            gbZone.TabStop = false;
            gbZone.Text = "다면체 공간";
            // 
            // numZoneFaceOpacity
            // 
            numZoneFaceOpacity.Location = new System.Drawing.Point(147, 53);
            numZoneFaceOpacity.Name = "numZoneFaceOpacity";
            numZoneFaceOpacity.Size = new System.Drawing.Size(120, 21);
            numZoneFaceOpacity.TabIndex = 5;
            // 
            // lblZoneFaceOpacity
            // 
            lblZoneFaceOpacity.AutoSize = true;
            lblZoneFaceOpacity.Location = new System.Drawing.Point(15, 57);
            lblZoneFaceOpacity.Name = "lblZoneFaceOpacity";
            lblZoneFaceOpacity.Size = new System.Drawing.Size(93, 12);
            lblZoneFaceOpacity.TabIndex = 4;
            lblZoneFaceOpacity.Text = "경계면 불투명도";
            // 
            // btnZoneLineColor
            // 
            btnZoneLineColor.BackColor = System.Drawing.Color.Transparent;
            btnZoneLineColor.Location = new System.Drawing.Point(442, 25);
            btnZoneLineColor.Name = "btnZoneLineColor";
            btnZoneLineColor.Size = new System.Drawing.Size(120, 23);
            btnZoneLineColor.TabIndex = 3;
            btnZoneLineColor.Text = "선택";
            btnZoneLineColor.UseVisualStyleBackColor = false;
            btnZoneLineColor.Click += btnZoneLineColor_Click;
            // 
            // lblZoneLineColor
            // 
            lblZoneLineColor.AutoSize = true;
            lblZoneLineColor.Location = new System.Drawing.Point(293, 30);
            lblZoneLineColor.Name = "lblZoneLineColor";
            lblZoneLineColor.Size = new System.Drawing.Size(69, 12);
            lblZoneLineColor.TabIndex = 2;
            lblZoneLineColor.Text = "경계선 색상";
            // 
            // btnZoneFaceColor
            // 
            btnZoneFaceColor.BackColor = System.Drawing.Color.Transparent;
            btnZoneFaceColor.Location = new System.Drawing.Point(147, 25);
            btnZoneFaceColor.Name = "btnZoneFaceColor";
            btnZoneFaceColor.Size = new System.Drawing.Size(120, 23);
            btnZoneFaceColor.TabIndex = 1;
            btnZoneFaceColor.Text = "선택";
            btnZoneFaceColor.UseVisualStyleBackColor = false;
            btnZoneFaceColor.Click += btnZoneFaceColor_Click;
            // 
            // lblZoneFaceColor
            // 
            lblZoneFaceColor.AutoSize = true;
            lblZoneFaceColor.Location = new System.Drawing.Point(15, 30);
            lblZoneFaceColor.Name = "lblZoneFaceColor";
            lblZoneFaceColor.Size = new System.Drawing.Size(69, 12);
            lblZoneFaceColor.TabIndex = 0;
            lblZoneFaceColor.Text = "경계면 색상";
            // 
            // groupBox27
            // 
            groupBox27.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox27.Controls.Add(cbSelectionBoxStrokePattern);
            groupBox27.Controls.Add(label101);
            groupBox27.Controls.Add(cbSelectionBoxTextSize);
            groupBox27.Controls.Add(label104);
            groupBox27.Controls.Add(btnSelectionBoxTextColor);
            groupBox27.Controls.Add(label103);
            groupBox27.Controls.Add(numSelectionBoxStrokeThickness);
            groupBox27.Controls.Add(label102);
            groupBox27.Controls.Add(btnSelectionBoxHighlightedStrokeColor);
            groupBox27.Controls.Add(label100);
            groupBox27.Controls.Add(btnSelectionBoxDefaultStrokeColor);
            groupBox27.Controls.Add(label99);
            groupBox27.Controls.Add(btnSelectionBoxSelectedStrokeColor);
            groupBox27.Controls.Add(label98);
            groupBox27.Controls.Add(btnSelectionBoxSelectedFillColor);
            groupBox27.Controls.Add(label97);
            groupBox27.Controls.Add(btnSelectionBoxHighlightedFillColor);
            groupBox27.Controls.Add(label96);
            groupBox27.Controls.Add(btnSelectionBoxDefaultFillColor);
            groupBox27.Controls.Add(label95);
            groupBox27.Location = new System.Drawing.Point(6, 866);
            groupBox27.MinimumSize = new System.Drawing.Size(590, 0);
            groupBox27.Name = "groupBox27";
            groupBox27.Size = new System.Drawing.Size(590, 176);
            groupBox27.TabIndex = 36;
            groupBox27.TabStop = false;
            groupBox27.Text = "선택 상자";
            // 
            // cbSelectionBoxStrokePattern
            // 
            cbSelectionBoxStrokePattern.FormattingEnabled = true;
            cbSelectionBoxStrokePattern.Items.AddRange(new object[] { "Solid", "Dashed", "Dotted" });
            cbSelectionBoxStrokePattern.Location = new System.Drawing.Point(147, 112);
            cbSelectionBoxStrokePattern.Name = "cbSelectionBoxStrokePattern";
            cbSelectionBoxStrokePattern.Size = new System.Drawing.Size(120, 20);
            cbSelectionBoxStrokePattern.TabIndex = 56;
            // 
            // label101
            // 
            label101.AutoSize = true;
            label101.Location = new System.Drawing.Point(22, 145);
            label101.Name = "label101";
            label101.Size = new System.Drawing.Size(57, 12);
            label101.TabIndex = 55;
            label101.Text = "글자 크기";
            // 
            // cbSelectionBoxTextSize
            // 
            cbSelectionBoxTextSize.FormattingEnabled = true;
            cbSelectionBoxTextSize.Items.AddRange(new object[] { "10", "12", "14", "18", "24", "40", "52", "80", "104" });
            cbSelectionBoxTextSize.Location = new System.Drawing.Point(147, 142);
            cbSelectionBoxTextSize.Name = "cbSelectionBoxTextSize";
            cbSelectionBoxTextSize.Size = new System.Drawing.Size(120, 20);
            cbSelectionBoxTextSize.TabIndex = 54;
            // 
            // label104
            // 
            label104.AutoSize = true;
            label104.Location = new System.Drawing.Point(22, 115);
            label104.Name = "label104";
            label104.Size = new System.Drawing.Size(85, 12);
            label104.TabIndex = 53;
            label104.Text = "상자 라인 유형";
            // 
            // btnSelectionBoxTextColor
            // 
            btnSelectionBoxTextColor.Location = new System.Drawing.Point(442, 140);
            btnSelectionBoxTextColor.Name = "btnSelectionBoxTextColor";
            btnSelectionBoxTextColor.Size = new System.Drawing.Size(120, 23);
            btnSelectionBoxTextColor.TabIndex = 52;
            btnSelectionBoxTextColor.Text = "선택";
            btnSelectionBoxTextColor.UseVisualStyleBackColor = true;
            btnSelectionBoxTextColor.Click += btnSelectionBoxTextColor_Click;
            // 
            // label103
            // 
            label103.AutoSize = true;
            label103.Location = new System.Drawing.Point(293, 145);
            label103.Name = "label103";
            label103.Size = new System.Drawing.Size(57, 12);
            label103.TabIndex = 51;
            label103.Text = "글자 색상";
            // 
            // numSelectionBoxStrokeThickness
            // 
            numSelectionBoxStrokeThickness.Location = new System.Drawing.Point(442, 111);
            numSelectionBoxStrokeThickness.Maximum = new decimal(new int[] { 104, 0, 0, 0 });
            numSelectionBoxStrokeThickness.Name = "numSelectionBoxStrokeThickness";
            numSelectionBoxStrokeThickness.Size = new System.Drawing.Size(120, 21);
            numSelectionBoxStrokeThickness.TabIndex = 50;
            numSelectionBoxStrokeThickness.ThousandsSeparator = true;
            // 
            // label102
            // 
            label102.AutoSize = true;
            label102.Location = new System.Drawing.Point(293, 115);
            label102.Name = "label102";
            label102.Size = new System.Drawing.Size(85, 12);
            label102.TabIndex = 49;
            label102.Text = "상자 라인 두께";
        }

        #endregion
    }
}
