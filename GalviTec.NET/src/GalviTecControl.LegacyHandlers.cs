/*
 * Turns toolbar and menu events of the viewer control into calls on the shared mMyCore object,
 * grouped by area: database, view, animation, zone, effect, navigation, section, primitive,
 * snapshot sketching and observer. Most handlers make one forwarding call and keep no state of
 * their own. The state they do touch lives in fields of this control: the six mouse-mode flags,
 * effectTool and useZvizSection. Many toggle items send their Checked state, or its negation,
 * straight to the core, so the core follows the UI item. A few handlers chain calls whose order
 * matters: the chapter spinner resets the time spinner's range, section creation copies the cap
 * options into each new section object, and sketch tools enter sketch mode before choosing a mouse
 * action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Core;
using GalviTec.NET.Properties;


namespace GalviTec.NET
{
    [ToolboxItem(false)]
    public partial class GalviTecControl : UserControl
    {
        #region Properties

        #endregion
        #region Methods

        //////////////////////////////////////////////////////////////////////
        #region File
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Merge Back
        /////////////////////////////////////////////////////////////////////

        private void toolbarFileMergeBack_Click(object sender, EventArgs e)
        {
            // Forwards to the database layer with no arguments; nothing on the control is updated
            // afterwards.
            mMyCore.Database.MergeBack();
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region View
        //////////////////////////////////////////////////////////////////////

        #region Background
        private void toolbarViewsBackgroundMenuSettings_Click(object sender, EventArgs e)
        {
            // Both out parameters are filled with the view's current background settings. The form
            // below is built from the core itself, not from these two values.
            Core.NetSettings.NETBackgroundSetting bkws;
            Core.NetSettings.NETBackgroundSetting bkes;

            mMyCore.View.GetBackgroundSetting(out bkws, out bkes);

            // ShowDialog is modal, so the handler waits here until the form closes. The result is
            // stored in r and not examined.
            Forms.GalviTecBackgroundSettingForms bkForm = new GalviTec.NET.Forms.GalviTecBackgroundSettingForms(mMyCore);
            DialogResult r = bkForm.ShowDialog();
        }
        #endregion

        #region Photo Lighting
        /// <summary>
        /// Follows the same pattern as the background handler. It reads the photo-lighting settings
        /// through an out parameter, then opens a modal settings form that receives mMyCore.
        /// </summary>
        private void toolbarViewsPLMenuSetting_Click(object sender, EventArgs e)
        {
            Core.NetSettings.PhotoLightSettings setting;

            mMyCore.View.GetPLSetting(out setting);

            Forms.GalviTecPLSettingForms bkForm = new GalviTec.NET.Forms.GalviTecPLSettingForms(mMyCore);
            DialogResult r = bkForm.ShowDialog();
        }
        #endregion
        #region Navigation

        /////////////////////////////////////////////////////////////////////
        // 화면 회전( 75% )
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsRotate_Click(object sender, EventArgs e)
        {
            // Sets the same ACTION_ORBIT_EX mouse action as the orbit toggle under Move. It leaves
            // isOrbitMode and the other mode flags as they were, so a later click on a mode toggle
            // still decides from the old flags.
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_ORBIT_EX);
        }


        #endregion 


        #region Display Mode

        /////////////////////////////////////////////////////////////////////
        // 투영법(3D/2D)
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsUse3DMenu_Click(object sender, EventArgs e)
        {
            // Reads toolbarViewsUse3D.Checked and sends its negation to SetUse3D.
            mMyCore.View.SetUse3D(!toolbarViewsUse3D.Checked);
        }

        /// <summary>
        /// Each of the three projection handlers passes one fixed VIEWING_MODE value. None of them
        /// changes check marks on the menu items.
        /// </summary>
        private void toolbarViewsUseOrthoMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetViewingMode(Core.VIEWING_MODE.ASM_VIEWING_ORTHOGRAPHIC);
        }

        private void toolbarViewsUsePerspectiveMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetViewingMode(Core.VIEWING_MODE.ASM_VIEWING_PERSPECTIVE);
        }

        private void toolbarViewsUseWalkMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetViewingMode(Core.VIEWING_MODE.ASM_VIEWING_WALK);
        }

        /////////////////////////////////////////////////////////////////////
        // 모드
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsShadedWithEdgesMenu_Click(object sender, EventArgs e)
        {
            // Each shading handler passes one fixed SHADING_MODE. The *_EDGE values belong to the
            // "with edges" entries and the plain values to the entries without edges.
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_SMOOTH_EDGE);
        }

        private void toolbarViewsShadedMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_SMOOTH);
        }

        private void toolbarViewsWireFrameWithEdgesMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_WIREFRAME_EDGE);
        }

        private void toolbarViewsWireFrameMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_WIREFRAME);
        }

        private void toolbarViewsTwoToneMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_TWO_TONE);
        }

        private void toolbarViewsUseXrayMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_XRAY);
        }

        private void toolbarViewsUseXrayWithEdgesMenu_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetShadingMode(Core.SHADING_MODE.SHADING_MODE_XRAY_EDGE);
        }

        /////////////////////////////////////////////////////////////////////
        // 톤(Tone)
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsNormal_Click(object sender, EventArgs e)
        {
            // Each tone handler passes one fixed ILLUMINATION_MODE value. The ambient-factor
            // spinner below is the only tone control that sends a number.
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_NORMAL);
        }

        private void toolbarViewsAmbientFactor_ValueChanged(object sender, EventArgs e)
        {
            // The cast requires that this handler is wired only to a NumericUpDown. Any other
            // sender type throws InvalidCastException.
            NumericUpDown upDown = (NumericUpDown)sender;
            // Converting decimal to int truncates toward zero: 2.9 becomes 2 and -1.5 becomes -1.
            // Fractional spinner steps therefore never reach SetAmbientMultiFactor.
            int value = (int)upDown.Value;

            mMyCore.View.SetAmbientMultiFactor(value);
        }

        private void toolbarViewsWarmColors_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_WARM_COLOR);
        }

        private void toolbarViewsCoolColors_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_COOL_COLOR);
        }

        private void toolbarViewsSilhouettesWithFaceTone_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_SILHOUETE_EDGE);
        }

        private void toolbarViewsSilhouettesWithoutFaceTone_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_SILHOUETE_EDGE_ONLY);
        }


        private void toolbarViewsSketch_Click(object sender, EventArgs e)
        {
            mMyCore.View.SetIlluminationMode(Core.ILLUMINATION_MODE.ILLUMINATION_MODE_SOFT_SKETCH);
        }

        /////////////////////////////////////////////////////////////////////
        // 표시 옵션 
        /////////////////////////////////////////////////////////////////////
        private void toolbarViewsThematicMenu_Click(object sender, EventArgs e)
        {
            // Sends the negation of the thematic item's Checked state.
            mMyCore.View.SetThematicMode(!toolbarViewsThematicMenu.Checked);
        }

        #endregion
        #region Setting

        /////////////////////////////////////////////////////////////////////
        // 피사계 심도
        /////////////////////////////////////////////////////////////////////

        private void toolbarViewsSetIsDepthOfField_Click(object sender, EventArgs e)
        {
            // Like the ambient handler, this requires the sender to be a NumericUpDown.
            NumericUpDown upDown = (NumericUpDown)sender;
            // The spinner value is truncated to int first and only then widened to double. For
            // example, 7.8 is sent as 7.0.
            double value = (int)upDown.Value;
            // Zero and every negative input collapse to -1.0 (0 and -3 both send -1.0).
            // SetDepthOfField therefore receives either a positive whole number or exactly -1.0.
            if (value <= 0)
                value = -1.0;

            mMyCore.View.SetDepthOfField(value);
        }
        #endregion


        #endregion

        //////////////////////////////////////////////////////////////////////
        #region Scene
        //////////////////////////////////////////////////////////////////////

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Animation
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Show/Hide
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationShow_Click(object sender, EventArgs e)
        {
            // Shows the main animation. The two studio handlers below call one method,
            // ShowAnimationControlGui, with true to show and false to hide.
            mMyCore.Animation.ShowMainAnimation();
        }

        private void toolbarAnimationShowAnimationStudio_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ShowAnimationControlGui(true);
        }

        private void toolbarAnimationHideAnimationStudio_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ShowAnimationControlGui(false);
        }

        /////////////////////////////////////////////////////////////////////
        // Animation
        /////////////////////////////////////////////////////////////////////

        private void toolbarAnimationAnimationPlay_Click(object sender, EventArgs e)
        {
            // Play, pause and the two step handlers each make a single call on the animation
            // interface with no arguments.
            mMyCore.Animation.PlayMainAnimation();
        }

        private void toolbarAnimationAnimationPause_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.PauseMainAnimation();
        }

        private void toolbarAnimationAnimationStepBack_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.StepBackward();
        }


        private void toolbarAnimationPrev_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.StepForward();
        }

        private void toolbarAnimationAnimationPlaySpeed_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            // Converting decimal to double keeps fractions, so a speed such as 1.5 reaches
            // SetPlaySpeed unchanged, unlike the int-truncating spinners above.
            double value = (double)upDown.Value;

            mMyCore.Animation.SetPlaySpeed(value);

        }

        private void toolbarAnimationAnimationCurrentTime_ValueChanged(object sender, EventArgs e)
        {
            // Current Chapter의 시작시간과 마지막 시간을 얻어 처리한다.
            Core.NetAnimation.Chapter chapter;

            // The current chapter is read first because the spinner value is measured from that
            // chapter's start, not from the start of the whole animation.
            mMyCore.Animation.GetChapter(out chapter);

            NumericUpDown upDown = (NumericUpDown)sender;
            double value = (double)upDown.Value;

            // Turns chapter-relative time into absolute time. With chapter.startTime at 10 and a
            // spinner value of 3.5, SetCurrentTime receives 13.5.
            mMyCore.Animation.SetCurrentTime(value + chapter.startTime);
        }

        private void toolbarAnimationAnimationChapter_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            // The chapter number is truncated to int. It is used both as the argument to
            // SetCurrentChapter and, minus one, as an index into the chapter array.
            int value = (int)upDown.Value;

            // The chapter is selected in the core before the range is updated. This way, any
            // current-time change raised by the Maximum update below reads the new chapter in
            // GetChapter.
            mMyCore.Animation.SetCurrentChapter(value);

            Core.NetAnimation.Chapter[] chapterList;
            mMyCore.Animation.GetChapters(out chapterList);

            // The chapter spinner is 1-based: chapter 1 reads chapterList[0]. The time spinner's
            // Maximum becomes that chapter's length; for example, StartTime 20 and EndTime 35 give
            // 15, which matches the chapter-relative value the time handler adds to startTime. If
            // the current Value is above the new Maximum, NumericUpDown lowers it and raises
            // ValueChanged.
            toolbarAnimationAnimationCurrentTime.Maximum = (decimal)chapterList[value - 1].EndTime - (decimal)chapterList[value - 1].StartTime;
        }

        /////////////////////////////////////////////////////////////////////
        // Transform
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationApplyOnTransformUI_Click(object sender, EventArgs e)
        {
            // Applies the animation to the transform UI; the camera handler below does the same
            // for the camera UI.
            mMyCore.Animation.ApplyTransformUI();
        }

        /////////////////////////////////////////////////////////////////////
        // Camera
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationApplyOnCameraUI_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.ApplyCameraUI();
        }

        private void toolbarAnimationReset_Click(object sender, EventArgs e)
        {
            // The reset button calls ResetWalkAnimation and no other animation method.
            mMyCore.Animation.ResetWalkAnimation();
        }

        /////////////////////////////////////////////////////////////////////
        // Link
        /////////////////////////////////////////////////////////////////////
        private void toolbarAnimationEnableAutoAnimationLink_Click(object sender, EventArgs e)
        {
            // Both link toggles send the item's current Checked state unchanged.
            mMyCore.Animation.SetAutoLink(toolbarAnimationEnableAutoAnimationLink.Checked);
        }

        private void toolbarAnimationEnablePartAnimationLink_Click(object sender, EventArgs e)
        {
            mMyCore.Animation.EnabledPartAnimation(toolbarAnimationEnablePartAnimationLink.Checked);
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Zone
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneUnion_Click(object sender, EventArgs e)
        {
            // Union, Subtract and Intersect each pass one CompositeOperation to
            // ForegroundWithComposer. UndoComposer and RedoComposer are separate buttons on the
            // same zone interface.
            mMyCore.Zone.ForegroundWithComposer(CompositeOperation.Union);
        }

        private void toolbarZoneDelete_Click(object sender, EventArgs e)
        {
            // One handler serves three menu items. It picks the action by comparing sender with
            // each item's reference, and a sender that matches none of them does nothing.
            if (sender == toolbarZoneDeleteSelected)
                mMyCore.Zone.DeleteSelected();
            else if (sender == toolbarZoneDeleteHidden)
                mMyCore.Zone.DeleteHidden();
            else if (sender == toolbarZoneDeleteAll)
                mMyCore.Zone.DeleteAll();
        }

        private void toolbarZoneDeletePlane_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.DeletePlane();
            // The button is disabled right after a single plane deletion. No handler here enables
            // it again.
            toolbarZoneDeletePlane.Enabled = false;
        }

        private void toolbarZoneSubtract_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ForegroundWithComposer(CompositeOperation.Subtract);
        }

        private void toolbarZoneIntersect_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ForegroundWithComposer(CompositeOperation.Intersect);
        }

        private void toolbarZoneUndo_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.UndoComposer();
        }

        private void toolbarZoneRedo_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.RedoComposer();
        }

        /////////////////////////////////////////////////////////////////////
        // View
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneShowFaces_Click(object sender, EventArgs e)
        {
            // ShowFaces follows the item's Checked state directly.
            mMyCore.Zone.ShowFaces(toolbarZoneShowFaces.Checked);
        }

        /////////////////////////////////////////////////////////////////////
        // Edit (Move)
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneFaceDrag_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.EditFacesByMoving();
        }

        /////////////////////////////////////////////////////////////////////
        // Export/Import
        /////////////////////////////////////////////////////////////////////
        private void toolbarZoneExport_Click(object sender, EventArgs e)
        {
            // Export and import pass no file name here. The observer export and import further
            // down choose a path with a file dialog before calling the core.
            mMyCore.Zone.ExportZoneFile();
        }

        private void toolbarZoneImport_Click(object sender, EventArgs e)
        {
            mMyCore.Zone.ImportZoneFile();
        }

        private void toolbarZoneAnalyze_Click(object sender, EventArgs e)
        {
            // Runs the adjacency analysis on the zone interface and changes no control state
            // afterwards.
            mMyCore.Zone.AnalyzeAdjacency();

        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Effect
        //////////////////////////////////////////////////////////////////////

        private enum EFFECT
        {
            /// <summary>
            /// The members form five groups. Each group starts with a header member (LIST,
            /// ATMOSPHERE, HIGHLIGHT, LINE, DELETE) followed by the members that belong to it;
            /// MARKER and TEXT sit under LIST. Values are implicit, counting up from 0 in
            /// declaration order, so inserting a member shifts the value of every member after it.
            /// </summary>
            LIST,
            MARKER,
            TEXT,

            ATMOSPHERE,
            ATMOSPHERE_GASCLOUD,
            ATMOSPHERE_VAPOR,
            ATMOSPHERE_PARTICLE,

            HIGHLIGHT,
            HIGHLIGHT_SPHERE,
            HIGHLIGHT_OUTLINE,
            HIGHLIGHT_GROUND_RING,
            HIGHLIGHT_SPINNER,

            LINE,
            LINE_DIMENSION,
            LINE_PATH,

            DELETE,
            DELETE_ALL,
        }
    
        /////////////////////////////////////////////////////////////////////
        // List
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectMarker_Click(object sender, EventArgs e)
        {
            // effectTool is set before the core call, so it already names the marker tool while
            // AddMarker runs. Only this handler and the text-label handler set effectTool; the
            // atmosphere, highlight and line handlers leave it unchanged.
            effectTool = GalviTecEffectTool.ADD_MARKER;
            mMyCore.Effect.AddMarker();
        }

        private void toolbarEffectTextLabel_Click(object sender, EventArgs e)
        {
            effectTool = GalviTecEffectTool.ADD_TEXTLABEL;
            mMyCore.Effect.AddTextLabel();
        }
 
        /////////////////////////////////////////////////////////////////////
        // Atmosphere
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectGasCloud_Click(object sender, EventArgs e)
        {
            // Each atmosphere handler passes one GalviTecEffectInfo constant to AddAtmosphere. The
            // highlight and line handlers below follow the same shape with AddHighlight and
            // AddLine.
            mMyCore.Effect.AddAtmosphere(GalviTecEffectInfo.VIZC_EFFECT_ATMOSPHERE_GASCLOUD);
        }
 
        private void toolbarEffectVapor_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddAtmosphere(GalviTecEffectInfo.VIZC_EFFECT_ATMOSPHERE_VAPOR);
        }

        private void toolbarEffectParticle_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddAtmosphere(GalviTecEffectInfo.VIZC_EFFECT_ATMOSPHERE_PARTICLE);
        }

        /////////////////////////////////////////////////////////////////////
        // Highlight
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectPulseSphere_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_SPHERE);
        }

        private void toolbarEffectPulseOutline_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_OUTLINE);
        }

        private void toolbarEffectGroundRing_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_GROUND_RING);
        }

        private void toolbarEffectSpinner_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddHighlight(GalviTecEffectInfo.VIZC_EFFECT_HIGHLIGHT_SPINNER);
        }

        /////////////////////////////////////////////////////////////////////
        // Line
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectDimensionLine_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.AddLine(GalviTecEffectInfo.VIZC_EFFECT_LINE_DIMENION);
        }

		private void toolbarEffectPathLine_Click(object sender, EventArgs e)
		{
			mMyCore.Effect.AddLine(GalviTecEffectInfo.VIZC_EFFECT_LINE_PATH);
		}

        /////////////////////////////////////////////////////////////////////
        // Control
        /////////////////////////////////////////////////////////////////////

        private void toolbarEffectDelete_Click(object sender, EventArgs e)
        {
            // DeleteSelected and DeleteAll map directly to the two effect control buttons.
            mMyCore.Effect.DeleteSelected();
        }

        private void toolbarEffectDeleteAll_Click(object sender, EventArgs e)
        {
            mMyCore.Effect.DeleteAll();
        }
        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Move
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Tools
        /////////////////////////////////////////////////////////////////////
        private void toolbarMoveSaveMap_Click(object sender, EventArgs e)
        {
            // SaveMap and SaveSpawnLocation are plain command calls with no arguments.
            mMyCore.Command.SaveMap();
        }

        private void toolbarMoveSaveSpawnPointLocation_Click(object sender, EventArgs e)
        {
            mMyCore.Command.SaveSpawnLocation();
        }

        #region Navigation

        private void toolbarMoveShowSpawnPoint_Click(object sender, EventArgs e)
        {
            // ShowSpawnPoint follows the item's Checked state.
            mMyCore.Command.ShowSpawnPoint(toolbarMoveShowSpawnPoint.Checked);
        }

        private void toolbarMoveMouseWalkingMode_Click(object sender, EventArgs e)
        {
			
			// The mouse-mode toggles share six bool fields. Clicking the active mode clears all
			// six and sends ACTION_NONE. Clicking any other mode sets only its own flag and clears
			// the rest, so at most one flag is true after any of these handlers. Example: with
			// walk on, clicking fly sets isFlyMode true and isWalkMode false and sends
			// ACTION_FLY_MODE; clicking fly again clears everything and sends ACTION_NONE.
			if (isWalkMode)
			{
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
			{
                isWalkMode = true;
                isFlyMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
                

            // The mouse action is sent only after all the flags are settled, so it is chosen from
            // the new value of isWalkMode.
            if (isWalkMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_WALK_MODE);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }

        }
		
        private void toolbarMoveMouseFlyingMode_Click(object sender, EventArgs e)
        {
            // Same toggle as walk, using isFlyMode and ACTION_FLY_MODE.
            if (isFlyMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = true;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }

            if (isFlyMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_FLY_MODE);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
        }

        private void toolbarMoveMouseOrbitMode_Click(object sender, EventArgs e)
        {
            // Same toggle using isOrbitMode. It sends ACTION_ORBIT_EX, the action the Views rotate
            // button also sets without updating any flag.
            if (isOrbitMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
  
                isOrbitMode = true;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }

            if (isOrbitMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_ORBIT_EX);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
        }

        private void toolbarMoveMouseFirstPersonMode_Click(object sender, EventArgs e)
        {
            // Same toggle using isFirstPersonMode and ACTION_FIRSTPERSON.
            if (isFirstPersonMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;

                isFirstPersonMode = true;
                
                isPanMode = false;
                isZoomMode = false;
            }

            if (isFirstPersonMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_FIRSTPERSON);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
        }

        private void toolbarMoveMouseZoomMode_Click(object sender, EventArgs e)
        {
            // Same toggle using isZoomMode and ACTION_ZOOM_IN_OUT.
            if (isZoomMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = true;
            }

            // Set
            if (isZoomMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_ZOOM_IN_OUT);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
		}

        private void toolbarMoveMouseWalkLookAroundMode_Click(object sender, EventArgs e)
		{
		}
		
        private void toolbarMoveMouseWalkLookSphereAroundMode_Click(object sender, EventArgs e)
		{
		}
		
        private void toolbarMoveMouseRotateSphereAroundMode_Click(object sender, EventArgs e)
        {
        }
		
        private void toolbarMoveMouseRotateSphereAroundWithMouseDownMode_Click(object sender, EventArgs e)
		{
		}
		
        private void toolbarMoveMouseMousePanScrollMode_Click(object sender, EventArgs e)
        {
            // Same toggle using isPanMode and ACTION_PAN.
            if(isPanMode)
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = false;
                isZoomMode = false;
            }
            else
            {
                isFlyMode = false;
                isWalkMode = false;
                isOrbitMode = false;
                isFirstPersonMode = false;
                isPanMode = true;
                isZoomMode = false;
            }

            if (isPanMode)
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_PAN);
            }
            else
            {
                mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_NONE);
            }
		}
		
        private void toolbarMoveMouseMousePanManualDragMove_Click(object sender, EventArgs e)
		{
		}

        private void toolbarMoveMouseStop_Click(object sender, EventArgs e)
		{
		}

		
        #endregion
        #region Look

        private void toolbarLookLookUpClick(object sender, EventArgs e)
        {
            // Each look button moves the view by one fixed step of 0.001. A positive LookUpDelta
            // looks up and a negative one looks down; a positive LookRightDelta turns right and a
            // negative one turns left.
            mMyCore.Command.LookUpDelta(0.001f);
        }

        private void toolbarLookLookDownClick(object sender, EventArgs e)
        {
            mMyCore.Command.LookUpDelta(-0.001f);
        }

        private void toolbarLookTurnLeftClick(object sender, EventArgs e)
        {
            mMyCore.Command.LookRightDelta(-0.001f);
        }

        private void toolbarLookTurnRightClick(object sender, EventArgs e)
        {
            mMyCore.Command.LookRightDelta(0.001f);
        }
        #endregion


        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Section
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Tools - Setting
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionDialog_Click(object sender, EventArgs e)
        {
            // Reads the current section settings, then sets five fields before writing them back:
            // plane shown, clip box on, axis alignment on, angle shown, and alignment taken from
            // the world axes.
            Core.NetSection.Setting setting;
            mMyCore.Section.GetSetting(out setting);
            setting.showPlane = true;
            setting.useClipBox = true;
            setting.useAxisAlignment = true;
            setting.showAngle = true;
            setting.axisAlignment = VIZC_SECTION_ALIGNMENT.VIZC_ALIGN_FROM_WORLD;

            // Both branches write the same modified setting. When the item is checked,
            // SETTING_FLAG_USE_AXISALIGNMENT is passed as well; otherwise the overload without a
            // flag is used.
            if (toolbarSectionDialog.Checked)
                mMyCore.Section.SetSetting(setting, GalviTecSection.SETTING_FLAG.SETTING_FLAG_USE_AXISALIGNMENT);
            else
                mMyCore.Section.SetSetting(setting);
        }

        /////////////////////////////////////////////////////////////////////
        // Tools - Alignment
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionAlign_X_Click(object sender, EventArgs e)
        {

            // Align takes an axis as three components. The X, Y and Z handlers pass the unit
            // vectors (1,0,0), (0,1,0) and (0,0,1).
            mMyCore.Section.Align(1, 0, 0);

        }

        private void toolbarSectionAlign_Y_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Align(0, 1, 0);

        }

        private void toolbarSectionAlign_Z_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Align(0, 0, 1);

        }

        /////////////////////////////////////////////////////////////////////
        // Section Add
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionAddSection_Click(object sender, EventArgs e)
        {
            // The cap options come from the current Checked state of the CapStroke and CapFill
            // items, so a new section starts with whatever those toggles show. Only this creation
            // handler then calls Statistics.
            GalviTecSection section = mMyCore.Section.AddSection();
            section.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            section.CapFillEnabled = toolbarSectionCapFill.Checked;

            mMyCore.Section.Statistics();
        }

        private void toolbarSectionAddBox_Click(object sender, EventArgs e)
        {

            // The box and in-box variants copy the same two cap flags onto the returned object but
            // do not call Statistics.
            GalviTecSectionBox msectionBox = mMyCore.Section.AddSectionBox();
            msectionBox.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msectionBox.CapFillEnabled = toolbarSectionCapFill.Checked;


        }

        private void toolbarSectionAddInBox_Click(object sender, EventArgs e)
        {
            GalviTecSectionInBox msectionInbox = mMyCore.Section.AddSectionInBox();
            msectionInbox.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msectionInbox.CapFillEnabled = toolbarSectionCapFill.Checked;
           
        }

        private void toolbarSectionAddPartSection_Click(object sender, EventArgs e)
        {
            // The part-based cuts start from the current selection. The returned section or box
            // gets the same two cap flags as the other creation handlers.
            GalviTecSection msection = mMyCore.Section.CutImmediatelyWithSelectedObject();
            msection.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msection.CapFillEnabled = toolbarSectionCapFill.Checked;
        }

        private void toolbarSectionAddPartBox_Click(object sender, EventArgs e)
        {
            GalviTecSectionBox msectionBox = mMyCore.Section.CutWithSelectedBBox();
            msectionBox.CapStrokeEnabled = toolbarSectionCapStroke.Checked;
            msectionBox.CapFillEnabled = toolbarSectionCapFill.Checked;
        }

        /////////////////////////////////////////////////////////////////////
        // Section Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarSectionShowPlane_Click(object sender, EventArgs e)
        {
            // ShowPlane follows the item's Checked state.
            mMyCore.Section.ShowPlane(toolbarSectionShowPlane.Checked);
        }

        private void toolbarSectionEnable_Click(object sender, EventArgs e)
        {
            // Enable and Show are each split into two buttons that pass true and false to the same
            // method.
            mMyCore.Section.Enable(true);
        }

        private void toolbarSectionDisable_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Enable(false);

        }

        private void toolbarSectionShow_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Show(true);
        }

        private void toolbarSectionHide_Click(object sender, EventArgs e)
        {
            mMyCore.Section.Show(false);

        }
        private void toolbarSectionManipulator_Click(object sender, EventArgs e)
        {
            // Sends the negation of Checked: a checked manipulator item means
            // SetDisableComposer(false).
            mMyCore.Section.SetDisableComposer(!toolbarSectionManipulator.Checked);
        }

        private void toolbarSectionChangeDirection_Click(object sender, EventArgs e)
        {
            // The interface-wide ChangeDirection always runs. When useZvizSection is false, the
            // selected section and the selected in-box section are also reversed directly, each
            // one skipped when its getter returns null.
            mMyCore.Section.ChangeDirection();
            if (useZvizSection == false)
            {
                GalviTecSection section = mMyCore.Section.GetSelectedSection();
                if (section != null)
                {
                    section.ChangeDirection();
                }

                GalviTecSectionInBox sectionInbox = mMyCore.Section.GetSelectedSectionInbox();
                if (sectionInbox != null)
                {
                    sectionInbox.ChangeDirection();
                }
            }
        }

        private void toolbarSectionDeleteSelection_Click(object sender, EventArgs e)
        {
            mMyCore.Section.DeleteSelected();

            if (useZvizSection == false)
            {
                mMyCore.Section.DeleteSelected();
            }
        }

        private void toolbarSectionDeleteAll_Click(object sender, EventArgs e)
        {
            mMyCore.Section.DeleteAll();

            if (useZvizSection == false)
            {
                mMyCore.Section.DeleteAll();
            }
        }

        private void toolbarSectionCapFill_Click(object sender, EventArgs e)
        {
            // Updates the cap fill option through the section interface. The creation handlers
            // above read this same item when they set CapFillEnabled on each new section.
            mMyCore.Section.SetCapFillEnabled(toolbarSectionCapFill.Checked);

            if (useZvizSection == false)
            {
                mMyCore.Section.SetCapFillEnabled(toolbarSectionCapFill.Checked);
            }
        }

        private void toolbarSectionCapStroke_Click(object sender, EventArgs e)
        {
            // Updates the cap stroke option in the same way. New sections copy
            // toolbarSectionCapStroke.Checked when they are created.
            mMyCore.Section.SetCapStrokeEnabled(toolbarSectionCapStroke.Checked);

            if (useZvizSection == false)
            {
                mMyCore.Section.SetCapStrokeEnabled(toolbarSectionCapStroke.Checked);
            }
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Primitive
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Create
        ////////////////////////////////////////////////////////////////////
        private void toolbarPrimitiveBox_Click(object sender, EventArgs e)
        {
            // What the box button does depends on the primitive state. In sketch mode it calls
            // SketchLine instead of creating a box, in primitive mode it calls CreateBox, and in
            // neither mode it does nothing. The other primitive handlers check no mode and call
            // their create methods with fixed arguments.
            if (mMyCore.Primitive.IsSketchMode())
                mMyCore.Primitive.SketchLine();
            else if (mMyCore.Primitive.IsPrimitiveMode())
            {
                mMyCore.Primitive.CreateBox();
            }
        }

        private void toolbarPrimitivePyramid_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreatePyramid(0, 0, 0.25f);
        }

        private void toolbarPrimitiveCylinder_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateCylinder(0, 0, 0.25f);
        }

        private void toolbarPrimitiveObliqueCylinder_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateObliqueCylinder(0, 0, 0.25f);
        }

        private void toolbarPrimitiveCone_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateCone(0, 0, 0.25f);
        }

        private void toolbarPrimitiveCircularTorus_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateCircularTorus(0, 0);
        }

        private void toolbarPrimitiveRectangularTorus_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateRectangularTorus(0, 0);
        }

        private void toolbarPrimitiveSphere_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateSphere( 0, 0, 0.25f);
        }


        private void toolbarPrimitiveSpheroid_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateSpheroid(0, 0, 0.25f);
        }

        private void toolbarPrimitiveHemisphere_Click(object sender, EventArgs e)
        {
            mMyCore.Primitive.CreateHemisphere(0, 0, 0.25f);
        }

        #endregion
        #region Command

        #endregion 


        //////////////////////////////////////////////////////////////////////
        #region Simulation
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarSnapshotCreate_Click(object sender, EventArgs e)
        {
            // Create, DeleteSelected and DeleteAll map directly onto the snapshot interface.
            mMyCore.Snapshot.Create();
        }

        private void toolbarSnapshotDeleteSelected_Click(object sender, EventArgs e)
        {
            mMyCore.Snapshot.DeleteSelected();
        }

        private void toolbarSnapshotDeleteAll_Click(object sender, EventArgs e)
        {
            mMyCore.Snapshot.DeleteAll();
        }

        /////////////////////////////////////////////////////////////////////
        // Sketch
        /////////////////////////////////////////////////////////////////////

        private void toolbarSnapshotSketchPen_Click(object sender, EventArgs e)
        {
            // Every drawing tool calls SetSketchMode first and then sets its mouse action. The two
            // region-delete handlers below set their mouse action without calling SetSketchMode.
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_DIRECT_FREEHAND_CURVE);
        }

        private void toolbarSnapshotSketchText_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_TEXT);
        }

        private void toolbarSnapshotSketchLine_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_LINE);
        }

        private void toolbarSnapshotSketchPolyline_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_POLYLINE);
        }

        private void toolbarSnapshotSketchFreehandCurve_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_FREEHAND_CURVE);
        }

        private void toolbarSnapshotSketchArrow_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_ARROW);
        }

        private void toolbarSnapshotSketchCircle_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_CIRCLE);
        }

        private void toolbarSnapshotSketchEllipse_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_ELLIPSE);
        }

        private void toolbarSnapshotSketchRectangle_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_RECTANGLE);
        }

        private void toolbarSnapshotSketchCloud_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            // The Cloud handler sends ACTION_SKETCH_FIXED_CLOUD, while the FixedCloud handler
            // below sends ACTION_SKETCH_MOVABLE_CLOUD.
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_FIXED_CLOUD);
        }

        private void toolbarSnapshotSketchFixedCloud_Click(object sender, EventArgs e)
        {
            SetSketchMode();

            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_MOVABLE_CLOUD);
        }
        

        private void toolbarSnapshotSketchDeleteInRegion_Click(object sender, EventArgs e)
        {
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_DELETE_IN_REGION);
        }

        private void toolbarSnapshotSketchDeleteSelected_Click(object sender, EventArgs e)
        {
            // Switches to region-delete mode first, then deletes the current sketch selection
            // through the Local interface rather than through Snapshot.
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_SKETCH_DELETE_IN_REGION);
            mMyCore.Local.DeleteSketchSelectedObject();
        }


        private void toolbarSnapshotSketchDeleteAll_Click(object sender, EventArgs e)
        {
            // Calls Snapshot.DeleteSketch, which is a different method from the Snapshot.DeleteAll
            // used by the snapshot delete-all button.
            mMyCore.Snapshot.DeleteSketch();
        }

        #endregion
        //////////////////////////////////////////////////////////////////////
        #region Observer
        //////////////////////////////////////////////////////////////////////

        /////////////////////////////////////////////////////////////////////
        // Edit
        /////////////////////////////////////////////////////////////////////
        private void toolbarObserverPlace_Click(object sender, EventArgs e)
        {
            // Placing an observer works through a mouse action; the observer is placed by later
            // interaction with the view, not by this handler.
            mMyCore.Command.SetMouseMode(COMMAND_MOUSE_ACTION.ACTION_PLACE_OBSERVER);
        }

        private void toolbarObserverCameraDirection_Click(object sender, EventArgs e)
        {
            // The DumpString call happens only when the option is being switched on. The option
            // itself is sent in both states.
            if (toolbarObserverCameraDirection.Checked)
                mMyCore.DumpString("[ღ⌂x]");

            mMyCore.Observer.UseCameraDirection(toolbarObserverCameraDirection.Checked);
        }

        private void toolbarObserverCone_Click(object sender, EventArgs e)
        {
            // Same pattern as the camera-direction toggle: dump a string only when checked, then
            // send the Checked state to UseConeView.
            if (toolbarObserverCone.Checked)
                mMyCore.DumpString("[ℳ⌻]");

            mMyCore.Observer.UseConeView(toolbarObserverCone.Checked);
        }

        private void toolbarObserverAnalyze_Click(object sender, EventArgs e)
        {
             // Starting and cancelling the viewable-area analysis are separate buttons with
             // separate calls on the observer interface.
             mMyCore.Observer.AnalyzeViewableArea();
        }

        private void toolbarObserverCancelAnalyze_Click(object sender, EventArgs e)
        {
            mMyCore.Observer.CancelAnalyzingViewableArea();
        }
        /////////////////////////////////////////////////////////////////////
        // Tools
        /////////////////////////////////////////////////////////////////////
        private void toolbarObserverSave_Click(object sender, EventArgs e)
        {
            // Export runs only when the dialog returns OK; cancelling or closing it leaves the
            // core untouched. No filter is set, so any file name is accepted.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Export observer";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mMyCore.Observer.Export(dlg.FileName);
            }
        }

        private void toolbarObserverLoad_Click(object sender, EventArgs e)
        {
            // Import follows the same rule as export: the core is called only after OK, with the
            // chosen path.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Import observer";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                mMyCore.Observer.Import(dlg.FileName);
            }
        }
        /////////////////////////////////////////////////////////////////////
        // View
        /////////////////////////////////////////////////////////////////////

        private void toolbarObserverShow_Click(object sender, EventArgs e)
        {
            // ShowResult, ViewFrom and ShowRange each follow their own item's Checked state.
            mMyCore.Observer.ShowResult(toolbarObserverShow.Checked);
        }

        private void toolbarObserverViewFrom_Click(object sender, EventArgs e)
        {
            mMyCore.Observer.ViewFrom(toolbarObserverViewFrom.Checked);
        }

        private void toolbarObserverShowRange_Click(object sender, EventArgs e)
        {
            mMyCore.Observer.ShowRange(toolbarObserverShowRange.Checked);
        }

        #endregion   
        //////////////////////////////////////////////////////////////////////
        #region Command

        #endregion 
        #endregion
    }
}
