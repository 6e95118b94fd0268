// Stand-in for the native 3D engine: spaces (selection boxes) and their manager.
// GalviTec.Space and GalviTec.SpaceManager read these blocks at raw offsets, so the layouts are explicit:
// Space +8 visible, +9 selected, +11 parked (hidden from both), +13 depth test, +64 bounds (viz.abr),
// +112 boundary stroke colour, +128 face fill colour (viz.rc); SpaceManager +8 Core*, +100 name
// visible, +101 manipulator enabled. SpaceEventArgs: kind at 0, begin/end of Space* at +8/+16.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum SpaceEventType : int { Created, Deleted, Shown, Hidden, Selected, Deselected, Moved, ColorChanged }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct Space
    {
        [FieldOffset(0)] public uint m_id;
        [FieldOffset(8)] public byte m_isVisible;
        [FieldOffset(9)] public byte m_isSelected;
        [FieldOffset(10)] public byte m_isHighlighted;
        [FieldOffset(11)] public byte m_isParked;
        [FieldOffset(13)] public byte m_isDepthTestEnabled;
        [FieldOffset(16)] public SpaceManager* m_manager;
        [FieldOffset(64)] public abr m_bounds;
        [FieldOffset(112)] public rc m_boundaryStrokeColor;
        [FieldOffset(128)] public rc m_faceFillColor;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct SpaceEventArgs
    {
        [FieldOffset(0)] public SpaceEventType type;
        [FieldOffset(8)] public Space** first;
        [FieldOffset(16)] public Space** last;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe partial struct SpaceManager
    {
        [FieldOffset(8)] public Core* m_core;
        [FieldOffset(16)] public PtrList<Space> m_spaces;
        [FieldOffset(40)] public uint m_nextId;
        [FieldOffset(100)] public byte m_isNameVisible;
        [FieldOffset(101)] public byte m_isManipulatorEnabled;

        private SpaceManager* Self { get { fixed (SpaceManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnSpaceEventCallback(GalviTec.SpaceEventDelegate callback) { Data.EventCallback = callback; }

        /// <summary>Creates a visible space with the given bounds and raises Created.</summary>
        public Space* CreateSpace(abr bounds, rc strokeColor, rc fillColor, string name = null)
        {
            var s = EngineHeap.New<Space>();
            s->m_id = ++m_nextId;
            s->m_isVisible = 1;
            s->m_isDepthTestEnabled = 1;
            s->m_manager = Self;
            s->m_bounds = bounds;
            s->m_boundaryStrokeColor = strokeColor;
            s->m_faceFillColor = fillColor;
            EngineState<MarkupData>.Of(s).Name = name ?? string.Empty;
            m_spaces.Add(s);
            Raise(SpaceEventType.Created, s);
            return s;
        }

        /// <summary>
        /// Creates a named box space with the default colours (boundary opaque, face fill
        /// translucent) and raises Created.
        /// </summary>
        public Space* CreateBoxSpace(string name, abr bounds)
        {
            var s = CreateSpace(bounds, new rc { R = 0.2f, G = 0.6f, B = 1.0f, A = 1.0f }, new rc { R = 0.2f, G = 0.6f, B = 1.0f, A = 0.2f }, name);
            return s;
        }

        /// <summary>Raises Shown or Hidden when the flag changes.</summary>
        public void SetSpaceVisible(Space* s, bool isVisible)
        {
            if ((s->m_isVisible != 0) == isVisible) return;
            s->m_isVisible = (byte)(isVisible ? 1 : 0);
            Raise(isVisible ? SpaceEventType.Shown : SpaceEventType.Hidden, s);
        }

        public void SetSpaceColor(Space* s, rc boundaryStrokeColor, rc faceFillColor)
        {
            s->m_boundaryStrokeColor = boundaryStrokeColor;
            s->m_faceFillColor = faceFillColor;
            Raise(SpaceEventType.ColorChanged, s);
        }

        /// <summary>Raises Deleted, then frees the space.</summary>
        public void DeleteSpace(Space* s)
        {
            if (!m_spaces.Remove(s)) return;
            Raise(SpaceEventType.Deleted, s);
            EngineState<MarkupData>.Remove(s);
            EngineHeap.Free(s);
        }

        public void Raise(SpaceEventType type, Space* s)
        {
            var callback = Data.EventCallback as GalviTec.SpaceEventDelegate;
            if (callback == null) return;
            var items = stackalloc Space*[1];
            items[0] = s;
            SpaceEventArgs args;
            args.type = type;
            args.first = items;
            args.last = items + 1;
            callback(&args);
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, SpaceManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () => manager->m_spaces.Clear());
        }
    }
}

/// <summary>Stand-in for the engine's free functions on spaces and scene state changes.</summary>
internal unsafe partial class Module1
{
    internal static void SpaceManager_SetNameVisible(viz.SpaceManager* manager, bool isVisible)
    {
        manager->m_isNameVisible = (byte)(isVisible ? 1 : 0);
    }

    internal static void SpaceManager_SetManipulatorEnabled(viz.SpaceManager* manager, bool isEnabled)
    {
        manager->m_isManipulatorEnabled = (byte)(isEnabled ? 1 : 0);
    }

    /// <summary>Sets the selected flag and raises Selected or Deselected when it changes.</summary>
    internal static void Space_Select(viz.Space* space, bool isSelected)
    {
        if ((space->m_isSelected != 0) == isSelected) return;
        space->m_isSelected = (byte)(isSelected ? 1 : 0);
        if (space->m_manager != null)
            space->m_manager->Raise(isSelected ? viz.SpaceEventType.Selected : viz.SpaceEventType.Deselected, space);
    }

    internal static void Core_BeginStateChange(viz.Scene* scene)
    {
        if (scene != null) scene->BeginStateChange();
    }

    /// <summary>Closing the state change reports the node changes held back while it was open.</summary>
    internal static void Core_EndStateChange(viz.Scene* scene)
    {
        if (scene != null) scene->EndStateChange();
    }

    /// <summary>
    /// Drawing does nothing in the stand-in: pending node changes are reported and the request is
    /// counted on the scene.
    /// </summary>
    internal static void Core_Redraw(viz.Scene* scene)
    {
        if (scene == null) return;
        scene->FlushNodeEvents();
        scene->m_redrawRequests++;
    }
}

namespace viz
{
    public unsafe partial struct Scene
    {
        /// <summary>Redraws requested through Core_Redraw (the stand-in draws nothing).</summary>
        public uint m_redrawRequests;
        public SceneStage m_currentStage;

        public SceneStage* GetCurrentStage() { fixed (SceneStage* p = &m_currentStage) return p; }
    }
}
