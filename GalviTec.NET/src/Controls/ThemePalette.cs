/*
 * Defines three fixed color sets, one each for the Light, Gray and Dark ribbon themes, as shared
 * static instances. The constructor and all setters are private, so these three objects are the
 * only palettes and nothing outside the class can change their colors. Callers pass a RibbonTheme
 * or ModelTreeTheme value to For to get the matching palette, and call it again when the theme
 * changes. Both overloads return Light for any value other than Gray or Dark.
 * ThemeToolStripRenderer reads these roles both through its color table and in its own painting
 * overrides.
 */
using System.Drawing;
using GalviTec.NET.Controls.Ribbon;
using GalviTec.NET.Data;

namespace GalviTec.NET.Controls;

/// <summary>
/// 리본 3 테마(Light/Gray/Dark) 의 도크 패널 색상 묶음. 폼/ 컨트롤은 이 팔레트를 쓰고, 테마 변경 시
/// <see cref="For(RibbonTheme)"/> 로 다시 받아 재적용합니다.
/// </summary>
internal sealed class ThemePalette
    {
        /// <summary>
        /// Light palette. Background (250,251,252) is a little brighter than HeaderBand
        /// (238,240,243), so the header strip shows as a slightly darker band above the panel.
        /// OverlayBorder reuses the BorderLine value and OverlaySecondaryText reuses the GroupLabel
        /// value.
        /// </summary>
        public static readonly ThemePalette Light = new()
        {
            Theme = RibbonTheme.Light,
            Background = Color.FromArgb(250, 251, 252),
            HeaderBand = Color.FromArgb(238, 240, 243),
            Accent = Color.FromArgb(0, 120, 215),
            BorderLine = Color.FromArgb(223, 225, 229),
            GroupSep = Color.FromArgb(228, 230, 233),
            GroupLabel = Color.FromArgb(120, 125, 130),
            Text = Color.FromArgb(38, 40, 43),
            TabSelectedText = Color.FromArgb(0, 103, 184),
            TextDisabled = Color.FromArgb(128, 131, 136),
            Icon = Color.FromArgb(64, 68, 76),
            Hover = Color.FromArgb(232, 242, 253),
            HoverBorder = Color.FromArgb(160, 205, 245),
            Pressed = Color.FromArgb(206, 231, 252),
            Checked = Color.FromArgb(220, 236, 250),
            InputBack = Color.White,
            ReadOnlyBack = Color.FromArgb(242, 243, 245),
            BackDisabled = Color.FromArgb(240, 241, 243),
            BorderDisabled = Color.FromArgb(215, 217, 221),
            OverlayBackground = Color.White,
            OverlaySecondaryText = Color.FromArgb(120, 125, 130),
            OverlayBorder = Color.FromArgb(223, 225, 229),
            OverlayTrack = Color.FromArgb(233, 235, 238)
        };

        /// <summary>
        /// Gray palette. The header band (80,83,88) is darker than the panel Background
        /// (98,101,106), which reverses the Light ordering. Text and Icon are near-white so they
        /// stand out on these mid-gray fills.
        /// </summary>
        public static readonly ThemePalette Gray = new()
        {
            Theme = RibbonTheme.Gray,
            Background = Color.FromArgb(98, 101, 106),
            HeaderBand = Color.FromArgb(80, 83, 88),
            Accent = Color.FromArgb(120, 190, 255),
            BorderLine = Color.FromArgb(120, 123, 128),
            GroupSep = Color.FromArgb(114, 117, 122),
            GroupLabel = Color.FromArgb(210, 212, 215),
            Text = Color.FromArgb(240, 241, 243),
            TabSelectedText = Color.FromArgb(150, 205, 255),
            TextDisabled = Color.FromArgb(196, 199, 204),
            Icon = Color.FromArgb(236, 237, 240),
            Hover = Color.FromArgb(120, 124, 130),
            HoverBorder = Color.FromArgb(160, 190, 225),
            Pressed = Color.FromArgb(136, 140, 146),
            Checked = Color.FromArgb(110, 135, 165),
            InputBack = Color.FromArgb(76, 79, 84),
            ReadOnlyBack = Color.FromArgb(106, 109, 114),
            BackDisabled = Color.FromArgb(86, 89, 94),
            BorderDisabled = Color.FromArgb(110, 113, 118),
            OverlayBackground = Color.FromArgb(118, 121, 127),
            OverlaySecondaryText = Color.FromArgb(214, 216, 219),
            OverlayBorder = Color.FromArgb(140, 143, 148),
            OverlayTrack = Color.FromArgb(102, 105, 111)
        };

        /// <summary>
        /// Dark palette. InputBack matches HeaderBand (30,32,35), so input boxes sit darker than
        /// the panel Background (40,42,46). OverlaySecondaryText matches GroupLabel (150,153,158).
        /// </summary>
        public static readonly ThemePalette Dark = new()
        {
            Theme = RibbonTheme.Dark,
            Background = Color.FromArgb(40, 42, 46),
            HeaderBand = Color.FromArgb(30, 32, 35),
            Accent = Color.FromArgb(0, 122, 204),
            BorderLine = Color.FromArgb(60, 63, 68),
            GroupSep = Color.FromArgb(58, 60, 64),
            GroupLabel = Color.FromArgb(150, 153, 158),
            Text = Color.FromArgb(232, 233, 236),
            TabSelectedText = Color.FromArgb(96, 178, 240),
            TextDisabled = Color.FromArgb(140, 143, 148),
            Icon = Color.FromArgb(220, 222, 226),
            Hover = Color.FromArgb(58, 62, 70),
            HoverBorder = Color.FromArgb(80, 120, 170),
            Pressed = Color.FromArgb(74, 80, 90),
            Checked = Color.FromArgb(52, 78, 112),
            InputBack = Color.FromArgb(30, 32, 35),
            ReadOnlyBack = Color.FromArgb(46, 48, 52),
            BackDisabled = Color.FromArgb(34, 36, 39),
            BorderDisabled = Color.FromArgb(52, 55, 60),
            OverlayBackground = Color.FromArgb(48, 51, 56),
            OverlaySecondaryText = Color.FromArgb(150, 153, 158),
            OverlayBorder = Color.FromArgb(66, 69, 74),
            OverlayTrack = Color.FromArgb(70, 74, 80)
        };

        /// <summary>
        /// Records which ribbon theme this instance stands for. A holder of a palette can therefore
        /// read the active theme without comparing it against the three static instances.
        /// </summary>
        public RibbonTheme Theme { get; private set; }
        /// <summary>패널 배경(=트리 BackColor).</summary>
        public Color Background { get; private set; }
        /// <summary>
        /// Fill color for top tool strips, menu strips, status strips and overflow buttons in
        /// ThemeToolStripRenderer. It is also used as the light grip color.
        /// </summary>
        public Color HeaderBand { get; private set; }
        public Color Accent { get; private set; }
        public Color BorderLine { get; private set; }
        public Color GroupSep { get; private set; }
        /// <summary>
        /// Used as the dark grip color on tool strips, so grip dots contrast with HeaderBand.
        /// </summary>
        public Color GroupLabel { get; private set; }
        /// <summary>컨트롤 기본 글자(=트리 ForeColor).</summary>
        public Color Text { get; private set; }
        public Color TabSelectedText { get; private set; }
        public Color TextDisabled { get; private set; }
        public Color Icon { get; private set; }
        /// <summary>
        /// Fill color for the hover state of tool strip buttons and menu items.
        /// </summary>
        public Color Hover { get; private set; }
        /// <summary>
        /// Border color for the hover, pressed and checked states and for menu item borders.
        /// </summary>
        public Color HoverBorder { get; private set; }
        /// <summary>
        /// Fill color for pressed buttons and menu items. It is also the check background while the
        /// item is selected or pressed.
        /// </summary>
        public Color Pressed { get; private set; }
        /// <summary>
        /// Fill color for checked buttons and for the check mark background.
        /// </summary>
        public Color Checked { get; private set; }
        /// <summary>TextBox/콤보 등 입력창 배경.</summary>
        public Color InputBack { get; private set; }
        public Color ReadOnlyBack { get; private set; }
        public Color BackDisabled { get; private set; }
        public Color BorderDisabled { get; private set; }
        /// <summary>이 테마 기준 도크 오버레이(로딩/메시지/버전)용 색상.</summary>
        public Color OverlayBackground { get; private set; }
        public Color OverlaySecondaryText { get; private set; }
        public Color OverlayBorder { get; private set; }
        public Color OverlayTrack { get; private set; }

        /// <summary>
        /// Being private, the constructor allows only the three static initializers above to create
        /// instances. Those initializers can assign the private setters because they are inside the
        /// class.
        /// </summary>
        private ThemePalette()
        {
        }

        /// <summary>리본 3 테마에 맞는 도크 팔레트. 그 외 값이면 Light.</summary>
        public static ThemePalette For(RibbonTheme theme) =>
            theme switch { RibbonTheme.Gray => Gray, RibbonTheme.Dark => Dark, _ => Light };

        /// <summary>트리 3 테마에 맞는 도크 팔레트(트리 테마=리본 테마, 1:1).</summary>
        public static ThemePalette For(ModelTreeTheme theme) =>
            theme switch { ModelTreeTheme.Gray => Gray, ModelTreeTheme.Dark => Dark, _ => Light };
}
