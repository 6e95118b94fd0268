/*
 * Exposes the measurements held by the core object as a public API. Queries wrap core measures
 * into MeasureItem lists. Deletion, selection, visibility and style changes go through the base
 * class's MEASURE_ helpers, and batch changes are usually wrapped in EnableRender(false) and
 * EnableRender(true). The Add methods either start an interactive creation on the core or build a
 * measure straight from given points. JSON and CSV transfer records its outcome in
 * LastOperationResult, and the internal Fire methods raise the public events with this manager as
 * sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Utility;
using Markupp = GalviTec.Markup;
using Measuree = GalviTec.Markup.Measure;
using AppEvent = GalviTec.NET.Event.EventManager;
using System.Globalization;

namespace GalviTec.NET.Manager
{
    using Node = GalviTec.NET.Data.Node;
    using OperationResult = GalviTec.NET.Data.OperationResult;
    /// <summary>
    /// Takes its core object from the owning control's CoreCtrl and hands it to the base class,
    /// whose MEASURE_ and MODEL_ helpers do most of the work below.
    /// </summary>
    public class MeasureManager : Interop.ManagerBase
    {
        /// <summary>
        /// Each of these events is raised only through the matching internal Fire method below,
        /// with this manager as the sender.
        /// </summary>
        public event AppEvent.MeasureEventHandler? OnMeasureCreated;
        public event AppEvent.MeasureEventHandler? OnMeasureDeleted;
        public event AppEvent.MeasureVisibilityChangedEventHandler? OnMeasureVisibilityChanged;
        public event AppEvent.MeasureEventHandler? OnMeasureSelectionChanged;
        public event AppEvent.MeasureEventHandler? OnMeasureMoved;
        /// <summary>
        /// Unlike the other events, this one carries a MeasureItem wrapper built from the core
        /// measure rather than an ID and type pair.
        /// </summary>
        public event AppEvent.MeasureConvertingEventHandler? OnMeasureConverting;

        internal void FireOnMeasureCreated(uint measureID, MeasureType type)
        {
            // With no handler attached the method returns at once, so raising an event that nobody
            // listens to does nothing; the Fire methods below follow the same pattern.
            if (OnMeasureCreated == null) return;
            OnMeasureCreated(this, new AppEvent.MeasureEventArgs(measureID, type));
        }

        internal void FireOnMeasureDeleted(uint measureID, MeasureType type)
        {
            if (OnMeasureDeleted == null) return;
            OnMeasureDeleted(this, new AppEvent.MeasureEventArgs(measureID, type));
        }

        internal void FireOnMeasureVisibilityChanged(uint measureID, MeasureType type, bool IsShow)
        {
            if (OnMeasureVisibilityChanged == null) return;
            OnMeasureVisibilityChanged(this, new AppEvent.MeasureVisibilityChangedEventArgs(measureID, type, IsShow));
        }


        internal void FireOnMeasureSelectionChanged(uint measureID, MeasureType type)
        {
            if (OnMeasureSelectionChanged == null) return;
            OnMeasureSelectionChanged(this, new AppEvent.MeasureEventArgs(measureID, type));
        }

        internal void FireOnMeasureMoved(uint measureID, MeasureType type)
        {
            if (OnMeasureMoved == null) return;
            OnMeasureMoved(this, new AppEvent.MeasureEventArgs(measureID, type));
        }

        internal void FireOnMeasureConverting(Measuree measure)
        {
            MeasureItem _Item = new MeasureItem(VIZCore, measure);
            if (OnMeasureConverting == null) return;
            OnMeasureConverting(this, new AppEvent.MeasureConvertingEventArgs(_Item));
        }

        /// <summary>
        /// The owning control, set once in the constructor; the style dialog receives it as its
        /// first argument.
        /// </summary>
        internal GalviTecControl VIZCtrl;

        /// <summary>
        /// Last <see cref="OperationResult"/> from <c>ExportJson</c>/<c>ImportJson</c>/<c>ToJson</c>/<c>FromJson</c>/<c>ExportCsv</c>.
        /// </summary>
        public OperationResult LastOperationResult { get; private set; }

        /// <summary>Status of <see cref="LastOperationResult"/> for UI.</summary>
        public OperationStatus LastOperationStatus => OperationStatus.From("Measure", LastOperationResult);

        /// <summary>
        /// Every read calls MEASURE_GetMeasures and MEASURE_ToItems again, so loops that read this
        /// property (GetStyle and SetStyle by ID, ExportCsv) rebuild the whole list each time.
        /// </summary>
        public List<MeasureItem> Measures => MEASURE_ToItems(MEASURE_GetMeasures());

        /// <summary>
        /// Write-only: setting it applies the value to every current measure, and there is no
        /// getter to read back a shared state.
        /// </summary>
        public bool Visible
        {
            set
            {
                // Without a core object the assignment is dropped silently.
                if (VIZCore == null) return;
                var measures = MEASURE_GetMeasures();
                MEASURE_SetVisible(measures, value);
            }
        }

        /// <summary>Default plane diameter for plane snap.</summary>
        public float MeasureSnapPlaneSize
        {
            // Reads fall back to 30 when there is no core object; the point and cylinder sizes
            // below fall back to 6 and 100 the same way.
            get => VIZCore?.SettingsManager.Measure.PlaneSize ?? 30f;
            // After storing the value, the setter passes the core object to
            // SettingsApplyScope.Apply; the two size properties below use the same two steps.
            set { VIZCore.SettingsManager.Measure.PlaneSize = value; Interop.SettingsApplyScope.Apply(VIZCore); }
        }

        /// <summary>Default point marker diameter for vertex snap.</summary>
        public float MeasureSnapPointSize
        {
            get => VIZCore?.SettingsManager.Measure.PointSize ?? 6f;
            set { VIZCore.SettingsManager.Measure.PointSize = value; Interop.SettingsApplyScope.Apply(VIZCore); }
        }

        /// <summary>Cylinder axis size for cylinder snap.</summary>
        public float MeasureSnapCylinderAxisSize
        {
            get => VIZCore?.SettingsManager.Measure.CylinderAxisSize ?? 100f;
            set { VIZCore.SettingsManager.Measure.CylinderAxisSize = value; Interop.SettingsApplyScope.Apply(VIZCore); }
        }

        /// <summary>
        /// ctrl must be non-null because its CoreCtrl.VIZCore is read before the body runs.
        /// </summary>
        internal MeasureManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore) { this.VIZCtrl = ctrl; }

        /// <summary>
        /// 모든 측정물을 초기화 합니다.
        /// </summary>
        public void Clear()
        {
            // Unlike most methods here, Clear guards with IsFileOpenedSafe rather than
            // MODEL_IsOpen, and it first returns when the core object is null.
            if (VIZCore == null) return;
            if (!IsFileOpenedSafe()) return;
            // Fetches every measure and deletes the whole set in one MEASURE_Delete call.
            var measures = MEASURE_GetMeasures();
            MEASURE_Delete(measures);
            return;
        }

        /// <summary>
        /// 선택된 측정물에 대한 정보를 가져옵니다.
        /// </summary>
        /// <returns>List&lt;MeasureItem&gt;</returns>
        public List<MeasureItem> GetSelectedItems()
        {
            // No open-model check here; the result is whatever MEASURE_GetSelectedMeasures yields,
            // wrapped by MEASURE_ToItems.
            var measures = MEASURE_GetSelectedMeasures();
            return MEASURE_ToItems(measures);
        }

        public List<MeasureItem> GetVisibleItems()
        {
            var measures = MEASURE_GetVisibleMeasures();
            return MEASURE_ToItems(measures);
        }

        /// <summary>
        /// 측정물에 대한 정보를 가져옵니다.
        /// </summary>
        /// <param name="id">측정 ID</param>
        /// <returns>MeasureItem</returns>
        public MeasureItem GetItem(uint id)
        {
            Measuree? measure = MEASURE_FindByID(id);
            // Returns null when no measure has this ID, so callers such as ICopySelectedItemTitle
            // must not assume a result.
            if (measure == null) return null;
            return new MeasureItem(VIZCore, measure);
        }

        /// <summary>
        /// 선택한 측정물을 삭제합니다.
        /// </summary>
        public void Delete()
        {
            // Every Delete overload returns without effect when no model is open.
            if (!MODEL_IsOpen()) return;
            var measures = MEASURE_GetSelectedMeasures();
            MEASURE_Delete(measures);
        }

        /// <summary>
        /// 해당 측정물을 삭제합니다.
        /// </summary>
        /// <param name="id">
        /// 측정 아이디
        /// </param>
        public void Delete(uint id)
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_DeleteByID(id);
        }

        /// <summary>
        /// 해당 측정물을 삭제합니다.
        /// </summary>
        /// <param name="ids">
        /// 측정 아이디 목록
        /// </param>
        public void Delete(List<uint> ids)
        {
            if (!MODEL_IsOpen()) return;
            // A null or empty list is ignored; otherwise each ID is deleted by its own
            // MEASURE_DeleteByID call.
            if (ids == null || ids.Count == 0) return;
            foreach (var id in ids)
            {
                MEASURE_DeleteByID(id);
            }
        }

        /// <summary>
        /// 해당 측정물을 삭제합니다.
        /// </summary>
        /// <param name="items">
        /// 측정 아이템 목록
        /// </param>
        public void Delete(List<MeasureItem> items)
        {
            if (!MODEL_IsOpen()) return;
            if (items == null || items.Count == 0) return;
            foreach (var item in items)
            {
                // Only the item's ID is used, so the measure is found again by ID; a null entry in
                // the list throws NullReferenceException.
                MEASURE_DeleteByID(item.ID);
            }
        }

        /// <summary>
        /// 원하는 Measure만 선택 설정합니다.
        /// </summary>
        /// <param name="ids">측정 ID 리스트</param>
        /// <param name="selection">true: 선택 / false: 선택 해제</param>
        public void Select(List<uint> ids, bool selection)
        {
            if (ids == null || ids.Count == 0) return;
            // Rendering stays off while the selection state changes and is turned back on
            // afterwards.
            EnableRender(false);
            var measures = MEASURE_FindByIDs(ids);
            MEASURE_SetSelected(measures, selection);
            EnableRender(true);
        }

        /// <summary>
        /// 원하는 Measure만 선택 설정합니다.
        /// </summary>
        /// <param name="items">MeasureItem 리스트</param>
        /// <param name="selection">true: 선택 / false: 선택 해제</param>
        public void Select(List<MeasureItem> items, bool selection)
        {
            if (items == null || items.Count == 0) return;
            // Items are reduced to their IDs and passed to the ID overload, which repeats the
            // empty check and does the lookup with MEASURE_FindByIDs.
            List<uint> ids = new List<uint>();
            foreach (var item in items)
            {
                ids.Add(item.ID);
            }

            Select(ids, selection);
        }

        /// <summary>
        /// 모든 측정물을 선택/해제.
        /// </summary>
        /// <param name="selection">true: 선택 / false: 선택 해제</param>
        public void Select(bool selection)
        {
            // Select(bool) has no open-model check and affects every measure, not only visible
            // ones.
            EnableRender(false);
            var measures = MEASURE_GetMeasures();
            MEASURE_SetSelected(measures, selection);
            EnableRender(true);
        }

        /// <summary>
        /// The Show overloads change visibility one ID at a time and, unlike Select, do not switch
        /// rendering off around the loop.
        /// </summary>
        public void Show(List<MeasureItem> items, bool visible)
        {
            if (!MODEL_IsOpen()) return;
            if (items == null || items.Count == 0) return;
            foreach (var item in items)
            {
                MEASURE_SetVisibleByID(item.ID, visible);
            }

        }

        public void Show(List<uint> ids, bool visible)
        {
            if (!MODEL_IsOpen()) return;
            if (ids == null || ids.Count == 0) return;
            foreach (var id in ids)
            {
                MEASURE_SetVisibleByID(id, visible);
            }
        }

        public void Show(uint id, bool visible)
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_SetVisibleByID(id, visible);
        }

        /// <summary>
        /// Same effect as the Visible setter, but guarded by MODEL_IsOpen instead of a null check
        /// on the core object.
        /// </summary>
        public void Show(bool visible)
        {
            if (!MODEL_IsOpen()) return;
            var measures = MEASURE_GetMeasures();
            MEASURE_SetVisible(measures, visible);
        }

        public void SetHighlightable(List<MeasureItem> items, bool highlightable)
        {
            if (!MODEL_IsOpen()) return;
            if (items == null || items.Count == 0) return;
            EnableRender(false);
            // Passes each item's underlying Measure object straight to the helper, so no lookup by
            // ID takes place.
            MEASURE_SetHighlightable(items.Select(s => s.Measure), highlightable);
            EnableRender(true);
        }

        public void SetHighlightable(bool highlightable)
        {
            if (!MODEL_IsOpen()) return;
            EnableRender(false);
            MEASURE_SetHighlightable(MEASURE_GetMeasures(), highlightable);
            EnableRender(true);
        }

        /// <summary>
        /// 측정물의 개수를 가져옵니다.
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            // Returns 0 when no model is open instead of asking the core; GetSelectedCount does
            // the same.
            if (!MODEL_IsOpen()) return 0;
            return MEASURE_GetCount();
        }

        /// <summary>
        /// 선택한 측정물의 개수를 가져옵니다.
        /// </summary>
        /// <returns></returns>
        public int GetSelectedCount()
        {
            if (!MODEL_IsOpen()) return 0;
            return MEASURE_GetSelectedCount();
        }

        /// <summary>
        /// 측정물의 스타일을 가져옵니다.
        /// </summary>
        /// <returns></returns>
        public MeasureStyle GetStyle()
        {
            // A new MeasureStyle bound to the core object each time; it is the shared style, not
            // the style of one measure.
            return new MeasureStyle(VIZCore);
        }

        /// <summary>
        /// 원하는 측정물의 스타일을 가져옵니다.
        /// </summary>
        /// <param name="id">측정ID</param>
        /// <returns></returns>
        public MeasureCustomStyle GetStyle(uint id)
        {
            // Starts from a fresh default style so an unknown ID still returns a usable object; if
            // several items match, the last match wins.
            MeasureCustomStyle style = new MeasureCustomStyle(VIZCore);
            foreach (MeasureItem measure in Measures)
            {
                if (measure.ID == id)
                {
                    style = measure.CustomStyle;
                }
            }
            return style;
        }

        /// <summary>
        /// 원하는 측정물의 스타일을 가져옵니다.
        /// </summary>
        /// <param name="measure">측정물</param>
        /// <returns></returns>
        public MeasureCustomStyle GetStyle(MeasureItem measure)
        {
            // A null measure throws NullReferenceException here.
            return measure.CustomStyle;
        }

        /// <summary>
        /// 측정물의 스타일을 설정합니다.
        /// </summary>
        /// <param name="style"></param>
        public void SetStyle(MeasureStyle style)
        {
            // Binds the style to this manager's core object before applying it, so a style created
            // without one still acts on this control.
            style.VIZCore = VIZCore;
            style.SetStyle();
        }

        /// <summary>
        /// 원하는 측정물의 스타일을 설정합니다.
        /// </summary>
        /// <param name="id">측정ID</param>
        /// <param name="style"></param>
        public void SetStyle(uint id, MeasureCustomStyle style)
        {
            EnableRender(false);
            // Scans all measures and applies the style to every item whose ID matches; an unknown
            // ID changes nothing.
            foreach (MeasureItem measure in Measures)
            {
                if (measure.ID == id)
                {
                    measure.SetStyle(style);
                }
            }
            EnableRender(true);
        }

        /// <summary>
        /// 원하는 측정물의 스타일을 설정합니다.
        /// </summary>
        /// <param name="measure">측정물</param>
        /// <param name="style"></param>
        public void SetStyle(List<MeasureItem> measure, MeasureCustomStyle style)
        {
            EnableRender(false);
            foreach (MeasureItem item in measure)
            {
                item.SetStyle(style);
            }
            EnableRender(true);
        }

        /// <summary>
        /// Takes a style already in markup form, which lets ApplyStylePreset apply a converted
        /// preset to many measures in one helper call.
        /// </summary>
        internal void SetMarkupCustomStyle(List<MeasureItem> measures, Markupp.MeasureCustomStyle markupStyle)
        {
            EnableRender(false);
            MEASURE_SetCustomStyle(measures.Select(s => s.Measure), markupStyle);
            EnableRender(true);
        }
        #region 추가하기.....

        /// <summary>
        /// 측정 - 위치 측정하기
        /// </summary>
        public void AddPosition()
        {
            if (!MODEL_IsOpen()) return;
            // Calls the core's measure manager directly instead of a MEASURE_ helper; AddAngle,
            // AddPlanePlaneAngle and several others below do the same.
            VIZCore.MeasureManager.CreatePointPositionMeasureInteractively();
        }


        /// <summary>
        /// 측정 - 거리 측정하기
        /// </summary>
        public void AddDistance()
        {
            if (!MODEL_IsOpen()) return;
            // Point-to-point distance shares one interactive helper with the axis-distance
            // methods; only the MeasureType passed in differs.
            MEASURE_CreatePointPointDistanceInteractively(Markupp.MeasureType.Distance);
        }

        /// <summary>
        /// 측정 - 각도 측정하기
        /// </summary>
        public void AddAngle()
        {
            if (!MODEL_IsOpen()) return;
            VIZCore.MeasureManager.CreatePointsAngleMeasureInteractively();
        }


        /// <summary>
        /// 측정 - 평면 각도 측정하기
        /// </summary>
        public void AddPlanePlaneAngle()
        {
            if (!MODEL_IsOpen()) return;
            VIZCore.MeasureManager.CreatePlanePlaneAngleMeasureInteractively();
        }

        /// <summary>
        /// 측정 - 각도 측정하기 
        /// </summary>
        public void AddPointLineAngle(Vector3D textPosition, Vector3D vertexPosition, Vector3D sidePosition1, Vector3D sidePosition2)
        {
            // Checks the core object before MODEL_IsOpen, then passes the explicit text position
            // on unchanged.
            if (VIZCore == null) return;
            if (!MODEL_IsOpen()) return;
            MEASURE_AddPointLineAngle(textPosition, vertexPosition, sidePosition1, sidePosition2);
        }

        /// <summary>
        /// 측정 - 각도 측정하기 
        /// </summary>
        public void AddPointLineAngle(Vector3D vertexPosition, Vector3D sidePosition1, Vector3D sidePosition2)
        {
            // Uses a default text offset of 100 units from the vertex.
            AddPointLineAngle(vertexPosition, sidePosition1, sidePosition2, 100f);
        }


        /// <summary>
        /// 측정 - 각도 측정하기 (offset 거리 만큼 이동)
        /// </summary>
        public void AddPointLineAngle(Vector3D vertexPosition, Vector3D sidePosition1, Vector3D sidePosition2, float textOffset)
        {
            if (VIZCore == null) return;
            if (!MODEL_IsOpen()) return;
            float offset = textOffset;
            // Dividing by √2 and adding the result to both X and Y places the text at exactly
            // textOffset from the vertex along the XY diagonal: offset 100 gives about 70.71 on
            // each axis, so vertex (0,0,0) puts the text at (70.71,70.71,0), whose distance is
            // √(2·70.71²) = 100; Z is unchanged.
            float cos = offset / (float)Math.Sqrt(2);
            var textPosition = new Vector3D(vertexPosition.X + cos, vertexPosition.Y + cos, vertexPosition.Z);
            AddPointLineAngle(textPosition, vertexPosition, sidePosition1, sidePosition2);
        }

        /// <summary>
        /// 측정 - 동적 측정하기
        /// </summary>
        public void AddMeasure()
        {
            if (!MODEL_IsOpen()) return;
            VIZCore.MeasureManager.CreateDynamicMeasureInteractively();
        }

        /// <summary>
        /// 측정 - 사용자 지정 선상에서의 측정하기
        /// </summary>
        public void AddDistancePointToPointByCustomLineAxis()
        {
            if (!MODEL_IsOpen()) return;
            VIZCore.MeasureManager.CreatePointPointCustomAxisDistanceMeasureInteractively();
        }

        /// <summary>
        /// 측정 - 평면 간 거리 측정
        /// </summary>
        public void AddDistanceParallelPlane()
        {
            if (!MODEL_IsOpen()) return;
            VIZCore.MeasureManager.CreatePlanePlaneDistanceMeasureInteractively();
        }


        /// <summary>
        /// 측정 - 면 간 최소 거리 측정
        /// </summary>
        public void AddDistanceMinimum()
        {
            if (!MODEL_IsOpen()) return;
            VIZCore.MeasureManager.CreateObjectObjectDistanceMeasureInteractively();
        }

        /// <summary>
        /// 측정 - Bottom of Pipe 거리 측정
        /// </summary>
        public void AddDistanceBOP()
        {
            if (!MODEL_IsOpen()) return;
            // Bottom of pipe and center of pipe use the same cylinder-to-plane helper; BOP passes
            // MinDistance and COP passes Distance.
            MEASURE_CreateCylinderPlaneDistanceInteractively(Markupp.MeasureType.MinDistance);
        }

        /// <summary>
        /// 측정 - Center of Pipe 거리 측정
        /// </summary>
        public void AddDistanceCOP()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreateCylinderPlaneDistanceInteractively(Markupp.MeasureType.Distance);

        }

        /// <summary>
        /// Picks the axis overload from the direction; a value outside the four cases creates
        /// nothing. The offset defaults to 1000.
        /// </summary>
        public void AddDistanceAxialDirection(AxisDistanceDirection direction, Vector3D position1, Vector3D position2, float offset = 1000f)
        {
            if (!MODEL_IsOpen()) return;
            switch (direction)
            {
                case AxisDistanceDirection.X:
                    AddDistanceAxialDirectionX(position1, position2, offset);
                    break;
                case AxisDistanceDirection.Y:
                    AddDistanceAxialDirectionY(position1, position2, offset);
                    break;
                case AxisDistanceDirection.Z:
                    AddDistanceAxialDirectionZ(position1, position2, offset);
                    break;
                case AxisDistanceDirection.XYZ:
                    AddDistanceAxialDirectionXYZ(position1, position2, offset);
                    break;
            }
        }

        /// <summary>
        /// Same dispatch, but with an explicit text position; C# picks this overload when the
        /// second argument is a Vector3D instead of a trailing float.
        /// </summary>
        public void AddDistanceAxialDirection(AxisDistanceDirection direction, Vector3D textPosition, Vector3D position1, Vector3D position2)
        {
            if (!MODEL_IsOpen()) return;
            switch (direction)
            {
                case AxisDistanceDirection.X:
                    AddDistanceAxialDirectionX(textPosition, position1, position2);
                    break;
                case AxisDistanceDirection.Y:
                    AddDistanceAxialDirectionY(textPosition, position1, position2);
                    break;
                case AxisDistanceDirection.Z:
                    AddDistanceAxialDirectionZ(textPosition, position1, position2);
                    break;
                case AxisDistanceDirection.XYZ:
                    AddDistanceAxialDirectionXYZ(textPosition, position1, position2);
                    break;
            }
        }

        /// <summary>
        /// 측정 - XYZ축에 대한 거리 측정하기
        /// </summary>
        public void AddDistanceAxialDirectionXYZ()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreatePointPointDistanceInteractively(Markupp.MeasureType.XYZAxisDistance);
        }

        public void AddDistanceAxialDirectionXYZ(Vector3D textPosition, Vector3D position1, Vector3D position2)
        {
            if (!MODEL_IsOpen()) return;
            // Only the text position is converted with ToVector3, since the helper takes a Vector3
            // for the text and Vector3D values for the endpoints.
            MEASURE_AddAxisDistance(textPosition.ToVector3(), position1, position2, Markupp.MeasureType.XYZAxisDistance);
        }

        public void AddDistanceAxialDirectionXYZ(Vector3D position1, Vector3D position2, float zOffset = 1000f)
        {
            if (!MODEL_IsOpen()) return;
            // The text sits above the midpoint, raised by zOffset along Z: (0,0,0) and (200,0,0)
            // with the default 1000 give (100,0,1000).
            Vector3 position = new Vector3((position1.X + position2.X) / 2f, (position1.Y + position2.Y) / 2f, ((position1.Z + position2.Z) / 2f) + zOffset);
            MEASURE_AddAxisDistance(position, position1, position2, Markupp.MeasureType.XYZAxisDistance);
        }

        /// <summary>
        /// 측정 - X축에 대한 거리 측정하기
        /// </summary>
        public void AddDistanceAxialDirectionX()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreatePointPointDistanceInteractively(Markupp.MeasureType.XAxisDistance);
        }

        public void AddDistanceAxialDirectionX(Vector3D textPosition, Vector3D position1, Vector3D position2)
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_AddAxisDistance(textPosition.ToVector3(), position1, position2, Markupp.MeasureType.XAxisDistance);
        }

        public void AddDistanceAxialDirectionX(Vector3D position1, Vector3D position2, float xOffset = 1000f)
        {
            if (!MODEL_IsOpen()) return;
            // Here the offset moves the midpoint along X instead: (0,0,0) and (0,200,0) with 1000
            // give (1000,100,0).
            Vector3 position = new Vector3(((position1.X + position2.X) / 2f) + xOffset, (position1.Y + position2.Y) / 2f, (position1.Z + position2.Z) / 2f);
            MEASURE_AddAxisDistance(position, position1, position2, Markupp.MeasureType.XAxisDistance);
        }

        /// <summary>
        /// 측정 - Y축에 대한 거리 측정하기
        /// </summary>
        public void AddDistanceAxialDirectionY()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreatePointPointDistanceInteractively(Markupp.MeasureType.YAxisDistance);
        }
        public void AddDistanceAxialDirectionY(Vector3D textPosition, Vector3D position1, Vector3D position2)
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_AddAxisDistance(textPosition.ToVector3(), position1, position2, Markupp.MeasureType.YAxisDistance);
        }

        public void AddDistanceAxialDirectionY(Vector3D position1, Vector3D position2, float yOffset = 1000f)
        {
            if (!MODEL_IsOpen()) return;
            // The offset moves the midpoint along Y: (0,0,0) and (200,0,0) with 1000 give
            // (100,1000,0).
            Vector3 position = new Vector3((position1.X + position2.X) / 2f, ((position1.Y + position2.Y) / 2f) + yOffset, ((position1.Z + position2.Z) / 2f));
            MEASURE_AddAxisDistance(position, position1, position2, Markupp.MeasureType.YAxisDistance);
        }

        /// <summary>
        /// 측정 - Z축에 대한 거리 측정하기
        /// </summary>
        public void AddDistanceAxialDirectionZ()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreatePointPointDistanceInteractively(Markupp.MeasureType.ZAxisDistance);
        }
        public void AddDistanceAxialDirectionZ(Vector3D textPosition, Vector3D position1, Vector3D position2)
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_AddAxisDistance(textPosition.ToVector3(), position1, position2, Markupp.MeasureType.ZAxisDistance);
        }

        public void AddDistanceAxialDirectionZ(Vector3D position1, Vector3D position2, float zOffset = 1000f)
        {
            if (!MODEL_IsOpen()) return;
            // Same placement as the XYZ overload: the midpoint raised by zOffset along Z.
            Vector3 position = new Vector3((position1.X + position2.X) / 2f, (position1.Y + position2.Y) / 2f, ((position1.Z + position2.Z) / 2f) + zOffset);
            MEASURE_AddAxisDistance(position, position1, position2, Markupp.MeasureType.ZAxisDistance);
        }



        /// <summary>
        /// 측정 - 연속선상에서의 거리 측정하기
        /// </summary>
        public void AddDistanceContinuous()
        {
            if (!MODEL_IsOpen()) return;
            // The four continuous variants share one multi-point helper and differ only in the
            // MeasureType passed.
            MEASURE_CreatePointsDistanceInteractively(Markupp.MeasureType.Distance);
        }

        /// <summary>
        /// 측정 - X축에 대한 연속선상에서의 거리 측정하기
        /// </summary>
        public void AddDistanceContinuousAxialDirectionX()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreatePointsDistanceInteractively(Markupp.MeasureType.XAxisDistance);
        }

        /// <summary>
        /// 측정 - Y축에 대한 연속선상에서의 거리 측정하기
        /// </summary>
        public void AddDistanceContinuousAxialDirectionY()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreatePointsDistanceInteractively(Markupp.MeasureType.YAxisDistance);
        }

        /// <summary>
        /// 측정 - Z축에 대한 연속선상에서의 거리 측정하기
        /// </summary>
        public void AddDistanceContinuousAxialDirectionZ()
        {
            if (!MODEL_IsOpen()) return;
            MEASURE_CreatePointsDistanceInteractively(Markupp.MeasureType.ZAxisDistance);
        }

        /// <summary>
        /// 측정 - 면적 측정하기
        /// </summary>
        public void AddArea()
        {
            if (!MODEL_IsOpen()) return;
            VIZCore.MeasureManager.CreatePointsAreaMeasureInteractively();
        }
        #endregion

        /// <summary>
        /// Ray distance 측정 (pick 모드) - 화면에서 레이 거리 측정을 시작
        /// </summary>
        public void AddRayDistance()
        {
            if (!MODEL_IsOpen()) return;
            // Starts picking on screen; the Ray3D overloads below create the measure directly from
            // a given ray.
            MEASURE_CreateRayDistanceInteractively();
        }

        /// <summary>
        /// Ray distance 측정 (ray 지정) - 지정한 레이로 거리 측정
        /// </summary>
        public MeasureItem AddRayDistance(Ray3D ray)
        {
            if (!MODEL_IsOpen()) return null;
            // Delegates with no target nodes; the model check is repeated in the called overload.
            return AddRayDistance(ray, null);
        }

        /// <summary>
        /// Ray distance 측정 (ray + 대상 노드 지정) - 지정한 레이로 거리 측정, 대상 노드 한정
        /// </summary>
        public MeasureItem AddRayDistance(Ray3D ray, List<Node> targetNodes)
        {
            if (!MODEL_IsOpen()) return null;
            // Returns null when the helper creates no measure; otherwise the single measure is
            // wrapped, and null is also returned if wrapping yields an empty list.
            Measuree measure = MEASURE_CreateRayDistance(ray, targetNodes);
            if (measure == null) return null;
            List<MeasureItem> items = MEASURE_ToItems(new List<Measuree> { measure });
            return items.Count > 0 ? items[0] : null;
        }


        /// <summary>
        /// 원하는 위치에 측정 - 원하는 위치에 측정 생성
        /// </summary>
        public void AddCustomDistance(Vector3D position1, Vector3D position2, float yOffset = 1000f)
        {
            // No open-model check here; the offset is added to the midpoint's Z, so (0,0,0) and
            // (100,0,0) with the default give (50,0,1000).
            Vector3 position = new Vector3((position1.X + position2.X) / 2f, (position1.Y + position2.Y) / 2f, ((position1.Z + position2.Z) / 2f) + yOffset);
            MEASURE_AddDistance(position, position1, position2);
        }

        /// <summary>
        /// 측정 - 선택된 측정물의 제목을 복사합니다.
        /// </summary>
        internal bool ICopySelectedItemTitle(bool displayText, out string text)
        {
            // On failure the out text stays empty and false is returned, so CopySelectedItemTitle
            // leaves the clipboard untouched.
            text = string.Empty;
            List<MeasureItem> measures = GetSelectedItems();
            if (measures.Count == 0) return false;

            // 표시 스타일만 사용하면 원본 측정물은 수정하지 않고 복사를 수행할 수 있다.
            if (displayText)
            {
                // Titles are joined with line breaks and no trailing break: three titles A, B and
                // C give A, newline, B, newline, C.
                if (measures.Count == 1)
                {
                    text = measures[0].Title;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < measures.Count; i++)
                    {
                        MeasureItem measure = measures[i];
                        if (i != measures.Count - 1)
                        {
                            sb.AppendLine(measure.Title);
                        }
                        else
                        {
                            sb.Append(measure.Title);
                        }
                    }
                    text = sb.ToString();
                }
                return true;
            }

            // This path hides the type, axis-distance and unit parts of each measure's style,
            // reads the shorter title, then restores the three flags.
            StringBuilder sb2 = new StringBuilder();

            // Rendering stays off across the temporary style changes and is turned back on after
            // the loop.
            EnableRender(false);
            for (int i = 0; i < measures.Count; i++)
            {
                MeasureItem measure = measures[i];
                // Each call rebuilds the Measures list; the three original flags are saved so they
                // can be restored after the title is read.
                MeasureCustomStyle style = GetStyle(measure.ID);
                bool isTypeEnabled = style.IsTypeEnabled;
                bool isAxisDistanceEnabled = style.IsAxisDistanceEnabled;
                bool isUnitEnabled = style.IsUnitEnabled;

                style.IsTypeEnabled = false;
                style.IsAxisDistanceEnabled = false;
                style.IsUnitEnabled = false;

                // The reduced style must be applied before the title is read, because Title
                // reflects the measure's current style.
                SetStyle(measure.ID, style);
                // Fetches the item again after the style change; GetItem returns null for a
                // missing ID, so this line assumes the measure still exists.
                string value = GetItem(measure.ID).Title;

                style.IsTypeEnabled = isTypeEnabled;
                style.IsAxisDistanceEnabled = isAxisDistanceEnabled;
                style.IsUnitEnabled = isUnitEnabled;

                // Puts the saved flags back so the measure looks as it did before the copy.
                SetStyle(measure.ID, style);
                if (i != measures.Count - 1)
                {
                    sb2.AppendLine(value);
                }
                else
                {
                    sb2.Append(value);
                }
            }

            EnableRender(true);

            text = sb2.ToString();
            return true;
        }

        internal bool CopySelectedItemTitle(bool displayText)
        {
            string text = string.Empty;
            bool ok = ICopySelectedItemTitle(displayText, out text);
            // The clipboard is written only on success; Windows Forms clipboard calls need an STA
            // thread.
            if (ok) System.Windows.Forms.Clipboard.SetText(text);
            return ok;
        }

        /// <summary>
        /// 해당 경로의 Json 파일로 측정물(Measures)을 내보냅니다.
        /// </summary>
        /// <param name="path">
        /// Json파일 전체 경로
        /// </param>
        public bool ExportJson(string path)
        {
            // Checks run in order and the first failure sets the result: a null core gives
            // NotInitialized, an empty path or an extension other than .json (compared
            // case-insensitively through ToUpper) gives InvalidArgument, and otherwise Export's
            // result maps to Success or ExportFailed.
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }
            if (string.IsNullOrEmpty(path)) { LastOperationResult = OperationResult.InvalidArgument; return false; }
            if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON")) { LastOperationResult = OperationResult.InvalidArgument; return false; }
            bool ok = VIZCore.MeasureManager.Export(path);
            LastOperationResult = ok ? OperationResult.Success : OperationResult.ExportFailed;
            return ok;
        }

        /// <summary>
        /// 해당 경로의 Json 파일로 측정물(Measures)을 가져옵니다.
        /// </summary>
        /// <param name="path">
        /// Json파일 전체 경로
        /// </param>
        public bool ImportJson(string path)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }
            if (string.IsNullOrEmpty(path)) { LastOperationResult = OperationResult.InvalidArgument; return false; }
            // The existence check comes before the extension check, so a missing file with any
            // extension reports FileNotFound rather than InvalidArgument.
            if (!System.IO.File.Exists(path)) { LastOperationResult = OperationResult.FileNotFound; return false; }
            if (!System.IO.Path.GetExtension(path).ToUpper().Equals(".JSON")) { LastOperationResult = OperationResult.InvalidArgument; return false; }
            bool ok = VIZCore.MeasureManager.Import(path);
            LastOperationResult = ok ? OperationResult.Success : OperationResult.ImportFailed;
            return ok;
        }

        /// <summary>
        /// 측정물(Measures) 데이터를 JSON 문자열로 반환합니다.
        /// 외부에서 측정물에 대한 정보를 확인할 때 사용합니다.
        /// </summary>
        /// <returns>
        /// 측정물 데이터에 대한 JSON 문자열
        /// </returns>
        public string ToJson()
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return null; }
            // Passes ExportJson as a delegate to JsonRoundTrip.ExportToString; the operation
            // result that call returns replaces whatever ExportJson stored.
            var result = JsonRoundTrip.ExportToString(ExportJson, out var op);
            LastOperationResult = op;
            return result;
        }

        /// <summary>
        /// 측정 정보를 CSV 파일로 내보냅니다.
        /// </summary>
        /// <param name="path">CSV 파일 전체 경로</param>
        /// <returns>성공 여부</returns>
        public bool ExportCsv(string path)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }
            if (string.IsNullOrEmpty(path)) { LastOperationResult = OperationResult.InvalidArgument; return false; }

            try
            {
                var sb = new System.Text.StringBuilder();
                // Nine columns, in the same order as the format fields below.
                sb.AppendLine("ID,Type,Title,Category,Description,TextX,TextY,TextZ,Visible");

                // The measure list is read once here rather than on every loop pass.
                var items = Measures;
                foreach (var item in items)
                {
                    // Null entries are skipped, so the data rows can be fewer than the measures.
                    if (item == null) continue;
                    var pos = item.TextPosition;
                    // Invariant culture keeps the decimal point as '.', so coordinates never clash
                    // with the comma separators; F3 writes 12.5 as 12.500. Only Title, Category
                    // and Description pass through EscapeCsv, and a null TextPosition writes 0.000
                    // for each coordinate.
                    sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "{0},{1},{2},{3},{4},{5:F3},{6:F3},{7:F3},{8}",
                        item.ID,
                        item.Type,
                        Util.EscapeCsv(item.Title),
                        Util.EscapeCsv(item.Category),
                        Util.EscapeCsv(item.Description),
                        pos != null ? pos.X : 0,
                        pos != null ? pos.Y : 0,
                        pos != null ? pos.Z : 0,
                        item.Visible));
                }

                // UTF8Encoding(true) writes a byte order mark at the start of the file.
                System.IO.File.WriteAllText(path, sb.ToString(), new System.Text.UTF8Encoding(true));
                LastOperationResult = OperationResult.Success;
                return true;
            }
            catch
            {
                // Any exception thrown while building the rows or writing the file ends up here
                // and is reported as FileWriteError.
                LastOperationResult = OperationResult.FileWriteError;
                return false;
            }
        }

        /// <summary>
        /// JSON 문자열로부터 측정물(Measures)을 가져옵니다.
        /// 외부에서 측정물에 대한 정보를 가져올 때 사용합니다.
        /// </summary>
        /// <param name="json">
        /// 측정물 데이터에 대한 JSON 문자열
        /// </param>
        public bool FromJson(string json)
        {
            if (VIZCore == null) { LastOperationResult = OperationResult.NotInitialized; return false; }
            // Mirrors ToJson: ImportJson is passed as a delegate, and the operation result
            // returned by JsonRoundTrip becomes LastOperationResult.
            bool ok = JsonRoundTrip.ImportFromString(json, ImportJson, out var op);
            LastOperationResult = op;
            return ok;
        }

        /// <summary>
        /// 측정물 타입 변환 가능 목록 리턴
        /// </summary>
        /// <param name="measure">측정물</param>
        public List<MeasureType> GetConvertibleTypes(MeasureItem measure)
        {
            // A null item gives a null list, not an empty one.
            if (measure == null) return null;
            return MEASURE_GetConvertibleTypes(measure.Measure);
        }

        /// <summary>
        /// 측정 스타일 설정 다이얼로그 표시
        /// </summary>
        public bool ShowMeasureStyleDialog()
        {
            // Opens the dialog for the measures selected at the moment of the call.
            return ShowMeasureStyleDialog(GetSelectedItems());
        }

        /// <summary>
        /// 측정 스타일 설정 다이얼로그 표시
        /// </summary>
        public bool ShowMeasureStyleDialog(List<MeasureItem> items)
        {
            if (VIZCore == null) return false;

            // The dialog is disposed when the call ends; true is returned only for an OK result.
            using (MeasureStyleDialog dlg = new MeasureStyleDialog(VIZCtrl, VIZCore, items, this))
            {
                return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
        }

        // ==================== 스타일 프리셋 ====================

        /// <summary>측정(Measure) 스타일 프리셋 목록.</summary>
        public List<MeasureStylePreset> StylePresets =>
            VIZCore == null ? new List<MeasureStylePreset>() : StylePresetStore.GetMeasurePresets();

        /// <summary>
        /// The preset methods all return a failure value when there is no core object: false here,
        /// -1 for import and 0 for apply.
        /// </summary>
        public bool AddStylePreset(MeasureStylePreset preset) =>
            VIZCore == null ? false : StylePresetStore.AddMeasure(preset);

        public bool RemoveStylePreset(string name) =>
            VIZCore == null ? false : StylePresetStore.RemoveMeasure(name);

        public int ImportStylePreset(string filePath) =>
            VIZCore == null ? -1 : StylePresetStore.ImportMeasure(filePath);

        public bool ExportStylePreset(string filePath) =>
            VIZCore == null ? false : StylePresetStore.ExportMeasure(filePath);

        /// <summary>프리셋(이름)의 스타일을 선택된 측정물에 적용. 항목 수 반환.</summary>
        public int ApplyStylePreset(string name) =>
            VIZCore == null ? 0 : ApplyStylePreset(name, GetSelectedItems());

        /// <summary>
        /// Returns how many items received the preset's style, or 0 when there is no core object,
        /// the list is empty, or no preset has that name; the preset is converted to a markup style
        /// and applied in one call.
        /// </summary>
        public int ApplyStylePreset(string name, List<MeasureItem> items)
        {
            if (VIZCore == null) return 0;
            if (items == null || items.Count == 0) return 0;
            var preset = StylePresetStore.FindMeasure(name);
            if (preset == null) return 0;
            SetMarkupCustomStyle(items, StylePresetConverter.ToMarkup(preset));
            return items.Count;
        }
    }
}
