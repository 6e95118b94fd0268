/*
 * Exposes the active view's toolbar on/off switch and lets callers replace the toolbar image,
 * either from a file path or from an image in memory. Both routes pass the image to the view
 * manager of the core taken from the control. Every member does nothing, or reports false, when
 * that core is null.
 */
using System;
using System.Drawing;
using System.IO;
using GalviTec.NET.Interop;

namespace GalviTec.NET.Manager
{
    public class ViewToolbarManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl;

        public Boolean Enable
        {
            get
            {
                if (VIZCore == null)
                    return false;

                // Reads from whichever view is active at call time.
                return VIZCore.ViewManager.ActiveView.IsViewToolbarEnabled;
            }
            set
            {
                if (VIZCore == null)
                    return;

                VIZCore.ViewManager.ActiveView.IsViewToolbarEnabled = value;
            }
        }

        internal ViewToolbarManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
        }


        public void SetImage(String path)
        {
            // Null, empty or missing paths are ignored silently rather than throwing.
            if (String.IsNullOrEmpty(path))
                return;
            if (File.Exists(path) == false)
                return;

            if (VIZCore == null)
                return;

            // The loaded image is disposed as soon as the view manager has received it.
            using (System.Drawing.Image i = Image.FromFile(path))
            {
                VIZCore.ViewManager.SetViewToolbarImage((Bitmap)i);
            }
        }

        public void SetImage(Image image)
        {
            if (VIZCore == null)
                return;
            if (image == null)
                return;

            // Unlike the path overload, this one does not dispose the image, so the caller keeps
            // ownership.
            VIZCore.ViewManager.SetViewToolbarImage((Bitmap)image);
        }
    }
}
