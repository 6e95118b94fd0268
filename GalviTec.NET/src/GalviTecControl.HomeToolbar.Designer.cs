namespace GalviTec.NET
{
    partial class GalviTecControl
    {
        private void InitializeComponentPart2()
        {
            this.toolbarHomeCameraModeArcballOrbit.Image = global::GalviTec.NET.Properties.Resources.Camera_OrbitArcball_16x16;
            this.toolbarHomeCameraModeArcballOrbit.Name = "toolbarHomeCameraModeArcballOrbit";
            this.toolbarHomeCameraModeArcballOrbit.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeCameraModeArcballOrbit.Text = "구형 궤도";
            this.toolbarHomeCameraModeArcballOrbit.Click += new global::System.EventHandler(this.toolbarHomeCameraMode_Click);
            //
            // toolbarHomeCameraModeFlight
            //
            this.toolbarHomeCameraModeFlight.Image = global::GalviTec.NET.Properties.Resources.NV_FLY_16x16;
            this.toolbarHomeCameraModeFlight.Name = "toolbarHomeCameraModeFlight";
            this.toolbarHomeCameraModeFlight.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeCameraModeFlight.Text = "비행 모드";
            this.toolbarHomeCameraModeFlight.Click += new global::System.EventHandler(this.toolbarHomeCameraMode_Click);
            //
            // toolbarHomeCameraModeWalk
            //
            this.toolbarHomeCameraModeWalk.Image = global::GalviTec.NET.Properties.Resources.NV_WALK_16x16;
            this.toolbarHomeCameraModeWalk.Name = "toolbarHomeCameraModeWalk";
            this.toolbarHomeCameraModeWalk.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeCameraModeWalk.Text = "보행 모드";
            this.toolbarHomeCameraModeWalk.Click += new global::System.EventHandler(this.toolbarHomeCameraMode_Click);
            //
            // toolbarHomeInputPreset
            //
            this.toolbarHomeInputPreset.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeInputPreset.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeInputPresetDefault,
                this.toolbarHomeInputPresetCatia,
                this.toolbarHomeInputPresetNX,
                this.toolbarHomeInputPresetSolidWorks,
                this.toolbarHomeInputPresetInventor,
                this.toolbarHomeInputPresetNavisworks,
                this.toolbarHomeInputPresetAveva,
                this.toolbarHomeInputPresetCustom});
            this.toolbarHomeInputPreset.Image = global::GalviTec.NET.Properties.Resources.Input_SelectBindingPreset_16x16;
            this.toolbarHomeInputPreset.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeInputPreset.Name = "toolbarHomeInputPreset";
            this.toolbarHomeInputPreset.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeInputPreset.Text = "조작 프리셋";
            this.toolbarHomeInputPreset.ToolTipText = "조작 프리셋";
            this.toolbarHomeInputPreset.DropDownOpening += new global::System.EventHandler(this.toolbarHomeInputPreset_DropDownOpening);
            //
            // toolbarHomeInputPresetDefault
            //
            this.toolbarHomeInputPresetDefault.Image = global::GalviTec.NET.Properties.Resources.InputBinding_Default_16x16;
            this.toolbarHomeInputPresetDefault.Name = "toolbarHomeInputPresetDefault";
            this.toolbarHomeInputPresetDefault.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetDefault.Text = "Default";
            this.toolbarHomeInputPresetDefault.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeInputPresetCatia
            //
            this.toolbarHomeInputPresetCatia.Image = global::GalviTec.NET.Properties.Resources.InputBinding_Catia_16x16;
            this.toolbarHomeInputPresetCatia.Name = "toolbarHomeInputPresetCatia";
            this.toolbarHomeInputPresetCatia.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetCatia.Text = "Catia";
            this.toolbarHomeInputPresetCatia.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeInputPresetNX
            //
            this.toolbarHomeInputPresetNX.Image = global::GalviTec.NET.Properties.Resources.InputBinding_Nx_16x16;
            this.toolbarHomeInputPresetNX.Name = "toolbarHomeInputPresetNX";
            this.toolbarHomeInputPresetNX.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetNX.Text = "NX";
            this.toolbarHomeInputPresetNX.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeInputPresetSolidWorks
            //
            this.toolbarHomeInputPresetSolidWorks.Image = global::GalviTec.NET.Properties.Resources.InputBinding_SolidWorks_16x16;
            this.toolbarHomeInputPresetSolidWorks.Name = "toolbarHomeInputPresetSolidWorks";
            this.toolbarHomeInputPresetSolidWorks.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetSolidWorks.Text = "SolidWorks";
            this.toolbarHomeInputPresetSolidWorks.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeInputPresetInventor
            //
            this.toolbarHomeInputPresetInventor.Image = global::GalviTec.NET.Properties.Resources.InputBinding_Inventor_16x16;
            this.toolbarHomeInputPresetInventor.Name = "toolbarHomeInputPresetInventor";
            this.toolbarHomeInputPresetInventor.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetInventor.Text = "Inventor";
            this.toolbarHomeInputPresetInventor.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeInputPresetNavisworks
            //
            this.toolbarHomeInputPresetNavisworks.Image = global::GalviTec.NET.Properties.Resources.InputBinding_Navisworks_16x16;
            this.toolbarHomeInputPresetNavisworks.Name = "toolbarHomeInputPresetNavisworks";
            this.toolbarHomeInputPresetNavisworks.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetNavisworks.Text = "Navisworks";
            this.toolbarHomeInputPresetNavisworks.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeInputPresetAveva
            //
            this.toolbarHomeInputPresetAveva.Image = global::GalviTec.NET.Properties.Resources.InputBinding_Aveva_16x16;
            this.toolbarHomeInputPresetAveva.Name = "toolbarHomeInputPresetAveva";
            this.toolbarHomeInputPresetAveva.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetAveva.Text = "AVEVA";
            this.toolbarHomeInputPresetAveva.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeInputPresetCustom
            //
            this.toolbarHomeInputPresetCustom.Image = global::GalviTec.NET.Properties.Resources.Input_SelectBindingPreset_16x16;
            this.toolbarHomeInputPresetCustom.Name = "toolbarHomeInputPresetCustom";
            this.toolbarHomeInputPresetCustom.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeInputPresetCustom.Text = "사용자 정의";
            this.toolbarHomeInputPresetCustom.Click += new global::System.EventHandler(this.toolbarHomeInputPreset_Click);
            //
            // toolbarHomeRendering
            //
            this.toolbarHomeRendering.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeRendering.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeRenderingWire,
                this.toolbarHomeRenderingVisibleWire,
                this.toolbarHomeRenderingSmooth,
                this.toolbarHomeRenderingSeparator1,
                this.toolbarHomeRenderingItems,
                this.toolbarHomeRenderingSeparator3,
                this.toolbarHomeRenderingXRay,
                this.toolbarHomeRenderingPlasticMode,
                this.toolbarHomeRenderingTransparentMode});
            this.toolbarHomeRendering.Image = global::GalviTec.NET.Properties.Resources.Rendering_SetShaded_16x16;
            this.toolbarHomeRendering.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeRendering.Name = "toolbarHomeRendering";
            this.toolbarHomeRendering.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeRendering.Text = "렌더링 모드";
            this.toolbarHomeRendering.DropDownOpening += new global::System.EventHandler(this.toolbarHomeRendering_DropDownOpening);
            //
            // toolbarHomeRenderingWire
            //
            this.toolbarHomeRenderingWire.Image = global::GalviTec.NET.Properties.Resources.Rendering_SetWireframe_16x16;
            this.toolbarHomeRenderingWire.Name = "toolbarHomeRenderingWire";
            this.toolbarHomeRenderingWire.Size = new global::System.Drawing.Size(214, 22);
            this.toolbarHomeRenderingWire.Text = "와이어 다각형";
            this.toolbarHomeRenderingWire.Click += new global::System.EventHandler(this.toolbarHomeRenderingWire_Click);
            //
            // toolbarHomeRenderingVisibleWire
            //
            this.toolbarHomeRenderingVisibleWire.Image = global::GalviTec.NET.Properties.Resources.Rendering_SetWireframe_16x16;
            this.toolbarHomeRenderingVisibleWire.Name = "toolbarHomeRenderingVisibleWire";
            this.toolbarHomeRenderingVisibleWire.Size = new global::System.Drawing.Size(214, 22);
            this.toolbarHomeRenderingVisibleWire.Text = "와이어 다각형 (투영 제외)";
            this.toolbarHomeRenderingVisibleWire.Click += new global::System.EventHandler(this.toolbarHomeRenderingVisibleWire_Click);
            //
            // toolbarHomeRenderingSmooth
            //
            this.toolbarHomeRenderingSmooth.Image = global::GalviTec.NET.Properties.Resources.Rendering_SetShaded_16x16;
            this.toolbarHomeRenderingSmooth.Name = "toolbarHomeRenderingSmooth";
            this.toolbarHomeRenderingSmooth.Size = new global::System.Drawing.Size(214, 22);
            this.toolbarHomeRenderingSmooth.Text = "부드러운 음영";
            this.toolbarHomeRenderingSmooth.Click += new global::System.EventHandler(this.toolbarHomeRenderingSmooth_Click);
            //
            // toolbarHomeRenderingSeparator1
            //
            this.toolbarHomeRenderingSeparator1.Name = "toolbarHomeRenderingSeparator1";
            this.toolbarHomeRenderingSeparator1.Size = new global::System.Drawing.Size(211, 6);
            //
            // toolbarHomeRenderingItems
            //
            this.toolbarHomeRenderingItems.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeRenderingSilhouetteEdge,
                this.toolbarHomeRenderingRealtimeShadow,
                this.toolbarHomeRenderingShadingEffect,
                this.toolbarHomeRenderingEnvironmentLight,
                this.toolbarHomeRenderingSelectionColor,
                this.toolbarHomeRenderingSelectionOutline});
            this.toolbarHomeRenderingItems.Name = "toolbarHomeRenderingItems";
            this.toolbarHomeRenderingItems.Size = new global::System.Drawing.Size(214, 22);
            this.toolbarHomeRenderingItems.Text = "렌더링 효과 개별 설정";
            this.toolbarHomeRenderingItems.DropDownOpening += new global::System.EventHandler(this.toolbarHomeRenderingItems_DropDownOpening);
            //
            // toolbarHomeRenderingSilhouetteEdge
            //
            this.toolbarHomeRenderingSilhouetteEdge.Image = global::GalviTec.NET.Properties.Resources.Rendering_EnableEdges_16x16;
            this.toolbarHomeRenderingSilhouetteEdge.Name = "toolbarHomeRenderingSilhouetteEdge";
            this.toolbarHomeRenderingSilhouetteEdge.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeRenderingSilhouetteEdge.Text = "외곽선";
            this.toolbarHomeRenderingSilhouetteEdge.Click += new global::System.EventHandler(this.toolbarHomeRenderingSilhouetteEdge_Click);
            //
            // toolbarHomeRenderingRealtimeShadow
            //
            this.toolbarHomeRenderingRealtimeShadow.Image = global::GalviTec.NET.Properties.Resources.Rendering_EnableShadows_16x16;
            this.toolbarHomeRenderingRealtimeShadow.Name = "toolbarHomeRenderingRealtimeShadow";
            this.toolbarHomeRenderingRealtimeShadow.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeRenderingRealtimeShadow.Text = "그림자";
            this.toolbarHomeRenderingRealtimeShadow.Click += new global::System.EventHandler(this.toolbarHomeRenderingRealtimeShadow_Click);
            //
            // toolbarHomeRenderingShadingEffect
            //
            this.toolbarHomeRenderingShadingEffect.Name = "toolbarHomeRenderingShadingEffect";
            this.toolbarHomeRenderingShadingEffect.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeRenderingShadingEffect.Text = "SSAO(음영)";
            this.toolbarHomeRenderingShadingEffect.Click += new global::System.EventHandler(this.toolbarHomeRenderingShadingEffect_Click);
            //
            // toolbarHomeRenderingEnvironmentLight
            //
            this.toolbarHomeRenderingEnvironmentLight.Image = global::GalviTec.NET.Properties.Resources.Rendering_EnableEnvironmentMap_16x16;
            this.toolbarHomeRenderingEnvironmentLight.Name = "toolbarHomeRenderingEnvironmentLight";
            this.toolbarHomeRenderingEnvironmentLight.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeRenderingEnvironmentLight.Text = "환경조명";
            this.toolbarHomeRenderingEnvironmentLight.Click += new global::System.EventHandler(this.toolbarHomeRenderingEnvironmentLight_Click);
            //
            // toolbarHomeRenderingSelectionColor
            //
            this.toolbarHomeRenderingSelectionColor.Image = global::GalviTec.NET.Properties.Resources.Rendering_SelectionColor_16x16;
            this.toolbarHomeRenderingSelectionColor.Name = "toolbarHomeRenderingSelectionColor";
            this.toolbarHomeRenderingSelectionColor.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeRenderingSelectionColor.Text = "선택 강조 색";
            this.toolbarHomeRenderingSelectionColor.Click += new global::System.EventHandler(this.toolbarHomeRenderingSelectionColor_Click);
            //
            // toolbarHomeRenderingSelectionOutline
            //
            this.toolbarHomeRenderingSelectionOutline.Image = global::GalviTec.NET.Properties.Resources.Rendering_SelectionOutline_16x16;
            this.toolbarHomeRenderingSelectionOutline.Name = "toolbarHomeRenderingSelectionOutline";
            this.toolbarHomeRenderingSelectionOutline.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeRenderingSelectionOutline.Text = "선택 윤곽선";
            this.toolbarHomeRenderingSelectionOutline.Click += new global::System.EventHandler(this.toolbarHomeRenderingSelectionOutline_Click);
            //
            // toolbarHomeRenderingSeparator3
            //
            this.toolbarHomeRenderingSeparator3.Name = "toolbarHomeRenderingSeparator3";
            this.toolbarHomeRenderingSeparator3.Size = new global::System.Drawing.Size(211, 6);
            //
            // toolbarHomeRenderingXRay
            //
            this.toolbarHomeRenderingXRay.Image = global::GalviTec.NET.Properties.Resources.Rendering_EnableXRay_16x16;
            this.toolbarHomeRenderingXRay.Name = "toolbarHomeRenderingXRay";
            this.toolbarHomeRenderingXRay.Size = new global::System.Drawing.Size(214, 22);
            this.toolbarHomeRenderingXRay.Text = "X-Ray";
            this.toolbarHomeRenderingXRay.Click += new global::System.EventHandler(this.toolbarHomeRenderingXRay_Click);
            //
            // toolbarHomeRenderingPlasticMode
            //
            this.toolbarHomeRenderingPlasticMode.Image = global::GalviTec.NET.Properties.Resources.Rendering_EnablePlastic_16x16;
            this.toolbarHomeRenderingPlasticMode.Name = "toolbarHomeRenderingPlasticMode";
            this.toolbarHomeRenderingPlasticMode.Size = new global::System.Drawing.Size(214, 22);
            this.toolbarHomeRenderingPlasticMode.Text = "플라스틱 모드";
            this.toolbarHomeRenderingPlasticMode.Click += new global::System.EventHandler(this.toolbarHomeRenderingPlasticMode_Click);
            //
            // toolbarHomeRenderingTransparentMode
            //
            this.toolbarHomeRenderingTransparentMode.Image = global::GalviTec.NET.Properties.Resources.Rendering_EnableTransparent_16x16;
            this.toolbarHomeRenderingTransparentMode.Name = "toolbarHomeRenderingTransparentMode";
            this.toolbarHomeRenderingTransparentMode.Size = new global::System.Drawing.Size(214, 22);
            this.toolbarHomeRenderingTransparentMode.Text = "반투명 모드";
            this.toolbarHomeRenderingTransparentMode.Click += new global::System.EventHandler(this.toolbarHomeRenderingTransparentMode_Click);
            //
            // toolbarHomeBackground
            //
            this.toolbarHomeBackground.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeBackground.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeBackgroundDefault,
                this.toolbarHomeBackgroundBlue,
                this.toolbarHomeBackgroundBlack});
            this.toolbarHomeBackground.Image = global::GalviTec.NET.Properties.Resources.Background_SetColor_16x16;
            this.toolbarHomeBackground.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeBackground.Name = "toolbarHomeBackground";
            this.toolbarHomeBackground.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeBackground.Text = "배경색";
            //
            // toolbarHomeBackgroundDefault
            //
            this.toolbarHomeBackgroundDefault.Image = global::GalviTec.NET.Properties.Resources.Background_Default_16x16;
            this.toolbarHomeBackgroundDefault.Name = "toolbarHomeBackgroundDefault";
            this.toolbarHomeBackgroundDefault.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeBackgroundDefault.Text = "기본";
            this.toolbarHomeBackgroundDefault.Click += new global::System.EventHandler(this.toolbarHomeBackground_Click);
            //
            // toolbarHomeBackgroundBlue
            //
            this.toolbarHomeBackgroundBlue.Image = global::GalviTec.NET.Properties.Resources.Background_Blue_16x16;
            this.toolbarHomeBackgroundBlue.Name = "toolbarHomeBackgroundBlue";
            this.toolbarHomeBackgroundBlue.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeBackgroundBlue.Text = "파란색 계열";
            this.toolbarHomeBackgroundBlue.Click += new global::System.EventHandler(this.toolbarHomeBackground_Click);
            //
            // toolbarHomeBackgroundBlack
            //
            this.toolbarHomeBackgroundBlack.Image = global::GalviTec.NET.Properties.Resources.Background_Black_16x16;
            this.toolbarHomeBackgroundBlack.Name = "toolbarHomeBackgroundBlack";
            this.toolbarHomeBackgroundBlack.Size = new global::System.Drawing.Size(138, 22);
            this.toolbarHomeBackgroundBlack.Text = "검은색 계열";
            this.toolbarHomeBackgroundBlack.Click += new global::System.EventHandler(this.toolbarHomeBackground_Click);
            //
            // toolbarHomeVisible
            //
            this.toolbarHomeVisible.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeVisible.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeVisibleHide,
                this.toolbarHomeVisibleHideNonselection,
                this.toolbarHomeVisibleSeparator,
                this.toolbarHomeVisibleAll,
                this.toolbarHomeVisibleAllHide,
                this.toolStripSeparator10,
                this.toolbarHomeVisibleMiniView});
            this.toolbarHomeVisible.Image = global::GalviTec.NET.Properties.Resources.Command_Show_16x16;
            this.toolbarHomeVisible.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeVisible.Name = "toolbarHomeVisible";
            this.toolbarHomeVisible.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeVisible.Text = "개체 보이기";
            //
            // toolbarHomeVisibleHide
            //
            this.toolbarHomeVisibleHide.Image = global::GalviTec.NET.Properties.Resources.Visibility_HideSelected_16x16;
            this.toolbarHomeVisibleHide.Name = "toolbarHomeVisibleHide";
            this.toolbarHomeVisibleHide.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeVisibleHide.Text = "선택 개체 숨기기";
            this.toolbarHomeVisibleHide.Click += new global::System.EventHandler(this.toolbarHomeVisibleHide_Click);
            //
            // toolbarHomeVisibleHideNonselection
            //
            this.toolbarHomeVisibleHideNonselection.Image = global::GalviTec.NET.Properties.Resources.Visibility_Hide_16x16;
            this.toolbarHomeVisibleHideNonselection.Name = "toolbarHomeVisibleHideNonselection";
            this.toolbarHomeVisibleHideNonselection.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeVisibleHideNonselection.Text = "비선택 숨기기";
            this.toolbarHomeVisibleHideNonselection.Click += new global::System.EventHandler(this.toolbarHomeVisibleHideNonselection_Click);
            //
            // toolbarHomeVisibleSeparator
            //
            this.toolbarHomeVisibleSeparator.Name = "toolbarHomeVisibleSeparator";
            this.toolbarHomeVisibleSeparator.Size = new global::System.Drawing.Size(163, 6);
            //
            // toolbarHomeVisibleAll
            //
            this.toolbarHomeVisibleAll.Image = global::GalviTec.NET.Properties.Resources.Visibility_ShowAll_16x16;
            this.toolbarHomeVisibleAll.Name = "toolbarHomeVisibleAll";
            this.toolbarHomeVisibleAll.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeVisibleAll.Text = "모두 보이기";
            this.toolbarHomeVisibleAll.Click += new global::System.EventHandler(this.toolbarHomeVisibleAll_Click);
            //
            // toolbarHomeVisibleAllHide
            //
            this.toolbarHomeVisibleAllHide.Image = global::GalviTec.NET.Properties.Resources.Visibility_Hide_16x16;
            this.toolbarHomeVisibleAllHide.Name = "toolbarHomeVisibleAllHide";
            this.toolbarHomeVisibleAllHide.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeVisibleAllHide.Text = "모두 숨기기";
            this.toolbarHomeVisibleAllHide.Click += new global::System.EventHandler(this.toolbarHomeVisibleAllHide_Click);
            //
            // toolStripSeparator10
            //
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new global::System.Drawing.Size(163, 6);
            //
            // toolbarHomeVisibleMiniView
            //
            this.toolbarHomeVisibleMiniView.Image = global::GalviTec.NET.Properties.Resources.View_MinimapLayout_16x16;
            this.toolbarHomeVisibleMiniView.Name = "toolbarHomeVisibleMiniView";
            this.toolbarHomeVisibleMiniView.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeVisibleMiniView.Text = "미니뷰";
            this.toolbarHomeVisibleMiniView.Click += new global::System.EventHandler(this.toolbarHomeVisibleMiniView_Click);
            //
            // toolbarHomeViews
            //
            this.toolbarHomeViews.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeViews.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeViewMode,
                this.toolStripSeparator28,
                this.toolbarHomeView1,
                this.toolbarHomeView2,
                this.toolbarHomeView3,
                this.toolbarHomeView4});
            this.toolbarHomeViews.Image = global::GalviTec.NET.Properties.Resources.View_ShowLayoutMenu_16x16;
            this.toolbarHomeViews.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeViews.Name = "toolbarHomeViews";
            this.toolbarHomeViews.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeViews.Text = "뷰";
            //
            // toolbarHomeViewMode
            //
            this.toolbarHomeViewMode.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeViewModeDefault,
                this.toolbarHomeViewModeGlobal,
                this.toolbarHomeViewModeActive});
            this.toolbarHomeViewMode.Image = global::GalviTec.NET.Properties.Resources.View_ShowLayoutMenu_16x16;
            this.toolbarHomeViewMode.Name = "toolbarHomeViewMode";
            this.toolbarHomeViewMode.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeViewMode.Text = "뷰 분할 모드";
            //
            // toolbarHomeViewModeDefault
            //
            this.toolbarHomeViewModeDefault.Name = "toolbarHomeViewModeDefault";
            this.toolbarHomeViewModeDefault.Size = new global::System.Drawing.Size(126, 22);
            this.toolbarHomeViewModeDefault.Text = "기본값";
            this.toolbarHomeViewModeDefault.Click += new global::System.EventHandler(this.toolbarHomeViewMode_Click);
            //
            // toolbarHomeViewModeGlobal
            //
            this.toolbarHomeViewModeGlobal.Name = "toolbarHomeViewModeGlobal";
            this.toolbarHomeViewModeGlobal.Size = new global::System.Drawing.Size(126, 22);
            this.toolbarHomeViewModeGlobal.Text = "전역 설정";
            this.toolbarHomeViewModeGlobal.Click += new global::System.EventHandler(this.toolbarHomeViewMode_Click);
            //
            // toolbarHomeViewModeActive
            //
            this.toolbarHomeViewModeActive.Name = "toolbarHomeViewModeActive";
            this.toolbarHomeViewModeActive.Size = new global::System.Drawing.Size(126, 22);
            this.toolbarHomeViewModeActive.Text = "활성화 뷰";
            this.toolbarHomeViewModeActive.Click += new global::System.EventHandler(this.toolbarHomeViewMode_Click);
            //
            // toolStripSeparator28
            //
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new global::System.Drawing.Size(139, 6);
            //
            // toolbarHomeView1
            //
            this.toolbarHomeView1.Image = global::GalviTec.NET.Properties.Resources.View_OnePaneLayout_16x16;
            this.toolbarHomeView1.Name = "toolbarHomeView1";
            this.toolbarHomeView1.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeView1.Text = "단일 뷰";
            this.toolbarHomeView1.Click += new global::System.EventHandler(this.toolbarHomeViews_Click);
            //
            // toolbarHomeView2
            //
            this.toolbarHomeView2.Image = global::GalviTec.NET.Properties.Resources.View_TwoPaneLayout_16x16;
            this.toolbarHomeView2.Name = "toolbarHomeView2";
            this.toolbarHomeView2.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeView2.Text = "2 분할";
            this.toolbarHomeView2.Click += new global::System.EventHandler(this.toolbarHomeViews_Click);
            //
            // toolbarHomeView3
            //
            this.toolbarHomeView3.Image = global::GalviTec.NET.Properties.Resources.View_ThreePaneLayout_16x16;
            this.toolbarHomeView3.Name = "toolbarHomeView3";
            this.toolbarHomeView3.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeView3.Text = "3 분할";
            this.toolbarHomeView3.Click += new global::System.EventHandler(this.toolbarHomeViews_Click);
            //
            // toolbarHomeView4
            //
            this.toolbarHomeView4.Image = global::GalviTec.NET.Properties.Resources.View_FourPaneLayout_16x16;
            this.toolbarHomeView4.Name = "toolbarHomeView4";
            this.toolbarHomeView4.Size = new global::System.Drawing.Size(142, 22);
            this.toolbarHomeView4.Text = "4 분할";
            this.toolbarHomeView4.Click += new global::System.EventHandler(this.toolbarHomeViews_Click);
            //
            // toolbarHomeColor
            //
            this.toolbarHomeColor.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeColor.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeColorAlphaSetColor,
                this.toolbarHomeClearColorAlphaSelected,
                this.toolbarHomeColorResetAll,
                this.toolbarHomeColorSeparator1,
                this.toolbarHomeColorSetColor,
                this.toolbarHomeColorResetColorSelected,
                this.toolbarHomeColorResetColorAll,
                this.toolbarHomeColorSeparator2,
                this.toolbarHomeColorSetAlpha,
                this.toolbarHomeColorResetAlphaSelected,
                this.toolbarHomeColorResetAlphaAll});
            this.toolbarHomeColor.Image = global::GalviTec.NET.Properties.Resources.Appearance_SetColor_16x16;
            this.toolbarHomeColor.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeColor.Name = "toolbarHomeColor";
            this.toolbarHomeColor.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeColor.Text = "색상 및 투명도";
            //
            // toolbarHomeColorAlphaSetColor
            //
            this.toolbarHomeColorAlphaSetColor.Image = global::GalviTec.NET.Properties.Resources.Appearance_SetColor_16x16;
            this.toolbarHomeColorAlphaSetColor.Name = "toolbarHomeColorAlphaSetColor";
            this.toolbarHomeColorAlphaSetColor.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorAlphaSetColor.Text = "선택 개체 색상 및 투명도";
            this.toolbarHomeColorAlphaSetColor.Click += new global::System.EventHandler(this.toolbarHomeColorAlphaSetColor_Click);
            //
            // toolbarHomeClearColorAlphaSelected
            //
            this.toolbarHomeClearColorAlphaSelected.Image = global::GalviTec.NET.Properties.Resources.Command_ResetSelected_16x16;
            this.toolbarHomeClearColorAlphaSelected.Name = "toolbarHomeClearColorAlphaSelected";
            this.toolbarHomeClearColorAlphaSelected.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeClearColorAlphaSelected.Text = "선택 개체 색상 및 투명도 초기화";
            this.toolbarHomeClearColorAlphaSelected.Click += new global::System.EventHandler(this.toolbarHomeClearColorAlphaSelected_Click);
            //
            // toolbarHomeColorResetAll
            //
            this.toolbarHomeColorResetAll.Image = global::GalviTec.NET.Properties.Resources.Command_ResetAll_16x16;
            this.toolbarHomeColorResetAll.Name = "toolbarHomeColorResetAll";
            this.toolbarHomeColorResetAll.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorResetAll.Text = "전체 색상 및 투명도 초기화";
            this.toolbarHomeColorResetAll.Click += new global::System.EventHandler(this.toolbarHomeColorResetAll_Click);
            //
            // toolbarHomeColorSeparator1
            //
            this.toolbarHomeColorSeparator1.Name = "toolbarHomeColorSeparator1";
            this.toolbarHomeColorSeparator1.Size = new global::System.Drawing.Size(247, 6);
            //
            // toolbarHomeColorSetColor
            //
            this.toolbarHomeColorSetColor.Image = global::GalviTec.NET.Properties.Resources.Appearance_SetColor_16x16;
            this.toolbarHomeColorSetColor.Name = "toolbarHomeColorSetColor";
            this.toolbarHomeColorSetColor.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorSetColor.Text = "선택 개체 색상...";
            this.toolbarHomeColorSetColor.Click += new global::System.EventHandler(this.toolbarHomeColorSetColor_Click);
            //
            // toolbarHomeColorResetColorSelected
            //
            this.toolbarHomeColorResetColorSelected.Image = global::GalviTec.NET.Properties.Resources.Command_ResetSelected_16x16;
            this.toolbarHomeColorResetColorSelected.Name = "toolbarHomeColorResetColorSelected";
            this.toolbarHomeColorResetColorSelected.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorResetColorSelected.Text = "선택 개체 색상 초기화";
            this.toolbarHomeColorResetColorSelected.Click += new global::System.EventHandler(this.toolbarHomeColorResetColorSelected_Click);
            //
            // toolbarHomeColorResetColorAll
            //
            this.toolbarHomeColorResetColorAll.Image = global::GalviTec.NET.Properties.Resources.Command_ResetAll_16x16;
            this.toolbarHomeColorResetColorAll.Name = "toolbarHomeColorResetColorAll";
            this.toolbarHomeColorResetColorAll.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorResetColorAll.Text = "전체 색상 초기화";
            this.toolbarHomeColorResetColorAll.Click += new global::System.EventHandler(this.toolbarHomeColorResetColorAll_Click);
            //
            // toolbarHomeColorSeparator2
            //
            this.toolbarHomeColorSeparator2.Name = "toolbarHomeColorSeparator2";
            this.toolbarHomeColorSeparator2.Size = new global::System.Drawing.Size(247, 6);
            //
            // toolbarHomeColorSetAlpha
            //
            this.toolbarHomeColorSetAlpha.Image = global::GalviTec.NET.Properties.Resources.Appearance_SetAlpha_16x16;
            this.toolbarHomeColorSetAlpha.Name = "toolbarHomeColorSetAlpha";
            this.toolbarHomeColorSetAlpha.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorSetAlpha.Text = "선택 개체 투명도...";
            this.toolbarHomeColorSetAlpha.Click += new global::System.EventHandler(this.toolbarHomeColorSetAlpha_Click);
            //
            // toolbarHomeColorResetAlphaSelected
            //
            this.toolbarHomeColorResetAlphaSelected.Image = global::GalviTec.NET.Properties.Resources.Command_ResetSelected_16x16;
            this.toolbarHomeColorResetAlphaSelected.Name = "toolbarHomeColorResetAlphaSelected";
            this.toolbarHomeColorResetAlphaSelected.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorResetAlphaSelected.Text = "선택 개체 투명도 초기화";
            this.toolbarHomeColorResetAlphaSelected.Click += new global::System.EventHandler(this.toolbarHomeColorResetAlphaSelected_Click);
            //
            // toolbarHomeColorResetAlphaAll
            //
            this.toolbarHomeColorResetAlphaAll.Image = global::GalviTec.NET.Properties.Resources.Command_ResetAll_16x16;
            this.toolbarHomeColorResetAlphaAll.Name = "toolbarHomeColorResetAlphaAll";
            this.toolbarHomeColorResetAlphaAll.Size = new global::System.Drawing.Size(250, 22);
            this.toolbarHomeColorResetAlphaAll.Text = "전체 투명도 초기화";
            this.toolbarHomeColorResetAlphaAll.Click += new global::System.EventHandler(this.toolbarHomeColorResetAlphaAll_Click);
            //
            // toolbarHomeSelection
            //
            this.toolbarHomeSelection.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeSelection.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeSelectionBox,
                this.toolbarHomeMultiSelectionBox,
                this.toolbarHomeSelectionAll,
                this.toolbarHomeSelectionCancel,
                this.toolbarHomeSelectionReverse,
                this.toolbarHomeSelectionSeparator1,
                this.toolbarHomeSelectionFace,
                this.toolbarHomePointPickingFilter,
                this.toolbarHomeRegionPickingFilter});
            this.toolbarHomeSelection.Image = global::GalviTec.NET.Properties.Resources.Selection_Box_16x16;
            this.toolbarHomeSelection.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeSelection.Name = "toolbarHomeSelection";
            this.toolbarHomeSelection.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeSelection.Text = "개체 선택";
            this.toolbarHomeSelection.DropDownOpening += new global::System.EventHandler(this.toolbarHomeSelection_DropDownOpening);
            //
            // toolbarHomeSelectionBox
            //
            this.toolbarHomeSelectionBox.Image = global::GalviTec.NET.Properties.Resources.Selection_Box_16x16;
            this.toolbarHomeSelectionBox.Name = "toolbarHomeSelectionBox";
            this.toolbarHomeSelectionBox.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomeSelectionBox.Text = "선택상자";
            this.toolbarHomeSelectionBox.Click += new global::System.EventHandler(this.toolbarHomeSelectionBox_Click);
            //
            // toolbarHomeMultiSelectionBox
            //
            this.toolbarHomeMultiSelectionBox.Image = global::GalviTec.NET.Properties.Resources.Selection_Box_16x16;
            this.toolbarHomeMultiSelectionBox.Name = "toolbarHomeMultiSelectionBox";
            this.toolbarHomeMultiSelectionBox.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomeMultiSelectionBox.Text = "선택상자 (복수)";
            this.toolbarHomeMultiSelectionBox.Click += new global::System.EventHandler(this.toolbarHomeMultiSelectionBox_Click);
            //
            // toolbarHomeSelectionAll
            //
            this.toolbarHomeSelectionAll.Image = global::GalviTec.NET.Properties.Resources.Selection_SelectAll_16x16;
            this.toolbarHomeSelectionAll.Name = "toolbarHomeSelectionAll";
            this.toolbarHomeSelectionAll.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomeSelectionAll.Text = "모두 선택";
            this.toolbarHomeSelectionAll.Click += new global::System.EventHandler(this.toolbarHomeSelectionAll_Click);
            //
            // toolbarHomeSelectionCancel
            //
            this.toolbarHomeSelectionCancel.Image = global::GalviTec.NET.Properties.Resources.Selection_Clear_16x16;
            this.toolbarHomeSelectionCancel.Name = "toolbarHomeSelectionCancel";
            this.toolbarHomeSelectionCancel.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomeSelectionCancel.Text = "선택 취소";
            this.toolbarHomeSelectionCancel.Click += new global::System.EventHandler(this.toolbarHomeSelectionCancel_Click);
            //
            // toolbarHomeSelectionReverse
            //
            this.toolbarHomeSelectionReverse.Image = global::GalviTec.NET.Properties.Resources.Selection_Invert_16x16;
            this.toolbarHomeSelectionReverse.Name = "toolbarHomeSelectionReverse";
            this.toolbarHomeSelectionReverse.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomeSelectionReverse.Text = "선택 반전";
            this.toolbarHomeSelectionReverse.Click += new global::System.EventHandler(this.toolbarHomeSelectionReverse_Click);
            //
            // toolbarHomeSelectionSeparator1
            //
            this.toolbarHomeSelectionSeparator1.Name = "toolbarHomeSelectionSeparator1";
            this.toolbarHomeSelectionSeparator1.Size = new global::System.Drawing.Size(155, 6);
            //
            // toolbarHomeSelectionFace
            //
            this.toolbarHomeSelectionFace.Image = global::GalviTec.NET.Properties.Resources.SceneTree_NodeFace_16x16;
            this.toolbarHomeSelectionFace.Name = "toolbarHomeSelectionFace";
            this.toolbarHomeSelectionFace.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomeSelectionFace.Text = "면 선택";
            this.toolbarHomeSelectionFace.Click += new global::System.EventHandler(this.toolbarHomeSelectionFace_Click);
            //
            // toolbarHomePointPickingFilter
            //
            this.toolbarHomePointPickingFilter.Image = global::GalviTec.NET.Properties.Resources.Selection_SetPointFilter_16x16;
            this.toolbarHomePointPickingFilter.Name = "toolbarHomePointPickingFilter";
            this.toolbarHomePointPickingFilter.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomePointPickingFilter.Text = "지점 선택 필터";
            //
            // toolbarHomeRegionPickingFilter
            //
            this.toolbarHomeRegionPickingFilter.Image = global::GalviTec.NET.Properties.Resources.Selection_SetRegionFilter_16x16;
            this.toolbarHomeRegionPickingFilter.Name = "toolbarHomeRegionPickingFilter";
            this.toolbarHomeRegionPickingFilter.Size = new global::System.Drawing.Size(158, 22);
            this.toolbarHomeRegionPickingFilter.Text = "영역 선택 필터";
            //
            // toolbarHomeView
            //
            this.toolbarHomeView.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeView.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeViewResetView,
                this.toolbarHomeViewFit,
                this.toolbarHomeViewCenter,
                this.toolbarHomeViewFly,
                this.toolbarHomeViewSeparator1,
                this.toolbarHomeViewBoxZoom,
                this.toolbarHomeViewSeparator2,
                this.toolbarHomeViewCamera,
                this.toolbarHomeViewSeparator3,
                this.toolbarHomeViewRotateScreen,
                this.toolbarHomeViewRotateAxis});
            this.toolbarHomeView.Image = global::GalviTec.NET.Properties.Resources.Camera_Initialize_16x16;
            this.toolbarHomeView.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeView.Name = "toolbarHomeView";
            this.toolbarHomeView.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeView.Text = "뷰";
            //
            // toolbarHomeViewResetView
            //
            this.toolbarHomeViewResetView.Image = global::GalviTec.NET.Properties.Resources.Camera_Initialize_16x16;
            this.toolbarHomeViewResetView.Name = "toolbarHomeViewResetView";
            this.toolbarHomeViewResetView.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewResetView.Text = "초기 위치로";
            this.toolbarHomeViewResetView.Click += new global::System.EventHandler(this.toolbarHomeViewResetView_Click);
            //
            // toolbarHomeViewFit
            //
            this.toolbarHomeViewFit.Image = global::GalviTec.NET.Properties.Resources.Camera_Fit_16x16;
            this.toolbarHomeViewFit.Name = "toolbarHomeViewFit";
            this.toolbarHomeViewFit.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewFit.Text = "화면에 맞춤";
            this.toolbarHomeViewFit.Click += new global::System.EventHandler(this.toolbarHomeViewFit_Click);
            //
            // toolbarHomeViewCenter
            //
            this.toolbarHomeViewCenter.Image = global::GalviTec.NET.Properties.Resources.Camera_CenterOnNode_16x16;
            this.toolbarHomeViewCenter.Name = "toolbarHomeViewCenter";
            this.toolbarHomeViewCenter.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewCenter.Text = "개체로 중심이동";
            this.toolbarHomeViewCenter.Click += new global::System.EventHandler(this.toolbarHomeViewCenter_Click);
            //
            // toolbarHomeViewFly
            //
            this.toolbarHomeViewFly.Image = global::GalviTec.NET.Properties.Resources.Camera_FitToNode_16x16;
            this.toolbarHomeViewFly.Name = "toolbarHomeViewFly";
            this.toolbarHomeViewFly.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewFly.Text = "개체로 비행";
            this.toolbarHomeViewFly.Click += new global::System.EventHandler(this.toolbarHomeViewFly_Click);
            //
            // toolbarHomeViewSeparator1
            //
            this.toolbarHomeViewSeparator1.Name = "toolbarHomeViewSeparator1";
            this.toolbarHomeViewSeparator1.Size = new global::System.Drawing.Size(159, 6);
            //
            // toolbarHomeViewBoxZoom
            //
            this.toolbarHomeViewBoxZoom.Image = global::GalviTec.NET.Properties.Resources.Camera_BoxZoom_16x16;
            this.toolbarHomeViewBoxZoom.Name = "toolbarHomeViewBoxZoom";
            this.toolbarHomeViewBoxZoom.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewBoxZoom.Text = "박스줌";
            this.toolbarHomeViewBoxZoom.Click += new global::System.EventHandler(this.toolbarHomeViewBoxZoom_Click);
            //
            // toolbarHomeViewSeparator2
            //
            this.toolbarHomeViewSeparator2.Name = "toolbarHomeViewSeparator2";
            this.toolbarHomeViewSeparator2.Size = new global::System.Drawing.Size(159, 6);
            //
            // toolbarHomeViewCamera
            //
            this.toolbarHomeViewCamera.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeViewCameraISO1,
                this.toolbarHomeViewCameraISO2,
                this.toolbarHomeViewCameraX1,
                this.toolbarHomeViewCameraX2,
                this.toolbarHomeViewCameraY1,
                this.toolbarHomeViewCameraY2,
                this.toolbarHomeViewCameraZ1,
                this.toolbarHomeViewCameraZ2});
            this.toolbarHomeViewCamera.Name = "toolbarHomeViewCamera";
            this.toolbarHomeViewCamera.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewCamera.Text = "카메라";
            //
            // toolbarHomeViewCameraISO1
            //
            this.toolbarHomeViewCameraISO1.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionIso_16x16;
            this.toolbarHomeViewCameraISO1.Name = "toolbarHomeViewCameraISO1";
            this.toolbarHomeViewCameraISO1.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraISO1.Text = "ISO+";
            this.toolbarHomeViewCameraISO1.Click += new global::System.EventHandler(this.toolbarHomeViewCameraISO1_Click);
            //
            // toolbarHomeViewCameraISO2
            //
            this.toolbarHomeViewCameraISO2.Enabled = false;
            this.toolbarHomeViewCameraISO2.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionIso_16x16;
            this.toolbarHomeViewCameraISO2.Name = "toolbarHomeViewCameraISO2";
            this.toolbarHomeViewCameraISO2.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraISO2.Text = "ISO-";
            this.toolbarHomeViewCameraISO2.Click += new global::System.EventHandler(this.toolbarHomeViewCameraISO2_Click);
            //
            // toolbarHomeViewCameraX1
            //
            this.toolbarHomeViewCameraX1.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionXPlus_16x16;
            this.toolbarHomeViewCameraX1.Name = "toolbarHomeViewCameraX1";
            this.toolbarHomeViewCameraX1.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraX1.Text = "X+";
            this.toolbarHomeViewCameraX1.Click += new global::System.EventHandler(this.toolbarHomeViewCameraX1_Click);
            //
            // toolbarHomeViewCameraX2
            //
            this.toolbarHomeViewCameraX2.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionXMinus_16x16;
            this.toolbarHomeViewCameraX2.Name = "toolbarHomeViewCameraX2";
            this.toolbarHomeViewCameraX2.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraX2.Text = "X-";
            this.toolbarHomeViewCameraX2.Click += new global::System.EventHandler(this.toolbarHomeViewCameraX2_Click);
            //
            // toolbarHomeViewCameraY1
            //
            this.toolbarHomeViewCameraY1.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionYPlus_16x16;
            this.toolbarHomeViewCameraY1.Name = "toolbarHomeViewCameraY1";
            this.toolbarHomeViewCameraY1.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraY1.Text = "Y+";
            this.toolbarHomeViewCameraY1.Click += new global::System.EventHandler(this.toolbarHomeViewCameraY1_Click);
            //
            // toolbarHomeViewCameraY2
            //
            this.toolbarHomeViewCameraY2.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionYMinus_16x16;
            this.toolbarHomeViewCameraY2.Name = "toolbarHomeViewCameraY2";
            this.toolbarHomeViewCameraY2.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraY2.Text = "Y-";
            this.toolbarHomeViewCameraY2.Click += new global::System.EventHandler(this.toolbarHomeViewCameraY2_Click);
            //
            // toolbarHomeViewCameraZ1
            //
            this.toolbarHomeViewCameraZ1.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionZPlus_16x16;
            this.toolbarHomeViewCameraZ1.Name = "toolbarHomeViewCameraZ1";
            this.toolbarHomeViewCameraZ1.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraZ1.Text = "Z+";
            this.toolbarHomeViewCameraZ1.Click += new global::System.EventHandler(this.toolbarHomeViewCameraZ1_Click);
            //
            // toolbarHomeViewCameraZ2
            //
            this.toolbarHomeViewCameraZ2.Image = global::GalviTec.NET.Properties.Resources.Camera_DirectionZMinus_16x16;
            this.toolbarHomeViewCameraZ2.Name = "toolbarHomeViewCameraZ2";
            this.toolbarHomeViewCameraZ2.Size = new global::System.Drawing.Size(101, 22);
            this.toolbarHomeViewCameraZ2.Text = "Z-";
            this.toolbarHomeViewCameraZ2.Click += new global::System.EventHandler(this.toolbarHomeViewCameraZ2_Click);
            //
            // toolbarHomeViewSeparator3
            //
            this.toolbarHomeViewSeparator3.Name = "toolbarHomeViewSeparator3";
            this.toolbarHomeViewSeparator3.Size = new global::System.Drawing.Size(159, 6);
            //
            // toolbarHomeViewRotateScreen
            //
            this.toolbarHomeViewRotateScreen.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeViewRotateScreenX1,
                this.toolbarHomeViewRotateScreenX2,
                this.toolbarHomeViewRotateScreenY1,
                this.toolbarHomeViewRotateScreenY2,
                this.toolbarHomeViewRotateScreenZ1,
                this.toolbarHomeViewRotateScreenZ2});
            this.toolbarHomeViewRotateScreen.Image = global::GalviTec.NET.Properties.Resources.NV_ROTATE_16x16;
            this.toolbarHomeViewRotateScreen.Name = "toolbarHomeViewRotateScreen";
            this.toolbarHomeViewRotateScreen.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewRotateScreen.Text = "화면 기준 회전";
            //
            // toolbarHomeViewRotateScreenX1
            //
            this.toolbarHomeViewRotateScreenX1.Name = "toolbarHomeViewRotateScreenX1";
            this.toolbarHomeViewRotateScreenX1.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateScreenX1.Text = "X+";
            this.toolbarHomeViewRotateScreenX1.Click += new global::System.EventHandler(this.toolbarHomeViewRotateScreenX1_Click);
            //
            // toolbarHomeViewRotateScreenX2
            //
            this.toolbarHomeViewRotateScreenX2.Name = "toolbarHomeViewRotateScreenX2";
            this.toolbarHomeViewRotateScreenX2.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateScreenX2.Text = "X-";
            this.toolbarHomeViewRotateScreenX2.Click += new global::System.EventHandler(this.toolbarHomeViewRotateScreenX2_Click);
            //
            // toolbarHomeViewRotateScreenY1
            //
            this.toolbarHomeViewRotateScreenY1.Name = "toolbarHomeViewRotateScreenY1";
            this.toolbarHomeViewRotateScreenY1.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateScreenY1.Text = "Y+";
            this.toolbarHomeViewRotateScreenY1.Click += new global::System.EventHandler(this.toolbarHomeViewRotateScreenY1_Click);
            //
            // toolbarHomeViewRotateScreenY2
            //
            this.toolbarHomeViewRotateScreenY2.Name = "toolbarHomeViewRotateScreenY2";
            this.toolbarHomeViewRotateScreenY2.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateScreenY2.Text = "Y-";
            this.toolbarHomeViewRotateScreenY2.Click += new global::System.EventHandler(this.toolbarHomeViewRotateScreenY2_Click);
            //
            // toolbarHomeViewRotateScreenZ1
            //
            this.toolbarHomeViewRotateScreenZ1.Name = "toolbarHomeViewRotateScreenZ1";
            this.toolbarHomeViewRotateScreenZ1.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateScreenZ1.Text = "Z+";
            this.toolbarHomeViewRotateScreenZ1.Click += new global::System.EventHandler(this.toolbarHomeViewRotateScreenZ1_Click);
            //
            // toolbarHomeViewRotateScreenZ2
            //
            this.toolbarHomeViewRotateScreenZ2.Name = "toolbarHomeViewRotateScreenZ2";
            this.toolbarHomeViewRotateScreenZ2.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateScreenZ2.Text = "Z-";
            this.toolbarHomeViewRotateScreenZ2.Click += new global::System.EventHandler(this.toolbarHomeViewRotateScreenZ2_Click);
            //
            // toolbarHomeViewRotateAxis
            //
            this.toolbarHomeViewRotateAxis.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeViewRotateAxisX1,
                this.toolbarHomeViewRotateAxisX2,
                this.toolbarHomeViewRotateAxisY1,
                this.toolbarHomeViewRotateAxisY2,
                this.toolbarHomeViewRotateAxisZ1,
                this.toolbarHomeViewRotateAxisZ2});
            this.toolbarHomeViewRotateAxis.Image = global::GalviTec.NET.Properties.Resources.NV_ROTATE_16x16;
            this.toolbarHomeViewRotateAxis.Name = "toolbarHomeViewRotateAxis";
            this.toolbarHomeViewRotateAxis.Size = new global::System.Drawing.Size(162, 22);
            this.toolbarHomeViewRotateAxis.Text = "축 기준 회전";
            //
            // toolbarHomeViewRotateAxisX1
            //
            this.toolbarHomeViewRotateAxisX1.Name = "toolbarHomeViewRotateAxisX1";
            this.toolbarHomeViewRotateAxisX1.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateAxisX1.Text = "X+";
            this.toolbarHomeViewRotateAxisX1.Click += new global::System.EventHandler(this.toolbarHomeViewRotateAxisX1_Click);
            //
            // toolbarHomeViewRotateAxisX2
            //
            this.toolbarHomeViewRotateAxisX2.Name = "toolbarHomeViewRotateAxisX2";
            this.toolbarHomeViewRotateAxisX2.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateAxisX2.Text = "X-";
            this.toolbarHomeViewRotateAxisX2.Click += new global::System.EventHandler(this.toolbarHomeViewRotateAxisX2_Click);
            //
            // toolbarHomeViewRotateAxisY1
            //
            this.toolbarHomeViewRotateAxisY1.Name = "toolbarHomeViewRotateAxisY1";
            this.toolbarHomeViewRotateAxisY1.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateAxisY1.Text = "Y+";
            this.toolbarHomeViewRotateAxisY1.Click += new global::System.EventHandler(this.toolbarHomeViewRotateAxisY1_Click);
            //
            // toolbarHomeViewRotateAxisY2
            //
            this.toolbarHomeViewRotateAxisY2.Name = "toolbarHomeViewRotateAxisY2";
            this.toolbarHomeViewRotateAxisY2.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateAxisY2.Text = "Y-";
            this.toolbarHomeViewRotateAxisY2.Click += new global::System.EventHandler(this.toolbarHomeViewRotateAxisY2_Click);
            //
            // toolbarHomeViewRotateAxisZ1
            //
            this.toolbarHomeViewRotateAxisZ1.Name = "toolbarHomeViewRotateAxisZ1";
            this.toolbarHomeViewRotateAxisZ1.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateAxisZ1.Text = "Z+";
            this.toolbarHomeViewRotateAxisZ1.Click += new global::System.EventHandler(this.toolbarHomeViewRotateAxisZ1_Click);
            //
            // toolbarHomeViewRotateAxisZ2
            //
            this.toolbarHomeViewRotateAxisZ2.Name = "toolbarHomeViewRotateAxisZ2";
            this.toolbarHomeViewRotateAxisZ2.Size = new global::System.Drawing.Size(89, 22);
            this.toolbarHomeViewRotateAxisZ2.Text = "Z-";
            this.toolbarHomeViewRotateAxisZ2.Click += new global::System.EventHandler(this.toolbarHomeViewRotateAxisZ2_Click);
            //
            // toolbarHomeScreenItem
            //
            this.toolbarHomeScreenItem.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeScreenItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeScreenItemAxis,
                this.toolbarHomeScreenItemViewToolbar,
                this.toolbarHomeScreenItemViewCube,
                this.toolbarHomeScreenItemFrame,
                this.toolbarHomeFrameClear,
                this.toolbarHomeScreenItemModelingControl});
            this.toolbarHomeScreenItem.Image = global::GalviTec.NET.Properties.Resources.SCREEN_AXIS_16x16;
            this.toolbarHomeScreenItem.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeScreenItem.Name = "toolbarHomeScreenItem";
            this.toolbarHomeScreenItem.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeScreenItem.Text = "뷰 표시";
            this.toolbarHomeScreenItem.DropDownOpening += new global::System.EventHandler(this.toolbarHomeScreenItem_DropDownOpening);
            //
            // toolbarHomeScreenItemAxis
            //
            this.toolbarHomeScreenItemAxis.Checked = true;
            this.toolbarHomeScreenItemAxis.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.toolbarHomeScreenItemAxis.Image = global::GalviTec.NET.Properties.Resources.SCREEN_AXIS_16x16;
            this.toolbarHomeScreenItemAxis.Name = "toolbarHomeScreenItemAxis";
            this.toolbarHomeScreenItemAxis.Size = new global::System.Drawing.Size(SnapWidth, 22);
            this.toolbarHomeScreenItemAxis.Text = "좌표축";
            this.toolbarHomeScreenItemAxis.Click += new global::System.EventHandler(this.toolbarHomeScreenItemAxis_Click);
            //
            // toolbarHomeScreenItemViewToolbar
            //
            this.toolbarHomeScreenItemViewToolbar.Image = global::GalviTec.NET.Properties.Resources.SCREEN_VIEWTOOLBAR_16x16;
            this.toolbarHomeScreenItemViewToolbar.Name = "toolbarHomeScreenItemViewToolbar";
            this.toolbarHomeScreenItemViewToolbar.Size = new global::System.Drawing.Size(SnapWidth, 22);
            this.toolbarHomeScreenItemViewToolbar.Text = "뷰툴바";
            this.toolbarHomeScreenItemViewToolbar.Click += new global::System.EventHandler(this.toolbarHomeScreenItemViewToolbar_Click);
            //
            // toolbarHomeScreenItemViewCube
            //
            this.toolbarHomeScreenItemViewCube.Checked = true;
            this.toolbarHomeScreenItemViewCube.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.toolbarHomeScreenItemViewCube.Name = "toolbarHomeScreenItemViewCube";
            this.toolbarHomeScreenItemViewCube.Size = new global::System.Drawing.Size(SnapWidth, 22);
            this.toolbarHomeScreenItemViewCube.Text = "뷰큐브";
            this.toolbarHomeScreenItemViewCube.Click += new global::System.EventHandler(this.toolbarHomeScreenItemViewCube_Click);
            //
            // toolbarHomeScreenItemFrame
            //
            this.toolbarHomeScreenItemFrame.Checked = true;
            this.toolbarHomeScreenItemFrame.CheckOnClick = true;
            this.toolbarHomeScreenItemFrame.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.toolbarHomeScreenItemFrame.Image = global::GalviTec.NET.Properties.Resources.Grid_16x16;
            this.toolbarHomeScreenItemFrame.Name = "toolbarHomeScreenItemFrame";
            this.toolbarHomeScreenItemFrame.Size = new global::System.Drawing.Size(SnapWidth, 22);
            this.toolbarHomeScreenItemFrame.Text = "프레임";
            this.toolbarHomeScreenItemFrame.Click += new global::System.EventHandler(this.toolbarHomeScreenItemFrame_Click);
            //
            // toolbarHomeFrameClear
            //
            this.toolbarHomeFrameClear.Image = global::GalviTec.NET.Properties.Resources.Command_ResetAll_16x16;
            this.toolbarHomeFrameClear.Name = "toolbarHomeFrameClear";
            this.toolbarHomeFrameClear.Size = new global::System.Drawing.Size(SnapWidth, 22);
            this.toolbarHomeFrameClear.Text = "프레임 초기화";
            this.toolbarHomeFrameClear.Click += new global::System.EventHandler(this.toolbarHomeFrameClear_Click);
            //
            // toolbarHomeScreenItemModelingControl
            //
            this.toolbarHomeScreenItemModelingControl.Name = "toolbarHomeScreenItemModelingControl";
            this.toolbarHomeScreenItemModelingControl.Size = new global::System.Drawing.Size(SnapWidth, 22);
            this.toolbarHomeScreenItemModelingControl.Text = "모델링 컨트롤";
            this.toolbarHomeScreenItemModelingControl.Click += new global::System.EventHandler(this.toolbarHomeScreenItemModelingControl_Click);
            //
            // toolbarHomeTransform
            //
            this.toolbarHomeTransform.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeTransform.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeTransformHandle,
                this.toolbarHomeTransformSeparator1,
                this.toolbarHomeTransformRotate,
                this.toolbarHomeTransformMove,
                this.toolbarHomeTransformExplode,
                this.toolbarHomeTransformSeparator2,
                this.toolbarHomeTransformMoveResetSelected,
                this.toolbarHomeTransformResetAll,
                this.toolStripSeparator9});
            this.toolbarHomeTransform.Image = global::GalviTec.NET.Properties.Resources.Transform_ShowMenu_16x16;
            this.toolbarHomeTransform.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeTransform.Name = "toolbarHomeTransform";
            this.toolbarHomeTransform.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeTransform.Text = "이동 및 회전";
            //
            // toolbarHomeTransformHandle
            //
            this.toolbarHomeTransformHandle.Image = global::GalviTec.NET.Properties.Resources.Transform_ShowManipulator_16x16;
            this.toolbarHomeTransformHandle.Name = "toolbarHomeTransformHandle";
            this.toolbarHomeTransformHandle.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeTransformHandle.Text = "핸들";
            this.toolbarHomeTransformHandle.Click += new global::System.EventHandler(this.toolbarHomeTransformHandle_Click);
            //
            // toolbarHomeTransformSeparator1
            //
            this.toolbarHomeTransformSeparator1.Name = "toolbarHomeTransformSeparator1";
            this.toolbarHomeTransformSeparator1.Size = new global::System.Drawing.Size(163, 6);
            //
            // toolbarHomeTransformRotate
            //
            this.toolbarHomeTransformRotate.Image = global::GalviTec.NET.Properties.Resources.Transform_Rotate_16x16;
            this.toolbarHomeTransformRotate.Name = "toolbarHomeTransformRotate";
            this.toolbarHomeTransformRotate.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeTransformRotate.Text = "회전...";
            this.toolbarHomeTransformRotate.Click += new global::System.EventHandler(this.toolbarHomeTransformRotate_Click);
            //
            // toolbarHomeTransformMove
            //
            this.toolbarHomeTransformMove.Image = global::GalviTec.NET.Properties.Resources.Transform_Translate_16x16;
            this.toolbarHomeTransformMove.Name = "toolbarHomeTransformMove";
            this.toolbarHomeTransformMove.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeTransformMove.Text = "이동...";
            this.toolbarHomeTransformMove.Click += new global::System.EventHandler(this.toolbarHomeTransformMove_Click);
            //
            // toolbarHomeTransformExplode
            //
            this.toolbarHomeTransformExplode.Image = global::GalviTec.NET.Properties.Resources.Node_Explode_16x16;
            this.toolbarHomeTransformExplode.Name = "toolbarHomeTransformExplode";
            this.toolbarHomeTransformExplode.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeTransformExplode.Text = "분해...";
            this.toolbarHomeTransformExplode.Click += new global::System.EventHandler(this.toolbarHomeTransformExplode_Click);
            //
            // toolbarHomeTransformSeparator2
            //
            this.toolbarHomeTransformSeparator2.Name = "toolbarHomeTransformSeparator2";
            this.toolbarHomeTransformSeparator2.Size = new global::System.Drawing.Size(163, 6);
            //
            // toolbarHomeTransformMoveResetSelected
            //
            this.toolbarHomeTransformMoveResetSelected.Image = global::GalviTec.NET.Properties.Resources.Command_ResetSelected_16x16;
            this.toolbarHomeTransformMoveResetSelected.Name = "toolbarHomeTransformMoveResetSelected";
            this.toolbarHomeTransformMoveResetSelected.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeTransformMoveResetSelected.Text = "선택 개체 초기화";
            this.toolbarHomeTransformMoveResetSelected.Click += new global::System.EventHandler(this.toolbarHomeTransformMoveResetSelected_Click);
            //
            // toolbarHomeTransformResetAll
            //
            this.toolbarHomeTransformResetAll.Image = global::GalviTec.NET.Properties.Resources.Command_ResetAll_16x16;
            this.toolbarHomeTransformResetAll.Name = "toolbarHomeTransformResetAll";
            this.toolbarHomeTransformResetAll.Size = new global::System.Drawing.Size(166, 22);
            this.toolbarHomeTransformResetAll.Text = "전체 초기화";
            this.toolbarHomeTransformResetAll.Click += new global::System.EventHandler(this.toolbarHomeTransformResetAll_Click);
            //
            // toolStripSeparator9
            //
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new global::System.Drawing.Size(163, 6);
            this.toolStripSeparator9.Visible = false;
            //
            // toolbarHomeFind
            //
            this.toolbarHomeFind.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeFind.Image = global::GalviTec.NET.Properties.Resources.Node_Find_16x16;
            this.toolbarHomeFind.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeFind.Name = "toolbarHomeFind";
            this.toolbarHomeFind.Size = new global::System.Drawing.Size(23, 22);
            this.toolbarHomeFind.Text = "검색";
            this.toolbarHomeFind.Click += new global::System.EventHandler(this.toolbarHomeFindNode_Click);
            //
            // toolbarHomeCompare
            //
            this.toolbarHomeCompare.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeCompare.Image = global::GalviTec.NET.Properties.Resources.Node_Compare_16x16;
            this.toolbarHomeCompare.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeCompare.Name = "toolbarHomeCompare";
            this.toolbarHomeCompare.Size = new global::System.Drawing.Size(23, 22);
            this.toolbarHomeCompare.Text = "toolStripButton1";
            this.toolbarHomeCompare.ToolTipText = "모델 비교";
            this.toolbarHomeCompare.Click += new global::System.EventHandler(this.toolbarHomeCompare_Click);
            //
            // toolbarHomeClash
            //
            this.toolbarHomeClash.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeClash.Image = global::GalviTec.NET.Properties.Resources.Interference_16x16;
            this.toolbarHomeClash.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeClash.Name = "toolbarHomeClash";
            this.toolbarHomeClash.Size = new global::System.Drawing.Size(23, 22);
            this.toolbarHomeClash.Text = "간섭검사";
            this.toolbarHomeClash.ToolTipText = "간섭검사";
            this.toolbarHomeClash.Click += new global::System.EventHandler(this.toolbarHomeClash_Click);
            //
            // toolbarHomeAnimation
            //
            this.toolbarHomeAnimation.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeAnimation.Image = global::GalviTec.NET.Properties.Resources.Animation_ShowList_16x16;
            this.toolbarHomeAnimation.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeAnimation.Name = "toolbarHomeAnimation";
            this.toolbarHomeAnimation.Size = new global::System.Drawing.Size(23, 22);
            this.toolbarHomeAnimation.Text = "애니메이션";
            this.toolbarHomeAnimation.ToolTipText = "애니메이션";
            this.toolbarHomeAnimation.Click += new global::System.EventHandler(this.toolbarHomeAnimation_Click);
            //
            // toolbarHomeImage
            //
            this.toolbarHomeImage.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeImage.Enabled = false;
            this.toolbarHomeImage.Image = global::GalviTec.NET.Properties.Resources.Image_16x16;
            this.toolbarHomeImage.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeImage.Name = "toolbarHomeImage";
            this.toolbarHomeImage.Size = new global::System.Drawing.Size(23, 22);
            this.toolbarHomeImage.Text = "이미지 클립보드";
            this.toolbarHomeImage.Visible = false;
            this.toolbarHomeImage.Click += new global::System.EventHandler(this.toolbarHomeImage_Click);
            //
            // toolbarHomePrint
            //
            this.toolbarHomePrint.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomePrint.Enabled = false;
            this.toolbarHomePrint.Image = global::GalviTec.NET.Properties.Resources.Print_16x16;
            this.toolbarHomePrint.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomePrint.Name = "toolbarHomePrint";
            this.toolbarHomePrint.Size = new global::System.Drawing.Size(23, 22);
            this.toolbarHomePrint.Text = "Print";
            this.toolbarHomePrint.Visible = false;
            this.toolbarHomePrint.Click += new global::System.EventHandler(this.toolbarHomePrint_Click);
            //
            // toolbarHomeSeparator4
            //
            this.toolbarHomeSeparator4.Name = "toolbarHomeSeparator4";
            this.toolbarHomeSeparator4.Size = new global::System.Drawing.Size(6, 25);
            //
            // toolbarHomeWindow
            //
            this.toolbarHomeWindow.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarHomeWindow.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.toolbarHomeWindowGeometry,
                this.toolbarHomeWindowUDAList,
                this.toolbarHomeWindowUDA,
                this.toolbarHomeWindowUDATree,
                this.toolbarHomeWindowNodeGroup,
                this.toolbarHomeWindowSeparator1,
                this.toolbarHomeWindow2DProjection,
                this.toolbarHomeWindowPMI,
                this.toolbarHomeWindowEnvironment,
                this.toolbarHomeWindowGenericData});
            this.toolbarHomeWindow.Image = global::GalviTec.NET.Properties.Resources.NodePanel_ShowMenu_16x16;
            this.toolbarHomeWindow.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolbarHomeWindow.Name = "toolbarHomeWindow";
            this.toolbarHomeWindow.Size = new global::System.Drawing.Size(29, 22);
            this.toolbarHomeWindow.Text = "창";
            //
            // toolbarHomeWindowGeometry
            //
            this.toolbarHomeWindowGeometry.Image = global::GalviTec.NET.Properties.Resources.NodeProperty_16x16;
            this.toolbarHomeWindowGeometry.Name = "toolbarHomeWindowGeometry";
            this.toolbarHomeWindowGeometry.Size = new global::System.Drawing.Size(190, 22);
            this.toolbarHomeWindowGeometry.Text = "노드 특성";
            this.toolbarHomeWindowGeometry.ToolTipText = "노드 특성";
            this.toolbarHomeWindowGeometry.Click += new global::System.EventHandler(this.toolbarHomeWindowGeometryList_Click);
            //
            // toolbarHomeWindowUDAList
            //
            this.toolbarHomeWindowUDAList.Image = global::GalviTec.NET.Properties.Resources.NodeAttribute_16x16;
            this.toolbarHomeWindowUDAList.Name = "toolbarHomeWindowUDAList";
            this.toolbarHomeWindowUDAList.Size = new global::System.Drawing.Size(190, 22);
            this.toolbarHomeWindowUDAList.Text = "노드 속성";
            this.toolbarHomeWindowUDAList.ToolTipText = "노드 속성";
            this.toolbarHomeWindowUDAList.Click += new global::System.EventHandler(this.toolbarHomeWindowUDAList_Click);
            //
            // toolbarHomeWindowUDA
            //
            this.toolbarHomeWindowUDA.Image = global::GalviTec.NET.Properties.Resources.NodeAttribute_16x16;
            this.toolbarHomeWindowUDA.Name = "toolbarHomeWindowUDA";
            this.toolbarHomeWindowUDA.Size = new global::System.Drawing.Size(190, 22);
            this.toolbarHomeWindowUDA.Text = "노드 속성 다이얼로그";
            this.toolbarHomeWindowUDA.ToolTipText = "노드 속성 다이얼로그";
            this.toolbarHomeWindowUDA.Click += new global::System.EventHandler(this.toolbarHomeWindowUDA_Click);
            //
            // toolbarHomeWindowUDATree
            //
            this.toolbarHomeWindowUDATree.Image = global::GalviTec.NET.Properties.Resources.AttributeTree_16x16;
            this.toolbarHomeWindowUDATree.Name = "toolbarHomeWindowUDATree";
            this.toolbarHomeWindowUDATree.Size = new global::System.Drawing.Size(190, 22);
            this.toolbarHomeWindowUDATree.Text = "속성 트리";
        }
    }
}
