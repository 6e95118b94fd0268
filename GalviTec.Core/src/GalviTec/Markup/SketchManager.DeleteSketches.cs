using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviTec.Markup
{
    public partial class SketchManager
    {
        /// <summary>
        /// Deletes the valid sketches among the given ones; each raises Deleted, leaves its
        /// snapshot's Sketches and is then invalid.
        /// </summary>
        public unsafe void DeleteSketches(IEnumerable<Sketch> sketches)
        {
            // A copy, because the handlers change the snapshot's list the caller may be enumerating.
            foreach (var sketch in sketches.Where(s => s != null && s.IsValid).ToList())
            {
                m_sketchManager->DeleteSketch(sketch.GetNative());
            }
            GC.KeepAlive(this);
        }
    }
}
