using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    /// <summary>
    /// Prints the active view: the view is captured once per job and drawn on one page, scaled to
    /// the margins with its aspect ratio kept and centred.
    /// </summary>
    public class PrintManager : ManagerBase
    {
        /// <summary>
        /// Owning control.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        internal PrintManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }

        /// <summary>
        /// Page settings used by the next job; the print dialog updates them.
        /// </summary>
        public PageSettings PageSettings { get; set; } = new PageSettings();

        /// <summary>
        /// Prints the view. With showPrintDialog the user picks the printer first and may cancel.
        /// Returns false when nothing was printed.
        /// </summary>
        public bool Print(bool showPrintDialog = true)
        {
            Image image = CaptureView();
            if (image == null) return false;
            using (image)
            using (PrintDocument document = CreateDocument(image))
            {
                if (showPrintDialog)
                {
                    using (var dlg = new PrintDialog())
                    {
                        dlg.Document = document;
                        dlg.UseEXDialog = true;
                        if (dlg.ShowDialog(VIZCtrl?.FindForm()) != DialogResult.OK) return false;
                        PageSettings = document.DefaultPageSettings;
                    }
                }

                try
                {
                    document.Print();
                }
                catch (InvalidPrinterException)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Shows the print preview of the view. Returns false when the view could not be captured.
        /// </summary>
        public bool ShowPreview()
        {
            Image image = CaptureView();
            if (image == null) return false;
            using (image)
            using (PrintDocument document = CreateDocument(image))
            using (var dlg = new PrintPreviewDialog())
            {
                dlg.Document = document;
                dlg.ShowDialog(VIZCtrl?.FindForm());
                return true;
            }
        }

        private Image CaptureView()
        {
            if (VIZCore == null || VIZCtrl == null) return null;
            return VIZCtrl.View.CaptureImage();
        }

        private PrintDocument CreateDocument(Image image)
        {
            var document = new PrintDocument();
            document.DocumentName = "GalviTec";
            document.DefaultPageSettings = PageSettings;
            document.PrintPage += (s, e) =>
            {
                Rectangle bounds = e.MarginBounds;
                float scale = Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height);
                float width = image.Width * scale;
                float height = image.Height * scale;
                float x = bounds.Left + (bounds.Width - width) / 2F;
                float y = bounds.Top + (bounds.Height - height) / 2F;
                e.Graphics.DrawImage(image, x, y, width, height);
                e.HasMorePages = false;
            };
            return document;
        }
    }
}
