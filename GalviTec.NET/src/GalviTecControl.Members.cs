/*
 * Builds and wires a WinForms user control that hosts a 3D view, its side panels, toolbars or a
 * ribbon, and owner-form teardown. SetControl runs first: it creates the core control and
 * managers, puts the main view into the left view panel, and docks each panel control into its tab
 * page before calling Initialize on the panels. InitEvent runs later, once, and subscribes this
 * control's handlers to the core managers' events and to the main view's key and mouse events.
 * Toolbar calls look a toolbar up by kind through ToolbarMap. In ribbon mode they also read or
 * switch the ribbon tab whose spec names that toolbar as its source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Controls.Ribbon;
using GalviTec.NET.Data;
using GalviTec.NET.Event;
using GalviTec.NET.Utility;

namespace GalviTec.NET
{
    using Manager;
    public partial class GalviTecControl : UserControl
    {
        #region Layout Constants
        // Width of the docking snap strip at each side; toolbar rows step 25 px from 0 to 300.
        private const int SnapWidth = 150;
        // Minimum pane size of an inner dock split; also 100 % for the progress slots.
        private const int InnerPanelMinSize = 100;
        // Starting width of the model tree and attribute panels (minimum is 100 less).
        private const int DefaultPanelWidth = 350;
        // Width a dock zone is widened to before two panels are stacked side by side.
        private const int StackVerticalMinZoneWidth = 300;
        // Name suffix of the trailing ribbon group that takes a toolbar's unclaimed items.
        private const string OthersGroupSuffix = ".others";

        /// <summary>
        /// Win32 message that turns a window's repainting off (wParam zero) or on (wParam nonzero);
        /// it is sent through the SendMessage import below.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Plain user32 SendMessage: it delivers the message synchronously to the window's
        /// procedure and returns that procedure's result.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region Events
        /// <summary>Raised once, after the core, the licence and the settings are ready.</summary>
        public event EventManager.InitializedGalviTecEventHandler InitializedGalviTec;

        /// <summary>Key pressed in the 3D view.</summary>
        public event EventManager.ViewKeyDownEventHandler OnGalviTecKeyDown;

        /// <summary>Key released in the 3D view.</summary>
        public event EventManager.ViewKeyUpEventHandler OnGalviTecKeyUp;
        #endregion

        #region State
        // Every tab page is on its tab control when the designer has run.
        private bool _tabModelTreeEnabled = true;
        private bool _tabPmiEnabled = true;
        private bool _tabSelectionBoxEnabled = true;
        private bool _tabZoneEnabled = true;
        private bool _tabEffectEnabled = true;
        private bool _tabObserverEnabled = true;
        private bool _tabEnvironmentEnabled = true;
        private bool _tabGenericDataEnabled = true;
        private bool _tabNodePropertyEnabled = true;
        private bool _tabNodeAttributeEnabled = true;
        private bool _tabAttributeTreeEnabled = true;

        // Toolbars placed explicitly (settings or a drag) and the panel/row/column of each toolbar.
        private readonly HashSet<ToolStrip> _ToolbarExplicitLayout = new HashSet<ToolStrip>();
        /// <summary>
        /// Keys are toolbar object references, so a toolbar instance created later would not match
        /// an existing entry.
        /// </summary>
        private readonly Dictionary<ToolStrip, (ToolStripPanel panel, int row, int col)> _ToolbarLayoutModel = new Dictionary<ToolStrip, (ToolStripPanel panel, int row, int col)>();

        // Selected nodes in selection order: parallel key/group lists and a key lookup.
        private readonly List<long> _selectedNodeOrderKeys = new List<long>();
        private readonly Dictionary<long, GalviTec.Node> _selectedNodeByKey = new Dictionary<long, GalviTec.Node>();
        /// <summary>
        /// Index-aligned with _selectedNodeOrderKeys: entry i here is the group of key i, so an
        /// insert or removal must touch both lists at the same index.
        /// </summary>
        private readonly List<int> _selectedNodeOrderGroups = new List<int>();

        // Main 3D view and the three sub views (slots 0..2).
        internal ViewControl ViewCtrl;
        /// <summary>
        /// Pre-filled with three nulls so slots 0..2 can be assigned by index; indexing an empty
        /// list would throw, and Add would make a fourth slot.
        /// </summary>
        private readonly List<GalviTec.View> SubViews = new List<GalviTec.View> { null, null, null };
        /// <summary>
        /// Same slot numbering as SubViews: slot i holds the control for SubViews[i].
        /// </summary>
        private readonly List<ViewControl> SubViewCtrls = new List<ViewControl> { null, null, null };

        internal NoteControl NoteCtrl;
        internal DecalControl DecalCtrl;
        internal NodeAttributeTreeControl NodeAttributeTreeCtrl;

        /// <summary>
        /// Null until the ribbon is built; RibbonCtrl returns this field as is, so callers can get
        /// null.
        /// </summary>
        private RibbonControl _ribbon;
        /// <summary>
        /// Theme held while no ribbon exists; CurrentRibbonTheme returns it whenever _ribbon is
        /// null.
        /// </summary>
        private RibbonTheme _ribbonInitTheme = RibbonTheme.Light;
        internal RibbonControl RibbonCtrl { get { return _ribbon; } }

        /// <summary>
        /// Nullable, so it can hold no engine at all as well as any RecordingEngine value.
        /// </summary>
        private RecordingEngine? _activeRecordingEngine;
        private SettingItems _inputDefaultSnapshot;
        /// <summary>
        /// Form whose FormClosing carries OwnerForm_FormClosing; only AttachOwnerFormClosing sets
        /// it and DetachOwnerFormClosing clears it.
        /// </summary>
        private Form _ownerForm;

        /// <summary>Factory of the dialog shown by the transform manipulator's context menu.</summary>
        internal Func<Form> customTransformManipulatorDialog;

        /// <summary>Image used as the cursor while something is dragged over the control.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image CustomCursorImage { get; set; }

        /// <summary>Whether GalviTecControl_Load applies the saved UserSetting.ini.</summary>
        [DefaultValue(true)]
        public bool LoadSavedSettingOnStartup { get; set; } = true;

        /// <summary>Whether the view is covered until the first render after initialization.</summary>
        [DefaultValue(true)]
        public bool SuppressRedrawUntilInitialized { get; set; } = true;

        // Toolbar of each ToolbarKind.
        private Dictionary<ToolbarKind, ToolStrip> ToolbarMap
        {
            // Builds a new dictionary on every get, so each lookup allocates and reads the toolbar
            // fields as they are at that moment.
            get
            {
                // A toolbar field that is still null becomes a null value, which is why every
                // caller checks toolbar == null after TryGetValue.
                return new Dictionary<ToolbarKind, ToolStrip>
                {
                    { ToolbarKind.Main, toolbarHome },
                    { ToolbarKind.Snapshot, toolbarSnapshot },
                    { ToolbarKind.Note, toolbarNote },
                    { ToolbarKind.Measure, toolbarMeasure },
                    { ToolbarKind.Section, toolbarSection },
                    { ToolbarKind.Decal, toolbarDecal },
                    { ToolbarKind.Primitive, toolbarPrimitive },
                    { ToolbarKind.SelectionBox, toolbarSelectionBox },
                    { ToolbarKind.Zone, toolbarZone },
                    { ToolbarKind.Effect, toolbarEffect },
                    { ToolbarKind.Observer, toolbarObserver },
                };
            }
        }
        #endregion

        #region Start-up
        /// <summary>
        /// Creates the core control (and with it the Core), every manager including the licence
        /// one, the main view in the left view panel and the panel controls of the tab pages.
        /// Returns false when any step fails.
        /// </summary>
        private bool SetControl()
        {
            // Any exception in the steps below ends in the catch; steps that ran before the
            // failure are not undone, so a partly built control can remain.
            try
            {
                // The core control comes first: ViewCtrl.Initialize below reads
                // CoreCtrl.VIZCore.ViewManager.View, which exists only after this.
                CoreCtrl = new CoreControl(this);
                CoreCtrl.SetManager();
                // The print and shortcut managers are created after the core's own managers have
                // been set.
                Print = new PrintManager(this);
                Shortcuts = new ShortcutManager(this);

                ViewCtrl = new ViewControl(this);
                ViewCtrl.Dock = DockStyle.Fill;
                ViewCtrl.Initialize(CoreCtrl.VIZCore.ViewManager.View);
                splitLeftViews.Panel1.Controls.Add(ViewCtrl);
                // With Dock.Fill, WinForms docks controls in reverse z-order, so bringing the view
                // to the front lets it fill whatever space the panel's other docked children
                // leave.
                ViewCtrl.BringToFront();
                ApplyChromeTheme(ViewCtrl);
                // Registers only the children ViewCtrl has at this moment; a control added under
                // it later needs this call again to receive drops.
                RegisterDropTargetsRecursive(ViewCtrl);

                // AddPanelControl returns the same instance typed as T, so each field is assigned
                // its concrete panel type in one expression.
                ModelTreeCtrl = AddPanelControl(tabPageSceneTree, new ModelTreeControl(this));
                SnapshotCtrl = AddPanelControl(tabPageSnapshot, new SnapshotControl(this));
                NoteCtrl = AddPanelControl(tabPageNote, new NoteControl(this));
                MeasureCtrl = AddPanelControl(tabPageMeasure, new MeasureControl(this));
                SectionCtrl = AddPanelControl(tabPageSection, new SectionControl(this));
                DecalCtrl = AddPanelControl(tabPageDecal, new DecalControl(this));
                SelectionBoxCtrl = AddPanelControl(tabPageSelectionBox, new SelectionBoxControl(this));
                ZoneCtrl = AddPanelControl(tabPageZone, new ZoneControl(this));
                EffectCtrl = AddPanelControl(tabPageEffect, new EffectControl(this));
                ObserverCtrl = AddPanelControl(tabPageObserver, new ObserverControl(this));

                // Attribute-side pages: node property, attribute, attribute tree, node group,
                // projection and PMI panels.
                NodePropertyCtrl = AddPanelControl(tabPageNodeProperty, new NodePropertyControl(this));
                UDACtrl = AddPanelControl(tabPageNodeAttribute, new UDAControl(this));
                NodeAttributeTreeCtrl = AddPanelControl(tabPageAttributeTree, new NodeAttributeTreeControl(this));
                NodeGroupCtrl = AddPanelControl(tabPageNodeGroup, new NodeGroupControl(this));
                ProjectionCtrl = AddPanelControl(tabPageProjection, new ProjectionControl(this));
                PmiCtrl = AddPanelControl(tabPagePmi, new PmiTreeControl(this));

                // The main tab fields are the designer pages; the show/hide code finds them by
                // their page names ("tabPageSnapshot", ...).
                tabSnapshot = tabPageSnapshot;
                // These assignments only alias the designer pages; no new page is created for
                // them.
                tabNote = tabPageNote;
                tabMeasure = tabPageMeasure;
                tabSection = tabPageSection;
                tabDecal = tabPageDecal;
                tabSelectionBox = tabPageSelectionBox;
                tabZone = tabPageZone;
                tabEffect = tabPageEffect;
                tabObserver = tabPageObserver;

                // Environment and generic data pages join tabControlAttribute when shown; an enabled page is shown here.
                tabEnvironment = new TabPage { Name = "tabPageEnvironment", Text = "환경", Padding = new Padding(3) };
                EnvironmentCtrl = AddPanelControl(tabEnvironment, new EnvironmentControl(this));
                tabGenericData = new TabPage { Name = "tabPageGenericData", Text = "Generic", Padding = new Padding(3) };
                GenericDataCtrl = AddPanelControl(tabGenericData, new GenericDataControl(this));
                // Both enabled flags start true, so both pages are added to tabControlAttribute
                // here.
                ShowEnvironmentTab(); ShowGenericDataTab();

                // Each panel makes its manager (the model tree's is ctrl.ModelTree) and wires its events.
                ModelTreeCtrl.Initialize(); SnapshotCtrl.Initialize(); MeasureCtrl.Initialize(); SectionCtrl.Initialize();
                SelectionBoxCtrl.Initialize(); ZoneCtrl.Initialize(); EffectCtrl.Initialize(); ObserverCtrl.Initialize();
                NodePropertyCtrl.Initialize(); UDACtrl.Initialize(); NodeGroupCtrl.Initialize(); ProjectionCtrl.Initialize();
                PmiCtrl.Initialize(); EnvironmentCtrl.Initialize(); GenericDataCtrl.Initialize();

                // Runs after all attribute pages exist and the environment and generic pages have
                // been shown.
                SetTabControlAttribute();
                // A second successful SetControl would add this handler a second time, because C#
                // events keep duplicate subscriptions.
                Language.LanguageCodeChanged += Language_LanguageCodeChanged;
                // FindForm returns null while the control is not yet on a form; then no closing
                // handler is attached until AttachOwnerFormClosing is called again.
                AttachOwnerFormClosing();
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the caller learns of the failure solely
                // from the false result.
                MessageBox.Show(ex.Message, "GalviTec.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Docks the control to fill the page, adds it to the page and hands back the same
        /// instance.
        /// </summary>
        private static T AddPanelControl<T>(TabPage page, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Connects the core's events to the handlers of this control. Called once from
        /// GalviTecControl_Load after the settings batch has been applied.
        /// </summary>
        private void InitEvent()
        {
            // Each subscription below uses +=, so a second InitEvent call would make every handler
            // run twice per event.
            Core core = CoreCtrl.VIZCore;

            core.Scene.Created += VIZCore_OnCreated;
            core.Scene.Deleted += VIZCore_OnDeleted;
            core.Scene.VisibilityChanged += VIZCore_OnVisibilityChanged;
            core.Scene.SelectionChanged += VIZCore_OnSelectionChanged;
            core.Scene.ColorChanged += VIZCore_OnColorChanged;
            core.Scene.AlphaChanged += VIZCore_OnAlphaChanged;
            core.Scene.Transformed += VIZCore_OnTransformed;
            core.SceneTree.ContextMenuOpened += VIZCore_OnModelTreeContextMenuOpenedEvent;

            core.ViewManager.ViewActiveChanged += VIZCore_OnViewActiveChanged;
            // Bound to the view object ViewManager.View returns at this call; a different view
            // object returned later would not carry this handler.
            core.ViewManager.View.ContextMenuOpened += VIZCore_OnViewContextMenuOpenedEvent;

            core.NoteManager.Created += VIZCore_OnNoteCreated;
            core.NoteManager.Deleted += VIZCore_OnNoteDeleted;
            core.NoteManager.Moved += VIZCore_OnNoteMoved;
            core.NoteManager.VisibilityChanged += VIZCore_OnNoteVisibilityChanged;
            core.NoteManager.SelectionChanged += VIZCore_OnNoteSelectionChanged;

            core.MeasureManager.Created += VIZCore_OnMeasureCreated;
            core.MeasureManager.Deleted += VIZCore_OnMeasureDleted;
            core.MeasureManager.Moved += VIZCore_OnMeasureMoved;
            core.MeasureManager.VisibilityChanged += VIZCore_OnMeasureVisibilityChanged;
            core.MeasureManager.SelectionChanged += VIZCore_OnMeasureSelectionChanged;
            core.MeasureManager.Converting += VIZCore_OnMeasureConverting;

            core.SectionManager.Created += VIZCore_OnSectionCreated;
            core.SectionManager.Deleted += VIZCore_OnSectionDeleted;
            core.SectionManager.EnabledChanged += VIZCore_OnSectionEnabledChanged;
            core.SectionManager.VisibilityChanged += VIZCore_OnSectionVisibilityChanged;
            core.SectionManager.SelectionChanged += VIZCore_OnSectionSelectionChanged;
            core.SectionManager.Moved += VIZCore_OnSectionMoved;
            core.SectionManager.Flipped += VIZCore_OnSectionFlipped;
            core.SectionManager.DirectionChanged += VIZCore_OnSectionDirectionChanged;

            core.SnapshotManager.Created += VIZCore_OnSnapshotCreated;
            core.SnapshotManager.Deleted += VIZCore_OnSnapshotDeleted;
            core.SnapshotManager.Restored += VIZCore_OnSnapshotRestored;

            core.DecalManager.Loaded += VIZCore_OnDecalLoaded;
            core.DecalManager.Closed += VIZCore_OnDecalClosed;
            core.DecalManager.Created += VIZCore_OnDecalCreated;
            core.DecalManager.Deleted += VIZCore_OnDecalDeleted;
            core.DecalManager.Shown += VIZCore_OnDecalShown;
            core.DecalManager.Hidden += VIZCore_OnDecalHidden;
            core.DecalManager.Selected += VIZCore_OnDecalSelected;
            core.DecalManager.Deselected += VIZCore_OnDecalDeselected;
            core.DecalManager.Moved += VIZCore_OnDecalMoved;
            core.DecalManager.Rotated += VIZCore_OnDecalRotated;
            core.DecalManager.Imported += VIZCore_OnDecalImported;

            core.GridManager.Created += VIZCore_OnFrameCreated;
            core.GridManager.Deleted += VIZCore_OnFrameDeleted;
            core.GridManager.Shown += VIZCore_OnFrameShown;
            core.GridManager.Hidden += VIZCore_OnFrameHidden;
            core.GridManager.Imported += VIZCore_OnFrameImported;

            core.SpaceManager.Created += VIZCore_OnSelectionBoxCreatedEvent;
            core.SpaceManager.Deleted += VIZCore_OnSelectionBoxDeletedEvent;
            core.SpaceManager.Shown += VIZCore_OnSelectionBoxShownEvent;
            core.SpaceManager.Hidden += VIZCore_OnSelectionBoxHideEvent;
            core.SpaceManager.Selected += VIZCore_OnSelectionBoxSelectedEvent;
            core.SpaceManager.Deselected += VIZCore_OnSelectionBoxDeselectedEvent;
            core.SpaceManager.Moved += VIZCore_OnSelectionBoxMovedEvent;
            core.SpaceManager.ColorChanged += VIZCore_OnSelectionBoxColorChangedEvent;

            core.ShapeManager.Selected += VIZCore_OnShapeSelected;
            core.ShapeManager.Deselected += VIZCore_OnShapeDeselected;

            core.AnimationManager.Loaded += VIZCore_OnLoadedForAnimation;
            core.AnimationManager.Closed += VIZCore_OnClosedForAnimation;
            core.AnimationManager.Created += VIZCore_OnCreatedForAnimation;
            core.AnimationManager.Deleted += VIZCore_OnDeletedForAnimation;
            core.AnimationManager.Activated += VIZCore_OnActivateForAnimation;
            core.AnimationManager.Deactivated += VIZCore_OnDeactivatedForAnimation;

            core.InterferenceChecker.InterferenceCheckProgressChanged += VIZCore_OnClashProgressEvent;
            core.InterferenceChecker.InterferenceCheckCompleted += VIZCore_OnClashFinishedEvent;
            // Subscribed on Clash itself rather than on a core manager.
            Clash.OnClashProgressFormEvent += Clash_OnClashProgressFormEvent;

            core.ProjectionManager.Created += VIZCore_OnProjectionCreated;
            core.ProjectionManager.Deleted += VIZCore_OnProjectionDeleted;
            core.ProjectionManager.VisibilityChanged += VIZCore_OnProjectionVisibilityChanged;
            core.ProjectionManager.Executed += VIZCore_OnProjectionExecuted;
            core.ProjectionManager.StyleChanged += VIZCore_OnProjectionStyleChanged;

            core.PmiManager.Loaded += VIZCore_OnPmiLoaded;
            core.PmiManager.Closed += VIZCore_OnPmiClosed;
            core.PmiManager.Selected += VIZCore_OnPmiElementSelected;
            core.PmiManager.Deselected += VIZCore_OnPmiElementDeselected;
            core.PmiManager.Shown += VIZCore_OnPmiElementShown;
            core.PmiManager.Hidden += VIZCore_OnPmiElementHidden;
            core.PmiManager.Updated += VIZCore_OnPmiElementUpdated;

            // The WinForms key arguments are copied into the core's event argument types; the
            // key-up form carries no KeyValue. No reference to either lambda is kept, so these two
            // handlers cannot be removed with -=.
            ViewCtrl.KeyDown += (s, e) => ViewCtrl_OnViewKeyDown(s, new EventManager.VIZCoreKeyDownEventArgs(e.KeyCode, e.KeyValue, e.Control, e.Shift, e.Alt));
            ViewCtrl.KeyUp += (s, e) => ViewCtrl_OnViewKeyUp(s, new EventManager.VIZCoreKeyUpEventArgs(e.KeyCode, e.Control, e.Shift, e.Alt));
            // Mouse handlers are attached to the main view control only.
            ViewCtrl.MouseLeave += ViewCtrl_OnNodeMouseLeave;
            ViewCtrl.MouseDown += View_OnNodeMouseDown;
            ViewCtrl.MouseUp += View_OnNodeMouseUp;
            ViewCtrl.MouseDoubleClick += View_OnNodeDoubleClick;

            // ObserverCtrl is assigned in SetControl; it stays null if SetControl failed before
            // reaching it.
            if (ObserverCtrl != null)
                ObserverCtrl.StateChanged += ObserverCtrl_StateChanged;
        }

        /// <summary>
        /// Keeps at most one form subscribed: a different form first has the old subscription
        /// removed, and the same form is skipped so its handler is not added twice.
        /// </summary>
        private void AttachOwnerFormClosing()
        {
            Form form = FindForm();
            // A null form means the control has no form ancestor yet; the same form means the
            // handler is already in place.
            if (form == null || form == _ownerForm)
                return;

            DetachOwnerFormClosing();
            _ownerForm = form;
            _ownerForm.FormClosing += OwnerForm_FormClosing;
        }

        /// <summary>
        /// Safe to call repeatedly; with no form recorded it does nothing.
        /// </summary>
        private void DetachOwnerFormClosing()
        {
            if (_ownerForm == null)
                return;

            _ownerForm.FormClosing -= OwnerForm_FormClosing;
            _ownerForm = null;
        }

        // The core is released while the owner form still exists; Disposed may come too late.
        private void OwnerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel is only set here by closing handlers that ran earlier in the event's
            // invocation order; when set, the form stays open and the core is kept.
            if (e.Cancel)
                return;

            // Releases the core while the form and its child windows still exist.
            TeardownCore();
        }

        private void OnApplicationIdle(object sender, EventArgs e)
        {
            // Removes itself on the first idle notification, so each subscription runs at most
            // once.
            Application.Idle -= OnApplicationIdle;
        }
        #endregion

        #region Drag and drop, cursor, theme
        // A list of nodes dragged out of the model tree is handled by its own drop targets.
        private bool IsNodeFilterDrag(DragEventArgs e)
        {
            // True only when the drag data offers a List of Node objects as a format; a null event
            // or null data gives false.
            return e != null && e.Data != null && e.Data.GetDataPresent(typeof(List<GalviTec.Node>));
        }

        // True when the screen point of the drag lies over the 3D view area.
        private bool IsDropInSplitViews(DragEventArgs e)
        {
            // RectangleToScreen needs a window handle, so a missing or handleless splitViews
            // reports false instead.
            if (e == null || splitViews == null || !splitViews.IsHandleCreated)
                return false;

            // Drag coordinates are screen coordinates, so the client rectangle is converted to
            // screen space. Example: splitViews at screen (100, 200) with size 800×600 contains x
            // from 100 to 899 and y from 200 to 799.
            return splitViews.RectangleToScreen(splitViews.ClientRectangle).Contains(e.X, e.Y);
        }

        private Cursor GetCustomCursor()
        {
            // Precondition: CustomCursorImage must be set. The bitmap copy is disposed once the
            // cursor has been made from its icon handle, and the caller owns the returned Cursor.
            using (Bitmap bitmap = new Bitmap(CustomCursorImage))
            {
                return new Cursor(bitmap.GetHicon());
            }
        }

        private void ApplyChromeTheme(Control control)
        {
            // A null control is ignored.
            if (control == null)
                return;

            // Applies whatever theme ThemeApplier.Current holds at the time of the call.
            ThemeApplier.Apply(control, ThemeApplier.Current);
        }

        // Lets files dropped on a view (and its children) reach this control's drag handlers.
        private void RegisterDropTargetsRecursive(Control control)
        {
            if (control == null)
                return;

            // Without AllowDrop the control raises no drag events at all.
            control.AllowDrop = true;
            // Removing before adding leaves exactly one subscription per event when this runs
            // again on the same control; removing a handler that is not attached has no effect.
            control.DragEnter -= GalviTecControl_DragEnter;
            control.DragEnter += GalviTecControl_DragEnter;
            control.DragOver -= GalviTecControl_DragOver;
            control.DragOver += GalviTecControl_DragOver;
            control.DragDrop -= GalviTecControl_DragDrop;
            control.DragDrop += GalviTecControl_DragDrop;
            control.DragLeave -= GalviTecControl_DragLeave;
            control.DragLeave += GalviTecControl_DragLeave;

            // Recurses through the whole child tree, depth first.
            foreach (Control child in control.Controls)
            {
                RegisterDropTargetsRecursive(child);
            }
        }
        #endregion

        #region Toolbars and tabs
        /// <summary>
        /// An unknown kind or a null toolbar field makes this a no-op. Otherwise it sets the
        /// toolbar and, when a ribbon exists, the toolbar's ribbon tab.
        /// </summary>
        internal void SetToolbarVisible(ToolbarKind kind, bool visible)
        {
            if (!ToolbarMap.TryGetValue(kind, out ToolStrip toolbar) || toolbar == null)
                return;

            toolbar.Visible = visible;

            if (_ribbon != null)
            {
                RibbonTab tab = _ribbon.FindTab(RibbonTabNameOf(toolbar));
                // The ribbon layout is refreshed only when the tab's visibility actually changes,
                // so repeated calls with the same value cost no relayout.
                if (tab != null && tab.Visible != visible)
                {
                    tab.Visible = visible;
                    _ribbon.RefreshLayout();
                }
            }
        }

        internal bool GetToolbarVisible(ToolbarKind kind)
        {
            // False for a kind missing from ToolbarMap.
            return ToolbarMap.TryGetValue(kind, out ToolStrip toolbar) && GetToolbarVisibleForSetting(toolbar);
        }

        // In ribbon mode the toolbar panels are hidden, so the toolbar's tab tells its state.
        private bool GetToolbarVisibleForSetting(ToolStrip toolbar)
        {
            if (toolbar == null)
                return false;

            // In ribbon mode with no matching tab, the result falls back to the toolbar's own
            // Visible.
            if (RibbonMode)
            {
                RibbonTab tab = _ribbon.FindTab(RibbonTabNameOf(toolbar));
                if (tab != null)
                    return tab.Visible;
            }

            return toolbar.Visible;
        }

        private string RibbonTabNameOf(ToolStrip toolbar)
        {
            // Linear scan comparing the source toolbar by reference; the first matching spec wins,
            // and null means no spec names this toolbar.
            foreach (RibbonTabSpec spec in GetRibbonTabSpecs())
            {
                if (spec.Source == toolbar)
                    return spec.Name;
            }
            return null;
        }

        // Designer texts of the control's own context menus, kept as the source text of each item.
        private readonly Dictionary<ToolStripItem, string> _contextMenuSourceText = new Dictionary<ToolStripItem, string>();

        /// <summary>
        /// Relabels the control's own context menus. Each item is looked up by its Name, with
        /// its designer text as the fallback.
        /// </summary>
        private void SetGalviTecControlContextMenuLanguage()
        {
            // Only the transform-manipulator context menu is relabelled here.
            SetContextMenuItemsLanguage(contextMenuTransformManipulator.Items);
        }

        private void SetContextMenuItemsLanguage(ToolStripItemCollection items)
        {
            // Separators are skipped. Drop-down items are recursed into, so nested submenus are
            // relabelled too.
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripSeparator)
                    continue;

                string source;
                // The text seen on the first visit is stored as the source. Later language
                // switches therefore fall back to the designer text, not to a previous
                // translation. Example: "Snap" is stored once, and it stays the fallback after the
                // item shows a translated label.
                if (!_contextMenuSourceText.TryGetValue(item, out source))
                {
                    source = item.Text;
                    _contextMenuSourceText.Add(item, source);
                }
                // The item's Name is the lookup key and the stored source text is the fallback.
                item.Text = LanguageManager.GetString(item.Name, source);

                if (item is ToolStripDropDownItem dropDown)
                    SetContextMenuItemsLanguage(dropDown.DropDownItems);
            }
        }

        internal void HideAttributeTreeTab()
        {
            // The Contains check makes repeated calls harmless.
            if (!tabControlAttribute.TabPages.Contains(tabPageAttributeTree))
                return;

            tabControlAttribute.TabPages.Remove(tabPageAttributeTree);
        }
        #endregion

        #region Called by the managers
        /// <summary>True once TeardownCore has started; managers stop touching the core then.</summary>
        internal bool IsCoreDisposed
        {
            // Reads _coreDisposed.
            get { return _coreDisposed; }
        }

        /// <summary>Theme of the ribbon, or the theme it will get when it is built.</summary>
        internal RibbonTheme CurrentRibbonTheme
        {
            get { return _ribbon != null ? _ribbon.Theme : _ribbonInitTheme; }
        }

        internal void SetContinuousDrawChecked(bool isChecked)
        {
            this.SHInvoke(delegate { toolbarSnapshotContinueSketch.Checked = isChecked; });
        }

        internal void SetPreSelectionModeChecked(bool isChecked)
        {
            this.SHInvoke(delegate { toolbarHomePreSelectionMode.Checked = isChecked; });
        }

        /// <summary>
        /// Opens the transform-manipulator context menu at the cursor for the given manipulator;
        /// the check marks show the manipulator's current target and steps.
        /// </summary>
        internal void SetContextMenuTransformManipulator(TransformManipulator manipulator)
        {
            // A null manipulator leaves the menu closed.
            if (manipulator == null)
                return;

            this.SHInvoke(delegate
            {
                // Stored on the menu's Tag, replacing the manipulator from any earlier opening.
                contextMenuTransformManipulator.Tag = manipulator;

                // At most one target item is checked; for a target other than these two, neither
                // is.
                toolStripMenuItemTargetModel.Checked = manipulator.Target == TransformTarget.Model;
                toolStripMenuItemTargetManipulator.Checked = manipulator.Target == TransformTarget.Manipulator;

                toolStripMenuItemNormalStep.Checked = manipulator.Step == TransformStep.NormalStep;
                toolStripMenuItemFineStep.Checked = manipulator.Step == TransformStep.FineStep;
                toolStripMenuItemFreeStep.Checked = manipulator.Step == TransformStep.FreeStep;
                toolStripMenuItemSnap.Checked = manipulator.Step == TransformStep.Snap;

                // Matches are exact: a normal translation step of 500 leaves all three normal
                // items unchecked.
                toolStripMenuItemNormalTranslationStep10000.Checked = manipulator.NormalTranslationStep == 10000;
                toolStripMenuItemNormalTranslationStep1000.Checked = manipulator.NormalTranslationStep == 1000;
                toolStripMenuItemNormalTranslationStep100.Checked = manipulator.NormalTranslationStep == 100;
                toolStripMenuItemFineTranslationStep10.Checked = manipulator.FineTranslationStep == 10;
                toolStripMenuItemFineTranslationStep1.Checked = manipulator.FineTranslationStep == 1;

                // Rotation steps are in degrees and matched exactly; a normal rotation step of 60
                // checks none of the three normal items.
                toolStripMenuItemNormalRotationStep90.Checked = manipulator.NormalRotationStepDegree == 90;
                toolStripMenuItemNormalRotationStep45.Checked = manipulator.NormalRotationStepDegree == 45;
                toolStripMenuItemNormalRotationStep30.Checked = manipulator.NormalRotationStepDegree == 30;
                toolStripMenuItemFineRotationStep15.Checked = manipulator.FineRotationStepDegree == 15;
                toolStripMenuItemFineRotationStep5.Checked = manipulator.FineRotationStepDegree == 5;
                toolStripMenuItemFineRotationStep1.Checked = manipulator.FineRotationStepDegree == 1;

                // Cursor.Position is in screen coordinates, which is what this Show overload
                // takes.
                contextMenuTransformManipulator.Show(Cursor.Position);
            });
        }

        internal void ShowContextMenuTransformMainpulatorDialog(bool enable)
        {
            toolStripMenuItemShowTransformManipulatorDialog.Visible = enable;
        }

        internal void AssignContextMenuTransformMainpulatorDialog(Func<Form> dialog)
        {
            // Only stored here; the factory is invoked elsewhere.
            customTransformManipulatorDialog = dialog;
        }

        /// <summary>
        /// An unknown kind is ignored. Otherwise the toolbar's placement is recorded as explicit
        /// and the top, left and right panels are laid out again.
        /// </summary>
        internal void SetToolbarLayout(ToolbarKind kind, ToolbarDockPosition dock, int row, int order)
        {
            if (!ToolbarMap.TryGetValue(kind, out ToolStrip toolbar) || toolbar == null)
                return;

            // dock.ToString() yields the enum name, such as "Left", which is the form
            // GetToolbarDock compares against.
            RegisterExplicitLayout(toolbar, dock.ToString(), row, order);

            BeginToolbarUpdate();
            // Set while panels are rearranged so the toolbar visible handler does not react to the
            // moves; the finally clears it and ends the update even if a layout step throws.
            _SuppressToolbarVisibleHandler = true;
            try
            {
                // All three panels are redone, because moving a toolbar can change rows both in
                // the panel it leaves and in the one it joins.
                ApplyPanelLayout(toolStripContainer1.TopToolStripPanel);
                ApplyPanelLayout(toolStripContainer1.LeftToolStripPanel);
                ApplyPanelLayout(toolStripContainer1.RightToolStripPanel);
            }
            finally
            {
                _SuppressToolbarVisibleHandler = false;
                EndToolbarUpdate();
            }
        }

        /// <summary>
        /// Returns -1 for an unknown kind; only the row half of GetToolbarRowCol's result is used.
        /// </summary>
        internal int GetToolbarRow(ToolbarKind kind)
        {
            if (!ToolbarMap.TryGetValue(kind, out ToolStrip toolbar) || toolbar == null)
                return -1;

            GetToolbarRowCol(toolbar, out int row, out int col);
            return row;
        }

        /// <summary>
        /// Returns -1 for an unknown kind; the column serves as the toolbar's order within its row.
        /// </summary>
        internal int GetToolbarOrder(ToolbarKind kind)
        {
            if (!ToolbarMap.TryGetValue(kind, out ToolStrip toolbar) || toolbar == null)
                return -1;

            GetToolbarRowCol(toolbar, out int row, out int col);
            return col;
        }

        internal ToolbarDockPosition GetToolbarDock(ToolbarKind kind)
        {
            ToolStrip toolbar;
            // The lookup result is ignored; for an unknown kind, toolbar stays null and is passed
            // on as is.
            ToolbarMap.TryGetValue(kind, out toolbar);
            // Any position other than "Left" or "Right" maps to Top.
            switch (GetToolbarPosition(toolbar))
            {
                case "Left": return ToolbarDockPosition.Left;
                case "Right": return ToolbarDockPosition.Right;
                default: return ToolbarDockPosition.Top;
            }
        }

        internal ToolStripItemCollection GetToolbarItems(ToolbarKind kind)
        {
            // Returns the toolbar's live Items collection, so changes made through it show on the
            // toolbar; an unknown kind gives null.
            return ToolbarMap.TryGetValue(kind, out ToolStrip toolbar) && toolbar != null ? toolbar.Items : null;
        }
        #endregion

        #region private sealed class RibbonTabSpec
        /// <summary>
        /// Links a ribbon tab's name to its label (language key and default text) and to the
        /// toolbar it stands for; RibbonTabNameOf matches on Source.
        /// </summary>
        private sealed class RibbonTabSpec
        {
            #region Internal Fields
            internal string Name;
            internal string LanguageKey;
            internal string DefaultText;
            internal ToolStrip Source;
            #endregion
        }
        #endregion

        #region OperationInputFilter helpers
        private sealed partial class OperationInputFilter
        {
            /// <summary>
            /// Both ends are inclusive: IsInRange(7, 5, 7) is true and IsInRange(8, 5, 7) is false.
            /// </summary>
            private static bool IsInRange(int message, int first, int last)
            {
                return message >= first && message <= last;
            }

            // Keyboard, IME, mouse (client and non-client), touch, gesture, context-menu, raw-input,
            // hot-key and app-command messages count as user input.
            private static bool IsInputMessage(int message)
            {
                // A message counts as input when it falls in any of the six ranges or equals any
                // of the six single messages; the checks short-circuit left to right, and their
                // order does not change the result.
                return IsInRange(message, KeyboardMessageFirst, KeyboardMessageLast)
                    || IsInRange(message, InputMethodCompositionMessageFirst, InputMethodCompositionMessageLast)
                    || IsInRange(message, NonClientMouseMessageFirst, NonClientMouseMessageLast)
                    || IsInRange(message, MouseMessageFirst, MouseMessageLast)
                    || IsInRange(message, TouchMessageFirst, TouchMessageLast)
                    || IsInRange(message, InputMethodMessageFirst, InputMethodMessageLast)
                    || message == ContextMenuMessage
                    || message == RawInputMessage
                    || message == GestureMessage
                    || message == GestureNotifyMessage
                    || message == HotKeyMessage
                    || message == ApplicationCommandMessage;
            }
        }
        #endregion
    }
}
