using System;
using static viz.ViewExports;

namespace GalviTec
{
    public partial class View
    {
        /// <summary>
        /// Wraps a native view. The context-menu relay is registered at once; the camera wrapper is
        /// built by Initialize, or here when the native view is already initialised.
        /// </summary>
        internal unsafe View(Core core, viz.View* view)
        {
            m_core = core;
            m_view = view;
            if (m_view != null)
            {
                m_viewContextMenuEventDelegate = OnContextMenuEvent;
                viz_View_SetContextMenuEventCallback(m_view, m_viewContextMenuEventDelegate);
                if (m_view->Camera != null)
                {
                    m_camera = new Camera(m_view->Camera);
                }
            }
        }

        public ViewBorderBlur BorderBlur
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return new ViewBorderBlur();
                    }

                    var v = new ViewBorderBlur(&m_view->Blur);
                    GC.KeepAlive(this);
                    return v;
                }
            }
        }

        public ViewBorderVignette BorderVignette
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return new ViewBorderVignette();
                    }

                    var v = new ViewBorderVignette(&m_view->Vignette);
                    GC.KeepAlive(this);
                    return v;
                }
            }
        }

        public void SetBorderBlur(ViewBorderBlur blur)
        {
            unsafe
            {
                if (m_view != null)
                {
                    blur.ToNative(&m_view->Blur);
                    viz_View_RequestRender(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        public void SetBorderVignette(ViewBorderVignette vignette)
        {
            unsafe
            {
                if (m_view != null)
                {
                    vignette.ToNative(&m_view->Vignette);
                    viz_View_RequestRender(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Hands every frame buffer of this view to the handler after the scene is drawn, so the
        /// host can draw into it. A second call replaces the handler.
        /// </summary>
        public void EnableExternalRendering(Action<ExternalRenderingEventArgs> handler)
        {
            unsafe
            {
                if (m_view != null && handler != null)
                {
                    m_externalRenderingHandler = handler;
                    m_externalRenderingRelayDelegate = OnExternalRenderingEvent;
                    viz_View_SetupExternalRendering(m_view, m_externalRenderingRelayDelegate);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Reports every camera change of this view to the handler. A second call replaces the
        /// handler.
        /// </summary>
        public void EnableCameraUpdatedEvent(Action<CameraUpdatedEventArgs> handler)
        {
            unsafe
            {
                if (m_view != null && handler != null)
                {
                    m_cameraUpdatedHandler = handler;
                    m_cameraUpdatedRelayDelegate = OnCameraUpdatedEvent;
                    viz_View_SetupCameraUpdatedEvent(m_view, m_cameraUpdatedRelayDelegate);
                    GC.KeepAlive(this);
                }
            }
        }

        unsafe void OnExternalRenderingEvent(viz.ExternalRenderingEventArgs* args)
        {
            var handler = m_externalRenderingHandler;
            if (handler == null)
            {
                return;
            }

            var e = new ExternalRenderingEventArgs(
                this, args->FramebufferID, args->Width, args->Height,
                new Matrix4(&args->ViewMatrix), new Matrix4(&args->ProjectionMatrix));
            handler(e);
        }

        unsafe void OnCameraUpdatedEvent(viz.CameraUpdatedEventArgs* args)
        {
            var handler = m_cameraUpdatedHandler;
            if (handler == null)
            {
                return;
            }

            var e = new CameraUpdatedEventArgs(
                this, new Matrix4(&args->ViewMatrix), new Matrix4(&args->ProjectionMatrix));
            handler(e);
        }

        /// <summary>
        /// The modifier keys held now, in the native flag layout (Control 1, Shift 2, Alt 4).
        /// </summary>
        static viz.ModifierKeyFlag GetModifierKey()
        {
            var keys = System.Windows.Forms.Control.ModifierKeys;
            var flags = viz.ModifierKeyFlag.None;
            if ((keys & System.Windows.Forms.Keys.Control) != 0)
            {
                flags |= viz.ModifierKeyFlag.Control;
            }
            if ((keys & System.Windows.Forms.Keys.Shift) != 0)
            {
                flags |= viz.ModifierKeyFlag.Shift;
            }
            if ((keys & System.Windows.Forms.Keys.Alt) != 0)
            {
                flags |= viz.ModifierKeyFlag.Alt;
            }
            return flags;
        }
    }
}

namespace GalviTec
{
    public partial class View
    {
        /// <summary>
        /// The objects under a point of the view (pixels from the top-left), nearest first, limited
        /// to the kinds in filter. Nodes are found by their bounds; an uninitialised view finds none.
        /// </summary>
        public System.Collections.Generic.List<PickableObject> GetPickableObjects(System.Drawing.Point point, PickableObjectFilter filter)
        {
            var result = new System.Collections.Generic.List<PickableObject>();
            unsafe
            {
                if (m_view == null || m_view->Camera == null)
                {
                    return result;
                }

                if ((filter & PickableObjectFilter.Node) != 0)
                {
                    foreach (IntPtr node in viz.Camera.PickNodes(m_view->Camera, point.X + 0.5f, point.Y + 0.5f))
                    {
                        result.Add(new PickableObject(PickableObjectType.Node, new Node((viz.Node*)node)));
                    }
                }
                GC.KeepAlive(this);
            }
            return result;
        }
    }
}
