// Stand-in for the native 3D engine: creation of the engine's core block with its scene, scene tree
// and native managers, the core's callbacks (file, licence, nullified references) and its files.
// Each native manager block is allocated zeroed here; the helper that owns a manager's stand-in may
// implement the matching `static partial void OnCreated(Core*, XManager*)` to initialise it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace viz
{
    /// <summary>Managed state behind a core block.</summary>
    internal sealed class CoreData
    {
        public readonly List<GalviTec.FileEventDelegate> FileEventCallbacks = new List<GalviTec.FileEventDelegate>();
        public GalviTec.LicenseEventDelegate LicenseEventCallback;
        public GalviTec.SceneReferencesNullifiedEventDelegate SceneReferencesNullifiedCallback;
        public GalviTec.PreSelectionEventDelegate PreSelectionCallback;
        public GalviTec.SpatialSelectionEventDelegate SpatialSelectionCallback;
    }

    public unsafe partial struct Core
    {
        [FieldOffset(272)] public ViewManager* m_viewManager;
        [FieldOffset(280)] public InputManager* m_inputManager;
        [FieldOffset(288)] public CommandManager* m_commandManager;
        [FieldOffset(296)] public NoteManager* m_noteManager;
        [FieldOffset(304)] public MeasureManager* m_measureManager;
        [FieldOffset(312)] public SectionManager* m_sectionManager;
        [FieldOffset(320)] public SnapshotManager* m_snapshotManager;
        [FieldOffset(328)] public SketchManager* m_sketchManager;
        [FieldOffset(336)] public DecalManager* m_decalManager;
        [FieldOffset(344)] public GridManager* m_gridManager;
        [FieldOffset(352)] public SpaceManager* m_spaceManager;
        [FieldOffset(360)] public ShapeManager* m_shapeManager;
        [FieldOffset(368)] public AnimationManager* m_animationManager;
        [FieldOffset(376)] public ExplodeManager* m_explodeManager;
        [FieldOffset(384)] public InterferenceManager* m_interferenceManager;
        [FieldOffset(392)] public CompareManager* m_compareManager;
        [FieldOffset(400)] public ProjectionManager* m_projectionManager;
        [FieldOffset(408)] public PmiManager* m_pmiManager;
        [FieldOffset(416)] public NodeGroupManager* m_nodeGroupManager;

        private static int s_nextViewId;

        private Core* Self
        {
            get { fixed (Core* p = &this) return p; }
        }

        internal CoreData Data => EngineState<CoreData>.Of(Self);

        /// <summary>Creates the core with an empty scene and all its native managers.</summary>
        public static Core* Create()
        {
            var c = EngineHeap.New<Core>();
            c->m_viewId = ++s_nextViewId;
            RegisterViewId(c);
            c->m_RTreeManager = EngineHeap.New<RTreeManager>();
            c->m_document = EngineHeap.New<Document>();
            c->m_operationEventQueue = EngineHeap.New<OperationEventQueue>();
            c->m_settings = CoreSettings.Create();
            c->m_scene = Scene.Create(c);
            c->m_sceneTree = SceneTree.Create(c);
            c->m_commandManager = CommandManager.Create(c);
            c->m_nodeGroupManager = NodeGroupManager.Create(c);
            OnCreated(c, c->m_viewManager = EngineHeap.New<ViewManager>());
            OnCreated(c, c->m_inputManager = EngineHeap.New<InputManager>());
            OnCreated(c, c->m_noteManager = EngineHeap.New<NoteManager>());
            OnCreated(c, c->m_measureManager = EngineHeap.New<MeasureManager>());
            OnCreated(c, c->m_sectionManager = EngineHeap.New<SectionManager>());
            OnCreated(c, c->m_snapshotManager = EngineHeap.New<SnapshotManager>());
            OnCreated(c, c->m_sketchManager = EngineHeap.New<SketchManager>());
            OnCreated(c, c->m_decalManager = EngineHeap.New<DecalManager>());
            OnCreated(c, c->m_gridManager = EngineHeap.New<GridManager>());
            OnCreated(c, c->m_spaceManager = EngineHeap.New<SpaceManager>());
            OnCreated(c, c->m_shapeManager = EngineHeap.New<ShapeManager>());
            OnCreated(c, c->m_animationManager = EngineHeap.New<AnimationManager>());
            OnCreated(c, c->m_explodeManager = EngineHeap.New<ExplodeManager>());
            OnCreated(c, c->m_interferenceManager = EngineHeap.New<InterferenceManager>());
            OnCreated(c, c->m_compareManager = EngineHeap.New<CompareManager>());
            OnCreated(c, c->m_projectionManager = EngineHeap.New<ProjectionManager>());
            OnCreated(c, c->m_pmiManager = EngineHeap.New<PmiManager>());
            return c;
        }

        static partial void OnCreated(Core* core, ViewManager* manager);
        static partial void OnCreated(Core* core, InputManager* manager);
        static partial void OnCreated(Core* core, NoteManager* manager);
        static partial void OnCreated(Core* core, MeasureManager* manager);
        static partial void OnCreated(Core* core, SectionManager* manager);
        static partial void OnCreated(Core* core, SnapshotManager* manager);
        static partial void OnCreated(Core* core, SketchManager* manager);
        static partial void OnCreated(Core* core, DecalManager* manager);
        static partial void OnCreated(Core* core, GridManager* manager);
        static partial void OnCreated(Core* core, SpaceManager* manager);
        static partial void OnCreated(Core* core, ShapeManager* manager);
        static partial void OnCreated(Core* core, AnimationManager* manager);
        static partial void OnCreated(Core* core, ExplodeManager* manager);
        static partial void OnCreated(Core* core, InterferenceManager* manager);
        static partial void OnCreated(Core* core, CompareManager* manager);
        static partial void OnCreated(Core* core, ProjectionManager* manager);
        static partial void OnCreated(Core* core, PmiManager* manager);

        /// <summary>Closes the document and frees the core's blocks.</summary>
        public static void Destroy(Core* c)
        {
            if (c == null) return;
            c->CloseAll();
            UnregisterViewId(c);
            Scene.Destroy(c->m_scene);
            SceneTree.Destroy(c->m_sceneTree);
            CommandManager.Destroy(c->m_commandManager);
            NodeGroupManager.Destroy(c->m_nodeGroupManager);
            c->m_filePaths.Clear();
            CoreSettings.Destroy(c->m_settings);
            EngineHeap.Free(c->m_RTreeManager);
            EngineHeap.Free(c->m_document);
            EngineHeap.Free(c->m_operationEventQueue);
            EngineHeap.Free(c->m_viewManager);
            EngineHeap.Free(c->m_inputManager);
            EngineHeap.Free(c->m_noteManager);
            EngineHeap.Free(c->m_measureManager);
            EngineHeap.Free(c->m_sectionManager);
            EngineHeap.Free(c->m_snapshotManager);
            EngineHeap.Free(c->m_sketchManager);
            EngineHeap.Free(c->m_decalManager);
            EngineHeap.Free(c->m_gridManager);
            EngineHeap.Free(c->m_spaceManager);
            EngineHeap.Free(c->m_shapeManager);
            EngineHeap.Free(c->m_animationManager);
            EngineHeap.Free(c->m_explodeManager);
            EngineHeap.Free(c->m_interferenceManager);
            EngineHeap.Free(c->m_compareManager);
            EngineHeap.Free(c->m_projectionManager);
            EngineHeap.Free(c->m_pmiManager);
            EngineState<CoreData>.Remove(c);
            EngineHeap.Free(c);
        }

        internal void AddFileEventCallback(GalviTec.FileEventDelegate callback) { Data.FileEventCallbacks.Add(callback); }

        internal void SetOnLicenseEventCallback(GalviTec.LicenseEventDelegate callback) { Data.LicenseEventCallback = callback; }

        internal void SetOnSceneReferencesNullifiedCallback(GalviTec.SceneReferencesNullifiedEventDelegate callback) { Data.SceneReferencesNullifiedCallback = callback; }

        /// <summary>Reports a file event to every registered callback, in registration order.</summary>
        public void RaiseFileEvent(FileEventType type)
        {
            var args = new FileEventArgs { eventType = type };
            foreach (var callback in Data.FileEventCallbacks.ToArray()) callback(&args);
        }

        public void RaiseLicenseEvent(LicenseServerEvent code)
        {
            var callback = Data.LicenseEventCallback;
            if (callback == null) return;
            var args = new LicenseEventArgs { code = code };
            callback(&args);
        }

        internal void SetOnPreSelectionEventCallback(GalviTec.PreSelectionEventDelegate callback) { Data.PreSelectionCallback = callback; }

        internal void SetOnSpatialSelectionEventCallback(GalviTec.SpatialSelectionEventDelegate callback) { Data.SpatialSelectionCallback = callback; }

        /// <summary>Reports that the pointer moved onto a node (or off every node, when node is null).</summary>
        public void RaisePreSelection(View* view, Node* node, Vector3 position)
        {
            var callback = Data.PreSelectionCallback;
            if (callback == null) return;
            var args = new PreSelectionEventArgs { View = view, Node = node, Position = position };
            callback(&args);
        }

        /// <summary>Reports the end of an interactive spatial selection (status 0 completed, 1 cancelled).</summary>
        public void RaiseSpatialSelection(View* view, int status)
        {
            var callback = Data.SpatialSelectionCallback;
            if (callback == null) return;
            var args = new SpatialSelectionEventArgs { View = view, Status = status };
            callback(&args);
        }

        public void RaiseSceneReferencesNullified() { Data.SceneReferencesNullifiedCallback?.Invoke(); }

        /// <summary>Loads a model file into a new entity of the scene. Returns null when the file can't be read.</summary>
        public Entity* OpenFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            var entity = m_scene->CreateEntity(Path.GetFileNameWithoutExtension(path));
            if (!ModelFile.Load(m_scene, entity, path))
            {
                m_scene->Data.Entities.Remove((IntPtr)entity);
                Entity.Destroy(entity);
                return null;
            }
            entity->Data.FilePath = path;
            m_filePaths.Add(path);
            m_RTreeManager->MarkAsDirty();
            RaiseFileEvent(FileEventType.Opened);
            return entity;
        }

        /// <summary>Writes the scene to path. Returns false when it can't be written.</summary>
        public bool SaveFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !ModelFile.Save(m_scene, path)) return false;
            m_document->m_isModified = 0;
            RaiseFileEvent(FileEventType.Saved);
            return true;
        }

        /// <summary>Writes a node with its descendants (and its ancestors, without their other children, when keepAncestors) to a new model file.</summary>
        public bool ExportNode(Node* node, string path, bool keepAncestors)
        {
            if (node == null || string.IsNullOrEmpty(path)) return false;
            var scene = Scene.Create(Self);
            try
            {
                var entity = scene->CreateEntity(Path.GetFileNameWithoutExtension(path));
                if (node->m_entity != null) entity->m_matrixStorage = *node->m_entity->transformNode.m_nodeProperty.m_matrix;
                Node* parent = null;
                if (keepAncestors)
                {
                    var chain = new List<IntPtr>();
                    for (var a = node->m_parent; a != null; a = a->m_parent) chain.Insert(0, (IntPtr)a);
                    foreach (var a in chain) parent = CopyNode(entity, parent, (Node*)a);
                }
                else
                {
                    // Without its ancestors the node keeps its place in the world.
                    var copy = CopyTree(entity, null, node);
                    copy->m_localMatrix = *node->GetTransformMatrix();
                    copy->m_defaultMatrix = copy->m_localMatrix;
                    entity->m_matrixStorage = Matrix4.Identity;
                    return ModelFile.Save(scene, path);
                }
                CopyTree(entity, parent, node);
                return ModelFile.Save(scene, path);
            }
            finally
            {
                Scene.Destroy(scene);
            }
        }

        private static Node* CopyTree(Entity* entity, Node* parent, Node* source)
        {
            var copy = CopyNode(entity, parent, source);
            for (var c = source->m_firstChild; c != null; c = c->m_next)
                if (!c->IsObsolete()) CopyTree(entity, copy, c);
            return copy;
        }

        private static Node* CopyNode(Entity* entity, Node* parent, Node* source)
        {
            var n = entity->AddNode(parent, source->m_nodeType, source->GetName());
            n->m_customColor = source->m_customColor;
            n->m_hasCustomColor = source->m_hasCustomColor;
            n->m_customAlpha = source->m_customAlpha;
            n->m_defaultColor = source->m_defaultColor;
            n->m_isHidden = source->m_isHidden;
            n->m_localMatrix = source->m_localMatrix;
            n->m_defaultMatrix = source->m_localMatrix;
            n->m_localBounds = source->m_localBounds;
            n->m_surfaceArea = source->m_surfaceArea;
            n->m_volume = source->m_volume;
            n->m_triangleCount = source->m_triangleCount;
            foreach (var a in source->Data.Attributes) n->Data.SetAttribute(a.Category, a.Name, a.Value);
            return n;
        }

        /// <summary>Empties the scene and the file list and reports the close.</summary>
        public void CloseAll()
        {
            if (m_scene == null) return;
            RaiseSceneReferencesNullified();
            if (m_nodeGroupManager != null) m_nodeGroupManager->Clear();
            m_scene->Clear();
            m_filePaths.Clear();
            if (m_commandManager != null) m_commandManager->ClearHistory();
            m_document->m_isModified = 0;
            m_RTreeManager->MarkAsDirty();
            RaiseFileEvent(FileEventType.Closed);
        }
    }
}
