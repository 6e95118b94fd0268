// Stand-in for the native 3D engine: per-element PMI names and custom styles, and the way from an
// element to the PMI manager that reports its changes.
using System;

namespace viz
{
    /// <summary>Custom style of a PMI element: each part is optional.</summary>
    internal sealed class PmiElementStyleData
    {
        public string Name = string.Empty;
        public bool HasStyle;
        public rc? LineColor;
        public float? LineWidth;
        public rc? MeshColor;
        public rc? TextColor;
        public rc? TextBackgroundColor;
        public bool? TextBold;
    }

    public unsafe partial struct PmiElement
    {
        private PmiElement* Self { get { fixed (PmiElement* p = &this) return p; } }

        internal PmiElementStyleData StyleData => EngineState<PmiElementStyleData>.Of(Self);

        public string GetName() => StyleData.Name;

        public void SetName(string name) { StyleData.Name = name ?? string.Empty; }

        /// <summary>The PMI manager of the element's document, reached through its owner node; null without one.</summary>
        public PmiManager* GetManager()
        {
            if (m_owner == null || m_owner->m_entity == null || m_owner->m_entity->m_scene == null) return null;
            Core* core = m_owner->m_entity->m_scene->m_core;
            return core != null ? core->m_pmiManager : null;
        }
    }
}
