using System;
using System.Collections.Generic;
using System.Drawing;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    using EventManager = GalviTec.NET.Event.EventManager;

    /// <summary>
    /// Selection boxes: named box spaces in the model. Each box gets an ID when it is added here;
    /// the ID is the key of the box's Space in _DicSpace. Line style and label size are the core's
    /// space settings; the core exposes its space colours read-only, so a colour set here is kept
    /// here (the default fill and outline are given to each box added afterwards).
    /// </summary>
    public partial class SelectionBoxManager : ManagerBase
    {
        /// <summary>
        /// Owning control.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        public event EventManager.SelectionBoxCreatedEventHandler OnSelectionBoxCreated;
        public event EventManager.SelectionBoxSelectEventHandler OnSelectionBoxSelected;
        public event EventManager.SelectionBoxDeselectEventHandler OnSelectionBoxDeselected;
        public event EventManager.SelectionBoxDeletedEventHandler OnSelectionBoxDeleted;
        public event EventManager.SelectionBoxColorChangedEventHandler OnSelectionBoxColorChanged;
        public event EventManager.SelectionBoxShowEventHandler OnSelectionBoxShow;
        public event EventManager.SelectionBoxHideEventHandler OnSelectionBoxHide;
        public event EventManager.SelectionBoxMovedEventHandler OnSelectionBoxMoved;
        public event EventManager.SelectionBoxNameChangedEventHandler OnSelectionBoxNameChanged;

        internal SelectionBoxManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        #region Style (core space settings)
        private GalviTec.Settings.SpaceSettings SpaceSettings
        {
            get { return VIZCore?.SettingsManager.Space; }
        }

        private Color? _DefaultSelectionBoxFillColor;
        public Color DefaultSelectionBoxFillColor
        {
            get { return _DefaultSelectionBoxFillColor ?? (SpaceSettings == null ? Color.Empty : SpaceSettings.DefaultFaceFillColor.ToColor()); }
            set { _DefaultSelectionBoxFillColor = value; }
        }

        private Color? _DefaultSelectionBoxStrokeColor;
        public Color DefaultSelectionBoxStrokeColor
        {
            get { return _DefaultSelectionBoxStrokeColor ?? (SpaceSettings == null ? Color.Empty : SpaceSettings.DefaultBoundaryStrokeColor.ToColor()); }
            set { _DefaultSelectionBoxStrokeColor = value; }
        }

        private Color? _HighlightedSelectionBoxFillColor;
        public Color HighlightedSelectionBoxFillColor
        {
            get { return _HighlightedSelectionBoxFillColor ?? (SpaceSettings == null ? Color.Empty : SpaceSettings.HighlightedFaceFillColor.ToColor()); }
            set { _HighlightedSelectionBoxFillColor = value; }
        }

        private Color? _HighlightedSelectionBoxStrokeColor;
        public Color HighlightedSelectionBoxStrokeColor
        {
            get { return _HighlightedSelectionBoxStrokeColor ?? (SpaceSettings == null ? Color.Empty : SpaceSettings.HighlightedBoundaryStrokeColor.ToColor()); }
            set { _HighlightedSelectionBoxStrokeColor = value; }
        }

        /// <summary>Fill colour of a selected box.</summary>
        private Color? _SelectionBoxFillColor;
        public Color SelectionBoxFillColor
        {
            get { return _SelectionBoxFillColor ?? (SpaceSettings == null ? Color.Empty : SpaceSettings.SelectedFaceFillColor.ToColor()); }
            set { _SelectionBoxFillColor = value; }
        }

        /// <summary>Outline colour of a selected box.</summary>
        private Color? _SelectionBoxStrokeColor;
        public Color SelectionBoxStrokeColor
        {
            get { return _SelectionBoxStrokeColor ?? (SpaceSettings == null ? Color.Empty : SpaceSettings.SelectedBoundaryStrokeColor.ToColor()); }
            set { _SelectionBoxStrokeColor = value; }
        }

        public GalviTec.StrokePattern SelectionBoxStrokePattern
        {
            get { return SpaceSettings == null ? default(GalviTec.StrokePattern) : SpaceSettings.BoundaryStrokePattern; }
            set { if (SpaceSettings != null) SpaceSettings.BoundaryStrokePattern = value; }
        }

        public float SelectionBoxStrokeThickness
        {
            get { return SpaceSettings == null ? 0f : SpaceSettings.BoundaryStrokeThickness; }
            set { if (SpaceSettings != null) SpaceSettings.BoundaryStrokeThickness = value; }
        }

        /// <summary>Size of the box name label.</summary>
        public TextSizeType SelectionBoxTextSize
        {
            get { return SpaceSettings == null ? TextSizeType.Size_14 : (TextSizeType)SpaceSettings.TextSize; }
            set { if (SpaceSettings != null) SpaceSettings.TextSize = (int)value; }
        }

        /// <summary>
        /// Colour of the box name label. The core's space settings keep no label colour, so it is
        /// kept here for the settings round trip.
        /// </summary>
        public Color SelectionBoxTextColor { get; set; } = Color.Black;
        #endregion

        #region Boxes
        /// <summary>
        /// Adds a box with the default colours and returns it with its new ID.
        /// </summary>
        public SelectionBox Add(BoundBox3D box, string name)
        {
            if (VIZCore == null || box == null) return null;
            SelectionBox item = SELECTIONBOX_Add(box.MinX, box.MinY, box.MinZ, box.MaxX, box.MaxY, box.MaxZ,
                DefaultSelectionBoxFillColor, DefaultSelectionBoxStrokeColor, name ?? string.Empty);
            item._SelectionBoxManager = this;
            return item;
        }

        /// <summary>
        /// Box of an ID, or null when there is none.
        /// </summary>
        public SelectionBox GetItem(int id)
        {
            if (VIZCore == null) return null;
            SelectionBox item = SELECTIONBOX_Get(id);
            if (item != null) item._SelectionBoxManager = this;
            return item;
        }

        /// <summary>
        /// Renames a box. Returns false for an unknown ID.
        /// </summary>
        public bool SetLabel(int id, string name)
        {
            SelectionBox item = GetItem(id);
            if (item == null) return false;
            item.Title = name ?? string.Empty;
            return true;
        }

        /// <summary>
        /// IDs of the given core spaces; spaces not added through this manager are left out.
        /// </summary>
        public List<int> ReturnSelectionBoxIDs(IEnumerable<Space> spaces)
        {
            var ids = new List<int>();
            if (spaces == null) return ids;
            foreach (Space space in spaces)
            {
                foreach (KeyValuePair<int, Space> kvp in _DicSpace)
                {
                    if (ReferenceEquals(kvp.Value, space))
                    {
                        ids.Add(kvp.Key);
                        break;
                    }
                }
            }
            return ids;
        }
        #endregion

        #region Events
        internal void FireSelectionBoxCreatedEvent(SpaceEventArgs e) { OnSelectionBoxCreated?.Invoke(this, ToArgs(e)); }
        internal void FireSelectionBoxSelectedEvent(SpaceEventArgs e) { OnSelectionBoxSelected?.Invoke(this, ToArgs(e)); }
        internal void FireSelectionBoxDeselectedEvent(SpaceEventArgs e) { OnSelectionBoxDeselected?.Invoke(this, ToArgs(e)); }
        internal void FireSelectionBoxColorChangedEvent(SpaceEventArgs e) { OnSelectionBoxColorChanged?.Invoke(this, ToArgs(e)); }
        internal void FireSelectionBoxShowEvent(SpaceEventArgs e) { OnSelectionBoxShow?.Invoke(this, ToArgs(e)); }
        internal void FireSelectionBoxHideEvent(SpaceEventArgs e) { OnSelectionBoxHide?.Invoke(this, ToArgs(e)); }
        internal void FireSelectionBoxMovedEvent(SpaceEventArgs e) { OnSelectionBoxMoved?.Invoke(this, ToArgs(e)); }

        /// <summary>
        /// The deleted spaces are dropped from the ID table after the IDs are taken.
        /// </summary>
        internal void FireSelectionBoxDeletedEvent(SpaceEventArgs e)
        {
            EventManager.SelectionBoxEventArgs args = ToArgs(e);
            foreach (int id in args.IDs) _DicSpace.Remove(id);
            OnSelectionBoxDeleted?.Invoke(this, args);
        }

        internal void FireSelectionBoxNameChangedEvent(List<int> ids)
        {
            OnSelectionBoxNameChanged?.Invoke(this, new EventManager.SelectionBoxEventArgs(ids ?? new List<int>()));
        }

        private EventManager.SelectionBoxEventArgs ToArgs(SpaceEventArgs e)
        {
            return new EventManager.SelectionBoxEventArgs(e == null ? new List<int>() : ReturnSelectionBoxIDs(e.Spaces));
        }
        #endregion
    }
}
