using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalviTec.NET.Controls;
using GalviTec.NET.Manager;
using GalviTec.NET.Properties;

namespace GalviTec.NET.Dialogs
{
    /// <summary>
    /// Modeless preview of the model, or of some of its nodes, seen from one direction. The
    /// preview is a sub view of the core drawn into the dialog: its camera looks from the given
    /// direction and is fitted to the nodes (to the whole model when none are given). The main
    /// view's camera is not touched. The sub view is deleted when the dialog closes.
    /// </summary>
    public class PreviewDialog : Form
    {
        private const int DefaultImageWidth = 640;
        private const int DefaultImageHeight = 480;

        private System.ComponentModel.IContainer components;
        private Panel panelView;

        private readonly GalviTecControl _ctrl;
        private readonly List<Node> _nodes;
        private readonly CameraDirection _direction;
        private View _view;

        public PreviewDialog(GalviTecControl ctrl, Data.CameraDirection cameraDirection, bool topMost)
            : this(ctrl, null, DefaultImageWidth, DefaultImageHeight, cameraDirection, topMost)
        {
        }

        public PreviewDialog(GalviTecControl ctrl, List<Node> nodes, Data.CameraDirection cameraDirection, bool topMost)
            : this(ctrl, nodes, DefaultImageWidth, DefaultImageHeight, cameraDirection, topMost)
        {
        }

        public PreviewDialog(GalviTecControl ctrl, int width, int height, Data.CameraDirection cameraDirection, bool topMost)
            : this(ctrl, null, width, height, cameraDirection, topMost)
        {
        }

        /// <param name="ctrl">The control whose model is previewed.</param>
        /// <param name="nodes">Nodes the camera is fitted to; null or empty for the whole model.</param>
        /// <param name="width">Width of the preview in pixels.</param>
        /// <param name="height">Height of the preview in pixels.</param>
        /// <param name="cameraDirection">Direction the preview looks from.</param>
        /// <param name="topMost">Keeps the dialog above other windows.</param>
        public PreviewDialog(GalviTecControl ctrl, List<Node> nodes, int width, int height, Data.CameraDirection cameraDirection, bool topMost)
        {
            InitializeComponent();
            Icon = Resources.VIZZARDX;
            _ctrl = ctrl;
            _nodes = nodes;
            _direction = ToCameraDirection(cameraDirection);
            TopMost = topMost;
            ClientSize = new Size(Math.Max(16, width), Math.Max(16, height));
        }

        /// <summary>
        /// The same correspondence as the mini view's: a direction with no counterpart looks from
        /// the top.
        /// </summary>
        private static CameraDirection ToCameraDirection(Data.CameraDirection direction)
        {
            switch (direction)
            {
                case Data.CameraDirection.ISO_PLUS: return CameraDirection.ISO;
                case Data.CameraDirection.X_PLUS: return CameraDirection.Right;
                case Data.CameraDirection.X_MINUS: return CameraDirection.Left;
                case Data.CameraDirection.Y_PLUS: return CameraDirection.Back;
                case Data.CameraDirection.Y_MINUS: return CameraDirection.Front;
                case Data.CameraDirection.Z_MINUS: return CameraDirection.Bottom;
                default: return CameraDirection.Top;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ThemeApplier.Apply(this, ThemeApplier.Current);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            Core core = _ctrl?.CoreCtrl?.VIZCore;
            if (core == null)
                return;

            _view = core.ViewManager.CreateSubView();
            if (_view == null || !_view.Initialize(panelView.Handle))
                return;

            _view.Camera.Initialize(_direction);
            if (_nodes != null && _nodes.Count > 0)
                _view.Camera.Fit(_nodes, TimeSpan.Zero);
            else
                _view.Camera.Fit();
            _view.Render();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DeleteView();
            base.OnFormClosed(e);
        }

        private void DeleteView()
        {
            if (_view == null)
                return;

            Core core = _ctrl?.CoreCtrl?.VIZCore;
            if (core != null)
                core.ViewManager.DeleteSubView(_view);
            _view = null;
        }

        private void panelView_Paint(object sender, PaintEventArgs e)
        {
            _view?.Render();
        }

        private void panelView_Resize(object sender, EventArgs e)
        {
            _view?.Render();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeleteView();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelView = new Panel();
            SuspendLayout();

            panelView.Dock = DockStyle.Fill;
            panelView.Name = "panelView";
            panelView.Paint += panelView_Paint;
            panelView.Resize += panelView_Resize;

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(DefaultImageWidth, DefaultImageHeight);
            Controls.Add(panelView);
            MinimizeBox = false;
            Name = "PreviewDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Preview";
            ResumeLayout(false);
        }
    }
}
