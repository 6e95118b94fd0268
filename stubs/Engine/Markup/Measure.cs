// Stand-in for the native 3D engine: measures, their custom styles and the measure manager.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public enum MeasureEventType : int { Created, Deleted, VisibilityChanged, SelectionChanged, Moved, CustomStyleChanged, Imported }

    public enum MeasureCreationEventType : int { SnapChanging, Converting }

    public unsafe partial struct Measure
    {
        public uint m_id;
        public int m_type;
        public Vector3 m_textPosition;
        public bool m_isVisible;
        public bool m_isSelected;
        public bool m_isSelectable;
        public bool m_isHighlighted;
        public bool m_isHighlightable;
        public bool m_isDeleted;
        public bool m_isMovable;
        public Core* m_core;
        public CameraState m_startCameraState;
        public MeasureCustomStyle* m_measureStyle;
        /// <summary>Measured points: the two ends of a distance, or the vertex and the two sides of an angle.</summary>
        public Vector3 m_point0;
        public Vector3 m_point1;
        public Vector3 m_point2;
        /// <summary>Distance in model units or angle in degrees, computed from the points.</summary>
        public float m_value;
    }

    /// <summary>Each style value is optional: the value first, then its has-value flag.</summary>
    public unsafe partial struct MeasureCustomStyle
    {
        public Optional<int> m_TextSize;
        public Optional<rc> m_TextColor;
        public Optional<int> m_TextHorizontalAlignment;
        public Optional<rc> m_BoxStrokeColor;
        public Optional<rc> m_BoxFillColor;
        public Optional<float> m_LineStrokeThickness;
        public Optional<int> m_LineStrokePattern;
        public Optional<rc> m_LineStrokeColor;
        public Optional<int> m_AuxiliaryLineType;
        public Optional<rc> m_ArrowColor;
        public Optional<float> m_ArrowHeadSize;
        public Optional<float> m_PointSize;
        public Optional<float> m_PlaneSize;
        public Optional<float> m_CylinderAxisSize;
        public Optional<bool> m_IsTypeEnabled;
        public Optional<bool> m_IsUnitEnabled;
        public Optional<bool> m_IsAxisDistanceEnabled;
        public Optional<bool> m_IsGridCoordinateEnabled;
        public Optional<byte> m_DecimalPlace;
        public Optional<int> m_LengthUnit;
        public Optional<int> m_AreaUnit;

        public bool TextSize__has_value() => m_TextSize.m_hasValue != 0;
        public Optional<int>* TextSize__ptr() { fixed (Optional<int>* p = &m_TextSize) return p; }
        public bool TextColor__has_value() => m_TextColor.m_hasValue != 0;
        public rc* TextColor__ptr() { fixed (rc* p = &m_TextColor.Item1) return p; }
        public bool TextHorizontalAlignment__has_value() => m_TextHorizontalAlignment.m_hasValue != 0;
        public Optional<int>* TextHorizontalAlignment__ptr() { fixed (Optional<int>* p = &m_TextHorizontalAlignment) return p; }
        public bool BoxStrokeColor__has_value() => m_BoxStrokeColor.m_hasValue != 0;
        public rc* BoxStrokeColor__ptr() { fixed (rc* p = &m_BoxStrokeColor.Item1) return p; }
        public bool BoxFillColor__has_value() => m_BoxFillColor.m_hasValue != 0;
        public rc* BoxFillColor__ptr() { fixed (rc* p = &m_BoxFillColor.Item1) return p; }
        public bool LineStrokeThickness__has_value() => m_LineStrokeThickness.m_hasValue != 0;
        public Optional<float>* LineStrokeThickness__ptr() { fixed (Optional<float>* p = &m_LineStrokeThickness) return p; }
        public bool LineStrokePattern__has_value() => m_LineStrokePattern.m_hasValue != 0;
        public Optional<int>* LineStrokePattern__ptr() { fixed (Optional<int>* p = &m_LineStrokePattern) return p; }
        public bool LineStrokeColor__has_value() => m_LineStrokeColor.m_hasValue != 0;
        public rc* LineStrokeColor__ptr() { fixed (rc* p = &m_LineStrokeColor.Item1) return p; }
        public bool AuxiliaryLineType__has_value() => m_AuxiliaryLineType.m_hasValue != 0;
        public Optional<int>* AuxiliaryLineType__ptr() { fixed (Optional<int>* p = &m_AuxiliaryLineType) return p; }
        public bool ArrowColor__has_value() => m_ArrowColor.m_hasValue != 0;
        public rc* ArrowColor__ptr() { fixed (rc* p = &m_ArrowColor.Item1) return p; }
        public bool ArrowHeadSize__has_value() => m_ArrowHeadSize.m_hasValue != 0;
        public Optional<float>* ArrowHeadSize__ptr() { fixed (Optional<float>* p = &m_ArrowHeadSize) return p; }
        public bool PointSize__has_value() => m_PointSize.m_hasValue != 0;
        public Optional<float>* PointSize__ptr() { fixed (Optional<float>* p = &m_PointSize) return p; }
        public bool PlaneSize__has_value() => m_PlaneSize.m_hasValue != 0;
        public Optional<float>* PlaneSize__ptr() { fixed (Optional<float>* p = &m_PlaneSize) return p; }
        public bool CylinderAxisSize__has_value() => m_CylinderAxisSize.m_hasValue != 0;
        public Optional<float>* CylinderAxisSize__ptr() { fixed (Optional<float>* p = &m_CylinderAxisSize) return p; }
        public bool IsTypeEnabled__has_value() => m_IsTypeEnabled.m_hasValue != 0;
        public Optional<bool>* IsTypeEnabled__ptr() { fixed (Optional<bool>* p = &m_IsTypeEnabled) return p; }
        public bool IsUnitEnabled__has_value() => m_IsUnitEnabled.m_hasValue != 0;
        public Optional<bool>* IsUnitEnabled__ptr() { fixed (Optional<bool>* p = &m_IsUnitEnabled) return p; }
        public bool IsAxisDistanceEnabled__has_value() => m_IsAxisDistanceEnabled.m_hasValue != 0;
        public Optional<bool>* IsAxisDistanceEnabled__ptr() { fixed (Optional<bool>* p = &m_IsAxisDistanceEnabled) return p; }
        public bool IsGridCoordinateEnabled__has_value() => m_IsGridCoordinateEnabled.m_hasValue != 0;
        public Optional<bool>* IsGridCoordinateEnabled__ptr() { fixed (Optional<bool>* p = &m_IsGridCoordinateEnabled) return p; }
        public bool DecimalPlace__has_value() => m_DecimalPlace.m_hasValue != 0;
        public Optional<byte>* DecimalPlace__ptr() { fixed (Optional<byte>* p = &m_DecimalPlace) return p; }
        public bool LengthUnit__has_value() => m_LengthUnit.m_hasValue != 0;
        public Optional<int>* LengthUnit__ptr() { fixed (Optional<int>* p = &m_LengthUnit) return p; }
        public bool AreaUnit__has_value() => m_AreaUnit.m_hasValue != 0;
        public Optional<int>* AreaUnit__ptr() { fixed (Optional<int>* p = &m_AreaUnit) return p; }
    }

    public unsafe partial struct MeasureEventArgs
    {
        public MeasureEventType type;
        public PtrList<Measure> measures;
    }

    public unsafe partial struct MeasureCreationEventArgs
    {
        public MeasureCreationEventType type;
        public Measure* measure;
    }

    public unsafe partial struct MeasureManager
    {
        public Core* m_core;
        public PtrList<Measure> m_measures;
        public uint m_nextId;

        private MeasureManager* Self { get { fixed (MeasureManager* p = &this) return p; } }

        internal MarkupData Data => EngineState<MarkupData>.Of(Self);

        internal void SetOnMeasureEventCallback(GalviTec.Markup.MeasureEventDelegate callback) { Data.EventCallback = callback; }

        internal void SetOnMeasureCreationEventCallback(GalviTec.Markup.MeasureCreationEventDelegate callback) { Data.CreationEventCallback = callback; }

        /// <summary>Creates a visible, selectable measure and raises Created.</summary>
        public Measure* CreateMeasure(int type, Vector3 textPosition, bool imported = false)
        {
            var m = CreateMeasureSilently(type, textPosition);
            Raise(imported ? MeasureEventType.Imported : MeasureEventType.Created, m);
            return m;
        }

        /// <summary>
        /// Creates a measure over the points and computes its value: the distance p0-p1 (the sum
        /// of the axis distances for XYZAxisDistance), or for Angle the angle at p0 between p1 and
        /// p2 in degrees.
        /// </summary>
        public Measure* CreateMeasureOfPoints(int type, Vector3 textPosition, Vector3 p0, Vector3 p1, Vector3 p2)
        {
            var m = CreateMeasureSilently(type, textPosition);
            m->m_point0 = p0;
            m->m_point1 = p1;
            m->m_point2 = p2;
            float dx = p1.X - p0.X, dy = p1.Y - p0.Y, dz = p1.Z - p0.Z;
            if (type == (int)GalviTec.Markup.MeasureType.Angle)
            {
                float ex = p2.X - p0.X, ey = p2.Y - p0.Y, ez = p2.Z - p0.Z;
                double la = Math.Sqrt(dx * dx + dy * dy + dz * dz), lb = Math.Sqrt(ex * ex + ey * ey + ez * ez);
                double cos = la == 0 || lb == 0 ? 1.0 : Math.Max(-1.0, Math.Min(1.0, (dx * ex + dy * ey + dz * ez) / (la * lb)));
                m->m_value = (float)(Math.Acos(cos) * 180.0 / Math.PI);
            }
            else if (type == (int)GalviTec.Markup.MeasureType.XYZAxisDistance)
            {
                m->m_value = Math.Abs(dx) + Math.Abs(dy) + Math.Abs(dz);
            }
            else
            {
                m->m_value = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            }
            Raise(MeasureEventType.Created, m);
            return m;
        }

        private Measure* CreateMeasureSilently(int type, Vector3 textPosition)
        {
            var m = EngineHeap.New<Measure>();
            m->m_id = ++m_nextId;
            m->m_type = type;
            m->m_textPosition = textPosition;
            m->m_isVisible = true;
            m->m_isSelectable = true;
            m->m_isHighlightable = true;
            m->m_isMovable = true;
            m->m_core = m_core;
            m_measures.Add(m);
            return m;
        }

        /// <summary>Marks the measure deleted and raises Deleted.</summary>
        public void DeleteMeasure(Measure* m)
        {
            if (!m_measures.Remove(m)) return;
            m->m_isDeleted = true;
            Raise(MeasureEventType.Deleted, m);
        }

        /// <summary>Raises VisibilityChanged when the flag changes.</summary>
        public void SetMeasureVisible(Measure* m, bool isVisible)
        {
            if (m->m_isVisible == isVisible) return;
            m->m_isVisible = isVisible;
            Raise(MeasureEventType.VisibilityChanged, m);
        }

        public void Raise(MeasureEventType type, Measure* m)
        {
            var callback = Data.EventCallback as GalviTec.Markup.MeasureEventDelegate;
            if (callback == null) return;
            var list = new PtrList<Measure>();
            list.Add(m);
            MeasureEventArgs args;
            args.type = type;
            args.measures = list;
            callback(&args);
            list.Free();
        }
    }

    public unsafe partial struct Core
    {
        static partial void OnCreated(Core* core, MeasureManager* manager)
        {
            manager->m_core = core;
            MarkupLifetime.OnDocumentClosed(core, () =>
            {
                foreach (Measure* m in manager->m_measures) m->m_isDeleted = true;
                manager->m_measures.Clear();
            });
        }
    }
}

/// <summary>Stand-in for the engine's measure functions and its operation event queue.</summary>
internal unsafe partial class Module1
{
    internal static void Core_OperationEventQueue_RaiseOperationEvent(viz.OperationEventQueue* queue)
    {
        if (queue != null) queue->m_raisedCount++;
    }

    internal static void Measure_SetHighlighted(viz.Measure* measure, bool isHighlighted)
    {
        measure->m_isHighlighted = isHighlighted && measure->m_isHighlightable;
    }

    /// <summary>A measure that stops being selectable is also deselected.</summary>
    internal static void Measure_SetSelectable(viz.Measure* measure, bool isSelectable)
    {
        measure->m_isSelectable = isSelectable;
        if (!isSelectable) measure->m_isSelected = false;
    }

    /// <summary>A measure that stops being highlightable loses its highlight.</summary>
    internal static void Measure_SetHighlightable(viz.Measure* measure, bool isHighlightable)
    {
        measure->m_isHighlightable = isHighlightable;
        if (!isHighlightable) measure->m_isHighlighted = false;
    }
}
