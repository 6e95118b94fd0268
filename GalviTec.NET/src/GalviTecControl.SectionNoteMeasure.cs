/*
 * Handles the control's toolbar clicks for the Home, Section, Note, Measure, Animation and Decal
 * groups. Most handlers start by passing a ToolbarItems id to FireToolbarItemClicked and stop when
 * it returns true. Otherwise many check Model.IsOpen and then forward to Section, Note, Measure,
 * Decal, Frame or View. The two line-angle handlers are async: they prompt in statusbarInfo, await
 * snapped picks, and compute the vertex, side points and label position with static vector helpers
 * before calling Measure.AddPointLineAngle. The toolbarSectionShowPlane checked state is kept
 * alongside section visibility, and statusbarInfo carries the pick prompts until a handler clears
 * or replaces them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Manager;
using GalviTec.Markup;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        //////////////////////////////////////////////////////////////////////////
        // Home
        /// <summary>
        /// Home generic data button event handler.
        /// </summary>
        private void toolbarHomeWindowGenericData_Click(object sender, EventArgs e)
        {
            // Without an open model the attribute panel is not toggled, so the click is ignored.
            if (!Model.IsOpen())
            {
                return;
            }

            // The tab page can be absent from the tab control's pages; then the button does
            // nothing rather than selecting a page the control does not hold.
            if (!tabControlAttribute.TabPages.Contains(tabGenericData))
            {
                return;
            }

            // There are three cases. A hidden panel opens on this tab. A visible panel already on
            // this tab closes. A visible panel on another tab only switches tabs.
            if (!IsAttrPanelVisible)
            {
                // The tab is selected before the panel is shown, so the panel appears already on
                // this page.
                tabControlAttribute.SelectedTab = tabGenericData;
                SetAttrPanelVisible(true);
            }
            else
            {
                if (tabControlAttribute.SelectedTab == tabGenericData)
                {
                    SetAttrPanelVisible(false);
                }
                else
                {
                    tabControlAttribute.SelectedTab = tabGenericData;
                }
            }
        }

        /// <summary>
        /// Home environment button event handler.
        /// </summary>
        private void toolbarHomeWindowEnvironment_Click(object sender, EventArgs e)
        {
            // Same three-way toggle as the Generic Data handler, applied to the Environment tab.
            if (!Model.IsOpen())
            {
                return;
            }

            if (!tabControlAttribute.TabPages.Contains(tabEnvironment))
            {
                return;
            }

            if (!IsAttrPanelVisible)
            {
                tabControlAttribute.SelectedTab = tabEnvironment;
                SetAttrPanelVisible(true);
            }
            else
            {
                if (tabControlAttribute.SelectedTab == tabEnvironment)
                {
                    SetAttrPanelVisible(false);
                }
                else
                {
                    tabControlAttribute.SelectedTab = tabEnvironment;
                }
            }
        }

        /// <summary>
        /// Home tools button event handler.
        /// </summary>
        private void toolbarHomeTools_Click(object sender, EventArgs e)
        {
            // Opens the settings dialog with no FireToolbarItemClicked hook and no open-model
            // check.
            ShowSettingDialog();
        }

        /// <summary>
        /// Home clash button event handler.
        /// </summary>
        private void toolbarHomeClash_Click(object sender, EventArgs e)
        {
            // This acts as a toggle. A live, visible dialog is hidden, not disposed. A null,
            // disposed or hidden dialog goes through ShowClashDialog. IsDisposed is checked before
            // Visible, so a disposed form is never asked for its visibility.
            if (ClashDlg != null && !ClashDlg.IsDisposed && ClashDlg.Visible)
            {
                ClashDlg.Hide();
            }
            else
            {
                ShowClashDialog();
            }
        }

        /// <summary>
        /// Home animation button event handler.
        /// </summary>
        private void toolbarHomeAnimation_Click(object sender, EventArgs e)
        {
            // Same toggle pattern as the clash button: hide a live visible dialog, otherwise go
            // through ShowAnimationDialog.
            if (AnimationDlg != null && !AnimationDlg.IsDisposed && AnimationDlg.Visible)
            {
                AnimationDlg.Hide();
            }
            else
            {
                ShowAnimationDialog();
            }
        }

        /// <summary>
        /// Home information button event handler.
        /// </summary>
        private void toolbarHomeInfo_Click(object sender, EventArgs e)
        {
            // When FireToolbarItemClicked returns true, the click counts as handled and the
            // built-in About dialog is not shown. The same guard opens most handlers in this file.
            if (FireToolbarItemClicked(ToolbarItems.MAIN_MODEL_INFORMATION))
            {
                return;
            }

            ShowAboutDialog();
        }

        /// <summary>
        /// Show about dialog.
        /// </summary>
        public void ShowAboutDialog()
        {
            // ShowDialog blocks until the modal dialog closes, and the using block then disposes
            // it. Each click therefore builds a new AboutDialog with this control as its argument.
            using (var dlg = new AboutDialog(this))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Home open AM frame button event handler.
        /// </summary>
        private void toolbarHomeOpenAMFrame_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MAIN_OPEN_FRAME))
            {
                return;
            }

            Frame.OpenAMFileDialog();
        }

        /// <summary>
        /// Home open frame button event handler.
        /// </summary>
        private void toolbarHomeOpenFrame_Click(object sender, EventArgs e)
        {
            // Uses the same hook id as the AM-frame handler; when the hook declines, this one
            // opens Frame.OpenTribonFileDialog instead.
            if (FireToolbarItemClicked(ToolbarItems.MAIN_OPEN_FRAME))
            {
                return;
            }

            Frame.OpenTribonFileDialog();
        }

        //////////////////////////////////////////////////////////////////////////

        // Section
        /// <summary>
        /// Section add section button event handler.
        /// </summary>
        private void toolbarSectionAddSection_Click(object sender, EventArgs e)
        {
            // The hook runs before the open-model check, so a hook can take the click even when no
            // model is open.
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ADD_PLANE))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            // If planes are switched off, the button is turned on and every existing section made
            // visible before the new plane is added. This keeps the button in step with section
            // visibility. When the button is already checked, nothing changes here.
            if (!toolbarSectionShowPlane.Checked)
            {
                toolbarSectionShowPlane.Checked = true;
                View.VIZCore.SectionManager.SetSectionsVisible(View.VIZCore.SectionManager.Sections, true);
            }

            Section.Add();
        }

        /// <summary>
        /// Section add box button event handler.
        /// </summary>
        private void toolbarSectionAddBox_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ADD_BOX))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            // Only the button is checked here. Unlike the plane handler, SetSectionsVisible is not
            // called, so existing sections' visibility is not changed by this handler.
            toolbarSectionShowPlane.Checked = true;
            // The part-box handler below calls the same method with true as the first argument;
            // here it is false.
            Section.AddBox(false, 0);
        }

        /// <summary>
        /// Section add in box button event handler.
        /// </summary>
        private void toolbarSectionAddInBox_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ADD_INBOX3))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            // No show-plane handling is done here, unlike the plain add-plane and add-box buttons.
            Section.AddInBox();
        }

        /// <summary>
        /// Section dialog button event handler.
        /// </summary>
        private void toolbarSectionDialog_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_DIALOG))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            Section.ShowSectionDialog();
        }

        /// <summary>
        /// Section change direction button event handler.
        /// </summary>
        private void toolbarSectionChangeDirection_Click(object sender, EventArgs e)
        {
            // Inverting direction needs only the hook; there is no open-model check.
            if (FireToolbarItemClicked(ToolbarItems.SECTION_CLIPPING_CHANGE))
            {
                return;
            }

            Section.InvertDirection();
        }

        /// <summary>
        /// Section add part section button event handler.
        /// </summary>
        private void toolbarSectionAddPartSection_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ADD_PLANE_PART))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            // The part-section variant passes true with Axis.X, while the plain add-plane handler
            // calls Section.Add with no arguments.
            Section.Add(true, Axis.X);
        }

        /// <summary>
        /// Section add part box button event handler.
        /// </summary>
        private void toolbarSectionAddPartBox_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ADD_BOX_PART))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            Section.AddBox(true, 0);
        }

        /// <summary>
        /// Section delete section button event handler.
        /// </summary>
        private void toolbarSectionDeleteSelection_Click(object sender, EventArgs e)
        {
            // Delete and Clear go straight to Section without an open-model check.
            if (FireToolbarItemClicked(ToolbarItems.SECTION_DELETE))
            {
                return;
            }

            Section.Delete();
        }

        /// <summary>
        /// Section delete all button event handler.
        /// </summary>
        private void toolbarSectionDeleteAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_CLEAR))
            {
                return;
            }

            Section.Clear();
        }

        /// <summary>
        /// Section align X button event handler.
        /// </summary>
        private void toolbarSectionAlign_X_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ALIGN_X))
            {
                return;
            }

            // Each align button passes the plus direction of its own axis: XPlus, YPlus or ZPlus.
            Section.Align(SectionPlaneDirectionType.XPlus);
        }

        /// <summary>
        /// Section align Y button event handler.
        /// </summary>
        private void toolbarSectionAlign_Y_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ALIGN_Y))
            {
                return;
            }

            Section.Align(SectionPlaneDirectionType.YPlus);
        }

        /// <summary>
        /// Section align Z button event handler.
        /// </summary>
        private void toolbarSectionAlign_Z_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_ALIGN_Z))
            {
                return;
            }

            Section.Align(SectionPlaneDirectionType.ZPlus);
        }

        /// <summary>
        /// Section show plane button event handler.
        /// </summary>
        private void toolbarSectionShowPlane_Click(object sender, EventArgs e)
        {
            // This handler has no hook and no model check. It flips Checked itself and applies the
            // new value to every section in SectionManager.Sections, so the button state decides
            // visibility.
            var isShow = toolbarSectionShowPlane.Checked;
            toolbarSectionShowPlane.Checked = !isShow;

			View.VIZCore.SectionManager.SetSectionsVisible(View.VIZCore.SectionManager.Sections, toolbarSectionShowPlane.Checked);
		}

		/// <summary>
		/// Changes only the button state and leaves section visibility as it is. Code that changes
		/// visibility some other way must keep the two in step itself.
		/// </summary>
		internal void SetToolbarSectionShowPlane(bool isShow) 
        {
            toolbarSectionShowPlane.Checked = isShow;
        }

        /// <summary>
        /// Section cap fill button event handler.
        /// </summary>
        private void toolbarSectionCapFill_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_CAP_FILL))
            {
                return;
            }

            // The toggled button state is copied to Section.IsCapFillEnabled, so after a click the
            // button and the setting match.
            toolbarSectionCapFill.Checked = !toolbarSectionCapFill.Checked;
            Section.IsCapFillEnabled = toolbarSectionCapFill.Checked;
        }

        /// <summary>
        /// Section cap stroke button event handler.
        /// </summary>
        private void toolbarSectionCapStroke_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SECTION_CAP_STROKE))
            {
                return;
            }

            // Same toggle-then-copy pattern as cap fill, for Section.IsCapStrokeEnabled.
            toolbarSectionCapStroke.Checked = !toolbarSectionCapStroke.Checked;
            Section.IsCapStrokeEnabled = toolbarSectionCapStroke.Checked;
        }

        /// <summary>
        /// Section manipulator button event handler
        /// </summary>
        private async void toolbarSectionManipulator_Click(object sender, EventArgs e)
        {
            // Where is lazy, and Count() runs the filter here. There is no hook or model check in
            // this handler; the selection count is the only gate.
            var sections = View.VIZCore.SectionManager.Sections.Where(s => s.IsSelected);
            int count = sections.Count();

            // The handle is shown only when exactly one section is selected. Zero selected raises
            // a warning asking for a selection, and two or more raise a warning asking for just
            // one.
            if (count == 0)
            {
                MessageBox.Show("단면을 선택해주세요.", "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return ;
            }
            else if (count > 1)
            {
                MessageBox.Show("하나의 단면만 선택해주세요.", "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Because the handler is async void, an exception from ShowHandle is raised on the UI
            // synchronization context rather than stored in a task.
            await Section.ShowHandle(true);
        }

        //////////////////////////////////////////////////////////////////////////

        // Notes
        /// <summary>
        /// Note surface button event handler.
        /// </summary>
        private void toolbarNoteSurface_Click(object sender, EventArgs e)
        {
            // Each note-add handler opens its dialog only after the hook declines and a model is
            // open.
            if (FireToolbarItemClicked(ToolbarItems.NOTE_ADD_NOTE_SURFACE))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            Note.AddNoteSurfaceDialog();
        }

        /// <summary>
        /// Note 2D button event handler.
        /// </summary>
        private void toolbarNote2D_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_ADD_NOTE_2))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            Note.AddNote2DDialog();
        }

        /// <summary>
        /// Note 3D button event handler.
        /// </summary>
        private void toolbarNote3D_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_ADD_NOTE_3))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            Note.AddNote3DDialog();
        }

        /// <summary>
        /// Note delete button event handler.
        /// </summary>
        private void toolbarNoteDelete_Click(object sender, EventArgs e)
        {
            // Delete and Clear run without the open-model check.
            if (FireToolbarItemClicked(ToolbarItems.NOTE_DELETE))
            {
                return;
            }

            Note.Delete();
        }

        /// <summary>
        /// Note clear button event handler.
        /// </summary>
        private void toolbarNoteClear_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_CLEAR))
            {
                return;
            }

            Note.Clear();
        }

        /// <summary>
        /// Note arrange text button event handler.
        /// </summary>
        private void toolbarNoteArrangeText_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_ARRANGE_TEXT))
            {
                return;
            }

            // Shares View.FitAndArrangeText with the measure arrange-text button; only the hook id
            // differs.
            View.FitAndArrangeText();
        }

        /// <summary>
        /// Note show all button event handler.
        /// </summary>
        private void toolbarNoteShowAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_SHOW_ALL))
            {
                return;
            }

            // Show(true) and Show(false) act on every note, unlike the by-kind buttons below.
            Note.Show(true);
        }

        /// <summary>
        /// Note hide all button event handler.
        /// </summary>
        private void toolbarNoteHideAll_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_HIDE_ALL))
            {
                return;
            }

            Note.Show(false);
        }

        /// <summary>
        /// Note show surface button event handler.
        /// </summary>
        private void toolbarNoteShowKindSurface_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_SURFACE_SHOW_ALL))
            {
                return;
            }

            // In each of the six by-kind handlers exactly one kind flag is true, so a button
            // affects only its own note kind. The last flag is true for the show buttons and false
            // for the hide buttons.
            Note.ShowByType(/* surface */ true, /* 3d */false, /* 2d */false, /* show */true);
        }

        /// <summary>
        /// Note show 3D button event handler.
        /// </summary>
        private void toolbarNoteShowKind3D_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_3D_SHOW_ALL))
            {
                return;
            }

            Note.ShowByType(/* surface */ false, /* 3d */true, /* 2d */false, /* show */true);
        }

        /// <summary>
        /// Note show 2D button event handler.
        /// </summary>
        private void toolbarNoteShowKind2D_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_2D_SHOW_ALL))
            {
                return;
            }

            Note.ShowByType(/* surface */ false, /* 3d */false, /* 2d */true, /* show */true);
        }

        /// <summary>
        /// Note hide surface button event handler.
        /// </summary>
        private void toolbarNoteHideKindSurface_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_SURFACE_HIDE_ALL))
            {
                return;
            }

            Note.ShowByType(/* surface */ true, /* 3d */false, /* 2d */false, /* show */false);
        }

        /// <summary>
        /// Note hide 3D button event handler.
        /// </summary>
        private void toolbarNoteHideKind3D_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_3D_HIDE_ALL))
            {
                return;
            }

            Note.ShowByType(/* surface */ false, /* 3d */true, /* 2d */false, /* show */false);
        }

        /// <summary>
        /// Note hide 2D button event handler.
        /// </summary>
        private void toolbarNoteHideKind2D_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.NOTE_2D_HIDE_ALL))
            {
                return;
            }

            Note.ShowByType(/* surface */ false, /* 3d */false, /* 2d */true, /* show */false);
        }

        //////////////////////////////////////////////////////////////////////////

        // Measure
        /// <summary>
        /// Measure position button event handler.
        /// </summary>
        private void toolbarMeasurePosition_Click(object sender, EventArgs e)
        {
            // The measure handlers up to the angle-planes button share one shape: hook first, then
            // a single Measure call, with no open-model check.
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_BASIC_POSITION))
            {
                return;
            }

            Measure.AddPosition();
        }

        /// <summary>
        /// Measure dynamic button event handler.
        /// </summary>
        private void toolbarMeasureDynamic_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD))
            {
                return;
            }

            Measure.AddMeasure();
        }

        /// <summary>
        /// Measure distance 1 button event handler. (Distance between Points)
        /// </summary>
        private void toolbarMeasureDistance1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE))
            {
                return;
            }

            Measure.AddDistance();
        }

        /// <summary>
        /// Measure distance 3 button event handler. (Distance between Two Points Using a Custom Line Axis)
        /// </summary>
        private void toolbarMeasureDistance3_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_CUSTOMLINEAXIS))
            {
                return;
            }

            Measure.AddDistancePointToPointByCustomLineAxis();
        }

        /// <summary>
        /// Measure distance 4 button event handler. (Parallel Planes)
        /// </summary>
        private void toolbarMeasureDistance4_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_PARALLELPLANE))
            {
                return;
            }

            Measure.AddDistanceParallelPlane();
        }

        /// <summary>
        /// Measure distance 5 button event handler. (Minimum Distance)
        /// </summary>
        private void toolbarMeasureDistance5_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_MINIMUM))
            {
                return;
            }

            Measure.AddDistanceMinimum();
        }

        /// <summary>
        /// Measure distance 6 button event handler. (Distance from Balance of Plane)
        /// </summary>
        private void toolbarMeasureDistance6_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_BOP))
            {
                return;
            }

            Measure.AddDistanceBOP();
        }

        /// <summary>
        /// Measure distance 7 button event handler. (Distance from Center of Plane)
        /// </summary>
        private void toolbarMeasureDistance7_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_COP))
            {
                return;
            }

            Measure.AddDistanceCOP();
        }

        /// <summary>
        /// Measure distance axis XYZ button event handler. (Axis Direction (XYZ))
        /// </summary>
        private void toolbarMeasureDistanceAxisXYZ_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_AXIALDIRECTIONXYZ))
            {
                return;
            }

            Measure.AddDistanceAxialDirectionXYZ();
        }

        /// <summary>
        /// Measure distance axis X button event handler. (Distance along X Axis)
        /// </summary>
        private void toolbarMeasureDistanceAxisX_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_AXIALDIRECTIONX))
            {
                return;
            }

            Measure.AddDistanceAxialDirectionX();
        }

        /// <summary>
        /// Measure distance axis Y button event handler. (Distance along Y Axis)
        /// </summary>
        private void toolbarMeasureDistanceAxisY_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_AXIALDIRECTIONY))
            {
                return;
            }

            Measure.AddDistanceAxialDirectionY();
        }

        /// <summary>
        /// Measure distance axis Z button event handler. (Distance along Z Axis)
        /// </summary>
        private void toolbarMeasureDistanceAxisZ_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_AXIALDIRECTIONZ))
            {
                return;
            }

            Measure.AddDistanceAxialDirectionZ();
        }

        /// <summary>
        /// Measure distance multi 1 button event handler. (Measure Distance Multi-Point from First Point to All Selected Point)
        /// </summary>
        private void toolbarMeasureDistanceMulti1_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_CONTINUOUS))
            {
                return;
            }

            Measure.AddDistanceContinuous();
        }

        /// <summary>
        /// Measure distance multi X button event handler. (Measure Distance Multi-Point Axial Direction (X))
        /// </summary>
        private void toolbarMeasureDistanceMultiX_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_CONTINUOUS_AXIALDIRECTIONX))
            {
                return;
            }

            Measure.AddDistanceContinuousAxialDirectionX();
        }

        /// <summary>
        /// Measure distance multi Y button event handler. (Measure Distance Multi-Point Axial Direction (Y))
        /// </summary>
        private void toolbarMeasureDistanceMultiY_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_CONTINUOUS_AXIALDIRECTIONY))
            {
                return;
            }

            Measure.AddDistanceContinuousAxialDirectionY();
        }

        /// <summary>
        /// Measure distance multi Z button event handler. (Measure Distance Multi-Point Axial Direction (Z))
        /// </summary>
        private void toolbarMeasureDistanceMultiZ_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_DISTANCE_CONTINUOUS_AXIALDIRECTIONZ))
            {
                return;
            }

            Measure.AddDistanceContinuousAxialDirectionZ();
        }

        /// <summary>
        /// Measure area button event handler.
        /// </summary>
        private void toolbarMeasureArea_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_AREA))
            {
                return;
            }

            Measure.AddArea();
        }

        /// <summary>
        /// Measure angle points button event handler.
        /// </summary>
        private void toolbarMeasureAnglePoints_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_BASIC_ANGLE))
            {
                return;
            }

            Measure.AddAngle();
        }

        /// <summary>
        /// Measure angle planes button event handler.
        /// </summary>
        private void toolbarMeasureAnglePlanes_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_ANGLE))
            {
                return;
            }

            Measure.AddPlanePlaneAngle();
        }

        /// <summary>
        /// Measure angle lines button event handler.
        /// </summary>
        private async void toolbarMeasureAngleLines_Click(object sender, EventArgs e)
        {
            // Flow: pick two lines and find where they meet. Each pick is then turned into a point
            // on its side of the vertex, the label is placed on the bisector, and the angle
            // measure is added. Each await returns control to the UI while the user picks.
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_LINE_LINE_ANGLE))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            var line1 = await GetOsnapLineAsync(LanguageManager.GetString("CON0495", "첫 번째 선을 선택하십시오."));
            // Null covers no snap object, no result and a non-line pick. The prompt is cleared so
            // it does not linger in the status bar.
            if (line1 == null)
            {
                statusbarInfo.Text = string.Empty;
                return;
            }

            var line2 = await GetOsnapLineAsync(LanguageManager.GetString("CON0496", "두 번째 선을 선택하십시오."));
            if (line2 == null)
            {
                statusbarInfo.Text = string.Empty;
                return;
            }

            // The vertex is the point on the first line closest to the second. Null means parallel
            // or zero-length lines, which is reported in the status bar instead of being cleared.
            var vertex = GetLineLineVertex(line1.Line, line2.Line);
            if (vertex == null)
            {
                statusbarInfo.Text = LanguageManager.GetString("CON0498", "두 선이 평행하여 각도를 측정할 수 없습니다.");
                return;
            }

            statusbarInfo.Text = string.Empty;

            // The side points keep the side of the vertex where each line was clicked, so clicking
            // the other end of one line yields the supplementary angle.
            var point1 = GetOrientedSidePoint(vertex, line1);
            var point2 = GetOrientedSidePoint(vertex, line2);
            var textPosition = GetAngleTextPosition(vertex, point1, point2); // Internally it calculates position of text.

            // Arguments go in the order label position, vertex, then the two side points; the
            // point-line handler uses the same order.
            Measure.AddPointLineAngle(textPosition, vertex, point1, point2);
        }

        /// <summary>
        /// Measure angle PointLines button event handler.
        /// </summary>
        private async void toolbarMeasureAnglePointLines_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ADD_POINT_LINE_ANGLE))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            // Here the vertex is picked directly as a snapped point, so no intersection is
            // computed.
            var vertex = await GetOsnapPointAsync(LanguageManager.GetString("CON0497", "각도의 꼭지점(점)을 선택하십시오."));
            if (vertex == null)
            {
                statusbarInfo.Text = string.Empty;
                return;
            }

            var line1 = await GetOsnapLineAsync(LanguageManager.GetString("CON0495", "첫 번째 선을 선택하십시오."));
            if (line1 == null)
            {
                statusbarInfo.Text = string.Empty;
                return;
            }

            var line2 = await GetOsnapLineAsync(LanguageManager.GetString("CON0496", "두 번째 선을 선택하십시오."));
            if (line2 == null)
            {
                statusbarInfo.Text = string.Empty;
                return;
            }

            statusbarInfo.Text = string.Empty;

            // The picked line positions are used as side points as they are, without
            // GetOrientedSidePoint. The rays run from the picked vertex to wherever each line was
            // clicked.
            var textPosition = GetAngleTextPosition(vertex.Position, line1.Position, line2.Position);

            Measure.AddPointLineAngle(textPosition, vertex.Position, line1.Position, line2.Position);
        }

        /// <summary>
        /// Measure arrange text button event handler.
        /// </summary>
        private void toolbarMeasureArrangeText_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_ARRANGE_TEXT))
            {
                return;
            }

            View.FitAndArrangeText();
        }

        /// <summary>
        /// Sets up a snap session that accepts only lines, shows the prompt, and awaits one pick.
        /// Returns null when no snap object is available (the prompt is then not shown), when there
        /// is no result, when the result is not a line, or when it has no Line. A non-null return
        /// therefore always has a usable Line.
        /// </summary>
        private async Task<OsnapResult> GetOsnapLineAsync(string message)
        {
            var osnap = GeometryUtility.Osnap();
            if (osnap == null)
            {
                return null;
            }

            // Every snap flag is set explicitly, leaving LineSnap as the only one switched on.
            osnap.CircleSnap = false;
            osnap.CylinderSnap = false;
            osnap.CircleCenterSnap = false;
            osnap.EdgeEndpointSnap = false;
            osnap.EdgeMidpointSnap = false;
            osnap.LineSnap = true;
            osnap.PlaneSnap = false;
            // The prompt stays in the status bar until the caller clears or replaces it.
            statusbarInfo.Text = message;

            var result = await osnap.GetResultAsync();
            if (result == null || result.Type != GeometryType.Line || result.Line == null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Same flow as GetOsnapLineAsync but for points. Circle centres, edge endpoints and edge
        /// midpoints can be snapped; circles, cylinders, lines and planes cannot. Any result whose
        /// Type is not GeometryType.Point yields null.
        /// </summary>
        private async Task<OsnapResult> GetOsnapPointAsync(string message)
        {
            var osnap = GeometryUtility.Osnap();
            if (osnap == null)
            {
                return null;
            }

            osnap.CircleSnap = false;
            osnap.CylinderSnap = false;
            osnap.CircleCenterSnap = true;
            osnap.EdgeEndpointSnap = true;
            osnap.EdgeMidpointSnap = true;
            osnap.LineSnap = false;
            osnap.PlaneSnap = false;
            statusbarInfo.Text = message;

            var result = await osnap.GetResultAsync();
            if (result == null || result.Type != GeometryType.Point)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Returns the point on the infinite line through line1 that is closest to the infinite
        /// line through line2. It uses the closest-points formula with direction vectors d1 and d2
        /// and w = start1 − start2. For crossing lines this is their intersection; for skew lines
        /// the point lies on line1 only. Returns null for a null or zero-length line, or for
        /// near-parallel lines.
        /// </summary>
        private static Vector3D GetLineLineVertex(Line3D line1, Line3D line2)
        {
            if (line1 == null || line2 == null)
            {
                return null;
            }

            float d1x = line1.End3D.X - line1.Start3D.X;
            float d1y = line1.End3D.Y - line1.Start3D.Y;
            float d1z = line1.End3D.Z - line1.Start3D.Z;
            float d2x = line2.End3D.X - line2.Start3D.X;
            float d2y = line2.End3D.Y - line2.Start3D.Y;
            float d2z = line2.End3D.Z - line2.Start3D.Z;
            float wx = line1.Start3D.X - line2.Start3D.X;
            float wy = line1.Start3D.Y - line2.Start3D.Y;
            float wz = line1.Start3D.Z - line2.Start3D.Z;

            // Here a = |d1|², b = d1·d2, c = |d2|², d = d1·w and e = d2·w. det = a·c − b² equals
            // |d1|²·|d2|²·sin²θ, where θ is the angle between the lines.
            float a = d1x * d1x + d1y * d1y + d1z * d1z;
            float b = d1x * d2x + d1y * d2y + d1z * d2z;
            float c = d2x * d2x + d2y * d2y + d2z * d2z;
            float d = d1x * wx + d1y * wy + d1z * wz;
            float e = d2x * wx + d2y * wy + d2z * wz;
            float det = a * c - b * b;

            // A zero a or c means a zero-length line. det ≤ a·c·1e-6 means sin²θ ≤ 1e-6, so lines
            // within about 0.001 radian of parallel are rejected whatever their lengths.
            if (a <= 0 || c <= 0 || det <= a * c * 1e-6f)
            {
                return null;
            }

            // t1 is the parameter along line1: 0 at Start3D and 1 at End3D, and values outside
            // that range extend past the segment. Example: line1 (0,0,0)→(2,0,0) and line2
            // (1,−1,0)→(1,1,0) give d1=(2,0,0), d2=(0,2,0), w=(−1,1,0). Then a=4, b=0, c=4, d=−2,
            // e=2 and det=16, so t1=(0·2−4·(−2))/16=0.5, giving (1,0,0).
            float t1 = (b * e - c * d) / det;
            return new Vector3D(line1.Start3D.X + t1 * d1x, line1.Start3D.Y + t1 * d1y, line1.Start3D.Z + t1 * d1z);
        }

        /// <summary>
        /// Projects the picked position onto the line through the vertex parallel to the picked
        /// line. The result keeps the pick's side of the vertex and its distance along the line.
        /// Relies on pick.Line being non-null, as GetOsnapLineAsync guarantees for its results.
        /// </summary>
        private static Vector3D GetOrientedSidePoint(Vector3D vertex, OsnapResult pick)
        {
            float dx = pick.Line.End3D.X - pick.Line.Start3D.X;
            float dy = pick.Line.End3D.Y - pick.Line.Start3D.Y;
            float dz = pick.Line.End3D.Z - pick.Line.Start3D.Z;
            float length = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            // A zero-length line has no direction, so the raw pick position is returned.
            if (length <= 0)
            {
                return pick.Position;
            }

            dx /= length;
            dy /= length;
            dz /= length;

            // This is the signed distance from the vertex to the pick along the unit direction:
            // positive toward End3D, negative toward Start3D. Example: vertex (1,0,0), line
            // (0,0,0)→(2,0,0) and pick (0.4,0,0) give −0.6 and the point (0.4,0,0).
            float projection = (pick.Position.X - vertex.X) * dx + (pick.Position.Y - vertex.Y) * dy + (pick.Position.Z - vertex.Z) * dz;
            // A pick at or very near the vertex gives no usable side, so half the line length
            // toward End3D is used instead. For the example line of length 2, any |projection| ≤
            // 0.0002 becomes 1.
            if (Math.Abs(projection) <= length * 1e-4f)
            {
                projection = length / 2f;
            }

            return new Vector3D(vertex.X + dx * projection, vertex.Y + dy * projection, vertex.Z + dz * projection);
        }

        /// <summary>
        /// Places the label on the bisector of the angle at the vertex, at 0.4 times the shorter
        /// side length. Falls back to side1 when a side has zero length or the two sides point in
        /// opposite directions.
        /// </summary>
        private static Vector3D GetAngleTextPosition(Vector3D vertex, Vector3D side1, Vector3D side2)
        {
            float v1x = side1.X - vertex.X;
            float v1y = side1.Y - vertex.Y;
            float v1z = side1.Z - vertex.Z;
            float v2x = side2.X - vertex.X;
            float v2y = side2.Y - vertex.Y;
            float v2z = side2.Z - vertex.Z;

            float l1 = (float)Math.Sqrt(v1x * v1x + v1y * v1y + v1z * v1z);
            float l2 = (float)Math.Sqrt(v2x * v2x + v2y * v2y + v2z * v2z);
            if (l1 <= 0 || l2 <= 0)
            {
                return side1;
            }

            // Adding the two unit vectors gives the bisector direction. Its length is near zero
            // only when the sides are opposite, a 180° angle.
            float bisectorX = v1x / l1 + v2x / l2;
            float bisectorY = v1y / l1 + v2y / l2;
            float bisectorZ = v1z / l1 + v2z / l2;
            float bisectorLength = (float)Math.Sqrt(bisectorX * bisectorX + bisectorY * bisectorY + bisectorZ * bisectorZ);
            if (bisectorLength <= 1e-6f)
            {
                return side1;
            }

            // Example: vertex (0,0,0), side1 (2,0,0) and side2 (0,4,0) give bisector (1,1,0) with
            // length about 1.414. labelDistance is 0.4·2 = 0.8, so the label sits at about
            // (0.566,0.566,0).
            float labelDistance = Math.Min(l1, l2) * 0.4f;
            return new Vector3D(vertex.X + bisectorX / bisectorLength * labelDistance, vertex.Y + bisectorY / bisectorLength * labelDistance, vertex.Z + bisectorZ / bisectorLength * labelDistance);
        }

        /// <summary>
        /// Measure show button event handler.
        /// </summary>
        private void toolbarMeasureShow_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_SHOW_ALL))
            {
                return;
            }

            // Show always acts on all measures; only the hide button looks at the selection.
            Measure.Show(true);
        }

        /// <summary>
        /// Measure hide button event handler.
        /// </summary>
        private void toolbarMeasureHide_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_HIDE_ALL))
            {
                return;
            }

            // With a selection, only the selected measures are hidden; with none, every measure is
            // hidden.
            if (Measure.GetSelectedCount() > 0)
            {
                var items = Measure.GetSelectedItems();
                Measure.Show(items, false);
            }
            else
            {
                Measure.Show(false);
            }
        }

        /// <summary>
        /// Measure delete button event handler.
        /// </summary>
        private void toolbarMeasureDelete_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_DELETE))
            {
                return;
            }

            Measure.Delete();
        }

        /// <summary>
        /// Measure clear button event handler.
        /// </summary>
        private void toolbarMeasureClear_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.MEASURE_CLEAR))
            {
                return;
            }

            Measure.Clear();
        }

        //////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Animation add button event handler.
        /// </summary>
        private void toolbarAnimationAdd_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Animation delete button event handler.
        /// </summary>
        private void toolbarAnimationDelete_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Animation clear button event handler.
        /// </summary>
        private void toolbarAnimationClear_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Animation play button event handler.
        /// </summary>
        private void toolbarAnimationPlay_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Animation pause button event handler.
        /// </summary>
        private void toolbarAnimationPause_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Animation stop button event handler.
        /// </summary>
        private void toolbarAnimationStop_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Animation rewind button event handler.
        /// </summary>
        private void toolbarAnimationRewind_Click(object sender, EventArgs e)
        {
        }

        //////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Decal text button event handler.
        /// </summary>
        private void toolbarDecalText_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.DECAL_ADD_DECAL_TEXT))
            {
                return;
            }

            // Decal buttons, like the note-add buttons, need an open model once the hook declines
            // the click.
            if (!Model.IsOpen())
            {
                return;
            }

            // Text and image decals share AddDecalDialog and differ only in the DecalType
            // argument; the arrow decal calls its own dialog method.
            Decal.AddDecalDialog(Data.DecalType.Text);
        }

        /// <summary>
        /// Decal image button event handler.
        /// </summary>
        private void toolbarDecalImage_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.DECAL_ADD_DECAL_IMAGE))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            Decal.AddDecalDialog(Data.DecalType.Image);
        }

        /// <summary>
        /// Decal arrow button event handler.
        /// </summary>
        private void toolbarDecalArrow_Click(object sender, EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.DECAL_ADD_DECAL_ARROW))
            {
                return;
            }

            if (!Model.IsOpen())
            {
                return;
            }

            Decal.AddDecalArrowDialog();
        }
    }
}
