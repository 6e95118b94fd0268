using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.Markup
{
    public unsafe partial class SectionManager
    {
        /// <summary>
        /// Writes the sections to a markup JSON file; false when the file cannot be written.
        /// </summary>
        public unsafe bool Export(string path)
        {
            if (string.IsNullOrEmpty(path)) return false;
            var result = viz.ModelFile.ExportMarkup(m_sectionManager->m_core, path, viz.ModelFile.MarkupKinds.Sections);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Adds the sections of a markup JSON file written by Export; each is reported through
        /// Imported. False when the file cannot be read or is not a markup file.
        /// </summary>
        public unsafe bool Import(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return false;
            var result = viz.ModelFile.ImportMarkup(m_sectionManager->m_core, path, viz.ModelFile.MarkupKinds.Sections);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Creates a box section over the box; direction InBox keeps what is inside the box,
        /// OutBox what is outside. Any other direction is treated as InBox.
        /// </summary>
        public Section CreateBoxSection(SectionDirection direction, BoundingBox3 box)
        {
            viz.abr nativeBox;
            box.ToNative(&nativeBox);
            var section = GetSection(m_sectionManager->CreateBoxSection(nativeBox, direction != SectionDirection.OutBox));
            GC.KeepAlive(this);
            return section;
        }

        /// <summary>
        /// Creates a plane section through the point, cutting along the axis direction (XPlus to
        /// ZMinus).
        /// </summary>
        public Section CreatePlaneSection(SectionDirection direction, Vector3 position)
        {
            var section = GetSection(m_sectionManager->CreatePlaneSection(position.ToNative(), (viz.SectionDirection)direction));
            GC.KeepAlive(this);
            return section;
        }

        /// <summary>
        /// Creates a section over the whole model: a plane through the centre of the model's
        /// bounds facing XPlus, or a box over the bounds keeping its inside.
        /// </summary>
        public Section CreateSection(SectionType type)
        {
            var bounds = m_sectionManager->GetModelBounds();
            viz.Section* section;
            if (type == SectionType.Box)
            {
                section = m_sectionManager->CreateBoxSection(bounds, true);
            }
            else
            {
                var center = new viz.Vector3 { X = (bounds.minX + bounds.maxX) / 2, Y = (bounds.minY + bounds.maxY) / 2, Z = (bounds.minZ + bounds.maxZ) / 2 };
                section = m_sectionManager->CreatePlaneSection(center, viz.SectionDirection.XPlus);
            }
            var result = GetSection(section);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Deletes the valid sections among the given ones; each raises Deleted and is then invalid.
        /// </summary>
        public void DeleteSections(IEnumerable<Section> sections)
        {
            // A copy, because the handlers change the list the caller may be enumerating.
            foreach (var section in sections.Where(s => s != null && s.IsValid).ToList())
            {
                m_sectionManager->DeleteSection(section.GetNative());
            }
            GC.KeepAlive(this);
        }

        public void SetSectionsVisible(IEnumerable<Section> sections, bool isVisible)
        {
            foreach (var section in sections.Where(s => s != null && s.IsValid).ToList())
            {
                m_sectionManager->SetSectionVisible(section.GetNative(), isVisible);
            }
            GC.KeepAlive(this);
        }

        public void EnableSections(IEnumerable<Section> sections, bool isEnabled)
        {
            foreach (var section in sections.Where(s => s != null && s.IsValid).ToList())
            {
                m_sectionManager->SetSectionEnabled(section.GetNative(), isEnabled);
            }
            GC.KeepAlive(this);
        }

        public void FlipSections(IEnumerable<Section> sections)
        {
            foreach (var section in sections.Where(s => s != null && s.IsValid).ToList())
            {
                section.Flip();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A plane section takes an axis direction (XPlus to ZMinus), a box section InBox or OutBox;
        /// a direction that does not fit the section's type leaves it unchanged.
        /// </summary>
        public void SetSectionsDirection(IEnumerable<Section> sections, SectionDirection direction)
        {
            foreach (var section in sections.Where(s => s != null && s.IsValid).ToList())
            {
                m_sectionManager->SetSectionDirection(section.GetNative(), (viz.SectionDirection)direction);
            }
            GC.KeepAlive(this);
        }
    }
}
