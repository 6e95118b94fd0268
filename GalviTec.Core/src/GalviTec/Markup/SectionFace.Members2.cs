using System;

namespace GalviTec.Markup
{
    public sealed partial class SectionFace
    {
        /// <summary>
        /// Moves the face centre; the normal is kept. An invalid face ignores the call.
        /// </summary>
        private unsafe void SetPosition(Vector3 position)
        {
            if (!IsValid)
            {
                return;
            }

            m_sectionFace->MoveTo(position.ToNative());
            GC.KeepAlive(this);
        }
    }
}
