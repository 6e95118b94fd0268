using System;

namespace GalviTec
{
    /// <summary>
    /// Custom style of a <see cref="PmiElement"/>. Each part is optional; a part left null keeps the
    /// element's own look.
    /// </summary>
    public class PmiElementCustomStyle
    {
        /// <summary>Gets or sets the line colour.</summary>
        public Color4? LineColor { get; set; }

        /// <summary>Gets or sets the line width.</summary>
        public float? LineWidth { get; set; }

        /// <summary>Gets or sets the colour of the element's mesh.</summary>
        public Color4? MeshColor { get; set; }

        /// <summary>Gets or sets the text colour.</summary>
        public Color4? TextColor { get; set; }

        /// <summary>Gets or sets the text background colour.</summary>
        public Color4? TextBackgroundColor { get; set; }

        /// <summary>Gets or sets whether the text is bold.</summary>
        public bool? TextBold { get; set; }

        /// <summary>
        /// Gets whether any part of the style is set.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return LineColor.HasValue || LineWidth.HasValue || MeshColor.HasValue ||
                    TextColor.HasValue || TextBackgroundColor.HasValue || TextBold.HasValue;
            }
        }
    }
}
