// Stand-in for the native 3D engine: the input manager and its binding profile (global mouse and key layers and
// the manipulation modes). Layouts follow the raw reads of InputManager.cs, InputBindingProfile.cs, ManipulationMode.cs,
// MouseBinding.cs and KeyBinding.cs; a binding vector keeps its entries in an unmanaged array owned by its block.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>Vector of mouse bindings (16-byte entries), 12 bytes in its owner; entries live behind the block.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public unsafe partial struct hgy
    {
        public int m_count;
    }

    /// <summary>Vector of key bindings (8-byte entries), 12 bytes in its owner; entries live behind the block.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public unsafe partial struct hgz
    {
        public int m_count;
    }

    /// <summary>Input handler that was deactivated (passed to the deactivation callback).</summary>
    public unsafe partial struct sx
    {
        public int m_handlerId;
    }
}

namespace viz
{
    /// <summary>Unmanaged entries of a binding vector, keyed by the vector block's address.</summary>
    public sealed unsafe class BindingVectorData
    {
        public IntPtr Items;
        public int Count;

        public void Assign(int count, int elementSize)
        {
            Clear();
            if (count > 0)
            {
                Items = Marshal.AllocHGlobal(count * elementSize);
                byte* p = (byte*)Items;
                for (int i = 0; i < count * elementSize; i++) p[i] = 0;
            }
            Count = count;
        }

        public void Clear()
        {
            if (Items != IntPtr.Zero) Marshal.FreeHGlobal(Items);
            Items = IntPtr.Zero;
            Count = 0;
        }
    }

    [StructLayout(LayoutKind.Explicit, Size = 5)]
    public unsafe partial struct MouseTrigger
    {
        [FieldOffset(0)] public byte m_gestureType;
        [FieldOffset(1)] public byte m_gestureButton;
        [FieldOffset(2)] public byte m_heldButtons;
        [FieldOffset(3)] public byte m_sequenceTapButton;
        [FieldOffset(4)] public byte m_modifiers;
    }

    /// <summary>Mouse binding: trigger at 0..4, action 5, secondary action 6, inverted 7, sensitivity scale (double) 8.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe partial struct MouseBinding
    {
        [FieldOffset(0)] public MouseTrigger m_trigger;
        [FieldOffset(5)] public byte m_action;
        [FieldOffset(6)] public byte m_secondaryAxisAction;
        [FieldOffset(7)] public byte m_isDirectionInverted;
        [FieldOffset(8)] public double m_sensitivityScale;
    }

    /// <summary>Key binding: key code (int) 0, modifiers 4, action 5.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct KeyBinding
    {
        [FieldOffset(0)] public int m_key;
        [FieldOffset(4)] public byte m_modifiers;
        [FieldOffset(5)] public byte m_action;
    }

    /// <summary>Manipulation mode, 48 bytes: id string 0..23 (capacity at 20), mouse bindings 24, key bindings 36.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe partial struct ManipulationMode
    {
        [FieldOffset(0)] public NativeString m_id;
        [FieldOffset(24)] public std.hgy m_mouseBindings;
        [FieldOffset(36)] public std.hgz m_keyBindings;
    }

    /// <summary>Binding profile: global mouse bindings 0, global key bindings 12, modes array begin 24 / end 32.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public unsafe partial struct InputBindingProfile
    {
        [FieldOffset(0)] public std.hgy m_globalMouseBindings;
        [FieldOffset(12)] public std.hgz m_globalKeyBindings;
        [FieldOffset(24)] public ManipulationMode* m_modesBegin;
        [FieldOffset(32)] public ManipulationMode* m_modesEnd;

        public static BindingVectorData Entries(std.hgy* v) => EngineState<BindingVectorData>.Of(v);

        public static BindingVectorData Entries(std.hgz* v) => EngineState<BindingVectorData>.Of(v);

        /// <summary>Sizes the mouse-binding vector to count zeroed entries and returns the first.</summary>
        public static MouseBinding* ResizeMouseBindings(std.hgy* v, int count)
        {
            var d = Entries(v);
            d.Assign(count, sizeof(MouseBinding));
            v->m_count = count;
            return (MouseBinding*)d.Items;
        }

        /// <summary>Sizes the key-binding vector to count zeroed entries and returns the first.</summary>
        public static KeyBinding* ResizeKeyBindings(std.hgz* v, int count)
        {
            var d = Entries(v);
            d.Assign(count, sizeof(KeyBinding));
            v->m_count = count;
            return (KeyBinding*)d.Items;
        }

        /// <summary>Empties every layer and mode of the profile.</summary>
        public void Clear()
        {
            fixed (InputBindingProfile* self = &this)
            {
                ResizeMouseBindings(&self->m_globalMouseBindings, 0);
                ResizeKeyBindings(&self->m_globalKeyBindings, 0);
                ResizeModes(0);
            }
        }

        /// <summary>Replaces the modes with count empty modes and returns the first.</summary>
        public ManipulationMode* ResizeModes(int count)
        {
            fixed (InputBindingProfile* self = &this)
            {
                for (ManipulationMode* m = m_modesBegin; m != m_modesEnd; m++)
                {
                    m->m_id.Free();
                    Entries(&m->m_mouseBindings).Clear();
                    EngineState<BindingVectorData>.Remove(&m->m_mouseBindings);
                    Entries(&m->m_keyBindings).Clear();
                    EngineState<BindingVectorData>.Remove(&m->m_keyBindings);
                }
                if (m_modesBegin != null) Marshal.FreeHGlobal((IntPtr)m_modesBegin);
                m_modesBegin = null;
                m_modesEnd = null;
                if (count > 0)
                {
                    int size = count * sizeof(ManipulationMode);
                    byte* p = (byte*)Marshal.AllocHGlobal(size);
                    for (int i = 0; i < size; i++) p[i] = 0;
                    m_modesBegin = (ManipulationMode*)p;
                    m_modesEnd = m_modesBegin + count;
                    for (int i = 0; i < count; i++) m_modesBegin[i].m_id.m_capacity = 15;
                }
                return m_modesBegin;
            }
        }
    }

    internal sealed class InputManagerData
    {
        public GalviTec.BindingProfileChangedEventDelegate OnBindingProfileChanged;
    }

    /// <summary>Input manager: binding profile at 100, click tolerance at 144, sensitivities and speeds at 168..240.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 248)]
    public unsafe partial struct InputManager
    {
        [FieldOffset(100)] public InputBindingProfile m_profile;
        [FieldOffset(144)] public uint m_clickToleranceInPixels;
        [FieldOffset(168)] public double m_orbitSensitivity;
        [FieldOffset(176)] public double m_panSensitivity;
        [FieldOffset(184)] public double m_zoomDragSensitivity;
        [FieldOffset(192)] public double m_rollSensitivity;
        [FieldOffset(200)] public double m_lookSensitivity;
        [FieldOffset(208)] public byte m_isWheelDirectionInverted;
        [FieldOffset(216)] public double m_walkSpeedRatio;
        [FieldOffset(224)] public double m_flySpeedRatio;
        [FieldOffset(232)] public double m_walkSpeedBoostScale;
        [FieldOffset(240)] public double m_flySpeedBoostScale;

        /// <summary>Allocates an input manager with the engine's default bindings and sensitivities.</summary>
        public static InputManager* Create()
        {
            InputManager* m = EngineHeap.New<InputManager>();
            Initialize(m);
            return m;
        }

        /// <summary>Gives a zeroed input manager block the engine's default bindings and sensitivities.</summary>
        public static void Initialize(InputManager* m)
        {
            m->m_clickToleranceInPixels = 4;
            m->m_orbitSensitivity = 1.0;
            m->m_panSensitivity = 1.0;
            m->m_zoomDragSensitivity = 1.0;
            m->m_rollSensitivity = 1.0;
            m->m_lookSensitivity = 1.0;
            m->m_walkSpeedRatio = 1.0;
            m->m_flySpeedRatio = 1.0;
            m->m_walkSpeedBoostScale = 2.0;
            m->m_flySpeedBoostScale = 2.0;
            m->m_clickDurationMs = 300.0;
            m->m_longPressDurationMs = 700.0;
            global::Module1.akuw(m);
        }

        /// <summary>Releases an input manager and its bindings.</summary>
        public static void Destroy(InputManager* m)
        {
            if (m == null) return;
            m->m_profile.Clear();
            EngineState<BindingVectorData>.Remove(&m->m_profile.m_globalMouseBindings);
            EngineState<BindingVectorData>.Remove(&m->m_profile.m_globalKeyBindings);
            EngineState<InputManagerData>.Remove(m);
            EngineHeap.Free(m);
        }

        internal void SetOnBindingProfileChangedCallback(GalviTec.BindingProfileChangedEventDelegate callback)
        {
            fixed (InputManager* self = &this) EngineState<InputManagerData>.Of(self).OnBindingProfileChanged = callback;
        }

        /// <summary>Tells the registered wrapper that the profile was replaced.</summary>
        public void RaiseBindingProfileChanged()
        {
            fixed (InputManager* self = &this) EngineState<InputManagerData>.Of(self).OnBindingProfileChanged?.Invoke();
        }
    }
}
