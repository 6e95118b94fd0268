// Stand-in for the native 3D engine: a view's lighting and edge colour setters and the manipulation mode the view is in.
// Setters store what the getters read back; drawing does nothing.
using System;

namespace viz
{
    /// <summary>View state the wrappers reach only through exported functions: edge colour and the active mode's id.</summary>
    internal sealed class ViewEdgeAndModeState
    {
        /// <summary>The engine draws edges black and opaque until told otherwise.</summary>
        public Color4 EdgeColor = new Color4 { R = 0f, G = 0f, B = 0f, A = 1f };
        public string ManipulationMode = string.Empty;
    }

    public static unsafe partial class ViewExports
    {
        public static void viz_View_SetLightDirection(View* view, Vector3 value) { view->LightDirection = value; }

        public static void viz_View_SetLightColor(View* view, aar value) { view->LightColor = value; }

        public static void viz_View_SetAmbientColor(View* view, aar value) { view->AmbientColor = value; }

        public static Color4 viz_View_GetEdgeColor(View* view) => EngineState<ViewEdgeAndModeState>.Of(view).EdgeColor;

        public static void viz_View_SetEdgeColor(View* view, Color4 value) { EngineState<ViewEdgeAndModeState>.Of(view).EdgeColor = value; }

        public static string viz_View_GetManipulationMode(View* view) => EngineState<ViewEdgeAndModeState>.Of(view).ManipulationMode;

        /// <summary>
        /// Puts the view into a manipulation mode (empty: the base bindings). When the id changes, the view manager
        /// raises its manipulation-mode event for the view.
        /// </summary>
        public static void viz_View_SetManipulationMode(View* view, string modeId)
        {
            var state = EngineState<ViewEdgeAndModeState>.Of(view);
            string id = modeId ?? string.Empty;
            if (string.Equals(state.ManipulationMode, id, StringComparison.Ordinal)) return;
            state.ManipulationMode = id;
            if (view->m_viewManager != null) view->m_viewManager->RaiseManipulationModeChanged(view, id);
        }
    }
}
