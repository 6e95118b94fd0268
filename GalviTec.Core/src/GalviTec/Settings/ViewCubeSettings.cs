/*
 * Exposes view-cube text size and colors by reading and writing fields of a native UI settings
 * struct through the pointer given at construction. Color getters build a Color4 from the native
 * field, and setters write back into the same field through ToNative. No member checks the pointer
 * for null, so it must stay valid for as long as this object is used. Unlike the projection and
 * view message wrappers, these setters do not request a redraw.
 */
using System;

namespace GalviTec.Settings;

public partial class ViewCubeSettings
{
    private unsafe viz.UISettings* m_uiSettings;

    internal unsafe ViewCubeSettings(viz.UISettings* uiSettings)
    {
        m_uiSettings = uiSettings;
    }

    public unsafe int TextSize
    {
        get
        {
            int result = m_uiSettings->viewCubeTextSize;
            // Keeps this object reachable until the native read has finished.
            GC.KeepAlive(this);

            return result;
        }
        set
        {
            // The value is stored exactly as given, with no range check.
            m_uiSettings->viewCubeTextSize = value;
            GC.KeepAlive(this);
        }
    }

    public unsafe Color4 TextColor
    {
        get
        {
            Color4 result = new Color4(&m_uiSettings->viewCubeTextColor);
            GC.KeepAlive(this);

            return result;
        }
        set { value.ToNative(&m_uiSettings->viewCubeTextColor); GC.KeepAlive(this); }
    }

    public unsafe Color4 CubeStrokeColor
    {
        get
        {
            Color4 result = new Color4(&m_uiSettings->viewCubeCubeStrokeColor);
            GC.KeepAlive(this);

            return result;
        }
        set { value.ToNative(&m_uiSettings->viewCubeCubeStrokeColor); GC.KeepAlive(this); }
    }

    public unsafe Color4 CubeFillColor
    {
        get
        {
            Color4 result = new Color4(&m_uiSettings->viewCubeCubeFillColor);
            GC.KeepAlive(this);

            return result;
        }
        set { value.ToNative(&m_uiSettings->viewCubeCubeFillColor); GC.KeepAlive(this); }
    }

    public unsafe Color4 HighlightedCubeStrokeColor
    {
        get
        {
            Color4 result = new Color4(&m_uiSettings->viewCubeHighlightedCubeStrokeColor);
            GC.KeepAlive(this);

            return result;
        }
        set { value.ToNative(&m_uiSettings->viewCubeHighlightedCubeStrokeColor); GC.KeepAlive(this); }
    }

    public unsafe Color4 HighlightedCubeFillColor
    {
        get
        {
            Color4 result = new Color4(&m_uiSettings->viewCubeHighlightedCubeFillColor);
            GC.KeepAlive(this);

            return result;
        }
        set { value.ToNative(&m_uiSettings->viewCubeHighlightedCubeFillColor); GC.KeepAlive(this); }
    }
}
