// Stand-in for the native 3D engine: the engine helpers that the view, input and settings wrappers call as Module1.X
// (binding vectors <-> managed lists, the default binding profile, sketch setting setters).
using System;
using System.Collections.Generic;
using GalviTec;

internal unsafe partial class Module1
{
    /// <summary>Mouse-binding vector -> managed list (one MouseBinding per 16-byte entry).</summary>
    internal static List<MouseBinding> ajnd(std.hgy* vector)
    {
        var result = new List<MouseBinding>();
        var entries = viz.InputBindingProfile.Entries(vector);
        var items = (viz.MouseBinding*)entries.Items;
        for (int i = 0; i < entries.Count; i++)
        {
            result.Add(new MouseBinding(items + i));
        }
        return result;
    }

    /// <summary>Key-binding vector -> managed list (one KeyBinding per 8-byte entry).</summary>
    internal static List<KeyBinding> ajne(std.hgz* vector)
    {
        var result = new List<KeyBinding>();
        var entries = viz.InputBindingProfile.Entries(vector);
        var items = (viz.KeyBinding*)entries.Items;
        for (int i = 0; i < entries.Count; i++)
        {
            result.Add(new KeyBinding(items + i));
        }
        return result;
    }

    /// <summary>Reasons why a managed mouse-binding list cannot become a native vector; empty when it can.</summary>
    internal static List<string> ajnb(List<MouseBinding> bindings, string name)
    {
        var errors = new List<string>();
        if (bindings == null)
        {
            errors.Add(string.Format("{0} 목록이 null입니다.", name));
            return errors;
        }
        for (int i = 0; i < bindings.Count; i++)
        {
            MouseBinding binding = bindings[i];
            if (binding == null)
            {
                errors.Add(string.Format("{0}[{1}] 항목이 null입니다.", name, i));
                continue;
            }
            if (binding.Trigger == null)
            {
                errors.Add(string.Format("{0}[{1}].Trigger가 null입니다.", name, i));
                continue;
            }
            if (!Enum.IsDefined(typeof(MouseGestureType), binding.Trigger.GestureType))
            {
                errors.Add(string.Format("{0}[{1}].Trigger.GestureType 값이 올바르지 않습니다: {2}.", name, i, (int)binding.Trigger.GestureType));
            }
            if (!Enum.IsDefined(typeof(MouseActionType), binding.Action))
            {
                errors.Add(string.Format("{0}[{1}].Action 값이 올바르지 않습니다: {2}.", name, i, (int)binding.Action));
            }
            if (!Enum.IsDefined(typeof(MouseActionType), binding.SecondaryAxisAction))
            {
                errors.Add(string.Format("{0}[{1}].SecondaryAxisAction 값이 올바르지 않습니다: {2}.", name, i, (int)binding.SecondaryAxisAction));
            }
            if (double.IsNaN(binding.SensitivityScale) || double.IsInfinity(binding.SensitivityScale) || binding.SensitivityScale <= 0.0)
            {
                errors.Add(string.Format("{0}[{1}].SensitivityScale은 0보다 큰 유한한 값이어야 합니다: {2}.", name, i, binding.SensitivityScale));
            }
        }
        return errors;
    }

    /// <summary>Reasons why a managed key-binding list cannot become a native vector; empty when it can.</summary>
    internal static List<string> ajnc(List<KeyBinding> bindings, string name)
    {
        var errors = new List<string>();
        if (bindings == null)
        {
            errors.Add(string.Format("{0} 목록이 null입니다.", name));
            return errors;
        }
        for (int i = 0; i < bindings.Count; i++)
        {
            KeyBinding binding = bindings[i];
            if (binding == null)
            {
                errors.Add(string.Format("{0}[{1}] 항목이 null입니다.", name, i));
                continue;
            }
            if (binding.Key == 0 || binding.Key > 0xFF)
            {
                errors.Add(string.Format("{0}[{1}].Key 값이 올바르지 않습니다: {2}.", name, i, binding.Key));
            }
            if (!Enum.IsDefined(typeof(KeyActionType), binding.Action))
            {
                errors.Add(string.Format("{0}[{1}].Action 값이 올바르지 않습니다: {2}.", name, i, (int)binding.Action));
            }
        }
        return errors;
    }

    /// <summary>Loads the engine's default binding profile into the input manager.</summary>
    internal static void akuw(viz.InputManager* inputManager)
    {
        viz.InputBindingProfile* profile = &inputManager->m_profile;
        profile->Clear();

        var global = new (MouseGestureType, MouseButtonFlags, MouseButtonFlags, ModifierKeyFlags, MouseActionType)[]
        {
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Left, ModifierKeyFlags.None, MouseActionType.Orbit),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Middle, ModifierKeyFlags.None, MouseActionType.Pan),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Left, ModifierKeyFlags.Shift, MouseActionType.Pan),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Right, ModifierKeyFlags.Control, MouseActionType.ZoomDrag),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Left, ModifierKeyFlags.Alt, MouseActionType.Roll),
            (MouseGestureType.WheelScroll, MouseButtonFlags.None, MouseButtonFlags.None, ModifierKeyFlags.None, MouseActionType.ZoomWheel),
            (MouseGestureType.Click, MouseButtonFlags.Left, MouseButtonFlags.None, ModifierKeyFlags.None, MouseActionType.PickAtCursor),
            (MouseGestureType.Click, MouseButtonFlags.Left, MouseButtonFlags.None, ModifierKeyFlags.Control, MouseActionType.PickAtCursor),
            (MouseGestureType.DoubleClick, MouseButtonFlags.Middle, MouseButtonFlags.None, ModifierKeyFlags.None, MouseActionType.FitAtCursor),
            (MouseGestureType.DoubleClick, MouseButtonFlags.Left, MouseButtonFlags.None, ModifierKeyFlags.None, MouseActionType.CenterViewAtCursor),
            (MouseGestureType.Click, MouseButtonFlags.Right, MouseButtonFlags.None, ModifierKeyFlags.None, MouseActionType.ShowContextMenu),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Left, ModifierKeyFlags.Control | ModifierKeyFlags.Shift, MouseActionType.PickInRegion),
        };
        WriteMouseBindings(&profile->m_globalMouseBindings, global);
        viz.InputBindingProfile.ResizeKeyBindings(&profile->m_globalKeyBindings, 0);

        viz.ManipulationMode* modes = profile->ResizeModes(2);

        // Walk: look around with the left button, keys move on the ground plane.
        modes[0].m_id.Assign("Walk");
        WriteMouseBindings(&modes[0].m_mouseBindings, new[]
        {
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Left, ModifierKeyFlags.None, MouseActionType.LookAround),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Right, ModifierKeyFlags.None, MouseActionType.WalkRate),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Middle, ModifierKeyFlags.None, MouseActionType.WalkElevateRate),
            (MouseGestureType.WheelScroll, MouseButtonFlags.None, MouseButtonFlags.None, ModifierKeyFlags.None, MouseActionType.Tilt),
        });
        WriteKeyBindings(&modes[0].m_keyBindings, new[]
        {
            (87u, KeyActionType.WalkForward), (83u, KeyActionType.WalkBackward),
            (65u, KeyActionType.WalkStrafeLeft), (68u, KeyActionType.WalkStrafeRight),
            (69u, KeyActionType.WalkElevateUp), (81u, KeyActionType.WalkElevateDown),
            (37u, KeyActionType.TurnLeft), (39u, KeyActionType.TurnRight),
        });

        // Fly: the same layout with the fly actions.
        modes[1].m_id.Assign("Fly");
        WriteMouseBindings(&modes[1].m_mouseBindings, new[]
        {
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Left, ModifierKeyFlags.None, MouseActionType.LookAround),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Right, ModifierKeyFlags.None, MouseActionType.FlyRate),
            (MouseGestureType.Drag, MouseButtonFlags.None, MouseButtonFlags.Middle, ModifierKeyFlags.None, MouseActionType.FlyElevateRate),
            (MouseGestureType.WheelScroll, MouseButtonFlags.None, MouseButtonFlags.None, ModifierKeyFlags.None, MouseActionType.Tilt),
        });
        WriteKeyBindings(&modes[1].m_keyBindings, new[]
        {
            (87u, KeyActionType.FlyForward), (83u, KeyActionType.FlyBackward),
            (65u, KeyActionType.FlyStrafeLeft), (68u, KeyActionType.FlyStrafeRight),
            (69u, KeyActionType.FlyElevateUp), (81u, KeyActionType.FlyElevateDown),
            (37u, KeyActionType.TurnLeft), (39u, KeyActionType.TurnRight),
        });

        inputManager->RaiseBindingProfileChanged();
    }

    private static void WriteMouseBindings(std.hgy* vector, (MouseGestureType gesture, MouseButtonFlags button, MouseButtonFlags held, ModifierKeyFlags modifiers, MouseActionType action)[] bindings)
    {
        viz.MouseBinding* items = viz.InputBindingProfile.ResizeMouseBindings(vector, bindings.Length);
        for (int i = 0; i < bindings.Length; i++)
        {
            items[i].m_trigger.m_gestureType = (byte)bindings[i].gesture;
            items[i].m_trigger.m_gestureButton = (byte)bindings[i].button;
            items[i].m_trigger.m_heldButtons = (byte)bindings[i].held;
            items[i].m_trigger.m_modifiers = (byte)bindings[i].modifiers;
            items[i].m_action = (byte)bindings[i].action;
            items[i].m_sensitivityScale = 1.0;
        }
    }

    private static void WriteKeyBindings(std.hgz* vector, (uint key, KeyActionType action)[] bindings)
    {
        viz.KeyBinding* items = viz.InputBindingProfile.ResizeKeyBindings(vector, bindings.Length);
        for (int i = 0; i < bindings.Length; i++)
        {
            items[i].m_key = (int)bindings[i].key;
            items[i].m_action = (byte)bindings[i].action;
        }
    }

    /// <summary>Sets the sketch text size (at offset 4); sizes below 1 become 1.</summary>
    internal static void qly(viz.SketchSettings* settings, int textSize)
    {
        settings->m_textSize = textSize < 1 ? 1 : textSize;
        settings->m_revision++;
    }

    /// <summary>Sets the sketch line thickness (at offset 28); thicknesses below 1 become 1.</summary>
    internal static void qme(viz.SketchSettings* settings, int thickness)
    {
        settings->m_lineStrokeThickness = thickness < 1 ? 1 : thickness;
        settings->m_revision++;
    }
}
