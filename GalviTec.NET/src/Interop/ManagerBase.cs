/*
 * Attaches arrows to decals in two ways. Leader arrows are separate line and mesh shapes that run
 * from a decal's nearest border to a 3D point the user picks. Arrow decals are image decals whose
 * picture is rendered from a style and a length. Leader arrows live in _DicDecalArrow, together
 * with decal-event handlers that rebuild them when the decal moves or rotates and drop them when
 * it is deleted. Both kinds write a token into the decal's Description, so ARROWDECAL_Restore can
 * rebuild both registries from loaded decals. Interactive paths are asynchronous: each subscribes
 * a one-shot handler, starts a selection or creation, and finishes its work when the event fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Manager;
using GalviTec.NET.Utility.Zone;
using GalviTec.NET.Data;
using GalviTec.NET.Utility;
using GalviTec.NET.Utility.Observer;
using GalviTec.Markup;
using Color = System.Drawing.Color;

namespace GalviTec.NET.Interop
{
    public partial class ManagerBase : VIZCoreBase
    {
        /// <summary>
        /// Set once by DECAL_HookArrowCleanup, so the DecalManager.Closed handler is subscribed at
        /// most once per instance; it is never reset.
        /// </summary>
        private bool _DecalArrowCleanupHooked;
        /// <summary>
        /// Category given to both the leader line and the head mesh that DECAL_CreateArrow creates.
        /// </summary>
        internal const string DECAL_ARROW_SHAPE_CATEGORY = "DECAL_ARROW";
        private bool _ArrowDecalCleanupHooked;
        private const int GENERIC_MaxVerticesPerMesh = 65000;
        private int _GenericCommandLock;
        private bool _GenericDepthTestEnabled;
        private bool _GenericDepthTestInitialized;
        /// <summary>
        /// Per-decal record for one leader arrow: the picked target, its style, the shapes
        /// currently drawn, and the three handler instances that were subscribed. The handlers are
        /// stored because -= removes only the exact delegate instance that was added.
        /// </summary>
        private sealed class DecalArrowInfo
        {
            public Vector3 TargetPosition;
            public DecalArrowStyle Style;
            public List<Shape> Shapes;
            public EventHandler<DecalEventArgs> Moved;
            public EventHandler<DecalEventArgs> Rotated;
            public EventHandler<DecalEventArgs> Deleted;
        }

        /// <summary>
        /// Keyed by Decal instance. Each decal has at most one entry, because DECAL_ConnectArrow
        /// deletes any existing arrow before calling Add, which would throw on a duplicate key.
        /// </summary>
        private readonly Dictionary<Decal, DecalArrowInfo> _DicDecalArrow = new Dictionary<Decal, DecalArrowInfo>();

        /// <summary>
        /// Registry value for an arrow image decal. A Length of zero or less makes
        /// ARROWDECAL_GetLength fall back to the decal's width.
        /// </summary>
        private sealed class ArrowDecalEntry
        {
            public ArrowDecalStyle Style;
            public float Length;
        }

        /// <summary>
        /// Decals whose image is an arrow rendered by ARROWDECAL_Create or restored from a
        /// Description token. Writes go through the indexer, so re-registering overwrites the entry
        /// instead of throwing.
        /// </summary>
        private readonly Dictionary<Decal, ArrowDecalEntry> _DicArrowDecal = new Dictionary<Decal, ArrowDecalEntry>();

        private bool _hasMarkupArrangeViewState;

        private float _markupArrangeMargin = 10.0f;
        private float _markupArrangePadding = 3.0f;
        private float _markupArrangeGap = 6.0f;

        private Size _markupArrangeLastViewSize = Size.Empty;

        private Dictionary<string, PointF> _markupArrangeLastVertexScreenPositions = new Dictionary<string, PointF>();

        private readonly Dictionary<uint, Vector3> _measureArrangeVertexById = new Dictionary<uint, Vector3>();

        internal SightMapSolver _ObserverSolver;

        internal Dictionary<int, Space> _DicSpace = new Dictionary<int, Space>();

        internal List<Node> _ObserverNodes = new List<Node>();

        internal BoundBox3D _ObserverObstacleBox;

        internal bool _ObserverObstacleValid;

        internal const string OBSERVER_FIGURE_CATEGORY_PREFIX = "OBSERVER_FIGURE_";

        internal int _ObserverCommandLock;

        private const int OBSERVER_FIGURE_RING_SEGMENTS = 32;

        internal Dictionary<int, ObserverEntry> _DicObserver = new Dictionary<int, ObserverEntry>();

        internal int _ObserverID = 1;

        internal ZoneAnalyzer _ZoneObstacleAnalyzer;

        internal V3 _ZoneObstacleMin;

        internal V3 _ZoneObstacleMax;

        internal bool _ZoneObstacleValid;

        internal const string ZONE_SHAPE_CATEGORY = "GALVITEC.NET.ZONE";

        private int _ZoneCommandLock;

        internal Dictionary<int, ZoneEntry> _DicZone = new Dictionary<int, ZoneEntry>();

        internal int _ZoneID = 1;

        public ManagerBase() : base() { }

        public ManagerBase(Core vizcore) : base(vizcore) { }

        /// <summary>
        /// Default overload: a red arrow whose head size is 0.15 of the leader length, given as a
        /// Ratio.
        /// </summary>
        internal void DECAL_AddArrowDecalDialog(GalviTec.NET.Data.DecalType type)
        {
            DECAL_AddArrowDecalDialog(type, Color.Red, 0.15f, DecalArrowHeadSizeType.Ratio);
        }

        internal void DECAL_AddArrowDecalDialog(GalviTec.NET.Data.DecalType type, Color arrowColor, float arrowHeadSizeRatio)
        {
            DECAL_AddArrowDecalDialog(type, arrowColor, arrowHeadSizeRatio, DecalArrowHeadSizeType.Ratio);
        }

        /// <summary>
        /// The style is built before the dialog opens, so an out-of-range head size throws
        /// ArgumentOutOfRangeException before the user sees anything.
        /// </summary>
        internal void DECAL_AddArrowDecalDialog(GalviTec.NET.Data.DecalType type, Color arrowColor, float arrowHeadSize, DecalArrowHeadSizeType arrowHeadSizeType)
        {
            if (VIZCore == null)
                return;

            DecalArrowStyle arrowStyle = DECAL_CreateArrowStyle(arrowColor, arrowHeadSize, arrowHeadSizeType);
            DECAL_AddArrowDecalDialog(type, arrowStyle);
        }

        /// <summary>
        /// Flow: the modal dialog collects content, then a one-shot Created handler is subscribed,
        /// then interactive creation starts. When the decal is created, its first decal goes to
        /// DECAL_SelectArrowTarget so the user can pick where the arrow points.
        /// </summary>
        private void DECAL_AddArrowDecalDialog(GalviTec.NET.Data.DecalType type, DecalArrowStyle arrowStyle)
        {
            if (VIZCore == null || arrowStyle == null)
                return;

            // A direct enum cast, so it relies on the two DecalType enums having matching
            // underlying values.
            GalviTec.Markup.DecalType vizCoreDecalType = (GalviTec.Markup.DecalType)type;

            GalviTec.NET.Dialogs.DecalDialog decalDialog = new GalviTec.NET.Dialogs.DecalDialog(vizCoreDecalType);
            decalDialog.ShowDialog();

            // A cancelled dialog returns before any handler is subscribed, so nothing stays
            // hooked.
            if (decalDialog.DialogResult != DialogResult.OK)
                return;

            // Declared as null first so the lambda can refer to itself and unsubscribe.
            EventHandler<DecalEventArgs> decalCreated = null;
            decalCreated = (sender, e) =>
            {
                // Unsubscribes before anything else, so the handler runs once even when it returns
                // early below.
                VIZCore.DecalManager.Created -= decalCreated;
                if (e.Decals == null || e.Decals.Count == 0)
                    return;

                DECAL_SelectArrowTarget(e.Decals[0], arrowStyle);
            };
            // Subscribed before creation starts, so a Created event raised by the creation call is
            // still caught.
            VIZCore.DecalManager.Created += decalCreated;

            if (vizCoreDecalType == GalviTec.Markup.DecalType.Text)
            {
                VIZCore.DecalManager.CreateTextDecalInteractively(
                    decalDialog.DecalText,
                    decalDialog.DecalTextColor,
                    decalDialog.DecalWidth,
                    decalDialog.DecalHeight);
            }
            else if (vizCoreDecalType == GalviTec.Markup.DecalType.Image)
            {
                // The dialog's alpha is applied to the image before the decal is created from it.
                Image convertedImage = GalviTec.NET.Manager.DecalManager.ApplyImageAlpha(decalDialog.DecalImage, decalDialog.ImageAlpha);
                VIZCore.DecalManager.CreateImageDecalInteractively(
                    convertedImage,
                    decalDialog.DecalWidth,
                    decalDialog.DecalHeight);
            }
        }

        internal bool DECAL_AddArrow(Decal decal)
        {
            return DECAL_AddArrow(decal, Color.Red, 0.15f, DecalArrowHeadSizeType.Ratio);
        }

        internal bool DECAL_AddArrow(Decal decal, Color arrowColor, float arrowHeadSizeRatio)
        {
            return DECAL_AddArrow(decal, arrowColor, arrowHeadSizeRatio, DecalArrowHeadSizeType.Ratio);
        }

        /// <summary>
        /// Returning true means target selection has started, not that an arrow exists. The arrow
        /// is connected later in the selection handler, and cancelling the selection leaves the
        /// decal without one.
        /// </summary>
        internal bool DECAL_AddArrow(Decal decal, Color arrowColor, float arrowHeadSize, DecalArrowHeadSizeType arrowHeadSizeType)
        {
            if (VIZCore == null || decal == null)
                return false;

            // A decal that already carries an arrow must not accumulate a second arrow — that is the
            // role of SetArrow, which swaps the existing one. AddArrow stays in charge of a clean decal.
            if (DECAL_HasArrow(decal))
                return false;

            DecalArrowStyle arrowStyle = DECAL_CreateArrowStyle(arrowColor, arrowHeadSize, arrowHeadSizeType);
            DECAL_SelectArrowTarget(decal, arrowStyle);
            return true;
        }

        /// <summary>
        /// Passing a null style re-picks only the target and keeps the current style, because the
        /// selection handler overwrites Style only when arrowStyle is not null.
        /// </summary>
        internal bool DECAL_SetArrow(Decal decal)
        {
            return DECAL_SetArrow(decal, null);
        }

        internal bool DECAL_SetArrow(Decal decal, Color arrowColor, float arrowHeadSizeRatio)
        {
            return DECAL_SetArrow(decal, arrowColor, arrowHeadSizeRatio, DecalArrowHeadSizeType.Ratio);
        }

        /// <summary>
        /// Validates the style the same way as DECAL_AddArrow, and returns false for a decal that
        /// has no arrow to replace.
        /// </summary>
        internal bool DECAL_SetArrow(Decal decal, Color arrowColor, float arrowHeadSize, DecalArrowHeadSizeType arrowHeadSizeType)
        {
            if (VIZCore == null || decal == null)
                return false;

            if (!DECAL_HasArrow(decal))
                return false;

            DecalArrowStyle arrowStyle = DECAL_CreateArrowStyle(arrowColor, arrowHeadSize, arrowHeadSizeType);
            return DECAL_SetArrow(decal, arrowStyle);
        }

        /// <summary>
        /// Asks for a new target point and, once the pick completes, rebuilds the arrow's shapes
        /// and rewrites its Description token. The true result only means the selection was
        /// started.
        /// </summary>
        private bool DECAL_SetArrow(Decal decal, DecalArrowStyle arrowStyle)
        {
            if (VIZCore == null || decal == null)
                return false;

            if (!DECAL_HasArrow(decal))
                return false;

            EventHandler<SpatialPositionSelectionEventArgs> selectionFinished = null;
            selectionFinished = (sender, e) =>
            {
                VIZCore.SelectionManager.SpatialPositionSelectionFinished -= selectionFinished;
                if (e.Status != SpatialSelectionStatus.Completed)
                    return;

                DecalArrowInfo arrowInfo;
                // The arrow may have been deleted while the selection was running; in that case
                // the pick is ignored.
                if (!_DicDecalArrow.TryGetValue(decal, out arrowInfo))
                    return;

                arrowInfo.TargetPosition = e.Position;
                if (arrowStyle != null)
                    arrowInfo.Style = arrowStyle;

                // The shapes are rebuilt first and the token written second, so the Description
                // always matches the new target and style.
                DECAL_UpdateArrow(decal);
                DECAL_WriteLeaderToken(decal, arrowInfo);
            };
            VIZCore.SelectionManager.SpatialPositionSelectionFinished += selectionFinished;
            VIZCore.SelectionManager.BeginSpatialPositionSelection(true, true, true, true);

            return true;
        }

        internal bool DECAL_DeleteArrow(Decal decal)
        {
            return DECAL_DeleteArrow(decal, true);
        }

        /// <summary>
        /// With clearToken false, the arrow's shapes and registry entry go but the leader token
        /// stays in the Description. The replace path in DECAL_ConnectArrow and the Deleted handler
        /// use this; the public overload passes true and strips the token.
        /// </summary>
        private bool DECAL_DeleteArrow(Decal decal, bool clearToken)
        {
            if (VIZCore == null || decal == null)
                return false;

            DecalArrowInfo arrowInfo;
            if (!_DicDecalArrow.TryGetValue(decal, out arrowInfo))
                return false;

            // Handlers are unsubscribed before the shapes are deleted and the entry removed, so no
            // event can rebuild an arrow that is being torn down.
            DECAL_UnhookArrow(arrowInfo);
            DECAL_DeleteShapes(arrowInfo.Shapes);
            _DicDecalArrow.Remove(decal);

            if (clearToken)
                decal.Description = ArrowDecalDescription.WithoutLeader(decal.Description);

            return true;
        }

        private void DECAL_UnhookArrow(DecalArrowInfo arrowInfo)
        {
            VIZCore.DecalManager.Moved -= arrowInfo.Moved;
            VIZCore.DecalManager.Rotated -= arrowInfo.Rotated;
            VIZCore.DecalManager.Deleted -= arrowInfo.Deleted;
        }

        internal bool DECAL_HasArrow(Decal decal)
        {
            if (decal == null)
                return false;

            return _DicDecalArrow.ContainsKey(decal);
        }

        /// <summary>
        /// Starts a one-shot spatial pick; only a Completed status leads to DECAL_ConnectArrow, and
        /// any other status leaves the decal unchanged.
        /// </summary>
        private void DECAL_SelectArrowTarget(Decal decal, DecalArrowStyle arrowStyle)
        {
            if (VIZCore == null || decal == null || arrowStyle == null)
                return;

            EventHandler<SpatialPositionSelectionEventArgs> selectionFinished = null;
            selectionFinished = (sender, e) =>
            {
                VIZCore.SelectionManager.SpatialPositionSelectionFinished -= selectionFinished;
                if (e.Status != SpatialSelectionStatus.Completed)
                    return;

                DECAL_ConnectArrow(decal, e.Position, arrowStyle);
            };
            VIZCore.SelectionManager.SpatialPositionSelectionFinished += selectionFinished;
            VIZCore.SelectionManager.BeginSpatialPositionSelection(true, true, true, true);
        }

        /// <summary>
        /// Main path that creates or replaces a leader arrow, used by interactive adds and by
        /// DECAL_RestoreArrow. It builds the shapes and the event handlers, registers the record,
        /// and writes the Description token.
        /// </summary>
        private void DECAL_ConnectArrow(Decal decal, Vector3 snapPosition, DecalArrowStyle arrowStyle)
        {
            if (VIZCore == null || decal == null || arrowStyle == null)
                return;

            // clearToken is false because the token is rewritten at the end of this method anyway.
            if (DECAL_HasArrow(decal))
                DECAL_DeleteArrow(decal, false);

            DecalArrowInfo arrowInfo = new DecalArrowInfo();
            arrowInfo.TargetPosition = snapPosition;
            arrowInfo.Style = arrowStyle;
            arrowInfo.Shapes = DECAL_CreateArrow(decal, snapPosition, arrowStyle);

            arrowInfo.Moved = (sender, e) =>
            {
                // The handlers are on manager-wide events, so every arrow's handler sees every
                // decal's events; the Contains check limits the work to this decal.
                if (e.Decals == null || !e.Decals.Contains(decal))
                    return;

                DECAL_UpdateArrow(decal);
            };
            arrowInfo.Rotated = (sender, e) =>
            {
                if (e.Decals == null || !e.Decals.Contains(decal))
                    return;

                DECAL_UpdateArrow(decal);
            };
            arrowInfo.Deleted = (sender, e) =>
            {
                if (e.Decals == null || !e.Decals.Contains(decal))
                    return;

                // Removes the shapes and the entry but keeps the token, through clearToken false.
                DECAL_DeleteArrow(decal, false);
            };

            // Makes sure the Closed cleanup is hooked before the first entry is added.
            DECAL_HookArrowCleanup();
            _DicDecalArrow.Add(decal, arrowInfo);
            VIZCore.DecalManager.Moved += arrowInfo.Moved;
            VIZCore.DecalManager.Rotated += arrowInfo.Rotated;
            VIZCore.DecalManager.Deleted += arrowInfo.Deleted;

            DECAL_WriteLeaderToken(decal, arrowInfo);
        }

        private void DECAL_WriteLeaderToken(Decal decal, DecalArrowInfo arrowInfo)
        {
            if (decal == null || arrowInfo == null || arrowInfo.Style == null)
                return;

            Vector3 target = arrowInfo.TargetPosition;
            decal.Description = ArrowDecalDescription.WithLeader(
                decal.Description,
                target.X, target.Y, target.Z,
                arrowInfo.Style.ArrowColor,
                arrowInfo.Style.ArrowHeadSize,
                arrowInfo.Style.HeadSizeType);
        }

        /// <summary>
        /// Rebuilds a leader arrow from the Description token. It returns true when there is no
        /// token or an arrow already exists, and false when the token cannot be parsed or its
        /// values fail DECAL_CreateArrowStyle.
        /// </summary>
        private bool DECAL_RestoreArrow(Decal decal)
        {
            if (!ArrowDecalDescription.HasLeaderToken(decal.Description))
                return true;

            if (DECAL_HasArrow(decal))
                return true;

            float x, y, z;
            Color color;
            float size;
            DecalArrowHeadSizeType sizeType;
            if (!ArrowDecalDescription.TryParseLeader(decal.Description, out x, out y, out z, out color, out size, out sizeType))
                return false;

            DecalArrowStyle style;
            // Only the range exception thrown by DECAL_CreateArrowStyle is caught, so a stored
            // head size outside the allowed ranges makes the restore fail instead of throwing.
            try
            {
                style = DECAL_CreateArrowStyle(color, size, sizeType);
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }

            DECAL_ConnectArrow(decal, new Vector3(x, y, z), style);
            return true;
        }

        private void DECAL_HookArrowCleanup()
        {
            if (_DecalArrowCleanupHooked || VIZCore == null)
                return;

            _DecalArrowCleanupHooked = true;
            // This lambda is never removed. On Closed it unsubscribes every stored handler and
            // empties the registry, so arrows from the closed session no longer react to decal
            // events.
            VIZCore.DecalManager.Closed += (sender, e) =>
            {
                foreach (DecalArrowInfo arrowInfo in _DicDecalArrow.Values)
                    DECAL_UnhookArrow(arrowInfo);

                _DicDecalArrow.Clear();
            };
        }

        /// <summary>
        /// Moves the arrow by deleting its shapes and building new ones from the stored target and
        /// style, because the shapes are not updated in place.
        /// </summary>
        private void DECAL_UpdateArrow(Decal decal)
        {
            if (VIZCore == null || decal == null)
                return;

            DecalArrowInfo arrowInfo;
            if (!_DicDecalArrow.TryGetValue(decal, out arrowInfo))
                return;

            DECAL_DeleteShapes(arrowInfo.Shapes);
            arrowInfo.Shapes = DECAL_CreateArrow(decal, arrowInfo.TargetPosition, arrowInfo.Style);
        }

        /// <summary>
        /// Deletes only shapes that ZONE_IsShapeAlive still reports as alive. The caller's list is
        /// cleared in place, except when IsFileOpenedSafe fails, which returns before the list is
        /// touched.
        /// </summary>
        private void DECAL_DeleteShapes(List<Shape> shapes)
        {
            if (VIZCore == null || shapes == null || shapes.Count == 0)
                return;

            if (!IsFileOpenedSafe())
                return;

            List<Shape> alive = new List<Shape>(shapes.Count);
            foreach (Shape shape in shapes)
            {
                if (ZONE_IsShapeAlive(shape))
                    alive.Add(shape);
            }

            shapes.Clear();

            if (alive.Count == 0)
                return;

            // Exceptions from DeleteShapes are swallowed, so the caller's cleanup carries on.
            try
            {
                VIZCore.ShapeManager.DeleteShapes(alive);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Allowed values: the size must be greater than 0, a Ratio must be at most 0.5, and the
        /// type must be Ratio or Fixed. For example, Ratio 0.6 throws, Fixed 25 passes, and Ratio 0
        /// throws.
        /// </summary>
        private DecalArrowStyle DECAL_CreateArrowStyle(Color arrowColor, float arrowHeadSize, DecalArrowHeadSizeType arrowHeadSizeType)
        {
            if (arrowHeadSize <= 0)
                throw new ArgumentOutOfRangeException("arrowHeadSize");
            if (arrowHeadSizeType == DecalArrowHeadSizeType.Ratio && arrowHeadSize > 0.5f)
                throw new ArgumentOutOfRangeException("arrowHeadSize");
            if (arrowHeadSizeType != DecalArrowHeadSizeType.Ratio && arrowHeadSizeType != DecalArrowHeadSizeType.Fixed)
                throw new ArgumentOutOfRangeException("arrowHeadSizeType");

            return new GalviTec.NET.Data.DecalArrowStyle(VIZCore, arrowColor, arrowHeadSize, arrowHeadSizeType);
        }

        /// <summary>
        /// Builds one leader line and one two-triangle head mesh, with the tip at snapPosition. It
        /// returns an empty list when the geometry is degenerate, and a partial list if the
        /// ShapeManager returns null for either shape.
        /// </summary>
        private List<Shape> DECAL_CreateArrow(Decal decal, Vector3 snapPosition, DecalArrowStyle arrowStyle)
        {
            List<Shape> shapes = new List<Shape>();
            if (VIZCore == null || decal == null || arrowStyle == null)
                return shapes;

            DecalItem decalData = new DecalItem(VIZCore, decal);
            Vector3 borderPosition = DECAL_GetNearestBorderPosition(decalData, snapPosition);
            Vector3 targetPosition = snapPosition;

            float dx = targetPosition.X - borderPosition.X;
            float dy = targetPosition.Y - borderPosition.Y;
            float dz = targetPosition.Z - borderPosition.Z;
            float length = (float)Math.Sqrt((dx * dx) + (dy * dy) + (dz * dz));
            // A target on the decal border, or within 0.0001 of it, gives no direction, so no
            // arrow is drawn.
            if (length <= 0.0001f)
                return shapes;

            float nx = dx / length;
            float ny = dy / length;
            float nz = dz / length;

            // Build an orthonormal basis around the leader direction. The helper vector switches
            // when the leader approaches the Z axis to avoid a degenerate (zero-length) cross product.
            float lateral0 = 0.0f;
            // The helper axis is (0,0,1) unless |nz| is at least 0.9, in which case it is (0,1,0).
            // For a leader n=(0,0,1), the helper is (0,1,0) and first = n × helper = (-1,0,0).
            float lateral1 = Math.Abs(nz) < 0.9f ? 0.0f : 1.0f;
            float lateral2 = Math.Abs(nz) < 0.9f ? 1.0f : 0.0f;

            float firstX = (ny * lateral2) - (nz * lateral1);
            float firstY = (nz * lateral0) - (nx * lateral2);
            float firstZ = (nx * lateral1) - (ny * lateral0);
            float firstLength = (float)Math.Sqrt((firstX * firstX) + (firstY * firstY) + (firstZ * firstZ));
            if (firstLength <= 0.0001f)
                return shapes;

            firstX /= firstLength;
            firstY /= firstLength;
            firstZ /= firstLength;

            // second = n × first is perpendicular to both. It is normalized again to remove
            // floating-point drift.
            float secondX = (ny * firstZ) - (nz * firstY);
            float secondY = (nz * firstX) - (nx * firstZ);
            float secondZ = (nx * firstY) - (ny * firstX);
            float secondLength = (float)Math.Sqrt((secondX * secondX) + (secondY * secondY) + (secondZ * secondZ));
            if (secondLength <= 0.0001f)
                return shapes;

            secondX /= secondLength;
            secondY /= secondLength;
            secondZ /= secondLength;

            // The head's half-width is 0.55 of its length. For example, a head length of 2 puts
            // the base 2 units back from the tip, with corners 1.1 to each side, giving a head 2.2
            // wide.
            float arrowHeadLength = arrowStyle.GetArrowHeadLength(length);
            float arrowHeadBaseOffset = arrowHeadLength * 0.55f;

            Vector3 arrowHeadBase = new Vector3(
                targetPosition.X - (nx * arrowHeadLength),
                targetPosition.Y - (ny * arrowHeadLength),
                targetPosition.Z - (nz * arrowHeadLength));

            Vector3 arrowBaseFirst = new Vector3(
                arrowHeadBase.X + (firstX * arrowHeadBaseOffset),
                arrowHeadBase.Y + (firstY * arrowHeadBaseOffset),
                arrowHeadBase.Z + (firstZ * arrowHeadBaseOffset));

            Vector3 arrowBaseFirstOpposite = new Vector3(
                arrowHeadBase.X - (firstX * arrowHeadBaseOffset),
                arrowHeadBase.Y - (firstY * arrowHeadBaseOffset),
                arrowHeadBase.Z - (firstZ * arrowHeadBaseOffset));

            Vector3 arrowBaseSecond = new Vector3(
                arrowHeadBase.X + (secondX * arrowHeadBaseOffset),
                arrowHeadBase.Y + (secondY * arrowHeadBaseOffset),
                arrowHeadBase.Z + (secondZ * arrowHeadBaseOffset));

            Vector3 arrowBaseSecondOpposite = new Vector3(
                arrowHeadBase.X - (secondX * arrowHeadBaseOffset),
                arrowHeadBase.Y - (secondY * arrowHeadBaseOffset),
                arrowHeadBase.Z - (secondZ * arrowHeadBaseOffset));

            // Leader line: a straight segment from the border to the arrow head base.
            List<LineSegment3> lineSegments = new List<LineSegment3>();
            // The line stops at the head base, not at the tip, so it does not run through the
            // head.
            lineSegments.Add(new LineSegment3(borderPosition, arrowHeadBase));

            Shape lineShape = VIZCore.ShapeManager.CreateLineSegmentsShape(
                lineSegments,
                3.0f,
                StrokePattern.Solid,
                new Color4(arrowStyle.ArrowColor));
            if (lineShape != null)
            {
                lineShape.Category = DECAL_ARROW_SHAPE_CATEGORY;
                lineShape.IsSelectable = false;
                lineShape.IsHighlightable = false;
                shapes.Add(lineShape);
            }

            // Head mesh: two crossed triangles, each with a reversed back face so the head
            // renders from both sides.
            Color4 coneColor = new Color4(arrowStyle.ArrowColor);
            // Each triangle lies in the plane of n and one side axis, so its face normal is the
            // other axis. The first triangle uses second, and the second triangle uses first.
            Vector3 sideOutFirst = new Vector3(secondX, secondY, secondZ);
            Vector3 sideOutSecond = new Vector3(firstX, firstY, firstZ);
            Vector3 sideInFirst = new Vector3(-sideOutFirst.X, -sideOutFirst.Y, -sideOutFirst.Z);
            Vector3 sideInSecond = new Vector3(-sideOutSecond.X, -sideOutSecond.Y, -sideOutSecond.Z);

            List<ColorMeshVertex> headCommandVertices = new List<ColorMeshVertex>();

            headCommandVertices.Add(new ColorMeshVertex(targetPosition, sideOutFirst, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseFirst, sideOutFirst, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseFirstOpposite, sideOutFirst, coneColor));
            // Back face: the same three points with the base corners swapped, which reverses the
            // winding, and with the normal negated.
            headCommandVertices.Add(new ColorMeshVertex(targetPosition, sideInFirst, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseFirstOpposite, sideInFirst, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseFirst, sideInFirst, coneColor));

            headCommandVertices.Add(new ColorMeshVertex(targetPosition, sideOutSecond, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseSecond, sideOutSecond, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseSecondOpposite, sideOutSecond, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(targetPosition, sideInSecond, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseSecondOpposite, sideInSecond, coneColor));
            headCommandVertices.Add(new ColorMeshVertex(arrowBaseSecond, sideInSecond, coneColor));

            // Sequential indices 0 to 11 form four triangles of three vertices each: a front and a
            // back face for each crossed triangle.
            List<ushort> headIndices = new List<ushort>();
            headIndices.Add(0); headIndices.Add(1); headIndices.Add(2);
            headIndices.Add(3); headIndices.Add(4); headIndices.Add(5);
            headIndices.Add(6); headIndices.Add(7); headIndices.Add(8);
            headIndices.Add(9); headIndices.Add(10); headIndices.Add(11);

            MeshPrimitiveShape headPrimitive = new MeshPrimitiveShape(headCommandVertices, headIndices);
            TriangleMesh<ColorMeshVertex> headMesh = headPrimitive.GenerateTriangleMesh();
            Shape headMeshShape = VIZCore.ShapeManager.CreateMeshShape(headMesh);
            if (headMeshShape != null)
            {
                headMeshShape.Category = DECAL_ARROW_SHAPE_CATEGORY;
                headMeshShape.IsSelectable = false;
                headMeshShape.IsHighlightable = false;
                shapes.Add(headMeshShape);
            }

            return shapes;
        }

        /// <summary>
        /// Projects the target into the decal's rotated 2D frame, clamps it to the decal rectangle,
        /// and pushes points inside the rectangle out to the nearest edge. It returns the center
        /// when the normal, up or right axis has near-zero length.
        /// </summary>
        private Vector3 DECAL_GetNearestBorderPosition(DecalItem decal, Vector3 target)
        {
            Vector3 center = decal.Position.ToVector3();
            Vector3 normal = decal.Normal.ToVector3();
            Vector3 upDirection = decal.UpDirection.ToVector3();

            float normalLength = (float)Math.Sqrt((normal.X * normal.X) + (normal.Y * normal.Y) + (normal.Z * normal.Z));
            float upLength = (float)Math.Sqrt((upDirection.X * upDirection.X) + (upDirection.Y * upDirection.Y) + (upDirection.Z * upDirection.Z));
            if (normalLength <= 0.0001f || upLength <= 0.0001f)
                return center;

            normal = new Vector3(normal.X / normalLength, normal.Y / normalLength, normal.Z / normalLength);
            upDirection = new Vector3(upDirection.X / upLength, upDirection.Y / upLength, upDirection.Z / upLength);
            // Right = up × normal, normalized.
            Vector3 rightDirection = new Vector3(
                (upDirection.Y * normal.Z) - (upDirection.Z * normal.Y),
                (upDirection.Z * normal.X) - (upDirection.X * normal.Z),
                (upDirection.X * normal.Y) - (upDirection.Y * normal.X));
            float rightLength = (float)Math.Sqrt((rightDirection.X * rightDirection.X) + (rightDirection.Y * rightDirection.Y) + (rightDirection.Z * rightDirection.Z));
            if (rightLength <= 0.0001f)
                return center;

            rightDirection = new Vector3(rightDirection.X / rightLength, rightDirection.Y / rightLength, rightDirection.Z / rightLength);

            // Rotate the in-plane axes by the decal's own rotation angle.
            float rotation = decal.RotationAngle * 3.1415927f / 180f;
            float cos = (float)Math.Cos(rotation);
            float sin = (float)Math.Sin(rotation);
            // Rotates the right and up axes within the decal plane by the same angle, so they stay
            // perpendicular.
            Vector3 rotatedRight = new Vector3(
                (rightDirection.X * cos) + (upDirection.X * sin),
                (rightDirection.Y * cos) + (upDirection.Y * sin),
                (rightDirection.Z * cos) + (upDirection.Z * sin));
            Vector3 rotatedUp = new Vector3(
                (upDirection.X * cos) - (rightDirection.X * sin),
                (upDirection.Y * cos) - (rightDirection.Y * sin),
                (upDirection.Z * cos) - (rightDirection.Z * sin));

            Vector3 delta = new Vector3(target.X - center.X, target.Y - center.Y, target.Z - center.Z);
            // Dot products give in-plane coordinates; any offset along the normal is dropped.
            float localX = (delta.X * rotatedRight.X) + (delta.Y * rotatedRight.Y) + (delta.Z * rotatedRight.Z);
            float localY = (delta.X * rotatedUp.X) + (delta.Y * rotatedUp.Y) + (delta.Z * rotatedUp.Z);

            float halfWidth = decal.Width * 0.5f;
            float halfHeight = decal.Height * 0.5f;
            // A point outside the rectangle clamps to the closest point on it. For example, with
            // width 4 and height 2, local (5, 0.5) becomes (2, 0.5) on the right edge.
            float borderX = Math.Max(-halfWidth, Math.Min(halfWidth, localX));
            float borderY = Math.Max(-halfHeight, Math.Min(halfHeight, localY));

            // A point strictly inside moves to its nearest edge, with ties going left, then right,
            // then bottom, then top. For example, at (1.5, 0.2) with width 4 and height 2, the
            // distances are 3.5, 0.5, 1.2 and 0.8, so the point becomes (2, 0.2).
            if (Math.Abs(borderX) < halfWidth && Math.Abs(borderY) < halfHeight)
            {
                float leftDistance = borderX + halfWidth;
                float rightDistance = halfWidth - borderX;
                float bottomDistance = borderY + halfHeight;
                float topDistance = halfHeight - borderY;
                float minDistance = Math.Min(Math.Min(leftDistance, rightDistance), Math.Min(bottomDistance, topDistance));

                if (minDistance == leftDistance)
                    borderX = -halfWidth;
                else if (minDistance == rightDistance)
                    borderX = halfWidth;
                else if (minDistance == bottomDistance)
                    borderY = -halfHeight;
                else
                    borderY = halfHeight;
            }

            // Maps the 2D border point back to world space using the rotated axes.
            return new Vector3(
                center.X + (rotatedRight.X * borderX) + (rotatedUp.X * borderY),
                center.Y + (rotatedRight.Y * borderX) + (rotatedUp.Y * borderY),
                center.Z + (rotatedRight.Z * borderX) + (rotatedUp.Z * borderY));
        }

        /// <summary>
        /// Renders the arrow bitmap, which also yields the decal's width and height, and creates an
        /// image decal from it. The bitmap is disposed once CreateImageDecal returns. Returns null
        /// when there is no core or creation fails.
        /// </summary>
        internal Decal ARROWDECAL_Create(ArrowDecalStyle style, float length, Vector3 position, Vector3 normal, Vector3 upDirection)
        {
            if (VIZCore == null)
                return null;

            float width, height;
            Decal decal;
            using (Bitmap bitmap = GalviTec.NET.Utility.ArrowDecalRenderer.Render(style, length, out width, out height))
            {
                decal = VIZCore.DecalManager.CreateImageDecal(bitmap, width, height, position, normal, upDirection);
            }

            if (decal == null)
                return null;

            // The style is cloned, so later edits to the caller's object do not reach the
            // registry.
            ARROWDECAL_Register(decal, style.Clone(), length);
            return decal;
        }

        /// <summary>
        /// A null length keeps the current length, and a null style keeps the registered style
        /// instance. The decal's image is replaced and the entry and token are rewritten. Returns
        /// false for a decal that is not registered.
        /// </summary>
        internal bool ARROWDECAL_Rerender(Decal decal, float? length, ArrowDecalStyle style)
        {
            if (VIZCore == null || decal == null)
                return false;

            ArrowDecalEntry entry;
            if (!_DicArrowDecal.TryGetValue(decal, out entry))
                return false;

            ArrowDecalStyle renderStyle = style != null ? style.Clone() : entry.Style;
            float renderLength = length.HasValue ? length.Value : ARROWDECAL_GetLength(decal);

            float width, height;
            using (Bitmap bitmap = GalviTec.NET.Utility.ArrowDecalRenderer.Render(renderStyle, renderLength, out width, out height))
            {
                decal.SetImage(bitmap, width, height);
            }

            ARROWDECAL_Register(decal, renderStyle, renderLength);
            return true;
        }

        /// <summary>
        /// Returns 0 for a null or unregistered decal. Otherwise it returns the stored length, or
        /// the decal's width when the stored length is 0 or less.
        /// </summary>
        internal float ARROWDECAL_GetLength(Decal decal)
        {
            if (decal == null)
                return 0.0f;

            ArrowDecalEntry entry;
            if (!_DicArrowDecal.TryGetValue(decal, out entry))
                return 0.0f;

            return entry.Length > 0.0f ? entry.Length : decal.Width;
        }

        internal bool ARROWDECAL_Is(Decal decal)
        {
            if (decal == null)
                return false;

            return _DicArrowDecal.ContainsKey(decal);
        }

        internal ArrowDecalStyle ARROWDECAL_GetStyle(Decal decal)
        {
            if (decal == null)
                return null;

            ArrowDecalEntry entry;
            if (!_DicArrowDecal.TryGetValue(decal, out entry))
                return null;

            // Hand back a copy so the caller cannot mutate the registry out from under it.
            return entry.Style.Clone();
        }

        /// <summary>
        /// Removes the registry entry and writes a null style with length 0 into the Description.
        /// The decal and its image stay as they are.
        /// </summary>
        internal bool ARROWDECAL_Unregister(Decal decal)
        {
            if (decal == null)
                return false;

            if (!_DicArrowDecal.Remove(decal))
                return false;

            decal.Description = ArrowDecalDescription.WithStyle(decal.Description, null, 0.0f);
            return true;
        }

        /// <summary>
        /// Rebuilds both registries from Description tokens, for example after decals are loaded.
        /// Leader arrows are restored for any decal type; arrow registration is limited to image
        /// decals whose token parses. Failures are skipped silently.
        /// </summary>
        internal void ARROWDECAL_Restore(IReadOnlyList<Decal> decals)
        {
            if (VIZCore == null || decals == null)
                return;

            foreach (Decal decal in decals)
            {
                if (decal == null)
                    continue;

                DECAL_RestoreArrow(decal);

                if (decal.Type != GalviTec.Markup.DecalType.Image)
                    continue;

                if (!ArrowDecalDescription.HasArrowToken(decal.Description))
                    continue;

                ArrowDecalStyle style;
                float length;
                if (!ArrowDecalDescription.TryParse(decal.Description, out style, out length))
                    continue;

                ARROWDECAL_HookCleanup();
                // The indexer overwrites any existing entry. Unlike ARROWDECAL_Register, this does
                // not rewrite the Description, which already holds the token.
                _DicArrowDecal[decal] = new ArrowDecalEntry { Style = style, Length = length };
            }
        }

        /// <summary>
        /// Overwrites the entry and rewrites the style token. Callers pass a style the registry may
        /// keep, either a clone or the one it already holds.
        /// </summary>
        private void ARROWDECAL_Register(Decal decal, ArrowDecalStyle style, float length)
        {
            ARROWDECAL_HookCleanup();

            ArrowDecalEntry entry = new ArrowDecalEntry();
            entry.Style = style;
            entry.Length = length;
            _DicArrowDecal[decal] = entry;

            // Persist the style as a description token.
            decal.Description = ArrowDecalDescription.WithStyle(decal.Description, style, length);
        }
    }
}
