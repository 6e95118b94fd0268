// Stand-in for the native 3D engine: the core's settings blocks (one per area), held by viz.Core.
// Each block is allocated zeroed; the owner of a settings struct may implement the matching
// `static partial void OnCreated(CoreSettings* settings, XSettings* block)` to set its defaults.
using System;
using System.Runtime.InteropServices;

namespace viz
{
    public unsafe partial struct CoreSettings
    {
        public CacheSettings* m_cache;
        public CommandSettings* m_command;
        public DecalSettings* m_decal;
        public FontSettings* m_font;
        public GridSettings* m_grid;
        public MeasureSettings* m_measure;
        public NoteSettings* m_note;
        public PmiSettings* m_pmi;
        public SectionSettings* m_section;
        public ShapeSettings* m_shape;
        public SketchSettings* m_sketch;
        public SpaceSettings* m_space;
        public UISettings* m_ui;
        public ViewSettings* m_view;
        /// <summary>Number of times the settings were applied.</summary>
        public uint m_applyCount;

        public static CoreSettings* Create()
        {
            var s = EngineHeap.New<CoreSettings>();
            OnCreated(s, s->m_cache = EngineHeap.New<CacheSettings>());
            OnCreated(s, s->m_command = EngineHeap.New<CommandSettings>());
            OnCreated(s, s->m_decal = EngineHeap.New<DecalSettings>());
            OnCreated(s, s->m_font = EngineHeap.New<FontSettings>());
            OnCreated(s, s->m_grid = EngineHeap.New<GridSettings>());
            OnCreated(s, s->m_measure = EngineHeap.New<MeasureSettings>());
            OnCreated(s, s->m_note = EngineHeap.New<NoteSettings>());
            OnCreated(s, s->m_pmi = EngineHeap.New<PmiSettings>());
            OnCreated(s, s->m_section = EngineHeap.New<SectionSettings>());
            OnCreated(s, s->m_shape = EngineHeap.New<ShapeSettings>());
            OnCreated(s, s->m_sketch = EngineHeap.New<SketchSettings>());
            OnCreated(s, s->m_space = EngineHeap.New<SpaceSettings>());
            OnCreated(s, s->m_ui = EngineHeap.New<UISettings>());
            OnCreated(s, s->m_view = EngineHeap.New<ViewSettings>());
            return s;
        }

        public static void Destroy(CoreSettings* s)
        {
            if (s == null) return;
            EngineHeap.Free(s->m_cache);
            EngineHeap.Free(s->m_command);
            EngineHeap.Free(s->m_decal);
            EngineHeap.Free(s->m_font);
            EngineHeap.Free(s->m_grid);
            EngineHeap.Free(s->m_measure);
            EngineHeap.Free(s->m_note);
            EngineHeap.Free(s->m_pmi);
            EngineHeap.Free(s->m_section);
            EngineHeap.Free(s->m_shape);
            EngineHeap.Free(s->m_sketch);
            EngineHeap.Free(s->m_space);
            EngineHeap.Free(s->m_ui);
            EngineHeap.Free(s->m_view);
            EngineHeap.Free(s);
        }

        /// <summary>Applies the settings to the scene: the display is rebuilt.</summary>
        public void Apply(Core* core)
        {
            m_applyCount++;
            if (core != null && core->m_RTreeManager != null) core->m_RTreeManager->MarkAsDirty();
        }

        static partial void OnCreated(CoreSettings* settings, CacheSettings* block);
        static partial void OnCreated(CoreSettings* settings, CommandSettings* block);
        static partial void OnCreated(CoreSettings* settings, DecalSettings* block);
        static partial void OnCreated(CoreSettings* settings, FontSettings* block);
        static partial void OnCreated(CoreSettings* settings, GridSettings* block);
        static partial void OnCreated(CoreSettings* settings, MeasureSettings* block);
        static partial void OnCreated(CoreSettings* settings, NoteSettings* block);
        static partial void OnCreated(CoreSettings* settings, PmiSettings* block);
        static partial void OnCreated(CoreSettings* settings, SectionSettings* block);
        static partial void OnCreated(CoreSettings* settings, ShapeSettings* block);
        static partial void OnCreated(CoreSettings* settings, SketchSettings* block);
        static partial void OnCreated(CoreSettings* settings, SpaceSettings* block);
        static partial void OnCreated(CoreSettings* settings, UISettings* block);
        static partial void OnCreated(CoreSettings* settings, ViewSettings* block);
    }

    public unsafe partial struct Core
    {
        [FieldOffset(424)] public CoreSettings* m_settings;
    }
}
