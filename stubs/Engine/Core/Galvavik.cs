// Stand-in for the native 3D engine: the engine's input-binding objects (namespace galvavik) that
// GalviTec.VCore3DX wraps: triggers, bindings and binding containers, kept as plain objects.
using System.Collections.Generic;

namespace galvavik
{
    public enum MouseDeviceAction
    {
        LeftButtonDown, LeftButtonUp, MiddleButtonDown, MiddleButtonUp, RightButtonDown, RightButtonUp,
        XButton1Down, XButton1Up, XButton2Down, XButton2Up
    }

    public enum MouseWheelDirection { Unscrolled = 0, Up = 1, Down = -1 }

    public enum DragAction { None = 0, MouseMove = 2 }

    public enum DiscreteAction { None = 0, LeftPickOrContextMenu = 1, RightClicked = 3, MiddleClicked = 4, XButton1Clicked = 5, XButton2Clicked = 6 }

    public enum WheelAction { None = 0, MouseWheelScrolled = 7 }

    public enum ModifierKeyFlag { None = 0, Shift = 1, Ctrl = 2, Alt = 4, Menu = 8 }

    /// <summary>A manipulation (orbit, pan, zoom, ...) that a binding starts, by id and name.</summary>
    public sealed class ManipulationMode
    {
        public ManipulationMode(uint id, string name)
        {
            ID = id;
            Name = name ?? string.Empty;
        }

        public uint ID { get; }

        public string Name { get; }
    }

    /// <summary>
    /// What starts a binding. Action ids: 1 left pick, 2 mouse move, 3..6 right/middle/X1/X2
    /// clicks, 7 wheel, 8 + device action for button downs and ups.
    /// </summary>
    public sealed class MouseTrigger
    {
        public MouseTrigger(uint id, ModifierKeyFlag modifier)
        {
            ActionType = id;
            ModifierKeyMask = modifier;
        }

        public MouseTrigger(MouseDeviceAction action, ModifierKeyFlag modifier, MouseWheelDirection wheelDirection)
        {
            ActionType = wheelDirection != MouseWheelDirection.Unscrolled ? 7u : 8u + (uint)action;
            ModifierKeyMask = modifier;
            WheelDirection = wheelDirection;
        }

        public uint ActionType { get; }

        public ModifierKeyFlag ModifierKeyMask { get; }

        public MouseWheelDirection WheelDirection { get; }

        public uint DiscreteActionID => ActionType == 1 || (ActionType >= 3 && ActionType <= 6) ? ActionType : 0u;

        public DragAction DragAction => ActionType == 2 ? DragAction.MouseMove : DragAction.None;

        public WheelAction WheelAction => ActionType == 7 ? WheelAction.MouseWheelScrolled : WheelAction.None;
    }

    public class MouseBinding
    {
        protected MouseBinding(MouseTrigger trigger, ManipulationMode mode)
        {
            Trigger = trigger;
            Mode = mode;
        }

        public MouseTrigger Trigger { get; }

        public ManipulationMode Mode { get; }
    }

    public sealed class DragBinding : MouseBinding
    {
        public DragBinding(DragAction action, ModifierKeyFlag modifier, ManipulationMode mode)
            : base(new MouseTrigger((uint)action, modifier), mode) { }
    }

    public sealed class DiscreteBinding : MouseBinding
    {
        public DiscreteBinding(DiscreteAction action, ManipulationMode mode)
            : base(new MouseTrigger((uint)action, ModifierKeyFlag.None), mode) { }
    }

    public sealed class WheelBinding : MouseBinding
    {
        public WheelBinding(WheelAction action, ModifierKeyFlag modifier, ManipulationMode mode)
            : base(new MouseTrigger((uint)action, modifier), mode) { }
    }

    /// <summary>The mouse bindings of a profile, one list per mouse action.</summary>
    public sealed class MouseBindingContainer
    {
        public List<MouseBinding> LeftButtonDownBindings = new List<MouseBinding>();
        public List<MouseBinding> LeftButtonUpBindings = new List<MouseBinding>();
        public List<MouseBinding> MiddleButtonDownBindings = new List<MouseBinding>();
        public List<MouseBinding> MiddleButtonUpBindings = new List<MouseBinding>();
        public List<MouseBinding> RightButtonDownBindings = new List<MouseBinding>();
        public List<MouseBinding> RightButtonUpBindings = new List<MouseBinding>();
        public List<MouseBinding> XButton1DownBindings = new List<MouseBinding>();
        public List<MouseBinding> XButton1UpBindings = new List<MouseBinding>();
        public List<MouseBinding> XButton2DownBindings = new List<MouseBinding>();
        public List<MouseBinding> XButton2UpBindings = new List<MouseBinding>();
        public List<MouseBinding> MouseMoveBindings = new List<MouseBinding>();
        public List<MouseBinding> LeftPickOrContextMenuBindings = new List<MouseBinding>();
        public List<MouseBinding> RightClickedBindings = new List<MouseBinding>();
        public List<MouseBinding> MiddleClickedBindings = new List<MouseBinding>();
        public List<MouseBinding> XButton1ClickedBindings = new List<MouseBinding>();
        public List<MouseBinding> XButton2ClickedBindings = new List<MouseBinding>();
        public List<MouseBinding> MouseWheelScrolledBindings = new List<MouseBinding>();
    }

    public sealed class KeyTrigger
    {
        public KeyTrigger(uint key, ModifierKeyFlag modifier)
        {
            Key = key;
            ModifierKeyMask = modifier;
        }

        public uint Key { get; }

        public ModifierKeyFlag ModifierKeyMask { get; }
    }

    public sealed class KeyBinding
    {
        public KeyBinding(uint key, ModifierKeyFlag modifier, ManipulationMode mode, bool isActiveWhileContinuouslyPressed)
            : this(new KeyTrigger(key, modifier), mode, isActiveWhileContinuouslyPressed) { }

        public KeyBinding(KeyTrigger trigger, ManipulationMode mode, bool isActiveWhileContinuouslyPressed)
        {
            Trigger = trigger;
            Mode = mode;
            IsActiveWhileContinuouslyPressed = isActiveWhileContinuouslyPressed;
        }

        public KeyTrigger Trigger { get; }

        public ManipulationMode Mode { get; }

        public bool IsActiveWhileContinuouslyPressed { get; }
    }

    /// <summary>The key bindings of a profile.</summary>
    public sealed class KeyBindingContainer
    {
        public List<KeyBinding> Bindings = new List<KeyBinding>();
    }
}
