/*
 * Lets host code work with the core's decals. It keeps the core's Decal objects behind DecalItem
 * wrappers. Most members check for a core first: the colour properties fall back to local fields
 * without one, and the other calls return without doing anything. The two dialog methods collect
 * input in a modal dialog and then hand off to the core. The text and image dialog uses the core's
 * interactive create calls, while the arrow dialog waits for a spatial position pick. The FireOn
 * methods turn core decal lists into DecalItem lists and call the matching host event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using GalviTec.Markup;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;

namespace GalviTec.NET.Manager
{
    using DecalType = GalviTec.NET.Data.DecalType;

    /// <summary>
    /// Decals (text or image placed on the model) of the control: wraps the core's DecalManager,
    /// hands decals to hosts as DecalItem and raises the decal events on the UI thread.
    /// </summary>
    public class DecalManager : Interop.ManagerBase
    {
        /// <summary>
        /// The control this manager was built for; the base constructor takes the core from its
        /// CoreCtrl.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Fallback colours: without a core the getters return these fields, and the setters always
        /// update them. The fill is yellow with alpha 64 of 255, about a quarter opaque.
        /// </summary>
        private Color _HighlightedBoxFillColor = Color.FromArgb(64, Color.Yellow);

        private Color _HighlightedBoxStrokeColor = Color.Yellow;

        private Color _SelectedBoxStrokeColor = Color.Red;

        /// <summary>
        /// Each event is raised through the matching FireOn method below, with a new list of
        /// DecalItem wrappers.
        /// </summary>
        public event EventManager.DecalEventHandler OnDecalCreated;
        public event EventManager.DecalEventHandler OnDecalDeleted;
        public event EventManager.DecalEventHandler OnDecalSelected;
        public event EventManager.DecalEventHandler OnDecalDeselected;
        public event EventManager.DecalEventHandler OnDecalShown;
        public event EventManager.DecalEventHandler OnDecalHidden;
        public event EventManager.DecalEventHandler OnDecalMoved;
        public event EventManager.DecalEventHandler OnDecalRotated;
        public event EventManager.DecalEventHandler OnDecalImported;
        public event EventManager.DecalEventHandler OnDecalLoaded;
        public event EventManager.DecalEventHandler OnDecalClosed;

        internal DecalManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        /// <summary>
        /// All decals of the model; an empty list without a core.
        /// </summary>
        public List<DecalItem> Decals
        {
            get
            {
                if (VIZCore == null)
                    return new List<DecalItem>();
                // Each read builds a new list of new wrappers, so adding to or removing from the
                // returned list does not change the model.
                return ToItems(VIZCore.DecalManager.Decals);
            }
        }

        /// <summary>
        /// Fill colour of the box of a highlighted decal.
        /// </summary>
        public Color HighlightedBoxFillColor
        {
            get { return VIZCore != null ? VIZCore.SettingsManager.Decal.HighlightedBoxFillColor.ToColor() : _HighlightedBoxFillColor; }
            // The field is written before the core settings, so a value set while there is no core
            // is still returned by the getter.
            set { _HighlightedBoxFillColor = value; if (VIZCore != null) VIZCore.SettingsManager.Decal.HighlightedBoxFillColor = Color4.FromColor(value); }
        }

        /// <summary>
        /// Stroke colour of the box of a highlighted decal.
        /// </summary>
        public Color HighlightedBoxStrokeColor
        {
            get { return VIZCore != null ? VIZCore.SettingsManager.Decal.HighlightedBoxStrokeColor.ToColor() : _HighlightedBoxStrokeColor; }
            set { _HighlightedBoxStrokeColor = value; if (VIZCore != null) VIZCore.SettingsManager.Decal.HighlightedBoxStrokeColor = Color4.FromColor(value); }
        }

        /// <summary>
        /// Stroke colour of the box of a selected decal.
        /// </summary>
        public Color SelectedBoxStrokeColor
        {
            get { return VIZCore != null ? VIZCore.SettingsManager.Decal.SelectedBoxStrokeColor.ToColor() : _SelectedBoxStrokeColor; }
            set { _SelectedBoxStrokeColor = value; if (VIZCore != null) VIZCore.SettingsManager.Decal.SelectedBoxStrokeColor = Color4.FromColor(value); }
        }

        /// <summary>
        /// Angle step, in degrees, of rotating a decal.
        /// </summary>
        public float RotationAngleStep
        {
            // Unlike the colours, there is no local fallback: without a core this reads 0 and
            // writes are dropped.
            get { return VIZCore != null ? VIZCore.SettingsManager.Decal.RotationAngleStep : 0f; }
            set { if (VIZCore != null) VIZCore.SettingsManager.Decal.RotationAngleStep = value; }
        }

        /// <summary>
        /// Shows or hides the given decals.
        /// </summary>
        public void SetVisible(IEnumerable<DecalItem> decals, bool visible)
        {
            if (VIZCore == null || decals == null)
                return;
            // ToDecals drops null items and items without a core decal, so those are skipped
            // silently.
            VIZCore.DecalManager.SetDecalsVisible(ToDecals(decals), visible);
        }

        /// <summary>
        /// Deletes the given decals.
        /// </summary>
        public void Delete(IEnumerable<DecalItem> decals)
        {
            if (VIZCore == null || decals == null)
                return;
            VIZCore.DecalManager.DeleteDecals(ToDecals(decals));
        }

        /// <summary>
        /// Deletes all decals.
        /// </summary>
        public void Clear()
        {
            if (VIZCore == null)
                return;
            // ToList hands over a snapshot rather than the live Decals collection that the
            // deletion itself changes.
            VIZCore.DecalManager.DeleteDecals(VIZCore.DecalManager.Decals.ToList());
        }

        /// <summary>
        /// Asks for a text or an image decal in the decal dialog, then lets the user place it.
        /// </summary>
        public void AddDecalDialog(DecalType type)
        {
            if (VIZCore == null)
                return;

            // Both DecalType enums keep the same numbers.
            GalviTec.Markup.DecalType coreType = (GalviTec.Markup.DecalType)type;
            // The dialog's values are read inside the using block, before it is disposed.
            using (DecalDialog dialog = new DecalDialog(coreType))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                // For any other core type, confirming the dialog creates nothing.
                if (coreType == GalviTec.Markup.DecalType.Text)
                {
                    VIZCore.DecalManager.CreateTextDecalInteractively(dialog.DecalText, dialog.DecalTextColor, dialog.DecalWidth, dialog.DecalHeight);
                }
                else if (coreType == GalviTec.Markup.DecalType.Image)
                {
                    // The core receives a new, alpha-scaled bitmap. If the dialog has no image,
                    // ApplyImageAlpha passes null on.
                    VIZCore.DecalManager.CreateImageDecalInteractively(ApplyImageAlpha(dialog.DecalImage, dialog.ImageAlpha), dialog.DecalWidth, dialog.DecalHeight);
                }
            }
        }

        /// <summary>
        /// Asks for the arrow style in the arrow decal dialog, then places the arrow at the point
        /// the user picks, facing the camera.
        /// </summary>
        public void AddDecalArrowDialog()
        {
            if (VIZCore == null)
                return;

            ArrowDecalStyle style;
            float length;
            using (ArrowDecalDialog dialog = new ArrowDecalDialog(new ArrowDecalStyle()))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // Style and length are copied out before the dialog is disposed, because the
                // selection handler below runs later.
                style = dialog.Style;
                length = dialog.Length;
            }

            // The handler is declared as null first so the lambda can refer to itself and
            // unsubscribe.
            EventHandler<SpatialPositionSelectionEventArgs> selectionFinished = null;
            selectionFinished = (sender, e) =>
            {
                // The handler unsubscribes before the status check, so a cancelled or failed pick
                // also detaches it and the next selection is not handled twice.
                VIZCore.SelectionManager.SpatialPositionSelectionFinished -= selectionFinished;
                if (e.Status != SpatialSelectionStatus.Completed)
                    return;

                View view = VIZCore.ViewManager.ActiveView;
                if (view == null)
                    return;
                CameraState camera = view.Camera.State;
                // The active view is read when the pick finishes, not when the dialog closed. The
                // arrow's normal is the reversed camera direction, so it faces the viewer, and its
                // up matches the camera's up.
                ARROWDECAL_Create(style, length, e.Position, -camera.CameraDirection, camera.UpDirection);
            };
            VIZCore.SelectionManager.SpatialPositionSelectionFinished += selectionFinished;
            VIZCore.SelectionManager.BeginSpatialPositionSelection(true, true, true, true);
        }

        /// <summary>
        /// Returns a copy of the image whose alpha is scaled by alpha (0 = transparent, 1 = as is).
        /// </summary>
        internal static Image ApplyImageAlpha(Image image, float alpha)
        {
            if (image == null)
                return null;
            // Alpha is clamped to 0..1, so for example 1.5 becomes 1 and -0.2 becomes 0.
            if (alpha < 0f) alpha = 0f;
            if (alpha > 1f) alpha = 1f;

            // Drawing into a new 32-bit ARGB bitmap keeps transparency whatever the source format
            // is. The caller owns the result, and the source image is left as it was.
            Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                // In an otherwise identity ColorMatrix, Matrix33 scales the alpha channel alone.
                // With alpha 0.5, a pixel alpha of 200 becomes 100 and the colour channels are
                // unchanged.
                matrix.Matrix33 = alpha;
                attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                // The source and destination rectangles have the same pixel size, so the image is
                // copied without scaling.
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }

        internal void FireOnDecalCreated(IReadOnlyList<Decal> decals) { Fire(OnDecalCreated, decals); }
        internal void FireOnDecalDeleted(IReadOnlyList<Decal> decals) { Fire(OnDecalDeleted, decals); }
        internal void FireOnDecalSelected(IReadOnlyList<Decal> decals) { Fire(OnDecalSelected, decals); }
        internal void FireOnDecalDeselected(IReadOnlyList<Decal> decals) { Fire(OnDecalDeselected, decals); }
        internal void FireOnDecalShown(IReadOnlyList<Decal> decals) { Fire(OnDecalShown, decals); }
        internal void FireOnDecalHidden(IReadOnlyList<Decal> decals) { Fire(OnDecalHidden, decals); }
        internal void FireOnDecalMoved(IReadOnlyList<Decal> decals) { Fire(OnDecalMoved, decals); }
        internal void FireOnDecalRotated(IReadOnlyList<Decal> decals) { Fire(OnDecalRotated, decals); }
        internal void FireOnDecalImported(IReadOnlyList<Decal> decals) { Fire(OnDecalImported, decals); }
        internal void FireOnDecalLoaded(IReadOnlyList<Decal> decals) { Fire(OnDecalLoaded, decals); }
        internal void FireOnDecalClosed(IReadOnlyList<Decal> decals) { Fire(OnDecalClosed, decals); }

        /// <summary>
        /// With no subscribers, Fire returns before building any wrappers.
        /// </summary>
        private void Fire(EventManager.DecalEventHandler handler, IReadOnlyList<Decal> decals)
        {
            if (handler == null)
                return;
            // The handler is called directly, so every subscriber runs before Fire returns, on the
            // thread that called the FireOn method.
            handler(this, new EventManager.DecalEventArgs(ToItems(decals)));
        }

        private List<DecalItem> ToItems(IEnumerable<Decal> decals)
        {
            if (decals == null)
                return new List<DecalItem>();
            // Each call creates new wrappers, so two events about the same decal give different
            // DecalItem objects. Null entries are dropped.
            return decals.Where(d => d != null).Select(d => new DecalItem(VIZCore, d)).ToList();
        }

        private static List<Decal> ToDecals(IEnumerable<DecalItem> items)
        {
            // The public callers check the sequence for null before calling this.
            return items.Where(i => i != null && i.Decal != null).Select(i => i.Decal).ToList();
        }
    }
}
