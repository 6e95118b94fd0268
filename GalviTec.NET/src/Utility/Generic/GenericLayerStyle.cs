using System.Drawing;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// 데이터 레이어별 표시 설정.
    /// caption은 캡션 사전 키, fallback은 사전에 엔트리가 없을 때 쓰는 값.
    /// </summary>
    internal sealed class GenericLayerStyle
    {
        public GenericDataLayer Layer;
        public string CaptionKey;
        public string CaptionFallback;
        public Color Color;
        public float Thickness;
        public bool Dashed;
        public bool DefaultVisible;

        /// <summary>
        /// Defaults are white, thickness 2, solid line and visible.
        /// </summary>
        public GenericLayerStyle()
        {
            Color = Color.White;
            Thickness = 2f;
            CaptionKey = string.Empty;
            CaptionFallback = string.Empty;
            DefaultVisible = true;
        }
    }
}
