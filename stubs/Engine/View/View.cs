// Stand-in for the native 3D engine: a view (one rendering surface with its camera and display options).
// It keeps the options the wrappers set and read; it draws nothing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    [Flags]
    public enum ModifierKeyFlag : byte { None = 0, Control = 1, Shift = 2, Alt = 4 }

    /// <summary>Border blur of a view; the wrappers read it at raw offsets 0..24.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public unsafe partial struct ViewBorderBlur
    {
        [FieldOffset(0)] public float LeftRatio;
        [FieldOffset(4)] public float TopRatio;
        [FieldOffset(8)] public float RightRatio;
        [FieldOffset(12)] public float BottomRatio;
        [FieldOffset(16)] public int BlurRadius;
        [FieldOffset(20)] public float OuterIntensity;
        [FieldOffset(24)] public float InnerIntensity;
    }

    /// <summary>Border vignette of a view; the wrappers read it at raw offsets 0..20.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe partial struct ViewBorderVignette
    {
        [FieldOffset(0)] public float LeftRatio;
        [FieldOffset(4)] public float TopRatio;
        [FieldOffset(8)] public float RightRatio;
        [FieldOffset(12)] public float BottomRatio;
        [FieldOffset(16)] public float OuterIntensity;
        [FieldOffset(20)] public float InnerIntensity;
    }

    public unsafe partial struct View
    {
        public int m_viewId;
        public void* m_hwnd;
        public ViewManager* m_viewManager;
        public Camera* Camera;

        public float RenderScale;
        public rc OverrideColorAlpha;
        public byte m_isOverrideColorAlphaEnabled;
        public byte IsSelectionColorEnabled;
        public byte IsSelectionOutlineEnabled;
        public byte IsPreSelectionOutlineEnabled;
        public byte IsSsaoEnabled;
        public RenderingMode RenderingMode;
        public byte IsEdgeEnabled;
        public EdgeRenderingMode EdgeRenderingMode;
        public ViewBorderBlur Blur;
        public ViewBorderVignette Vignette;
        public byte IsShadowEnabled;
        public byte IsEnvironmentMapEnabled;
        public Vector3 LightDirection;
        public aar LightColor;
        public aar AmbientColor;
        public float Shininess;
        public float SpecularIntensity;
        public byte IsSectionEnabled;
        public byte IsGridEnabled;
        public byte IsAxisEnabled;
        public byte IsViewCubeEnabled;
        public byte IsViewToolbarEnabled;
        public byte IsMinimapModeEnabled;
        public byte m_isNodeFilterEnabled;
        public NoteFilter NoteFilter;
        public MeasureFilter MeasureFilter;
        public Snapshot* ActiveSnapshot;
        public byte ExternalRenderingEnabled;
        public byte CameraUpdatedEnabled;

        public int m_renderLockCount;
        public byte m_isRenderStopped;
        public uint m_renderRequestCount;
        public uint m_alphaRevision;

        private static int s_nextViewId;
        private static readonly Dictionary<int, IntPtr> s_views = new Dictionary<int, IntPtr>();

        /// <summary>Allocates a view with the engine's initial display options.</summary>
        public static View* Create(ViewManager* owner)
        {
            View* v = EngineHeap.New<View>();
            lock (s_views)
            {
                v->m_viewId = ++s_nextViewId;
                s_views[v->m_viewId] = (IntPtr)v;
            }
            v->m_viewManager = owner;
            v->RenderScale = 1f;
            v->IsSelectionColorEnabled = 1;
            v->IsSelectionOutlineEnabled = 1;
            v->IsPreSelectionOutlineEnabled = 1;
            v->IsEdgeEnabled = 1;
            v->IsViewCubeEnabled = 1;
            v->IsViewToolbarEnabled = 1;
            v->LightDirection = new Vector3 { X = -0.5f, Y = -0.5f, Z = -1f };
            v->LightColor = new aar { R = 1f, G = 1f, B = 1f };
            v->AmbientColor = new aar { R = 0.3f, G = 0.3f, B = 0.3f };
            v->Shininess = 32f;
            v->SpecularIntensity = 0.5f;
            v->Blur.OuterIntensity = 1f;
            return v;
        }

        /// <summary>Releases a view and its camera.</summary>
        public static void Destroy(View* v)
        {
            if (v == null) return;
            InteractiveInput.OnViewDestroyed(v);
            lock (s_views) s_views.Remove(v->m_viewId);
            EngineState<ViewCallbacks>.Remove(v);
            EngineState<EventDispatcherState>.Remove(v);
            EngineState<ViewEdgeAndModeState>.Remove(v);
            EngineHeap.Free(v->Camera);
            EngineHeap.Free(v);
        }

        /// <summary>The view that has the given id, or null.</summary>
        public static View* FromId(int viewId)
        {
            lock (s_views) return s_views.TryGetValue(viewId, out var p) ? (View*)p : null;
        }

        public void LockRender()
        {
            m_renderLockCount++;
        }

        public byte IsNodeFilterEnabled()
        {
            return m_isNodeFilterEnabled;
        }
    }

    /// <summary>Managed callbacks that the wrappers registered on a view.</summary>
    internal sealed class ViewCallbacks
    {
        public GalviTec.ViewContextMenuEventDelegate ContextMenu;
        public GalviTec.ExternalRenderingEventDelegate ExternalRendering;
        public GalviTec.CameraUpdatedEventDelegate CameraUpdated;
    }

    /// <summary>What the engine hands to a context-menu handler: the object under the cursor.</summary>
    public unsafe partial struct ViewContextMenuEventArgs
    {
        public ViewContextMenuEventArgs_SelectedObjectType Type;
        public Node* NodeId;
        public Vector3 IntersectionPos;
        public AnnotationRef AnnotationId;
        public Sketch* pSketch;
    }

    /// <summary>An annotation (note, measure, section, decal, shape or PMI element) picked in a view.</summary>
    public unsafe partial struct AnnotationRef
    {
        public void* Pointer;

        public static implicit operator Note*(AnnotationRef a) => (Note*)a.Pointer;
        public static implicit operator Measure*(AnnotationRef a) => (Measure*)a.Pointer;
        public static implicit operator Section*(AnnotationRef a) => (Section*)a.Pointer;
        public static implicit operator Decal*(AnnotationRef a) => (Decal*)a.Pointer;
        public static implicit operator Shape*(AnnotationRef a) => (Shape*)a.Pointer;
        public static implicit operator PmiElement*(AnnotationRef a) => (PmiElement*)a.Pointer;
    }

    /// <summary>Arguments of the external-rendering callback: the frame buffer the host may draw into.</summary>
    public unsafe partial struct ExternalRenderingEventArgs
    {
        public View* View;
        public uint FramebufferID;
        public int Width;
        public int Height;
        public Matrix4 ViewMatrix;
        public Matrix4 ProjectionMatrix;
    }

    /// <summary>Arguments of the camera-updated callback.</summary>
    public unsafe partial struct CameraUpdatedEventArgs
    {
        public View* View;
        public Matrix4 ViewMatrix;
        public Matrix4 ProjectionMatrix;
    }

    public unsafe partial struct PreSelectionEventArgs
    {
        public View* View;
        public Node* Node;
        public Vector3 Position;
    }

    public unsafe partial struct SpatialSelectionEventArgs
    {
        public View* View;
        public int Status;
    }
}
