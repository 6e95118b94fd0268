/*
 * Wraps native galvavik binding types in public managed classes, so callers can describe mouse and
 * keyboard input mappings without using galvavik directly. Every wrapper keeps the native object
 * in an internal _inner field. Public constructors build that object by casting the managed enums
 * to their galvavik counterparts by numeric value. Each time a property is read,
 * MouseBindingContainer and KeyBindingContainer turn native binding sequences into fresh managed
 * lists, and MouseBindingContainer writes lists back through SetBindings into the matching field
 * of its inner container. MouseActionTypeConverter depends on the drag, discrete and wheel enum
 * values not overlapping, so that one cast maps each of them to MouseActionType.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Linq; // LINQ 기능을 위해 필요
using GalviTec;
using GalviTec.Binding;

namespace GalviTec
{
    #region 기본 타입

    public delegate void ManipulationCompleteEventHandler();
    public delegate void ManipulationStartEventHandler();
    /// <summary>
    /// A pick callback gets the x and y position and the model and object identifiers in one call,
    /// and isPickSucceeded tells handlers whether the pick hit anything.
    /// </summary>
    public delegate void OnPickEventHandler(int x, int y, string modelID, string objectID, bool isPickSucceeded);

    #endregion
}

namespace GalviTec.VCore3DX
{
    #region 바인딩 및 사용자 입력 매핑 관련 클래스, 인터페이스, 이넘

    #region 마우스

    #region 인터페이스

    // 마우스 바인딩 인터페이스
    public interface IMouseBinding
    {
        /// <summary>
        /// Exposes only the trigger, so code holding an IMouseBinding can inspect what fires a
        /// binding but not its manipulation mode.
        /// </summary>
        MouseTrigger Trigger { get; }
    }

    #endregion
    #region 열거형

    // 마우스 동작 유형
    public enum MouseDeviceAction
    {
        /// <summary>
        /// These members have no explicit values, so they number 0 to 9 in declaration order
        /// (LeftButtonDown is 0, XButton2Up is 9). The MouseTrigger constructor casts them to
        /// galvavik.MouseDeviceAction by that number, so reordering them changes which native
        /// action is meant.
        /// </summary>
        LeftButtonDown,
        LeftButtonUp,
        MiddleButtonDown,
        MiddleButtonUp,
        RightButtonDown,
        RightButtonUp,
        XButton1Down,
        XButton1Up,
        XButton2Down,
        XButton2Up
    }

    // 마우스 휠 방향
    public enum MouseWheelDirection
    {
        /// <summary>
        /// Up and Down use the signs +1 and -1. Unscrolled is 0, which is also the default value of
        /// an unset field of this type.
        /// </summary>
        Unscrolled = 0,
        Up = 1,
        Down = -1
    }

    // 연속 마우스 동작
    public enum DragAction
    {
        /// <summary>
        /// Its value 2 sits between the discrete values 1 and 3 to 6 and the wheel value 7. No two
        /// members of the three action enums share a number, so MouseActionTypeConverter can cast
        /// each one straight to MouseActionType.
        /// </summary>
        MouseMove = 2
    }

    // 단발 마우스 동작
    public enum DiscreteAction
    {
        /// <summary>
        /// LeftPickOrContextMenu takes 1, and the value 2 is skipped because DragAction.MouseMove
        /// uses it.
        /// </summary>
        LeftPickOrContextMenu = 1,
        RightClicked = 3,
        MiddleClicked = 4,
        XButton1Clicked = 5,
        XButton2Clicked = 6
    }

    // 휠 동작
    public enum WheelAction
    {
        /// <summary>
        /// Value 7 follows the discrete range, so ToMouseActionType(WheelAction.MouseWheelScrolled)
        /// yields the MouseActionType whose underlying value is 7.
        /// </summary>
        MouseWheelScrolled = 7
    }

    // 키보드 수정키
    public enum ModifierKeyFlag
    {
        /// <summary>
        /// Each flag is a separate bit, so modifiers combine with bitwise OR. For example, Shift |
        /// Ctrl gives 3 and Shift | Alt gives 5, and the combined value reaches
        /// galvavik.ModifierKeyFlag through the same numeric cast.
        /// </summary>
        None = 0,
        Shift = 1,
        Ctrl = 2,
        Alt = 4,
        Menu = 8
    }

    #endregion
    #region 마우스 바인딩 클래스들

    // 마우스 바인딩 기본 클래스
    public class MouseBinding : IMouseBinding
    {
        /// <summary>
        /// Holds the native binding. Subclasses create it in their public constructors and pass it
        /// to the internal constructor below, so code outside the assembly cannot build a bare
        /// MouseBinding.
        /// </summary>
        internal galvavik.MouseBinding _inner;
        internal MouseBinding(galvavik.MouseBinding inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Each read wraps the native trigger in a new MouseTrigger, so two reads return different
        /// objects and a reference comparison between them is false.
        /// </summary>
        public MouseTrigger Trigger
        {
            get { return new MouseTrigger(_inner.Trigger); }
        }
    }

    // 연속 동작 바인딩 클래스
    public class DragBinding : MouseBinding
    {
        /// <summary>
        /// Builds a galvavik.DragBinding from the managed enums by numeric cast. The internal
        /// constructor instead wraps an existing native drag binding.
        /// </summary>
        public DragBinding(DragAction action, ModifierKeyFlag modifier, galvavik.ManipulationMode mode)
            : base(new galvavik.DragBinding((galvavik.DragAction)action, (galvavik.ModifierKeyFlag)modifier, mode)) { }
        internal DragBinding(galvavik.DragBinding inner) : base(inner) { }
    }

    // 단발 동작 바인딩 클래스
    public class DiscreteBinding : MouseBinding
    {
        /// <summary>
        /// Unlike drag and wheel bindings, a discrete binding takes no modifier argument.
        /// </summary>
        public DiscreteBinding(DiscreteAction action, galvavik.ManipulationMode mode)
            : base(new galvavik.DiscreteBinding((galvavik.DiscreteAction)action, mode)) { }
        internal DiscreteBinding(galvavik.DiscreteBinding inner) : base(inner) { }
    }

    // 휠 바인딩 클래스
    public class WheelBinding : MouseBinding
    {
        /// <summary>
        /// Follows the same pattern as DragBinding: the action and modifier are cast to galvavik
        /// enums before the native wheel binding is created.
        /// </summary>
        public WheelBinding(WheelAction action, ModifierKeyFlag modifier, galvavik.ManipulationMode mode)
            : base(new galvavik.WheelBinding((galvavik.WheelAction)action, (galvavik.ModifierKeyFlag)modifier, mode)) { }
        internal WheelBinding(galvavik.WheelBinding inner) : base(inner) { }
    }

    #endregion
    #region 마우스 트리거

    // 마우스 트리거 클래스
    public class MouseTrigger
    {
        /// <summary>
        /// The native trigger. Each constructor sets it, and every property reads from it and casts
        /// the native value back to a managed type.
        /// </summary>
        internal galvavik.MouseTrigger _inner;
        /// <summary>
        /// Builds a trigger from a raw numeric id and a modifier, passing the id through unchanged.
        /// The other public constructor describes the trigger by device action and wheel direction
        /// instead.
        /// </summary>
        public MouseTrigger(uint id, ModifierKeyFlag modifier)
        {
            _inner = new galvavik.MouseTrigger(id, (galvavik.ModifierKeyFlag)modifier);
        }

        public MouseTrigger(MouseDeviceAction mouseDeviceAction, ModifierKeyFlag modifier, MouseWheelDirection mouseWheelDirection)
        {
            _inner = new galvavik.MouseTrigger((galvavik.MouseDeviceAction)mouseDeviceAction, (galvavik.ModifierKeyFlag)modifier, (galvavik.MouseWheelDirection)mouseWheelDirection);
        }

        internal MouseTrigger(galvavik.MouseTrigger inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// MouseActionType values come straight from the native action type by numeric cast, so
        /// both enums must keep matching numbers.
        /// </summary>
        public MouseActionType ActionType
        {
            get { return (MouseActionType)_inner.ActionType; }
        }

        public uint DiscreteActionID
        {
            get { return (uint)_inner.DiscreteActionID; }
        }

        public DragAction DragAction
        {
            get { return (DragAction)_inner.DragAction; }
        }

        public ModifierKeyFlag ModifierKeyMask
        {
            // Returns the combined mask. Test a single modifier with bitwise AND: for example, a
            // mask of 3 contains Ctrl because 3 & 2 is 2.
            get { return (ModifierKeyFlag)_inner.ModifierKeyMask; }
        }

        public WheelAction WheelAction
        {
            get { return (WheelAction)_inner.WheelAction; }
        }
    }

    #endregion
    #region 마우스 컨테이너

    // 마우스 바인딩 컨테이너 클래스
    public partial class MouseBindingContainer
    {
        /// <summary>
        /// The native container whose binding fields every property below reads and writes.
        /// </summary>
        internal galvavik.MouseBindingContainer _inner;

        // 기본 생성자
        public MouseBindingContainer()
        {
            _inner = new galvavik.MouseBindingContainer();
        }

        /// <summary>
        /// Wraps the native container that is passed in, rather than creating a new one as the
        /// parameterless constructor does.
        /// </summary>
        public MouseBindingContainer(galvavik.MouseBindingContainer innerContainer)
        {
            _inner = innerContainer;
        }

        // 네이티브 마우스 바인딩 목록을 관리 목록으로 변환
        internal static List<MouseBinding> GetBindings(IEnumerable<galvavik.MouseBinding> bindings)
        {
            // Builds a new list on every call and wraps each native binding in a base
            // MouseBinding. The items are therefore never DragBinding, DiscreteBinding or
            // WheelBinding instances, even when the native binding is one, and an empty source
            // yields an empty list.
            List<MouseBinding> result = new List<MouseBinding>();
            foreach (galvavik.MouseBinding binding in bindings)
            {
                result.Add(new MouseBinding(binding));
            }
            return result;
        }

        /// <summary>
        /// Every getter below returns a new list, so adding to or removing from it does not change
        /// the container. To apply changes, assign a whole list to the property, which passes it to
        /// SetBindings with a ref to the matching native field so that field can be replaced.
        /// </summary>
        public List<MouseBinding> LeftButtonDownBindings
        {
            get { return GetBindings(this._inner.LeftButtonDownBindings); }
            set { SetBindings(value, ref this._inner.LeftButtonDownBindings); }
        }

        public List<MouseBinding> LeftButtonUpBindings
        {
            get { return GetBindings(this._inner.LeftButtonUpBindings); }
            set { SetBindings(value, ref this._inner.LeftButtonUpBindings); }
        }

        public List<MouseBinding> MiddleButtonDownBindings
        {
            get { return GetBindings(this._inner.MiddleButtonDownBindings); }
            set { SetBindings(value, ref this._inner.MiddleButtonDownBindings); }
        }

        public List<MouseBinding> MiddleButtonUpBindings
        {
            get { return GetBindings(this._inner.MiddleButtonUpBindings); }
            set { SetBindings(value, ref this._inner.MiddleButtonUpBindings); }
        }

        public List<MouseBinding> RightButtonDownBindings
        {
            get { return GetBindings(this._inner.RightButtonDownBindings); }
            set { SetBindings(value, ref this._inner.RightButtonDownBindings); }
        }

        public List<MouseBinding> RightButtonUpBindings
        {
            get { return GetBindings(this._inner.RightButtonUpBindings); }
            set { SetBindings(value, ref this._inner.RightButtonUpBindings); }
        }

        public List<MouseBinding> XButton1DownBindings
        {
            get { return GetBindings(this._inner.XButton1DownBindings); }
            set { SetBindings(value, ref this._inner.XButton1DownBindings); }
        }

        public List<MouseBinding> XButton1UpBindings
        {
            get { return GetBindings(this._inner.XButton1UpBindings); }
            set { SetBindings(value, ref this._inner.XButton1UpBindings); }
        }

        public List<MouseBinding> XButton2DownBindings
        {
            get { return GetBindings(this._inner.XButton2DownBindings); }
            set { SetBindings(value, ref this._inner.XButton2DownBindings); }
        }

        public List<MouseBinding> XButton2UpBindings
        {
            get { return GetBindings(this._inner.XButton2UpBindings); }
            set { SetBindings(value, ref this._inner.XButton2UpBindings); }
        }

        public List<MouseBinding> MouseMoveBindings
        {
            get { return GetBindings(this._inner.MouseMoveBindings); }
            set { SetBindings(value, ref this._inner.MouseMoveBindings); }
        }

        public List<MouseBinding> LeftPickOrContextMenuBindings
        {
            get { return GetBindings(this._inner.LeftPickOrContextMenuBindings); }
            set { SetBindings(value, ref this._inner.LeftPickOrContextMenuBindings); }
        }

        public List<MouseBinding> RightClickedBindings
        {
            get { return GetBindings(this._inner.RightClickedBindings); }
            set { SetBindings(value, ref this._inner.RightClickedBindings); }
        }

        public List<MouseBinding> MiddleClickedBindings
        {
            get { return GetBindings(this._inner.MiddleClickedBindings); }
            set { SetBindings(value, ref this._inner.MiddleClickedBindings); }
        }

        public List<MouseBinding> XButton1ClickedBindings
        {
            get { return GetBindings(this._inner.XButton1ClickedBindings); }
            set { SetBindings(value, ref this._inner.XButton1ClickedBindings); }
        }

        public List<MouseBinding> XButton2ClickedBindings
        {
            get { return GetBindings(this._inner.XButton2ClickedBindings); }
            set { SetBindings(value, ref this._inner.XButton2ClickedBindings); }
        }

        public List<MouseBinding> MouseWheelScrolledBindings
        {
            get { return GetBindings(this._inner.MouseWheelScrolledBindings); }
            set { SetBindings(value, ref this._inner.MouseWheelScrolledBindings); }
        }

        public List<MouseBinding> GetMouseBindingsByAction(MouseActionType actionType)
        {
            // Each case reads the matching property, so this method also returns a fresh list on
            // every call. For example, MouseActionType.MouseMove returns the MouseMoveBindings
            // list.
            switch (actionType)
            {
                case MouseActionType.MouseLeftButtonDown:
                    return LeftButtonDownBindings;
                case MouseActionType.MouseLeftButtonUp:
                    return LeftButtonUpBindings;
                case MouseActionType.MouseMiddleButtonDown:
                    return MiddleButtonDownBindings;
                case MouseActionType.MouseMiddleButtonUp:
                    return MiddleButtonUpBindings;
                case MouseActionType.MouseRightButtonDown:
                    return RightButtonDownBindings;
                case MouseActionType.MouseRightButtonUp:
                    return RightButtonUpBindings;
                case MouseActionType.MouseXButton1Down:
                    return XButton1DownBindings;
                case MouseActionType.MouseXButton1Up:
                    return XButton1UpBindings;
                case MouseActionType.MouseXButton2Down:
                    return XButton2DownBindings;
                case MouseActionType.MouseXButton2Up:
                    return XButton2UpBindings;
                case MouseActionType.MouseMove:
                    return MouseMoveBindings;
                case MouseActionType.MouseLeftPickOrContextMenu:
                    return LeftPickOrContextMenuBindings;
                case MouseActionType.MouseRightClicked:
                    return RightClickedBindings;
                case MouseActionType.MouseMiddleClicked:
                    return MiddleClickedBindings;
                case MouseActionType.MouseXButton1Clicked:
                    return XButton1ClickedBindings;
                case MouseActionType.MouseXButton2Clicked:
                    return XButton2ClickedBindings;
                case MouseActionType.MouseWheelScrolled:
                    return MouseWheelScrolledBindings;
                default:
                    // Any action type without a case, including a value cast from an unknown
                    // number, gets a new empty list rather than an exception.
                    return new List<MouseBinding>();
            }
        }
    }

    #endregion
    #region 마우스 바인딩 헬퍼

    // 마우스 동작을 마우스 동작 유형으로 변환하는 클래스
    internal static class MouseActionTypeConverter
    {
        /// <summary>
        /// Each overload casts by underlying value. For example, DragAction.MouseMove (2) becomes
        /// the MouseActionType with value 2, and DiscreteAction.RightClicked (3) becomes the one
        /// with value 3. The results stay distinct only while the three action enums keep
        /// non-overlapping numbers.
        /// </summary>
        internal static MouseActionType ToMouseActionType(DragAction action)
        {
            return (MouseActionType)action;
        }

        internal static MouseActionType ToMouseActionType(DiscreteAction action)
        {
            return (MouseActionType)action;
        }

        internal static MouseActionType ToMouseActionType(WheelAction action)
        {
            return (MouseActionType)action;
        }
    }

    #endregion

    #endregion

    #region 키보드
    #region 인터페이스
    #endregion
    #region 키보드 바인딩 클래스들

    // 키보드 바인딩 클래스
    public class KeyBinding
    {
        /// <summary>
        /// Both public constructors build the native binding and delegate to the internal one, and
        /// isActiveWhileContinuouslyPressed is passed to the native KeyBinding unchanged.
        /// </summary>
        public KeyBinding(uint key, ModifierKeyFlag modifier, galvavik.ManipulationMode mode, bool isActiveWhileContinuouslyPressed)
        :this(new galvavik.KeyBinding(key, (galvavik.ModifierKeyFlag)modifier, mode, isActiveWhileContinuouslyPressed)){ }

        /// <summary>
        /// keyTrigger must not be null, because its _inner field is read before the native binding
        /// is created.
        /// </summary>
        public KeyBinding(KeyTrigger keyTrigger, galvavik.ManipulationMode mode, bool isActiveWhileContinuouslyPressed)
        :this(new galvavik.KeyBinding(keyTrigger._inner, mode, isActiveWhileContinuouslyPressed)) { }

        internal KeyBinding(galvavik.KeyBinding inner)
        {
            _inner = inner;
        }
        internal galvavik.KeyBinding _inner;
    }

    #endregion
    #region 키보드 트리거

    // 키보드 트리거 클래스
    public class KeyTrigger
    {
        /// <summary>
        /// The key is a raw uint passed unchanged to the native trigger, and the modifier is cast
        /// by numeric value.
        /// </summary>
        public KeyTrigger(uint key, ModifierKeyFlag modifier)
        {
            _inner = new galvavik.KeyTrigger(key, (galvavik.ModifierKeyFlag)modifier);
        }
        internal galvavik.KeyTrigger _inner;
    }

    #endregion
    #region 키보드 컨테이너

    // 키보드 바인딩 컨테이너 클래스
    public class KeyBindingContainer
    {
        internal galvavik.KeyBindingContainer _inner;

        // 네이티브 키보드 바인딩 목록을 관리 목록으로 변환
        internal static List<KeyBinding> GetBindings(IEnumerable<galvavik.KeyBinding> bindings)
        {
            // Works like MouseBindingContainer.GetBindings: it builds a new list on every call
            // with one KeyBinding wrapper per native binding in source order, and returns an empty
            // list for an empty source.
            List<KeyBinding> result = new List<KeyBinding>();
            foreach (galvavik.KeyBinding binding in bindings)
            {
                result.Add(new KeyBinding(binding));
            }
            return result;
        }
    }

    #endregion
    #region 키보드 바인딩 헬퍼
    #endregion

    #endregion
    #endregion
}
