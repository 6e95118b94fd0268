using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// A projection (outline, cross section or orthographic) as the control library hands it to
    /// hosts. It wraps the core's <see cref="GalviTec.Projection"/>; every read asks the core, and
    /// a wrapper whose projection was deleted reads as invalid.
    /// </summary>
    public class ProjectionItem
    {
        internal Core VIZCore;
        internal Projection _Projection;

        internal ProjectionItem(Core vizcore, Projection projection)
        {
            VIZCore = vizcore;
            _Projection = projection;
        }

        /// <summary>
        /// The kind of projection, from the core class the projection was created as.
        /// </summary>
        public Manager.ProjectionManager.ProjectionKind Kind
        {
            get
            {
                if (_Projection is CrossSectionProjection) return Manager.ProjectionManager.ProjectionKind.CrossSection;
                if (_Projection is OrthographicProjection) return Manager.ProjectionManager.ProjectionKind.Orthographic;
                return Manager.ProjectionManager.ProjectionKind.Outline;
            }
        }

        public bool IsValid { get { return _Projection != null && _Projection.IsValid; } }

        public bool IsVisible
        {
            get { return _Projection != null && _Projection.IsVisible; }
            set { if (_Projection != null) _Projection.IsVisible = value; }
        }

        public Color EdgeStrokeColor
        {
            get { return _Projection != null ? _Projection.EdgeStrokeColor.ToColor() : Color.Empty; }
        }

        public float EdgeStrokeThickness
        {
            get { return _Projection != null ? _Projection.EdgeStrokeThickness : 0f; }
            set { if (_Projection != null) _Projection.EdgeStrokeThickness = value; }
        }

        /// <summary>
        /// True when the projection has been executed and its result is available.
        /// </summary>
        public bool HasResult()
        {
            return _Projection != null && _Projection.HasResult();
        }

        /// <summary>
        /// The result of the last execution; null when there is none.
        /// </summary>
        public ProjectionResult GetResult()
        {
            return HasResult() ? _Projection.GetResult() : null;
        }
    }
}
