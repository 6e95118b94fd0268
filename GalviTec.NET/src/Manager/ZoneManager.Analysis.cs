/*
 * Handles interactive picking and the geometric work on zones. It picks seeds and boundary planes
 * into a live preview of a pending zone, creates zones from planes, node bounds, selection boxes
 * and clones, combines and splits them, measures overlaps and clearances, and exports to JSON or
 * shapes. Picked planes collect in _PendingPlanes, and every change ends in
 * ZONE_RefreshPendingPreview, which rebuilds the preview solid from the model box plus those
 * planes. Creation paths end in ZONE_CreateFromHalfSpaces or ZONE_Add. Multi-step edits wrap their
 * work in ZONE_BeginEdit and BeginUpdate so it becomes one undo step and one event batch.
 * AnalyzeAsync runs the ZoneAnalyzer stages on a worker task behind a cancelable progress form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using GalviTec.NET.Event;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility.Zone;
using static GalviTec.NET.Event.EventManager;

namespace GalviTec.NET.Manager
{
    using GalviTec.NET.Data;
    public partial class ZoneManager
    {
        /// <summary>
        /// Starts an asynchronous pick of one seed point for the pending zone. Any running pick is
        /// cancelled first, then _PickMode is set to Seed so that a later CancelPicking or another
        /// pick can make this one stand down. Each exit path returns the mode to None unless
        /// another pick has taken it over. As an async void method it cannot report errors to the
        /// caller, so the catch below only resets the mode.
        /// </summary>
        internal async void IStartPickSeed()
        {
            if (VIZCore == null || VIZCtrl == null) return;
            if (!IsFileOpenedSafe()) return;
            if (_PickMode != ZonePickMode.None) CancelPicking();

            _PickMode = ZonePickMode.Seed;
            try
            {
                // Only plane snapping stays on, so the result lies on a facet with a normal, which
                // ZONE_OffsetSeedFromSurface needs to lift the point off the surface.
                OsnapController osnap = VIZCtrl.GeometryUtility.Osnap();
                // No snap session could be opened; the mode is reset so the next pick does not
                // find a stale Seed state.
                if (osnap == null)
                {
                    _PickMode = ZonePickMode.None;
                    return;
                }

                // 평면에 스냅한다
                osnap.PlaneSnap = true;
                osnap.CircleSnap = false;
                osnap.CylinderSnap = false;
                osnap.LineSnap = false;
                osnap.EdgeEndpointSnap = false;
                osnap.EdgeMidpointSnap = false;
                osnap.CircleCenterSnap = false;
                osnap.CommandText = LanguageManager.GetString("T01822", "공간 내부에 둘 시드점을 선택하세요.");

                OsnapResult result = await osnap.GetResultAsync();
                // The await hands control back to the UI, and the user may cancel or start a plane
                // pick meanwhile. A result that arrives for a pick that was replaced is dropped
                // without touching the mode the other pick now owns.
                if (_PickMode != ZonePickMode.Seed) return;
                _PickMode = ZonePickMode.None;
                // A null result or GeometryType.None means the snap was cancelled, so no seed is
                // stored and the old one stays.
                if (result == null || result.Type == GeometryType.None) return;

                // The point is lifted off the picked surface before it is stored, so the inside
                // test in the preview never sits exactly on a boundary face.
                ISetPendingSeed(ZONE_OffsetSeedFromSurface(result));
            }
            catch (Exception)
            {
                _PickMode = ZonePickMode.None;
            }
        }

        // 표면에 스냅한 시드점을 그 면의 카메라 쪽으로 살짝 비켜 놓는다.
        private Vector3D ZONE_OffsetSeedFromSurface(OsnapResult result)
        {
            // Only facet hits carry a normal. Any other snap type, a facet without a normal, a
            // degenerate normal or an exception from the camera query returns the snapped position
            // unchanged.
            if (result == null) return null;
            if (result.Type != GeometryType.Facet || result.Facet == null ||
                result.Facet.Normal == null) return result.Position;

            try
            {
                V3 normal = ZONE_ToV3(result.Facet.Normal).Normalized();
                if (normal.Length < 1e-9) return result.Position;

                V3 position = ZONE_ToV3(result.Position);

                CameraState state;
                state = VIZCore.ViewManager.ActiveView.Camera.State;
                V3 eye = new V3(state.EyePosition.X, state.EyePosition.Y, state.EyePosition.Z);
                // The normal is turned toward the side of the facet where the eye is, so the seed
                // moves toward the viewer. Picking a floor with an upward normal from above keeps
                // it; picking it from below flips it downward.
                if ((eye - position).Dot(normal) < 0) normal = new V3(-normal.X, -normal.Y, -normal.Z);

                double diag = ZONE_SceneDiagonal();
                // The lift is 1 percent of the scene diagonal with a floor of 0.001. A diagonal of
                // 50 gives 0.5, and a diagonal of 0.05 gives the floor of 0.001.
                double gap = Math.Max(diag * 0.01, 0.001);
                return ZONE_ToVector3D(position + normal * gap);
            }
            catch (Exception)
            {
                return result.Position;
            }
        }

        /// <summary>
        /// Stores the pending seed and replaces its marker. The old marker is deleted before the
        /// new one is made, so only one seed marker exists. The preview refresh then works out
        /// again whether the seed lies inside the preview solid. A null position keeps the current
        /// seed.
        /// </summary>
        internal void ISetPendingSeed(Vector3D position)
        {
            if (VIZCore == null || position == null) return;

            if (_PendingSeedShape != null)
            {
                ZONE_DeleteShapeObjects(new List<object> { _PendingSeedShape });
                _PendingSeedShape = null;
            }
            _PendingSeed = ZONE_ToV3(position);

            // The same marker size is used when ZONE_RefreshPendingShapes recreates the marker, so
            // a restored seed looks the same.
            float size = 8f;
            _PendingSeedShape = ZONE_CreatePointMarker(_PendingSeed.Value, _Style.SeedMarkerColor, size);
            ZONE_RefreshPendingPreview();
        }

        /// <summary>
        /// Collects boundary planes one pick after another until the user ends the snap, another
        /// pick mode takes over, or no snap controller can be created. Each loop opens a fresh
        /// Osnap session and hands facet hits to IAddPendingPlane, which rejects duplicates and
        /// refreshes the preview.
        /// </summary>
        internal async void IStartPickPlanes()
        {
            if (VIZCore == null || VIZCtrl == null) return;
            if (!IsFileOpenedSafe()) return;
            if (_PickMode != ZonePickMode.None) CancelPicking();

            _PickMode = ZonePickMode.Plane;
            try
            {
                // 평면 선택 모드인 동안 계속 선택을 받는다
                while (_PickMode == ZonePickMode.Plane)
                {
                    OsnapController osnap = VIZCtrl.GeometryUtility.Osnap();
                    if (osnap == null) break;

                    osnap.PlaneSnap = true;
                    osnap.CircleSnap = false;
                    osnap.CircleCenterSnap = false;
                    osnap.CylinderSnap = false;
                    osnap.LineSnap = false;
                    osnap.EdgeMidpointSnap = false;
                    osnap.EdgeEndpointSnap = false;
                    osnap.CommandText = LanguageManager.GetString("T01823", "공간의 경계가 될 면을 선택하세요. (계속 선택할 수 있습니다)");

                    OsnapResult result = await osnap.GetResultAsync();
                    // A change of mode during the await, through CancelPicking or IStartPickSeed,
                    // ends the loop before the result is used.
                    if (_PickMode != ZonePickMode.Plane) break;
                    if (result == null || result.Type == GeometryType.None) break;

                    // Hits that are not facets carry no normal, so they are skipped without ending
                    // the loop.
                    if (result.Type == GeometryType.Facet && result.Facet != null)
                        IAddPendingPlane(result.Position, result.Facet.Normal);
                }
            }
            catch (Exception)
            {
                // 취소 처리
            }
            finally
            {
                // 다른 선택 모드로 바뀌었으면 그대로 두고, 평면 선택 중일 때만 대기를 해제한다
                if (_PickMode == ZonePickMode.Plane) _PickMode = ZonePickMode.None;
            }
        }

        /// <summary>
        /// Adds one picked plane to the pending list, makes it current, draws a patch for it and
        /// refreshes the preview. The point and normal are stored as picked. Which side is kept is
        /// decided later by ZonePlaneEntry.ToHalfSpace against the pending origin. A zero or
        /// degenerate normal adds nothing.
        /// </summary>
        internal void IAddPendingPlane(Vector3D point, Vector3D normal)
        {
            if (VIZCore == null || point == null || normal == null) return;

            V3 p = ZONE_ToV3(point);
            V3 n = ZONE_ToV3(normal).Normalized();
            if (n.Length < 1e-9) return;

            // 등록된 평면과 같은 평면이면 추가하지 않는다(같은 면을 반대쪽에서 골라도
            // 노말만 뒤집혀 들어오는 경우를 거른다)
            double diag = ZONE_SceneDiagonal();
            // The offset tolerance grows with the scene. A diagonal of 100 gives max(0.001, 0.01)
            // = 0.01, while small scenes fall back to 0.001.
            double planeTol = Math.Max(0.001, diag * 0.0001);
            foreach (var registered in _PendingPlanes)
            {
                // Normals count as parallel, facing either way, when the absolute dot product is
                // at least 0.99996, which is within about half a degree.
                if (Math.Abs(registered.Normal.Dot(n)) < 0.99996) continue;
                // Parallel planes count as the same plane when their N·P values differ by no more
                // than planeTol. A match shows a status message and leaves the list unchanged.
                if (Math.Abs(registered.Normal.Dot(registered.Point) - n.Dot(p)) > planeTol) continue;
                StatusMessageChanged?.Invoke(LanguageManager.GetString("T01861",
                    "같은 평면입니다. 목록에 추가하지 않았습니다."));
                return;
            }

            // _PendingPlaneSeq keeps counting across deletions, so plane numbers in names are not
            // reused until ZONE_ClearPending resets the counter. The patch is sized at 6 percent
            // of the scene diagonal.
            var plane = new ZonePlaneEntry { Number = ++_PendingPlaneSeq, Point = p, Normal = n };
            plane.Name = ZONE_PendingPlaneName(plane.Number);
            plane.Shape = ZONE_CreatePlanePatch(p, n, diag * 0.06, _Style.PreviewColor, 45);

            _PendingPlanes.Add(plane);
            // The new plane becomes the current one, which IFlipPendingPlane and
            // IDeletePendingPlane act on.
            _PendingPlaneIndex = _PendingPlanes.Count - 1;
            ZONE_RefreshPendingPreview();
        }

        /// <summary>
        /// Toggles the Flip flag of the current pending plane. The preview refresh reads the flag
        /// through ToHalfSpace, so only the preview and the later zone change; the patch stays as
        /// drawn. Does nothing when no plane is current.
        /// </summary>
        internal void IFlipPendingPlane()
        {
            if (VIZCore == null) return;
            if (_PendingPlaneIndex < 0 || _PendingPlaneIndex >= _PendingPlanes.Count) return;

            _PendingPlanes[_PendingPlaneIndex].Flip = !_PendingPlanes[_PendingPlaneIndex].Flip;
            ZONE_RefreshPendingPreview();
        }

        /// <summary>
        /// Removes the current pending plane and its patch, then keeps a neighbouring plane
        /// current.
        /// </summary>
        internal void IDeletePendingPlane()
        {
            if (VIZCore == null) return;
            if (_PendingPlaneIndex < 0 || _PendingPlaneIndex >= _PendingPlanes.Count) return;

            ZonePlaneEntry plane = _PendingPlanes[_PendingPlaneIndex];
            if (plane.Shape != null)
                ZONE_DeleteShapeObjects(new List<object> { plane.Shape });
            _PendingPlanes.RemoveAt(_PendingPlaneIndex);

            // The index stays where it is when possible and otherwise moves to the new last plane.
            // With three planes, deleting index 2 leaves index 1; deleting the only plane sets -1.
            _PendingPlaneIndex = _PendingPlanes.Count > 0
                ? Math.Min(_PendingPlaneIndex, _PendingPlanes.Count - 1) : -1;
            ZONE_RefreshPendingPreview();
        }

        /// <summary>
        /// Shows a save dialog and writes every zone through Export. With no zones, no dialog is
        /// shown at all.
        /// </summary>
        internal void IExportInteractive(System.Windows.Forms.IWin32Window owner)
        {
            if (VIZCore == null) return;
            if (_DicZone.Count == 0)
            {
                return;
            }

            using (var dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.Filter = LanguageManager.GetString("T01825", "다면체 공간 파일") + " (*.json)|*.json";
                dialog.FileName = "zones.json";
                if (dialog.ShowDialog(owner) != System.Windows.Forms.DialogResult.OK) return;
                Export(dialog.FileName);
            }
        }

        /// <summary>
        /// Shows an open dialog and imports the chosen file in the default Append mode, so existing
        /// zones are kept.
        /// </summary>
        internal void IImportInteractive(System.Windows.Forms.IWin32Window owner)
        {
            if (VIZCore == null) return;

            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Filter = LanguageManager.GetString("T01825", "다면체 공간 파일") + " (*.json)|*.json";
                if (dialog.ShowDialog(owner) != System.Windows.Forms.DialogResult.OK) return;
                Import(dialog.FileName);
            }
        }

        /// <summary>
        /// Rebuilds the translucent preview solid for the pending planes and updates the two flags
        /// the UI reads through IsPendingPreviewBounded and IsPendingSeedInside. The old preview
        /// object is collected first and deleted only after the new one is made. The view is then
        /// rendered, and PendingPlanesChanged is raised even when no preview could be built.
        /// </summary>
        private void ZONE_RefreshPendingPreview()
        {
            if (VIZCore == null) return;
            var replace = new List<object>();

            if (_PendingPreviewShape != null)
            {
                replace.Add(_PendingPreviewShape);
                _PendingPreviewShape = null;
            }
            // Both flags start from neutral values. With no planes, no model or an empty result,
            // the preview reports unbounded and the seed as inside.
            _IsPendingPreviewBounded = false;
            _IsPendingSeedInside = true;

            if (_PendingPlanes.Count > 0 && VIZCtrl != null && IsFileOpenedSafe())
            {
                BoundBox3D box = VIZCtrl.Model.BoundBox;
                if (box != null)
                {
                    // The model box with zero margin closes the pending planes, so a preview
                    // appears even before enough planes are picked to bound a space alone.
                    var spaces = ZONE_BoxToHalfSpaces(box, 0);
                    // Each plane is turned toward the seed, or toward the model box centre when no
                    // seed is set.
                    V3 origin = ZONE_PendingOrigin();
                    foreach (var plane in _PendingPlanes)
                    {
                        // Planes stop being added once 32 half-spaces are collected, counting
                        // those of the box, which is the same total ZONE_CreateFromHalfSpaces
                        // accepts.
                        if (spaces.Count >= 32) break;
                        spaces.Add(plane.ToHalfSpace(origin));
                    }

                    // An empty mesh means the half-spaces enclose nothing. No preview is drawn
                    // then, and the bounded flag stays false.
                    Mesh preview = ZONE_BuildConvex(spaces);
                    if (!preview.IsEmpty)
                    {
                        _IsPendingPreviewBounded = true;
                        // The seed test runs only on a non-empty preview. A seed outside the solid
                        // sets the flag read through IsPendingSeedInside to false, showing that
                        // the planes cut the seed away.
                        if (_PendingSeed.HasValue)
                            _IsPendingSeedInside = preview.ContainsPoint(_PendingSeed.Value);

                        _PendingPreviewShape = ZONE_CreateMeshOverlay(preview,
                            _Style.PreviewColor, _Style.FaceOpacity, true);
                    }
                }
            }

            ZONE_DeleteShapeObjects(replace);
            Render();
            PendingPlanesChanged?.Invoke();
        }

        /// <summary>
        /// Creates a parametric zone from arbitrary planes. Each plane is turned so the origin lies
        /// on its kept side. ZONE_CreateFromHalfSpaces then adds the model box when closing is
        /// ModelBounds and builds the solid. Returns the new ID or -1, and LastOperationResult
        /// holds the reason for failures on this path.
        /// </summary>
        public int CreateZoneFromPlanes(List<Plane3D> planes, Vector3D seed,
            string name, ZoneClosing closing = ZoneClosing.ModelBounds, float margin = 0f)
        {
            if (VIZCore == null) return ZONE_FailId(ZoneOperationResult.ModelNotOpened);
            if (!ZONE_TryGetOrigin(seed, closing, out V3? origin)) return -1;

            var spaces = new List<HalfSpace>();
            // A null plane list acts as empty. With ModelBounds the result is then the model box
            // itself; with PlanesOnly it fails as too few planes.
            var source = planes ?? new List<Plane3D>();
            foreach (var item in source)
            {
                if (item == null) continue;

                // For example, take the plane z = 3 with normal +Z and an origin at z = 5. The
                // origin is on the +N side, so the plane is flipped to normal -Z, and the kept
                // side is the one above z = 3 that holds the origin.
                HalfSpace hs = ZONE_ToHalfSpace(item);

                // 원점이 면의 바깥쪽(+N)이면 뒤집어 원점 쪽을 반공간으로 삼는다.
                if (origin.HasValue && hs.SignedDistance(origin.Value) > 0)
                    hs = new HalfSpace(new V3(-hs.N.X, -hs.N.Y, -hs.N.Z), -hs.D);

                spaces.Add(hs);
            }

            return ZONE_CreateFromHalfSpaces(spaces, origin, name, closing, margin);
        }

        // 시드점이 없으면 모델 경계 상자의 중심을 원점으로 쓴다
        private bool ZONE_TryGetOrigin(Vector3D seed, ZoneClosing closing, out V3? origin)
        {
            // A given seed always wins. Without one, PlanesOnly returns true with a null origin,
            // so the planes keep the orientation they were given. Otherwise the model box centre
            // is used, and a missing model or box fails with ModelNotOpened.
            origin = null;
            if (seed != null)
            {
                origin = ZONE_ToV3(seed);
                return true;
            }

            if (closing == ZoneClosing.PlanesOnly) return true;   // 닫지 않으면 원점이 필요 없다

            if (VIZCtrl == null || !IsFileOpenedSafe())
            {
                ZONE_FailId(ZoneOperationResult.ModelNotOpened);
                return false;
            }

            BoundBox3D box = VIZCtrl.Model.BoundBox;
            if (box == null)
            {
                ZONE_FailId(ZoneOperationResult.ModelNotOpened);
                return false;
            }

            // A box from (0,0,0) to (10,4,2) gives the origin (5,2,1).
            origin = new V3((box.MinX + box.MaxX) * 0.5, (box.MinY + box.MaxY) * 0.5,
                (box.MinZ + box.MaxZ) * 0.5);
            return true;
        }

        /// <summary>
        /// Shared end of plane-based creation. It gathers the closing half-spaces, checks the
        /// counts, builds the convex solid and registers it as a parametric zone whose PlaneOffsets
        /// start at zero, one per half-space.
        /// </summary>
        private int ZONE_CreateFromHalfSpaces(List<HalfSpace> spaces, V3? origin,
            string name, ZoneClosing closing, float margin)
        {
            if (VIZCore == null) return ZONE_FailId(ZoneOperationResult.ModelNotOpened);
            if (spaces == null) return ZONE_FailId(ZoneOperationResult.InvalidArgument);

            List<HalfSpace> all;
            if (closing == ZoneClosing.ModelBounds)
            {
                if (VIZCtrl == null || !IsFileOpenedSafe())
                    return ZONE_FailId(ZoneOperationResult.ModelNotOpened);

                BoundBox3D box = VIZCtrl.Model.BoundBox;
                if (box == null) return ZONE_FailId(ZoneOperationResult.ModelNotOpened);

                // The box half-spaces come first in SourcePlanes, ahead of the caller's planes, so
                // plane indexes reported by GetPlanes begin with the box faces.
                all = ZONE_BoxToHalfSpaces(box, margin);
                if (all.Count < 6) return ZONE_FailId(ZoneOperationResult.Failed);
            }
            else
            {
                // 닫지 않음: 지정한 면만으로 닫히는지 검사한다. 부족분을 채우지 않는다
                if (spaces.Count < 4)
                    return ZONE_FailId(ZoneOperationResult.PlaneCountTooFew);
                all = new List<HalfSpace>();
            }

            // The limit counts the closing faces too. Six box half-spaces plus 26 planes make 32
            // and pass, while 27 planes make 33 and fail with PlaneCountExceeded.
            if (all.Count + spaces.Count > 32)
                return ZONE_FailId(ZoneOperationResult.PlaneCountExceeded);
            all.AddRange(spaces);

            Mesh mesh = ZONE_BuildConvex(all);
            // An empty mesh means the half-spaces do not bound a solid, for example when a plane
            // cuts away the whole box or PlanesOnly planes leave a side open.
            if (mesh == null || mesh.IsEmpty) return ZONE_FailId(ZoneOperationResult.NotClosedSolid);

            // When there is no origin, which happens only with PlanesOnly and no seed, the
            // centroid of the solid becomes the stored seed.
            var entry = new ZoneEntry
            {
                Name = ZONE_DefaultName(name),
                Mesh = mesh,
                SourcePlanes = all,
                PlaneOffsets = new List<double>(new double[all.Count]),
                SourceSeed = origin.HasValue ? origin.Value : mesh.Centroid()
            };

            int id = ZONE_Add(entry);
            // ZONE_Add reports failure as a negative ID, which is recorded here as Failed.
            return id >= 0 ? ZONE_OkId(id) : ZONE_FailId(ZoneOperationResult.Failed);
        }

        /// <summary>
        /// Builds one box zone around the union of the nodes' bounding boxes. Null nodes and nodes
        /// without a box are skipped, and if none is left the result is -1. The flag named first
        /// stays false until a box has set the starting extremes.
        /// </summary>
        public int CreateZoneFromNodes(List<Node> nodes, string name, float margin = 0f)
        {
            if (VIZCore == null || nodes == null || nodes.Count == 0) return -1;

            bool first = false;
            float minX = 0, minY = 0, minZ = 0, maxX = 0, maxY = 0, maxZ = 0;
            foreach (var item in nodes)
            {
                if (item == null) continue;
                BoundBox3D box = item.GetBoundBox();
                if (box == null) continue;

                if (!first)
                {
                    minX = box.MinX; minY = box.MinY; minZ = box.MinZ;
                    maxX = box.MaxX; maxY = box.MaxY; maxZ = box.MaxZ;
                    first = true;
                    continue;
                }
                if (box.MinX < minX) minX = box.MinX;
                if (box.MinY < minY) minY = box.MinY;
                if (box.MinZ < minZ) minZ = box.MinZ;
                if (box.MaxX > maxX) maxX = box.MaxX;
                if (box.MaxY > maxY) maxY = box.MaxY;
                if (box.MaxZ > maxZ) maxZ = box.MaxZ;
            }

            if (!first) return -1;
            // For example, boxes (0,0,0)-(1,1,1) and (2,-1,0)-(3,1,4) merge to (0,-1,0)-(3,1,4).
            // CreateZoneFromBoundBox then applies the margin.
            return CreateZoneFromBoundBox(new BoundBox3D(minX, minY, minZ, maxX, maxY, maxZ), name, margin);
        }

        public int CreateZoneFromSelectedNodes(string name, float margin = 0f)
        {
            if (VIZCore == null || VIZCtrl == null) return -1;

            // Only the top-level selected nodes are taken, as the SELECTED_TOP filter asks.
            List<Node> selected = VIZCtrl.Object3D.FromFilter(Object3dFilter.SELECTED_TOP);
            return CreateZoneFromNodes(selected, name, margin);
        }

        /// <summary>
        /// Turns a selection box into a zone. An empty name falls back to the box's title, and no
        /// margin is added here.
        /// </summary>
        public int CreateZoneFromSelectionBox(int selectionBoxID, string name)
        {
            if (VIZCore == null || VIZCtrl == null) return -1;

            SelectionBox selection = VIZCtrl.SelectionBox.GetItem(selectionBoxID);
            if (selection == null) return -1;

            return CreateZoneFromBoundBox(selection.BoundBox,
                string.IsNullOrEmpty(name) ? selection.Title : name);
        }

        /// <summary>
        /// Copies a zone under a new or default name. The mesh is cloned. For a parametric source,
        /// the half-space and offset lists are put into new lists, so adding or removing planes on
        /// one zone does not change the other's list. A missing offset list becomes zeros, one per
        /// plane.
        /// </summary>
        public int Clone(int id, string name)
        {
            if (VIZCore == null) return -1;

            ZoneEntry source = ZONE_Get(id);
            if (source == null || source.Mesh == null || source.Mesh.IsEmpty) return -1;

            var entry = new ZoneEntry
            {
                Name = ZONE_DefaultName(name),
                Mesh = source.Mesh.Clone(),
                SourceSeed = source.SourceSeed
            };
            if (source.IsParametric)
            {
                entry.SourcePlanes = new List<HalfSpace>(source.SourcePlanes);
                entry.PlaneOffsets = new List<double>(source.PlaneOffsets ??
                    new List<double>(new double[source.SourcePlanes.Count]));
            }
            return ZONE_Add(entry);
        }

        public int Union(int idA, int idB, string name, bool deleteSources = false)
        {
            return ZONE_Boolean(ZoneBooleanOperation.Union, idA, idB, name, deleteSources);
        }

        // 세 개 이상은 두 개씩 순서대로 합친다. 만든 공간에 다음 것을 이어 합치고, 사용자 것이 아닌 중간 결과는 남기지 않는다
        public int Union(List<int> ids, string name, bool deleteSources = false)
        {
            if (VIZCore == null || ids == null || ids.Count < 2) return -1;

            // The caller's list is copied so the chain and the final deletion of sources work on a
            // fixed set of IDs.
            var normalized = new List<int>(ids);
            int result = -1;

            // One edit bracket makes the whole chain a single undo step, and BeginUpdate holds the
            // created and deleted events until the end.
            ZONE_BeginEdit();
            BeginUpdate();
            try
            {
                result = ZONE_Boolean(ZoneBooleanOperation.Union, normalized[0], normalized[1], name, false);
                // When the first pair fails the method returns at once. The finally block still
                // closes both brackets, and ZONE_EndEdit drops the snapshot because result is not
                // positive.
                if (result < 0) return -1;

                // For IDs 1, 2 and 3, union(1,2) gives 4 and union(4,3) gives 5; then 4 is deleted
                // so only 5 stays as a new zone. A failed step stops the chain, and the union
                // built so far is returned.
                for (int i = 2; i < normalized.Count; i++)
                {
                    int next = ZONE_Boolean(ZoneBooleanOperation.Union, result, normalized[i], name, false);
                    if (next < 0) break;
                    Delete(result);
                    result = next;
                }

                // Sources are removed only at the end, so every step above still finds its inputs.
                if (deleteSources) Delete(normalized);
            }
            finally
            {
                EndUpdate();
                ZONE_EndEdit(result > 0);
            }
            return result;
        }

        public int Subtract(int idA, int idB, string name, bool deleteSources = false)
        {
            return ZONE_Boolean(ZoneBooleanOperation.Subtract, idA, idB, name, deleteSources);
        }

        public int Intersect(int idA, int idB, string name, bool deleteSources = false)
        {
            return ZONE_Boolean(ZoneBooleanOperation.Intersect, idA, idB, name, deleteSources);
        }

        public int Boolean(ZoneBooleanOperation operation, int idA, int idB,
            string name, bool deleteSources = false)
        {
            return ZONE_Boolean(operation, idA, idB, name, deleteSources);
        }

        // 평면으로 둘로 나눈다(파라메트릭 전용).
        public (int First, int Second) Split(int id, Plane3D plane, string namePrefix)
        {
            // Cuts a parametric zone in two. The plane is added to one copy of its half-spaces and
            // the reversed plane to the other. Both halves must be non-empty or nothing is
            // created. The original is deleted only when both halves are registered, and the whole
            // split is one undo step.
            if (VIZCore == null || plane == null) return (-1, -1);

            ZoneEntry entry = ZONE_Get(id);
            if (entry == null || !entry.IsParametric) return (-1, -1);

            HalfSpace space = ZONE_ToHalfSpace(plane);
            HalfSpace opposite = new HalfSpace(
                new V3(-space.N.X, -space.N.Y, -space.N.Z), -space.D);

            // 이름을 지정하지 않으면 원본 이름을 따른다
            string prefix = !string.IsNullOrEmpty(namePrefix) ? namePrefix
                : (entry.Name ?? string.Empty);

            var firstSpaces = new List<HalfSpace>(entry.SourcePlanes) { space };
            var secondSpaces = new List<HalfSpace>(entry.SourcePlanes) { opposite };
            Mesh firstMesh = ZONE_BuildConvex(firstSpaces);
            Mesh secondMesh = ZONE_BuildConvex(secondSpaces);
            // A plane that misses the zone leaves one side empty, so (-1, -1) is returned and
            // nothing changes.
            if (firstMesh.IsEmpty || secondMesh.IsEmpty) return (-1, -1);

            int first = -1;
            int second = -1;
            ZONE_BeginEdit();
            BeginUpdate();
            try
            {
                // Halves are named from ZONE_SPLIT_NAME_FORMAT as the prefix, a space and 1 or 2,
                // so a zone named Hall yields Hall 1 and Hall 2.
                first = ZONE_Add(new ZoneEntry
                {
                    Name = string.Format(ZONE_SPLIT_NAME_FORMAT, prefix, 1),
                    Mesh = firstMesh,
                    SourcePlanes = firstSpaces,
                    PlaneOffsets = new List<double>(new double[firstSpaces.Count]),
                    SourceSeed = firstMesh.Centroid()
                });
                second = ZONE_Add(new ZoneEntry
                {
                    Name = string.Format(ZONE_SPLIT_NAME_FORMAT, prefix, 2),
                    Mesh = secondMesh,
                    SourcePlanes = secondSpaces,
                    PlaneOffsets = new List<double>(new double[secondSpaces.Count]),
                    SourceSeed = secondMesh.Centroid()
                });
                // 반쪽 결과만 남기지 않는다
                if (first > 0 && second > 0) Delete(id);
            }
            finally
            {
                EndUpdate();
                // The undo snapshot is kept only when both halves were registered.
                ZONE_EndEdit(first > 0 && second > 0);
            }
            return (first, second);
        }

        // 여러 평면으로 나눈다(파라메트릭 전용). 평면을 차례로 적용하며 만든 조각을 다시 나눈다
        public List<int> Split(int id, List<Plane3D> planes, string namePrefix)
        {
            // Applies the planes one after another to every current piece. A piece is split only
            // when both sides of the plane are non-empty; otherwise it is carried over unchanged.
            // The pieces become parametric zones named prefix 1, 2 and so on. The original is
            // deleted only when every piece was registered. Checks that fail before registration
            // return an empty list.
            var created = new List<int>();
            if (VIZCore == null)
            {
                ZONE_Fail(ZoneOperationResult.ModelNotOpened);
                return created;
            }
            if (planes == null || planes.Count == 0)
            {
                ZONE_Fail(ZoneOperationResult.InvalidArgument);
                return created;
            }
            foreach (Plane3D plane in planes)
                if (plane == null)
                {
                    ZONE_Fail(ZoneOperationResult.InvalidArgument);
                    return created;
                }

            ZoneEntry entry = ZONE_Get(id);
            if (entry == null)
            {
                ZONE_Fail(ZoneOperationResult.ZoneNotFound);
                return created;
            }
            if (!entry.IsParametric)
            {
                ZONE_Fail(ZoneOperationResult.NotParametric);
                return created;
            }
            // Each plane adds at most one half-space to any piece, so the zone's planes plus the
            // cutting planes limit every piece. Twenty planes plus 13 cutting planes make 33 and
            // fail.
            if (entry.SourcePlanes.Count + planes.Count > 32)
            {
                ZONE_Fail(ZoneOperationResult.PlaneCountExceeded);
                return created;
            }

            // spacesSets[i] and meshes[i] stay paired. The loop starts from the single piece
            // formed by the zone's own planes and mesh.
            var spacesSets = new List<List<HalfSpace>> { new List<HalfSpace>(entry.SourcePlanes) };
            var meshes = new List<Mesh> { entry.Mesh };

            bool didSplit = false;
            foreach (Plane3D plane in planes)
            {
                HalfSpace space = ZONE_ToHalfSpace(plane);
                HalfSpace opposite = new HalfSpace(
                    new V3(-space.N.X, -space.N.Y, -space.N.Z), -space.D);
                // 양쪽에 모두 공간이 있을 때만 채택한다.
                var nextSpaces = new List<List<HalfSpace>>();
                var nextMeshes = new List<Mesh>();
                bool splitByPlane = false;
                // Two crossing planes through a box give 2 pieces after the first plane and 4
                // after the second. A second plane parallel to the first that passes through only
                // one half splits that half alone, giving 3.
                for (int i = 0; i < spacesSets.Count; i++)
                {
                    var firstSpaces = new List<HalfSpace>(spacesSets[i]) { space };
                    var secondSpaces = new List<HalfSpace>(spacesSets[i]) { opposite };
                    Mesh firstMesh = ZONE_BuildConvex(firstSpaces);
                    Mesh secondMesh = ZONE_BuildConvex(secondSpaces);
                    bool hasFirst = firstMesh != null && !firstMesh.IsEmpty;
                    bool hasSecond = secondMesh != null && !secondMesh.IsEmpty;
                    if (hasFirst && hasSecond)
                    {
                        nextSpaces.Add(firstSpaces); nextMeshes.Add(firstMesh);
                        nextSpaces.Add(secondSpaces); nextMeshes.Add(secondMesh);
                        splitByPlane = true;
                    }
                    else
                    {
                        // 이 조각은 그대로 유지한다(다른 조각의 결과를 잃지 않기 위함)
                        nextSpaces.Add(spacesSets[i]); nextMeshes.Add(meshes[i]);
                    }
                }
                spacesSets = nextSpaces;
                meshes = nextMeshes;
                if (splitByPlane) didSplit = true;
            }
            // When no plane split any piece, the zone stays as it is and SplitResultEmpty is
            // recorded.
            if (!didSplit)
            {
                ZONE_Fail(ZoneOperationResult.SplitResultEmpty);
                return created;
            }

            // 이름을 지정하지 않으면 원본 이름을 따른다
            string prefix = !string.IsNullOrEmpty(namePrefix) ? namePrefix
                : (entry.Name ?? string.Empty);
            bool ok = false;

            ZONE_BeginEdit();
            BeginUpdate();
            try
            {
                for (int i = 0; i < meshes.Count; i++)
                {
                    int newID = ZONE_Add(new ZoneEntry
                    {
                        Name = string.Format(ZONE_SPLIT_NAME_FORMAT, prefix, i + 1),
                        Mesh = meshes[i],
                        SourcePlanes = spacesSets[i],
                        PlaneOffsets = new List<double>(new double[spacesSets[i].Count]),
                        SourceSeed = meshes[i].Centroid()
                    });
                    // IDs that are not positive are left out, so the count comparison below
                    // detects a failed registration.
                    if (newID > 0) created.Add(newID);
                }

                // 조각이 하나라도 실패하면 원본을 삭제하지 않는다(반쪽 결과 방지)
                if (created.Count == meshes.Count)
                {
                    Delete(id);
                    ok = true;
                    ZONE_Ok();
                }
                else
                {
                    ZONE_Fail(ZoneOperationResult.Failed);
                }
            }
            finally
            {
                EndUpdate();
                ZONE_EndEdit(ok);
            }
            return created;
        }

        /// <summary>
        /// Creates the result of a boolean operation on two distinct zones. The intersection of two
        /// parametric zones is built from their merged half-spaces when the total stays within 32
        /// and the result is not empty, and it stays parametric. Every other case, including that
        /// one's fallback, uses mesh CSG and gives a mesh-only zone. Sources are deleted on request
        /// after the result is registered.
        /// </summary>
        private int ZONE_Boolean(ZoneBooleanOperation operation, int idA, int idB, string name, bool deleteSources)
        {
            if (VIZCore == null) return ZONE_FailId(ZoneOperationResult.ModelNotOpened);
            // A zone combined with itself is rejected as InvalidArgument.
            if (idA == idB) return ZONE_FailId(ZoneOperationResult.InvalidArgument);

            ZoneEntry entryA = ZONE_Get(idA);
            ZoneEntry entryB = ZONE_Get(idB);
            if (entryA == null || entryB == null) return ZONE_FailId(ZoneOperationResult.ZoneNotFound);
            if (entryA.Mesh == null || entryB.Mesh == null ||
                entryA.Mesh.IsEmpty || entryB.Mesh.IsEmpty)
                return ZONE_FailId(ZoneOperationResult.InvalidArgument);

            // 두 파라메트릭 공간의 교집합은 반공간을 합쳐 만든다. 결과도 파라메트릭으로 유지한다
            var result = new ZoneEntry();
            if (operation == ZoneBooleanOperation.Intersect &&
                entryA.IsParametric && entryB.IsParametric)
            {
                var all = ZONE_MergeHalfSpaces(entryA.SourcePlanes, entryB.SourcePlanes, ZONE_SceneDiagonal());
                if (all.Count <= 32)
                {
                    Mesh mesh = ZONE_BuildConvex(all);
                    if (!mesh.IsEmpty)
                    {
                        result.SourcePlanes = all;
                        result.PlaneOffsets = new List<double>(new double[all.Count]);
                        result.Mesh = mesh;
                        result.SourceSeed = mesh.Centroid();
                    }
                }
            }

            // Reached when no parametric result was built. An empty CSG result, such as the
            // intersection of zones that do not overlap, fails with BooleanResultEmpty.
            if (result.Mesh == null)
            {
                Mesh mesh = ZONE_Boolean(operation, entryA.Mesh, entryB.Mesh);
                if (mesh == null || mesh.IsEmpty) return ZONE_FailId(ZoneOperationResult.BooleanResultEmpty);
                result.Mesh = mesh;
            }
            result.Name = string.IsNullOrEmpty(name) ? ZONE_BooleanName(operation) : name;

            int id = -1;
            ZONE_BeginEdit();
            BeginUpdate();
            try
            {
                id = ZONE_Add(result);
                // A failed registration returns -1 before any source is deleted, and the finally
                // block still closes both brackets.
                if (id < 0) return -1;

                // Both sources go into one Delete call, so a single deletion event carries both
                // IDs.
                if (deleteSources) Delete(new List<int> { idA, idB });
            }
            finally
            {
                EndUpdate();
                ZONE_EndEdit(id > 0);
            }
            return id;
        }

        /// <summary>
        /// Default names embed _ZoneID. Any operation other than Union and Subtract gets the
        /// intersection name.
        /// </summary>
        private string ZONE_BooleanName(ZoneBooleanOperation operation)
        {
            if (operation == ZoneBooleanOperation.Union)
                return string.Format(ZONE_UNION_NAME_FORMAT, _ZoneID);
            if (operation == ZoneBooleanOperation.Subtract)
                return string.Format(ZONE_SUBTRACT_NAME_FORMAT, _ZoneID);
            return string.Format(ZONE_INTERSECT_NAME_FORMAT, _ZoneID);
        }

        public bool IsIntersecting(int idA, int idB)
        {
            return GetIntersectionVolume(idA, idB) > 0;
        }

        /// <summary>
        /// Measures the volume two zones share. An axis-aligned bounds test cheaply rejects pairs
        /// that lie apart; only overlapping bounds go on to a mesh CSG intersection, whose absolute
        /// signed volume is returned. Invalid input gives 0 rather than an error, which
        /// IsIntersecting reads as no intersection.
        /// </summary>
        public double GetIntersectionVolume(int idA, int idB)
        {
            if (VIZCore == null || idA == idB) return 0;

            ZoneEntry entryA = ZONE_Get(idA);
            ZoneEntry entryB = ZONE_Get(idB);
            if (entryA == null || entryB == null) return 0;
            if (entryA.Mesh == null || entryB.Mesh == null ||
                entryA.Mesh.IsEmpty || entryB.Mesh.IsEmpty) return 0;

            entryA.Mesh.GetBounds(out V3 minA, out V3 maxA);
            entryB.Mesh.GetBounds(out V3 minB, out V3 maxB);
            // Bounds that only touch, such as maxA.X equal to minB.X, are not rejected here and go
            // on to the CSG step.
            if (maxA.X < minB.X || minA.X > maxB.X) return 0;
            if (maxA.Y < minB.Y || minA.Y > maxB.Y) return 0;
            if (maxA.Z < minB.Z || minA.Z > maxB.Z) return 0;

            Mesh result = ZONE_Boolean(ZoneBooleanOperation.Intersect, entryA.Mesh, entryB.Mesh);
            if (result == null || result.IsEmpty) return 0;

            // Math.Abs removes the sign that triangle winding gives to SignedVolume.
            return Math.Abs(result.SignedVolume());
        }

        public List<(int A, int B, double Volume)> GetOverlaps()
        {
            if (VIZCore == null) return new List<(int, int, double)>();
            return GetOverlaps(ZONE_GetIDs());
        }

        /// <summary>
        /// Checks every unordered pair once. Unknown IDs and repeats are dropped first, so 4
        /// distinct valid IDs give 6 pairs. Only pairs with a positive shared volume are listed, in
        /// input order.
        /// </summary>
        public List<(int A, int B, double Volume)> GetOverlaps(List<int> ids)
        {
            var result = new List<(int, int, double)>();
            if (VIZCore == null || ids == null || ids.Count < 2) return result;

            var valid = new List<int>();
            foreach (int id in ids)
                if (!valid.Contains(id) && ZONE_Get(id) != null) valid.Add(id);

            for (int i = 0; i < valid.Count; i++)
            {
                for (int j = i + 1; j < valid.Count; j++)
                {
                    double volume = GetIntersectionVolume(valid[i], valid[j]);
                    if (volume > 0) result.Add((valid[i], valid[j], volume));
                }
            }
            return result;
        }

        /// <summary>
        /// Runs on a copy of the current AnalysisOptions with no caller progress.
        /// </summary>
        public Task<ZoneAnalysisResult> AnalyzeAsync(int idA, int idB)
        {
            return AnalyzeAsync(idA, idB, _AnalysisOptions.Clone(), null);
        }

        public Task<ZoneAnalysisResult> AnalyzeAsync(int idA, int idB, ZoneAnalysisOptions options)
        {
            return AnalyzeAsync(idA, idB, options, null);
        }

        /// <summary>
        /// Runs the selected analysis stages between two zones. OnZoneAnalysisCompletedEvent is
        /// raised with the result in every case, including early exits, cancellation and failure.
        /// Only one analysis runs at a time; a call made while _IsAnalyzing is set returns at once.
        /// The options are cloned, so the caller may change its object during the run without
        /// affecting it.
        /// </summary>
        public async Task<ZoneAnalysisResult> AnalyzeAsync(int idA, int idB,
            ZoneAnalysisOptions options, IProgress<int> progress)
        {
            ZoneAnalysisOptions used = options == null ? _AnalysisOptions.Clone() : options.Clone();

            var result = new ZoneAnalysisResult
            {
                ZoneIDA = idA,
                ZoneIDB = idB,
                OptionsUsed = used
            };

            // Early exits return a result with only the two IDs and the options filled in.
            if (VIZCore == null || idA == idB || _IsAnalyzing)
            {
                FireZoneAnalysisCompletedEvent(result);
                return result;
            }

            ZoneEntry entryA = ZONE_Get(idA);
            ZoneEntry entryB = ZONE_Get(idB);
            if (entryA == null || entryB == null || entryA.Mesh == null || entryB.Mesh == null ||
                entryA.Mesh.IsEmpty || entryB.Mesh.IsEmpty)
            {
                FireZoneAnalysisCompletedEvent(result);
                return result;
            }

            // The cancel flag is reset here, before the progress form opens, so a cancel left over
            // from an earlier run cannot stop this one.
            _IsAnalyzing = true;
            _IsAnalyzeCanceled = false;

            var watch = System.Diagnostics.Stopwatch.StartNew();
            IProgress<int> callerProgress = progress;
            // The wrapper sends each report to the progress form and then to the caller. A
            // Progress<T> captures the synchronization context present when it is created, so
            // reports made by the worker task are posted back to the thread that started the
            // analysis.
            progress = new Progress<int>(v =>
            {
                VIZCtrl.InnerUpdateProgressFormValue(v);
                callerProgress?.Report(v);
            });
            // The form's cancel action calls CancelAnalyzeAsync, which only sets the flag that the
            // stages poll.
            VIZCtrl.InnerShowCancelableProgressForm(null, null, CancelAnalyzeAsync);

            try
            {
                entryA.Mesh.GetBounds(out V3 nearMinA, out V3 nearMaxA);
                entryB.Mesh.GetBounds(out V3 nearMinB, out V3 nearMaxB);

                // An explicit positive SearchMargin wins. Otherwise the margin is the larger of
                // AdjacencyMaxDistance and twice CellSize: with 0.5 and 0.4 it is max(0.5, 0.8) =
                // 0.8.
                double margin = used.SearchMargin > 0f
                    ? used.SearchMargin
                    : Math.Max(used.AdjacencyMaxDistance, used.CellSize * 2.0);

                // The obstacle search region is the union of both zones' bounds, grown by the
                // margin on every side.
                var nearMin = new V3(Math.Min(nearMinA.X, nearMinB.X) - margin,
                    Math.Min(nearMinA.Y, nearMinB.Y) - margin,
                    Math.Min(nearMinA.Z, nearMinB.Z) - margin);
                var nearMax = new V3(Math.Max(nearMaxA.X, nearMaxB.X) + margin,
                    Math.Max(nearMaxA.Y, nearMaxB.Y) + margin,
                    Math.Max(nearMaxA.Z, nearMaxB.Z) + margin);

                // Obstacle geometry for that region is gathered before the worker starts, from the
                // cache when UseObstacleCache allows. Its triangle count is stored even if the
                // analysis fails later.
                ZoneAnalyzer analyzer = ZONE_EnsureObstacles(nearMin, nearMax,
                    used.UseObstacleCache);
                result.ObstacleTriangleCount = analyzer.ModelTriangleCount;

                // Zones become analyzer volumes on the calling thread; only ZONE_RunAnalysis runs
                // on the worker.
                ZoneAnalyzer.Volume volumeA = ZONE_ToAnalyzerVolume(entryA);
                ZoneAnalyzer.Volume volumeB = ZONE_ToAnalyzerVolume(entryB);

                await Task.Run(() => ZONE_RunAnalysis(analyzer, volumeA, volumeB, used,result, progress));
            }
            catch (Exception)
            {
                // Any exception marks the result as failed. Values filled in by stages that
                // finished before it stay in the result.
                result.IsSucceeded = false;
            }
            finally
            {
                watch.Stop();
                result.ElapsedSeconds = watch.Elapsed.TotalSeconds;
                // A cancel request always overrides success, even when every stage finished.
                result.IsCanceled = _IsAnalyzeCanceled;
                if (result.IsCanceled) result.IsSucceeded = false;

                _IsAnalyzing = false;
                _IsAnalyzeCanceled = false;
                VIZCtrl.InnerCloseProgressForm();
            }

            FireZoneAnalysisCompletedEvent(result);
            return result;
        }

        /// <summary>
        /// Runs on a worker thread. It registers the two zones as volumes 0 and 1, then runs each
        /// requested stage in a fixed order: minimum distance, largest passable sphere, openness,
        /// facing faces. After each stage its flag is added to EvaluatedItems. A NaN or null stage
        /// result stops the run and leaves IsSucceeded unset, keeping what earlier stages filled
        /// in.
        /// </summary>
        private void ZONE_RunAnalysis(ZoneAnalyzer analyzer, ZoneAnalyzer.Volume volumeA,
            ZoneAnalyzer.Volume volumeB, ZoneAnalysisOptions options, ZoneAnalysisResult result, IProgress<int> progress)
        {
            analyzer.ClearVolumes();
            analyzer.AddVolume(volumeA);
            analyzer.AddVolume(volumeB);

            // stageCount splits the progress bar evenly across the requested stages. With none
            // requested it is 1, so the division below never divides by zero.
            int stageCount = 0;
            if ((options.Items & ZoneAnalysisItems.MinDistance) != 0) stageCount++;
            if ((options.Items & ZoneAnalysisItems.MaxSphereRadius) != 0) stageCount++;
            if ((options.Items & ZoneAnalysisItems.Openness) != 0) stageCount++;
            if ((options.Items & ZoneAnalysisItems.FacingFaces) != 0) stageCount++;
            if (stageCount == 0) stageCount = 1;

            int stage = 0;
            // Each context copies stage when it is made, so a stage's progress maps into its own
            // slice. With 4 stages, stage 1 reporting 50 percent gives (1*100 + 50) / 4 = 37 in
            // integer arithmetic.
            Func<ZoneAnalyzer.AnalysisContext> makeContext = () =>
            {
                int current = stage;
                return new ZoneAnalyzer.AnalysisContext
                {
                    IsCancelRequested = () => _IsAnalyzeCanceled,
                    ReportProgress = percent =>
                    {
                        progress?.Report((current * 100 + percent) / stageCount);
                    }
                };
            };

            ZoneAnalysisItems evaluated = ZoneAnalysisItems.None;

            if ((options.Items & ZoneAnalysisItems.MinDistance) != 0)
            {
                double distance = analyzer.MinDistanceBetween(0, 1, makeContext());
                if (double.IsNaN(distance)) return;

                result.MinDistance = distance;
                // A distance of zero or below counts as overlap.
                result.IsOverlapped = distance <= 0;

                evaluated |= ZoneAnalysisItems.MinDistance;
                result.EvaluatedItems = evaluated;
                stage++;
            }

            if ((options.Items & ZoneAnalysisItems.MaxSphereRadius) != 0)
            {
                var opts = new ZoneAnalyzer.Options
                {
                    AdjacencyMaxDistance = options.AdjacencyMaxDistance,
                    CellSize = options.CellSize,
                    SearchMargin = options.SearchMargin,
                    Context = makeContext()
                };

                double radius = analyzer.MaxPassableSphereRadius(0, 1, opts);
                if (double.IsNaN(radius)) return;

                result.MaxSphereRadius = radius;
                // A positive sphere radius marks a passage between the two zones.
                result.HasPassage = radius > 0;

                evaluated |= ZoneAnalysisItems.MaxSphereRadius;
                result.EvaluatedItems = evaluated;
                stage++;
            }

            if ((options.Items & ZoneAnalysisItems.Openness) != 0)
            {
                var opts = new ZoneAnalyzer.Options
                {
                    AdjacencyMaxDistance = options.AdjacencyMaxDistance,
                    CellSize = options.CellSize,
                    SearchMargin = options.SearchMargin,
                    Context = makeContext()
                };

                double percent = analyzer.OpennessPercent(0, 1, opts);
                if (double.IsNaN(percent)) return;

                result.OpennessPercent = percent;
                // Any positive openness marks a facing section. The facing-face stage below can
                // also set this flag but never clears it.
                result.HasFacingSection = percent > 0;

                evaluated |= ZoneAnalysisItems.Openness;
                result.EvaluatedItems = evaluated;
                stage++;
            }

            if ((options.Items & ZoneAnalysisItems.FacingFaces) != 0)
            {
                var opts = new ZoneAnalyzer.FacingOptions
                {
                    AngleToleranceDeg = options.FacingAngleTolerance,
                    MaxDistance = options.AdjacencyMaxDistance,
                    CellSize = options.CellSize,
                    Context = makeContext()
                };

                List<ZoneAnalyzer.FacingFace> faces = analyzer.FindFacingFaces(0, 1, opts);
                if (faces == null) return;

                result.FacingFaces = ZONE_ToFacingFaces(faces);
                if (result.FacingFaces.Count > 0) result.HasFacingSection = true;

                evaluated |= ZoneAnalysisItems.FacingFaces;
                result.EvaluatedItems = evaluated;
                stage++;
            }

            // Reached only when every requested stage returned a usable value.
            result.IsSucceeded = true;
        }

        /// <summary>
        /// Converts analyzer faces to public ZoneFacingFace items, narrowing vector parts from
        /// double to float. A null list gives an empty one.
        /// </summary>
        private static List<ZoneFacingFace> ZONE_ToFacingFaces(List<ZoneAnalyzer.FacingFace> faces)
        {
            List<ZoneFacingFace> items = new List<ZoneFacingFace>();
            if (faces == null) return items;

            foreach (ZoneAnalyzer.FacingFace face in faces)
            {
                items.Add(new ZoneFacingFace
                {
                    AngleErrorDegree = face.AngleErrorDeg,
                    Distance = face.Distance,
                    OverlapArea = face.OverlapArea,
                    NormalA = new Vector3D((float)face.NormalA.X, (float)face.NormalA.Y, (float)face.NormalA.Z),
                    NormalB = new Vector3D((float)face.NormalB.X, (float)face.NormalB.Y, (float)face.NormalB.Z),
                    Center = new Vector3D((float)face.Center.X, (float)face.Center.Y, (float)face.Center.Z),
                    AreaA = face.AreaA,
                    AreaB = face.AreaB
                });
            }
            return items;
        }

        /// <summary>
        /// Only raises the flag. The running stages see it through IsCancelRequested, and
        /// AnalyzeAsync reports IsCanceled after the worker returns. Outside an analysis the call
        /// does nothing, so a stale cancel cannot carry over to the next run.
        /// </summary>
        public void CancelAnalyzeAsync()
        {
            if (!_IsAnalyzing) return;
            _IsAnalyzeCanceled = true;
        }

        /// <summary>
        /// Measures the shortest distance between two zones on the calling thread, using a fresh
        /// analyzer that holds only the two volumes and no obstacles. A same ID, a missing zone and
        /// a NaN result all return 0, the same value that touching zones give.
        /// </summary>
        public double GetMinDistance(int idA, int idB)
        {
            if (VIZCore == null || idA == idB) return 0;

            ZoneEntry entryA = ZONE_Get(idA);
            ZoneEntry entryB = ZONE_Get(idB);
            if (entryA == null || entryB == null) return 0;

            var analyzer = new ZoneAnalyzer();
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryA));
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryB));

            double distance = analyzer.MinDistanceBetween(0, 1);
            return double.IsNaN(distance) ? 0 : distance;
        }

        /// <summary>
        /// Works like the overload above and also returns the two closest points, narrowed to
        /// float. On any early exit both points are default vectors and the distance is 0.
        /// </summary>
        public double GetMinDistance(int idA, int idB, out Vector3D pointA, out Vector3D pointB)
        {
            pointA = new Vector3D();
            pointB = new Vector3D();
            if (VIZCore == null || idA == idB) return 0;

            ZoneEntry entryA = ZONE_Get(idA);
            ZoneEntry entryB = ZONE_Get(idB);
            if (entryA == null || entryB == null) return 0;

            var analyzer = new ZoneAnalyzer();
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryA));
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryB));

            double distance = analyzer.MinDistanceBetween(0, 1, out ZoneAnalyzer.Vec3 a, out ZoneAnalyzer.Vec3 b);
            if (double.IsNaN(distance)) return 0;

            pointA = new Vector3D((float)a.X, (float)a.Y, (float)a.Z);
            pointB = new Vector3D((float)b.X, (float)b.Y, (float)b.Z);
            return distance;
        }

        /// <summary>
        /// Asks a fresh analyzer for the contact between zone A and zone B along the given
        /// direction, then copies its nearest and farthest point pairs into a public result.
        /// Invalid input, or no contact found, returns false with a null result.
        /// </summary>
        public bool GetDirectionalContact(int idA, int idB, Vector3D direction, out ZoneDirectionalContact result)
        {
            result = null;
            if (VIZCore == null || idA == idB || direction == null) return false;

            ZoneEntry entryA = ZONE_Get(idA);
            ZoneEntry entryB = ZONE_Get(idB);
            if (entryA == null || entryB == null) return false;

            var analyzer = new ZoneAnalyzer();
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryA));
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryB));

            ZoneAnalyzer.DirectionalContact contact = analyzer.FindDirectionalContact(0, 1,
                new ZoneAnalyzer.Vec3(direction.X, direction.Y, direction.Z));
            if (contact == null) return false;

            result = new ZoneDirectionalContact
            {
                MinDistance = contact.MinDistance,
                MinPointA = new Vector3D((float)contact.MinPointA.X, (float)contact.MinPointA.Y, (float)contact.MinPointA.Z),
                MinPointB = new Vector3D((float)contact.MinPointB.X, (float)contact.MinPointB.Y, (float)contact.MinPointB.Z),
                MaxDistance = contact.MaxDistance,
                MaxPointA = new Vector3D((float)contact.MaxPointA.X, (float)contact.MaxPointA.Y, (float)contact.MaxPointA.Z),
                MaxPointB = new Vector3D((float)contact.MaxPointB.X, (float)contact.MaxPointB.Y, (float)contact.MaxPointB.Z)
            };
            return true;
        }

        /// <summary>
        /// Finds facing face pairs on the calling thread with a fresh analyzer, no obstacles and no
        /// progress context. FacingAngleTolerance, AdjacencyMaxDistance and CellSize come from the
        /// given options or, when null, from a copy of the stored ones.
        /// </summary>
        public List<ZoneFacingFace> GetFacingFaces(int idA, int idB, ZoneAnalysisOptions options = null)
        {
            var result = new List<ZoneFacingFace>();
            if (VIZCore == null || idA == idB) return result;

            ZoneEntry entryA = ZONE_Get(idA);
            ZoneEntry entryB = ZONE_Get(idB);
            if (entryA == null || entryB == null) return result;

            ZoneAnalysisOptions used = options == null ? _AnalysisOptions.Clone() : options.Clone();

            var analyzer = new ZoneAnalyzer();
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryA));
            analyzer.AddVolume(ZONE_ToAnalyzerVolume(entryB));

            var analyzerOpts = new ZoneAnalyzer.FacingOptions
            {
                AngleToleranceDeg = used.FacingAngleTolerance,
                MaxDistance = used.AdjacencyMaxDistance,
                CellSize = used.CellSize
            };

            List<ZoneAnalyzer.FacingFace> faces = analyzer.FindFacingFaces(0, 1, analyzerOpts);
            return ZONE_ToFacingFaces(faces);
        }

        /// <summary>
        /// Clears the obstacle cache through ZONE_InvalidateObstacles, the same call that MoveFace
        /// and the end of a face drag make after changing a zone.
        /// </summary>
        public void InvalidateObstacleCache()
        {
            if (VIZCore == null) return;
            ZONE_InvalidateObstacles();
        }

        /// <summary>
        /// Returns 0 until an obstacle analyzer exists, and otherwise the triangle count of the
        /// last obstacle set gathered.
        /// </summary>
        public int GetObstacleTriangleCount()
        {
            if (VIZCore == null || _ZoneObstacleAnalyzer == null) return 0;
            return _ZoneObstacleAnalyzer.ModelTriangleCount;
        }

        public bool Export(string path)
        {
            return Export(path, GetIDs());
        }

        /// <summary>
        /// Writes the selected zones as JSON in UTF-8 without a byte order mark. ToJson skips
        /// unknown IDs, and any I/O exception returns false.
        /// </summary>
        public bool Export(string path, List<int> ids)
        {
            if (VIZCore == null || string.IsNullOrEmpty(path)) return false;
            try
            {
                File.WriteAllText(path, ToJson(ids), new System.Text.UTF8Encoding(false));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a JSON zone file. An empty path, a missing file or any read or parse exception
        /// returns an empty list instead of throwing.
        /// </summary>
        public List<int> Import(string path, ZoneImportMode mode = ZoneImportMode.Append)
        {
            if (VIZCore == null || string.IsNullOrEmpty(path)) return new List<int>();
            try
            {
                if (!File.Exists(path)) return new List<int>();
                return FromJson(File.ReadAllText(path), mode);
            }
            catch (Exception)
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Serializes the existing zones among the IDs, in list order. A null list serializes no
        /// zones.
        /// </summary>
        public string ToJson(List<int> ids)
        {
            if (VIZCore == null) return string.Empty;

            var entries = new List<ZoneEntry>();
            foreach (int id in (ids ?? new List<int>()))
            {
                ZoneEntry entry = ZONE_Get(id);
                if (entry != null) entries.Add(entry);
            }
            return ZONE_ToJson(entries);
        }

        /// <summary>
        /// Creates zones from JSON inside one edit and update bracket, so the import is one undo
        /// step and its events arrive as one batch. Replace clears the existing zones inside the
        /// same bracket, so undo brings them back.
        /// </summary>
        public List<int> FromJson(string json, ZoneImportMode mode = ZoneImportMode.Append)
        {
            var created = new List<int>();
            if (VIZCore == null || string.IsNullOrEmpty(json)) return created;

            var entries = ZONE_ParseJson(json, ZONE_NAME_FORMAT);
            if (entries.Count == 0) return created;

            ZONE_BeginEdit();
            BeginUpdate();
            try
            {
                if (mode == ZoneImportMode.Replace) Clear();

                foreach (var entry in entries)
                {
                    // Visibility is read before ZONE_Add. A hidden entry is hidden only after it
                    // has been created and its Imported event queued.
                    bool wantVisible = entry.Visible;
                    int id = ZONE_Add(entry);   // 보이기 여부와 무관하게 보이도록 만든다
                    if (id >= 0)
                    {
                        created.Add(id);
                        FireZoneGeometryChangedEvent(id, ZoneGeometryChangeReason.Imported);
                        if (!wantVisible) SetVisible(id, false);
                    }
                }
            }
            finally
            {
                EndUpdate();
                ZONE_EndEdit(created.Count > 0);
            }
            return created;
        }

        /// <summary>
        /// Turns zones into ZoneDefinition objects that Add can recreate. Parametric zones give
        /// their half-spaces as planes plus a seed, or the bounds centre when no seed is stored.
        /// Mesh zones give vertices and indices. Unknown IDs are skipped. Because the planes
        /// include any box faces, Add can close such a definition with PlanesOnly.
        /// </summary>
        public List<ZoneDefinition> GetDefinitions(List<int> ids)
        {
            var items = new List<ZoneDefinition>();
            if (VIZCore == null || ids == null) return items;

            foreach (int id in ids)
            {
                ZoneEntry entry = ZONE_Get(id);
                if (entry == null) continue;

                var definition = new ZoneDefinition
                {
                    Name = entry.Name,
                    Description = entry.Description,
                    Visible = entry.Visible
                };

                if (entry.IsParametric)
                {
                    foreach (HalfSpace hs in entry.SourcePlanes)
                        definition.Planes.Add(ZONE_ToPlane3D(hs));
                    definition.Seed = entry.SourceSeed.HasValue
                        ? ZONE_ToVector3D(entry.SourceSeed.Value) : GetCenter(id);
                }
                else
                {
                    ZONE_GetMeshData(entry, out List<Vertex3D> v, out List<int> i);
                    definition.Vertices = v;
                    definition.Indices = i;
                }
                items.Add(definition);
            }
            return items;
        }

        /// <summary>
        /// Copies a zone's triangles into one mesh shape in its face colour and files it under a
        /// category when one is given. A zone with no triangles gives an empty list.
        /// </summary>
        public List<ShapeItem> ExportToShapes(int id, string category)
        {
            var items = new List<ShapeItem>();
            if (VIZCore == null || VIZCtrl == null) return items;

            ZoneEntry entry = ZONE_Get(id);
            if (entry == null) return items;

            ZONE_GetMeshData(entry, out List<Vertex3D> vertices, out List<int> indices);
            if (indices.Count == 0) return items;

            ShapeItem.MeshShape shape = VIZCtrl.Shape.CreateMeshShape(vertices, indices, entry.FaceColor);
            if (shape != null) items.Add(shape);

            if (items.Count > 0 && !string.IsNullOrEmpty(category))
                VIZCtrl.Shape.AddCategory(items, category);

            return items;
        }
    }
}
