/*
 * Wraps a native viz.View pointer as a managed view: properties read the native struct's fields
 * directly or through exported viz_View_* functions, and most setters apply the change natively,
 * then call UpdateAlpha and RequestRender so the next frame shows it. Every member first checks
 * m_view; once Nullify clears it, getters return fixed defaults and setters and actions do
 * nothing. GC.KeepAlive(this) follows each use of the pointer so the instance stays reachable
 * until the native access has finished. Initialize must succeed before Camera is set. Native
 * context-menu callbacks are turned into managed objects through the Core managers and raised as
 * ContextMenuOpened.
 */
using System;
using System.Runtime.CompilerServices;
using static viz.ViewExports;

namespace GalviTec
{
    public partial class View
    {
        /// <summary>
        /// Source of the Note, Measure, Section, Snapshot, Decal, Shape and Pmi managers used to
        /// turn native ids and pointers into managed objects.
        /// </summary>
        private Core m_core;
        /// <summary>
        /// Raw pointer to the native view; null means the wrapper is unusable, and every member's
        /// guard tests this field.
        /// </summary>
        private unsafe viz.View* m_view;
        /// <summary>
        /// Set only by a successful Initialize, so it stays null until then.
        /// </summary>
        private Camera m_camera;
        private ViewContextMenuEventDelegate m_viewContextMenuEventDelegate;
        /// <summary>
        /// Managed handler for external rendering; DisableExternalRendering clears it after the
        /// native cleanup call.
        /// </summary>
        private Action<ExternalRenderingEventArgs> m_externalRenderingHandler;
        private ExternalRenderingEventDelegate m_externalRenderingRelayDelegate;
        /// <summary>
        /// Managed handler for camera updates; DisableCameraUpdatedEvent clears it after the native
        /// cleanup call.
        /// </summary>
        private Action<CameraUpdatedEventArgs> m_cameraUpdatedHandler;
        private CameraUpdatedEventDelegate m_cameraUpdatedRelayDelegate;

        /// <summary>
        /// Raised by OnContextMenuEvent for every native context-menu callback, including when
        /// nothing is under the cursor.
        /// </summary>
        public event EventHandler<ViewContextMenuEventArgs> ContextMenuOpened;
        /// <summary>
        /// Raised through RaiseManipulationModeChanged with the mode id passed in.
        /// </summary>
        public event EventHandler<ManipulationModeChangedEventArgs> ManipulationModeChanged;

        /// <summary>
        /// False from construction until the pointer is set, and again after Nullify; it mirrors
        /// the guard every other member uses.
        /// </summary>
        public bool IsValid
        {
            get
            {
                unsafe
                {
                    return m_view != null;
                }
            }
        }

        /// <summary>
        /// The getter returns 0 when the view is invalid, so 0 here does not tell an unset scale
        /// apart from a dead view.
        /// </summary>
        public float RenderScale
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return 0f;
                    }

                    float v = m_view->RenderScale;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        // Setter order used by most properties: change the native value, recompute
                        // derived state with UpdateAlpha, then request a redraw so the change
                        // becomes visible.
                        viz_View_SetRenderScale(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Null means either an invalid view or a disabled override; a colour is read only while
        /// the native override flag is on.
        /// </summary>
        public Color4? OverrideColorAlpha
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return null;
                    }

                    if (viz_View_IsOverrideColorAlphaEnabled(m_view))
                    {
                        // The colour is built from the address of the native field, so it reflects
                        // the native value at the moment of the read.
                        Color4 v = new Color4(&m_view->OverrideColorAlpha);
                        GC.KeepAlive(this);
                        return v;
                    }

                    GC.KeepAlive(this);
                    return null;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        // A null value turns the override off and keeps the stored colour.
                        if (value.HasValue)
                        {
                            // The colour is written before the flag is enabled, so the native side
                            // already holds the new colour when the override turns on.
                            value.Value.ToNative(&m_view->OverrideColorAlpha);
                        }
                        // The enable flag follows HasValue alone; setting null leaves
                        // OverrideColorAlpha in native memory, and a later get still returns null
                        // because the flag is off.
                        viz_View_EnableOverrideColorAlpha(m_view, value.HasValue);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsSelectionColorEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    // Native flags are bytes; any nonzero value reads as true, and setters through
                    // the native functions leave the storage format to the native side.
                    bool v = m_view->IsSelectionColorEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_EnableSelectionColor(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsSelectionOutlineEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsSelectionOutlineEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_EnableSelectionOutline(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the neighbouring setters, this one only calls the native enable function, with no
        /// UpdateAlpha or RequestRender, so the change shows on whatever render happens next.
        /// </summary>
        public bool IsPreSelectionOutlineEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsPreSelectionOutlineEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_EnablePreSelectionOutline(m_view, value);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsSsaoEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsSsaoEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_EnableSsao(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Returns Shaded for an invalid view.
        /// </summary>
        public RenderingMode RenderingMode
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return RenderingMode.Shaded;
                    }

                    viz.RenderingMode v = m_view->RenderingMode;
                    GC.KeepAlive(this);
                    // The casts between viz.RenderingMode and RenderingMode reinterpret the
                    // numeric value, so both enums must keep the same numbering for each mode.
                    return (RenderingMode)v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        // The value is cast straight to the native enum without a range check.
                        viz_View_SetRenderingMode(m_view, (viz.RenderingMode)value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsEdgeEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsEdgeEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_EnableEdge(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Returns Selectable for an invalid view; the casts below rely on matching numbering
        /// between the managed and native enums, just as RenderingMode does.
        /// </summary>
        public EdgeRenderingMode EdgeRenderingMode
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return EdgeRenderingMode.Selectable;
                    }

                    viz.EdgeRenderingMode v = m_view->EdgeRenderingMode;
                    GC.KeepAlive(this);
                    return (EdgeRenderingMode)v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_SetEdgeRenderingMode(m_view, (viz.EdgeRenderingMode)value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Read-only; its state changes through SetBorderBlur and ClearBorderBlur.
        /// </summary>
        public bool IsBorderBlurEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    // The blur settings are embedded in the native view, so their address is
                    // passed to the native query rather than a copy.
                    bool v = viz_ViewBorderBlur_IsEnabled(&m_view->Blur);
                    GC.KeepAlive(this);
                    return v;
                }
            }
        }

        /// <summary>
        /// Read-only; its state changes through SetBorderVignette and ClearBorderVignette.
        /// </summary>
        public bool IsBorderVignetteEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = viz_View_IsBorderVignetteEnabled(m_view);
                    GC.KeepAlive(this);
                    return v;
                }
            }
        }

        public bool IsShadowEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsShadowEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_EnableShadow(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsEnvironmentMapEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsEnvironmentMapEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_EnableEnvironmentMap(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns a zero vector when the view is invalid; the setter goes through
        /// SetLightDirection rather than writing the field here.
        /// </summary>
        public Vector3 LightDirection
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return new Vector3();
                    }

                    Vector3 v = new Vector3(&m_view->LightDirection);
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set { SetLightDirection(value); }
        }

        /// <summary>
        /// Returns a default Color3 for an invalid view; assignments go through SetLightColor.
        /// </summary>
        public Color3 LightColor
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return new Color3();
                    }

                    Color3 v = new Color3(&m_view->LightColor);
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set { SetLightColor(value); }
        }

        /// <summary>
        /// Returns a default Color3 for an invalid view; assignments go through SetAmbientColor.
        /// </summary>
        public Color3 AmbientColor
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return new Color3();
                    }

                    Color3 v = new Color3(&m_view->AmbientColor);
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set { SetAmbientColor(value); }
        }

        /// <summary>
        /// Returns 0 for an invalid view; the setter passes the value to the native side without
        /// clamping.
        /// </summary>
        public float Shininess
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return 0f;
                    }

                    float v = m_view->Shininess;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_SetShininess(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 for an invalid view; the setter follows the set, UpdateAlpha, RequestRender
        /// sequence with no range check.
        /// </summary>
        public float SpecularIntensity
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return 0f;
                    }

                    float v = m_view->SpecularIntensity;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        viz_View_SetSpecularIntensity(m_view, value);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsSectionEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsSectionEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
                unsafe
                {
                    if (m_view != null)
                    {
                        // Writes the native byte directly as 1 or 0 instead of calling a native
                        // enable function, then recomputes alpha and requests a render.
                        m_view->IsSectionEnabled = (byte)(value ? 1 : 0);
                        viz_View_UpdateAlpha(m_view);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsGridEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsGridEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            // Grid, axis, view cube, toolbar and minimap setters share one pattern: compare with
            // the current flag and return without rendering when it is unchanged, so setting true
            // twice requests only one redraw.
            set
            {
        
                unsafe
                {
                    if (m_view != null)
                    {
                        var wasEnabled = m_view->IsGridEnabled != 0;
                        if (wasEnabled == value)
                        {
                            GC.KeepAlive(this);
                            return;
                        }

                        // The byte is written directly and only a render is requested; UpdateAlpha
                        // is not called for these overlay flags.
                        m_view->IsGridEnabled = (byte)(value ? 1 : 0);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsAxisEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsAxisEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
        
                unsafe
                {
                    if (m_view != null)
                    {
                        var wasEnabled = m_view->IsAxisEnabled != 0;
                        if (wasEnabled == value)
                        {
                            GC.KeepAlive(this);
                            return;
                        }

                        // Same early-out as IsGridEnabled: setting the current value leaves the
                        // byte untouched and requests no render.
                        m_view->IsAxisEnabled = (byte)(value ? 1 : 0);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsViewCubeEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsViewCubeEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
        
                unsafe
                {
                    if (m_view != null)
                    {
                        var wasEnabled = m_view->IsViewCubeEnabled != 0;
                        if (wasEnabled == value)
                        {
                            GC.KeepAlive(this);
                            return;
                        }

                        // Same early-out as IsGridEnabled: setting the current value leaves the
                        // byte untouched and requests no render.
                        m_view->IsViewCubeEnabled = (byte)(value ? 1 : 0);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsViewToolbarEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsViewToolbarEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {   
                unsafe
                {
                    if (m_view != null)
                    {
                        var wasEnabled = m_view->IsViewToolbarEnabled != 0;
                        if (wasEnabled == value)
                        {
                            GC.KeepAlive(this);
                            return;
                        }

                        // Same early-out as IsGridEnabled: setting the current value leaves the
                        // byte untouched and requests no render.
                        m_view->IsViewToolbarEnabled = (byte)(value ? 1 : 0);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsMinimapModeEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    bool v = m_view->IsMinimapModeEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
            set
            {
        
                unsafe
                {
                    if (m_view != null)
                    {
                        // Same early-out as the other overlay flags, but the change goes through
                        // viz_View_EnableMinimapMode instead of a direct byte write.
                        var wasEnabled = m_view->IsMinimapModeEnabled != 0;
                        if (wasEnabled == value)
                        {
                            GC.KeepAlive(this);
                            return;
                        }

                        viz_View_EnableMinimapMode(m_view, value);
                        viz_View_RequestRender(m_view);
                        GC.KeepAlive(this);
                    }
                }
            }
        }

        public bool IsNodeFilterEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    // Comes from a method on the native struct rather than a stored byte field.
                    bool v = m_view->IsNodeFilterEnabled() != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
        }

        /// <summary>
        /// Read-only here and returns All for an invalid view; the value is the native enum cast by
        /// number.
        /// </summary>
        public NoteFilter NoteFilter
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return NoteFilter.All;
                    }

                    viz.NoteFilter v = m_view->NoteFilter;
                    GC.KeepAlive(this);
                    return (NoteFilter)v;
                }
            }
        }

        /// <summary>
        /// Read-only here and returns All for an invalid view; the value is the native enum cast by
        /// number.
        /// </summary>
        public MeasureFilter MeasureFilter
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return MeasureFilter.All;
                    }

                    viz.MeasureFilter v = m_view->MeasureFilter;
                    GC.KeepAlive(this);
                    return (MeasureFilter)v;
                }
            }
        }

        /// <summary>
        /// Null until Initialize succeeds; each later successful Initialize replaces it with a new
        /// wrapper over the native camera.
        /// </summary>
        public Camera Camera
        {
            get => m_camera;
        }

        /// <summary>
        /// Null for an invalid view or when no native snapshot is active; otherwise the native
        /// pointer is resolved to its managed object through the SnapshotManager.
        /// </summary>
        public Markup.Snapshot ActiveSnapshot
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return null;
                    }

                    viz.Snapshot* pActiveSnapshot = m_view->ActiveSnapshot;
                    if (pActiveSnapshot == null)
                    {
                        GC.KeepAlive(this);
                        return null;
                    }

                    var result = m_core.SnapshotManager.GetSnapshot(pActiveSnapshot);
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        /// <summary>
        /// Reflects the native flag; DisableExternalRendering clears it through the native cleanup
        /// call.
        /// </summary>
        public bool IsExternalRenderingEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    var v = m_view->ExternalRenderingEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
        }

        /// <summary>
        /// Reflects the native flag; DisableCameraUpdatedEvent clears it through the native cleanup
        /// call.
        /// </summary>
        public bool IsCameraUpdatedEventEnabled
        {
            get
            {
                unsafe
                {
                    if (m_view == null)
                    {
                        return false;
                    }

                    var v = m_view->CameraUpdatedEnabled != 0;
                    GC.KeepAlive(this);
                    return v;
                }
            }
        }

        /// <summary>
        /// Attaches the native view to a window handle. It returns false for an invalid view or a
        /// failed native initialise, and in both cases Camera is left as it was.
        /// </summary>
        public bool Initialize(IntPtr handle)
        {
            unsafe
            {
                if (m_view == null)
                {
                    return false;
                }

                // The IntPtr is passed to the native side as a raw pointer.
                var success = viz_View_Initialize(m_view, handle.ToPointer());
                if (!success)
                {
                    GC.KeepAlive(this);
                    return false;
                }

                var pCamera = m_view->Camera;
                // The camera is taken from the native view only after a successful initialise,
                // which is why Camera stays null before this point.
                m_camera = new Camera(pCamera);
                GC.KeepAlive(this);
                return true;
            }
        }

        /// <summary>
        /// Only requests a render, the same call the setters make after a change; it does not draw
        /// anything itself.
        /// </summary>
        public void Render()
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_View_RequestRender(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        public void StopRender()
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_View_StopRender(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Locking goes through a member of the native struct and unlocking through an exported
        /// function; for an invalid view both do nothing.
        /// </summary>
        public void LockRender()
        {
            unsafe
            {
                if (m_view != null)
                {
                    m_view->LockRender();
                    GC.KeepAlive(this);
                }
            }
        }

        public void UnlockRender()
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_View_UnlockRender(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// The mouse, capture and focus handlers pass only the view pointer to the native event
        /// dispatcher.
        /// </summary>
        public void OnMouseLeave(EventArgs e)
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_EventDispatcher_OnMouseLeave(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        public void OnMouseCaptureChanged(EventArgs e)
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_EventDispatcher_OnCaptureChanged(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        public void OnLostFocus(EventArgs e)
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_EventDispatcher_OnLostFocus(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// e.KeyCode holds the key without modifier bits, so the modifier state comes from
        /// GetModifierKey instead.
        /// </summary>
        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_EventDispatcher_OnKeyDown(
                        m_view, (uint)e.KeyCode, GetModifierKey());
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Mirrors OnKeyDown: the key code is passed as uint and the modifiers come from
        /// GetModifierKey.
        /// </summary>
        public void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_EventDispatcher_OnKeyUp(
                        m_view, (uint)e.KeyCode, GetModifierKey());
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Packs the separate arguments into a ViewBorderBlur and hands it to the struct overload
        /// of SetBorderBlur. The parameters list inner before outer intensity; each is assigned by
        /// name, so the order of the assignments does not matter.
        /// </summary>
        public void SetBorderBlur(
            float leftRatio, float topRatio, float rightRatio, float bottomRatio,
            int blurRadius, float innerIntensity, float outerIntensity)
        {
            unsafe
            {
                if (m_view != null)
                {
                    ViewBorderBlur blur;
                    blur.LeftRatio = leftRatio;
                    blur.TopRatio = topRatio;
                    blur.RightRatio = rightRatio;
                    blur.BottomRatio = bottomRatio;
                    blur.BlurRadius = blurRadius;
                    blur.OuterIntensity = outerIntensity;
                    blur.InnerIntensity = innerIntensity;
                    SetBorderBlur(blur);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Resets the native blur and requests a render; unlike most setters it does not call
        /// UpdateAlpha.
        /// </summary>
        public void ClearBorderBlur()
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_View_ResetBorderBlur(m_view);
                    viz_View_RequestRender(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Packs the arguments into a ViewBorderVignette for the struct overload; it has the same
        /// fields as border blur but no radius.
        /// </summary>
        public void SetBorderVignette(
            float leftRatio, float topRatio, float rightRatio, float bottomRatio,
            float innerIntensity, float outerIntensity)
        {
            unsafe
            {
                if (m_view != null)
                {
                    ViewBorderVignette vignette;
                    vignette.LeftRatio = leftRatio;
                    vignette.TopRatio = topRatio;
                    vignette.RightRatio = rightRatio;
                    vignette.BottomRatio = bottomRatio;
                    vignette.OuterIntensity = outerIntensity;
                    vignette.InnerIntensity = innerIntensity;
                    SetBorderVignette(vignette);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Resets the native vignette and requests a render, with no UpdateAlpha call.
        /// </summary>
        public void ClearBorderVignette()
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_View_ResetBorderVignette(m_view);
                    viz_View_RequestRender(m_view);
                    GC.KeepAlive(this);
                }
            }
        }

        /// <summary>
        /// Runs the native cleanup first and only then drops the managed handler, so the flag read
        /// by IsExternalRenderingEnabled is cleared natively.
        /// </summary>
        public void DisableExternalRendering()
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_View_CleanupExternalRendering(m_view);
                    m_externalRenderingHandler = null;
                }
            }
        }

        /// <summary>
        /// Same order as DisableExternalRendering: native cleanup, then the managed handler is
        /// dropped.
        /// </summary>
        public void DisableCameraUpdatedEvent()
        {
            unsafe
            {
                if (m_view != null)
                {
                    viz_View_CleanUpCameraUpdatedEvent(m_view);
                    m_cameraUpdatedHandler = null;
                }
            }
        }

        /// <summary>
        /// Copying the event into a local before invoking keeps a handler removed at the same
        /// moment from causing a null call; the args are built even when there are no subscribers.
        /// </summary>
        internal void RaiseManipulationModeChanged(string modeId)
        {
            var captured = ManipulationModeChanged;
            var args = new ManipulationModeChangedEventArgs(modeId);
            captured?.Invoke(this, args);
        }

        /// <summary>
        /// Gives internal callers the raw pointer, which is null once Nullify has run.
        /// </summary>
        internal unsafe viz.View* GetNativeView()
        {
            return m_view;
        }

        /// <summary>
        /// Clears only the pointer. After this, getters return their defaults, setters and actions
        /// are skipped, and Initialize returns false.
        /// </summary>
        internal unsafe void Nullify()
        {
            m_view = null;
        }

        /// <summary>
        /// Turns the native context-menu arguments into a managed ViewContextMenuEventArgs and
        /// raises ContextMenuOpened, whatever the selection type was.
        /// </summary>
        unsafe void OnContextMenuEvent(viz.ViewContextMenuEventArgs* args)
        {
            var args_ = new ViewContextMenuEventArgs();
            switch (args->Type)
            {
                case viz.ViewContextMenuEventArgs_SelectedObjectType.None:
                    args_.SelectedObject = null;
                    break;
                // Only the node case sets Position, taken from the native hit point; every other
                // case leaves Position at its default.
                case viz.ViewContextMenuEventArgs_SelectedObjectType.Node:
                    args_.SelectedObject = new Node(args->NodeId);
                    var v = new Vector3(&args->IntersectionPos);
                    args_.Position = v;
                    break;
                case viz.ViewContextMenuEventArgs_SelectedObjectType.Note:
                    {
                        // The note, measure, section, decal, step and PMI cases each look up
                        // AnnotationId in their own Core manager, so the same numeric id means
                        // different objects depending on Type.
                        var manager = m_core.NoteManager;
                        var id = args->AnnotationId;
                        args_.SelectedObject = manager.GetNote(id);
                    }
                    break;
                case viz.ViewContextMenuEventArgs_SelectedObjectType.Measure:
                    {
                        var manager = m_core.MeasureManager;
                        var id = args->AnnotationId;
                        args_.SelectedObject = manager.GetMeasure(id);
                    }
                    break;
                case viz.ViewContextMenuEventArgs_SelectedObjectType.Section:
                    {
                        var manager = m_core.SectionManager;
                        var id = args->AnnotationId;
                        args_.SelectedObject = manager.GetSection(id);
                    }
                    break;
                case viz.ViewContextMenuEventArgs_SelectedObjectType.Sketch:
                    {
                        // Sketches carry no annotation id; the native sketch points to its
                        // snapshot, which is resolved to the managed snapshot, and the sketch is
                        // then found within it.
                        var pSketch = args->pSketch;
                        var pSnapshot = pSketch->pSnapshot;
                        var snapshot = m_core.SnapshotManager.GetSnapshot(pSnapshot);
                        args_.SelectedObject = snapshot.GetSketch(pSketch);
                    }
                    break;
                case viz.ViewContextMenuEventArgs_SelectedObjectType.Decal:
                    {
                        var manager = m_core.DecalManager;
                        var id = args->AnnotationId;
                        args_.SelectedObject = manager.GetDecal(id);
                    }
                    break;
                case viz.ViewContextMenuEventArgs_SelectedObjectType.StepItem:
                    {
                        // Step items are resolved through the ShapeManager with the annotation id.
                        var manager = m_core.ShapeManager;
                        var id = args->AnnotationId;
                        args_.SelectedObject = manager.GetShape(id);
                    }
                    break;
                case viz.ViewContextMenuEventArgs_SelectedObjectType.PMIItem:
                    {
                        var manager = m_core.PmiManager;
                        var id = args->AnnotationId;
                        args_.SelectedObject = manager.GetElement(id);
                    }
                    break;

                // Any other type leaves SelectedObject as the new args object set it, and the
                // event is still raised.
                default:
                    break;
            }

            ContextMenuOpened?.Invoke(this, args_);
        }
    }
}
