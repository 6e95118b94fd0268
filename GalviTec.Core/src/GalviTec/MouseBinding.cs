/*
 * Makes managed copies of native mouse trigger and binding records by reading single bytes at
 * fixed offsets. A trigger takes up bytes 0 to 4: gesture type, gesture button, held buttons,
 * sequence tap button and modifiers. A binding starts with that trigger, then holds the primary
 * action at byte 5, the secondary-axis action at 6, the inversion flag at 7 and a double
 * sensitivity at offset 8. Once made, the copies are independent of native memory;
 * MouseTrigger.ToNative writes a trigger back into a buffer the caller supplies.
 */
using viz;

namespace GalviTec
{
    public sealed class MouseTrigger
    {
        private MouseGestureType m_gestureType;
        private MouseButtonFlags m_gestureButton;
        private MouseButtonFlags m_heldButtons;
        private MouseButtonFlags m_sequenceTapButton;
        private ModifierKeyFlags m_modifiers;

        internal unsafe MouseTrigger(viz.MouseTrigger* trigger)
        {
            // Byte offset 0 holds the gesture type; each later field is exactly one byte further
            // on.
            m_gestureType = (MouseGestureType)(*(byte*)trigger);
            m_gestureButton = (MouseButtonFlags)(*(byte*)((nint)trigger + 1));
            m_heldButtons = (MouseButtonFlags)(*(byte*)((nint)trigger + 2));
            m_sequenceTapButton = (MouseButtonFlags)(*(byte*)((nint)trigger + 3));
            m_modifiers = (ModifierKeyFlags)(*(byte*)((nint)trigger + 4));
        }
        /// <summary>
        /// Leaves every field at its zero enum value.
        /// </summary>
        public MouseTrigger()
        {
        }
        public MouseGestureType GestureType { get => m_gestureType; set => m_gestureType = value; }
        public MouseButtonFlags GestureButton { get => m_gestureButton; set => m_gestureButton = value; }
        public MouseButtonFlags HeldButtons { get => m_heldButtons; set => m_heldButtons = value; }
        public MouseButtonFlags SequenceTapButton { get => m_sequenceTapButton; set => m_sequenceTapButton = value; }
        public ModifierKeyFlags Modifiers { get => m_modifiers; set => m_modifiers = value; }

        /// <summary>
        /// Writes the five trigger bytes into the caller's buffer and returns the same pointer, so
        /// the call can be used inline as an argument. Bytes from offset 5 onward are left as they
        /// were.
        /// </summary>
        internal unsafe viz.MouseTrigger* ToNative(viz.MouseTrigger* trigger)
        {
            *(byte*)((nint)trigger + 1) = 0;
            *(byte*)((nint)trigger + 2) = 0;
            *(byte*)((nint)trigger + 3) = 0;
            *(byte*)((nint)trigger + 4) = 0;

            *(byte*)trigger = (byte)m_gestureType;
            *(byte*)((nint)trigger + 1) = (byte)m_gestureButton;
            *(byte*)((nint)trigger + 2) = (byte)m_heldButtons;
            *(byte*)((nint)trigger + 3) = (byte)m_sequenceTapButton;
            *(byte*)((nint)trigger + 4) = (byte)m_modifiers;

            return trigger;
        }
    }

    public sealed class MouseBinding
    {
        private MouseTrigger m_trigger;
        private MouseActionType m_action;
        private MouseActionType m_secondaryAxisAction;
        private bool m_isDirectionInverted;
        private double m_sensitivityScale;

        internal unsafe MouseBinding(viz.MouseBinding* binding)
        {
            // A binding begins with its trigger, so the same address is reinterpreted as a trigger
            // pointer to read bytes 0 to 4.
            m_trigger = new MouseTrigger((viz.MouseTrigger*)binding);
            m_action = (MouseActionType)(*(byte*)((nint)binding + 5));
            m_secondaryAxisAction = (MouseActionType)(*(byte*)((nint)binding + 6));
            // Any non-zero byte counts as true, not only 1.
            m_isDirectionInverted = *(byte*)((nint)binding + 7) != 0;
            // The sensitivity is read as an 8-byte double at offset 8, right after the one-byte
            // fields at 5 to 7.
            m_sensitivityScale = *(double*)((nint)binding + 8);
        }
        public MouseBinding()
        {
            m_trigger = new MouseTrigger();
            // Sensitivity starts at 1, while the actions and the inversion flag stay at their zero
            // defaults.
            m_sensitivityScale = 1;
        }

        public MouseTrigger Trigger { get => m_trigger; set => m_trigger = value; }
        public MouseActionType Action { get => m_action; set => m_action = value; }
        public MouseActionType SecondaryAxisAction { get => m_secondaryAxisAction; set => m_secondaryAxisAction = value; }

        public bool IsDirectionInverted
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get => m_isDirectionInverted;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set => m_isDirectionInverted = value;
        }
        public double SensitivityScale { get => m_sensitivityScale; set => m_sensitivityScale = value; }
    }
}
