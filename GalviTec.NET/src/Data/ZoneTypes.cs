using System;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// Intent of the current end-user pick interaction on the viewport
    /// (see <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneSeed"/> /
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZonePickFaces"/>).
    /// </summary>
    public enum ZonePickMode
    {
        /// <summary>No active zone pick interaction.</summary>
        None = 0,

        /// <summary>Pick a seed point inside boundary primitives.</summary>
        Seed,

        /// <summary>Pick one or more boundary model faces to use as planes.</summary>
        Plane,
    }

    /// <summary>
    /// Boolean operation applied between a working zone and an existing zone
    /// when confirming (see
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneUnion"/>,
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneSubtract"/>,
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneIntersect"/>),
    /// and the value carried by
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneBooleanStarted"/>.
    /// </summary>
    public enum ZoneBooleanOperation
    {
        /// <summary>
        /// Only Union is explicit. Subtract is 1 and Intersect is 2, so reordering changes the
        /// integer behind each operation.
        /// </summary>
        Union = 0,
        Subtract,
        Intersect,
    }

    /// <summary>
    /// Selects how an open zone volume is closed before analysis
    /// (<see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneAnalyze"/>).
    /// </summary>
    public enum ZoneClosing
    {
        /// <summary>Analyze only the boundary planes' bounded faces.</summary>
        PlanesOnly = 0,

        /// <summary>Clamp the planes to the overall model bounding box.</summary>
        ModelBounds,
    }

    /// <summary>
    /// Selects the import destination behavior for Zone .JT files
    /// (<see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneImport"/>).
    /// </summary>
    public enum ZoneImportMode
    {
        /// <summary>Append imported zones after existing zones.</summary>
        Append = 0,

        /// <summary>Clear and unload the result zone set before importing.</summary>
        Replace,
    }

    /// <summary>
    /// Classifies a loaded zone as geometry-backed (parametric) or a
    /// plain triangle mesh (e.g. one returned by
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneSplit"/> /
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneImport"/>).
    /// </summary>
    public enum ZoneKind
    {
        /// <summary>Has editable geometry: planes, operations, propagation.</summary>
        Parametric = 0,

        /// <summary>A plain mesh with no geometry-backed state.</summary>
        Mesh,
    }

    /// <summary>
    /// The reason a <see cref="E:GalviTec.NET.Controls.ctlZoneToolbar.ZoneGeometryChanged"/>
    /// notification was raised.
    /// </summary>
    public enum ZoneGeometryChangeReason
    {
        /// <summary>A brand new zone was created.</summary>
        Created = 0,

        /// <summary>A boundary plane changed orientation.</summary>
        PlaneChanged,

        /// <summary>A boundary plane only changed its offset (not orientation).</summary>
        PlaneOffset,

        /// <summary>A single boundary model face was moved off its base plane.</summary>
        FaceMoved,

        /// <summary>The zone result of a boolean operation.</summary>
        Boolean,

        /// <summary>The zone was imported from file.</summary>
        Imported,

        /// <summary>The zone geometry was rebuilt (re-recognition) after a model change.</summary>
        Rebuilt,

        /// <summary>The zone was split into separate parts.</summary>
        Split,

        /// <summary>The zone's seed point changed.</summary>
        SeedChanged,
    }

    /// <summary>
    /// Classifies the failure cause of a
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar"/> operation.
    /// </summary>
    public enum ZoneOperationResult
    {
        /// <summary>No error (success, or irrelevant for this call).</summary>
        None = 0,

        /// <summary>Operation completed successfully.</summary>
        Succeeded,

        /// <summary>The method's arguments were invalid.</summary>
        InvalidArgument,

        /// <summary>No model is currently opened.</summary>
        ModelNotOpened,

        /// <summary>The requested zone is not in the viewer.</summary>
        ZoneNotFound,

        /// <summary>The zone has no editable geometry (e.g. an imported mesh).</summary>
        NotParametric,

        /// <summary>Too few boundary planes to define a closed volume.</summary>
        PlaneCountTooFew,

        /// <summary>More boundary planes than a zone may hold.</summary>
        PlaneCountExceeded,

        /// <summary>The bounded volume is not a closed solid.</summary>
        NotClosedSolid,

        /// <summary>The boolean operation produced an empty result.</summary>
        BooleanResultEmpty,

        /// <summary>A system limit was reached.</summary>
        LimitReached,

        /// <summary>The imported/loaded file has an invalid format.</summary>
        InvalidFormat,

        /// <summary>Unspecified failure.</summary>
        Failed,

        /// <summary>Split produced a result with fewer than two parts.</summary>
        SplitResultEmpty,
    }

    /// <summary>
    /// Selects which user-settable properties are applied by
    /// <see cref="GalviTec.NET.Controls.ctlZoneToolbar.ZoneAnalyze(System.Object[], System.Object[], ZoneAnalysisItems)"/>.
    /// </summary>
    [Flags]
    public enum ZoneAnalysisItems
    {
        /// <summary>
        /// Each flag is a distinct power of two so flags combine with |. Test None with == 0,
        /// because HasFlag(None) is true for every value.
        /// </summary>
        None = 0,
        /// <summary>
        /// Test with (items &amp; MinDistance) != 0. A value of 3 selects MinDistance and
        /// MaxSphereRadius together.
        /// </summary>
        MinDistance = 1,
        MaxSphereRadius = 2,
        Openness = 4,
        FacingFaces = 8,
        /// <summary>
        /// All is 1 | 2 | 4 | 8 = 15. A new flag must take 16 and be added here, or All will leave
        /// it out.
        /// </summary>
        All = MinDistance | MaxSphereRadius | Openness | FacingFaces,
    }
}
