/*
 * Wraps a Core viewer instance with render-lock bookkeeping, guarded state checks, JSON export and
 * import of animations, and helpers that read and set node colors and alpha. Access to a Core can
 * be suppressed through a static per-Core table, and every guarded method checks that table before
 * touching the Core. BeginUpdate/EndUpdate and EnableRender each lock the Core's render views.
 * Update and Render stay silent while either lock flag is set. Animation import first rebuilds
 * every group tree, then creates actions, so links between groups can be resolved by slash-joined
 * path. Custom colors backed up for override are cached per Core and keyed by entity and index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HC4 = GalviTec.NET.Data.Color4n;

namespace GalviTec.NET.Interop
{
    public partial class VIZCoreBase
    {
        #region properties

        /// <summary>
        /// Every other member reads this; when it is null, most methods return early, and
        /// IsCoreAccessSuppressed reports true.
        /// </summary>
        internal Core VIZCore { get; set; }

        // RenderLock 이 실제로 걸려 있는지(depth > 0).
        internal bool IsRenderLockHeld { get { return _RenderLockDepth > 0; } }
        /// <summary>
        /// Set while EnableRender(false) is in effect; Update and Render do nothing while it is
        /// true.
        /// </summary>
        private bool InternalLock { get; set; }
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; it is a flag, not a count, so nested
        /// BeginUpdate calls are not tracked here.
        /// </summary>
        private bool ExternalLock { get; set; }

        /// <summary>
        /// Looked up again on each read, so every VIZCoreBase wrapping the same Core shares one
        /// tally.
        /// </summary>
        internal LockTally Tally
        {
            get { return GetLockTally(VIZCore); }
        }

        #endregion

        #region constructors
        public VIZCoreBase()
        {
        }

        public VIZCoreBase(Core vizcore)
        {
            VIZCore = vizcore;
        }

        #endregion

        #region methods

        /// <summary>
        /// Marks the Core as off-limits; only the entry's presence matters, not its value, so
        /// calling this twice has the same effect as once.
        /// </summary>
        internal static void SuppressCoreAccess(Core core)
        {
            if (core == null) return;
            SuppressedCores.GetValue(core, _ => new object());
        }

        /// <summary>
        /// Removing the entry lifts the suppression for every wrapper of this Core at once.
        /// </summary>
        internal static void ResumeCoreAccess(Core core)
        {
            if (core == null) return;
            SuppressedCores.Remove(core);
        }

        internal static LockTally GetLockTally(Core core)
        {
            // A null Core gets a fresh, unshared tally, so changes made to it are simply lost.
            if (core == null) return new LockTally();
            return LockTallies.GetValue(core, _ => new LockTally());
        }

        internal bool IsCoreAccessSuppressed()
        {
            // A missing Core counts as suppressed, so the guarded methods below fall back to their
            // "not ready" answer.
            if (VIZCore == null) return true;
            object value;
            return SuppressedCores.TryGetValue(VIZCore, out value);
        }

        /// <summary>
        /// Returns false rather than throwing when the Core is suppressed or when reading
        /// IsFileOpened hits a null inside the Core.
        /// </summary>
        internal bool IsFileOpenedSafe()
        {
            if (IsCoreAccessSuppressed()) return false;
            try
            {
                return VIZCore.IsFileOpened;
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }

        /// <summary>
        /// Walks ViewManager, ActiveView and Camera one step at a time, returning false at the
        /// first null; it needs an opened file first.
        /// </summary>
        internal bool IsCameraReadySafe()
        {
            if (!IsFileOpenedSafe()) return false;
            try
            {
                if (VIZCore.ViewManager == null) return false;
                if (VIZCore.ViewManager.ActiveView == null) return false;
                return VIZCore.ViewManager.ActiveView.Camera != null;
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }

        internal const int OBJECT3D_GEOMETRY_PROPERTY_FEATURE_EDGE_NODE_LIMIT = 4096;
        private const int OBJECT3D_GEOMETRY_PROPERTY_FEATURE_EDGE_TRIANGLE_LIMIT = 200000;

        private const double _PIPE_JOIN_TURN_LIMIT_DEG = 75.0;
        private const double _PIPE_JOIN_RADIUS_RATIO = 0.5;

        internal const int OBJECT3D_GEOMETRY_PROPERTY_AXIS_BAND_LIMIT = 50;

        internal const int NODE_STATUS_MAGIC = 1398299222;
        internal const int NODE_STATUS_VERSION = 2;
        private const int NODE_STATUS_HEADER_FIXED = 32;

        private const int REGEX_LENGTH_FALLBACK = 350000;
        private const int REGEX_SINGLE_MAX_CORES = 4;
        private const int BULK_CHUNK_MIN_NODES = 4096;

        #endregion

        #region private methods
        /// <summary>
        /// Number of render-view locks this instance actually took in BeginUpdate and has not yet
        /// released.
        /// </summary>
        private int _RenderLockDepth = 0;
        /// <summary>
        /// True only when EnableRender(false) itself called LockRenderViews, so re-enabling unlocks
        /// only a lock it owns.
        /// </summary>
        private bool _InternalLockHeld;
        #endregion

        internal void BeginUpdate()
        {
            if (VIZCore == null) return;

            // The flag is set before the suppression check, so Update and Render stay blocked even
            // when no Core lock was taken.
            ExternalLock = true;
            if (IsCoreAccessSuppressed()) return;
            VIZCore.ViewManager.LockRenderViews();
            // Depth and the shared tally's UpdateDebt move together; after two calls the depth is
            // 2 and the debt has grown by 2.
            _RenderLockDepth++;
            this.Tally.UpdateDebt++;
        }

        internal void EndUpdate()
        {
            if (VIZCore == null) return;

            // Cleared on every call, so after two BeginUpdate calls a single EndUpdate already
            // unblocks Update and Render while the depth is still 1.
            ExternalLock = false;
            // BeginUpdate 가 Core 락을 실제로 잡지 않은 상태에는 풀 것이 없다.
            if (_RenderLockDepth == 0) return;

            // While suppressed, the Core is not called: all held depth is dropped at once and
            // removed from the debt, e.g. depth 3 lowers UpdateDebt by 3.
            if (IsCoreAccessSuppressed())
            {
                this.Tally.UpdateDebt -= _RenderLockDepth;
                _RenderLockDepth = 0;
                return;
            }

            // A normal release undoes one lock per call, matching one BeginUpdate.
            _RenderLockDepth--;
            this.Tally.UpdateDebt--;
            VIZCore.ViewManager.UnlockRenderViews();

            // The views are already unlocked at this point; the section and scene-tree refresh
            // runs only when a file is open.
            if (!IsFileOpenedSafe()) return;

            VIZCore.SectionManager.UpdateRenderingSpace();
            VIZCore.SceneTree.Render();
        }

        /// <summary>
        /// Skips the refresh entirely while either lock flag is set or no file is open, so callers
        /// inside a BeginUpdate block cost nothing here.
        /// </summary>
        internal void Update()
        {
            if (VIZCore == null) return;
            if (InternalLock) return;
            if (ExternalLock) return;
            if (!IsFileOpenedSafe()) return;

            VIZCore.SectionManager.UpdateRenderingSpace();
            VIZCore.ViewManager.RenderViews();
            VIZCore.SceneTree.Render();
        }

        /// <summary>
        /// Same guarded refresh as Update: rendering space, then the views, then the scene tree.
        /// </summary>
        internal void Render()
        {
            if (VIZCore == null) return;
            if (InternalLock) return;
            if (ExternalLock) return;
            if (!IsFileOpenedSafe()) return;

            VIZCore.SectionManager.UpdateRenderingSpace();
            VIZCore.ViewManager.RenderViews();
            VIZCore.SceneTree.Render();
        }

        /// <summary>
        /// Disabling twice is a no-op, and enabling when not disabled is also a no-op, so calls
        /// need not be balanced.
        /// </summary>
        internal void EnableRender(bool enable)
        {
            if (!enable)
            {
                if (InternalLock) return;
                InternalLock = true;
                // Under an outer BeginUpdate the views are already locked, so no second lock is
                // taken and only the flag is set.
                if (!ExternalLock)
                {
                    VIZCore.ViewManager.LockRenderViews();
                    _InternalLockHeld = true;
                }
            }
            else
            {
                if (!InternalLock) return;
                InternalLock = false;
                // Only a lock taken here is released, and then Render runs; Render still returns
                // early if ExternalLock is set.
                if (_InternalLockHeld)
                {
                    _InternalLockHeld = false;
                    VIZCore.ViewManager.UnlockRenderViews();
                    Render();
                }
            }

        }
        internal void ShowWaitCursor(bool visible)
        {
        }

        /// <summary>
        /// Sends a synthetic Escape key-down to the active view, the same path a user keypress
        /// would take.
        /// </summary>
        internal void CommandOut()
        {
            if (VIZCore == null) return;
            VIZCore.ViewManager.ActiveView.OnKeyDown(new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// Returns a fixed subfolder under the user temp path and creates it on first use, so
        /// callers can write into it directly.
        /// </summary>
        internal string GetTemporaryDirectory()
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "JALRIREL");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Writes every valid animation to one JSON file, overwriting any existing file at
        /// filePath.
        /// </summary>
        internal void ANIMATION_ExportJson(IEnumerable<Animation> animations, string filePath)
        {
            var file = new AnimationJsonFile();

            foreach (var animation in animations)
            {
                // Null or invalid animations are left out, so the file may hold fewer entries than
                // were passed in.
                if (animation == null || !animation.IsValid)
                    continue;

                var anim = new AnimationJsonItem();
                anim.Name = animation.Name;
                anim.DurationSeconds = animation.Duration.TotalSeconds;
                anim.StepIntervalMs = animation.StepInterval.TotalMilliseconds;

                // The path map is built over the whole group tree before any action is converted,
                // so Link and Wire actions can name a group that comes later in order.
                var pathMap = new Dictionary<AnimationGroup, string>();
                BuildGroupPathMap(animation.Groups, "", pathMap);

                foreach (var group in animation.Groups)
                {
                    if (!group.IsValid) continue;
                    anim.Groups.Add(BuildJsonGroup(group, pathMap));
                }

                file.Animations.Add(anim);
            }

            WriteJsonFile(file, filePath);
        }

        /// <summary>
        /// Depth-first walk assigning slash-joined names, e.g. group "B" under "A" gets "A/B";
        /// invalid groups and their subtrees get no path.
        /// </summary>
        private static void BuildGroupPathMap(IEnumerable<AnimationGroup> groups, string parentPath,
            Dictionary<AnimationGroup, string> pathMap)
        {
            foreach (var group in groups)
            {
                if (!group.IsValid) continue;
                // Sibling groups with the same name get the same path; on import, the first group
                // created under that path wins.
                string path = parentPath.Length == 0 ? group.Name : parentPath + "/" + group.Name;
                pathMap[group] = path;
                BuildGroupPathMap(group.Groups, path, pathMap);
            }
        }

        /// <summary>
        /// Converts one group and its subtree; each list stays null until it gets a first item, and
        /// the importer treats null lists as empty.
        /// </summary>
        private AnimationJsonGroup BuildJsonGroup(AnimationGroup group, Dictionary<AnimationGroup, string> pathMap)
        {
            var jg = new AnimationJsonGroup();
            jg.Name = group.Name;

            foreach (var node in group.Nodes)
            {
                if (!node.IsValid) continue;
                if (jg.Nodes == null) jg.Nodes = new List<AnimationJsonNode>();
                jg.Nodes.Add(new AnimationJsonNode
                {
                    EntityId = node.EntityID,
                    Index = node.Index,
                    Name = node.Name
                });
            }

            // Actions that BuildJsonAction cannot convert come back null and are dropped.
            foreach (var action in group.Actions)
            {
                if (!action.IsValid) continue;
                var jAct = BuildJsonAction(action, pathMap);
                if (jAct != null)
                {
                    if (jg.Actions == null) jg.Actions = new List<AnimationJsonAction>();
                    jg.Actions.Add(jAct);
                }
            }

            foreach (var child in group.Groups)
            {
                if (!child.IsValid) continue;
                if (jg.Groups == null) jg.Groups = new List<AnimationJsonGroup>();
                jg.Groups.Add(BuildJsonGroup(child, pathMap));
            }

            return jg;
        }

        /// <summary>
        /// Maps each known action type to a record tagged by Type; ImportActions switches on the
        /// same strings, so the two must change together.
        /// </summary>
        private AnimationJsonAction BuildJsonAction(AnimationActionBase action, Dictionary<AnimationGroup, string> pathMap)
        {
            switch (action)
            {
                // Direction is stored as three floats along with its coordinate system name.
                case AnimationTranslationAction t:
                    return new AnimationJsonAction
                    {
                        Type = "Translation",
                        TimepointSeconds = t.Timepoint.TotalSeconds,
                        DurationSeconds = t.Duration.TotalSeconds,
                        Direction = new[] { t.Direction.X, t.Direction.Y, t.Direction.Z },
                        DirectionCoord = CoordToString(t.DirectionCoordinateSystem),
                        Distance = t.Distance
                    };
                // Angle is stored in radians, and center and axis each carry their own coordinate
                // system.
                case AnimationRotationAction r:
                    return new AnimationJsonAction
                    {
                        Type = "Rotation",
                        TimepointSeconds = r.Timepoint.TotalSeconds,
                        DurationSeconds = r.Duration.TotalSeconds,
                        Center = new[] { r.Center.X, r.Center.Y, r.Center.Z },
                        CenterCoord = CoordToString(r.CenterCoordinateSystem),
                        Axis = new[] { r.Axis.X, r.Axis.Y, r.Axis.Z },
                        AxisCoord = CoordToString(r.AxisCoordinateSystem),
                        AngleRadian = r.Angle
                    };
                // Visibility records only the timepoint; no duration is written.
                case AnimationVisibilityAction v:
                    return new AnimationJsonAction
                    {
                        Type = "Visibility",
                        TimepointSeconds = v.Timepoint.TotalSeconds,
                        IsVisible = v.IsVisible
                    };
                // A missing color becomes a null array, which the importer turns back into a null
                // Color4.
                case AnimationColorAlphaAction c:
                    return new AnimationJsonAction
                    {
                        Type = "ColorAlpha",
                        TimepointSeconds = c.Timepoint.TotalSeconds,
                        ColorAlpha = c.ColorAlpha.HasValue
                            ? new[] { c.ColorAlpha.Value.R, c.ColorAlpha.Value.G, c.ColorAlpha.Value.B, c.ColorAlpha.Value.A }
                            : null
                    };
                // The target is written as a path; a linked group that is missing from the map,
                // such as an invalid one, is written as null.
                case AnimationLinkAction lnk:
                    return new AnimationJsonAction
                    {
                        Type = "Link",
                        TimepointSeconds = lnk.Timepoint.TotalSeconds,
                        DurationSeconds = lnk.Duration.TotalSeconds,
                        TargetGroupPath = lnk.LinkedGroup != null && pathMap.ContainsKey(lnk.LinkedGroup)
                            ? pathMap[lnk.LinkedGroup] : null
                    };
                // Each wire segment is flattened to six floats: start x, y, z, then end x, y, z.
                case AnimationWireAction w:
                    var jw = new AnimationJsonAction
                    {
                        Type = "Wire",
                        TimepointSeconds = w.Timepoint.TotalSeconds,
                        DurationSeconds = w.Duration.TotalSeconds,
                        TargetGroupPath = w.WiredGroup != null && pathMap.ContainsKey(w.WiredGroup)
                            ? pathMap[w.WiredGroup] : null
                    };
                    foreach (var wire in w.Wires)
                    {
                        if (jw.Wires == null) jw.Wires = new List<float[]>();
                        jw.Wires.Add(new[] { wire.Item1.X, wire.Item1.Y, wire.Item1.Z, wire.Item2.X, wire.Item2.Y, wire.Item2.Z });
                    }
                    return jw;
            }
            // Any other action type has no JSON form and is skipped by the caller.
            return null;
        }

        /// <summary>
        /// Returns the number of animations created and counts, through skippedNodeCount, nodes
        /// that could not be matched or added; a missing or empty file returns 0.
        /// </summary>
        internal int ANIMATION_ImportJson(string filePath, Func<string, Animation> createAnimation,
            out int skippedNodeCount)
        {
            skippedNodeCount = 0;
            var file = ReadJsonFile(filePath);
            if (file == null || file.Animations == null || file.Animations.Count == 0)
                return 0;

            int created = 0;

            // The active animation is set aside and reactivated in the finally block, so a failure
            // part-way still restores it.
            var previousAnimation = VIZCore.AnimationManager.ActiveAnimation;
            previousAnimation?.Deactivate();

            // Views stay locked for the whole import and are unlocked and rendered once at the
            // end, even if an exception escapes.
            VIZCore.ViewManager.LockRenderViews();
            try
            {
                foreach (var jsonAnim in file.Animations)
                {
                    // The caller decides how an animation is created; returning null skips that
                    // entry without counting it.
                    var animation = createAnimation(jsonAnim.Name);
                    if (animation == null) continue;

                    // Non-positive values fall back to defaults, e.g. a StepIntervalMs of 0
                    // becomes 20 ms and a DurationSeconds of -1 becomes 1 s.
                    animation.StepInterval = TimeSpan.FromMilliseconds(
                        jsonAnim.StepIntervalMs > 0 ? jsonAnim.StepIntervalMs : 20);
                    animation.Duration = TimeSpan.FromSeconds(
                        jsonAnim.DurationSeconds > 0 ? jsonAnim.DurationSeconds : 1);
                    // The new animation is active while its groups and actions are created and is
                    // deactivated again right after.
                    animation.Activate();

                    // Paths are collected for the whole animation before any action is made, so a
                    // Link or Wire can point at a group built later.
                    var pathMap = new Dictionary<string, AnimationGroup>();
                    var pendingGroups = new List<Tuple<AnimationJsonGroup, AnimationGroup>>();

                    if (jsonAnim.Groups != null)
                        foreach (var jsonGroup in jsonAnim.Groups)
                            ImportGroupTree(animation, null, jsonGroup, "", pathMap, pendingGroups, ref skippedNodeCount);

                    // Second pass: actions are created only after every group exists, in the same
                    // depth-first order the groups were built.
                    foreach (var pair in pendingGroups)
                        ImportActions(pair.Item1, pair.Item2, pathMap);

                    animation.Deactivate();
                    created++;
                }
            }
            finally
            {
                // The previous animation is restored only if it is still valid.
                if (previousAnimation != null && previousAnimation.IsValid)
                    previousAnimation.Activate();
                VIZCore.ViewManager.UnlockRenderViews();
                VIZCore.ViewManager.RenderViews();
            }

            return created;
        }

        /// <summary>
        /// Rebuilds one JSON group and its subtree depth-first, recording its path and the pair of
        /// JSON record and new group for the action pass.
        /// </summary>
        private void ImportGroupTree(Animation animation, AnimationGroup parent, AnimationJsonGroup jsonGroup,
            string parentPath, Dictionary<string, AnimationGroup> pathMap,
            List<Tuple<AnimationJsonGroup, AnimationGroup>> created, ref int skippedNodeCount)
        {
            // Top-level groups belong to the animation, nested ones to their parent group; a
            // failed creation drops the whole subtree.
            var group = parent == null
                ? animation.CreateGroup(jsonGroup.Name)
                : parent.CreateGroup(jsonGroup.Name);
            if (group == null) return;

            string path = parentPath.Length == 0 ? jsonGroup.Name : parentPath + "/" + jsonGroup.Name;
            // The first group to claim a path keeps it, so a later duplicate name cannot redirect
            // existing links.
            if (!pathMap.ContainsKey(path))
                pathMap.Add(path, group);

            created.Add(Tuple.Create(jsonGroup, group));

            if (jsonGroup.Nodes != null && jsonGroup.Nodes.Count > 0)
            {
                var nodesToAdd = new List<Node>();
                foreach (var jsonNode in jsonGroup.Nodes)
                {
                    // entity/instance 인덱스로 Core 에서 노드를 되찾는다.
                    // 씬트리가 바뀌어 노드를 찾지 못하면 건너뛰고 개수만 집계해
                    // 호출부에 알려준다.
                    var node = VIZCore.Scene.Query(jsonNode.EntityId, jsonNode.Index);
                    // Nodes that no longer resolve are counted as skipped instead of failing the
                    // import.
                    if (node == null || !node.IsValid)
                    {
                        skippedNodeCount++;
                        continue;
                    }
                    // A stored name must match the node found now; this rejects an index that
                    // points at a different node after the scene changed, while an empty name
                    // skips the check.
                    if (!string.IsNullOrEmpty(jsonNode.Name) && node.Name != jsonNode.Name)
                    {
                        skippedNodeCount++;
                        continue;
                    }
                    nodesToAdd.Add(node);
                }

                // Nodes are added in one batch; if AddNodes reports failure, every node in that
                // batch is counted as skipped.
                if (nodesToAdd.Count > 0 && !group.AddNodes(nodesToAdd))
                    skippedNodeCount += nodesToAdd.Count;
            }

            if (jsonGroup.Groups != null)
                foreach (var childGroup in jsonGroup.Groups)
                    ImportGroupTree(animation, group, childGroup, path, pathMap, created, ref skippedNodeCount);
        }

        /// <summary>
        /// Turns JSON action records into actions on an already created group; records with an
        /// unknown Type are ignored.
        /// </summary>
        private void ImportActions(AnimationJsonGroup jsonGroup, AnimationGroup group,
            Dictionary<string, AnimationGroup> pathMap)
        {
            if (jsonGroup.Actions == null) return;

            foreach (var jsonAct in jsonGroup.Actions)
            {
                // Duration is read for every record but only passed to Translation, Rotation, Link
                // and Wire.
                var timepoint = TimeSpan.FromSeconds(jsonAct.TimepointSeconds);
                var duration = TimeSpan.FromSeconds(jsonAct.DurationSeconds);

                switch (jsonAct.Type)
                {
                    case "Translation":
                        // Fewer than three direction values skips this record; continue moves on
                        // to the next action, not out of the switch.
                        if (jsonAct.Direction == null || jsonAct.Direction.Length < 3) continue;
                        var trAct = group.CreateTranslationAction(timepoint, duration,
                            new Vector3(jsonAct.Direction[0], jsonAct.Direction[1], jsonAct.Direction[2]),
                            jsonAct.Distance);
                        if (trAct != null)
                            trAct.DirectionCoordinateSystem = CoordFromString(jsonAct.DirectionCoord);
                        break;

                    case "Rotation":
                        // Both center and axis need at least three values, or the record is
                        // skipped.
                        if (jsonAct.Center == null || jsonAct.Center.Length < 3 ||
                            jsonAct.Axis == null || jsonAct.Axis.Length < 3) continue;
                        var roAct = group.CreateRotationAction(timepoint, duration,
                            new Vector3(jsonAct.Center[0], jsonAct.Center[1], jsonAct.Center[2]),
                            new Vector3(jsonAct.Axis[0], jsonAct.Axis[1], jsonAct.Axis[2]),
                            jsonAct.AngleRadian);
                        if (roAct != null)
                        {
                            roAct.CenterCoordinateSystem = CoordFromString(jsonAct.CenterCoord);
                            roAct.AxisCoordinateSystem = CoordFromString(jsonAct.AxisCoord);
                        }
                        break;

                    case "Visibility":
                        group.CreateVisibilityAction(timepoint, jsonAct.IsVisible);
                        break;

                    // Fewer than four color values yields a null color, which is passed to the
                    // group as is.
                    case "ColorAlpha":
                        Color4? ca = null;
                        if (jsonAct.ColorAlpha != null && jsonAct.ColorAlpha.Length >= 4)
                            ca = new Color4(jsonAct.ColorAlpha[0], jsonAct.ColorAlpha[1],
                                jsonAct.ColorAlpha[2], jsonAct.ColorAlpha[3]);
                        group.CreateColorAlphaAction(timepoint, ca);
                        break;

                    // An empty or unknown target path resolves to null and is passed on as the
                    // linked group.
                    case "Link":
                        var linkedGroup = ResolveGroupPath(jsonAct.TargetGroupPath, pathMap);
                        group.CreateLinkAction(timepoint, duration, linkedGroup);
                        break;

                    case "Wire":
                        var wiredGroup = ResolveGroupPath(jsonAct.TargetGroupPath, pathMap);
                        var wAct = group.CreateWireAction(timepoint, duration, wiredGroup);
                        if (wAct != null && jsonAct.Wires != null)
                        {
                            foreach (var wire in jsonAct.Wires)
                            {
                                // Only entries with at least six values become wires; shorter or
                                // null entries are skipped one by one.
                                if (wire != null && wire.Length >= 6)
                                    wAct.AddWire(
                                        new Vector3(wire[0], wire[1], wire[2]),
                                        new Vector3(wire[3], wire[4], wire[5]));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null for an empty path or one not built in this animation.
        /// </summary>
        private static AnimationGroup ResolveGroupPath(string path, Dictionary<string, AnimationGroup> pathMap)
        {
            if (string.IsNullOrEmpty(path)) return null;
            pathMap.TryGetValue(path, out var group);
            return group;
        }

        /// <summary>
        /// Anything other than World is written as "Local".
        /// </summary>
        private static string CoordToString(AnimationCoordinateSystem coord)
        {
            switch (coord)
            {
                case AnimationCoordinateSystem.World: return "World";
                default: return "Local";
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive, so any other text, including null, reads back as
        /// Local.
        /// </summary>
        private static AnimationCoordinateSystem CoordFromString(string coord)
        {
            if (coord == "World") return AnimationCoordinateSystem.World;
            return AnimationCoordinateSystem.Local;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file; the output is UTF-8 JSON indented by two
        /// spaces.
        /// </summary>
        private static void WriteJsonFile(AnimationJsonFile file, string filePath)
        {
            var serializer = new DataContractJsonSerializer(typeof(AnimationJsonFile));
            // The writer owns the stream, so disposing the writer also closes the file.
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            using (var writer = JsonReaderWriterFactory.CreateJsonWriter(
                stream, System.Text.Encoding.UTF8, ownsStream: true, indent: true, indentChars: "  "))
            {
                serializer.WriteObject(writer, file);
                writer.Flush();
            }
        }

        /// <summary>
        /// A missing file returns null instead of throwing; malformed content still throws from the
        /// serializer.
        /// </summary>
        private static AnimationJsonFile ReadJsonFile(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
                return null;

            var serializer = new DataContractJsonSerializer(typeof(AnimationJsonFile));
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return serializer.ReadObject(stream) as AnimationJsonFile;
            }
        }

        /// <summary>
        /// Turns a 0 to 100 transparency into an alpha byte, e.g. 40 gives (100 - 40) * 0.01 * 255,
        /// about 153; values outside the range return the color unchanged.
        /// </summary>
        internal System.Drawing.Color GetTransparencyColor(System.Drawing.Color color, int transparency)
        {
            // 0 ~ 100
            if ((transparency < 0) || (transparency > 100))
                return color;
            return System.Drawing.Color.FromArgb(System.Convert.ToInt32((100 - transparency) * 0.01f * 255), color.R, color.G, color.B);
        }

        /// <summary>
        /// 이 VIZCore 인스턴스에 캐시된 모든 custom color 를 비운다.
        /// </summary>
        internal void OBJECT3D_COLOR_ClearCustomColors()
        {
            // With no Core there is no map and nothing to clear.
            var map = OBJECT3D_COLOR_GetCustomColors();
            if (map == null) return;
            map.Clear();
        }

        /// <summary>
        /// Returns the per-Core cache used by the color backup, creating an empty one on first use.
        /// </summary>
        private System.Collections.Generic.Dictionary<long, HC4?> OBJECT3D_COLOR_GetCustomColors()
        {
            if (VIZCore == null)
                return null;

            return _Object3DCustomColors.GetOrCreateValue(VIZCore);
        }

        private long OBJECT3D_COLOR_GetKey(Node node)
        {
            // Packs entity id into the high 32 bits and index into the low ones, e.g. entity 3,
            // index 7 gives 3 * 2^32 + 7 = 12884901895.
            return ((long)node.EntityID << 32) | node.Index;
        }

        /// <summary>
        /// Returns the color of the node itself if it is a Body, otherwise of its first Body
        /// descendant, otherwise of the node itself; getOriginFlag ignores custom color and alpha.
        /// </summary>
        internal System.Drawing.Color
            OBJECT3D_COLOR_GetColor(GalviTec.NET.Data.Node node, bool getOriginFlag = false)
        {
            if (node == null)
            {
                return Color.Empty;
            }

            //R,G,B 는 Geometry Node 에서 가져옴 
            //getOriginFlag이 true 이면, CustomColor에 대한 Origin Color를 가져옴

            var item = node._Node;

            Node geometryNode = null;
            if (item.NodeType == NodeType.Body)
            {
                geometryNode = item;
            }
            else
            {
                var bodyChild = item.GetAllChildren().FirstOrDefault(x => x.NodeType == NodeType.Body);
                if (bodyChild != null)
                {
                    geometryNode = bodyChild;
                }
                else
                {
                    geometryNode = item;
                }
            }


            // Components are in 0 to 1 and are scaled and truncated, e.g. 0.5 becomes 127, not
            // 128.
            int alpha;
            if (geometryNode.IsCustomAlphaEnabled && getOriginFlag == false)
            {
                alpha = (int)(geometryNode.CustomAlpha.Value * 255);
            }
            else
            {
                alpha = (int)(geometryNode.OriginalColor.A * 255);
            }

            int R, G, B;
            if (geometryNode.IsCustomColored && getOriginFlag == false)
            {
                R = (int)(geometryNode.CustomColor.Value.R * 255);
                G = (int)(geometryNode.CustomColor.Value.G * 255);
                B = (int)(geometryNode.CustomColor.Value.B * 255);
            }
            else
            {
                R = (int)(geometryNode.OriginalColor.R * 255);
                G = (int)(geometryNode.OriginalColor.G * 255);
                B = (int)(geometryNode.OriginalColor.B * 255);
            }


            return Color.FromArgb(alpha, R, G, B);
        }

        /// <summary>
        /// Returns one color per Body descendant, or just the node's own color if it has none;
        /// custom color and alpha always take precedence here.
        /// </summary>
        internal List<System.Drawing.Color>
            OBJECT3D_COLOR_GetColors(GalviTec.NET.Data.Node node)
        {
            var result = new List<System.Drawing.Color>();
            if (node == null)
            {
                return result;
            }

            var baseNode = node._Node;

            var nodes = new List<Node>();
            if (baseNode.NodeType == NodeType.Body)
            {
                nodes.Add(baseNode);
            }
            else
            {
                nodes = baseNode.GetAllChildren().Where(x => x.NodeType == NodeType.Body).ToList();
                if (nodes.Count == 0)
                {
                    nodes.Add(baseNode);
                }
            }

            foreach (var n in nodes)
            {

                int alpha;
                if (n.IsCustomAlphaEnabled)
                {
                    alpha = (int)(n.CustomAlpha.Value * 255);
                }
                else
                {
                    alpha = (int)(n.OriginalColor.A * 255);
                }

                int R, G, B;
                if (n.IsCustomColored)
                {
                    R = (int)(n.CustomColor.Value.R * 255);
                    G = (int)(n.CustomColor.Value.G * 255);
                    B = (int)(n.CustomColor.Value.B * 255);
                }
                else
                {
                    R = (int)(n.OriginalColor.R * 255);
                    G = (int)(n.OriginalColor.G * 255);
                    B = (int)(n.OriginalColor.B * 255);
                }

                result.Add(Color.FromArgb(alpha, R, G, B));
            }

            return result;
        }

        internal void
            OBJECT3D_COLOR_SetColor(List<GalviTec.NET.Data.Node> nodes, System.Drawing.Color color)
        {
            // Nodes are turned into entity and index query ids so the Core can recolor all of them
            // in one call.
            var vec = new List<QueryID>();
            foreach (var node in nodes)
            {
                uint e = (uint)node.EntityID;
                uint i = (uint)node.Index;

                vec.Add(new QueryID(e, i));
            }

            // Only the RGB of the color is applied; its alpha channel is not used.
            VIZCore.Scene.Query(vec).SetNodesCustomColor(new Color3(color));
        }

        /// <summary>
        /// Alpha is on a 0 to 100 scale and RGB on 0 to 255; both are converted to 0 to 1, e.g.
        /// alpha 40 becomes 0.4 and R 255 becomes 1.0.
        /// </summary>
        internal void
            OBJECT3D_COLOR_SetColorAndAlpha(List<GalviTec.NET.Data.Node> nodes, System.Drawing.Color color, int alpha)
        {
            var vec = new List<QueryID>();
            foreach (var node in nodes)
            {
                uint e = (uint)node.EntityID;
                uint i = (uint)node.Index;

                vec.Add(new QueryID(e, i));
            }

            // api는 alpha 1~0 값으로 변경해야함.
            float a = alpha / (float)100;
            float r = color.R / (float)255;
            float g = color.G / (float)255;
            float b = color.B / (float)255;

            VIZCore.Scene.Query(vec).SetNodesCustomColorAlpha(new Color4(r, g, b, a));
        }

        /// <summary>
        /// Passing null clears the custom color so the nodes show their original color again.
        /// </summary>
        internal void
            OBJECT3D_COLOR_RestoreColor(List<GalviTec.NET.Data.Node> nodes)
        {
            var vec = new List<QueryID>();
            foreach (var node in nodes)
            {
                uint e = (uint)node.EntityID;
                uint i = (uint)node.Index;

                vec.Add(new QueryID(e, i));
            }

            VIZCore.Scene.Query(vec).SetNodesCustomColor(null);
        }

        /// <summary>
        /// Alpha uses the same 0 to 100 scale as SetColorAndAlpha, e.g. 25 becomes 0.25.
        /// </summary>
        internal void
            OBJECT3D_COLOR_SetAlpha(List<GalviTec.NET.Data.Node> nodes, int alpha)
        {
            var vec = new List<QueryID>();
            foreach (var node in nodes)
            {
                uint e = (uint)node.EntityID;
                uint i = (uint)node.Index;

                vec.Add(new QueryID(e, i));
            }

            // api는 alpha 1~0 값으로 변경해야함.
            float a = alpha / (float)100;

            VIZCore.Scene.Query(vec).SetNodesCustomAlpha(a);
        }

        /// <summary>
        /// Passing null clears the custom alpha so the original alpha is used again.
        /// </summary>
        internal void
            OBJECT3D_COLOR_RestoreAlpha(List<GalviTec.NET.Data.Node> nodes)
        {
            var vec = new List<QueryID>();
            foreach (var node in nodes)
            {
                uint e = (uint)node.EntityID;
                uint i = (uint)node.Index;

                vec.Add(new QueryID(e, i));
            }

            VIZCore.Scene.Query(vec).SetNodesCustomAlpha(null);
        }

        internal void Color_OverrideColorAlpha(Color4? color)
        {
            VIZCore.ViewManager.ActiveView.OverrideColorAlpha = color;
        }

        /// <summary>
        /// Records each node's custom color before an override, or null when it has none, keyed by
        /// entity and index.
        /// </summary>
        private void OVERRIDECOLOR_BackupCustomColor(QueryResult queryResult)
        {
            if (queryResult == null)
                return;

            var map = OBJECT3D_COLOR_GetCustomColors();
            if (map == null) return;

            foreach (var entity in queryResult.Entities)
            {
                foreach (var node in entity.Nodes)
                {
                    var key = OBJECT3D_COLOR_GetKey(node);
                    // An existing entry is kept, so repeated backups preserve the first recorded
                    // value instead of one already overridden.
                    if (!map.ContainsKey(key))
                    {
                        if (node.IsCustomColored && node.CustomColor.HasValue)
                        {
                            map.Add(key, new HC4(node.CustomColor.Value.ToColor()));
                        }
                        else
                        {
                            // A null entry records that the node had no custom color.
                            map.Add(key, null);
                        }
                    }
                }
            }
        }
    }

}
