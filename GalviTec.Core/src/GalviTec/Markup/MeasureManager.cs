/*
 * Keeps a managed list of Measure wrappers in step with a native measure manager and turns its
 * native callbacks into .NET events. The constructor registers a file callback on the core and two
 * callbacks on the native manager: one for measure events and one for creation events. On a
 * measure event, wrappers are added on creation or import, then looked up for every native pointer
 * in the event. Deleted wrappers are dropped from the list, the matching event is raised, and only
 * then are the deleted wrappers nullified.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
    public partial class MeasureManager
    {
        #region Events
        public event EventHandler<MeasureEventArgs> Loaded;
        public event EventHandler<MeasureEventArgs> Closed;
        public event EventHandler<MeasureEventArgs> Created;
        public event EventHandler<MeasureEventArgs> Deleted;
        public event EventHandler<MeasureEventArgs> VisibilityChanged;
        public event EventHandler<MeasureEventArgs> SelectionChanged;
        public event EventHandler<MeasureEventArgs> Moved;
        public event EventHandler<MeasureEventArgs> CustomStyleChanged;
        public event EventHandler<MeasureEventArgs> Imported;
        public event EventHandler<MeasureCreationEventArgs> SnapChanging;
        public event EventHandler<MeasureCreationEventArgs> Converting;
        #endregion

        #region Properties
        /// <summary>
        /// Returns a read-only view over the live list, so it reflects later additions and removals
        /// rather than a snapshot.
        /// </summary>
        public IReadOnlyList<Measure> Measures => m_measures.AsReadOnly();
        #endregion

        #region Internals
        unsafe private viz.MeasureManager* m_measureManager;
        List<Measure> m_measures;
        #endregion

        /// <summary>
        /// Linear search comparing each wrapper's native pointer; returns null when no wrapper
        /// matches, and callers pass that null on into event args.
        /// </summary>
        unsafe internal Measure GetMeasure(viz.Measure* measure)
        {
            foreach (var msr in m_measures)
                if (msr.GetNative() == measure)
                    return msr;
            return null;
        }
        /// <summary>
        /// Nullifies each wrapper before emptying the list, so wrappers still referenced elsewhere
        /// are nullified too, not just forgotten.
        /// </summary>
        internal void Nullify()
        {
            foreach (var msr in m_measures)
                msr.Nullify();
            m_measures.Clear();
        }
        FileEventDelegate m_fileEventDelegate;
        MeasureEventDelegate m_measureEventDelegate;
        MeasureCreationEventDelegate m_measureCreationEventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe MeasureManager(Core core, viz.MeasureManager* native)
        {
            m_measureManager = native;
            m_measures = new List<Measure>();
            m_fileEventDelegate = OnFileEvent;
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
            m_measureEventDelegate = OnMeasureEvent;
            native->SetOnMeasureEventCallback(m_measureEventDelegate);
            m_measureCreationEventDelegate = OnMeasureCreationEvent;
            native->SetOnMeasureCreationEventCallback(m_measureCreationEventDelegate);
        }

        /// <summary>
        /// Only file event kind 4 (closed) is handled: every wrapper is dropped before Closed fires
        /// with a count of zero.
        /// </summary>
        private unsafe void OnFileEvent(viz.FileEventArgs* args)
        {
            // Reads the first int of the native args struct as the event kind.
            if (*(int*)args == 4)
            {
                Nullify();
                Closed?.Invoke(this, new MeasureEventArgs(0U));
            }
        }

        unsafe void OnMeasureEvent(viz.MeasureEventArgs* args)
        {
            // The capacity is the pointer distance of the native range; for example, first at p
            // and last at p+3 gives 3, and an empty range gives 0.
            MeasureEventArgs e = new MeasureEventArgs((uint)(args->measures.last - args->measures.first));
            // New wrappers must exist before the lookup loop below, or GetMeasure would find
            // nothing for created or imported measures.
            if (args->type == viz.MeasureEventType.Created
                || args->type == viz.MeasureEventType.Imported)
            {
                for (viz.Measure** ms = args->measures.first; ms != args->measures.last; ++ms)
                    m_measures.Add(new Measure(*ms));
            }
            // An entry is null when a native pointer has no wrapper.
            for (viz.Measure** ms = args->measures.first; ms != args->measures.last; ++ms)
                e.AddMeasure(GetMeasure(*ms));
            // Deleted wrappers leave the list before handlers run, so Measures no longer lists
            // them during the Deleted event.
            if (args->type == viz.MeasureEventType.Deleted)
            {
                foreach (Measure m in e.Measures)
                    m_measures.Remove(m);
            }
            switch (args->type)
            {
                case viz.MeasureEventType.Created:
                    Created?.Invoke(this, e);
                    break;
                case viz.MeasureEventType.Deleted:
                    Deleted?.Invoke(this, e);
                    break;
                case viz.MeasureEventType.VisibilityChanged:
                    VisibilityChanged?.Invoke(this, e);
                    break;
                case viz.MeasureEventType.SelectionChanged:
                    SelectionChanged?.Invoke(this, e);
                    break;
                case viz.MeasureEventType.Moved:
                    Moved?.Invoke(this, e);
                    break;
                case viz.MeasureEventType.CustomStyleChanged:
                    CustomStyleChanged?.Invoke(this, e);
                    break;
                case viz.MeasureEventType.Imported:
                    Imported?.Invoke(this, e);
                    break;
            }
            // Nullify runs only after the handlers return, so Deleted subscribers still receive
            // wrappers that have not been nullified; the null check covers pointers that had no
            // wrapper.
            if (args->type == viz.MeasureEventType.Deleted)
                foreach (Measure m in e.Measures)
                    m?.Nullify();
        }
        unsafe void OnMeasureCreationEvent(viz.MeasureCreationEventArgs* args)
        {
            MeasureCreationEventArgs e = new MeasureCreationEventArgs();
            // Each creation event gets a fresh wrapper that is not added to the managed list, so
            // GetMeasure will not return it.
            e.Measure = new Measure(args->measure);

            switch (args->type)
            {
                case viz.MeasureCreationEventType.SnapChanging:
                    SnapChanging?.Invoke(this, e);
                    break;
                case viz.MeasureCreationEventType.Converting:
                    Converting?.Invoke(this, e);
                    break;
            }
        }
    }
}
