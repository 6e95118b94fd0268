using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// マーカー配置のオプションを表すクラスです。
    /// </summary>
    public class MarkerOptions
    {
        /// <summary>
        /// マーカーの表示サイズを取得または設定します（ピクセル単位）。
        /// 既定は48ピクセルです。
        /// </summary>
        public int SizePx { get; set; }

        /// <summary>
        /// 点滅の間隔を取得または設定します（ミリ秒単位）。
        /// 既定は0です。
        /// </summary>
        public int BlinkIntervalMs { get; set; }

        /// <summary>
        /// マーカーの有効期限を取得または設定します（ミリ秒単位）。
        /// 既定は0です。
        /// </summary>
        public int ExpireMs { get; set; }

        /// <summary>
        /// マーカーに表示する文字列を取得または設定します。
        /// 既定はnullです。
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// マーカーのグループ名を取得または設定します。
        /// 既定はnullです。
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// マーカーを常に最前面に表示するかを取得または設定します。
        /// 既定はtrueです。
        /// </summary>
        public bool AlwaysOnTop { get; set; }

        /// <summary>
        /// マーカーに用いるカスタム画像を取得または設定します。
        /// 既定はnullです。
        /// </summary>
        public Image CustomImage { get; set; }

        /// <summary>
        /// フェードを開始する距離を取得または設定します（ミリメートル単位）。
        /// 既定は0です。
        /// </summary>
        public float FadeStartMm { get; set; }

        /// <summary>
        /// 完全に消える距離を取得または設定します（ミリメートル単位）。
        /// </summary>
        public float FadeEndMm { get; set; }

        /// <summary>
        /// 画面外の対象方向に矢印を出すかを取得または設定します。
        /// </summary>
        public bool ShowOffscreenIndicator { get; set; }

        /// <summary>
        /// 画面外インジケーターの色を取得または設定します。
        /// </summary>
        public Color OffscreenIndicatorColor { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MarkerOptions()
        {
            // Defaults are 48 px, a blink interval and expiry of 0, no label or group, always on
            // top, no custom image, and no off-screen indicator.
            SizePx = 48;
            BlinkIntervalMs = 0;
            ExpireMs = 0;
            Label = null;
            Group = null;
            AlwaysOnTop = true;
            CustomImage = null;
            // Both fade distances start at 0.
            FadeStartMm = 0.0f;
            FadeEndMm = 0.0f;
            ShowOffscreenIndicator = false;
            // The three-argument FromArgb gives a fully opaque color.
            OffscreenIndicatorColor = Color.FromArgb(255, 96, 32);
        }
    }
}
