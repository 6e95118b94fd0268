/*
 * Renders the view's mini view into this control's own window. When the handle is created or the
 * control becomes visible, the mini view is bound to Handle, shown and rendered; when the handle
 * is destroyed or the control is hidden, it is hidden and cleared. Painting re-renders it, and a
 * size change re-applies its visibility with the size of the control that owns its handle. VIZCtrl
 * is assigned in the constructor and used by every handler, so it must be non-null before the
 * handle exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalviTec;
using GalviTec.NET;


namespace GalviTec.NET.Controls
{
    using GalviTec.NET.Manager;
    [System.ComponentModel.ToolboxItem(false)]
    public class MiniViewControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Used by every handler to reach the view's mini view and the core.
        /// </summary>
        private GalviTecControl VIZCtrl { get; set; }

        #endregion


        #region Constructors

        /// <summary>
        /// InitializeComponent runs before VIZCtrl is set. This works only because the window
        /// handle, whose creation calls MiniView_Show, is created later.
        /// </summary>
        public MiniViewControl(GalviTecControl ctrl)
        {
            InitializeComponent();
            VIZCtrl = ctrl;

            this.SizeChanged += new EventHandler(MiniViewControl_SizeChanged);
            this.VisibleChanged += new EventHandler(MiniViewControl_VisibleChanged);
            // 마우스 이벤트 처리
            this.MouseWheel += new MouseEventHandler(MiniViewControl_MouseWheel);
            this.MouseDown += new MouseEventHandler(MiniViewControl_MouseDown);
            this.MouseUp += new MouseEventHandler(MiniViewControl_MouseUp);
            this.MouseMove += new MouseEventHandler(MiniViewControl_MouseMove);
        }


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal void SetControlManager()
        {
        }
        #endregion

        /// <summary>
        /// SetHandle comes before Show so that the mini view draws into this control's window, and
        /// Render then draws the first frame.
        /// </summary>
        internal void MiniView_Show()
        {
            VIZCtrl.View.MiniView.SetHandle(this.Handle);
            VIZCtrl.View.MiniView.Show(true);
            VIZCtrl.View.MiniView.Render();
        }

        /// <summary>
        /// Hiding and clearing leave no mini view output drawn into this window.
        /// </summary>
        internal void MiniView_Hide()
        {
            VIZCtrl.View.MiniView.Show(false);
            VIZCtrl.View.MiniView.Clear();
        }

        #region Override Methods

        /// <summary>
        /// Binds and shows the mini view before the base raises HandleCreated, so subscribers see
        /// it already attached.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            MiniView_Show();
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// The base runs first, then the mini view is hidden and cleared.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            MiniView_Hide();
        }


        /// <summary>
        /// Each paint redraws the mini view before the base paint logic runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            VIZCtrl.View.MiniView.Render();
            base.OnPaint(e);
        }

        #endregion

        /// <summary>
        /// Keeps the mini view's shown state the same as this control's visibility.
        /// </summary>
        private void MiniViewControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                MiniView_Show();
            else
                MiniView_Hide();
        }

        /// <summary>
        /// Control.FromHandle returns null when the mini view's handle belongs to no WinForms
        /// control; nothing is done then. Passing the current Visible value resizes the mini view
        /// without changing whether it is shown.
        /// </summary>
        private void MiniViewControl_SizeChanged(object sender, EventArgs e)
        {
            Control mv = Control.FromHandle(VIZCtrl.View.MiniView.Handler);
            if (mv != null)
                VIZCtrl.View.MiniView.Show(VIZCtrl.View.MiniView.Visible, mv.Size.Width, mv.Size.Height);
        }

        private void MiniViewControl_MouseWheel(object sender, MouseEventArgs e)
        {
            var vizcore = VIZCtrl.CoreCtrl.VIZCore;
        }

        private void MiniViewControl_MouseDown(object sender, MouseEventArgs e)
        {
            var vizcore = VIZCtrl.CoreCtrl.VIZCore;
        }

        private void MiniViewControl_MouseUp(object sender, MouseEventArgs e)
        {
            var vizcore = VIZCtrl.CoreCtrl.VIZCore;
        }

        private void MiniViewControl_MouseMove(object sender, MouseEventArgs e)
        {
            var vizcore = VIZCtrl.CoreCtrl.VIZCore;
        }

        #region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default size of 256 by 256 and font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MiniViewControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MiniViewControl";
            this.Size = new Size(256, 256);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
