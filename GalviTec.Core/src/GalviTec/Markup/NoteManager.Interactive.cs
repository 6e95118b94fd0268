namespace GalviTec.Markup
{
    using System;
    using System.Collections.Generic;

    public partial class NoteManager
    {
        /// <summary>
        /// The active view of the core the notes belong to; the interactive modes run there.
        /// </summary>
        private unsafe viz.View* ActiveNativeView() => viz.InteractiveInput.ActiveView(m_noteManager->m_core);

        /// <summary>
        /// Lets the user click in the active view where the screen note goes: the click is the
        /// note's left-top corner in pixels. Reported through Created; Esc cancels.
        /// </summary>
        public unsafe void CreateScreenNoteInteractively(string text)
        {
            viz.InteractiveInput.Begin(ActiveNativeView(), new viz.InteractiveOperation
            {
                Complete = points => CreateScreenNote(text, points[0].ScreenX, points[0].ScreenY),
            });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Lets the user click in the active view where the note's text box stands: on the model
        /// where the click hits it, otherwise on the plane through the camera pivot. Reported
        /// through Created; Esc cancels.
        /// </summary>
        public unsafe void CreatePositionNoteInteractively(string text)
        {
            viz.InteractiveInput.Begin(ActiveNativeView(), new viz.InteractiveOperation
            {
                Complete = points => CreatePositionNote(text, new Vector3(points[0].Position)),
            });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Lets the user click the surface point the note points at (a click must hit the model),
        /// then where its text box stands. Reported through Created; Esc cancels.
        /// </summary>
        public unsafe void CreateSurfaceNoteInteractively(string text, NoteSymbolType symbolType, string symbolText)
        {
            BeginSurfaceNote(target => text, symbolType, symbolText);
        }

        /// <summary>
        /// Like CreateSurfaceNoteInteractively(string, ...), but the note's text is the name of the
        /// clicked node's nearest ancestor (or the node itself) of the given type; the clicked
        /// node's own name when it has no such ancestor.
        /// </summary>
        public unsafe void CreateSurfaceNoteInteractively(NodeType targetNodeType, NoteSymbolType symbolType, string symbolText)
        {
            BeginSurfaceNote(target =>
            {
                viz.Node* picked = (viz.Node*)target;
                for (viz.Node* n = picked; n != null; n = n->GetParent())
                {
                    if (n->m_nodeType == (viz.NodeType)targetNodeType)
                        return n->GetName();
                }
                return picked->GetName();
            }, symbolType, symbolText);
        }

        private unsafe void BeginSurfaceNote(Func<IntPtr, string> textOf, NoteSymbolType symbolType, string symbolText)
        {
            viz.View* view = ActiveNativeView();
            int viewId = view != null ? view->m_viewId : 0;
            viz.InteractiveInput.Begin(view, new viz.InteractiveOperation
            {
                MaxPoints = 2,
                RequiresHit = i => i == 0,
                Complete = points =>
                {
                    var target = points[0];
                    // The text box stands where the second click's ray crosses the plane through
                    // the target that faces the camera.
                    var position = viz.InteractiveInput.OnPlaneFacingCamera(viz.View.FromId(viewId), points[1], target.Position);
                    var targetPoint = new NoteTargetPoint(new Vector3(target.Position), symbolType, symbolText ?? string.Empty);
                    CreateSurfaceNote(textOf((IntPtr)target.Node), new Vector3(position), targetPoint);
                },
            });
            GC.KeepAlive(this);
        }
    }
}
