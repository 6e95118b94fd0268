/*
 * Extends the WinForms TextBox so that an empty, unfocused box shows placeholder text. WndProc
 * hooks window messages and calls DrawWatermarkText, which reads the watermark fields and paints
 * straight onto the control's window handle.
 */
namespace GalviTec.NET.Controls
{
    [System.ComponentModel.ToolboxItem(false)]
    public class WatermarkTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// An empty value turns the watermark off, because DrawWatermarkText draws only when this
        /// is non-empty.
        /// </summary>
        internal string watermarkText = string.Empty;
        internal System.Drawing.StringAlignment watermarkTextAlignment;
        internal System.Drawing.Color watermarkColor = System.Drawing.Color.Gray;

        public string WatermarkText
        {
            get { return watermarkText; }
            set { watermarkText = value; }
        }

        public System.Drawing.Color WatermarkColor
        {
            get { return watermarkColor; }
            set { watermarkColor = value; }
        }
        /// <summary>
        /// Sets only the horizontal alignment of the watermark through StringFormat.Alignment, not
        /// that of typed text.
        /// </summary>
        public System.Drawing.StringAlignment TextAlignment
        {
            get { return watermarkTextAlignment; }
            set { watermarkTextAlignment = value; }
        }

        public WatermarkTextBox() : base() { }


        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            bool flag = false;
            // For message 15 the base handler runs first, so the watermark lands on top of its
            // output; flag stops a second base call.
            if (m.Msg == 15)
            {
                base.WndProc(ref m);
                flag = true;
                DrawWatermarkText();
            }
            else if (m.Msg == 8 && this.Multiline)
            {
                DrawWatermarkText();
            }

            if (!flag)
            {
                base.WndProc(ref m);
            }
        }

        internal void DrawWatermarkText()
        {
            // The watermark is drawn only when no text is entered, the handle exists, and the box
            // is visible and unfocused.
            if (string.IsNullOrEmpty(this.Text) && !string.IsNullOrEmpty(WatermarkText)
                && this.IsHandleCreated && !this.Focused && this.Visible)
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(this.Handle))
                {
                    System.Drawing.StringFormat format = new System.Drawing.StringFormat();
                    format.Alignment = TextAlignment;
                    float height = graphics.MeasureString(WatermarkText, this.Font, this.Width, format).Height;
                    // Centres vertically: with Height 20 and a measured height of 14, select is 3,
                    // so the rectangle spans y 3 to 17.
                    float select = (this.Height - height) / 2;
                    System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, select, this.Width, this.Height - select * 2);
                    graphics.DrawString(WatermarkText, this.Font, new System.Drawing.SolidBrush(WatermarkColor), rect, format);
                }
            }
        }
    }
}
