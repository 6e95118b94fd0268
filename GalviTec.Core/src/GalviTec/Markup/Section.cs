/*
 * Wraps a native section pointer and exposes its ID, type, direction, selection, enabled and
 * visible flags and faces to managed code. The constructor builds one SectionFace wrapper per
 * native face up front, and Nullify later detaches the section and each of those face wrappers
 * together. While the pointer is null, getters return fixed defaults and setters do nothing. The
 * flag getters also report false while the native section is parked, and setters likewise do
 * nothing then.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GalviTec.Markup
{
    /// <summary>
    /// The section.
    /// </summary>
    public sealed partial class Section
    {
        /// <summary>
        /// The face count is the native allocated size divided by the size of one native face. For
        /// example, 96 bytes with 48-byte faces gives two wrappers, built from FaceAt(0) and
        /// FaceAt(1).
        /// </summary>
        internal unsafe Section(viz.Section* section)
        {
            m_section = section;

            int num = section->AllocatedSize();
            int sizeOfSectionFace = sizeof(viz.SectionFace);
            // A zero face size yields zero faces instead of a divide-by-zero exception.
            int num1 = sizeOfSectionFace == 0 ? 0 : num / sizeOfSectionFace;

            m_faces = new List<SectionFace>(num1);

            for (int i = 0; i < num1; ++i)
            {
                var sectionFace = new SectionFace(section->FaceAt(i));

                m_faces.Add(sectionFace);
            }
        }

        /// <summary>
        /// Gets a flag value indicating whether the section is valid or not.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public unsafe bool IsValid => m_section != null ? true : false;

        /// <summary>
        /// Gets the unique ID number.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This method retrieves the ID number. Microsoft.")]
        // ReSharper disable once InconsistentNaming
        public unsafe uint ID
        {        

            get
            {
                // An invalid section reports ID 0 rather than throwing.
                uint num = (uint)(IsValid ? m_section->m_section.ID : 0U);

                // KeepAlive holds this wrapper reachable until the native read above has finished.
                GC.KeepAlive(this);

                return num;
            }
        }

        /// <summary>
        /// Gets the section type. If an invalid section is requested, plane
        /// is returned.
        /// </summary>
        public unsafe SectionType Type
        {           

            get
            {
                // An invalid section reports Plane, so callers cannot tell it from a real plane
                // section by type alone.
                SectionType type = IsValid ? (SectionType)m_section->Type() : SectionType.Plane;

                GC.KeepAlive(this);

                return type;
            }
        }

        /// <summary>
        /// Gets a flag value indicating whether the section is selected or not.
        /// </summary>
        public unsafe bool IsSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // A parked section reads as unselected even if its native selected byte is set.
                bool isSelected = IsValid
                                       ? m_section->IsSelected() && !m_section->IsParked()
                                       : false;

                GC.KeepAlive(this);

                return isSelected;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Detached or parked sections ignore the assignment entirely, so setting true on a
                // parked section leaves IsSelected false.
                if (!IsValid || m_section->IsParked())
                    return;
                // Reported as a selection change when the flag changes.
                if (m_section->IsSelected() != value)
                {
                    // The byte is written whether or not a manager exists, but SelectDeselect is
                    // raised only when one is attached, so a section without a manager changes
                    // silently.
                    m_section->m_isSelected = (byte)(value ? 1 : 0);
                    if (m_section->m_manager != null)
                        m_section->m_manager->Raise(viz.SectionEvent.SelectDeselect, m_section);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets a flag value indicating whether the section is enabled or not.
        /// </summary>
        public unsafe bool IsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool isEnabled = IsValid
                                      ? m_section->IsEnabled() && !m_section->IsParked()
                                      : false;

                GC.KeepAlive(this);

                return isEnabled;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (!IsValid || m_section->IsParked())
                    return;
                // With a manager the change goes through SetSectionEnabled; without one, only the
                // raw byte is written.
                if (m_section->m_manager != null)
                    m_section->m_manager->SetSectionEnabled(m_section, value);
                else
                    m_section->m_isEnabled = (byte)(value ? 1 : 0);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets a flag value indicating whether the section is visible or not.
        /// </summary>
        public unsafe bool IsVisible
        {            

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool isVisible = IsValid
                                      ? m_section->IsVisible() && !m_section->IsParked()
                                      : false;

                GC.KeepAlive(this);

                return isVisible;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (!IsValid || m_section->IsParked())
                    return;
                // Same routing as IsEnabled: the manager's SetSectionVisible when present,
                // otherwise the raw byte.
                if (m_section->m_manager != null)
                    m_section->m_manager->SetSectionVisible(m_section, value);
                else
                    m_section->m_isVisible = (byte)(value ? 1 : 0);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets the section directions.
        /// </summary>
        public unsafe SectionDirection Direction
        {            

            get
            {
                // An invalid section reports XPlus.
                SectionDirection direction =
                    IsValid ? (SectionDirection)
                    m_section->GetDirection() : SectionDirection.XPlus;

                GC.KeepAlive(this);

                return direction;
            }
        }

        /// <summary>
        /// Gets the <see cref="SectionFace"/>s that belong to current section.
        /// </summary>
        public IReadOnlyList<SectionFace> Faces
        {
            get
            {
                // Each call wraps the live face list in a new read-only view, so a view taken
                // earlier becomes empty once Nullify clears that list.
                var faceCol = new ReadOnlyCollection<SectionFace>(m_faces);

                GC.KeepAlive(this);

                return faceCol;
            }
        }

        public unsafe void Flip()
        {
            // Flip is skipped on a detached section.
            if (IsValid)
            {
                m_section->Flip();

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Returns the raw pointer, which is null after Nullify.
        /// </summary>
        internal unsafe viz.Section* GetNative()
        {
            return m_section;
        }

        /// <summary>
        /// Clears the section pointer, detaches every face wrapper so their getters fall back to
        /// defaults, then empties the list. Afterwards IsValid is false and Faces is empty.
        /// </summary>
        internal unsafe void Nullify()
        {
            m_section = null;

            foreach (SectionFace sectionFace in m_faces)
            {
                sectionFace.Nullify();

            }

            m_faces.Clear();
            GC.KeepAlive(this);
        }

        #region Data members
        /// <summary>
        /// Null once detached; accessors test it through IsValid before dereferencing.
        /// </summary>
        private unsafe viz.Section* m_section;
        /// <summary>
        /// Filled once by the constructor and emptied by Nullify.
        /// </summary>
        List<SectionFace> m_faces;
        #endregion
    }
}
