// Stand-in for the native 3D engine: the two picking input handlers that the public selection controllers
// drive (shape selection, geometry snap picking), their snap-target flags, and the listener handles of the
// engine's event dispatcher (eventpp). A handler is active from its creation until it is completed (by the
// view's picking) or cancelled; then it reports its deactivation to its listeners once.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace eventpp.internal_.gor
{
    /// <summary>Handle of one listener appended to an event dispatcher.</summary>
    public unsafe partial struct Handle_
    {
        public int m_listenerId;
    }
}

namespace viz
{
    /// <summary>Snap targets of geometry snap picking: 7 flags, one byte each, in the order GeometrySnapTargets reads them.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 7)]
    public unsafe partial struct GeometrySnapTargets
    {
        public byte isEdgeEndpointEnabled;
        public byte isEdgeMidpointEnabled;
        public byte isCircleCenterEnabled;
        public byte isEdgeEnabled;
        public byte isCircleEnabled;
        public byte isPlaneEnabled;
        public byte isCylinderEnabled;
    }

    /// <summary>Snap targets of position picking: 4 flags, one byte each, in the order PositionSnapTargets reads them.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public unsafe partial struct PositionSnapTargets
    {
        public byte isEdgeEndpointEnabled;
        public byte isEdgeMidpointEnabled;
        public byte isCircleCenterEnabled;
        public byte isPlaneEnabled;
    }

    /// <summary>Listeners of a handler's deactivation, keyed by listener id.</summary>
    internal sealed class InputHandlerListeners
    {
        private static int s_nextId;
        private readonly Dictionary<int, GalviTec.InputHandlerDeactivatedEventDelegate> m_listeners = new Dictionary<int, GalviTec.InputHandlerDeactivatedEventDelegate>();

        public unsafe eventpp.internal_.gor.Handle_* Append(GalviTec.InputHandlerDeactivatedEventDelegate listener)
        {
            var handle = EngineHeap.New<eventpp.internal_.gor.Handle_>();
            handle->m_listenerId = ++s_nextId;
            m_listeners[handle->m_listenerId] = listener;
            return handle;
        }

        public unsafe void Remove(eventpp.internal_.gor.Handle_* handle)
        {
            if (handle == null) return;
            m_listeners.Remove(handle->m_listenerId);
            EngineHeap.Free(handle);
        }

        public unsafe void Raise(int handlerId)
        {
            var args = new std.sx { m_handlerId = handlerId };
            foreach (var listener in new List<GalviTec.InputHandlerDeactivatedEventDelegate>(m_listeners.Values))
                listener(&args);
        }
    }

    /// <summary>Managed state behind a shape picking handler.</summary>
    internal sealed class ShapePickingData
    {
        public readonly InputHandlerListeners Listeners = new InputHandlerListeners();
        public readonly List<IntPtr> SelectedShapes = new List<IntPtr>();
        public string CommandText;
        public ShapeType[] SelectableTypes = new ShapeType[0];
    }

    /// <summary>Input handler that lets the user pick shapes of the selectable types.</summary>
    public unsafe partial struct ShapePickingInputHandler
    {
        private static int s_nextId;

        public int m_handlerId;
        public Core* m_core;
        public byte m_isActive;
        /// <summary>1 when the picking was completed, 0 when it was cancelled.</summary>
        public byte m_isCompleted;

        private ShapePickingInputHandler* Self
        {
            get { fixed (ShapePickingInputHandler* p = &this) return p; }
        }

        internal ShapePickingData Data => EngineState<ShapePickingData>.Of(Self);

        public static ShapePickingInputHandler* Create(Core* core, string commandText, ShapeType[] selectableTypes)
        {
            var h = EngineHeap.New<ShapePickingInputHandler>();
            h->m_handlerId = ++s_nextId;
            h->m_core = core;
            h->m_isActive = 1;
            var data = h->Data;
            data.CommandText = commandText;
            data.SelectableTypes = selectableTypes ?? new ShapeType[0];
            return h;
        }

        public static void Destroy(ShapePickingInputHandler* h)
        {
            if (h == null) return;
            EngineState<ShapePickingData>.Remove(h);
            EngineHeap.Free(h);
        }

        internal eventpp.internal_.gor.Handle_* AppendDeactivatedListener(GalviTec.InputHandlerDeactivatedEventDelegate listener) => Data.Listeners.Append(listener);

        internal void RemoveDeactivatedListener(eventpp.internal_.gor.Handle_* handle) => Data.Listeners.Remove(handle);

        public int GetNumSelectedShapes() => Data.SelectedShapes.Count;

        public Shape* GetSelectedShapeAt(int i) => (Shape*)Data.SelectedShapes[i];

        /// <summary>Accepts a picked shape if it is of a selectable type (all types when none are given).</summary>
        public bool Pick(Shape* shape)
        {
            if (m_isActive == 0 || shape == null || shape->isSelectable == 0) return false;
            var types = Data.SelectableTypes;
            if (types.Length > 0 && Array.IndexOf(types, (ShapeType)shape->type) < 0) return false;
            if (!Data.SelectedShapes.Contains((IntPtr)shape)) Data.SelectedShapes.Add((IntPtr)shape);
            return true;
        }

        /// <summary>Ends the picking with the shapes picked so far.</summary>
        public void Complete()
        {
            if (m_isActive == 0) return;
            m_isActive = 0;
            m_isCompleted = 1;
            Data.Listeners.Raise(m_handlerId);
        }

        /// <summary>Ends the picking without a result.</summary>
        public void Cancel()
        {
            if (m_isActive == 0) return;
            m_isActive = 0;
            m_isCompleted = 0;
            Data.SelectedShapes.Clear();
            Data.Listeners.Raise(m_handlerId);
        }
    }

    /// <summary>Managed state behind a geometry snap picking handler.</summary>
    internal sealed class GeometrySnapPickingData
    {
        public readonly InputHandlerListeners Listeners = new InputHandlerListeners();
        public string CommandText;
    }

    /// <summary>Kind of geometry a snap picking found; the same values as GalviTec.SnapGeometryType.</summary>
    public enum SnapGeometryType : byte
    {
        None,
        Point,
        Edge,
        Circle,
        Plane,
    }

    /// <summary>Input handler that lets the user pick a point snapped to the scene's geometry.</summary>
    public unsafe partial struct GeometrySnapPickingInputHandler
    {
        private static int s_nextId;

        public int m_handlerId;
        public Core* m_core;
        public byte m_isActive;
        public byte m_isCompleted;
        public GeometrySnapTargets m_snapTargets;
        public SnapGeometryType m_snappedGeometryType;
        public Vector3 m_snappedPosition;
        public Vector3 m_edgePoint1;
        public Vector3 m_edgePoint2;
        public Circle3 m_circle;
        /// <summary>Plane coefficients a, b, c, d of a*x + b*y + c*z + d = 0.</summary>
        public float m_planeA, m_planeB, m_planeC, m_planeD;
        public Node* m_snappedNode;

        private GeometrySnapPickingInputHandler* Self
        {
            get { fixed (GeometrySnapPickingInputHandler* p = &this) return p; }
        }

        internal GeometrySnapPickingData Data => EngineState<GeometrySnapPickingData>.Of(Self);

        public static GeometrySnapPickingInputHandler* Create(Core* core, string commandText, GeometrySnapTargets* snapTargets)
        {
            var h = EngineHeap.New<GeometrySnapPickingInputHandler>();
            h->m_handlerId = ++s_nextId;
            h->m_core = core;
            h->m_isActive = 1;
            if (snapTargets != null) h->m_snapTargets = *snapTargets;
            h->Data.CommandText = commandText;
            return h;
        }

        public static void Destroy(GeometrySnapPickingInputHandler* h)
        {
            if (h == null) return;
            EngineState<GeometrySnapPickingData>.Remove(h);
            EngineHeap.Free(h);
        }

        internal eventpp.internal_.gor.Handle_* AppendDeactivatedListener(GalviTec.InputHandlerDeactivatedEventDelegate listener) => Data.Listeners.Append(listener);

        internal void RemoveDeactivatedListener(eventpp.internal_.gor.Handle_* handle) => Data.Listeners.Remove(handle);

        public string GetCommandText() => Data.CommandText;

        public void SetCommandText(string commandText) { Data.CommandText = commandText; }

        /// <summary>Ends the picking with the snapped geometry stored in this block.</summary>
        public void Complete()
        {
            if (m_isActive == 0) return;
            m_isActive = 0;
            m_isCompleted = 1;
            Data.Listeners.Raise(m_handlerId);
        }

        /// <summary>Ends the picking without a result.</summary>
        public void Cancel()
        {
            if (m_isActive == 0) return;
            m_isActive = 0;
            m_isCompleted = 0;
            m_snappedGeometryType = SnapGeometryType.None;
            m_snappedNode = null;
            Data.Listeners.Raise(m_handlerId);
        }
    }
}
