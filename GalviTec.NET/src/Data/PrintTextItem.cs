using System.Drawing;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Represents additional text item for the printed image.
    /// </summary>
    public class PrintTextItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets whether to include the text item in the printed image.
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// Gets or sets the text content of the text item.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the font of the text item.
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// Gets or sets the color of the text item.
        /// </summary>
        public Color Color { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Disabled by default, so an item adds nothing to the print until Enable is set. The 10 is
        /// in points, the default unit of this Font constructor.
        /// </summary>
        internal PrintTextItem()
        {
            this.Enable = false;
            this.Text = string.Empty;
            this.Font = new Font("Arial", 10f);
            this.Color = Color.Black;
        }

        #endregion
    }
}
