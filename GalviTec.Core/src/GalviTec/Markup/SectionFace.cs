using System;

namespace GalviTec.Markup
{
    /// <summary>
    /// The section face.
    /// </summary>
    public sealed partial class SectionFace
    {
        /// <summary>
        /// Points into a face owned by a Section, and that Section's Nullify clears it.
        /// </summary>
        internal unsafe SectionFace(viz.SectionFace* sectionFace)
        {
            m_sectionFace = sectionFace;
        }

        /// <summary>
        /// Gets the flag value indicating whether the section face is valid or
        /// not.
        /// </summary>
        public unsafe bool IsValid => m_sectionFace != null ? true : false;

        /// <summary>
        /// Gets the position of the face center.
        /// </summary>
        public unsafe Vector3 Position
        {
            get
            {   
                // An invalid face yields a default Vector3 instead of failing. Normal does the
                // same.
                Vector3 position = IsValid ? new Vector3(&m_sectionFace->m_origin) : new Vector3();
                GC.KeepAlive(this);

                return position;
            }
            set { SetPosition(value); }
        }

        /// <summary>
        /// Gets the normal vector, which is perpendicular to current
        /// section and has an unit length.
        /// </summary>
        public unsafe Vector3 Normal
        {
            get
            {
                Vector3 normal = IsValid ? new Vector3(&m_sectionFace->m_normalDirection) : new Vector3();
                GC.KeepAlive(this);

                return normal;
            }
        }

        internal unsafe viz.SectionFace* GetNative()
        {
            return m_sectionFace;
        }

        /// <summary>
        /// After this, Position and Normal return default vectors.
        /// </summary>
        internal unsafe void Nullify()
        {
            m_sectionFace = null;
        }

        #region Data members
        unsafe viz.SectionFace* m_sectionFace;
        #endregion
    }

}
