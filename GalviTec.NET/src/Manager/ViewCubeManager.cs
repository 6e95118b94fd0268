using System.Drawing;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
  /// <summary>
  /// <para>[En]. Manages ViewCube settings including visibility and customization.</para>
  /// <para>[Ko]. 표시 여부 및 사용자 정의를 포함한 ViewCube 설정을 관리합니다.</para>
  /// </summary>
  public class ViewCubeManager : ManagerBase
  {
    /// <summary>
    /// Hosting control given at construction.
    /// </summary>
    internal GalviTecControl VIZCtrl;
    

    #region Properties
    /// <summary>
    /// <para>[En]. Gets or sets a value indicating whether the ViewCube is enabled.</para>
    /// <para>[Ko]. ViewCube 활성화 여부를 가져오거나 설정합니다.</para>
    /// </summary>
    public bool Enable
    {
      // Reads and writes the active view only, so the value follows whichever view is active at
      // that moment. Unlike the cube settings below, it is not followed by
      // SettingsApplyScope.Apply.
      get
      {
        if (this.VIZCore == null) return false;

        return this.VIZCore.ViewManager.ActiveView.IsViewCubeEnabled;
      }
      set
      {
        if (this.VIZCore == null) return;

        this.VIZCore.ViewManager.ActiveView.IsViewCubeEnabled = value;
      }
    }


    /// <summary>
    /// <para>[En]. Gets or sets the text displayed on the top face of the ViewCube.</para>
    /// <para>[Ko]. ViewCube 상단 면에 표시되는 텍스트를 가져오거나 설정합니다.</para>
    /// </summary>
    public string TopFaceString
    {
      get
      {
        // Every face label reads as string.Empty when there is no core, so an empty result does
        // not prove the label is blank.
        if (this.VIZCore == null) return string.Empty;
        return VIZCore.SettingsManager.UI.ViewCube.TopFaceString;
      }
      set
      {
        if (this.VIZCore == null) return;
        // Each setter stores the value first and then calls SettingsApplyScope.Apply, so the
        // applied settings include it. Setting all six face labels applies six times.
        VIZCore.SettingsManager.UI.ViewCube.TopFaceString = value;
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the text displayed on the bottom face of the ViewCube.</para>
    /// <para>[Ko]. ViewCube 하단 면에 표시되는 텍스트를 가져오거나 설정합니다.</para>
    /// </summary>
    public string BottomFaceString
    {
      get
      {
        if (this.VIZCore == null) return string.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.BottomFaceString;
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.BottomFaceString = value;
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the text displayed on the left face of the ViewCube.</para>
    /// <para>[Ko]. ViewCube 왼쪽 면에 표시되는 텍스트를 가져오거나 설정합니다.</para>
    /// </summary>
    public string LeftFaceString
    {
      get
      {
        if (this.VIZCore == null) return string.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.LeftFaceString;
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.LeftFaceString = value;
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the text displayed on the right face of the ViewCube.</para>
    /// <para>[Ko]. ViewCube 오른쪽 면에 표시되는 텍스트를 가져오거나 설정합니다.</para>
    /// </summary>
    public string RightFaceString
    {
      get
      {
        if (this.VIZCore == null) return string.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.RightFaceString;
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.RightFaceString = value;
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the text displayed on the front face of the ViewCube.</para>
    /// <para>[Ko]. ViewCube 앞쪽 면에 표시되는 텍스트를 가져오거나 설정합니다.</para>
    /// </summary>
    public string FrontFaceString
    {
      get
      {
        if (this.VIZCore == null) return string.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.FrontFaceString;
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.FrontFaceString = value;
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the text displayed on the back face of the ViewCube.</para>
    /// <para>[Ko]. ViewCube 뒷면에 표시되는 텍스트를 가져오거나 설정합니다.</para>
    /// </summary>
    public string BackFaceString
    {
      get
      {
        if (this.VIZCore == null) return string.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.BackFaceString;
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.BackFaceString = value;
        SettingsApplyScope.Apply(VIZCore);
      }
    }


    /// <summary>
    /// <para>[En]. Gets or sets the fill color of the ViewCube.</para>
    /// <para>[Ko]. ViewCube의 채우기 색상을 가져오거나 설정합니다.</para>
    /// </summary>
    public Color CubeFillColor
    {
      get
      {
        // Color.Empty is returned when there is no core, which a caller can test with IsEmpty.
        if (this.VIZCore == null) return Color.Empty;
        return VIZCore.SettingsManager.UI.ViewCube.CubeFillColor.ToColor();
      }
      set
      {
        if (this.VIZCore == null) return;

        // The Color is stored as a Color4 and converted back by ToColor when read.
        VIZCore.SettingsManager.UI.ViewCube.CubeFillColor = new Color4(value);
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the stroke color of the ViewCube.</para>
    /// <para>[Ko]. ViewCube의 선 색상을 가져오거나 설정합니다.</para>
    /// </summary>
    public Color CubeStrokeColor
    {
      get
      {
        if (this.VIZCore == null) return Color.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.CubeStrokeColor.ToColor();
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.CubeStrokeColor = new Color4(value);
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the fill color when the ViewCube is highlighted.</para>
    /// <para>[Ko]. ViewCube가 강조 표시될 때의 채우기 색상을 가져오거나 설정합니다.</para>
    /// </summary>
    public Color HighlightedCubeFillColor
    {
      get
      {
        if (this.VIZCore == null) return Color.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.HighlightedCubeFillColor.ToColor();
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.HighlightedCubeFillColor = new Color4(value);
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the stroke color when the ViewCube is highlighted.</para>
    /// <para>[Ko]. ViewCube가 강조 표시될 때의 선 색상을 가져오거나 설정합니다.</para>
    /// </summary>
    public Color HighlightedCubeStrokeColor
    {
      get
      {
        if (this.VIZCore == null) return Color.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.HighlightedCubeStrokeColor.ToColor();
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.HighlightedCubeStrokeColor = new Color4(value);
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the text color of the ViewCube.</para>
    /// <para>[Ko]. ViewCube의 텍스트 색상을 가져오거나 설정합니다.</para>
    /// </summary>
    public Color TextColor
    {
      get
      {
        if (this.VIZCore == null) return Color.Empty;

        return VIZCore.SettingsManager.UI.ViewCube.TextColor.ToColor();
      }
      set
      {
        if (this.VIZCore == null) return;

        VIZCore.SettingsManager.UI.ViewCube.TextColor = new Color4(value);
        SettingsApplyScope.Apply(VIZCore);
      }
    }

    /// <summary>
    /// <para>[En]. Gets or sets the text size of the ViewCube.</para>
    /// <para>[Ko]. ViewCube의 텍스트 크기를 가져오거나 설정합니다.</para>
    /// </summary>
    public TextSizeType TextSize
    {
      get
      {
        // With no core, the getter returns the enum's zero value.
        if (this.VIZCore == null) return 0;

        // The stored int is cast without a range check, so a value outside the defined members
        // comes back unchanged.
        return (TextSizeType)VIZCore.SettingsManager.UI.ViewCube.TextSize;
      }
      set
      {
        if (this.VIZCore == null) return;

        // Stored as the enum's underlying int. The setter does not check that the value is a
        // defined member.
        VIZCore.SettingsManager.UI.ViewCube.TextSize = (int)value;
        SettingsApplyScope.Apply(VIZCore);
      }
    }
    #endregion Properties

    #region Methods
    /// <summary>
    /// The core comes from ctrl.CoreCtrl, which must be set when this manager is built.
    /// </summary>
    internal ViewCubeManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
    {
      this.VIZCtrl = ctrl;
    }
    #endregion

  }
}
