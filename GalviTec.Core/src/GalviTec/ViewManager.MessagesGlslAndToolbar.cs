namespace GalviTec;

using System;

public partial class ViewManager
{
    /// <summary>
    /// Adds a screen message drawn over the views. Position is in pixels from the top-left corner.
    /// The wrapper is kept in Messages until RemoveViewMessage or ClearViewMessages.
    /// </summary>
    public ViewMessage CreateViewMessage(string text, Vector2 position, Color4 color, int textSize, bool isShadowEnabled)
    {
        unsafe
        {
            viz.Color nativeColor;
            nativeColor.R = color.R;
            nativeColor.G = color.G;
            nativeColor.B = color.B;
            nativeColor.A = color.A;
            viz.ViewMessage* messageNative = m_viewManager->AddViewMessage(
                text, position.X, position.Y, nativeColor, textSize, isShadowEnabled);
            var message = new ViewMessage(m_viewManager, messageNative);
            m_viewMessages.Add(message);
            m_viewManager->Render();
            GC.KeepAlive(this);
            return message;
        }
    }

    /// <summary>
    /// Adds a white screen message of text size 18 with a shadow.
    /// </summary>
    public ViewMessage CreateViewMessage(string text, Vector2 position)
    {
        return CreateViewMessage(text, position, new Color4(1f, 1f, 1f, 1f), 18, true);
    }
}

public partial class ViewManager
{
    /// <summary>
    /// Major version of the shading language of the rendering context (0 before one exists).
    /// </summary>
    public int GlslMajorVersion
    {
        get
        {
            unsafe
            {
                try { return m_viewManager->m_glslMajorVersion; } finally { GC.KeepAlive(this); }
            }
        }
    }

    /// <summary>
    /// Minor version of the shading language of the rendering context.
    /// </summary>
    public int GlslMinorVersion
    {
        get
        {
            unsafe
            {
                try { return m_viewManager->m_glslMinorVersion; } finally { GC.KeepAlive(this); }
            }
        }
    }

    /// <summary>
    /// Replaces the image the view toolbar buttons are cut from, then renders the views.
    /// </summary>
    public void SetViewToolbarImage(System.Drawing.Bitmap image)
    {
        if (image == null)
        {
            throw new ArgumentNullException("image");
        }

        var rect = new System.Drawing.Rectangle(0, 0, image.Width, image.Height);
        var data = image.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        byte[] pixels = new byte[image.Width * image.Height * 4];
        try
        {
            for (int y = 0; y < image.Height; y++)
            {
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * image.Width * 4, image.Width * 4);
            }
        }
        finally
        {
            image.UnlockBits(data);
        }

        unsafe
        {
            m_viewManager->SetViewToolbarImage(pixels, image.Width, image.Height);
            m_viewManager->Render();
        }
        GC.KeepAlive(this);
    }
}
