using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalviTec.NET.Controls
{
    /// <summary>
    /// A tool that takes view input before the engine's own navigation (zone face picking and
    /// dragging push one while they run). Each method returns true when it consumed the event.
    /// </summary>
    internal interface IViewInputHandler
    {
        bool OnMouseDown(MouseEventArgs e);
        bool OnMouseMove(MouseEventArgs e);
        bool OnMouseUp(MouseEventArgs e);
        bool OnMouseWheel(MouseEventArgs e);
        bool OnKeyDown(KeyEventArgs e);
    }

    /// <summary>
    /// Hosts one engine <see cref="View"/>: the main view, a sub-view of the split layout or the
    /// mini view. The engine draws into <see cref="ModelView"/>'s window; the control forwards
    /// focus, capture and key events to the view, and gives mouse input to the pushed
    /// <see cref="IViewInputHandler"/>s first (last pushed first).
    /// </summary>
    [ToolboxItem(false)]
    public class ViewControl : UserControl
    {
        private GalviTecControl VIZCtrl { get; set; }

        private readonly List<IViewInputHandler> _InputHandlers = new List<IViewInputHandler>();

        /// <summary>
        /// The engine view shown here; null until <see cref="Initialize"/> succeeds.
        /// </summary>
        internal View View { get; private set; }

        /// <summary>
        /// The window the engine renders into. GalviTecControl compares the focused control with it
        /// to leave keys to the view's manipulation mode.
        /// </summary>
        internal Control ModelView { get; private set; }

        /// <summary>
        /// The navigation overlay; null until <see cref="EnsureModelingControl"/> runs.
        /// </summary>
        internal ModelingControl ModelingCtrl { get; private set; }

        internal ViewControl(GalviTecControl ctrl)
        {
            VIZCtrl = ctrl;

            ModelView = new ModelViewPanel(this) { Dock = DockStyle.Fill, BackColor = Color.Black, TabStop = true };
            Controls.Add(ModelView);

            ModelView.MouseDown += (s, e) => { ModelView.Focus(); Dispatch(h => h.OnMouseDown(e)); };
            ModelView.MouseMove += (s, e) => Dispatch(h => h.OnMouseMove(e));
            ModelView.MouseUp += (s, e) => Dispatch(h => h.OnMouseUp(e));
            ModelView.MouseWheel += (s, e) => Dispatch(h => h.OnMouseWheel(e));
            ModelView.MouseLeave += (s, e) => View?.OnMouseLeave(e);
            ModelView.MouseCaptureChanged += (s, e) => View?.OnMouseCaptureChanged(e);
            ModelView.LostFocus += (s, e) => View?.OnLostFocus(e);
            ModelView.KeyDown += (s, e) => { if (!Dispatch(h => h.OnKeyDown(e))) View?.OnKeyDown(e); };
            ModelView.KeyUp += (s, e) => View?.OnKeyUp(e);
            ModelView.Resize += (s, e) => View?.Render();
            ModelView.HandleCreated += (s, e) => { if (View != null) View.Initialize(ModelView.Handle); };
        }

        /// <summary>
        /// Binds <paramref name="view"/> to this control's render window. The engine needs the
        /// window handle, so it is created here when it does not exist yet.
        /// </summary>
        internal bool Initialize(View view)
        {
            View = view;
            if (view == null) return false;
            bool ok = view.Initialize(ModelView.Handle);
            view.Render();
            return ok;
        }

        /// <summary>
        /// Puts <paramref name="handler"/> on top of the input stack. Disposing the returned scope
        /// removes it again (in any order).
        /// </summary>
        internal IDisposable PushInputHandler(IViewInputHandler handler)
        {
            if (handler == null) throw new ArgumentNullException(nameof(handler));
            _InputHandlers.Add(handler);
            return new InputScope(this, handler);
        }

        /// <summary>
        /// Creates the navigation overlay once, on top of the render window.
        /// </summary>
        internal void EnsureModelingControl()
        {
            if (ModelingCtrl != null && !ModelingCtrl.IsDisposed) return;
            ModelingCtrl = new ModelingControl(this);
            Controls.Add(ModelingCtrl);
            ModelingCtrl.BringToFront();
            ModelingCtrl.UpdatePlacement();
        }

        /// <summary>
        /// Re-applies the UI language to the parts of the view control (after a language change).
        /// </summary>
        internal void SetViewControl()
        {
            ModelingCtrl?.ApplyLanguage();
        }

        /// <summary>
        /// Keys pressed in the model tree go to the view as well, so view shortcuts work while the
        /// tree has the focus.
        /// </summary>
        internal void ModelTreeCtrl_OnModelTreeKeyDown(object sender, GalviTec.NET.Event.EventManager.VIZCoreKeyDownEventArgs e)
        {
            if (e == null) return;
            View?.OnKeyDown(new KeyEventArgs(e.KeyCode | Modifiers(e.Ctrl, e.Shift, e.Alt)));
        }

        internal void ModelTreeCtrl_OnModelTreeKeyUp(object sender, GalviTec.NET.Event.EventManager.VIZCoreKeyUpEventArgs e)
        {
            if (e == null) return;
            View?.OnKeyUp(new KeyEventArgs(e.KeyCode | Modifiers(e.Ctrl, e.Shift, e.Alt)));
        }

        private static Keys Modifiers(bool ctrl, bool shift, bool alt)
        {
            return (ctrl ? Keys.Control : Keys.None) | (shift ? Keys.Shift : Keys.None) | (alt ? Keys.Alt : Keys.None);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ModelingCtrl?.UpdatePlacement();
        }

        private bool Dispatch(Func<IViewInputHandler, bool> call)
        {
            // A copy, because a handler may remove itself (or push another) while handling.
            IViewInputHandler[] handlers = _InputHandlers.ToArray();
            for (int i = handlers.Length - 1; i >= 0; i--)
            {
                if (call(handlers[i])) return true;
            }
            return false;
        }

        private sealed class InputScope : IDisposable
        {
            private ViewControl _Owner;
            private readonly IViewInputHandler _Handler;

            internal InputScope(ViewControl owner, IViewInputHandler handler)
            {
                _Owner = owner;
                _Handler = handler;
            }

            public void Dispose()
            {
                _Owner?._InputHandlers.Remove(_Handler);
                _Owner = null;
            }
        }

        /// <summary>
        /// The render window. Arrow and tab keys go to the view instead of moving the focus.
        /// </summary>
        private sealed class ModelViewPanel : Panel
        {
            internal ModelViewPanel(ViewControl owner)
            {
                SetStyle(ControlStyles.Selectable, true);
            }

            protected override bool IsInputKey(Keys keyData)
            {
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Tab:
                        return true;
                }
                return base.IsInputKey(keyData);
            }
        }
    }
}
