/*
 * Wraps a native section manager and keeps a managed Section wrapper in a list for each native
 * section it has been told about. The constructor registers two native callbacks. A file close
 * drops all wrappers. A section event is handled by OnSectionEvent, which updates the list
 * according to the event type, builds a SectionEventArgs holding the affected wrappers and raises
 * the matching public event. Wrappers are matched to native sections by pointer through
 * GetSection, so the list has to be updated before those lookups run. Most members call
 * GC.KeepAlive(this) after touching native state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

namespace GalviTec.Markup
{
    public unsafe partial class SectionManager
    {
        public event EventHandler<SectionEventArgs> Loaded;
        public event EventHandler<SectionEventArgs> Closed;
        public event EventHandler<SectionEventArgs> Created;
        public event EventHandler<SectionEventArgs> Deleted;
        public event EventHandler<SectionEventArgs> EnabledChanged;
        public event EventHandler<SectionEventArgs> VisibilityChanged;
        public event EventHandler<SectionEventArgs> SelectionChanged;
        public event EventHandler<SectionEventArgs> Moved;
        public event EventHandler<SectionEventArgs> Flipped;
        public event EventHandler<SectionEventArgs> DirectionChanged;
        public event EventHandler<SectionEventArgs> Transformed;
        public event EventHandler<SectionEventArgs> Restored;
        public event EventHandler<SectionEventArgs> Imported;

        protected void OnLoaded(SectionEventArgs e) => Loaded?.Invoke(this, e);
        protected void OnClosed(SectionEventArgs e) => Closed?.Invoke(this, e);
        protected void OnCreated(SectionEventArgs e) => Created?.Invoke(this, e);
        protected void OnDeleted(SectionEventArgs e) => Deleted?.Invoke(this, e);
        protected void OnEnabledChanged(SectionEventArgs e) => EnabledChanged?.Invoke(this, e);
        protected void OnVisibilityChanged(SectionEventArgs e) => VisibilityChanged?.Invoke(this, e);
        protected void OnSelectionChanged(SectionEventArgs e) => SelectionChanged?.Invoke(this, e);
        protected void OnMoved(SectionEventArgs e) => Moved?.Invoke(this, e);
        protected void OnFlipped(SectionEventArgs e) => Flipped?.Invoke(this, e);
        protected void OnDirectionChanged(SectionEventArgs e) => DirectionChanged?.Invoke(this, e);
        protected void OnTransformed(SectionEventArgs e) => Transformed?.Invoke(this, e);
        protected void OnRestored(SectionEventArgs e) => Restored?.Invoke(this, e);
        protected void OnImported(SectionEventArgs e) => Imported?.Invoke(this, e);

        /// <summary>
        /// Native manager handed in at construction; the rendering update and the section callback
        /// registration both go through it.
        /// </summary>
        private viz.SectionManager* m_sectionManager;

        /// <summary>
        /// Managed mirror of the native sections. Create, Import and Restore events fill it; Delete
        /// events and file close trim it.
        /// </summary>
        private List<Section> m_sections;
        /// <summary>
        /// AsReadOnly returns a live read-only view, so later changes to the list show through a
        /// view obtained earlier.
        /// </summary>
        public IReadOnlyList<Section> Sections => m_sections.AsReadOnly();

        private FileEventDelegate m_fileEventDelegate;
        private SectionEventDelegate m_sectionEventDelegate;

        /// <summary>
        /// The callback delegates are kept in fields so the garbage collector cannot reclaim them while the engine holds them.
        /// </summary>
        internal unsafe SectionManager(Core core, viz.SectionManager* native)
        {
            m_sectionManager = native;
            m_sections = new List<Section>();
            m_fileEventDelegate = OnFileEvent;
            // File events come from the core object, while section events are registered on the
            // native manager itself.
            core.GetNative()->AddFileEventCallback(m_fileEventDelegate);
            m_sectionEventDelegate = OnSectionEvent;
            native->SetOnSectionEventCallback(m_sectionEventDelegate);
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
                Closed?.Invoke(this, new SectionEventArgs(0U));
            }
        }

        public void UpdateRenderingSpace()
        {
            m_sectionManager->UpdateRenderingSpace();
            // Keeps this wrapper reachable until the native call has returned, since nothing after
            // the call uses this.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Searches the list in order, comparing each wrapper's native pointer with the given one.
        /// Returns the first match, or null when no wrapper exists, for example for a section never
        /// reported by a Create, Import or Restore event.
        /// </summary>
        internal Section GetSection(viz.Section* section)
        {
            foreach (var mySection in m_sections)
            {
                if (mySection.GetNative() != section)
                    continue;

                GC.KeepAlive(this);
                return mySection;
            }
            return null;
        }

        /// <summary>
        /// Nullifies every wrapper before clearing the list, so Section objects still held by
        /// callers are cut off from their native sections as well as dropped from Sections.
        /// </summary>
        internal void Nullify()
        {
            foreach (var section in m_sections)
            {
                section.Nullify();
            }
            m_sections.Clear();
            GC.KeepAlive(this);
        }

        private void OnSectionEvent(viz.SectionEventArgs* args)
        {
            // Capacity is the item count, the pointer difference end() minus begin(); for 3 items
            // the args list is pre-sized to 3.
            var e = new SectionEventArgs((uint)(args->SectionItems.end() - args->SectionItems.begin()));

            // For Create and Import, each reported item gets a new wrapper appended after the
            // existing ones.
            if (args->EventType == viz.SectionEvent.Create ||
                args->EventType == viz.SectionEvent.Import)
            {
                for (var item = args->SectionItems.begin(); item != args->SectionItems.end(); item++)
                    m_sections.Add(new Section(*item));
            }

            // Restore replaces the whole mirror: old wrappers are nullified and dropped, then one
            // fresh wrapper is made per reported item, so sections not named in the event vanish
            // from Sections.
            if (args->EventType == viz.SectionEvent.Restore)
            {
                foreach(var section in m_sections)
                    section.Nullify();

                m_sections.Clear();

                for (var item = args->SectionItems.begin(); item != args->SectionItems.end(); item++)
                    m_sections.Add(new Section(*item));
            }

            // This lookup runs after the list updates above, so created, imported or restored
            // sections resolve to their new wrappers; an item with no wrapper adds a null entry.
            for (var item = args->SectionItems.begin(); item != args->SectionItems.end(); item++)
                e.AddSection(GetSection(*item));

            // Deleted sections leave the list before handlers run, so a Deleted handler reading
            // Sections no longer sees them, while e.Sections still holds them.
            if (args->EventType == viz.SectionEvent.Delete)
            {
                foreach (var section in e.Sections)
                    m_sections.Remove(section);
            }

            // Event types without a case raise nothing; each case copies the handler to a local
            // before the null check.
            switch (args->EventType)
            {
                case viz.SectionEvent.Create:
                {
                    var handler = Created;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.Delete:
                {
                    var handler = Deleted;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.EnableDisable:
                {
                    var handler = EnabledChanged;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.HideReveal:
                {
                    var handler = VisibilityChanged;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.SelectDeselect:
                {
                    var handler = SelectionChanged;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.Move:
                {
                    var handler = Moved;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.Flip:
                {
                    var handler = Flipped;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.DirectionChanged:
                {
                    var handler = DirectionChanged;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.HardwareTransform:
                {
                    var handler = Transformed;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.Restore:
                {
                    var handler = Restored;
                    if (handler != null)
                        handler(this, e);
                    break;
                }

                case viz.SectionEvent.Import:
                {
                    var handler = Imported;
                    if (handler != null)
                        handler(this, e);
                    break;
                }
            }

            // Deleted wrappers are nullified only after the Deleted handlers return, so handlers
            // can still use them; the null-conditional skips items that had no wrapper.
            if (args->EventType == viz.SectionEvent.Delete)
            {
                foreach (var section in e.Sections)
                    section?.Nullify();
            }

            GC.KeepAlive(this);
        }
    }
}
