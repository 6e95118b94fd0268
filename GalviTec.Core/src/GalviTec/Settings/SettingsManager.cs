/*
 * Wraps a native core's settings in one managed object per area, built in the constructor from
 * members of core->m_settings and handed out through read-only properties. Changes made through
 * those objects go into native memory, and Apply then asks the native settings to commit them
 * against the same core. Nothing here owns or frees m_core, so the core must stay alive as long as
 * this manager is used.
 */
using System;

namespace GalviTec.Settings
{
    /// <summary>
    /// Represents the settings of the library, one object per area. Every object is a live view
    /// over the native settings, created once here and never replaced.
    /// </summary>
    public class SettingsManager
    {
        /// <summary>
        /// Used only by Apply, which needs both the settings block reached through it and the core
        /// itself as the argument.
        /// </summary>
        private unsafe viz.Core* m_core;

        /// <summary>
        /// Assigned only in the constructor, so each property below returns the same instance on
        /// every call.
        /// </summary>
        private CacheSettings m_cache;
        private CommandSettings m_command;
        private DecalSettings m_decal;
        private FontSettings m_font;
        private GridSettings m_grid;
        private InterferenceSettings m_interference;
        private MeasureSettings m_measure;
        private NoteSettings m_note;
        private PmiSettings m_pmi;
        private SectionSettings m_section;
        private ShapeSettings m_shape;
        private SketchSettings m_sketch;
        private SpaceSettings m_space;
        private UISettings m_ui;
        private ViewSettings m_view;

        public CacheSettings Cache => m_cache;

        public CommandSettings Command => m_command;

        public DecalSettings Decal => m_decal;

        public FontSettings Font => m_font;

        public GridSettings Grid => m_grid;

        public InterferenceSettings Interference => m_interference;

        public MeasureSettings Measure => m_measure;

        public NoteSettings Note => m_note;

        public PmiSettings Pmi => m_pmi;

        public SectionSettings Section => m_section;

        public ShapeSettings Shape => m_shape;

        public SketchSettings Sketch => m_sketch;

        public SpaceSettings Space => m_space;

        public UISettings UI => m_ui;

        public ViewSettings View => m_view;

        /// <summary>
        /// Commits the settings changed since the last call, so the views draw with them.
        /// </summary>
        public unsafe void Apply()
        {
            // The core is passed back to its own settings object, so the commit applies to this
            // core; GC.KeepAlive keeps the manager reachable until the native call returns.
            m_core->m_settings->Apply(m_core);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Precondition: core and core-&gt;m_settings are non-null, since both are dereferenced
        /// here without checks.
        /// </summary>
        internal unsafe SettingsManager(viz.Core* core)
        {
            m_core = core;
            // Read once; every wrapper below is built from a member of this same block.
            viz.CoreSettings* settings = core->m_settings;
            m_cache = new CacheSettings(settings->m_cache);
            m_command = new CommandSettings(settings->m_command);
            m_decal = new DecalSettings(settings->m_decal);
            m_font = new FontSettings(settings->m_font);
            m_grid = new GridSettings(settings->m_grid);
            // Interference is the only area reached through a static accessor on viz.CoreSettings
            // instead of a direct member of the block.
            m_interference = new InterferenceSettings(viz.CoreSettings.GetInterference(settings));
            m_measure = new MeasureSettings(settings->m_measure);
            m_note = new NoteSettings(settings->m_note);
            m_pmi = new PmiSettings(settings->m_pmi);
            m_section = new SectionSettings(settings->m_section);
            m_shape = new ShapeSettings(settings->m_shape);
            m_sketch = new SketchSettings(settings->m_sketch);
            m_space = new SpaceSettings(settings->m_space);
            m_ui = new UISettings(settings->m_ui);
            m_view = new ViewSettings(settings->m_view);
        }
    }
}
