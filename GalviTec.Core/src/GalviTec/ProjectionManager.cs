using System;
using System.Collections.Generic;
using viz;

namespace GalviTec
{
    /// <summary>
    /// Represents the projection manager of the GalviTec API.
    /// </summary>
    public partial class ProjectionManager
    {
        private Core m_core;
        private unsafe global::viz.ProjectionManager* m_projectionManager;
        private List<Projection> m_projections;
        private FileEventDelegate m_fileEventDelegate;
        private ProjectionEventDelegate m_projectionEventDelegate;

        /// <summary>
        /// This event occurs after all projections have been closed.
        /// </summary>
        public event EventHandler<ProjectionEventArgs> Closed;
        /// <summary>
        /// This event occurs whenever a projection is created.
        /// </summary>
        public event EventHandler<ProjectionEventArgs> Created;
        /// <summary>
        /// This event occurs whenever a projection is deleted.
        /// </summary>
        public event EventHandler<ProjectionEventArgs> Deleted;
        /// <summary>
        /// This event occurs whenever a projection is executed.
        /// </summary>
        public event EventHandler<ProjectionEventArgs> Executed;
        /// <summary>
        /// This event occurs whenever a projection is shown or hidden.
        /// </summary>
        public event EventHandler<ProjectionEventArgs> VisibilityChanged;
        /// <summary>
        /// This event occurs whenever a projection is styled.
        /// </summary>
        public event EventHandler<ProjectionEventArgs> StyleChanged;

        public IReadOnlyList<Projection> Projections => m_projections.AsReadOnly();

        /// <summary>
        /// Creates and executes a new orthographic projection in the core.
        /// </summary>
        /// <returns>An <see cref="OrthographicProjection" /> object.</returns>
        public unsafe OrthographicProjection CreateOrthographicProjection()
        {
            this.m_projectionManager->CreateOrthographicProjection();
            // The new projection is read back as the last list entry. This holds only if the
            // native call raises the Created event before it returns, because OnProjectionEvent is
            // what appends to m_projections. If nothing was appended, an empty list makes the
            // index throw.
            return (OrthographicProjection)m_projections[m_projections.Count - 1];
        }

        /// <summary>
        /// Creates and executes a new cross-section projection in the core.
        /// </summary>
        /// <returns>A <see cref="CrossSectionProjection" /> object.</returns>
        public unsafe CrossSectionProjection CreateCrossSectionProjection()
        {
            this.m_projectionManager->CreateCrossSectionProjection();
            return (CrossSectionProjection)m_projections[m_projections.Count - 1];
        }

        /// <summary>
        /// Creates and executes a new orthographic outline projection in the core.
        /// </summary>
        /// <returns>An <see cref="OutlineProjection" /> object.</returns>
        public unsafe OutlineProjection CreateOutlineProjection()
        {
            this.m_projectionManager->CreateOutlineProjection();
            return (OutlineProjection)m_projections[m_projections.Count - 1];
        }

        /// <summary>
        /// Deletes the specified projections.
        /// </summary>
        /// <param name="projections">A collection of one or more projections to delete.</param>
        public unsafe void DeleteProjections(IEnumerable<Projection> projections)
        {
            // The input is copied first because the Deleted handling removes entries from
            // m_projections. Enumerating Projections, which wraps that same list, while deleting
            // would then fail.
            List<Projection> invalidatedProjections = new List<Projection>(projections);
            foreach (Projection projection in invalidatedProjections)
                if (projection.IsValid) projection.GetNative()->Delete(true);
            // Views are rendered once after the whole batch rather than once per deletion.
            m_core.ViewManager.RenderViews();
        }

        /// <summary>
        /// This is a linear search by native pointer. It returns null for a pointer that has no
        /// managed wrapper.
        /// </summary>
        internal unsafe Projection GetProjection(global::viz.Projection* nativeProjection)
        {
            foreach (Projection projection in m_projections)
                if (projection.GetNative() == nativeProjection)
                    return projection;
            return null;
        }

        internal void Nullify()
        {
            // Each wrapper is detached before the list is cleared, so wrappers that clients still
            // hold no longer point at native projections.
            foreach (Projection projection in m_projections)
                projection.Nullify();
            m_projections.Clear();
        }

        private unsafe void OnFileEvent(global::viz.FileEventArgs* args)
        {
            switch (args->eventType)
            {
                case global::viz.FileEventType.Cleared:
                    // Closed is raised only after the list is emptied, with a count of 0.
                    Nullify();
                    Closed?.Invoke(this, new ProjectionEventArgs(0));
                    break;
            }
        }

        private unsafe void OnProjectionEvent(global::viz.ProjectionEventArgs* args)
        {
            // The count is the number of native pointers in the range; for example, three pointers
            // between begin and end give 3. Pointers without a wrapper are skipped below, so e may
            // hold fewer projections than this count.
            ProjectionEventArgs e = new ProjectionEventArgs((uint)(args->projections.end - args->projections.begin));
            if (args->eventType == global::viz.ProjectionEventType.Created)
            {
                // On Created, the wrappers must be added before the lookup loop below, or
                // GetProjection would not find them.
                for (global::viz.Projection** nativeProjection = args->projections.begin;
                    nativeProjection != args->projections.end; nativeProjection++)
                    m_projections.Add(CreateManagedProjection(*nativeProjection));
            }
            for (global::viz.Projection** nativeProjection = args->projections.begin;
                nativeProjection != args->projections.end; nativeProjection++)
            {
                Projection projection = GetProjection(*nativeProjection);
                if (projection != null) e.AddProjection(projection);
            }
            switch (args->eventType)
            {
                case global::viz.ProjectionEventType.Created:
                    Created?.Invoke(this, e);
                    break;
                case global::viz.ProjectionEventType.Deleted:
                    Deleted?.Invoke(this, e);
                    break;
                case global::viz.ProjectionEventType.Executed:
                    Executed?.Invoke(this, e);
                    break;
                case global::viz.ProjectionEventType.VisibilityChanged:
                    VisibilityChanged?.Invoke(this, e);
                    break;
                case global::viz.ProjectionEventType.StyleChanged:
                    StyleChanged?.Invoke(this, e);
                    break;
            }
            // Removal happens after the handlers run, so Deleted subscribers still get the
            // wrappers while they are in the list and attached.
            if (args->eventType == global::viz.ProjectionEventType.Deleted)
            {
                foreach (Projection projection in e.Projections)
                {
                    m_projections.Remove(projection);
                    projection.Nullify();
                }
            }
        }
    }
}
