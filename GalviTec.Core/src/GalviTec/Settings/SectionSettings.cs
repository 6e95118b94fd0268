/*
 * Gives managed read and write access to the native section display settings. These cover face
 * fill and boundary colours, boundary stroke thickness and pattern, cap fill and stroke options,
 * and the manipulator display mode. Each property reads or writes one field of the native struct
 * held by pointer. Colours are built from the field's address, and written back by ToNative into
 * that address. No accessor checks the pointer, so the wrapper needs a non-null pointer for as
 * long as it is used.
 */
using System;
using System.Runtime.InteropServices;
using GalviTec.Markup;

namespace GalviTec.Settings
{
    /// <summary>
    /// Class SectionSettings.
    /// </summary>
    public class SectionSettings
		  {
		    /// <summary>
		    /// Stores the pointer as given without checking it; every property afterwards
		    /// dereferences it.
		    /// </summary>
		    internal unsafe SectionSettings(viz.SectionSettings* sectionSettings)
    {
        m_sectionSettings = sectionSettings;
    }

        /// <summary>
        /// Get Section FaceFillColor.
        /// </summary>
        /// <value>Color4.</value>
        public unsafe Color4 FaceFillColor
        {
            // Builds a Color4 from the address of the native face fill colour field.
            get => new Color4(&m_sectionSettings->m_faceFillColor);
            set
            {
                // ToNative writes the colour into the native field in place. The KeepAlive call
                // after it keeps this wrapper reachable until that write has finished.
                value.ToNative(&m_sectionSettings->m_faceFillColor);
                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 DisabledFaceFillColor
        {
            get
            {
                // The colour setters store the value in the native settings as given.
                Color4 disabledFaceFillColor = new Color4(&m_sectionSettings->m_disabledFaceFillColor);

                GC.KeepAlive(this);

                return disabledFaceFillColor;
            }
            set
            {
                value.ToNative(&m_sectionSettings->m_disabledFaceFillColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Thickness is stored as given with no range check, so zero or negative values reach the
        /// native settings unchanged.
        /// </summary>
        public unsafe float BoundaryStrokeThickness
        {
            get
            {
               

                float boundaryStrokeThickness = m_sectionSettings->m_boundaryStrokeThickness;

                GC.KeepAlive(this);

                return boundaryStrokeThickness;
            }

            set
            {              

                m_sectionSettings->m_boundaryStrokeThickness = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe StrokePattern BoundaryStrokePattern
        {
            get
            {              

                // The cast maps by underlying value, so the managed StrokePattern and native
                // viz.StrokePattern enumerations must keep the same numbering. An out-of-range
                // native value comes back as an unnamed StrokePattern value rather than an error.
                StrokePattern boundaryStrokePattern =
                    (StrokePattern)m_sectionSettings->m_boundaryStrokePattern;

                GC.KeepAlive(this);

                return boundaryStrokePattern;
            }

            set
            {           

                // Any value cast to StrokePattern, named member or not, is written to the native
                // field unchecked.
                m_sectionSettings->m_boundaryStrokePattern = (viz.StrokePattern)value;

                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 BoundaryStrokeColor
        {
            get
            {             

                Color4 boundaryStrokeColor = new Color4(&m_sectionSettings->m_boundaryStrokeColor);

                GC.KeepAlive(this);

                return boundaryStrokeColor;
            }
            set
            {
                value.ToNative(&m_sectionSettings->m_boundaryStrokeColor);
                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 HighlightedBoundaryStrokeColor
        {
            get
            {
               

                // Like the other boundary colours, this is a Color4 read straight from its own
                // native field.
                Color4 HighlightedBoundaryStrokeColor = new Color4(&m_sectionSettings->m_highlightedBoundaryStrokeColor);

                GC.KeepAlive(this);

                return HighlightedBoundaryStrokeColor;
            }
            set
            {
                value.ToNative(&m_sectionSettings->m_highlightedBoundaryStrokeColor);
                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 SelectedBoundaryStrokeColor
        {
            get
            {
             

                Color4 selectedBoundaryStrokeColor = new Color4(&m_sectionSettings->m_selectedBoundaryStrokeColor);

                GC.KeepAlive(this);

                return selectedBoundaryStrokeColor;
            }
            set
            {
                value.ToNative(&m_sectionSettings->m_selectedBoundaryStrokeColor);
                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 DisabledBoundaryStrokeColor
        {
            get
            {
                

                Color4 disabledBoundaryStrokeColor =
                    new Color4(&m_sectionSettings->m_disabledBoundaryStrokeColor);

                GC.KeepAlive(this);

                return disabledBoundaryStrokeColor;
            }
            set
            {
                value.ToNative(&m_sectionSettings->m_disabledBoundaryStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Cap fill and cap stroke each have their own enable flag, colour mode and colour, kept in
        /// separate native fields.
        /// </summary>
        public unsafe bool IsCapFillEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                

                // The U1 marshalling on these accessors represents the flag as a single byte
                // across the interop boundary.
                bool isCapFillEnabled = m_sectionSettings->m_isCapFillEnabled;

                GC.KeepAlive(this);

                return isCapFillEnabled;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {                

                m_sectionSettings->m_isCapFillEnabled = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe SectionCapColorMode CapFillColorMode
        {
            get
            {               


                // Converted by underlying value like the stroke pattern, so both cap colour mode
                // enumerations must stay numbered alike.
                SectionCapColorMode capFillColorMode =
                        (SectionCapColorMode)m_sectionSettings->m_capFillColorMode;

                GC.KeepAlive(this);

                return capFillColorMode;
            }

            set
            {                

                m_sectionSettings->m_capFillColorMode = (viz.SectionCapColorMode)value;

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// This colour uses Color3, while every other colour in these settings uses Color4.
        /// </summary>
        public unsafe Color3 CapFillColor
        {
            get
            {               

                Color3 capFillColor = new Color3(&m_sectionSettings->m_capFillColor);

                GC.KeepAlive(this);

                return capFillColor;
            }
            // Same order as the Color4 setters: write through ToNative, then KeepAlive.
            set { value.ToNative(&m_sectionSettings->m_capFillColor); GC.KeepAlive(this); }
        }

        public unsafe bool IsCapStrokeEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {                

                bool isCapStrokeEnabled = m_sectionSettings->m_isCapStrokeEnabled;

                GC.KeepAlive(this);

                return isCapStrokeEnabled;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {                

                m_sectionSettings->m_isCapStrokeEnabled = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe SectionCapColorMode CapStrokeColorMode
        {
            get
            {                


                SectionCapColorMode capStrokeColorMode =
                    (SectionCapColorMode)m_sectionSettings->m_capStrokeColorMode;

                GC.KeepAlive(this);

                return capStrokeColorMode;
            }

            set
            {
                

                m_sectionSettings->m_capStrokeColorMode = (viz.SectionCapColorMode)value;

                GC.KeepAlive(this);
            }
        }

        public unsafe Color4 CapStrokeColor
        {
            get
            {            

                Color4 capStrokeColor = new Color4(&m_sectionSettings->m_capStrokeColor);

                GC.KeepAlive(this);

                return capStrokeColor;
            }
            set
            {
                value.ToNative(&m_sectionSettings->m_capStrokeColor);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Stored unchecked, as with the boundary stroke thickness.
        /// </summary>
        public unsafe float CapStrokeThickness
        {
            get
            {                

                float capStrokeTickness = m_sectionSettings->m_capStrokeThickness;

                GC.KeepAlive(this);

                return capStrokeTickness;
            }

            set
            {                

                m_sectionSettings->m_capStrokeThickness = value;

                GC.KeepAlive(this);
            }
        }

        public unsafe SectionManipulatorDisplayMode ManipulatorDisplayMode
        {
            get
            {              

                // The display mode is converted by underlying value in both directions; undefined
                // values pass through unchanged.
                SectionManipulatorDisplayMode displayMode =
                    (SectionManipulatorDisplayMode)m_sectionSettings->m_manipulatorDisplayMode;

                GC.KeepAlive(this);

                return displayMode;
            }

            set
            {                

                m_sectionSettings->m_manipulatorDisplayMode = (viz.SectionManipulatorDisplayMode)value;

                GC.KeepAlive(this);
            }
        }


        #region Data members
        /// <summary>
        /// Set only by the constructor and never changed or cleared in this class, so there is no
        /// detached state to test for.
        /// </summary>
        unsafe viz.SectionSettings* m_sectionSettings;
        #endregion
    }
}
