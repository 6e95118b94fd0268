/*
 * Lets callers stage style edits for one PMI element and push them to the core element with a
 * single Apply call. Each property keeps a staged value plus a set flag. A set property returns
 * its staged value; an unset one reads through to the element's current core style, converting
 * Color4 to Color where needed. Apply builds a new core style that mixes staged values with
 * current ones, assigns it to the element, and clears every flag so later reads go back to the
 * core. After Detach, unset properties read null and Apply does nothing.
 */
using System.Drawing;
using GalviTec.NET.Interop;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// VIZcore의 <see cref="GalviTec.PmiElementCustomStyle"/>를 외부에 공개하는 커스텀 스타일 타입입니다.
    /// </summary>
    public class PmiElementCustomStyle : VIZCoreBase
    {
        internal GalviTec.PmiElement _Element;
        private Color? _lineColor;
        private float? _lineWidth;
        private Color? _meshColor;
        private Color? _textColor;
        private Color? _textBackgroundColor;
        private bool? _textBold;
        /// <summary>
        /// The set flags separate a staged null from an unstaged property. Assigning null marks the
        /// property as set, so Apply writes null for that field instead of keeping the current
        /// value.
        /// </summary>
        private bool _lineColorSet;
        private bool _lineWidthSet;
        private bool _meshColorSet;
        private bool _textColorSet;
        private bool _textBackgroundColorSet;
        private bool _textBoldSet;

        /// <summary>
        /// 원본 요소의 커스텀 스타일이 설정되어 있는지를 반환합니다.
        /// </summary>
        public bool HasValue
        {
            get
            {
                // A detached style reports no value instead of failing on the null element.
                if (_Element == null)
                    return false;
                var style = _Element.CustomStyle;
                return style != null && style.HasValue;
            }
        }

        /// <summary>
        /// 선 색상입니다.
        /// </summary>
        public Color? LineColor
        {
            get
            {
                if (_lineColorSet)
                    return _lineColor;
                // CoreStyle() is called twice, and each call reads _Element.CustomStyle. A null
                // style and a null LineColor both give null.
                return ToColor(CoreStyle() != null ? CoreStyle().LineColor : null);
            }
            set
            {
                _lineColor = value;
                _lineColorSet = true;
            }
        }

        /// <summary>
        /// 선 굵기입니다.
        /// </summary>
        public float? LineWidth
        {
            get
            {
                if (_lineWidthSet)
                    return _lineWidth;
                return CoreStyle() != null ? CoreStyle().LineWidth : null;
            }
            set
            {
                _lineWidth = value;
                _lineWidthSet = true;
            }
        }

        /// <summary>
        /// 메쉬 색상입니다.
        /// </summary>
        public Color? MeshColor
        {
            get
            {
                if (_meshColorSet)
                    return _meshColor;
                return ToColor(CoreStyle() != null ? CoreStyle().MeshColor : null);
            }
            set
            {
                _meshColor = value;
                _meshColorSet = true;
            }
        }

        /// <summary>
        /// 텍스트 색상입니다.
        /// </summary>
        public Color? TextColor
        {
            get
            {
                if (_textColorSet)
                    return _textColor;
                return ToColor(CoreStyle() != null ? CoreStyle().TextColor : null);
            }
            set
            {
                _textColor = value;
                _textColorSet = true;
            }
        }

        /// <summary>
        /// 텍스트 배경 색상입니다.
        /// </summary>
        public Color? TextBackgroundColor
        {
            get
            {
                if (_textBackgroundColorSet)
                    return _textBackgroundColor;
                return ToColor(CoreStyle() != null ? CoreStyle().TextBackgroundColor : null);
            }
            set
            {
                _textBackgroundColor = value;
                _textBackgroundColorSet = true;
            }
        }

        /// <summary>
        /// 텍스트 굵기입니다.
        /// </summary>
        public bool? TextBold
        {
            get
            {
                if (_textBoldSet)
                    return _textBold;
                return CoreStyle() != null ? CoreStyle().TextBold : null;
            }
            set
            {
                _textBold = value;
                _textBoldSet = true;
            }
        }

        /// <summary>
        /// 브리지 내부에서 커스텀 스타일 노출 객체를 생성합니다.
        /// </summary>
        /// <param name="vizcore">VIZcore 인스턴스입니다.</param>
        /// <param name="element">VIZcore 요소입니다.</param>
        internal PmiElementCustomStyle(Core vizcore, GalviTec.PmiElement element)
            : base(vizcore)
        {
            _Element = element;
        }

        /// <summary>
        /// 원본 요소 참조를 해제합니다.
        /// </summary>
        internal void Detach()
        {
            _Element = null;
        }

        private GalviTec.PmiElementCustomStyle CoreStyle()
        {
            if (_Element == null)
                return null;
            return _Element.CustomStyle;
        }

        /// <summary>
        /// Maps a missing Color4 to null, so an unset core colour stays null instead of becoming a
        /// default Color.
        /// </summary>
        private static Color? ToColor(Color4? color)
        {
            if (!color.HasValue)
                return null;
            return color.Value.ToColor();
        }

        private static Color4? ToColor4(Color? color)
        {
            if (!color.HasValue)
                return null;
            return new Color4(color.Value);
        }

        /// <summary>
        /// 현재 속성을 원본 VIZcore 요소에 적용합니다.
        /// </summary>
        public void Apply()
        {
            // Without a VIZCore, or after Detach, Apply returns early. The staged values and set
            // flags stay as they were.
            if (VIZCore == null)
                return;
            if (_Element == null)
                return;

            // Starts from the element's current style so that fields not staged since the last
            // Apply keep their core values. For example, with only LineWidth staged to 2, next
            // copies LineColor, MeshColor and the text fields from current and sets LineWidth to
            // 2.
            var current = _Element.CustomStyle;
            var next = new GalviTec.PmiElementCustomStyle
            {
                LineColor = _lineColorSet ? ToColor4(_lineColor) : (current != null ? current.LineColor : null),
                LineWidth = _lineWidthSet ? _lineWidth : (current != null ? current.LineWidth : null),
                MeshColor = _meshColorSet ? ToColor4(_meshColor) : (current != null ? current.MeshColor : null),
                TextColor = _textColorSet ? ToColor4(_textColor) : (current != null ? current.TextColor : null),
                TextBackgroundColor = _textBackgroundColorSet ? ToColor4(_textBackgroundColor) : (current != null ? current.TextBackgroundColor : null),
                TextBold = _textBoldSet ? _textBold : (current != null ? current.TextBold : null),
            };
            // The whole style is replaced in one assignment instead of changing fields on the
            // current object.
            _Element.CustomStyle = next;

            // Clearing the flags drops the staged values, so the getters read the core style again
            // until a property is set anew.
            _lineColorSet = false;
            _lineWidthSet = false;
            _meshColorSet = false;
            _textColorSet = false;
            _textBackgroundColorSet = false;
            _textBoldSet = false;
        }
    }
}
