using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET;
using GalviTec.NET.Controls;
using GalviTec.NET.Data;
using GalviTec.NET.Dialogs;
using GalviTec.NET.Interop;
using GalviTec.NET.Utility;

namespace GalviTec.NET.Manager
{
    using Node = GalviTec.NET.Data.Node;
    /// <summary>
    /// Most queries return an empty or zero result instead of throwing when no core is attached;
    /// the exceptions are the index check in FromIndex and the null check in the single-node
    /// FromNode.
    /// </summary>
    public class GeometryPropertyManager : ManagerBase
    {
        internal GalviTecControl VIZCtrl;
        internal GeometryDialog _GeometryPropertyDialog;
        /// <summary>
        /// The dialog starts as null and is created by ShowGeometryPropertyDialog; null means none
        /// is open.
        /// </summary>
        public GeometryPropertyManager(GalviTecControl ctrl) : base(ctrl.CoreCtrl.VIZCore)
        {
            this.VIZCtrl = ctrl;
            this._GeometryPropertyDialog = null;
        }
        public Object3DProperty FromIndex(int entityID, int index, bool visibleOnly = false)
        {
            // Negative indices throw even when no core is attached, because this check runs before
            // the VIZCore check.
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }
            if (VIZCore == null)
            {
                // Without a core an empty property is returned instead of an exception.
                return new Object3DProperty();
            }
            return OBJECT3D_GEOMETRY_PROPERTY_GetProperty(entityID, index, false, visibleOnly);
        }
        public Object3DProperty FromNode(Node node, bool visibleOnly = false)
        {
            if (node == null)
            {
                throw new NullReferenceException();
            }
            return this.FromIndex(node.EntityID, node.Index, visibleOnly);
        }
        public Objects3DProperty FromNode(List<Node> node, bool visibleOnly = false)
        {
            // There is no core or null check here; the list goes straight to the lookup.
            return OBJECT3D_GEOMETRY_PROPERTY_GetProperty(node, visibleOnly);
        }
        public Objects3DProperty FromSelectedObject3D(bool visibleOnly = false)
        {
            if (VIZCore == null)
            {
                return new Objects3DProperty();
            }
            return OBJECT3D_GEOMETRY_PROPERTY_GetPropertySelected(visibleOnly);
        }
        
        /// <summary>
        /// 선택된 객체의 겉보기 면적을 구합니다.
        /// </summary>
        /// <returns>겉보기 면적</returns>
        public double GetSurfaceArea()
        {
            if (VIZCore == null)
            {
                // A missing core yields 0.0, which callers cannot tell apart from a genuine zero
                // result.
                return 0.0;
            }
            // Each call runs the full aggregate over the selection and keeps only one of its three
            // outputs; GetGeometry returns all three from a single run.
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregateSelected(out double area, out double volume, out Vector3D centerOfVolume);
            return area;
        }

        /// <summary>
        /// 인자로 넘어온 객체의 겉보기 면적을 구합니다.
        /// </summary>
        public double GetSurfaceArea(List<Node> nodes)
        {
            if (VIZCore == null)
            {
                return 0.0;
            }
            // nodes is not checked for null here, unlike the mesh, statistics and ranking
            // overloads; it is passed on as given.
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregate(nodes, out double area, out double volume, out Vector3D centerOfVolume);
            return area;
        }


       
        /// <summary>
        /// 선택된 객체의 부피를 구합니다.
        /// </summary>
        public double GetVolume()
        {
            if (VIZCore == null)
            {
                return 0.0;
            }
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregateSelected(out double area, out double volume, out Vector3D centerOfVolume);
            return volume;
        }

        /// <summary>
        /// 인자로 넘어온 객체의 부피를 구합니다.
        /// </summary>
        public double GetVolume(List<Node> nodes)
        {
            if (VIZCore == null)
            {
                return 0.0;
            }
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregate(nodes, out double area, out double volume, out Vector3D centerOfVolume);
            return volume;
        }
        /// <summary>
        /// 선택된 객체들의 부피중심을 찾습니다.
        /// </summary>
        /// <returns>부피중심[Vector3D]</returns>
        public Vector3D GetCenterOfVolume()
        {
            if (VIZCore == null)
            {
                return new Vector3D();
            }
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregateSelected(out double area, out double volume, out Vector3D centerOfVolume);
            return centerOfVolume;
        }

        /// <summary>
        /// 전달 인자 객체들의 부피중심을 찾습니다.
        /// </summary>
        public Vector3D GetCenterOfVolume(List<Node> nodes)
        {
            if (VIZCore == null)
            {
                return new Vector3D();
            }
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregate(nodes, out double area, out double volume, out Vector3D centerOfVolume);
            return centerOfVolume;
        }

        /// <summary>
        /// 선택된 객체들의 겉보기 면적, 부피, 부피 중심을 구합니다.
        /// </summary>
        /// <returns>대응하는 GeometryResult구조체</returns>
        public GeometryResult GetGeometry()
        {
            if (VIZCore == null)
            {
                return new GeometryResult();
            }
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregateSelected(out double area, out double volume, out Vector3D centerOfVolume);
            return new GeometryResult(area, volume, centerOfVolume);
        }

        /// <summary>
        /// 전달 인자 객체들의 겉보기 면적, 부피, 부피 중심을 구합니다.
        /// </summary>
        /// <returns>대응하는 GeometryResult구조체</returns>
        public GeometryResult GetGeometry(List<Node> nodes)
        {
            if (VIZCore == null)
            {
                return new GeometryResult();
            }
            OBJECT3D_GEOMETRY_PROPERTY_GetAggregate(nodes, out double area, out double volume, out Vector3D centerOfVolume);
            return new GeometryResult(area, volume, centerOfVolume);
        }

        /// <summary>
        /// 선택된 객체의 메쉬 정보를 구합니다.
        /// </summary>
        /// <returns>MeshGeometryResult구조체 반환</returns>
        public MeshGeometryResult GetMeshGeometry()
        {
            if (VIZCore == null)
            {
                return new MeshGeometryResult();
            }
            // SELECTED_TOP is the same filter GetShapeStatistics and GetRanking use, so the three
            // selection-based results cover the same nodes.
            List<Node> nodes = this.OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP);
            return OBJECT3D_GEOMETRY_PROPERTY_GetMeshGeometry(nodes);
        }

        /// <summary>
        /// 인자로 넘어온 객체의 메쉬 정보를 구합니다.
        /// </summary>
        /// <param name="nodes">대상 객체 목록</param>
        /// <returns>MeshGeometryResult구조체 반환</returns>
        public MeshGeometryResult GetMeshGeometry(List<Node> nodes)
        {
            if (VIZCore == null || nodes == null)
            {
                return new MeshGeometryResult();
            }
            return OBJECT3D_GEOMETRY_PROPERTY_GetMeshGeometry(nodes);
        }

        /// <summary>
        /// 선택된 객체의 메쉬 형상 통계를 구합니다.
        /// </summary>
        /// <returns>ShapeStatistics 구조체</returns>
        public ShapeStatistics GetShapeStatistics()
        {
            if (VIZCore == null)
            {
                return new ShapeStatistics();
            }
            var nodes = this.OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP);
            return OBJECT3D_GEOMETRY_PROPERTY_GetShapeStatistics(nodes);
        }

        /// <summary>
        /// 전달 인자 객체들의 메쉬 형상 통계를 구합니다.
        /// </summary>
        /// <param name="nodes">대상 객체 목록</param>
        /// <returns>ShapeStatistics 구조체</returns>
        public ShapeStatistics GetShapeStatistics(List<Node> nodes)
        {
            if (VIZCore == null || nodes == null)
            {
                return new ShapeStatistics();
            }
            return OBJECT3D_GEOMETRY_PROPERTY_GetShapeStatistics(nodes);
        }

        /// <summary>
        /// 선택된 객체를 주어진 메트릭 기준으로 정렬한 상위 N개를 반환합니다.
        /// </summary>
        /// <param name="metric">정렬 기준</param>
        /// <param name="topN">반환 개수 (기본 10)</param>
        /// <param name="descending">true면 큰 순(상위), false면 작은 순(하위)</param>
        /// <returns>GeometryRanking 구조체</returns>
        public GeometryRanking GetRanking(GeometryRankMetric metric, int topN = 10, bool descending = true)
        {
            if (VIZCore == null)
            {
                return new GeometryRanking();
            }
            var nodes = this.OBJECT3D_GetObjectByFilter(Object3dFilter.SELECTED_TOP);
            // topN and descending are passed on without any range check here.
            return OBJECT3D_GEOMETRY_PROPERTY_GetRanking(nodes, metric, topN, descending);
        }

        /// <summary>
        /// 전달 인자 객체들을 주어진 메트릭 기준으로 정렬한 상위 N개를 반환합니다.
        /// </summary>
        /// <param name="nodes">대상 객체 목록</param>
        /// <param name="metric">정렬 기준</param>
        /// <param name="topN">반환 개수 (기본 10)</param>
        /// <param name="descending">true면 큰 순(상위), false면 작은 순(하위)</param>
        /// <returns>GeometryRanking 구조체</returns>
        public GeometryRanking GetRanking(List<Node> nodes, GeometryRankMetric metric, int topN = 10, bool descending = true)
        {
            if (VIZCore == null || nodes == null)
            {
                return new GeometryRanking();
            }
            return OBJECT3D_GEOMETRY_PROPERTY_GetRanking(nodes, metric, topN, descending);
        }

        /// <summary>
        /// 지정된 축 방향으로 객체 분포를 밴드 단위로 그룹화한 통계를 반환합니다.
        /// </summary>
        /// <param name="axis">분포 검사 기준 축</param>
        /// <param name="bandCount">밴드 개수 (기본 10)</param>
        /// <param name="visibleOnly">true면 가시 객체만 대상</param>
        /// <returns>AxisDistribution</returns>
        public AxisDistribution GetAxisDistribution(Axis axis, int bandCount = 10, bool visibleOnly = false)
        {
            if (VIZCore == null)
            {
                return new AxisDistribution();
            }
            // There is no node-list overload, and bandCount is passed on without a range check
            // here.
            return OBJECT3D_GEOMETRY_PROPERTY_GetAxisDistribution(axis, bandCount, visibleOnly);
        }

        public GeometryPropertyControl GetGeometryPropertyControl()
        {
            // Each call creates a new control and nothing here keeps a reference, so the caller
            // owns it.
            return new GeometryPropertyControl(VIZCore, this);
        }
        public void ShowGeometryPropertyDialog()
        {
            // The field is passed by ref so the helper can store the form it creates; the factory
            // hooks FormClosed, which is what later resets the field.
            DialogHelper.ShowModeless(ref _GeometryPropertyDialog, null, () => {
                GeometryDialog FM = new GeometryDialog(this);
                FM.FormClosed += _GeometryPropertyDialog_FormClosed;
                return FM;
            });
        }

        private void _GeometryPropertyDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ReleaseEvent runs before Dispose so the dialog unhooks its handlers while still
            // alive; clearing the field afterwards means it never points at a disposed form.
            this._GeometryPropertyDialog.ReleaseEvent();
            this._GeometryPropertyDialog.Dispose();
            this._GeometryPropertyDialog = null;
        }
        internal void IClear()
        {
            // With no open dialog there is nothing to clear.
            if(_GeometryPropertyDialog == null)
            {
                return;
            }
            _GeometryPropertyDialog.IClear();
        }
    }
}
