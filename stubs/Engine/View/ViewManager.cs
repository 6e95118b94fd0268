// Stand-in for the native 3D engine: the view manager (main view, sub-views, active view, screen messages)
// and the native parts of a screen message. Events reach the wrappers through the callbacks they registered.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace viz
{
    public unsafe partial struct ViewEventArgs
    {
        public ViewEventType EventType;
        public View* View;
    }

    /// <summary>Raised when a view enters another manipulation mode; carries the mode's name.</summary>
    public unsafe partial struct ManipulationModeChangedEventArgs
    {
        public View* View;
        public NativeString ManipulationModeName;
    }

    /// <summary>A narrow string stored the way the engine's strings are: 16 inline bytes, the length at 16 and the
    /// capacity at 20; longer text lives in a heap block whose pointer sits in the first bytes.</summary>
    public unsafe partial struct NativeString
    {
        // Two 8-byte words rather than `fixed sbyte m_buffer[16]`: under Mono a by-value copy of a
        // struct with a fixed buffer copies only its first element.
        public long m_buffer0;
        public long m_buffer1;
        public int m_size;
        public int m_capacity;

        public sbyte* ToSByte()
        {
            fixed (long* buffer = &m_buffer0)
            {
                sbyte* p = (sbyte*)buffer;
                return m_capacity > 15 ? *(sbyte**)p : p;
            }
        }

        public void Assign(string text)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty);
            Free();
            fixed (long* buffer = &m_buffer0)
            {
                sbyte* p = (sbyte*)buffer;
                sbyte* target = p;
                if (bytes.Length > 15)
                {
                    target = (sbyte*)Marshal.AllocHGlobal(bytes.Length + 1);
                    *(sbyte**)p = target;
                    m_capacity = bytes.Length;
                }
                else
                {
                    m_capacity = 15;
                }
                for (int i = 0; i < bytes.Length; i++) target[i] = (sbyte)bytes[i];
                target[bytes.Length] = 0;
                m_size = bytes.Length;
            }
        }

        public void Free()
        {
            fixed (long* buffer = &m_buffer0)
            {
                sbyte* p = (sbyte*)buffer;
                if (m_capacity > 15) Marshal.FreeHGlobal((IntPtr)(*(sbyte**)p));
                for (int i = 0; i < 16; i++) p[i] = 0;
            }
            m_size = 0;
            m_capacity = 15;
        }
    }

    /// <summary>An optional colour: the value, then whether it is set.</summary>
    public unsafe partial struct OptionalColor
    {
        public Color m_value;
        public bool m_hasValue;

        public Color* value()
        {
            fixed (Color* p = &m_value) return p;
        }
    }

    public unsafe partial struct TextDrawStyle
    {
        [FieldOffset(48)] public OptionalColor textColor;
        [FieldOffset(64)] public bool overrideTextColor;
        [FieldOffset(72)] public int size;
        [FieldOffset(76)] public float shadowOffset;
    }

    public unsafe partial struct ViewMessage
    {
        [FieldOffset(0)] public NativeString m_text;
        [FieldOffset(24)] public Vector2 m_position;
        [FieldOffset(36)] public TextDrawStyle textDrawStyle;
        [FieldOffset(224)] public bool visible;
    }

    /// <summary>Managed state of a view manager: its sub-views, messages and the wrappers' callbacks.</summary>
    internal sealed class ViewManagerData
    {
        public readonly List<IntPtr> SubViews = new List<IntPtr>();
        public readonly List<IntPtr> Messages = new List<IntPtr>();
        public GalviTec.ViewEventDelegate OnViewEvent;
        public GalviTec.ManipulationModeChangedEventDelegate OnManipulationModeChanged;
        /// <summary>Image of the view toolbar: 32-bit BGRA pixels, row by row.</summary>
        public byte[] ToolbarImage;
        public int ToolbarImageWidth;
        public int ToolbarImageHeight;
    }

    public unsafe partial struct ViewManager
    {
        /// <summary>The active view.</summary>
        public View* View;
        public View* m_mainView;
        /// <summary>The core whose scene the views show.</summary>
        public Core* m_core;
        public bool IsCommandMessageVisible;
        /// <summary>Shading-language version of the rendering context; 0.0 while no context has been created (the stand-in creates none).</summary>
        public int m_glslMajorVersion;
        public int m_glslMinorVersion;
        public int m_renderLockCount;
        public uint m_renderCount;

        private ViewManagerData Data
        {
            get { fixed (ViewManager* self = &this) return EngineState<ViewManagerData>.Of(self); }
        }

        private ViewManager* Self
        {
            get { fixed (ViewManager* self = &this) return self; }
        }

        /// <summary>Allocates a view manager with its main view, which is also the active view.</summary>
        public static ViewManager* Create()
        {
            ViewManager* m = EngineHeap.New<ViewManager>();
            Initialize(m);
            return m;
        }

        /// <summary>Gives a zeroed view manager block its main view.</summary>
        public static void Initialize(ViewManager* m)
        {
            m->m_mainView = viz.View.Create(m);
            m->View = m->m_mainView;
        }

        public static void Destroy(ViewManager* m)
        {
            if (m == null) return;
            var data = EngineState<ViewManagerData>.Of(m);
            foreach (IntPtr v in data.SubViews) viz.View.Destroy((View*)v);
            foreach (IntPtr msg in data.Messages) FreeMessage((ViewMessage*)msg);
            viz.View.Destroy(m->m_mainView);
            EngineState<ViewManagerData>.Remove(m);
            EngineHeap.Free(m);
        }

        internal void SetOnViewEventCallback(GalviTec.ViewEventDelegate callback)
        {
            Data.OnViewEvent = callback;
        }

        internal void SetOnManipulationModeChangedEventCallback(GalviTec.ManipulationModeChangedEventDelegate callback)
        {
            Data.OnManipulationModeChanged = callback;
        }

        private void Raise(ViewEventType type, View* view)
        {
            ViewEventArgs args;
            args.EventType = type;
            args.View = view;
            Data.OnViewEvent?.Invoke(&args);
        }

        public void SetActiveView(View* view)
        {
            if (view == null || view == View) return;
            if (view != m_mainView && !Data.SubViews.Contains((IntPtr)view)) return;
            View = view;
            Raise(ViewEventType.EVENT_TYPE__ACTIVE_CHANGED, view);
        }

        /// <summary>Creates a sub-view; the CREATED event reaches the wrapper before this returns.</summary>
        public View* CreateView()
        {
            View* view = viz.View.Create(Self);
            Data.SubViews.Add((IntPtr)view);
            Raise(ViewEventType.EVENT_TYPE__CREATED, view);
            return view;
        }

        /// <summary>Destroys the sub-view at the index; the main view becomes active if the destroyed one was.</summary>
        public void DestroyView(uint index)
        {
            var subViews = Data.SubViews;
            if (index >= subViews.Count) return;
            View* view = (View*)subViews[(int)index];
            Raise(ViewEventType.EVENT_TYPE__DELETED, view);
            subViews.RemoveAt((int)index);
            if (View == view)
            {
                View = m_mainView;
                Raise(ViewEventType.EVENT_TYPE__ACTIVE_CHANGED, m_mainView);
            }
            viz.View.Destroy(view);
        }

        /// <summary>Renders every view that is not locked; each rendered view raises RENDERED.</summary>
        public void Render()
        {
            if (m_renderLockCount > 0) return;
            m_renderCount++;
            RenderView(m_mainView);
            foreach (IntPtr v in Data.SubViews.ToArray()) RenderView((View*)v);
        }

        private void RenderView(View* view)
        {
            if (view->m_renderLockCount > 0 || view->m_isRenderStopped != 0) return;
            view->m_renderRequestCount++;
            Raise(ViewEventType.EVENT_TYPE__RENDERED, view);
        }

        public void StopAndLockRender()
        {
            m_renderLockCount++;
            m_mainView->m_isRenderStopped = 1;
            foreach (IntPtr v in Data.SubViews) ((View*)v)->m_isRenderStopped = 1;
        }

        public void LockRender()
        {
            m_renderLockCount++;
        }

        public void UnlockRender()
        {
            if (m_renderLockCount > 0) m_renderLockCount--;
            if (m_renderLockCount == 0)
            {
                m_mainView->m_isRenderStopped = 0;
                foreach (IntPtr v in Data.SubViews) ((View*)v)->m_isRenderStopped = 0;
            }
        }

        /// <summary>Raises the manipulation-mode event of a view, as the input manager does when a mode starts or ends.</summary>
        public void RaiseManipulationModeChanged(View* view, string modeName)
        {
            ManipulationModeChangedEventArgs args = default;
            args.View = view;
            args.ManipulationModeName.Assign(modeName);
            Data.OnManipulationModeChanged?.Invoke(&args);
            args.ManipulationModeName.Free();
        }

        /// <summary>Replaces the image the view toolbar is drawn from (32-bit BGRA pixels, row by row).</summary>
        public void SetViewToolbarImage(byte[] pixels, int width, int height)
        {
            var data = Data;
            data.ToolbarImage = pixels;
            data.ToolbarImageWidth = width;
            data.ToolbarImageHeight = height;
        }

        /// <summary>Adds a screen message drawn over every view.</summary>
        public ViewMessage* AddViewMessage(string text, float x, float y, Color color, int textSize, bool shadow)
        {
            ViewMessage* message = EngineHeap.New<ViewMessage>();
            message->m_text.Assign(text);
            message->m_position.X = x;
            message->m_position.Y = y;
            message->textDrawStyle.color = color;
            message->textDrawStyle.size = textSize;
            message->textDrawStyle.shadowOffset = shadow ? 1f : 0f;
            message->visible = true;
            Data.Messages.Add((IntPtr)message);
            return message;
        }

        public void RemoveViewMessage(ViewMessage* message)
        {
            if (Data.Messages.Remove((IntPtr)message)) FreeMessage(message);
        }

        public void ClearViewMessages()
        {
            var messages = Data.Messages;
            foreach (IntPtr msg in messages) FreeMessage((ViewMessage*)msg);
            messages.Clear();
        }

        private static void FreeMessage(ViewMessage* message)
        {
            message->m_text.Free();
            EngineHeap.Free(message);
        }
    }
}
