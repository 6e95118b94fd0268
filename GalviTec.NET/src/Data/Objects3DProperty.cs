using System;
using System.Text;
using GalviTec.NET.Interop;
using System.ComponentModel;
using GalviTec.NET.Manager;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// 3차원 개체들에 대한 공통된 정보
    /// </summary>
    public class Objects3DProperty : VIZCoreBase
    {
        #region Internal Members

        /// <summary>
        /// Display fields hold values already formatted to two decimals for the property grid. The
        /// two RawData fields keep six decimals of the unconverted total.
        /// </summary>
        internal SizeToAxis _SizeAxis;
        internal Vertex3D _CenterPoint;
        internal Vertex3D _MaxPoint;
        internal Vertex3D _MinPoint;
        internal string _SurfaceArea;
        internal string _SurfaceAreaRawData;
        internal string _Volume;
        internal Vector3D _VolumeCenterPoint;
        internal string _VolumeRawData;
        internal UInt64 _TriangleCount;

        #endregion

        #region Public Properties

        /// <summary>
        /// 개체크기 (mm)\n
        /// 앞면 - 뒷면 (X축)\n
        /// 좌측면 - 우측면 (Y축)\n
        /// 하부면 - 상부면 (Z축)
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        public SizeToAxis SizeAxis { get { return _SizeAxis; } }
        /// <summary>
        /// 개체의 바운딩박스 중심점 위치 (mm)\n
        /// X : 앞면 - 뒷면 중심\n
        /// Y : 좌측면 - 우측면 중심\n
        /// Z : 하부면 - 상부면 중심
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Vertex3D CenterPoint { get { return _CenterPoint; } }
        /// <summary>
        /// 개체의 바운딩박스 최대점 위치 (mm)
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Vertex3D MaxPoint { get { return _MaxPoint; } }
        /// <summary>
        /// 개체의 바운딩박스 최소점 위치 (mm)
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Vertex3D MinPoint { get { return _MinPoint; } }
        /// <summary>
        /// 개체의 표면적 (m²)\n
        /// mm값 혹은 m값에 개체의 유닛을 적용시킨 결과의 소수점 2자리까지 표시\n
        /// Ex) 1050.5573453m -> 1050.56m² , 10.47885645mm -> 10.48m²\n\n
        /// 정확한 수치 확인을 위해서는 SurfaceAreaRawData를 확인해 주시길 바랍니다.
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        public String SurfaceArea { get { return _SurfaceArea; } }
        /// <summary>
        /// 개체의 원본 표면적 (m²)
        /// </summary>
        [Description("")]
        [Browsable(false)]
        public string SurfaceAreaRawData { get { return _SurfaceAreaRawData; } }
        /// <summary>
        /// 개체의 부피 (m³)\n
        /// mm값 혹은 m값에 개체의 유닛을 적용시킨 결과의 소수점 2자리까지 표시\n
        /// Ex) 1050.5573453m -> 1050.56m³ , 10.47885645mm -> 10.48m³\n\n
        /// 정확한 수치 확인을 위해서는 VolumeRawData를 확인해 주시길 바랍니다.
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        public string Volume { get { return _Volume; } }
        /// <summary>
        /// 개체의 부피 중심 위치 (mm)
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Vector3D VolumeCenterPoint { get { return _VolumeCenterPoint; } }
        /// <summary>
        /// 개체의 원본 부피 (m³)
        /// </summary>
        [Description("")]
        [Browsable(false)]
        public string VolumeRawData { get { return _VolumeRawData; } }
        /// <summary>
        /// 개체의 삼각형 개수 (face count)
        /// </summary>
        [Description("")]
        [ReadOnly(true)]
        public UInt64 TriangleCount { get { return _TriangleCount; } }

        #endregion

        #region Ctors

        /// <summary>
        /// 사용하지 마십시오 (내부용)
        /// </summary>
        public Objects3DProperty()
            : base(null)
        {
            // Placeholder state for the designer and property grid. The RawData fields are left
            // null here, and TriangleCount reads 0.
            _CenterPoint = new Vertex3D("0.00", "0.00", "0.00");
            _MinPoint = new Vertex3D("0.00", "0.00", "0.00");
            _MaxPoint = new Vertex3D("0.00", "0.00", "0.00");
            _SizeAxis = new SizeToAxis("0.00", "0.00", "0.00");
            _SurfaceArea = "0.00"; _Volume = "0.00";
            _VolumeCenterPoint = new Vector3D("0.00", "0.00", "0.00");
            _TriangleCount = 0;
        }

        /// <summary>
        /// The division below treats area as mm² and volume as mm³. For example, 2,500,000 mm²
        /// becomes "2.50" m² and 3,500,000,000 mm³ becomes "3.50" m³.
        /// </summary>
        internal Objects3DProperty(Core vizcore, BoundingBox3 boundbox, double totalSurfaceArea, double totalVolume, Vector3D totalCenterOfVolume, UInt64 totalTriangleCount)
            : base(vizcore)
        {
            // Each size is Max minus Min on that axis. For example, Min.X = -100 and Max.X = 250
            // give "350.00".
            _SizeAxis = new SizeToAxis(
                (boundbox.Max.X - boundbox.Min.X).ToString("0.00"),
                (boundbox.Max.Y - boundbox.Min.Y).ToString("0.00"),
                (boundbox.Max.Z - boundbox.Min.Z).ToString("0.00"));

            _CenterPoint = new Vertex3D(boundbox.Center.X.ToString("0.00"), boundbox.Center.Y.ToString("0.00"),
                boundbox.Center.Z.ToString("0.00"));

            _MinPoint = new Vertex3D(boundbox.Min.X.ToString("0.00"), boundbox.Min.Y.ToString("0.00"),
                boundbox.Min.Z.ToString("0.00"));

            _MaxPoint = new Vertex3D(boundbox.Max.X.ToString("0.00"), boundbox.Max.Y.ToString("0.00"),
                boundbox.Max.Z.ToString("0.00"));

            // The cast to float keeps only about seven significant digits, so very large totals
            // lose precision in the display string. The RawData strings format the original double
            // instead.
            float conversion;
            conversion = (float)(totalSurfaceArea / 1000000);
            // ToString uses the current culture, so the decimal separator may be a comma on some
            // systems.
            _SurfaceArea = conversion.ToString("0.00");
            _SurfaceAreaRawData = totalSurfaceArea.ToString("0.000000");

            conversion = (float)(totalVolume / 1000000000);
            _Volume = conversion.ToString("0.00");
            _VolumeRawData = totalVolume.ToString("0.000000");

            // Stored as given and not rounded to two decimals, unlike the bounding box points.
            _VolumeCenterPoint = totalCenterOfVolume;

            _TriangleCount = totalTriangleCount;
        }

        #endregion

        /// <summary>
        /// Min, Max 바운딩 박스 좌표를 반환합니다.
        /// </summary>
        /// <returns></returns>
        public BoundBox3D GetBoundBox()
        {
            // Built from the two-decimal Min and Max points, not from the original box, so the
            // coordinates are already rounded.
            var bbox = new BoundBox3D() 
            { 
                MinX = this.MinPoint.X,
                MinY = this.MinPoint.Y,
                MinZ = this.MinPoint.Z,
                MaxX = this.MaxPoint.X,
                MaxY = this.MaxPoint.Y,
                MaxZ = this.MaxPoint.Z
            };
            return bbox;
        }

        /// <summary>
        /// Copies the bounding box and geometry lines only; TriangleCount and the RawData values
        /// are not included. Clipboard.SetText requires an STA thread.
        /// </summary>
        internal void CopyDataToClipboard()
        {
            StringBuilder sb = new StringBuilder();
            // Each translated label becomes part of the format string, so a translation must not
            // contain '{' or '}'.
            sb.AppendLine(string.Format(LanguageManager.GetString("T0539", "바운드박스") + " - " + LanguageManager.GetString("T0540", "개체크기 (mm)") + " : {0}", SizeAxis.ToString()));
            sb.AppendLine(string.Format(LanguageManager.GetString("T0539", "바운드박스") + " - " + LanguageManager.GetString("T0541", "중심점 (mm)") + " : {0}", CenterPoint.ToString()));
            sb.AppendLine(string.Format(LanguageManager.GetString("T0539", "바운드박스") + " - " + LanguageManager.GetString("T0542", "최대점 (mm)") + " : {0}", MaxPoint.ToString()));
            sb.AppendLine(string.Format(LanguageManager.GetString("T0539", "바운드박스") + " - " + LanguageManager.GetString("T0543", "최소점 (mm)") + " : {0}", MinPoint.ToString()));
            sb.AppendLine(string.Format(LanguageManager.GetString("T0544", "지오메트리") + " - " + LanguageManager.GetString("T0545", "표면적 (m²)") + " : {0}", SurfaceArea));
            sb.AppendLine(string.Format(LanguageManager.GetString("T0544", "지오메트리") + " - " + LanguageManager.GetString("T0547", "부피 (m³)") + " : {0}", Volume));
            sb.AppendLine(string.Format(LanguageManager.GetString("T0544", "지오메트리") + " - " + LanguageManager.GetString("T0548", "부피 중심 (mm)") + " : {0}", VolumeCenterPoint.ToString()));

            System.Windows.Forms.Clipboard.SetText(sb.ToString());
        }
    }
}
