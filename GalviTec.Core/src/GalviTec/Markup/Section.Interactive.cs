namespace GalviTec.Markup
{
    public sealed partial class Section
    {
        /// <summary>
        /// Puts a transform handle at the section in the active view (on a plane section's plane,
        /// at a box section's centre); dragging it moves the section, Complete (or Enter) applies
        /// the move (reported through Moved), Cancel (or Esc) drops it. Null when the section is
        /// not valid.
        /// </summary>
        public unsafe TransformManipulator TransformInteractively()
        {
            if (!IsValid)
                return null;
            var center = Vector3.Zero;
            for (int i = 0; i < m_section->m_faceCount; i++)
                center = center + new Vector3(m_section->FaceAt(i)->m_origin) * (1f / m_section->m_faceCount);
            var native = (System.IntPtr)m_section;
            var manager = m_section->m_manager;
            var managerPtr = (System.IntPtr)manager;
            return TransformManipulator.BeginInteractive(manager->m_core, center, m =>
            {
                var s = (viz.Section*)native;
                var sm = (viz.SectionManager*)managerPtr;
                // Only a section still in its manager is moved.
                if (sm->m_sections.Contains(s))
                    sm->TransformSection(s, m);
            });
        }
    }
}
