/*
 * Holds a named pair of colors, built either from Color values or from HTML color strings.
 */
namespace GalviTec.NET.Utility
{
    public class PaletteColor
    {
        public string PaletteName { get; set; }
        public System.Drawing.Color Color1 { get; set; }
        public System.Drawing.Color Color2 { get; set; }
        #region Constructor
        /// <summary>
        /// 構造體
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="color1"></param>
        /// <param name="color2"></param>
        public PaletteColor(string Name, System.Drawing.Color color1, System.Drawing.Color color2)
        {
            PaletteName = Name;
            Color1 = color1;
            Color2 = color2;
        }
        /// <summary>
        /// 構造體, 使用HTML 表達的色彩
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="HexColor1"></param>
        /// <param name="HexColor2"></param>
        public PaletteColor(string Name, string HexColor1, string HexColor2)
        {
            PaletteName = Name;
            // ColorTranslator.FromHtml accepts forms such as "#RRGGBB" and named colors; a string
            // it cannot parse makes it throw, so the constructor throws and no instance is
            // created.
            Color1 = System.Drawing.ColorTranslator.FromHtml(HexColor1);
            Color2 = System.Drawing.ColorTranslator.FromHtml(HexColor2);
        }
        #endregion
    }
}
