/*
 * Handles clicks from the control's toolbar buttons for decals, snapshots and sketches,
 * primitives, home commands, sections, zones, effects and selection boxes. Most handlers first
 * pass their ToolbarItems value to FireToolbarItemClicked and return when it yields true, so the
 * built-in action runs only when that call returns false. Many handlers then check that what they
 * need exists, such as an open model or file or a non-null controller, and return quietly if it
 * does not. The work itself is handed to the Decal, Snapshot, Sketch, Zone, Effect and
 * SpaceManager objects. The zone and selection box toggle buttons read the resulting state back to
 * set their Checked mark.
 */
using GalviTec.NET.Data;
using GalviTec.NET.Manager;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        #region Decal

        /// <summary>
        /// Requires an open model and shows every decal in Decal.Decals through a single SetVisible
        /// call.
        /// </summary>
        void toolbarDecalShowAll_Click(object sender, System.EventArgs e)
        {
            // A true result ends the handler before the model check, so the gate is consulted even
            // when no model is open.
            if (FireToolbarItemClicked(ToolbarItems.DECAL_SHOW_ALL)) return;
            if (!Model.IsOpen()) return;
            Decal.SetVisible(Decal.Decals, true);
        }

        /// <summary>
        /// Same flow as show-all, but passes false so every decal in Decal.Decals is hidden.
        /// </summary>
        void toolbarDecalHideAll_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.DECAL_HIDE_ALL)) return;
            if (!Model.IsOpen()) return;
            Decal.SetVisible(Decal.Decals, false);
        }

        void toolbarDecalDeleteSelected_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.DECAL_DELETE_SELECTED)) return;
            if (!Model.IsOpen()) return;

            // ToList evaluates the selection once, so the count test and Delete see the same fixed
            // set instead of re-running the filter over Decal.Decals.
            var selected = Decal.Decals.Where(x => x.IsSelected).ToList();
            // With nothing selected the handler returns, so Delete is never called with an empty
            // list.
            if (selected.Count == 0) return;

            Decal.Delete(selected);
        }

        void toolbarDecalDeleteAll_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.DECAL_DELETE_ALL)) return;
            if (!Model.IsOpen()) return;

            // Clear removes every decal with no selection test and no confirmation prompt.
            Decal.Clear();
        }

        #endregion

        #region Snapshot

        /// <summary>
        /// The snapshot and sketch handlers skip FireToolbarItemClicked and test
        /// View.VIZCore.IsFileOpened instead of Model.IsOpen.
        /// </summary>
        void toolbarSnapshotCreate_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;

            var dialog = new Dialogs.EditNoteDialog();
            // Only an OK result adds a snapshot, carrying the note text typed in the dialog;
            // cancelling leaves the snapshots unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Snapshot.Add(dialog.NoteText);
            }
        }

        void toolbarSnapshotDeleteSelected_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;

            // Deleting the selected snapshots goes through SnapshotCtrl, while create and
            // delete-all call Snapshot directly.
            SnapshotCtrl.DeleteSelectedSnapshots();
        }

        void toolbarSnapshotDeleteAll_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;

            Snapshot.Clear();
        }

        /// <summary>
        /// Pen sketching, the text dialog and the style dialog run without the IsFileOpened check
        /// that the other sketch tools use.
        /// </summary>
        void toolbarSnapshotSketchPen_Click(object sender, System.EventArgs e)
        {
            Sketch.CreateSketch(Markup.SketchType.Pen);
        }

        void toolbarSnapshotSketchText_Click(object sender, System.EventArgs e)
        {
            Sketch.ShowSketchTextDialog();
        }

        void toolbarSnapshotSketchLine_Click(object sender, System.EventArgs e)
        {
            // Each shape tool from here down to FixedCloud follows this pattern: require an open
            // file, then start CreateSketch with its own Markup.SketchType.
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.Line);
        }

        void toolbarSnapshotSketchPolyline_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.Polyline);
        }

        void toolbarSnapshotSketchFreehandCurve_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.FreehandCurve);
        }

        void toolbarSnapshotSketchArrow_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.Arrow);
        }

        void toolbarSnapshotSketchCircle_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.Circle);
        }

        void toolbarSnapshotSketchEllipse_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.Ellipse);
        }

        void toolbarSnapshotSketchRectangle_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.Rectangle);
        }

        void toolbarSnapshotSketchCloud_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.Cloud);
        }

        void toolbarSnapshotSketchFixedCloud_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.CreateSketch(Markup.SketchType.FixedCloud);
        }

        void toolbarSnapshotSketchStyleSetting_Click(object sender, System.EventArgs e)
        {
            Sketch.ShowSketchStyleDialog();
        }

        /// <summary>
        /// Edits a single field of the current sketch style through a color dialog and writes the
        /// whole style back with SetStyle.
        /// </summary>
        void toolbarSnapshotSketchLineColor_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;

            var style = Sketch.GetStyle();

            using (var dlg = new ColorDialog())
            {
                // The dialog opens on the current line color with the full custom-color panel, and
                // its swatches come from Object3D.Color.CustomColors, the same property the text
                // color handler reads.
                dlg.Color = style.LineStrokeColor;
                dlg.FullOpen = true;
                dlg.CustomColors = Object3D.Color.CustomColors;
                // Cancelling returns inside the using block, so the dialog is still disposed while
                // neither the style nor the shared swatches change.
                if (dlg.ShowDialog() != DialogResult.OK) return;

                style.LineStrokeColor = dlg.Color;
                // Swatches edited here are stored back, so the next color dialog that reads this
                // property starts with them.
                Object3D.Color.CustomColors = dlg.CustomColors;
            }

            // SetStyle runs only on the OK path, after the dialog has been disposed.
            Sketch.SetStyle(style);
        }

        /// <summary>
        /// Same flow as the line color handler, but it reads and writes TextColor.
        /// </summary>
        void toolbarSnapshotSketchTextColor_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;

            var style = Sketch.GetStyle();

            using (var dlg = new ColorDialog())
            {
                dlg.Color = style.TextColor;
                dlg.FullOpen = true;
                dlg.CustomColors = Object3D.Color.CustomColors;
                if (dlg.ShowDialog() != DialogResult.OK) return;

                style.TextColor = dlg.Color;
                Object3D.Color.CustomColors = dlg.CustomColors;
            }

            Sketch.SetStyle(style);
        }

        void toolbarSnapshotSketchDeleteInRegion_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            // The region delete, selected delete and delete-all tools below each require an open
            // file before calling into Sketch.
            Sketch.DeleteBox();
        }

        void toolbarSnapshotSketchDeleteSelected_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.DeleteSelected();
        }

        void toolbarSnapshotSketchDeleteAll_Click(object sender, System.EventArgs e)
        {
            if (!View.VIZCore.IsFileOpened) return;
            Sketch.DeleteAll();
        }

        /// <summary>
        /// The button's Checked state is the source here: it is copied into
        /// Sketch.IsContinuousDrawing, the reverse of the zone toggles, which read state back into
        /// the button.
        /// </summary>
        void toolbarSnapshotContinueSketch_Click(object sender, System.EventArgs e)
        {
            Sketch.IsContinuousDrawing = toolbarSnapshotContinueSketch.Checked;
        }

        #endregion

        #region Primitive

        /// <summary>
        /// Shared by every primitive handler below; being internal, other code in the assembly can
        /// open the same add-primitive dialog for a given shape.
        /// </summary>
        internal void AddPrimitive(Primitives primitive)
        {
            Object3D.Primitive.ShowAddPrimitiveDialog(primitive);
        }

        /// <summary>
        /// Each primitive handler gates on its ToolbarItems value and then calls AddPrimitive with
        /// the matching Primitives value, with no open-model check.
        /// </summary>
        void toolbarPrimitiveBox_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_BOX)) return;
            AddPrimitive(Primitives.BOX);
        }

        void toolbarPrimitivePyramid_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_PYRAMID)) return;
            AddPrimitive(Primitives.PYRAMID);
        }

        void toolbarPrimitiveCylinder_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_CYLINDER)) return;
            AddPrimitive(Primitives.CYLINDER);
        }

        /// <summary>
        /// The oblique cylinder button maps to the SLOPE_BOTTOM_CYLINDER item and primitive.
        /// </summary>
        void toolbarPrimitiveObliqueCylinder_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_SLOPE_BOTTOM_CYLINDER)) return;
            AddPrimitive(Primitives.SLOPE_BOTTOM_CYLINDER);
        }

        void toolbarPrimitiveCone_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_CONE)) return;
            AddPrimitive(Primitives.CONE);
        }

        void toolbarPrimitiveCircularTorus_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_CIRCULAR_TORUS)) return;
            AddPrimitive(Primitives.CIRCULAR_TORUS);
        }

        void toolbarPrimitiveRectangularTorus_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_RECTANGULAR_TORUS)) return;
            AddPrimitive(Primitives.RECTANGULAR_TORUS);
        }

        void toolbarPrimitiveSphere_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_SPHERE)) return;
            AddPrimitive(Primitives.SPHERE);
        }

        void toolbarPrimitiveSpheroid_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_SPHEROID)) return;
            AddPrimitive(Primitives.SPHEROID);
        }

        void toolbarPrimitiveHemisphere_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.PRIMITIVE_HEMISPHERE)) return;
            AddPrimitive(Primitives.HEMISPHERE);
        }

        #endregion

        #region Home

        void toolbarHomeExportMarkup_Click(object sender, System.EventArgs e)
        {
            // Every include flag is true, so this export dialog covers notes, measures, sections,
            // snapshots, decals and the grid system together.
            Model.ExportMarkupJsonDialog
                (
                    includeNotes: true,
                    includeMeasures: true,
                    includeSections: true,
                    includeSnapshots: true,
                    includeDecals: true,
                    includeGridSystem: true
                );
        }

        /// <summary>
        /// Home undo and redo have no toolbar gate and forward to ICommandUndo and ICommandRedo,
        /// which other code in the assembly can also call.
        /// </summary>
        void toolbarHomeUndo_Click(object sender, System.EventArgs e)
        {
            ICommandUndo();
        }

        void toolbarHomeRedo_Click(object sender, System.EventArgs e)
        {
            ICommandRedo();
        }

        internal void ICommandUndo()
        {
            // Undo runs first, so the shape restore below sees the state the undo produced.
            View.VIZCore.CommandManager.Undo();

            // Both CoreCtrl and its Zone must be non-null; otherwise only the command undo
            // happens.
            if (CoreCtrl != null && CoreCtrl.Zone != null)
            {
                CoreCtrl.Zone.IRestoreShapes();
            }
        }

        internal void ICommandRedo()
        {
            // Same order as undo: Redo first, then the zone shape restore when a zone exists.
            View.VIZCore.CommandManager.Redo();

            if (CoreCtrl != null && CoreCtrl.Zone != null)
            {
                CoreCtrl.Zone.IRestoreShapes();
            }
        }

        #endregion

        #region Section

        void toolbarSectionEnable_Click(object sender, System.EventArgs e)
        {
            // Where is lazy, so the selection is read when EnableSections enumerates it; an empty
            // selection still reaches the call, and no open-file check is made.
            var selectedSections = View.VIZCore.SectionManager.Sections.Where(s => s.IsSelected);
            View.VIZCore.SectionManager.EnableSections(selectedSections, true);
        }

        void toolbarSectionDisable_Click(object sender, System.EventArgs e)
        {
            var selectedSections = View.VIZCore.SectionManager.Sections.Where(s => s.IsSelected);
            View.VIZCore.SectionManager.EnableSections(selectedSections, false);
        }

        /// <summary>
        /// Show and hide pass the same lazy selection filter to SetSectionsVisible instead of
        /// EnableSections.
        /// </summary>
        void toolbarSectionShow_Click(object sender, System.EventArgs e)
        {
            var selectedSections = View.VIZCore.SectionManager.Sections.Where(s => s.IsSelected);
            View.VIZCore.SectionManager.SetSectionsVisible(selectedSections, true);
        }

        void toolbarSectionHide_Click(object sender, System.EventArgs e)
        {
            var selectedSections = View.VIZCore.SectionManager.Sections.Where(s => s.IsSelected);
            View.VIZCore.SectionManager.SetSectionsVisible(selectedSections, false);
        }

        #endregion

        #region Zone

        /// <summary>
        /// Every zone handler, after the gate, requires CoreCtrl.Zone to be non-null and then calls
        /// either Zone or ZoneCtrl.
        /// </summary>
        void toolbarZoneSeed_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_SEED)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            Zone.IStartPickSeed();
        }

        void toolbarZonePickFaces_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_PICK_FACES)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            Zone.IStartPickPlanes();
        }

        void toolbarZoneCreate_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_CREATE)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            ZoneCtrl.ICreateZone();
        }

        void toolbarZoneFlip_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_FLIP_PLANE)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            Zone.IFlipPendingPlane();
        }

        void toolbarZoneDeletePlane_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_DELETE_PLANE)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            Zone.IDeletePendingPlane();
        }

        /// <summary>
        /// Union, subtract and intersect share ZoneCtrl.IBoolean and differ only in the
        /// ZoneBooleanOperation value.
        /// </summary>
        void toolbarZoneUnion_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_UNION)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            ZoneCtrl.IBoolean(ZoneBooleanOperation.Union);
        }

        void toolbarZoneSubtract_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_SUBTRACT)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            ZoneCtrl.IBoolean(ZoneBooleanOperation.Subtract);
        }

        void toolbarZoneIntersect_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_INTERSECT)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            ZoneCtrl.IBoolean(ZoneBooleanOperation.Intersect);
        }

        /// <summary>
        /// One handler serves three buttons: the sender picks the item, and any sender other than
        /// the hidden and all buttons falls back to ZONE_DELETE_ZONE.
        /// </summary>
        void toolbarZoneDelete_Click(object sender, System.EventArgs e)
        {
            ToolbarItems t = ToolbarItems.ZONE_DELETE_ZONE;

            if (sender == toolbarZoneDeleteHidden)
            {
                t = ToolbarItems.ZONE_DELETE_HIDDEN;
            }
            else if (sender == toolbarZoneDeleteAll)
            {
                t = ToolbarItems.ZONE_DELETE_ALL;
            }

            // The same chosen item goes both to the gate and to ZoneCtrl.IDelete, so both see the
            // same button.
            if (FireToolbarItemClicked(t)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            ZoneCtrl.IDelete(t);
        }

        void toolbarZoneShowFaces_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_SHOW_FACES)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            // Flips the property and then reads it back into Checked, so the button shows the
            // value Zone now holds.
            Zone.IsFaceVisible = !Zone.IsFaceVisible;
            toolbarZoneShowFaces.Checked = Zone.IsFaceVisible;
        }

        void toolbarZoneFaceDrag_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_FACE_DRAG)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            // Same flip-and-read-back pattern as the face visibility toggle, applied to face
            // dragging.
            Zone.IsFaceDragEnabled = !Zone.IsFaceDragEnabled;
            toolbarZoneFaceDrag.Checked = Zone.IsFaceDragEnabled;
        }

        void toolbarZoneExport_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_EXPORT)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            // This control is passed into the interactive export, and likewise into the import
            // below.
            Zone.IExportInteractive(this);
        }

        void toolbarZoneImport_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_IMPORT)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            Zone.IImportInteractive(this);
        }

        void toolbarZoneAnalyze_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_ANALYZE)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            ZoneCtrl.IAnalyze();
        }

        void toolbarZoneUndo_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_UNDO)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            // Zone undo and redo call Zone's own Undo and Redo, not the command manager used by
            // the Home buttons, and do not call IRestoreShapes.
            Zone.Undo();
        }

        void toolbarZoneRedo_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.ZONE_REDO)) return;
            if (CoreCtrl == null || CoreCtrl.Zone == null) return;

            Zone.Redo();
        }
        #endregion

        #region Effect

        /// <summary>
        /// Each effect handler, after the gate, requires CoreCtrl, its View and that View's Effect
        /// to be non-null, then starts interactive picking for one EffectType.
        /// </summary>
        void toolbarEffectMarker_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_MARKER)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.Marker);
        }

        void toolbarEffectTextLabel_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_TEXT_LABEL)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.TextLabel);
        }

        void toolbarEffectGasCloud_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_GAS_CLOUD)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.GasCloud);
        }

        void toolbarEffectVapor_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_VAPOR)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.Vapor);
        }

        void toolbarEffectParticle_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_PARTICLE)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            // The particle button maps to EffectType.ParticleEmitter.
            CoreCtrl.View.Effect.IStartPickEffect(EffectType.ParticleEmitter);
        }

        void toolbarEffectPulseSphere_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_PULSE_SPHERE)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.PulseSphere);
        }

        void toolbarEffectPulseOutline_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_PULSE_OUTLINE)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.PulseOutline);
        }

        void toolbarEffectGroundRing_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_GROUND_RING)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.GroundRing);
        }

        void toolbarEffectSpinner_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_SPINNER)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.Spinner);
        }

        void toolbarEffectDimensionLine_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_DIMENSION_LINE)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.DimensionLine);
        }

        void toolbarEffectPathLine_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_PATH_LINE)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            CoreCtrl.View.Effect.IStartPickEffect(EffectType.PathLine);
        }

        void toolbarEffectDelete_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_DELETE)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            // EffectCtrl is checked apart from the guard above; when it is null the click does
            // nothing.
            if (EffectCtrl != null)
            {
                EffectCtrl.IDeleteSelected();
            }
        }

        void toolbarEffectDeleteAll_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.EFFECT_DELETE_ALL)) return;
            if (CoreCtrl == null || CoreCtrl.View == null || CoreCtrl.View.Effect == null) return;

            // The localized confirmation must return Yes; any other answer exits before IClearAll
            // removes the effects.
            if (MessageBox.Show(LanguageManager.GetString("T02145", "모든 특수 효과를 삭제하시겠습니까?"), LanguageManager.GetString("CON0474", "특수 효과"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            CoreCtrl.View.Effect.IClearAll();
        }

        #endregion

        #region SelectionBox

        /// <summary>
        /// Add and focus mode require SelectionBoxCtrl, while color, name visibility and
        /// manipulator go straight to View.VIZCore.SpaceManager.
        /// </summary>
        void toolbarSelectionBoxAdd_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_ADD)) return;
            if (SelectionBoxCtrl == null) return;

            this.SelectionBoxCtrl.CreateSelectionBoxInteractive();
        }

        void toolbarSelectionBoxColor_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_COLOR)) return;

            // Collects the selected spaces into a list; with none selected the handler returns
            // before any dialog opens.
            var spaces = View.VIZCore.SpaceManager.Spaces.Where(s => s.IsSelected).ToList();
            if (spaces.Count == 0) return;

            using (var dlg = new Dialogs.ColorAlphaDialog())
            {
                // The dialog starts from the first selected space's fill color, even when several
                // selected spaces differ.
                dlg.Color = spaces[0].FaceFillColor.ToColor();
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                var color = new GalviTec.Color4(dlg.Color);
                // The sketching color keeps the chosen R, G and B but fixes alpha at 0.8f, while
                // the second color keeps the dialog's alpha; for a chosen color (R, G, B, A),
                // SetSpacesColor gets (R, G, B, 0.8f) and (R, G, B, A).
                var sketchingColor = new GalviTec.Color4(color.R, color.G, color.B, 0.8f);
                // Both colors are applied to every selected space in one call, inside the using
                // block before the dialog is disposed.
                View.VIZCore.SpaceManager.SetSpacesColor(spaces, sketchingColor, color);
            }
        }

        void toolbarSelectionBoxNameVisible_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_NAME_VISIBLE)) return;

            // Name visibility is a SpaceManager-wide flag, flipped and read back into the button
            // with no selection or controller check.
            View.VIZCore.SpaceManager.IsNameVisible = !View.VIZCore.SpaceManager.IsNameVisible;
            toolbarSelectionBoxNameVisible.Checked = View.VIZCore.SpaceManager.IsNameVisible;
        }

        void toolbarSelectionBoxManipulator_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_MANIPULATOR)) return;

            // The manipulator flag follows the same flip-and-read-back pattern on SpaceManager.
            View.VIZCore.SpaceManager.IsManipulatorEnabled = !View.VIZCore.SpaceManager.IsManipulatorEnabled;
            toolbarSelectionBoxManipulator.Checked = View.VIZCore.SpaceManager.IsManipulatorEnabled;
        }

        void toolbarSelectionBoxFocusMode_Click(object sender, System.EventArgs e)
        {
            if (FireToolbarItemClicked(ToolbarItems.SELECTIONBOX_FOCUS_MODE)) return;
            if (SelectionBoxCtrl == null) return;

            // Focus mode lives on SelectionBoxCtrl, hence the null guard before the flip and the
            // read-back into the button.
            SelectionBoxCtrl.IsFocusModeEnabled = !SelectionBoxCtrl.IsFocusModeEnabled;
            toolbarSelectionBoxFocusMode.Checked = SelectionBoxCtrl.IsFocusModeEnabled;
        }

        #endregion
    }
}
