/*
 * Hosts one Core instance inside a WinForms user control and exposes a fixed set of manager
 * objects, each built around the owning GalviTecControl. The constructor creates the designer
 * container and the Core, then stores the owning control, but it creates no managers. Every
 * manager property therefore stays null until SetManager runs, so callers must invoke it after
 * construction and before touching any manager. Dispose releases only the designer container
 * before handing off to the base UserControl.
 */
using System.Windows.Forms;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;
    /// <summary>
    /// Hidden from the designer toolbox; instances come from GalviTecControl through the internal
    /// constructor.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class CoreControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created once in the constructor; the private setter keeps code outside this class from
        /// swapping it for another Core.
        /// </summary>
        internal Core VIZCore { get; private set; }
        /// <summary>
        /// Every manager built in SetManager receives this reference, so it must be assigned before
        /// SetManager is called, as the constructor does.
        /// </summary>
        internal GalviTecControl VIZCtrl { get; set; }

        /// <summary>
        /// This and the other manager properties below hold null between construction and the first
        /// SetManager call.
        /// </summary>
        public ModelManager Model { get; private set; }
        public ViewManager View { get; private set; }
        public DebugManager Debug { get; private set; }
        public LicenseManager License { get; private set; }
        public Object3DManager Object3D { get; private set; }
        public NoteManager Note { get; private set; }
        public MeasureManager Measure { get; private set; }
        public SnapshotManager Snapshot { get; private set; }
        public SectionManager Section { get; private set; }
        public ProjectionManager Projection { get; private set; }
        public SketchManager Sketch { get; private set; }
        public DecalManager Decal { get; private set; }
        public ShapeManager Shape { get; private set; }
        public ClashManager Clash { get; private set; }
        public CompareManager Compare { get; private set; }
        public SelectionBoxManager SelectionBox { get; private set; }
        public ZoneManager Zone { get; private set; }
        public ObserverManager Observer { get; private set; }
        public GenericDataManager GenericData { get; private set; }
        public FrameManager Frame { get; private set; }
        public GeometryUtilityManager GeometryUtility { get; private set; }
        public AnimationManager Animation { get; private set; }
        public PmiManager PMI { get; private set; }
        public InputManager Input { get; private set; }
        public SettingManager Setting { get; private set; }
        public LanguageManager Language { get; private set; }
        public ViewCubeManager ViewCube { get; private set; }
        public ToolbarManager Toolbar { get; private set; }

        internal CoreControl(GalviTecControl ctrl)
        {
            InitializeComponent();
            VIZCore = new Core();
            VIZCtrl = ctrl;
        }

        /// <summary>
        /// Builds each manager in a fixed sequence, license first and toolbar last, passing each
        /// one the same owning control. A second call creates fresh instances and overwrites every
        /// property, so references fetched earlier no longer match what this control exposes.
        /// </summary>
        internal void SetManager()
        {
            License = new LicenseManager(VIZCtrl);
            Model = new ModelManager(VIZCtrl);
            Debug = new DebugManager(VIZCtrl);
            View = new ViewManager(VIZCtrl);
            Frame = new FrameManager(VIZCtrl);
            GeometryUtility = new GeometryUtilityManager(VIZCtrl);
            Object3D = new Object3DManager(VIZCtrl);
            Note = new NoteManager(VIZCtrl);
            Measure = new MeasureManager(VIZCtrl);
            Snapshot = new SnapshotManager(VIZCtrl);
            Section = new SectionManager(VIZCtrl);
            Projection = new ProjectionManager(VIZCtrl);
            Sketch = new SketchManager(VIZCtrl);
            Decal = new DecalManager(VIZCtrl);
            Shape = new ShapeManager(VIZCtrl);
            Clash = new ClashManager(VIZCtrl);
            Compare = new CompareManager(VIZCtrl);
            SelectionBox = new SelectionBoxManager(VIZCtrl);
            Zone = new ZoneManager(VIZCtrl);
            Observer = new ObserverManager(VIZCtrl);
            GenericData = new GenericDataManager(VIZCtrl);
            Animation = new AnimationManager(VIZCtrl);
            PMI = new PmiManager(VIZCtrl);
            Input = new InputManager(VIZCtrl);
            Setting = new SettingManager(VIZCtrl);
            Language = new LanguageManager(VIZCtrl);
            ViewCube = new ViewCubeManager(VIZCtrl);
            Toolbar = new ToolbarManager(VIZCtrl);
        }

        /// <summary>
        /// Only the designer container is disposed here when disposing is true; Core and the
        /// managers are not released by this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the container that Dispose later releases and sets font-based automatic scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
