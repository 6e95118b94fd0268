using System;
using System.Collections.Generic;
using System.IO;

namespace GalviTec {
    public partial class Core {
        #region Construction and release
        /// <summary>
        /// Creates the library core: the native core with an empty scene, and every manager.
        /// </summary>
        public unsafe Core() {
            m_core = viz.Core.Create();
            m_core->m_coreID = NullifiableBase.RegisterCore();
            m_isResourceInitialized = true;

            // The core's own callbacks first, so that a manager created below never reports to a
            // core that cannot relay.
            uint coreID = m_core->m_coreID;
            m_sceneReferencesNullifiedEventDelegate = () => {
                NullifiableBase.NullifyCore(coreID);
                OnSceneReferencesNullified();
            };
            m_core->SetOnSceneReferencesNullifiedCallback(m_sceneReferencesNullifiedEventDelegate);
            m_licenseEventDelegate = OnLicenseEvent;
            m_core->SetOnLicenseEventCallback(m_licenseEventDelegate);
            m_fileEventDelegate = OnFileEvent;
            m_core->AddFileEventCallback(m_fileEventDelegate);

            m_settingsManager = new GalviTec.Settings.SettingsManager(m_core);
            m_localizationManager = new LocalizationManager();
            m_scene = new Scene(this, m_core->m_scene);
            m_sceneTree = new SceneTree(this, m_core->m_sceneTree);
            m_commandManager = new CommandManager(m_core->m_commandManager);
            m_nodeGroupManager = new NodeGroupManager(this, m_core->m_nodeGroupManager);
            m_inputManager = new InputManager(m_core->m_inputManager);
            m_viewManager = new ViewManager(this, m_core->m_viewManager);
            m_noteManager = new GalviTec.Markup.NoteManager(this, m_core->m_noteManager);
            m_measureManager = new GalviTec.Markup.MeasureManager(this, m_core->m_measureManager);
            m_sectionManager = new GalviTec.Markup.SectionManager(this, m_core->m_sectionManager);
            // The sketch manager reads the snapshot manager, so snapshots come first.
            m_snapshotManager = new GalviTec.Markup.SnapshotManager(this, m_core->m_snapshotManager);
            m_sketchManager = new GalviTec.Markup.SketchManager(this, m_core->m_sketchManager);
            m_decalManager = new GalviTec.Markup.DecalManager(this, m_core->m_decalManager);
            m_gridManager = new GridManager(this, m_core->m_gridManager);
            m_spaceManager = new SpaceManager(this, m_core->m_spaceManager);
            m_shapeManager = new ShapeManager(this, m_core->m_shapeManager);
            m_animationManager = new AnimationManager(this, m_core->m_animationManager);
            m_explodeManager = new ExplodeManager(this, m_core->m_explodeManager);
            m_interferenceChecker = new InterferenceChecker(m_core->m_interferenceManager);
            m_compareManager = new CompareManager(m_core->m_compareManager);
            m_projectionManager = new ProjectionManager(this, m_core->m_projectionManager);
            m_pmiManager = new PmiManager(this, m_core->m_pmiManager);
            m_selectionManager = new SelectionManager(this, m_core);
        }

        /// <summary>
        /// Releases the native core if Dispose was not called.
        /// </summary>
        ~Core() {
            Dispose(false);
        }

        /// <summary>
        /// Closes the document, invalidates every wrapper of this core and frees the native core.
        /// Safe to call more than once.
        /// </summary>
        private unsafe void ReleaseResources() {
            if (!m_isResourceInitialized) {
                return;
            }
            m_isResourceInitialized = false;
            uint coreID = m_core->m_coreID;
            viz.Core.Destroy(m_core);
            m_core = null;
            NullifiableBase.UnregisterCore(coreID);
        }
        #endregion

        #region Files
        /// <summary>
        /// Opens a model file into the scene, next to the files already open. Returns the entity
        /// of the file, or an empty list when it cannot be read.
        /// </summary>
        public unsafe List<Entity> OpenFile(string path) {
            var entities = new List<Entity>();
            viz.Entity* entity = m_core->OpenFile(path);
            if (entity != null) {
                entities.Add(EntityWithRoot(entity));
            }
            return entities;
        }

        /// <summary>
        /// Opens several model files into the scene. Returns the entities of the files that could
        /// be read, in the order given.
        /// </summary>
        public unsafe List<Entity> OpenFiles(IEnumerable<string> paths) {
            var entities = new List<Entity>();
            if (paths == null) {
                return entities;
            }
            LockRender();
            try {
                foreach (var path in paths) {
                    viz.Entity* entity = m_core->OpenFile(path);
                    if (entity != null) {
                        entities.Add(EntityWithRoot(entity));
                    }
                }
            }
            finally {
                UnlockRender();
            }
            return entities;
        }

        private unsafe Entity EntityWithRoot(viz.Entity* entity) {
            var result = new Entity(entity);
            viz.Node* root = entity->GetRootNode();
            if (root != null) {
                result.AddNode(new Node(root));
            }
            return result;
        }

        /// <summary>
        /// Closes every open file: the scene is emptied and every wrapper of it becomes invalid.
        /// </summary>
        public unsafe void CloseFile() {
            m_core->CloseAll();
        }

        /// <summary>
        /// Saves the scene to the file it was opened from. Only possible with exactly one file
        /// open; returns false otherwise or when the file cannot be written.
        /// </summary>
        public bool SaveFile() {
            var paths = GetFilePaths();
            if (paths.Count != 1) {
                return false;
            }
            return SaveAsFile(paths[0]);
        }

        /// <summary>
        /// Saves the scene to a file. Returns false when it cannot be written.
        /// </summary>
        public unsafe bool SaveAsFile(string path) {
            if (string.IsNullOrEmpty(path)) {
                return false;
            }
            return m_core->SaveFile(path);
        }

        /// <summary>
        /// Writes a node (with its descendants, and its ancestors when keepAncestors is set) to a
        /// new model file.
        /// </summary>
        public unsafe NodeExportResult ExportNode(string outputPath, Node node, bool keepAncestors) {
            if (node == null || !node.IsValid) {
                return NodeExportResult.InvalidNode;
            }
            if (IsExclusiveModeActive) {
                return NodeExportResult.ExclusiveModeActive;
            }
            foreach (var open in GetFilePaths()) {
                if (string.Equals(Path.GetFullPath(open), Path.GetFullPath(outputPath), StringComparison.OrdinalIgnoreCase)) {
                    return NodeExportResult.TargetFileIsOpen;
                }
            }
            return m_core->ExportNode(node.GetNative(), outputPath, keepAncestors) ? NodeExportResult.Success : NodeExportResult.WriteFailed;
        }

        /// <summary>
        /// Writes the chosen kinds of markup to a JSON file. Returns false when no file is open
        /// or the file cannot be written.
        /// </summary>
        public unsafe bool ExportMarkup(string path, bool includeNotes, bool includeMeasures, bool includeSections, bool includeSnapshots, bool includeDecals, bool includeGridSystem) {
            if (string.IsNullOrEmpty(path) || !IsFileOpened) {
                return false;
            }
            return viz.ModelFile.ExportMarkup(m_core, path, MarkupKinds(includeNotes, includeMeasures, includeSections, includeSnapshots, includeDecals, includeGridSystem));
        }

        /// <summary>
        /// Reads the chosen kinds of markup from a JSON file written by ExportMarkup. Returns
        /// false when no file is open or the file cannot be read.
        /// </summary>
        public unsafe bool ImportMarkup(string path, bool includeNotes, bool includeMeasures, bool includeSections, bool includeSnapshots, bool includeDecals, bool includeGridSystem) {
            if (string.IsNullOrEmpty(path) || !File.Exists(path) || !IsFileOpened) {
                return false;
            }
            return viz.ModelFile.ImportMarkup(m_core, path, MarkupKinds(includeNotes, includeMeasures, includeSections, includeSnapshots, includeDecals, includeGridSystem));
        }

        private static viz.ModelFile.MarkupKinds MarkupKinds(bool notes, bool measures, bool sections, bool snapshots, bool decals, bool gridSystem) {
            var kinds = viz.ModelFile.MarkupKinds.None;
            if (notes) kinds |= viz.ModelFile.MarkupKinds.Notes;
            if (measures) kinds |= viz.ModelFile.MarkupKinds.Measures;
            if (sections) kinds |= viz.ModelFile.MarkupKinds.Sections;
            if (snapshots) kinds |= viz.ModelFile.MarkupKinds.Snapshots;
            if (decals) kinds |= viz.ModelFile.MarkupKinds.Decals;
            if (gridSystem) kinds |= viz.ModelFile.MarkupKinds.GridSystem;
            return kinds;
        }
        #endregion
    }
}
