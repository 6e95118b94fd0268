using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Zone 렌더링 스타일 정보를 담는 .NET 타입입니다.
    /// </summary>
    public class ZoneStyle
    {
        /// <summary>Zone 면 색상</summary>
        public Color FaceColor { get; set; }

        /// <summary>Zone 면 투명도</summary>
        public int FaceOpacity { get; set; }

        /// <summary>Zone 테두리선 색상</summary>
        public Color LineColor { get; set; }

        /// <summary>선택 Zone 면 색상</summary>
        public Color SelectedFaceColor { get; set; }

        /// <summary>선택 Zone 면 투명도</summary>
        public int SelectedFaceOpacity { get; set; }

        /// <summary>선택 Zone 테두리선 색상</summary>
        public Color SelectedLineColor { get; set; }

        /// <summary>하이라이트 Face 색상</summary>
        public Color FaceHighlightColor { get; set; }

        /// <summary>Seed 점 마커 색상</summary>
        public Color SeedMarkerColor { get; set; }

        /// <summary>Preview Zone 색상</summary>
        public Color PreviewColor { get; set; }

        /// <summary>Zone 테두리선 두께</summary>
        public float LineThickness { get; set; }

        /// <summary>선택 Zone 테두리선 두께</summary>
        public float SelectedLineThickness { get; set; }

        /// <summary>Z-buffer 깊이 테스트 활성화 여부</summary>
        public bool DepthTestEnabled { get; set; }

        /// <summary>
        /// Sets the default zone drawing style.
        /// </summary>
        public ZoneStyle()
        {
            // FromArgb with three arguments gives alpha 255. Face transparency comes from
            // FaceOpacity, not from the color's alpha.
            FaceColor = Color.FromArgb(41, 219, 89);
            FaceOpacity = 18;
            LineColor = Color.FromArgb(20, 150, 60);
            SelectedFaceColor = Color.FromArgb(255, 220, 60);
            // The default is -1, unlike FaceOpacity's 18. Keep it unless you know how consumers
            // read a negative opacity.
            SelectedFaceOpacity = -1;
            SelectedLineColor = Color.FromArgb(255, 180, 0);
            FaceHighlightColor = Color.FromArgb(255, 120, 0);
            SeedMarkerColor = Color.FromArgb(255, 60, 60);
            PreviewColor = Color.FromArgb(80, 160, 255);
            LineThickness = 2f;
            SelectedLineThickness = 3f;
            DepthTestEnabled = true;
        }

        /// <summary>얕은 복사본을 반환합니다.</summary>
        public ZoneStyle Clone()
        {
            // Every property is a value type (Color, int, float, bool), so this copy shares
            // nothing with the source. Any new property must also be added here, or clones fall
            // back to constructor defaults.
            return new ZoneStyle
            {
                FaceColor = FaceColor,
                FaceOpacity = FaceOpacity,
                LineColor = LineColor,
                SelectedFaceColor = SelectedFaceColor,
                SelectedFaceOpacity = SelectedFaceOpacity,
                SelectedLineColor = SelectedLineColor,
                FaceHighlightColor = FaceHighlightColor,
                SeedMarkerColor = SeedMarkerColor,
                PreviewColor = PreviewColor,
                LineThickness = LineThickness,
                SelectedLineThickness = SelectedLineThickness,
                DepthTestEnabled = DepthTestEnabled
            };
        }
    }
}
