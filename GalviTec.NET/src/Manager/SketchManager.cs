using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalviTec.Markup;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// Wraps the core sketch manager for this control. In continuous drawing, each finished sketch
    /// starts a new interactive sketch of the last type passed to CreateSketch.
    /// </summary>
    public class SketchManager : ManagerBase
    {
        #region Fields
        internal GalviTecControl VIZCtrl;
        /// <summary>
        /// Defaults to true to match the constructor, which subscribes OnSketchCreated
        /// unconditionally.
        /// </summary>
        private bool _isContinuousDrawing = true;
        /// <summary>
        /// The type restarted in continuous drawing. It stays Line until CreateSketch is called
        /// with another type.
        /// </summary>
        private GalviTec.Markup.SketchType _lastUsedSketchType = GalviTec.Markup.SketchType.Line;
        #endregion
        #region Properties
        /// <summary>
        /// Get result of the last API operation performed in the SketchManager class.
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>
        /// Get the status of the last API operation performed in the SketchManager class.
        /// </summary>
        public OperationStatus LastOperationStatus
        {
            get { return OperationStatus.From("Sketch", LastOperationResult); }
        }

        public bool IsContinuousDrawing
        {
            get { return _isContinuousDrawing; }
            set
            {
                // With no core, the stored value and the subscription are left unchanged and only
                // LastOperationResult reports NotInitialized.
                if (VIZCore == null)
                {
                    LastOperationResult = OperationResult.NotInitialized;
                    return;
                }

                _isContinuousDrawing = value;

                // Re-register SketchCreated event.
                VIZCore.SketchManager.Created -= OnSketchCreated;
                // The handler was removed just above, so adding it back only when true keeps at
                // most one subscription however often the property is set. A second subscription
                // would start two sketches per creation.
                if (_isContinuousDrawing)
                {
                    VIZCore.SketchManager.Created += OnSketchCreated;
                }

                // Set VIZCtrl property for SketchToolStripMenuItem checked.
                VIZCtrl.SetContinuousDrawChecked(_isContinuousDrawing);
            }
        #endregion
        #region Constructors
        }
        internal SketchManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;

            // Subscribed here because _isContinuousDrawing starts as true. The setter is the only
            // place that removes it.
            VIZCore.SketchManager.Created += OnSketchCreated;
        }
        #endregion
        #region Methods
        private void OnSketchCreated(object sender, SketchEventArgs e)
        {
            // The flag is read inside the invoked callback, not before it. Turning continuous
            // drawing off before the callback runs therefore still prevents the restart.
            VIZCtrl.SHInvoke(() =>
            {
                if (!_isContinuousDrawing) return;

                // Uses the stored type, not the type of the sketch just created. CreateTextSketch
                // never updates it, so a restart still uses the last CreateSketch type, or Line.
                VIZCore.SketchManager.CreateSketchInteractively(_lastUsedSketchType);
            });
        }
        /// <summary>
        /// Create a new sketch in interactive mode.
        /// </summary>
        /// <param name="sketchType">Sketch type.</param>
        public void CreateSketch(GalviTec.Markup.SketchType sketchType)
        {
            // Returns silently when no model is open. LastOperationResult is not touched by the
            // interactive create and delete methods.
            if (!MODEL_IsOpen()) return;

            // A numeric cast between two enums, so both SketchType enums must keep matching
            // underlying values. It is stored before starting so continuous drawing repeats this
            // type.
            _lastUsedSketchType = (GalviTec.Markup.SketchType)sketchType;
            VIZCore.SketchManager.CreateSketchInteractively(_lastUsedSketchType);
        }

        /// <summary>
        /// Create a new text sketch in interactive mode.
        /// </summary>
        /// <param name="text">The content of the text sketch.</param>
        public void CreateTextSketch(string text)
        {
            if (!MODEL_IsOpen()) return;

            VIZCore.SketchManager.CreateTextSketchInteractively(text);
        }

        /// <summary>
        /// Let user to select a rectangular area for deleting sketches in interactive mode.
        /// </summary>
        /// <remarks>To delete sketches in a specific area, first use the DeleteBox method to select a rectangular area. Inside the area, hold down the ctrl key and drag the mouse to create a new rectangular area.
        /// <para>Hint: Direct selected sketch will show a highlighted frame when mouse move into the area.</para>
        /// <para>Operation: Release the ctrl key, and then drag the mouse to select a rectangular area.</para>
        /// <para>Note: Only direct selected sketch will be deleted.</para>
        /// </remarks>
        public void DeleteBox()
        {
            if (!MODEL_IsOpen()) return;

            // Without an active snapshot there are no sketches to delete, so the region selection
            // is not started.
            if (VIZCore.ViewManager.ActiveView.ActiveSnapshot == null) return;

            VIZCore.SketchManager.DeleteSketchInRegionInteractively();
        }

        /// <summary>
        /// Delete the selected sketches.
        /// </summary>
        public void DeleteSelected()
        {
            if (!MODEL_IsOpen()) return;

            var activeSnapshot = VIZCore.ViewManager.ActiveView.ActiveSnapshot;
            if (activeSnapshot == null) return;

            // Only selected sketches of the active snapshot are passed. With nothing selected, an
            // empty sequence is passed.
            VIZCore.SketchManager.DeleteSketches(activeSnapshot.Sketches.Where(m => m.IsSelected));
        }

        /// <summary>
        /// Delete all of the sketches.
        /// </summary>
        public void DeleteAll()
        {
            if (!MODEL_IsOpen()) return;

            var activeSnapshot = VIZCore.ViewManager.ActiveView.ActiveSnapshot;
            if (activeSnapshot == null) return;

            // Limited to the active snapshot's sketches; the code reaches no other snapshot.
            VIZCore.SketchManager.DeleteSketches(activeSnapshot.Sketches);
        }

        /// <summary>
        /// Gets a collection of sketch items.
        /// </summary>
        /// <returns>
        /// A collection of sketch items is returned.
        /// </returns>
        public List<SketchItem> GetItems()
        {
            // The returned list is never null. Callers get an empty list on every failure and
            // check LastOperationResult for the reason.
            var sketchItems = new List<SketchItem>();

            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return sketchItems;
            }

            if (!MODEL_IsOpen())
            {
                LastOperationResult = OperationResult.ModelNotLoaded;
                return sketchItems;
            }

            var activeSnapshot = VIZCore.ViewManager.ActiveView.ActiveSnapshot;
            if (activeSnapshot == null)
            {
                // A view without an active snapshot has no sketches, so this counts as Success
                // with an empty list.
                LastOperationResult = OperationResult.Success;
                return sketchItems;
            }

            foreach (var s in activeSnapshot.Sketches)
            {
                // Null entries in the snapshot collection are skipped rather than wrapped.
                if (s != null) sketchItems.Add(new SketchItem(VIZCore, s));
            }

            LastOperationResult = OperationResult.Success;
            return sketchItems;
        }

        /// <summary>
        /// Delete sketch items from the viewer.
        /// </summary>
        /// <returns>True if the deletion was successful, otherwise false.</returns>
        public bool Delete(List<SketchItem> items)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }

            if (!MODEL_IsOpen())
            {
                LastOperationResult = OperationResult.ModelNotLoaded;
                return false;
            }

            // A null or empty list is InvalidArgument. A list whose entries are all null or lack a
            // Sketch is ItemNotFound further down.
            if (items == null || items.Count == 0)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            var sketches = new List<Sketch>();
            foreach (var item in items)
            {
                // Invalid entries are dropped individually, so a partly invalid list still deletes
                // its valid sketches and returns true.
                if (item != null && item.Sketch != null) sketches.Add(item.Sketch);
            }

            if (sketches.Count == 0)
            {
                LastOperationResult = OperationResult.ItemNotFound;
                return false;
            }

            VIZCore.SketchManager.DeleteSketches(sketches);

            LastOperationResult = OperationResult.Success;
            return true;
        }

        /// <summary>
        /// Get SketchStyle Manager.
        /// </summary>
        /// <returns>
        /// A SketchStyle.
        /// </returns>
        public SketchStyle GetStyle()
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }

            // Each call builds a new SketchStyle bound to the current core. Changes to it take
            // effect only through SetStyle.
            return new SketchStyle(VIZCore);
        }

        /// <summary>
        /// Set the properties for sketches.
        /// </summary>
        /// <param name="style">The sketch style.</param>
        public void SetStyle(SketchStyle style)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return;
            }

            if (style == null)
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return;
            }

            // Rebinding to this manager's core before applying lets a style built elsewhere, such
            // as by the dialog flow below, be applied here.
            style.VIZCore = VIZCore;
            style.SetStyle();
        }

        /// <summary>
        /// Set the sketch item(s) highlightable or not.
        /// </summary>
        /// <param name="items">Sketch item(s).</param>
        /// <param name="highlightable">If true, hovering over the sketch will highlight it.</param>
        public void SetHighlightable(List<SketchItem> items, bool highlightable)
        {
            if (!MODEL_IsOpen()) return;
            if (items == null || items.Count == 0) return;

            // UnlockRender is reached only by falling through the loop. Keep returns and throwing
            // calls out of this block.
            VIZCore.LockRender();
            foreach (var item in items)
            {
                if (item != null) item.IsHighlightable = highlightable;
            }
            VIZCore.UnlockRender();
        }

        /// <summary>
        /// Set all sketch items highlightable or not.
        /// </summary>
        /// <param name="highlightable">If true, hovering over the sketch will highlight it.</param>
        public void SetHighlightable(bool highlightable)
        {
            if (!MODEL_IsOpen()) return;

            var activeSnapshot = VIZCore.ViewManager.ActiveView.ActiveSnapshot;
            if (activeSnapshot == null) return;

            VIZCore.LockRender();
            foreach (var sketch in activeSnapshot.Sketches)
            {
                sketch.IsHighlightable = highlightable;
            }
            VIZCore.UnlockRender();
        }

        /// <summary>
        /// Show the SketchTextDialog.
        /// </summary>
        /// <remarks>
        /// See <see cref="SketchTextDialog"/> class for details.
        /// </remarks>
        public bool ShowSketchTextDialog()
        {
            if (!MODEL_IsOpen()) return false;

            using (var dlg = new SketchTextDialog())
            {
                // Cancelling returns false without starting a sketch. True means a text sketch
                // with the entered text was started interactively.
                if (dlg.ShowDialog() != DialogResult.OK) return false;

                CreateTextSketch(dlg.SketchText);
            }

            return true;
        }

        /// <summary>
        /// Show the SketchStyleDialog.
        /// </summary>
        /// <remarks>
        /// See <see cref="SketchStyleDialog"/> class for details.
        /// </remarks>
        public bool ShowSketchStyleDialog()
        {
            if (!MODEL_IsOpen()) return false;

            var sketchStyle = GetStyle();
            using (var dlg = new SketchStyleDialog(VIZCtrl, sketchStyle))
            {
                if (dlg.ShowDialog() != DialogResult.OK) return false;

                // Dialog values are copied back only on OK. The style is applied after the dialog
                // is disposed, so it must not be read from the dialog later.
                sketchStyle.TextColor = dlg.TextColor;
                sketchStyle.IsTextShadowEnabled = dlg.TextShadowEnabled;
                sketchStyle.TextSize = dlg.TextSize;
                sketchStyle.LineStrokeThickness = dlg.LineStrokeThickness;
                sketchStyle.LineStrokeColor = dlg.LineStrokeColor;
                sketchStyle.LineStrokePattern = dlg.LineStrokePattern;
            }
            SetStyle(sketchStyle);
            return true;
        }
        #endregion
    }
}
