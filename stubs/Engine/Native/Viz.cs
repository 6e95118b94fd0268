// Stand-in declaration of the native engine's types: scrambled and opaque viz types, opaque, for the Module1 helpers.

namespace viz
{
    public unsafe partial struct ActivatePmiViewCommand { }
    public enum AnimationActionType : byte { }
    public unsafe partial struct ApplyMeasureCustomStyleCommand { }
    public unsafe partial struct ApplyNoteCustomStyleCommand { }
    public enum AreaUnit : byte { }
    public enum AxisAnchor : byte { }
    public unsafe partial struct BackgroundColorItem { }
    public unsafe partial struct CacheManager { }
    public unsafe partial struct CameraDirection { }
    public unsafe partial struct CameraDirectionCommand { }
    public unsafe partial struct CameraEyePositionCommand { }
    public unsafe partial struct CameraFitCommand { }
    public unsafe partial struct CameraFitToBoundsCommand { }
    public unsafe partial struct CameraFitToNodesCommand { }
    public unsafe partial struct CameraFovCommand { }
    public unsafe partial struct CameraOrbitCommand { }
    public unsafe partial struct CameraPivotPositionCommand { }
    public unsafe partial struct CameraResetPoseCommand { }
    public unsafe partial struct CameraRotateCommand { }
    public unsafe partial struct CameraStateCommand { }
    public unsafe partial struct CameraTranslateToNodesCommand { }
    public unsafe partial struct CameraTranslateToPivotPositionCommand { }
    public unsafe partial struct CameraZoomToRegionCommand { }
    public unsafe partial struct CameraZoomToRegionInteractivelyCommand { }
    public unsafe partial struct CameraZoomToRegionMode { }
    public unsafe partial struct CloneSnapshotCommand { }
    public unsafe partial struct ColorMesh { }
    public unsafe partial struct ColorTriangle { }
    public unsafe partial struct CommandBase { }
    public unsafe partial struct CompareTask
    {
        public unsafe partial struct CompareTaskPromise { }
    }
    public unsafe partial struct ConvertMeasureTypeCommand { }
    public unsafe partial struct CreateBoxSectionCommand { }
    public unsafe partial struct CreateDecalDirectlyCommand { }
    public unsafe partial struct CreateDecalInteractivelyCommand { }
    public unsafe partial struct CreateDynamicMeasureInteractivelyCommand { }
    public unsafe partial struct CreateEntityCommand { }
    public unsafe partial struct CreateMeasureCommand { }
    public unsafe partial struct CreateMeasureInteractivelyCommand { }
    public unsafe partial struct CreatePlaneSectionCommand { }
    public unsafe partial struct CreatePointPositionMeasureInteractivelyCommand { }
    public unsafe partial struct CreateRayDistanceMeasureCommand { }
    public unsafe partial struct CreateSectionCommand { }
    public unsafe partial struct CreateSketchInteractivelyCommand { }
    public unsafe partial struct CreateSnapshotCommand { }
    public unsafe partial struct DeactivatePmiViewCommand { }
    public unsafe partial struct DecalStrings { }
    public unsafe partial struct DeleteDecalCommand { }
    public unsafe partial struct DeleteEntityCommand { }
    public unsafe partial struct DeleteNodeCommand { }
    public unsafe partial struct DeleteSectionCommand { }
    public unsafe partial struct DeleteSketchCommand { }
    public unsafe partial struct DeleteSketchInRegionInteractivelyCommand { }
    public unsafe partial struct DeleteSnapshotCommand { }
    public unsafe partial struct EnableSectionCommand { }
    public unsafe partial struct EntityModification { }
    public unsafe partial struct FlipSectionCommand { }
    public unsafe partial struct Float4 { }
    public unsafe partial struct GeometrySnapper { }
    public unsafe partial struct GridBoundsMode { }
    public unsafe partial struct GridEventType { }
    public enum HorizontalAlignment : int { }
    public unsafe partial struct ImageFormat { }
    public unsafe partial struct ImagePixelFormat { }
    public unsafe partial struct InputHandlerBase { }
    public unsafe partial struct InterferenceDetectionTask
    {
        public unsafe partial struct InterferenceDetectionTaskPromise { }
    }
    public unsafe partial struct InterferenceNodeType { }
    public unsafe partial struct InterferenceResult { }
    public unsafe partial struct InterferenceResultMode { }
    public enum InterferenceType : byte { }
    public unsafe partial struct JsonArrayReleaser { }
    public unsafe partial struct JsonBinaryReleaser { }
    public unsafe partial struct JsonObjectReleaser { }
    public unsafe partial struct JsonStringReleaser { }
    public enum LengthUnit : byte { }
    public unsafe partial struct LicenseAuthenticator { }
    public unsafe partial struct LicenseEventType { }
    public unsafe partial struct LocalizationManager { }
    public unsafe partial struct ManagedUIThreadDispatcher { }
    public unsafe partial struct ManagerBase { }
    public unsafe partial struct MeasureCommand { }
    public enum MeasureCreationStep : byte { }

    public unsafe partial struct MeshComponent { }
    public unsafe partial struct MoveDecalCommand { }
    public unsafe partial struct MoveMeasureCommand { }
    public unsafe partial struct MoveNoteCommand { }
    public unsafe partial struct MoveNoteTargetPointCommand { }
    public unsafe partial struct MoveSectionCommand { }
    public unsafe partial struct NodeAttributeBinaryBlock { }
    public unsafe partial struct NodeAttributeQueryCondition { }
    public enum NodeAttributeQueryConditionOperator : byte { }
    public unsafe partial struct NodeAttributeQueryConditionsLogicalOperator { }
    public unsafe partial struct NodeCircle { }
    public unsafe partial struct NodeCurrentDescendantIterator { }
    public unsafe partial struct NodeCylinder { }
    public unsafe partial struct NodeEdge { }
    public unsafe partial struct NodeFragment { }
    public unsafe partial struct NodeFragmentAttribute { }
    public unsafe partial struct NodeModification { }
    public unsafe partial struct NodeModificationRejection { }
    public unsafe partial struct NodePlane { }
    public unsafe partial struct NoteEventType { }
    public unsafe partial struct NoteTargetPoint { }
    public enum NoteType : uint { }
    public unsafe partial struct OpenGL { }
    public enum OverrideColorSelectionColorMode : int { }
    public unsafe partial struct PickTarget { }
    public enum PickTargetType : uint { }
    public enum PmiCategory : ushort { }
    public unsafe partial struct PmiClipPlane { }
    public unsafe partial struct PmiColorOverride { }
    public unsafe partial struct PmiElementCustomStyle { }
    public enum PmiEventType : int { }
    public unsafe partial struct PmiMesh { }
    public unsafe partial struct PmiMeshVertex { }
    public unsafe partial struct PmiPolyline { }
    public unsafe partial struct PmiText { }
    public unsafe partial struct PmiTransformOverride { }
    public enum PmiType : ushort { }
    public unsafe partial struct PmiVisibilityOverride { }
    public unsafe partial struct Point3D { }
    public unsafe partial struct Point3F { }
    public enum PreSelectionEventType : int { }
    public enum PreSelectionNodeNameTarget : int { }
    public unsafe partial struct ProjectionTask
    {
        public unsafe partial struct ProjectionTaskPromise { }
    }
    public unsafe partial struct QueryBoundsRelation { }
    public unsafe partial struct QueryNodeSelectionState { }
    public unsafe partial struct QueryNodeType { }
    public unsafe partial struct QueryResult { }
    public unsafe partial struct QueryTask
    {
        public unsafe partial struct QueryTaskPromise { }
    }
    public unsafe partial struct RaycastHit { }
    public unsafe partial struct RestoreSnapshotCommand { }
    public unsafe partial struct Rgba { }
    public unsafe partial struct RotateDecalCommand { }
    public unsafe partial struct SceneModification { }
    public unsafe partial struct SceneModificationResult { }
    public enum SceneTreeColorRole : byte { }
    public unsafe partial struct SceneTreeContextMenuEventType { }
    public unsafe partial struct SceneTreeEventType { }
    public unsafe partial struct SceneTreeNameFilter { }
    public unsafe partial struct SceneTreePalette { }
    public unsafe partial struct SceneTreeSortedOrder { }
    public enum SectionEventType : int { }
    public unsafe partial struct SelectionManager { }
    public unsafe partial struct SetDecalVisibilityCommand { }
    public unsafe partial struct SetNodeCustomAlphaCommand { }
    public unsafe partial struct SetNodeCustomColorAlphaCommand { }
    public unsafe partial struct SetNodeCustomColorCommand { }
    public unsafe partial struct SetNodeNamesCommand { }
    public unsafe partial struct SetNodeVisibilityCommand { }
    public unsafe partial struct SetPmiElementCustomStyleCommand { }
    public unsafe partial struct SetPmiElementVisibilityCommand { }
    public unsafe partial struct SetSectionDirectionCommand { }
    public unsafe partial struct SetSectionVisibilityCommand { }
    public unsafe partial struct SetShapeVisibilityCommand { }
    public unsafe partial struct SetSpaceBoundsCommand { }
    public unsafe partial struct SetSpaceColorCommand { }
    public unsafe partial struct SetSpaceVisibilityCommand { }
    public unsafe partial struct SettingsBase { }
    public unsafe partial struct SettingsManager { }
    public unsafe partial struct SketchEventKey { }
    public enum SketchType : int { }
    public unsafe partial struct SnapResult { }
    public enum SpatialSelectionStatus : int { }
    public unsafe partial struct TexCoord { }
    public unsafe partial struct TextureMesh { }
    public unsafe partial struct TextureTriangle { }
    public unsafe partial struct TransformNodeCommand { }
    public unsafe partial struct TransformNodeInteractivelyCommand { }
    public unsafe partial struct TransformSectionInteractivelyCommand { }
    public unsafe partial struct UIManager { }
    public unsafe partial struct UIThreadDispatcher { }
    public unsafe partial struct ViewContextMenuEventType { }
    public unsafe partial struct ViewCubeSettings { }
    public unsafe partial struct ViewMeasureFilterCommand { }
    public unsafe partial struct ViewNodeFilterCommand { }
    public unsafe partial struct ViewNoteFilterCommand { }
    public unsafe partial struct ViewSectionFilterCommand { }
    public unsafe partial struct aaq { }
    public unsafe partial struct acb { }
    public unsafe partial struct acg { }
    public unsafe partial struct ach { }
    public unsafe partial struct aci { }
    public unsafe partial struct acy { }
    public unsafe partial struct adb { }
    public unsafe partial struct aff { }
    public unsafe partial struct ahl { }
    public unsafe partial struct als { }
    public unsafe partial struct auj { }
    public unsafe partial struct bcy { }
    public unsafe partial struct bcz { }
    public unsafe partial struct bdk { }
    public unsafe partial struct blj { }
    public unsafe partial struct bxp { }
    public unsafe partial struct bzm { }
    public unsafe partial struct cdm { }
    public unsafe partial struct cfm { }
    public unsafe partial struct eks { }
    public unsafe partial struct epc { }
    public unsafe partial struct fur { }
    public unsafe partial struct gie { }
    public unsafe partial struct gll { }
    public unsafe partial struct glm { }
    public unsafe partial struct gqg { }
    public unsafe partial struct guu { }
    public unsafe partial struct hbx { }
    public unsafe partial struct hfi { }
    namespace kj
    {
        namespace __l2
        {
            public unsafe partial struct bzg { }
        }
    }
    namespace kl
    {
        namespace __l2
        {
            public unsafe partial struct ccs { }
        }
    }
    namespace kn
    {
        namespace __l2
        {
            public unsafe partial struct aki { }
            public unsafe partial struct akl { }
        }
    }
    namespace ko
    {
        namespace __l2
        {
            public unsafe partial struct ciq { }
        }
    }
    namespace kr
    {
        namespace __l2
        {
            public unsafe partial struct pt { }
        }
    }
    namespace kt
    {
        namespace __l2
        {
            public unsafe partial struct bze { }
        }
    }
    namespace kv
    {
        namespace __l2
        {
            public unsafe partial struct cpl { }
        }
    }
    namespace ky
    {
        namespace __l2
        {
            public unsafe partial struct dnc { }
            public unsafe partial struct dnf { }
        }
    }
    namespace kz
    {
        namespace __l2
        {
            public unsafe partial struct ciy { }
            public unsafe partial struct cja { }
        }
    }
    namespace la
    {
        namespace __l2
        {
            public unsafe partial struct cjd { }
        }
    }
    namespace lb
    {
        namespace __l2
        {
            public unsafe partial struct dxi { }
            public unsafe partial struct dxl { }
        }
    }
    namespace lc
    {
        namespace __l2
        {
            public unsafe partial struct ecg { }
            public unsafe partial struct ecj { }
        }
    }
    namespace ld
    {
        namespace __l2
        {
            public unsafe partial struct ecq { }
        }
    }
    namespace lf
    {
        namespace __l2
        {
            public unsafe partial struct gem { }
        }
    }
    namespace lh
    {
        namespace __l2
        {
            public unsafe partial struct geq { }
            public unsafe partial struct geu { }
        }
    }
    namespace li
    {
        namespace __l2
        {
            public unsafe partial struct bde { }
        }
    }
    namespace lj
    {
        namespace __l2
        {
            public unsafe partial struct bml { }
            public unsafe partial struct bmo { }
        }
    }
    namespace ll
    {
        namespace __l2
        {
            public unsafe partial struct bmx { }
            public unsafe partial struct bna { }
        }
    }
    namespace ln
    {
        namespace __l2
        {
            public unsafe partial struct btb { }
        }
    }
    namespace lt
    {
        namespace __l2
        {
            public unsafe partial struct chb { }
        }
    }
    public unsafe partial struct qz { }
    public unsafe partial struct rq { }
    public unsafe partial struct sv { }
}
