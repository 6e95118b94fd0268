using System;
using System.Collections.Generic;

namespace GalviTec
{
    public partial class ProjectionManager
    {
        /// <summary>
        /// The delegates are kept in fields so the collector cannot reclaim them while the native
        /// manager holds the callbacks.
        /// </summary>
        internal unsafe ProjectionManager(Core core, viz.ProjectionManager* projectionManager)
        {
            m_core = core;
            m_projectionManager = projectionManager;
            m_projections = new List<Projection>();

            m_fileEventDelegate = OnFileEvent;
            m_projectionManager->SetOnFileEventCallback(m_fileEventDelegate);

            m_projectionEventDelegate = OnProjectionEvent;
            m_projectionManager->SetOnProjectionEventCallback(m_projectionEventDelegate);
        }

        /// <summary>
        /// Builds the wrapper that matches the kind of the native projection.
        /// </summary>
        private unsafe Projection CreateManagedProjection(viz.Projection* nativeProjection)
        {
            switch (nativeProjection->kind)
            {
                case viz.ProjectionKind.CrossSection:
                    return new CrossSectionProjection(m_core, (viz.CrossSectionProjection*)nativeProjection);
                case viz.ProjectionKind.Outline:
                    return new OutlineProjection(m_core, (viz.OutlineProjection*)nativeProjection);
                default:
                    return new OrthographicProjection(m_core, (viz.OrthographicProjection*)nativeProjection);
            }
        }
    }
}
