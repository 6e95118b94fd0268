// Stand-in for the native 3D engine: enums of the engine's views, cameras, settings and manipulators.
// Member values follow the managed enums of GalviTec, which the wrappers cast by number.
namespace viz
{
    public enum RenderingMode : int { Shaded, Wireframe, VisibleWireframe }

    public enum EdgeRenderingMode : int { Selectable, Visible }

    public enum NoteFilter : int { All, None, LocatedInModelSpace }

    public enum MeasureFilter : int { All, None, LocatedInModelSpace }

    public enum CameraOrbitMode : int { Free, FixedUp, Trackball, Arcball }

    public enum CameraProjectionType : int { Perspective, Orthographic }

    public enum StrokePattern : int { Solid, Dashed, Dotted }

    public enum GridLineLabelType : int { None, GridCoordinate, WorldCoordinate, Custom }

    public enum GridMarginType : int { Fixed, Ratio }

    public enum SectionCapColorMode : int { CustomColor, ModelColor }

    public enum SectionManipulatorDisplayMode : int { Selected, Enabled, All }

    public enum ViewEventType : int
    {
        EVENT_TYPE__CREATED,
        EVENT_TYPE__DELETED,
        EVENT_TYPE__ACTIVE_CHANGED,
        EVENT_TYPE__RENDERED,
    }

    public enum ViewContextMenuEventArgs_SelectedObjectType : int
    {
        None,
        Node,
        Note,
        Measure,
        Section,
        Sketch,
        Decal,
        StepItem,
        PMIItem,
    }

    public enum AxisType : int { AXIS_TYPE_X, AXIS_TYPE_Y, AXIS_TYPE_Z }

    public enum TransformTarget : int { Model, Manipulator }

    public enum TransformStep : int { NormalStep, FineStep, FreeStep, Snap }

    public enum TransformManipulatorEventType : int { Transforming, StateChanged, Finished, ContextMenu }

    /// <summary>Kind of a projection block; the engine creates the derived block of this kind.</summary>
    public enum ProjectionKind : int { Orthographic = 1, CrossSection = 2, Outline = 3 }

    public enum ProjectionEventType : int { Created, Deleted, Executed, VisibilityChanged, StyleChanged }
}
