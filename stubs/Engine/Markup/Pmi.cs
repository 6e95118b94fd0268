// Stand-in for the native 3D engine: product manufacturing information (PMI) of the loaded
// entities, its elements and views, and the PMI manager.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    internal sealed class PmiData
    {
        public string Name = string.Empty;
        public readonly List<IntPtr> Elements = new List<IntPtr>();
        public readonly List<IntPtr> Views = new List<IntPtr>();
    }

    public unsafe partial struct Pmi
    {
        public uint m_entityID;

        private Pmi* Self { get { fixed (Pmi* p = &this) return p; } }

        internal PmiData Data => EngineState<PmiData>.Of(Self);

        public string GetName() => Data.Name;
        public int GetElementCount() => Data.Elements.Count;
        public PmiElement* GetElement(int index) => (PmiElement*)Data.Elements[index];
        public int GetViewCount() => Data.Views.Count;
        public PmiView* GetView(int index) => (PmiView*)Data.Views[index];
    }

    public unsafe partial struct PmiElement
    {
        public ushort m_category;
        public ushort m_type;
        public bool m_isVisible;
        public bool m_isSelected;
        public Node* m_owner;
        public Pmi* m_pmi;

        public Node* GetOwner() => m_owner;
    }

    public unsafe partial struct PmiView
    {
        public Pmi* m_pmi;
        public bool m_isActive;

        private PmiView* Self { get { fixed (PmiView* p = &this) return p; } }

        public string GetName() => EngineState<MarkupData>.Of(Self).Name ?? string.Empty;
        public void SetName(string name) { EngineState<MarkupData>.Of(Self).Name = name; }
    }

    public unsafe partial struct PmiEventArgs
    {
        public enum Type : int { shown, hiden, selected, deselected, updated }

        public Type type;
        public PtrList<PmiElement> Elements;
    }

    public unsafe partial struct PmiManager
    {
        public Core* m_core;
        public PtrList<Pmi> m_pmis;
        public byte m_isOverrideColorEnabled;
        public rc overrideColor;

        private PmiManager* Self { get { fixed (PmiManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnPmiEventCallback(GalviTec.PmiEventDelegate callback) { Data.EventCallback = callback; }

        public static bool IsOverrideColorEnabled(PmiManager* manager) => manager->m_isOverrideColorEnabled != 0;

        /// <summary>Null turns the override colour off.</summary>
        public void SetOverrideColor(rc* color)
        {
            if (color == null) { m_isOverrideColorEnabled = 0; overrideColor = default; }
            else { m_isOverrideColorEnabled = 1; overrideColor = *color; }
        }

        /// <summary>Shows or hides an element and raises shown or hiden when the flag changes.</summary>
        public void SetElementVisible(PmiElement* element, bool isVisible)
        {
            if (element->m_isVisible == isVisible) return;
            element->m_isVisible = isVisible;
            Raise(isVisible ? PmiEventArgs.Type.shown : PmiEventArgs.Type.hiden, element);
        }

        /// <summary>Selects or deselects an element and raises selected or deselected when the flag changes.</summary>
        public void SetElementSelected(PmiElement* element, bool isSelected)
        {
            if (element->m_isSelected == isSelected) return;
            element->m_isSelected = isSelected;
            Raise(isSelected ? PmiEventArgs.Type.selected : PmiEventArgs.Type.deselected, element);
        }

        /// <summary>The active view; the stand-in has no camera animation, so the duration is only kept.</summary>
        public PmiView* m_activeView;
        public double m_viewTransitionSeconds;

        public void ActivateView(PmiView* view, double durationSeconds)
        {
            if (m_activeView != null) m_activeView->m_isActive = false;
            m_activeView = view;
            m_viewTransitionSeconds = Math.Max(0.0, durationSeconds);
            if (view != null) view->m_isActive = true;
        }

        public void DeactivateView()
        {
            if (m_activeView != null) m_activeView->m_isActive = false;
            m_activeView = null;
        }

        public void Raise(PmiEventArgs.Type type, PmiElement* element)
        {
            var callback = Data.EventCallback as GalviTec.PmiEventDelegate;
            if (callback == null) return;
            var list = new PtrList<PmiElement>();
            list.Add(element);
            PmiEventArgs args;
            args.type = type;
            args.Elements = list;
            callback(&args);
            list.Free();
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, PmiManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () =>
            {
                manager->m_pmis.Clear();
                manager->DeactivateView();
            });
        }
    }
}
