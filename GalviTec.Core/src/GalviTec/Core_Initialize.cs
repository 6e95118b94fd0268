using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using viz;

namespace GalviTec {
    public partial class Core : IDisposable {
        #region Initialize and dispose
        /// <summary>
        /// Almost every member dereferences this pointer, so Core is usable only while it is set.
        /// </summary>
        private unsafe viz.Core* m_core;
        private bool m_isResourceInitialized;
        /// <summary>
        /// Holds a Windows module handle, as the HINSTANCE__ type shows.
        /// </summary>
        private unsafe HINSTANCE__* m_libraryHandle;

        /// <summary>
        /// The settings manager of the library.
        /// </summary>
        public GalviTec.Settings.SettingsManager SettingsManager { get { return m_settingsManager; } }
        /// <summary>
        /// The managers below are exposed through get-only properties. Callers can use these
        /// instances but cannot replace them.
        /// </summary>
        private GalviTec.Settings.SettingsManager m_settingsManager;

        /// <summary>
        /// The localization manager of the library.
        /// </summary>
        public GalviTec.LocalizationManager LocalizationManager { get { return m_localizationManager; } }
        private LocalizationManager m_localizationManager;

        /// <summary>
        /// The scene tree of the library.
        /// </summary>
        public GalviTec.SceneTree SceneTree { get { return m_sceneTree; } }
        private SceneTree m_sceneTree;

        /// <summary>
        /// The scene of the library.
        /// </summary>
        public GalviTec.Scene Scene { get { return m_scene; } }
        private Scene m_scene;

        /// <summary>
        /// The node group manager of the library.
        /// </summary>
        public GalviTec.NodeGroupManager NodeGroupManager { get { return m_nodeGroupManager; } }
        private NodeGroupManager m_nodeGroupManager;

        /// <summary>
        /// The view manager of the library.
        /// </summary>
        public GalviTec.ViewManager ViewManager { get { return m_viewManager; } }
        private ViewManager m_viewManager;

        /// <summary>
        /// The input manager of the library.
        /// </summary>
        public GalviTec.InputManager InputManager { get { return m_inputManager; } }
        private InputManager m_inputManager;

        /// <summary>
        /// The selection manager of the library.
        /// </summary>
        public GalviTec.SelectionManager SelectionManager { get { return m_selectionManager; } }
        private SelectionManager m_selectionManager;

        /// <summary>
        /// The command manager of the library.
        /// </summary>
        public GalviTec.CommandManager CommandManager { get { return m_commandManager; } }
        private CommandManager m_commandManager;

        /// <summary>
        /// The NoteManager of the library.
        /// </summary>
        public GalviTec.Markup.NoteManager NoteManager { get { return m_noteManager; } }
        private GalviTec.Markup.NoteManager m_noteManager;

        /// <summary>
        /// The MeasureManager of the library.
        /// </summary>
        public GalviTec.Markup.MeasureManager MeasureManager { get { return m_measureManager; } }
        private GalviTec.Markup.MeasureManager m_measureManager;

        /// <summary>
        /// The SectionManager of the library.
        /// </summary>
        public GalviTec.Markup.SectionManager SectionManager { get { return m_sectionManager; } }
        private GalviTec.Markup.SectionManager m_sectionManager;

        /// <summary>
        /// The SnapshotManager of the library.
        /// </summary>
        public GalviTec.Markup.SnapshotManager SnapshotManager { get { return m_snapshotManager; } }
        private GalviTec.Markup.SnapshotManager m_snapshotManager;

        /// <summary>
        /// The SketchManager of the library.
        /// </summary>
        public GalviTec.Markup.SketchManager SketchManager { get { return m_sketchManager; } }
        private GalviTec.Markup.SketchManager m_sketchManager;

        /// <summary>
        /// The DecalManager of the library.
        /// </summary>
        public GalviTec.Markup.DecalManager DecalManager { get { return m_decalManager; } }
        private GalviTec.Markup.DecalManager m_decalManager;

        /// <summary>
        /// The GridManager of the library.
        /// </summary>
        public GalviTec.GridManager GridManager { get { return m_gridManager; } }
        private GridManager m_gridManager;

        /// <summary>
        /// The SpaceManager of the library.
        /// </summary>
        public GalviTec.SpaceManager SpaceManager { get { return m_spaceManager; } }
        private SpaceManager m_spaceManager;

        /// <summary>
        /// The ShapeManager of the library.
        /// </summary>
        public GalviTec.ShapeManager ShapeManager { get { return m_shapeManager; } }
        private ShapeManager m_shapeManager;

        /// <summary>
        /// The AnimationManager of the library.
        /// </summary>
        public GalviTec.AnimationManager AnimationManager { get { return m_animationManager; } }
        private AnimationManager m_animationManager;

        /// <summary>
        /// The ExplodeManager of the library.
        /// </summary>
        public GalviTec.ExplodeManager ExplodeManager { get { return m_explodeManager; } }
        private ExplodeManager m_explodeManager;

        /// <summary>
        /// The InterferenceChecker of the library.
        /// </summary>
        public GalviTec.InterferenceChecker InterferenceChecker { get { return m_interferenceChecker; } }
        private InterferenceChecker m_interferenceChecker;

        /// <summary>
        /// The CompareManager of the library.
        /// </summary>
        public GalviTec.CompareManager CompareManager { get { return m_compareManager; } }
        private CompareManager m_compareManager;

        /// <summary>
        /// The ProjectionManager of the library.
        /// </summary>
        public GalviTec.ProjectionManager ProjectionManager { get { return m_projectionManager; } }
        private ProjectionManager m_projectionManager;

        /// <summary>
        /// The PmiManager of the library.
        /// </summary>
        public GalviTec.PmiManager PmiManager { get { return m_pmiManager; } }
        private PmiManager m_pmiManager;

        /// <summary>
        /// Check if a file has been loaded.
        /// </summary>
        public unsafe bool IsFileOpened => m_core->m_filePaths.first != m_core->m_filePaths.last;

        /// <summary>
        /// Check if exclusive mode is enabled.
        /// </summary>
        public unsafe bool IsExclusiveModeActive => m_core->GetExclusiveMode();

        /// <summary>
        /// Releases the resources held by Core.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // Both branches call ReleaseResources, so resources are released the same way whether
            // disposing is true or false.
            if (disposing) {
                ReleaseResources();
            }
            else {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Dispose of Core and its underlying resources.
        /// </summary>
        public void Dispose() {
            // Releases first, then SuppressFinalize keeps the finalizer from running a second
            // release on this object. KeepAlive keeps this object reachable until that point, so
            // the GC cannot finalize it while Dispose is still running.
            Dispose(true);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
        #endregion
    }
}
