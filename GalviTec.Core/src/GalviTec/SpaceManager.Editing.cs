using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec
{
    public partial class SpaceManager
    {
        /// <summary>
        /// Creates a visible box space with the given name over the box. The engine reports it
        /// through OnSpaceEvent, which adds the wrapper returned here.
        /// </summary>
        public unsafe Space CreateBoxSpace(string name, BoundingBox3 box)
        {
            viz.abr nativeBox;
            box.ToNative(&nativeBox);
            var space = GetSpace(m_spaceManager->CreateBoxSpace(name ?? string.Empty, nativeBox));
            GC.KeepAlive(this);
            return space;
        }

        /// <summary>
        /// Deletes the valid spaces among the given ones; each raises Deleted and is then invalid.
        /// </summary>
        public unsafe void DeleteSpaces(IEnumerable<Space> spaces)
        {
            // A copy, because the handlers change the list the caller may be enumerating.
            foreach (var space in spaces.Where(s => s != null && s.IsValid).ToList())
            {
                m_spaceManager->DeleteSpace(space.GetNative());
            }
            GC.KeepAlive(this);
        }

        public unsafe void SetSpacesVisible(IEnumerable<Space> spaces, bool isVisible)
        {
            foreach (var space in spaces.Where(s => s != null && s.IsValid).ToList())
            {
                m_spaceManager->SetSpaceVisible(space.GetNative(), isVisible);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives every valid space among the given ones the same boundary stroke and face fill
        /// colours; each raises ColorChanged.
        /// </summary>
        public unsafe void SetSpacesColor(IEnumerable<Space> spaces, Color4 boundaryStrokeColor, Color4 faceFillColor)
        {
            viz.rc stroke, fill;
            boundaryStrokeColor.ToNative(&stroke);
            faceFillColor.ToNative(&fill);
            foreach (var space in spaces.Where(s => s != null && s.IsValid).ToList())
            {
                m_spaceManager->SetSpaceColor(space.GetNative(), stroke, fill);
            }
            GC.KeepAlive(this);
        }
    }
}
