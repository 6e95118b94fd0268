using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalviTec.Markup;
using GalviTec.NET.Controls;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    /// <summary>
    /// Provides functionality for managing sections within a VIZCore 3D environment 
    /// </summary>
    public class SectionManager : ManagerBase
    {
        /// <summary>
        /// Specifies the type of clipping operation to apply to the section.
        /// </summary>
        public enum ClippingTypes
        {
            /// <summary>
            /// No clipping operation is performed.
            /// </summary>
            NONE = 0,
            /// <summary>
            /// Represents the enumeration value for one-way clipping mode.
            /// </summary>
            ONE_WAY_CLIPPING = 1,
            /// <summary>
            /// Represents the enumeration value for the two-way clipping mode.
            /// </summary>
            BIDIRECTIONAL_CLIPPING = 2
        }
        /// <summary>
        /// Specifies the possible alignment types.
        /// 
        /// Enum value 0: Represents the X-axis alignment.
        /// Enum value 1: Represents the Y-axis alignment.
        /// Enum value 2: Represents the Z-axis alignment.
        /// Enum value 3: Represents horizontal alignment.
        /// Enum value 4: Represents vertical alignment.
        /// Enum value 5: Represents cross alignment.
        /// Enum value 6: Represents alignment between two points.
        /// Enum value 7: Represents alignment using three points.
        /// Enum value 8: Represents surface alignment.
        /// Enum value 9: Represents alignment using two points.
        /// Enum value 10: Represents frame alignment.
        /// Enum value 11: Represents alignment at a selected point.
        /// </summary>
        /// <remarks>
        /// This enumeration is used to specify the type of alignment to apply when performing operations that require alignment.
        /// </remarks>
        public enum AlignTypes
        {
            /// <summary>
            /// Represents the X-axis alignment.
            /// </summary>
            X_AXIS,
            /// <summary>
            /// Represents the alignment option based on the Y-axis.
            /// </summary>
            Y_AXIS,
            /// <summary>
            /// Represents the alignment option based on the Z-axis.
            /// </summary>
            Z_AXIS,
            /// <summary>
            /// Represents horizontal alignment.
            /// </summary>
            HORIZONTAL,
            /// <summary>
            /// Represents the alignment option based on the vertical axis.
            /// </summary>
            VERTICAL,
            /// <summary>
            /// Represents the cross alignment option.
            /// </summary>
            CROSS,
            /// <summary>
            /// Represents the alignment option between two points.
            /// </summary>
            BETWEEN_TWO_POINTS,
            /// <summary>
            /// Represents the alignment option that uses three points for section alignment.
            /// </summary>
            THREE_POINTS,
            /// <summary>
            /// Represents the surface alignment option for section alignment.
            /// </summary>
            SURFACE,
            /// <summary>
            /// Represents the alignment option that uses two points for section alignment.
            /// </summary>
            TWO_POINTS,
            /// <summary>
            /// Represents the FRAME option for section alignment.
            /// </summary>
            FRAME,
            /// <summary>
            /// Represents the alignment type where sections are aligned based on a selected point.
            /// </summary>
            SELECT_POINT,
        }
        /// <summary>
        /// Specifies the types of section handles.
        /// </summary>
        public enum HandleTypes
        {
            /// <summary>
            /// No operation is performed. This is the default value of the 
            /// HandleTypes enumeration. Use this value when you don't want to 
            /// modify the handle or if the handle is invalid or unavailable.
            /// </summary>
            NONE = 0,
            /// <summary>
            /// Indicates that the section can be moved or rotated.
            /// </summary>
            MOVE_ROTATE = 1,
            /// <summary>
            /// Indicates that the section can be scaled.
            /// </summary>
            SCALE = 2
        }
        /// <summary>
        /// Specifies the event types that can be used to enable or disable a section handle.
        /// </summary>
        public enum HandleEventTypes
        {
            /// <summary>
            /// Represents an event that can be used to enable something.
            /// </summary>
            ENABLE = 0,
            /// <summary>
            /// Represents an event that can be used to disable something.
            /// </summary>
            DISABLE = 1
        }
        /// <summary>
        /// Represents the types of sections in a GalviTec markup file.
        /// </summary>
        /// <remarks>
        /// The SectionTypes enum defines the different types of sections that can be used in a GalviTec markup file.
        /// </remarks>
        public enum SectionTypes
        {
            /// <summary>
            /// Represents the default value for the SectionTypes enum.
            /// </summary>
            SECTION = 0,
            /// <summary>
            /// Represents the SECTION_BOX enum value, which is part of the SectionTypes enum.
            /// </summary>
            SECTION_BOX = 1,
            /// <summary>
            /// This is the type passed to the before-add event by AddInBox and by
            /// AddBox(BoundBox3D).
            /// </summary>
            SECTION_INBOX = 2
        }
        /// <summary>
        /// Specifies the different types of events that can occur for a section.
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Occurs when a section is created.
            /// </summary>
            Created,
            /// <summary>
            /// Represents the event type for when a section is deleted.
            /// </summary>
            Deleted,
            /// <summary>
            /// Represents an event that occurs when the enabled state of a component changes.
            /// </summary>
            EnabledChanged,
            /// <summary>
            /// Event type indicating that the visibility of a section has changed.
            /// </summary>
            ShowChanged,
            /// <summary>
            /// Occurs when the selection state of a section changes in the GalviTec application.
            /// </summary>
            SelectionChanged,
            /// <summary>
            /// Represents the event type when a section is moved.
            /// </summary>
            Moved,
            /// <summary>
            /// Represents an event type that occurs when a section has been flipped.
            /// </summary>
            Flipped,
            /// <summary>
            /// Represents an event type that occurs when the direction of the section changes.
            /// </summary>
            DirectionChanged
        }

        #region Internal Members
        internal GalviTecControl VIZCtrl;
        internal SectionDialog _SectionDialog;
        #endregion

        /// <summary>
        /// This holds the manipulator of the active ShowHandle session, or null when none is
        /// running. Code that ends a session clears it first.
        /// </summary>
        private TransformManipulator _currentTransformManipulator;

        #region Public Delegate
        /// <summary>
        /// Occurs when a section event is triggered in the GalviTec application.
        /// </summary>
        public event EventManager.SectionEventHandler OnSectionEvent;
        internal event EventManager.SectionHandleEventHandler OnSectionHandleEvent;
        internal event EventManager.SectionBeforeAddEventHandler OnSectionBeforeAddEvent;
        internal event EventManager.SectionAfterAddEventHandler OnSectionAfterAddEvent;
        /// <summary>
        /// Represents an event handler that is called when a section handle drag operation is finished.
        /// </summary>
        public event EventManager.SectionHandleDragFinishedEventHandler OnSectionHandleDragFinishedEvent;
        /// <summary>
        /// Event handler for the event that occurs when a section handle is finished.
        /// </summary>
        public event EventManager.SectionHandleFinishedEventHandler OnSectionHandleFinishedEvent;
        #endregion

        #region Internal Function
        internal void FireSectionUpdateEvent(SectionEventArgs e, EventType type)
        {
            // With no subscribers, this returns before the section lookup.
            if (OnSectionEvent == null)
                return;

            // Only the first section in the arguments is reported, and it is looked up again by ID
            // so that listeners receive a SectionItem.
            var section = e.Sections[0];
            var sectionItem = FromID(section.ID);
            OnSectionEvent.Invoke(this, new EventManager.SectionEventArgs(sectionItem, type));
        }
        internal void FireSectionHandleFinished()
        {
            if (OnSectionHandleFinishedEvent == null)
                return;

            OnSectionHandleFinishedEvent.Invoke(this, new EventArgs());
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the result of the last operation performed by the section manager.
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }
        /// <summary>
        /// Gets the operation status of the last operation performed by the SectionManager.
        /// </summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Section", LastOperationResult);
        /// <summary>
        /// Gets sections from the VIZCore object.
        /// </summary>
        /// <value>A list of SectionItem objects representing the sections.</value>
        public List<SectionItem> Sections
        {
            get
            {
                // New SectionItem wrappers are made on every read, so items from two reads are
                // never the same objects. Compare them by ID.
                List<SectionItem> list = new List<SectionItem>();
                foreach (var item in VIZCore.SectionManager.Sections)
                {
                    SectionItem si = new SectionItem(VIZCore, item);
                    list.Add(si);
                }
                return list;
            }
        }
        private SectionItem Current
        {
            // The first plane section in the list wins, whether or not it is selected. A box
            // section is chosen only when one of its planes is selected. With neither, the result
            // is null.
            get
            {
                // Every read of Sections builds fresh wrappers, so Current costs a full rebuild
                // each time it is read and never returns the same instance twice.
                var list = Sections;
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list[i];
                    if (item.SectionType == SectionTypes.SECTION)
                    {
                        return item;
                    }
                    else
                    {
                        for (int j = 0; j < item.Planes.Count; j++)
                        {
                            if (item.Planes[j].Selected)
                            {
                                return item;
                            }
                        }
                    }
                }
                return null;
            }
        }

        HandleTypes _handle = HandleTypes.NONE;
        private HandleTypes handle
        {
            get {
              
                return _handle; }
            set {
                _handle = value;
                if (OnSectionHandleEvent != null)
                {
                    // Every change of handle type is broadcast together with the current enable
                    // state, even when the value is unchanged.
                    OnSectionHandleEvent.Invoke(this,new EventManager.SectionHandleEventArgs(value, handleEnable));
                }
            }
        }

        /// <summary>
        /// This starts as DISABLE, and every handle-type change reports its current value.
        /// </summary>
        HandleEventTypes handleEnable = HandleEventTypes.DISABLE;

        /// <summary>
        /// Gets or sets the fine rotation step in degrees for the transform manipulator.
        /// </summary>
        /// <remarks>
        /// The fine rotation step determines the increment by which the transform manipulator rotates around its center.
        /// A higher value results in faster rotation, while a lower value provides more precise control.
        /// </remarks>
        public float TransformManipulatorFineRotationStepDegree
        {
            get
            {
                // With no core, the getter reports 0 rather than throwing.
                if (VIZCore == null) return 0;
                return VIZCore.SettingsManager.UI.TransformManipulatorFineRotationStepDegree;
            }
            set
            {
                VIZCore.SettingsManager.UI.TransformManipulatorFineRotationStepDegree = value;
                // A new step value is applied to the core at once, so an open manipulator uses it
                // without a restart.
                SettingsApplyScope.Apply(VIZCore);
            }
        }
        /// <summary>
        /// Gets or sets the fine translation step for the transform manipulator.
        /// </summary>
        /// <remarks>
        /// The Fine Translation Step determines the incremental value used when moving the transform manipulator in fine adjustments.
        /// A higher value allows for faster translation, while a lower value provides more precise positioning.
        /// </remarks>
        /// <value>
        /// A float value representing the fine translation step in GalviTec application units.
        /// </value>
        public float TransformManipulatorFineTranslationStep
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.SettingsManager.UI.TransformManipulatorFineTranslationStep;
            }
            set
            {
                VIZCore.SettingsManager.UI.TransformManipulatorFineTranslationStep = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }
        /// <summary>
        /// Gets or sets the normal rotation step in degrees for the transform manipulator.
        /// </summary>
        /// <remarks>
        /// The normal rotation step determines the amount by which the transform manipulator rotates around its center when using the mouse wheel.
        /// A higher value results in faster rotation, while a lower value provides more precise control over the rotation.
        /// </remarks>
        /// <value>
        /// The normal rotation step in degrees, stored as a float.
        /// </value>
        /// <exception cref="T:System.NullReferenceException">Thrown when the VIZCore environment is null.</exception>
        public float TransformManipulatorNormalRotationStepDegree
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.SettingsManager.UI.TransformManipulatorNormalRotationStepDegree;
            }
            set
            {
                VIZCore.SettingsManager.UI.TransformManipulatorNormalRotationStepDegree = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }
        /// <summary>
        /// Gets or sets the step size for normal translations in the transform manipulator.
        /// </summary>
        /// <remarks>
        /// The `TransformManipulatorNormalTranslationStep` property represents the amount by which the transform manipulator
        /// moves in the normal direction when performing translation operations. A higher value will result in faster movement,
        /// while a lower value will give more precise control.
        /// </remarks>
        /// <value>
        /// The step size for normal translations in the transform manipulator, measured in section units.
        /// </value>
        /// <exception cref="NullReferenceException">Thrown if the VIZCore property is null.</exception>
        public float TransformManipulatorNormalTranslationStep
        {
            get
            {
                if (VIZCore == null) return 0;
                return VIZCore.SettingsManager.UI.TransformManipulatorNormalTranslationStep;
            }
            set
            {
                VIZCore.SettingsManager.UI.TransformManipulatorNormalTranslationStep = value;
                SettingsApplyScope.Apply(VIZCore);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cap fill of a section is enabled.
        /// </summary>
        /// <remarks>
        /// The cap fill of a section determines if the section is filled with a solid color or is transparent.
        /// </remarks>
        public bool IsCapFillEnabled { get { if (VIZCore == null) return false; return VIZCore.SettingsManager.Section.IsCapFillEnabled; } set { if (VIZCore == null) return; VIZCore.SettingsManager.Section.IsCapFillEnabled = value; SettingsApplyScope.Apply(VIZCore); } }
        /// <summary>
        /// Gets or sets a value indicating whether the section stroke color is enabled.
        /// </summary>
        /// <remarks>
        /// True if the section stroke color is enabled; otherwise, false.
        /// </remarks>
        public bool IsCapStrokeEnabled { get { if (VIZCore == null) return false; return VIZCore.SettingsManager.Section.IsCapStrokeEnabled; } set { if (VIZCore == null) return; VIZCore.SettingsManager.Section.IsCapStrokeEnabled = value; SettingsApplyScope.Apply(VIZCore); } }
        #endregion
        internal SectionManager(GalviTecControl ctrl) :base(ctrl.CoreCtrl.VIZCore)
        {
            VIZCtrl = ctrl;
        }
        private void HideAll()
        {
            // This hides every existing section, not model geometry. The add methods call it so
            // that the new section is the only one showing.
            VIZCore.SectionManager.SetSectionsVisible(VIZCore.SectionManager.Sections,false);
        }
        private void Align(SectionDirection type)
        {
            // Every selected section gets the same direction.
            var sections = VIZCore.SectionManager.Sections.Where(s => s.IsSelected);
            VIZCore.SectionManager.SetSectionsDirection(sections, type);
        }
        private void SectionDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The dialog's events are released before it is disposed. Clearing the field lets the
            // next ShowSectionDialog build a new dialog.
            _SectionDialog.ReleaseEvent();
            _SectionDialog.Dispose();
            _SectionDialog = null;
        }
        #region Public Functions
        /// <summary>
        /// Retrieves a SectionItem object based on the specified ID from the VIZCore configuration.
        /// </summary>
        /// <param name="id">The ID of the SectionItem to retrieve.</param>
        /// <returns>A SectionItem object if found; otherwise, null.</returns>
        public SectionItem FromID(uint id)
        {
            var section = SECTION_Find(id);
            if (section == null) return null;
            return new SectionItem(VIZCore, section);
        }
        /// <summary>
        /// Adds a plane section to the VIZCore instance. 
        /// 
        /// This method creates a new plane section and adds it to the VIZCore instance. 
        /// </summary>
        /// <returns>The added SectionItem instance or null if the section could not be created.</returns>
        public SectionItem Add()
        {
            // The before-add event fires before creation is tried, so listeners get it even when
            // the method then returns null. The after-add event fires only once a section exists.
            OnSectionBeforeAddEvent?.Invoke(this, new EventManager.SectionBeforeAddEventArgs(SectionTypes.SECTION));
            Section section = null;
            section = VIZCore.SectionManager.CreateSection(SectionType.Plane);
            if (section == null) return null;
            // A new section is selected so that the selection-based calls (Delete(), Show(bool),
            // Enable(bool), Align, InvertDirection, ShowHandle) act on it next.
            section.IsSelected = true;
            OnSectionAfterAddEvent?.Invoke(this, new EventManager.SectionAfterAddEventArgs(section));
            return new SectionItem(VIZCore, section);
        }
        /// <summary>
        /// Adds a plane section to the VIZCore instance.
        /// 
        /// This method creates a new plane section and adds it to the VIZCore instance.
        /// If the parameter `partSection` is true, the new plane section will be 
        /// a part of the existing section. The `direction` parameter determines the 
        /// direction of the new plane section.
        /// </summary>
        /// <param name="partSection">Indicates whether the new plane section should be a part of the overall section. Defaults to false.</param>
        /// <param name="direction">The direction of the new plane section. Defaults to Axis.X.</param>
        /// <returns>The added SectionItem instance or null if the section could not be created.</returns>
        public SectionItem Add(bool partSection = false, Axis direction = Axis.X)
        {
            OnSectionBeforeAddEvent?.Invoke(this, new EventManager.SectionBeforeAddEventArgs(partSection, direction));
            Section section = null;
            if (partSection)
            {
                var result = VIZCore.Scene.Query(NodeFilter.Selected);
                if (result.NodeCount == 0) return null;
                var box = result.GetNodesBoundingBox();

                // The cast maps axis value n to direction value 2n, so it relies on the two enums
                // keeping that spacing. For example, an axis value of 1 becomes direction value 2.
                section = VIZCore.SectionManager.CreatePlaneSection((SectionDirection)((int)direction * 2), box.Center);
            }
            else
            {
                var box = VIZCore.Scene.GetBoundingBox();

                section = VIZCore.SectionManager.CreatePlaneSection((SectionDirection)((int)direction * 2), box.Center);
            }
            if (section == null) return null;
            section.IsSelected = true;
            OnSectionAfterAddEvent?.Invoke(this, new EventManager.SectionAfterAddEventArgs(section));

            return new SectionItem(VIZCore, section);
        }
        /// <summary>
        /// Adds a plane section to the VIZCore object.
        /// </summary>
        /// <param name="partSection">True if the section is partial, otherwise false.</param>
        /// <param name="visibleOthers">True if other objects in the VIZCore should be visible.</param>
        /// <param name="direction">The direction of the section. Default value is Axis.X.</param>
        /// <returns>The added SectionItem instance, or null if the section could not be created.</returns>
        public SectionItem Add(bool partSection, bool visibleOthers, Axis direction = Axis.X)
        {
            OnSectionBeforeAddEvent?.Invoke(this, new EventManager.SectionBeforeAddEventArgs(partSection, direction));
            if (!visibleOthers)
            {
                // Hiding happens before the selection check, so a part-section call that returns
                // null because nothing is selected has still hidden every section.
                HideAll();
            }

            Section section = null;
            if (partSection)
            { 
                var result = VIZCore.Scene.Query(NodeFilter.Selected);
                if (result.NodeCount == 0) return null;
                var box = result.GetNodesBoundingBox();

                section = VIZCore.SectionManager.CreatePlaneSection((SectionDirection)((int)direction * 2), box.Center);
            }
            else
            {
                var box = VIZCore.Scene.GetBoundingBox();

                section = VIZCore.SectionManager.CreatePlaneSection((SectionDirection)((int)direction * 2), box.Center);
            }
            if (section == null) return null;
            section.IsSelected = true;
            OnSectionAfterAddEvent?.Invoke(this, new EventManager.SectionAfterAddEventArgs(section));

            return new SectionItem(VIZCore, section);
        }

        /// <summary>
        /// Adds an in-box section to the specified section type. 
        /// </summary>
        /// <param name="partSection">Determines if the section is available for part section.</param>
        /// <param name="margine">The margin value for the section.</param>
        /// <returns>The added SectionItem object if the section is successfully created; null if the creation fails.</returns>
        public SectionItem AddBox(bool partSection = false, float margine = 0)
        {
            OnSectionBeforeAddEvent?.Invoke(this, new EventManager.SectionBeforeAddEventArgs(partSection, margine));
            Section section = null;
            if (partSection)
            {
                var result = VIZCore.Scene.Query(NodeFilter.Selected);
                // Here the selection check comes before HideAll, so an empty selection leaves the
                // existing sections visible.
                if (result.NodeCount == 0) return null;

                HideAll();
                var boundBox = result.GetNodesBoundingBox();
                // A zero margin skips Expand and keeps the selection bounds exactly.
                if (margine != 0)
                {
                    boundBox.Expand(margine);
                }
                section = VIZCore.SectionManager.CreateBoxSection(SectionDirection.InBox, boundBox);
            }
            else
            {
                HideAll();
                section = VIZCore.SectionManager.CreateSection(SectionType.Box);
            }
            if (section == null) return null;
            section.IsSelected = true;
            OnSectionAfterAddEvent?.Invoke(this, new EventManager.SectionAfterAddEventArgs(section));

            return new SectionItem(VIZCore, section);
        }

        /// <summary>
        /// Adds an in-box section to the specified section type. 
        /// The in-box section is defined by the provided bounding box.
        /// </summary>
        /// <param name="boundBox">The bounding box defining the in-box section.</param>
        /// <returns>The added SectionItem object if the section is successfully created; null if the creation fails.</returns>
        public SectionItem AddBox(BoundBox3D boundBox)
        {
            OnSectionBeforeAddEvent?.Invoke(this, new EventManager.SectionBeforeAddEventArgs(SectionTypes.SECTION_INBOX));
            HideAll();
            BoundingBox3 box = new BoundingBox3();
            box.Min = new Vector3(boundBox.MinX, boundBox.MinY, boundBox.MinZ);
            box.Max = new Vector3(boundBox.MaxX, boundBox.MaxY, boundBox.MaxZ);
            Section section = VIZCore.SectionManager.CreateBoxSection(SectionDirection.InBox, box);
            if (section == null) return null;
            section.IsSelected = true;
            OnSectionAfterAddEvent?.Invoke(this, new EventManager.SectionAfterAddEventArgs(section));

            return new SectionItem(VIZCore, section);
        }
        /// <summary>
        /// Adds an in-box section covering the middle half of the scene bounding box.
        /// </summary>
        /// <returns>The added SectionItem object if the section is successfully created; null if the creation fails.</returns>
        public SectionItem AddInBox() {
            OnSectionBeforeAddEvent?.Invoke(this, new EventManager.SectionBeforeAddEventArgs(SectionTypes.SECTION_INBOX));
            var box = VIZCore.Scene.GetBoundingBox();
            // Each side is moved in by a quarter of its length, which keeps the middle half of the
            // scene box. Example: X from 0 to 100 becomes 25 to 75.
            box.Min = new Vector3(box.Min.X + box.LengthX / 4, box.Min.Y + box.LengthY / 4, box.Min.Z + box.LengthZ / 4);
            box.Max = new Vector3(box.Max.X - box.LengthX / 4, box.Max.Y - box.LengthY / 4, box.Max.Z - box.LengthZ / 4);
          
            Section section = VIZCore.SectionManager.CreateBoxSection(SectionDirection.OutBox, box);
            if (section == null)
                return null;
            section.IsSelected = true;
            OnSectionAfterAddEvent?.Invoke(this, new EventManager.SectionAfterAddEventArgs(section));
            return new SectionItem(VIZCore, section);
        }
        /// <summary>
        /// Adds an in-box section to the specified VIZ core and section type using a bounding box.
        /// </summary>
        /// <param name="boundBox">The bounding box used to create the in-box section.</param>
        /// <returns>The SectionItem instance representing the created section.</returns>
        public SectionItem AddInBox(BoundBox3D boundBox)
        {
            OnSectionBeforeAddEvent?.Invoke(this, new EventManager.SectionBeforeAddEventArgs(SectionTypes.SECTION_INBOX));
            HideAll();
            BoundingBox3 box = new BoundingBox3();
            box.Min = new Vector3(boundBox.MinX, boundBox.MinY, boundBox.MinZ);
            box.Max = new Vector3(boundBox.MaxX, boundBox.MaxY, boundBox.MaxZ);
            Section section = VIZCore.SectionManager.CreateBoxSection(SectionDirection.OutBox, box);
            if (section == null) return null;
            section.IsSelected = true;
            OnSectionAfterAddEvent?.Invoke(this, new EventManager.SectionAfterAddEventArgs(section));

            return new SectionItem(VIZCore, section);
        }
        /// <summary>
        /// Selects the section with the specified ID from the VIZCore3D manager.
        /// </summary>
        /// <param name="ID">The ID of the section to select.</param>
        public void Select(int ID)
        {
            var section = SECTION_Find(ID);

            if (section == null) return;
            section.IsSelected = true;
        }
        /// <summary>
        /// Selects a section item within the GalviTec object.
        /// </summary>
        /// <param name="section">The section item to select.</param>
        public void Select(SectionItem section)
        {
            if (section == null)
                return;
            var item = SECTION_Find((int)section.ID);

            if (item == null) return;
            item.IsSelected = true;
        }
        /// <summary>
        /// Deselects all selected sections in the VIZCore 3D Section Manager. 
        /// </summary>
        public void Deselect()
        {
            // This iterates a copy of the list, so selection changes made during the loop cannot
            // disturb the enumeration.
            foreach (var section in VIZCore.SectionManager.Sections.ToList())
            {
                section.IsSelected = false;
            }
        }
        /// <summary>
        /// Deletes a section from the list of sections in the GalviTec application.
        /// </summary>
        public void Delete()
        {
            // Only the selected sections are deleted. With none selected, nothing changes.
            VIZCore.SectionManager.DeleteSections(VIZCore.SectionManager.Sections.Where(s => s.IsSelected));
        }
        /// <summary>
        /// Deletes the specified section from the list of sections in the GalviTec application.
        /// </summary>
        /// <param name="id">The ID of the section to be deleted.</param>
        public void Delete(uint id)
        {
            VIZCore.SectionManager.DeleteSections(VIZCore.SectionManager.Sections.Where(s => s.ID == id));
        }
        /// <summary>
        /// Deletes a specified section from the VIZCore3D Section Manager. 
        /// </summary>
        /// <param name="section">The SectionItem to delete.</param>
        public void Delete(SectionItem section)
        {
            if (section == null)
                return;
            VIZCore.SectionManager.DeleteSections(VIZCore.SectionManager.Sections.Where(s => s.ID == section.ID));
        }
        /// <summary>
        /// Deletes the sections from the list in the VIZCore3D section manager.
        /// </summary>
        /// <param name="list">The list of section items to be deleted.</param>
        public void Delete(List<SectionItem> list)
        {
            if (list == null)
                return;
            foreach (var item in list)
            {
                // Null entries are skipped. Each remaining item is deleted by its ID.
                if (item != null)
                {
                    Delete(item.ID);
                }
            }
        }
        /// <summary>
        /// Deletes the section with the specified ID from the VIZCore3D object.
        /// </summary>
        /// <param name="ID">A list of uint IDs representing the sections to be deleted.</param>
        public void Delete(List<uint> ID)
        {
            for (int i = 0; i < ID.Count; i++)
            {
                Delete(ID[i]);
            }
        }
        /// <summary>
        /// Clears the section and all associated objects.
        /// </summary>
        /// <remarks>
        /// This method deletes the section and all objects that are related to it. It is recommended to call this method only when necessary, as it can remove all objects in the section.
        /// </remarks>
        public void Clear()
        {
            // With no core or no opened file, this does nothing.
            if (VIZCore == null || !IsFileOpenedSafe()) return;
            VIZCore.SectionManager.DeleteSections(VIZCore.SectionManager.Sections);
        }
        /// <summary>
        /// Shows all sections or hides them based on the given visibility flag.
        /// </summary>
        /// <param name="visible">True to show all sections, false to hide them.</param>
        /// <returns>A List of section IDs that were shown or hidden.</returns>
        public List<int> ShowAll(bool visible)
        {
            var sections = new List<int>();
            // Rendering is switched off while all sections change, so the view redraws once rather
            // than once per section.
            EnableRender(false);
            foreach (var current in VIZCore.SectionManager.Sections)
            {
                current.IsVisible = visible;
                // The IDs of every section are returned, whatever their previous visibility was.
                sections.Add((int)current.ID);
            }
            EnableRender(true);
            return sections;
        }
        /// <summary>
        /// Shows or hides selected sections in the GalviTec application.
        /// </summary>
        /// <param name="visible">A boolean value indicating whether to show or hide the selected sections.</param>
        public void Show(bool visible)
        {
            EnableRender(false);
            foreach (var item in VIZCore.SectionManager.Sections.Where(s => s.IsSelected))
            {
                item.IsVisible = visible;
            }
            EnableRender(true);
        }
        /// <summary>
        /// Shows or hides a specific section in the VIZCore3D viewer.
        /// </summary>
        /// <param name="id">The ID of the section to show/hide.</param>
        /// <param name="visible">True to show the section, false to hide it.</param>
        public void Show(int id, bool visible)
        {
            var section = SECTION_Find(id);

            if (section == null) return;
            section.IsVisible = visible;
        }
        /// <summary>
        /// Shows or hides a section in the VIZCore 3D environment.
        /// </summary>
        /// <param name="section">The section to show or hide.</param>
        /// <param name="visible">Specifies whether the section should be visible (true) or hidden (false).</param>
        public void Show(SectionItem section, bool visible)
        {
            section.Show(visible);
        }
        /// <summary>
        /// Shows or hides the specified sections.
        /// </summary>
        /// <param name="ids">The list of section IDs to show or hide.</param>
        /// <param name="visible">True to show the sections, false to hide them.</param>
        public void Show(List<int> ids, bool visible)
        {
            if (VIZCore == null || ids == null) return;
            // The finally block turns rendering back on even if a section update throws. IDs that
            // are not found are skipped.
            EnableRender(false);
            try
            {
                foreach (var id in ids)
                {
                    var section = SECTION_Find(id);
                    if (section == null) continue;
                    section.IsVisible = visible;
                }
            }
            finally
            {
                EnableRender(true);
            }
        }
        /// <summary>
        /// Shows or hides sections in the GalviTec application based on the given parameters.
        /// </summary>
        /// <param name="sections">A list of SectionItem objects representing the sections to be shown or hidden.</param>
        /// <param name="visible">A boolean value representing whether the sections should be shown or hidden.</param>
        public void Show(List<SectionItem> sections, bool visible)
        {
            EnableRender(false);
            foreach (var item in sections)
            {
                item.Show(visible);
            }
            EnableRender(true);
        }
        /// <summary>
        /// Enables or disables all sections in the VIZCore 3D application.
        /// </summary>
        /// <param name="enable">True to enable all sections, false to disable them.</param>
        public void EnableAll(bool enable)
        {
            EnableRender(false);
            foreach (var item in VIZCore.SectionManager.Sections)
            {
                item.IsEnabled = enable;
            }
            EnableRender(true);
        }
        /// <summary>
        /// Enable or disable selected sections in the GalviTec system.
        /// </summary>
        /// <param name="enable">True to enable the sections, false to disable them.</param>
        public void Enable(bool enable)
        {
            EnableRender(false);
            foreach (var item in VIZCore.SectionManager.Sections.Where(s => s.IsSelected))
            {
                item.IsEnabled = enable;
            }
            EnableRender(true);
        }
        /// <summary>
        /// Enables or disables a specific section by its ID.
        /// </summary>
        /// <param name="id">The ID of the section to be enabled or disabled.</param>
        /// <param name="enable">True to enable the section; false to disable it.</param>
        public void Enable(int id, bool enable)
        {
            var section = SECTION_Find(id);

            if (section == null) return;
            section.IsEnabled = enable;
        }
        /// <summary>
        /// Enables or disables the selected section item.
        /// </summary>
        /// <param name="section">The section item to be enabled or disabled.</param>
        /// <param name="enable">Specifies whether the section item should be enabled (true) or disabled (false).</param>
        public void Enable(SectionItem section, bool enable)
        {
            section.Enable(enable);
        }
        /// <summary>
        /// Enables or disables the specified sections.
        /// </summary>
        /// <param name="ids">The list of section IDs to be enabled or disabled.</param>
        /// <param name="enable">A boolean value indicating whether to enable or disable the sections.</param>
        public void Enable(List<int> ids, bool enable)
        {
            if (VIZCore == null || ids == null) return;
            // The finally block turns rendering back on even if a section update throws. IDs that
            // are not found are skipped.
            EnableRender(false);
            try
            {
                foreach (var id in ids)
                {
                    var section = SECTION_Find(id);
                    if (section == null) continue;
                    section.IsEnabled = enable;
                }
            }
            finally
            {
                EnableRender(true);
            }
        }
        /// <summary>
        /// Enables or disables a list of sections in the VIZCore3D section manager.
        /// </summary>
        /// <param name="sections">The list of sections to enable or disable.</param>
        /// <param name="enable">True to enable the sections, false to disable them.</param>
        public void Enable(List<SectionItem> sections, bool enable)
        {
            EnableRender(false);
            foreach (var item in sections)
            {
                item.Enable(enable);
            }
            EnableRender(true);
        }
        /// <summary>
        /// Inverts the direction of the sections in the GalviTec application.
        /// </summary>
        public void InvertDirection()
        {
            // Only the selected sections are flipped.
            var sections = VIZCore.SectionManager.Sections.Where(s => s.IsSelected);
            VIZCore.SectionManager.FlipSections(sections);
        }
        /// <summary>
        /// Displays or hides the handle of the transform manipulator.
        /// </summary>
        /// <param name="show">Set to true to show the handle, false to hide it.</param>
        /// <returns>A task that completes when the handle interaction ends.</returns>
        public async Task ShowHandle(bool show = true)
        {
            if (!show)
            {
                if (_currentTransformManipulator != null)
                {
                    _currentTransformManipulator.Complete();
                    _currentTransformManipulator.Dispose();
                    _currentTransformManipulator = null;
                }
                return;
            }

            // The handle goes to the first selected section. If none is selected, it goes to the
            // section that Current picks, matched back to the core object by ID.
            var section = VIZCore.SectionManager.Sections.FirstOrDefault(s => s.IsSelected) ?? (Current == null ? null : VIZCore.SectionManager.Sections.FirstOrDefault(item => Current.ID == item.ID));
            if (section == null) return;

            var transformManipulator = section.TransformInteractively();
            if (transformManipulator == null) return;
            // The manipulator is stored before the await, so ShowHandle(false) or
            // CompleteActiveHandle can end this session from elsewhere.
            _currentTransformManipulator = transformManipulator;
            OBJECT3D_TRANSFORM_ApplyManipulatorStepOptions(transformManipulator);
            try
            {
                // The start matrix and position are captured before the user drags. The
                // drag-finished event reports the start and end positions and the rotation
                // relative to this matrix.
                Matrix3D initMatrix = new Matrix3D(transformManipulator.TransformMatrix);
                Vector3D startPosition = new Vector3D(transformManipulator.Position.X,
                                                      transformManipulator.Position.Y,
                                                      transformManipulator.Position.Z);

                transformManipulator.ContextMenuOpened += (s, e) =>
                {
                    VIZCtrl.SetContextMenuTransformManipulator(transformManipulator);
                };

                // Only a Completed result raises the drag-finished event with positions and
                // rotation. Any other result raises only the plain handle-finished event.
                if (await transformManipulator.Completion == GalviTec.OperationResult.Completed)
                {
                    var endPosition = new Vector3D(transformManipulator.Position.X,
                                                    transformManipulator.Position.Y,
                                                    transformManipulator.Position.Z);
                    Matrix3D matrix = new Matrix3D(transformManipulator.TransformMatrix);
                    Vector3D vRotateDegree = matrix.GetRelativeRotation(initMatrix, matrix);

                    VIZCtrl.SHInvoke(() =>
                    {
                        OnSectionHandleDragFinishedEvent?.Invoke(this, new EventManager.SectionHandleDragFinishedEventArgs(startPosition, endPosition, vRotateDegree));
                    });
                }
                else
                {
                    FireSectionHandleFinished();
                }
                VIZCore.ViewManager.RenderViews();
            }
            finally
            {
                // The manipulator is disposed here only if this call still owns it.
                // ShowHandle(false) and CompleteActiveHandle clear the field first, so their
                // disposal is not repeated when the awaited completion resumes this method.
                if (_currentTransformManipulator == transformManipulator)
                {
                    _currentTransformManipulator = null;
                    transformManipulator.Dispose();
                }
            }
        }

        internal void CompleteActiveHandle()
        {
            if (VIZCore == null) return;
            var transformManipulator = _currentTransformManipulator;
            // The field is cleared before Complete runs. The ShowHandle call awaiting this
            // manipulator then sees a different value in its finally and does not dispose it a
            // second time.
            _currentTransformManipulator = null;
            if (transformManipulator == null) return;
            // Errors from Complete and from Dispose are each swallowed, so that Dispose is still
            // attempted when Complete fails and this teardown never throws to its caller.
            try
            {
                transformManipulator.Complete();
            }
            catch (Exception)
            {
            }
            try
            {
                transformManipulator.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This field is shared by every ShowHandleLoop call. It starts false and keeps the value
        /// left by the last session.
        /// </summary>
        bool isCancelled = false;
        /// <summary>
        /// Asynchronously runs a loop to show a transform manipulation control.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task ShowHandleLoop()
        {
            if (!VIZCore.IsFileOpened)
                return;

            if (Current == null) return;

            // Sessions repeat while each one ends Completed, so the handle reappears after every
            // finished drag. The first session that ends any other way stops the loop.
            do
            {
                // The section is looked up again by Current's ID on each pass, because Current is
                // recomputed from the live section list every time it is read.
                var section = SECTION_Find(Current.ID);

                if (section == null) return;
                Matrix3D initMatrix;
                using (var transformManipulator = section.TransformInteractively())
                {
                    // A section that gives no manipulator ends the loop at once, without raising
                    // either finished event.
                    if (transformManipulator == null)
                        break;

                    OBJECT3D_TRANSFORM_ApplyManipulatorStepOptions(transformManipulator);
                    initMatrix = new Matrix3D(transformManipulator.TransformMatrix);

                    Vector3D startPosition = new Vector3D(transformManipulator.Position.X,
                        transformManipulator.Position.Y,
                        transformManipulator.Position.Z);

                    transformManipulator.ContextMenuOpened += (s, e) =>
                    {
                        VIZCtrl.SetContextMenuTransformManipulator(transformManipulator);
                    };


                    var result = await transformManipulator.Completion;

                    if (result == GalviTec.OperationResult.Completed)
                    {

                        Vector3D endPosition = new Vector3D(transformManipulator.Position.X,
                                                   transformManipulator.Position.Y,
                                                   transformManipulator.Position.Z);
                        Matrix3D matrix = new Matrix3D(transformManipulator.TransformMatrix);
                        Vector3D vRotateDegree = matrix.GetRelativeRotation(initMatrix, matrix);

                        VIZCtrl.SHInvoke(() =>
                        {
                            OnSectionHandleDragFinishedEvent?.Invoke(this, new EventManager.SectionHandleDragFinishedEventArgs(startPosition, endPosition, vRotateDegree));
                        });
                        isCancelled = false;
                    }
                    else
                    {
                        FireSectionHandleFinished();
                        isCancelled = true;
                    }

                    // This yields once before the using block disposes the manipulator and the
                    // next session starts.
                    await Task.Delay(1);
                }
            } while (isCancelled == false);
        }
        /// <summary>
        /// Aligns the selected sections to a specific plane direction.
        /// </summary>
        /// <param name="type">The plane direction to align the selected sections to.</param>
        public void Align(SectionPlaneDirectionType type)
        {
            // Only the eight listed directions are mapped. Any other value leaves the selected
            // sections unchanged.
            switch (type)
            {
                case SectionPlaneDirectionType.XPlus:
                    Align(SectionDirection.XPlus);
                    break;
                case SectionPlaneDirectionType.XMinus:
                    Align(SectionDirection.XMinus);
                    break;
                case SectionPlaneDirectionType.YPlus:
                    Align(SectionDirection.YPlus);
                    break;
                case SectionPlaneDirectionType.YMinus:
                    Align(SectionDirection.YMinus);
                    break;
                case SectionPlaneDirectionType.ZPlus:
                    Align(SectionDirection.ZPlus);
                    break;
                case SectionPlaneDirectionType.ZMinus:
                    Align(SectionDirection.ZMinus);
                    break;
                case SectionPlaneDirectionType.InBox:
                    Align(SectionDirection.InBox);
                    break;
                case SectionPlaneDirectionType.OutBox:
                    Align(SectionDirection.OutBox);
                    break;
            }
        }
        /// <summary>
        /// Sets the size of a section box in the VIZCore3D environment.
        /// </summary>
        /// <param name="id">The ID of the section box.</param>
        /// <param name="center">The center position of the section box.</param>
        internal void SetBoxSize(uint id,Vertex3D center)
        {
            var section = FromID(id);
            if(section == null) return;
            // Only sections reported as SECTION_BOX are re-centred here.
            if (section.SectionType != SectionTypes.SECTION_BOX) return;
            
                // The box keeps its current lengths and is only re-centred. Example: lengths 10,
                // 20, 30 about centre (0,0,0) give min (-5,-10,-15) and max (5,10,15).
                var boundBox = section.BoundBox;
                float lengthX = boundBox.LengthX;
                float lengthY = boundBox.LengthY;
                float lengthZ = boundBox.LengthZ;
                var bBox = new BoundBox3D(center, lengthX, lengthY, lengthZ);
                SetBoxSize(id, bBox.GetVertexMin(), bBox.GetVertexMax());
        }
        /// <summary>
        /// Sets the size of an inbox section.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="min">The minimum vertex of the inbox section.</param>
        /// <param name="max">The maximum vertex of the inbox section.</param>
        /// <remarks>
        /// This method adjusts the size of an inbox section by offsetting each plane's position.
        ///  
        /// Example: 
        ///  section.SetBoxSize(0, new Vertex3D(0, 0, 0), new Vertex3D(100, 100, 100));
        /// 
        /// </remarks>
        public void SetBoxSize(uint id, Vertex3D min, Vertex3D max)
        {
            var section = SECTION_Find(id);

            if (section == null || section.Type == SectionType.Plane || section.Faces.Count < 6)
            {
                // 인박스가 아님
                return;
            }


            var center = new Vector3((float)(min.X + max.X) / 2, (float)(min.Y + max.Y) / 2, (float)(min.Z + max.Z) / 2);
            // Math.Abs lets min and max arrive in either order on any axis, since only the
            // half-span is kept. For example, X from 100 down to 0 still gives 50.
            double lengthX = Math.Abs(max.X - min.X) / 2;
            double lengthY = Math.Abs(max.Y - min.Y) / 2;
            double lengthZ = Math.Abs(max.Z - min.Z) / 2;
            // All target positions are worked out from the face normals before any face moves, so
            // that moving one face cannot change the input used for the next.
            Vector3[] faceofSet = new Vector3[section.Faces.Count];
            for (int i = 0; i < section.Faces.Count; i++)
            {


                var norm = section.Faces[i].Normal;

                double nx = Math.Abs(norm.X);
                double ny = Math.Abs(norm.Y);
                double nz = Math.Abs(norm.Z);

                double offset = 0;

                // The largest absolute normal component picks the axis, so a tilted face still
                // takes one half-length. Ties go to X first, then Y; for example (0.7,0.7,0)
                // counts as an X face.
                if (nx >= ny && nx >= nz) // X 평면
                    offset = lengthX;
                else if (ny >= nx && ny >= nz) // Y 평면
                    offset = lengthY;
                else // Z 평면
                    offset = lengthZ;


                // Each face is pushed out from the centre against its normal by the half-length of
                // the axis its normal most points along. Example: min (0,0,0) and max
                // (100,100,100) give centre (50,50,50) and half-lengths of 50, so a face with
                // normal (-1,0,0) lands at (100,50,50) and one with normal (1,0,0) at (0,50,50).
                faceofSet[i] = new Vector3(center.X - norm.X * (float)offset, center.Y - norm.Y * (float)offset, center.Z - norm.Z * (float)offset);
            }

            // Rendering stays locked while the faces move one by one, so no frame shows a
            // half-resized box. The finally block unlocks it even if a face update throws.
            VIZCore.ViewManager.View.LockRender();
            try
            {
                for (int i = 0; i < section.Faces.Count; i++)
                {
                    var face = faceofSet[i];
                    // SetBoxPlaneSize ignores any section without exactly six faces, so only a
                    // six-face box is actually changed here.
                    SetBoxPlaneSize(id, i, new Vector3D(face.X, face.Y, face.Z));
                }
            }
            finally
            {
                VIZCore.ViewManager.View.UnlockRender();
            }

        }
        public void SetBoxSize(uint id, BoundBox3D boundBox)
        {
            SetBoxSize(id, boundBox.GetVertexMin(), boundBox.GetVertexMax());
        }
        /// <summary>
        /// Sets the size of a plane within a specified section box.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="subId">The ID of the plane within the box.</param>
        /// <param name="position">The new position of the plane.</param>
        /// <remarks>
        /// This method adjusts the position of a specific plane within an inbox section, 
        /// allowing you to modify the size of that plane. 
        /// 
        /// <para>
        /// For example, you can use this method to change the position of one of the faces of an inbox. 
        /// </para>
        /// </remarks>
        public void SetBoxPlaneSize(uint id, int subId, Vector3D position)
        {
            var section = SECTION_Find(id);
            if (section == null || section.Type == SectionType.Plane) return;

            // Only a box with exactly six faces is changed. Any other face count returns without
            // effect, as does a plane.
            if (section.Faces.Count != 6)
            {
                return;
            }

            // subId indexes Faces directly, so it must be 0 to 5.
            var face = section.Faces[subId];


            face.Position = new Vector3(position.X, position.Y, position.Z);
        }
        public void SetBoxPlaneSize(uint id, int subId, float offset)
        {
            var section = SECTION_Find(id);

            if (section == null || section.Type == SectionType.Plane) return;

            if (section.Faces.Count != 6)
            {
                return;
            }

            var face = section.Faces[subId];
            Vector3 faceNormal = face.Normal;
            Vector3 facePosition = face.Position;

            double nx = Math.Abs(faceNormal.X);
            double ny = Math.Abs(faceNormal.Y);
            double nz = Math.Abs(faceNormal.Z);

            // The new value replaces the face's coordinate on its dominant normal axis outright
            // and keeps the other two coordinates. For example, with normal (0,0.9,0.1) and
            // position (5,5,5), an offset of 20 gives (5,20,5).
            if(nx >= ny && nx >= nz)
                face.Position = new Vector3(offset, facePosition.Y, facePosition.Z);
            else if (ny >= nx && ny >= nz)
                face.Position = new Vector3(facePosition.X, offset, facePosition.Z);
            else
                face.Position = new Vector3(facePosition.X, facePosition.Y, offset);
        }
        /// <summary>
        /// Sets the position of a section in 3D space.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="position">The new position of the section.</param>
        public void SetCenter(uint id, float position) {
            // -1 is the subId that addresses the single face of a plane section.
            SetCenter(id, -1,position);
        }
        /// <summary>
        /// Sets the center of a plane section to a specified target position.
        /// </summary>
        /// <param name="id">The ID of the section to set the center.</param>
        /// <param name="targetCenter">The target position for the center.</param>
        /// <remarks>
        /// This method adjusts the center of a section by using the transform manipulator.
        /// It first sets the rotation to disabled, then updates the position to the specified target center, and finally completes the transformation.
        /// </remarks>
        public void SetCenter(uint id, Vector3D targetCenter)
        {
            var section = SECTION_Find(id);
            if (section == null || section.Type != SectionType.Plane) return;
            VIZCore.ViewManager.View.LockRender();

            var transformManipulator = section.TransformInteractively();
            // Rendering is unlocked on this early return as well, so a missing or invalid
            // manipulator does not leave the view locked.
            if (transformManipulator == null || !transformManipulator.IsValid)
            {
                VIZCore.ViewManager.View.UnlockRender();
                return;
            }
            // Rotation is turned off so that setting Position moves the plane without turning it.
            // Complete then applies the move.
            transformManipulator.IsRotationEnabled = false;

            transformManipulator.Position = new Vector3(targetCenter.X, targetCenter.Y, targetCenter.Z);
            transformManipulator.Complete();


            VIZCore.ViewManager.View.UnlockRender();
        }

        /// <summary>
        /// Sets the position of a section in the VIZCore 3D system.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="subId">The sub ID of the section.</param>
        /// <param name="position">The new position of the section.</param>
        public void SetCenter(uint id, int subId, float position)
        {
            var section = SECTION_Find(id);

            if (section == null) return;


            // For a plane, subId -1 selects its only face, and the section's direction decides
            // which coordinate is replaced. Other directions leave the face as it was.
            if (section.Type == SectionType.Plane && subId == -1)
            {

                if (section.Faces.Count == 0) return;

                var currentPos = section.Faces[0].Position;

                if (section.Direction == SectionDirection.XPlus || section.Direction == SectionDirection.XMinus)
                    section.Faces[0].Position = new Vector3(position, currentPos.Y, currentPos.Z);
                else if (section.Direction == SectionDirection.YPlus || section.Direction == SectionDirection.YMinus)
                    section.Faces[0].Position = new Vector3(currentPos.X, position, currentPos.Z);
                else if (section.Direction == SectionDirection.ZPlus || section.Direction == SectionDirection.ZMinus)
                    section.Faces[0].Position = new Vector3(currentPos.X, currentPos.Y, position);
            }
            else if (section.Type == SectionType.Box && subId >= 0 && subId < 6)
            {
               
                if (section.Faces.Count <= subId) return;

                var currentPos = section.Faces[subId].Position;

                // Box faces are treated as pairs per axis: faces 0 and 1 take X, 2 and 3 take Y,
                // and 4 and 5 take Z.
                if (subId == 0 || subId == 1)
                {
                    section.Faces[subId].Position = new Vector3(position, currentPos.Y, currentPos.Z);
                }
                else if (subId == 2 || subId == 3)
                {
                    section.Faces[subId].Position = new Vector3(currentPos.X, position, currentPos.Z);
                }
                else
                {
                    section.Faces[subId].Position = new Vector3(currentPos.X, currentPos.Y, position);
                }
            }

        }/// <summary>
        /// Sets the position of a section in VIZCore 3D.
        /// </summary>
        /// <param name="id">The unique identifier for the section.</param>
        /// <param name="position">The desired position for the section.</param>
        public void SetSectionPosition(uint id, Vector3D position)
        {
            var section = SECTION_Find(id);

            if (section == null) return;
            if (section.Type != SectionType.Plane) return;

            if (section.Faces.Count == 0) return;
            var pos = new Vector3(position.X, position.Y, position.Z);
            section.Faces[0].Position = pos;
        } 
        /// <summary>
        /// Sets the direction of a section.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="direction">The direction of the section.</param>
        public void SetSectionDirection(uint id, SectionPlaneDirectionType direction) {
            var section = SECTION_Find(id);

            if (section == null) return;
            if (section.Type != SectionType.Plane) return;

            if (section.Faces.Count == 0) return;
            List<Section> sections = new List<Section>();
            sections.Add(section);
            // This cast relies on both direction enums sharing numeric values, whereas
            // Align(SectionPlaneDirectionType) maps them by name.
            VIZCore.SectionManager.SetSectionsDirection(sections, (SectionDirection)direction);
        }
        /// <summary>
        /// Sets the center of an IN_BOX section in VIZCore3D to a specific position.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="targetCenter">The target position for the center of the section.</param>
        public void SetBoxCenter(uint id, Vector3D targetCenter)
        {
            var section = SECTION_Find(id);

            // Plane sections and boxes with fewer than six faces are left unchanged.
            if (section == null || section.Type == SectionType.Plane || section.Faces.Count < 6) return;

            float currentCenterX = 0f, currentCenterY = 0f, currentCenterZ = 0f;

            foreach (var face in section.Faces)
            {
                currentCenterX += face.Position.X;
                currentCenterY += face.Position.Y;
                currentCenterZ += face.Position.Z;
            }

            // The box centre is taken as the mean of the six face positions. With faces at
            // (0,50,50), (100,50,50), (50,0,50), (50,100,50), (50,50,0) and (50,50,100) this gives
            // (50,50,50).
            currentCenterX /= section.Faces.Count;
            currentCenterY /= section.Faces.Count;
            currentCenterZ /= section.Faces.Count;

            // One offset moves every face by the same amount, so the box keeps its size. Example:
            // a target of (60,50,50) from a centre of (50,50,50) adds (10,0,0) to each face.
            float offsetX = targetCenter.X - currentCenterX;
            float offsetY = targetCenter.Y - currentCenterY;
            float offsetZ = targetCenter.Z - currentCenterZ;

            VIZCore.ViewManager.View.LockRender();
            for (int i = 0; i < section.Faces.Count; i++)
            {
                var face = section.Faces[i];
                face.Position = new Vector3(face.Position.X + offsetX, face.Position.Y + offsetY, face.Position.Z + offsetZ);
            }
            VIZCore.ViewManager.View.UnlockRender();
        }

        /// <summary>
        /// Gets the center of the specified section or subsection.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="subId">The subsection ID of the section. Use -1 to get the center of the whole section.</param>
        /// <returns>
        /// A <see cref="Vertex3D"/> object representing the center of the section or subsection.
        /// If the section does not exist, an empty <see cref="Vertex3D"/> object is returned.
        /// </returns>
        public Vertex3D GetCenter(uint id, int subId)
        {

            var section = SECTION_Find(id);


            // An unknown ID, a box subId outside 0 to 5, or a plane subId other than -1 all yield
            // (0,0,0), so a zero result is ambiguous.
            var center = new Vertex3D(0, 0, 0);
            if (section == null) return center;

            if (section.Type == SectionType.Plane && subId == -1)
            {
                var item = section.Faces[0];
                center = new Vertex3D(item.Position);
            }
            else if (section.Type == SectionType.Box && subId < 6)
            {
                SectionFace face;
                switch (subId)
                {
                    case 0:
                        face = section.Faces[0];
                        break;
                    case 1:
                        face = section.Faces[1];
                        break;
                    case 2:
                        face = section.Faces[2];
                        break;
                    case 3:
                        face = section.Faces[3];
                        break;
                    case 4:
                        face = section.Faces[4];
                        break;
                    case 5:
                        face = section.Faces[5];
                        break;
                    default:
                        return new Vertex3D(0, 0, 0);
                }
                center = new Vertex3D(face.Position);
            }


            return center;
        }
        /// <summary>
        /// Exports the 3D section data to a JSON file.
        /// </summary>
        /// <param name="path">The path of the JSON file to export.</param>
        /// <returns>True if the export is successful, false otherwise.</returns>
        public bool ExportJson(string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            // The extension is compared in upper case, so ".json", ".Json" and ".JSON" are all
            // accepted.
            if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON"))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }

            var _Result = VIZCore.SectionManager.Export(path);
            // LastOperationResult is set on every return path, so callers can read
            // LastOperationStatus after either outcome.
            LastOperationResult = _Result ? OperationResult.Success : OperationResult.ExportFailed;
            return _Result;
        }
        /// <summary>
        /// Imports a JSON file containing section data.
        /// </summary>
        /// <param name="path">The path of the JSON file to be imported.</param>
        /// <returns>True if the import is successful, false otherwise.</returns>
        public bool ImportJson(string path)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            if (string.IsNullOrEmpty(path))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            // The existence check comes before the extension check, so a missing file reports
            // FileNotFound even when its extension is wrong.
            if (!System.IO.File.Exists(path))
            {
                LastOperationResult = OperationResult.FileNotFound;
                return false;
            }
            if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON"))
            {
                LastOperationResult = OperationResult.InvalidArgument;
                return false;
            }
            var _Result = VIZCore.SectionManager.Import(path);
            LastOperationResult = _Result ? OperationResult.Success : OperationResult.ImportFailed;
            return _Result;
        }
        /// <summary>
        /// Builds a JSON document from the current sections in the VIZCore3D environment.
        /// </summary>
        /// <returns>The JSON document containing the section data.</returns>
        public string ToJson()
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return null;
            }
            OperationResult _Result;
            // The string goes through ExportJson, so it gets the same checks and result codes as a
            // file export.
            var json = JsonRoundTrip.ExportToString(ExportJson, out _Result);
            LastOperationResult = _Result;
            return json;
        }
        /// <summary>
        /// Loads sections from a JSON document into the VIZCore3D application.
        /// </summary>
        /// <param name="json">The JSON document to convert.</param>
        /// <returns>True if the conversion is successful; otherwise, false.</returns>
        public bool FromJson(string json)
        {
            if (VIZCore == null)
            {
                LastOperationResult = OperationResult.NotInitialized;
                return false;
            }
            OperationResult _Result;
            // The string goes through ImportJson, so it gets the same checks and result codes as a
            // file import.
            bool bResult = JsonRoundTrip.ImportFromString(json, ImportJson,out _Result);
            LastOperationResult = _Result;
            return bResult;
        }
        /// <summary>
        /// Enables or disables the specified sections in the VIZCore3D viewer.
        /// </summary>
        /// <param name="sections">The collection of sections to enable or disable.</param>
        /// <param name="enable">True to enable the sections; false to disable them.</param>
        public void EnableSections(IEnumerable<SectionItem> sections, bool enable)
        {
            if (sections == null) return;
            var ids = sections.Select(s => s.ID).ToList();
            var _Sections = VIZCore.SectionManager.Sections.Where(s => ids.Contains(s.ID)).ToList();
            VIZCore.SectionManager.EnableSections(_Sections, enable);
        }

        /// <summary>
        /// Retrieves the SectionControl associated with the GalviTec object.
        /// </summary>
        /// <returns>The SectionControl associated with the GalviTec object.</returns>
        public SectionControl GetSectionControl() { 
            // A new control is created on each call, bound to this manager.
            return new SectionControl(VIZCore,this);
        }

        /// <summary>
        /// Enables or disables the ability to display transform manipulator dialogs.
        /// </summary>
        /// <param name="dialog">The delegate used to display the transform manipulator dialog.</param>
        /// <param name="enable">True to enable the transform manipulator dialog, false to disable it.</param>
        public void EnableTransformManipulatorDialog(Func<Form> dialog, bool enable = true)
        {
            // A null factory returns early, leaving the menu setting unchanged.
            if (dialog == null) return;
            VIZCtrl.ShowContextMenuTransformMainpulatorDialog(enable);
            VIZCtrl.AssignContextMenuTransformMainpulatorDialog(dialog);
        }
        /// <summary>
        /// Displays the section dialog in non-modal mode. 
        /// The dialog window is not a child window of the current window, allowing user interaction with both windows simultaneously.
        /// </summary>
        public void ShowSectionDialog()
        {
            DialogHelper.ShowModeless(ref _SectionDialog, null, () =>
            {
                var sd = new SectionDialog(this);
                // The close handler clears _SectionDialog, so the dialog is created only when no
                // open one is held.
                sd.FormClosed += SectionDialog_FormClosed;
                return sd;
            });
        }

        /// <summary>
        /// Gets the style information for the GalviTec library.
        /// </summary>
        /// <remarks>
        /// This method retrieves the style information from the GalviTec library and returns it as a <see cref="SectionStyle"/> object.
        /// </remarks>
        /// <returns>
        /// The <see cref="SectionStyle"/> object representing the style information from the GalviTec library.
        /// </returns>
        public SectionStyle GetStyle()
        { 
            // A new style object is read from the core on each call.
            return new SectionStyle(VIZCore);
        }
        /// <summary>
        /// Sets the section style of the VIZ3DX object.
        /// </summary>
        /// <param name="style">The style to be set.</param>
        public void SetStyle(SectionStyle style)
        {
            // The style is bound to this manager's core before it is applied, whatever core it was
            // created with.
            style.VIZCore = VIZCore;
            style._ID = 0;
            style.SetStyle();
        }
        #endregion
    }
}
