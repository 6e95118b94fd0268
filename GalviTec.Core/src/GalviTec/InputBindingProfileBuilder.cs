using System;
using System.Collections.Generic;

namespace GalviTec
{
    /// <summary>
    /// 입력 바인딩 프로파일 빌더
    /// <para>
    /// 기본값(Native DefaultBindings)을 바탕으로 수정하여 사용하거나
    /// 기존 바인딩(InputManager.GetBindingProfile)을 기반으로 수정하여
    /// 지정한 프로파일에 조작에 대한 바인딩을 구성하고 변경사항을 적용할 수 있습니다.
    /// </para>
    /// </summary>
    public sealed partial class InputBindingProfileBuilder
    {
        /// <summary>
        /// The builder edits this profile in place. Every LayerEditor it creates holds the
        /// profile's own binding lists, and Build returns this same instance.
        /// </summary>
        private InputBindingProfile m_profile;
        
        /// <summary>
        /// 기본 마우스/키 동작에 대한 키/버튼 조합으로 구성된 기본값(Native 바인딩을 전달받아 구성)
        /// </summary>
        /// <returns>빌더</returns>
        public static InputBindingProfileBuilder FromDefault()
        {
            return new InputBindingProfileBuilder(InputBindingProfile.CreateDefault());
        }

        /// <summary>
        /// 기본(Base) 프로파일로부터 빌더를 생성합니다.
        /// </summary>
        /// <returns>빌더</returns>
        public static InputBindingProfileBuilder FromBase()
        {
            return new InputBindingProfileBuilder(InputBindingProfile.CreateBase());
        }

        /// <summary>
        /// 빈 프로파일로부터 빌더를 생성합니다.
        /// 기본 바인딩을 전혀 가지지 않으므로, 모든 바인딩을 직접 지정해야 합니다.
        /// </summary>
        /// <returns>빌더</returns>
        public static InputBindingProfileBuilder FromEmpty()
        {
            return new InputBindingProfileBuilder(new InputBindingProfile());
        }

        /// <summary>
        /// 전달된 프로파일을 편집하는 빌더를 생성하여 편집 후(원할 경우) 재할당합니다.
        /// </summary>
        /// <param name="profile">대상 프로파일</param>
        /// <returns>빌더</returns>
        public static InputBindingProfileBuilder FromProfile(InputBindingProfile profile)
        {
            if (profile == null)
                throw new ArgumentNullException(nameof(profile));

            // No copy is made. Edits through the builder change the caller's profile immediately,
            // even if Build later throws.
            return new InputBindingProfileBuilder(profile);
        }

        /// <summary>
        /// 현재 적용 중인 바인딩을 편집하는 빌더를 생성하여 편집 후(원할 경우) 재할당합니다.
        /// </summary>
        /// <param name="input">입력 관리자</param>
        /// <returns>빌더</returns>
        public static InputBindingProfileBuilder FromCurrent(InputManager input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            // The builder edits whatever GetBindingProfile returns. The built profile still has to
            // be passed to SetBindingProfile to apply it to the manager.
            return new InputBindingProfileBuilder(input.GetBindingProfile());
        }

        /// <summary>
        /// 전역(다른 조작 모드가 비활성일 때 적용) 바인딩을 수정합니다.
        /// </summary>
        /// <param name="edit">전역 레이어 편집 콜백</param>
        /// <returns>현재 빌더</returns>
        public InputBindingProfileBuilder Global(Action<LayerEditor> edit)
        {
            // Edits the callback makes before it throws stay in the profile. A null callback
            // throws NullReferenceException.
            LayerEditor editor = new LayerEditor(m_profile.GlobalMouseBindings, m_profile.GlobalKeyBindings);
            edit(editor);
            GC.KeepAlive(this);
            return this;
        }

        /// <summary>
        /// 기존(Native 기본) 조작 모드 바인딩을 수정합니다.
        /// </summary>
        /// <param name="id">조작 모드 식별자</param>
        /// <param name="edit">모드 레이어 편집 콜백</param>
        /// <returns>현재 빌더</returns>
        public InputBindingProfileBuilder Mode(string id, Action<LayerEditor> edit)
        {
            // Only existing modes can be edited. An unknown id is rejected rather than created, so
            // new modes must go through AddMode.
            ManipulationMode mode = m_profile.GetMode(id);
            if (mode == null)
                throw new ArgumentException($"프로파일에 정의되지 않은 조작 모드 id입니다. 커스텀 모드는 AddMode로 추가합니다: {id}", nameof(id));

            LayerEditor editor = new LayerEditor(mode.MouseBindings, mode.KeyBindings);
            edit(editor);
            GC.KeepAlive(this);
            return this;
        }

        /// <summary>
        /// 기존에 없는, 고유한 식별자의 조작 모드를 추가합니다.
        /// </summary>
        /// <param name="id">조작 모드 식별자</param>
        /// <param name="edit">모드 레이어 편집 콜백</param>
        /// <returns>현재 빌더</returns>
        public InputBindingProfileBuilder AddMode(string id, Action<LayerEditor> edit)
        {
            if (string.IsNullOrEmpty(id))
                throw new ArgumentException("조작 모드 id는 비울 수 없습니다.", nameof(id));

            // Duplicate ids are rejected before anything is added, which keeps mode ids unique
            // within the profile.
            if (m_profile.GetMode(id) != null)
                throw new ArgumentException($"이미 존재하는 조작 모드 id입니다. 기존 모드는 Mode로 편집합니다: {id}", nameof(id));

            ManipulationMode mode = new ManipulationMode(id);
            // The mode joins the profile before the callback runs, so it stays in the profile even
            // if the callback throws.
            m_profile.Modes.Add(mode);
            LayerEditor editor = new LayerEditor(mode.MouseBindings, mode.KeyBindings);
            edit(editor);
            GC.KeepAlive(this);
            return this;
        }

        /// <summary>
        /// 특정 MouseActionType 으로 할당된 바인딩을 모든 레이어에서 제거합니다.
        /// </summary>
        /// <param name="action">비활성화할 동작</param>
        /// <returns>현재 빌더</returns>
        public InputBindingProfileBuilder DisableAction(MouseActionType action)
        {
            // Only mouse bindings whose primary Action matches are removed, in the global layer
            // and in every mode. Key bindings are kept, and so are bindings that use the action
            // only as SecondaryAxisAction.
            RemoveByAction(m_profile.GlobalMouseBindings, action);
            foreach (ManipulationMode mode in m_profile.Modes)
            {
                RemoveByAction(mode.MouseBindings, action);
            }
            GC.KeepAlive(this);
            return this;
        }

        /// <summary>
        /// 빌더를 종료하고 유효성을 검사합니다.
        /// 실제 InputManager에 적용하려면 반환된 프로파일을 SetBindingProfile로 넘겨야 합니다.
        /// </summary>
        /// <returns>구성된 프로파일</returns>
        public InputBindingProfile Build()
        {
            // Validation happens only here; the edits themselves are never checked. Example:
            // errors "A" and "B" produce a message that ends with one line per error, each
            // starting with "- ".
            List<string> errors = m_profile.GetValidationErrors();
            if (errors.Count > 0)
            {
                string joined = string.Join("\n- ", errors);
                throw new InvalidOperationException($"유효하지 않은 바인딩 프로파일입니다:\n- {joined}");
            }
            GC.KeepAlive(this);
            // The returned profile stays linked to this builder, so later builder calls keep
            // changing it.
            return m_profile;
        }

        private InputBindingProfileBuilder(InputBindingProfile profile)
        {
            m_profile = profile;
        }

        private static void RemoveByAction(List<MouseBinding> bindings, MouseActionType action)
        {
            // Walking backwards keeps the indices of unvisited entries stable when RemoveAt shifts
            // the list.
            for (int i = bindings.Count - 1; i >= 0; i--)
            {
                if (bindings[i].Action == action)
                {
                    bindings.RemoveAt(i);
                }
            }
        }

        private static LayerEditor CreateLayerEditor(ManipulationMode mode)
        {
            return new LayerEditor(mode.MouseBindings, mode.KeyBindings);
        }

        /// <summary>
        /// 키/버튼 입력 바인딩 레이어 편집기
        /// </summary>
        public sealed class LayerEditor
        {
            private List<MouseBinding> m_mouseBindings;
            private List<KeyBinding> m_keyBindings;

            /// <summary>
            /// Drag 제스쳐에 대하여 바인딩 구상을 시작한다: HeldButtons = 누른 채로 드래그한 버튼 상태
            /// </summary>
            /// <param name="heldButtons">드래그 중 누르고 있는 버튼들</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDragBinding Drag(MouseButtonFlags heldButtons, ModifierKeyFlags modifiers)
            {
                // Drag triggers leave GestureButton and SequenceTapButton as None. Only the held
                // buttons and the modifiers tell drag bindings apart.
                PendingDragBinding result = new PendingDragBinding(this, CreateTrigger(MouseGestureType.Drag, MouseButtonFlags.None, heldButtons, MouseButtonFlags.None, modifiers));
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// Drag 제스쳐에 대하여 바인딩 구상을 시작한다: HeldButtons = 누른 채로 드래그한 버튼 상태
            /// </summary>
            /// <param name="heldButtons">드래그 중 누르고 있는 버튼들</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDragBinding Drag(MouseButtonFlags heldButtons)
            {
                return Drag(heldButtons, ModifierKeyFlags.None);
            }

            /// <summary>
            /// SequenceDrag 제스쳐에 대하여 바인딩 구상을 시작한다: HeldButtons = hold 버튼을 누른 채 tap 버튼을 떼었다 누르고 드래그하는 조합(SequenceTapButton).
            /// </summary>
            /// <param name="hold"> 누른 채로 유지할 버튼</param>
            /// <param name="tap">낯았다 누르는 버튼</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDragBinding SequenceDrag(MouseButtonFlags hold, MouseButtonFlags tap)
            {
                // Modifiers are always None here. Because SequenceTapButton is set, this trigger
                // never matches a plain Drag on the same held buttons, and Remove(heldButtons)
                // does not remove it.
                PendingDragBinding result =  new PendingDragBinding(this, CreateTrigger(MouseGestureType.Drag, MouseButtonFlags.None, hold, tap, ModifierKeyFlags.None));
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// Press 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 클릭 순간 누른 버튼
            /// </summary>
            /// <param name="button">Press 트리거 버튼</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding Press(MouseButtonFlags button, ModifierKeyFlags modifiers)
            {
                PendingDiscreteBinding result =  new PendingDiscreteBinding(this, CreateTrigger(MouseGestureType.Press, button, MouseButtonFlags.None, MouseButtonFlags.None, modifiers));
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// Press 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 클릭 순간 누른 버튼
            /// </summary>
            /// <param name="button">Press 트리거 버튼</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding Press(MouseButtonFlags button)
            {
                return Press(button, ModifierKeyFlags.None);
            }

            /// <summary>
            /// Click 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 클릭한 버튼
            /// </summary>
            /// <param name="button">클릭된 버튼</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding Click(MouseButtonFlags button, ModifierKeyFlags modifiers)
            {
                PendingDiscreteBinding result =  new PendingDiscreteBinding(this, CreateTrigger(MouseGestureType.Click, button, MouseButtonFlags.None, MouseButtonFlags.None, modifiers));
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// Click 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 클릭한 버튼
            /// </summary>
            /// <param name="button">클릭된 버튼</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding Click(MouseButtonFlags button)
            {
                return Click(button, ModifierKeyFlags.None);
            }

            /// <summary>
            /// DoubleClick 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 더블클릭한 버튼
            /// </summary>
            /// <param name="button">더블 클릭된 버튼</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding DoubleClick(MouseButtonFlags button, ModifierKeyFlags modifiers)
            {
                PendingDiscreteBinding result =new PendingDiscreteBinding(this, CreateTrigger(MouseGestureType.DoubleClick, button, MouseButtonFlags.None, MouseButtonFlags.None, modifiers));
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// DoubleClick 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 더블클릭한 버튼
            /// </summary>
            /// <param name="button">더블 클릭된 버튼</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding DoubleClick(MouseButtonFlags button)
            {
                return DoubleClick(button, ModifierKeyFlags.None);
            }

            /// <summary>
            /// LongPress 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 누른 버튼
            /// </summary>
            /// <param name="button">일정 시간 이상 눌러지는 버튼</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding LongPress(MouseButtonFlags button, ModifierKeyFlags modifiers)
            {
                PendingDiscreteBinding result =  new PendingDiscreteBinding(this, CreateTrigger(MouseGestureType.LongPress, button, MouseButtonFlags.None, MouseButtonFlags.None, modifiers));
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// LongPress 제스쳐에 대하여 바인딩 구상을 시작한다: GestureButton  = 누른 버튼
            /// </summary>
            /// <param name="button">일정 시간 이상 눌러지는 버튼</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingDiscreteBinding LongPress(MouseButtonFlags button)
            {
                return LongPress(button, ModifierKeyFlags.None);
            }

            /// <summary>
            /// WheelScroll 제스쳐에 대하여 바인딩 구상을 시작한다
            /// </summary>
            /// <param name="modifiers">보조 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingWheelBinding Wheel(ModifierKeyFlags modifiers)
            {
                // All button fields are None, so wheel bindings in one layer differ only by their
                // modifiers.
                PendingWheelBinding result = new PendingWheelBinding(this, CreateTrigger(MouseGestureType.WheelScroll, MouseButtonFlags.None, MouseButtonFlags.None, MouseButtonFlags.None, modifiers));
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// WheelScroll 제스쳐에 대하여 바인딩 구상을 시작한다
            /// </summary>
            /// <returns>보류 중인 바인딩</returns>
            public PendingWheelBinding Wheel()
            {
                return Wheel(ModifierKeyFlags.None);
            }

            /// <summary>
            /// key 제스쳐에 대하여 바인딩 구상을 시작한다
            /// </summary>
            /// <param name="key">키보드의 키</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingKeyBinding Key(System.Windows.Forms.Keys key, ModifierKeyFlags modifiers)
            {
                // The Keys value is stored as its number, including any modifier bits it carries.
                // Keys.A combined with a Keys modifier bit is therefore a different key from
                // Keys.A used with ModifierKeyFlags.
                return new PendingKeyBinding(this, (uint)key, modifiers);
            }

            /// <summary>
            /// key 제스쳐에 대하여 바인딩 구상을 시작한다
            /// </summary>
            /// <param name="key">키보드의 키</param>
            /// <returns>보류 중인 바인딩</returns>
            public PendingKeyBinding Key(System.Windows.Forms.Keys key)
            {
                return new PendingKeyBinding(this, (uint)key, ModifierKeyFlags.None);
            }

            /// <summary>
            /// 드래그 트리거와 HeldButtons 가 일치하는 바인딩을 제거하고 현재 레이어를 반환합니다.
            /// </summary>
            /// <param name="heldButtons">제거할 드래그 키 조합</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Remove(MouseButtonFlags heldButtons, ModifierKeyFlags modifiers)
            {
                // Only plain drag triggers match. Sequence drags, and click, press, long-press or
                // wheel triggers that use these buttons, are left alone.
                RemoveByTrigger(CreateTrigger(MouseGestureType.Drag, MouseButtonFlags.None, heldButtons, MouseButtonFlags.None, modifiers));
                GC.KeepAlive(this);
                return this;
            }

            /// <summary>
            /// 드래그 트리거와 HeldButtons 가 일치하는 바인딩을 제거하고 현재 레이어를 반환합니다.
            /// </summary>
            /// <param name="heldButtons">제거할 드래그 키 조합</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Remove(MouseButtonFlags heldButtons)
            {
                return Remove(heldButtons, ModifierKeyFlags.None);
            }

            /// <summary>
            /// key/modifiers가 일치하는 키 바인딩을 제거합니다.
            /// </summary>
            /// <param name="key">제거할 키</param>
            /// <param name="modifiers">보조 키</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor RemoveKey(System.Windows.Forms.Keys key, ModifierKeyFlags modifiers)
            {
                // Modifiers must match exactly. Bindings for the same key with other modifiers are
                // kept.
                RemoveByKey((uint)key, modifiers);
                return this;
            }

            /// <summary>
            /// key/modifiers가 일치하는 키 바인딩을 제거합니다.
            /// </summary>
            /// <param name="key">제거할 키</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor RemoveKey(System.Windows.Forms.Keys key)
            {
                RemoveByKey((uint)key, ModifierKeyFlags.None);
                return this;
            }

            internal LayerEditor(List<MouseBinding> mouseBindings, List<KeyBinding> keyBindings)
            {
                m_mouseBindings = mouseBindings;
                m_keyBindings = keyBindings;
            }

            /// <summary>
            /// Replacing instead of appending keeps at most one entry per trigger in this layer for
            /// bindings added through the editor. The new entry goes to the end of the list, so
            /// rebinding a trigger moves it.
            /// </summary>
            internal LayerEditor Add(MouseTrigger trigger, MouseActionType action, MouseActionType secondaryAxisAction, bool isDirectionInverted, double sensitivityScale)
            {
                // 같은 트리거에 대한 기존 바인딩을 먼저 제거한 뒤 새 바인딩을 추가한다.
                RemoveByTrigger(trigger);

                MouseBinding binding = new MouseBinding();
                binding.Trigger = trigger;
                binding.Action = action;
                binding.SecondaryAxisAction = secondaryAxisAction;
                binding.IsDirectionInverted = isDirectionInverted;
                binding.SensitivityScale = sensitivityScale;
                m_mouseBindings.Add(binding);
                GC.KeepAlive(this);
                return this;
            }

            /// <summary>
            /// The same replacement rule as Add applies, keyed on key and modifiers. A rebound key
            /// moves to the end of the list.
            /// </summary>
            internal LayerEditor AddKey(uint key, ModifierKeyFlags modifiers, KeyActionType action)
            {
                // 같은 Keys, Modifiers 를 가진 기존 바인딩을 먼저 제거
                RemoveByKey(key, modifiers);

                KeyBinding binding = new KeyBinding();
                binding.Key = key;
                binding.Modifiers = modifiers;
                binding.Action = action;
                m_keyBindings.Add(binding);
                GC.KeepAlive(this);
                return this;
            }

            // 같은 트리거(Gesture종류, 주 버튼, HeldButtons, SequenceTapButton, 보조키)를 가진 바인딩을 전부 제거
            private void RemoveByTrigger(MouseTrigger trigger)
            {
                // Walking backwards keeps the indices of unvisited entries stable when RemoveAt
                // shifts the list.
                for (int i = m_mouseBindings.Count - 1; i >= 0; i--)
                {
                    if (TriggerEquals(m_mouseBindings[i].Trigger, trigger))
                    {
                        m_mouseBindings.RemoveAt(i);
                    }
                }
                GC.KeepAlive(this);
            }

            // 같은 Keys, Modifiers 를 가진 키 바인딩을 전부 제거
            private void RemoveByKey(uint key, ModifierKeyFlags modifiers)
            {
                for (int i = m_keyBindings.Count - 1; i >= 0; i--)
                {
                    if (m_keyBindings[i].Key == key && m_keyBindings[i].Modifiers == modifiers)
                    {
                        m_keyBindings.RemoveAt(i);
                    }
                }
                GC.KeepAlive(this);
            }

            private static bool TriggerEquals(MouseTrigger first, MouseTrigger second)
            {
                // All five fields must be equal. Button and modifier flags are compared as whole
                // values, so a subset or superset does not match.
                return first.GestureType == second.GestureType && first.GestureButton == second.GestureButton &&
                    first.HeldButtons == second.HeldButtons && first.SequenceTapButton == second.SequenceTapButton && first.Modifiers == second.Modifiers;
            }

            private static MouseTrigger CreateTrigger(MouseGestureType gestureType, MouseButtonFlags gestureButton, MouseButtonFlags heldButtons, MouseButtonFlags sequenceTapButton, ModifierKeyFlags modifiers)
            {
                MouseTrigger trigger = new MouseTrigger();
                trigger.GestureType = gestureType;
                trigger.GestureButton = gestureButton;
                trigger.HeldButtons = heldButtons;
                trigger.SequenceTapButton = sequenceTapButton;
                trigger.Modifiers = modifiers;
                return trigger;
            }
        }

        /// <summary>
        /// Fluent 빌더의 대기 중인 바인딩 기초
        /// </summary>
        public abstract class PendingBindingBase
        {
            protected LayerEditor m_layer;
            protected MouseTrigger m_trigger;

            /// <summary>
            /// 트리거를 차단(None)으로 추가하여 동일 트리거에 중첩된 바인딩을 걸러냅니다.
            /// </summary>
            /// <returns>현재 레이어</returns>
            public LayerEditor Block()
            {
                // Unlike Remove, this leaves an entry with action None for the trigger, and it
                // replaces any binding this layer already had for that trigger.
                LayerEditor result = m_layer.Add(m_trigger, MouseActionType.None, MouseActionType.None, false, 1.0);
                GC.KeepAlive(this);
                return result;
            }

            internal PendingBindingBase(LayerEditor layer, MouseTrigger trigger)
            {
                m_layer = layer;
                m_trigger = trigger;
            }
        }

        /// <summary>
        /// 드래그 트리거와 연결할 조작 동작 바인딩 보류중(편집기 추가 전)
        /// </summary>
        public sealed partial class PendingDragBinding : PendingBindingBase
        {
            /// <summary>
            /// 주/보조 동작을 바인딩으로 추가
            /// </summary>
            /// <param name="primaryAxisAction">주 동작</param>
            /// <param name="secondaryAxisAction">보조 동작</param>
            /// <param name="isDirectionInverted">방향 반전 여부</param>
            /// <param name="sensitivityScale">조작 배율</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Does(DragAction primaryAxisAction, DragAction secondaryAxisAction, bool isDirectionInverted, double sensitivityScale)
            {
                // Enum casts keep the numeric value, so each DragAction value must equal the
                // MouseActionType value it stands for.
                LayerEditor result = m_layer.Add(m_trigger, (MouseActionType)primaryAxisAction, (MouseActionType)secondaryAxisAction, isDirectionInverted, sensitivityScale);
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// 현재 동작을 바인딩으로 추가
            /// </summary>
            /// <param name="action">매핑할 동작(MouseActionType 으로 캐스팅되어 할당됨)</param>
            /// <param name="isDirectionInverted">방향 반전 여부</param>
            /// <param name="sensitivityScale">조작 배율</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Does(DragAction action, bool isDirectionInverted, double sensitivityScale)
            {
                LayerEditor result = m_layer.Add(m_trigger, (MouseActionType)action, MouseActionType.None, isDirectionInverted, sensitivityScale);
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// 현재 동작을 바인딩으로 추가
            /// </summary>
            /// <param name="action">매핑할 동작(MouseActionType 으로 캐스팅되어 할당됨)</param>
            /// <param name="isDirectionInverted">방향 반전 여부</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Does(DragAction action, bool isDirectionInverted)
            {
                LayerEditor result = m_layer.Add(m_trigger, (MouseActionType)action, MouseActionType.None, isDirectionInverted, 1.0);
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// 현재 동작을 바인딩으로 추가
            /// </summary>
            /// <param name="action">매핑할 동작(MouseActionType 으로 캐스팅되어 할당됨)</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Does(DragAction action)
            {
                // Defaults: no secondary action, direction not inverted, scale 1.0.
                LayerEditor result = m_layer.Add(m_trigger, (MouseActionType)action, MouseActionType.None, false, 1.0);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// 클릭계열 트리거와 연결할 조작 동작 바인딩 보류중(편집기 추가 전)
        /// </summary>
        public sealed partial class PendingDiscreteBinding : PendingBindingBase
        {
            /// <summary>
            /// 현재 동작을 바인딩으로 추가
            /// </summary>
            /// <param name="action">매핑할 동작(MouseActionType 으로 캐스팅되어 할당됨)</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Does(DiscreteAction action)
            {
                // This uses the same numeric cast as the drag overloads, so DiscreteAction values
                // must line up with MouseActionType.
                LayerEditor result = m_layer.Add(m_trigger, (MouseActionType)action, MouseActionType.None, false, 1.0);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// 휠 스크롤 트리거와 연결할 조작 동작 바인딩 보류중(편집기 추가 전)
        /// </summary>
        public sealed partial class PendingWheelBinding : PendingBindingBase
        {
            /// <summary>
            /// 현재 동작을 바인딩으로 추가
            /// </summary>
            /// <param name="action">매핑할 동작(MouseActionType 으로 캐스팅되어 할당됨)</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Does(WheelAction action)
            {
                // This uses the same numeric cast, so WheelAction values must line up with
                // MouseActionType.
                LayerEditor result = m_layer.Add(m_trigger, (MouseActionType)action, MouseActionType.None, false, 1.0);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// 키 바인딩 보류중(편집기 추가 전)
        /// </summary>
        public sealed class PendingKeyBinding
        {
            private LayerEditor m_layer;
            private uint m_key;
            private ModifierKeyFlags m_modifiers;

            /// <summary>
            /// 현재 동작을 바인딩으로 추가
            /// </summary>
            /// <param name="action">매핑할 동작</param>
            /// <returns>현재 레이어</returns>
            public LayerEditor Does(KeyActionType action)
            {
                LayerEditor result = m_layer.AddKey(m_key, m_modifiers, action);
                GC.KeepAlive(this);
                return result;
            }

            /// <summary>
            /// 차단(None)으로 추가하여 동일 키와 보조키에 중첩된 바인딩을 걸러냅니다
            /// </summary>
            /// <returns>현재 레이어</returns>
            public LayerEditor Block()
            {
                // This leaves a key entry with action None and replaces any binding this layer had
                // for the same key and modifiers.
                LayerEditor result = m_layer.AddKey(m_key, m_modifiers, KeyActionType.None);
                GC.KeepAlive(this);
                return result;
            }

            internal PendingKeyBinding(LayerEditor layer, uint key, ModifierKeyFlags modifiers)
            {
                m_layer = layer;
                m_key = key;
                m_modifiers = modifiers;
            }
        }
    }
}
