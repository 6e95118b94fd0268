namespace GalviTec.Settings;

using System;

public partial class ViewCubeSettings
{
    /// <summary>
    /// Label shown on the top face of the view cube.
    /// </summary>
    public unsafe string TopFaceString
    {
        get { string result = viz.UISettings.GetViewCubeFaceString(m_uiSettings, 0); GC.KeepAlive(this); return result; }
        set { viz.UISettings.SetViewCubeFaceString(m_uiSettings, 0, value); GC.KeepAlive(this); }
    }

    /// <summary>
    /// Label shown on the bottom face of the view cube.
    /// </summary>
    public unsafe string BottomFaceString
    {
        get { string result = viz.UISettings.GetViewCubeFaceString(m_uiSettings, 1); GC.KeepAlive(this); return result; }
        set { viz.UISettings.SetViewCubeFaceString(m_uiSettings, 1, value); GC.KeepAlive(this); }
    }

    /// <summary>
    /// Label shown on the left face of the view cube.
    /// </summary>
    public unsafe string LeftFaceString
    {
        get { string result = viz.UISettings.GetViewCubeFaceString(m_uiSettings, 2); GC.KeepAlive(this); return result; }
        set { viz.UISettings.SetViewCubeFaceString(m_uiSettings, 2, value); GC.KeepAlive(this); }
    }

    /// <summary>
    /// Label shown on the right face of the view cube.
    /// </summary>
    public unsafe string RightFaceString
    {
        get { string result = viz.UISettings.GetViewCubeFaceString(m_uiSettings, 3); GC.KeepAlive(this); return result; }
        set { viz.UISettings.SetViewCubeFaceString(m_uiSettings, 3, value); GC.KeepAlive(this); }
    }

    /// <summary>
    /// Label shown on the front face of the view cube.
    /// </summary>
    public unsafe string FrontFaceString
    {
        get { string result = viz.UISettings.GetViewCubeFaceString(m_uiSettings, 4); GC.KeepAlive(this); return result; }
        set { viz.UISettings.SetViewCubeFaceString(m_uiSettings, 4, value); GC.KeepAlive(this); }
    }

    /// <summary>
    /// Label shown on the back face of the view cube.
    /// </summary>
    public unsafe string BackFaceString
    {
        get { string result = viz.UISettings.GetViewCubeFaceString(m_uiSettings, 5); GC.KeepAlive(this); return result; }
        set { viz.UISettings.SetViewCubeFaceString(m_uiSettings, 5, value); GC.KeepAlive(this); }
    }
}
