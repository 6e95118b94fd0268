using System;
using System.Drawing;

namespace GalviTec.Markup
{
    public sealed partial class Decal
    {
        /// <summary>
        /// Free description text kept with the markup; empty when it has none.
        /// </summary>
        unsafe public string Description
        {
            get
            {
                if (m_decal == null)
                    return string.Empty;

                var result = CustomStyleMarshal.Texts(m_decal).Description;
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                if (m_decal == null)
                    return;

                CustomStyleMarshal.Texts(m_decal).Description = value ?? string.Empty;
                viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Replaces the markup's image and its size in model units. The image is copied, so the caller may
        /// dispose it. A null image does nothing.
        /// </summary>
        unsafe public void SetImage(Image image, float width, float height)
        {
            if (m_decal == null || image == null)
                return;

            int pixelWidth, pixelHeight;
            byte[] pixels = Converter.ToBgra(image, out pixelWidth, out pixelHeight);
            m_decal->m_image.Assign(pixelWidth, pixelHeight, pixels);
            m_decal->m_width = width;
            m_decal->m_height = height;
            viz.Decal.NotifyModified(m_decal->GetOwner()->m_id);
            GC.KeepAlive(this);
        }
    }
}
