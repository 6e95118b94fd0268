/*
 * Builds named input-binding presets with a fluent builder, and converts bindings between the
 * public Input* types and the core mouse, key and trigger types. Each preset builder starts from
 * the base profile, fills a Global layer and then adds named modes. The Walk and Fly modes come
 * from two shared configurators, and INPUT_EnsureStandardDragModes adds only the modes a given
 * preset lacks. The conversion helpers pair up as To/From methods, so an item can be sent to the
 * core and read back. The lookup helpers at the end find, or create, the mode that holds a layer's
 * binding lists.
 */
using System.Collections.Generic;
using GalviTec.NET.Data;
using System.Windows.Forms;

namespace GalviTec.NET.Interop
{
    public partial class VIZCoreBase
    {
        // ═══════════════════════════════════════════════════
        //  Preset builders
        // ═══════════════════════════════════════════════════

        private static InputBindingProfileBuilder INPUT_BuildSolidWorks()
        {
            // This preset drives all view motion from the middle button in the Global layer, and
            // modifiers pick the motion. Each added mode binds a plain left drag to a single
            // motion.
            return InputBindingProfileBuilder.FromBase()
                .Global(g =>
                {
                    g.Drag(MouseButtonFlags.Left).Does(DragAction.PickInRegion);
                    g.Drag(MouseButtonFlags.Middle).Does(DragAction.Orbit);
                    // These middle-drag variants differ only in their modifier flag: none orbits,
                    // Control pans, Shift zooms and Alt rolls. Each flag set is a separate
                    // trigger, so changing one leaves the others as they are.
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Control).Does(DragAction.Pan);
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Shift).Does(DragAction.ZoomDrag);
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Alt).Does(DragAction.Roll);
                    g.Wheel().Does(WheelAction.ZoomWheel);
                    // Double-clicking the middle button centers the view at the cursor. The third
                    // preset does not have this binding.
                    g.DoubleClick(MouseButtonFlags.Middle).Does(DiscreteAction.CenterViewAtCursor);
                })
                .AddMode("Orbit", m =>
                {
                    // In Orbit mode a plain left drag orbits. It is the same motion that the
                    // Global layer puts on the middle drag.
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Orbit);
                })
                .AddMode("Pan", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Pan);
                })
                .AddMode("Zoom", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.ZoomDrag);
                })
                .AddMode("Roll", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Roll);
                })
                ;
        }

        /// <summary>
        /// In this preset a plain middle drag pans and Shift+middle orbits, which is the reverse of
        /// the preset above. It has no roll binding and no Control or Alt variants. Its Walk mode
        /// comes from the shared configurator, so its layout matches every other preset that uses
        /// INPUT_ConfigureWalkMode.
        /// </summary>
        private static InputBindingProfileBuilder INPUT_BuildInventor()
        {
            return InputBindingProfileBuilder.FromBase()
                .Global(g =>
                {
                    g.Drag(MouseButtonFlags.Left).Does(DragAction.PickInRegion);
                    g.Drag(MouseButtonFlags.Middle).Does(DragAction.Pan);
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Shift).Does(DragAction.Orbit);
                    g.Wheel().Does(WheelAction.ZoomWheel);
                    g.DoubleClick(MouseButtonFlags.Middle).Does(DiscreteAction.CenterViewAtCursor);
                })
                .AddMode("Orbit", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Orbit);
                })
                .AddMode("Pan", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Pan);
                })
                .AddMode("Zoom", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.ZoomDrag);
                })
                .AddMode("Walk", m => INPUT_ConfigureWalkMode(m))
                .AddMode("LookAround", m =>
                {
                    // LookAround is defined inline here, and the third preset does the same. These
                    // two are the presets that INPUT_EnsureStandardDragModes excludes when it adds
                    // LookAround.
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.LookAround);
                })
                ;
        }

        /// <summary>
        /// The Global layer copies the previous preset's middle-button pan and orbit and adds a
        /// fit-at-cursor click. It has no double-click centering. This preset adds six modes:
        /// Orbit, Pan, Zoom, Walk, LookAround and Fly.
        /// </summary>
        private static InputBindingProfileBuilder INPUT_BuildNavisworks()
        {
            return InputBindingProfileBuilder.FromBase()
                .Global(g =>
                {
                    g.Drag(MouseButtonFlags.Left).Does(DragAction.PickInRegion);
                    g.Drag(MouseButtonFlags.Middle).Does(DragAction.Pan);
                    g.Drag(MouseButtonFlags.Middle, ModifierKeyFlags.Shift).Does(DragAction.Orbit);
                    // The trigger carries both the Control and Shift flags, so it is a different
                    // binding from a plain middle click.
                    g.Click(MouseButtonFlags.Middle, ModifierKeyFlags.Control | ModifierKeyFlags.Shift)
                     .Does(DiscreteAction.FitAtCursor);
                    g.Wheel().Does(WheelAction.ZoomWheel);
                })
                .AddMode("Orbit", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Orbit);
                })
                .AddMode("Pan", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Pan);
                })
                .AddMode("Zoom", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.ZoomDrag);
                })
                .AddMode("Walk", m => INPUT_ConfigureWalkMode(m))
                .AddMode("LookAround", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.LookAround);
                })
                .AddMode("Fly", m => INPUT_ConfigureFlyMode(m))
                ;
        }

        /// <summary>
        /// Here both the left and right drags pick in a region, a middle drag orbits and a middle
        /// click opens the context menu. Its modes rebind the middle drag, not the left drag, so a
        /// left drag still picks while a mode is active. This preset has no LookAround mode, so
        /// INPUT_EnsureStandardDragModes adds one for it.
        /// </summary>
        private static InputBindingProfileBuilder INPUT_BuildAveva()
        {
            return InputBindingProfileBuilder.FromBase()
                .Global(g =>
                {
                    g.Drag(MouseButtonFlags.Left).Does(DragAction.PickInRegion);
                    g.Drag(MouseButtonFlags.Right).Does(DragAction.PickInRegion);
                    g.Drag(MouseButtonFlags.Middle).Does(DragAction.Orbit);
                    g.Click(MouseButtonFlags.Middle).Does(DiscreteAction.ShowContextMenu);
                    g.Wheel().Does(WheelAction.ZoomWheel);
                })
                .AddMode("Orbit", m =>
                {
                    m.Drag(MouseButtonFlags.Middle).Does(DragAction.Orbit);
                })
                .AddMode("Pan", m =>
                {
                    // This is the only binding in the file that passes a second argument, true, to
                    // Does.
                    m.Drag(MouseButtonFlags.Middle).Does(DragAction.Pan, true);
                })
                .AddMode("Zoom", m =>
                {
                    m.Drag(MouseButtonFlags.Middle).Does(DragAction.ZoomDrag);
                })
                .AddMode("Walk", m => INPUT_ConfigureWalkMode(m))
                .AddMode("Fly", m => INPUT_ConfigureFlyMode(m))
                ;
        }


        /// <summary>
        /// Adds modes to a builder based on the preset value. The preset tested first gets
        /// left-drag Orbit, Pan and Zoom modes here, because no builder in this file defines modes
        /// for it. Every preset except the two named in the second check gets a LookAround mode.
        /// Those two builders already define LookAround themselves.
        /// </summary>
        internal static void INPUT_EnsureStandardDragModes(InputBindingProfileBuilder builder, InputPreset preset)
        {
            if (preset == InputPreset.Catia)
            {
                builder.AddMode("Orbit", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Orbit);
                });
                builder.AddMode("Pan", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.Pan);
                });
                builder.AddMode("Zoom", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.ZoomDrag);
                });
            }

            // If a new preset builder defines LookAround itself, add that preset to this check as
            // well.
            if (preset != InputPreset.Inventor && preset != InputPreset.Navisworks)
            {
                builder.AddMode("LookAround", m =>
                {
                    m.Drag(MouseButtonFlags.Left).Does(DragAction.LookAround);
                });
            }
        }

        /// <summary>
        /// Fills a Walk layer. A left drag sets the walk rate, a right drag looks around, a middle
        /// drag sets the elevation rate and the wheel tilts. W, S, A, D, E and Q move the viewer
        /// with no modifiers. Three presets share this layout.
        /// </summary>
        private static void INPUT_ConfigureWalkMode(InputBindingProfileBuilder.LayerEditor m)
        {
            m.Drag(MouseButtonFlags.Left).Does(DragAction.WalkRate);
            m.Drag(MouseButtonFlags.Right).Does(DragAction.LookAround);
            m.Drag(MouseButtonFlags.Middle).Does(DragAction.WalkElevateRate);
            m.Wheel().Does(WheelAction.Tilt);
            // A left long press gets no action in this mode. It is marked as blocked instead.
            m.LongPress(MouseButtonFlags.Left).Block();
            m.Key(Keys.W).Does(KeyActionType.WalkForward);
            m.Key(Keys.S).Does(KeyActionType.WalkBackward);
            m.Key(Keys.A).Does(KeyActionType.WalkStrafeLeft);
            m.Key(Keys.D).Does(KeyActionType.WalkStrafeRight);
            m.Key(Keys.E).Does(KeyActionType.WalkElevateUp);
            m.Key(Keys.Q).Does(KeyActionType.WalkElevateDown);
        }

        /// <summary>
        /// This mirrors INPUT_ConfigureWalkMode button for button and key for key, using the Fly
        /// actions. Edit both methods together so the two layouts stay the same.
        /// </summary>
        private static void INPUT_ConfigureFlyMode(InputBindingProfileBuilder.LayerEditor m)
        {
            m.Drag(MouseButtonFlags.Left).Does(DragAction.FlyRate);
            m.Drag(MouseButtonFlags.Right).Does(DragAction.LookAround);
            m.Drag(MouseButtonFlags.Middle).Does(DragAction.FlyElevateRate);
            m.Wheel().Does(WheelAction.Tilt);
            m.LongPress(MouseButtonFlags.Left).Block();
            m.Key(Keys.W).Does(KeyActionType.FlyForward);
            m.Key(Keys.S).Does(KeyActionType.FlyBackward);
            m.Key(Keys.A).Does(KeyActionType.FlyStrafeLeft);
            m.Key(Keys.D).Does(KeyActionType.FlyStrafeRight);
            m.Key(Keys.E).Does(KeyActionType.FlyElevateUp);
            m.Key(Keys.Q).Does(KeyActionType.FlyElevateDown);
        }


        // ═══════════════════════════════════════════════════
        //  Binding queries
        // ═══════════════════════════════════════════════════

        internal bool INPUT_HasKeyBinding(string modeId, Keys key, ModifierKeyFlags modifiers)
        {
            // Returns false before the core exists, and for a null or empty mode id, so the call
            // is harmless at any point. The modifiers are passed to the core as they are, because
            // they are already core flags.
            if (VIZCore == null) return false;
            if (string.IsNullOrEmpty(modeId)) return false;
            return VIZCore.InputManager.HasKeyBinding(modeId, key, modifiers);
        }


        // ═══════════════════════════════════════════════════
        //  Static helpers
        // ═══════════════════════════════════════════════════

        internal static InputActionCategory INPUT_GetActionCategory(InputAction action)
        {
            // The category depends only on the enum's integer value, in blocks of ten. For
            // example, 5 gives Drag, 25 gives Discrete, 35 gives Wheel, and 40 or more gives Key.
            // Values below zero also give Drag. A new InputAction member must get a value in its
            // category's range, or it will be classified wrongly.
            int v = (int)action;
            if (v < 20) return InputActionCategory.Drag;
            if (v < 30) return InputActionCategory.Discrete;
            if (v < 40) return InputActionCategory.Wheel;
            return InputActionCategory.Key;
        }


        // ═══════════════════════════════════════════════════
        //  Conversion helpers
        // ═══════════════════════════════════════════════════

        internal static MouseButtonFlags INPUT_ToCoreButtons(InputMouseButtons buttons)
        {
            // Each button is tested on its own, so combinations survive: Left|Right becomes
            // Left|Right. Input bits outside these three are dropped. The three other flag
            // converters below work the same way.
            MouseButtonFlags result = MouseButtonFlags.None;
            if ((buttons & InputMouseButtons.Left) == InputMouseButtons.Left) result |= MouseButtonFlags.Left;
            if ((buttons & InputMouseButtons.Middle) == InputMouseButtons.Middle) result |= MouseButtonFlags.Middle;
            if ((buttons & InputMouseButtons.Right) == InputMouseButtons.Right) result |= MouseButtonFlags.Right;
            return result;
        }

        internal static InputMouseButtons INPUT_FromCoreButtons(MouseButtonFlags buttons)
        {
            InputMouseButtons result = InputMouseButtons.None;
            if ((buttons & MouseButtonFlags.Left) == MouseButtonFlags.Left) result |= InputMouseButtons.Left;
            if ((buttons & MouseButtonFlags.Middle) == MouseButtonFlags.Middle) result |= InputMouseButtons.Middle;
            if ((buttons & MouseButtonFlags.Right) == MouseButtonFlags.Right) result |= InputMouseButtons.Right;
            return result;
        }

        internal static ModifierKeyFlags INPUT_ToCoreModifiers(InputModifierKeys modifiers)
        {
            ModifierKeyFlags result = ModifierKeyFlags.None;
            if ((modifiers & InputModifierKeys.Control) == InputModifierKeys.Control) result |= ModifierKeyFlags.Control;
            if ((modifiers & InputModifierKeys.Shift) == InputModifierKeys.Shift) result |= ModifierKeyFlags.Shift;
            if ((modifiers & InputModifierKeys.Alt) == InputModifierKeys.Alt) result |= ModifierKeyFlags.Alt;
            return result;
        }

        internal static InputModifierKeys INPUT_FromCoreModifiers(ModifierKeyFlags modifiers)
        {
            InputModifierKeys result = InputModifierKeys.None;
            if ((modifiers & ModifierKeyFlags.Control) == ModifierKeyFlags.Control) result |= InputModifierKeys.Control;
            if ((modifiers & ModifierKeyFlags.Shift) == ModifierKeyFlags.Shift) result |= InputModifierKeys.Shift;
            if ((modifiers & ModifierKeyFlags.Alt) == ModifierKeyFlags.Alt) result |= InputModifierKeys.Alt;
            return result;
        }

        /// <summary>
        /// Only the seventeen mouse-side actions map. Any other InputAction, such as the Walk and
        /// Fly key actions, returns false with None.
        /// </summary>
        internal static bool INPUT_ToCoreMouseAction(InputAction action, out MouseActionType coreAction)
        {
            switch (action)
            {
                case InputAction.Orbit: coreAction = MouseActionType.Orbit; return true;
                case InputAction.Pan: coreAction = MouseActionType.Pan; return true;
                case InputAction.ZoomDrag: coreAction = MouseActionType.ZoomDrag; return true;
                case InputAction.Roll: coreAction = MouseActionType.Roll; return true;
                case InputAction.LookAround: coreAction = MouseActionType.LookAround; return true;
                case InputAction.PickInRegion: coreAction = MouseActionType.PickInRegion; return true;
                case InputAction.WalkRate: coreAction = MouseActionType.WalkRate; return true;
                case InputAction.FlyRate: coreAction = MouseActionType.FlyRate; return true;
                case InputAction.WalkElevateRate: coreAction = MouseActionType.WalkElevateRate; return true;
                case InputAction.FlyElevateRate: coreAction = MouseActionType.FlyElevateRate; return true;
                case InputAction.CenterViewAtCursor: coreAction = MouseActionType.CenterViewAtCursor; return true;
                case InputAction.FitAtCursor: coreAction = MouseActionType.FitAtCursor; return true;
                case InputAction.SetPivotAtCursor: coreAction = MouseActionType.SetPivotAtCursor; return true;
                case InputAction.PickAtCursor: coreAction = MouseActionType.PickAtCursor; return true;
                case InputAction.ShowContextMenu: coreAction = MouseActionType.ShowContextMenu; return true;
                case InputAction.ZoomWheel: coreAction = MouseActionType.ZoomWheel; return true;
                case InputAction.Tilt: coreAction = MouseActionType.Tilt; return true;
                default: coreAction = MouseActionType.None; return false;
            }
        }

        /// <summary>
        /// If no mapping is found, the out value is set to Orbit, which is a real action. Callers
        /// must therefore check the return value and not the out value.
        /// </summary>
        internal static bool INPUT_FromCoreMouseAction(MouseActionType coreAction, out InputAction action)
        {
            switch (coreAction)
            {
                case MouseActionType.Orbit: action = InputAction.Orbit; return true;
                case MouseActionType.Pan: action = InputAction.Pan; return true;
                case MouseActionType.ZoomDrag: action = InputAction.ZoomDrag; return true;
                case MouseActionType.Roll: action = InputAction.Roll; return true;
                case MouseActionType.LookAround: action = InputAction.LookAround; return true;
                case MouseActionType.PickInRegion: action = InputAction.PickInRegion; return true;
                case MouseActionType.WalkRate: action = InputAction.WalkRate; return true;
                case MouseActionType.FlyRate: action = InputAction.FlyRate; return true;
                case MouseActionType.WalkElevateRate: action = InputAction.WalkElevateRate; return true;
                case MouseActionType.FlyElevateRate: action = InputAction.FlyElevateRate; return true;
                case MouseActionType.CenterViewAtCursor: action = InputAction.CenterViewAtCursor; return true;
                case MouseActionType.FitAtCursor: action = InputAction.FitAtCursor; return true;
                case MouseActionType.SetPivotAtCursor: action = InputAction.SetPivotAtCursor; return true;
                case MouseActionType.PickAtCursor: action = InputAction.PickAtCursor; return true;
                case MouseActionType.ShowContextMenu: action = InputAction.ShowContextMenu; return true;
                case MouseActionType.ZoomWheel: action = InputAction.ZoomWheel; return true;
                case MouseActionType.Tilt: action = InputAction.Tilt; return true;
                default: action = InputAction.Orbit; return false;
            }
        }

        /// <summary>
        /// Only the twelve Walk and Fly movement actions map. Mouse actions return false with None.
        /// </summary>
        internal static bool INPUT_ToCoreKeyAction(InputAction action, out KeyActionType coreAction)
        {
            switch (action)
            {
                case InputAction.WalkForward: coreAction = KeyActionType.WalkForward; return true;
                case InputAction.WalkBackward: coreAction = KeyActionType.WalkBackward; return true;
                case InputAction.WalkStrafeLeft: coreAction = KeyActionType.WalkStrafeLeft; return true;
                case InputAction.WalkStrafeRight: coreAction = KeyActionType.WalkStrafeRight; return true;
                case InputAction.WalkElevateUp: coreAction = KeyActionType.WalkElevateUp; return true;
                case InputAction.WalkElevateDown: coreAction = KeyActionType.WalkElevateDown; return true;
                case InputAction.FlyForward: coreAction = KeyActionType.FlyForward; return true;
                case InputAction.FlyBackward: coreAction = KeyActionType.FlyBackward; return true;
                case InputAction.FlyStrafeLeft: coreAction = KeyActionType.FlyStrafeLeft; return true;
                case InputAction.FlyStrafeRight: coreAction = KeyActionType.FlyStrafeRight; return true;
                case InputAction.FlyElevateUp: coreAction = KeyActionType.FlyElevateUp; return true;
                case InputAction.FlyElevateDown: coreAction = KeyActionType.FlyElevateDown; return true;
                default: coreAction = KeyActionType.None; return false;
            }
        }

        /// <summary>
        /// On failure the out value is WalkForward, a real action, so test the return value before
        /// using it.
        /// </summary>
        internal static bool INPUT_FromCoreKeyAction(KeyActionType coreAction, out InputAction action)
        {
            switch (coreAction)
            {
                case KeyActionType.WalkForward: action = InputAction.WalkForward; return true;
                case KeyActionType.WalkBackward: action = InputAction.WalkBackward; return true;
                case KeyActionType.WalkStrafeLeft: action = InputAction.WalkStrafeLeft; return true;
                case KeyActionType.WalkStrafeRight: action = InputAction.WalkStrafeRight; return true;
                case KeyActionType.WalkElevateUp: action = InputAction.WalkElevateUp; return true;
                case KeyActionType.WalkElevateDown: action = InputAction.WalkElevateDown; return true;
                case KeyActionType.FlyForward: action = InputAction.FlyForward; return true;
                case KeyActionType.FlyBackward: action = InputAction.FlyBackward; return true;
                case KeyActionType.FlyStrafeLeft: action = InputAction.FlyStrafeLeft; return true;
                case KeyActionType.FlyStrafeRight: action = InputAction.FlyStrafeRight; return true;
                case KeyActionType.FlyElevateUp: action = InputAction.FlyElevateUp; return true;
                case KeyActionType.FlyElevateDown: action = InputAction.FlyElevateDown; return true;
                default: action = InputAction.WalkForward; return false;
            }
        }

        /// <summary>
        /// Builds a new core trigger from a public item. Modifiers are always copied. Press, Click,
        /// DoubleClick and LongPress put the button in GestureButton, while Drag uses HeldButtons.
        /// A gesture that is not listed here leaves the trigger's type as the MouseTrigger
        /// constructor sets it.
        /// </summary>
        internal static MouseTrigger INPUT_BuildTrigger(InputBindingItem item)
        {
            var trigger = new MouseTrigger();
            trigger.Modifiers = INPUT_ToCoreModifiers(item.Modifiers);

            switch (item.Gesture)
            {
                case InputGestureType.Press:
                    trigger.GestureType = MouseGestureType.Press;
                    trigger.GestureButton = INPUT_ToCoreButtons(item.Buttons);
                    break;
                case InputGestureType.Drag:
                    trigger.GestureType = MouseGestureType.Drag;
                    trigger.HeldButtons = INPUT_ToCoreButtons(item.Buttons);
                    break;
                // The core has no separate sequence gesture, so a SequenceDrag is stored as a Drag
                // with a SequenceTapButton. INPUT_FromCoreTrigger uses that field to tell the two
                // apart. If SecondButtons converts to None, for example when it holds no Left,
                // Middle or Right bit, the item comes back as a plain Drag.
                case InputGestureType.SequenceDrag:
                    trigger.GestureType = MouseGestureType.Drag;
                    trigger.HeldButtons = INPUT_ToCoreButtons(item.Buttons);
                    trigger.SequenceTapButton = INPUT_ToCoreButtons(item.SecondButtons);
                    break;
                case InputGestureType.Click:
                    trigger.GestureType = MouseGestureType.Click;
                    trigger.GestureButton = INPUT_ToCoreButtons(item.Buttons);
                    break;
                case InputGestureType.DoubleClick:
                    trigger.GestureType = MouseGestureType.DoubleClick;
                    trigger.GestureButton = INPUT_ToCoreButtons(item.Buttons);
                    break;
                case InputGestureType.LongPress:
                    trigger.GestureType = MouseGestureType.LongPress;
                    trigger.GestureButton = INPUT_ToCoreButtons(item.Buttons);
                    break;
                // A wheel trigger carries no buttons, so any Buttons value on the item is not
                // passed to the core.
                case InputGestureType.Wheel:
                    trigger.GestureType = MouseGestureType.WheelScroll;
                    break;
            }

            return trigger;
        }

        /// <summary>
        /// Writes into an existing item and does not create one. Modifiers are written even when
        /// the method returns false for an unknown gesture. Buttons is not cleared for Wheel, and
        /// SecondButtons is written only for SequenceDrag. A reused item therefore keeps its
        /// earlier values in those fields.
        /// </summary>
        internal static bool INPUT_FromCoreTrigger(MouseTrigger trigger, InputBindingItem item)
        {
            item.Modifiers = INPUT_FromCoreModifiers(trigger.Modifiers);

            switch (trigger.GestureType)
            {
                case MouseGestureType.Press:
                    item.Gesture = InputGestureType.Press;
                    item.Buttons = INPUT_FromCoreButtons(trigger.GestureButton);
                    return true;
                case MouseGestureType.Drag:
                    // A non-None tap button is the only sign that a Drag trigger was a
                    // SequenceDrag.
                    if (trigger.SequenceTapButton != MouseButtonFlags.None)
                    {
                        item.Gesture = InputGestureType.SequenceDrag;
                        item.Buttons = INPUT_FromCoreButtons(trigger.HeldButtons);
                        item.SecondButtons = INPUT_FromCoreButtons(trigger.SequenceTapButton);
                    }
                    else
                    {
                        item.Gesture = InputGestureType.Drag;
                        item.Buttons = INPUT_FromCoreButtons(trigger.HeldButtons);
                    }
                    return true;
                case MouseGestureType.Click:
                    item.Gesture = InputGestureType.Click;
                    item.Buttons = INPUT_FromCoreButtons(trigger.GestureButton);
                    return true;
                case MouseGestureType.DoubleClick:
                    item.Gesture = InputGestureType.DoubleClick;
                    item.Buttons = INPUT_FromCoreButtons(trigger.GestureButton);
                    return true;
                case MouseGestureType.LongPress:
                    item.Gesture = InputGestureType.LongPress;
                    item.Buttons = INPUT_FromCoreButtons(trigger.GestureButton);
                    return true;
                case MouseGestureType.WheelScroll:
                    item.Gesture = InputGestureType.Wheel;
                    return true;
                default: return false;
            }
        }


        /// <summary>
        /// Searches the list in order and compares ids with string ==, which is exact and
        /// case-sensitive. If two modes share an id, the first one wins. A null profile or a null
        /// Modes list returns null.
        /// </summary>
        internal static ManipulationMode INPUT_FindMode(InputBindingProfile profile, string modeId)
        {
            if (profile == null || profile.Modes == null) return null;
            for (int i = 0; i < profile.Modes.Count; i++)
                if (profile.Modes[i].Id == modeId) return profile.Modes[i];
            return null;
        }

        /// <summary>
        /// Appends a new mode only when no mode with this id exists, so repeated calls return the
        /// same instance. The profile and its Modes list must be non-null. Otherwise the Add call
        /// dereferences null.
        /// </summary>
        private static ManipulationMode INPUT_GetOrCreateMode(InputBindingProfile profile, string modeId)
        {
            var mode = INPUT_FindMode(profile, modeId);
            if (mode != null) return mode;
            mode = new ManipulationMode(modeId);
            profile.Modes.Add(mode);
            return mode;
        }

        /// <summary>
        /// Global returns the profile's own list. Every other layer value goes to a mode, where
        /// Walk maps to "Walk" and any other value maps to "Fly". With createMode false, a missing
        /// mode gives null, so callers must check the result. With createMode true, a mode is
        /// created as a side effect.
        /// </summary>
        private static List<MouseBinding> INPUT_GetMouseBindingList(InputBindingProfile profile,
            InputBindingLayer layer, bool createMode)
        {
            if (layer == InputBindingLayer.Global) return profile.GlobalMouseBindings;
            string modeId = layer == InputBindingLayer.Walk ? "Walk" : "Fly";
            var mode = createMode ? INPUT_GetOrCreateMode(profile, modeId) : INPUT_FindMode(profile, modeId);
            return mode != null ? mode.MouseBindings : null;
        }

        /// <summary>
        /// Works the same way as INPUT_GetMouseBindingList, but returns the key binding lists, so
        /// layer-to-mode changes must be made in both methods.
        /// </summary>
        private static List<KeyBinding> INPUT_GetKeyBindingList(InputBindingProfile profile,
            InputBindingLayer layer, bool createMode)
        {
            if (layer == InputBindingLayer.Global) return profile.GlobalKeyBindings;
            string modeId = layer == InputBindingLayer.Walk ? "Walk" : "Fly";
            var mode = createMode ? INPUT_GetOrCreateMode(profile, modeId) : INPUT_FindMode(profile, modeId);
            return mode != null ? mode.KeyBindings : null;
        }
    }
}
