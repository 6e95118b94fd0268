/*
 * Builds a WinForms cursor from an image, falling back to the default arrow when the image is
 * null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Utility
{
    /// <summary>
    /// 滑鼠指標輔助工具
    /// </summary>
    public static class CursorHelper
    {
        /// <summary>
        /// 根據影像，建立對應的滑鼠指標
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static Cursor CursorFromImage(Image image)
        {
            if (image == null)
            {
                return Cursors.Default;
            }
            // The image is copied into a Bitmap because GetHicon exists only on Bitmap; the copy
            // is disposed once the icon handle has been made.
            using (var bmp = new Bitmap(image))
            {
                return new Cursor(bmp.GetHicon());
            }
        }
    }
}
