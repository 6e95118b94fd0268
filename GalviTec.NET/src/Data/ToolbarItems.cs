/*
 * Names the toolbars and the items on them as two plain enums. ToolbarKind has eleven members,
 * numbered 0 for Main to 10 for Observer. ToolbarItems has 285 members, numbered 0 to 284. Neither
 * enum sets values, so each member's number is its position in the declaration. ToolbarItems is
 * not a flags type, so a value names one item and values are not combined. Members are grouped by
 * name prefix, but the blocks appended near the end give several prefixes two separate number
 * ranges.
 */
namespace GalviTec.NET.Data
{
    /// <summary>
    /// Specifies the kind of toolbar.
    /// </summary>
    public enum ToolbarKind
    {
        /// <summary>
        /// Main toolbar
        /// </summary>
        Main,

        /// <summary>
        /// Snapshot toolbar
        /// </summary>
        Snapshot,

        /// <summary>
        /// Note toolbar
        /// </summary>
        Note,

        /// <summary>
        /// Measure toolbar
        /// </summary>
        Measure,

        /// <summary>
        /// Section toolbar
        /// </summary>
        Section,

        /// <summary>
        /// Decal toolbar
        /// </summary>
        Decal,

        /// <summary>
        /// Primitive toolbar
        /// </summary>
        Primitive,

        /// <summary>
        /// Selection box toolbar
        /// </summary>
        SelectionBox,

        /// <summary>
        /// Zone toolbar (Robot Cell Zone analysis)
        /// </summary>
        Zone,

        /// <summary>
        /// Visual effect toolbar (atmosphere primitives)
        /// </summary>
        Effect,

        /// <summary>
        /// Observer / sensing toolbar
        /// </summary>
        Observer,
    }

    /// <summary>
    /// Specifies the toolbar item.
    /// </summary>
    public enum ToolbarItems
    {
        // Main.
        MAIN_CLOSE,
        /// <summary>
        /// MAIN_CLOSE, declared just above, is 0 and this member is 1. Inserting a member anywhere
        /// in this enum renumbers every member after it, so any code that stores or compares these
        /// numbers would then read a different item.
        /// </summary>
        MAIN_NEW,
        MAIN_OPEN,
        MAIN_ADD,
        MAIN_APPEND,
        MAIN_OPEN_FRAME,
        MAIN_OPEN_GENERIC,
        MAIN_SAVE_VIZ,
        MAIN_SAVEAS_VIZ,
        MAIN_EXPORT,
        MAIN_EXPORT_STRUCTURE,
        MAIN_EXPORT_OUTSIDE,
        MAIN_EXPORT_OUTSIDE_1_PART,
        MAIN_MERGERULES_ADD,
        MAIN_MERGERULES_OPEN,
        MAIN_MERGERULES_CLEAR,
        MAIN_EXPORT_VIZX,
        MAIN_CONVERSION,
        MAIN_SIMPLIFY_MODEL,
        MAIN_MODELTREE,
        MAIN_PROJECTION_PERSPECTIVE,
        MAIN_PROJECTION_ORTHOGRAPHIC,
        MAIN_NAVIGATION_PAN,
        MAIN_NAVIGATION_ROTATE,
        MAIN_NAVIGATION_ORBIT,
        MAIN_NAVIGATION_WALK,
        MAIN_NAVIGATION_FLY,
        MAIN_AVATAR_VISIBLE,
        MAIN_AVATAR_POSITION,
        MAIN_RENDERING_WIRE,
        MAIN_RENDERING_VISIBLE_WIRE,
        MAIN_RENDERING_SMOOTH,
        MAIN_EFFECT_PHONGSHADING,
        MAIN_EFFECT_PBR,
        MAIN_EFFECT_SILHOUETTEEDGE,
        MAIN_EFFECT_REALTIMESHADOW,
        MAIN_EFFECT_FLOORSHADOW,
        MAIN_EFFECT_SHADING,
        MAIN_EFFECT_ENVIRONMENTLIGHT,
        MAIN_EFFECT_PLANEREFLECTION,
        MAIN_EFFECT_ANTIALIASING,
        MAIN_EFFECT_SETTING,
        MAIN_XRAY,
        MAIN_SELECTION_BOX,
        MAIN_SELECTION_BOX_MULTI,
        MAIN_SELECTION_ALL,
        MAIN_SELECTION_CLEAR,
        MAIN_SELECTION_INVERT,
        MAIN_VISIBLE_HIDE_SELECTED,
        MAIN_VISIBLE_HIDE_UNSELECTED,
        MAIN_VISIBLE_SHOW_ALL,
        MAIN_VISIBLE_HIDE_ALL,
        MAIN_MINIVIEW,
        MAIN_VIEW_RESET,
        MAIN_VIEW_FIT,
        MAIN_VIEW_MOVECENTER,
        MAIN_VIEW_FLY,
        MAIN_VIEW_BOXZOOM,
        MAIN_CAMERA_ISOPLUS,
        MAIN_CAMERA_ISOMINUS,
        MAIN_CAMERA_XPLUS,
        MAIN_CAMERA_XMINUS,
        MAIN_CAMERA_YPLUS,
        MAIN_CAMERA_YMINUS,
        MAIN_CAMERA_ZPLUS,
        MAIN_CAMERA_ZMINUS,
        MAIN_CAMERA_XPLUS_ANGLE,
        MAIN_CAMERA_XMINUS_ANGLE,
        MAIN_CAMERA_YPLUS_ANGLE,
        MAIN_CAMERA_YMINUS_ANGLE,
        MAIN_CAMERA_ZPLUS_ANGLE,
        MAIN_CAMERA_ZMINUS_ANGLE,
        MAIN_CAMERA_AXIS_PLUS,
        MAIN_CAMERA_AXIS_MINUS,
        MAIN_COLOR_ALPHA_CHANGE,
        MAIN_COLOR_CHANGE,
        MAIN_COLOR_RESTORE,
        MAIN_COLOR_RESTORE_ALL,
        MAIN_ALPHA_CHANGE,
        MAIN_ALPHA_RESTORE,
        MAIN_ALPHA_RESTORE_ALL,
        MAIN_COLOR_ALPHA_RESTORE_ALL,
        MAIN_TRANSFORM_HANDLE,
        MAIN_TRANSFORM_HANDLE_DEFAULT,
        MAIN_TRANSFORM_HANDLE_AXIS,
        MAIN_TRANSFORM_HANDLE_PLANE,
        MAIN_TRANSFORM_HANDLE_ROTATE,
        MAIN_TRANSFORM_HANDLE_OSNAP,
        MAIN_TRANSFORM_HANDLE_POSITION,
        MAIN_TRANSFORM_ROTATE,
        MAIN_TRANSFORM_MOVE,
        MAIN_TRANSFORM_RESTORE,
        MAIN_TRANSFORM_RESTORE_ALL,
        MAIN_TRANSFORM_MOVE_TARGET_POINT,
        MAIN_TRANSFORM_MOVE_TARGET_LINE,
        MAIN_TRANSFORM_MOVE_TARGET_SURFACE,
        MAIN_TRANSFORM_DISASSEMBLY,
        MAIN_TRANSFORM_MATRIX,
        MAIN_FIND_NODE,
        MAIN_FIND_OUTSIDE,
        MAIN_FIND_SPACE,
        MAIN_SCREENITEM_FRAME,
        MAIN_SCREENITEM_VIEWTOOLBAR,
        MAIN_SCREENITEM_AXIS,
        MAIN_IMAGE_CLIPBOARD,
        MAIN_SCREEN_RECORDING,
        MAIN_PRINT,
        MAIN_WINDOW_GEOMETRY_PROPERTY,
        MAIN_WINDOW_UDA,
        MAIN_WINDOW_UDA_TREE,
        MAIN_SETTING,
        MAIN_MODEL_INFORMATION,
        /// <summary>
        /// This is 112, the last of the first Main group of 113 members; MAIN_FRAME_CLEAR, with the
        /// same frame prefix, is 230.
        /// </summary>
        MAIN_FRAME_OPEN,

        // Section.
        SECTION_ADD_PLANE,
        /// <summary>
        /// SECTION_ADD_PLANE above is 113, and this group runs to SECTION_VISIBLE_PLANE at 140.
        /// SECTION_CAP_FILL and SECTION_CAP_STROKE sit apart at 234 and 235.
        /// </summary>
        SECTION_ADD_BOX,
        SECTION_ADD_INBOX3,
        SECTION_ADD_INBOX6,
        SECTION_DIALOG,
        SECTION_CLIPPING_ONEWAY,
        SECTION_CLIPPING_BIDIRECTIONAL,
        SECTION_CLIPPING_CHANGE,
        SECTION_ADD_PLANE_PART,
        SECTION_ADD_BOX_PART,
        SECTION_DELETE,
        SECTION_CLEAR,
        SECTION_HANDLE_ROTATE,
        SECTION_HANDLE_SCALE,
        SECTION_ALIGN_X,
        SECTION_ALIGN_Y,
        SECTION_ALIGN_Z,
        SECTION_ALIGN_HORIZONTAL,
        SECTION_ALIGN_VERTICAL,
        SECTION_ALIGN_CROSS,
        SECTION_ALIGN_BETWEEN_TWO_POINTS,
        SECTION_ALIGN_THREE_POINTS,
        SECTION_ALIGN_SURFACE,
        SECTION_ALIGN_TWO_POINTS,
        SECTION_ALIGN_FRAME,
        SECTION_ALIGN_SELECT_POINT,
        SECTION_VISIBLE_LINE,
        SECTION_VISIBLE_PLANE,

        // Note
        NOTE_ADD_NOTE_SURFACE,
        /// <summary>
        /// NOTE_ADD_NOTE_SURFACE above is 141 and the group ends at NOTE_2D_HIDE_ALL, 167;
        /// NOTE_ARRANGE_TEXT is appended at 282.
        /// </summary>
        NOTE_ADD_NOTE_2,
        NOTE_ADD_NOTE_3,
        NOTE_DRAWMODE_BEGIN,
        NOTE_DRAWMODE_DELETE,
        NOTE_DRAWMODE_END,
        NOTE_DRAWMODE_TEXT,
        NOTE_DRAWMODE_PEN,
        NOTE_DRAWMODE_LINE,
        NOTE_DRAWMODE_SQUARE,
        NOTE_DRAWMODE_CIRCLE,
        NOTE_DRAWMODE_CLOUD,
        NOTE_DRAWMODE_ARROW,
        NOTE_DRAWMODE_FREECURVE,
        NOTE_DRAWMODE_SHOW_ALL,
        NOTE_DRAWMODE_HIDE_ALL,
        NOTE_DRAWMODE_STYLE,
        NOTE_DELETE,
        NOTE_CLEAR,
        NOTE_SHOW_ALL,
        NOTE_HIDE_ALL,
        NOTE_SURFACE_SHOW_ALL,
        NOTE_SURFACE_HIDE_ALL,
        NOTE_3D_SHOW_ALL,
        NOTE_3D_HIDE_ALL,
        NOTE_2D_SHOW_ALL,
        NOTE_2D_HIDE_ALL,

        // Measure
        MEASURE_ADD_BASIC_POSITION,
        /// <summary>
        /// MEASURE_ADD_BASIC_POSITION above is 168 and the group ends at MEASURE_CLEAR, 198.
        /// MEASURE_ADD_LINE_LINE_ANGLE, MEASURE_ADD_POINT_LINE_ANGLE and MEASURE_ARRANGE_TEXT
        /// follow much later, at 279 to 281.
        /// </summary>
        MEASURE_ADD_BASIC_DISTANCE,
        MEASURE_ADD_BASIC_ANGLE,
        MEASURE_ADD,
        MEASURE_ADD_DISTANCE,
        MEASURE_ADD_DISTANCE_POINTS,
        MEASURE_ADD_DISTANCE_CUSTOMLINEAXIS,
        MEASURE_ADD_DISTANCE_PARALLELPLANE,
        MEASURE_ADD_DISTANCE_MINIMUM,
        MEASURE_ADD_DISTANCE_BOP,
        MEASURE_ADD_DISTANCE_COP,
        MEASURE_ADD_GEO_ISPLANE_EDGE_HEIGHT,
        MEASURE_ADD_DISTANCE_AXIALDIRECTIONXYZ,
        MEASURE_ADD_DISTANCE_AXIALDIRECTIONX,
        MEASURE_ADD_DISTANCE_AXIALDIRECTIONY,
        MEASURE_ADD_DISTANCE_AXIALDIRECTIONZ,
        MEASURE_ADD_DISTANCE_CONTINUOUS,
        MEASURE_ADD_DISTANCE_CONTINUOUS_AXIALDIRECTIONX,
        MEASURE_ADD_DISTANCE_CONTINUOUS_AXIALDIRECTIONY,
        MEASURE_ADD_DISTANCE_CONTINUOUS_AXIALDIRECTIONZ,
        MEASURE_ADD_AREA,
        MEASURE_ADD_ANGLE,
        MEASURE_ADD_INTERSECTION_LINE_PLANE,
        MEASURE_ADD_INTERSECTION_CYLINDER_CYLINDER,
        MEASURE_ADD_BOUNDBOX,
        MEASURE_ADD_BOUNDBOX_PLANE,
        MEASURE_CANCEL,
        MEASURE_SHOW_ALL,
        MEASURE_HIDE_ALL,
        MEASURE_DELETE,
        MEASURE_CLEAR,

        // Decal
        DECAL_ADD_DECAL_TEXT,
        /// <summary>
        /// DECAL_ADD_DECAL_TEXT above is 199 and the group ends at DECAL_DELETE_ALL, 206;
        /// DECAL_ADD_DECAL_ARROW is appended at 284.
        /// </summary>
        DECAL_ADD_DECAL_IMAGE,
        DECAL_SHOW_ALL,
        DECAL_HIDE_ALL,
        DECAL_DELETE,
        DECAL_DELETE_SELECTED,
        DECAL_CLEAR,
        DECAL_DELETE_ALL,

        // Primitive
        PRIMITIVE_BOX,
        /// <summary>
        /// PRIMITIVE_BOX above is 207 and the group ends at PRIMITIVE_SPHEROID, 215;
        /// PRIMITIVE_HEMISPHERE is appended at 283.
        /// </summary>
        PRIMITIVE_PYRAMID,
        PRIMITIVE_CYLINDER,
        PRIMITIVE_SLOPE_BOTTOM_CYLINDER,
        PRIMITIVE_CONE,
        PRIMITIVE_CIRCULAR_TORUS,
        PRIMITIVE_RECTANGULAR_TORUS,
        PRIMITIVE_SPHERE,
        PRIMITIVE_SPHEROID,
        
        // Selection Box
        SELECTIONBOX_ADD,
        /// <summary>
        /// SELECTIONBOX_ADD above is 216, and its eleven members form one unbroken range up to 226.
        /// </summary>
        SELECTIONBOX_COLOR,
        SELECTIONBOX_SELECT,
        SELECTIONBOX_SELECT_REPEAT,
        SELECTIONBOX_NAME_VISIBLE,
        SELECTIONBOX_MANIPULATOR,
        SELECTIONBOX_FOCUS_MODE,
        SELECTIONBOX_SHOW_ALL,
        SELECTIONBOX_HIDE_ALL,
        SELECTIONBOX_DELETE_SELECTED,
        SELECTIONBOX_DELETE_ALL,

        // Main additions
        MAIN_BACKGROUND_DEFAULT,
        /// <summary>
        /// MAIN_BACKGROUND_DEFAULT above is 227 and these seven Main members run to 233. A check
        /// that treats only 0 to 112 as Main items would therefore miss them.
        /// </summary>
        MAIN_BACKGROUND_BLUE,
        MAIN_BACKGROUND_BLACK,
        MAIN_FRAME_CLEAR,
        MAIN_SELECTION_FACE,
        MAIN_EFFECT_SELECTION_COLOR,
        MAIN_EFFECT_SELECTION_OUTLINE,

        // Section additions
        SECTION_CAP_FILL,
        /// <summary>
        /// SECTION_CAP_FILL above is 234 and this member is 235, well past the first Section range
        /// of 113 to 140.
        /// </summary>
        SECTION_CAP_STROKE,

        // Zone
        ZONE_SEED,
        /// <summary>
        /// ZONE_SEED above is 236, and the eighteen Zone members run unbroken to ZONE_DELETE_ALL at
        /// 253.
        /// </summary>
        ZONE_PICK_FACES,
        ZONE_CREATE,
        ZONE_FLIP_PLANE,
        ZONE_DELETE_PLANE,
        ZONE_UNION,
        ZONE_SUBTRACT,
        ZONE_INTERSECT,
        ZONE_DELETE_ZONE,
        ZONE_SHOW_FACES,
        ZONE_FACE_DRAG,
        ZONE_EXPORT,
        ZONE_IMPORT,
        ZONE_ANALYZE,
        ZONE_UNDO,
        ZONE_REDO,
        ZONE_DELETE_HIDDEN,
        ZONE_DELETE_ALL,

        // Effect (atmosphere primitives)
        EFFECT_MARKER,
        /// <summary>
        /// EFFECT_MARKER above is 254, and the fourteen Effect members end at EFFECT_LIST, 267.
        /// </summary>
        EFFECT_TEXT_LABEL,
        EFFECT_GAS_CLOUD,
        EFFECT_VAPOR,
        EFFECT_PARTICLE,
        EFFECT_PULSE_SPHERE,
        EFFECT_PULSE_OUTLINE,
        EFFECT_GROUND_RING,
        EFFECT_SPINNER,
        EFFECT_DIMENSION_LINE,
        EFFECT_PATH_LINE,
        EFFECT_DELETE,
        EFFECT_DELETE_ALL,
        EFFECT_LIST,

        // Observer (sensing)
        OBSERVER_PLACE,
        /// <summary>
        /// OBSERVER_PLACE above is 268, and the eleven Observer members end at OBSERVER_LOAD, 278.
        /// </summary>
        OBSERVER_CAMERA_DIRECTION,
        OBSERVER_CONE,
        OBSERVER_ANALYZE,
        OBSERVER_CANCEL_ANALYZE,
        OBSERVER_SHOW,
        OBSERVER_VIEW_FROM,
        OBSERVER_RESTORE_VIEW,
        OBSERVER_SHOW_RANGE,
        OBSERVER_SAVE,
        OBSERVER_LOAD,

        // Later additions
        MEASURE_ADD_LINE_LINE_ANGLE,
        /// <summary>
        /// MEASURE_ADD_LINE_LINE_ANGLE above is 279. This block mixes Measure, Note, Primitive and
        /// Decal members in one run of numbers.
        /// </summary>
        MEASURE_ADD_POINT_LINE_ANGLE,
        MEASURE_ARRANGE_TEXT,
        NOTE_ARRANGE_TEXT,
        PRIMITIVE_HEMISPHERE,
        /// <summary>
        /// At 284 this is the highest value. A member added after it takes 285 and leaves every
        /// existing number as it is.
        /// </summary>
        DECAL_ADD_DECAL_ARROW,
    }
}
