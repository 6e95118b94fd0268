/*
 * Collects the sections affected by one section event; the manager sizes the list from the event's
 * item count and fills it internally.
 */
using System;
using System.Collections.Generic;

namespace GalviTec.Markup
{
    public class SectionEventArgs : EventArgs
    {
        private List<Section> _sections;

        public IReadOnlyList<Section> Sections => _sections.AsReadOnly();

        internal SectionEventArgs(uint sectionCount)
        {
            _sections = new List<Section>((int)sectionCount);
        }

        internal void AddSection(Section section)
        {
            _sections.Add(section);
        }
    }
}
