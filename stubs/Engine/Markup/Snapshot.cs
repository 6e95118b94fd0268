// Stand-in for the native 3D engine: snapshots, the sketches drawn on them and their managers.
// GalviTec.Markup reads these blocks at raw offsets, so the layouts are explicit:
// Snapshot +8 id, +12 deleted flag, +16 camera state, +148 image (std.bok, image pointer first);
// Sketch +8 owning snapshot (pSnapshot); event args: kind at 0, begin/end pointers at +8/+16.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum SnapshotEventType : int
    {
        SnapshotEventType_Created,
        SnapshotEventType_Deleted,
        SnapshotEventType_Imported,
        SnapshotEventType_Restored,
        SnapshotEventType_Updated,
    }

    public enum SketchEventType : int
    {
        SketchEventType_Created,
        SketchEventType_Deleted,
        SketchEventType_SelectionChanged,
        SketchEventType_Moved,
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Snapshot
    {
        [FieldOffset(0)] public SnapshotManager* m_manager;
        [FieldOffset(8)] public int m_id;
        [FieldOffset(12)] public byte m_isDeleted;
        [FieldOffset(16)] public CameraState m_cameraState;
        [FieldOffset(148)] public std.bok m_image;

        private Snapshot* Self { get { fixed (Snapshot* p = &this) return p; } }

        public string GetText() => EngineState<MarkupData>.Of(Self).Name ?? string.Empty;
        public void SetText(string text) { EngineState<MarkupData>.Of(Self).Name = text; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct SnapshotEventArgs
    {
        [FieldOffset(0)] public SnapshotEventType type;
        [FieldOffset(8)] public Snapshot** first;
        [FieldOffset(16)] public Snapshot** last;
    }

    public unsafe partial struct SnapshotManager
    {
        public Core* m_core;
        public PtrList<Snapshot> m_snapshots;
        public int m_nextId;

        private SnapshotManager* Self { get { fixed (SnapshotManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnSnapshotEventCallback(GalviTec.Markup.SnapshotEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>Stores the camera state and an optional BGRA image, then raises Created.</summary>
        public Snapshot* CreateSnapshot(CameraState camera, int width, int height, byte[] bgra, string text = null, bool imported = false)
        {
            var s = EngineHeap.New<Snapshot>();
            s->m_manager = Self;
            s->m_id = ++m_nextId;
            s->m_cameraState = camera;
            if (bgra != null)
            {
                var image = EngineHeap.New<Image>();
                image->Assign(width, height, bgra);
                s->m_image.m_ptr = image;
            }
            s->SetText(text ?? string.Empty);
            m_snapshots.Add(s);
            Raise(imported ? SnapshotEventType.SnapshotEventType_Imported : SnapshotEventType.SnapshotEventType_Created, s);
            return s;
        }

        /// <summary>
        /// Stores the camera of the core's active view and an image of the view's size. The
        /// stand-in renders nothing, so the image is blank; enableUi (overlays in the image) has
        /// nothing to act on.
        /// </summary>
        public Snapshot* CaptureActiveView(string text, bool enableUi)
        {
            CameraState camera = default;
            int width = 0, height = 0;
            var view = m_core == null || m_core->m_viewManager == null ? null
                : (m_core->m_viewManager->View != null ? m_core->m_viewManager->View : m_core->m_viewManager->m_mainView);
            if (view != null && view->Camera != null) { camera = view->Camera->m_state; Camera.GetViewportSize(view->Camera, out width, out height); }
            return CreateSnapshot(camera, width, height, width > 0 ? new byte[width * height * 4] : null, text);
        }

        /// <summary>Copies camera and image of the source into a new snapshot and raises Created.</summary>
        public Snapshot* CloneSnapshot(Snapshot* source, string text)
        {
            byte[] pixels = null;
            int width = 0, height = 0;
            var image = source->m_image.m_ptr;
            if (image != null && !image->IsEmpty)
            {
                width = image->m_width;
                height = image->m_height;
                pixels = new byte[width * height * 4];
                Marshal.Copy((IntPtr)image->m_pixels, pixels, 0, pixels.Length);
            }
            return CreateSnapshot(source->m_cameraState, width, height, pixels, text);
        }

        /// <summary>
        /// Deletes the snapshot's sketches first, then marks the snapshot deleted (the active view drops it) and raises
        /// Deleted; the block stays for wrappers that hold it.
        /// </summary>
        public void DeleteSnapshot(Snapshot* s)
        {
            if (!m_snapshots.Contains(s)) return;
            if (m_core != null && m_core->m_sketchManager != null) m_core->m_sketchManager->DeleteSketchesOf(s);
            m_snapshots.Remove(s);
            if (m_core != null && m_core->m_viewManager != null && m_core->m_viewManager->View != null && m_core->m_viewManager->View->ActiveSnapshot == s) m_core->m_viewManager->View->ActiveSnapshot = null;
            s->m_isDeleted = 1;
            Raise(SnapshotEventType.SnapshotEventType_Deleted, s);
        }

        public void Raise(SnapshotEventType type, Snapshot* s)
        {
            var callback = Data.EventCallback as GalviTec.Markup.SnapshotEventDelegate;
            if (callback == null) return;
            var items = stackalloc Snapshot*[1];
            items[0] = s;
            SnapshotEventArgs args;
            args.type = type;
            args.first = items;
            args.last = items + 1;
            callback(&args);
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Sketch
    {
        [FieldOffset(0)] public int type;
        [FieldOffset(8)] public Snapshot* pSnapshot;
        [FieldOffset(16)] public sbyte selected;
        [FieldOffset(17)] public sbyte highlighted;
        [FieldOffset(18)] public sbyte deleted;
        [FieldOffset(19)] public sbyte selectable;
        [FieldOffset(20)] public sbyte highlightable;
        [FieldOffset(21)] public sbyte movable;
        [FieldOffset(24)] public SketchManager* m_manager;

        public static Model* GetModel(Sketch* sketch) => &sketch->m_manager->m_model;

        public static void SetHighlighted(Sketch* sketch, bool value)
        {
            sketch->highlighted = (sbyte)(value && sketch->highlightable != 0 ? 1 : 0);
        }

        /// <summary>A sketch that stops being selectable is also deselected.</summary>
        public static void SetSelectable(Sketch* sketch, bool value)
        {
            sketch->selectable = (sbyte)(value ? 1 : 0);
            if (!value) sketch->selected = 0;
        }

        /// <summary>A sketch that stops being highlightable loses its highlight.</summary>
        public static void SetHighlightable(Sketch* sketch, bool value)
        {
            sketch->highlightable = (sbyte)(value ? 1 : 0);
            if (!value) sketch->highlighted = 0;
        }
    }

    /// <summary>Stand-in for the markup model that sketches belong to: a revision counter of its state.</summary>
    public unsafe partial struct Model
    {
        public ModelState* state;
        public ModelState m_state;

        public static void Update(ModelState* state)
        {
            if (state != null) state->m_revision++;
        }
    }

    public unsafe partial struct ModelState
    {
        public uint m_revision;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct SketchEventArgs
    {
        [FieldOffset(0)] public SketchEventType type;
        [FieldOffset(8)] public Sketch** first;
        [FieldOffset(16)] public Sketch** last;
    }

    public unsafe partial struct SketchManager
    {
        public Core* m_core;
        public PtrList<Sketch> m_sketches;
        public Model m_model;

        private SketchManager* Self { get { fixed (SketchManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnSketchEventCallback(GalviTec.Markup.SketchEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>Creates a selectable sketch on the snapshot and raises Created.</summary>
        public Sketch* CreateSketch(Snapshot* snapshot, GalviTec.Markup.SketchType type)
        {
            var s = EngineHeap.New<Sketch>();
            s->type = (int)type;
            s->pSnapshot = snapshot;
            s->selectable = 1;
            s->highlightable = 1;
            s->movable = 1;
            s->m_manager = Self;
            m_sketches.Add(s);
            Raise(SketchEventType.SketchEventType_Created, s);
            return s;
        }

        public void DeleteSketchesOf(Snapshot* snapshot)
        {
            for (int i = m_sketches.Count - 1; i >= 0; i--)
            {
                if (m_sketches[i]->pSnapshot == snapshot) DeleteSketch(m_sketches[i]);
            }
        }

        /// <summary>Marks the sketch deleted and raises Deleted.</summary>
        public void DeleteSketch(Sketch* s)
        {
            if (!m_sketches.Remove(s)) return;
            s->deleted = 1;
            Raise(SketchEventType.SketchEventType_Deleted, s);
        }

        public void Raise(SketchEventType type, Sketch* s)
        {
            var callback = Data.EventCallback as GalviTec.Markup.SketchEventDelegate;
            if (callback == null) return;
            var items = stackalloc Sketch*[1];
            items[0] = s;
            SketchEventArgs args;
            args.type = type;
            args.first = items;
            args.last = items + 1;
            callback(&args);
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, SnapshotManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () =>
            {
                foreach (Snapshot* s in manager->m_snapshots) s->m_isDeleted = 1;
                manager->m_snapshots.Clear();
            });
        }

        static partial void OnCreated(Core* core, SketchManager* manager)
        {
            manager->m_core = core;
            manager->m_model.state = &manager->m_model.m_state;
            MarkupLifetime.OnDocumentClosed(core, () =>
            {
                foreach (Sketch* s in manager->m_sketches) s->deleted = 1;
                manager->m_sketches.Clear();
            });
        }
    }
}
