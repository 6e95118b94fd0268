// Stand-in for the native 3D engine: the exported view and event-dispatcher functions that View.cs calls unqualified
// (View.cs imports them with `using static viz.ViewExports;`). Setters store what the view's fields read back; drawing does nothing.
using System;

namespace viz
{
    public static unsafe partial class ViewExports
    {
        public static bool viz_View_Initialize(View* view, void* hwnd)
        {
            if (view == null) return false;
            view->m_hwnd = hwnd;
            if (view->Camera == null)
            {
                view->Camera = Camera.Create(view->m_viewId);
            }
            return true;
        }

        public static void viz_View_SetRenderScale(View* view, float value) { view->RenderScale = value; }

        /// <summary>Recomputes the view's transparency state after a display option changed.</summary>
        public static void viz_View_UpdateAlpha(View* view) { view->m_alphaRevision++; }

        public static void viz_View_RequestRender(View* view)
        {
            if (view->m_renderLockCount == 0 && view->m_isRenderStopped == 0)
            {
                view->m_renderRequestCount++;
            }
        }

        public static void viz_View_StopRender(View* view) { view->m_isRenderStopped = 1; }

        public static void viz_View_UnlockRender(View* view)
        {
            if (view->m_renderLockCount > 0) view->m_renderLockCount--;
            view->m_isRenderStopped = 0;
        }

        public static bool viz_View_IsOverrideColorAlphaEnabled(View* view) { return view->m_isOverrideColorAlphaEnabled != 0; }

        public static void viz_View_EnableOverrideColorAlpha(View* view, bool value) { view->m_isOverrideColorAlphaEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_EnableSelectionColor(View* view, bool value) { view->IsSelectionColorEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_EnableSelectionOutline(View* view, bool value) { view->IsSelectionOutlineEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_EnablePreSelectionOutline(View* view, bool value) { view->IsPreSelectionOutlineEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_EnableSsao(View* view, bool value) { view->IsSsaoEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_SetRenderingMode(View* view, RenderingMode value) { view->RenderingMode = value; }

        public static void viz_View_EnableEdge(View* view, bool value) { view->IsEdgeEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_SetEdgeRenderingMode(View* view, EdgeRenderingMode value) { view->EdgeRenderingMode = value; }

        public static bool viz_ViewBorderBlur_IsEnabled(ViewBorderBlur* blur)
        {
            return blur->BlurRadius > 0
                && (blur->OuterIntensity > 0 || blur->InnerIntensity > 0)
                && (blur->LeftRatio > 0 || blur->TopRatio > 0 || blur->RightRatio > 0 || blur->BottomRatio > 0);
        }

        public static bool viz_View_IsBorderVignetteEnabled(View* view)
        {
            ViewBorderVignette* v = &view->Vignette;
            return (v->OuterIntensity > 0 || v->InnerIntensity > 0)
                && (v->LeftRatio > 0 || v->TopRatio > 0 || v->RightRatio > 0 || v->BottomRatio > 0);
        }

        public static void viz_View_ResetBorderBlur(View* view)
        {
            view->Blur = new ViewBorderBlur { OuterIntensity = 1f };
        }

        public static void viz_View_ResetBorderVignette(View* view)
        {
            view->Vignette = new ViewBorderVignette();
        }

        public static void viz_View_EnableShadow(View* view, bool value) { view->IsShadowEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_EnableEnvironmentMap(View* view, bool value) { view->IsEnvironmentMapEnabled = (byte)(value ? 1 : 0); }

        public static void viz_View_SetShininess(View* view, float value) { view->Shininess = value; }

        public static void viz_View_SetSpecularIntensity(View* view, float value) { view->SpecularIntensity = value; }

        public static void viz_View_EnableMinimapMode(View* view, bool value) { view->IsMinimapModeEnabled = (byte)(value ? 1 : 0); }

        internal static void viz_View_SetContextMenuEventCallback(View* view, GalviTec.ViewContextMenuEventDelegate callback)
        {
            EngineState<ViewCallbacks>.Of(view).ContextMenu = callback;
        }

        internal static void viz_View_SetupExternalRendering(View* view, GalviTec.ExternalRenderingEventDelegate callback)
        {
            EngineState<ViewCallbacks>.Of(view).ExternalRendering = callback;
            view->ExternalRenderingEnabled = (byte)(callback != null ? 1 : 0);
        }

        public static void viz_View_CleanupExternalRendering(View* view)
        {
            EngineState<ViewCallbacks>.Of(view).ExternalRendering = null;
            view->ExternalRenderingEnabled = 0;
        }

        internal static void viz_View_SetupCameraUpdatedEvent(View* view, GalviTec.CameraUpdatedEventDelegate callback)
        {
            EngineState<ViewCallbacks>.Of(view).CameraUpdated = callback;
            view->CameraUpdatedEnabled = (byte)(callback != null ? 1 : 0);
        }

        public static void viz_View_CleanUpCameraUpdatedEvent(View* view)
        {
            EngineState<ViewCallbacks>.Of(view).CameraUpdated = null;
            view->CameraUpdatedEnabled = 0;
        }

        /// <summary>Raises the view's context-menu callback for an object picked in the view.</summary>
        public static void viz_View_RaiseContextMenu(View* view, ViewContextMenuEventArgs* args)
        {
            EngineState<ViewCallbacks>.Of(view).ContextMenu?.Invoke(args);
        }

        // The event dispatcher turns window input into manipulation; the stand-in has no manipulation,
        // so input only ends an interaction that is in progress.

        public static void viz_EventDispatcher_OnMouseLeave(View* view) { EventDispatcherState.Of(view).MouseInside = false; }

        public static void viz_EventDispatcher_OnCaptureChanged(View* view) { EventDispatcherState.Of(view).PressedKeys.Clear(); }

        public static void viz_EventDispatcher_OnLostFocus(View* view) { EventDispatcherState.Of(view).PressedKeys.Clear(); }

        public static void viz_EventDispatcher_OnKeyDown(View* view, uint key, ModifierKeyFlag modifiers)
        {
            var s = EventDispatcherState.Of(view);
            s.PressedKeys.Add(key);
            s.Modifiers = modifiers;
            OnKeyDownInteractive(view, key, modifiers);
        }

        public static void viz_EventDispatcher_OnKeyUp(View* view, uint key, ModifierKeyFlag modifiers)
        {
            var s = EventDispatcherState.Of(view);
            s.PressedKeys.Remove(key);
            s.Modifiers = modifiers;
        }
    }

    /// <summary>Input state the event dispatcher keeps for a view.</summary>
    internal sealed class EventDispatcherState
    {
        public bool MouseInside = true;
        public readonly System.Collections.Generic.HashSet<uint> PressedKeys = new System.Collections.Generic.HashSet<uint>();
        public ModifierKeyFlag Modifiers;

        public static unsafe EventDispatcherState Of(View* view) => EngineState<EventDispatcherState>.Of(view);
    }
}
