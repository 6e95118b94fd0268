using System;
using viz;
using GalviTec.Markup;

namespace GalviTec.Settings
{
    /// <summary>
    /// Live view of one native settings struct. Each property reads or writes that memory on every
    /// access with no managed copy, so a change is seen by everything sharing the struct.
    /// </summary>
    public partial class MeasureSettings
    {
        /// <summary>
        /// This pointer is neither allocated nor freed here. The native struct must stay alive for
        /// as long as this object is used.
        /// </summary>
        unsafe viz.MeasureSettings* m_measureSettings;

        /// <summary>
        /// Font size for Text Labeling Mode. (default:10 px)
        /// </summary>
        public unsafe int TextSize
        {
            get
            {
                var ret = m_measureSettings->TextSize;
                // Keeps this object reachable until the native access completes, so it cannot be
                // collected between loading m_measureSettings and using it. Every accessor follows
                // the same order: access first, then KeepAlive.
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                // Setters write the value as given. The ranges in the summaries, such as sizes of
                // at least 0 and DecimalPlace from 0 to 5, are not checked on this side.
                m_measureSettings->TextSize = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The horizontal font alignment property. (default:HorizontalAlignment.Center).
        /// </summary>
        public unsafe HorizontalAlignment TextHorizontalAlignment
        {
            get
            {
                var ret = m_measureSettings->TextHorizontalAlignment;
                GC.KeepAlive(this);
                return (HorizontalAlignment)ret;
            }
            set
            {
                // Native field widths differ: alignment and stroke pattern are stored as int,
                // while auxiliary line type and both units are stored as byte.
                m_measureSettings->TextHorizontalAlignment = (int)value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The Line Stroke Thickness Value of the Tape, Angle, Line(Text) annotation graphic. (default: 1 px).
        /// </summary>
        public unsafe float LineStrokeThickness
        {
            get
            {
                var ret = m_measureSettings->LineStrokeThickness;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->LineStrokeThickness = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Line pattern for Geometric Annotation. One of <see cref="StrokePattern.Solid"/> <see cref="StrokePattern.LineStippled"/>
        /// </summary>
        public unsafe StrokePattern LineStrokePattern
        {
            get
            {
                var ret = m_measureSettings->LineStrokePattern;
                GC.KeepAlive(this);
                return (StrokePattern)ret;
            }
            set
            {
                m_measureSettings->LineStrokePattern = (int)value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// AuxiliaryLineType of Geometric Annotation. (default: <see cref="MeasureAuxiliaryLineType.None"/> one of <see cref="MeasureAuxiliaryLineType"/>)
        /// </summary>
        public unsafe MeasureAuxiliaryLineType AuxiliaryLineType
        {
            get
            {
                var ret = m_measureSettings->AuxiliaryLineType;
                GC.KeepAlive(this);
                return (MeasureAuxiliaryLineType)ret;
            }
            set
            {
                // The unchecked cast to byte keeps only the low 8 bits, so an enum value above 255
                // would be stored as a different number.
                m_measureSettings->AuxiliaryLineType = (byte)value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Set Arrow Head Size. (default: 5 px).
        /// </summary>
        public unsafe float ArrowHeadSize
        {
            get
            {
                var ret = m_measureSettings->ArrowHeadSize;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->ArrowHeadSize = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The size of the Point displayed in annotation exept tape.  (default: 4 px, must be at least 0.00f).
        /// </summary>
        public unsafe float PointSize
        {
            get
            {
                var ret = m_measureSettings->PointSize;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->PointSize = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The plane size respectively based on the size of the 3D model. (default: 50.0f, must be at least 0.00f)
        /// </summary>
        public unsafe float PlaneSize
        {
            get
            {
                var ret = m_measureSettings->PlaneSize;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->PlaneSize = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The size of the axis of the cylinder in annotation. (default: 300.0f, must be at least 0.00f)
        /// </summary>
        public unsafe float CylinderAxisSize
        {
            get
            {
                var ret = m_measureSettings->CylinderAxisSize;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->CylinderAxisSize = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Status of Type Annotations Support. (default: false).
        /// </summary>
        public unsafe bool IsTypeEnabled
        {
            get
            {
                var ret = m_measureSettings->IsTypeEnabled;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->IsTypeEnabled = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The display status of length, and area units of measure elements. (default: false).
        /// </summary>
        public unsafe bool IsUnitEnabled
        {
            get
            {
                var ret = m_measureSettings->IsUnitEnabled;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->IsUnitEnabled = value;
                GC.KeepAlive(this);
            }
        }
        public unsafe bool IsAxisDistanceEnabled
        {
            get
            {
                var ret = m_measureSettings->IsAxisDistanceEnabled;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->IsAxisDistanceEnabled = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The enabled display status of the Measure Grid Coordinate. (default: true).
        /// </summary>
        public unsafe bool IsGridCoordinateEnabled
        {
            get
            {
                var ret = m_measureSettings->IsGridCoordinateEnabled;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->IsGridCoordinateEnabled = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The status of X, Y, Z decomposed distance data for two picked points. (default: false).
        /// </summary>
        public unsafe bool IsXYZAxisDistanceDecomposed
        {
            get
            {
                var ret = m_measureSettings->IsXYZAxisDistanceDecomposed;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->IsXYZAxisDistanceDecomposed = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The value of the decimal part. (default: 2, must be between 0 and 5).
        /// </summary>
        public unsafe byte DecimalPlace
        {
            get
            {
                var ret = m_measureSettings->DecimalPlace;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->DecimalPlace = value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Measurement Units of Tape & Rectangle. (default:<see cref="LengthUnit.Millimeter"/> one of <see cref="LengthUnit"/>).
        /// </summary>
        public unsafe LengthUnit LengthUnit
        {
            get
            {
                // The stored byte is cast back without checking that it names a defined
                // LengthUnit. The same holds for AreaUnit and the other enum getters.
                var ret = (LengthUnit)m_measureSettings->LengthUnit;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->LengthUnit = (byte)value;
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Measurement Units of Rectangle, Polygon, Ellipse. (default:<see cref="AreaUnit.SquareMillimeter"/> one of <see cref="AreaUnit"/>).
        /// </summary>
        public unsafe AreaUnit AreaUnit
        {
            get
            {
                var ret = (AreaUnit)m_measureSettings->AreaUnit;
                GC.KeepAlive(this);
                return ret;
            }
            set
            {
                m_measureSettings->AreaUnit = (byte)value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Only stores the pointer. Null is not checked, so a null pointer faults on the first
        /// property access.
        /// </summary>
        internal unsafe MeasureSettings(viz.MeasureSettings* measureSettings)
        {
            m_measureSettings = measureSettings;
        }
    }
}
