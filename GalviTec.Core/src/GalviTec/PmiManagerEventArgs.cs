/*
 * Wraps a native PMI manager, keeping managed Pmi wrappers and PmiElement wrappers and raising
 * managed events when the engine reports changes. The constructor registers a file callback that
 * clears all wrappers on close, and a PMI callback that turns each native element pointer in an
 * event into its wrapper through m_elements before raising one of the element events. The override
 * color is read straight from the native manager. The event-args classes collect the wrappers
 * passed to handlers.
 */
namespace GalviTec
{
    using System;
    using System.Collections.Generic;

    public class PmiEventArgs : EventArgs
    {
        private List<Pmi> _pmis;

        public IReadOnlyList<Pmi> Pmis => _pmis.AsReadOnly();

        internal PmiEventArgs(uint pmiCount)
        {
            // The count only sets the initial capacity; items are added afterwards through AddPmi.
            _pmis = new List<Pmi>((int)pmiCount);
        }

        internal void AddPmi(Pmi pmi)
        {
            _pmis.Add(pmi);
        }
    }

    public class PmiElementEventArgs : EventArgs
    {
        private List<PmiElement> _elements;

        public IReadOnlyList<PmiElement> Elements => _elements.AsReadOnly();

        internal PmiElementEventArgs(uint elementCount)
        {
            // Capacity comes from the native element count; elements are appended one by one by
            // the manager.
            _elements = new List<PmiElement>((int)elementCount);
        }

        internal void AddElement(PmiElement element)
        {
            _elements.Add(element);
        }
    }

    public partial class PmiManager
    {
        private unsafe viz.PmiManager* m_pmiManager;
        private List<Pmi> m_pmis;
        /// <summary>
        /// Keyed by the native element address, so lookups are constant-time dictionary hits rather
        /// than a list scan.
        /// </summary>
        private Dictionary<IntPtr, PmiElement> m_elements;
        private FileEventDelegate m_fileEventDelegate;
        private PmiEventDelegate m_pmiEventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe PmiManager(Core core, viz.PmiManager* native)
        {
            m_pmiManager = native;
            m_pmis = new List<Pmi>();
            m_elements = new Dictionary<IntPtr, PmiElement>();
            m_fileEventDelegate = OnFileEvent;
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
            m_pmiEventDelegate = OnPmiEvent;
            native->SetOnPmiEventCallback(m_pmiEventDelegate);
        }

        /// <summary>
        /// Only file event kind 4 (closed) is handled: every wrapper is dropped before Closed fires
        /// with a count of zero.
        /// </summary>
        private unsafe void OnFileEvent(viz.FileEventArgs* args)
        {
            if (*(int*)args == 4)
            {
                Nullify();
                Closed?.Invoke(this, new PmiEventArgs(0U));
            }
        }

        public event EventHandler<PmiEventArgs> Loaded;
        public event EventHandler<PmiEventArgs> Closed;
        public event EventHandler<PmiElementEventArgs> Shown;
        public event EventHandler<PmiElementEventArgs> Hidden;
        public event EventHandler<PmiElementEventArgs> Selected;
        public event EventHandler<PmiElementEventArgs> Deselected;
        public event EventHandler<PmiElementEventArgs> Updated;

        public IReadOnlyList<Pmi> Pmis => m_pmis.AsReadOnly();

        public unsafe bool IsOverrideColorEnabled => viz.PmiManager.IsOverrideColorEnabled(m_pmiManager);

        public unsafe Color4? OverrideColor
        {
            get
            {
                // Returns null while the override is disabled, so a non-null value means the
                // override is in effect.
                if (!viz.PmiManager.IsOverrideColorEnabled(m_pmiManager))
                {
                    return null;
                }

                // Built from the address of the native overrideColor field.
                var color = new Color4(&m_pmiManager->overrideColor);
                return color;
            }
            set { SetOverrideColor(value); }
        }

        /// <summary>
        /// Linear search by native pointer; null when no wrapper matches.
        /// </summary>
        internal unsafe Pmi GetPmi(viz.Pmi* pmi)
        {
            foreach (Pmi mark in m_pmis)
            {
                if (mark.GetNative() == pmi)
                {
                    return mark;
                }
            }
            return null;
        }

        /// <summary>
        /// TryGetValue leaves value null on a miss, so an unknown pointer yields null.
        /// </summary>
        internal unsafe PmiElement GetElement(viz.PmiElement* element)
        {
            PmiElement value = null;
            IntPtr e = new IntPtr(element);
            m_elements.TryGetValue(e, out value);
            return value;
        }

        /// <summary>
        /// Both collections are cleared together, so GetPmi and GetElement return null until
        /// wrappers are added again.
        /// </summary>
        internal void Nullify()
        {
            foreach (Pmi mark in m_pmis)
            {
                mark.Nullify();
            }
            m_pmis.Clear();
            m_elements.Clear();
        }

        unsafe void OnPmiEvent(viz.PmiEventArgs* args)
        {
            // Element count from pointer subtraction, used as the list's capacity.
            var pmi_element_args = new PmiElementEventArgs((uint)(args->Elements.end - args->Elements.first));
            for (viz.PmiElement** pp = args->Elements.first; pp != args->Elements.end; ++pp)
            {
                var nu = (viz.PmiElement*)*pp;
                PmiElement mark = null;
                IntPtr ptr = new IntPtr(nu);
                m_elements.TryGetValue(ptr, out mark);
                // Checked only in debug builds; in release a missing wrapper is added to the args
                // as null.
                System.Diagnostics.Debug.Assert(mark != null);
                pmi_element_args.AddElement(mark);
            }

            if (args->type == viz.PmiEventArgs.Type.shown)
            {
                Shown?.Invoke(this, pmi_element_args);
            }
            else if (args->type == viz.PmiEventArgs.Type.hiden)
            {
                Hidden?.Invoke(this, pmi_element_args);
            }
            else if (args->type == viz.PmiEventArgs.Type.selected)
            {
                Selected?.Invoke(this, pmi_element_args);
            }
            else if (args->type == viz.PmiEventArgs.Type.deselected)
            {
                Deselected?.Invoke(this, pmi_element_args);
            }
            else if (args->type == viz.PmiEventArgs.Type.updated)
            {
                Updated?.Invoke(this, pmi_element_args);
            }
            else
            {
                // Any other event type raises no managed event.
                System.Diagnostics.Debug.Assert(false);
            }
        }
    }
}
