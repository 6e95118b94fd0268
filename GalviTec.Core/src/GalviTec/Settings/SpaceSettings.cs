/*
 * Wraps a native space settings struct by pointer. It exposes text size, boundary stroke thickness
 * and pattern, and default, highlighted and selected colours for boundaries and face fills. Scalar
 * and enum properties read and write the native fields directly. Every colour setter instead hands
 * off to a Set method named after the property, so colour writes follow whatever those methods do.
 * The getters never check the pointer for null.
 */
using System;
using GalviTec.Settings;

namespace GalviTec.Settings
{
    /// <summary>
    /// Class SpaceSettings.
    /// </summary>
    public partial class SpaceSettings
    {
        /// <summary>
        /// Get or set space text size.
        /// </summary>
        /// <value>int.</value>
        public unsafe int TextSize
        {
            get
            {
                // Text size is a plain int passed through unchanged, so zero or negative sizes are
                // stored as given.
                var textSize = m_settings->m_textSize;

                GC.KeepAlive(this);

                return textSize;
            }

            set
            {
                

                m_settings->m_textSize = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe float BoundaryStrokeThickness
        {
            get
            {               

                // Read directly from the native field with no conversion.
                float boundaryStrokeThickness = m_settings->m_boundaryStrokeThickness;

                GC.KeepAlive(this);

                return boundaryStrokeThickness;
            }

            set
            {               

                // No range check, so any float, including zero or negative values, is written as
                // given.
                m_settings->m_boundaryStrokeThickness = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe StrokePattern BoundaryStrokePattern
        {
            get
            {                

                // The cast maps by underlying value, so the managed and native StrokePattern
                // enumerations must keep matching numbering.
                StrokePattern boundaryStrokePattern =
                    (StrokePattern)m_settings->m_boundaryStrokePattern;

                GC.KeepAlive(this);

                return boundaryStrokePattern;
            }

            set
            {                

                m_settings->m_boundaryStrokePattern = (viz.StrokePattern)value;

                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 DefaultBoundaryStrokeColor
        {
            get
            {             

                // Each colour read copies the native colour; its setter writes one back.
                Color4 defaultBoundaryStrokeColor =
                    new Color4(&m_settings->m_defaultBoundaryStrokeColor);

                GC.KeepAlive(this);

                return defaultBoundaryStrokeColor;
            }
            // The write goes through SetDefaultBoundaryStrokeColor, not through Color4.ToNative on
            // the field as in SectionSettings.
            set { SetDefaultBoundaryStrokeColor(value); }
        }

        public unsafe Color4 DefaultFaceFillColor
        {
            get
            {                

                Color4 defaultFaceFillColor = new Color4(&m_settings->m_defaultFaceFillColor);

                GC.KeepAlive(this);

                return defaultFaceFillColor;
            }
            set { SetDefaultFaceFillColor(value); }
        }

        public unsafe Color4 HighlightedBoundaryStrokeColor
        {
            get
            {               

                Color4 highlightedBoundaryStrokeColor =
                    new Color4(&m_settings->m_highlightedBoundaryStrokeColor);

                GC.KeepAlive(this);

                return highlightedBoundaryStrokeColor;
            }
            set { SetHighlightedBoundaryStrokeColor(value); }
        }

        public unsafe Color4 HighlightedFaceFillColor
        {
            get
            {               

                Color4 highlightedFaceFillColor = new Color4(&m_settings->m_highlightedFaceFillColor);

                GC.KeepAlive(this);

                return highlightedFaceFillColor;
            }
            set { SetHighlightedFaceFillColor(value); }
        }

        public unsafe Color4 SelectedBoundaryStrokeColor
        {
            get
            {                

                Color4 selectedBoundaryStrokeColor =
                    new Color4(&m_settings->m_selectedBoundaryStrokeColor);

                GC.KeepAlive(this);

                return selectedBoundaryStrokeColor;
            }
            set { SetSelectedBoundaryStrokeColor(value); }
        }

        public unsafe Color4 SelectedFaceFillColor
        {
            get
            {              

                Color4 selectedFaceFillColor =
                    new Color4(&m_settings->m_selectedFaceFillColor);

                GC.KeepAlive(this);

                return selectedFaceFillColor;
            }
            set { SetSelectedFaceFillColor(value); }
        }

        /// <summary>
        /// Stores the pointer without checking it; every getter above dereferences it directly.
        /// </summary>
        internal unsafe SpaceSettings(viz.SpaceSettings* settings)
        {
            m_settings = settings;
        }

        #region Data members
        /// <summary>
        /// Assigned by the constructor and dereferenced by each getter without a null test.
        /// </summary>
        unsafe viz.SpaceSettings* m_settings;
        #endregion
    }
}
