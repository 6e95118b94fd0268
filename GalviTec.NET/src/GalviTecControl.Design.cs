/*
 * Configures sketch toolbar buttons, nested split panes, tab pages and the manipulator menu, then
 * resumes toolbar and panel layouts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace GalviTec.NET
{
    public partial class GalviTecControl
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalviTecControl));

            // toolbarSnapshotSketchFreehandCurve
            toolbarSnapshotSketchFreehandCurve.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchFreehandCurve.Text = "자유곡선";
            toolbarSnapshotSketchFreehandCurve.Click += toolbarSnapshotSketchFreehandCurve_Click;

            // toolbarSnapshotSketchArrow
            toolbarSnapshotSketchArrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchArrow.Image = global::GalviTec.NET.Properties.Resources.Sketch_CreateArrow_16x16;
            toolbarSnapshotSketchArrow.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchArrow.Name = "toolbarSnapshotSketchArrow";
            toolbarSnapshotSketchArrow.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchArrow.Text = "화살표";
            toolbarSnapshotSketchArrow.Click += toolbarSnapshotSketchArrow_Click;

            // toolbarSnapshotSketchCircle
            toolbarSnapshotSketchCircle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchCircle.Image = global::GalviTec.NET.Properties.Resources.Sketch_CreateCircle_16x16;
            toolbarSnapshotSketchCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchCircle.Name = "toolbarSnapshotSketchCircle";
            toolbarSnapshotSketchCircle.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchCircle.Text = "원";
            toolbarSnapshotSketchCircle.Click += toolbarSnapshotSketchCircle_Click;

            // toolbarSnapshotSketchEllipse
            toolbarSnapshotSketchEllipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchEllipse.Image = global::GalviTec.NET.Properties.Resources.Sketch_CreateEllipse_16x16;
            toolbarSnapshotSketchEllipse.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchEllipse.Name = "toolbarSnapshotSketchEllipse";
            toolbarSnapshotSketchEllipse.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchEllipse.Text = "타원";
            toolbarSnapshotSketchEllipse.Click += toolbarSnapshotSketchEllipse_Click;

            // toolbarSnapshotSketchRectangle
            toolbarSnapshotSketchRectangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchRectangle.Image = global::GalviTec.NET.Properties.Resources.Sketch_CreateRectangle_16x16;
            toolbarSnapshotSketchRectangle.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchRectangle.Name = "toolbarSnapshotSketchRectangle";
            toolbarSnapshotSketchRectangle.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchRectangle.Text = "사각형";
            toolbarSnapshotSketchRectangle.Click += toolbarSnapshotSketchRectangle_Click;

            // toolbarSnapshotSketchCloud
            toolbarSnapshotSketchCloud.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchCloud.Image = global::GalviTec.NET.Properties.Resources.Sketch_CreateCloud_16x16;
            toolbarSnapshotSketchCloud.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchCloud.Name = "toolbarSnapshotSketchCloud";
            toolbarSnapshotSketchCloud.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchCloud.Text = "구름";
            toolbarSnapshotSketchCloud.Click += toolbarSnapshotSketchCloud_Click;

            // toolbarSnapshotSketchFixedCloud
            toolbarSnapshotSketchFixedCloud.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchFixedCloud.Image = global::GalviTec.NET.Properties.Resources.Sketch_CreateCloud_16x16;
            toolbarSnapshotSketchFixedCloud.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchFixedCloud.Name = "toolbarSnapshotSketchFixedCloud";
            toolbarSnapshotSketchFixedCloud.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchFixedCloud.Text = "고정구름";
            toolbarSnapshotSketchFixedCloud.Click += toolbarSnapshotSketchFixedCloud_Click;

            // toolSnapshotSeparator3
            toolSnapshotSeparator3.Name = "toolSnapshotSeparator3";
            toolSnapshotSeparator3.Size = new System.Drawing.Size(6, 25);

            // toolbarSnapshotSketchStyleSetting
            toolbarSnapshotSketchStyleSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchStyleSetting.Image = global::GalviTec.NET.Properties.Resources.Appearance_SetColor_16x16;
            toolbarSnapshotSketchStyleSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchStyleSetting.Name = "toolbarSnapshotSketchStyleSetting";
            toolbarSnapshotSketchStyleSetting.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchStyleSetting.Text = "스타일 설정...";
            toolbarSnapshotSketchStyleSetting.Click += toolbarSnapshotSketchStyleSetting_Click;

            // toolSnapshotSeparator4
            toolSnapshotSeparator4.Name = "toolSnapshotSeparator4";
            toolSnapshotSeparator4.Size = new System.Drawing.Size(6, 25);

            // toolbarSnapshotSketchDeleteInRegion
            toolbarSnapshotSketchDeleteInRegion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchDeleteInRegion.Image = global::GalviTec.NET.Properties.Resources.Sketch_DeleteInRegion_16x16;
            toolbarSnapshotSketchDeleteInRegion.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchDeleteInRegion.Name = "toolbarSnapshotSketchDeleteInRegion";
            toolbarSnapshotSketchDeleteInRegion.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchDeleteInRegion.Text = "영역 삭제";
            toolbarSnapshotSketchDeleteInRegion.Click += toolbarSnapshotSketchDeleteInRegion_Click;

            // toolbarSnapshotSketchDeleteSelected
            toolbarSnapshotSketchDeleteSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchDeleteSelected.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteSelected_16x16;
            toolbarSnapshotSketchDeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchDeleteSelected.Name = "toolbarSnapshotSketchDeleteSelected";
            toolbarSnapshotSketchDeleteSelected.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchDeleteSelected.Text = "선택 삭제";
            toolbarSnapshotSketchDeleteSelected.Click += toolbarSnapshotSketchDeleteSelected_Click;

            // toolbarSnapshotSketchDeleteAll
            toolbarSnapshotSketchDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolbarSnapshotSketchDeleteAll.Image = global::GalviTec.NET.Properties.Resources.Command_DeleteAll_16x16;
            toolbarSnapshotSketchDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolbarSnapshotSketchDeleteAll.Name = "toolbarSnapshotSketchDeleteAll";
            toolbarSnapshotSketchDeleteAll.Size = new System.Drawing.Size(23, 22);
            toolbarSnapshotSketchDeleteAll.Text = "전체 삭제";
            toolbarSnapshotSketchDeleteAll.Click += toolbarSnapshotSketchDeleteAll_Click;

            // splitMain
            splitMain.Dock = DockStyle.Fill;
            splitMain.FixedPanel = FixedPanel.Panel1;
            splitMain.Location = new Point(0, 0);
            splitMain.Name = "splitMain";
            splitMain.Panel1.Controls.Add(tabControlMain);
            splitMain.Panel2.Controls.Add(splitAttribute);
            splitMain.Size = new Size(1301, 456);
            splitMain.SplitterDistance = 341;
            splitMain.TabIndex = 10;

            // tabControlMain
            tabControlMain.Alignment = TabAlignment.Bottom;
            tabControlMain.Controls.Add(tabPageSceneTree);
            tabControlMain.Controls.Add(tabPageSnapshot);
            tabControlMain.Controls.Add(tabPageNote);
            tabControlMain.Controls.Add(tabPageMeasure);
            tabControlMain.Controls.Add(tabPageSection);
            tabControlMain.Controls.Add(tabPageDecal);
            tabControlMain.Controls.Add(tabPageSelectionBox);
            tabControlMain.Controls.Add(tabPageZone);
            tabControlMain.Controls.Add(tabPageEffect);
            tabControlMain.Controls.Add(tabPageObserver);
            tabControlMain.Dock = DockStyle.Fill;
            tabControlMain.ImageList = imageListTabMain;
            tabControlMain.Location = new Point(0, 0);
            tabControlMain.Name = "tabControlMain";
            tabControlMain.SelectedIndex = 0;
            tabControlMain.Size = new Size(341, 456);
            tabControlMain.TabIndex = 0;

            // tabPageSceneTree
            tabPageSceneTree.ImageIndex = 0;
            tabPageSceneTree.Location = new Point(4, 4);
            tabPageSceneTree.Name = "tabPageSceneTree";
            tabPageSceneTree.Padding = new Padding(3);
            tabPageSceneTree.Size = new Size(333, 429);
            tabPageSceneTree.TabIndex = 0;
            tabPageSceneTree.Text = "모델 트리";
            tabPageSceneTree.UseVisualStyleBackColor = true;

            // tabPageSnapshot
            tabPageSnapshot.ImageIndex = 1;
            tabPageSnapshot.Location = new Point(4, 4);
            tabPageSnapshot.Name = "tabPageSnapshot";
            tabPageSnapshot.Padding = new Padding(3);
            tabPageSnapshot.Size = new Size(333, 429);
            tabPageSnapshot.TabIndex = 1;
            tabPageSnapshot.Text = "스냅샷";
            tabPageSnapshot.UseVisualStyleBackColor = true;

            // tabPageNote
            tabPageNote.ImageIndex = 2;
            tabPageNote.Location = new Point(4, 4);
            tabPageNote.Name = "tabPageNote";
            tabPageNote.Padding = new Padding(3);
            tabPageNote.Size = new Size(333, 429);
            tabPageNote.TabIndex = 2;
            tabPageNote.Text = "노트";
            tabPageNote.UseVisualStyleBackColor = true;

            // tabPageMeasure
            tabPageMeasure.ImageIndex = 3;
            tabPageMeasure.Location = new Point(4, 4);
            tabPageMeasure.Name = "tabPageMeasure";
            tabPageMeasure.Padding = new Padding(3);
            tabPageMeasure.Size = new Size(333, 429);
            tabPageMeasure.TabIndex = 3;
            tabPageMeasure.Text = "측정";
            tabPageMeasure.UseVisualStyleBackColor = true;

            // tabPageSection
            tabPageSection.ImageIndex = 4;
            tabPageSection.Location = new Point(4, 4);
            tabPageSection.Name = "tabPageSection";
            tabPageSection.Padding = new Padding(3);
            tabPageSection.Size = new Size(333, 429);
            tabPageSection.TabIndex = 4;
            tabPageSection.Text = "단면";
            tabPageSection.UseVisualStyleBackColor = true;

            // tabPageDecal
            tabPageDecal.ImageIndex = 5;
            tabPageDecal.Location = new Point(4, 4);
            tabPageDecal.Name = "tabPageDecal";
            tabPageDecal.Padding = new Padding(3);
            tabPageDecal.Size = new Size(333, 429);
            tabPageDecal.TabIndex = 5;
            tabPageDecal.Text = "데칼";
            tabPageDecal.UseVisualStyleBackColor = true;

            // tabPageSelectionBox
            tabPageSelectionBox.Location = new Point(4, 4);
            tabPageSelectionBox.Name = "tabPageSelectionBox";
            tabPageSelectionBox.Padding = new Padding(3);
            tabPageSelectionBox.Size = new Size(333, 429);
            tabPageSelectionBox.TabIndex = 6;
            tabPageSelectionBox.Text = "선택상자";
            tabPageSelectionBox.UseVisualStyleBackColor = true;

            // tabPageZone
            tabPageZone.Location = new Point(4, 4);
            tabPageZone.Name = "tabPageZone";
            tabPageZone.Padding = new Padding(3);
            tabPageZone.Size = new Size(333, 429);
            tabPageZone.TabIndex = 7;
            tabPageZone.Text = "다면체 공간";
            tabPageZone.UseVisualStyleBackColor = true;

            // tabPageEffect
            tabPageEffect.Location = new Point(4, 4);
            tabPageEffect.Name = "tabPageEffect";
            tabPageEffect.Padding = new Padding(3);
            tabPageEffect.Size = new Size(333, 429);
            tabPageEffect.TabIndex = 8;
            tabPageEffect.Text = "특수 효과";
            tabPageEffect.UseVisualStyleBackColor = true;

            // tabPageObserver
            tabPageObserver.Location = new Point(4, 4);
            tabPageObserver.Name = "tabPageObserver";
            tabPageObserver.Padding = new Padding(3);
            tabPageObserver.Size = new Size(333, 429);
            tabPageObserver.TabIndex = 9;
            tabPageObserver.Text = "옵저버";
            tabPageObserver.UseVisualStyleBackColor = true;

            // imageListTabMain
            imageListTabMain.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListTabMain.ImageStream")));
            imageListTabMain.TransparentColor = System.Drawing.Color.Transparent;
            imageListTabMain.Images.SetKeyName(0, "TreeView_16x16.png");
            imageListTabMain.Images.SetKeyName(1, "Image_16x16.png");
            imageListTabMain.Images.SetKeyName(2, "NOTE3D_16x16.png");
            imageListTabMain.Images.SetKeyName(3, "Measure_2pDistance_16.png");
            imageListTabMain.Images.SetKeyName(4, "Section_16x16.png");
            imageListTabMain.Images.SetKeyName(5, "Decal_16x16.png");

            // splitAttribute
            splitAttribute.Dock = DockStyle.Fill;
            splitAttribute.FixedPanel = FixedPanel.Panel2;
            splitAttribute.Location = new Point(0, 0);
            splitAttribute.Name = "splitAttribute";
            splitAttribute.Panel1.Controls.Add(splitViews);
            splitAttribute.Panel2.Controls.Add(tabControlAttribute);
            splitAttribute.Size = new Size(956, 456);
            splitAttribute.SplitterDistance = 580;
            splitAttribute.TabIndex = 0;

            // splitViews
            splitViews.Dock = DockStyle.Fill;
            splitViews.Location = new Point(0, 0);
            splitViews.Name = "splitViews";
            splitViews.Panel1.Controls.Add(splitLeftViews);
            splitViews.Panel2.Controls.Add(splitRightViews);
            splitViews.Size = new Size(580, 456);
            splitViews.SplitterDistance = 290;
            splitViews.TabIndex = 0;

            // splitLeftViews
            splitLeftViews.Dock = DockStyle.Fill;
            splitLeftViews.Location = new Point(0, 0);
            splitLeftViews.Name = "splitLeftViews";
            splitLeftViews.Orientation = Orientation.Horizontal;
            splitLeftViews.Panel1.Controls.Add(panelBackground1);
            splitLeftViews.Panel2.Controls.Add(panelBackground4);
            splitLeftViews.Size = new Size(290, 456);
            splitLeftViews.SplitterDistance = 214;
            splitLeftViews.TabIndex = 0;

            // panelBackground1
            panelBackground1.BackgroundImage = global::GalviTec.NET.Properties.Resources.Background_GalviTec;
            panelBackground1.BackgroundImageLayout = ImageLayout.Center;
            panelBackground1.Dock = DockStyle.Fill;
            panelBackground1.Location = new Point(0, 0);
            panelBackground1.Name = "panelBackground1";
            panelBackground1.Size = new Size(290, 214);
            panelBackground1.TabIndex = 0;

            // panelBackground4
            panelBackground4.BackgroundImage = global::GalviTec.NET.Properties.Resources.Background_GalviTec;
            panelBackground4.BackgroundImageLayout = ImageLayout.Center;
            panelBackground4.Dock = DockStyle.Fill;
            panelBackground4.Location = new Point(0, 0);
            panelBackground4.Name = "panelBackground4";
            panelBackground4.Size = new Size(290, 238);
            panelBackground4.TabIndex = 0;

            // splitRightViews
            splitRightViews.Dock = DockStyle.Fill;
            splitRightViews.Location = new Point(0, 0);
            splitRightViews.Name = "splitRightViews";
            splitRightViews.Orientation = Orientation.Horizontal;
            splitRightViews.Panel1.Controls.Add(panelBackground2);
            splitRightViews.Panel2.Controls.Add(panelBackground3);
            splitRightViews.Size = new Size(286, 456);
            splitRightViews.SplitterDistance = 214;
            splitRightViews.TabIndex = 0;

            // panelBackground2
            panelBackground2.BackgroundImage = global::GalviTec.NET.Properties.Resources.Background_GalviTec;
            panelBackground2.BackgroundImageLayout = ImageLayout.Center;
            panelBackground2.Dock = DockStyle.Fill;
            panelBackground2.Location = new Point(0, 0);
            panelBackground2.Name = "panelBackground2";
            panelBackground2.Size = new Size(286, 214);
            panelBackground2.TabIndex = 0;

            // panelBackground3
            panelBackground3.BackgroundImage = global::GalviTec.NET.Properties.Resources.Background_GalviTec;
            panelBackground3.BackgroundImageLayout = ImageLayout.Center;
            panelBackground3.Dock = DockStyle.Fill;
            panelBackground3.Location = new Point(0, 0);
            panelBackground3.Name = "panelBackground3";
            panelBackground3.Size = new Size(286, 238);
            panelBackground3.TabIndex = 0;

            // tabControlAttribute
            tabControlAttribute.Alignment = TabAlignment.Bottom;
            tabControlAttribute.Controls.Add(tabPageNodeProperty);
            tabControlAttribute.Controls.Add(tabPageNodeAttribute);
            tabControlAttribute.Controls.Add(tabPageAttributeTree);
            tabControlAttribute.Controls.Add(tabPageNodeGroup);
            tabControlAttribute.Controls.Add(tabPageProjection);
            tabControlAttribute.Controls.Add(tabPagePmi);
            tabControlAttribute.Dock = DockStyle.Fill;
            tabControlAttribute.ImageList = imageListTabAttribute;
            tabControlAttribute.Location = new Point(0, 0);
            tabControlAttribute.Name = "tabControlAttribute";
            tabControlAttribute.SelectedIndex = 0;
            tabControlAttribute.Size = new Size(372, 456);
            tabControlAttribute.TabIndex = 0;

            // tabPageNodeProperty
            tabPageNodeProperty.ImageIndex = 0;
            tabPageNodeProperty.Location = new Point(4, 4);
            tabPageNodeProperty.Name = "tabPageNodeProperty";
            tabPageNodeProperty.Padding = new Padding(3);
            tabPageNodeProperty.Size = new Size(364, 429);
            tabPageNodeProperty.TabIndex = 2;
            tabPageNodeProperty.Text = "노드 특성";
            tabPageNodeProperty.UseVisualStyleBackColor = true;

            // tabPageNodeAttribute
            tabPageNodeAttribute.ImageIndex = 0;
            tabPageNodeAttribute.Location = new Point(4, 4);
            tabPageNodeAttribute.Name = "tabPageNodeAttribute";
            tabPageNodeAttribute.Padding = new Padding(3);
            tabPageNodeAttribute.Size = new Size(364, 429);
            tabPageNodeAttribute.TabIndex = 0;
            tabPageNodeAttribute.Text = "노드 속성";
            tabPageNodeAttribute.UseVisualStyleBackColor = true;

            // tabPageAttributeTree
            tabPageAttributeTree.ImageIndex = 0;
            tabPageAttributeTree.Location = new Point(4, 4);
            tabPageAttributeTree.Name = "tabPageAttributeTree";
            tabPageAttributeTree.Padding = new Padding(3);
            tabPageAttributeTree.Size = new Size(364, 429);
            tabPageAttributeTree.TabIndex = 1;
            tabPageAttributeTree.Text = "속성 트리";
            tabPageAttributeTree.UseVisualStyleBackColor = true;

            // tabPageNodeGroup
            tabPageNodeGroup.ImageIndex = 1;
            tabPageNodeGroup.Location = new Point(4, 4);
            tabPageNodeGroup.Name = "tabPageNodeGroup";
            tabPageNodeGroup.Padding = new Padding(3);
            tabPageNodeGroup.Size = new Size(364, 429);
            tabPageNodeGroup.TabIndex = 3;
            tabPageNodeGroup.Text = "노드 그룹";
            tabPageNodeGroup.UseVisualStyleBackColor = true;

            // tabPageProjection
            tabPageProjection.ImageIndex = 2;
            tabPageProjection.Location = new Point(4, 4);
            tabPageProjection.Name = "tabPageProjection";
            tabPageProjection.Padding = new Padding(3);
            tabPageProjection.Size = new Size(364, 429);
            tabPageProjection.TabIndex = 4;
            tabPageProjection.Text = "2D 투영";
            tabPageProjection.UseVisualStyleBackColor = true;

            // tabPagePmi 
            tabPagePmi.ImageIndex = 0;
            tabPagePmi.Location = new Point(4, 4);
            tabPagePmi.Name = "tabPagePmi";
            tabPagePmi.Padding = new Padding(3);
            tabPagePmi.Size = new Size(364, 429);
            tabPagePmi.TabIndex = 5;
            tabPagePmi.Text = "PMI";
            tabPagePmi.UseVisualStyleBackColor = true;

            // imageListTabAttribute
            imageListTabAttribute.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListTabAttribute.ImageStream")));
            imageListTabAttribute.TransparentColor = System.Drawing.Color.Transparent;
            imageListTabAttribute.Images.SetKeyName(0, "ListBullets_16x16.png");
            imageListTabAttribute.Images.SetKeyName(1, "Group_16x16.png");
            imageListTabAttribute.Images.SetKeyName(2, "PROJECTION_16x16.png");

            // dockGuide
            dockGuide.BackColor = Color.Transparent;
            dockGuide.BackgroundImageLayout = ImageLayout.Center;
            dockGuide.Location = new Point(0, 0);
            dockGuide.Name = "dockGuide";
            dockGuide.Size = new Size(32, 32);
            dockGuide.TabIndex = 0;
            dockGuide.Visible = false;

            // toolStripContainer1
            toolStripContainer1.BottomToolStripPanelVisible = false;
            toolStripContainer1.ContentPanel.AutoScroll = true;
            toolStripContainer1.ContentPanel.Controls.Add(dockGuide);
            toolStripContainer1.ContentPanel.Controls.Add(splitMain);
            toolStripContainer1.ContentPanel.Controls.Add(statusBar);
            toolStripContainer1.ContentPanel.Size = new Size(1301, 478);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Location = new Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.Size = new Size(1301, 728);
            toolStripContainer1.TabIndex = WM_SETREDRAW;
            toolStripContainer1.Text = "toolStripContainer1";

            // toolStripContainer1.TopToolStripPanel
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarHome);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarNote);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarMeasure);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarSection);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarAnimation);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarPrimitive);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarSnapshot);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarSimulation);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarDecal);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarSelectionBox);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarZone);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarEffect);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolbarObserver);

            // contextMenuTransformManipulator
            contextMenuTransformManipulator.Items.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemShowTransformManipulatorDialog,
                toolStripSeparator11,
                toolStripMenuItemTarget,
                toolStripMenuItemStep,
                toolStripSeparator17,
                toolStripMenuItemNormalTranslationStep,
                toolStripMenuItemFineTranslationStep,
                toolStripSeparator40,
                toolStripMenuItemNormalRotationStep,
                toolStripMenuItemFineRotationStep
            });
            contextMenuTransformManipulator.Name = "contextMenuNote";
            contextMenuTransformManipulator.Size = new Size(155, 176);

            // toolStripMenuItemShowTransformManipulatorDialog
            toolStripMenuItemShowTransformManipulatorDialog.Name = "toolStripMenuItemShowTransformManipulatorDialog";
            toolStripMenuItemShowTransformManipulatorDialog.Size = new Size(154, 22);
            toolStripMenuItemShowTransformManipulatorDialog.Text = "조작자 창 열기";
            toolStripMenuItemShowTransformManipulatorDialog.Visible = false;
            toolStripMenuItemShowTransformManipulatorDialog.Click += toolStripMenuItemShowTransformManipulatorDialog_Click;

            // toolStripSeparator11
            toolStripSeparator11.Name = "toolStripSeparator11";
            toolStripSeparator11.Size = new Size(151, 6);
            toolStripSeparator11.Visible = false;

            // toolStripMenuItemTarget
            toolStripMenuItemTarget.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemTargetModel,
                toolStripMenuItemTargetManipulator
            });
            toolStripMenuItemTarget.Name = "toolStripMenuItemTarget";
            toolStripMenuItemTarget.Size = new Size(154, 22);
            toolStripMenuItemTarget.Text = "대상";

            // toolStripMenuItemTargetModel
            toolStripMenuItemTargetModel.Name = "toolStripMenuItemTargetModel";
            toolStripMenuItemTargetModel.Size = new Size(110, 22);
            toolStripMenuItemTargetModel.Text = "모델";
            toolStripMenuItemTargetModel.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemTargetManipulator
            toolStripMenuItemTargetManipulator.Name = "toolStripMenuItemTargetManipulator";
            toolStripMenuItemTargetManipulator.Size = new Size(110, 22);
            toolStripMenuItemTargetManipulator.Text = "조작자";
            toolStripMenuItemTargetManipulator.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemStep
            toolStripMenuItemStep.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemNormalStep,
                toolStripMenuItemFineStep,
                toolStripMenuItemFreeStep,
                toolStripMenuItemSnap
            });
            toolStripMenuItemStep.Name = "toolStripMenuItemStep";
            toolStripMenuItemStep.Size = new Size(154, 22);
            toolStripMenuItemStep.Text = "조작 단위";

            // toolStripMenuItemNormalStep
            toolStripMenuItemNormalStep.Name = "toolStripMenuItemNormalStep";
            toolStripMenuItemNormalStep.Size = new Size(98, 22);
            toolStripMenuItemNormalStep.Text = "일반";
            toolStripMenuItemNormalStep.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemFineStep
            toolStripMenuItemFineStep.Name = "toolStripMenuItemFineStep";
            toolStripMenuItemFineStep.Size = new Size(98, 22);
            toolStripMenuItemFineStep.Text = "미세";
            toolStripMenuItemFineStep.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemFreeStep
            toolStripMenuItemFreeStep.Name = "toolStripMenuItemFreeStep";
            toolStripMenuItemFreeStep.Size = new Size(98, 22);
            toolStripMenuItemFreeStep.Text = "자유";
            toolStripMenuItemFreeStep.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemSnap
            toolStripMenuItemSnap.Name = "toolStripMenuItemSnap";
            toolStripMenuItemSnap.Size = new Size(98, 22);
            toolStripMenuItemSnap.Text = "스냅";
            toolStripMenuItemSnap.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripSeparator17
            toolStripSeparator17.Name = "toolStripSeparator17";
            toolStripSeparator17.Size = new Size(151, 6);

            // toolStripMenuItemNormalTranslationStep
            toolStripMenuItemNormalTranslationStep.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemNormalTranslationStep10000,
                toolStripMenuItemNormalTranslationStep1000,
                toolStripMenuItemNormalTranslationStep100
            });
            toolStripMenuItemNormalTranslationStep.Name = "toolStripMenuItemNormalTranslationStep";
            toolStripMenuItemNormalTranslationStep.Size = new Size(154, 22);
            toolStripMenuItemNormalTranslationStep.Text = "일반 이동 단위";

            // toolStripMenuItemNormalTranslationStep10000
            toolStripMenuItemNormalTranslationStep10000.Name = "toolStripMenuItemNormalTranslationStep10000";
            toolStripMenuItemNormalTranslationStep10000.Size = new Size(121, 22);
            toolStripMenuItemNormalTranslationStep10000.Text = "10 m";
            toolStripMenuItemNormalTranslationStep10000.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemNormalTranslationStep1000
            toolStripMenuItemNormalTranslationStep1000.Name = "toolStripMenuItemNormalTranslationStep1000";
            toolStripMenuItemNormalTranslationStep1000.Size = new Size(121, 22);
            toolStripMenuItemNormalTranslationStep1000.Text = "1 m";
            toolStripMenuItemNormalTranslationStep1000.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemNormalTranslationStep100
            toolStripMenuItemNormalTranslationStep100.Name = "toolStripMenuItemNormalTranslationStep100";
            toolStripMenuItemNormalTranslationStep100.Size = new Size(121, 22);
            toolStripMenuItemNormalTranslationStep100.Text = "100 mm";
            toolStripMenuItemNormalTranslationStep100.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemFineTranslationStep
            toolStripMenuItemFineTranslationStep.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemFineTranslationStep10,
                toolStripMenuItemFineTranslationStep1
            });
            toolStripMenuItemFineTranslationStep.Name = "toolStripMenuItemFineTranslationStep";
            toolStripMenuItemFineTranslationStep.Size = new Size(154, 22);
            toolStripMenuItemFineTranslationStep.Text = "미세 이동 단위";

            // toolStripMenuItemFineTranslationStep10
            toolStripMenuItemFineTranslationStep10.Name = "toolStripMenuItemFineTranslationStep10";
            toolStripMenuItemFineTranslationStep10.Size = new Size(114, 22);
            toolStripMenuItemFineTranslationStep10.Text = "10 mm";
            toolStripMenuItemFineTranslationStep10.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemFineTranslationStep1
            toolStripMenuItemFineTranslationStep1.Name = "toolStripMenuItemFineTranslationStep1";
            toolStripMenuItemFineTranslationStep1.Size = new Size(114, 22);
            toolStripMenuItemFineTranslationStep1.Text = "1 mm";
            toolStripMenuItemFineTranslationStep1.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripSeparator40
            toolStripSeparator40.Name = "toolStripSeparator40";
            toolStripSeparator40.Size = new Size(151, 6);

            // toolStripMenuItemNormalRotationStep
            toolStripMenuItemNormalRotationStep.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemNormalRotationStep90,
                toolStripMenuItemNormalRotationStep45,
                toolStripMenuItemNormalRotationStep30
            });
            toolStripMenuItemNormalRotationStep.Name = "toolStripMenuItemNormalRotationStep";
            toolStripMenuItemNormalRotationStep.Size = new Size(154, 22);
            toolStripMenuItemNormalRotationStep.Text = "일반 회전 단위";

            // toolStripMenuItemNormalRotationStep90
            toolStripMenuItemNormalRotationStep90.Name = "toolStripMenuItemNormalRotationStep90";
            toolStripMenuItemNormalRotationStep90.Size = new Size(93, 22);
            toolStripMenuItemNormalRotationStep90.Text = "90°";
            toolStripMenuItemNormalRotationStep90.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemNormalRotationStep45
            toolStripMenuItemNormalRotationStep45.Name = "toolStripMenuItemNormalRotationStep45";
            toolStripMenuItemNormalRotationStep45.Size = new Size(93, 22);
            toolStripMenuItemNormalRotationStep45.Text = "45°";
            toolStripMenuItemNormalRotationStep45.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemNormalRotationStep30
            toolStripMenuItemNormalRotationStep30.Name = "toolStripMenuItemNormalRotationStep30";
            toolStripMenuItemNormalRotationStep30.Size = new Size(93, 22);
            toolStripMenuItemNormalRotationStep30.Text = "30°";
            toolStripMenuItemNormalRotationStep30.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemFineRotationStep
            toolStripMenuItemFineRotationStep.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemFineRotationStep15,
                toolStripMenuItemFineRotationStep5,
                toolStripMenuItemFineRotationStep1
            });
            toolStripMenuItemFineRotationStep.Name = "toolStripMenuItemFineRotationStep";
            toolStripMenuItemFineRotationStep.Size = new Size(154, 22);
            toolStripMenuItemFineRotationStep.Text = "미세 회전 단위";

            // toolStripMenuItemFineRotationStep15
            toolStripMenuItemFineRotationStep15.Name = "toolStripMenuItemFineRotationStep15";
            toolStripMenuItemFineRotationStep15.Size = new Size(93, 22);
            toolStripMenuItemFineRotationStep15.Text = "15°";
            toolStripMenuItemFineRotationStep15.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemFineRotationStep5
            toolStripMenuItemFineRotationStep5.Name = "toolStripMenuItemFineRotationStep5";
            toolStripMenuItemFineRotationStep5.Size = new Size(93, 22);
            toolStripMenuItemFineRotationStep5.Text = "5°";
            toolStripMenuItemFineRotationStep5.Click += toolStripMenuItemTransformManipulator_Click;

            // toolStripMenuItemFineRotationStep1
            toolStripMenuItemFineRotationStep1.Name = "toolStripMenuItemFineRotationStep1";
            toolStripMenuItemFineRotationStep1.Size = new Size(93, 22);
            toolStripMenuItemFineRotationStep1.Text = "1°";
            toolStripMenuItemFineRotationStep1.Click += toolStripMenuItemTransformManipulator_Click;

            // GalviTecControl
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(toolStripContainer1);
            Name = "GalviTecControl";
            Size = new Size(1301, 728);
            Load += GalviTecControl_Load;
            DragDrop += GalviTecControl_DragDrop;
            DragEnter += GalviTecControl_DragEnter;
            DragOver += GalviTecControl_DragOver;
            DragLeave += GalviTecControl_DragLeave;

            toolbarHome.ResumeLayout(false);
            toolbarHome.PerformLayout();

            statusBar.ResumeLayout(false);
            statusBar.PerformLayout();

            toolbarNote.ResumeLayout(false);
            toolbarNote.PerformLayout();

            toolbarMeasure.ResumeLayout(false);
            toolbarMeasure.PerformLayout();

            toolbarDecal.ResumeLayout(false);
            toolbarDecal.PerformLayout();

            toolbarAnimation.ResumeLayout(false);
            toolbarAnimation.PerformLayout();

            toolbarSelectionBox.ResumeLayout(false);
            toolbarSelectionBox.PerformLayout();

            toolbarZone.ResumeLayout(false);
            toolbarZone.PerformLayout();

            toolbarEffect.ResumeLayout(false);
            toolbarEffect.PerformLayout();

            toolbarObserver.ResumeLayout(false);
            toolbarObserver.PerformLayout();

            toolbarSection.ResumeLayout(false);
            toolbarSection.PerformLayout();

            toolbarPrimitive.ResumeLayout(false);
            toolbarPrimitive.PerformLayout();

            toolbarSnapshot.ResumeLayout(false);
            toolbarSnapshot.PerformLayout();

            splitMain.Panel1.ResumeLayout(false);
            splitMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitMain)).EndInit();
            splitMain.ResumeLayout(false);

            tabControlMain.ResumeLayout(false);

            splitAttribute.Panel1.ResumeLayout(false);
            splitAttribute.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitAttribute)).EndInit();
            splitAttribute.ResumeLayout(false);

            splitViews.Panel1.ResumeLayout(false);
            splitViews.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitViews)).EndInit();
            splitViews.ResumeLayout(false);

            splitLeftViews.Panel1.ResumeLayout(false);
            splitLeftViews.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitLeftViews)).EndInit();
            splitLeftViews.ResumeLayout(false);

            splitRightViews.Panel1.ResumeLayout(false);
            splitRightViews.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(splitRightViews)).EndInit();
            splitRightViews.ResumeLayout(false);

            tabControlAttribute.ResumeLayout(false);

            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.ContentPanel.PerformLayout();

            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();

            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();

            contextMenuTransformManipulator.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
